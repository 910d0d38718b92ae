/*
 * Code-behind for the volume health panel: it resolves its view model from the container, makes it
 * the DataContext and redraws from the selected volume whenever the view model raises UpdateView,
 * Finished or ProgressUpdate. While that volume is processing, it shows the progress bar, the
 * status text and the pause/resume and stop controls; otherwise it shows the findings and, when
 * recommended, the boot-time defrag hint.
 */
using System.Windows;
using System.Windows.Controls;
using Zalvodor.Contracts;
using Zalvodor.Core;
// ReSharper disable RedundantNameQualifier
using Zalvodor.ViewModels;
using Zalvodor.Framework;

namespace Zalvodor.Views
{
	/// <summary>
	/// Interaction logic for VolumeHealthSummaryView.xaml
	/// </summary>
	public partial class VolumeHealthSummaryView
	{
		private readonly VolumeHealthSummaryViewModel _viewModel;

		public VolumeHealthSummaryView()
		{
			InitializeComponent();
			ProgressContainer.Visibility = Visibility.Collapsed;
			_viewModel = (VolumeHealthSummaryViewModel)Container.Get<IVolumeHealthSummary>();
			_viewModel.UpdateView += UpdateUI;
			_viewModel.ProgressUpdate += ViewModelOnProgressUpdate;
			// UpdateView and Finished share UpdateUI, so completion redraws the panel the same way
			// as any other state change.
			_viewModel.Finished += UpdateUI;
			DataContext = _viewModel;

			Loaded += (sender, args) => UpdateUI();
			ShowVolumeHealthDetailsButton.Click += (sender, args) => _viewModel.ShowVolumeHealthDetails();
			PauseResumeButton.Click += (sender, args) =>
				{
					HandlePauseResume();
					// Marked handled so the click does not bubble further up the element tree.
					args.Handled = true;
				};
			StopButton.Click += (sender, args) =>
				{
					StopProcessing();
					args.Handled = true;
				};
		}

		private void ViewModelOnProgressUpdate()
		{
			if (_viewModel == null || _viewModel.SelectedVolume == null)
				return;
			ProgressPercentText.Text = _viewModel.SelectedVolume.CurrentProgressPercentText;
			ActionProgressBar.Value = _viewModel.SelectedVolume.CurrentProgressPercent;
		}

		private void HandlePauseResume()
		{
			VolumeViewModel selectedVolume = _viewModel.SelectedVolume;
			// The list's selection may have been cleared while the processing view is shown.
			if (selectedVolume == null)
				return;
			LogHelper.Log(LogLevel.Info, ">>> Executing command: PauseResumeButton - " + (selectedVolume.IsPaused ? "Resume" : "Pause"));

			if (selectedVolume.IsPaused)
				selectedVolume.Resume();
			else
				selectedVolume.Pause();

			UpdatePauseResume();
		}

		private void StopProcessing()
		{
			LogHelper.Log(LogLevel.Info, ">>> Executing command: Stop");
			_viewModel.SelectedVolume?.Stop();
			UpdateUI();
		}

		/// <summary>
		/// Every display change is keyed on the selected volume; with none selected, the panel
		/// keeps whatever it last showed.
		/// </summary>
		private void UpdateUI()
		{
			VolumeViewModel selectedVolume = _viewModel.SelectedVolume;
			if (selectedVolume == null)
				return;
			ViewModelOnProgressUpdate();
			var isProcessing = selectedVolume.IsProcessing;
			ProgressContainer.Visibility = isProcessing ? Visibility.Visible : Visibility.Collapsed;
			ShowVolumeHealthDetailsButton.IsEnabled = _viewModel.CanShowVolumeHealthDetails;
			SelectedVolumeRecommendationsTextBlock.Text = selectedVolume.HealthFindingsAndRecommendations;
			SelectedVolumeRecommendationsTextBlock.Visibility = isProcessing ? Visibility.Collapsed : Visibility.Visible;
			ClickForBootTimeDefragTextBlock.Visibility = !isProcessing && selectedVolume.IsBootTimeDefragRecommended ? Visibility.Visible : Visibility.Collapsed;
			// Written only while processing, so afterwards it keeps its last value, hidden along
			// with the progress container.
			if (isProcessing)
				ActionInProgressRun.Text = selectedVolume.HealthSummaryStatusText;
			UpdatePauseResume();
		}

		/// <summary>
		/// Reads SelectedVolume without a null check; both callers return early when it is null.
		/// </summary>
		private void UpdatePauseResume()
		{
			PauseResumeButton.Content = _viewModel.SelectedVolume.PauseResumeText;
			PauseResumeButton.ToolTip = _viewModel.SelectedVolume.PauseResumeToolTip;
		}

		private void HyperlinkClick(object sender, RoutedEventArgs e)
		{
			_viewModel.ShowVolumeHealthDetails();
		}

		private void SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// A cleared selection gives a null item, which sets SelectedVolume to null so the
			// update methods return early.
			_viewModel.SelectedVolume = (VolumeViewModel)((ListView)sender).SelectedItem;
		}
	}
}
