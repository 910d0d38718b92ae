namespace Zalvodor.Properties {
    // Keys SSDVolumeHealthDetails_... to Trialware_ReportType_...: system overview and report, telemetry report and trialware strings.
    public partial class Resources {
        
        public static string SSDVolumeHealthDetails_ShowVolumeHealthSummary_Button_ToolTip {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetails_ShowVolumeHealthSummary_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetails_Statistics_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetails_Statistics_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetails_Statistics_Expander_Header {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetails_Statistics_Expander_Header", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetails_VolumeDetails_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetails_VolumeDetails_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetails_VolumeDetails_Expander_Header {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetails_VolumeDetails_Expander_Header", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetails_VolumeMap_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetails_VolumeMap_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetails_VolumeMap_Expander_Header {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetails_VolumeMap_Expander_Header", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetailsView_Health_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetailsView_Health_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SSDVolumeHealthDetailsView_Health_Expander_Header {
            get {
                return ResourceManager.GetString("SSDVolumeHealthDetailsView_Health_Expander_Header", resourceCulture);
            }
        }

        public static string Stat_ClusterSize {
            get {
                return ResourceManager.GetString("Stat_ClusterSize", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string SystemOverview_AvailableResourcesUsed_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemOverview_AvailableResourcesUsed_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemOverview_AvailableResourcesUsed_Button_AccessKey {
            get {
                return ResourceManager.GetString("SystemOverview_AvailableResourcesUsed_Button_AccessKey", resourceCulture);
            }
        }
        
        public static string SystemOverview_AvailableResourcesUsed_Button_Text {
            get {
                return ResourceManager.GetString("SystemOverview_AvailableResourcesUsed_Button_Text", resourceCulture);
            }
        }
        
        public static string SystemOverview_AvailableResourcesUsed_Button_Tooltip {
            get {
                return ResourceManager.GetString("SystemOverview_AvailableResourcesUsed_Button_Tooltip", resourceCulture);
            }
        }
        
        public static string SystemOverview_BasicConfigurationSettings_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemOverview_BasicConfigurationSettings_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemOverview_BasicConfigurationSettings_Button_AccessKey {
            get {
                return ResourceManager.GetString("SystemOverview_BasicConfigurationSettings_Button_AccessKey", resourceCulture);
            }
        }
        
        public static string SystemOverview_BasicConfigurationSettings_Button_Text {
            get {
                return ResourceManager.GetString("SystemOverview_BasicConfigurationSettings_Button_Text", resourceCulture);
            }
        }
        
        public static string SystemOverview_BasicConfigurationSettings_Button_Tooltip {
            get {
                return ResourceManager.GetString("SystemOverview_BasicConfigurationSettings_Button_Tooltip", resourceCulture);
            }
        }

        public static string SystemOverview_DiskHealthSummary_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemOverview_DiskHealthSummary_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemOverview_DiskHealthSummary_Button_AccessKey {
            get {
                return ResourceManager.GetString("SystemOverview_DiskHealthSummary_Button_AccessKey", resourceCulture);
            }
        }
        
        public static string SystemOverview_DiskHealthSummary_Button_Text {
            get {
                return ResourceManager.GetString("SystemOverview_DiskHealthSummary_Button_Text", resourceCulture);
            }
        }
        
        public static string SystemOverview_DiskHealthSummary_Button_Tooltip {
            get {
                return ResourceManager.GetString("SystemOverview_DiskHealthSummary_Button_Tooltip", resourceCulture);
            }
        }

        public static string SystemOverview_FragmentsPrevented_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemOverview_FragmentsPrevented_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemOverview_FragmentsPrevented_Button_AccessKey {
            get {
                return ResourceManager.GetString("SystemOverview_FragmentsPrevented_Button_AccessKey", resourceCulture);
            }
        }
        
        public static string SystemOverview_FragmentsPrevented_Button_Text {
            get {
                return ResourceManager.GetString("SystemOverview_FragmentsPrevented_Button_Text", resourceCulture);
            }
        }
        
        public static string SystemOverview_FragmentsPrevented_Button_Tooltip {
            get {
                return ResourceManager.GetString("SystemOverview_FragmentsPrevented_Button_Tooltip", resourceCulture);
            }
        }
        
        public static string SystemOverview_PageTitle {
            get {
                return ResourceManager.GetString("SystemOverview_PageTitle", resourceCulture);
            }
        }
        
        public static string SystemOverview_SSD_Notice {
            get {
                return ResourceManager.GetString("SystemOverview_SSD_Notice", resourceCulture);
            }
        }

        public static string SystemOverview_VolumeHealthSummary_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemOverview_VolumeHealthSummary_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemOverview_VolumeHealthSummary_Button_AccessKey {
            get {
                return ResourceManager.GetString("SystemOverview_VolumeHealthSummary_Button_AccessKey", resourceCulture);
            }
        }
        
        public static string SystemOverview_VolumeHealthSummary_Button_Text {
            get {
                return ResourceManager.GetString("SystemOverview_VolumeHealthSummary_Button_Text", resourceCulture);
            }
        }
        
        public static string SystemOverview_VolumeHealthSummary_Button_Tooltip {
            get {
                return ResourceManager.GetString("SystemOverview_VolumeHealthSummary_Button_Tooltip", resourceCulture);
            }
        }

        public static string SystemPerformanceReport_AccessTimeImprovement_Description {
            get {
                return ResourceManager.GetString("SystemPerformanceReport_AccessTimeImprovement_Description", resourceCulture);
            }
        }
        
        public static string SystemPerformanceReport_FragHandled_Description {
            get {
                return ResourceManager.GetString("SystemPerformanceReport_FragHandled_Description", resourceCulture);
            }
        }
        
        public static string SystemPerformanceReport_HyberBoot_Info {
            get {
                return ResourceManager.GetString("SystemPerformanceReport_HyberBoot_Info", resourceCulture);
            }
        }
        
        public static string SystemPerformanceReport_PageTitle {
            get {
                return ResourceManager.GetString("SystemPerformanceReport_PageTitle", resourceCulture);
            }
        }

        public static string SystemReport_AccessTimeImprovement_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemReport_AccessTimeImprovement_Expander_AccessibilityText", resourceCulture);
            }
        }

        public static string SystemReport_DiskAccessSaved_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemReport_DiskAccessSaved_Expander_AccessibilityText", resourceCulture);
            }
        }

        public static string SystemReport_FragmentationHandledChart_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemReport_FragmentationHandledChart_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemReport_FragmentationHandledStats_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemReport_FragmentationHandledStats_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemReport_HyperBoot_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("SystemReport_HyperBoot_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string SystemReport_HyperBoot_Header {
            get {
                return ResourceManager.GetString("SystemReport_HyperBoot_Header", resourceCulture);
            }
        }

        public static string SystemReportView_LastSystemBootTime_Label {
            get {
                return ResourceManager.GetString("SystemReportView_LastSystemBootTime_Label", resourceCulture);
            }
        }
        
        public static string SystemReportView_SystemBootTimeImprovement_Label {
            get {
                return ResourceManager.GetString("SystemReportView_SystemBootTimeImprovement_Label", resourceCulture);
            }
        }
        
        public static string SystemReportView_WorstSystemBootTime_Label {
            get {
                return ResourceManager.GetString("SystemReportView_WorstSystemBootTime_Label", resourceCulture);
            }
        }

        public static string TelemetryReport_ColumnHeader__CumulativeIOs {
            get {
                return ResourceManager.GetString("TelemetryReport_ColumnHeader__CumulativeIOs", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ColumnHeader_AverageCPU {
            get {
                return ResourceManager.GetString("TelemetryReport_ColumnHeader_AverageCPU", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ColumnHeader_FileType {
            get {
                return ResourceManager.GetString("TelemetryReport_ColumnHeader_FileType", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ColumnHeader_IOs {
            get {
                return ResourceManager.GetString("TelemetryReport_ColumnHeader_IOs", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ColumnHeader_Process {
            get {
                return ResourceManager.GetString("TelemetryReport_ColumnHeader_Process", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ColumnHeader_SplitIOs {
            get {
                return ResourceManager.GetString("TelemetryReport_ColumnHeader_SplitIOs", resourceCulture);
            }
        }
        
        public static string TelemetryReport_CpuUsageGraph_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_CpuUsageGraph_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_CpuUsageGraph_Description {
            get {
                return ResourceManager.GetString("TelemetryReport_CpuUsageGraph_Description", resourceCulture);
            }
        }
        
        public static string TelemetryReport_CpuUsageGraph_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_CpuUsageGraph_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_CumulativeIO_Header_Process {
            get {
                return ResourceManager.GetString("TelemetryReport_CumulativeIO_Header_Process", resourceCulture);
            }
        }
        
        public static string TelemetryReport_CumulativeSplitIO_Header_Process {
            get {
                return ResourceManager.GetString("TelemetryReport_CumulativeSplitIO_Header_Process", resourceCulture);
            }
        }
        
        public static string TelemetryReport_FileTypesBreakdown_Description {
            get {
                return ResourceManager.GetString("TelemetryReport_FileTypesBreakdown_Description", resourceCulture);
            }
        }
        
        public static string TelemetryReport_FileTypesWithHighestIO_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_FileTypesWithHighestIO_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_FileTypesWithHighestIO_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_FileTypesWithHighestIO_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_FileTypesWithHighestResourceUtilization_AccessiblityText {
            get {
                return ResourceManager.GetString("TelemetryReport_FileTypesWithHighestResourceUtilization_AccessiblityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_FileTypesWithHighestResourceUtilization_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_FileTypesWithHighestResourceUtilization_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_FileTypesWithHighestSplitIO_AccessiblityText {
            get {
                return ResourceManager.GetString("TelemetryReport_FileTypesWithHighestSplitIO_AccessiblityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_FileTypesWithHighestSplitIO_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_FileTypesWithHighestSplitIO_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_IoActivityGraph_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_IoActivityGraph_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_IoActivityGraph_Description {
            get {
                return ResourceManager.GetString("TelemetryReport_IoActivityGraph_Description", resourceCulture);
            }
        }
        
        public static string TelemetryReport_IoActivityGraph_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_IoActivityGraph_Header", resourceCulture);
            }
        }

        public static string TelemetryReport_NoDataAvailable {
            get {
                return ResourceManager.GetString("TelemetryReport_NoDataAvailable", resourceCulture);
            }
        }
        
        public static string TelemetryReport_NoDataAvailableGeneral {
            get {
                return ResourceManager.GetString("TelemetryReport_NoDataAvailableGeneral", resourceCulture);
            }
        }
        
        public static string TelemetryReport_NoDriver {
            get {
                return ResourceManager.GetString("TelemetryReport_NoDriver", resourceCulture);
            }
        }
        
        public static string TelemetryReport_PageTitle {
            get {
                return ResourceManager.GetString("TelemetryReport_PageTitle", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesBreakdown_Description {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesBreakdown_Description", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestAverageCPU_Last7Days_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestAverageCPU_Last7Days_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestAverageCPU_Last7Days_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestAverageCPU_Last7Days_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestCumulativeCPU_Last7Days_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestCumulativeCPU_Last7Days_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestCumulativeCPU_Last7Days_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestCumulativeCPU_Last7Days_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestCumulativeSplitIO_Last7Days_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestCumulativeSplitIO_Last7Days_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestCumulativeSplitIO_Last7Days_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestCumulativeSplitIO_Last7Days_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestResourceUtilization_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestResourceUtilization_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProcessesWithHighestResourceUtilization_Header {
            get {
                return ResourceManager.GetString("TelemetryReport_ProcessesWithHighestResourceUtilization_Header", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProvideTelemetryInformationToZalvodorCorporation_CheckBox {
            get {
                return ResourceManager.GetString("TelemetryReport_ProvideTelemetryInformationToZalvodorCorporation_CheckBox", resourceCulture);
            }
        }
        
        public static string TelemetryReport_ProvideTelemetryInformationToZalvodorCorporation_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("TelemetryReport_ProvideTelemetryInformationToZalvodorCorporation_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TelemetryReportView_CPU {
            get {
                return ResourceManager.GetString("TelemetryReportView_CPU", resourceCulture);
            }
        }
        
        public static string TelemetryReportView_Findings_and_Recommendations {
            get {
                return ResourceManager.GetString("TelemetryReportView_Findings_and_Recommendations", resourceCulture);
            }
        }
        
        public static string TelemetryReportView_Status_Description_and_Recommendations {
            get {
                return ResourceManager.GetString("TelemetryReportView_Status_Description_and_Recommendations", resourceCulture);
            }
        }
        
        public static string TelemetryReportView_Status_Description_and_Recommendations_NoData {
            get {
                return ResourceManager.GetString("TelemetryReportView_Status_Description_and_Recommendations_NoData", resourceCulture);
            }
        }
        
        public static string TelemetryReportView_Volumes {
            get {
                return ResourceManager.GetString("TelemetryReportView_Volumes", resourceCulture);
            }
        }
        
        public static string TelemetryReportViewModel_Excessive_CPU_utilization_detected {
            get {
                return ResourceManager.GetString("TelemetryReportViewModel_Excessive_CPU_utilization_detected", resourceCulture);
            }
        }
        
        public static string TelemetryReportViewModel_No_CPU_issues {
            get {
                return ResourceManager.GetString("TelemetryReportViewModel_No_CPU_issues", resourceCulture);
            }
        }
        
        public static string TelemetryReportViewModel_Unexpected_CPU {
            get {
                return ResourceManager.GetString("TelemetryReportViewModel_Unexpected_CPU", resourceCulture);
            }
        }

        public static string TimeFrame_Previous12Months {
            get {
                return ResourceManager.GetString("TimeFrame_Previous12Months", resourceCulture);
            }
        }
        
        public static string TimeFrame_Previous16Weeks {
            get {
                return ResourceManager.GetString("TimeFrame_Previous16Weeks", resourceCulture);
            }
        }
        
        public static string TimeFrame_Previous30Days {
            get {
                return ResourceManager.GetString("TimeFrame_Previous30Days", resourceCulture);
            }
        }
        
        public static string TimeFrame_Previous6Months {
            get {
                return ResourceManager.GetString("TimeFrame_Previous6Months", resourceCulture);
            }
        }
        
        public static string TimeFrame_Previous7Days {
            get {
                return ResourceManager.GetString("TimeFrame_Previous7Days", resourceCulture);
            }
        }
        
        public static string TimeFrame_Previous8Weeks {
            get {
                return ResourceManager.GetString("TimeFrame_Previous8Weeks", resourceCulture);
            }
        }
        
        public static string Tooltip_ClickToDisable {
            get {
                return ResourceManager.GetString("Tooltip_ClickToDisable", resourceCulture);
            }
        }
        
        public static string Tooltip_ClickToEnable {
            get {
                return ResourceManager.GetString("Tooltip_ClickToEnable", resourceCulture);
            }
        }
        
        public static string TotalFragmentationHandled {
            get {
                return ResourceManager.GetString("TotalFragmentationHandled", resourceCulture);
            }
        }
        
        public static string TotalFragmentationHandledForTimeFrame {
            get {
                return ResourceManager.GetString("TotalFragmentationHandledForTimeFrame", resourceCulture);
            }
        }
        
        public static string TotalFragmentationHandledForTimeframeTitle {
            get {
                return ResourceManager.GetString("TotalFragmentationHandledForTimeframeTitle", resourceCulture);
            }
        }
        
        public static string Trialware {
            get {
                return ResourceManager.GetString("Trialware", resourceCulture);
            }
        }
        
        public static string Trialware_Active_ChartLabel {
            get {
                return ResourceManager.GetString("Trialware_Active_ChartLabel", resourceCulture);
            }
        }
        
        public static string Trialware_DateExpired {
            get {
                return ResourceManager.GetString("Trialware_DateExpired", resourceCulture);
            }
        }
        
        public static string Trialware_DaysTrialwareActive_ChartXAxis_Title {
            get {
                return ResourceManager.GetString("Trialware_DaysTrialwareActive_ChartXAxis_Title", resourceCulture);
            }
        }
        
        public static string Trialware_ZalvodorEliminatesFragmentation_Info {
            get {
                return ResourceManager.GetString("Trialware_ZalvodorEliminatesFragmentation_Info", resourceCulture);
            }
        }
        
        public static string Trialware_ZalvodorUsesInvisiTaskingTechnology {
            get {
                return ResourceManager.GetString("Trialware_ZalvodorUsesInvisiTaskingTechnology", resourceCulture);
            }
        }
        
        public static string Trialware_EnergyEfficient {
            get {
                return ResourceManager.GetString("Trialware_EnergyEfficient", resourceCulture);
            }
        }
        
        public static string Trialware_Expired_ChartLabel {
            get {
                return ResourceManager.GetString("Trialware_Expired_ChartLabel", resourceCulture);
            }
        }
        
        public static string Trialware_FasterAccess {
            get {
                return ResourceManager.GetString("Trialware_FasterAccess", resourceCulture);
            }
        }
        
        public static string Trialware_FasterReadWriteAccessTime_Header {
            get {
                return ResourceManager.GetString("Trialware_FasterReadWriteAccessTime_Header", resourceCulture);
            }
        }
        
        public static string Trialware_FragEliminated_ChartTitle {
            get {
                return ResourceManager.GetString("Trialware_FragEliminated_ChartTitle", resourceCulture);
            }
        }
        
        public static string Trialware_FragEliminated_Header {
            get {
                return ResourceManager.GetString("Trialware_FragEliminated_Header", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationEliminated_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_FragmentationEliminated_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationEliminated_Header_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_FragmentationEliminated_Header_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationIncrease_ChartTitle {
            get {
                return ResourceManager.GetString("Trialware_FragmentationIncrease_ChartTitle", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationIncrease_ChartTitleXAxis {
            get {
                return ResourceManager.GetString("Trialware_FragmentationIncrease_ChartTitleXAxis", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationIncrease_Description {
            get {
                return ResourceManager.GetString("Trialware_FragmentationIncrease_Description", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationIncrease_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_FragmentationIncrease_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationIncrease_Header {
            get {
                return ResourceManager.GetString("Trialware_FragmentationIncrease_Header", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationIncrease_Header_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_FragmentationIncrease_Header_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_FragmentationIncrease_HeaderWithFragments {
            get {
                return ResourceManager.GetString("Trialware_FragmentationIncrease_HeaderWithFragments", resourceCulture);
            }
        }
        
        public static string Trialware_FragPreventedIntelliWrite_ChartTitle {
            get {
                return ResourceManager.GetString("Trialware_FragPreventedIntelliWrite_ChartTitle", resourceCulture);
            }
        }
        
        public static string Trialware_FragPreventedIntelliWrite_ChartTitleX {
            get {
                return ResourceManager.GetString("Trialware_FragPreventedIntelliWrite_ChartTitleX", resourceCulture);
            }
        }
        
        public static string Trialware_FragPreventedIntelliWrite_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_FragPreventedIntelliWrite_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_FragPreventedIntelliWrite_Header {
            get {
                return ResourceManager.GetString("Trialware_FragPreventedIntelliWrite_Header", resourceCulture);
            }
        }
        
        public static string Trialware_FragPreventedIntelliWrite_Header_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_FragPreventedIntelliWrite_Header_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_FragPreventedIntelliWrite_HeaderWithFragments {
            get {
                return ResourceManager.GetString("Trialware_FragPreventedIntelliWrite_HeaderWithFragments", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Description {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Description", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Header {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Header", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Header_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Header_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Text1 {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Text1", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Text2 {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Text2", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Text3 {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Text3", resourceCulture);
            }
        }
        
        public static string Trialware_HandlingFragmentation_Text4 {
            get {
                return ResourceManager.GetString("Trialware_HandlingFragmentation_Text4", resourceCulture);
            }
        }
        
        public static string Trialware_IntelliWrite_Description {
            get {
                return ResourceManager.GetString("Trialware_IntelliWrite_Description", resourceCulture);
            }
        }
        
        public static string Trialware_InvisiTasking_Info {
            get {
                return ResourceManager.GetString("Trialware_InvisiTasking_Info", resourceCulture);
            }
        }
        
        public static string Trialware_IOsSaved {
            get {
                return ResourceManager.GetString("Trialware_IOsSaved", resourceCulture);
            }
        }
        
        public static string Trialware_LessCPU {
            get {
                return ResourceManager.GetString("Trialware_LessCPU", resourceCulture);
            }
        }
        
        public static string Trialware_LowPerformingFiles_ChartTitle {
            get {
                return ResourceManager.GetString("Trialware_LowPerformingFiles_ChartTitle", resourceCulture);
            }
        }
        
        public static string Trialware_LowPerformingFiles_ChartTitleX {
            get {
                return ResourceManager.GetString("Trialware_LowPerformingFiles_ChartTitleX", resourceCulture);
            }
        }
        
        public static string Trialware_Message_Expired {
            get {
                return ResourceManager.GetString("Trialware_Message_Expired", resourceCulture);
            }
        }
        
        public static string Trialware_Message_WillExpire {
            get {
                return ResourceManager.GetString("Trialware_Message_WillExpire", resourceCulture);
            }
        }
        
        public static string Trialware_Message_WillExpireOneDay {
            get {
                return ResourceManager.GetString("Trialware_Message_WillExpireOneDay", resourceCulture);
            }
        }
        
        public static string Trialware_MostDegradedVolume_Description {
            get {
                return ResourceManager.GetString("Trialware_MostDegradedVolume_Description", resourceCulture);
            }
        }
        
        public static string Trialware_MostDegradedVolume_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_MostDegradedVolume_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_MostDegradedVolume_Header {
            get {
                return ResourceManager.GetString("Trialware_MostDegradedVolume_Header", resourceCulture);
            }
        }
        
        public static string Trialware_MostDegradedVolume_Header_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_MostDegradedVolume_Header_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_PageHeader_TrialwareReport {
            get {
                return ResourceManager.GetString("Trialware_PageHeader_TrialwareReport", resourceCulture);
            }
        }
        
        public static string Trialware_PageHeaderInfo {
            get {
                return ResourceManager.GetString("Trialware_PageHeaderInfo", resourceCulture);
            }
        }
        
        public static string Trialware_PreventionProvides_Label {
            get {
                return ResourceManager.GetString("Trialware_PreventionProvides_Label", resourceCulture);
            }
        }
        
        public static string Trialware_Profile_Mandatory {
            get {
                return ResourceManager.GetString("Trialware_Profile_Mandatory", resourceCulture);
            }
        }
        
        public static string Trialware_Profile_MandatoryWithGracePeriod {
            get {
                return ResourceManager.GetString("Trialware_Profile_MandatoryWithGracePeriod", resourceCulture);
            }
        }
        
        public static string Trialware_Profile_NotRequired {
            get {
                return ResourceManager.GetString("Trialware_Profile_NotRequired", resourceCulture);
            }
        }
        
        public static string Trialware_ProjectedResults {
            get {
                return ResourceManager.GetString("Trialware_ProjectedResults", resourceCulture);
            }
        }
        
        public static string Trialware_ReadWriteAccess_Description {
            get {
                return ResourceManager.GetString("Trialware_ReadWriteAccess_Description", resourceCulture);
            }
        }
        
        public static string Trialware_ReadWriteAccessTime_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_ReadWriteAccessTime_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_ReadWriteAccessTime_Header_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_ReadWriteAccessTime_Header_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_ReportType_Expired {
            get {
                return ResourceManager.GetString("Trialware_ReportType_Expired", resourceCulture);
            }
        }
        
        public static string Trialware_ReportType_LastActive {
            get {
                return ResourceManager.GetString("Trialware_ReportType_LastActive", resourceCulture);
            }
        }
    }
}
