/*
 * Drives the per-volume performance report. It tracks one selected volume, requests that volume's
 * history, fragmentation log and read/write summary for the chosen timeframe, and turns the
 * results into chart titles, visibility flags and report inputs. The selected row index and the
 * timeframe are kept in settings and read back in the constructor. Changing SelectedVolume points
 * the stats model at the new volume and requests fresh data; the summary-data callback then
 * recalculates the stats and refreshes the UI. Export reads ReportParameters and
 * ReportDataSources, which render the charts to images and copy the log and volume details into
 * typed tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Reports;
using Zalvodor.UserControls;
using Zalvodor.Utils;
using Microsoft.Reporting.WinForms;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Exported with a Shared creation policy, so the container gives every importer the same
    /// instance and the selection it holds is common to all of them.
    /// </summary>
    [Export(typeof(IVolumeReport))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VolumeReportViewModel : BaseReportViewModel, IVolumeReport
    {
        /// <summary>
        /// The settings manager's volume list. The stored row index and the SelectedVolume setter
        /// both index into it, so the saved index refers to positions in this list.
        /// </summary>
        private readonly VolumeListViewModel _volumeHealthDetails;
        private readonly ProductData _productData;
        /// <summary>
        /// Both places that change it also set _volumeGuid and the entry in _volumeGuids, which the
        /// data requests use.
        /// </summary>
        private VolumeViewModel _selectedVolume;

        /// <summary>
        /// Raised through Execute.OnUIThread each time SelectedTimeframe is set, before all
        /// properties are signalled as changed.
        /// </summary>
        public event Action TimeFrameUpdated;

        /// <summary>
        /// Relies on inherited fields such as _settingsManager, _settings and _volumeDataManager
        /// already being set. The selected volume must be chosen first because it sets _volumeGuid,
        /// which DefragmentationStats is created with.
        /// </summary>
        public VolumeReportViewModel() 
            : base(true)
        {
            _volumeHealthDetails = _settingsManager.VolumeHealthDetails;  
            _productData = (ProductData)Container.Get<IProductData>();

            InitializeSelectedVolume();

            InitializeTimeframe();

            // Initialize model
            _defragmentationStats = new DefragmentationStats(_volumeDataManager, _volumeGuid);

            // The handler is attached to a static event and passes the work to Execute.OnUIThread,
            // because the stats update and UpdateUI change bound state.
            IxtaNex.VolumeDataManager.OnUpdatedRwVolumeSummaryData += delegate
            {
                Execute.OnUIThread(VolumeDataManagerOnUpdatedRwVolumeSummaryData);
            };
        }

        public string AxisTitleXLeft
        {
            get { return Properties.Resources.Common_Past; }
        }

        public string AxisTitleXRight
        {
            get { return Properties.Resources.Common_Present; }
        }

        public string AxisTitleXCenter
        {
            // Joins the "previous" label with the chart text for the stored timeframe.
            // NotifyAllPropertiesChange makes bindings read it again after the timeframe changes.
            get { return Properties.Resources.Common_Previous + " " + TimeframeHelper.GetTimeFrameChartTitleText((TimeframeEnum)_settings.VolumeReportTimeframe); }
        }

        /// <summary>
        /// The data arrives after RequestData asks for the read/write summary. This callback
        /// recalculates the stats from the data manager before the bound values are refreshed.
        /// </summary>
        private void VolumeDataManagerOnUpdatedRwVolumeSummaryData()
        {
            LogHelper.Log(LogLevel.Debug, "<-- API Callback: VolumeDataManager.OnUpdatedRwVolumeSummaryData (VolumeReportViewModel)"); 

            _defragmentationStats.Update();
            UpdateUI();
        }

        #region Private Functions

        /// <summary>
        /// Restores the saved row. A stored index past the end falls back to the first volume: with
        /// 3 volumes, index 5 selects volume 0. An index in range, such as 2 of 3, is used as is.
        /// The chosen GUID is added to _volumeGuids.
        /// </summary>
        private void InitializeSelectedVolume()
        {
            int storedSelectedIndex = _settings.VolumeReportSelectedRowIndex;

            // In case the list has been changed by the user, we need to check if the index is within range
            if (storedSelectedIndex > _volumeHealthDetails.Count - 1)
            {
                // Something went wrong, use the default index
                _selectedVolume = _volumeHealthDetails[0];
            }
            else
            {
                // Index is within range so select the volume based on the stored index
                _selectedVolume = _volumeHealthDetails[storedSelectedIndex];
            }
            _volumeGuid = _selectedVolume.GUID;
            _volumeGuids.Add(_volumeGuid);
        }

        #endregion
       
        /// <summary>
        /// Builds a new collection on every get. A binding therefore holds a snapshot, and later
        /// list changes appear only when the property is read again.
        /// </summary>
        public ObservableCollection<string> VolumeNames
        {
            get { return new ObservableCollection<string>(_volumeHealthDetails.Select(v => v.Volume).ToList()); }
        }

        public VolumeListViewModel VolumeHealthDetails
        {
            get { return _volumeHealthDetails; }
        }

        public VolumeViewModel SelectedVolume
        {
            get
            {
                return _selectedVolume;
            }
            // Searches the list with == to record the row index, so the saved index matches the
            // list position. The stats model gets the new GUID before RequestData, so the callback
            // that follows updates that volume. If the value is not in the list, the previous
            // volume stays selected, but data is still requested and the UI refreshed.
            set
            {
                if (_selectedVolume == value)
                    return;

                for (int i = 0; i < _volumeHealthDetails.Count; i++)
                {
                    VolumeViewModel volume = _volumeHealthDetails[i];
                    if (volume == value)
                    {
                        _settings.VolumeReportSelectedRowIndex = i;
                        _selectedVolume = _volumeHealthDetails[i];
                        _volumeGuid = _selectedVolume.GUID;
                        _volumeGuids.Clear();
                        _volumeGuids.Add(_volumeGuid);
                        break;
                    }
                }
                _defragmentationStats.VolumeGuid = _volumeGuid;
                
                RequestData();

                UpdateUI();
            }
        }

        /// <summary>
        /// Stored in settings as an int and cast back. The setter writes the setting, raises
        /// TimeFrameUpdated and then signals every property, so timeframe-dependent text such as
        /// AxisTitleXCenter is read again.
        /// </summary>
        public sealed override TimeframeEnum SelectedTimeframe
        {
            get
            {
                return (TimeframeEnum)_settings.VolumeReportTimeframe;
            }
            set
            {
                _settings.VolumeReportTimeframe = (int)value;
                Execute.OnUIThread(TimeFrameUpdated);
                NotifyAllPropertiesChange();
            }
        }

        protected override void RequestData()
        {
            RequestFragmentationLog();
            // The timeframe is converted to a number of days for the summary request. The reply
            // comes back through OnUpdatedRwVolumeSummaryData.
            ApiHelper.VolumeDataManager_RequestVolumesRwSummaryData(_volumeGuid, TimeframeHelper.AsDays(SelectedTimeframe)); 
            RequestHistory();
        }

        /// <summary>
        /// Counts both eliminated and prevented fragments for a history point: 120 eliminated plus
        /// 30 prevented gives 150.
        /// </summary>
        protected override double GetHistoryFragmentationValue(HistoryData data)
        {
            return data.CumFragmentsEliminated + data.WRCumFragsPrevented;
        }

        protected override double GetDiskAccessSavedValue(HistoryData entry)
        {
            return entry.IOsSaved;
        }

        /// <summary>
        /// False when nothing is selected. The three Show flags below are then true, and the titles
        /// use the base text.
        /// </summary>
        private bool IsSSD
        {
            get { return SelectedVolume != null && SelectedVolume.IsSSD; }
        }

        public bool ShowReadAndWriteAccessImprovement
        {
            get { return !IsSSD; }
        }

        public bool ShowTotalFragmentationHandled
        {
            get { return !IsSSD; }
        }

        public bool ShowDiskIOSaved
        {
            get { return !IsSSD; }
        }

        /// <summary>
        /// For SSDs the base title is replaced by a resource format, filled with the data series'
        /// unit text and the total fragmentation handled.
        /// </summary>
        public override String FragmentsHandledTitle
        {
            get
            {
                if (!IsSSD)
                    return base.FragmentsHandledTitle;

                return String.Format(Properties.Resources.VolumeReportViewModel_SSD_FragmentationHandled,
                                     FragmentationHandledDataSeries.UnitText, _defragmentationStats.TotalFragmentationHandled);
            }
        }

        public override String TotalFragmentationHandledForTimeframeTitle
        {
            get
            {
                if (!IsSSD)
                    return base.TotalFragmentationHandledForTimeframeTitle;

                return String.Format(Properties.Resources.VolumeReportViewModel_SSD_TotalFragmentationHandledChartTitle, _defragmentationStats.TotalFragmentationHandled);
            }
        }

        /// <summary>
        /// The expander states are read and written directly through application settings rather
        /// than held in this class, so every binding to them shares one value.
        /// </summary>
        public bool IsPerformanceImprovementExpanded
        {
            get { return Properties.Settings.Default.VolumeReport_PerformanceImprovementExpanded; }
            set { Properties.Settings.Default.VolumeReport_PerformanceImprovementExpanded = value; }
        }

        public bool IsDailyFragmentationLogExpanded
        {
            get { return Properties.Settings.Default.VolumeReport_DailyFragmentationLogExpanded; }
            set { Properties.Settings.Default.VolumeReport_DailyFragmentationLogExpanded = value; }
        }

        public bool IsFragmentationSummaryExpanded
        {
            get { return Properties.Settings.Default.VolumeReport_FragmentationSummaryExpanded; }
            set { Properties.Settings.Default.VolumeReport_FragmentationSummaryExpanded = value; }
        }

        public bool IsFragmentationDetailExpanded
        {
            get { return Properties.Settings.Default.VolumeReport_FragmentationDetailExpanded; }
            set { Properties.Settings.Default.VolumeReport_FragmentationDetailExpanded = value; }
        }

        public bool IsDiskAccessSavedForTimeFrameExpanded
        {
            get { return Properties.Settings.Default.VolumeReport_DiskAccessSavedForTimeFrameExpanded; }
            set { Properties.Settings.Default.VolumeReport_DiskAccessSavedForTimeFrameExpanded = value; }
        }

        public string FragmentsHandledChartDescription
        {
            get
            {
                return IsSSD
                    ? Properties.Resources.VolumeReportViewModel_SSD_FragmentsHandledChartDescription
                    : Properties.Resources.FragmentsHandledGraph_Description;
            }
        }

        #region Reporting

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicVolumePerformanceReport; }
        }

        public override string ReportName
        {
            get { return "VolumeReport"; }
        }

        /// <summary>
        /// Puts the selected volume's drive letter into the file-name format, reading
        /// _selectedVolume directly.
        /// </summary>
        public override string ReportSaveName
        {
            get { return String.Format(Properties.Resources.Reports_VolumePerformance_FileName, _selectedVolume.DriveLetter); }
        }

        /// <summary>
        /// Builds the parameters again on each read, so titles and totals reflect the selection and
        /// timeframe at export time. The key strings are the parameter names the report reads. The
        /// header values reuse the properties the screen binds to.
        /// </summary>
        public override List<ReportParameter> ReportParameters
        {
            get 
            {
                var parameters = new List<ReportParameter>();
                parameters.AddParameter("ReportTitle", Properties.Resources.VolumePerformanceReport_PageTitle + TimeframeText);
                parameters.AddParameter("ReadWriteImprovementHeader", CurrentAccessTimeImprovement);
                parameters.AddParameter("DailyLogForTimeFrameHeader", Properties.Resources.DailyFragmentationLog_Header);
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
                parameters.AddParameter("FragmentationHandledChartYAxisTitle", Properties.Resources.Common_Fragments);
                parameters.AddParameter("FragmentsHandledChartDescription", FragmentsHandledChartDescription);
                // Booleans are passed as text; Boolean.ToString gives "True" or "False" with or
                // without a culture argument.
                parameters.AddParameter("IsSSD", IsSSD.ToString(CultureInfo.InvariantCulture));
                parameters.AddParameter("ShowReclaimedClusters", IsReclaimSpaceAvailable.ToString());
                return parameters; 
            }
        }

        /// <summary>
        /// Adds three named tables in order: volume details, the daily log, then the chart images.
        /// </summary>
        public override List<ReportDataSource> ReportDataSources
        {
            get 
            {
                var dataSources = new List<ReportDataSource>();

                AddVolumeInformationDataSource(dataSources);

                AddDailyFragmentationLogDataSource(dataSources);

                AddChartsDataSource(dataSources);

                return dataSources;
            }
        }

        /// <summary>
        /// Renders the charts off-screen. New chart controls are created, the fragmentation chart
        /// is given the SSD-aware title, and PrintHelper turns each control and its data series
        /// into a byte array. Both images go into a single Charts row.
        /// </summary>
        private void AddChartsDataSource(List<ReportDataSource> dataSources)
        {
            var diskAccessBarChart = new DiskAccessesBarChartControl();
            var fragmentationHandledChart = new FragmentationHandledBarChartControl();
            fragmentationHandledChart.ProvideChartTitle(FragmentsHandledTitle);

            byte[] fragmentationHandled = PrintHelper.GenerateBitmapForReport(fragmentationHandledChart,
                FragmentationHandledDataSeries, this);

            byte[] diskAccessSaved = PrintHelper.GenerateBitmapForReport(diskAccessBarChart, DiskAccessesSavedSeries, this);

            var charts = new VolumeReportDataSet.ChartsDataTable();
            charts.AddChartsRow(fragmentationHandled, diskAccessSaved);
            dataSources.AddDataSource("Charts", charts);
        }

        /// <summary>
        /// Adds one row per log item, in the log's order. An empty log still adds an empty
        /// DailyFragmentationLog table.
        /// </summary>
        private void AddDailyFragmentationLogDataSource(List<ReportDataSource> dataSources)
        {
            var dailyFragmentationLogDataSource = new VolumeReportDataSet.DailyFragmentationLogDataTable();

            foreach (FragmentationLogItem item in FragmentationLog)
            {
                dailyFragmentationLogDataSource.AddDailyFragmentationLogRow(item.Date, 
                    item.Volume,
                    item.Method, 
                    item.Prevented, 
                    item.EliminatedByDefrag, 
                    item.Total,
                    item.ClustersReclaimed);
            }
            dataSources.AddDataSource("DailyFragmentationLog", dailyFragmentationLogDataSource);
        }

        /// <summary>
        /// Without a selected volume the table is still added, but with no row.
        /// </summary>
        private void AddVolumeInformationDataSource(List<ReportDataSource> dataSources)
        {
            VolumeReportDataSet.VolumeInformationDataTable dataSource = new VolumeReportDataSet.VolumeInformationDataTable();
            if (SelectedVolume != null)
            {
                dataSource.AddVolumeInformationRow(SelectedVolume.Volume, 
                    SelectedVolume.FileSystem, 
                    SelectedVolume.DiskType, 
                    SelectedVolume.IntelliWriteEnabledText, 
                    SelectedVolume.IsAutomaticallyDefragmentedEnabledText,
                    SelectedVolume.IsIFAASTEnabledText,
                    SelectedVolume.SpaceReclaimedEnabledText);
            }
            dataSources.AddDataSource("VolumeInformation", dataSource);
        }
        #endregion

        /// <summary>
        /// Also sent to the report as the ShowReclaimedClusters parameter.
        /// </summary>
        public bool IsReclaimSpaceAvailable
        {
            get { return _productData.IsReclaimSpaceAvailable; }
        }
    }
}
