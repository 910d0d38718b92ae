/*
 * Drives the health tab for one volume. Its buttons start analysis, defragmentation, pause/resume
 * and stop on the VolumeViewModel. View-model events push progress, status, statistics, charts and
 * the most-fragmented-files list back into named elements. Volume must be assigned before Loaded
 * fires, because OnLoaded subscribes to its events. Subscriptions and button handlers are wired
 * once, guarded by _isLoaded, and ActivatePage re-reads all displayed state from the view model on
 * demand.
 */
using System.Windows.Controls;
using Zalvodor.CustomControls;
using Zalvodor.Core;
using Zalvodor.Utils;
using Zalvodor.ViewModels;
using Zalvodor.Charts;
using System.Windows;
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// Interaction logic for VolumeHealthTabContentControl.xaml
    /// </summary>
    public partial class VolumeHealthTabContentControl
    {
        /// <summary>
        /// Set at the end of the first OnLoaded. Loaded is raised again each time the control
        /// re-enters the visual tree, and without this flag every event and click handler would be
        /// attached a second time.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// True only while HandlePauseResume is calling Pause or Resume.
        /// </summary>
        private bool _isPausingOrResuming;
        private VolumeViewModel _volume;

        public VolumeViewModel Volume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                // Child elements that don't set their own DataContext inherit this view model.
                DataContext = value;
            }
        }

        public VolumeHealthTabContentControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object thisSender, RoutedEventArgs routedEventArgs)
        {
            if (_isLoaded)
            {
                return;
            }

           
            SetProgressVisibility();

            Volume.ProcessingStatusChanged += OnChangedStatus;
            Volume.MostFragmentedFilesUpdated += UpdateMostFragmentedFilesList;
            Volume.ReadWriteSummaryUpdated += ShowDetailedStats;
            Volume.Finished += VolumeFinished;
            // The map is redrawn only when the volume becomes selected, not when it is deselected.
            Volume.SelectionChanged += () => { if (Volume.IsSelected) OnActivateVolume(); };
            Volume.Starting += ProcessingStarting;
            Volume.Stopped += ProcessingStopped;
            Volume.FailedToStart += StartFailed;

            UpdatePauseButton();

            PauseButton.Click += (sender, args) =>
                {
                    HandlePauseResume();
                    // Marking the click handled stops it from bubbling further up to ancestor
                    // elements.
                    args.Handled = true;
                };

            StopButton.Click += (sender, args) =>
                {
                    StopProcessing();
                    args.Handled = true;
                };

            AnalyzeButton.Click += (sender, args) =>
                {
                    Analzye();
                    args.Handled = true;
                };


            DefragmentButton.Click += (sender, args) =>
                {
                    Defragment();
                    args.Handled = true;
                };

            Volume.ProgressUpdate += VolumeOnProgressUpdate;
            _isLoaded = true;

            // Clears the map and repaints the statistics control before the details data is
            // requested, so display starts from an empty map.
            ProcessingStarting();
            Volume.RequestDetailsData();
        }

        /// <summary>
        /// Refreshes progress visibility, the pause button, the map, progress values, statistics
        /// and the file list from the view model's current state, without waiting for any event.
        /// </summary>
        public void ActivatePage()
        {
            SetProgressVisibility();
            UpdatePauseButton();
            volumeMapControl.Redraw();
            VolumeOnProgressUpdate();
            ShowDetailedStats();
            UpdateMostFragmentedFilesList();
        }

        private void OnChangedStatus()
        {
            UpdatePauseButton();
            SetProgressVisibility();
        }

        private void OnActivateVolume()
        {
            volumeMapControl.Redraw();
        }

        /// <summary>
        /// Starting and stopping both clear the map and repaint the statistics control, so the
        /// previous run's data is no longer drawn.
        /// </summary>
        private void ProcessingStarting()
        {
            tveDefragmentControl.InvalidateVisual();
            volumeMapControl.ClearData();
        }

        private void ProcessingStopped()
        {
            tveDefragmentControl.InvalidateVisual();
            volumeMapControl.ClearData();
        }

        private void VolumeOnProgressUpdate()
        {
            ProgressPercentText.Text = Volume.CurrentProgressPercentText;
            ActionProgressBar.Value = Volume.CurrentProgressPercent;
        }

        private void SetProgressVisibility()
        {
            var visible = Volume.IsProcessing ? Visibility.Visible : Visibility.Collapsed;

            ProgressPercentText.Visibility = visible;
            ActionProgressBar.Visibility = visible;
            HealthDetailStatusText.Text = Volume.HealthDetailStatusText;
        }

        private void UpdatePauseButton()
        {
            PauseButton.Content = Volume.PauseResumeText;
            PauseButton.ToolTip = Volume.PauseResumeToolTip;
        }

        /// <summary>
        /// Starts the run first, then resets the bar to 0% and shows it. SetProgressVisibility
        /// reads Volume.IsProcessing, so it must follow Start for the bar to appear.
        /// </summary>
        public void Defragment()
        {
            LogHelper.Log(LogLevel.Diagnostic, ">>> Executing command: Defragment");
            Volume.Start(VolumeViewModel.ProcessingState.Defragment);
            InitializeProgress();
            SetProgressVisibility();
        }

        private void InitializeProgress()
        {
            ProgressPercentText.Text = 0.ToString("0%");
            ActionProgressBar.Value = 0;
        }

        /// <summary>
        /// Same sequence as Defragment, but with the Analyze state.
        /// </summary>
        public void Analzye()
        {
            LogHelper.Log(LogLevel.Diagnostic, ">>> Executing command: Analyze");
            Volume.Start(VolumeViewModel.ProcessingState.Analyze);
            InitializeProgress();
            SetProgressVisibility();
        }

        private void StopProcessing()
        {
            LogHelper.Log(LogLevel.Diagnostic, ">>> Executing command: Stop");
            // The progress bar and pause button are refreshed right after Stop rather than waiting
            // for a status event.
            Volume.Stop();
            SetProgressVisibility();
            UpdatePauseButton();
        }

        private void HandlePauseResume()
        {
            // The log line is written before the guard, so a click ignored by the guard is still
            // logged.
            LogHelper.Log(LogLevel.Diagnostic, ">>> Executing command: PauseResumeButton - " + (Volume.IsPaused ? "Resume" : "Pause"));

            // A click arriving while a previous Pause or Resume is still running returns here. The
            // flag is cleared only after the button text is refreshed.
            if (_isPausingOrResuming)
            {
                return;
            }
            _isPausingOrResuming = true;

            if (Volume.IsPaused)
            {
                Volume.Resume();
            }
            else
            {
                Volume.Pause();
            }
            UpdatePauseButton();

            _isPausingOrResuming = false;
        }

        private void StartFailed()
        {
            SetProgressVisibility();
            UpdatePauseButton();
            // Starting cleared the map, so the volume's current display data is drawn again.
            volumeMapControl.UpdateFragmentationMap();
        }

        private void VolumeFinished()
        {
            SetProgressVisibility();
            UpdatePauseButton();
            ShowDetailedStats();
            volumeMapControl.Redraw();
        }

        /// <summary>
        /// The no-data text and the data panel are toggled before the early return, so they track
        /// CanShowDetailedStats. The charts and statistics are filled only when data can be shown
        /// and no run is in progress.
        /// </summary>
        private void ShowDetailedStats()
        {
            volumeDetailsNoDataTextBlock.Visibility = Volume.CanShowDetailedStats ? Visibility.Collapsed : Visibility.Visible;
            volumeDetailsDataPanel.Visibility = Volume.CanShowDetailedStats ? Visibility.Visible : Visibility.Collapsed;
            if (Volume == null || !Volume.CanShowDetailedStats || Volume.IsProcessing) return;

            if (Volume.IsSSD)
            {
                var seriesList = Volume.GetSSDOptimizationChartData();
                // The SSD chart uses a fixed percent axis ending at 100 with five ticks instead of
                // automatic scaling.
                volumeOptimizationChart.chartControl.AutoScale = false;
                volumeOptimizationChart.chartControl.NumScaleTicks = 5;
                volumeOptimizationChart.chartControl.MaxX = 100;
                // The axis starts at the first value of the second series, rounded down to a
                // multiple of ten; a value of 47 gives 40. The data must hold at least two series,
                // and the second must be non-empty.
                volumeOptimizationChart.chartControl.MinX = (int)(seriesList[1][0].Value/10)*10;
                volumeOptimizationChart.chartControl.DisplayFormatX = "{0:n0}%";
                volumeOptimizationChart.ProvideChartData(seriesList);
                ssdVolumeStatistics.Update(Volume);
            }
            else
            {
                PopulateAccessTimeImprovements();
                standardVolumeStatistics.Update(Volume);
            }


        }

        private void UpdateMostFragmentedFilesList()
        {
            // Clearing ItemsSource first makes the list rebuild its items even when
            // MostFragmentedFiles returns the same collection instance.
            mostFragmentedFilesListView.ItemsSource = null;
            mostFragmentedFilesListView.ItemsSource = Volume.MostFragmentedFiles;
        }

        private void PopulateAccessTimeImprovements()
        {
            accessTimeFragmentedFilesImprovementTextBlock.Text = Volume.AccessTimeFragmentedFilesTitle;
            var fragmentedFileSeries = Volume.GetAccessTimeFragmentedFilesChartData();
            // Labels turn vertical once the read time reaches 1000, where Log10 is 3. A value of
            // 999 keeps them horizontal, and zero gives negative infinity, so it also stays
            // horizontal.
            accessTimeFragmentedFilesChart.chartControl.ShowVerticalLabelsX = Math.Log10(Volume.CurrentReadTimeFragmentedFiles) >= 3;
            accessTimeFragmentedFilesChart.ProvideChartData(fragmentedFileSeries);

            accessTimeAllFilesImprovementTextBlock.Text = Volume.AccessTimeAllFilesTitle;
            var allFileSeries = Volume.GetAccessTimeAllFilesChartData();
            accessTimeAllFilesChart.chartControl.ShowVerticalLabelsX = Math.Log10(Volume.CurrentReadTimeAllFiles) >= 3;
            accessTimeAllFilesChart.ProvideChartData(allFileSeries);
        }
    }

}
