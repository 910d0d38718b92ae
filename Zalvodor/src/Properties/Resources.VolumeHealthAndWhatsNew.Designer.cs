namespace Zalvodor.Properties {
    // Keys Trialware_TraditionalDefrag_Info to WhatsNew_...: the last trialware strings, volume health, volume map colours and What's New.
    public partial class Resources {
        
        public static string Trialware_TraditionalDefrag_Info {
            get {
                return ResourceManager.GetString("Trialware_TraditionalDefrag_Info", resourceCulture);
            }
        }
        
        public static string Trialware_VolumeDetails_Expander_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_VolumeDetails_Expander_AccessibilityText", resourceCulture);
            }
        }
        
        public static string Trialware_VolumeDetails_Header {
            get {
                return ResourceManager.GetString("Trialware_VolumeDetails_Header", resourceCulture);
            }
        }
        
        public static string Trialware_VolumeDetails_Header_AccessibilityText {
            get {
                return ResourceManager.GetString("Trialware_VolumeDetails_Header_AccessibilityText", resourceCulture);
            }
        }
        
        public static string TrialwareExpired {
            get {
                return ResourceManager.GetString("TrialwareExpired", resourceCulture);
            }
        }
        
        public static string TrialwareExpiredVolumeDetail_TextMessage {
            get {
                return ResourceManager.GetString("TrialwareExpiredVolumeDetail_TextMessage", resourceCulture);
            }
        }
        
        public static string URL_BuyNowUrl {
            get {
                return ResourceManager.GetString("URL_BuyNowUrl", resourceCulture);
            }
        }
        
        public static string Volume_TextReaderMessage {
            get {
                return ResourceManager.GetString("Volume_TextReaderMessage", resourceCulture);
            }
        }
        
        public static string VolumeDetailPerformanceHistory_TextMessage {
            get {
                return ResourceManager.GetString("VolumeDetailPerformanceHistory_TextMessage", resourceCulture);
            }
        }
        
        public static string VolumeHealth_ManualAutoDefrag_Note {
            get {
                return ResourceManager.GetString("VolumeHealth_ManualAutoDefrag_Note", resourceCulture);
            }
        }
        
        public static string VolumeHealth_VolumeMap_Description_HDD {
            get {
                return ResourceManager.GetString("VolumeHealth_VolumeMap_Description_HDD", resourceCulture);
            }
        }
        
        public static string VolumeHealth_VolumeMap_Description_SSD {
            get {
                return ResourceManager.GetString("VolumeHealth_VolumeMap_Description_SSD", resourceCulture);
            }
        }
        
        public static string VolumeHealth_VolumeMap_Performance_Description {
            get {
                return ResourceManager.GetString("VolumeHealth_VolumeMap_Performance_Description", resourceCulture);
            }
        }
        
        public static string VolumeHealth_VolumeMap_Structure_Description {
            get {
                return ResourceManager.GetString("VolumeHealth_VolumeMap_Structure_Description", resourceCulture);
            }
        }
        
        public static string VolumeHealth_VolumeMapView_Label {
            get {
                return ResourceManager.GetString("VolumeHealth_VolumeMapView_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_AverageFileSize_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_AverageFileSize_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_AverageFragmentsPerFile_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_AverageFragmentsPerFile_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_AverageFreeSpaceExtentSize_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_AverageFreeSpaceExtentSize_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_ClusterSize_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_ClusterSize_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_Description {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_Description", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_DirectoryFragmentation_Title {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_DirectoryFragmentation_Title", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_ExcessDirectoryFragments_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_ExcessDirectoryFragments_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FileFragments_Title {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FileFragments_Title", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FilesWithPerformanceLoss_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FilesWithPerformanceLoss_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FindingsAndRecommendations_AnalysisHDD {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FindingsAndRecommendations_AnalysisHDD", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FindingsAndRecommendations_AnalysisSSD {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FindingsAndRecommendations_AnalysisSSD", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FindingsAndRecommendations_DefragHDD {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FindingsAndRecommendations_DefragHDD", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FindingsAndRecommendations_Info {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FindingsAndRecommendations_Info", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FindingsAndRecommendations_OptimizationSSD {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FindingsAndRecommendations_OptimizationSSD", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FragmentedDirectories_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FragmentedDirectories_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_Free_Space_Information {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_Free_Space_Information", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_Free_Spaces {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_Free_Spaces", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FreeSpace_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FreeSpace_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_FreeSpaceFragmentation_Title {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_FreeSpaceFragmentation_Title", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_LargestFreeSpaceExtent_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_LargestFreeSpaceExtent_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_LowPerformingFilesPercentage_Title {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_LowPerformingFilesPercentage_Title", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_MasterFileTableFragmentation_Title {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_MasterFileTableFragmentation_Title", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_MinimizeGrowthOfVSS_Info {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_MinimizeGrowthOfVSS_Info", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_NoDataAvailable {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_NoDataAvailable", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_NoDataAvailableYet {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_NoDataAvailableYet", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PageTitle {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PageTitle", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PagingFileFragmentation_Title {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PagingFileFragmentation_Title", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PagingSwapFileSize_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PagingSwapFileSize_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PercentageFreeSpace_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PercentageFreeSpace_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PercentEntireVolume_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PercentEntireVolume_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PercentInUseMFT_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PercentInUseMFT_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PercentLowPerformingFreeSpace_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PercentLowPerformingFreeSpace_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_PercentUsedSpace_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_PercentUsedSpace_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_RecordsInUseMFT_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_RecordsInUseMFT_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_ShowVolumeHealthSummary_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_ShowVolumeHealthSummary_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_ShowVolumeHealthSummary_Button_Text {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_ShowVolumeHealthSummary_Button_Text", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_ShowVolumeHealthSummary_Button_ToolTip {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_ShowVolumeHealthSummary_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_SSD_AutoOptimizeRecommended_Info {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_SSD_AutoOptimizeRecommended_Info", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_SSD_PageTitle {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_SSD_PageTitle", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalDirectories_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalDirectories_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalExcessFragments_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalExcessFragments_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalFiles_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalFiles_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalFragmentedFiles_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalFragmentedFiles_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalFragments_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalFragments_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalFragmentsMFT_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalFragmentsMFT_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalFreeSpaceExtents_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalFreeSpaceExtents_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TotalSizeMFT_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TotalSizeMFT_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TVE_ContiguousFileExaminations_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TVE_ContiguousFileExaminations_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TVE_FragmentsEliminated_FileRecordExaminations {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TVE_FragmentsEliminated_FileRecordExaminations", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TVE_FragmentsEliminated_FilesThatCouldNotBeProcessed {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TVE_FragmentsEliminated_FilesThatCouldNotBeProcessed", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TVE_FragmentsEliminated_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TVE_FragmentsEliminated_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TVE_FragmentsEliminatedl_FragmentedFileExaminations {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TVE_FragmentsEliminatedl_FragmentedFileExaminations", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_TVE_StatisticsControl_Description {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_TVE_StatisticsControl_Description", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_UsedSpace_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_UsedSpace_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_AccessTime_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_AccessTime_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_AccessTime_Header {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_AccessTime_Header", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_FindingsAndRecommendations_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_FindingsAndRecommendations_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_FindingsAndRecommendations_Header {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_FindingsAndRecommendations_Header", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_Header {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_Header", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_Health_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_Health_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_Health_Header {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_Health_Header", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_MostFragmentedFiles_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_MostFragmentedFiles_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_MostFragmentedFiles_Header {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_MostFragmentedFiles_Header", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_Statistics_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_Statistics_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeDetails_Statistics_Header {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeDetails_Statistics_Header", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeFiles_Title {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeFiles_Title", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_Header {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_Header", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_ViewType_FilePerformance_ComboBoxItem {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_ViewType_FilePerformance_ComboBoxItem", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_ViewType_FilePerformance_ComboBoxItem_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_ViewType_FilePerformance_ComboBoxItem_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_ViewType_FileStructure_ComboBoxItem {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_ViewType_FileStructure_ComboBoxItem", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_ViewType_FileStructure_ComboBoxItem_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_ViewType_FileStructure_ComboBoxItem_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_ViewTypeSSD_FileAndFreeSpacePerformance {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_ViewTypeSSD_FileAndFreeSpacePerformance", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeMap_ViewTypeSSD_FileAndFreeSpacePerformance_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeMap_ViewTypeSSD_FileAndFreeSpacePerformance_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthDetails_VolumeSize_Label {
            get {
                return ResourceManager.GetString("VolumeHealthDetails_VolumeSize_Label", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummary_AutoDefragRecommended_Note {
            get {
                return ResourceManager.GetString("VolumeHealthSummary_AutoDefragRecommended_Note", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummary_PageTitle {
            get {
                return ResourceManager.GetString("VolumeHealthSummary_PageTitle", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummary_ShowVolumeHealthDetails_Button_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumeHealthSummary_ShowVolumeHealthDetails_Button_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummary_ShowVolumeHealthDetails_Button_Text {
            get {
                return ResourceManager.GetString("VolumeHealthSummary_ShowVolumeHealthDetails_Button_Text", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummary_ShowVolumeHealthDetails_Button_ToolTip {
            get {
                return ResourceManager.GetString("VolumeHealthSummary_ShowVolumeHealthDetails_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummary_StatusDescriptionAndRecommendations {
            get {
                return ResourceManager.GetString("VolumeHealthSummary_StatusDescriptionAndRecommendations", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummaryView_Analysis_in_progress {
            get {
                return ResourceManager.GetString("VolumeHealthSummaryView_Analysis_in_progress", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummaryView_Defragmentation_in_progress {
            get {
                return ResourceManager.GetString("VolumeHealthSummaryView_Defragmentation_in_progress", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummaryView_Optimization_in_progress {
            get {
                return ResourceManager.GetString("VolumeHealthSummaryView_Optimization_in_progress", resourceCulture);
            }
        }
        
        public static string VolumeHealthSummaryView_SpaceReclamation_in_progress {
            get {
                return ResourceManager.GetString("VolumeHealthSummaryView_SpaceReclamation_in_progress", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_DefragmentedFiles {
            get {
                return ResourceManager.GetString("VolumeMapColor_DefragmentedFiles", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_DefragmentedFolders {
            get {
                return ResourceManager.GetString("VolumeMapColor_DefragmentedFolders", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_FragmentedFilesAndFolders {
            get {
                return ResourceManager.GetString("VolumeMapColor_FragmentedFilesAndFolders", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_HighPerformingFilesAndFolders {
            get {
                return ResourceManager.GetString("VolumeMapColor_HighPerformingFilesAndFolders", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_LowPerformingFilesAndFolders {
            get {
                return ResourceManager.GetString("VolumeMapColor_LowPerformingFilesAndFolders", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_LowPerformingSystemFiles {
            get {
                return ResourceManager.GetString("VolumeMapColor_LowPerformingSystemFiles", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_PagingFile {
            get {
                return ResourceManager.GetString("VolumeMapColor_PagingFile", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_ReservedSystemSpace {
            get {
                return ResourceManager.GetString("VolumeMapColor_ReservedSystemSpace", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_SystemFiles {
            get {
                return ResourceManager.GetString("VolumeMapColor_SystemFiles", resourceCulture);
            }
        }
        
        public static string VolumeMapColor_UnusedSpace {
            get {
                return ResourceManager.GetString("VolumeMapColor_UnusedSpace", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_DiskAccessSaved_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_DiskAccessSaved_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_FragmentationSummary_Description {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_FragmentationSummary_Description", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_PageTitle {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_PageTitle", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_PerformanceImprovement_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_PerformanceImprovement_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_PerformanceImprovement_Description {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_PerformanceImprovement_Description", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_SelectVolume {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_SelectVolume", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_TotalFragmentationHandledChart_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_TotalFragmentationHandledChart_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumePerformanceReport_TotalFragmentationHandledStats_AccessibilityText {
            get {
                return ResourceManager.GetString("VolumePerformanceReport_TotalFragmentationHandledStats_AccessibilityText", resourceCulture);
            }
        }
        
        public static string VolumeReportViewModel_SSD_FragmentationHandled {
            get {
                return ResourceManager.GetString("VolumeReportViewModel_SSD_FragmentationHandled", resourceCulture);
            }
        }
        
        public static string VolumeReportViewModel_SSD_FragmentsHandledChartDescription {
            get {
                return ResourceManager.GetString("VolumeReportViewModel_SSD_FragmentsHandledChartDescription", resourceCulture);
            }
        }
        
        public static string VolumeReportViewModel_SSD_TotalFragmentationHandledChartTitle {
            get {
                return ResourceManager.GetString("VolumeReportViewModel_SSD_TotalFragmentationHandledChartTitle", resourceCulture);
            }
        }
        
        public static string VolumeViewModel_VolumeStatusAndRecommendations_All_settings_match {
            get {
                return ResourceManager.GetString("VolumeViewModel_VolumeStatusAndRecommendations_All_settings_match", resourceCulture);
            }
        }
        
        public static string VolumeViewModel_VolumeStatusAndRecommendations_Automatic_Defragmentation_is_not_enabled {
            get {
                return ResourceManager.GetString("VolumeViewModel_VolumeStatusAndRecommendations_Automatic_Defragmentation_is_not_enabled", resourceCulture);
            }
        }
        
        public static string VolumeViewModel_VolumeStatusAndRecommendations_Automatic_Defragmentation_is_recommended {
            get {
                return ResourceManager.GetString("VolumeViewModel_VolumeStatusAndRecommendations_Automatic_Defragmentation_is_recommended", resourceCulture);
            }
        }
        
        public static string VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_enabled {
            get {
                return ResourceManager.GetString("VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_enabled", resourceCulture);
            }
        }
        
        public static string VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_not_enabled {
            get {
                return ResourceManager.GetString("VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_not_enabled", resourceCulture);
            }
        }
        
        public static string VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_not_recommended {
            get {
                return ResourceManager.GetString("VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_not_recommended", resourceCulture);
            }
        }
        
        public static string VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_recommended {
            get {
                return ResourceManager.GetString("VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_recommended", resourceCulture);
            }
        }
        
        public static string WhatsNew_Alerting_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Alerting_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Alerting_Header {
            get {
                return ResourceManager.GetString("WhatsNew_Alerting_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_Continue_Button_Text {
            get {
                return ResourceManager.GetString("WhatsNew_Continue_Button_Text", resourceCulture);
            }
        }
        
        public static string WhatsNew_DiskHealth_Description {
            get {
                return ResourceManager.GetString("WhatsNew_DiskHealth_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_DiskHealth_Header {
            get {
                return ResourceManager.GetString("WhatsNew_DiskHealth_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_HyperBoot_Description {
            get {
                return ResourceManager.GetString("WhatsNew_HyperBoot_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_HyperBoot_Header {
            get {
                return ResourceManager.GetString("WhatsNew_HyperBoot_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_PageHeader {
            get {
                return ResourceManager.GetString("WhatsNew_PageHeader", resourceCulture);
            }
        }
        
        public static string WhatsNew_Reporting_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Reporting_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Reporting_Header {
            get {
                return ResourceManager.GetString("WhatsNew_Reporting_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_Telemetry_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Telemetry_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Telemetry_Header {
            get {
                return ResourceManager.GetString("WhatsNew_Telemetry_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_UI_Description {
            get {
                return ResourceManager.GetString("WhatsNew_UI_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_UI_Header {
            get {
                return ResourceManager.GetString("WhatsNew_UI_Header", resourceCulture);
            }
        }
    }
}
