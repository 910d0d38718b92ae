/*
 * Code-behind for a volume report whose VolumeReportViewModel is read from DataContext when the
 * control loads. When reclaim space is unavailable, it removes the reclaim columns from both
 * grids. It then fills the volume combo and wires view model events to refresh the charts, the
 * single-row volume list, the timeframe text and the daily fragmentation log. Picking a volume in
 * the combo writes SelectedVolume back to the view model.
 */
using System.Windows;
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class VolumeReportView : UserControl
    {
        private VolumeReportViewModel _viewModel;

        public VolumeReportView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // DataContext must already be a VolumeReportViewModel when Loaded fires; until then
            // _viewModel is null.
            _viewModel = (VolumeReportViewModel) DataContext;

            if (!_viewModel.IsReclaimSpaceAvailable)
            {
                volumesGridView.Columns.Remove(reclameSpaceGridViewColumn);

                var fragmentationGridView = DailyFragmentationLogList.FragmentationGridView;
                fragmentationGridView.Columns.Remove(DailyFragmentationLogList.reclaimedClustersColumn);
            }

            VolumeCombo.ItemsSource = _viewModel.VolumeNames;
            // The first UpdateUI runs before the combo handler is attached, so setting the combo's
            // SelectedItem there does not write back to SelectedVolume.
            UpdateUI();
            _viewModel.Updated += UpdateUI;
            _viewModel.TimeFrameUpdated += () => TimeframeTextBlock.Text = _viewModel.TimeframeText;
            VolumeCombo.SelectionChanged += ComboBoxSelectionChanged;
            _viewModel.FragmentationLogUpdated += ViewModelOnFragmentationLogUpdated;
            // Called once directly because the event only reports later changes.
            ViewModelOnFragmentationLogUpdated();
        }

        private void UpdateUI()
        {
            // A null or empty series leaves the chart as it was.
            if (_viewModel.FragmentationHandledDataSeries != null && _viewModel.FragmentationHandledDataSeries.Count > 0)
            {
                FragmentationHandledChart.ProvideChartTitle(_viewModel.FragmentsHandledTitle);
                FragmentationHandledChart.ProvideChartData(_viewModel.FragmentationHandledDataSeries);
            }

            if (_viewModel.DiskAccessesSavedSeries != null && _viewModel.DiskAccessesSavedSeries.Count > 0)
            {
                DiskAccessSavedChart.ProvideChartData(_viewModel.DiskAccessesSavedSeries);
            }

            // The list always holds exactly one row, the selected volume.
            VolumesListView.Items.Clear();
            VolumesListView.Items.Add(_viewModel.SelectedVolume);

            // Once the combo handler is attached, changing the selection here raises
            // SelectionChanged and sets SelectedVolume again from the combo index.
            VolumeCombo.SelectedItem = _viewModel.SelectedVolume.Volume;

            defragmentationStatsControl.UpdateUI();
        }

        private void ViewModelOnFragmentationLogUpdated()
        {
            DailyFragmentationLogList.UpdateList(_viewModel.FragmentationLog);
        }

        private void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index -1 (no selection) falls back to the first detail. The lookup assumes
            // VolumeNames and VolumeHealthDetails share the same order.
            var selectedIndex = VolumeCombo.SelectedIndex;
            if (selectedIndex < 0)
                selectedIndex = 0;

            _viewModel.SelectedVolume = _viewModel.VolumeHealthDetails[selectedIndex];
            // Marks the routed SelectionChanged event handled so it does not bubble to enclosing
            // selectors.
            e.Handled = true;
        }
    }
}
