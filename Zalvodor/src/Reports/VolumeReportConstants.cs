/*
 * Holds the string keys for the volume report: its name, the names of its parameters and the names
 * of its datasets. Each value is the constant name in PascalCase, and ReportTitle, IsSSD and
 * Charts are the same strings the health details report uses. As const fields, the values are
 * copied into each caller at compile time, so editing one means rebuilding every assembly that
 * reads it.
 */
namespace Zalvodor.Reports
{
    public class VolumeReportConstants
    {
        public const string REPORT_NAME = "VolumeReport";

        //parameters
        public const string REPORT_TITLE = "ReportTitle";

        public const string READ_WRITE_IMPROVEMENT_HEADER = "ReadWriteImprovementHeader";

        public const string FRAGMENTATION_HANDLED_TOTAL_HEADER = "FragmentationHandledTotalHeader";

        public const string FRAGMENTATION_HANDLED_DETAIL_HEADER = "FragmentationHandledDetailHeader";

        public const string FRAGMENTS_HANDLED_CHART_DESCRIPTION = "FragmentsHandledChartDescription";

        public const string DISK_ACCESS_SAVED_HEADER = "DiskAccessSavedHeader";

        public const string DAILY_LOG_FOR_TIME_FRAME_HEADER = "DailyLogForTimeFrameHeader";

        /// <summary>
        /// The three sources of handled fragmentation each have a count key and a matching key
        /// whose name ends in Percent.
        /// </summary>
        public const string PREVENTED_BY_INTELLI_WIRE = "PreventedByIntelliWire";

        public const string PREVENTED_BY_INTELLI_WIRE_PERCENT = "PreventedByIntelliWirePercent";

        public const string ELIMINATED_BY_INSTANT_DEFRAG = "EliminatedByInstantDefrag";

        public const string ELIMINATED_BY_INSTANT_DEFRAG_PERCENT = "EliminatedByInstantDefragPercent";

        public const string ELIMINATED_BY_DEFRAGMENTATION = "EliminatedByDefragmentation";

        public const string ELIMINATED_BY_DEFRAGMENTATION_PERCENT = "EliminatedByDefragmentationPercent";

        /// <summary>
        /// Unlike the three keys above it, TotalFragmentationHandled has no Percent partner.
        /// </summary>
        public const string TOTAL_FRAGMENTATION_HANDLED = "TotalFragmentationHandled";

        public const string AVERAGE_DEFRAGMENTATION_TIME = "AverageDefragmentationTime";

        public const string FRAGMENTATION_HANDLED_CHART_XAXIS_TITLE = "FragmentationHandledChartXAxisTitle";

        public const string FRAGMENTATION_HANDLED_CHART_YAXIS_TITLE = "FragmentationHandledChartYAxisTitle";

        public const string IS_SSD = "IsSSD";

        //datasets
        public const string DS_VOLUME_INFORMATION = "VolumeInformation";

        public const string DS_DAILY_FRAGMENTATION_LOG = "DailyFragmentationLog";

        public const string DS_CHARTS = "Charts";

        public const string SHOW_RECLAIMED_CLUSTERS = "ShowReclaimedClusters";
    }
}
