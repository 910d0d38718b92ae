/*
 * Wraps an inner chart control as a 3D bar chart and forwards data to it through IChartControl.
 * The constructor must build the XAML tree before InitSeries, because the series takes its brushes
 * from the inner control. Each ProvideChartData overload sets the inner chart's MaxX from the
 * point count and then hands over the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Zalvodor.Contracts;
using Zalvodor.Charts;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// Interaction logic for TrialFragEliminatedBarChartControl.xaml
    /// </summary>
    public partial class TrialFragEliminatedBarChartControl : UserControl, IChartControl
    {
        public TrialFragEliminatedBarChartControl()
        {
            InitializeComponent();

            InitSeries();
        }

        private void InitSeries()
        {
            var series = new BarChartSeries3D()
            {
                StrokeThickness = 1,
                Color = chartControl.BarBrush,
                FillColor = chartControl.BarBrush,
                BarTopBrush = chartControl.BarTopBrush,
                BarSideBrush = chartControl.BarSideBrush
            };

            chartControl.ChartSeriesConfig.Clear();
            chartControl.ChartSeriesConfig.Add(series);
            chartControl.ChartSeriesData.Add(new DataSeries(30));
        }

        public void ProvideChartData(DataSeries data)
        {
            // MaxX is the last zero-based index, so a 30-point series gives 29.
            chartControl.MaxX = data.Count - 1;
            chartControl.ProvideChartData(data);
        }

        public void ProvideChartData(List<DataSeries> data)
        {
            // The longest series decides the axis: counts 10 and 30 give a MaxX of 29, and an
            // empty list leaves maxX at 0, so MaxX becomes -1.
            double maxX = 0;

            foreach (var item in data)
            {
                maxX = Math.Max(maxX, item.Count);
            }

            chartControl.MaxX = maxX - 1;
            chartControl.ProvideChartData(data);
        }
    }
}
