/*
 * Keeps the IFAAST file list for the drives last requested and sends the UI's edited copy back.
 * RequestIfaastData asks for it through RequestIFAASTFile, and reply 9615 comes in on
 * RpcCommMgr.UIUpdate, which the private constructor subscribes to. getIfaastData turns each File
 * element into a FILE_REC_UI, swaps the list in under IfaastListLock and raises
 * OnUpdatedIFaastData. SendIfaastDataToService reads the list under the same lock and saves it
 * through SaveIFAASTFile.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton for the IFAAST file list (reply 9615), kept in fileRecList under
    /// IfaastListLock and saved as an ItemListText with three flags (bExcOverride,
    /// bIsInBuiltInExclusion, bReconciled).
    /// </summary>
    public class IFaastManager
    {
        #region fields
        private static IFaastManager _iFaastManager = null;
        public List<FILE_REC_UI> fileRecList;
        public object IfaastListLock = new object();
        #endregion

        #region constructor
        private IFaastManager()
        {
            fileRecList = new List<FILE_REC_UI>();
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getIfaastData);
        }

        public static IFaastManager GetInstance()
        {
            if (_iFaastManager == null)
            {
                _iFaastManager = new IFaastManager();
            }

            return _iFaastManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedIFaastData;
        #endregion

        protected void getIfaastData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9615u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // Paths are unescaped on reading. The list is complete before the lock is taken, so
            // readers never see part of a reply.
            List<FILE_REC_UI> files = XmlHelper.ReadList(xmlDoc, "//File", item => new FILE_REC_UI
            {
                FilePath = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "FilePath")),
                bExcOverride = XmlHelper.GetXmlBoolValue(item, "bExcOverride"),
                bIsInBuiltInExclusion = XmlHelper.GetXmlBoolValue(item, "bIsInBuiltInExclusion"),
                bReconciled = XmlHelper.GetXmlBoolValue(item, "bReconciled")
            });

            lock (IfaastListLock)
            {
                fileRecList = files;
            }

            // Raised outside the lock, so a listener may take IfaastListLock.
            if (OnUpdatedIFaastData != null)
            {
                OnUpdatedIFaastData(null, new EventArgs());
            }
        }

        /// <summary>
        /// Asks for the files on the drives of driveList, drive ids joined with "&lt;".
        /// </summary>
        public void RequestIfaastData(string driveList)
        {
            RpcCommMgr.GetInstance().RequestIFAASTFile(driveList);
        }

        public void SendIfaastDataToService()
        {
            ItemListText text = new ItemListText();
            lock (IfaastListLock)
            {
                foreach (FILE_REC_UI file in fileRecList)
                {
                    // The argument order fixes the flag order of each line: a file with only
                    // bReconciled set gives 001 followed by its path.
                    text.Add(file.FilePath, file.bExcOverride, file.bIsInBuiltInExclusion, file.bReconciled);
                }
            }
            // Called after the lock is released, with the finished text.
            RpcCommMgr.GetInstance().SaveIFAASTFile(text.ToString());
        }
    }
}
