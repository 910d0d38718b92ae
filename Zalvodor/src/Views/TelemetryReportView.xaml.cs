/*
 * Feeds the telemetry view model's CPU and IO stats to two charts, which take data by call, and
 * makes every grid in Tables reread its list, once on load and again on each TelemetryUpdate the
 * view model raises.
 */
using System.Linq;
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class TelemetryReportView : UserControl
    {
        public TelemetryReportView()
        {
            InitializeComponent();
            DataContextChanged += (sender, args) => ((TelemetryReportViewModel)DataContext).TelemetryUpdate += UpdateUI;
            Loaded += (sender, args) => UpdateUI();
        }

        private void UpdateUI()
        {
            // DataContext is read on every call rather than cached, so the data comes from
            // whichever view model is set at that moment.
            var viewModel = (TelemetryReportViewModel)DataContext;
            CpuUsageChart.ProvideChartData(viewModel.CPUStats);
            IoActivityChart.ProvideChartData(viewModel.IoStats);

            // The view model refills the same lists, so the grids are told to read them again.
            foreach (var grid in Tables.Children.OfType<DataGrid>())
                grid.Items.Refresh();
        }
    }
}
