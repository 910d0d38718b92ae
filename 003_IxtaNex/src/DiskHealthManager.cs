using System;
using System.Collections.Generic;
using Zalvodor.Core;

namespace IxtaNex
{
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

    public class MonitorDisk
    {
        public string DiskGuid;
        public MonitorStatus MonitorDiskHealth;
        public SSDFlag SsdFlag;
    }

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
            // The first request fires at once, then one every 500 ms.
            _timer.Change(0, TIMER_PERIOD);
            _isRunning = true;
            // _count is reset after the timer starts, so a tick can run on the old count before
            // the reset.
            _count = 0;
        }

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
            _manager.RequestDiskHealthData();

            // The post-increment compares the value before it is incremented. Stop runs on the
            // tick where it equals 20, which is the 21st tick and about 10 seconds after Start.
            if (_count++ == MAX_TRIES)
                Stop();
        }
    }
}
