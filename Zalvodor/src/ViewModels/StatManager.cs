using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using IxtaNex;
using Zalvodor.Charts;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The figures of the activity monitor: fragmentation handled and its read/write improvement,
    /// fragments prevented and the share of the processor used, each as a chart of the last
    /// refreshes, disk accesses saved and the most recently defragmented files. Refresh asks the
    /// service for all of them; each answer raises its update event.
    /// </summary>
    [Export(typeof(IStatManager))]
    public class StatManager : IStatManager
    {
        /// <summary>
        /// Points kept in each chart, as many as the resources chart holds.
        /// </summary>
        private const uint ChartPoints = 62;

        private readonly SettingsManager _settingsManager;
        private readonly VolumeDataManager _volumeDataManager;
        private readonly PerfReportDataManager _perfReportDataManager;
        private readonly TelemetryManager _telemetryManager;

        private readonly LimitedDataSeries _fragmentationPrevented = new LimitedDataSeries(ChartPoints);
        private readonly LimitedDataSeries _usedByOthers = new LimitedDataSeries(ChartPoints);
        private readonly LimitedDataSeries _usedByZalvodor = new LimitedDataSeries(ChartPoints);
        private readonly LimitedDataSeries _usedByExternal = new LimitedDataSeries(ChartPoints);
        /// <summary>
        /// The fragments prevented in the last summary; null before the first one.
        /// </summary>
        private ulong? _lastFragmentsPrevented;

        public event Action FragmentsHandledUpdate;
        public event Action FragmentsPreventedUpdate;
        public event Action ResourcesUsedUpdate;
        public event Action IoDataUpdate;
        public event Action RecentlyFragmentedFilesUpdate;

        /// <summary>
        /// The handlers stay attached for the life of the process; the part is shared.
        /// </summary>
        public StatManager()
        {
            _settingsManager = (SettingsManager)Container.Get<ISettingsManager>();
            _volumeDataManager = VolumeDataManager.GetInstance();
            _perfReportDataManager = PerfReportDataManager.GetInstance();
            _telemetryManager = TelemetryManager.GetInstance();
            DefragmentationStats = new DefragmentationStats(_volumeDataManager);
            RecentDefragmentedFiles = new List<FragmentedFileInfo>();

            VolumeDataManager.OnUpdatedRwSummaryData += (sender, args) => Execute.OnUIThread(OnUpdatedRwSummaryData);
            VolumeDataManager.OnUpdatedMostRecFragFiles += (sender, args) => Execute.OnUIThread(OnUpdatedMostRecFragFiles);
            PerfReportDataManager.OnUpdatedPerfReportActiveDataManager += (sender, args) => Execute.OnUIThread(OnUpdatedPerfReportData);
            TelemetryManager.OnUpdatedTelemetryData += (sender, args) => Execute.OnUIThread(OnUpdatedTelemetryData);
        }

        /// <summary>
        /// Requests the system summary of the previous 7 days, the performance report and the
        /// recently defragmented files of every volume, the average time to handle a fragment and
        /// the telemetry.
        /// </summary>
        public void Refresh()
        {
            ApiHelper.VolumeDataManager_RequestRwSummaryData(TimeframeEnum.Previous7Days.AsDays());
            _perfReportDataManager.RequestActivePerfReportData(_settingsManager.VolumeHealthDetails.GetVolumeGUIDs());
            foreach (VolumeViewModel volume in _settingsManager.VolumeHealthDetails)
            {
                _volumeDataManager.AddRequestMostRecFragFilesVolume(volume.GUID);
            }
            ApiHelper.VolumeDataManager_RequestMostRecFragFiles();
            ApiHelper.PerfReportDataManager_RequestHandleFragAverageTime();
            ApiHelper.TelemetryManager_RequestData();
        }

        public DefragmentationStats DefragmentationStats { get; private set; }

        /// <summary>
        /// The system's read/write access time improvement as a fraction, e.g. 0.25 for 25 %.
        /// </summary>
        public double SystemReadWriteAccessTimeImprovement
        {
            get { return DefragmentationStats.CurrentAccessTimeImprovementPercentValue; }
        }

        /// <summary>
        /// The fragments IntelliWrite prevented since the previous summary.
        /// </summary>
        public ulong FragmentationPreventedCurrentStat { get; private set; }

        public DataSeries FragmentationPreventedStatsData
        {
            get { return _fragmentationPrevented.DataSeries; }
        }

        public double ResourcesUsedByZalvodorPercent { get; private set; }
        public double ResourcesUsedByOthersPercent { get; private set; }

        /// <summary>
        /// The service reports the processes of this machine only, so nothing counts as external.
        /// </summary>
        public double ResourcesUsedByExternalPercent { get; private set; }

        /// <summary>
        /// The shares of the processor in the chart's order: other processes, Zalvodor, external.
        /// </summary>
        public List<DataSeries> ResourceUsageStatsData
        {
            get { return new List<DataSeries> { _usedByOthers.DataSeries, _usedByZalvodor.DataSeries, _usedByExternal.DataSeries }; }
        }

        public ulong DiskIoSaved { get; private set; }

        public List<FragmentedFileInfo> RecentDefragmentedFiles { get; private set; }

        private void OnUpdatedRwSummaryData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: VolumeDataManager.OnUpdatedRwSummaryData (StatManager)");
            DefragmentationStats.Update();
            ulong prevented = DefragmentationStats.PreventedByIntelliWriteCount;

            // The summary covers a moving window, so a count lower than the last one shows as 0.
            FragmentationPreventedCurrentStat = _lastFragmentsPrevented.HasValue && prevented > _lastFragmentsPrevented.Value
                ? prevented - _lastFragmentsPrevented.Value
                : 0;
            _lastFragmentsPrevented = prevented;
            _fragmentationPrevented.Push(FragmentationPreventedCurrentStat);

            Execute.OnUIThread(FragmentsHandledUpdate);
            Execute.OnUIThread(FragmentsPreventedUpdate);
        }

        private void OnUpdatedPerfReportData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: PerfReportDataManager.OnUpdatedPerfReportActiveDataManager (StatManager)");
            DiskIoSaved = _perfReportDataManager.perfActiveReportVolumeDataList.Values.Aggregate(0UL, (sum, volume) => sum + volume.IOsSaved);
            Execute.OnUIThread(IoDataUpdate);
        }

        /// <summary>
        /// Zalvodor's share is that of the processes named for it in the list of processes with
        /// the highest processor use; the others' share is the rest of that list.
        /// </summary>
        private void OnUpdatedTelemetryData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: TelemetryManager.OnUpdatedTelemetryData (StatManager)");
            lock (_telemetryManager.TelemetryDataLock)
            {
                List<TrProcessCPU_Usage> processes = _telemetryManager.pwhru_cpu_UsageList ?? new List<TrProcessCPU_Usage>();
                ResourcesUsedByZalvodorPercent = processes.Where(IsZalvodorProcess).Sum(p => (double)p.Percentage);
                ResourcesUsedByOthersPercent = processes.Where(p => !IsZalvodorProcess(p)).Sum(p => (double)p.Percentage);
            }

            _usedByZalvodor.Push(ResourcesUsedByZalvodorPercent);
            _usedByOthers.Push(ResourcesUsedByOthersPercent);
            _usedByExternal.Push(ResourcesUsedByExternalPercent);
            Execute.OnUIThread(ResourcesUsedUpdate);
        }

        private static bool IsZalvodorProcess(TrProcessCPU_Usage process)
        {
            return (process.Name + " " + process.Description).IndexOf("Zalvodor", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void OnUpdatedMostRecFragFiles()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: VolumeDataManager.OnUpdatedMostRecFragFiles (StatManager)");
            lock (_volumeDataManager.MostRecFragFilesLock)
            {
                RecentDefragmentedFiles = _volumeDataManager.mostRecFragFiles
                    .Select(file => VolumeViewModel.ToFragmentedFileInfo(file, _settingsManager.GetVolumeName(file.VolumeID))).ToList();
            }
            Execute.OnUIThread(RecentlyFragmentedFilesUpdate);
        }
    }
}
