/*
 * Exposes activity statistics from a shared stat manager to the Activity Monitor screen and to a
 * printable report. The constructor gets the stat manager and settings manager from the container,
 * subscribes to their events, and starts a one-minute timer. Timer ticks, activation and volume
 * changes all lead to Refresh, which restarts the timer and asks the stat manager to refresh. Stat
 * manager update events raise property-change notifications and are forwarded to this class's own
 * events, mostly only while the screen is active. Section expansion flags live in application
 * settings, and report parameters and data sources are rebuilt from the same bound properties each
 * time they are read.
 */
using Zalvodor.Contracts;
using Zalvodor.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Threading;
using System.Linq;
using Zalvodor.UserControls;
using Zalvodor.Utils;
using Zalvodor.Reports;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// ViewModel for the Activity Monitor
    /// </summary>
    [Export(typeof(IActivityMonitor)), PartCreationPolicy(CreationPolicy.Shared)]
    public class ActivityMonitorViewModel : DkScreen, IActivityMonitor
    {
        /// <summary>
        /// These events carry no data and are only raised through Execute.OnUIThread by the
        /// handlers below, so listeners re-read the chart properties themselves.
        /// </summary>
        public event Action UpdateFragmentsHandledStats;
        public event Action UpdateFragmentsPreventedStats;
        public event Action UpdateResourcesUsedStats;
        public event Action RecentlyFragmentedFilesUpdate;
        #region member fields
        /// <summary>
        /// Drives AutoRefresh once a minute; Refresh restarts it, so the next tick always comes a
        /// full interval after the latest refresh.
        /// </summary>
        private readonly DispatcherTimer _timer = new DispatcherTimer();
        private readonly StatManager _statManager;
        private readonly Zalvodor.Properties.Settings _settings;
        private readonly SettingsManager _settingsManager;
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public ActivityMonitorViewModel()
        {
            _settings = Zalvodor.Properties.Settings.Default;
            // The explicit casts tie this class to the concrete StatManager and SettingsManager
            // types whose extra members it reads; if the container returned another
            // implementation, the cast would throw InvalidCastException.
            _statManager = (StatManager)Container.Get<IStatManager>();
            _statManager.FragmentsHandledUpdate += FragmentsHandledUpdate;
            _statManager.FragmentsPreventedUpdate += FragmentsPreventedUpdate;
            _statManager.ResourcesUsedUpdate += ResourcesUsedUpdate;
            _statManager.IoDataUpdate += IoDataUpdate;
            // Unlike the other stat manager handlers, this forwarding lambda has no IsActive
            // check, so it forwards the event even while the screen is inactive.
            _statManager.RecentlyFragmentedFilesUpdate += () => Execute.OnUIThread(RecentlyFragmentedFilesUpdate);

            // Enables updating of data upon volume changes
            _settingsManager = (SettingsManager)Container.Get<ISettingsManager>();
            // Refresh is subscribed directly rather than through AutoRefresh, so a volume change
            // refreshes the stats whether or not the screen is active.
            _settingsManager.VolumeChange += Refresh;

            // StartTimer must run only once, because each call attaches another Tick handler.
            StartTimer();
        }

        /// <summary>
        /// start the refresh timer
        /// </summary>
        private void StartTimer()
        {
            // create the auto-refresh timer
            _timer.Interval = TimeSpan.FromMinutes(1);
            // The timer keeps ticking while the screen is inactive; AutoRefresh decides whether
            // the tick does any work.
            _timer.Tick += (sender, args) => AutoRefresh();
            _timer.Start();
        }
        #endregion

        #region methods
        /// <summary>
        /// Perform a refresh when the page is activated
        /// </summary>
        public override void Activate()
        {
            // Refreshes as soon as the page is shown instead of waiting up to a minute for the
            // next timer tick.
            Refresh();
        }

        /// <summary>
        /// periodic refreshing
        /// </summary>
        public override void AutoRefresh()
        {
            // Skips the stat refresh while the screen is inactive but leaves the timer running, so
            // refreshing resumes automatically on the next tick after activation.
            if (IsActive)
                Refresh();
        }

        /// <summary>
        /// restart the refresh timer and refresh the stat data
        /// </summary>
        public override void Refresh()
        {
            // Stopping and starting again resets the countdown. For example, if a tick fires at
            // 0:00 and a volume change triggers Refresh at 0:40, the next automatic tick comes at
            // 1:40, not 1:00.
            _timer.Stop();
            _timer.Start();
            _statManager.Refresh();
        }
        #endregion

        #region event handlers - data updates from StatManager

        /// <summary>
        /// Event whenever data disk I/O has changed and need to be refreshed
        /// </summary>
        public void IoDataUpdate()
        {
            // Updates that arrive while the screen is inactive are dropped without raising any
            // notification.
            if (!IsActive)
                return;

            // The text property is built from DiskAccessesSaved, so both are notified to keep the
            // value and its formatted heading in step.
            NotifyOfPropertyChange(() => DiskAccessesSaved);
            NotifyOfPropertyChange(() => DiskAccessSavedText);
        }


        /// <summary>
        /// Event whenever fragments handled data has changed and need to be refreshed
        /// </summary>
        public void FragmentsHandledUpdate()
        {
            if (!IsActive)
                return;

            // Both texts are notified here because this handler is the only one in this class that
            // signals changes to the read/write improvement figure.
            NotifyOfPropertyChange(() => TotalFragmentationHandledText);
            NotifyOfPropertyChange(() => ReadWriteAccessImprovementText);
            // The event follows the notifications so that listeners redrawing fragment charts read
            // the same refreshed data.
            Execute.OnUIThread(UpdateFragmentsHandledStats);
        }

        /// <summary>
        /// Event whenever resources used by zalvodor have changed and need to be refreshed
        /// </summary>
        public void ResourcesUsedUpdate()
        {
            if (!IsActive)
                return;

            NotifyOfPropertyChange(() => AvailableResourcesUsedText);
            Execute.OnUIThread(UpdateResourcesUsedStats);
        }

        /// <summary>
        /// Event whenever fragments prevented data has changed and need to be refreshed
        /// </summary>
        public void FragmentsPreventedUpdate()
        {
            if (!IsActive)
                return;

            // No bound text depends on prevented-fragment data, so only the chart event is
            // forwarded.
            Execute.OnUIThread(UpdateFragmentsPreventedStats); 
        }
        #endregion

        #region expander

        /// <summary>
        /// Message shown if most recent stat data is not up to date (from yesterday)
        /// </summary>
        public string LastStatusUpdateMessage
        {
            // Recomputed on every read; this class raises no change notification for it.
            get { return CommonFunctions.GetYesterdayUpdateMessage(); }
        }

        //each section expansion state
        public bool IsReadWriteAccessExpanded
        {
            // Each expansion flag reads and writes the shared Settings.Default instance directly.
            // This class never calls Save, so whether the state persists depends on other code.
            get { return _settings.Activity_IsReadWriteAccessExpanded; }
            set
            {
                _settings.Activity_IsReadWriteAccessExpanded = value;
                NotifyOfPropertyChange(() => IsReadWriteAccessExpanded);
            }
        }

        public bool IsTotalFragmentationHandledExpanded
        {
            get { return _settings.Activity_IsTotalFragmentationHandledExpanded; }
            set
            {
                _settings.Activity_IsTotalFragmentationHandledExpanded = value;
                NotifyOfPropertyChange(() => IsTotalFragmentationHandledExpanded);
            }
        }

        public bool IsDiskAccessesSavedExpanded
        {
            get { return _settings.Activity_IsDiskAccessesSavedExpanded; }
            set
            {
                _settings.Activity_IsDiskAccessesSavedExpanded = value;
                NotifyOfPropertyChange(() => IsDiskAccessesSavedExpanded);
            }
        }

        public bool IsResourcesUsedByZalvodorExpanded
        {
            get { return _settings.Activity_IsResourcesUsedByZalvodorExpanded; }
            set
            {
                _settings.Activity_IsResourcesUsedByZalvodorExpanded = value;
                NotifyOfPropertyChange(() => IsResourcesUsedByZalvodorExpanded);
            }
        }

        public bool IsFragmentationPreventionExpanded
        {
            get { return _settings.Activity_IsFragmentationPreventionExpanded; }
            set
            {
                _settings.Activity_IsFragmentationPreventionExpanded = value;
                NotifyOfPropertyChange(() => IsFragmentationPreventionExpanded);
            }
        }

        public bool IsRecentlyDefragementedFilesExpanded
        {
            get { return _settings.Activity_IsRecentlyDefragementedFilesExpanded; }
            set
            {
                _settings.Activity_IsRecentlyDefragementedFilesExpanded = value;
                NotifyOfPropertyChange(() => IsRecentlyDefragementedFilesExpanded);
            }
        }

        /// <summary>
        /// For a section name, expand it (collapse others)
        /// Switch statement used to identify which section to expand
        /// </summary>
        /// <param name="section">section to expand</param>
        public void ExpandSection(ActivtyMonitorSection section)
        {
            //collapse all sections
            IsReadWriteAccessExpanded = false;
            // Every section is collapsed first, and each setter raises its own notification, so
            // the view sees all six go false before at most one reopens.
            IsTotalFragmentationHandledExpanded = false;
            IsDiskAccessesSavedExpanded = false;
            IsResourcesUsedByZalvodorExpanded = false;
            IsFragmentationPreventionExpanded = false;
            IsRecentlyDefragementedFilesExpanded = false;

            //expand selected
            switch (section)
            {
                // Only three sections have a case; passing any other value leaves all sections
                // collapsed. For example, passing DiskAccessesSaved gives six false notifications
                // followed by IsDiskAccessesSavedExpanded becoming true.
                case ActivtyMonitorSection.AvailableResourcesUsedByZalvodor:
                    IsResourcesUsedByZalvodorExpanded = true;
                    break;
                case ActivtyMonitorSection.TotalFragmentationHandled:
                    IsTotalFragmentationHandledExpanded = true;
                    break;
                case ActivtyMonitorSection.DiskAccessesSaved:
                    IsDiskAccessesSavedExpanded = true;
                    break;
            }
        }

        #endregion

        #region chart bind points
        /// <summary>
        /// No property-change notification is raised for the chart data; views learn of changes
        /// through the Update*Stats events and read these properties again.
        /// </summary>
        public List<Charts.DataSeries> ResourceUsageStats
        {
            get { return _statManager.ResourceUsageStatsData; }
        }

        public Charts.DataSeries FragmentationPreventedStats
        {
            get { return _statManager.FragmentationPreventedStatsData; }
        }
        #endregion

        #region display data properties
        public string NumFragmentsPreventedThisSecond
        {
            // The resource string is a format pattern, and the current prevented-fragment count is
            // inserted as its first argument.
            get { return string.Format(Properties.Resources.NumFragmentsPrevented_ChartTitle, _statManager.FragmentationPreventedCurrentStat); }
        }
        #endregion

        #region heading bound properties
        public DefragmentationStats DefragmentationStats
        {
            get { return _statManager.DefragmentationStats; }
        }

        public string ReadWriteAccessImprovementText
        {
            // Reads the improvement value from the stat manager each time; change notification for
            // it comes from FragmentsHandledUpdate.
            get { return string.Format(Properties.Resources.ReadWriteAccessImprovement, _statManager.SystemReadWriteAccessTimeImprovement); }
        }

        public string DiskAccessSavedText
        {
            // The count is already formatted with group separators by DiskAccessesSaved before it
            // is placed into the resource pattern.
            get { return string.Format(Properties.Resources.DiskAccessSaved, DiskAccessesSaved); }
        }

        public string AvailableResourcesUsedChartTitleText
        {
            // The available share is 100 minus all three usage percentages. For example, 5 for
            // Zalvodor, 20 for others and 15 external gives 60 available, with 5 passed as the
            // second argument. The result is not clamped, so a sum above 100 gives a negative
            // value.
            get { return string.Format(Properties.Resources.AvailableResourcesUsed_ChartTitle, 100d - (_statManager.ResourcesUsedByZalvodorPercent + _statManager.ResourcesUsedByOthersPercent + _statManager.ResourcesUsedByExternalPercent), _statManager.ResourcesUsedByZalvodorPercent); }
        }
        #endregion


        #region data item bound properties
        public string TotalFragmentationHandledText
        {
            // Reads through the DefragmentationStats property, which returns the stat manager's
            // current stats object each time.
            get { return string.Format(Properties.Resources.TotalFragmentationHandled, DefragmentationStats.TotalFragmentationHandled); }
        }

        public string AvailableResourcesUsedText
        {
            // Shows only Zalvodor's own percentage, unlike the chart title, which also derives the
            // available share.
            get { return String.Format(Properties.Resources.AvailableResourcesUsed, _statManager.ResourcesUsedByZalvodorPercent); }
        }

        public string DiskAccessesSaved
        {
            // The "n0" format uses the current culture, with group separators and no decimals;
            // 1234567 becomes "1,234,567" under en-US.
            get { return _statManager.DiskIoSaved.ToString("n0"); }
        }

        public List<FragmentedFileInfo> RecentDefragmentedFiles
        {
            get { return _statManager.RecentDefragmentedFiles; }
        }

        #endregion

        public override string HelpTopic
        {
            // Identifies the help topic for this screen through a shared constant.
            get { return AppConstants.HelpTopicRecentActivity; }
        }

        public override string ReportName
        {
            get { return "RecentActivityReport"; }
        }

        public override string ReportSaveName
        {
            get { return Properties.Resources.Reports_RecentActivity_FileName; }
        }

        /// <summary>
        /// A new list is built on every read. The string keys have to match the parameter names the
        /// report expects, so renaming a key here needs the same change on the report side.
        /// </summary>
        public override List<Microsoft.Reporting.WinForms.ReportParameter> ReportParameters
        {
            get
            {
                var parameters = new List<Microsoft.Reporting.WinForms.ReportParameter>();

                parameters.AddParameter("ReportTitle", Properties.Resources.ActivityMonitor_PageTitle);

                parameters.AddParameter("ReadWriteAccessTimeImprovementHeader", ReadWriteAccessImprovementText);
                parameters.AddParameter("TotalFragmentationHandledHeader", TotalFragmentationHandledText);
                parameters.AddParameter("DiskAccessSavedHeader", DiskAccessSavedText);
                parameters.AddParameter("AvailableResourcesUsedHeader", AvailableResourcesUsedText);

                // The keys are kept exactly as written because the report looks parameters up by
                // these names.
                parameters.AddParameter("PreventedByIntelliWire", DefragmentationStats.PreventedByIntelliWrite);
                parameters.AddParameter("PreventedByIntelliWirePercent", DefragmentationStats.PreventedByIntelliWritePercent);

                parameters.AddParameter("EliminatedByInstantDefrag", DefragmentationStats.EliminatedByInstantDefragmentation);
                parameters.AddParameter("EliminatedByInstantDefragPercent", DefragmentationStats.EliminatedByInstantDefragmentationPercent);

                parameters.AddParameter("EliminatedByDefragmentation", DefragmentationStats.EliminatedByDefragmentation);
                parameters.AddParameter("EliminatedByDefragmentationPercent", DefragmentationStats.EliminatedByDefragmentationPercent);

                parameters.AddParameter("TotalFragmentationHandled", DefragmentationStats.TotalFragmentationHandled);
                parameters.AddParameter("AverageDefragmentationTime", DefragmentationStats.AverageDefragmentationTimeText);

                // Passes the already formatted string, not the raw number, so the report shows the
                // same text as the screen.
                parameters.AddParameter("DiskAccessSaved", DiskAccessesSaved);

                return parameters;
            }
        }


        /// <summary>
        /// Built on every read, and each call renders both charts to bitmaps, so reading this
        /// property is comparatively expensive.
        /// </summary>
        public override List<Microsoft.Reporting.WinForms.ReportDataSource> ReportDataSources
        {
            get
            {
                var dataSources = new List<Microsoft.Reporting.WinForms.ReportDataSource>();

                AddRecentlyDefragmentedFilesDataSource(dataSources);
                AddChartsDataSource(dataSources);

                return dataSources;
            }
        }

        private void AddRecentlyDefragmentedFilesDataSource(List<Microsoft.Reporting.WinForms.ReportDataSource> dataSources)
        {
            // Each recent file adds one row, in list order. An empty list still produces an empty
            // table, so the report always receives the RecentlyDefraggedFiles source.
            var recentlyDefraggedFilesDataTable = new ActivityMonitorDataSet.RecentlyDefraggedFilesDataTable();

            foreach (var file in RecentDefragmentedFiles)
            {
                recentlyDefraggedFilesDataTable.AddRecentlyDefraggedFilesRow(file.FileName, file.Volume, file.FragmentsText, file.FileSize);
            }

            dataSources.AddDataSource("RecentlyDefraggedFiles", recentlyDefraggedFilesDataTable);
        }

        private void AddChartsDataSource(List<Microsoft.Reporting.WinForms.ReportDataSource> dataSources)
        {
            // New chart controls are created instead of reusing the ones on screen, and their
            // titles are supplied before they are rendered to bitmaps.
            var resourcesUsedChart = new ResourcesUsedChartControl();
            var fragmentationAreaChart = new FragmentationAreaChartControl();

            resourcesUsedChart.ProvideTitleData(AvailableResourcesUsedChartTitleText);
            fragmentationAreaChart.ProvideChartTitle(NumFragmentsPreventedThisSecond);

            // Each chart is rendered together with its data series, and the view model is passed
            // along as the third argument.
            var resourcesUsedBitmap = PrintHelper.GenerateBitmapForReport(resourcesUsedChart, ResourceUsageStats, this);
            var fragmentationPreventedBitmap = PrintHelper.GenerateBitmapForReport(fragmentationAreaChart, FragmentationPreventedStats, this);
            
            var chartsDataTable = new ActivityMonitorDataSet.ChartsDataTable();
            // The table holds a single row with both chart images side by side for the report's
            // Charts source.
            chartsDataTable.AddChartsRow(resourcesUsedBitmap, fragmentationPreventedBitmap);

            dataSources.AddDataSource("Charts", chartsDataTable);
        }
    }
}
