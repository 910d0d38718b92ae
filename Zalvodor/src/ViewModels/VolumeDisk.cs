using System;
using System.Collections.ObjectModel;

using IxtaNex;

using Zalvodor.Core;
using Zalvodor.Contracts;
using Zalvodor.Views;
using Zalvodor.Framework;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Represents a physical volume disk.
    /// A volume disk may contains one or more logical volumes
    /// </summary>
    public class VolumeDisk : ViewModelBase
    {
        private readonly SettingsManager _settingsManager;
        private readonly VolumeListManager _volumeListManager;

        /// <summary>
        /// Names of the volumes on this disk
        /// </summary>
        public ObservableCollection<string> VolumeNames { get; set; }

        /// <summary>
        /// GUID of the volumes on this disk
        /// </summary>
        public ObservableCollection<string> VolumeGuids { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public VolumeDisk()
        {
            this.VolumeNames = new ObservableCollection<string>();
            this.VolumeGuids = new ObservableCollection<string>();
            _settingsManager = (SettingsManager)Container.Get<ISettingsManager>();
            _volumeListManager = VolumeListManager.GetInstance();
        }

        /// <summary>
        /// Id of the physical disk
        /// </summary>
        public uint DiskId { get; set; }

        /// <summary>
        /// The OS disk id
        /// </summary>
        public string DiskIdName { get; set; }

        /// <summary>
        /// The GUID of this disk
        /// </summary>
        public string DiskGuid { get; set; }

        /// <summary>
        /// String which specifies the media type as detected by
        /// Zalvodor when logging onto the disk
        /// </summary>
        public string DetectedDiskType { get { return IsDetectedAsSSD ? Resources.Common_SSD : Resources.Common_HDD; } }

        /// <summary>
        /// The SSD designation is read from the first volume's Boot job only, so every volume on
        /// the disk is assumed to carry the same value; with no volumes it reads as false.
        /// </summary>
        private bool GetSSDstate()
        {
            LogHelper.Log("Before:  VolumeDisk.GetSSDstate(): VolumeListManager.VolumeListLock");
            bool ssdState = false;
            // Volume GUIDs are read under the shared volume list lock so that the list is not
            // changed by another thread while it is being read.
            lock (_volumeListManager.VolumeListLock)
            {
                LogHelper.Log("In:      VolumeDisk.GetSSDstate(): VolumeListManager.VolumeListLock");
                if (VolumeGuids.Count > 0)
                {
                    ssdState = ScheduleManager.GetInstance().GetSSDState(VolumeGuids[0], DkJobType.Boot) == 1;
                }
            }
            LogHelper.Log("After:   VolumeDisk.GetSSDstate(): VolumeListManager.VolumeListLock");
            return ssdState;
        }

        /// <summary>
        /// Use zalvodor api to specify the type of SSD
        /// </summary>
        /// <param name="isSSD"></param>
        private void SetSSDState(bool isSSD)
        {
            LogHelper.Log("Before:  VolumeDisk.SetSSDstate(): VolumeListManager.VolumeListLock");
            lock (_volumeListManager.VolumeListLock)
            {
                LogHelper.Log("In:      VolumeDisk.SetSSDstate(): VolumeListManager.VolumeListLock");
                // The designation is written to every volume's Boot job so that the per-volume
                // settings stay consistent with what GetSSDstate reads from the first one.
                foreach (var guid in this.VolumeGuids)
                    ScheduleManager.GetInstance().SetSSDState(isSSD ? 1 : 0, guid, DkJobType.Boot);
            }
            LogHelper.Log("After:   VolumeDisk.SetSSDstate(): VolumeListManager.VolumeListLock");


            MonitorDisk disk;
            var diskList = DiskHealthManager.GetInstance().diskMonitorDiskList;

            if (DiskGuid != null && diskList.TryGetValue(DiskGuid, out disk))
            {
                // The flag is computed after the write above, so IsUserDesignatedSSD already
                // returns the new value here. A disk detected as HDD but marked SSD gets
                // HDD_TYPE_CHANGED. A disk detected as SSD but marked HDD gets
                // TYPE_CHANGE_IN_SETTINGS_FILE. Otherwise the detected type is used.
                disk.SsdFlag = IsDetectedAsHDD && IsUserDesignatedSSD ? SSDFlag.HDD_TYPE_CHANGED :
                                      IsDetectedAsSSD && !IsUserDesignatedSSD ? SSDFlag.TYPE_CHANGE_IN_SETTINGS_FILE :
                                         IsDetectedAsSSD ? SSDFlag.SSD : SSDFlag.HDD;
            }
            else
            {
                LogHelper.Log(LogLevel.Verbose, $"*** Alert *** Cannot set SSDFlag for Disk GUID [{DiskGuid}], as GUID not found in DiskHealthManager.DiskMonitorDiskList.");
            }

            // Health config is saved even when the disk GUID was not found, in which case nothing
            // in it changed.
            DiskHealthManager.GetInstance().SaveDiskHealthConfigData();


            // A plain copy of the GUIDs is passed so that the settings manager does not hold the
            // observable collection.
            var volumeGuids = new System.Collections.Generic.List<string>(VolumeGuids);

            _settingsManager.OnUserDesignatedDiskTypeChange(DiskId, DiskGuid, volumeGuids);
            // Raised for all properties because the type, tooltip, TRIM availability and TRIM
            // value all derive from the designation.
            NotifyAllPropertiesChange();
        }


        /// <summary>
        /// Bind the settings value of SSD to varible IsUserDesignatedSSD
        /// </summary>
        public bool IsUserDesignatedSSD
        {
            // Each read goes to ScheduleManager under the lock, so bindings that read this several
            // times make repeated calls.
            get { return this.GetSSDstate(); }
            set { SetSSDState(value); }
        }

        /// <summary>
        /// Indicates whether the disk was detected as a SSD drive
        /// </summary>
        public bool IsDetectedAsSSD { get; set; }


        /// <summary>
        /// Indicates whether the disk was detected as a non-SSD drive
        /// </summary>
        public bool IsDetectedAsHDD { get { return !IsDetectedAsSSD; } }

        /// <summary>
        /// Yes/No if the actuall SSD/HDD type dostn't match User Selected HDD/SSD type
        /// </summary>
        public bool IsSSDUserDesignationDifferent { get { return IsDetectedAsSSD != IsUserDesignatedSSD; } }

        /// <summary>
        /// Contains tool tip string depending on whether Zalvodor detected that 
        /// the disk is not SSD but Admin designated it SSD or vice versa
        /// </summary>
        public string UserDesignationDifferentToolTip
        {
            get
            {
                if (IsSSDUserDesignationDifferent)
                    return IsUserDesignatedSSD ? Resources.AdvancedVolumeConfigurationView_SSD_Tooltip_UserDesignationDifferent :
                                                 Resources.AdvancedVolumeConfigurationView_HDD_Tooltip_UserDesignationDifferent;
                return null;
            }
        }


        /// <summary>
        /// Indicates whether the Trim checkbox is available
        /// </summary>
        public bool IsTrimAvailable 
        { 
            get 
            { 
                // TRIM is offered when the admin marked the disk SSD. The second clause only adds
                // the case where it was detected as SSD and the designation matches, which already
                // implies the first.
                return this.IsUserDesignatedSSD || (this.IsDetectedAsSSD && !this.IsSSDUserDesignationDifferent); 
            } 
        }


        /// <summary>
        /// Indicates or set the TRIM option for this volume disk
        /// </summary>
        public bool Trim 
        { 
            get 
            {
                // Throws if the disk has no volumes. Only the first volume's Boot setting is
                // reported.
                var guid = this.VolumeGuids[0];
                return ScheduleManager.GetInstance().GetTrim(guid, DkJobType.Boot);
            }
            set 
            { 
                // When TRIM is not available, writes are silently ignored rather than clearing the
                // stored value.
                if (!this.IsTrimAvailable) return;
                foreach (var guid in this.VolumeGuids)
                    ScheduleManager.GetInstance().SetTrim(value, guid, DkJobType.Boot);
            } 
        }

    }
}
