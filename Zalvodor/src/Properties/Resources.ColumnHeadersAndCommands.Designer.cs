namespace Zalvodor.Properties {
    // Keys BasicVolumeConfiguration_EnableAutomaticUpdates_Info to Common_Months: column headers, commands and the first common strings.
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string BasicVolumeConfiguration_EnableAutomaticUpdates_Info {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableAutomaticUpdates_Info", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableIntelliWriteOnNewVolumes_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableIntelliWriteOnNewVolumes_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableIntelliWriteOnNewVolumes_CheckBox_Info {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableIntelliWriteOnNewVolumes_CheckBox_Info", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableIntelliWriteOnNewVolumes_CheckBox_Text {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableIntelliWriteOnNewVolumes_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_NewVolumeDetection_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_NewVolumeDetection_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_NewVolumeDetection_Expander_Header {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_NewVolumeDetection_Expander_Header", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_NewVolumeDetectionOptions {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_NewVolumeDetectionOptions", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_PowerManagement_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_PowerManagement_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_PowerManagement_Expander_Header {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_PowerManagement_Expander_Header", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_ShowAdvancedVolumeConfiguration_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_ShowAdvancedVolumeConfiguration_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_ShowAdvancedVolumeConfiguration_Button_Text {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_ShowAdvancedVolumeConfiguration_Button_Text", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_ShowAdvancedVolumeConfiguration_Button_ToolTip {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_ShowAdvancedVolumeConfiguration_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_System_Tab_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_System_Tab_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_System_Tab_Header {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_System_Tab_Header", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_UpdatesUpgrades_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_UpdatesUpgrades_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_UpdatesUpgrades_Expander_Header {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_UpdatesUpgrades_Expander_Header", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_Volume_Tab_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_Volume_Tab_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_Volume_Tab_Header {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_Volume_Tab_Header", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_VSS_IsPresentOnThisVolume {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_VSS_IsPresentOnThisVolume", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfigurationSettings_PageTitle {
            get {
                return ResourceManager.GetString("BasicVolumeConfigurationSettings_PageTitle", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfigurationSettings_VolumeConfigurationNotes_Label {
            get {
                return ResourceManager.GetString("BasicVolumeConfigurationSettings_VolumeConfigurationNotes_Label", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfigurationViewModel_GetSubHeaderText_Disk_Health {
            get {
                return ResourceManager.GetString("BasicVolumeConfigurationViewModel_GetSubHeaderText_Disk_Health", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfigurationViewModel_GetSubHeaderText_System {
            get {
                return ResourceManager.GetString("BasicVolumeConfigurationViewModel_GetSubHeaderText_System", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfigurationViewModel_GetSubHeaderText_Volume {
            get {
                return ResourceManager.GetString("BasicVolumeConfigurationViewModel_GetSubHeaderText_Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BlankDocument_16x16 {
            get {
                object obj = ResourceManager.GetObject("BlankDocument_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ColumnHeader_AlertDate {
            get {
                return ResourceManager.GetString("ColumnHeader_AlertDate", resourceCulture);
            }
        }
        
        public static string ColumnHeader_AlertDescription {
            get {
                return ResourceManager.GetString("ColumnHeader_AlertDescription", resourceCulture);
            }
        }
        
        public static string ColumnHeader_AlertLevel {
            get {
                return ResourceManager.GetString("ColumnHeader_AlertLevel", resourceCulture);
            }
        }
        
        public static string ColumnHeader_AlertTime {
            get {
                return ResourceManager.GetString("ColumnHeader_AlertTime", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Attribute {
            get {
                return ResourceManager.GetString("ColumnHeader_Attribute", resourceCulture);
            }
        }
        
        public static string ColumnHeader_AutoDefrag {
            get {
                return ResourceManager.GetString("ColumnHeader_AutoDefrag", resourceCulture);
            }
        }
        
        public static string ColumnHeader_AutomaticDefragmentation {
            get {
                return ResourceManager.GetString("ColumnHeader_AutomaticDefragmentation", resourceCulture);
            }
        }
        
        public static string ColumnHeader_ClustersReclaimed {
            get {
                return ResourceManager.GetString("ColumnHeader_ClustersReclaimed", resourceCulture);
            }
        }
        
        public static string ColumnHeader_CpuAverage {
            get {
                return ResourceManager.GetString("ColumnHeader_CpuAverage", resourceCulture);
            }
        }
        
        public static string ColumnHeader_CpuUsage {
            get {
                return ResourceManager.GetString("ColumnHeader_CpuUsage", resourceCulture);
            }
        }
        
        public static string ColumnHeader_CurrentlyUsed {
            get {
                return ResourceManager.GetString("ColumnHeader_CurrentlyUsed", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Date {
            get {
                return ResourceManager.GetString("ColumnHeader_Date", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Description {
            get {
                return ResourceManager.GetString("ColumnHeader_Description", resourceCulture);
            }
        }
        
        public static string ColumnHeader_DetectedDriveType {
            get {
                return ResourceManager.GetString("ColumnHeader_DetectedDriveType", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Disk {
            get {
                return ResourceManager.GetString("ColumnHeader_Disk", resourceCulture);
            }
        }
        
        public static string ColumnHeader_DiskHealthMonitoring {
            get {
                return ResourceManager.GetString("ColumnHeader_DiskHealthMonitoring", resourceCulture);
            }
        }
        
        public static string ColumnHeader_EliminatedByDefragmentation {
            get {
                return ResourceManager.GetString("ColumnHeader_EliminatedByDefragmentation", resourceCulture);
            }
        }
        
        public static string ColumnHeader_FileName {
            get {
                return ResourceManager.GetString("ColumnHeader_FileName", resourceCulture);
            }
        }
        
        public static string ColumnHeader_FileSizes {
            get {
                return ResourceManager.GetString("ColumnHeader_FileSizes", resourceCulture);
            }
        }
        
        public static string ColumnHeader_FilesWithPerformanceLoss {
            get {
                return ResourceManager.GetString("ColumnHeader_FilesWithPerformanceLoss", resourceCulture);
            }
        }
        
        public static string ColumnHeader_FileSystem {
            get {
                return ResourceManager.GetString("ColumnHeader_FileSystem", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Fragmentation {
            get {
                return ResourceManager.GetString("ColumnHeader_Fragmentation", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Fragments {
            get {
                return ResourceManager.GetString("ColumnHeader_Fragments", resourceCulture);
            }
        }
        
        public static string ColumnHeader_FragmentsEliminated {
            get {
                return ResourceManager.GetString("ColumnHeader_FragmentsEliminated", resourceCulture);
            }
        }
        
        public static string ColumnHeader_FragmentsPrevented {
            get {
                return ResourceManager.GetString("ColumnHeader_FragmentsPrevented", resourceCulture);
            }
        }
        
        public static string ColumnHeader_FreeSpace {
            get {
                return ResourceManager.GetString("ColumnHeader_FreeSpace", resourceCulture);
            }
        }
        
        public static string ColumnHeader_GrowthTrend {
            get {
                return ResourceManager.GetString("ColumnHeader_GrowthTrend", resourceCulture);
            }
        }
        
        public static string ColumnHeader_ID {
            get {
                return ResourceManager.GetString("ColumnHeader_ID", resourceCulture);
            }
        }
        
        public static string ColumnHeader_IFAAST {
            get {
                return ResourceManager.GetString("ColumnHeader_IFAAST", resourceCulture);
            }
        }
        
        public static string ColumnHeader_InstantDefrag {
            get {
                return ResourceManager.GetString("ColumnHeader_InstantDefrag", resourceCulture);
            }
        }
        
        public static string ColumnHeader_IntelliWrite {
            get {
                return ResourceManager.GetString("ColumnHeader_IntelliWrite", resourceCulture);
            }
        }
        
        public static string ColumnHeader_IOThroughput {
            get {
                return ResourceManager.GetString("ColumnHeader_IOThroughput", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Method {
            get {
                return ResourceManager.GetString("ColumnHeader_Method", resourceCulture);
            }
        }
        
        public static string ColumnHeader_MonitorDiskHealth {
            get {
                return ResourceManager.GetString("ColumnHeader_MonitorDiskHealth", resourceCulture);
            }
        }
        
        public static string ColumnHeader_PercentFileFragmentation {
            get {
                return ResourceManager.GetString("ColumnHeader_PercentFileFragmentation", resourceCulture);
            }
        }
        
        public static string ColumnHeader_PercentLowPerformingFreeSpace {
            get {
                return ResourceManager.GetString("ColumnHeader_PercentLowPerformingFreeSpace", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Prevented {
            get {
                return ResourceManager.GetString("ColumnHeader_Prevented", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Process {
            get {
                return ResourceManager.GetString("ColumnHeader_Process", resourceCulture);
            }
        }
        
        public static string ColumnHeader_ReadWriteImprovement {
            get {
                return ResourceManager.GetString("ColumnHeader_ReadWriteImprovement", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Size {
            get {
                return ResourceManager.GetString("ColumnHeader_Size", resourceCulture);
            }
        }
        
        public static string ColumnHeader_SMART {
            get {
                return ResourceManager.GetString("ColumnHeader_SMART", resourceCulture);
            }
        }
        
        public static string ColumnHeader_SpaceReclamation {
            get {
                return ResourceManager.GetString("ColumnHeader_SpaceReclamation", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Status {
            get {
                return ResourceManager.GetString("ColumnHeader_Status", resourceCulture);
            }
        }
        
        public static string ColumnHeader_TEC {
            get {
                return ResourceManager.GetString("ColumnHeader_TEC", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Threshold {
            get {
                return ResourceManager.GetString("ColumnHeader_Threshold", resourceCulture);
            }
        }
        
        public static string ColumnHeader_TotalExcessFragments {
            get {
                return ResourceManager.GetString("ColumnHeader_TotalExcessFragments", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Totals {
            get {
                return ResourceManager.GetString("ColumnHeader_Totals", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Trim {
            get {
                return ResourceManager.GetString("ColumnHeader_Trim", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Type {
            get {
                return ResourceManager.GetString("ColumnHeader_Type", resourceCulture);
            }
        }
        
        public static string ColumnHeader_UnexpectedIOSpike {
            get {
                return ResourceManager.GetString("ColumnHeader_UnexpectedIOSpike", resourceCulture);
            }
        }
        
        public static string ColumnHeader_UserDesignation {
            get {
                return ResourceManager.GetString("ColumnHeader_UserDesignation", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Value {
            get {
                return ResourceManager.GetString("ColumnHeader_Value", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Volume {
            get {
                return ResourceManager.GetString("ColumnHeader_Volume", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Volumes {
            get {
                return ResourceManager.GetString("ColumnHeader_Volumes", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Worst {
            get {
                return ResourceManager.GetString("ColumnHeader_Worst", resourceCulture);
            }
        }
        
        public static string Command_Add {
            get {
                return ResourceManager.GetString("Command_Add", resourceCulture);
            }
        }
        
        public static string Command_Add_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Add_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Analyze {
            get {
                return ResourceManager.GetString("Command_Analyze", resourceCulture);
            }
        }
        
        public static string Command_Analyze_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Analyze_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Analyze_ToolTip {
            get {
                return ResourceManager.GetString("Command_Analyze_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Back {
            get {
                return ResourceManager.GetString("Command_Back", resourceCulture);
            }
        }
        
        public static string Command_Back_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Back_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Back_ToolTip {
            get {
                return ResourceManager.GetString("Command_Back_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_BuyNow {
            get {
                return ResourceManager.GetString("Command_BuyNow", resourceCulture);
            }
        }
        
        public static string Command_BuyNow_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_BuyNow_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_BuyNow_ToolTip {
            get {
                return ResourceManager.GetString("Command_BuyNow_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Cancel {
            get {
                return ResourceManager.GetString("Command_Cancel", resourceCulture);
            }
        }
        
        public static string Command_Cancel_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Cancel_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Cancel_ToolTip {
            get {
                return ResourceManager.GetString("Command_Cancel_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Cancel_WithoutAccessKey {
            get {
                return ResourceManager.GetString("Command_Cancel_WithoutAccessKey", resourceCulture);
            }
        }
        
        public static string Command_Copy {
            get {
                return ResourceManager.GetString("Command_Copy", resourceCulture);
            }
        }
        
        public static string Command_Copy_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Copy_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Copy_ToolTip {
            get {
                return ResourceManager.GetString("Command_Copy_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Defragment {
            get {
                return ResourceManager.GetString("Command_Defragment", resourceCulture);
            }
        }
        
        public static string Command_Defragment_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Defragment_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Defragment_ToolTip {
            get {
                return ResourceManager.GetString("Command_Defragment_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Exclude_ToRight {
            get {
                return ResourceManager.GetString("Command_Exclude_ToRight", resourceCulture);
            }
        }
        
        public static string Command_Forward {
            get {
                return ResourceManager.GetString("Command_Forward", resourceCulture);
            }
        }
        
        public static string Command_Forward_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Forward_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Forward_ToolTip {
            get {
                return ResourceManager.GetString("Command_Forward_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Help {
            get {
                return ResourceManager.GetString("Command_Help", resourceCulture);
            }
        }
        
        public static string Command_Help_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Help_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Help_ToolTip {
            get {
                return ResourceManager.GetString("Command_Help_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Home {
            get {
                return ResourceManager.GetString("Command_Home", resourceCulture);
            }
        }
        
        public static string Command_Home_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Home_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Home_ToolTip {
            get {
                return ResourceManager.GetString("Command_Home_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Include_ToRight {
            get {
                return ResourceManager.GetString("Command_Include_ToRight", resourceCulture);
            }
        }
        
        public static string Command_OK {
            get {
                return ResourceManager.GetString("Command_OK", resourceCulture);
            }
        }
        
        public static string Command_OK_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_OK_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_OK_ToolTip {
            get {
                return ResourceManager.GetString("Command_OK_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Optimize {
            get {
                return ResourceManager.GetString("Command_Optimize", resourceCulture);
            }
        }
        
        public static string Command_Optimize_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Optimize_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Optimize_ToolTip {
            get {
                return ResourceManager.GetString("Command_Optimize_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Paste {
            get {
                return ResourceManager.GetString("Command_Paste", resourceCulture);
            }
        }
        
        public static string Command_Paste_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Paste_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Paste_ToolTip {
            get {
                return ResourceManager.GetString("Command_Paste_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Pause {
            get {
                return ResourceManager.GetString("Command_Pause", resourceCulture);
            }
        }
        
        public static string Command_Pause_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Pause_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Pause_ToolTip {
            get {
                return ResourceManager.GetString("Command_Pause_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Print {
            get {
                return ResourceManager.GetString("Command_Print", resourceCulture);
            }
        }
        
        public static string Command_Print_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Print_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Print_ToolTip {
            get {
                return ResourceManager.GetString("Command_Print_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Profile {
            get {
                return ResourceManager.GetString("Command_Profile", resourceCulture);
            }
        }
        
        public static string Command_Profile_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Profile_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Profile_ToolTip {
            get {
                return ResourceManager.GetString("Command_Profile_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_ReclaimSpace {
            get {
                return ResourceManager.GetString("Command_ReclaimSpace", resourceCulture);
            }
        }
        
        public static string Command_ReclaimSpace_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_ReclaimSpace_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_ReclaimSpace_ToolTip {
            get {
                return ResourceManager.GetString("Command_ReclaimSpace_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Remove {
            get {
                return ResourceManager.GetString("Command_Remove", resourceCulture);
            }
        }
        
        public static string Command_Remove_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Remove_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Remove_FromRight {
            get {
                return ResourceManager.GetString("Command_Remove_FromRight", resourceCulture);
            }
        }
        
        public static string Command_Resume {
            get {
                return ResourceManager.GetString("Command_Resume", resourceCulture);
            }
        }
        
        public static string Command_Resume_ToolTip {
            get {
                return ResourceManager.GetString("Command_Resume_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_Save {
            get {
                return ResourceManager.GetString("Command_Save", resourceCulture);
            }
        }
        
        public static string Command_Save_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Save_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Save_ToolTip {
            get {
                return ResourceManager.GetString("Command_Save_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_ShowCalendar_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_ShowCalendar_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Stop {
            get {
                return ResourceManager.GetString("Command_Stop", resourceCulture);
            }
        }
        
        public static string Command_Stop_AccessibilityText {
            get {
                return ResourceManager.GetString("Command_Stop_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Command_Stop_ToolTip {
            get {
                return ResourceManager.GetString("Command_Stop_ToolTip", resourceCulture);
            }
        }
        
        public static string Command_VSSHelp {
            get {
                return ResourceManager.GetString("Command_VSSHelp", resourceCulture);
            }
        }
        
        public static string Common_AM {
            get {
                return ResourceManager.GetString("Common_AM", resourceCulture);
            }
        }
        
        public static string Common_analysis {
            get {
                return ResourceManager.GetString("Common_analysis", resourceCulture);
            }
        }
        
        public static string Common_AverageTimeHandleFragments_Label {
            get {
                return ResourceManager.GetString("Common_AverageTimeHandleFragments_Label", resourceCulture);
            }
        }
        
        public static string Common_Black {
            get {
                return ResourceManager.GetString("Common_Black", resourceCulture);
            }
        }
        
        public static string Common_Browse {
            get {
                return ResourceManager.GetString("Common_Browse", resourceCulture);
            }
        }
        
        public static string Common_Bytes {
            get {
                return ResourceManager.GetString("Common_Bytes", resourceCulture);
            }
        }
        
        public static string Common_Click {
            get {
                return ResourceManager.GetString("Common_Click", resourceCulture);
            }
        }
        
        public static string Common_ClickSymbolToToggle {
            get {
                return ResourceManager.GetString("Common_ClickSymbolToToggle", resourceCulture);
            }
        }
        
        public static string Common_CompanyName {
            get {
                return ResourceManager.GetString("Common_CompanyName", resourceCulture);
            }
        }
        
        public static string Common_CPU_Percent {
            get {
                return ResourceManager.GetString("Common_CPU_Percent", resourceCulture);
            }
        }
        
        public static string Common_Critical {
            get {
                return ResourceManager.GetString("Common_Critical", resourceCulture);
            }
        }
        
        public static string Common_DateExpired {
            get {
                return ResourceManager.GetString("Common_DateExpired", resourceCulture);
            }
        }
        
        public static string Common_DateInstalled {
            get {
                return ResourceManager.GetString("Common_DateInstalled", resourceCulture);
            }
        }
        
        public static string Common_DayLowercase {
            get {
                return ResourceManager.GetString("Common_DayLowercase", resourceCulture);
            }
        }
        
        public static string Common_Days {
            get {
                return ResourceManager.GetString("Common_Days", resourceCulture);
            }
        }
        
        public static string Common_DaysLowercase {
            get {
                return ResourceManager.GetString("Common_DaysLowercase", resourceCulture);
            }
        }
        
        public static string Common_defragmentation {
            get {
                return ResourceManager.GetString("Common_defragmentation", resourceCulture);
            }
        }
        
        public static string Common_Description {
            get {
                return ResourceManager.GetString("Common_Description", resourceCulture);
            }
        }
        
        public static string Common_Disable {
            get {
                return ResourceManager.GetString("Common_Disable", resourceCulture);
            }
        }
        
        public static string Common_Disabled {
            get {
                return ResourceManager.GetString("Common_Disabled", resourceCulture);
            }
        }
        
        public static string Common_Disk {
            get {
                return ResourceManager.GetString("Common_Disk", resourceCulture);
            }
        }
        
        public static string Common_DiskHealth {
            get {
                return ResourceManager.GetString("Common_DiskHealth", resourceCulture);
            }
        }
        
        public static string Common_EliminatedDefragmentation {
            get {
                return ResourceManager.GetString("Common_EliminatedDefragmentation", resourceCulture);
            }
        }
        
        public static string Common_EliminatedInstantDefrag_Label {
            get {
                return ResourceManager.GetString("Common_EliminatedInstantDefrag_Label", resourceCulture);
            }
        }
        
        public static string Common_Enable {
            get {
                return ResourceManager.GetString("Common_Enable", resourceCulture);
            }
        }
        
        public static string Common_Enabled {
            get {
                return ResourceManager.GetString("Common_Enabled", resourceCulture);
            }
        }
        
        public static string Common_FileFilter_TextDocuments {
            get {
                return ResourceManager.GetString("Common_FileFilter_TextDocuments", resourceCulture);
            }
        }
        
        public static string Common_FragmentationPreventEliminated {
            get {
                return ResourceManager.GetString("Common_FragmentationPreventEliminated", resourceCulture);
            }
        }
        
        public static string Common_Fragments {
            get {
                return ResourceManager.GetString("Common_Fragments", resourceCulture);
            }
        }
        
        public static string Common_Future {
            get {
                return ResourceManager.GetString("Common_Future", resourceCulture);
            }
        }
        
        public static string Common_GB {
            get {
                return ResourceManager.GetString("Common_GB", resourceCulture);
            }
        }
        
        public static string Common_Green {
            get {
                return ResourceManager.GetString("Common_Green", resourceCulture);
            }
        }
        
        public static string Common_HDD {
            get {
                return ResourceManager.GetString("Common_HDD", resourceCulture);
            }
        }
        
        public static string Common_Healthy {
            get {
                return ResourceManager.GetString("Common_Healthy", resourceCulture);
            }
        }

        public static string Common_here {
            get {
                return ResourceManager.GetString("Common_here", resourceCulture);
            }
        }
        
        public static string Common_IFAAST_NotAvailable_ToolTip_AutoDefragDisabled {
            get {
                return ResourceManager.GetString("Common_IFAAST_NotAvailable_ToolTip_AutoDefragDisabled", resourceCulture);
            }
        }
        
        public static string Common_IFAAST_NotAvailable_ToolTip_EfficientDefrag {
            get {
                return ResourceManager.GetString("Common_IFAAST_NotAvailable_ToolTip_EfficientDefrag", resourceCulture);
            }
        }
        
        public static string Common_IFAAST_NotAvailable_ToolTip_FAT {
            get {
                return ResourceManager.GetString("Common_IFAAST_NotAvailable_ToolTip_FAT", resourceCulture);
            }
        }
        
        public static string Common_IFAAST_NotAvailable_ToolTip_SSD {
            get {
                return ResourceManager.GetString("Common_IFAAST_NotAvailable_ToolTip_SSD", resourceCulture);
            }
        }
        
        public static string Common_IFAAST_NotAvailable_ToolTip_Unknown {
            get {
                return ResourceManager.GetString("Common_IFAAST_NotAvailable_ToolTip_Unknown", resourceCulture);
            }
        }
        
        public static string Common_Information {
            get {
                return ResourceManager.GetString("Common_Information", resourceCulture);
            }
        }
        
        public static string Common_IntelliWrite_LowDiskSpaceWarning {
            get {
                return ResourceManager.GetString("Common_IntelliWrite_LowDiskSpaceWarning", resourceCulture);
            }
        }
        
        public static string Common_InvalidEmail {
            get {
                return ResourceManager.GetString("Common_InvalidEmail", resourceCulture);
            }
        }
        
        public static string Common_InvalidEmails {
            get {
                return ResourceManager.GetString("Common_InvalidEmails", resourceCulture);
            }
        }
        
        public static string Common_InvalidFilePath {
            get {
                return ResourceManager.GetString("Common_InvalidFilePath", resourceCulture);
            }
        }
        
        public static string Common_IOs {
            get {
                return ResourceManager.GetString("Common_IOs", resourceCulture);
            }
        }
        
        public static string Common_KB {
            get {
                return ResourceManager.GetString("Common_KB", resourceCulture);
            }
        }
        
        public static string Common_MB {
            get {
                return ResourceManager.GetString("Common_MB", resourceCulture);
            }
        }
        
        public static string Common_MicroSeconds {
            get {
                return ResourceManager.GetString("Common_MicroSeconds", resourceCulture);
            }
        }
        
        public static string Common_MilliSeconds {
            get {
                return ResourceManager.GetString("Common_MilliSeconds", resourceCulture);
            }
        }
        
        public static string Common_Minutes {
            get {
                return ResourceManager.GetString("Common_Minutes", resourceCulture);
            }
        }
        
        public static string Common_Months {
            get {
                return ResourceManager.GetString("Common_Months", resourceCulture);
            }
        }
    }
}
