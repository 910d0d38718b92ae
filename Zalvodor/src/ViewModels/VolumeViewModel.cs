using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using IxtaNex;
using Zalvodor.Charts;
using Zalvodor.Core;
using Zalvodor.Core.Interop;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One volume of the machine: its drive data, its schedule settings, the engine jobs run on it
    /// and what they found. VolumeListViewModel routes the engine's callbacks for the volume to
    /// OnStart, OnPaused, OnUpdatedDisplayData and OnUpdatedPerformanceData.
    /// </summary>
    public class VolumeViewModel : ViewModelBase
    {
        /// <summary>
        /// The engine job the user started on the volume; None while no job runs.
        /// </summary>
        public enum ProcessingState
        {
            None,
            Analyze,
            Defragment,
            ReclaimSpace
        }

        #region fields
        private readonly SettingsManager _settingsManager;
        private readonly DKConfig _configuration;
        private readonly ScheduleManager _scheduleManager;
        private readonly Action<bool> _updateSelectedVolumesForScheduling;
        private readonly VolumeDataManager _volumeDataManager;

        private VolumeData _volumeData;
        /// <summary>
        /// The engine's last display data for the volume; null until a job has run on it.
        /// </summary>
        private VOLUME_DISPLAY_DATA _displayData;
        private PERFREL_VOLUME_DATA _performanceData;
        private ProcessingState _processingState;
        private uint _diskId;
        private string _diskGuid;
        private bool _isSelected;
        private bool _isSelectedForScheduling;
        private bool _isFileStructureView;
        private IList<ExclusionSpan> _exclusionSpans = new List<ExclusionSpan>();
        #endregion

        #region events
        public event Action VolumeSettingsChanged;
        public event Action<bool> ScheduleSelectionChanged;
        public event Action SelectionChanged;
        public event Action Starting;
        public event Action FailedToStart;
        public event Action ProcessingStatusChanged;
        public event Action ProgressUpdate;
        public event Action DisplayDataChanged;
        public event Action Finished;
        public event Action Stopped;
        public event Action TVEDataUpdated;
        public event Action MostFragmentedFilesUpdated;
        public event Action ReadWriteSummaryUpdated;
        #endregion

        /// <summary>
        /// The disk is bound here, since on the first load the disks exist before the volumes.
        /// The handler stays attached for the life of the process, as the list's handlers do.
        /// </summary>
        public VolumeViewModel(VolumeData volumeData, SettingsManager settingsManager, DKConfig configuration,
                               ScheduleManager scheduleManager, VolumeListManager volumeListManager,
                               Action<bool> updateSelectedVolumesForScheduling)
        {
            _volumeData = volumeData;
            _settingsManager = settingsManager;
            _configuration = configuration;
            _scheduleManager = scheduleManager;
            _updateSelectedVolumesForScheduling = updateSelectedVolumesForScheduling;
            _volumeDataManager = VolumeDataManager.GetInstance();

            InitDisk();

            VolumeDataManager.OnUpdatedMostRecFragFiles += (sender, args) => Execute.OnUIThread(MostFragmentedFilesUpdated);
            VolumeDataManager.OnUpdatedRwVolumeSummaryData += (sender, args) => Execute.OnUIThread(ReadWriteSummaryUpdated);
        }

        #region identity
        public string GUID
        {
            get { return _volumeData.VolGUID; }
        }

        /// <summary>
        /// The volume's root as the service names it, e.g. "C:\".
        /// </summary>
        public string DriveLetter
        {
            get { return _volumeData.DriveLetter; }
        }

        /// <summary>
        /// The root the file browsers list.
        /// </summary>
        public string Drive
        {
            get { return _volumeData.DriveLetter; }
        }

        /// <summary>
        /// The drive without its trailing separator, e.g. "C:", as IFAAST lists and paths start.
        /// </summary>
        public string GetVolumeDriveLetterId()
        {
            return DriveLetter.TrimEnd('\\');
        }

        /// <summary>
        /// The root, followed by the label in parentheses when the volume has one.
        /// </summary>
        public string Volume
        {
            get
            {
                return String.IsNullOrEmpty(_volumeData.VolumeLabel)
                    ? DriveLetter
                    : String.Format("{0} ({1})", DriveLetter, _volumeData.VolumeLabel);
            }
        }

        public string FileSystem
        {
            get { return _volumeData.FileSystem; }
        }

        /// <summary>
        /// Replaces the drive data with the service's latest. Returns true when the volume's
        /// identity or kind changed; a change of free space alone is taken over without counting.
        /// </summary>
        public bool CheckForChangesAndUpdateVolumeData(VolumeData volumeData)
        {
            bool isChanged = volumeData.DriveLetter != _volumeData.DriveLetter ||
                             volumeData.VolumeLabel != _volumeData.VolumeLabel ||
                             volumeData.FileSystem != _volumeData.FileSystem ||
                             volumeData.DiskSize != _volumeData.DiskSize ||
                             volumeData.bIsSSDRegardlessLicense != _volumeData.bIsSSDRegardlessLicense;
            _volumeData = volumeData;

            if (isChanged)
            {
                InitDisk();
                NotifyAllPropertiesChange();
            }
            return isChanged;
        }
        #endregion

        #region disk
        /// <summary>
        /// Finds the disk the service lists the volume on. Without disk health data the volume
        /// counts as being on disk 0.
        /// </summary>
        public void InitDisk()
        {
            DiskHealthManager manager = DiskHealthManager.GetInstance();
            lock (manager.DiskHealthDataLock)
            {
                DiskHealthData disk = manager.diskHealthDataList.Values.FirstOrDefault(d => d.volumeGuidList.Contains(GUID));
                _diskId = disk == null ? 0 : disk.DiskId;
                _diskGuid = disk == null ? null : disk.DiskGuid;
            }
        }

        /// <summary>
        /// The disk's view model, or null while the disk health screens hold no such disk.
        /// </summary>
        public DiskViewModel Disk
        {
            get { return _settingsManager.DiskHealthConfigurations.FirstOrDefault(d => d.Guid == _diskGuid); }
        }

        public uint DiskId
        {
            get { return _diskId; }
        }

        public string DiskGuid
        {
            get { return _diskGuid; }
        }

        public string DiskIdName
        {
            get { return String.Format("{0} {1}", Resources.Common_Disk, DiskId); }
        }

        public bool IsDetectedAsSSD
        {
            get { return _volumeData.bIsSSDRegardlessLicense; }
        }

        /// <summary>
        /// The disk type in effect: the designation kept in the schedule, which the user can
        /// change on the Advanced configuration screen.
        /// </summary>
        public bool IsSSD
        {
            get { return _scheduleManager.GetSSDState(GUID, DkJobType.Boot) == 1; }
        }

        public string DiskType
        {
            get { return IsSSD ? Resources.Common_SSD : Resources.Common_HDD; }
        }

        public void OnUserDesignatedDiskTypeChange()
        {
            NotifyAllPropertiesChange();
        }
        #endregion

        #region sizes
        public bool IsVolumeStatsDataAvailable
        {
            get { return _volumeData.DiskSize > 0; }
        }

        public string VolumeSize
        {
            get { return _volumeData.DiskSize.ToFileSize(); }
        }

        public string FreeSpace
        {
            get { return _volumeData.FreeSpace.ToFileSize(); }
        }

        public string UsedSpace
        {
            get { return (_volumeData.DiskSize - _volumeData.FreeSpace).ToFileSize(); }
        }

        private double FreeSpaceShare
        {
            get { return _volumeData.DiskSize == 0 ? 0 : (double)_volumeData.FreeSpace / _volumeData.DiskSize; }
        }

        public string PercentageFreeSpace
        {
            get { return FreeSpaceShare.ToString("P0"); }
        }

        public string ClusterSize
        {
            get { return ((ulong)_volumeData.ClusterSize).ToFileSize(); }
        }
        #endregion

        #region schedule settings
        public bool IsIntelliWriteEnabled
        {
            get { return _scheduleManager.GetRtWrtState(GUID, DkJobType.Automatic) != RT_WRT_STATE.RW_DISABLE; }
            set
            {
                _scheduleManager.SetRtWrtState(value ? RT_WRT_STATE.RW_ENABLE : RT_WRT_STATE.RW_DISABLE, GUID, DkJobType.Automatic);
                OnVolumeSettingsChanged();
            }
        }

        public bool IsAutomaticallyDefragmentedEnabled
        {
            get { return _scheduleManager.IsEnabled(GUID, DkJobType.Automatic); }
            set
            {
                _scheduleManager.SetEnabled(value, GUID, DkJobType.Automatic);
                OnVolumeSettingsChanged();
            }
        }

        public bool IsIFAASTEnabled
        {
            get { return _scheduleManager.GetIFAAST(GUID, DkJobType.Automatic) == 1; }
            set
            {
                _scheduleManager.SetIFAAST(value ? 1 : 0, GUID, DkJobType.Automatic);
                OnVolumeSettingsChanged();
            }
        }

        public bool IsSpaceReclaimedEnabled
        {
            get { return _scheduleManager.GetSpaceReclamation(GUID, DkJobType.Automatic); }
            set
            {
                _scheduleManager.SetSpaceReclamation(value, GUID, DkJobType.Automatic);
                OnVolumeSettingsChanged();
            }
        }

        private void OnVolumeSettingsChanged()
        {
            NotifyAllPropertiesChange();
            Execute.OnUIThread(VolumeSettingsChanged);
        }

        private static string EnabledText(bool isEnabled)
        {
            return isEnabled ? Resources.Common_Enabled : Resources.Common_Disabled;
        }

        public string IntelliWriteEnabledText
        {
            get { return EnabledText(IsIntelliWriteEnabled); }
        }

        public string IsAutomaticallyDefragmentedEnabledText
        {
            get { return EnabledText(IsAutomaticallyDefragmentedEnabled); }
        }

        public string IsIFAASTEnabledText
        {
            get { return EnabledText(IsIFAASTEnabled); }
        }

        public string SpaceReclaimedEnabledText
        {
            get { return EnabledText(IsSpaceReclaimedEnabled); }
        }

        /// <summary>
        /// Compares the volume's IntelliWrite and automatic defragmentation with the settings the
        /// configuration gives new volumes, and recommends those settings where the volume differs.
        /// A volume that defragments automatically although new volumes don't is not flagged.
        /// </summary>
        public string VolumeStatusAndRecommendations
        {
            get
            {
                var lines = new List<string>();
                if (_configuration.NewVolEnableAutoDefrag && !IsAutomaticallyDefragmentedEnabled)
                {
                    lines.Add(Resources.VolumeViewModel_VolumeStatusAndRecommendations_Automatic_Defragmentation_is_not_enabled);
                    lines.Add(Resources.VolumeViewModel_VolumeStatusAndRecommendations_Automatic_Defragmentation_is_recommended);
                }
                if (_configuration.NewVolEnableIntelliwrite != IsIntelliWriteEnabled)
                {
                    lines.Add(IsIntelliWriteEnabled
                        ? Resources.VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_enabled
                        : Resources.VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_not_enabled);
                    lines.Add(IsIntelliWriteEnabled
                        ? Resources.VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_not_recommended
                        : Resources.VolumeViewModel_VolumeStatusAndRecommendations_IntelliWrite_is_recommended);
                }
                if (lines.Count == 0)
                {
                    lines.Add(Resources.VolumeViewModel_VolumeStatusAndRecommendations_All_settings_match);
                }
                return String.Join(Environment.NewLine, lines);
            }
        }
        #endregion

        #region exclusion schedule
        public IList<ExclusionSpan> ExclusionSpans
        {
            get { return _exclusionSpans; }
        }

        /// <summary>
        /// Reads the spans of the volume's AutoDefrag job from the schedule document; throws when
        /// the document holds no such job.
        /// </summary>
        public void LoadExclusionSpans()
        {
            _exclusionSpans = ExclusionScheduleParser.GetExclusionSpans(_scheduleManager.scheduleXML, GUID, DkJobType.Automatic);
        }

        /// <summary>
        /// Selecting or deselecting the volume keeps the selection in the user settings, lets the
        /// settings manager save the schedule, and tells the Advanced configuration screen.
        /// </summary>
        public bool IsSelectedForScheduling
        {
            get { return _isSelectedForScheduling; }
            set
            {
                if (_isSelectedForScheduling == value)
                {
                    return;
                }
                _isSelectedForScheduling = value;

                List<string> guids = Settings.Default.ExclusionScheduleSelectedVolumeGuids
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(g => g != GUID).ToList();
                if (value)
                {
                    guids.Add(GUID);
                }
                Settings.Default.ExclusionScheduleSelectedVolumeGuids = String.Join(";", guids);

                _updateSelectedVolumesForScheduling(value);
                NotifyOfPropertyChange(() => IsSelectedForScheduling);
                if (ScheduleSelectionChanged != null)
                {
                    ScheduleSelectionChanged(value);
                }
            }
        }

        /// <summary>
        /// Restores the selection saved in the user settings, without saving it again.
        /// </summary>
        public void InitializeSelectedForScheduleExclusion()
        {
            _isSelectedForScheduling = true;
        }
        #endregion

        #region selection
        /// <summary>
        /// The volume shown in the volume health screens.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
                Execute.OnUIThread(SelectionChanged);
            }
        }
        #endregion

        #region engine jobs
        public bool IsProcessing
        {
            get { return _processingState != ProcessingState.None; }
        }

        public bool IsPaused
        {
            get { return IsProcessing && _displayData != null && _displayData.State == ENGINE_STATE.Paused; }
        }

        /// <summary>
        /// Asks the engine to run the job; its start and progress come back through OnStart and
        /// OnUpdatedDisplayData.
        /// </summary>
        public void Start(ProcessingState state)
        {
            _processingState = state;
            Execute.OnUIThread(Starting);

            switch (state)
            {
                case ProcessingState.Analyze:
                    _volumeDataManager.StartAnalysis(GUID);
                    break;
                case ProcessingState.Defragment:
                    _volumeDataManager.StartDefrag(GUID);
                    break;
                case ProcessingState.ReclaimSpace:
                    _volumeDataManager.StartSpaceReclamation(GUID);
                    break;
            }

            NotifyAllPropertiesChange();
            Execute.OnUIThread(ProcessingStatusChanged);
        }

        public void Stop()
        {
            _volumeDataManager.StopJob(GUID);
        }

        public void Pause()
        {
            _volumeDataManager.PauseJob(GUID);
        }

        public void Resume()
        {
            _volumeDataManager.ResumeJob(GUID);
        }

        /// <summary>
        /// The engine answered a start request: a job that could not start has an entry in the
        /// engine's start errors.
        /// </summary>
        public void OnStart()
        {
            bool hasFailed;
            lock (_volumeDataManager.DisplayDataLock)
            {
                hasFailed = _volumeDataManager.engineStartError.ContainsKey(GUID);
            }

            if (hasFailed)
            {
                OnStartFailed();
                return;
            }

            NotifyAllPropertiesChange();
            Execute.OnUIThread(ProcessingStatusChanged);
        }

        /// <summary>
        /// Ends the job and shows the engine's reason.
        /// </summary>
        public void OnStartFailed()
        {
            ERROR_DATA error;
            lock (_volumeDataManager.DisplayDataLock)
            {
                _volumeDataManager.engineStartError.TryGetValue(GUID, out error);
            }
            LogHelper.Log(LogLevel.Abnormal, "Engine start failed on " + GUID + ": " + (error == null ? String.Empty : error.dwErrorCode + " " + error.cErrorText));

            _processingState = ProcessingState.None;
            NotifyAllPropertiesChange();
            Execute.OnUIThread(FailedToStart);
            Execute.OnUIThread(ProcessingStatusChanged);
            ErrorHandler.ShowError(Resources.Error_EngineStart_Unknown, error == null ? null : error.cErrorText);
        }

        public void OnPaused()
        {
            ReadDisplayData();
            NotifyAllPropertiesChange();
            Execute.OnUIThread(ProcessingStatusChanged);
        }

        /// <summary>
        /// New progress of the volume's job. A job started elsewhere (by the schedule, say) is
        /// taken up; a job that finished or stopped ends, and a finished one refreshes the
        /// volume's details data.
        /// </summary>
        public void OnUpdatedDisplayData()
        {
            ReadDisplayData();
            if (_displayData == null)
            {
                return;
            }

            bool isRunning = _displayData.State == ENGINE_STATE.Running || _displayData.State == ENGINE_STATE.Paused;
            if (isRunning && !IsProcessing)
            {
                _processingState = _displayData.JobType == JOBTYPE.JOB_ANALYSIS ? ProcessingState.Analyze
                    : _displayData.JobType == JOBTYPE.JOB_SPACEFREE ? ProcessingState.ReclaimSpace : ProcessingState.Defragment;
                Execute.OnUIThread(ProcessingStatusChanged);
            }

            NotifyAllPropertiesChange();
            Execute.OnUIThread(ProgressUpdate);
            Execute.OnUIThread(DisplayDataChanged);

            if (!isRunning && IsProcessing)
            {
                _processingState = ProcessingState.None;
                NotifyAllPropertiesChange();
                Execute.OnUIThread(ProcessingStatusChanged);
                if (_displayData.State == ENGINE_STATE.Stopped)
                {
                    Execute.OnUIThread(Stopped);
                }
                else
                {
                    RequestDetailsData();
                    Execute.OnUIThread(Finished);
                }
            }
        }

        private void ReadDisplayData()
        {
            lock (_volumeDataManager.DisplayDataLock)
            {
                VOLUME_DISPLAY_DATA displayData;
                if (_volumeDataManager.displayData.TryGetValue(GUID, out displayData))
                {
                    _displayData = displayData;
                }
            }
        }

        public double CurrentProgressPercent
        {
            get { return IsProcessing && _displayData != null ? _displayData.ProgressPercent : 0; }
        }

        /// <summary>
        /// E.g. "45%".
        /// </summary>
        public string CurrentProgressPercentText
        {
            get { return (CurrentProgressPercent / 100).ToString("0%"); }
        }

        public string PauseResumeText
        {
            get { return IsPaused ? Resources.Command_Resume : Resources.Command_Pause; }
        }

        public object PauseResumeToolTip
        {
            get { return IsPaused ? Resources.Command_Resume_ToolTip : Resources.Command_Pause_ToolTip; }
        }
        #endregion

        #region health
        /// <summary>
        /// The job in progress, e.g. "Analysis in progress"; empty while none runs.
        /// </summary>
        public string HealthSummaryStatusText
        {
            get
            {
                switch (_processingState)
                {
                    case ProcessingState.Analyze:
                        return Resources.VolumeHealthSummaryView_Analysis_in_progress;
                    case ProcessingState.Defragment:
                        return IsSSD ? Resources.VolumeHealthSummaryView_Optimization_in_progress : Resources.VolumeHealthSummaryView_Defragmentation_in_progress;
                    case ProcessingState.ReclaimSpace:
                        return Resources.VolumeHealthSummaryView_SpaceReclamation_in_progress;
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// The job in progress, or the health the last finished job found.
        /// </summary>
        public string HealthDetailStatusText
        {
            get
            {
                if (IsProcessing)
                {
                    return HealthSummaryStatusText;
                }
                if (!CanShowDetailedStats)
                {
                    return Resources.VolumeHealthDetails_NoDataAvailableYet;
                }
                return _displayData.ExcessFragments > 0 ? Resources.HealthStatus_HealthWarning : Resources.HealthStatus_HealthyDescription;
            }
        }

        /// <summary>
        /// Without a finished job an analysis is recommended; with excess fragments a
        /// defragmentation (an optimization on an SSD).
        /// </summary>
        public string HealthFindingsAndRecommendations
        {
            get
            {
                if (!CanShowDetailedStats)
                {
                    return IsSSD ? Resources.VolumeHealthDetails_FindingsAndRecommendations_AnalysisSSD : Resources.VolumeHealthDetails_FindingsAndRecommendations_AnalysisHDD;
                }
                if (_displayData.ExcessFragments > 0)
                {
                    return IsSSD ? Resources.VolumeHealthDetails_FindingsAndRecommendations_OptimizationSSD : Resources.VolumeHealthDetails_FindingsAndRecommendations_DefragHDD;
                }
                return Resources.HealthReason_NoIssues;
            }
        }

        /// <summary>
        /// A defragmentation left excess fragments, which files in use keep, and boot time
        /// defragmentation is off.
        /// </summary>
        public bool IsBootTimeDefragRecommended
        {
            get
            {
                return CanShowDetailedStats && _displayData.JobType == JOBTYPE.JOB_DEFRAG &&
                       _displayData.ExcessFragments > 0 && !_scheduleManager.GetSystemBootTime();
            }
        }

        /// <summary>
        /// A job has run on the volume.
        /// </summary>
        public bool CanShowHealthDetails
        {
            get { return _displayData != null; }
        }

        /// <summary>
        /// The volume's last job ran to its end.
        /// </summary>
        public bool CanShowDetailedStats
        {
            get { return _displayData != null && _displayData.State == ENGINE_STATE.Finished; }
        }
        #endregion

        #region performance data
        public void RequestPerformanceData()
        {
            ApiHelper.PerfRelDataManager_RequestPerfRelVolumesData(GUID, Volume);
        }

        /// <summary>
        /// What the details show of the volume: its performance data, its most fragmented files
        /// and its read/write summary of the last 12 months.
        /// </summary>
        public void RequestDetailsData()
        {
            RequestPerformanceData();
            _volumeDataManager.AddRequestMostRecFragFilesVolume(GUID);
            ApiHelper.VolumeDataManager_RequestMostRecFragFiles();
            ApiHelper.VolumeDataManager_RequestVolumesRwSummaryData(GUID, TimeframeEnum.Previous12Months.AsDays());
        }

        public void OnUpdatedPerformanceData()
        {
            PerfRelDataManager manager = PerfRelDataManager.GetInstance();
            lock (manager.PerfRelDataLock)
            {
                manager.perfRelVolumeData.TryGetValue(GUID, out _performanceData);
            }
            NotifyAllPropertiesChange();
            Execute.OnUIThread(TVEDataUpdated);
        }

        /// <summary>
        /// A figure of the volume's performance data, e.g. "1,024"; 0 until the data is received.
        /// </summary>
        private string PerformanceFigure(Func<PERFREL_VOLUME_DATA, ulong> figure)
        {
            return (_performanceData == null ? 0 : figure(_performanceData)).ToString("n0");
        }

        public string FragmentsEliminated
        {
            get { return PerformanceFigure(data => data.FragsEliminated); }
        }

        public string FragmentsPrevented
        {
            get { return PerformanceFigure(data => data.FragsPrevented); }
        }

        public string FileRecordExaminations
        {
            get { return PerformanceFigure(data => data.FileRecordExaminations); }
        }

        public string FragmentedFileExaminations
        {
            get { return PerformanceFigure(data => data.FragmentedFileExaminations); }
        }

        public string ContiguousFileExaminations
        {
            get { return PerformanceFigure(data => data.ContiguousFileExaminations); }
        }

        public string FilesNotProcessed
        {
            get { return PerformanceFigure(data => data.FilesNotProcessed); }
        }

        /// <summary>
        /// The files of the volume among the engine's most recently fragmented files.
        /// </summary>
        public IEnumerable<FragmentedFileInfo> MostFragmentedFiles
        {
            get
            {
                lock (_volumeDataManager.MostRecFragFilesLock)
                {
                    return _volumeDataManager.mostRecFragFiles.Where(f => f.VolumeID == GUID).Select(f => ToFragmentedFileInfo(f, Volume)).ToList();
                }
            }
        }

        /// <summary>
        /// The row of one of the engine's recently fragmented files, on the volume named.
        /// </summary>
        internal static FragmentedFileInfo ToFragmentedFileInfo(FRAGGED_FILE file, string volume)
        {
            return new FragmentedFileInfo
            {
                FilePath = file.FilePath,
                Volume = volume,
                FragmentsText = file.Fragments.ToString("n0"),
                FileSize = file.FileSize.ToFileSize()
            };
        }

        /// <summary>
        /// The read time with the volume's read/write improvement, as a percent of the read time
        /// without it; 100 until the volume's summary has been received.
        /// </summary>
        private double CurrentReadTime
        {
            get
            {
                lock (_volumeDataManager.VolumeRWDataLock)
                {
                    VOLUME_RW_SUMMARY summary;
                    return _volumeDataManager.volumeRWData.TryGetValue(GUID, out summary) ? 100.0 - summary.PctReadTimeImprovement : 100.0;
                }
            }
        }

        public double CurrentReadTimeFragmentedFiles
        {
            get { return CurrentReadTime; }
        }

        public double CurrentReadTimeAllFiles
        {
            get { return CurrentReadTime; }
        }

        public string AccessTimeFragmentedFilesTitle
        {
            get { return Resources.Common_TimeToReadFragmentedFiles; }
        }

        public string AccessTimeAllFilesTitle
        {
            get { return Resources.Common_TimeToReadAllFiles; }
        }

        /// <summary>
        /// Two bars: the read time without the improvement (100) and the current one.
        /// </summary>
        private List<DataSeries> GetAccessTimeChartData()
        {
            return new List<DataSeries>
            {
                new DataSeries { new DataPoint(Resources.Common_Previous, 100.0) },
                new DataSeries { new DataPoint(Resources.Common_Present, CurrentReadTime) }
            };
        }

        public List<DataSeries> GetAccessTimeFragmentedFilesChartData()
        {
            return GetAccessTimeChartData();
        }

        public List<DataSeries> GetAccessTimeAllFilesChartData()
        {
            return GetAccessTimeChartData();
        }

        /// <summary>
        /// The free and the used share of the SSD volume, in percent.
        /// </summary>
        public List<DataSeries> GetSSDOptimizationChartData()
        {
            return new List<DataSeries>
            {
                new DataSeries { new DataPoint(Resources.VolumeHealthDetails_FreeSpace_Label, FreeSpaceShare * 100) },
                new DataSeries { new DataPoint(Resources.VolumeHealthDetails_UsedSpace_Label, 100 - FreeSpaceShare * 100) }
            };
        }
        #endregion

        #region volume map
        public bool IsFileStructureView
        {
            set { _isFileStructureView = value; }
        }

        public string VolumeMapDescriptionText
        {
            get
            {
                if (IsSSD)
                {
                    return Resources.VolumeHealth_VolumeMap_Description_SSD;
                }
                return _isFileStructureView ? Resources.VolumeHealth_VolumeMap_Structure_Description : Resources.VolumeHealth_VolumeMap_Performance_Description;
            }
        }

        /// <summary>
        /// The map of the engine's latest display data for the volume; null before the first.
        /// </summary>
        public byte[] GetMapStatus()
        {
            return _displayData == null ? null : _displayData.Map;
        }

        /// <summary>
        /// A method group rather than a lambda, so the volume's type holds no WPF type outside
        /// the map's own methods.
        /// </summary>
        public Func<byte, Brush> GetColorResolver()
        {
            return ResolveMapColor;
        }

        /// <summary>
        /// The brush of the status's class in the view shown; a status of no class (a cleared
        /// map's) is drawn as unused space.
        /// </summary>
        private Brush ResolveMapColor(byte status)
        {
            foreach (Tuple<string, SolidColorBrush, MAP_STATUS[]> mapClass in GetMapClasses(IsSSD, _isFileStructureView))
            {
                if (mapClass.Item3.Contains((MAP_STATUS)status))
                {
                    return mapClass.Item2;
                }
            }
            return Brushes.White;
        }

        /// <summary>
        /// The map's classes in a view, in legend order: each name, its brush and the statuses it
        /// paints. Unused space comes first; an SSD shows the rest as used space, the other views
        /// split the files by performance or by structure. No lambda here, for the reason above.
        /// </summary>
        public static Tuple<string, SolidColorBrush, MAP_STATUS[]>[] GetMapClasses(bool isSSD, bool isFileStructureView)
        {
            var unused = Tuple.Create(Resources.VolumeMapColor_UnusedSpace, Brushes.White, new[] { MAP_STATUS.UnusedSpace });
            var used = Tuple.Create(Resources.VolumeHealthDetails_UsedSpace_Label, Brushes.Gray,
                isSSD ? (MAP_STATUS[])Enum.GetValues(typeof(MAP_STATUS)) : new[] { MAP_STATUS.UsedSpace });
            if (isSSD)
            {
                return new[] { unused, used };
            }
            if (isFileStructureView)
            {
                return new[]
                {
                    unused, used,
                    Tuple.Create(Resources.VolumeMapColor_DefragmentedFiles, Brushes.SteelBlue, new[] { MAP_STATUS.DefragmentedFiles }),
                    Tuple.Create(Resources.VolumeMapColor_DefragmentedFolders, Brushes.SeaGreen, new[] { MAP_STATUS.DefragmentedFolders }),
                    Tuple.Create(Resources.VolumeMapColor_FragmentedFilesAndFolders, Brushes.Red, new[] { MAP_STATUS.FragmentedFilesAndFolders }),
                    Tuple.Create(Resources.VolumeMapColor_SystemFiles, Brushes.Goldenrod, new[] { MAP_STATUS.SystemFiles, MAP_STATUS.FragmentedSystemFiles })
                };
            }
            return new[]
            {
                unused, used,
                Tuple.Create(Resources.VolumeMapColor_HighPerformingFilesAndFolders, Brushes.SteelBlue,
                    new[] { MAP_STATUS.DefragmentedFiles, MAP_STATUS.DefragmentedFolders, MAP_STATUS.SystemFiles }),
                Tuple.Create(Resources.VolumeMapColor_LowPerformingFilesAndFolders, Brushes.Red, new[] { MAP_STATUS.FragmentedFilesAndFolders }),
                Tuple.Create(Resources.VolumeMapColor_LowPerformingSystemFiles, Brushes.DarkRed, new[] { MAP_STATUS.FragmentedSystemFiles })
            };
        }
        #endregion
    }
}
