using System;
using System.ComponentModel.Composition;
using System.Windows.Data;
using System.Windows.Threading;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Handles viewing the disk health summary of all disks.
    /// </summary>
    [Export(typeof(IDiskHealthSummary))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DiskHealthSummaryViewModel : DkScreen, IDiskHealthSummary
    {
        private readonly Properties.Settings _settings;
        private readonly SettingsManager _settingsManager;

        /// <summary>
        /// Constructor
        /// </summary>
        public DiskHealthSummaryViewModel()
        {
            _settings = Properties.Settings.Default;
            _settingsManager = (SettingsManager) Container.Get<ISettingsManager>();
            DiskHealthConfigurations = new CollectionView(_settingsManager.DiskHealthConfigurations);

            // Runs before CurrentChanged is hooked up, so restoring the saved position does not
            // write the setting back or raise property notifications.
            InitializeDisk();

            // Need to know when the disk configuration is changed
            DiskHealthConfigurations.CurrentChanged += DiskHealthConfigurationsOnCurrentChanged;

            _settingsManager.VolumeChange += Refresh;
        }

        public override void Activate()
        {
            Refresh();
        }

        public override void Refresh()
        {
            // Updates arriving while the screen is hidden are dropped; Activate calls Refresh
            // again, so the view is brought up to date when it is shown.
            if (!IsActive)
            {
                return;
            }

            // Need to update all views because we're displaying data for multiple disks
            foreach (DiskViewModel diskViewModel in DiskHealthConfigurations)
            {
                diskViewModel.NotifyAllPropertiesChange();
            }
            base.Refresh();
        }

        private void InitializeDisk()
        {
            // A saved index of 0 or one past the end of the list both fall back to the first disk,
            // so a disk removed since the last run never leaves the view without a current item.
            if (_settings.DiskHealthSummary_SelectedDisk == 0 ||
                _settings.DiskHealthSummary_SelectedDisk >= DiskHealthConfigurations.Count)
            {
                DiskHealthConfigurations.MoveCurrentToFirst();
            }
            else
            {
                DiskHealthConfigurations.MoveCurrentToPosition(_settings.DiskHealthSummary_SelectedDisk);
            }

            // Initialize SMART updated event to update the disk health data whenever SMART data is updated
            foreach (DiskViewModel diskViewModel in DiskHealthConfigurations)
            {
                // Every disk in the list is subscribed, not just the selected one, because the
                // summary shows health for all disks at once.
                diskViewModel.MonitoringUpdated += NotifyAllPropertiesChange;
            }
        }

        private void DiskHealthConfigurationsOnCurrentChanged(object sender, EventArgs eventArgs)
        {
            if (!IsActive)
            {
                return;
            }
            // The position is saved only while the screen is active, so selection changes made
            // while it is hidden are not kept.
            _settings.DiskHealthSummary_SelectedDisk = DiskHealthConfigurations.CurrentPosition;

            NotifyAllPropertiesChange();
        }

        /// <summary>
        /// Saves the disk health configuration data before closing.
        /// </summary>
        public override bool CanClose()
        {
            // Always returns true: saving the configuration never blocks the screen from closing.
            IxtaNex.DiskHealthManager.GetInstance().SaveDiskHealthConfigData();
            return true;
        }

        public CollectionView DiskHealthConfigurations { get; private set; }

        public DiskViewModel SelectedDiskHealth
        {
            get
            {
                return (DiskViewModel) DiskHealthConfigurations.CurrentItem;
            }
        }

        public bool CanViewSmartDetails
        {
            get { return SelectedDiskHealth != null && SelectedDiskHealth.IsMonitoringDiskHealth; }
        }

        /// <summary>
        /// Displays the SMART Attribute table for a specific disk.
        /// </summary>
        public void ShowDiskHealthDetails()
        {
            Shell.ShowDiskHealthDetails(SelectedDiskHealth);
        }

        /// <summary>
        /// Returns the message to be displayed before the Update Now link on the disk health summary page.
        /// </summary>
        public string LastStatusUpdateMessage
        {
            get { return CommonFunctions.GetLastUpdateMessage(_settingsManager.LastDiskHealthUpdateTime); }
        }

        /// <summary>
        /// Displays the basic disk configuration settings.
        /// </summary>
        public void ShowBasicDiskConfiguration()
        {
            Shell.ShowBasicDiskConfiguration();
        }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicDiskHealthSummary; }
        }
    }
}
