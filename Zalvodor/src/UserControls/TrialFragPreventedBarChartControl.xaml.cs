/*
 * Sets up an inner chart as one 3D bar series colored from the chart's own brushes. Data calls
 * compute the x-axis maximum as the last index before forwarding. `InitSeries` reads
 * `chartControl`, so it must run after `InitializeComponent`.
 */
using System;
using System.Windows.Controls;
using Zalvodor.Charts;
using Zalvodor.Contracts;
using System.Collections.Generic;

namespace Zalvodor.UserControls
{
    public partial class TrialFragPreventedBarChartControl : UserControl, IChartControl
    {
        public TrialFragPreventedBarChartControl()
        {
            InitializeComponent( );
            InitSeries( );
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
            // Clearing leaves only this series config in place.
            chartControl.ChartSeriesConfig.Clear( );
            chartControl.ChartSeriesConfig.Add( series );

            // `ChartSeriesData` is appended to rather than cleared.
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
                // Keeps the longest length seen. Because it starts at 0, an empty list ends with
                // `MaxX` at -1.
                maxX = Math.Max( maxX, ds.Count );
            }
            chartControl.MaxX = maxX - 1;
            chartControl.ProvideChartData( data );
        }
    }
}
