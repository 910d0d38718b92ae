/*
 * Holds the string keys for two reports as public const fields, one class per report: a report
 * name, a title key, parameter names and data set names. Neither class has state or methods, so
 * callers simply read the fields by class name. Because the fields are const, their values are
 * copied into calling code at compile time, so changing a value means rebuilding every assembly
 * that uses it.
 */
namespace Zalvodor.Reports
{
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// Each value spells its field name in PascalCase, for example DISK_ACCESS_SAVED_HEADER gives
    /// "DiskAccessSavedHeader". REPORT_NAME is the exception, and DS_ fields drop their prefix.
    /// </summary>
    public class RecentActivityReportConstants
    {
		#region Report Values
		public const string REPORT_NAME = "RecentActivityReport";
		
		/// <summary>
		/// This has the same value as SystemReportConstants.REPORT_TITLE, as do DS_CHARTS and
		/// several shared parameter names, so either class's field yields the identical string.
		/// </summary>
		public const string REPORT_TITLE = "ReportTitle";
		
		#region Report Parameters

		public const string READ_WRITE_ACCESS_TIME_IMPROVEMENT_HEADER = "ReadWriteAccessTimeImprovementHeader";
		public const string TOTAL_FRAGMENTATION_HANDLED_HEADER = "TotalFragmentationHandledHeader";
		public const string DISK_ACCESS_SAVED_HEADER = "DiskAccessSavedHeader";
		public const string AVAILABLE_RESOURCES_USED_HEADER = "AvailableResourcesUsedHeader";
		public const string PREVENTED_BY_INTELLI_WIRE = "PreventedByIntelliWire";
		/// <summary>
		/// Each of the three count names has a _PERCENT partner whose value is the count's value
		/// with "Percent" appended.
		/// </summary>
		public const string PREVENTED_BY_INTELLI_WIRE_PERCENT = "PreventedByIntelliWirePercent";
		public const string ELIMINATED_BY_INSTANT_DEFRAG = "EliminatedByInstantDefrag";
		public const string ELIMINATED_BY_INSTANT_DEFRAG_PERCENT = "EliminatedByInstantDefragPercent";
		public const string ELIMINATED_BY_DEFRAGMENTATION = "EliminatedByDefragmentation";
		public const string ELIMINATED_BY_DEFRAGMENTATION_PERCENT = "EliminatedByDefragmentationPercent";
		public const string TOTAL_FRAGMENTATION_HANDLED = "TotalFragmentationHandled";
		public const string AVERAGE_DEFRAGMENTATION_TIME = "AverageDefragmentationTime";
		public const string DISK_ACCESS_SAVED = "DiskAccessSaved";

		#endregion // Report Parameters

		#region DataSet Constants
		/// <summary>
		/// Data set names are kept apart from parameter names here, while the system report lists
		/// its data set names inside its parameter region.
		/// </summary>
		public const string DS_RECENTLY_DEFRAGGED_FILES = "RecentlyDefraggedFiles";
		public const string DS_CHARTS = "Charts";
		#endregion
		#endregion // Report Values
    }

    /// <summary>
    /// Keys for the system report, which adds chart axis titles and boot time entries not found in
    /// the recent activity class.
    /// </summary>
    public class SystemReportConstants
    {
		#region Report Values
		public const string REPORT_NAME = "SystemReport";
		
		public const string REPORT_TITLE = "ReportTitle";
		
		#region Report Parameters

		public const string READ_WRITE_IMPROVEMENT_HEADER = "ReadWriteImprovementHeader";
		public const string FRAGMENTATION_HANDLED_TOTAL_HEADER = "FragmentationHandledTotalHeader";
		public const string FRAGMENTATION_HANDLED_DETAIL_HEADER = "FragmentationHandledDetailHeader";
		public const string DISK_ACCESS_SAVED_HEADER = "DiskAccessSavedHeader";
		public const string DAILY_LOG_FOR_TIME_FRAME_HEADER = "DailyLogForTimeFrameHeader";
		public const string PREVENTED_BY_INTELLI_WIRE = "PreventedByIntelliWire";
		public const string PREVENTED_BY_INTELLI_WIRE_PERCENT = "PreventedByIntelliWirePercent";
		public const string ELIMINATED_BY_INSTANT_DEFRAG = "EliminatedByInstantDefrag";
		public const string ELIMINATED_BY_INSTANT_DEFRAG_PERCENT = "EliminatedByInstantDefragPercent";
		public const string ELIMINATED_BY_DEFRAGMENTATION = "EliminatedByDefragmentation";
		public const string ELIMINATED_BY_DEFRAGMENTATION_PERCENT = "EliminatedByDefragmentationPercent";
		public const string TOTAL_FRAGMENTATION_HANDLED = "TotalFragmentationHandled";
		public const string AVERAGE_DEFRAGMENTATION_TIME = "AverageDefragmentationTime";
		public const string FRAGMENTATION_HANDLED_CHART_XAXIS_TITLE = "FragmentationHandledChartXAxisTitle";
		public const string FRAGMENTATION_HANDLED_CHART_YAXIS_TITLE = "FragmentationHandledChartYAxisTitle";
		public const string HYPER_BOOT_HEADER = "HyperBootHeader";
		public const string HYPER_BOOT_DESCRIPTION = "HyperBootDescription";
		/// <summary>
		/// Worst and last boot entries each come as a label, value and time stamp triple.
		/// </summary>
		public const string WORST_BOOT_TIME_LABEL = "WorstBootTimeLabel";
		public const string WORST_BOOT_TIME = "WorstBootTime";
		public const string WORST_BOOT_TIME_STAMP = "WorstBootTimeStamp";
		public const string LAST_BOOT_TIME_LABEL = "LastBootTimeLabel";
		public const string LAST_BOOT_TIME = "LastBootTime";
		public const string LAST_BOOT_TIME_STAMP = "LastBootTimeStamp";
		public const string DS_DAILY_FRAGMENTATION_LOG = "DailyFragmentationLog";
		public const string DS_CHARTS = "Charts";
		public const string SHOW_RECLAIMED_CLUSTERS = "ShowReclaimedClusters";
		#endregion // Report Parameters

		#endregion // Report Values
    }
}
