/*
 * Wraps the chart control declared in the XAML as a CPU usage bar chart. The constructor sets up a
 * single 3D bar series styled with the inner chart's own brushes. Callers then pass data through
 * either ProvideChartData overload, and both forward it unchanged to the inner chart.
 */
using System.Collections.Generic;
using System.Windows.Media;

using Zalvodor.Charts;
using Zalvodor.Contracts;

namespace Zalvodor.UserControls
{
    // interaction logic for CPU usage bar chart control

    #region CpuUsageBarChartControl Class
    public partial class CpuUsageBarChartControl : IChartControl
    {
        #region Constructor

        public CpuUsageBarChartControl()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it reads chartControl and its
            // brushes, which only exist once the XAML is loaded.
            InitSeries();
        }

        #endregion

        public double ChartHeight => chartOuterBorder.Height;

        private void InitSeries()
        {
            BarChartSeries3D series = new BarChartSeries3D()
            {
                StrokeThickness = 1,
                Color = chartControl.BarBrush,
                FillColor = chartControl.BarBrush,
                BarSideBrush = chartControl.BarSideBrush,
                BarTopBrush = chartControl.BarTopBrush,
            };

            // Clearing first leaves exactly one series configuration, the one built above.
            chartControl.ChartSeriesConfig.Clear();
            chartControl.ChartSeriesConfig.Add(series);

            chartControl.ChartSeriesData.Add(new DataSeries(7));
        }

        public void ProvideChartData(DataSeries data)
        {
            chartControl.ProvideChartData(data);
        }

        public void ProvideChartData(List<DataSeries> data)
        {
            chartControl.ProvideChartData(data);
        }
    }
    #endregion
}
