/*
 * Shows a per-disk alert history report: the user picks a disk, a timeframe and an alert level,
 * and the chosen positions are saved in application settings. Picking a disk or timeframe empties
 * the list and sends an asynchronous request to DiskHealthManager. Each reply arrives through a
 * static event, is moved to the UI thread and copied into _alertHistoryList by GetAlertData, which
 * keeps only the entries the chosen alert level allows. AlertHistoryUpdate then tells the view to
 * reread the list, and the report properties build the ReportViewer parameters and data tables
 * from the same state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Data;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Reports;
using Zalvodor.Utils;
using Microsoft.Reporting.WinForms;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Handles viewing disk alerts report
    /// </summary>
    [Export(typeof(IDiskReport))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DiskReportViewModel : DkScreen, IDiskReport
    {
        #region DiskReportViewModel Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public DiskReportViewModel()
        {
            _diskHealthManager = DiskHealthManager.GetInstance();
            _alertHistoryList = new List<AlertHistory>();

            _settings = Properties.Settings.Default;
            _settingsManager = (SettingsManager) Container.Get<ISettingsManager>();

            // Trial mode means trialware that has not yet expired; the flag decides which
            // timeframe options GetHistoryTimeRange builds.
            var productData = (ProductData) Container.Get<IProductData>();
            var isTrialMode = productData.IsTrialware && !productData.IsExpired;
            _timeframes = CommonFunctions.GetHistoryTimeRange(isTrialMode);

            // Alert levels are set up first: restoring the saved level can run
            // AlertLevelsOnCurrentChanged and so GetAlertData, which needs _diskHealthManager and
            // _alertHistoryList, both assigned above.
            InitializeAlertLevels();
            _diskCollection = new CollectionView(_settingsManager.DiskHealthConfigurations);
            InitializeDiskSelection();
            InitializeTimeframe();

            // The event is static, so this screen reacts to every alert history reply the manager
            // raises.
            DiskHealthManager.OnUpdatedAlertHistoryData += (sender, args) => OnUpdatedAlertHistoryData();
            _settingsManager.VolumeChange += Refresh;
        }

        public override void Activate()
        {
            Refresh();
        }

        public override void Refresh()
        {
            // The request goes out even while the screen is inactive; only the base refresh
            // depends on IsActive.
            RequestAlertHistory();

            if (!IsActive)
            {
                return;
            }
            base.Refresh();
        }

        private void OnUpdatedAlertHistoryData()
        {
            LogHelper.Log(LogLevel.Trace, "<-- API Callback: DiskHealthManager.OnUpdatedAlertHistoryData");
            // The list is bound and read on the UI thread, so it is refilled there.
            Execute.OnUIThread(GetAlertData);
        }

        #endregion

        #region Timeframe

        #region Implementation of IDiskReport

        /// <summary>
        /// Raised on the UI thread each time _alertHistoryList has been emptied or refilled, so the
        /// view rereads AlertHistory.
        /// </summary>
        public event Action AlertHistoryUpdate;

        public CollectionView TimeframeOptions
        {
            get { return _timeframes; }
        }

        #endregion

        protected CollectionView _timeframes;

        private void InitializeTimeframe()
        {
            // A stored value can point past the options that were built; for example a stored 3
            // with only 3 options (indexes 0 to 2) falls back to Previous7Days.
            if ((int) SelectedTimeframe >= TimeframeOptions.Count)
            {
                SelectedTimeframe = TimeframeEnum.Previous7Days;
            }
            // The enum value doubles as the index into the options, so the enum order has to match
            // the order of the built list.
            _timeframes.MoveCurrentTo(_timeframes.GetItemAt((int) SelectedTimeframe));
            // The handler is attached after the move, so restoring the saved timeframe sends no
            // request.
            _timeframes.CurrentChanged += TimeframesOnCurrentChanged;
        }

        private void TimeframesOnCurrentChanged(object sender, EventArgs eventArgs)
        {
            SelectedTimeframe = ((Timeframe) _timeframes.CurrentItem).TimeFrame;
            NotifyOfPropertyChange(() => TimeframeText);
            // The old entries belong to the previous timeframe and are dropped at once, even
            // before a new reply arrives.
            _alertHistoryList.Clear();
            // While inactive, only the setting and the cleared list change; the new timeframe is
            // requested by the next Activate or Refresh.
            if (!IsActive)
            {
                return;
            }
            Execute.OnUIThread(AlertHistoryUpdate);
            RequestAlertHistory();
        }

        #endregion

        #region DiskSelection

        #region Implementation of IDiskReport

        public CollectionView DiskCollection
        {
            get { return _diskCollection; }
        }

        /// <summary>
        /// Held in settings as an int, so the choice outlives the screen and is cast back to the
        /// enum on read.
        /// </summary>
        public TimeframeEnum SelectedTimeframe
        {
            get { return (TimeframeEnum) _settings.DiskReportTimeframe; }
            private set { _settings.DiskReportTimeframe = (int) value; }
        }

        public string TimeframeText
        {
            get { return ((Timeframe) _timeframes.CurrentItem).TimeframeText; }
        }

        public List<VolumeViewModel> SelectedDiskVolumeDetails
        {
            get { return SelectedDisk.DiskVolumes; }
        }

        /// <summary>
        /// List of Alert History that meets the Disk and AlertLevel arguments from the DiskReport Window.
        /// </summary>
        public List<AlertHistory> AlertHistory
        {
            get { return _alertHistoryList; }
        }

        #endregion

        /// <summary>
        /// Called any time the disk selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void DiskCollectionOnCurrentChanged(object sender, EventArgs eventArgs)
        {
            var selectedDiskIndex = DiskCollection.CurrentPosition;
            // CurrentPosition is -1 when nothing is current; that case and any position beyond the
            // end are stored as disk 0.
            if (selectedDiskIndex < 0 || selectedDiskIndex >= DiskCollection.Count)
            {
                selectedDiskIndex = 0;
            }
            _settings.DiskReport_SelectedDisk = selectedDiskIndex;

            _alertHistoryList.Clear();
            // Unlike the timeframe handler, the request is sent before the IsActive check, so an
            // inactive screen still asks for the new disk's data.
            RequestAlertHistory();
            if (!IsActive)
            {
                return;
            }
            Execute.OnUIThread(AlertHistoryUpdate);
            NotifyAllPropertiesChange();
        }

        #endregion

        #region AlertLevels

        private void InitializeAlertLevels()
        {
            // The order sets the saved positions: 0 is High, 1 Medium, 2 All.
            var optionList = new List<DiskAlertLevel>
                             {
                                 new DiskAlertLevel(AlertLevel.High),
                                 new DiskAlertLevel(AlertLevel.Medium),
                                 new DiskAlertLevel(AlertLevel.All),
                             };
            _alertLevels = new CollectionView(optionList);
            // The handler is attached before the move, so a saved position other than the current
            // one is applied through AlertLevelsOnCurrentChanged and fills the list at once.
            _alertLevels.CurrentChanged += AlertLevelsOnCurrentChanged;
            _alertLevels.MoveCurrentToPosition(_settings.DiskReport_AlertLevel);
        }

        private void AlertLevelsOnCurrentChanged(object sender, EventArgs eventArgs)
        {
            // Changing the level sends no request; the list is filtered again from the data the
            // manager already holds.
            _settings.DiskReport_AlertLevel = AlertLevels.CurrentPosition;
            GetAlertData();
        }

        private CollectionView _alertLevels;

        public CollectionView AlertLevels
        {
            get { return _alertLevels; }
        }

        private AlertLevel CurrentLevel
        {
            get { return ((DiskAlertLevel) _alertLevels.CurrentItem).Level; }
        }

        private void GetAlertData()
        {
            // The level is read once, outside the lock, so every entry in one pass is tested
            // against the same level.
            AlertLevel currentLevel = CurrentLevel;
            _alertHistoryList.Clear();
            LogHelper.Log("Before: DiskReportViewModel: DiskHealthManager.HealthAlertHistoryLock");
            // The lock is the one the manager exposes for its list, so the list is not changed
            // while it is copied.
            lock (_diskHealthManager.HealthAlertHistoryLock)
            {
                LogHelper.Log("In:     DiskReportViewModel: DiskHealthManager.HealthAlertHistoryLock");
                foreach (HealthAlertHistory healthAlertHistory in _diskHealthManager.healthAlertHistoryList)
                {
                    // All keeps every entry, Medium keeps every entry that is not Normal, High
                    // keeps only High; from entries High, Medium and Normal these give 3, 2 and 1
                    // entries.
                    if (currentLevel == AlertLevel.All ||
                        (currentLevel == AlertLevel.Medium && healthAlertHistory.AlertLevel != AlertLevel.Normal) ||
                        (currentLevel == AlertLevel.High && healthAlertHistory.AlertLevel == AlertLevel.High))
                    {
                        _alertHistoryList.Add(new AlertHistory
                                              {
                                                  DateTime = healthAlertHistory.AlertDate,
                                                  Level = healthAlertHistory.AlertLevel.AsText(),
                                                  Description = healthAlertHistory.Description,
                                              });
                    }
                }
            }
            LogHelper.Log("After:  DiskReportViewModel: DiskHealthManager.HealthAlertHistoryLock");

            if (IsActive)
            {
                Execute.OnUIThread(AlertHistoryUpdate);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// With no current item the first disk is used; GetItemAt(0) throws on an empty collection,
        /// so this and every member reading it need at least one disk configuration.
        /// </summary>
        public DiskViewModel SelectedDisk
        {
            // If current position == -1, because no item is available, select the first item.
            get { return (DiskViewModel) _diskCollection.CurrentItem ?? (DiskViewModel) _diskCollection.GetItemAt(0); }
        }

        public bool IsDiskHealthMonitoringAvailable
        {
            get { return SelectedDisk.IsDiskHealthMonitoringAvailable; }
        }

        /// <summary>
        /// Requests the alert history of the selected disk for the selected timeframe.
        /// </summary>
        private void RequestAlertHistory()
        {
            // The request always asks for AlertLevel.All; the level filter is applied locally in
            // GetAlertData.
            ApiHelper.DiskHealthManager_RequestAlertHistoryData(
                TimeframeHelper.AsDays(SelectedTimeframe), SelectedDisk.Guid, AlertLevel.All);
        }

        #endregion

        #region Private Fields

        private readonly List<AlertHistory> _alertHistoryList;
        private readonly CollectionView _diskCollection;
        private readonly DiskHealthManager _diskHealthManager;
        private readonly Properties.Settings _settings;
        private readonly SettingsManager _settingsManager;

        #region Disk Selection

        private void InitializeDiskSelection()
        {
            // A saved 0 and an index past the disk list both start at the first disk.
            if (_settings.DiskReport_SelectedDisk == 0 ||
                _settings.DiskReport_SelectedDisk >= _diskCollection.Count)
            {
                _diskCollection.MoveCurrentToFirst();
            }
            else
            {
                _diskCollection.MoveCurrentToPosition(_settings.DiskReport_SelectedDisk);
            }

            // Attached after the move, so restoring the saved disk sends no request and saves
            // nothing.
            _diskCollection.CurrentChanged += DiskCollectionOnCurrentChanged;
        }

        #endregion

        #endregion

        #region Implementation of IDiskReport

        #region IDkScreen

        /// <summary>
        /// The help topic to look up in the help file when F1 is pressed
        /// </summary>
        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicDiskAlertReport; }
        }

        /// <summary>
        /// Name of the report to display.
        /// </summary>
        public override string ReportName
        {
            get { return "DiskReport"; }
        }

        /// <summary>
        /// The default name that will be set in the save file dialog.
        /// </summary>
        public override string ReportSaveName
        {
            get { return Properties.Resources.Reports_DiskAlerts_FileName; }
        }

        /// <summary>
        /// Report parameters to pass to the report.
        /// </summary>
        public override List<ReportParameter> ReportParameters
        {
            get
            {
                var parameters = new List<ReportParameter>();
                // The title is the page title with the current timeframe text appended straight
                // after it.
                parameters.AddParameter(
                    "ReportTitle", Properties.Resources.DiskAlertsReport_PageTitle + TimeframeText);
                parameters.AddParameter(
                    "ModelNumber", SelectedDisk.ModelNumber);
                parameters.AddParameter(
                    "SerialNumber", SelectedDisk.SerialNumber);
                parameters.AddParameter(
                    "DiskSize", SelectedDisk.DiskSize);
                parameters.AddParameter(
                    "Firmware", SelectedDisk.Firmware);
                parameters.AddParameter(
                    "SelectedDisk", SelectedDisk.DiskName);
                // Sent as the enum name, such as "High", not as the text shown in the list.
                parameters.AddParameter(
                    "SelectedAlertType", CurrentLevel.ToString());

                return parameters;
            }
        }

        /// <summary>
        /// The actual data to pass into the ReportViewer.
        /// </summary>
        public override List<ReportDataSource> ReportDataSources
        {
            get
            {
                var sources = new List<ReportDataSource>();
                //Volumes
                var volumeTable = new DiskReportDataSet.DiskVolumesDataTable();
                // Each data source name has to match the data set name the report definition looks
                // up.
                foreach (VolumeViewModel volume in SelectedDiskVolumeDetails)
                {
                    volumeTable.AddDiskVolumesRow(volume.Volume, volume.FileSystem, volume.VolumeSize, volume.FreeSpace);
                }
                sources.AddDataSource("DiskVolumes", volumeTable);

                // Alert History
                var alertHistoryTable = new DiskReportDataSet.AlertHistoryDataTable();
                foreach (AlertHistory alert in _alertHistoryList)
                {
                    // The date uses the current culture's short date; the time is 12-hour with
                    // AM/PM, so 14:05 becomes "02:05 PM".
                    alertHistoryTable.AddAlertHistoryRow(alert.DateTime.ToString("d"),
                                                         alert.DateTime.ToString("hh:mm tt"),
                                                         alert.Level, alert.Description);
                }
                sources.AddDataSource("AlertHistory", alertHistoryTable);

                return sources;
            }
        }

        /// <summary>
        /// Is the disk details section expanded?
        /// </summary>
        public bool IsDiskDetailsExpanded
        {
            // Reads and writes go straight to the settings object, so the state is shared with
            // anything else using Settings.Default.
            get { return _settings.DiskReport_DiskDetailsExpanded; }
            set { _settings.DiskReport_DiskDetailsExpanded = value; }
        }

        /// <summary>
        /// Is the Disk Alerts section expanded?
        /// </summary>
        public bool IsDiskAlertsExpanded
        {
            get { return _settings.DiskReport_DiskAlertsExpanded; }
            set { _settings.DiskReport_DiskAlertsExpanded = value; }
        }

        #endregion

        #endregion
    }
}
