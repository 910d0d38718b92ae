/*
 * Hosts the XAML chart control as an I/O activity bar chart. On construction it replaces the
 * chart's series configuration with one 3D bar series that uses the chart's bar, side and top
 * brushes. Data from callers goes unchanged through either ProvideChartData overload to the inner
 * chart.
 */
using System.Collections.Generic;
using System.Windows.Media;

using Zalvodor.Charts;
using Zalvodor.Contracts;

namespace Zalvodor.UserControls
{
    // interaction logic for I/O activity bar chart control

    #region IoActivityBarChartControl Class
    public partial class IoActivityBarChartControl : IChartControl
    {
        #region Constructor

        public IoActivityBarChartControl()
        {
            InitializeComponent();
            // This has to follow InitializeComponent, since the series is built from
            // chartControl's brushes.
            InitSeries();
        }

        #endregion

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

            // After the clear, the series configuration holds only the series built above.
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
