/*
 * Turns the service's disk-health replies into plain data objects and sends requests and
 * configuration back to it. DiskHealthManager hooks four handlers to RpcCommMgr.UIUpdate. Each
 * handler drops replies with any other command id, parses its reply into new objects, stores them
 * under a lock and then raises a static update event. The request methods only send a command, and
 * their replies arrive later through those handlers. Reflection maps each public field to an XML
 * element of the same name, so renaming a public field of these classes changes the XML that is
 * read and written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// One disk from reply 9588. ReadFields sets it by field name and skips any field type it does
    /// not handle, such as volumeGuidList, which getDiskHealthData fills from the VolumeGuid
    /// elements instead.
    /// </summary>
    public class DiskHealthData
    {
        public DiskHealthData()
        {
            // The list is created here so callers can add to it without a null check.
            volumeGuidList = new List<string>();
        }
        public string DiskGuid;
        public uint DiskId;
        public DiskType Disktype;
        public HealthStatus HealthStatus;
        public string HealthReason;
        public string ModelNumber;
        public string SerialNumber;
        public ulong Size;
        public string Firmware;
        public string InterfaceType;
        public SmartStatus SmartSupported;
        public bool SmartEnabled;
        public UInt32 AdditionalSenseCode;
        public UInt32 AdditionalSenseCodeQualifier;
        public List<String> volumeGuidList;
    }

    /// <summary>
    /// One SMART attribute row; a disk has several rows, which are linked to it only through
    /// DiskGuid.
    /// </summary>
    public class AtaDiskRawData
    {
        public string DiskGuid;
        public uint Id;
        public string AttributeName;
        public uint Value;
        public uint WorstValue;
        public uint ThresholdValue;
        public string TEC;
    }


    /// <summary>
    /// One row per SCSI disk; the 64-bit counters are read with GetXmlUInt64Value because
    /// ReadFields maps ulong fields to that call.
    /// </summary>
    public class ScsiDiskRawData
    {
        public string DiskGuid;
        public uint Temperature;
        public UInt64 ErrorsCorrectedRead;
        public UInt64 ErrorsCorrectedWrite;
        public UInt64 ErrorsCorrectedVerify;
        public UInt64 ErrorsUncorrectedRead;
        public UInt64 ErrorsUncorrectedWrite;
        public UInt64 ErrorsUncorrectedVerify;
    }

    /// <summary>
    /// Kept in diskMonitorDiskList keyed by DiskGuid, and written back element by element by
    /// SaveDiskHealthConfigData.
    /// </summary>
    public class MonitorDisk
    {
        public string DiskGuid;
        public MonitorStatus MonitorDiskHealth;
        public SSDFlag SsdFlag;
    }

    /// <summary>
    /// Every public field here is read from, and written back to, the HealthConfig element by name,
    /// so a new public field becomes a new element in the saved XML.
    /// </summary>
    public class DiskHealthConfigData
    {
        public uint PollingType;

        public bool scsi_SSAssessment;
        public bool scsi_Temperature;
        public bool scsi_readErrorCounter;
        public bool scsi_WriteErrorCounter;
        public bool scsi_VerifyErrorCounter;

        public bool ata_SSAssessment;
        public bool ata_RawReadErrorRate;
        public bool ata_SpinUpTime;
        public bool ata_ReallocateSectorCount;
        public bool ata_SeekErrorRate;
        public bool ata_SeekTimePerformance;
        public bool ata_SpinRetryCount;
        public bool ata_HDDTemperature;
        public bool ata_ReallocationEventCount;
        public bool ata_CurrentPendingSectorCount;
        public bool ata_OffLineUncorrectableSectorCount;
        public bool ata_ReadErrorRetryRate; 

        public bool eventLogAlert;
        public bool fileSystemAlert;
        public bool checkDiskAlert;
        public string smptServer;
        public string userName;
        public string Password;
        public string Sender;
        public string CriticalOnly;
        public string CriticalAndWarning;
        public string CriticalAndWarningAndInformational;
        public string EncrPassword;
    }

    /// <summary>
    /// AlertDate must be in the sortable "s" form; otherwise ParseExact throws out of
    /// getAlertHistoryData before the history list is replaced.
    /// </summary>
    public class HealthAlertHistory
    {
        public DateTime AlertDate;
        public AlertLevel AlertLevel;
        public string Description;
    }

    public class DiskHealthDataTimer
    {
        private const int TIMER_PERIOD = 500;
        private const int MAX_TRIES = 20;

        private System.Threading.Timer _timer;
        private DiskHealthManager _manager;
        private bool _isRunning;
        /// <summary>
        /// Reset by Start and advanced only by Tick.
        /// </summary>
        private int _count;

        public DiskHealthDataTimer(DiskHealthManager manager)
        {
            _manager = manager;
            // Created stopped, with both due time and period infinite, so no tick fires until
            // Start.
            _timer = new System.Threading.Timer(Tick, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            _isRunning = false;
        }

        public void Start()
        {
            _count = 0;
            // The first request fires at once, then one every 500 ms.
            _timer.Change(0, TIMER_PERIOD);
            _isRunning = true;
        }

        /// <summary>
        /// Also called from Tick on a timer thread; Change stops future ticks, though a tick that
        /// is already running still finishes.
        /// </summary>
        public void Stop()
        {
            _timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            _isRunning = false;
        }

        public bool IsRunning()
        {
            return _isRunning;
        }

        private void Tick(object state)
        {
            // Only sends the request; the data comes back through getDiskHealthData, so the timer
            // cannot tell whether a reply arrived.
            _manager.RequestDiskHealthData();

            // The post-increment compares the value before it is incremented. Stop runs on the
            // tick where it reaches 20, which is the 21st tick and about 10 seconds after Start;
            // a tick of an earlier run that lands after Start's reset can only move it past 20.
            if (_count++ >= MAX_TRIES)
                Stop();
        }
    }

    /// <summary>
    /// Singleton holding the service's disk-health data: the disks with their health (reply
    /// 9588), the configuration with the monitored disks (9590), the alert history (9592) and
    /// the disks' raw SMART data (9594).
    /// The configuration and the monitored disks are filled in place, so screens that hold them
    /// keep editing the objects SaveDiskHealthConfigData sends.
    /// </summary>
    public class DiskHealthManager
    {
        #region fields
        private static DiskHealthManager _diskHealthManager = null;
        /// <summary>
        /// Replaced as a whole dictionary under DiskHealthDataLock rather than edited, so a
        /// reference taken earlier still holds the previous complete set.
        /// </summary>
        public Dictionary<string, DiskHealthData> diskHealthDataList;
        public Dictionary<string, MonitorDisk> diskMonitorDiskList;
        public List<HealthAlertHistory> healthAlertHistoryList;
        public List<AtaDiskRawData> ataDiskRawDataList;
        public List<ScsiDiskRawData> scsiDiskRawDataList;
        public DiskHealthConfigData healthConfigData;
        /// <summary>
        /// Local time at which the last 9588 reply was stored.
        /// </summary>
        public DateTime lastUpdateTime;
        public bool NotAvailable;
        /// <summary>
        /// Guards the disk list, both raw-data lists, the configuration and the monitored disks;
        /// the alert history has its own lock.
        /// </summary>
        public object DiskHealthDataLock = new object();
        public object HealthAlertHistoryLock = new object();
        #endregion

        #region constructor
        private DiskHealthManager()
        {
            diskHealthDataList = new Dictionary<string, DiskHealthData>();
            diskMonitorDiskList = new Dictionary<string, MonitorDisk>();
            healthAlertHistoryList = new List<HealthAlertHistory>();
            ataDiskRawDataList = new List<AtaDiskRawData>();
            scsiDiskRawDataList = new List<ScsiDiskRawData>();
            healthConfigData = new DiskHealthConfigData();
            // All four handlers receive every UIUpdate, and each checks CmdId first.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getDiskHealthData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getDiskRawData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getHealthConfigData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getAlertHistoryData);
        }

        public static DiskHealthManager GetInstance()
        {
            if (_diskHealthManager == null)
            {
                _diskHealthManager = new DiskHealthManager();
            }

            return _diskHealthManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedDiskHealthData;
        public static event UpdateEventHandler OnUpdatedDiskRawData;
        public static event UpdateEventHandler OnUpdatedHealthConfigData;
        public static event UpdateEventHandler OnUpdatedAlertHistoryData;

        /// <summary>
        /// Passes a null sender, so listeners read the new data from the manager's fields. Each
        /// handler calls it after leaving its lock.
        /// </summary>
        private static void Raise(UpdateEventHandler handler)
        {
            if (handler != null)
            {
                handler(null, new EventArgs());
            }
        }
        #endregion

        #region Disk health data
        protected void getDiskHealthData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9588u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            // A malformed reply throws here, before anything is changed, and no event is raised.
            xmlDoc.LoadXml(e.CmdXml);

            Dictionary<string, DiskHealthData> disks = new Dictionary<string, DiskHealthData>();
            // "//Disk" matches Disk elements at any depth, not only children of the root.
            foreach (XmlNode item in xmlDoc.SelectNodes("//Disk"))
            {
                DiskHealthData data = new DiskHealthData();
                ReadFields(item, data);
                foreach (XmlNode volume in item.SelectNodes("volumeGuidList/VolumeGuid"))
                {
                    data.volumeGuidList.Add(volume.InnerText);
                }
                // A later Disk with the same DiskGuid replaces the earlier one.
                disks[data.DiskGuid] = data;
            }

            lock (DiskHealthDataLock)
            {
                // Disks that are missing from this reply vanish from the list.
                diskHealthDataList = disks;
                NotAvailable = XmlHelper.GetXmlBoolValue(xmlDoc.DocumentElement, "NotAvailable");
                lastUpdateTime = DateTime.Now;
            }
            Raise(OnUpdatedDiskHealthData);
        }

        /// <summary>
        /// The 9588 reply is handled by getDiskHealthData; DiskHealthDataTimer calls this
        /// repeatedly.
        /// </summary>
        public void RequestDiskHealthData()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9587u);
        }

        /// <summary>
        /// Handles reply 9594: one AtaDiskRawData element per ATA attribute and one
        /// ScsiDiskRawData element per SCSI disk.
        /// </summary>
        protected void getDiskRawData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9594u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // Both lists are built before the lock is taken, so readers never see one list updated
            // and the other not.
            List<AtaDiskRawData> ata = ReadItems<AtaDiskRawData>(xmlDoc, "//AtaDiskRawData");
            List<ScsiDiskRawData> scsi = ReadItems<ScsiDiskRawData>(xmlDoc, "//ScsiDiskRawData");

            lock (DiskHealthDataLock)
            {
                ataDiskRawDataList = ata;
                scsiDiskRawDataList = scsi;
            }
            Raise(OnUpdatedDiskRawData);
        }

        public void RequestDiskRawData()
        {
            // The 9594 reply is handled by getDiskRawData.
            RpcCommMgr.GetInstance().SendServiceCommand(9593u);
        }
        #endregion

        #region Configuration
        /// <summary>
        /// Handles reply 9590: a HealthConfig element and one MonitorDisk element per disk, the
        /// same shape SaveDiskHealthConfigData sends.
        /// </summary>
        protected void getHealthConfigData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9590u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            lock (DiskHealthDataLock)
            {
                // SelectSingleNode on the document element looks only at its direct children,
                // unlike the "//" paths used elsewhere.
                ReadFields(xmlDoc.DocumentElement.SelectSingleNode("HealthConfig"), healthConfigData);
                Dictionary<string, MonitorDisk> disks = new Dictionary<string, MonitorDisk>();
                foreach (XmlNode item in xmlDoc.DocumentElement.SelectNodes("MonitorDisk"))
                {
                    MonitorDisk disk;
                    // An existing MonitorDisk with the same guid is reused and refilled, so
                    // screens holding it see the new values. Guids that are not in the reply are
                    // dropped.
                    if (!diskMonitorDiskList.TryGetValue(XmlHelper.GetXmlStringValue(item, "DiskGuid"), out disk))
                    {
                        disk = new MonitorDisk();
                    }
                    ReadFields(item, disk);
                    // Keyed by the DiskGuid that ReadFields just set, which is the same text
                    // looked up above.
                    disks[disk.DiskGuid] = disk;
                }
                diskMonitorDiskList = disks;
            }
            Raise(OnUpdatedHealthConfigData);
        }

        public void RequestDiskHealthConfigData()
        {
            // The 9590 reply is handled by getHealthConfigData.
            RpcCommMgr.GetInstance().SendServiceCommand(9589u);
        }

        /// <summary>
        /// Sends the configuration and the monitored disks as one XML text with message 9595.
        /// </summary>
        public void SaveDiskHealthConfigData()
        {
            // Builds
            // <DiskHealthConfig><HealthConfig>…</HealthConfig><MonitorDisk>…</MonitorDisk>…</DiskHealthConfig>,
            // with one child element per field.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("DiskHealthConfig");
            xmlDoc.AppendChild(root);
            lock (DiskHealthDataLock)
            {
                // AppendChild returns the node it appended, so WriteFields fills the new
                // HealthConfig element.
                WriteFields(root.AppendChild(xmlDoc.CreateElement("HealthConfig")), healthConfigData);
                foreach (MonitorDisk disk in diskMonitorDiskList.Values)
                {
                    WriteFields(root.AppendChild(xmlDoc.CreateElement("MonitorDisk")), disk);
                }
            }
            // Sent after the lock is released; no XML declaration was added, so OuterXml starts at
            // the root element.
            RpcCommMgr.GetInstance().DKRpcSendMultiVolumeCommand(9595u, xmlDoc.OuterXml);
        }
        #endregion

        #region Alert history
        protected void getAlertHistoryData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9592u)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // One HealthAlertHistory per Alert element at any depth. A bad AlertDate stops the
            // whole list from being stored.
            List<HealthAlertHistory> alerts = ReadItems<HealthAlertHistory>(xmlDoc, "//Alert");

            lock (HealthAlertHistoryLock)
            {
                healthAlertHistoryList = alerts;
            }
            Raise(OnUpdatedAlertHistoryData);
        }

        /// <summary>
        /// Asks for the alerts of the last days for one disk, sent as "days|diskGuid|level" with
        /// message 9591.
        /// </summary>
        public void RequesAlertHistoryData(uint days, string diskGuid, AlertLevel level)
        {
            // With days 30, diskGuid G and a level whose value is 2, this sends "30|G|2". The
            // invariant culture keeps the number free of local formatting.
            string request = String.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", days, diskGuid, (int)level);
            RpcCommMgr.GetInstance().DKRpcSendMultiVolumeCommand(9591u, request);
        }
        #endregion

        #region XML fields
        /// <summary>
        /// Fills each public field of data from the child element of the same name: numbers and
        /// enums as decimal text, bools as "1"/"0", dates in the sortable format.
        /// </summary>
        private static void ReadFields(XmlNode node, object data)
        {
            // GetFields returns the public fields in no guaranteed order. Enum values go through
            // Enum.ToObject, which keeps numbers that no named member has.
            foreach (FieldInfo field in data.GetType().GetFields())
            {
                // Field types not listed below, such as List fields, are left unchanged.
                Type type = field.FieldType;
                if (type == typeof(string))
                    field.SetValue(data, XmlHelper.GetXmlStringValue(node, field.Name));
                else if (type == typeof(bool))
                    field.SetValue(data, XmlHelper.GetXmlBoolValue(node, field.Name));
                else if (type == typeof(uint))
                    field.SetValue(data, XmlHelper.GetXmlUIntValue(node, field.Name));
                else if (type == typeof(ulong))
                    field.SetValue(data, XmlHelper.GetXmlUInt64Value(node, field.Name));
                else if (type.IsEnum)
                    field.SetValue(data, Enum.ToObject(type, XmlHelper.GetXmlIntValue(node, field.Name)));
                else if (type == typeof(DateTime))
                    field.SetValue(data, DateTime.ParseExact(XmlHelper.GetXmlStringValue(node, field.Name), "s", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Reads each node the XPath selects into a new T with ReadFields.
        /// </summary>
        private static List<T> ReadItems<T>(XmlNode node, string xpath) where T : new()
        {
            // The lambda builds one T per selected node. The new() constraint is what lets it call
            // new T().
            return XmlHelper.ReadList(node, xpath, item =>
            {
                T data = new T();
                ReadFields(item, data);
                return data;
            });
        }

        /// <summary>
        /// The reverse of ReadFields for the saved types: a true bool becomes "1", an enum becomes
        /// its integer (a value of 2 becomes "2"), and anything else goes through invariant
        /// Convert.ToString, which turns a null string into empty text.
        /// </summary>
        private static void WriteFields(XmlNode node, object data)
        {
            foreach (FieldInfo field in data.GetType().GetFields())
            {
                object value = field.GetValue(data);
                XmlElement child = node.OwnerDocument.CreateElement(field.Name);
                if (value is bool)
                    child.InnerText = (bool)value ? "1" : "0";
                else if (value is Enum)
                    child.InnerText = Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
                else
                    child.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
                // One child per public field, added even when its value is empty.
                node.AppendChild(child);
            }
        }
        #endregion
    }
}
