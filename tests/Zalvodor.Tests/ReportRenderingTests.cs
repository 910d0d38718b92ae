using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Zalvodor.Tests
{
    public class ReportRenderingTests
    {
        [Fact]
        public void DiskReportRendersItsParametersAndRowsAsPdf()
        {
            var report = new LocalReport();
            using (var definition = File.OpenRead(Path.Combine(SourceRoot(), "002_Zalvodor", "src", "Reports", "DiskReport.rdlc")))
            {
                report.LoadReportDefinition(definition);
            }
            report.DataSources.Add(new ReportDataSource("DiskVolumes", Table("Volume", "FileSystem", "VolumeSize", "FreeSpace")));
            report.DataSources.Add(new ReportDataSource("AlertHistory", Table("Date", "Time", "Level", "Description")));
            ((DataTable)report.DataSources[0].Value).Rows.Add("C:", "NTFS", "100 GB", "42 GB");
            report.SetParameters(new[] { new ReportParameter("SerialNumber", "SN-4711") });

            string pdf = new string(report.Render("PDF").Select(b => (char)b).ToArray());

            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("(SerialNumber: SN-4711) Tj", pdf);
            Assert.Contains("(C:  |  NTFS  |  100 GB  |  42 GB) Tj", pdf);
        }

        private static DataTable Table(params string[] columns)
        {
            var table = new DataTable();
            foreach (var column in columns)
            {
                table.Columns.Add(column);
            }
            return table;
        }

        private static string SourceRoot()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "Zalvodor.sln")))
            {
                folder = folder.Parent;
            }
            return folder.FullName;
        }
    }
}
