/*
 * Forms the shared base for report screens that chart defragmentation history and list job-log
 * entries for one or more volumes. Subclasses supply the selected timeframe, the data request and
 * the per-entry chart values. This base asks the API for history and job-log data, and each
 * manager's update event is handled on the UI thread. A history update rebuilds both chart series
 * under the history lock and raises property changes. A job-log update rebuilds the fragmentation
 * log under the job-log lock and raises FragmentationLogUpdated. Timeframe selection uses a
 * CollectionView whose item index matches the TimeframeEnum value.
 */
using Zalvodor.Charts;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;
using IxtaNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Zalvodor.ViewModels
{
    public abstract class BaseReportViewModel : DkScreen
    {
        internal Settings _settings;
        protected readonly SettingsManager _settingsManager;
        private readonly HistoryDataManager _historyDataManager;
        protected readonly StatManager _statManager;
        private readonly JobLogManager _jobLogManager;
        protected readonly VolumeDataManager _volumeDataManager;
        protected string _volumeGuid;
        protected CollectionView _timeframes;
        protected DefragmentationStats _defragmentationStats;
        /// <summary>
        /// When true, the fragmentation log keeps only entries for _volumeGuid. When false, it
        /// keeps entries for every known volume.
        /// </summary>
        private bool _checkSingleVolume;
        private DataSeries _diskAccessesSavedSeries;
        private DataSeries _fragmentationHandledDataSeries;

        public abstract TimeframeEnum SelectedTimeframe { get; set; }

        public event Action Updated;
        public event Action FragmentationLogUpdated;

        public CollectionView TimeframeOptions
        {
            get { return _timeframes; }
        }

        protected HistoryDataManager HistoryDataManager
        {
            get { return _historyDataManager; }
        }

        /// <summary>
        /// GUIDs sent with the job-log request, joined by VolumeGuids into one comma-separated
        /// string.
        /// </summary>
        protected List<string> _volumeGuids = new List<string>();
        private readonly List<FragmentationLogItem> _fragmentationLog = new List<FragmentationLogItem>();

        /// <summary>
        /// Resolves shared singletons and services, builds the timeframe list and hooks the update
        /// events. Each event handler is posted to the UI thread through Execute.OnUIThread before
        /// it runs.
        /// </summary>
        protected BaseReportViewModel(bool checkSingleVolume)
        {
            _checkSingleVolume = checkSingleVolume;
            _settings = Settings.Default;
            _volumeDataManager = VolumeDataManager.GetInstance();
            _settingsManager = (SettingsManager) Container.Get<ISettingsManager>();
            _statManager = (StatManager)Container.Get<IStatManager>();

			_jobLogManager = JobLogManager.GetInstance();
            _historyDataManager = HistoryDataManager.GetInstance();

            var productData = (ProductData)Container.Get<IProductData>();
            
            // Only an unexpired trialware product passes true to GetHistoryTimeRange. An expired
            // one passes false, the same as a full product.
            bool trialwareMode = productData.IsTrialware && !productData.IsExpired;
            _timeframes = CommonFunctions.GetHistoryTimeRange(trialwareMode);

            HistoryDataManager.OnUpdatedHistoryData += delegate
                {
                    Execute.OnUIThread(OnUpdatedHistoryData);
                };
            JobLogManager.OnUpdatedJobLogData += delegate
                {
                    Execute.OnUIThread(JobLogManager_OnUpdatedJobLogData);
                };


            // A volume change in settings reruns Refresh, so RequestData runs again for the new
            // selection.
            _settingsManager.VolumeChange += Refresh;
        }

       public override void Activate()
        {
            Refresh();
        }

        /// <summary>
        /// RequestData runs first and runs even when the screen is inactive. Only the base refresh
        /// is skipped in that case.
        /// </summary>
        public override void Refresh()
        {
            RequestData();

            if (!IsActive)
            {
                return;
            }

            base.Refresh();
        }

        protected abstract double GetDiskAccessSavedValue(HistoryData entry);

        protected abstract void RequestData();

        /// <summary>
        /// Handler for the timeframe list, hooked in InitializeTimeframe. It copies the picked
        /// item's enum into SelectedTimeframe and asks for fresh data.
        /// </summary>
        protected void TimeframesOnCurrentChanged(object sender, EventArgs eventArgs)
        {
            SelectedTimeframe = ((Timeframe) _timeframes.CurrentItem).TimeFrame;
            RequestData();
        }

        public DefragmentationStats DefragmentationStats
        {
            get
            {
                return _defragmentationStats;
            }
        }

        protected abstract double GetHistoryFragmentationValue(HistoryData data);

        /// <summary>
        /// Runs on the UI thread after history data changes. It rebuilds both series from the
        /// manager's list, then raises change notices for them and, through UpdateUI, for every
        /// other property.
        /// </summary>
        private void OnUpdatedHistoryData()
        {
            LogHelper.Log(LogLevel.TraceIn, @"<-- API Callback: HistoryDataManager.OnUpdatedHistoryData (BaseReportViewModel)");

            _diskAccessesSavedSeries = GetDiskAccessesSavedSeries();
            _fragmentationHandledDataSeries = GetFragmentationHandledDataSeries();

            NotifyOfPropertyChange(() => DiskAccessesSavedSeries);
            NotifyOfPropertyChange(() => FragmentationHandledDataSeries);

            UpdateUI();
        }

        /// <summary>
        /// Runs on the UI thread after job-log data changes. The log is rebuilt before
        /// FragmentationLogUpdated fires, so listeners see the new entries.
        /// </summary>
        private void JobLogManager_OnUpdatedJobLogData()
        {
            LogHelper.Log(LogLevel.TraceIn, @"<-- API Callback: JobLogManager.OnUpdatedJobLogData");
            UpdateFragmentationLog();
            Execute.OnUIThread(FragmentationLogUpdated);
        }

        private string VolumeGuids
        {
            get { return string.Join(",", _volumeGuids); }
        }

        /// <summary>
        /// The graph range and the time grouping below both derive from SelectedTimeframe, so
        /// RequestHistory follows the current selection.
        /// </summary>
        protected GRAPH_RANGE GraphRange
        {
            get { return CommonFunctions.GetGraphRange(SelectedTimeframe); }
        }

        /// <summary>
        /// The local log is cleared and listeners are told at once, so the list shows empty until
        /// JobLogManager_OnUpdatedJobLogData refills it.
        /// </summary>
        protected void RequestFragmentationLog()
        {
            ApiHelper.JobLogManager_RequestJobLogData(VolumeGuids, SelectedTimeframe.AsDays());
            _fragmentationLog.Clear();
            Execute.OnUIThread(FragmentationLogUpdated);
        }

        protected VIEW_BY TimeDisplayBy
        {
            get { return CommonFunctions.GetTimeDisplayBy(SelectedTimeframe); }
        }

        public List<FragmentationLogItem> FragmentationLog
        {
            get
            {
                return _fragmentationLog;
            }
        }

        /// <summary>
        /// Rebuilds the log from the job-log manager's list. An entry is kept only when its
        /// VolumeID matches a volume in VolumeHealthDetails, so entries for unknown volumes are
        /// dropped. For example, with _checkSingleVolume true and _volumeGuid set to volume A, an
        /// entry for known volume B is still skipped.
        /// </summary>
        private void UpdateFragmentationLog()
        {
            VolumeListViewModel volumeHealthDetails = _settingsManager.VolumeHealthDetails;

            _fragmentationLog.Clear();
            LogHelper.Log(@"Before: BaseReportViewModel: JobLogManager.JobLogLock");
            // The manager's list is read under its own lock so it cannot change during the walk.
            lock (_jobLogManager.JobLogLock)
            {
                LogHelper.Log(@"In:     BaseReportViewModel: JobLogManager.JobLogLock");
                foreach (JOB_LOG_ENTRY logItem in _jobLogManager.logList)
                {
                    VolumeViewModel volume = volumeHealthDetails.FirstOrDefault(v => v.GUID == logItem.VolumeID);

                    if (volume != null)
                    {
                        if (!_checkSingleVolume || volume.GUID == _volumeGuid)
                            _fragmentationLog.Add(new FragmentationLogItem(volume.Volume, logItem));
                    }

                }
                LogHelper.Log(@"After : BaseReportViewModel: JobLogManager.JobLogLock");
            }
        }

        /// <summary>
        /// Raises Updated on the UI thread, then sends a change notice for every property so bound
        /// text is recomputed.
        /// </summary>
        protected void UpdateUI()
        {
            Execute.OnUIThread(Updated);
            NotifyAllPropertiesChange();
        }

        public string CurrentAccessTimeImprovement
        {
            get
            {
                return string.Format(Resources.CurrentReadWriteAccessImprovement, _defragmentationStats.CurrentAccessTimeImprovementPercentValue);
            }
        }

        public string TotalFragmentationHandledForTimeFrame
        {
            get { return string.Format(Resources.TotalFragmentationHandledForTimeFrame, _defragmentationStats.TotalFragmentationHandled); }
        }

        public virtual string TotalFragmentationHandledForTimeframeTitle
        {
            get { return string.Format(Resources.TotalFragmentationHandledForTimeframeTitle, 
                _defragmentationStats.TotalFragmentationHandled); }
        }

        /// <summary>
        /// Builds one point per history entry under the history lock. X counts down from the entry
        /// count, so with three entries the points get X values 3, 2 and 1 in list order. The Y
        /// value comes from the subclass.
        /// </summary>
        private DataSeries GetFragmentationHandledDataSeries()
        {
            var fragmentationHandledDataSeries = new DataSeries();

            LogHelper.Log(@"Before: BaseReportViewModel.GetFragmentationHandledDataSeries(): HistoryDataManager.HistoryDataLock");
            lock (_historyDataManager.HistoryDataLock)
            {
                LogHelper.Log(@"In:     BaseReportViewModel.GetFragmentationHandledDataSeries(): HistoryDataManager.HistoryDataLock");
                var entryCount = _historyDataManager.historyDataList.Count;
                for (int i = 0; i < entryCount; i++)
                {
                    var entry = _historyDataManager.historyDataList[i] as HistoryData;
                    fragmentationHandledDataSeries.Add(new DataPoint(entryCount - i, GetHistoryFragmentationValue(entry)));
                }
            }
            LogHelper.Log(@"After:  BaseReportViewModel.GetFragmentationHandledDataSeries(): HistoryDataManager.HistoryDataLock");

            // Only this series gets its unit adjusted, and FragmentsHandledTitle shows its
            // UnitText.
            fragmentationHandledDataSeries.AutoAdjustUnit();

            return fragmentationHandledDataSeries;
        }

        public DataSeries DiskAccessesSavedSeries
        {
            get { return _diskAccessesSavedSeries; }
        }

        public DataSeries FragmentationHandledDataSeries
        {
            get { return _fragmentationHandledDataSeries; }
        }

        /// <summary>
        /// Uses the same walk and X numbering as the fragmentation series, but takes its Y values
        /// from GetDiskAccessSavedValue and makes no unit adjustment.
        /// </summary>
        private DataSeries GetDiskAccessesSavedSeries()
        {
            var diskAccessesSavedSeries = new DataSeries();

            LogHelper.Log(@"Before: BaseReportViewModel.GetDiskAccessSavedSeries(): HistoryDataManager.HistoryDataLock");
            lock (_historyDataManager.HistoryDataLock)
            {
                LogHelper.Log(@"In:     BaseReportViewModel.GetDiskAccessSavedSeries(): HistoryDataManager.HistoryDataLock");
                var entryCount = _historyDataManager.historyDataList.Count;
                for (int i = 0; i < entryCount; i++)
                {
                    var entry = _historyDataManager.historyDataList[i] as HistoryData;
                    diskAccessesSavedSeries.Add(new DataPoint(entryCount - i, GetDiskAccessSavedValue(entry)));
                }
            }
            LogHelper.Log(@"After:  BaseReportViewModel.GetDiskAccessSavedSeries(): HistoryDataManager.HistoryDataLock");

            return diskAccessesSavedSeries;
        }

        public virtual string FragmentsHandledTitle
        {
            get
            {
                // Before the first history update the series is null, so both placeholders are
                // filled with empty strings.
                if (_fragmentationHandledDataSeries == null)
                {
                    return string.Format(Resources.Common_FragmentationPreventEliminated, string.Empty, string.Empty);
                }
                return string.Format(Resources.Common_FragmentationPreventEliminated, 
                    _fragmentationHandledDataSeries.UnitText,
                    _defragmentationStats.TotalFragmentationHandled);
            }
        }

        public string DiskAccessSavedForTimeFrameExpanderText
        {
            get
            {
                // Shows the last point's value, which has the lowest X; 0 when the series is
                // missing or empty.
                return string.Format(Resources.DiskAccessSavedForTimeFrameExpander, 
                    _diskAccessesSavedSeries != null && _diskAccessesSavedSeries.Count > 0 ? _diskAccessesSavedSeries.Last().Value : 0);
            }
        }

        /// <summary>
        /// Shows the same value as the expander text, formatted with the chart title resource.
        /// </summary>
        public string DiskAccessSavedForTimeFrameChartTitleText
        {
            get
            {
                return string.Format(Resources.DiskAccessSavedForTimeFrameChartTitle,
                    _diskAccessesSavedSeries != null && _diskAccessesSavedSeries.Count > 0 ? _diskAccessesSavedSeries.Last().Value : 0);
            }
        }

        /// <summary>
        /// Uses only _volumeGuid, not the _volumeGuids list used for the job log.
        /// </summary>
        protected void RequestHistory()
        {
            ApiHelper.HistoryDataManager_RequestGraphData(_volumeGuid, TimeDisplayBy, GraphRange);
        }

        /// <summary>
        /// The enum value doubles as an index into TimeframeOptions. If it is out of range, for
        /// example 5 with only 4 options, it falls back to Previous7Days. The handler is hooked
        /// after the move, so this initial selection does not trigger RequestData.
        /// </summary>
        protected void InitializeTimeframe()
        {
            if ((int) SelectedTimeframe >= TimeframeOptions.Count)
            {
                SelectedTimeframe = TimeframeEnum.Previous7Days;
            }
            _timeframes.MoveCurrentTo(_timeframes.GetItemAt((int)SelectedTimeframe));
            _timeframes.CurrentChanged += TimeframesOnCurrentChanged;
        }

        /// <summary>
        /// Reads the text of the current timeframe item, which InitializeTimeframe sets.
        /// </summary>
        public string TimeframeText
        {
            get { return ((Timeframe) _timeframes.CurrentItem).TimeframeText; }
        }
    }
}
