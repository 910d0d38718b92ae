namespace Zalvodor.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Activity_IsDiskAccessesSavedExpanded {
            get {
                return ((bool)(this["Activity_IsDiskAccessesSavedExpanded"]));
            }
            set {
                this["Activity_IsDiskAccessesSavedExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Activity_IsFragmentationPreventionExpanded {
            get {
                return ((bool)(this["Activity_IsFragmentationPreventionExpanded"]));
            }
            set {
                this["Activity_IsFragmentationPreventionExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Activity_IsReadWriteAccessExpanded {
            get {
                return ((bool)(this["Activity_IsReadWriteAccessExpanded"]));
            }
            set {
                this["Activity_IsReadWriteAccessExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Activity_IsRecentlyDefragementedFilesExpanded {
            get {
                return ((bool)(this["Activity_IsRecentlyDefragementedFilesExpanded"]));
            }
            set {
                this["Activity_IsRecentlyDefragementedFilesExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Activity_IsResourcesUsedByZalvodorExpanded {
            get {
                return ((bool)(this["Activity_IsResourcesUsedByZalvodorExpanded"]));
            }
            set {
                this["Activity_IsResourcesUsedByZalvodorExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Activity_IsTotalFragmentationHandledExpanded {
            get {
                return ((bool)(this["Activity_IsTotalFragmentationHandledExpanded"]));
            }
            set {
                this["Activity_IsTotalFragmentationHandledExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_AlertTypesExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_AlertTypesExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_AlertTypesExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_AutoFSPeformanceTimelineExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_AutoFSPeformanceTimelineExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_AutoFSPeformanceTimelineExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_AutomaticDefragmentationOptionsExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_AutomaticDefragmentationOptionsExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_AutomaticDefragmentationOptionsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_BootTimeDefragmentationExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_BootTimeDefragmentationExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_BootTimeDefragmentationExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_DefragmentationOptionsExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_DefragmentationOptionsExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_DefragmentationOptionsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_EmailExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_EmailExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_EmailExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_FileExclusionsExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_FileExclusionsExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_FileExclusionsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_IFAASTExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_IFAASTExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_IFAASTExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_ManualDefragmentationOptionsExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_ManualDefragmentationOptionsExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_ManualDefragmentationOptionsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_MethodExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_MethodExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_MethodExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_NewsInformationExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_NewsInformationExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_NewsInformationExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_PermissionsExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_PermissionsExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_PermissionsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_ProxySettingsExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_ProxySettingsExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_ProxySettingsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_SSDVolumesExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_SSDVolumesExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_SSDVolumesExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_TelemetryExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_TelemetryExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_TelemetryExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdvancedVolumeConfiguration_VSSOptionsExpanded {
            get {
                return ((bool)(this["AdvancedVolumeConfiguration_VSSOptionsExpanded"]));
            }
            set {
                this["AdvancedVolumeConfiguration_VSSOptionsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BasicVolumeConfiguration_LastTab {
            get {
                return ((int)(this["BasicVolumeConfiguration_LastTab"]));
            }
            set {
                this["BasicVolumeConfiguration_LastTab"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BasicVolumeConfiguration_NewVolumeDetectionExpanded {
            get {
                return ((bool)(this["BasicVolumeConfiguration_NewVolumeDetectionExpanded"]));
            }
            set {
                this["BasicVolumeConfiguration_NewVolumeDetectionExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BasicVolumeConfiguration_PowerManagementExpanded {
            get {
                return ((bool)(this["BasicVolumeConfiguration_PowerManagementExpanded"]));
            }
            set {
                this["BasicVolumeConfiguration_PowerManagementExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BasicVolumeConfiguration_UpdatesUpgradesExpanded {
            get {
                return ((bool)(this["BasicVolumeConfiguration_UpdatesUpgradesExpanded"]));
            }
            set {
                this["BasicVolumeConfiguration_UpdatesUpgradesExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DiskHealthSummary_SelectedDisk {
            get {
                return ((int)(this["DiskHealthSummary_SelectedDisk"]));
            }
            set {
                this["DiskHealthSummary_SelectedDisk"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DiskReportTimeframe {
            get {
                return ((int)(this["DiskReportTimeframe"]));
            }
            set {
                this["DiskReportTimeframe"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DiskReport_AlertLevel {
            get {
                return ((int)(this["DiskReport_AlertLevel"]));
            }
            set {
                this["DiskReport_AlertLevel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DiskReport_DiskAlertsExpanded {
            get {
                return ((bool)(this["DiskReport_DiskAlertsExpanded"]));
            }
            set {
                this["DiskReport_DiskAlertsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DiskReport_DiskDetailsExpanded {
            get {
                return ((bool)(this["DiskReport_DiskDetailsExpanded"]));
            }
            set {
                this["DiskReport_DiskDetailsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DiskReport_SelectedDisk {
            get {
                return ((int)(this["DiskReport_SelectedDisk"]));
            }
            set {
                this["DiskReport_SelectedDisk"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExclusionScheduleSelectedVolumeGuids {
            get {
                return ((string)(this["ExclusionScheduleSelectedVolumeGuids"]));
            }
            set {
                this["ExclusionScheduleSelectedVolumeGuids"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsFirstTimeHomeScreen {
            get {
                return ((bool)(this["IsFirstTimeHomeScreen"]));
            }
            set {
                this["IsFirstTimeHomeScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsFirstTimeWelcomeScreen {
            get {
                return ((bool)(this["IsFirstTimeWelcomeScreen"]));
            }
            set {
                this["IsFirstTimeWelcomeScreen"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("830")]
        public double MinWidth_de {
            get {
                return ((double)(this["MinWidth_de"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("830")]
        public double MinWidth_en {
            get {
                return ((double)(this["MinWidth_en"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("830")]
        public double MinWidth_es {
            get {
                return ((double)(this["MinWidth_es"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("830")]
        public double MinWidth_fr {
            get {
                return ((double)(this["MinWidth_fr"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("830")]
        public double MinWidth_it {
            get {
                return ((double)(this["MinWidth_it"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SystemReportTimeframe {
            get {
                return ((int)(this["SystemReportTimeframe"]));
            }
            set {
                this["SystemReportTimeframe"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SystemReport_AccessTimeImprovementExpanded {
            get {
                return ((bool)(this["SystemReport_AccessTimeImprovementExpanded"]));
            }
            set {
                this["SystemReport_AccessTimeImprovementExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SystemReport_DailyFragmentationLogExpanded {
            get {
                return ((bool)(this["SystemReport_DailyFragmentationLogExpanded"]));
            }
            set {
                this["SystemReport_DailyFragmentationLogExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SystemReport_DiskAccessSavedExpanded {
            get {
                return ((bool)(this["SystemReport_DiskAccessSavedExpanded"]));
            }
            set {
                this["SystemReport_DiskAccessSavedExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SystemReport_FragmentationHandledChartExpanded {
            get {
                return ((bool)(this["SystemReport_FragmentationHandledChartExpanded"]));
            }
            set {
                this["SystemReport_FragmentationHandledChartExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SystemReport_FragmentationHandledStatsExpanded {
            get {
                return ((bool)(this["SystemReport_FragmentationHandledStatsExpanded"]));
            }
            set {
                this["SystemReport_FragmentationHandledStatsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SystemReport_HyperBootExpanded {
            get {
                return ((bool)(this["SystemReport_HyperBootExpanded"]));
            }
            set {
                this["SystemReport_HyperBootExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_FileTypesExpanded {
            get {
                return ((bool)(this["TelemetryReport_FileTypesExpanded"]));
            }
            set {
                this["TelemetryReport_FileTypesExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_FileTypesIOExpanded {
            get {
                return ((bool)(this["TelemetryReport_FileTypesIOExpanded"]));
            }
            set {
                this["TelemetryReport_FileTypesIOExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_FileTypesSplitIOExpanded {
            get {
                return ((bool)(this["TelemetryReport_FileTypesSplitIOExpanded"]));
            }
            set {
                this["TelemetryReport_FileTypesSplitIOExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_HighestAverageCPUExpanded {
            get {
                return ((bool)(this["TelemetryReport_HighestAverageCPUExpanded"]));
            }
            set {
                this["TelemetryReport_HighestAverageCPUExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_HighestCumulativeIOExpanded {
            get {
                return ((bool)(this["TelemetryReport_HighestCumulativeIOExpanded"]));
            }
            set {
                this["TelemetryReport_HighestCumulativeIOExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_IsCPUExpanded {
            get {
                return ((bool)(this["TelemetryReport_IsCPUExpanded"]));
            }
            set {
                this["TelemetryReport_IsCPUExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_IsCPUFindingsExpanded {
            get {
                return ((bool)(this["TelemetryReport_IsCPUFindingsExpanded"]));
            }
            set {
                this["TelemetryReport_IsCPUFindingsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_IsFindingsAndRecommendationsExpanded {
            get {
                return ((bool)(this["TelemetryReport_IsFindingsAndRecommendationsExpanded"]));
            }
            set {
                this["TelemetryReport_IsFindingsAndRecommendationsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_IsIOExpanded {
            get {
                return ((bool)(this["TelemetryReport_IsIOExpanded"]));
            }
            set {
                this["TelemetryReport_IsIOExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_IsVolumeFindingsExpanded {
            get {
                return ((bool)(this["TelemetryReport_IsVolumeFindingsExpanded"]));
            }
            set {
                this["TelemetryReport_IsVolumeFindingsExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_ProcessesWithHighestResourceUtilizationExpanded {
            get {
                return ((bool)(this["TelemetryReport_ProcessesWithHighestResourceUtilizationExpanded"]));
            }
            set {
                this["TelemetryReport_ProcessesWithHighestResourceUtilizationExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TelemetryReport_SplitIOExpanded {
            get {
                return ((bool)(this["TelemetryReport_SplitIOExpanded"]));
            }
            set {
                this["TelemetryReport_SplitIOExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_FragPreventedIntelliWriteExpanded {
            get {
                return ((bool)(this["Trialware_FragPreventedIntelliWriteExpanded"]));
            }
            set {
                this["Trialware_FragPreventedIntelliWriteExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_FragmentationEliminatedExpanded {
            get {
                return ((bool)(this["Trialware_FragmentationEliminatedExpanded"]));
            }
            set {
                this["Trialware_FragmentationEliminatedExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_IsFragmentationIncreaseExpanded {
            get {
                return ((bool)(this["Trialware_IsFragmentationIncreaseExpanded"]));
            }
            set {
                this["Trialware_IsFragmentationIncreaseExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_IsHandlingFragmentationExpanded {
            get {
                return ((bool)(this["Trialware_IsHandlingFragmentationExpanded"]));
            }
            set {
                this["Trialware_IsHandlingFragmentationExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_IsMostFragmentedVolumeExpanded {
            get {
                return ((bool)(this["Trialware_IsMostFragmentedVolumeExpanded"]));
            }
            set {
                this["Trialware_IsMostFragmentedVolumeExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_ReadWriteAccessTimeExpanded {
            get {
                return ((bool)(this["Trialware_ReadWriteAccessTimeExpanded"]));
            }
            set {
                this["Trialware_ReadWriteAccessTimeExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_VolumeDetailsExpiredExpanded {
            get {
                return ((bool)(this["Trialware_VolumeDetailsExpiredExpanded"]));
            }
            set {
                this["Trialware_VolumeDetailsExpiredExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trialware_VolumeDetailsNotExpiredExpanded {
            get {
                return ((bool)(this["Trialware_VolumeDetailsNotExpiredExpanded"]));
            }
            set {
                this["Trialware_VolumeDetailsNotExpiredExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int VolumeReportSelectedRowIndex {
            get {
                return ((int)(this["VolumeReportSelectedRowIndex"]));
            }
            set {
                this["VolumeReportSelectedRowIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int VolumeReportTimeframe {
            get {
                return ((int)(this["VolumeReportTimeframe"]));
            }
            set {
                this["VolumeReportTimeframe"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VolumeReport_DailyFragmentationLogExpanded {
            get {
                return ((bool)(this["VolumeReport_DailyFragmentationLogExpanded"]));
            }
            set {
                this["VolumeReport_DailyFragmentationLogExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VolumeReport_DiskAccessSavedForTimeFrameExpanded {
            get {
                return ((bool)(this["VolumeReport_DiskAccessSavedForTimeFrameExpanded"]));
            }
            set {
                this["VolumeReport_DiskAccessSavedForTimeFrameExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VolumeReport_FragmentationDetailExpanded {
            get {
                return ((bool)(this["VolumeReport_FragmentationDetailExpanded"]));
            }
            set {
                this["VolumeReport_FragmentationDetailExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VolumeReport_FragmentationSummaryExpanded {
            get {
                return ((bool)(this["VolumeReport_FragmentationSummaryExpanded"]));
            }
            set {
                this["VolumeReport_FragmentationSummaryExpanded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VolumeReport_PerformanceImprovementExpanded {
            get {
                return ((bool)(this["VolumeReport_PerformanceImprovementExpanded"]));
            }
            set {
                this["VolumeReport_PerformanceImprovementExpanded"] = value;
            }
        }
    }
}
