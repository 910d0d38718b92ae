/*
 * Backs the volume health details screen and its printable report for the volume marked selected
 * in the shared volume list. Volume changes reported by the settings manager are raised again as
 * VolumeChange on the UI thread, and TabIndex turns the selection into a tab position. Each report
 * property reads SelectedVolume. The static GetReportParameters and GetReportDataSources supply
 * the text parameters and the stats and file tables for any volume, and ReportDataSources adds a
 * charts table of two bitmaps drawn on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using Microsoft.Reporting.WinForms;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Reports;
using Zalvodor.UserControls;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One tab per volume with the details of its health; the selected volume's tab is shown.
    /// </summary>
    [Export(typeof(IVolumeHealthDetails))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VolumeHealthDetailsViewModel : VolumeHealthScreen, IVolumeHealthDetails
    {
        /// <summary>
        /// Raised when volumes come or go.
        /// </summary>
        public event Action VolumeChange;

        public VolumeHealthDetailsViewModel()
        {
            // OnUIThread makes VolumeChange subscribers run on the UI thread, whatever thread the
            // settings manager raised its event on.
            _settingsManager.VolumeChange += () => VolumeChange.OnUIThread();
        }

        /// <summary>
        /// The tab of the selected volume.
        /// </summary>
        public int TabIndex
        {
            // IndexOf gives -1 when no volume is selected (for example, an empty list), and
            // Math.Max turns that into 0, so the first tab is shown rather than an invalid index.
            get { return Math.Max(0, VolumeHealthDetails.IndexOf(SelectedVolume)); }
        }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicVolumeHealthDetails; }
        }

        public void ShowVolumeHealthSummary()
        {
            Shell.ShowVolumeHealthSummary();
        }

        #region report
        public override string ReportName
        {
            get { return VolumeHealthDetailsReportConstants.REPORT_NAME; }
        }

        public override string ReportSaveName
        {
            // Like the other report members, this expects a selected volume, since SelectedVolume
            // is null when none is marked.
            get { return String.Format(Resources.Reports_VolumeHealthDetails_FileName, SelectedVolume.DriveLetter); }
        }

        public override List<ReportParameter> ReportParameters
        {
            get { return GetReportParameters(SelectedVolume); }
        }

        /// <summary>
        /// Renders the two access time charts to bitmaps on every read.
        /// </summary>
        public override List<ReportDataSource> ReportDataSources
        {
            get
            {
                // The charts table is appended to the list from GetReportDataSources, so it
                // follows the stats and file tables.
                List<ReportDataSource> sources = GetReportDataSources(SelectedVolume);
                var charts = new VolumeHealthDetailsReportDataSet.ChartsDataTable();
                // Two new chart controls are created and rendered on every read, so the bitmaps
                // show the volume's read-time figures as they are at that moment; one uses the
                // fragmented-files series and one the all-files series.
                charts.AddChartsRow(
                    PrintHelper.GenerateBitmapForReport(new AccessTimeImprovedHorizontalBarChartControl(), SelectedVolume.GetAccessTimeFragmentedFilesChartData(), this),
                    PrintHelper.GenerateBitmapForReport(new AccessTimeImprovedHorizontalBarChartControl(), SelectedVolume.GetAccessTimeAllFilesChartData(), this));
                sources.AddDataSource(VolumeHealthDetailsReportConstants.DS_CHARTS, charts);
                return sources;
            }
        }

        /// <summary>
        /// The report's parameters for the volume shown.
        /// </summary>
        public static List<ReportParameter> GetReportParameters(VolumeViewModel volume)
        {
            var parameters = new List<ReportParameter>();
            // The title takes the SSD or the plain page title, then " - " and the volume name,
            // e.g. a volume "C:\ (System)" gives "<title> - C:\ (System)".
            parameters.AddParameter(VolumeHealthDetailsReportConstants.REPORT_TITLE,
                (volume.IsSSD ? Resources.VolumeHealthDetails_SSD_PageTitle : Resources.VolumeHealthDetails_PageTitle) + " - " + volume.Volume);
            parameters.AddParameter(VolumeHealthDetailsReportConstants.STATUS_SHORT_DESCRIPTION, volume.HealthDetailStatusText);
            parameters.AddParameter(VolumeHealthDetailsReportConstants.STATUS_DESCRIPTION, Resources.VolumeHealthDetails_Description);
            parameters.AddParameter(VolumeHealthDetailsReportConstants.FINDINGS_AND_RECOMMENDATIONS_SUMMARY_TEXT, Resources.VolumeHealthDetails_FindingsAndRecommendations_Info);
            // The report parameters are strings, so booleans are passed as "True" or "False" using
            // the invariant culture, which makes them the same in every UI language.
            parameters.AddParameter(VolumeHealthDetailsReportConstants.IS_SSD, volume.IsSSD.ToString(CultureInfo.InvariantCulture));
            parameters.AddParameter(VolumeHealthDetailsReportConstants.FILE_LIST_HEADER, Resources.VolumeHealthDetails_VolumeDetails_MostFragmentedFiles_Header);
            parameters.AddParameter(VolumeHealthDetailsReportConstants.ACCESS_TIME_FRAGMENTED_FILES_TITLE, volume.AccessTimeFragmentedFilesTitle);
            parameters.AddParameter(VolumeHealthDetailsReportConstants.ACCESS_TIME_ALL_FILES_TITLE, volume.AccessTimeAllFilesTitle);
            parameters.AddParameter(VolumeHealthDetailsReportConstants.HEALTH_STATUS_REASON, volume.VolumeStatusAndRecommendations);
            parameters.AddParameter(VolumeHealthDetailsReportConstants.HEALTH_FINDINGS_AND_RECOMMENDATIONS, volume.HealthFindingsAndRecommendations);
            // This follows CanShowDetailedStats, so the performance section is shown only once the
            // volume's last job has finished.
            parameters.AddParameter(VolumeHealthDetailsReportConstants.SHOW_PERFORMANCE_OPTIMIZATION, volume.CanShowDetailedStats.ToString(CultureInfo.InvariantCulture));
            return parameters;
        }

        /// <summary>
        /// The volume's figures and its most fragmented files; the charts are added apart, since
        /// they are drawn by WPF.
        /// </summary>
        public static List<ReportDataSource> GetReportDataSources(VolumeViewModel volume)
        {
            var sources = new List<ReportDataSource>();
            var stats = new VolumeHealthDetailsReportDataSet.VolumeStatsDataTable();
            // The row takes the volume's already formatted strings (file-size text, the free-space
            // percentage rounded to a whole number, and fragment counts with separators), so the
            // report shows the same text as the screens.
            stats.AddVolumeStatsRow(volume.Volume, volume.FileSystem, volume.VolumeSize, volume.UsedSpace, volume.FreeSpace,
                volume.PercentageFreeSpace, volume.FragmentsEliminated, volume.FragmentsPrevented);
            sources.AddDataSource(VolumeHealthDetailsReportConstants.DS_VOLUME_STATS, stats);

            var files = new VolumeHealthDetailsReportDataSet.FileListDataTable();
            // MostFragmentedFiles copies its rows into a list while holding the manager's lock, so
            // this loop does not hold that lock; with no files, an empty file table is still
            // added.
            foreach (FragmentedFileInfo file in volume.MostFragmentedFiles)
            {
                files.AddFileListRow(file.FileName, file.FragmentsText, file.FileSize);
            }
            sources.AddDataSource(VolumeHealthDetailsReportConstants.DS_FILE_LIST, files);
            return sources;
        }
        #endregion
    }
}
