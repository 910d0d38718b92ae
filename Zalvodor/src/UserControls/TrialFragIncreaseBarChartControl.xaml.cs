/*
 * Wraps an inner chart as a single 3D bar series whose colors are copied from the chart's own bar
 * brushes. Each data call sets `MaxX` from the data length and then forwards the data.
 * `InitSeries` depends on `InitializeComponent` having created `chartControl`.
 */
using System;
using System.Windows.Controls;
using Zalvodor.Charts;
using Zalvodor.Contracts;
using System.Collections.Generic;

namespace Zalvodor.UserControls
{
    public partial class TrialFragIncreaseBarChartControl : UserControl, IChartControl
    {
        public TrialFragIncreaseBarChartControl()
        {
            InitializeComponent( );
            // Called after `InitializeComponent`, because the series brushes are read from
            // `chartControl`.
            InitSeries( );
        }

        public void ProvideChartData( DataSeries data )
        {
            // Last index of the one series: 1 value gives `MaxX` 0, and an empty series gives -1.
            chartControl.MaxX = data.Count - 1;
            chartControl.ProvideChartData( data );
        }

        public void ProvideChartData( List< DataSeries > data )
        {
            // For a list, MaxX is the last index of the longest series: lengths 2 and 3 give 2.
            // An empty list gives -1.
            double maxX = 0;
            foreach ( DataSeries ds in data )
            {
                maxX = Math.Max( maxX, ds.Count );
            }
            chartControl.MaxX = maxX - 1;
            chartControl.ProvideChartData( data );
        }

        private void InitSeries()
        {
            BarChartSeries3D series = new BarChartSeries3D( )
            {
                StrokeThickness = 1,
                Color = chartControl.BarBrush,
                FillColor = chartControl.BarBrush,
                BarSideBrush = chartControl.BarSideBrush,
                BarTopBrush = chartControl.BarTopBrush
            };
            // Clearing guarantees that exactly one series config remains, even if the XAML
            // declared others.
            chartControl.ChartSeriesConfig.Clear( );
            chartControl.ChartSeriesConfig.Add( series );

            // Unlike the config list, `ChartSeriesData` is appended to without being cleared, and
            // here the series is built with 1.
            chartControl.ChartSeriesData.Add( new DataSeries( 1 ) );
        }
    }
}
