/*
 * Builds a trialware report in one of three modes (projected, active or expired), chosen from the
 * product data's IsExpired and IsProjected flags. The constructor subscribes to three static
 * IxtaNex update events and moves each onto the UI thread. It then calls GetData, which either
 * fills projected data at once or sends API requests whose results come back through those
 * callbacks. The callbacks rebuild chart series and headline counts, set the
 * IsHistoryDataAvailable and IsPerfDataAvailable flags, and raise the matching events. In expired
 * mode, the history and perf callbacks each raise their event only once the other flag is already
 * set. The Reporting members turn the same state into report parameters, tables and rendered chart
 * bitmaps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Reports;
using Zalvodor.UserControls;
using Zalvodor.Utils;
using IxtaNex;

using Zalvodor.Charts;
using Zalvodor.Core;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// ViewModel for the Trialware reporting display.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ITrialwareReport))]
    public class TrialwareReportViewModel : DkScreen, ITrialwareReport
    {
        /// <summary>
        /// Product and trial state that IsExpired, IsProjected, the day counts and the profile
        /// texts all read. It is cast with 'as', so it is null if the container returns a different
        /// IProductData implementation.
        /// </summary>
        readonly ProductData _productData;
        /// <summary>
        /// Options offered to the user. GetTrialwareReportTypes fills it with Expired first and
        /// Last Active second, and the constructor selects the first entry.
        /// </summary>
        private List<TrialwareReport> _trialwareReportTypes;

        /// <summary>
        /// Together with IsExpired, its Type decides ShowExpired and IsLastActive, and so which
        /// chart layout and history window are used.
        /// </summary>
        private TrialwareReport _selectedTrialwareReport;

        #region Member Variables

        /// <summary>
        /// Headline counts shown in the header texts. In active and expired modes they come from
        /// the last history entry inside the display window; in projected mode they come from the
        /// volume details totals.
        /// </summary>
        private long _numFragmentsIncreased;
        private long _numFragmentsPrevented;
        private long _numFragmentsEliminated;
        /// <summary>
        /// Bar series of excess fragments per point. Only OnUpdatedHistoryData replaces it, and
        /// only the expired layout renders it.
        /// </summary>
        private DataSeries _fragmentationIncreaseChartData;
        /// <summary>
        /// Two-point expired-versus-active series, built by the perf callback. It stays null until
        /// that callback has run.
        /// </summary>
        private DataSeries _lowPerformingFilesChartData;
        /// <summary>
        /// Set by the perf callback when the expired low-performance percent is strictly greater
        /// than the active one. ShowMostDegradedVolumeSection also requires IsExpired.
        /// </summary>
        private bool _showMostDegradedVolumeSection;
        /// <summary>
        /// Per-volume table for the active, projected and last-active layouts. It is rebuilt on
        /// each data fetch.
        /// </summary>
        private VolumeListHistoryPerformance _nonExpiredVolumeDetails;
        /// <summary>
        /// Per-volume table for expired mode. It is null until GetExpiredData first runs.
        /// </summary>
        private ExpiredVolumeListDetails _expiredVolumeDetails;
        /// <summary>
        /// Series for fragments prevented and eliminated. Projected mode fills them from volume
        /// details, and history callbacks overwrite them with windowed history points.
        /// </summary>
        private DataSeries _fragmentationPreventedChartData;
        private DataSeries _fragmentationEliminatedChartData;
        
        /// <summary>
        /// Stored as a fraction rather than a whole percent: 0.34 is later shown as "34%" through
        /// the "0%" format.
        /// </summary>
        private double _accessTimePercent;

        /// <summary>
        /// Whole percentages from the perf report. They feed both the chart labels and the percent
        /// texts.
        /// </summary>
        private uint _activePercent;
        private uint _expiredPercent;

        #endregion

        readonly SettingsManager _settingsManager;
        /// <summary>
        /// Singleton whose HistoryDataLock guards historyDataList while OnUpdatedHistoryData reads
        /// it.
        /// </summary>
        private IxtaNex.HistoryDataManager _historyDataManager;

        #region Events

        /// <summary>
        /// Event which notifies subscribers when the current report's history data is available to display.
        /// </summary>
        public event Action HistoryDataAvailable;

        /// <summary>
        /// Event which notifies subscribers when the current report's performance data is available to display.
        /// </summary>
        public event Action PerfDataAvailable;

        /// <summary>
        /// Event which notifies subscribers when the current report's volume data is available to display.
        /// </summary>
        public event Action VolumeDataAvailable;
        #endregion

        #region Public
        /// <summary>
        /// Dependencies must be resolved before the report options are selected. The
        /// SelectedTrialwareReport setter can call GetLastActiveData, which reads _productData and
        /// _settingsManager. Because Expired is listed first, the constructor's selection does not
        /// trigger that fetch.
        /// </summary>
        public TrialwareReportViewModel()
        {
            _productData = Container.Get<IProductData>() as ProductData;
            _settingsManager = Container.Get<ISettingsManager>() as SettingsManager;
            _historyDataManager = IxtaNex.HistoryDataManager.GetInstance();

            _trialwareReportTypes = GetTrialwareReportTypes();
            // The field is still null here, so the setter's equality check passes and it assigns
            // the option and raises change notifications for all properties.
            SelectedTrialwareReport = _trialwareReportTypes.First();

            // The three events are static and may be raised off the UI thread. Each handler only
            // re-dispatches to the UI thread, because the callbacks touch bound properties and
            // raise view events.
            IxtaNex.HistoryDataManager.OnUpdatedHistoryData += new UpdateEventHandler(delegate(object sender, EventArgs args)
            {
                Execute.OnUIThread(OnUpdatedHistoryData);
            });

            IxtaNex.PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager += new UpdateEventHandler(delegate(object sender, EventArgs args)
            {
                Execute.OnUIThread(OnUpdatedPerfReportExpiredDataManager);
            });

            IxtaNex.VolumeDataManager.OnUpdatedRwSummaryData += new UpdateEventHandler(delegate(object sender, EventArgs args)
            {
                Execute.OnUIThread(VolumeDataManager_OnUpdatedRwSummaryData);
            });

            // Prime the pump.
            GetData();
        }

        /// <summary>
        /// Activation does nothing but refresh, so each time the screen becomes active the data is
        /// requested again.
        /// </summary>
        public override void Activate()
        {
            Refresh();
        }

        /// <summary>
        /// Data is re-requested even when the screen is inactive. Only the base refresh, which
        /// notifies the bindings, is skipped in that case.
        /// </summary>
        public override void Refresh()
        {
            GetData();

            if (!IsActive)
            {
                return;
            }

            base.Refresh();
        }
        #endregion

        /// <summary>
        /// Interacts with the API to retrieve and format data for the report.
        /// </summary>
        public void GetData()
        {
            // Dispatches on the derived mode, not on the selected option. Last Active data is
            // fetched only through the SelectedTrialwareReport setter, so an expired install
            // refreshed here always requests expired data.
            switch (TrialwareReportType)
            {
                case TrialwareReportType.Projected:
                    GetProjectedData();
                    break;

                case TrialwareReportType.Active:
                    GetActiveData();
                    break;

                case TrialwareReportType.Expired:
                    GetExpiredData();
                    break;
            }
        }

        #region Public Properties

        /// <summary>
        /// Both flags are read by the two history and perf callbacks to decide whether the expired
        /// report is complete enough to announce.
        /// </summary>
        public bool IsHistoryDataAvailable { get; private set; }

        public bool IsPerfDataAvailable { get; private set; }

        /// <summary>
        /// The read/write header text is derived from this value, so the setter notifies both
        /// properties.
        /// </summary>
        public double AccessTimePercent
        {
            get
            {
                return _accessTimePercent;
            }
            set
            {
                _accessTimePercent = value;

                NotifyOfPropertyChange(() => AccessTimePercent);
                NotifyOfPropertyChange(() => ReadWriteAccessTimeHeaderText);
            }
        }

        /// <summary>
        /// Offered only after expiry, and only while fewer than 360 whole days have passed since
        /// the trial started. For example, a start 100 days ago gives true and a start 400 days ago
        /// gives false.
        /// </summary>
        public bool CanShowLastActive
        {
            get
            {
                if (!IsExpired)
                {
                    return false;
                }

                return DateTime.Today.Subtract(_productData.TrialwareStartDate).Days < 360;
            }
        }

        #region Interface Configuration

        /// <summary>
        /// WPF binds would-be user controls to strongly typed properties, on this class.
        /// </summary>
        public VolumeListHistoryPerformance NonExpiredVolumeDetails
        {
            get
            {
                return _nonExpiredVolumeDetails;
            }
        }

        /// <summary>
        /// This list contains expired volume info. Its only set and available when the data is available.
        /// </summary>
        public ExpiredVolumeListDetails ExpiredVolumeDetails
        {
            get
            {
                return _expiredVolumeDetails;
            }
        }

        #endregion

        #endregion

        #region Private Methods
        /// <summary>
        /// Elapsed trial days as total minus remaining, in unsigned arithmetic. For example, 30
        /// total days with 12 left gives 18.
        /// </summary>
        private uint GetNumActiveDays()
        {
            return _productData.TotalTrialDays - _productData.TrialDaysLeft;
        }

        /// <summary>
        /// Uses DateTime.Now, so the result is fractional and includes the time of day. For
        /// example, an expiry 3.5 days ago gives 3.5, which GetChartViewBy and GetNumExpiredUnits
        /// then consume.
        /// </summary>
        private double GetNumExpiredDays()
        {
            return DateTime.Now.Subtract(_productData.TrialwareExpiredDate).TotalDays;
        }

        /// <summary>
        /// Returns the correct ViewBy type to request/ display next to the graph based
        /// on the number of days.
        /// </summary>
        /// <param name="numDays"> Number of days.</param>
        /// <returns>View By enumeration value.</returns>
        private VIEW_BY GetChartViewBy(double numDays)
        {
            // Thresholds are inclusive: exactly 30 days is still DAYS and exactly 112 is still
            // WEEKS. For example, 45 gives WEEKS and 200 gives MONTHS.
            VIEW_BY result;

            if (numDays <= 30)
            {
                result = VIEW_BY.DAYS;
            }
            else if (numDays <= 112)
            {
                result = VIEW_BY.WEEKS;
            }
            else
            {
                result = VIEW_BY.MONTHS;
            }

            return result;
        }
        #endregion

        #region Data Retrieval Methods and Handlers

        /// <summary>
        /// Projected mode makes no API call: everything comes synchronously from the settings'
        /// volume health details, and the access-time improvement is the fixed fraction 0.34.
        /// </summary>
        void GetProjectedData()
        {
            _nonExpiredVolumeDetails = new VolumeListHistoryPerformance(_settingsManager.VolumeHealthDetails);

            _fragmentationPreventedChartData = _nonExpiredVolumeDetails.FragmentsPreventedByIntelliWriteDataSeries;

            _fragmentationEliminatedChartData = _nonExpiredVolumeDetails.FragmentsEliminatedDataSeries;

            // Assigned through the property so the read/write header text also refreshes.
            AccessTimePercent = 0.34;

            // The volume detail totals are cast to long to match the count fields that the header
            // texts format.
            _numFragmentsPrevented = (long)_nonExpiredVolumeDetails.TotalFragmentsPreventedByIntelliWrite;
            _numFragmentsEliminated = (long)_nonExpiredVolumeDetails.TotalFragmentsEliminated;
        }

        /// <summary>
        /// Sizes both the read/write summary request and the history request by the elapsed trial
        /// days. Results arrive later through VolumeDataManager_OnUpdatedRwSummaryData and
        /// OnUpdatedHistoryData.
        /// </summary>
        private void GetActiveData()
        {
            uint numDays = GetNumActiveDays();
            ApiHelper.VolumeDataManager_RequestRwSummaryData(numDays);
            _nonExpiredVolumeDetails = new VolumeListHistoryPerformance(_settingsManager.VolumeHealthDetails, numDays);

            RequestHistoryData(numDays);
        }

        /// <summary>
        /// True only when the trial has expired and the user picked Last Active.
        /// OnUpdatedHistoryData uses it to switch to the install-anchored window.
        /// </summary>
        public bool IsLastActive { get { return IsExpired && SelectedTrialwareReport.Type == TrialwareReportOption.LastActive; } }

        /// <summary>
        /// Fire's each time the 'Last Active' option is selected in the trialware
        /// report section.
        /// </summary>
        private void GetLastActiveData()
        {
            // Whole days since the trial start, which sizes both the volume details and the graph
            // range. For example, 75 days falls in the ONE_HUNDRED_TWELVE_DAYS range while still
            // being viewed by days.
            uint numDays = (uint)DateTime.Today.Subtract(_productData.TrialwareStartDate).Days;
            ApiHelper.VolumeDataManager_RequestRwSummaryData(numDays);
            _nonExpiredVolumeDetails = new VolumeListHistoryPerformance(_settingsManager.VolumeHealthDetails, numDays);

            // Note; this is quite unusual, since we're specifying to go all the way to the 
            // beginning of time. Therefore, we must also specify day as the chart view range
            ApiHelper.HistoryDataManager_RequestGraphData(string.Empty, VIEW_BY.DAYS, GetGraphRange(numDays));

        }

        /// <summary>
        /// Ignored in projected mode, where the access time stays at its fixed value. Otherwise
        /// PctReadTimeImprovement is divided by 100, so 27 becomes 0.27 and displays as "27%".
        /// </summary>
        private void VolumeDataManager_OnUpdatedRwSummaryData()
        {
            LogHelper.Log(LogLevel.Debug, "<-- API Callback: VolumeDataManager.OnUpdatedRwSummaryData (TrialwareReportViewModel)");

            if (IsProjected)
            {
                return;
            }

            AccessTimePercent = (VolumeDataManager.GetInstance().RWSummaryData.PctReadTimeImprovement / 100.0);

            Execute.OnUIThread(VolumeDataAvailable);
        }

        /// <summary>
        /// Expired mode needs two replies: the history request, sized by the fractional expired
        /// days, and the perf report for every volume GUID in the health details. The view is
        /// notified only after both have arrived.
        /// </summary>
        void GetExpiredData()
        {
            _expiredVolumeDetails = new ExpiredVolumeListDetails(_settingsManager.VolumeHealthDetails);

            RequestHistoryData(GetNumExpiredDays());
            string volumeGUIDs = _settingsManager.VolumeHealthDetails.GetVolumeGUIDs();
            ApiHelper.PerfReportDataManager_RequestExpiredPerfReportData(volumeGUIDs);
        }

        /// <summary>
        /// The home action stays disabled while the product still requires the profile to be
        /// completed.
        /// </summary>
        public bool IsGoHomeEnabled
        {
            get
            {
                return !_productData.MustCompleteProfile;
            }
        }
        /// <summary>
        /// View granularity and range both come from the same day count. For example, 40 days gives
        /// WEEKS with FIFTY_SIX_DAYS, and 150 days gives MONTHS with ONE_HUNDRED_EIGHTY_DAYS.
        /// </summary>
        private void RequestHistoryData(double numDays)
        {
            VIEW_BY viewBy = GetChartViewBy(numDays);

            GRAPH_RANGE graphRange = GetGraphRange(numDays);

            ApiHelper.HistoryDataManager_RequestGraphData(string.Empty, viewBy, graphRange);
        }

        /// <summary>
        /// Picks the smallest range that covers numDays, capped at the largest. For example, 31
        /// gives FIFTY_SIX_DAYS, and both 200 and 500 give THREE_HUNDRED_SIXTY_DAYS.
        /// </summary>
        static GRAPH_RANGE GetGraphRange(double numDays)
        {
            
            return
                (numDays <= 30)
                    ? GRAPH_RANGE.THIRTY_DAYS
                    : (numDays <= 56)
                        ? GRAPH_RANGE.FIFTY_SIX_DAYS
                        : (numDays <= 112)
                            ? GRAPH_RANGE.ONE_HUNDRED_TWELVE_DAYS
                            : (numDays <= 180)
                                ? GRAPH_RANGE.ONE_HUNDRED_EIGHTY_DAYS
                                : GRAPH_RANGE.THREE_HUNDRED_SIXTY_DAYS;
        }

        /// <summary>
        /// Rebuilds all three history series from a trailing window of the shared history list. In
        /// Last Active mode, the window is anchored at the install day instead. Then it updates the
        /// headline counts and announces the data according to the mode.
        /// </summary>
        private void OnUpdatedHistoryData()
        {
            LogHelper.Log(LogLevel.Debug, "<-- API Callback: HistoryDataManager.OnUpdatedHistoryData (TrialwareViewModel)");


            // New Chart Data
            DataSeries fragmentationIncreaseChartData = new DataSeries();
            // New series objects are built locally and swapped in afterwards, so bindings never
            // see a half-filled series.
            DataSeries fragmentationPreventedChartData = new DataSeries();
            DataSeries fragmentationEliminatedChartData = new DataSeries();

            HistoryData latestHistoryData = null;

            LogHelper.Log("Before:  TrialwareReportViewModel.OnUpdaedHistoryData(): HistoryDataManager.HistoryDataLock");
            lock (_historyDataManager.HistoryDataLock)
            {
                LogHelper.Log("In:      TrialwareReportViewModel.OnUpdaedHistoryData(): HistoryDataManager.HistoryDataLock");
                // The list is read only inside the lock; after the lock is released, only the
                // built series and the last entry are used.
                var rawhistoryData = _historyDataManager.historyDataList;

                // When the user expires, the actual number of days is fewer than the amount of time expired
                // when IsLastActive, we don't need to know how many days we actually expired, 
                var totalNumExpiredDays = (int)(IsLastActive
                                                    ? _productData.TotalTrialDays
                                                    : IsExpired ? (uint)GetNumExpiredUnits() : GetNumActiveDays());

                // We may wish to throw a DKCore exception, in this case, since it's an impossible scenario for non-'last active' case (expired > days most recent > history)
                // Nevertheless it's out here so (for now) simply use a hard-coded 0.
                var displayRangeStart =  (IsLastActive ? GetLastActiveStartNumber(rawhistoryData.Count) : rawhistoryData.Count - totalNumExpiredDays);

                // Determine visible end range
                var displayRangeEnd = (IsLastActive ? totalNumExpiredDays + displayRangeStart : rawhistoryData.Count);
                // The above can never be negative, and if it's greater than the size of the list, fall back to the size of the list
                if(displayRangeEnd > rawhistoryData.Count)
                    displayRangeEnd = rawhistoryData.Count;

                // X values are 1-based positions within the window, not dates. For example, a
                // window from 82 to 100 produces x values 1 through 18.
                int xAxisTitleCounter = 0;
                // A negative start means the list is shorter than the requested span. For example,
                // Count 10 with 18 days gives -8, which is clamped to 0, so all 10 entries are
                // shown.
                if (displayRangeStart < 0)
                    displayRangeStart = 0;

                // Window examples: in active mode with Count 100 and 18 active days, the loop runs
                // from index 82 to 100. In Last Active mode with Count 100, an install 70 days ago
                // and 30 total trial days, it runs from 30 to 60.
                for (var i = displayRangeStart; i < displayRangeEnd; ++i)
                {
                    ++xAxisTitleCounter;

                    // After the loop this variable holds the last entry in the window, which
                    // supplies the headline counts below.
                    latestHistoryData = (HistoryData)rawhistoryData[i];
                    fragmentationIncreaseChartData.Add(new DataPoint(xAxisTitleCounter, latestHistoryData.SysHighestTotalExcessFragments));
                    fragmentationPreventedChartData.Add(new DataPoint(xAxisTitleCounter, latestHistoryData.SysWRCumFragsPrevented));
                    fragmentationEliminatedChartData.Add(new DataPoint(xAxisTitleCounter, latestHistoryData.SysCumFragmentsEliminated));
                }
            }
            LogHelper.Log("After:   TrialwareReportViewModel.OnUpdaedHistoryData(): HistoryDataManager.HistoryDataLock");

            // Replace Chart Data
            _fragmentationIncreaseChartData = fragmentationIncreaseChartData;
            // Replaced outside the lock. Projected-mode series from GetProjectedData are
            // overwritten here too if a history update arrives.
            _fragmentationPreventedChartData = fragmentationPreventedChartData;
            _fragmentationEliminatedChartData = fragmentationEliminatedChartData;

            // If the window is empty, the previous headline counts are kept.
            if (latestHistoryData != null)
            {
                _numFragmentsIncreased = latestHistoryData.SysHighestTotalExcessFragments;
                _numFragmentsPrevented = latestHistoryData.SysWRCumFragsPrevented;
                _numFragmentsEliminated = latestHistoryData.SysCumFragmentsEliminated;
            }

            // This flag must be set before the checks below; the perf callback reads it to decide
            // whether to raise its own event.
            IsHistoryDataAvailable = true;

            // Active and Last Active views depend only on history, so they are announced at once.
            // Expired mode waits for perf data as well.
            if ((TrialwareReportType == TrialwareReportType.Active) || IsLastActive)
            {
                Execute.OnUIThread(HistoryDataAvailable);
            }
            // Expired
            // Wait for perf data before notifying that the data is complete.
            else if (IsPerfDataAvailable)
            {
                Execute.OnUIThread(HistoryDataAvailable);
            }

            // Every header text and chart property depends on the values just replaced, so all
            // bindings are refreshed.
            NotifyAllPropertiesChange();
        }
        /// <summary>
        /// Determines which element in the historical data backlist should be used to get historical data
        /// used when "isLastActive" is true
        /// </summary>
        /// <param name="rawCount"> Number of elements in the history data list </param>
        /// <returns> Index of the element in the passed list of history that should be used to determine the daily
        ///  date of the last active day		</returns>
        private int GetLastActiveStartNumber(int rawCount)
        {
            // The start index is the list count minus the whole days since install, and it can be
            // negative; the caller clamps it to 0. For example, Count 100 with an install 70 days
            // ago gives 30.
            var installDate = _productData.TrialwareStartDate;
            var numActiveDays = DateTime.Today.Subtract(installDate).Days;
            
            var timeLastActiveStart = rawCount - numActiveDays;

            return timeLastActiveStart;
        }

        /// <summary>
        /// Returns the number expired days in the correct view by unit.
        /// </summary>
        /// <returns>Number of days, weeks, or months.</returns>
        private int GetNumExpiredUnits()
        {
            // Converts the expired days into the same unit the chart uses, so the window holds one
            // entry per displayed unit. For example, 45.2 days becomes WEEKS and ceil(6.46) = 7,
            // 20.9 days becomes DAYS truncated to 20, and 200 days becomes MONTHS as ceil(200/30)
            // = 7.
            int result;

            double expiredDays = GetNumExpiredDays();
            VIEW_BY viewBy = GetChartViewBy(expiredDays);

            switch (viewBy)
            {
                case VIEW_BY.WEEKS:
                    result = (int)Math.Ceiling(expiredDays / 7.0);
                    break;

                case VIEW_BY.DAYS:
                    result = (int)expiredDays;
                    break;

                default:
                    result = (int)Math.Ceiling(expiredDays / 30.0);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reads the singleton perf report and builds the two-bar series. It sets
        /// IsPerfDataAvailable, and raises PerfDataAvailable only if history data has already
        /// arrived.
        /// </summary>
        private void OnUpdatedPerfReportExpiredDataManager()
        {
            LogHelper.Log(LogLevel.Debug, "<-- API Callback: PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager (TrialwareReportViewModel)");

            var perfReportData = PerfReportDataManager.GetInstance();
            _activePercent = perfReportData.PctLowPerfFileAfterInstall;
            _expiredPercent = perfReportData.PctLowPerfFileAfterExpire;

            // The comparison is strict, so equal percentages keep the most-degraded-volume section
            // hidden.
            _showMostDegradedVolumeSection = _expiredPercent > _activePercent;

            // The series holds the expired bar first and the active bar second. Each label embeds
            // its own percent through the same resource formats used by the percent text
            // properties.
            _lowPerformingFilesChartData = new DataSeries(2)
                {
                    new DataPoint(string.Format(Resources.Trialware_Expired_ChartLabel, _expiredPercent), _expiredPercent),
                    new DataPoint(string.Format(Resources.Trialware_Active_ChartLabel, _activePercent), _activePercent)
                };

            IsPerfDataAvailable = true;

            if (IsHistoryDataAvailable)
            {
                Execute.OnUIThread(PerfDataAvailable);
            }

            NotifyAllPropertiesChange();
        }
        #endregion

        #region Trialware Report Type Helpers

        /// <summary>
        /// The order matters: the constructor selects First(), so the Expired option must be first
        /// to avoid a Last Active fetch at startup.
        /// </summary>
        private static List<TrialwareReport> GetTrialwareReportTypes()
        {
            return new List<TrialwareReport>
            {
                new TrialwareReport { Name = Resources.TrialwareExpired, Type = TrialwareReportOption.Expired },
                new TrialwareReport { Name = Resources.LastActive, Type = TrialwareReportOption.LastActive }
            };
        }

        #endregion

        #region ITrialwareReport Members
        /// <summary>
        /// Requires both expiry and the Expired option. An expired install viewing Last Active
        /// therefore gets the non-expired chart layout in the view and in the printed report.
        /// </summary>
        public bool ShowExpired
        {
            get { return IsExpired && SelectedTrialwareReport.Type == TrialwareReportOption.Expired; }
        }

        public bool IsEmbedded { get; set; }

        /// <summary>
        /// The format is always filled with the letter 'C'.
        /// </summary>
        public string MostDegradedVolume
        {
            get
            {
                return String.Format(Resources.Trialware_MostDegradedVolume_Header, 'C');
            }
        }

        /// <summary>
        /// Hidden before expiry even if an earlier perf callback set the flag.
        /// </summary>
        public bool ShowMostDegradedVolumeSection
        {
            get
            {
                return IsExpired && _showMostDegradedVolumeSection;
            }
        }

        public TrialwareReportType TrialwareReportType
        {
            get
            {
                // Precedence is Expired, then Projected, then Active, so an install flagged as
                // both expired and projected is treated as expired.
                return IsExpired ? TrialwareReportType.Expired : IsProjected ? TrialwareReportType.Projected : TrialwareReportType.Active;
            }
        }

        /// <summary>
        /// True if the end user has installed and the tracking period has completed.
        /// </summary>
        public bool IsExpired
        {
            get { return _productData.IsExpired; }
        }

        /// <summary>
        /// True if the end user has not installed.
        /// </summary>
        public bool IsProjected
        {
            get 
            {
                return _productData.IsProjected;
            }
        }

        public uint TrialDaysLeft
        {
            get
            {
                return _productData.TrialDaysLeft;
            }
        }

        public string TrialwareExpirationText
        {
            get
            {
                // Text depends on the profile type. With a grace period, it shows the days left
                // until the profile expires, then falls back to the mandatory text. Any other type
                // yields an empty string.
                switch (_productData.ProfileType)
                {
                    case TrialwareProfileType.NoneRequired:
                        return Resources.Trialware_Profile_NotRequired;

                    case TrialwareProfileType.Mandatory:
                        return Resources.Trialware_Profile_Mandatory;

                    case TrialwareProfileType.MandatoryWithGracePeriod:
                        if (!_productData.IsProfileExpired)
                        {
                            // Exactly 1 uses the singular day word; any other count, including 0,
                            // uses the plural.
                            return (_productData.ProfileDaysLeft == 1) ?
                                string.Format(Resources.Trialware_Profile_MandatoryWithGracePeriod, _productData.ProfileDaysLeft, Resources.Common_DayLowercase) :
                                string.Format(Resources.Trialware_Profile_MandatoryWithGracePeriod, _productData.ProfileDaysLeft, Resources.Common_DaysLowercase);
                        }
                        return Resources.Trialware_Profile_Mandatory;

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Header text for the overall report.
        /// </summary>
        public string PageHeaderSubText
        {
            get
            {
                // Projected mode labels the page as projected; other modes use the shared "updated
                // yesterday" message.
                return (IsProjected ? Resources.Trialware_ProjectedResults : CommonFunctions.GetYesterdayUpdateMessage());
            }

        }

        public string TrialwareActivePercentText
        {
            get
            {
                // Uses the same format as the active bar's label in the perf chart, so the text
                // and the chart agree.
                return String.Format(Resources.Trialware_Active_ChartLabel, _activePercent);
            }
        }

        public string TrialwareExpiredPercentText
        {
            get
            {
                return String.Format(Resources.Trialware_Expired_ChartLabel, _expiredPercent);
            }
        }

        public string DaysUntilTrialwareExpiresMessageText
        {
            get
            {
                // The check is against 1 only, so 0 days left uses the plural "will expire"
                // message.
                return (TrialDaysLeft != 1) ?
                    string.Format(Resources.Trialware_Message_WillExpire, TrialDaysLeft) :
                    string.Format(Resources.Trialware_Message_WillExpireOneDay, TrialDaysLeft);
            }
        }

        public TrialwareReport SelectedTrialwareReport
        {
            get { return _selectedTrialwareReport; }
            set
            {
                // Reference equality; re-selecting the same option object does nothing and sends
                // no notifications.
                if (value == _selectedTrialwareReport)
                {
                    return;
                }

                _selectedTrialwareReport = value;

                // Only Last Active starts a fetch here. Choosing Expired just changes which
                // sections the bindings show.
                if (value.Type == TrialwareReportOption.LastActive)
                {
                    GetLastActiveData();
                }
                
                NotifyAllPropertiesChange();
            }
        }

        public List<TrialwareReport> TrialwareReports
        {
            get
            {
                return _trialwareReportTypes;
            }
            // Assigning replaces the whole option list but leaves SelectedTrialwareReport as it
            // was.
            set
            {
                _trialwareReportTypes = value;

                NotifyOfPropertyChange(() => TrialwareReports);
            }
        }

        public string VolumeDetailsHeaderText 
        {
            get 
            {
                // In projected mode the header gets the projected-results suffix after the shared
                // separator.
                return (IsProjected) ? Resources.Trialware_VolumeDetails_Header + AppConstants.SpaceDashSpace + Resources.Trialware_ProjectedResults : Resources.Trialware_VolumeDetails_Header;
            }
        }

        public string ReadWriteAccessTimeHeaderText 
        {
            get
            {      
                // Projected mode shows the projected-results text. Otherwise the "0%" format
                // scales the fraction, so 0.34 becomes "34%".
                return (IsProjected) ?
                    String.Format(Resources.Trialware_FasterReadWriteAccessTime_Header, Resources.Trialware_ProjectedResults) :
                    String.Format(Resources.Trialware_FasterReadWriteAccessTime_Header, ((AccessTimePercent).ToString("0%")));
            }
        }

        public string FragmentationPreventedHeaderText
        {
            get
            {
                // Projected mode shows the projected-results suffix instead of a count; other
                // modes embed NumFragmentsPrevented through the fragment-count label.
                return (IsProjected) ?
                    Resources.Trialware_FragPreventedIntelliWrite_Header + AppConstants.SpaceDashSpace + Resources.Trialware_ProjectedResults :
                    Resources.Trialware_FragPreventedIntelliWrite_Header + AppConstants.SpaceDashSpace + String.Format(Resources.Label_NumFragments, NumFragmentsPrevented);
            }
        }

        public string FragmentationEliminatedHeaderText
        {
            get
            {
                // Same rule as the prevented header, using NumFragmentsEliminated.
                return (IsProjected) ?
                    Resources.Trialware_FragEliminated_Header + AppConstants.SpaceDashSpace + Resources.Trialware_ProjectedResults :
                    Resources.Trialware_FragEliminated_Header + AppConstants.SpaceDashSpace + String.Format(Resources.Label_NumFragments, NumFragmentsEliminated);
            }
        }

        public string FragmentsPreventedText
        {
            get
            {
                // The count appears in the chart title only in projected mode, formatted with
                // group separators ("n0": 12345 becomes 12,345 in en-US). Other modes pass an
                // empty string, because their header already carries the count.
                return String.Format(Resources.Trialware_FragPreventedIntelliWrite_ChartTitle, IsProjected ? NumFragmentsPrevented.ToString("n0") : String.Empty);
            }
        }

        public string FragmentsEliminatedText
        {
            get
            {
                // Same rule as FragmentsPreventedText, for eliminated fragments.
                return String.Format(Resources.Trialware_FragEliminated_ChartTitle, IsProjected ? NumFragmentsEliminated.ToString("n0") : String.Empty);
            }
        }

        public string FragmentationIncreaseSinceExpirationHeaderText
        {
            get
            {
                // Uses the excess-fragment count from the last history entry in the current
                // window.
                return String.Format(Resources.Trialware_FragmentationIncrease_HeaderWithFragments, NumFragmentsIncreased);
            }
        }

        public string FragmentationIncreaseTitleXAxis
        {
            get
            {
                // Uses the same GetChartViewBy call on expired days as GetNumExpiredUnits, so the
                // axis label names the unit that the increase chart's points actually use.
                VIEW_BY viewBy = GetChartViewBy(GetNumExpiredDays());

                string viewByDescription;

                switch (viewBy)
                {
                    case VIEW_BY.WEEKS:
                        viewByDescription = Resources.Label_Weeks;
                        break;

                    case VIEW_BY.DAYS:
                        viewByDescription = Resources.Label_Days;
                        break;

                    default:
                        viewByDescription = Resources.Label_Months;
                        break;
                }


                return String.Format(Resources.Trialware_FragmentationIncrease_ChartTitleXAxis, viewByDescription);
            }
        }

        public string FragmentationPreventedEliminatedTitleXAxisLeft
        {
            get
            {
                // Projected charts run from the present into the future; the others run from
                // installation to the present.
                return IsProjected ? Resources.Common_Present : Resources.Common_DateInstalled;
            }
        }

        public string FragmentationPreventedEliminatedTitleXAxisRight
        {
            get
            {
                return IsProjected ? Resources.Common_Future : Resources.Common_Present;
            }
        }

        public long NumFragmentsIncreased
        {
            get
            {
                return _numFragmentsIncreased;
            }
        }

        public long NumFragmentsPrevented
        {
            get
            {
                return _numFragmentsPrevented;
            }
        }

        public long NumFragmentsEliminated
        {
            get
            {
                return _numFragmentsEliminated;
            }
        }
        
        public DataSeries FragmentationIncreaseChartData
        {
            get
            {
                return _fragmentationIncreaseChartData;
            }
        }

        public DataSeries LowPerformingFilesChartData
        {
            get
            {
                return _lowPerformingFilesChartData;
            }
        }

        /// <summary>
        /// Shows the trialware profile window.
        /// </summary>
        /// <returns>True if succeeded.</returns>
        public bool ShowProfileWindow()
        {
            // Shows the profile browser as a modal dialog, then casts it to the concrete view
            // model to read HasRegistered; a different implementation would make that cast throw.
            // Bindings are refreshed only when registration did not happen.
            IWindowManager windowManager = Container.Get<IWindowManager>();

            IProfileBrowser profileBrowser = Container.Get<IProfileBrowser>();

            windowManager.ShowDialog(profileBrowser);

            if (((ProfileBrowserWindowViewModel)profileBrowser).HasRegistered)
            {
                return true;
            }

            NotifyAllPropertiesChange();

            return false;
        }

        public DataSeries FragmentationEliminatedChartData
        {
            get
            {
                return _fragmentationEliminatedChartData;
            }
        }

        public DataSeries PreventedByIntelliWriteChartData
        {
            get
            {
                return _fragmentationPreventedChartData;
            }
        }

        public bool IsProfileCompleted
        {
            get { return _productData.IsProfileCompleted; }
        }

        public void ShowHelp()
        {
            AppHelper.ShowHelp();
        }

        #endregion

        #region Settings

        /// <summary>
        /// Each expander state is read and written straight through Settings.Default, and these
        /// setters raise no property change notification.
        /// </summary>
        public bool IsHandlingFragmentationExpanded
        {
            get { return Settings.Default.Trialware_IsHandlingFragmentationExpanded; }
            set { Settings.Default.Trialware_IsHandlingFragmentationExpanded = value; }
        }

        public bool IsFragmentationIncreaseExpanded
        {
            get { return Settings.Default.Trialware_IsFragmentationIncreaseExpanded; }
            set { Settings.Default.Trialware_IsFragmentationIncreaseExpanded = value; }
        }

        public bool IsMostFragmentedVolumeExpanded
        {
            get { return Settings.Default.Trialware_IsMostFragmentedVolumeExpanded; }
            set { Settings.Default.Trialware_IsMostFragmentedVolumeExpanded = value; }
        }

        public bool IsFragPreventedIntelliWriteExpanded
        {
            get { return Settings.Default.Trialware_FragPreventedIntelliWriteExpanded; }
            set { Settings.Default.Trialware_FragPreventedIntelliWriteExpanded = value; }
        }

        public bool IsFragmentationEliminatedExpanded
        {
            get { return Settings.Default.Trialware_FragmentationEliminatedExpanded; }
            set { Settings.Default.Trialware_FragmentationEliminatedExpanded = value; }
        }

        public bool IsReadWriteAccessTimeExpanded
        {
            get { return Settings.Default.Trialware_ReadWriteAccessTimeExpanded; }
            set { Settings.Default.Trialware_ReadWriteAccessTimeExpanded = value; }
        }

        public bool IsVolumeDetailsNotExpiredExpanded
        {
            get { return Settings.Default.Trialware_VolumeDetailsNotExpiredExpanded; }
            set { Settings.Default.Trialware_VolumeDetailsNotExpiredExpanded = value; }
        }

        public bool IsVolumeDetailsExpiredExpanded
        {
            get { return Settings.Default.Trialware_VolumeDetailsExpiredExpanded; }
            set { Settings.Default.Trialware_VolumeDetailsExpiredExpanded = value; }
        }

        #endregion

        #region Reporting

        /// <summary>
        /// Used to save this Report as a PDF.
        /// </summary>
        public override string ReportName
        {
            get
            {
                // Fixed report identifier, separate from the localized save file name below.
                return "TrialwareReport";
            }
        }

        public override string ReportSaveName
        {
            get { return Resources.Reports_Trialware_FileName; }
        }

        /// <summary>
        /// This represents the list of Report Parameters to be passed to this report, if any.
        /// </summary>
        public override List<Microsoft.Reporting.WinForms.ReportParameter> ReportParameters
        {
            get
            {
                // Builds a new list on every read, drawing on the current header texts and flags.
                // Booleans are written with the invariant culture, so the report always receives
                // "True" or "False".
                var result = new List<Microsoft.Reporting.WinForms.ReportParameter>();

                result.AddParameter("AccessTimePercent", AccessTimePercent.ToString("0%"));
                result.AddParameter("FragmentationEliminatedHeaderText", FragmentationEliminatedHeaderText);
                result.AddParameter("FragmentationPreventedHeaderText", FragmentationPreventedHeaderText);
                result.AddParameter("MostDegradedVolume", MostDegradedVolume);
                result.AddParameter("ReadWriteAccessTimeHeaderText", ReadWriteAccessTimeHeaderText);
                // The page header and subtext are joined with no separator between them.
                result.AddParameter("ReportTitle", Resources.Trialware_PageHeader_TrialwareReport + PageHeaderSubText);
                result.AddParameter("ShowExpired", ShowExpired.ToString(System.Globalization.CultureInfo.InvariantCulture));
                result.AddParameter("Trialware_FragEliminated_ChartTitle", Resources.Trialware_FragEliminated_ChartTitle);
                result.AddParameter("Trialware_FragmentationIncrease_ChartTitle", Resources.Trialware_FragmentationIncrease_ChartTitle);
                result.AddParameter("FragmentationIncreaseTitleXAxis", FragmentationIncreaseTitleXAxis);
                result.AddParameter("VolumeDetailsHeaderText", VolumeDetailsHeaderText);
                result.AddParameter("ShowMostDegradedVolumeSection", ShowMostDegradedVolumeSection.ToString(System.Globalization.CultureInfo.InvariantCulture));
                return result;
            }
        }

        /// <summary>
        /// A VolumeTable source is always added, as an empty table when details are null.
        /// Improvement is formatted with "P0", which turns a fraction into a whole percent, and
        /// counts use "n0".
        /// </summary>
        private void AddVolumeTableSource(List<Microsoft.Reporting.WinForms.ReportDataSource> dataSources)
        {
            var volumeTableDataTable = new TrialwareReportDataSet.VolumeTableDataTable();

            if (NonExpiredVolumeDetails != null)
            {
                foreach (VolumeDetailPerformanceHistory volume in NonExpiredVolumeDetails)
                {
                    volumeTableDataTable.AddVolumeTableRow(
                        volume.Volume,
                        volume.ReadWriteImprovement.ToString("P0"),
                        volume.FragmentsPrevented.ToString("n0"),
                        volume.InstantDefrag.ToString("n0"),
                        volume.FragmentsEliminated.ToString("n0"));
                }
            }

            dataSources.AddDataSource("VolumeTable", volumeTableDataTable);
        }

        public void AddExpiredVolumeDetails(List<Microsoft.Reporting.WinForms.ReportDataSource> dataSources)
        {
            // Mirrors the volume table for expired details. Its percent columns are formatted with
            // "n0" and therefore carry no percent sign.
            var expiredVolumeTableDataTable = new TrialwareReportDataSet.ExpiredVolumeTableDataTable();

            if (ExpiredVolumeDetails != null)
            {
                foreach (TrialwareExpiredVolumeDetail volume in ExpiredVolumeDetails)
                {
                    expiredVolumeTableDataTable.AddExpiredVolumeTableRow(
                        volume.Volume,
                        volume.FilesWithPerformanceLoss.ToString("n0"),
                        volume.TotalExcessFragments.ToString("n0"),
                        volume.PercentFileFragmentation.ToString("n0"),
                        volume.PercentLowPerformingFreeSpace.ToString("n0"));
                }
            }

            dataSources.AddDataSource("ExpiredVolumeTable", expiredVolumeTableDataTable);
        }
        /// <summary>
        /// This represents the list of data sources (tables and charts) that this report prints.
        /// </summary>
        public override List<Microsoft.Reporting.WinForms.ReportDataSource> ReportDataSources
        {
            get
            {
                // Built fresh on every read: the two tables, then the Charts source, which renders
                // its chart bitmaps each time.
                var result = new List<Microsoft.Reporting.WinForms.ReportDataSource>();
                AddVolumeTableSource(result);
                AddExpiredVolumeDetails(result);
                AddChartsDataSource(result);

                return result;
            }
        }

        private void AddChartsDataSource(List<Microsoft.Reporting.WinForms.ReportDataSource> dataSources)
        {
            // Charts that are not rendered stay null, so the single Charts row has null image
            // columns for sections the report does not show.
            byte[] preventedByIntelliWriteBytes = null;
            byte[] fragmentationIncreaseBytes = null;
            byte[] fragmentationEliminatedBytes = null;
            byte[] lowPerformingFileBytes = null;
            byte[] readWriteAccessGaugeBytes = null;

            // The expired layout renders only the fragmentation-increase chart. The other layout
            // renders the prevented chart, the eliminated chart and the access-time gauge.
            if (ShowExpired)
            {
                var fragmentationIncreaseChartControl = new TrialFragIncreaseBarChartControl();

                fragmentationIncreaseBytes = PrintHelper.GenerateBitmapForReport(
                    fragmentationIncreaseChartControl,
                    FragmentationIncreaseChartData, this
                    );
            }
            else
            {
                var preventedByIntelliWriteChartControl = new TrialFragPreventedBarChartControl();
                var fragmentationEliminatedChartControl = new TrialFragEliminatedBarChartControl();
                var fragmentationEliminationGaugeChartControl = new GaugeChartControl();

                preventedByIntelliWriteBytes = PrintHelper.GenerateBitmapForReport(
                    preventedByIntelliWriteChartControl,
                    PreventedByIntelliWriteChartData, this
                    );

                fragmentationEliminatedBytes = PrintHelper.GenerateBitmapForReport(
                    fragmentationEliminatedChartControl,
                    FragmentationEliminatedChartData, this
                    );

                // The gauge draws from its Percent property rather than from a series, so the
                // value is set first and an empty series list is passed.
                fragmentationEliminationGaugeChartControl.Percent = AccessTimePercent;
                readWriteAccessGaugeBytes = PrintHelper.GenerateBitmapForReport(
                    fragmentationEliminationGaugeChartControl,
                    new List<DataSeries>(), this
                    );
            }

            // The low-performing chart also needs the perf callback's series, which is null until
            // perf data has arrived.
            if (ShowMostDegradedVolumeSection && _lowPerformingFilesChartData != null)
            {
                TrialLowPerformingHorizontalBarChartControl lowPerformingFilesChartControl = new TrialLowPerformingHorizontalBarChartControl();


                lowPerformingFileBytes = PrintHelper.GenerateBitmapForReport(
                    lowPerformingFilesChartControl,
                    LowPerformingFilesChartData, this
                    );
            }

            // A single row carries all five images, in the order the report's Charts table
            // expects.
            var dt = new TrialwareReportDataSet.ChartsDataTable();

            dt.AddChartsRow(preventedByIntelliWriteBytes,
                fragmentationEliminatedBytes,
                fragmentationIncreaseBytes,
                lowPerformingFileBytes,
                readWriteAccessGaugeBytes);

            dataSources.AddDataSource("Charts", dt);
        }
        #endregion
    }
}
