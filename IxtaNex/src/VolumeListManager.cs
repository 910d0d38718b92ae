/*
 * Keeps the latest list of volumes reported by the service. The single instance, made by the first
 * GetInstance call, subscribes to RpcCommMgr.UIUpdate. RequestData asks RpcCommMgr for drive data.
 * When the 8600 reply arrives, getDriveData parses every Volume element into a fresh list, swaps
 * that list in under VolumeListLock, and then raises the static OnUpdatedDriveData event.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton holding the service's volume list. The reply to the drive-data request (8600)
    /// replaces volumeList under VolumeListLock.
    /// </summary>
    public class VolumeListManager
    {
        #region fields
        private static VolumeListManager _volumeListManager = null;
        public List<VolumeData> volumeList;
        public object VolumeListLock = new object();
        #endregion

        #region constructor
        private VolumeListManager()
        {
            volumeList = new List<VolumeData>();
            // The subscription is made here, so replies are handled only once GetInstance has
            // created the instance; later replies keep replacing the list for as long as the
            // instance stays subscribed.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getDriveData);
        }

        public static VolumeListManager GetInstance()
        {
            if (_volumeListManager == null)
            {
                _volumeListManager = new VolumeListManager();
            }

            return _volumeListManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedDriveData;

        private static bool OnUpdatedDriveDataChanged()
        {
            if (OnUpdatedDriveData != null)
            {
                // The sender is null because the event is static and no instance is passed.
                OnUpdatedDriveData(null, new EventArgs());
            }

            return true;
        }
        #endregion

        protected void getDriveData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 8600u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            // LoadXml throws on a malformed reply, and it does so before volumeList is touched, so
            // the old list stays in place.
            xmlDoc.LoadXml(e.CmdXml);

            // The XPath //Volume matches Volume elements at any depth. A missing child gives an
            // empty string, zero or false, so a Volume with no FreeSpace child gets FreeSpace 0.
            List<VolumeData> volumes = XmlHelper.ReadList(xmlDoc, "//Volume", item => new VolumeData
            {
                VolGUID = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "VolGUID")),
                DriveLetter = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "DriveLetter")),
                VolumeLabel = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "VolumeLabel")),
                FileSystem = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "FileSystem")),
                DiskSize = XmlHelper.GetXmlUInt64Value(item, "DiskSize"),
                FreeSpace = XmlHelper.GetXmlUInt64Value(item, "FreeSpace"),
                ClusterSize = XmlHelper.GetXmlUIntValue(item, "ClusterSize"),
                uDriveType = XmlHelper.GetXmlUIntValue(item, "uDriveType"),
                bIsVSSEnabledVol = XmlHelper.GetXmlBoolValue(item, "bIsVSSEnabledVol"),
                bIsSSDRegardlessLicense = XmlHelper.GetXmlBoolValue(item, "bIsSSDRegardlessLicense")
            });

            lock (VolumeListLock)
            {
                // The whole list reference is replaced rather than edited in place, so a reader
                // that took the old reference under the lock keeps a consistent list.
                volumeList = volumes;
            }

            // The event is raised after the lock is released, so handlers can take VolumeListLock
            // to read the new list.
            OnUpdatedDriveDataChanged();
        }

        public void RequestData()
        {
            RpcCommMgr.GetInstance().RequestDriveData();
        }
    }
}
