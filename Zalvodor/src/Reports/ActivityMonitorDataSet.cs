/*
 * Builds the two-table DataSet that RecentActivityReport is filled from: a list of defragmented
 * files whose four values are all strings, and a charts table of two byte-array columns. Each
 * nested table gets its name and columns from ReportDataTable, and each Add method passes its
 * arguments to AddRow in column order.
 */
namespace Zalvodor.Reports
{
    using System.Data;

    /// <summary>
    /// The data sets of RecentActivityReport.
    /// </summary>
    public class ActivityMonitorDataSet : DataSet
    {
        public ActivityMonitorDataSet()
            : base("ActivityMonitorDataSet")
        {
            Tables.Add(new RecentlyDefraggedFilesDataTable());
            Tables.Add(new ChartsDataTable());
        }

        public class RecentlyDefraggedFilesDataTable : ReportDataTable
        {
            public RecentlyDefraggedFilesDataTable()
                : base(RecentActivityReportConstants.DS_RECENTLY_DEFRAGGED_FILES, ("FileName", typeof(string)), ("Volume", typeof(string)), ("Fragments", typeof(string)), ("FileSize", typeof(string)))
            {
            }

            /// <summary>
            /// The four parameters are all strings and go in by position, so swapping fragments and
            /// fileSize would still be accepted but would fill the wrong columns.
            /// </summary>
            public DataRow AddRecentlyDefraggedFilesRow(string fileName, string volume, string fragments, string fileSize)
            {
                return AddRow(fileName, volume, fragments, fileSize);
            }
        }

        public class ChartsDataTable : ReportDataTable
        {
            public ChartsDataTable()
                : base(RecentActivityReportConstants.DS_CHARTS, ("ResourcesUsed", typeof(byte[])), ("FragmentationPrevented", typeof(byte[])))
            {
            }

            public DataRow AddChartsRow(byte[] resourcesUsed, byte[] fragmentationPrevented)
            {
                return AddRow(resourcesUsed, fragmentationPrevented);
            }
        }
    }
}
