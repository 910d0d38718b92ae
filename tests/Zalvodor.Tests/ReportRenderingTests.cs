using System.IO;
using System.Linq;
using Microsoft.Reporting.WinForms;
using Xunit;
using Zalvodor.Reports;

namespace Zalvodor.Tests
{
    public class ReportRenderingTests
    {
        [Fact]
        public void DiskReportRendersItsParametersAndRowsAsPdf()
        {
            var report = new LocalReport();
            using (var definition = File.OpenRead(Path.Combine(ServiceFixture.RepositoryRoot(), "002_Zalvodor", "src", "Reports", "DiskReport.rdlc")))
            {
                report.LoadReportDefinition(definition);
            }
            var volumes = new DiskReportDataSet.DiskVolumesDataTable();
            volumes.AddDiskVolumesRow("C:", "NTFS", "100 GB", "42 GB");
            report.DataSources.Add(new ReportDataSource("DiskVolumes", volumes));
            report.DataSources.Add(new ReportDataSource("AlertHistory", new DiskReportDataSet.AlertHistoryDataTable()));
            report.SetParameters(new[] { new ReportParameter("SerialNumber", "SN-4711") });

            string pdf = new string(report.Render("PDF").Select(b => (char)b).ToArray());

            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("(SerialNumber: SN-4711) Tj", pdf);
            Assert.Contains("(C:  |  NTFS  |  100 GB  |  42 GB) Tj", pdf);
        }
    }
}
