/*
 * Wraps a chart element declared in XAML as `chartControl` with one 3D bar series, and forwards
 * incoming data to it after setting the x-axis range from the data's length. The constructor has
 * to call `InitializeComponent` before `InitSeries`, because `InitSeries` reads the brushes from
 * `chartControl`.
 */
using System;
using System.Windows.Controls;
using Zalvodor.Charts;
using Zalvodor.Contracts;
using System.Collections.Generic;

namespace Zalvodor.UserControls
{
    public partial class DiskAccessesBarChartControl : UserControl, IChartControl
    {
        public DiskAccessesBarChartControl()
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
                BarSideBrush = chartControl.BarSideBrush,
                BarTopBrush = chartControl.BarTopBrush
            };
            // Clearing first leaves exactly one series config, whatever the XAML declared.
            chartControl.ChartSeriesConfig.Clear( );
            chartControl.ChartSeriesConfig.Add( series );

            // Unlike `ChartSeriesConfig`, `ChartSeriesData` is not cleared before this series is
            // added.
            chartControl.ChartSeriesData.Add( new DataSeries( 7 ) );
        }

        public void ProvideChartData( DataSeries data )
        {
            // `MaxX` is the last index of the series: 7 values give 6, and an empty series gives
            // -1.
            chartControl.MaxX = data.Count - 1;
            chartControl.ProvideChartData( data );
        }

        public void ProvideChartData( List< DataSeries > data )
        {
            // Starting at 0 makes `MaxX` the longest series' count minus one, and -1 for an empty
            // list.
            double maxX = 0;
            foreach ( DataSeries ds in data )
            {
                maxX = Math.Max( maxX, ds.Count );
            }
            chartControl.MaxX = maxX - 1;
            chartControl.ProvideChartData( data );
        }
    }
}
