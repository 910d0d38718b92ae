using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class ActivityMonitorView : UserControl
    {
        private ActivityMonitorViewModel _viewModel;

        public ActivityMonitorView()
        {
            InitializeComponent();
            // The view model raises these on the UI thread; the charts and the file list are fed
            // here because they take their data by call, not by binding.
            DataContextChanged += (sender, args) =>
            {
                _viewModel = (ActivityMonitorViewModel)DataContext;
                _viewModel.UpdateFragmentsHandledStats += () => defragmentationStatsControl.UpdateUI();
                _viewModel.UpdateResourcesUsedStats += UpdateResourcesUsed;
                _viewModel.UpdateFragmentsPreventedStats += UpdateFragmentsPrevented;
                _viewModel.RecentlyFragmentedFilesUpdate += UpdateRecentFiles;
            };
            Loaded += (sender, args) =>
            {
                UpdateResourcesUsed();
                UpdateFragmentsPrevented();
                UpdateRecentFiles();
            };
        }

        private void UpdateResourcesUsed()
        {
            resourcesUsedChart.ProvideTitleData(_viewModel.AvailableResourcesUsedChartTitleText);
            resourcesUsedChart.ProvideChartData(_viewModel.ResourceUsageStats);
        }

        private void UpdateFragmentsPrevented()
        {
            fragmentationPreventedChart.ProvideChartTitle(_viewModel.NumFragmentsPreventedThisSecond);
            fragmentationPreventedChart.ProvideChartData(_viewModel.FragmentationPreventedStats);
        }

        /// <summary>
        /// The stat manager replaces the list on each reply, so the grid is given the new one.
        /// </summary>
        private void UpdateRecentFiles()
        {
            recentFilesGrid.ItemsSource = _viewModel.RecentDefragmentedFiles;
        }
    }
}
