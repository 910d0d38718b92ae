/*
 * Keeps the SystemReportViewModel once the data context is set and subscribes to its two events.
 * On load, and again each time an event fires, it redraws the charts, the statistics control or
 * the daily fragmentation log from the view model's current values.
 */
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class SystemReportView : UserControl
    {
        private SystemReportViewModel _viewModel;

        public SystemReportView()
        {
            InitializeComponent();
            DataContextChanged += (sender, args) =>
            {
                _viewModel = (SystemReportViewModel)DataContext;
                _viewModel.Updated += UpdateUI;
                _viewModel.FragmentationLogUpdated += UpdateLog;
            };
            // The first draw reads _viewModel, so DataContext must already be set when the view
            // loads.
            Loaded += (sender, args) =>
            {
                UpdateUI();
                UpdateLog();
            };
        }

        private void UpdateLog()
        {
            DailyFragmentationLogList.UpdateList(_viewModel.FragmentationLog);
        }

        /// <summary>
        /// The title goes only with its series, and the disk-access chart is given no title here.
        /// </summary>
        private void UpdateUI()
        {
            // The series are null until the first history reply.
            if (_viewModel.FragmentationHandledDataSeries != null)
            {
                FragmentationHandledChart.ProvideChartTitle(_viewModel.FragmentsHandledTitle);
                FragmentationHandledChart.ProvideChartData(_viewModel.FragmentationHandledDataSeries);
            }
            if (_viewModel.DiskAccessesSavedSeries != null)
                DiskAccessSavedChart.ProvideChartData(_viewModel.DiskAccessesSavedSeries);

            defragmentationStatsControl.UpdateUI();
        }
    }
}
