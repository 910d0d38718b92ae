/*
 * Presents the basic configuration screen as one shared screen whose toggles read and write the
 * settings manager's live Configuration object. The constructor restores the last tab, which also
 * sets the sub-header, and hooks VolumeChange and each existing volume's VolumeSettingsChanged to
 * Refresh. Refresh picks a default selected volume even while inactive; only when active does it
 * re-notify the volume list and each disk health row. The active tab index drives the sub-header,
 * the help topic and the tab passed to the advanced screen. CanClose saves through the settings
 * manager, and the expander states go straight into Settings.Default.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Core.Interop;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One shared instance is exported, so its constructor's subscriptions run once.
    /// </summary>
    [Export(typeof(IBasicVolumeConfiguration))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BasicVolumeConfigurationViewModel : DkScreen, IBasicVolumeConfiguration
    {
        /// <summary>
        /// Cast from the container's interface to the concrete class, which supplies Configuration,
        /// the volume and disk lists, VolumeChange and Save.
        /// </summary>
        private readonly SettingsManager _settingsManager;
        private readonly ProductData _productData;
        /// <summary>
        /// Only written through ActiveTabIndex, so the stored setting and the sub-header stay in
        /// step with it.
        /// </summary>
        private int _activeTabIndex;
        private string _subHeaderText;
        /// <summary>
        /// Stays null until Refresh picks the first volume or a binding sets one.
        /// </summary>
        private VolumeViewModel _selectedVolume;

        public DKConfig Configuration
        {
            get
            {
                // The same object is returned on each read, so every toggle below changes the
                // manager's configuration in place rather than a copy held here.
                return _settingsManager.Configuration; 
            }
        }

        public BasicVolumeConfigurationViewModel()
        {
            _settingsManager = (SettingsManager) Container.Get<ISettingsManager>();
            _productData = (ProductData)Container.Get<IProductData>();

            // This goes through the ActiveTabIndex setter, which writes the loaded value back to
            // settings and already sets the sub-header once.
            LoadUISettings();
            SetSubHeaderText();

            _settingsManager.VolumeChange += Refresh;
            // Volumes added to VolumeHealthDetails after construction get their settings-changed
            // handler from SettingsManager.
            foreach (var volume in VolumeHealthDetails)
            {
                // Refresh is queued onto the UI thread so its property notifications run there;
                // nothing removes these handlers.
                volume.VolumeSettingsChanged += () => Execute.OnUIThread(Refresh);
            }
        }

        public override void Activate()
        {
            Refresh();
        }

        public override void Refresh()
        {
            // Defaults to the first volume; this throws if VolumeHealthDetails is empty.
            if (_selectedVolume == null)
            {
                _selectedVolume = VolumeHealthDetails[0];
            }

            // While inactive, only the default selection above is applied and no notifications are
            // raised.
            if (!IsActive)
            {
                return;
            }

            // Forces the bound volume rows and disk health rows to re-read every property, picking
            // up settings changed elsewhere.
            VolumeHealthDetails.NotifyAllPropertiesChange();

            foreach (var diskHealth in DiskHealthConfigurations)
            {
                diskHealth.NotifyAllPropertiesChange();
            }

            base.Refresh(); 
        }

        private void LoadUISettings()
        {
            // For example, a stored value of 2 reopens the disk health tab and its header.
            ActiveTabIndex = Settings.Default.BasicVolumeConfiguration_LastTab;
        }

        /// <summary>
        /// Also stored in settings, so the last tab reopens; this drives the sub-header text and
        /// the help topic.
        /// </summary>
        public int ActiveTabIndex
        {
            get { return _activeTabIndex; }
            set
            {
                _activeTabIndex = value;
                // Written to Settings.Default on every change, so the last tab is remembered
                // without any extra call.
                Settings.Default.BasicVolumeConfiguration_LastTab = value;
                NotifyOfPropertyChange(() => ActiveTabIndex);
                // The header follows the tab: setting 1 switches it to the System Configuration
                // text.
                SetSubHeaderText();
            }
        }

        public  bool IsAutoDefragOnNewVolumeEnabled
        {
            get { return Configuration.NewVolEnableAutoDefrag; }
            set
            {
                // The value goes into the shared Configuration object; nothing is saved at this
                // point.
                Configuration.NewVolEnableAutoDefrag = value;
                NotifyOfPropertyChange(() => IsAutoDefragOnNewVolumeEnabled);
                // Changing this can change the volume's recommendations text, so that binding is
                // refreshed too.
                NotifyOfPropertyChange(() => StatusAndRecommendations);
            }
        }

        public bool IsIntelliWriteOnNewVolumeEnabled
        {
            get { return Configuration.NewVolEnableIntelliwrite; }
            set
            {
                // Same pattern as the auto-defrag toggle: write the configuration, then refresh
                // this binding and the recommendations text.
                Configuration.NewVolEnableIntelliwrite = value;
                NotifyOfPropertyChange(() => IsIntelliWriteOnNewVolumeEnabled);
                NotifyOfPropertyChange(() => StatusAndRecommendations);
            }
        }

        public bool IsDiskHealthEnabled
        {
            get
            {
                // Read-only and never notified, so it reflects the product data at the time the
                // binding reads it.
                return _productData.HasDiskHealthFeature;
            }
        }

        public bool CheckAutomaticallyForUpdates
        {
            get { return Configuration.AutoCheckWeekly; }
            set
            {
                // No other binding depends on this flag, so only its own change is raised.
                Configuration.AutoCheckWeekly = value;
                NotifyOfPropertyChange(() => CheckAutomaticallyForUpdates);
            }
        }


        /// <summary>
        /// The name reads as the inverse of the flag, but true here means EnablePowerManagement is
        /// on.
        /// </summary>
        public bool DisableAutoDefragOnBattery
        {
            get { return Configuration.EnablePowerManagement; }
            set
            {
                Configuration.EnablePowerManagement = value;
                NotifyOfPropertyChange(() => DisableAutoDefragOnBattery);
            }
        }

        public VolumeListViewModel VolumeHealthDetails
        {
            get { return _settingsManager.VolumeHealthDetails; }
        }

        public VolumeViewModel SelectedVolume
        {
            get
            {
                return _selectedVolume;
            }
            set
            {
                // A null selection is ignored, so a volume stays selected once one is set.
                if (value == null || _selectedVolume == value)
                {
                    return;
                }
                // Both the volume name text and its recommendations derive from the selection, so
                // all three bindings are notified.
                _selectedVolume = value;
                NotifyOfPropertyChange(() => SelectedVolume);
                NotifyOfPropertyChange(() => SelectedVolumeText);
                NotifyOfPropertyChange(() => StatusAndRecommendations);
            }
        }

        public string SelectedVolumeText
        {
            get
            {
                if (SelectedVolume != null)
                {
                    return SelectedVolume.Volume;
                }
                // Reached only before Refresh has run, because the setter refuses null once a
                // volume is chosen.
                return Resources.Common_NoneSelected;
            }
        }

        public string StatusAndRecommendations
        {
            get
            {
                if (SelectedVolume == null)
                {
                    return string.Empty;
                }
                // Passed through from the volume, so its text changes appear here only after
                // StatusAndRecommendations is notified.
                return SelectedVolume.VolumeStatusAndRecommendations;
            }
        }

        public List<DiskViewModel> DiskHealthConfigurations
        {
            // Returns the manager's list itself; Refresh walks it to notify each disk row.
            get { return _settingsManager.DiskHealthConfigurations; }
        }

        public string SubHeaderText
        {
            get { return _subHeaderText; }
            set
            {
                _subHeaderText = value;
                NotifyOfPropertyChange(() => SubHeaderText);
            }
        }

        public bool IsReclaimSpaceAvailable
        {
            get { return _productData.IsReclaimSpaceAvailable; }
        }

        private void SetSubHeaderText()
        {
            // Setting through the property raises SubHeaderText's change notification.
            SubHeaderText = GetSubHeaderText();
        }

        /// <summary>
        /// Any index other than 0 or 1 shows the disk health header, while HelpTopic maps only 2 to
        /// disk health.
        /// </summary>
        private string GetSubHeaderText()
        {
            switch (ActiveTabIndex)
            {
                case 0:
                    //Volume Configuration:
                    return Resources.BasicVolumeConfigurationViewModel_GetSubHeaderText_Volume;
                case 1:
                    //System Configuration:
                    return Resources.BasicVolumeConfigurationViewModel_GetSubHeaderText_System;
                default:
                    //Disk Health Configuration:
                    return Resources.BasicVolumeConfigurationViewModel_GetSubHeaderText_Disk_Health;
            }
        }

        public override string HelpTopic
        {
            get
            {
                // For example, an index of 3 falls to the default help topic while
                // GetSubHeaderText still shows the disk health header.
                switch(ActiveTabIndex)
                {
                    case 0:
                        //Volume Configuration
                        return AppConstants.HelpTopicBasicVolumeConfiguration;
                    case 1:
                        //System Configuration
                        return AppConstants.HelpTopicBasicSystemConfiguration;
                    case 2:
                        //Disk Health Configuration
                        return AppConstants.HelpTopicBasicDiscConfiguration;
                    default:
                        return AppConstants.HelpTopicDefault;
                }
            }
        }

        /// <summary>
        /// Closing always saves settings and never blocks.
        /// </summary>
        public override bool CanClose()
        {
            _settingsManager.Save();
            return true;
        }

        public void ShowAdvancedVolumeConfiguration()
        {
            // The current tab index is handed to Shell along with the request to show the advanced
            // configuration.
            Shell.ShowAdvancedVolumeConfiguration(_activeTabIndex);
        }

        /// <summary>
        /// These expander states are stored in settings only and raise no change notification.
        /// </summary>
        public bool IsNewVolumeDetectionExpanded
        {
            get { return Settings.Default.BasicVolumeConfiguration_NewVolumeDetectionExpanded; }
            set
            {
                // Each expander writes its own Settings.Default entry, so each one keeps its state
                // separately.
                Settings.Default.BasicVolumeConfiguration_NewVolumeDetectionExpanded = value;
            }
        }

        public bool IsUpdatesUpgradesExpanded
        {
            get { return Settings.Default.BasicVolumeConfiguration_UpdatesUpgradesExpanded; }
            set
            {
                Settings.Default.BasicVolumeConfiguration_UpdatesUpgradesExpanded = value;
            }
        }

        public bool IsPowerManagementExpanded
        {
            get { return Settings.Default.BasicVolumeConfiguration_PowerManagementExpanded; }
            set
            {
                Settings.Default.BasicVolumeConfiguration_PowerManagementExpanded = value;
            }
        }
    }
}
