/*
 * Builds the DataSet of VolumeReport: a volume-information table of seven string columns, the
 * daily fragmentation log shared with SystemReport, and a charts table of two byte-array columns.
 * Names and columns come through ReportDataTable, and each Add method forwards its arguments to
 * AddRow by position.
 */
namespace Zalvodor.Reports
{
    using System.Data;

    /// <summary>
    /// The data sets of VolumeReport.
    /// </summary>
    public class VolumeReportDataSet : DataSet
    {
        public VolumeReportDataSet()
            : base("VolumeReportDataSet")
        {
            Tables.Add(new VolumeInformationDataTable());
            // This resolves to the nested empty subclass, whose implicit constructor gives it
            // SystemReport's table name, its seven columns and AddDailyFragmentationLogRow, so
            // changing that table changes both reports.
            Tables.Add(new DailyFragmentationLogDataTable());
            Tables.Add(new ChartsDataTable());
        }

        public class VolumeInformationDataTable : ReportDataTable
        {
            public VolumeInformationDataTable()
                : base(VolumeReportConstants.DS_VOLUME_INFORMATION, ("Volume", typeof(string)), ("FileSystem", typeof(string)), ("DiskType", typeof(string)), ("IntelliWrite", typeof(string)),
                    ("AutoDefrag", typeof(string)), ("IFAAST", typeof(string)), ("SpaceReclaimed", typeof(string)))
            {
            }

            /// <summary>
            /// The seven strings follow the column order, so the ifaast argument fills the IFAAST
            /// column.
            /// </summary>
            public DataRow AddVolumeInformationRow(string volume, string fileSystem, string diskType, string intelliWrite, string autoDefrag, string ifaast, string spaceReclaimed)
            {
                return AddRow(volume, fileSystem, diskType, intelliWrite, autoDefrag, ifaast, spaceReclaimed);
            }
        }

        /// <summary>
        /// The same table as SystemReport's daily log.
        /// </summary>
        public class DailyFragmentationLogDataTable : SystemReportDataSet.DailyFragmentationLogDataTable
        {
        }

        public class ChartsDataTable : ReportDataTable
        {
            public ChartsDataTable()
                : base(VolumeReportConstants.DS_CHARTS, ("FragmentationHandled", typeof(byte[])), ("DiskAccessSaved", typeof(byte[])))
            {
            }

            public DataRow AddChartsRow(byte[] fragmentationHandled, byte[] diskAccessSaved)
            {
                return AddRow(fragmentationHandled, diskAccessSaved);
            }
        }
    }
}
