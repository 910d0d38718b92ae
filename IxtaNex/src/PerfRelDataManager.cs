/*
 * Keeps per-volume performance figures from the service. RequestPerfRelVolumesData asks for them
 * through RequestFragsEliminated. Reply 9554 arrives on RpcCommMgr.UIUpdate, which the private
 * constructor subscribes to. getPerfRelVolumeData stores each Volume element under its VolumeID
 * and raises OnUpdatedPerfRelVolumeData once per volume. Entries are replaced, not merged or
 * cleared, so volumes missing from a reply keep their earlier figures.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton holding each volume's performance data (reply 9554), keyed by volume GUID in
    /// perfRelVolumeData under PerfRelDataLock; listeners are told which volume changed.
    /// </summary>
    public class PerfRelDataManager
    {
        #region fields
        private static PerfRelDataManager _perfRelDataManager = null;
        /// <summary>
        /// Keys compare with the default string comparer, so they are case-sensitive.
        /// </summary>
        public Dictionary<string, PERFREL_VOLUME_DATA> perfRelVolumeData;
        public object PerfRelDataLock = new object();
        #endregion

        #region constructor
        private PerfRelDataManager()
        {
            perfRelVolumeData = new Dictionary<string, PERFREL_VOLUME_DATA>();
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getPerfRelVolumeData);
        }

        public static PerfRelDataManager GetInstance()
        {
            if (_perfRelDataManager == null)
            {
                _perfRelDataManager = new PerfRelDataManager();
            }

            return _perfRelDataManager;
        }
        #endregion

        #region Events
        public static event EventHandler<VolumeEventArgs> OnUpdatedPerfRelVolumeData;
        #endregion

        protected void getPerfRelVolumeData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9554u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            foreach (XmlNode item in xmlDoc.SelectNodes("//Volume"))
            {
                PERFREL_VOLUME_DATA data = new PERFREL_VOLUME_DATA();
                data.VolumeID = XmlHelper.GetXmlStringValue(item, "VolumeID");
                data.FragsEliminated = XmlHelper.GetXmlUInt64Value(item, "FragsEliminated");
                data.FragsPrevented = XmlHelper.GetXmlUInt64Value(item, "FragsPrevented");
                data.FileRecordExaminations = XmlHelper.GetXmlUInt64Value(item, "FileRecordExaminations");
                data.FragmentedFileExaminations = XmlHelper.GetXmlUInt64Value(item, "FragmentedFileExaminations");
                data.ContiguousFileExaminations = XmlHelper.GetXmlUInt64Value(item, "ContiguousFileExaminations");
                data.FilesNotProcessed = XmlHelper.GetXmlUInt64Value(item, "FilesNotProcessed");

                // The lock is taken once per volume, so a reader may see some volumes of a reply
                // updated and others not yet.
                lock (PerfRelDataLock)
                {
                    // A VolumeID repeated within one reply ends up holding its last element's
                    // figures, and the event fires once for each element.
                    perfRelVolumeData[data.VolumeID] = data;
                }

                // Raised outside the lock and naming the volume, so a listener can look up just
                // that entry.
                if (OnUpdatedPerfRelVolumeData != null)
                {
                    OnUpdatedPerfRelVolumeData(null, new VolumeEventArgs(data.VolumeID));
                }
            }
        }

        public void RequestPerfRelVolumesData(string volumeGuid)
        {
            RpcCommMgr.GetInstance().RequestFragsEliminated(volumeGuid);
        }
    }
}
