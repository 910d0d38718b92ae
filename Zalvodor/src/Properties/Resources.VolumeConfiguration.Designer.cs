namespace Zalvodor.Properties {
    // Keys AdvancedVolumeConfiguration_ATAReallocationEventCount... to BasicVolumeConfiguration_...: mostly the volume configuration screens' strings.
    public partial class Resources {
        
        public static string AdvancedVolumeConfiguration_ATAReallocationEventCount_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATAReallocationEventCount_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATAReallocationEventCount_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATAReallocationEventCount_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASeekErrorRate_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASeekErrorRate_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASeekErrorRate_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASeekErrorRate_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASeekTimePerformance_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASeekTimePerformance_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASeekTimePerformance_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASeekTimePerformance_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASpinRetryCount_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASpinRetryCount_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASpinRetryCount_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASpinRetryCount_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASpinUpTime_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASpinUpTime_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ATASpinUpTime_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ATASpinUpTime_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_AutomaticDefragmentationOptions_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_AutomaticDefragmentationOptions_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_AutomaticDefragmentationOptions_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_AutomaticDefragmentationOptions_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_AutomaticFileSystemPerformanceTimeline_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_AutomaticFileSystemPerformanceTimeline_Expander_AccessibilityText" +
                        "", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_AutomaticFileSystemPerformanceTimeline_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_AutomaticFileSystemPerformanceTimeline_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_BootTimeDefragmentation_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_BootTimeDefragmentation_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_BootTimeDefragmentation_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_BootTimeDefragmentation_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_BothLicense_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_BothLicense_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_BothLicense_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_BothLicense_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_CheckDisk_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_CheckDisk_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_CheckDisk_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_CheckDisk_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ConfigureEmailNotifications_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ConfigureEmailNotifications_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ConfigureEmailNotifications_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ConfigureEmailNotifications_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ConsolidateDirectoriesOnAllVolumes_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ConsolidateDirectoriesOnAllVolumes_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ConsolidateDirectoriesOnAllVolumes_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ConsolidateDirectoriesOnAllVolumes_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DefragmentationOptions_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DefragmentationOptions_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DefragmentationOptions_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DefragmentationOptions_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DefragMethod_DoNotDefragment {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DefragMethod_DoNotDefragment", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DefragMethod_Standard {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DefragMethod_Standard", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DefragMethod_VSS {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DefragMethod_VSS", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DiskHealth_Tab_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DiskHealth_Tab_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DiskHealth_Tab_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DiskHealth_Tab_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DiskMonitoringMethod_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DiskMonitoringMethod_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DiskMonitoringMethod_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DiskMonitoringMethod_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DropDown_DisableTelemetry {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DropDown_DisableTelemetry", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DropDown_EnableTelemetry_DoNotSendInfo {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DropDown_EnableTelemetry_DoNotSendInfo", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_DropDown_EnableTelemetry_WithSendInfo {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_DropDown_EnableTelemetry_WithSendInfo", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_EfficientAutoDefrag_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_EfficientAutoDefrag_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_EfficientAutoDefrag_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_EfficientAutoDefrag_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_EnableBootTimeRun_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_EnableBootTimeRun_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_EnableBootTimeRun_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_EnableBootTimeRun_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_EnableNotifications_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_EnableNotifications_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_EnableNotifications_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_EnableNotifications_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ExtensiveAutoDefrag_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ExtensiveAutoDefrag_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ExtensiveAutoDefrag_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ExtensiveAutoDefrag_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_FileExclusions_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_FileExclusions_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_FileExclusions_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_FileExclusions_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_FileSystem_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_FileSystem_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_FileSystem_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_FileSystem_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_IFAAST_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_IFAAST_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_IFAAST_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_IFAAST_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_IndividualLicense_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_IndividualLicense_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_IndividualLicense_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_IndividualLicense_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_LocalAddressProxyBypass_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_LocalAddressProxyBypass_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_LocalAddressProxyBypass_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_LocalAddressProxyBypass_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ManualDefragmentationOptions_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ManualDefragmentationOptions_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ManualDefragmentationOptions_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ManualDefragmentationOptions_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_NewsInformation_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_NewsInformation_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_NewsInformation_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_NewsInformation_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Permissions_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Permissions_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Permissions_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Permissions_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_PermitAllUsersAccessZalvodor_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_PermitAllUsersAccessZalvodor_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_PermitAllUsersAccessZalvodor_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_PermitAllUsersAccessZalvodor_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Polling_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Polling_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Polling_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Polling_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_PollingAndTrending_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_PollingAndTrending_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_PollingAndTrending_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_PollingAndTrending_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ProxySettings_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ProxySettings_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ProxySettings_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ProxySettings_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_QuickManualDefrag_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_QuickManualDefrag_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_QuickManualDefrag_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_QuickManualDefrag_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_RecommendedManualDefrag_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_RecommendedManualDefrag_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_RecommendedManualDefrag_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_RecommendedManualDefrag_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_RunBootTimeChkDsk_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_RunBootTimeChkDsk_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_RunBootTimeChkDsk_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_RunBootTimeChkDsk_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSIReadErrorCounter_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSIReadErrorCounter_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSIReadErrorCounter_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSIReadErrorCounter_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSITemperature_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSITemperature_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSITemperature_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSITemperature_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSIVerifyErrorCounter_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSIVerifyErrorCounter_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSIVerifyErrorCounter_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSIVerifyErrorCounter_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSIWriteErrorCounter_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSIWriteErrorCounter_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SCSIWriteErrorCounter_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SCSIWriteErrorCounter_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ShowBasicVolumeConfiguration_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ShowBasicVolumeConfiguration_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ShowBasicVolumeConfiguration_Button_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ShowBasicVolumeConfiguration_Button_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_ShowBasicVolumeConfiguration_Button_ToolTip {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_ShowBasicVolumeConfiguration_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SSDVolumes_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SSDVolumes_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_SSDVolumes_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_SSDVolumes_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_System_Tab_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_System_Tab_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_System_Tab_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_System_Tab_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_System_VSSHelp_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_System_VSSHelp_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_System_VSSHelp_Button_ToolTip {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_System_VSSHelp_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Tab_System {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Tab_System", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Tab_Volume {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Tab_Volume", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Tab_Volume_DiskHealth {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Tab_Volume_DiskHealth", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Telemetry_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Telemetry_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Telemetry_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Telemetry_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_UseProxyForLAN_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_UseProxyForLAN_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_UseProxyForLAN_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_UseProxyForLAN_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Volume_Tab_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Volume_Tab_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_Volume_Tab_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_Volume_Tab_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_VolumeLicense_RadioButton_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_VolumeLicense_RadioButton_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_VolumeLicense_RadioButton_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_VolumeLicense_RadioButton_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_VSSOptions_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_VSSOptions_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfiguration_VSSOptions_Expander_Header {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfiguration_VSSOptions_Expander_Header", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfigurationView_HDD_Tooltip_UserDesignationDifferent {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfigurationView_HDD_Tooltip_UserDesignationDifferent", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfigurationView_ProxyServerRequiresAuthentication_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfigurationView_ProxyServerRequiresAuthentication_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfigurationView_ProxyServerRequiresAuthentication_CheckBox_Text {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfigurationView_ProxyServerRequiresAuthentication_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfigurationView_SSD_Tooltip_UserDesignationDifferent {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfigurationView_SSD_Tooltip_UserDesignationDifferent", resourceCulture);
            }
        }
        
        public static string AdvancedVolumeConfigurationView_Tooltip_Not_available_on_HDDs {
            get {
                return ResourceManager.GetString("AdvancedVolumeConfigurationView_Tooltip_Not_available_on_HDDs", resourceCulture);
            }
        }
        
        public static string ApiHelper_UnableToPerformRequestToService {
            get {
                return ResourceManager.GetString("ApiHelper_UnableToPerformRequestToService", resourceCulture);
            }
        }
        
        public static string app_not_authorized {
            get {
                return ResourceManager.GetString("app_not_authorized", resourceCulture);
            }
        }
        
        public static string App_NotAuthorized {
            get {
                return ResourceManager.GetString("App_NotAuthorized", resourceCulture);
            }
        }
        
        public static string AvailableResourcesUsed {
            get {
                return ResourceManager.GetString("AvailableResourcesUsed", resourceCulture);
            }
        }
        
        public static string AvailableResourcesUsed_ChartTitle {
            get {
                return ResourceManager.GetString("AvailableResourcesUsed_ChartTitle", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_DisableAutoDefragOnBattery_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_DisableAutoDefragOnBattery_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_DisableAutoDefragOnBattery_CheckBox_Text {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_DisableAutoDefragOnBattery_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_DisableAutoDefragOnBattery_Info {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_DisableAutoDefragOnBattery_Info", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_DiskHealth_Tab_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_DiskHealth_Tab_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_DiskHealth_Tab_Header {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_DiskHealth_Tab_Header", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableAutoDefragOnNewVolumes_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableAutoDefragOnNewVolumes_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableAutoDefragOnNewVolumes_CheckBox_Info {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableAutoDefragOnNewVolumes_CheckBox_Info", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableAutoDefragOnNewVolumes_CheckBox_Text {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableAutoDefragOnNewVolumes_CheckBox_Text", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableAutomaticUpdates_CheckBox_AccessibilityText {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableAutomaticUpdates_CheckBox_AccessibilityText", resourceCulture);
            }
        }
        
        public static string BasicVolumeConfiguration_EnableAutomaticUpdates_CheckBox_Text {
            get {
                return ResourceManager.GetString("BasicVolumeConfiguration_EnableAutomaticUpdates_CheckBox_Text", resourceCulture);
            }
        }
    }
}
