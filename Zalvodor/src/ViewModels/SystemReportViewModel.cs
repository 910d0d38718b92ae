/*
 * Supplies the data behind the System Performance report screen and its printable export. The
 * constructor reads the volume health details to pick the first volume and collect every volume
 * GUID, and it builds the defragmentation stats. It also subscribes to the read/write summary
 * callback, which refreshes the stats and the UI on the UI thread. RequestData asks for the
 * fragmentation log, the read/write summary for the selected timeframe in days, and the history,
 * and two overrides supply the per-entry history values. ReportParameters and ReportDataSources
 * turn the current state into named parameters and tables for a ReportViewer report, rendering the
 * two charts to bitmaps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Reports.SystemReportDataSet;
using Zalvodor.UserControls;
using Zalvodor.Utils;
using IxtaNex;
using Microsoft.Reporting.WinForms;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// View model for the System Performance report.
    /// </summary>
    [Export(typeof(ISystemReport))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SystemReportViewModel : BaseReportViewModel, ISystemReport
    {
        /// <summary>
        /// Raised through Execute.OnUIThread, and in this class only from the SelectedTimeframe
        /// setter, so handlers run on the UI thread.
        /// </summary>
        public event Action TimeFrameUpdated;

        public SystemReportViewModel()
            : base(false)
        {
            var volumeHealthDetails = _settingsManager.VolumeHealthDetails;

            // Indexing element 0 requires at least one entry in VolumeHealthDetails; an empty list
            // throws here and the view model is never created.
            _volumeGuid = volumeHealthDetails[0].GUID;
            // Keeps the settings order, so the first GUID in _volumeGuids is also the initial
            // _volumeGuid.
            _volumeGuids.AddRange(volumeHealthDetails.Select(v => v.GUID));

            _defragmentationStats = new DefragmentationStats(_volumeDataManager);

            // The container hands back IProductData, but the cast needs the concrete ProductData;
            // any other registered implementation throws InvalidCastException.
            _productData = (ProductData)Container.Get<IProductData>();

            InitializeTimeframe();

            // The data-manager callback can arrive off the UI thread, so the stats update is
            // marshalled onto it before bound properties change.
            // The handler is never removed; this works because the shared instance lives as long
            // as the container that created it.
            VolumeDataManager.OnUpdatedRwSummaryData += (sender, args) => Execute.OnUIThread(VolumeDataManagerOnUpdatedRwSummaryData);
        }

        /// <summary>
        /// Backs IsReclaimSpaceAvailable, which the report also receives as the
        /// ShowReclaimedClusters flag.
        /// </summary>
        private readonly ProductData _productData;
        public bool IsReclaimSpaceAvailable
        {
            get { return _productData.IsReclaimSpaceAvailable; }
        }

        public string AxisTitleXLeft 
        { 
            get { return Resources.Common_Past; }
        }

        public string AxisTitleXRight
        {
            get { return Resources.Common_Present; }
        }

        public string AxisTitleXCenter
        {
            get 
            {
                // The stored int setting is cast to TimeframeEnum, and the text is rebuilt on
                // every read. Because of that, a NotifyAllPropertiesChange after a timeframe
                // change is enough to refresh the caption, which is the Previous resource, one
                // space, then the chart title text.
                return Resources.Common_Previous + " " + TimeframeHelper.GetTimeFrameChartTitleText((TimeframeEnum)_settings.SystemReportTimeframe);
            }
        }

        /// <summary>
        /// Runs on the UI thread through the constructor's subscription. The stats are updated
        /// before UpdateUI so that bound values read the new numbers rather than the old ones.
        /// </summary>
        private void VolumeDataManagerOnUpdatedRwSummaryData()
        {
            LogHelper.Log(LogLevel.Debug, "<-- API Callback: VolumeDataManager.OnUpdatedRwSummaryData (SystemReportViewModel)");
            _defragmentationStats.Update();
            UpdateUI();
        }

        public override sealed TimeframeEnum SelectedTimeframe
        {
            get { return (TimeframeEnum)_settings.SystemReportTimeframe; }
            set
            {
                // The timeframe persists as an int in _settings, and the getter casts it back, so
                // the enum and the setting share one source of truth.
                _settings.SystemReportTimeframe = (int)value;
                Execute.OnUIThread(TimeFrameUpdated);
                // Every binding is refreshed, including AxisTitleXCenter and any other text
                // derived from the timeframe.
                NotifyAllPropertiesChange();
            }
        }

        protected override void RequestData()
        {
            RequestFragmentationLog();
            // The timeframe becomes a day count for the request. Its result is not read here; this
            // view model refreshes its stats only when OnUpdatedRwSummaryData fires.
            ApiHelper.VolumeDataManager_RequestRwSummaryData(TimeframeHelper.AsDays(SelectedTimeframe));
            RequestHistory();
        }

        protected override double GetHistoryFragmentationValue(HistoryData data)
        {
            // System-wide fragments handled per history entry are those prevented on write plus
            // those eliminated; for example, 120 prevented and 30 eliminated give 150.
            return data.SysWRCumFragsPrevented + data.SysCumFragmentsEliminated;
        }

        protected override double GetDiskAccessSavedValue(HistoryData entry)
        {
            // Only the system-wide I/O savings are counted for the disk-access history.
            return entry.SysIOsSaved;
        }

        /// <summary>
        /// The boot-time values are read from RegistryData on each access with no caching, so the
        /// UI shows new values only after a property-change notification.
        /// </summary>
        public string WorstBootTime
        {
            get { return _settingsManager.RegistryData.WorstBootTime; }
        }

        public string WorstBootTimeStamp
        {
            get { return _settingsManager.RegistryData.WorstBootStamp; }
        }

        public string LastBootTime
        {
            get { return _settingsManager.RegistryData.LastBootTime; }
        }

        public string LastBootTimeStamp
        {
            get { return _settingsManager.RegistryData.LastBootStamp; }
        }

        public bool ShowBootImprovement
        {
            get { return _settingsManager.RegistryData.HasBootImproved; }
        }

        public bool IsHyperBootVisible
        {
            get { return _settingsManager.RegistryData.DisplayHyperBootInfo; }
        }

        public string BootImprovementInPercent
        {
            get { return _settingsManager.RegistryData.BootImprovedInPercent; }
        }

        /// <summary>
        /// The expander states live in Settings.Default so they carry across report openings. The
        /// setters raise no change notification and do not call Save themselves.
        /// </summary>
        public bool IsAccessTimeImprovementExpanded
        {
            get { return Settings.Default.SystemReport_AccessTimeImprovementExpanded; }
            set { Settings.Default.SystemReport_AccessTimeImprovementExpanded = value; }
        }

        public bool IsDailyFragmentationLogExpanded
        {
            get { return Settings.Default.SystemReport_DailyFragmentationLogExpanded; }
            set { Settings.Default.SystemReport_DailyFragmentationLogExpanded = value; }
        }

        public bool IsFragmentationHandledStatsExpanded
        {
            get { return Settings.Default.SystemReport_FragmentationHandledStatsExpanded; }
            set { Settings.Default.SystemReport_FragmentationHandledStatsExpanded = value; }
        }

        public bool IsFragmentationHandledChartExpanded
        {
            get { return Settings.Default.SystemReport_FragmentationHandledChartExpanded; }
            set { Settings.Default.SystemReport_FragmentationHandledChartExpanded = value; }
        }

        public bool IsDiskAccessSavedExpanded
        {
            get { return Settings.Default.SystemReport_DiskAccessSavedExpanded; }
            set { Settings.Default.SystemReport_DiskAccessSavedExpanded = value; }
        }

        public bool IsHyperBootExpanded
        {
            get { return Settings.Default.SystemReport_HyperBootExpanded; }
            set { Settings.Default.SystemReport_HyperBootExpanded = value; }
        }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicSystemPerformanceReport; }
        }

        public override string ReportName
        {
            // A fixed, non-localized identifier, unlike ReportSaveName, which comes from
            // resources.
            get { return "SystemReport"; }
        }

        public override string ReportSaveName
        {
            get { return Resources.Reports_SystemPerformance_FileName; }
        }

        public override List<ReportParameter> ReportParameters
        {
            get
            {
                // A new list is built on every read. Each parameter name has to match a parameter
                // declared in the report definition, or ReportViewer rejects it when the
                // parameters are set.
                var parameters = new List<ReportParameter>();

                parameters.AddParameter("ReportTitle", Resources.SystemPerformanceReport_PageTitle + TimeframeText);
                parameters.AddParameter("ReadWriteImprovementHeader", CurrentAccessTimeImprovement);
                parameters.AddParameter("DailyLogForTimeFrameHeader", Resources.DailyFragmentationLog_Header);
                parameters.AddParameter("FragmentationHandledTotalHeader", TotalFragmentationHandledForTimeFrame);
                parameters.AddParameter("FragmentationHandledDetailHeader", TotalFragmentationHandledForTimeframeTitle);
                parameters.AddParameter("DiskAccessSavedHeader", DiskAccessSavedForTimeFrameExpanderText);
                parameters.AddParameter("PreventedByIntelliWire", DefragmentationStats.PreventedByIntelliWrite);
                parameters.AddParameter("PreventedByIntelliWirePercent", DefragmentationStats.PreventedByIntelliWritePercent);
                parameters.AddParameter("EliminatedByInstantDefrag", DefragmentationStats.EliminatedByInstantDefragmentation);
                parameters.AddParameter("EliminatedByInstantDefragPercent", DefragmentationStats.EliminatedByInstantDefragmentationPercent);
                parameters.AddParameter("EliminatedByDefragmentation", DefragmentationStats.EliminatedByDefragmentation);
                parameters.AddParameter("EliminatedByDefragmentationPercent", DefragmentationStats.EliminatedByDefragmentationPercent);
                parameters.AddParameter("TotalFragmentationHandled", DefragmentationStats.TotalFragmentationHandled);
                parameters.AddParameter("AverageDefragmentationTime", DefragmentationStats.AverageDefragmentationTimeText);
                parameters.AddParameter("FragmentationHandledChartXAxisTitle", AxisTitleXCenter);
                parameters.AddParameter("FragmentationHandledChartYAxisTitle", Resources.Common_Fragments);
                // Report parameters carry strings, so the flag is passed as "True" or "False".
                parameters.AddParameter("ShowReclaimedClusters", IsReclaimSpaceAvailable.ToString());

                // The HyperBoot labels and values are added only when the registry asks for
                // HyperBoot info to be shown. Otherwise the report gets no values for those
                // parameters.
                if (IsHyperBootVisible)
                {
                    parameters.AddParameter("HyperBootHeader", Resources.SystemReport_HyperBoot_Header);
                    parameters.AddParameter("HyperBootDescription", Resources.SystemPerformanceReport_HyberBoot_Info);
                    parameters.AddParameter("WorstBootTimeLabel", Resources.SystemReportView_WorstSystemBootTime_Label);
                    parameters.AddParameter("WorstBootTime", WorstBootTime);
                    parameters.AddParameter("WorstBootTimeStamp", WorstBootTimeStamp);
                    parameters.AddParameter("LastBootTimeLabel", Resources.SystemReportView_LastSystemBootTime_Label);
                    parameters.AddParameter("LastBootTime", LastBootTime);
                    parameters.AddParameter("LastBootTimeStamp", LastBootTimeStamp);
                }

                return parameters;
            }
        }

        public override List<ReportDataSource> ReportDataSources
        {
            get
            {
                // Every read creates fresh chart controls and renders them again, so each access
                // to this property repeats the bitmap generation.
                var accessImprovementChart = new DiskAccessesBarChartControl();
                var fragmentsHandledChart = new FragmentationHandledBarChartControl();
                // The title is supplied before rendering so that it is part of the generated
                // bitmap.
                fragmentsHandledChart.ProvideChartTitle(FragmentsHandledTitle);

                var fragmentsHandledBitmap = PrintHelper.GenerateBitmapForReport(fragmentsHandledChart, FragmentationHandledDataSeries, this);
                var accessImprovementBitmap = PrintHelper.GenerateBitmapForReport(accessImprovementChart, DiskAccessesSavedSeries, this);

                var dataSources = new List<ReportDataSource>();

                var fragmentationLogDataTable = new DailyFragmentationLogDataTable();
                // One row is added per log entry in FragmentationLog order. An empty log still
                // registers an empty DailyFragmentationLog table, so the report's data set name
                // always resolves.
                foreach (var item in FragmentationLog)
                {
                    fragmentationLogDataTable.AddDailyFragmentationLogRow(
                        item.Date,
                        item.Volume,
                        item.Method,
                        item.Prevented,
                        item.EliminatedByDefrag,
                        item.Total,
                        item.ClustersReclaimed
                        );
                }
                dataSources.AddDataSource("DailyFragmentationLog", fragmentationLogDataTable);

                var chartsTable = new ChartsDataTable();
                // A single row holds both images, with the fragments-handled bitmap first and the
                // access-improvement bitmap second, matching the ChartsDataTable column order.
                chartsTable.AddChartsRow(fragmentsHandledBitmap, accessImprovementBitmap);
                dataSources.AddDataSource("Charts", chartsTable);

                return dataSources;
            }
        }
    }
}
