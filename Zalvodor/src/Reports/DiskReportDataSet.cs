/*
 * Builds the DataSet of DiskReport from a volume table and an alert-history table, each with four
 * string columns named through ReportDataTable. DiskHealthDetailsReportDataSet also creates
 * DiskVolumesDataTable, so changing its columns changes both reports.
 */
namespace Zalvodor.Reports
{
    using System.Data;

    /// <summary>
    /// The data sets of DiskReport.
    /// </summary>
    public class DiskReportDataSet : DataSet
    {
        public DiskReportDataSet()
            : base("DiskReportDataSet")
        {
            Tables.Add(new DiskVolumesDataTable());
            Tables.Add(new AlertHistoryDataTable());
        }

        public class DiskVolumesDataTable : ReportDataTable
        {
            public DiskVolumesDataTable()
                : base(DiskReportConstants.DS_DISK_VOLUMES, ("Volume", typeof(string)), ("FileSystem", typeof(string)), ("VolumeSize", typeof(string)), ("FreeSpace", typeof(string)))
            {
            }

            /// <summary>
            /// For example, AddDiskVolumesRow("C:", "NTFS", "100 GB", "20 GB") appends one row
            /// whose Volume is "C:" and FreeSpace is "20 GB"; values are matched to columns by
            /// position only.
            /// </summary>
            public DataRow AddDiskVolumesRow(string volume, string fileSystem, string volumeSize, string freeSpace)
            {
                return AddRow(volume, fileSystem, volumeSize, freeSpace);
            }
        }

        public class AlertHistoryDataTable : ReportDataTable
        {
            public AlertHistoryDataTable()
                : base(DiskReportConstants.DS_ALERT_HISTORY, ("Date", typeof(string)), ("Time", typeof(string)), ("Level", typeof(string)), ("Description", typeof(string)))
            {
            }

            /// <summary>
            /// Date and time are strings, so the table holds them exactly as the caller formatted
            /// them.
            /// </summary>
            public DataRow AddAlertHistoryRow(string date, string time, string level, string description)
            {
                return AddRow(date, time, level, description);
            }
        }
    }
}
