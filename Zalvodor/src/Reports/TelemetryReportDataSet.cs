/*
 * Builds the seven-table DataSet of TelemetryReport: volume details, five ranked lists of
 * processes or file types, and a charts table of two byte-array columns. The five lists share
 * ProcessStatDataTable, which fixes their columns to Name, Measurement and Description, so each
 * subclass differs only by the table name it passes down. Every Add method forwards its arguments
 * to ReportDataTable.AddRow, which adds them by position in column order.
 */
namespace Zalvodor.Reports
{
    using System.Data;

    /// <summary>
    /// The data sets of TelemetryReport.
    /// </summary>
    public class TelemetryReportDataSet : DataSet
    {
        public TelemetryReportDataSet()
            : base("TelemetryReportDataSet")
        {
            // Each table is added under the name its constant gives; Tables.Add throws
            // DuplicateNameException if two of those names were equal.
            Tables.Add(new VolumeDetailsDataTable());
            Tables.Add(new ProcessesWithHighestAverageCPUUtilizationDataTable());
            Tables.Add(new ProcessesWithHighestCumulativeIOUtilizationDataTable());
            Tables.Add(new SplitIODataTable());
            Tables.Add(new FileTypeIOUtilizationDataTable());
            Tables.Add(new FileTypeSplitIODataTable());
            Tables.Add(new ChartsDataTable());
        }

        public class VolumeDetailsDataTable : ReportDataTable
        {
            public VolumeDetailsDataTable()
                : base(TelemetryReportConstants.DS_VOLUME_DETAILS, ("Name", typeof(string)), ("Size", typeof(string)), ("CurrentlyUsed", typeof(string)), ("GrowthTrend", typeof(string)),
                    ("Fragmentation", typeof(string)), ("IOThroughput", typeof(string)), ("UnexpectedIOSpike", typeof(string)))
            {
            }

            /// <summary>
            /// All seven volume values are strings, so whatever formatting the caller applies is
            /// what the report shows.
            /// </summary>
            public DataRow AddVolumeDetailsRow(string name, string size, string currentlyUsed, string growthTrend, string fragmentation, string ioThroughput, string unexpectedIOSpike)
            {
                // Rows.Add has already appended the row to this table when it is returned, so
                // callers must not add it again.
                return AddRow(name, size, currentlyUsed, growthTrend, fragmentation, ioThroughput, unexpectedIOSpike);
            }
        }

        /// <summary>
        /// The columns of the process and file-type tables: a process or file type, its measurement
        /// as shown, and a description.
        /// </summary>
        public abstract class ProcessStatDataTable : ReportDataTable
        {
            /// <summary>
            /// This constructor is protected and takes only a name: a new list of this kind is a
            /// subclass passing its own table name, and changing these columns changes all five
            /// lists at once.
            /// </summary>
            protected ProcessStatDataTable(string tableName)
                : base(tableName, ("Name", typeof(string)), ("Measurement", typeof(string)), ("Description", typeof(string)))
            {
            }
        }

        public class ProcessesWithHighestAverageCPUUtilizationDataTable : ProcessStatDataTable
        {
            public ProcessesWithHighestAverageCPUUtilizationDataTable()
                : base(TelemetryReportConstants.DS_PROCESSES_WITH_HIGHEST_AVERAGE_CPUUTILIZATION)
            {
            }

            /// <summary>
            /// The three parameters are all strings, so swapping measurement and description
            /// compiles and runs but fills the wrong columns.
            /// </summary>
            public DataRow AddProcessesWithHighestAverageCPUUtilizationRow(string name, string measurement, string description)
            {
                return AddRow(name, measurement, description);
            }
        }

        public class ProcessesWithHighestCumulativeIOUtilizationDataTable : ProcessStatDataTable
        {
            public ProcessesWithHighestCumulativeIOUtilizationDataTable()
                : base(TelemetryReportConstants.DS_PROCESSES_WITH_HIGHEST_CUMULATIVE_IOUTILIZATION)
            {
            }

            public DataRow AddProcessesWithHighestCumulativeIOUtilizationRow(string name, string measurement, string description)
            {
                return AddRow(name, measurement, description);
            }
        }

        public class SplitIODataTable : ProcessStatDataTable
        {
            public SplitIODataTable()
                : base(TelemetryReportConstants.DS_SPLIT_IO)
            {
            }

            /// <summary>
            /// The signature matches the other four lists; only the table the row lands in differs.
            /// </summary>
            public DataRow AddSplitIORow(string name, string measurement, string description)
            {
                return AddRow(name, measurement, description);
            }
        }

        public class FileTypeIOUtilizationDataTable : ProcessStatDataTable
        {
            public FileTypeIOUtilizationDataTable()
                : base(TelemetryReportConstants.DS_FILE_TYPE_IOUTILIZATION)
            {
            }

            public DataRow AddFileTypeIOUtilizationRow(string name, string measurement, string description)
            {
                return AddRow(name, measurement, description);
            }
        }

        public class FileTypeSplitIODataTable : ProcessStatDataTable
        {
            public FileTypeSplitIODataTable()
                : base(TelemetryReportConstants.DS_FILE_TYPE_SPLIT_IO)
            {
            }

            public DataRow AddFileTypeSplitIORow(string name, string measurement, string description)
            {
                return AddRow(name, measurement, description);
            }
        }

        public class ChartsDataTable : ReportDataTable
        {
            public ChartsDataTable()
                : base(TelemetryReportConstants.DS_CHARTS, ("Cpu", typeof(byte[])), ("IO", typeof(byte[])))
            {
            }

            /// <summary>
            /// Each call adds one row holding both arrays, with cpu in the first column and io in
            /// the second; further calls add further rows.
            /// </summary>
            public DataRow AddChartsRow(byte[] cpu, byte[] io)
            {
                return AddRow(cpu, io);
            }
        }
    }
}
