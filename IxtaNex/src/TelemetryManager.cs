/*
 * Keeps the telemetry settings and the collected telemetry that the service sends, and writes the
 * monitoring level back. RequestConfigData and RequestData only send command ids. Replies come
 * through RpcCommMgr.UIUpdate to getConfigData and getTelemetryData, and each handler ignores ids
 * other than its own. getTelemetryData replaces the flags, the status and all nine lists inside
 * TelemetryDataLock and then raises OnUpdatedTelemetryData, so readers that take the same lock see
 * one reply's values together. To change the level, set configData.MonLevel and call
 * SaveConfigData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton for telemetry: the monitoring level (reply 9564, saved with 9565) and the
    /// telemetry data (reply 9558), whose lists are replaced under TelemetryDataLock. Each list
    /// comes in an element of the field's name, one Item element per entry.
    /// </summary>
    public class TelemetryManager
    {
        #region constants
        /// <summary>
        /// SaveConfigData sends this id with the level as its text argument.
        /// </summary>
        private const uint CONFIG_SAVE_REQUEST = 9565u;
        #endregion

        #region fields
        private static TelemetryManager _telemetryManager = null;
        /// <summary>
        /// Shared with callers: getConfigData writes MonLevel in place without a lock or an event,
        /// and SaveConfigData sends whatever value it holds at the time.
        /// </summary>
        public TelemetryConfigData configData;
        /// <summary>
        /// Take this lock to read the status, flags and lists as one set; getTelemetryData holds it
        /// while replacing them.
        /// </summary>
        public object TelemetryDataLock = new object();
        /// <summary>
        /// 0 when the service collected telemetry data; otherwise there is none.
        /// </summary>
        public int telemetryDataStatus;
        /// <summary>
        /// Read from the reply together with the lists; false until the first telemetry data reply.
        /// </summary>
        public bool ExcessiveCPUUsage;
        public bool IODataUnavailable;
        /// <summary>
        /// Each list field is reassigned on every telemetry data reply, so a reference saved
        /// earlier may no longer be the one the manager holds.
        /// </summary>
        public List<TrCPU_Usage> ExcessiveCpuUsageProcessList;
        public List<TrVolumeTrends> trendsAndAlertsVolumeList;
        public List<TrHourlyCPU_Usage> cpu_UsageList;
        public List<TrHourlyIO_Activity> io_activityList;
        public List<TrProcessCPU_Usage> pwhru_cpu_UsageList;
        public List<TrIO_Usage> pwhru_io_UsageList;
        public List<TrSplitIO_Usage> pwhru_splitIo_UsageList;
        public List<TrIO_Usage> ftwhr_io_UsageList;
        public List<TrSplitIO_Usage> ftwhr_splitIo_UsageList;
        #endregion

        #region constructor
        private TelemetryManager()
        {
            // The lists start empty rather than null, so readers can enumerate them before the
            // first reply.
            configData = new TelemetryConfigData();
            ExcessiveCpuUsageProcessList = new List<TrCPU_Usage>();
            trendsAndAlertsVolumeList = new List<TrVolumeTrends>();
            cpu_UsageList = new List<TrHourlyCPU_Usage>();
            io_activityList = new List<TrHourlyIO_Activity>();
            pwhru_cpu_UsageList = new List<TrProcessCPU_Usage>();
            pwhru_io_UsageList = new List<TrIO_Usage>();
            pwhru_splitIo_UsageList = new List<TrSplitIO_Usage>();
            ftwhr_io_UsageList = new List<TrIO_Usage>();
            ftwhr_splitIo_UsageList = new List<TrSplitIO_Usage>();
            // Both handlers see every UIUpdate, and each one filters by its own id.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getConfigData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getTelemetryData);
        }

        public static TelemetryManager GetInstance()
        {
            // The first call builds the instance and attaches both handlers; later calls return
            // the same object.
            if (_telemetryManager == null)
            {
                _telemetryManager = new TelemetryManager();
            }

            return _telemetryManager;
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised after each telemetry data reply; the config reply raises no event.
        /// </summary>
        public static event UpdateEventHandler OnUpdatedTelemetryData;

        private static void Raise(UpdateEventHandler handler)
        {
            if (handler != null)
            {
                handler(null, new EventArgs());
            }
        }
        #endregion

        #region Config
        protected void getConfigData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9564u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            // Overwrites configData.MonLevel, including any value a caller has set but not yet
            // saved.
            configData.MonLevel = XmlHelper.GetXmlUIntValue(xmlDoc.DocumentElement, "MonLevel");
        }

        public void RequestConfigData()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9563u);
        }

        /// <summary>
        /// The level goes to the service as decimal text.
        /// </summary>
        public void SaveConfigData()
        {
            // For example, MonLevel 2 is sent as "2"; the invariant culture keeps the digits free
            // of local number formatting.
            RpcCommMgr.GetInstance().DKRpcSendMultiVolumeCommand(CONFIG_SAVE_REQUEST, configData.MonLevel.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region Data
        protected void getTelemetryData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9558u)
            {
                return;
            }

            // Parsing happens before the lock is taken, so a malformed reply throws before any
            // stored value changes.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            XmlNode root = xmlDoc.DocumentElement;

            // Every field is written under one lock, so a reader holding it never sees the status
            // of one reply with the lists of another.
            lock (TelemetryDataLock)
            {
                telemetryDataStatus = XmlHelper.GetXmlIntValue(root, "telemetryDataStatus");
                ExcessiveCPUUsage = XmlHelper.GetXmlBoolValue(root, "ExcessiveCPUUsage");
                IODataUnavailable = XmlHelper.GetXmlBoolValue(root, "IODataUnavailable");
                // The paths are relative to the root element: each Item under the named list
                // element becomes one entry.
                ExcessiveCpuUsageProcessList = XmlHelper.ReadList(root, "ExcessiveCpuUsageProcessList/Item", n => new TrCPU_Usage
                {
                    Name = Text(n, "Name"),
                    PeakPercentage = XmlHelper.GetXmlUIntValue(n, "PeakPercentage")
                });
                // UsedSpace and Size are read as 64-bit values, since volume sizes can exceed the
                // uint range.
                trendsAndAlertsVolumeList = XmlHelper.ReadList(root, "trendsAndAlertsVolumeList/Item", n => new TrVolumeTrends
                {
                    Name = Text(n, "Name"),
                    UsedSpace = XmlHelper.GetXmlUInt64Value(n, "UsedSpace"),
                    Size = XmlHelper.GetXmlUInt64Value(n, "Size"),
                    SplitIO_GrowthLevel = XmlHelper.GetXmlIntValue(n, "SplitIO_GrowthLevel"),
                    DiskSizeGrowthLevel = XmlHelper.GetXmlIntValue(n, "DiskSizeGrowthLevel"),
                    IO_ThroughputLevel = XmlHelper.GetXmlIntValue(n, "IO_ThroughputLevel"),
                    IO_ThroughputSpike = XmlHelper.GetXmlIntValue(n, "IO_ThroughputSpike")
                });
                cpu_UsageList = XmlHelper.ReadList(root, "cpu_UsageList/Item", n => new TrHourlyCPU_Usage
                {
                    Hour = XmlHelper.GetXmlUIntValue(n, "Hour"),
                    Percentage = XmlHelper.GetXmlUIntValue(n, "Percentage")
                });
                io_activityList = XmlHelper.ReadList(root, "io_activityList/Item", n => new TrHourlyIO_Activity
                {
                    Hour = XmlHelper.GetXmlUIntValue(n, "Hour"),
                    TotalNumberOfIOs = XmlHelper.GetXmlUInt64Value(n, "TotalNumberOfIOs")
                });
                pwhru_cpu_UsageList = XmlHelper.ReadList(root, "pwhru_cpu_UsageList/Item", n => new TrProcessCPU_Usage
                {
                    Name = Text(n, "Name"),
                    Description = Text(n, "Description"),
                    Percentage = XmlHelper.GetXmlUIntValue(n, "Percentage")
                });
                // The I/O and split-I/O lists for processes and for file types share one layout,
                // so they reuse the same two readers.
                pwhru_io_UsageList = XmlHelper.ReadList(root, "pwhru_io_UsageList/Item", IoUsage);
                ftwhr_io_UsageList = XmlHelper.ReadList(root, "ftwhr_io_UsageList/Item", IoUsage);
                pwhru_splitIo_UsageList = XmlHelper.ReadList(root, "pwhru_splitIo_UsageList/Item", SplitIoUsage);
                ftwhr_splitIo_UsageList = XmlHelper.ReadList(root, "ftwhr_splitIo_UsageList/Item", SplitIoUsage);
            }

            // Raised after the lock is released, once every field holds the new reply.
            Raise(OnUpdatedTelemetryData);
        }

        /// <summary>
        /// Names and descriptions pass through here to be unescaped; numeric values are read
        /// directly.
        /// </summary>
        private static string Text(XmlNode node, string name)
        {
            return XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(node, name));
        }

        private static TrIO_Usage IoUsage(XmlNode node)
        {
            return new TrIO_Usage
            {
                Name = Text(node, "Name"),
                Description = Text(node, "Description"),
                CumulativeIOs = XmlHelper.GetXmlUInt64Value(node, "CumulativeIOs")
            };
        }

        private static TrSplitIO_Usage SplitIoUsage(XmlNode node)
        {
            return new TrSplitIO_Usage
            {
                Name = Text(node, "Name"),
                Description = Text(node, "Description"),
                SplitIOs = XmlHelper.GetXmlUInt64Value(node, "SplitIOs")
            };
        }

        public void RequestData()
        {
            // Only sends the command; the lists change when the telemetry data reply is handled.
            RpcCommMgr.GetInstance().SendServiceCommand(9557u);
        }
        #endregion
    }
}
