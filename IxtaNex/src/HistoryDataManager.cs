/*
 * Keeps the points of the history graph last received from the service. RequestGraphData sends the
 * volume, view and range. The answer arrives as reply 9548 on RpcCommMgr.UIUpdate, which the
 * private constructor subscribes to. getHistoryData turns each Point element into a HistoryData,
 * swaps the new list in under the lock and raises OnUpdatedHistoryData.
 */
using System;
using System.Collections;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton holding the points of the last history graph requested (reply 9548), oldest
    /// first, in historyDataList under HistoryDataLock.
    /// </summary>
    public class HistoryDataManager
    {
        #region fields
        private static HistoryDataManager _historyDataManager = null;
        public ArrayList historyDataList;
        public object HistoryDataLock = new object();
        #endregion

        #region constructor
        private HistoryDataManager()
        {
            historyDataList = new ArrayList();
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getHistoryData);
        }

        public static HistoryDataManager GetInstance()
        {
            if (_historyDataManager == null)
            {
                _historyDataManager = new HistoryDataManager();
            }

            return _historyDataManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedHistoryData;

        private static bool OnUpdatedHistoryDataChanged()
        {
            if (OnUpdatedHistoryData != null)
            {
                OnUpdatedHistoryData(null, new EventArgs());
            }

            return true;
        }
        #endregion

        protected void getHistoryData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9548u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // Each count is read as an unsigned 64-bit number and cast to long, and in the default
            // unchecked context a number above long.MaxValue comes out negative. The ArrayList
            // copies the items of the list that ReadList returns, so callers get HistoryData
            // objects as untyped elements and must cast them.
            ArrayList points = new ArrayList(XmlHelper.ReadList(xmlDoc, "//Point", item => new HistoryData
            {
                CumFragmentsEliminated = (long)XmlHelper.GetXmlUInt64Value(item, "CumFragmentsEliminated"),
                WRCumFragsPrevented = (long)XmlHelper.GetXmlUInt64Value(item, "WRCumFragsPrevented"),
                IOsSaved = (long)XmlHelper.GetXmlUInt64Value(item, "IOsSaved"),
                SysCumFragmentsEliminated = (long)XmlHelper.GetXmlUInt64Value(item, "SysCumFragmentsEliminated"),
                SysWRCumFragsPrevented = (long)XmlHelper.GetXmlUInt64Value(item, "SysWRCumFragsPrevented"),
                SysHighestTotalExcessFragments = (long)XmlHelper.GetXmlUInt64Value(item, "SysHighestTotalExcessFragments"),
                SysIOsSaved = (long)XmlHelper.GetXmlUInt64Value(item, "SysIOsSaved")
            }));

            // Only the reference is swapped under the lock, so a reader holding HistoryDataLock
            // sees one reply's points whole.
            lock (HistoryDataLock)
            {
                historyDataList = points;
            }

            OnUpdatedHistoryDataChanged();
        }

        /// <summary>
        /// An empty volumeGuid asks for the system's history.
        /// </summary>
        public void RequestGraphData(string volumeGuid, VIEW_BY viewBy, GRAPH_RANGE graphRange)
        {
            // Both enums go out as their numbers: GRAPH_RANGE_LAST_MONTH and its alias THIRTY_DAYS
            // both send 30.
            RpcCommMgr.GetInstance().RequestGraphData(volumeGuid, (uint)viewBy, (uint)graphRange);
        }
    }
}
