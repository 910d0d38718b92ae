/*
 * Puts one 3D bar series on an inner chart and passes data straight through without touching
 * `MaxX`, unlike the sibling bar controls. It also exposes two text properties that read and write
 * text blocks declared in XAML. `InitSeries` needs `InitializeComponent` to have run first,
 * because it copies the chart's brushes.
 */
using System.Windows.Controls;
using Zalvodor.Charts;
using Zalvodor.Contracts;
using System.Collections.Generic;

namespace Zalvodor.UserControls
{
    public partial class TrialLowPerformingHorizontalBarChartControl : UserControl, IChartControl
    {
        public TrialLowPerformingHorizontalBarChartControl()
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
            // After this call the single bar series is the only config.
            chartControl.ChartSeriesConfig.Clear( );
            chartControl.ChartSeriesConfig.Add( series );

            // This initial series, built with 2, is appended to `ChartSeriesData` without clearing
            // it.
            chartControl.ChartSeriesData.Add( new DataSeries( 2 ) );
        }

        public void ProvideChartData( DataSeries data )
        {
            // No `MaxX` is computed here, so the x-axis range is left to whatever the chart or its
            // XAML already has.
            chartControl.ProvideChartData( data );
        }

        public void ProvideChartData( List< DataSeries > data )
        {
            chartControl.ProvideChartData( data );
        }

        public string TrialwareActiveText
        {
            // Passes straight through to the text block, with no state held in this control, so
            // XAML bindings on that block see the same value.
            get { return trialwareActiveTextBlock.Text; }
            set { trialwareActiveTextBlock.Text = value; }
        }

        public string TrialwareExpiredText
        {
            get { return trialwareExpiredTextBlock.Text; }
            set { trialwareExpiredTextBlock.Text = value; }
        }
    }
}
