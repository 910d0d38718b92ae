/*
 * Builds the DataSet of VolumeHealthDetailsReport: one table of volume statistics, one of files
 * with their fragment counts and sizes, and a charts table of two byte-array columns. The tables
 * get their names and columns from ReportDataTable, and each Add method passes its arguments to
 * AddRow in the order the columns are declared.
 */
namespace Zalvodor.Reports
{
    using System.Data;

    /// <summary>
    /// The data sets of VolumeHealthDetailsReport.
    /// </summary>
    public class VolumeHealthDetailsReportDataSet : DataSet
    {
        public VolumeHealthDetailsReportDataSet()
            : base("VolumeHealthDetailsReportDataSet")
        {
            Tables.Add(new VolumeStatsDataTable());
            Tables.Add(new FileListDataTable());
            Tables.Add(new ChartsDataTable());
        }

        public class VolumeStatsDataTable : ReportDataTable
        {
            /// <summary>
            /// There are eight string columns; size, space and percentage values are stored as the
            /// caller formatted them, so nothing here computes or checks them.
            /// </summary>
            public VolumeStatsDataTable()
                : base(VolumeHealthDetailsReportConstants.DS_VOLUME_STATS, ("Volume", typeof(string)), ("FileSystem", typeof(string)), ("VolumeSize", typeof(string)), ("UsedSpace", typeof(string)),
                    ("FreeSpace", typeof(string)), ("PercentageFreeSpace", typeof(string)), ("FragmentsEliminated", typeof(string)), ("FragmentsPrevented", typeof(string)))
            {
            }

            /// <summary>
            /// The parameter order matches the column order one to one, and reordering either side
            /// without the other shifts values into the wrong columns.
            /// </summary>
            public DataRow AddVolumeStatsRow(string volume, string fileSystem, string volumeSize, string usedSpace, string freeSpace, string percentageFreeSpace, string fragmentsEliminated, string fragmentsPrevented)
            {
                return AddRow(volume, fileSystem, volumeSize, usedSpace, freeSpace, percentageFreeSpace, fragmentsEliminated, fragmentsPrevented);
            }
        }

        public class FileListDataTable : ReportDataTable
        {
            public FileListDataTable()
                : base(VolumeHealthDetailsReportConstants.DS_FILE_LIST, ("FileName", typeof(string)), ("Fragments", typeof(string)), ("FileSize", typeof(string)))
            {
            }

            public DataRow AddFileListRow(string fileName, string fragments, string fileSize)
            {
                return AddRow(fileName, fragments, fileSize);
            }
        }

        public class ChartsDataTable : ReportDataTable
        {
            public ChartsDataTable()
                : base(VolumeHealthDetailsReportConstants.DS_CHARTS, ("AccessTimeFragmentedFiles", typeof(byte[])), ("AccessTimeAllFiles", typeof(byte[])))
            {
            }

            /// <summary>
            /// Rows.Add appends the row to this table and returns it, so each call adds another
            /// row.
            /// </summary>
            public DataRow AddChartsRow(byte[] accessTimeFragmentedFiles, byte[] accessTimeAllFiles)
            {
                return AddRow(accessTimeFragmentedFiles, accessTimeAllFiles);
            }
        }
    }
}
