/*
 * Keeps the engine's job log for the volumes and days last asked for. RequestJobLogData works out
 * the first day of the span and sends it along with the day count. Reply 9552 arrives on
 * RpcCommMgr.UIUpdate, which the private constructor subscribes to. getJobLogData turns each Job
 * element into a JOB_LOG_ENTRY, swaps the list in under JobLogLock and raises OnUpdatedJobLogData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton holding the engine's job log for the volumes and days last requested (reply
    /// 9552) in logList under JobLogLock.
    /// </summary>
    public class JobLogManager
    {
        #region fields
        private static JobLogManager _jobLogManager = null;
        public List<JOB_LOG_ENTRY> logList;
        public object JobLogLock = new object();
        #endregion

        #region constructor
        private JobLogManager()
        {
            logList = new List<JOB_LOG_ENTRY>();
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getJobLogData);
        }

        public static JobLogManager GetInstance()
        {
            if (_jobLogManager == null)
            {
                _jobLogManager = new JobLogManager();
            }

            return _jobLogManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedJobLogData;

        private static bool OnUpdatedJobLogDataChanged()
        {
            if (OnUpdatedJobLogData != null)
            {
                OnUpdatedJobLogData(null, new EventArgs());
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Dates come as local time, "yyyy-MM-ddTHH:mm:ss".
        /// </summary>
        protected void getJobLogData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9552u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // The s format is the sortable pattern, and ParseExact throws FormatException on any
            // other form. Because the list is swapped in only after all entries parse, logList
            // then keeps its previous entries. The parsed dates have an unspecified DateTimeKind.
            List<JOB_LOG_ENTRY> entries = XmlHelper.ReadList(xmlDoc, "//Job", item => new JOB_LOG_ENTRY
            {
                VolumeID = XmlHelper.GetXmlStringValue(item, "VolumeID"),
                Date = DateTime.ParseExact(XmlHelper.GetXmlStringValue(item, "Date"), "s", CultureInfo.InvariantCulture),
                JobType = (JOBTYPE)XmlHelper.GetXmlUIntValue(item, "JobType"),
                FragmentsPrevented = XmlHelper.GetXmlUInt64Value(item, "FragmentsPrevented"),
                FragmentsEliminated = XmlHelper.GetXmlUInt64Value(item, "FragmentsEliminated")
            });

            lock (JobLogLock)
            {
                logList = entries;
            }

            OnUpdatedJobLogDataChanged();
        }

        /// <summary>
        /// Asks for the jobs of the comma-joined volumes over the last days, today included.
        /// </summary>
        public void RequestJobLogData(string volumeGuids, uint days)
        {
            // The cast to double keeps 1 - days from wrapping, as unsigned arithmetic would. For
            // days = 7 on the 10th, start is the 4th, and the 4th through the 10th is seven days;
            // days = 1 starts today.
            DateTime start = DateTime.Today.AddDays(1 - (double)days);
            RpcCommMgr.GetInstance().RequestJobLogData(volumeGuids, days, (uint)start.Year, (uint)start.Month, (uint)start.Day);
        }
    }
}
