/*
 * Builds the DataSet of TrialwareReport from three tables: per-volume gains, per-volume figures
 * for expired volumes, and a charts table of five byte-array columns. Each nested table declares
 * its name and columns through ReportDataTable, and its Add method forwards its arguments by
 * position to AddRow.
 */
namespace Zalvodor.Reports
{
    using System.Data;

    /// <summary>
    /// The data sets of TrialwareReport.
    /// </summary>
    public class TrialwareReportDataSet : DataSet
    {
        public TrialwareReportDataSet()
            : base("TrialwareReportDataSet")
        {
            Tables.Add(new VolumeTableDataTable());
            Tables.Add(new ExpiredVolumeTableDataTable());
            Tables.Add(new ChartsDataTable());
        }

        public class VolumeTableDataTable : ReportDataTable
        {
            /// <summary>
            /// Every column is a string, including counts and percentages, so values arrive already
            /// formatted.
            /// </summary>
            public VolumeTableDataTable()
                : base(TrialwareReportConstants.DS_VOLUME_TABLE, ("Volume", typeof(string)), ("ReadWriteImprovement", typeof(string)), ("FragmentsPrevented", typeof(string)),
                    ("InstantDefrag", typeof(string)), ("FragmentsEliminated", typeof(string)))
            {
            }

            /// <summary>
            /// This returns the row that AddRow has already appended to the table.
            /// </summary>
            public DataRow AddVolumeTableRow(string volume, string readWriteImprovement, string fragmentsPrevented, string instantDefrag, string fragmentsEliminated)
            {
                return AddRow(volume, readWriteImprovement, fragmentsPrevented, instantDefrag, fragmentsEliminated);
            }
        }

        public class ExpiredVolumeTableDataTable : ReportDataTable
        {
            public ExpiredVolumeTableDataTable()
                : base(TrialwareReportConstants.DS_EXPIRED_VOLUME_TABLE, ("Volume", typeof(string)), ("FilesWithPerformanceLoss", typeof(string)), ("TotalExcessFragments", typeof(string)),
                    ("PercentFileFragmentation", typeof(string)), ("PercentLowPerformingFreeSpace", typeof(string)))
            {
            }

            /// <summary>
            /// The five string parameters follow the column order, and a swapped pair would go
            /// unnoticed because each column accepts any string.
            /// </summary>
            public DataRow AddExpiredVolumeTableRow(string volume, string filesWithPerformanceLoss, string totalExcessFragments, string percentFileFragmentation, string percentLowPerformingFreeSpace)
            {
                return AddRow(volume, filesWithPerformanceLoss, totalExcessFragments, percentFileFragmentation, percentLowPerformingFreeSpace);
            }
        }

        public class ChartsDataTable : ReportDataTable
        {
            public ChartsDataTable()
                : base(TrialwareReportConstants.DS_CHARTS, ("PreventedByIntelliWrite", typeof(byte[])), ("FragmentationEliminated", typeof(byte[])), ("FragmentationIncrease", typeof(byte[])),
                    ("LowPerformingFiles", typeof(byte[])), ("ReadWriteAccessGauge", typeof(byte[])))
            {
            }

            /// <summary>
            /// All five parameters are byte arrays, so their order alone decides which column each
            /// one fills: the first goes to PreventedByIntelliWrite and the last to
            /// ReadWriteAccessGauge.
            /// </summary>
            public DataRow AddChartsRow(byte[] preventedByIntelliWrite, byte[] fragmentationEliminated, byte[] fragmentationIncrease, byte[] lowPerformingFiles, byte[] readWriteAccessGauge)
            {
                return AddRow(preventedByIntelliWrite, fragmentationEliminated, fragmentationIncrease, lowPerformingFiles, readWriteAccessGauge);
            }
        }
    }
}
