/*
 * Keeps one lazily built instance that hooks three handlers onto RpcCommMgr.UIUpdate, so every UI
 * update runs all three. Each handler ignores any command id but its own (9602, 9604 or 9598),
 * parses the reply XML into public fields, and then raises a matching static event. The events
 * carry no data, so subscribers read the fields afterward. The request methods send commands 9601
 * and 9603 with a volume list, and ask RpcCommMgr for frag timing. The expired-data handler and
 * the timing handler share PerfExpiredVolumeDataLock.
 */
using System;
using System.Collections.Generic;
using Zalvodor.Core;
using System.Xml;

namespace IxtaNex
{
    public class PerfReportDataManager
    {
        #region fields

        /// <summary>
        /// Null until the first GetInstance call, which is also when the UIUpdate handlers get
        /// attached.
        /// </summary>
        private static PerfReportDataManager _perfReportDataManager = null;
        /// <summary>
        /// Keyed by VolumeID and rebuilt from scratch on each 9602 reply.
        /// </summary>
        public Dictionary<string, VOLUME_PERFREPORT_DATA> perfActiveReportVolumeDataList;
        /// <summary>
        /// Keyed by VolumeID and rebuilt under PerfExpiredVolumeDataLock on each 9604 reply.
        /// </summary>
        public Dictionary<string, VOLUME_PERFREPORT_EXPIRED_DATA> perfExpiredReportVolumeDataList;
        /// <summary>
        /// Guards perfExpiredReportVolumeDataList. The fragment-timing handler also takes it while it
        /// clears fragAverageTime.
        /// </summary>
        public object PerfExpiredVolumeDataLock = new object();
        /// <summary>
        /// Read from the Header node of a 9604 reply. When Header is missing, this value and the
        /// next keep their previous values.
        /// </summary>
        public UInt32 PctLowPerfFileAfterInstall;
        public UInt32 PctLowPerfFileAfterExpire;
        /// <summary>
        /// Replaced by a fresh instance on each 9598 reply, even when that reply has no HandleFrag
        /// node.
        /// </summary>
        public HANDLE_FRAG_AVERAGE_TIME fragAverageTime;

        #endregion

        #region constructor
        private PerfReportDataManager()
        {
            fragAverageTime = new HANDLE_FRAG_AVERAGE_TIME();
            perfActiveReportVolumeDataList = new Dictionary<string, VOLUME_PERFREPORT_DATA>();
            perfExpiredReportVolumeDataList = new Dictionary<string, VOLUME_PERFREPORT_EXPIRED_DATA>();
            // Wiring happens here, so the handlers attach once per constructed instance. On each
            // UIUpdate all three run, in this order, and each filters by CmdId.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getActivePerfReportData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getExpiredPerfReportData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getFragAverageTimeData);
        }

        /// <summary>
        /// Builds the instance on the first call and returns that same instance afterward.
        /// </summary>
        public static PerfReportDataManager GetInstance()
        {
            if (_perfReportDataManager == null)
            {
                _perfReportDataManager = new PerfReportDataManager();
            }

            return _perfReportDataManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedPerfReportActiveDataManager;
        /// <summary>
        /// Raises the event with a null sender and empty EventArgs when any handler is attached.
        /// Its result is always true and no caller here uses it.
        /// </summary>
        private static bool OnUpdatedPerfReportActiveDataChanged()
        {
            if (OnUpdatedPerfReportActiveDataManager != null)
            {
                OnUpdatedPerfReportActiveDataManager(null, new EventArgs());
            }
            return true;
        }
        public static event UpdateEventHandler OnUpdatedPerfReportExpiredDataManager;
        private static bool OnUpdatedPerfReportExpiredDataChanged()
        {
            if (OnUpdatedPerfReportExpiredDataManager != null)
            {
                OnUpdatedPerfReportExpiredDataManager(null, new EventArgs());
            }
            return true;
        }
        public static event UpdateEventHandler OnUpdatedFragAverageTime;
        private static bool OnUpdatedFragAverageTimeDataChanged()
        {
            if (OnUpdatedFragAverageTime != null)
            {
                OnUpdatedFragAverageTime(null, new EventArgs());
            }
            return true;
        }
        #endregion
        #region Active pefreport
        protected void getActivePerfReportData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9602u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            // A malformed reply makes LoadXml throw before the Clear below, so the previous
            // dictionary stays as it was.
            xmlDoc.LoadXml(e.CmdXml);
            // Cleared before the Volume check, so a reply without Volume elements leaves the
            // dictionary empty and raises no event.
            perfActiveReportVolumeDataList.Clear();

            // The // form matches Volume elements at any depth in the reply, not only children of
            // the root.
            XmlNodeList itemList = xmlDoc.SelectNodes("//Volume");
            if (itemList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < itemList.Count; i++)
            {
                VOLUME_PERFREPORT_DATA data = new VOLUME_PERFREPORT_DATA();
                XmlNode item = itemList[i];

                data.VolumeID = XmlHelper.GetXmlStringValue(item, "VolumeID");
                data.IOsSaved = XmlHelper.GetXmlUInt64Value(item, "IOsSaved");
                data.PctReadTimeImprovement = XmlHelper.GetXmlUInt32Value(item, "PctReadTimeImprovement");
                data.PRCumulativeFragsEliminated = XmlHelper.GetXmlUInt64Value(item, "PRCumulativeFragsEliminated");
                data.PRCumulativeFragsEliminatedByJIT = XmlHelper.GetXmlUInt64Value(item, "PRCumulativeFragsEliminatedByJIT");
                data.RWCumulativeFragsPrevented = XmlHelper.GetXmlUInt64Value(item, "RWCumulativeFragsPrevented");

                // Add throws on a duplicate VolumeID. The entries read so far stay and no event
                // fires.
                perfActiveReportVolumeDataList.Add(data.VolumeID, data);
            }
            OnUpdatedPerfReportActiveDataChanged();
        }
        public void RequestActivePerfReportData(string strVolLst)
        {
            // Returns nothing. The dictionary is filled only when a UIUpdate with CmdId 9602
            // reaches the handler above.
            RpcCommMgr.GetInstance().DKRpcSendMultiVolumeCommand(9601u, strVolLst);
        }
        #endregion

        #region Expired pefreport
        protected void getExpiredPerfReportData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9604u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            XmlNode root = xmlDoc.DocumentElement;
            // Only Header children of the root are considered. Indexing an empty XmlNodeList gives
            // null, which the check inside the lock handles.
            XmlNodeList hNodes = root.SelectNodes("Header");
            XmlNode hNode = hNodes[0];

            LogHelper.Log("Before: PerfReportDataManager.getExpiredPerfReportData(): PerfExpiredVolumeDataLock");

            // Clearing and refilling under the lock lets any code that takes the same lock see
            // either the old set or the complete new set.
            lock (PerfExpiredVolumeDataLock)
            {
                LogHelper.Log("In:     PerfReportDataManager.getExpiredPerfReportData(): PerfExpiredVolumeDataLock");
                perfExpiredReportVolumeDataList.Clear();

                // A missing Header leaves the dictionary empty and raises no event. Returning from
                // inside the lock still releases it.
                if (hNode == null)
                {
                    LogHelper.Log("PerfReportDataManager hNode is null. Exiting PerfExpiredVolumeDataLock.");
                    return;
                }
                PctLowPerfFileAfterInstall = XmlHelper.GetXmlUIntValue(hNode, "PctLowPerfFileAfterInstall");
                PctLowPerfFileAfterExpire = XmlHelper.GetXmlUIntValue(hNode, "PctLowPerfFileAfterExpire");

                // Searched from the document, not from Header, so Volume elements anywhere in the
                // reply are collected.
                XmlNodeList itemList = xmlDoc.SelectNodes("//Volume");
                if (itemList.Count == 0)
                {
                    LogHelper.Log("PerfReportDataManager Volume node list count = 0. Exiting PerfExpiredVolumeDataLock.");
                    return;
                }
                for (int i = 0; i < itemList.Count; i++)
                {
                    XmlNode item = itemList[i];
                    VOLUME_PERFREPORT_EXPIRED_DATA data = new VOLUME_PERFREPORT_EXPIRED_DATA();

                    data.VolumeID = XmlHelper.GetXmlStringValue(item, "VolumeID");
                    data.FileWithPerfLoss = XmlHelper.GetXmlUInt64Value(item, "FileWithPerfLoss");
                    data.PctFileFragmentation = XmlHelper.GetXmlUInt32Value(item, "PctFileFragmentation");
                    data.TotalExcessFragments = XmlHelper.GetXmlUInt64Value(item, "TotalExcessFragments");
                    data.PctLowPerfFS = XmlHelper.GetXmlUInt32Value(item, "PctLowPerfFS");

                    perfExpiredReportVolumeDataList.Add(data.VolumeID, data);
                }
            }
            LogHelper.Log("After:  PerfReportDataManager.getExpiredPerfReportData(): PerfExpiredVolumeDataLock");
            // Raised after the lock is left, so subscribers run without PerfExpiredVolumeDataLock
            // held.
            OnUpdatedPerfReportExpiredDataChanged();
        }
        public void RequestExpiredPerfReportData(string strVolLst)
        {
            RpcCommMgr.GetInstance().DKRpcSendMultiVolumeCommand(9603u, strVolLst);
        }
        #endregion
        #region AverageTime
        /// <summary>
        /// Handles reply 9598. It clears fragAverageTime before it reads the HandleFrag values.
        /// </summary>
        protected void getFragAverageTimeData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9598u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            XmlNode root = xmlDoc.DocumentElement;
            LogHelper.Log("Before: PerfReportDataManager.getFragAverageTimeData(): PerfExpiredVolumeDataLock");

            lock (PerfExpiredVolumeDataLock)
            {
                LogHelper.Log("In:     PerfReportDataManager.getFragAverageTimeData(): PerfExpiredVolumeDataLock");
                // Only the swap to a fresh instance is done under the lock. The four values below
                // are written into fragAverageTime after the lock is released.
                fragAverageTime = new HANDLE_FRAG_AVERAGE_TIME();
            }
            LogHelper.Log("After:  PerfReportDataManager.getFragAverageTimeData(): PerfExpiredVolumeDataLock");

            // Only HandleFrag children of the root count; an empty list indexes to null.
            XmlNodeList hNodes = root.SelectNodes("HandleFrag");
            XmlNode hNode = hNodes[0];
            // When there is no HandleFrag node, fragAverageTime stays cleared and no event fires.
            if (hNode == null)
            {
                return;
            }
            // Each value is read from the first HandleFrag node, and the event fires only after
            // all four are set.
            fragAverageTime.FragHandleTimeJIT = XmlHelper.GetXmlUInt64Value(hNode, "FragHandleTimeJIT");
            fragAverageTime.FragsHandled = XmlHelper.GetXmlUInt64Value(hNode, "FragsHandled");
            fragAverageTime.FragHandleTimeLegacy = XmlHelper.GetXmlUInt64Value(hNode, "FragHandleTimeLegacy");
            fragAverageTime.FragsEliminatedLegacy = XmlHelper.GetXmlUInt64Value(hNode, "FragsEliminatedLegacy");
            OnUpdatedFragAverageTimeDataChanged();
        }
        public void RequestHandleFragAverageTime()
        {
            // Returns nothing. fragAverageTime changes only when a UIUpdate with CmdId 9598 is
            // handled.
            RpcCommMgr.GetInstance().RequestHandleFragAverageTime(1u);
        }
        #endregion
    }

}
