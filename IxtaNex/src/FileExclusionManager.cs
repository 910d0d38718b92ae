/*
 * Keeps two lists the UI works with: the items excluded from the engine's work, and the entries of
 * one folder fetched by RequestDirContent. Two handlers, both subscribed in the private
 * constructor, each pick their own reply from RpcCommMgr.UIUpdate. Each parses the reply's Item
 * elements into a new list, swaps the list in under the shared lock and then raises its event.
 * SendExclusionData reads excList under the same lock, turns it into ItemListText and saves it
 * through SaveExcludedItems.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton for the items excluded from the engine's work (reply 9575, saved as an
    /// ItemListText with one flag, IsDirectory) and for the content of a folder being browsed
    /// (reply 8639). Both lists are replaced under FileExclusionLock.
    /// </summary>
    public class FileExclusionManager
    {
        #region fields
        private static FileExclusionManager _fileExclusionManager = null;
        public List<ExcData> excList;
        public List<DIRFILEDATA> dirList;
        /// <summary>
        /// Public so that readers of excList and dirList can take the same lock; both lists share
        /// it.
        /// </summary>
        public object FileExclusionLock = new object();
        #endregion

        #region constructor
        private FileExclusionManager()
        {
            excList = new List<ExcData>();
            dirList = new List<DIRFILEDATA>();
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getExclusionData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getDirContentData);
        }

        public static FileExclusionManager GetInstance()
        {
            if (_fileExclusionManager == null)
            {
                _fileExclusionManager = new FileExclusionManager();
            }

            return _fileExclusionManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedExclData;
        public static event UpdateEventHandler OnUpdatedDirContentData;
        #endregion

        #region Exclusions
        protected void getExclusionData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9575u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            // The whole list is built before the lock is taken, so a reader holding
            // FileExclusionLock sees either the old list or the new one, never part of one. Names
            // are unescaped here. If parsing throws, the assignment is never reached and excList
            // keeps its previous items.
            List<ExcData> items = XmlHelper.ReadList(xmlDoc, "//Item", item => new ExcData
            {
                Name = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "Name")),
                IsDirectory = XmlHelper.GetXmlBoolValue(item, "IsDirectory")
            });

            lock (FileExclusionLock)
            {
                excList = items;
            }

            // Raised outside the lock, so a listener may take FileExclusionLock itself.
            if (OnUpdatedExclData != null)
            {
                OnUpdatedExclData(null, new EventArgs());
            }
        }

        public void RequestExclusionData()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9574u);
        }

        public void SendExclusionData()
        {
            ItemListText text = new ItemListText();
            lock (FileExclusionLock)
            {
                foreach (ExcData item in excList)
                {
                    text.Add(item.Name, item.IsDirectory);
                }
            }
            // Sent after the lock is released, once the text is already complete.
            RpcCommMgr.GetInstance().SaveExcludedItems(text.ToString());
        }
        #endregion

        #region Folder content
        protected void getDirContentData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 8639u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            List<DIRFILEDATA> items = XmlHelper.ReadList(xmlDoc, "//Item", item => new DIRFILEDATA
            {
                Name = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "Name")),
                bDir = XmlHelper.GetXmlBoolValue(item, "bDir")
            });

            lock (FileExclusionLock)
            {
                dirList = items;
            }

            if (OnUpdatedDirContentData != null)
            {
                OnUpdatedDirContentData(null, new EventArgs());
            }
        }

        public void RequestDirContent(string fullPath)
        {
            RpcCommMgr.GetInstance().RequestDirContent(fullPath);
        }
        #endregion
    }
}
