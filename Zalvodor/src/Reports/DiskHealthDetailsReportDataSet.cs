/*
 * Builds the DataSet of DiskHealthDetailsReport from three tables: SMART attribute rows, SCSI
 * error counts and the volume list defined by DiskReportDataSet. The nested tables name their
 * columns through ReportDataTable, and each Add method hands its arguments to AddRow in the order
 * the columns were declared.
 */
namespace Zalvodor.Reports
{
    using System.Data;

    /// <summary>
    /// The data sets of DiskHealthDetailsReport; DiskVolumes has the table of DiskReport.
    /// </summary>
    public class DiskHealthDetailsReportDataSet : DataSet
    {
        public DiskHealthDetailsReportDataSet()
            : base("DiskHealthDetailsReportDataSet")
        {
            Tables.Add(new SMARTDetailsDataTable());
            Tables.Add(new SCSIDetailsDataTable());
            // This is a new instance of DiskReport's table, so both reports share one column
            // layout while each DataSet owns its own table, since a DataTable can belong to only
            // one DataSet.
            Tables.Add(new DiskReportDataSet.DiskVolumesDataTable());
        }

        public class SMARTDetailsDataTable : ReportDataTable
        {
            public SMARTDetailsDataTable()
                : base(DiskHealthDetailsReportConstants.DS_SMARTDETAILS, ("ID", typeof(uint)), ("Attribute", typeof(string)), ("Value", typeof(uint)), ("Worst", typeof(uint)), ("Threshold", typeof(uint)), ("TEC", typeof(string)))
            {
            }

            public DataRow AddSMARTDetailsRow(uint id, string attribute, uint value, uint worst, uint threshold, string tec)
            {
                return AddRow(id, attribute, value, worst, threshold, tec);
            }
        }

        public class SCSIDetailsDataTable : ReportDataTable
        {
            public SCSIDetailsDataTable()
                : base(DiskHealthDetailsReportConstants.DS_SCSIDETAILS, ("Attribute", typeof(string)), ("ErrorsCorrected", typeof(ulong)), ("ErrorsUncorrected", typeof(ulong)))
            {
            }

            /// <summary>
            /// The counts are ulong to match the column type, and Rows.Add stores each value under
            /// its column's type.
            /// </summary>
            public DataRow AddSCSIDetailsRow(string attribute, ulong errorsCorrected, ulong errorsUncorrected)
            {
                return AddRow(attribute, errorsCorrected, errorsUncorrected);
            }
        }
    }
}
