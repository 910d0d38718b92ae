/*
 * Shows the trialware report from TrialwareReportViewModel. Once the data context is set, the
 * history, performance and volume events all run the same full redraw, as Loaded does. Each redraw
 * pushes every chart series that has arrived, sets the two percentage texts and refreshes both
 * volume grids, whichever event fired.
 */
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class TrialwareReportView : UserControl
    {
        private TrialwareReportViewModel _viewModel;

        public TrialwareReportView()
        {
            InitializeComponent();
            DataContextChanged += (sender, args) =>
            {
                _viewModel = (TrialwareReportViewModel)DataContext;
                _viewModel.HistoryDataAvailable += UpdateUI;
                _viewModel.PerfDataAvailable += UpdateUI;
                _viewModel.VolumeDataAvailable += UpdateUI;
            };
            // The first draw uses whatever data is already there, and it needs DataContext set
            // before loading.
            Loaded += (sender, args) => UpdateUI();
        }

        private void UpdateUI()
        {
            // A series is null until its data has been asked for and has arrived.
            if (_viewModel.PreventedByIntelliWriteChartData != null)
                PreventedChart.ProvideChartData(_viewModel.PreventedByIntelliWriteChartData);
            if (_viewModel.FragmentationEliminatedChartData != null)
                EliminatedChart.ProvideChartData(_viewModel.FragmentationEliminatedChartData);
            if (_viewModel.FragmentationIncreaseChartData != null)
                IncreaseChart.ProvideChartData(_viewModel.FragmentationIncreaseChartData);
            if (_viewModel.LowPerformingFilesChartData != null)
                LowPerformingChart.ProvideChartData(_viewModel.LowPerformingFilesChartData);
            // The percentage texts are set even while the low-performing series is still null.
            LowPerformingChart.TrialwareActiveText = _viewModel.TrialwareActivePercentText;
            LowPerformingChart.TrialwareExpiredText = _viewModel.TrialwareExpiredPercentText;

            // The volume rows are updated in place.
            VolumeGrid.Items.Refresh();
            ExpiredVolumeGrid.Items.Refresh();
        }
    }
}
