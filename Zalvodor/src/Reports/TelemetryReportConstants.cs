/*
 * Gathers the string names of the telemetry report's objects into compile-time constants, so each
 * name is written once and shared by every caller.
 */
namespace Zalvodor.Reports
{
    /// <summary>
    /// Contains contants for Telemetry. The report rdlc contain objects with these names
    /// </summary>
    public class TelemetryReportConstants
    {
        /// <summary>
        /// Each value must match its object's name in the report exactly, since the strings are
        /// used as they stand; because these are const, other assemblies that use them must be
        /// rebuilt after a value changes.
        /// </summary>
        public const string REPORT_NAME = "TelemetryReport";
        public const string REPORT_TITLE = "ReportTitle";
        public const string CPUFINDINGS = "CPUFindings";
        public const string SELECTED_VOLUME_STATUS_TITLE = "SelectedVolumeStatusTitle";
        public const string SELECTED_VOLUME_FINDINGS = "SelectedVolumeFindings";
        public const string IS_IO_DATA_AVAILABLE = "IsIoDataAvailable";
        public const string IS_VOLUME_DATA_AVAILABLE = "IsVolumeDataAvailable";

        /// <summary>
        /// The DS_ prefix sets these names apart as a second group from the names above.
        /// </summary>
        public const string DS_VOLUME_DETAILS = "VolumeDetails";
        public const string DS_PROCESSES_WITH_HIGHEST_AVERAGE_CPUUTILIZATION = "ProcessesWithHighestAverageCPUUtilization";
        public const string DS_PROCESSES_WITH_HIGHEST_CUMULATIVE_IOUTILIZATION = "ProcessesWithHighestCumulativeIOUtilization";
        public const string DS_SPLIT_IO = "SplitIO";
        public const string DS_FILE_TYPE_IOUTILIZATION = "FileTypeIOUtilization";
        public const string DS_FILE_TYPE_SPLIT_IO = "FileTypeSplitIO";
        public const string DS_CHARTS = "Charts";
    }
}
