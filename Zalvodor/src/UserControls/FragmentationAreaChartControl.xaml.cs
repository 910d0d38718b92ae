/*
 * Puts one 2D area series on an inner chart element and lets callers set a title text block and
 * feed it data. The fill and stroke come from the `FragmentationPreventedBrush` dependency
 * property. `InitSeries` reads that property only once, inside the constructor. From then on the
 * series keeps the brush it had at that moment. Unlike the bar chart controls, this control passes
 * data through without setting `MaxX`.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zalvodor.Charts;
using Zalvodor.Contracts;

namespace Zalvodor.UserControls
{
    public partial class FragmentationAreaChartControl : UserControl, IChartControl
    {
        /// <summary>
        /// The default value is an opaque solid color brush. It is registered once for the type, so
        /// every instance shares the same default brush object.
        /// </summary>
        public static readonly DependencyProperty FragmentationPreventedBrushProperty = DependencyProperty.Register("FragmentationPreventedBrush", typeof (Brush), typeof (FragmentationAreaChartControl), new UIPropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 0, 134, 67))));
        public Brush FragmentationPreventedBrush
        {
            get { return (Brush)GetValue(FragmentationPreventedBrushProperty); }
            set { SetValue(FragmentationPreventedBrushProperty, value); }
        }

        public FragmentationAreaChartControl()
        {
            InitializeComponent();
            InitSeries();
        }

        public void ProvideChartTitle(string text)
        {
            chartTitle.Text = text;
        }

        public void ProvideChartData(DataSeries data)
        {
            // A single series is wrapped in a one-item list, so both overloads reach the chart
            // through its list form.
            chartControl.ProvideChartData(new List<DataSeries> { data });
        }

        public void ProvideChartData(List<DataSeries> data)
        {
            chartControl.ProvideChartData(data);
        }

        private void InitSeries()
        {
            AreaChartSeries2D series = new AreaChartSeries2D()
            {
                StrokeThickness = 1,
                Color = FragmentationPreventedBrush,
                FillColor = FragmentationPreventedBrush,
            };
            chartControl.ChartSeriesConfig.Clear();
            chartControl.ChartSeriesConfig.Add(series);
            // This initial data series is added without clearing `ChartSeriesData`, while the
            // config list is cleared just above.
            chartControl.ChartSeriesData.Add(new DataSeries(62));
        }
    }
}
