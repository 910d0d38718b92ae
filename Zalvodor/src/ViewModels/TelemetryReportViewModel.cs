/*
 * Mirrors the telemetry manager's data into chart series and row lists for a screen, and builds
 * report parameters and data tables from them. Refresh only asks the native API for data. The
 * lists are rebuilt later, when the manager's static update event fires: the handler runs on the
 * UI thread, takes the manager's data lock and copies every collection. Listeners are told only
 * while the screen is active. Report properties read the same lists, so a report shows the last
 * completed load. The expansion flags pass straight through to the application settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using Zalvodor.Charts;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Reports;
using Zalvodor.UserControls;
using Zalvodor.Utils;
using IxtaNex;
using Microsoft.Reporting.WinForms;

namespace Zalvodor.ViewModels
{
	/// <summary>
	/// The shared creation policy gives one instance per container, so the constructor's
	/// subscriptions to the manager and the settings manager are made once for that instance.
	/// </summary>
	[Export(typeof(ITelemetryReport))]
    [PartCreationPolicy(CreationPolicy.Shared)]
	public class TelemetryReportViewModel : DkScreen, ITelemetryReport
	{
		/// <summary>
		/// Raised after a load only while the screen is active, through Execute.OnUIThread.
		/// </summary>
		public event Action TelemetryUpdate;

		private readonly SettingsManager _settingsManager;
		private readonly Settings _settings;

		/// <summary>
		/// The series and lists are readonly and refilled in place by the Load methods, so anything
		/// bound to them keeps the same instance across updates.
		/// </summary>
		private readonly Charts.DataSeries _cpuStats = new Charts.DataSeries();
		private readonly Charts.DataSeries _ioStats = new Charts.DataSeries();
		/// <summary>
		/// Each list holds one ProcessStat per entry of the matching manager collection, in the
		/// manager's order, and is cleared before every refill.
		/// </summary>
		private readonly List<ProcessStat> _highAverageCPUStats = new List<ProcessStat>();
		private readonly List<ProcessStat> _highCumulativeIoProcesStats = new List<ProcessStat>();
		private readonly List<ProcessStat> _cumululativeSplitIoStats = new List<ProcessStat>();
		private readonly List<ProcessStat> _fileTypeIoUtilization = new List<ProcessStat>();
		private readonly List<ProcessStat> _fileTypeSplitIoUtilization = new List<ProcessStat>();
		private readonly TelemetryManager _telemetryManager;
		/// <summary>
		/// Not reset when the volume list is rebuilt, so after a reload it can still reference a
		/// VolumeInformation object from the previous load.
		/// </summary>
		private VolumeInformation _selectedVolume;

		public TelemetryReportViewModel()
		{
			_settings = Settings.Default;

			// The cast to the concrete type throws InvalidCastException if the container supplies
			// another ISettingsManager implementation; VolumeChange and
			// AdvancedVolumeConfigurationViewModel are used through this concrete reference.
			_settingsManager = (SettingsManager)Container.Get<ISettingsManager>();

			VolumeHealthDetailsInformation = new List<VolumeInformation>();
			_telemetryManager = TelemetryManager.GetInstance();
			// The event is static on TelemetryManager; the lambda drops sender and args and queues
			// the reload on the UI thread, so the list mutation and the notifications that follow
			// happen there.
			TelemetryManager.OnUpdatedTelemetryData += (sender, args) => Execute.OnUIThread(TelemetryManagerOnUpdatedTelemetryData);
			// A volume change only requests new data; the lists change when the update event later
			// fires.
			_settingsManager.VolumeChange += Refresh;
		}

		public override void Activate()
		{
			// Activation does not load the lists itself; it requests data, and the update handler
			// fills them.
			Refresh();
		}

		public override void Refresh()
		{
			// Results come back through the OnUpdatedTelemetryData subscription made in the
			// constructor.
			ApiHelper.TelemetryManager_RequestData();
		}

		public DataSeries CPUStats { get { return _cpuStats; } }

		public DataSeries IoStats { get { return _ioStats; } }

		/// <summary>
		/// Every Load step reads manager collections, so all of them run under TelemetryDataLock
		/// and none sees a collection mid-update. The lists are refreshed even when the screen is
		/// inactive, so a report built later still has current rows; only the event and the change
		/// notifications depend on IsActive.
		/// </summary>
		private void TelemetryManagerOnUpdatedTelemetryData()
		{
			LogHelper.Log(LogLevel.DkDebug, "<-- API Callback: TelemetryManager.OnUpdatedTelemetryData");
			LogHelper.Log("Before: TelemetryReportViewModel.LoadData(): TelemetryManager.TelemetryDataLock");
			lock (_telemetryManager.TelemetryDataLock)
			{
				LogHelper.Log("In:     TelemetryReportViewModel.LoadData(): TelemetryManager.TelemetryDataLock");
				LoadCPUStats();
				LoadIoStats();
				LoadHighAverageCPUStats();
				LoadHighCumulativeIoProcesStats();
				LoadCumululativeSplitIoStats();
				LoadFileTypeIoUtilization();
				LoadFileTypeSplitIoUtilization();
				LoadVolumeInformation();
			}
			LogHelper.Log("After:  TelemetryReportViewModel.LoadData(): TelemetryManager.TelemetryDataLock");

			if (!IsActive) return;

			// The handler already runs on the UI thread, so this invokes the subscribers there as
			// well.
			Execute.OnUIThread(TelemetryUpdate);
			NotifyAllPropertiesChange();
		}

		/// <summary>
		/// The manager's numeric levels are cast straight to VolumeHealthStatus, and the byte
		/// counts are formatted with ToFileSize into display strings, so Size and CurrentlyUsed
		/// hold text rather than numbers.
		/// </summary>
		private void LoadVolumeInformation()
		{
			VolumeHealthDetailsInformation.Clear();
			foreach (var trends in _telemetryManager.trendsAndAlertsVolumeList)
			{
				VolumeHealthDetailsInformation.Add(new VolumeInformation
				{
                    CurrentlyUsed = trends.UsedSpace.ToFileSize(),
                    Fragmentation = (VolumeHealthStatus)trends.SplitIO_GrowthLevel,
                    GrowthTrend = (VolumeHealthStatus)trends.DiskSizeGrowthLevel,
                    IOThroughput = (VolumeHealthStatus)trends.IO_ThroughputLevel,
					Name = trends.Name,
                    Size = trends.Size.ToFileSize(),
                    UnexpectedIOSpike = (VolumeHealthStatus)trends.IO_ThroughputSpike
				});
			}
		}

		/// <summary>
		/// Created once in the constructor and only cleared and refilled afterwards.
		/// </summary>
		public List<VolumeInformation> VolumeHealthDetailsInformation { get; private set; }

		public VolumeInformation SelectedVolume
		{
			get { return _selectedVolume; }
			set
			{
				_selectedVolume = value;
				// Raises change notifications for every property, so SelectedVolumeStatusTitle and
				// SelectedVolumeFindings are re-read.
				NotifyAllPropertiesChange();
			}
		}

		public string SelectedVolumeStatusTitle
		{
			get
			{
				// A title naming the volume needs both a selection and a non-empty list; otherwise
				// the no-data title is returned.
				if (SelectedVolume != null && VolumeHealthDetailsInformation != null && VolumeHealthDetailsInformation.Count > 0)
					return String.Format(Resources.TelemetryReportView_Status_Description_and_Recommendations, _selectedVolume.Name);

				return Resources.TelemetryReportView_Status_Description_and_Recommendations_NoData;
			}
		}

		public string SelectedVolumeFindings
		{
			get
			{
				// There are three outcomes: no volumes gives the no-data sentence; volumes but no
				// selection gives the no-volume-selected text; otherwise the selected volume's own
				// findings are returned.
				if (VolumeHealthDetailsInformation != null && VolumeHealthDetailsInformation.Count > 0)
				{
					return SelectedVolume != null ? _selectedVolume.FindingsAndRecommendations : Resources.Common_NoVolumeSelected;
				}

				return Resources.Common_NoDataAvailable_Sentence;
			}
		}

		/// <summary>
		/// Reads the manager directly, so it takes the same lock as the loader. When
		/// ExcessiveCPUUsage is set, the general message wins and the process list is ignored. When
		/// the flag is clear and the list is null or empty, the no-issues text is returned.
		/// Otherwise there is one line per process: with two entries, the result is two formatted
		/// lines joined by Environment.NewLine.
		/// </summary>
		public string CPUFindings
		{
			get
			{
				string result;
				LogHelper.Log("Before: TelemetryReportViewModel.CPUFindings(): TelemetryManager.TelemetryDataLock");
				lock (_telemetryManager.TelemetryDataLock)
				{
					LogHelper.Log("In:     TelemetryReportViewModel.CPUFindings(): TelemetryManager.TelemetryDataLock");
					if (_telemetryManager.ExcessiveCPUUsage)
					{					
						result = Resources.TelemetryReportViewModel_Excessive_CPU_utilization_detected;
					}
					else if (!_telemetryManager.ExcessiveCPUUsage && (_telemetryManager.ExcessiveCpuUsageProcessList == null ||
						_telemetryManager.ExcessiveCpuUsageProcessList.Count == 0))
					{
						result = Resources.TelemetryReportViewModel_No_CPU_issues;
					}
					else
					{
						var processList = new List<String>();
						foreach (TrCPU_Usage processStat in _telemetryManager.ExcessiveCpuUsageProcessList) 
						{
							// Each line is built from the process name and its peak percentage.
							processList.Add(string.Format(Resources.TelemetryReportViewModel_Unexpected_CPU, processStat.Name, processStat.PeakPercentage));
						}
						result = string.Join(Environment.NewLine, processList);
					}
				}
				LogHelper.Log("After:  TelemetryReportViewModel.CPUFindings(): TelemetryManager.TelemetryDataLock");
				return result;
			}
		}

		private void LoadCPUStats()
		{
			_cpuStats.Clear();
			foreach (var cpu in _telemetryManager.cpu_UsageList)
			{
                // Hour is formatted with the invariant culture, so the labels do not vary by
                // culture; for example, hour 13 becomes the label "13".
                _cpuStats.Add(new DataPoint(cpu.Hour.ToString(CultureInfo.InvariantCulture), cpu.Percentage));
			}
		}

		private void LoadIoStats()
		{
			_ioStats.Clear();
			foreach (var io in _telemetryManager.io_activityList)
			{
                // The Y value is the raw total I/O count for that hour.
                _ioStats.Add(new DataPoint(io.Hour.ToString(CultureInfo.InvariantCulture), io.TotalNumberOfIOs));
			}
		}

		/// <summary>
		/// The highest average cpu processes.
		/// </summary>
		public List<ProcessStat> HighAverageCPUStats
		{
			get { return _highAverageCPUStats; }
		}

		private void LoadHighAverageCPUStats()
		{
			_highAverageCPUStats.Clear();
			foreach (var cpu in _telemetryManager.pwhru_cpu_UsageList)
			{
				_highAverageCPUStats.Add(new ProcessStat
				{
					Description = cpu.Description,
					Measurement = cpu.Percentage,
					MeasurementText = String.Format("{0}%", cpu.Percentage),
					ProcessName = cpu.Name
				});
			}
		}

		/// <summary>
		/// The highest cumulative io processes.
		/// </summary>
		public List<ProcessStat> HighCumulativeIoProcesStats
		{
			get { return _highCumulativeIoProcesStats; }
		}

		private void LoadHighCumulativeIoProcesStats()
		{
			_highCumulativeIoProcesStats.Clear();
			foreach (var io in _telemetryManager.pwhru_io_UsageList)
			{
				_highCumulativeIoProcesStats.Add(new ProcessStat
				{
					Description = io.Description,
					Measurement = io.CumulativeIOs,
					MeasurementText = io.CumulativeIOs.ToString("n0"),
					ProcessName = io.Name
				});
			}
		}

		/// <summary>
		/// The highest split io stats.
		/// </summary>
		public List<ProcessStat> CumululativeSplitIoStats
		{
			get { return _cumululativeSplitIoStats; }
		}

		private void LoadCumululativeSplitIoStats()
		{
			_cumululativeSplitIoStats.Clear();
			foreach (var splitIO in _telemetryManager.pwhru_splitIo_UsageList)
			{
				_cumululativeSplitIoStats.Add(new ProcessStat
				{
					Description = splitIO.Description,
					Measurement = splitIO.SplitIOs,
					MeasurementText = splitIO.SplitIOs.ToString("n0"),
					ProcessName = splitIO.Name
				});
			}
		}

		/// <summary>
		/// The file type io utilization.
		/// </summary>
		public List<ProcessStat> FileTypeIoUtilization
		{
			get { return _fileTypeIoUtilization; }
		}

		private void LoadFileTypeIoUtilization()
		{
			_fileTypeIoUtilization.Clear();
			foreach (var io in _telemetryManager.ftwhr_io_UsageList)
			{
				_fileTypeIoUtilization.Add(new ProcessStat
				{
					Description = io.Description,
					Measurement = io.CumulativeIOs,
					MeasurementText = io.CumulativeIOs.ToString("n0"),
					ProcessName = io.Name
				});
			}
		}

		/// <summary>
		/// The file type split io utilization.
		/// </summary>
		public List<ProcessStat> FileTypeSplitIoUtilization
		{
			get { return _fileTypeSplitIoUtilization; }
		}

		private void LoadFileTypeSplitIoUtilization()
		{
			_fileTypeSplitIoUtilization.Clear();
			foreach (var io in _telemetryManager.ftwhr_splitIo_UsageList)
			{
				_fileTypeSplitIoUtilization.Add(new ProcessStat
				{
					Description = io.Description,
					Measurement = io.SplitIOs,
					MeasurementText = io.SplitIOs.ToString("n0"),
					ProcessName = io.Name
				});
			}
		}

		/// <summary>
		/// The common row shape for all five ranking lists; ProcessName also holds the Name of the
		/// entries in the two file lists.
		/// </summary>
		public class ProcessStat
		{
			public string ProcessName { get; set; }

			public double Measurement { get; set; }

			public string MeasurementText { get; set; }

			public string Description { get; set; }

		}

		/// <summary>
		/// True only for EnabledWithoutSending; the other statuses hide the option.
		/// </summary>
		public bool ShowTelemetryOption { get { return _settingsManager.AdvancedVolumeConfigurationViewModel.TelemetryMethod == TelemetryEnabledStatus.EnabledWithoutSending; } }

		public bool SendTelemetryDataToDk
		{
            get { return _settingsManager.AdvancedVolumeConfigurationViewModel.TelemetryMethod == TelemetryEnabledStatus.EnabledWithSending; }
            // Setting false selects EnabledWithoutSending, never any other status, so this toggle
            // switches only between the two enabled modes.
            set { _settingsManager.AdvancedVolumeConfigurationViewModel.TelemetryMethod = value ? TelemetryEnabledStatus.EnabledWithSending : TelemetryEnabledStatus.EnabledWithoutSending; }
		}

		/// <summary>
		/// Each expansion flag reads and writes Settings.Default directly, without raising a change
		/// notification.
		/// </summary>
		public bool IsCPUExpanded
		{
			get { return _settings.TelemetryReport_IsCPUExpanded; }
			set { _settings.TelemetryReport_IsCPUExpanded = value; }
		}

		public bool IsIOExpanded
		{
			get { return _settings.TelemetryReport_IsIOExpanded; }
			set { _settings.TelemetryReport_IsIOExpanded = value; }
		}

		public bool FileTypesExpanded
		{
			get { return _settings.TelemetryReport_FileTypesExpanded; }
			set { _settings.TelemetryReport_FileTypesExpanded = value; }
		}

		public bool FileTypesIOExpanded
		{
			get { return _settings.TelemetryReport_FileTypesIOExpanded; }
			set { _settings.TelemetryReport_FileTypesIOExpanded = value; }
		}

		public bool FileTypesSplitIOExpanded
		{
			get { return _settings.TelemetryReport_FileTypesSplitIOExpanded; }
			set { _settings.TelemetryReport_FileTypesSplitIOExpanded = value; }
		}

		public bool HighestAverageCPUExpanded
		{
			get { return _settings.TelemetryReport_HighestAverageCPUExpanded; }
			set { _settings.TelemetryReport_HighestAverageCPUExpanded = value; }
		}

		public bool ProcessesWithHighestResourceUtilizationExpanded
		{
			get { return _settings.TelemetryReport_ProcessesWithHighestResourceUtilizationExpanded; }
			set { _settings.TelemetryReport_ProcessesWithHighestResourceUtilizationExpanded = value; }
		}

		public bool HighestCumulativeIOExpanded
		{
			get { return _settings.TelemetryReport_HighestCumulativeIOExpanded; }
			set { _settings.TelemetryReport_HighestCumulativeIOExpanded = value; }
		}

		public bool SplitIOExpanded
		{
			get { return _settings.TelemetryReport_SplitIOExpanded; }
			set { _settings.TelemetryReport_SplitIOExpanded = value; }
		}

		public bool IsFindingsAndRecommendationsExpanded
		{
			get { return _settings.TelemetryReport_IsFindingsAndRecommendationsExpanded; }
			set { _settings.TelemetryReport_IsFindingsAndRecommendationsExpanded = value; }
		}

		public bool IsVolumeFindingsExpanded
		{
			get { return _settings.TelemetryReport_IsVolumeFindingsExpanded; }
			set { _settings.TelemetryReport_IsVolumeFindingsExpanded = value; }
		}

		public bool IsCPUFindingsExpanded
		{
			get { return _settings.TelemetryReport_IsCPUFindingsExpanded; }
			set { _settings.TelemetryReport_IsCPUFindingsExpanded = value; }
		}

		/// <summary>
		/// Always false, so the IsVolumeDataAvailable report parameter is always "False".
		/// </summary>
		public bool IsVolumeDataAvailable { get { return false; } }

		/// <summary>
		/// Read without taking TelemetryDataLock.
		/// </summary>
		public bool IsIoDataAvailable { get { return !_telemetryManager.IODataUnavailable; }}

		public string NoDataAvailableMessage { get { return Resources.TelemetryReport_NoDataAvailableGeneral; } }

		/// <summary>
		/// Data counts as available only when the manager's status equals zero.
		/// </summary>
		public bool IsTelemetryDataAvailable { get { return _telemetryManager.telemetryDataStatus == 0; } }

		public override string HelpTopic { get { return AppConstants.HelpTopicTelemetryReport; } }

		public override string ReportName { get { return "TelemetryReport"; } }

		public override string ReportSaveName { get { return Resources.Reports_SystemMonitoringReport_FileName; } }

		/// <summary>
		/// A new list is built on every read. Reading CPUFindings here takes the telemetry lock.
		/// The Booleans go in as "True" or "False", using the invariant culture.
		/// </summary>
		public override List<ReportParameter> ReportParameters
		{
			get
			{
				var parameters = new List<ReportParameter>();
				// The two resource strings are joined with no separator, so any spacing must come
				// from the resources themselves.
				parameters.AddParameter("ReportTitle", Resources.TelemetryReport_PageTitle + Resources.Common_Previous7Days);

				parameters.AddParameter("CPUFindings", CPUFindings);
				parameters.AddParameter("SelectedVolumeStatusTitle", SelectedVolumeStatusTitle);
				parameters.AddParameter("SelectedVolumeFindings", SelectedVolumeFindings);
				parameters.AddParameter("IsIoDataAvailable", IsIoDataAvailable.ToString(CultureInfo.InvariantCulture));
				parameters.AddParameter("IsVolumeDataAvailable", IsVolumeDataAvailable.ToString(CultureInfo.InvariantCulture));

				return parameters;
			}
		}

		/// <summary>
		/// Each read builds fresh tables from the current lists. Microsoft Reporting matches data
		/// sources to the report's datasets by name, so the string names in the helpers must match
		/// the report definition.
		/// </summary>
		public override List<ReportDataSource> ReportDataSources
		{
			get
			{
				var dataSources = new List<ReportDataSource>();
				AddVolumeDetailsSource(dataSources);
				AddProcessesWithHighestAverageCPUUtilizationSource(dataSources);
				AddProcessesWithHighestCumulativeIOUtilizationDataTable(dataSources);
				AddCumululativeSplitIoStatsSource(dataSources);
				AddFileTypeIoUtilizationSource(dataSources);
				AddFileTypeSplitIoUtilizationSource(dataSources);
				AddChartsDataSource(dataSources);

				return dataSources;
			}
		}

		/// <summary>
		/// New chart controls are rendered to bitmaps from the current series, and both images go
		/// into a single Charts row.
		/// </summary>
		private void AddChartsDataSource(List<ReportDataSource> dataSources)
		{
			var cpu = new CpuUsageBarChartControl();
			var io = new IoActivityBarChartControl();
			var cpuBitmap = PrintHelper.GenerateBitmapForReport(cpu, CPUStats, this);
			var ioActivityBitmap = PrintHelper.GenerateBitmapForReport(io, IoStats, this);

            var chartsDataTable = new TelemetryReportDataSet.ChartsDataTable();
            chartsDataTable.AddChartsRow(cpuBitmap, ioActivityBitmap);
			dataSources.AddDataSource("Charts", chartsDataTable);
		}

		private void AddFileTypeSplitIoUtilizationSource(List<ReportDataSource> dataSources)
		{
			var fileTypeSplitIoDataTable = new TelemetryReportDataSet.FileTypeSplitIODataTable();
			// An empty list still produces an empty table, so the named source is always added.
			if (FileTypeSplitIoUtilization != null)
			{
				foreach (var processStat in FileTypeSplitIoUtilization)
				{
					fileTypeSplitIoDataTable.AddFileTypeSplitIORow(processStat.ProcessName, processStat.MeasurementText, processStat.Description);
				}
			}
			// The name "FileTypeSplitIO" must match the dataset name used by the report
			// definition.
			dataSources.AddDataSource("FileTypeSplitIO", fileTypeSplitIoDataTable);
		}

		private void AddFileTypeIoUtilizationSource(List<ReportDataSource> dataSources)
		{
			var fileTypeIOUtilizationDataTable = new TelemetryReportDataSet.FileTypeIOUtilizationDataTable();
			if (FileTypeIoUtilization != null)
			{
				foreach (var processStat in FileTypeIoUtilization)
				{
					fileTypeIOUtilizationDataTable.AddFileTypeIOUtilizationRow(processStat.ProcessName, processStat.MeasurementText, processStat.Description);
				}
			}
			dataSources.AddDataSource("FileTypeIOUtilization", fileTypeIOUtilizationDataTable);
		}

		private void AddCumululativeSplitIoStatsSource(List<ReportDataSource> dataSources)
		{
			var splitIoDataTable = new TelemetryReportDataSet.SplitIODataTable();
			if (CumululativeSplitIoStats != null)
			{
				foreach (var processStat in CumululativeSplitIoStats)
				{
					splitIoDataTable.AddSplitIORow(processStat.ProcessName, processStat.MeasurementText, processStat.Description);
				}
			}
			dataSources.AddDataSource("SplitIO", splitIoDataTable);
		}

		private void AddProcessesWithHighestCumulativeIOUtilizationDataTable(List<ReportDataSource> dataSources)
		{
			var processesWithHighestCumulativeIOUtilizationDataTable = new TelemetryReportDataSet.ProcessesWithHighestCumulativeIOUtilizationDataTable();
			if (HighCumulativeIoProcesStats != null)
			{
				foreach (var processStat in HighCumulativeIoProcesStats)
				{
					processesWithHighestCumulativeIOUtilizationDataTable.AddProcessesWithHighestCumulativeIOUtilizationRow(processStat.ProcessName, processStat.MeasurementText, processStat.Description);
				}
			}
			dataSources.AddDataSource("ProcessesWithHighestCumulativeIOUtilization", processesWithHighestCumulativeIOUtilizationDataTable);
		}

		private void AddProcessesWithHighestAverageCPUUtilizationSource(List<ReportDataSource> dataSources)
		{
			var processesWithHighestAverageCPUUtilizationDataTable = new TelemetryReportDataSet.ProcessesWithHighestAverageCPUUtilizationDataTable();
			if (HighAverageCPUStats != null)
			{
				foreach (var processStat in HighAverageCPUStats)
				{
					processesWithHighestAverageCPUUtilizationDataTable.AddProcessesWithHighestAverageCPUUtilizationRow(processStat.ProcessName, processStat.MeasurementText, processStat.Description);
				}
			}
			dataSources.AddDataSource("ProcessesWithHighestAverageCPUUtilization", processesWithHighestAverageCPUUtilizationDataTable);
		}

		/// <summary>
		/// Each volume becomes one row. Its four health statuses are converted to display names
		/// with GetHealthStatusName, because the table takes strings.
		/// </summary>
		private void AddVolumeDetailsSource(List<ReportDataSource> dataSources)
		{
			var volumeDetailsDataTable = new TelemetryReportDataSet.VolumeDetailsDataTable();
			if (VolumeHealthDetailsInformation != null)
			{
				foreach (var volumeInformation in VolumeHealthDetailsInformation)
				{
					volumeDetailsDataTable.AddVolumeDetailsRow(
						volumeInformation.Name,
						volumeInformation.Size,
						volumeInformation.CurrentlyUsed,
						volumeInformation.GrowthTrend.GetHealthStatusName(),
						volumeInformation.Fragmentation.GetHealthStatusName(),
						volumeInformation.IOThroughput.GetHealthStatusName(),
						volumeInformation.UnexpectedIOSpike.GetHealthStatusName());
				}
			}
			dataSources.AddDataSource("VolumeDetails", volumeDetailsDataTable);
		}
	}
}
