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
            xmlDoc.LoadXml(e.CmdXml);

            List<VolumeData> volumes = new List<VolumeData>();
            foreach (XmlNode item in xmlDoc.SelectNodes("//Volume"))
            {
                VolumeData volume = new VolumeData();
                volume.VolGUID = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "VolGUID"));
                volume.DriveLetter = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "DriveLetter"));
                volume.VolumeLabel = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "VolumeLabel"));
                volume.FileSystem = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "FileSystem"));
                volume.DiskSize = XmlHelper.GetXmlUInt64Value(item, "DiskSize");
                volume.FreeSpace = XmlHelper.GetXmlUInt64Value(item, "FreeSpace");
                volume.uDriveType = XmlHelper.GetXmlUIntValue(item, "uDriveType");
                volume.bIsVSSEnabledVol = XmlHelper.GetXmlBoolValue(item, "bIsVSSEnabledVol");
                volume.bIsSSDRegardlessLicense = XmlHelper.GetXmlBoolValue(item, "bIsSSDRegardlessLicense");
                volumes.Add(volume);
            }

            lock (VolumeListLock)
            {
                volumeList = volumes;
            }

            OnUpdatedDriveDataChanged();
        }

        public void RequestData()
        {
            RpcCommMgr.GetInstance().RequestDriveData();
        }
    }
}
