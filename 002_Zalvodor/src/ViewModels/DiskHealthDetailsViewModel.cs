using System.ComponentModel.Composition;
using IxtaNex;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The details of one disk's health: what the disk is, its SMART or SCSI state and the
    /// volumes on it.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DiskHealthDetailsViewModel : DkScreen
    {
        private DiskViewModel _disk;

        public DiskViewModel Disk
        {
            get { return _disk; }
            set
            {
                _disk = value;
                NotifyAllPropertiesChange();
            }
        }

        /// <summary>
        /// The service's latest health data of the disk.
        /// </summary>
        private DiskHealthData HealthData
        {
            get
            {
                DiskHealthManager manager = DiskHealthManager.GetInstance();
                lock (manager.DiskHealthDataLock)
                {
                    DiskHealthData data;
                    return manager.diskHealthDataList.TryGetValue(_disk.Guid, out data) ? data : new DiskHealthData();
                }
            }
        }

        /// <summary>
        /// A SCSI disk reports its error counters instead of ATA SMART attributes.
        /// </summary>
        public bool ShowSCSI
        {
            get { return _disk != null && HealthData.InterfaceType == "SCSI"; }
        }

        public string SmartDetailsMessage
        {
            get { return ShowSCSI ? Resources.DiskHealthDetails_SCSI_SMART_Attributes_Info : Resources.DiskHealthDetails_SMART_Attributes_Info; }
        }

        public string DiskHealthStatusDescription
        {
            get { return _disk == null ? null : HealthData.HealthReason; }
        }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicDiskHealthDetails; }
        }

        public void ShowDiskHealthSummary()
        {
            Shell.ShowDiskHealthSummary();
        }
    }
}
