/*
 * Hosts a titled 3D bar chart, exposes the inner chart element, and can recolor the control for
 * printing. The print properties push one brush onto several layers at once: this control, the
 * outer border and the chart's own brushes. Data calls set the chart's `MaxX` to the last index of
 * the longest series before forwarding the data. `InitSeries` must run after
 * `InitializeComponent`, because it copies `chartControl`'s bar brushes into the series.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zalvodor.Charts;
using Zalvodor.UserControls;
using System.Collections.Generic;
using Zalvodor.Contracts;

namespace Zalvodor.UserControls
{
    public partial class FragmentationHandledBarChartControl : UserControl, IChartControl
    {
        public FragmentationHandledBarChartControl()
        {
            InitializeComponent( );
            InitSeries( );
        }

        /// <summary>
        /// Returns the inner chart rather than this control, so a caller can render or measure only
        /// the chart area.
        /// </summary>
        public FrameworkElement Chart
        {
            get { return chartControl; }
        }

        public Brush PrintBackground
        {
            // The getter reads only the chart's background. The setter writes the same brush to
            // three places so that no layer keeps its old color.
            get { return chartControl.Background; }
            set { Background = value; chartOuterBorder.Background = value; chartControl.Background = value; }
        }

        public Brush PrintForeground
        {
            // The getter returns `TextBrush`, while the setter also applies the brush to the
            // control's `Foreground` and the chart's tick marks.
            get { return chartControl.TextBrush; }
            set { Foreground = value; chartControl.TextBrush = value; chartControl.TickmarkBrush = value; }
        }

        private void InitSeries()
        {
            BarChartSeries3D series = new BarChartSeries3D( )
            {
                StrokeThickness = 1,
                Color = chartControl.BarBrush,
                FillColor = chartControl.BarBrush,
                BarTopBrush = chartControl.BarTopBrush,
                BarSideBrush = chartControl.BarSideBrush
            };
            chartControl.ChartSeriesConfig.Clear( );
            chartControl.ChartSeriesConfig.Add( series );

            // `ChartSeriesData` is not cleared before this series is added, unlike
            // `ChartSeriesConfig` above.
            chartControl.ChartSeriesData.Add( new DataSeries( 7 ) );
        }

        public void ProvideChartData( DataSeries data )
        {
            // For example, 7 values give `MaxX` 6, and an empty series gives -1.
            chartControl.MaxX = data.Count - 1;
            chartControl.ProvideChartData( data );
        }

        public void ProvideChartData( List< DataSeries > data )
        {
            double maxX = 0;
            foreach ( DataSeries ds in data )
            {
                // `Count` is compared as a double, so `maxX` ends up as the largest series length,
                // or 0 when the list is empty.
                maxX = Math.Max( maxX, ds.Count );
            }
            chartControl.MaxX = maxX - 1;
            chartControl.ProvideChartData( data );
        }

        public void ProvideChartTitle( string title )
        {
            chartTitle.Text = title;
        }
    }
}
