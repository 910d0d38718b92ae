/*
 * Loads report definitions from the repository, fills their data sources and parameters, renders
 * them to PDF, and searches the raw output for PDF text-show strings. Each byte is mapped to one
 * char so that ASCII text can be matched directly. The health details test first runs an analysis
 * and fetches the most fragmented files through the view model, so the report is built from values
 * the service posted.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using IxtaNex;
using Microsoft.Reporting.WinForms;
using Xunit;
using Zalvodor.Reports;
using Zalvodor.ViewModels;

namespace Zalvodor.Tests
{
    [Collection("Service")]
    public class ReportRenderingTests
    {
        private static LocalReport LoadReport(string name)
        {
            var report = new LocalReport();
            // The path is the repository root, then Zalvodor/src/Reports, then the report name
            // with an .rdlc extension.
            using (var definition = File.OpenRead(Path.Combine(ServiceFixture.RepositoryRoot(), "Zalvodor", "src", "Reports", name + ".rdlc")))
            {
                report.LoadReportDefinition(definition);
            }
            return report;
        }

        /// <summary>
        /// The PDF's text of a rendered line: its first 100 characters, escaped.
        /// </summary>
        private static string PdfLine(params string[] cells)
        {
            string line = string.Join("  |  ", cells);
            // Cells are joined with "  |  ", cut to 100 characters, and escaped as a PDF string
            // literal. Backslashes are doubled before the parentheses are escaped, so the added
            // backslashes are not doubled again. For example, cells "a(b)" and "c" give "(a\(b\)
            // |  c) Tj".
            return "(" + line.Substring(0, Math.Min(100, line.Length)).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj";
        }

        [Fact]
        public void DiskReportRendersItsParametersAndRowsAsPdf()
        {
            var report = LoadReport("DiskReport");
            var volumes = new DiskReportDataSet.DiskVolumesDataTable();
            volumes.AddDiskVolumesRow("C:", "NTFS", "100 GB", "42 GB");
            report.DataSources.Add(new ReportDataSource("DiskVolumes", volumes));
            report.DataSources.Add(new ReportDataSource("AlertHistory", new DiskReportDataSet.AlertHistoryDataTable()));
            report.SetParameters(new[] { new ReportParameter("SerialNumber", "SN-4711") });

            string pdf = new string(report.Render("PDF").Select(b => (char)b).ToArray());

            Assert.StartsWith("%PDF-", pdf);
            // A parameter is expected to be rendered as "Name: value", and a row as its cells
            // joined by the separator.
            Assert.Contains("(SerialNumber: SN-4711) Tj", pdf);
            Assert.Contains("(C:  |  NTFS  |  100 GB  |  42 GB) Tj", pdf);
        }

        [Fact]
        public void VolumeHealthDetailsReportRendersTheVolumesFiguresAndFileList()
        {
            var volume = new VolumeViewModel(ServiceFixture.LoadVolumes()[0], null, ConfigManager.GetInstance().DKConfigData,
                ScheduleManager.GetInstance(), VolumeListManager.GetInstance(), selected => { });
            var list = new VolumeListViewModel { volume };
            using (var finished = new ManualResetEventSlim())
            {
                volume.Finished += finished.Set;
                volume.Start(VolumeViewModel.ProcessingState.Analyze);
                // The analysis is started through the view model, and the test waits up to ten
                // seconds for its Finished event.
                Assert.True(finished.Wait(10000));
            }
            list.Clear();
            VolumeDataManager manager = VolumeDataManager.GetInstance();
            // The volume is registered before the request, and the first entry of the answer is
            // the file checked in the PDF.
            manager.AddRequestMostRecFragFilesVolume(volume.GUID);
            Assert.True(ServiceFixture.WaitFor(h => VolumeDataManager.OnUpdatedMostRecFragFiles += h, h => VolumeDataManager.OnUpdatedMostRecFragFiles -= h, manager.RequestMostRecFragFiles));
            FragmentedFileInfo file = volume.MostFragmentedFiles.First();

            var report = LoadReport(VolumeHealthDetailsReportConstants.REPORT_NAME);
            foreach (ReportDataSource source in VolumeHealthDetailsViewModel.GetReportDataSources(volume))
            {
                report.DataSources.Add(source);
            }
            // The charts source is given as an empty table.
            report.DataSources.Add(new ReportDataSource(VolumeHealthDetailsReportConstants.DS_CHARTS, new VolumeHealthDetailsReportDataSet.ChartsDataTable()));
            report.SetParameters(VolumeHealthDetailsViewModel.GetReportParameters(volume));
            string pdf = new string(report.Render("PDF").Select(b => (char)b).ToArray());

            Assert.Contains(PdfLine(volume.Volume, volume.FileSystem, volume.VolumeSize, volume.UsedSpace, volume.FreeSpace, volume.PercentageFreeSpace,
                volume.FragmentsEliminated, volume.FragmentsPrevented), pdf);
            Assert.Contains(PdfLine(file.FileName, file.FragmentsText, file.FileSize), pdf);
            Assert.Contains(PdfLine("HealthFindingsAndRecommendations: " + volume.HealthFindingsAndRecommendations), pdf);
        }
    }
}
