/*
 * Holds public string constants for a trialware report, so code that needs one of these keys can
 * name it instead of repeating the literal.
 */
namespace Zalvodor.Reports
{



    #region TrialwareReportConstants
    /// <summary>
    /// class containing constants that can be used for TrialwareReport columns
    /// </summary>
    public class TrialwareReportConstants
    {
        /// <summary>
        /// Because these are const, each value is copied into calling assemblies at compile time,
        /// so changing one here only takes effect in callers after they are rebuilt.
        /// </summary>
        public const string REPORT_NAME = "TrialwareReport";
        public const string VOLUME_DETAILS_HEADER_TEXT = "VolumeDetailsHeaderText";
        public const string SHOW_EXPIRED = "ShowExpired";
        public const string TRIALWARE_FRAG_ELIMINATED_CHART_TITLE = "Trialware_FragEliminated_ChartTitle";
        public const string TRIALWARE_FRAGMENTATION_INCREASE_CHART_TITLE = "Trialware_FragmentationIncrease_ChartTitle";
        public const string FRAGMENTATION_INCREASE_TITLE_XAXIS = "FragmentationIncreaseTitleXAxis";
        public const string MOST_DEGRADED_VOLUME = "MostDegradedVolume";
        public const string REPORT_TITLE = "ReportTitle";
        public const string FRAGMENTATION_PREVENTED_HEADER_TEXT = "FragmentationPreventedHeaderText";
        public const string FRAGMENTATION_ELIMINATED_HEADER_TEXT = "FragmentationEliminatedHeaderText";
        public const string READ_WRITE_ACCESS_TIME_HEADER_TEXT = "ReadWriteAccessTimeHeaderText";
        public const string ACCESS_TIME_PERCENT = "AccessTimePercent";
        public const string SHOW_MOST_DEGRADED_VOLUME_SECTION = "ShowMostDegradedVolumeSection";
        /// <summary>
        /// Every value here is a distinct string; giving two constants the same text would make
        /// them indistinguishable to code that compares the strings.
        /// </summary>
        public const string DS_VOLUME_TABLE = "VolumeTable";
        public const string DS_EXPIRED_VOLUME_TABLE = "ExpiredVolumeTable";
        public const string DS_CHARTS = "Charts";
    }
    #endregion
}
