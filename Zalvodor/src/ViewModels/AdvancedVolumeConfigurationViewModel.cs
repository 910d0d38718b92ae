/*
 * Exposes the advanced configuration screen's settings as bindable properties. Most of them read
 * and write directly on objects that Initialize receives or fetches from singletons: the
 * configuration, proxy settings, disk-health config, telemetry config and schedule manager.
 * Initialize must run before Activate, Refresh or almost any property access, because nearly every
 * getter dereferences fields it assigns. Refresh attaches one handler to each volume's
 * schedule-selection event, and OnExclusionScheduleChange uses the selected volumes' exclusion
 * spans to decide whether the shared Schedule is weekly or a list of dates. Accordion expansion
 * flags live in application settings, and CanClose saves the settings manager before allowing the
 * close.
 */
namespace Zalvodor.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Linq.Expressions;
    using Zalvodor.Contracts;
    using Zalvodor.Core.Interop;
    using Zalvodor.Framework;
    using Zalvodor.Utils;
    using IxtaNex;

    /// <summary>
    /// CreationPolicy.Shared makes the MEF container hand the same instance to every importer, so
    /// the subscription map and cached fields below are shared by all of them for the container's
    /// lifetime.
    /// </summary>
    [Export(typeof(IAdvancedVolumeConfiguration))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AdvancedVolumeConfigurationViewModel : DkScreen, IAdvancedVolumeConfiguration
    {
        /// <summary>
        /// Records which volume view models already have the schedule-selection handler attached,
        /// so repeated Refresh calls never attach it twice to the same instance. Only the presence
        /// of a key is checked; the bool value is never read. Entries are never removed, so every
        /// volume seen here stays referenced.
        /// </summary>
        private Dictionary<VolumeViewModel, bool> _hasRegisteredForScheduleChange =
            new Dictionary<VolumeViewModel, bool>();
        /// <summary>
        /// Stored as an int and compared against casts of AdvancedConfigurationTab values.
        /// </summary>
        private int _activeTabIndex;
        private string _subHeaderText;
        private ProductData _productData;
        private VolumeListViewModel _volumeHealthDetails;
        /// <summary>
        /// Cleared while AreAllSelectedForScheduling's setter flips every volume, so the per-volume
        /// events don't each recompute the schedule; the setter restores it and then recomputes
        /// once.
        /// </summary>
        private bool _processExclusionScheduleChanges = true;

        private SettingsManager _settingsManager;
        private TelemetryManager _telemetryManager;
        private Schedule _schedule;
        private DKConfig _configuration;
        private ProxySettings _proxySettings;
        private DiskHealthConfigData _diskHealthConfig;
        private ScheduleManager _scheduleManager;

        public AdvancedVolumeConfigurationViewModel()
        {
            // Assigns the field rather than the ActiveTabIndex property, because the setter calls
            // SetFileBrowsersStatus, and the file selection view models it touches are still null
            // at construction. SubHeaderText therefore stays null until the tab index is first set
            // through the property.
            _activeTabIndex = (int)AdvancedConfigurationTab.Volume;
        }

        public override void Activate()
        {
            // Activation does nothing beyond a refresh.
            Refresh();
        }

        public override void Refresh()
        {
            // Runs before the IsActive check, so volumes that joined the list since the last call
            // get subscribed even while the screen is inactive, for example when VolumeChange
            // fires. _volumeHealthDetails must already be set by Initialize, or the enumeration
            // throws.
            foreach (VolumeViewModel vol in _volumeHealthDetails)
            {
                if (!_hasRegisteredForScheduleChange.ContainsKey(vol))
                {
                    // The event argument is ignored; any selection change triggers a full
                    // recompute across all selected volumes.
                    vol.ScheduleSelectionChanged += b => OnExclusionScheduleChange();
                    _hasRegisteredForScheduleChange[vol] = true;
                }
            }

            // An inactive screen keeps the subscriptions but skips the property-change
            // notifications.
            if (!IsActive)
            {
                return;
            }

            // Asks every volume row to re-raise its bindings before the screen's own refresh.
            VolumeHealthDetails.NotifyAllPropertiesChange();

            base.Refresh();
        }

        private void OnExclusionScheduleChange()
        {
            // Skips the recompute while a bulk selection change is in progress.
            if (!_processExclusionScheduleChanges)
            {
                return;
            }

            List<VolumeViewModel> selectedVolumes =
                _volumeHealthDetails.Where(v => v.IsSelectedForScheduling).ToList();
            // With no volume selected, the Schedule keeps whatever mode and dates it already had.
            if (selectedVolumes.Count == 0)
            {
                return;
            }

            // True if some selected volume has at least one span and none of its spans are weekly.
            bool atLeastOneDatesOnly =
                selectedVolumes.Any(
                    v => v.ExclusionSpans.Count > 0 && v.ExclusionSpans.All(e => !e.IsWeekly));
            // Also requires every other selected volume to have either no spans or only date
            // spans.
            bool allDatesOnly =
                atLeastOneDatesOnly &&
                selectedVolumes.All(v => v.ExclusionSpans.Count == 0 || v.ExclusionSpans.All(e => !e.IsWeekly));

            // Weekly mode wins unless at least one selected volume has date spans and no selected
            // volume has a weekly one. For example, volume A with two date spans and volume B with
            // none gives date mode; if B gains one weekly span, the result is weekly; if no
            // selected volume has any span, the result is also weekly. In weekly mode,
            // Schedule.Dates keeps its previous list.
            if (!allDatesOnly || selectedVolumes.Any(v => v.ExclusionSpans.Any(e => e.IsWeekly)))
            {
                Schedule.IsWeekly = true;
            }
            else
            {
                Schedule.IsWeekly = false;
                // Collects the date spans of all selected volumes into one list.
                var dates = new List<DateTime>();
                foreach (VolumeViewModel vol in selectedVolumes)
                {
                    dates.AddRange(
                        vol.ExclusionSpans.Where(e => !e.IsWeekly).Select(e => e.SelectedDate).ToList());
                }

                // Distinct compares full DateTime values, so two spans on the same day with
                // different time parts would both remain. After sorting, the list is ascending:
                // spans d3, d1 on A and d1 on B become [d1, d3].
                dates = dates.Distinct().ToList();
                dates.Sort();

                Schedule.Dates = dates;
            }

            // Reached only when at least one volume is selected, after either branch has updated
            // the Schedule.
            NotifyOfPropertyChange(() => AreAllSelectedForScheduling);
        }

        /// <summary>
        /// Must run before the screen is used. Each call subscribes Refresh to VolumeChange again
        /// and builds a new Schedule, new alert objects and new method lists. The method lists must
        /// exist before the SelectedAutomaticDefragMethod, SelectedManualDefragMethod and
        /// SelectedTelemetryMethod getters index into them.
        /// </summary>
        public void Initialize(SettingsManager settingsManager, DKConfig configuration, ProxySettings proxySettings, VolumeListViewModel volumeHealthDetails)
        {
            _settingsManager = settingsManager;
            _telemetryManager = TelemetryManager.GetInstance();
            // From here on, every volume change on the settings manager runs Refresh, which also
            // subscribes any new volume rows.
            _settingsManager.VolumeChange += Refresh;

            _configuration = configuration;
            _diskHealthConfig = DiskHealthManager.GetInstance().healthConfigData;    
            // The cast to the concrete ProductData throws InvalidCastException if the container
            // returns another IProductData implementation.
            this._productData = (ProductData)Container.Get<IProductData>();
            _scheduleManager = ScheduleManager.GetInstance();

            // All five alert objects are built from the same disk-health config object that
            // IsPollingMethod reads and writes.
            SCSIAlertTypes = new SCSIAlertTypes(_diskHealthConfig);
            ATAAlertTypes = new ATAAlertTypes(_diskHealthConfig);
            GeneralAlertTypes = new GeneralAlertTypes(_diskHealthConfig);
            AlertSMTPInformation = new AlertSMTPInformation(_diskHealthConfig);
            AlertEmailAddresses = new AlertEmailAddresses(_diskHealthConfig);
            _schedule = new Schedule();
            _proxySettings = proxySettings;
            this._volumeHealthDetails = volumeHealthDetails;
            InitializeFragmentationMethods();
            InitializeTelemetryMethods();
        }

        public string TelemetryPrivacyUrl
        {
            get { return Properties.Resources.AdvancedConfigurationSettings_Telemetry_Info_Privacy_Url; }
        }

        public override bool CanClose()
        {
            // Closing is never blocked; if Save throws, the exception propagates to the caller
            // instead of returning true.
            _settingsManager.Save();

            return true;
        }

        public bool IsDiskHealthEnabled
        {
            get{ return _productData.HasDiskHealthFeature; }
        }

        /// <summary>
        /// The setter does not compare old and new values, so assigning the current index still
        /// re-runs the file-browser toggle, the notification and the sub-header update. Both file
        /// selection view models must be non-null by then.
        /// </summary>
        public int ActiveTabIndex
        {
            get { return _activeTabIndex; }
            set
            {
                _activeTabIndex = value;
                SetFileBrowsersStatus();
                NotifyOfPropertyChange(() => ActiveTabIndex);
                SetSubHeaderText();
            }
        }

        /// <summary>
        /// The getter returns true for an empty volume list, because All over no elements is true.
        /// </summary>
        public bool AreAllSelectedForScheduling
        {
            get { return _volumeHealthDetails.All(v => v.IsSelectedForScheduling); }
            // Turns off per-volume processing while every volume is flipped, turns it back on,
            // then runs one recompute. Without the flag, each of N volumes would fire its own
            // recompute.
            set
            {
                _processExclusionScheduleChanges = false;
                foreach (VolumeViewModel vol in _volumeHealthDetails)
                {
                    vol.IsSelectedForScheduling = value;
                }
                _processExclusionScheduleChanges = true;
                OnExclusionScheduleChange();
                
            }
        }

        public string AutoDefragInfoText
        {
            get
            {
                // Chooses the info text that matches whether the product supports space
                // reclamation.
                if (_productData.IsReclaimSpaceAvailable == false)
                {
                    return Properties.Resources.AdvancedConfigurationSettings_TurnAutoDefragOnOffBasedOnSchedule_NoSpaceReclamation;
                }
                else
                {
                    return Properties.Resources.AdvancedConfigurationSettings_TurnAutoDefragOnOffBasedOnSchedule_WithSpaceReclamation;
                }
            }
        }
        public bool IsReclaimSpaceAvailable
        {
            get { return _productData.IsReclaimSpaceAvailable; }
        }
        /// <summary>
        /// Only the file selection view model for the current tab is active: the Volume tab enables
        /// the IFAAST browser and the System tab enables the exclusion browser. Any other tab, such
        /// as Fragmentation, deactivates both.
        /// </summary>
        private void SetFileBrowsersStatus()
        {
            var ifaast = ActiveTabIndex == (int)AdvancedConfigurationTab.Volume;
            var excluded = ActiveTabIndex == (int)AdvancedConfigurationTab.System;

            IFaastFileSelectionViewModel.IsActive = ifaast;
            ExcludeFileSelectionViewModel.IsActive = excluded;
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

        private void SetSubHeaderText()
        {
            SubHeaderText = GetSubHeaderText();
        }

        /// <summary>
        /// Any tab other than Volume or System, including Fragmentation, falls to the default and
        /// gets the disk-health header.
        /// </summary>
        private string GetSubHeaderText()
        {
            switch (ActiveTabIndex)
            {
                case (int)AdvancedConfigurationTab.Volume:
                    return Properties.Resources.AdvancedVolumeConfiguration_Tab_Volume;
                case (int)AdvancedConfigurationTab.System:
                    return Properties.Resources.AdvancedVolumeConfiguration_Tab_System;
                default:
                    return Properties.Resources.AdvancedVolumeConfiguration_Tab_Volume_DiskHealth;
            }
        }

        public void ShowBasicVolumeConfiguration()
        {
            // Passes the current tab index to the shell so the basic settings screen opens on the
            // matching tab.
            Shell.ShowSettingsScreen(_activeTabIndex);
        }

        public SCSIAlertTypes SCSIAlertTypes { get; private set; }
        public ATAAlertTypes ATAAlertTypes { get; private set; }
        public GeneralAlertTypes GeneralAlertTypes { get; private set; }
        public AlertSMTPInformation AlertSMTPInformation { get; private set; }
        public AlertEmailAddresses AlertEmailAddresses { get; private set; }
        public FileSelectionViewModel IFaastFileSelectionViewModel { get; internal set; }
        public FileSelectionViewModel ExcludeFileSelectionViewModel { get; internal set; }
        public VolumeDiskList VolumeDiskList { get; internal set; }
        public List<DefragMethod> AutoDefragMethods { get; set; }
        public List<DefragMethod> ManualDefragMethods { get; set; }
        public int AutomaticDefragMethod { get; set; }
        public int ManualDefragMethod { get; set; }
        public List<TelemetryMethod> TelemetryMethods { get; set; }

        /// <summary>
        /// Casts the raw MonLevel value to the enum without validation, and writes the enum back as
        /// a uint.
        /// </summary>
        public TelemetryEnabledStatus TelemetryMethod
        {
            get { return (TelemetryEnabledStatus)_telemetryManager.configData.MonLevel; }
            set { _telemetryManager.configData.MonLevel = (uint)value; }
        }

        /// <summary>
        /// True only when MonLevel is EnabledWithSending. The getter returns false when monitoring
        /// is disabled and also when it is enabled without sending.
        /// </summary>
        public bool IsSharingTelemetryInfo
        {
            get 
            { 
                if(_telemetryManager.configData.MonLevel == (uint)TelemetryEnabledStatus.Disabled)
                {
                    return false;
                }
                else
                {
                    return _telemetryManager.configData.MonLevel == (uint)TelemetryEnabledStatus.EnabledWithSending;
                }
            }
            // Ignored while monitoring is disabled, with no write and no notification. Otherwise
            // it switches only between the two enabled levels.
            set
            {
                if (_telemetryManager.configData.MonLevel != (uint)TelemetryEnabledStatus.Disabled)
                {
                    _telemetryManager.configData.MonLevel = value ?
                                                            (uint)TelemetryEnabledStatus.EnabledWithSending
                                                            : (uint)TelemetryEnabledStatus.EnabledWithoutSending;
                    NotifyOfPropertyChange(() => IsSharingTelemetryInfo);
                }
            }
        }

        /// <summary>
        /// Turning monitoring back on always lands on EnabledWithoutSending, so a previous choice
        /// to send is not restored. IsSharingTelemetryInfo is re-notified because its value derives
        /// from the same MonLevel.
        /// </summary>
        public bool IsSystemMonitoringDisabled
        {
            set 
            { 
                _telemetryManager.configData.MonLevel = value ? 
                                                        (uint)TelemetryEnabledStatus.Disabled
                                                        : (uint)TelemetryEnabledStatus.EnabledWithoutSending;
                NotifyOfPropertyChange(() => IsSharingTelemetryInfo);
                NotifyOfPropertyChange(() => IsSystemMonitoringDisabled);
            }
            get
            {
                return _telemetryManager.configData.MonLevel == (uint)TelemetryEnabledStatus.Disabled;
            }
        }

        public Schedule Schedule
        {
            get { return _schedule; }
        }

        /// <summary>
        /// Maps directly onto the configuration's PromotionType through casts in both directions.
        /// </summary>
        public LicenseType LicenseType
        {
            get { return (LicenseType)_configuration.PromotionType; }
            set { _configuration.PromotionType = (PROMO_TYPE)value; }
        }

        public VolumeListViewModel VolumeHealthDetails
        {
            get { return _volumeHealthDetails; }
        }

        #region Method Initialization

        /// <summary>
        /// SelectedTelemetryMethod uses (int)TelemetryMethod as an index into this list, so the
        /// item at each position must match the status whose numeric value equals that position.
        /// The company name fills the placeholder in the two enabled entries.
        /// </summary>
        private void InitializeTelemetryMethods()
        {
            TelemetryMethods = new List<TelemetryMethod>
            {
                new TelemetryMethod {ID = TelemetryEnabledStatus.Disabled, Name = Properties.Resources.AdvancedVolumeConfiguration_DropDown_DisableTelemetry},
                new TelemetryMethod {ID = TelemetryEnabledStatus.EnabledWithoutSending, Name = string.Format(Properties.Resources.AdvancedVolumeConfiguration_DropDown_EnableTelemetry_DoNotSendInfo, Properties.Resources.Common_CompanyName)},
                new TelemetryMethod {ID = TelemetryEnabledStatus.EnabledWithSending, Name = string.Format(Properties.Resources.AdvancedVolumeConfiguration_DropDown_EnableTelemetry_WithSendInfo, Properties.Resources.Common_CompanyName)}
            };
        }

        /// <summary>
        /// The selected-method getters index these lists by stored option values, while the setters
        /// store value.ID, so each entry's ID must equal its position. The manual list has no
        /// DoNotDefrag entry, so a stored manual option of 2 would make its getter throw.
        /// </summary>
        private void InitializeFragmentationMethods()
        {
            AutoDefragMethods = new List<DefragMethod>
            {
                new DefragMethod {ID = (int)DefragMethods.Standard, Name = Properties.Resources.AdvancedVolumeConfiguration_DefragMethod_Standard},
                new DefragMethod {ID = (int)DefragMethods.VSS, Name = Properties.Resources.AdvancedVolumeConfiguration_DefragMethod_VSS},
                new DefragMethod {ID = (int)DefragMethods.DoNotDefrag, Name = Properties.Resources.AdvancedVolumeConfiguration_DefragMethod_DoNotDefragment}
            };

            ManualDefragMethods = new List<DefragMethod>
            {
                new DefragMethod {ID = (int)DefragMethods.Standard, Name = Properties.Resources.AdvancedVolumeConfiguration_DefragMethod_Standard},
                new DefragMethod {ID = (int)DefragMethods.VSS, Name = Properties.Resources.AdvancedVolumeConfiguration_DefragMethod_VSS}
            };
        }

        #endregion

        #region Advanced Volume Options

        public DefragMethod SelectedAutomaticDefragMethod
        {
            // With VssOptionAuto stored as 2, this returns the third entry, the do-not-defragment
            // item. A value outside 0..2 throws ArgumentOutOfRangeException.
            get { return AutoDefragMethods[_configuration.VssOptionAuto]; }
            set
            {
                _configuration.VssOptionAuto = value.ID;
                NotifyOfPropertyChange(() => SelectedAutomaticDefragMethod);
            }
        }

        public DefragMethod SelectedManualDefragMethod
        {
            // Valid stored values are 0 and 1 only, matching the two manual entries.
            get { return ManualDefragMethods[_configuration.VssOptionManual]; }
            set
            {
                _configuration.VssOptionManual = value.ID;
                NotifyOfPropertyChange(() => SelectedManualDefragMethod);
            }
        }

        public TelemetryMethod SelectedTelemetryMethod
        {
            // A MonLevel that is not a valid index into TelemetryMethods throws
            // ArgumentOutOfRangeException.
            get { return TelemetryMethods[(int)TelemetryMethod]; }
            set
            {
                // Writes MonLevel through the TelemetryMethod property, then has the shell
                // re-raise all of its bindings before notifying this selection.
                TelemetryMethod = value.ID;
                Shell.NotifyAllPropertiesChange();
                NotifyOfPropertyChange(() => SelectedTelemetryMethod);
            }
        }

        /// <summary>
        /// Choosing Efficient also clears directory consolidation. Choosing Consolidate leaves
        /// EnableDirConsolidation as it was, so the user must re-enable it.
        /// </summary>
        public bool IsEfficientAutoDefrag
        {
            get { return _configuration.AutoDefragOption == (int)AutoDefragOption.Efficient; }
            set
            {
                _configuration.AutoDefragOption = value ? (int)AutoDefragOption.Efficient : (int)AutoDefragOption.Consolidate;
                if (IsEfficientAutoDefrag) { _configuration.EnableDirConsolidation = false; }
                
                NotifyOfPropertyChange(() => IsEfficientAutoDefrag);
                // Re-notified because the consolidation getter depends on this mode.
                NotifyOfPropertyChange(()=>IsConsolidateDirectoriesOnAllVolumes);
            }
        }

        public bool IsConsolidateDirectoriesOnAllVolumes
        {
            // Reads false while Efficient mode is on, even if the stored flag is true.
            get { return _configuration.EnableDirConsolidation && !IsEfficientAutoDefrag; }
            set
            {
                // Writes the stored flag even in Efficient mode. Setting true there stores true,
                // yet the getter still returns false until the mode changes.
                _configuration.EnableDirConsolidation = value;
                NotifyOfPropertyChange(() => IsConsolidateDirectoriesOnAllVolumes);
            }
        }

        public bool IsQuickManualDefrag
        {
            get { return _configuration.ManualDefragOption == (int)ManualDefragOption.Quick; }
            set
            {
                _configuration.ManualDefragOption = value ? (int)ManualDefragOption.Quick : (int)ManualDefragOption.Complete;
                NotifyOfPropertyChange(() => IsQuickManualDefrag);
            }
        }

        public bool IsPollingMethod
        {
            // Any PollingType other than Polling, not just AlertsOnly, reads as false.
            get { return _diskHealthConfig.PollingType == (uint)DiskHealthMonitorPollingTypes.Polling; }
            set
            {
                _diskHealthConfig.PollingType = (uint)(value ? DiskHealthMonitorPollingTypes.Polling : DiskHealthMonitorPollingTypes.AlertsOnly);
                NotifyOfPropertyChange(() => IsPollingMethod); 
            }
        }

        public bool DisplayOptionsWhenStartingManual
        {
            get { return _configuration.ShowVSSOptionDialog; }
            set
            {
                _configuration.ShowVSSOptionDialog = value;
                NotifyOfPropertyChange(() => DisplayOptionsWhenStartingManual);
            }
        }

        public bool IsBootTimeDefragEnabled
        {
            // Queries the schedule manager on every read; no value is cached here.
            get { return _scheduleManager.GetSystemBootTime(); }
            set 
            { 
                // Turning boot-time defrag off also clears the boot-time check-disk option.
                // IsChkDskEnabled is re-notified in both directions because it depends on this
                // value.
                _scheduleManager.SetSystemBootTime(value);
                NotifyOfPropertyChange(() => IsBootTimeDefragEnabled);
                if (!value)
                {
                    RunBootTimeChkDsk = false;
                    // Notified explicitly because the RunBootTimeChkDsk setter raises no change
                    // itself.
                    NotifyOfPropertyChange(() => RunBootTimeChkDsk);
                }
                NotifyOfPropertyChange(() => IsChkDskEnabled);
            }
        }

        public bool IsExpired { get { return _productData.IsExpired; } }

        public bool IsChkDskEnabled
        {
            // An expired product disables check-disk regardless of the boot-time setting.
            get { return !_productData.IsExpired && IsBootTimeDefragEnabled; }
        }

        public bool RunBootTimeChkDsk
        {
            get { return _scheduleManager.GetChkDsk(); }
            // Writes straight to the schedule manager without raising a property change.
            set { _scheduleManager.SetChkDsk(value); }
        }

        #endregion

        #region Advanced System Options

        public bool EnableNotifications
        {
            get { return _configuration.EnablePromotion; }
            set
            {
                _configuration.EnablePromotion = value;
                NotifyOfPropertyChange(() => EnableNotifications);
            }
        }

        public bool PermitAllUsersToAccess
        {
            get { return _configuration.AdminPermissionEnable; }
            set
            {
                _configuration.AdminPermissionEnable = value;
                NotifyOfPropertyChange(() => PermitAllUsersToAccess);
            }
        }

        #region Proxy options

        /// <summary>
        /// Also raises a change for BypassProxyServerForLocalAddresses, whose stored value is
        /// untouched, so bindings on it are re-evaluated whenever the proxy switch flips.
        /// </summary>
        public bool UseProxyServerForYourLAN
        {
            get { return _proxySettings.bUseProxy; }
            set
            {
                _proxySettings.bUseProxy = value;
                NotifyOfPropertyChange(() => UseProxyServerForYourLAN);
                NotifyOfPropertyChange(() => BypassProxyServerForLocalAddresses);
            }
        }
        public bool BypassProxyServerForLocalAddresses
        {
            get { return _proxySettings.bByPassLocal; }
            set
            {
                _proxySettings.bByPassLocal = value;
                NotifyOfPropertyChange(() => BypassProxyServerForLocalAddresses);
            }
        }
        public bool ProxyServerRequiresAuthentication
        {
            get { return _proxySettings.bRequireAuthentication; }
            set
            {
                _proxySettings.bRequireAuthentication = value;
                NotifyOfPropertyChange(() => ProxyServerRequiresAuthentication);
            }
        }
        /// <summary>
        /// The address, port, user name and password are stored exactly as typed, with no format
        /// validation; the port stays a string.
        /// </summary>
        public string ProxyIPAddress
        {
            get { return _proxySettings.strAddress; }
            set
            {
                _proxySettings.strAddress = value;
                NotifyOfPropertyChange(() => ProxyIPAddress);
            }
        }
        public string ProxyPort
        {
            get { return _proxySettings.strPort; }
            set
            {
                _proxySettings.strPort = value;
                NotifyOfPropertyChange(() => ProxyPort);
            }
        }

        public string ProxyUserName
        {
            get { return _proxySettings.strUserName; }
            set
            {
                _proxySettings.strUserName = value;
                NotifyOfPropertyChange(() => ProxyUserName);
            }
        }
        public string ProxyPassword
        {
            get { return _proxySettings.strPassword; }
            set
            {
                _proxySettings.strPassword = value;
                NotifyOfPropertyChange(() => ProxyPassword);
            }
        }
        #endregion

        #endregion

        #region Accordion Expand/Collapse

        /// <summary>
        /// The three license flags behave like a radio group. Only true writes a value, so the
        /// false that accompanies deselecting one option never overwrites the choice made through
        /// another. None of these setters raises a change notification.
        /// </summary>
        public bool IsIndividualLicenseType
        {
            get { return LicenseType == LicenseType.Individual; }
            set
            {
                if (value)
                {
                    LicenseType = LicenseType.Individual;
                }
            }
        }

        public bool IsVolumeLicenseType
        {
            get { return LicenseType == LicenseType.Volume; }
            set
            {
                if (value)
                {
                    LicenseType = LicenseType.Volume;
                }
            }
        }

        public bool IsBothLicenseType
        {
            get { return LicenseType == LicenseType.Both; }
            set
            {
                if (value)
                {
                    LicenseType = LicenseType.Both;
                }
            }
        }

        public bool CanShowSSD
        {
            get { return _productData.CanDefragSSD; }
        }

        /// <summary>
        /// Collapses three sections, then expands only the solid-state section when it is
        /// requested. Any other section value leaves all three collapsed, and the remaining
        /// accordion flags are not touched. Explicit notifications follow because the flag setters
        /// raise none.
        /// </summary>
        public void ExpandSection(AdvancedConfigurationSection section)
        {
            // Collapse all sections once
            IsAutoFSPerformanceTimelineExpanded = false;
            IsIFAASTExpanded = false;
            IsSSDVolumesExpanded = false;

            switch (section)
            {
                case AdvancedConfigurationSection.SolidStateDriveVolumes:
                    IsSSDVolumesExpanded = true; 
                    break;
            }

            NotifyOfPropertyChange(() => IsAutoFSPerformanceTimelineExpanded);
            NotifyOfPropertyChange(() => IsIFAASTExpanded);
            NotifyOfPropertyChange(() => IsSSDVolumesExpanded);
        }

        /// <summary>
        /// Each expansion flag reads and writes Properties.Settings.Default directly, with no
        /// change notification. Under ApplicationSettingsBase, new values stay in memory until the
        /// settings are saved.
        /// </summary>
        public bool IsAutoFSPerformanceTimelineExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_AutoFSPeformanceTimelineExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_AutoFSPeformanceTimelineExpanded = value;
            }
        }
       
        public bool IsIFAASTExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_IFAASTExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_IFAASTExpanded = value;
            }
        }

        public bool IsSSDVolumesExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_SSDVolumesExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_SSDVolumesExpanded = value;
            }
        }

        public bool IsDefragmentationOptionsExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_DefragmentationOptionsExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_DefragmentationOptionsExpanded = value;
            }
        }

        public bool IsAutomaticDefragmentationOptionsExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_AutomaticDefragmentationOptionsExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_AutomaticDefragmentationOptionsExpanded = value;
            }
        }
        public bool IsManualDefragmentationOptionsExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_ManualDefragmentationOptionsExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_ManualDefragmentationOptionsExpanded = value;
            }
        }
        public bool IsVSSOptionsExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_VSSOptionsExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_VSSOptionsExpanded = value;
            }
        }
        public bool IsBootTimeDefragmentationExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_BootTimeDefragmentationExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_BootTimeDefragmentationExpanded = value;
            }
        }

        public bool IsTelemetryExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_TelemetryExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_TelemetryExpanded = value;
            }
        }

        public bool IsFileExclusionsExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_FileExclusionsExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_FileExclusionsExpanded = value;
            }
        }

        public bool IsNewsInformationExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_NewsInformationExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_NewsInformationExpanded = value;
            }
        }

        public bool IsPermissionsExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_PermissionsExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_PermissionsExpanded = value;
            }
        }

        public bool IsProxySettingsExpanded
        {
            get
            {
                return Properties.Settings.Default.AdvancedVolumeConfiguration_ProxySettingsExpanded;
            }
            set
            {
                Properties.Settings.Default.AdvancedVolumeConfiguration_ProxySettingsExpanded = value;
            }
        }

        /// <summary>
        /// The three disk-health accordion flags use the same pattern in compact form.
        /// </summary>
        public bool IsDiskMethodExpanded 
        {
            get { return Properties.Settings.Default.AdvancedVolumeConfiguration_MethodExpanded; }
            set { Properties.Settings.Default.AdvancedVolumeConfiguration_MethodExpanded = value; }
        }

        public bool IsDiskAlertTypesExpanded 
        {
            get { return Properties.Settings.Default.AdvancedVolumeConfiguration_AlertTypesExpanded; }
            set { Properties.Settings.Default.AdvancedVolumeConfiguration_AlertTypesExpanded = value; }
        }

        public bool IsDiskEmailExpanded
        {
            get { return Properties.Settings.Default.AdvancedVolumeConfiguration_EmailExpanded; }
            set { Properties.Settings.Default.AdvancedVolumeConfiguration_EmailExpanded = value; }
        }

        #endregion

        /// <summary>
        /// The Fragmentation tab maps to the disc configuration topic, and any unlisted tab index
        /// maps to the default topic.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                switch (ActiveTabIndex)
                {
                    case (int)AdvancedConfigurationTab.Volume:
                        return AppConstants.HelpTopicAdvancedVolumeConfiguration;
                    case (int)AdvancedConfigurationTab.System:
                        return AppConstants.HelpTopicAdvancedSystemConfiguration;
                    case (int)AdvancedConfigurationTab.Fragmentation:
                        return AppConstants.HelpTopicAdvancedDiscConfiguration;
                    default:
                        return AppConstants.HelpTopicDefault;
                }
            }
        }

        /// <summary>
        /// Forwards to the shell, which shows the VSS help.
        /// </summary>
        public void ShowVSSHelp()
        {
            Shell.ShowVSSHelp();
        }
    }
}
