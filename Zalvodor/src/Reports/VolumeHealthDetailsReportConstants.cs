/*
 * Holds the string keys for the volume health details report: its name, the names of its
 * parameters and the names of its datasets. Being const, the values are copied into each assembly
 * that reads them, so changing one requires recompiling those callers.
 */
namespace Zalvodor.Reports
{
    public class VolumeHealthDetailsReportConstants
    {
        public const string REPORT_NAME = "VolumeHealthDetailsReport";

        //parameters
        public const string REPORT_TITLE = "ReportTitle";

        public const string STATUS_SHORT_DESCRIPTION = "StatusShortDescription";

        public const string STATUS_DESCRIPTION = "StatusDescription";

        public const string FINDINGS_AND_RECOMMENDATIONS_SUMMARY_TEXT = "FindingsAndRecommendationsSummaryText";

        public const string IS_SSD = "IsSSD";

        public const string FILE_LIST_HEADER = "FileListHeader";

        public const string ACCESS_TIME_FRAGMENTED_FILES_TITLE = "AccessTimeFragmentedFilesTitle";

        public const string ACCESS_TIME_ALL_FILES_TITLE = "AccessTimeAllFilesTitle";

        public const string HEALTH_STATUS_REASON = "HealthStatusReason";

        public const string HEALTH_FINDINGS_AND_RECOMMENDATIONS = "HealthFindingsAndRecommendations";

        public const string SHOW_PERFORMANCE_OPTIMIZATION = "ShowPerformanceOptimization";

        //datasets
        public const string DS_VOLUME_STATS = "VolumeStats";

        public const string DS_FILE_LIST = "FileList";

        /// <summary>
        /// Same string as VolumeReportConstants.DS_CHARTS, so both reports name their chart dataset
        /// Charts.
        /// </summary>
        public const string DS_CHARTS = "Charts";
    }
}
