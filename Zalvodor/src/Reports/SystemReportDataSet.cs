// SystemReportViewModel imports this namespace and names the tables without the DataSet, so the
// tables stand beside the DataSet in a namespace of its name.
namespace Zalvodor.Reports.SystemReportDataSet
{
    using System;
    using System.Data;

    /// <summary>
    /// The data sets of SystemReport.
    /// </summary>
    public class SystemReportDataSet : DataSet
    {
        public SystemReportDataSet()
            : base("SystemReportDataSet")
        {
            Tables.Add(new DailyFragmentationLogDataTable());
            Tables.Add(new ChartsDataTable());
        }
    }

    /// <summary>
    /// One row a day and volume of fragmentation handled; VolumeReport has the same table.
    /// </summary>
    public class DailyFragmentationLogDataTable : ReportDataTable
    {
        public DailyFragmentationLogDataTable()
            : base(SystemReportConstants.DS_DAILY_FRAGMENTATION_LOG, ("Date", typeof(DateTime)), ("Volume", typeof(string)), ("Method", typeof(string)),
                ("Prevented", typeof(long)), ("EliminatedByDefrag", typeof(long)), ("Total", typeof(long)), ("ClustersReclaimed", typeof(long)))
        {
        }

        public DataRow AddDailyFragmentationLogRow(DateTime date, string volume, string method, long prevented, long eliminatedByDefrag, long total, long clustersReclaimed)
        {
            return AddRow(date, volume, method, prevented, eliminatedByDefrag, total, clustersReclaimed);
        }
    }

    public class ChartsDataTable : ReportDataTable
    {
        public ChartsDataTable()
            : base(SystemReportConstants.DS_CHARTS, ("FragmentsHandled", typeof(byte[])), ("AccessImprovement", typeof(byte[])))
        {
        }

        public DataRow AddChartsRow(byte[] fragmentsHandled, byte[] accessImprovement)
        {
            return AddRow(fragmentsHandled, accessImprovement);
        }
    }
}
