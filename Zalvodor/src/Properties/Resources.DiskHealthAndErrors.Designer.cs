namespace Zalvodor.Properties {
    // Keys Common_NoDataAvailable to Reports_...: the other common strings, disk health, errors, editions, the images and the reports' file names.
    public partial class Resources {

        public static string Common_NoDataAvailable {
            get {
                return ResourceManager.GetString("Common_NoDataAvailable", resourceCulture);
            }
        }
        
        public static string Common_NoDataAvailable_Sentence {
            get {
                return ResourceManager.GetString("Common_NoDataAvailable_Sentence", resourceCulture);
            }
        }
        
        public static string Common_NoneSelected {
            get {
                return ResourceManager.GetString("Common_NoneSelected", resourceCulture);
            }
        }

        public static string Common_Not_Available {
            get {
                return ResourceManager.GetString("Common_Not_Available", resourceCulture);
            }
        }

        public static string Common_NotAvailable {
            get {
                return ResourceManager.GetString("Common_NotAvailable", resourceCulture);
            }
        }
        
        public static string Common_NotAvailable_Abbreviation {
            get {
                return ResourceManager.GetString("Common_NotAvailable_Abbreviation", resourceCulture);
            }
        }
        
        public static string Common_NotAvailable_Clause {
            get {
                return ResourceManager.GetString("Common_NotAvailable_Clause", resourceCulture);
            }
        }
        
        public static string Common_NotAvailable_FAT {
            get {
                return ResourceManager.GetString("Common_NotAvailable_FAT", resourceCulture);
            }
        }
        
        public static string Common_NotSupported {
            get {
                return ResourceManager.GetString("Common_NotSupported", resourceCulture);
            }
        }
        
        public static string Common_NoVolumeSelected {
            get {
                return ResourceManager.GetString("Common_NoVolumeSelected", resourceCulture);
            }
        }
        
        public static string Common_NumberOfFragments {
            get {
                return ResourceManager.GetString("Common_NumberOfFragments", resourceCulture);
            }
        }
        
        public static string Common_NumberRangeIn_Millions {
            get {
                return ResourceManager.GetString("Common_NumberRangeIn_Millions", resourceCulture);
            }
        }
        
        public static string Common_NumberRangeIn_Thousands {
            get {
                return ResourceManager.GetString("Common_NumberRangeIn_Thousands", resourceCulture);
            }
        }
        
        public static string Common_Off {
            get {
                return ResourceManager.GetString("Common_Off", resourceCulture);
            }
        }

        public static string Common_On {
            get {
                return ResourceManager.GetString("Common_On", resourceCulture);
            }
        }

        public static string Common_Past {
            get {
                return ResourceManager.GetString("Common_Past", resourceCulture);
            }
        }
        
        public static string Common_Path_Label {
            get {
                return ResourceManager.GetString("Common_Path_Label", resourceCulture);
            }
        }
        
        public static string Common_Pause {
            get {
                return ResourceManager.GetString("Common_Pause", resourceCulture);
            }
        }
        
        public static string Common_PM {
            get {
                return ResourceManager.GetString("Common_PM", resourceCulture);
            }
        }
        
        public static string Common_Present {
            get {
                return ResourceManager.GetString("Common_Present", resourceCulture);
            }
        }
        
        public static string Common_PreventedByIntelliWrite_Label {
            get {
                return ResourceManager.GetString("Common_PreventedByIntelliWrite_Label", resourceCulture);
            }
        }
        
        public static string Common_Previous {
            get {
                return ResourceManager.GetString("Common_Previous", resourceCulture);
            }
        }
        
        public static string Common_Previous7Days {
            get {
                return ResourceManager.GetString("Common_Previous7Days", resourceCulture);
            }
        }

        public static string Common_reclaiming_space {
            get {
                return ResourceManager.GetString("Common_reclaiming_space", resourceCulture);
            }
        }
        
        public static string Common_Red {
            get {
                return ResourceManager.GetString("Common_Red", resourceCulture);
            }
        }
        
        public static string Common_Resume {
            get {
                return ResourceManager.GetString("Common_Resume", resourceCulture);
            }
        }
        
        public static string Common_Second {
            get {
                return ResourceManager.GetString("Common_Second", resourceCulture);
            }
        }
        
        public static string Common_Seconds {
            get {
                return ResourceManager.GetString("Common_Seconds", resourceCulture);
            }
        }
        
        public static string Common_SelectReportTimeframe {
            get {
                return ResourceManager.GetString("Common_SelectReportTimeframe", resourceCulture);
            }
        }
        
        public static string Common_SpaceDashSpace {
            get {
                return ResourceManager.GetString("Common_SpaceDashSpace", resourceCulture);
            }
        }
        
        public static string Common_SpaceReclamation_NotAvailable_ToolTip_FAT {
            get {
                return ResourceManager.GetString("Common_SpaceReclamation_NotAvailable_ToolTip_FAT", resourceCulture);
            }
        }
        
        public static string Common_SpaceReclamation_NotAvailable_ToolTip_SSD {
            get {
                return ResourceManager.GetString("Common_SpaceReclamation_NotAvailable_ToolTip_SSD", resourceCulture);
            }
        }
        
        public static string Common_SpaceReclamation_NotAvailable_ToolTip_Unknown {
            get {
                return ResourceManager.GetString("Common_SpaceReclamation_NotAvailable_ToolTip_Unknown", resourceCulture);
            }
        }
        
        public static string Common_SSD {
            get {
                return ResourceManager.GetString("Common_SSD", resourceCulture);
            }
        }
        
        public static string Common_StatusDescriptionAndRecommendations {
            get {
                return ResourceManager.GetString("Common_StatusDescriptionAndRecommendations", resourceCulture);
            }
        }
        
        public static string Common_TB {
            get {
                return ResourceManager.GetString("Common_TB", resourceCulture);
            }
        }
        
        public static string Common_ThemeName_Default {
            get {
                return ResourceManager.GetString("Common_ThemeName_Default", resourceCulture);
            }
        }
        
        public static string Common_ThemeName_HighContrast {
            get {
                return ResourceManager.GetString("Common_ThemeName_HighContrast", resourceCulture);
            }
        }
        
        public static string Common_TimeOfDay {
            get {
                return ResourceManager.GetString("Common_TimeOfDay", resourceCulture);
            }
        }

        public static string Common_TimeToReadAllFiles {
            get {
                return ResourceManager.GetString("Common_TimeToReadAllFiles", resourceCulture);
            }
        }
        
        public static string Common_TimeToReadAllFilesGeneral {
            get {
                return ResourceManager.GetString("Common_TimeToReadAllFilesGeneral", resourceCulture);
            }
        }
        
        public static string Common_TimeToReadFragmentedFiles {
            get {
                return ResourceManager.GetString("Common_TimeToReadFragmentedFiles", resourceCulture);
            }
        }

        public static string Common_TimeToReadFragmentedFilesGeneral {
            get {
                return ResourceManager.GetString("Common_TimeToReadFragmentedFilesGeneral", resourceCulture);
            }
        }
        
        public static string Common_TotalFragHandledWithinTimeframe_Label {
            get {
                return ResourceManager.GetString("Common_TotalFragHandledWithinTimeframe_Label", resourceCulture);
            }
        }
        
        public static string Common_UnableToOpenHelp {
            get {
                return ResourceManager.GetString("Common_UnableToOpenHelp", resourceCulture);
            }
        }
        
        public static string Common_UnableToSaveReport {
            get {
                return ResourceManager.GetString("Common_UnableToSaveReport", resourceCulture);
            }
        }
        
        public static string Common_UnableToSaveReport_General {
            get {
                return ResourceManager.GetString("Common_UnableToSaveReport_General", resourceCulture);
            }
        }

        public static string Common_UnableToStart_AnotherProcess {
            get {
                return ResourceManager.GetString("Common_UnableToStart_AnotherProcess", resourceCulture);
            }
        }
        
        public static string Common_UnableToStart_AnotherUser {
            get {
                return ResourceManager.GetString("Common_UnableToStart_AnotherUser", resourceCulture);
            }
        }
        
        public static string Common_UnableToStart_CannotConnectToService {
            get {
                return ResourceManager.GetString("Common_UnableToStart_CannotConnectToService", resourceCulture);
            }
        }

        public static string Common_Unavailable {
            get {
                return ResourceManager.GetString("Common_Unavailable", resourceCulture);
            }
        }

        public static string Common_Unknown {
            get {
                return ResourceManager.GetString("Common_Unknown", resourceCulture);
            }
        }
        
        public static string Common_Warning {
            get {
                return ResourceManager.GetString("Common_Warning", resourceCulture);
            }
        }
        
        public static string Common_Weeks {
            get {
                return ResourceManager.GetString("Common_Weeks", resourceCulture);
            }
        }
        
        public static string Common_Yes {
            get {
                return ResourceManager.GetString("Common_Yes", resourceCulture);
            }
        }
        
        public static string CurrentReadWriteAccessImprovement {
            get {
                return ResourceManager.GetString("CurrentReadWriteAccessImprovement", resourceCulture);
            }
        }
        
        public static string DailyFragmentationLog_AccessibilityText {
            get {
                return ResourceManager.GetString("DailyFragmentationLog_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DailyFragmentationLog_Header {
            get {
                return ResourceManager.GetString("DailyFragmentationLog_Header", resourceCulture);
            }
        }
        
        public static string DefragmentationExcludeFilesDescription {
            get {
                return ResourceManager.GetString("DefragmentationExcludeFilesDescription", resourceCulture);
            }
        }

        public static string Disk_DiskSize_Label {
            get {
                return ResourceManager.GetString("Disk_DiskSize_Label", resourceCulture);
            }
        }
        
        public static string Disk_Firmware_Label {
            get {
                return ResourceManager.GetString("Disk_Firmware_Label", resourceCulture);
            }
        }
        
        public static string Disk_ModelNumber_Label {
            get {
                return ResourceManager.GetString("Disk_ModelNumber_Label", resourceCulture);
            }
        }
        
        public static string Disk_MonitoredTextMessage {
            get {
                return ResourceManager.GetString("Disk_MonitoredTextMessage", resourceCulture);
            }
        }
        
        public static string Disk_NotMonitoredTextMessage {
            get {
                return ResourceManager.GetString("Disk_NotMonitoredTextMessage", resourceCulture);
            }
        }
        
        public static string Disk_SerialNumber_Label {
            get {
                return ResourceManager.GetString("Disk_SerialNumber_Label", resourceCulture);
            }
        }
        
        public static string Disk_TextMessage {
            get {
                return ResourceManager.GetString("Disk_TextMessage", resourceCulture);
            }
        }
        
        public static string DiskAccesses_EstimateDescription_System {
            get {
                return ResourceManager.GetString("DiskAccesses_EstimateDescription_System", resourceCulture);
            }
        }
        
        public static string DiskAccesses_EstimateDescription_Volume {
            get {
                return ResourceManager.GetString("DiskAccesses_EstimateDescription_Volume", resourceCulture);
            }
        }
        
        public static string DiskAccessSaved {
            get {
                return ResourceManager.GetString("DiskAccessSaved", resourceCulture);
            }
        }

        public static string DiskAccessSavedForTimeFrameChartTitle {
            get {
                return ResourceManager.GetString("DiskAccessSavedForTimeFrameChartTitle", resourceCulture);
            }
        }
        
        public static string DiskAccessSavedForTimeFrameExpander {
            get {
                return ResourceManager.GetString("DiskAccessSavedForTimeFrameExpander", resourceCulture);
            }
        }
        
        public static string DiskAlertsReport_PageTitle {
            get {
                return ResourceManager.GetString("DiskAlertsReport_PageTitle", resourceCulture);
            }
        }
        
        public static string DiskAlertsReport_SelectDisk {
            get {
                return ResourceManager.GetString("DiskAlertsReport_SelectDisk", resourceCulture);
            }
        }

        public static string DiskHealth_InterfaceType_ATA {
            get {
                return ResourceManager.GetString("DiskHealth_InterfaceType_ATA", resourceCulture);
            }
        }
        
        public static string DiskHealth_InterfaceType_SCSI {
            get {
                return ResourceManager.GetString("DiskHealth_InterfaceType_SCSI", resourceCulture);
            }
        }
        
        public static string DiskHealth_InterfaceType_USB {
            get {
                return ResourceManager.GetString("DiskHealth_InterfaceType_USB", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0001 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0001", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0003 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0003", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0005 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0005", resourceCulture);
            }
        }

        public static string DiskHealth_SmartATA_0007 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0007", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0008 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0008", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0010 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0010", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0194 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0194", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0196 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0196", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0197 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0197", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0198 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0198", resourceCulture);
            }
        }
        
        public static string DiskHealth_SmartATA_0250 {
            get {
                return ResourceManager.GetString("DiskHealth_SmartATA_0250", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_DiskAlertStatus_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("DiskHealthDetails_DiskAlertStatus_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_DiskInformation_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("DiskHealthDetails_DiskInformation_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_DiskInformation_Expander_Header {
            get {
                return ResourceManager.GetString("DiskHealthDetails_DiskInformation_Expander_Header", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_PageTitle {
            get {
                return ResourceManager.GetString("DiskHealthDetails_PageTitle", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_SCSIErrorsCorrected_Header {
            get {
                return ResourceManager.GetString("DiskHealthDetails_SCSIErrorsCorrected_Header", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_SCSIErrorsUncorrected_Header {
            get {
                return ResourceManager.GetString("DiskHealthDetails_SCSIErrorsUncorrected_Header", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_SCSI_SMART_Attributes_Info {
            get {
                return ResourceManager.GetString("DiskHealthDetails_SCSI_SMART_Attributes_Info", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_SelectedAttributeDescription {
            get {
                return ResourceManager.GetString("DiskHealthDetails_SelectedAttributeDescription", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_ShowDiskHealthSummary_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("DiskHealthDetails_ShowDiskHealthSummary_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_ShowDiskHealthSummary_Button_Text {
            get {
                return ResourceManager.GetString("DiskHealthDetails_ShowDiskHealthSummary_Button_Text", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_ShowDiskHealthSummary_Button_ToolTip {
            get {
                return ResourceManager.GetString("DiskHealthDetails_ShowDiskHealthSummary_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_SMART_Attributes_Info {
            get {
                return ResourceManager.GetString("DiskHealthDetails_SMART_Attributes_Info", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_SMARTDetails_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("DiskHealthDetails_SMARTDetails_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DiskHealthDetails_SMARTDetails_Expander_Header {
            get {
                return ResourceManager.GetString("DiskHealthDetails_SMARTDetails_Expander_Header", resourceCulture);
            }
        }
        
        public static string DiskHealthDetailsViewModel_DiskAlertStatus_Disk_Alert_Status {
            get {
                return ResourceManager.GetString("DiskHealthDetailsViewModel_DiskAlertStatus_Disk_Alert_Status", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_DiskHealthNotSupported_SelectedDisk {
            get {
                return ResourceManager.GetString("DiskHealthSummary_DiskHealthNotSupported_SelectedDisk", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_DiskHealthNotSupported_SSD {
            get {
                return ResourceManager.GetString("DiskHealthSummary_DiskHealthNotSupported_SSD", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_MonitoringAvailable_StatusDescription {
            get {
                return ResourceManager.GetString("DiskHealthSummary_MonitoringAvailable_StatusDescription", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_MonitoringUnAvailable_StatusDescription {
            get {
                return ResourceManager.GetString("DiskHealthSummary_MonitoringUnAvailable_StatusDescription", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_PageTitle {
            get {
                return ResourceManager.GetString("DiskHealthSummary_PageTitle", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_ShowSMARTDetails_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("DiskHealthSummary_ShowSMARTDetails_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_ShowSMARTDetails_Button_Text {
            get {
                return ResourceManager.GetString("DiskHealthSummary_ShowSMARTDetails_Button_Text", resourceCulture);
            }
        }
        
        public static string DiskHealthSummary_ShowSMARTDetails_Button_ToolTip {
            get {
                return ResourceManager.GetString("DiskHealthSummary_ShowSMARTDetails_Button_ToolTip", resourceCulture);
            }
        }

        public static string DiskReport_AlertHistory_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("DiskReport_AlertHistory_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DiskReport_AlertHistory_Expander_Header {
            get {
                return ResourceManager.GetString("DiskReport_AlertHistory_Expander_Header", resourceCulture);
            }
        }
        
        public static string DiskReport_DiskInformation_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("DiskReport_DiskInformation_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string DiskReport_DiskInformation_Expander_Header {
            get {
                return ResourceManager.GetString("DiskReport_DiskInformation_Expander_Header", resourceCulture);
            }
        }
        
        public static string DiskReport_SelectAlertType {
            get {
                return ResourceManager.GetString("DiskReport_SelectAlertType", resourceCulture);
            }
        }

        public static string DiskReport_SelectAlertType_Info {
            get {
                return ResourceManager.GetString("DiskReport_SelectAlertType_Info", resourceCulture);
            }
        }
        
        public static string DiskVolumeDetails_TextMessage {
            get {
                return ResourceManager.GetString("DiskVolumeDetails_TextMessage", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Drive_16x16 {
            get {
                object obj = ResourceManager.GetObject("Drive_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string Edition_Zalvodor_Administrator {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Administrator", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_DC_Server {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_DC_Server", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Enterprise_Server {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Enterprise_Server", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Home_Edition {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Home_Edition", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Home_Server {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Home_Server", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Lite {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Lite", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_OEM {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_OEM", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Pro_Edition {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Pro_Edition", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Professional_Premier {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Professional_Premier", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Standard_Server {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Standard_Server", resourceCulture);
            }
        }
        
        public static string Edition_Zalvodor_Web_Server {
            get {
                return ResourceManager.GetString("Edition_Zalvodor_Web_Server", resourceCulture);
            }
        }

        public static string Edition_V_locity_Guest_Edition {
            get {
                return ResourceManager.GetString("Edition_V_locity_Guest_Edition", resourceCulture);
            }
        }
        
        public static string Error_BackgroundException {
            get {
                return ResourceManager.GetString("Error_BackgroundException", resourceCulture);
            }
        }
        
        public static string Error_BadImageFormatException {
            get {
                return ResourceManager.GetString("Error_BadImageFormatException", resourceCulture);
            }
        }
        
        public static string Error_ZalvodorServiceIsNotRunning {
            get {
                return ResourceManager.GetString("Error_ZalvodorServiceIsNotRunning", resourceCulture);
            }
        }
        
        public static string Error_DiskHealthResourceNotFound {
            get {
                return ResourceManager.GetString("Error_DiskHealthResourceNotFound", resourceCulture);
            }
        }
        
        public static string Error_EngineStart__DriveSizeUnsupported {
            get {
                return ResourceManager.GetString("Error_EngineStart__DriveSizeUnsupported", resourceCulture);
            }
        }
        
        public static string Error_EngineStart_CRC {
            get {
                return ResourceManager.GetString("Error_EngineStart_CRC", resourceCulture);
            }
        }
        
        public static string Error_EngineStart_DriveLimitReached {
            get {
                return ResourceManager.GetString("Error_EngineStart_DriveLimitReached", resourceCulture);
            }
        }
        
        public static string Error_EngineStart_Unknown {
            get {
                return ResourceManager.GetString("Error_EngineStart_Unknown", resourceCulture);
            }
        }
        
        public static string Error_EngineStart_VssShadowCopyEnabled {
            get {
                return ResourceManager.GetString("Error_EngineStart_VssShadowCopyEnabled", resourceCulture);
            }
        }
        
        public static string Error_FailedToConnectToService {
            get {
                return ResourceManager.GetString("Error_FailedToConnectToService", resourceCulture);
            }
        }
        
        public static string Error_FailedToExpandDriveOrFolder {
            get {
                return ResourceManager.GetString("Error_FailedToExpandDriveOrFolder", resourceCulture);
            }
        }
        
        public static string Error_FailedToLoadResourceDictionary {
            get {
                return ResourceManager.GetString("Error_FailedToLoadResourceDictionary", resourceCulture);
            }
        }
        
        public static string Error_FailedToLoadVolumeHealthDetails {
            get {
                return ResourceManager.GetString("Error_FailedToLoadVolumeHealthDetails", resourceCulture);
            }
        }
        
        public static string Error_FailedToStartService {
            get {
                return ResourceManager.GetString("Error_FailedToStartService", resourceCulture);
            }
        }
        
        public static string Error_FileNotFoundForIFaastInclusion {
            get {
                return ResourceManager.GetString("Error_FileNotFoundForIFaastInclusion", resourceCulture);
            }
        }
        
        public static string Error_ProblemEncountered {
            get {
                return ResourceManager.GetString("Error_ProblemEncountered", resourceCulture);
            }
        }
        
        public static string Error_StartupException {
            get {
                return ResourceManager.GetString("Error_StartupException", resourceCulture);
            }
        }
        
        public static string ExcludeButtonText {
            get {
                return ResourceManager.GetString("ExcludeButtonText", resourceCulture);
            }
        }
        
        public static string ExcludedFilesAnFoldersLabel {
            get {
                return ResourceManager.GetString("ExcludedFilesAnFoldersLabel", resourceCulture);
            }
        }
        
        public static string FileBrowserNodeAccessibilityText_Drive {
            get {
                return ResourceManager.GetString("FileBrowserNodeAccessibilityText_Drive", resourceCulture);
            }
        }
        
        public static string FileBrowserNodeAccessibilityText_File {
            get {
                return ResourceManager.GetString("FileBrowserNodeAccessibilityText_File", resourceCulture);
            }
        }
        
        public static string FileBrowserNodeAccessibilityText_Folder {
            get {
                return ResourceManager.GetString("FileBrowserNodeAccessibilityText_Folder", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap FolderOpen_16x16 {
            get {
                object obj = ResourceManager.GetObject("FolderOpen_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string FragmentationLogItem_TextMessage {
            get {
                return ResourceManager.GetString("FragmentationLogItem_TextMessage", resourceCulture);
            }
        }
        
        public static string FragmentedFileInfo_TextMessage {
            get {
                return ResourceManager.GetString("FragmentedFileInfo_TextMessage", resourceCulture);
            }
        }
        
        public static string FragmentsHandledGraph_Description {
            get {
                return ResourceManager.GetString("FragmentsHandledGraph_Description", resourceCulture);
            }
        }
        
        public static string Header_LastUpdate {
            get {
                return ResourceManager.GetString("Header_LastUpdate", resourceCulture);
            }
        }
        
        public static string Header_LastUpdate_NoDataAvailable {
            get {
                return ResourceManager.GetString("Header_LastUpdate_NoDataAvailable", resourceCulture);
            }
        }
        
        public static string Header_VolumeDetails {
            get {
                return ResourceManager.GetString("Header_VolumeDetails", resourceCulture);
            }
        }
        
        public static string HealthReason_1186 {
            get {
                return ResourceManager.GetString("HealthReason_1186", resourceCulture);
            }
        }
        
        public static string HealthReason_FreeSpaceLow {
            get {
                return ResourceManager.GetString("HealthReason_FreeSpaceLow", resourceCulture);
            }
        }
        
        public static string HealthReason_HeavilyFragmented {
            get {
                return ResourceManager.GetString("HealthReason_HeavilyFragmented", resourceCulture);
            }
        }
        
        public static string HealthReason_LikelyFragmentedPageFile {
            get {
                return ResourceManager.GetString("HealthReason_LikelyFragmentedPageFile", resourceCulture);
            }
        }
        
        public static string HealthReason_MFT_Fragmented {
            get {
                return ResourceManager.GetString("HealthReason_MFT_Fragmented", resourceCulture);
            }
        }
        
        public static string HealthReason_ModeratelyFragmented {
            get {
                return ResourceManager.GetString("HealthReason_ModeratelyFragmented", resourceCulture);
            }
        }
        
        public static string HealthReason_NoIssues {
            get {
                return ResourceManager.GetString("HealthReason_NoIssues", resourceCulture);
            }
        }
        
        public static string HealthReason_PagingFileFragmented {
            get {
                return ResourceManager.GetString("HealthReason_PagingFileFragmented", resourceCulture);
            }
        }
        
        public static string HealthReason_PeakMemoryUsage {
            get {
                return ResourceManager.GetString("HealthReason_PeakMemoryUsage", resourceCulture);
            }
        }
        
        public static string HealthReason_Undefined {
            get {
                return ResourceManager.GetString("HealthReason_Undefined", resourceCulture);
            }
        }
        
        public static string HealthReason_VolumeHeavilyFragmented {
            get {
                return ResourceManager.GetString("HealthReason_VolumeHeavilyFragmented", resourceCulture);
            }
        }
        
        public static string HealthReason_VolumeModeratelyFragmented {
            get {
                return ResourceManager.GetString("HealthReason_VolumeModeratelyFragmented", resourceCulture);
            }
        }
        
        public static string HealthStatus_Critical {
            get {
                return ResourceManager.GetString("HealthStatus_Critical", resourceCulture);
            }
        }

        public static string HealthStatus_HealthWarning {
            get {
                return ResourceManager.GetString("HealthStatus_HealthWarning", resourceCulture);
            }
        }
        
        public static string HealthStatus_HealthyDescription {
            get {
                return ResourceManager.GetString("HealthStatus_HealthyDescription", resourceCulture);
            }
        }

        public static string HelpAbout_AboutZalvodor {
            get {
                return ResourceManager.GetString("HelpAbout_AboutZalvodor", resourceCulture);
            }
        }

        public static string HelpAbout_Copyright {
            get {
                return ResourceManager.GetString("HelpAbout_Copyright", resourceCulture);
            }
        }
        
        public static string HelpAbout_ProductKey_Label {
            get {
                return ResourceManager.GetString("HelpAbout_ProductKey_Label", resourceCulture);
            }
        }

        public static string HelpAbout_Url {
            get {
                return ResourceManager.GetString("HelpAbout_Url", resourceCulture);
            }
        }
        
        public static string HelpAbout_UrlText {
            get {
                return ResourceManager.GetString("HelpAbout_UrlText", resourceCulture);
            }
        }
        
        public static string HelpAbout_Version_Label {
            get {
                return ResourceManager.GetString("HelpAbout_Version_Label", resourceCulture);
            }
        }
        
        public static string IFAASTFolderSelectedMessage {
            get {
                return ResourceManager.GetString("IFAASTFolderSelectedMessage", resourceCulture);
            }
        }
        
        public static string IFAASTIncludeFilesDescription {
            get {
                return ResourceManager.GetString("IFAASTIncludeFilesDescription", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Image_Check {
            get {
                object obj = ResourceManager.GetObject("Image_Check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_ExclamationPoint {
            get {
                object obj = ResourceManager.GetObject("Image_ExclamationPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Warning {
            get {
                object obj = ResourceManager.GetObject("Image_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_X {
            get {
                object obj = ResourceManager.GetObject("Image_X", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string IncludeButtonText {
            get {
                return ResourceManager.GetString("IncludeButtonText", resourceCulture);
            }
        }
        
        public static string IncludedFilesAnFoldersLabel {
            get {
                return ResourceManager.GetString("IncludedFilesAnFoldersLabel", resourceCulture);
            }
        }
        
        public static string InvalidPathHeading {
            get {
                return ResourceManager.GetString("InvalidPathHeading", resourceCulture);
            }
        }
        
        public static string InvalidPathMessage {
            get {
                return ResourceManager.GetString("InvalidPathMessage", resourceCulture);
            }
        }
        
        public static string JobType_Automatic {
            get {
                return ResourceManager.GetString("JobType_Automatic", resourceCulture);
            }
        }
        
        public static string JobType_AutoSpaceReclamation {
            get {
                return ResourceManager.GetString("JobType_AutoSpaceReclamation", resourceCulture);
            }
        }
        
        public static string Label_Days {
            get {
                return ResourceManager.GetString("Label_Days", resourceCulture);
            }
        }
        
        public static string Label_Months {
            get {
                return ResourceManager.GetString("Label_Months", resourceCulture);
            }
        }
        
        public static string Label_NumFragments {
            get {
                return ResourceManager.GetString("Label_NumFragments", resourceCulture);
            }
        }
        
        public static string Label_Weeks {
            get {
                return ResourceManager.GetString("Label_Weeks", resourceCulture);
            }
        }
        
        public static string LastActive {
            get {
                return ResourceManager.GetString("LastActive", resourceCulture);
            }
        }
        
        public static string LicenseMessage_InvalidKey {
            get {
                return ResourceManager.GetString("LicenseMessage_InvalidKey", resourceCulture);
            }
        }
        
        public static string LicenseMessage_UnknownError {
            get {
                return ResourceManager.GetString("LicenseMessage_UnknownError", resourceCulture);
            }
        }
        
        public static string LicenseMessage_UpgradeError {
            get {
                return ResourceManager.GetString("LicenseMessage_UpgradeError", resourceCulture);
            }
        }
        
        public static string License_Message_WaitingForEntry {
            get {
                return ResourceManager.GetString("License_Message_WaitingForEntry", resourceCulture);
            }
        }
        
        public static string License_Status_KeyFailed {
            get {
                return ResourceManager.GetString("License_Status_KeyFailed", resourceCulture);
            }
        }
        
        public static string License_Status_WaitingForEntry {
            get {
                return ResourceManager.GetString("License_Status_WaitingForEntry", resourceCulture);
            }
        }
        
        public static string NoPathMessage {
            get {
                return ResourceManager.GetString("NoPathMessage", resourceCulture);
            }
        }
        
        public static string NumFragmentsPrevented_ChartTitle {
            get {
                return ResourceManager.GetString("NumFragmentsPrevented_ChartTitle", resourceCulture);
            }
        }
        
        public static string PageHeader_DateInstalled {
            get {
                return ResourceManager.GetString("PageHeader_DateInstalled", resourceCulture);
            }
        }
        
        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        public static string ReadWriteAccessImprovement {
            get {
                return ResourceManager.GetString("ReadWriteAccessImprovement", resourceCulture);
            }
        }
        
        public static string Reports_DiskAlerts_FileName {
            get {
                return ResourceManager.GetString("Reports_DiskAlerts_FileName", resourceCulture);
            }
        }
        
        public static string Reports_RecentActivity_FileName {
            get {
                return ResourceManager.GetString("Reports_RecentActivity_FileName", resourceCulture);
            }
        }
        
        public static string Reports_SystemMonitoringReport_FileName {
            get {
                return ResourceManager.GetString("Reports_SystemMonitoringReport_FileName", resourceCulture);
            }
        }
        
        public static string Reports_SystemPerformance_FileName {
            get {
                return ResourceManager.GetString("Reports_SystemPerformance_FileName", resourceCulture);
            }
        }
        
        public static string Reports_Trialware_FileName {
            get {
                return ResourceManager.GetString("Reports_Trialware_FileName", resourceCulture);
            }
        }
        
        public static string Reports_VolumeHealthDetails_FileName {
            get {
                return ResourceManager.GetString("Reports_VolumeHealthDetails_FileName", resourceCulture);
            }
        }
        
        public static string Reports_VolumePerformance_FileName {
            get {
                return ResourceManager.GetString("Reports_VolumePerformance_FileName", resourceCulture);
            }
        }
    }
}
