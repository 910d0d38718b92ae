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

            ArrayList points = new ArrayList();
            foreach (XmlNode item in xmlDoc.SelectNodes("//Point"))
            {
                HistoryData data = new HistoryData();
                data.CumFragmentsEliminated = (long)XmlHelper.GetXmlUInt64Value(item, "CumFragmentsEliminated");
                data.WRCumFragsPrevented = (long)XmlHelper.GetXmlUInt64Value(item, "WRCumFragsPrevented");
                data.IOsSaved = (long)XmlHelper.GetXmlUInt64Value(item, "IOsSaved");
                data.SysCumFragmentsEliminated = (long)XmlHelper.GetXmlUInt64Value(item, "SysCumFragmentsEliminated");
                data.SysWRCumFragsPrevented = (long)XmlHelper.GetXmlUInt64Value(item, "SysWRCumFragsPrevented");
                data.SysHighestTotalExcessFragments = (long)XmlHelper.GetXmlUInt64Value(item, "SysHighestTotalExcessFragments");
                data.SysIOsSaved = (long)XmlHelper.GetXmlUInt64Value(item, "SysIOsSaved");
                points.Add(data);
            }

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
            RpcCommMgr.GetInstance().RequestGraphData(volumeGuid, (uint)viewBy, (uint)graphRange);
        }
    }
}
