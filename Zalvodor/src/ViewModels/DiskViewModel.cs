using System;
using System.Collections.Generic;
using System.Linq;
using IxtaNex;
using Zalvodor.Framework;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One physical disk of the disk health screens: its identity and health data from the
    /// service, whether its health is monitored, and the volumes on it.
    /// </summary>
    public class DiskViewModel : ViewModelBase
    {
        private readonly SettingsManager _settingsManager;
        private readonly MonitorDisk _monitorDisk;
        private DiskHealthData _diskHealthData;

        /// <summary>
        /// The volume GUIDs the disk held when its data was last set; CheckForVolumeChanges
        /// compares the service's latest list with them.
        /// </summary>
        private List<string> _volumeGuids;

        /// <summary>
        /// Raised when the disk's health data or its monitoring changes.
        /// </summary>
        public event Action MonitoringUpdated;

        /// <summary>
        /// monitorDisk is null when the service listed no monitoring entry for the disk.
        /// </summary>
        public DiskViewModel(DiskHealthData diskHealthData, MonitorDisk monitorDisk, SettingsManager settingsManager)
        {
            _settingsManager = settingsManager;
            _monitorDisk = monitorDisk;
            _diskHealthData = diskHealthData;
            _volumeGuids = new List<string>(diskHealthData.volumeGuidList);
        }

        public string Guid
        {
            get { return _diskHealthData.DiskGuid; }
        }

        public uint DiskId
        {
            get { return _diskHealthData.DiskId; }
        }

        public DiskHealthData DiskHealthInfo
        {
            set
            {
                _diskHealthData = value;
                _volumeGuids = new List<string>(value.volumeGuidList);
                NotifyAllPropertiesChange();
                Execute.OnUIThread(MonitoringUpdated);
            }
        }

        /// <summary>
        /// True when the service's latest data no longer lists the disk or lists other volumes
        /// on it, e.g. after a volume was added to the disk.
        /// </summary>
        public bool CheckForVolumeChanges()
        {
            DiskHealthManager manager = DiskHealthManager.GetInstance();
            lock (manager.DiskHealthDataLock)
            {
                DiskHealthData latest;
                if (!manager.diskHealthDataList.TryGetValue(Guid, out latest))
                {
                    return true;
                }
                return latest.volumeGuidList.Count != _volumeGuids.Count || latest.volumeGuidList.Except(_volumeGuids).Any();
            }
        }

        public bool IsMonitoringDiskHealth
        {
            get { return _monitorDisk != null && _monitorDisk.MonitorDiskHealth == MonitorStatus.Monitored; }
            set
            {
                if (_monitorDisk == null)
                {
                    return;
                }
                _monitorDisk.MonitorDiskHealth = value ? MonitorStatus.Monitored : MonitorStatus.NotMonitored;
                NotifyOfPropertyChange(() => IsMonitoringDiskHealth);
                Execute.OnUIThread(MonitoringUpdated);
            }
        }

        /// <summary>
        /// Health can be monitored only on a disk that supports SMART and has it turned on.
        /// </summary>
        public bool IsDiskHealthMonitoringAvailable
        {
            get { return _diskHealthData.SmartSupported == SmartStatus.Supported && _diskHealthData.SmartEnabled; }
        }

        /// <summary>
        /// The loaded volumes that lie on this disk, in the volume list's order.
        /// </summary>
        public List<VolumeViewModel> DiskVolumes
        {
            get { return _settingsManager.VolumeHealthDetails.Where(v => _volumeGuids.Contains(v.GUID)).ToList(); }
        }

        public string DiskName
        {
            get { return String.Format("{0} {1}", Resources.Common_Disk, DiskId); }
        }

        public string ModelNumber
        {
            get { return _diskHealthData.ModelNumber; }
        }

        public string SerialNumber
        {
            get { return _diskHealthData.SerialNumber; }
        }

        public string Firmware
        {
            get { return _diskHealthData.Firmware; }
        }

        public string DiskSize
        {
            get { return _diskHealthData.Size.ToFileSize(); }
        }
    }
}
