using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Zalvodor.Charts
{
    /// <summary>
    /// A bar chart with one slot per point index from 0 to MaxX; the series stand side by side
    /// in each slot, each drawn as a bar with a top and a right face.
    /// </summary>
    public class BarChart3DControl : ChartControl
    {
        #region Dependency properties

        public static readonly DependencyProperty BarBrushProperty = DependencyProperty.Register("BarBrush", typeof(Brush),
            typeof(BarChart3DControl), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(51, 88, 143)), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BarTopBrushProperty = DependencyProperty.Register("BarTopBrush", typeof(Brush),
            typeof(BarChart3DControl), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(102, 139, 194)), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BarSideBrushProperty = DependencyProperty.Register("BarSideBrush", typeof(Brush),
            typeof(BarChart3DControl), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(31, 53, 86)), FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush BarBrush
        {
            get { return (Brush)GetValue(BarBrushProperty); }
            set { SetValue(BarBrushProperty, value); }
        }

        public Brush BarTopBrush
        {
            get { return (Brush)GetValue(BarTopBrushProperty); }
            set { SetValue(BarTopBrushProperty, value); }
        }

        public Brush BarSideBrush
        {
            get { return (Brush)GetValue(BarSideBrushProperty); }
            set { SetValue(BarSideBrushProperty, value); }
        }

        #endregion

        private readonly List<BarChartSeries3D> _chartSeriesConfig = new List<BarChartSeries3D>();

        /// <summary>
        /// One entry per series; a series without its own entry is drawn like the last one.
        /// </summary>
        public List<BarChartSeries3D> ChartSeriesConfig
        {
            get { return _chartSeriesConfig; }
        }

        /// <summary>
        /// The owners set MaxX to the last point index of their vertical charts, which the
        /// longest series gives anyway, and to the top of the value scale of the horizontal one;
        /// neither is needed to draw. So are the value-axis settings below: whether the chart
        /// picks the scale, the ticks on it, its start, the text of its labels and whether they
        /// stand upright.
        /// </summary>
        public double MaxX { get; set; }
        public bool AutoScale { get; set; }
        public int NumScaleTicks { get; set; }
        public double MinX { get; set; }
        public string DisplayFormatX { get; set; }
        public bool ShowVerticalLabelsX { get; set; }

        protected override double GetMaxValue()
        {
            return ChartSeriesData.SelectMany(series => series).Select(point => point.Value).DefaultIfEmpty(0).Max();
        }

        protected override void DrawSeries(DrawingContext dc, Rect plot, Func<double, double> toY)
        {
            int slots = ChartSeriesData.Select(series => series.Count).DefaultIfEmpty(0).Max();
            if (slots <= 0 || ChartSeriesData.Count == 0)
                return;

            double slotWidth = plot.Width / slots;
            double barWidth = slotWidth * 0.6 / ChartSeriesData.Count;
            double depth = Math.Min(barWidth * 0.3, 8);

            for (int s = 0; s < ChartSeriesData.Count; s++)
            {
                BarChartSeries3D config = ChartSeriesConfig.Count == 0 ? null : ChartSeriesConfig[Math.Min(s, ChartSeriesConfig.Count - 1)];
                for (int i = 0; i < ChartSeriesData[s].Count; i++)
                {
                    double left = plot.Left + i * slotWidth + slotWidth * 0.2 + s * barWidth;
                    DrawBar(dc, config, left, toY(ChartSeriesData[s][i].Value), barWidth - depth, plot.Bottom, depth);
                    // Each bar is labelled under itself, unless the series before gave the slot the same label.
                    if (s == 0 || ChartSeriesData[s - 1].Count <= i || !Equals(ChartSeriesData[s][i].Label, ChartSeriesData[s - 1][i].Label))
                        DrawText(dc, Convert.ToString(ChartSeriesData[s][i].Label), new Point(left + (barWidth - depth) / 2, plot.Bottom + 2), 0.5, 0);
                }
            }
        }

        private void DrawBar(DrawingContext dc, BarChartSeries3D config, double x, double y, double w, double bottom, double depth)
        {
            Brush fill = config != null && config.FillColor != null ? config.FillColor : BarBrush;
            Brush topBrush = config != null && config.BarTopBrush != null ? config.BarTopBrush : BarTopBrush;
            Brush sideBrush = config != null && config.BarSideBrush != null ? config.BarSideBrush : BarSideBrush;
            Pen pen = config != null && config.Color != null ? new Pen(config.Color, config.StrokeThickness) : null;

            dc.DrawRectangle(fill, pen, new Rect(x, y, w, bottom - y));
            dc.DrawGeometry(topBrush, pen, Polygon(new Point(x, y), new Point(x + depth, y - depth), new Point(x + w + depth, y - depth), new Point(x + w, y)));
            dc.DrawGeometry(sideBrush, pen, Polygon(new Point(x + w, y), new Point(x + w + depth, y - depth), new Point(x + w + depth, bottom - depth), new Point(x + w, bottom)));
        }
    }
}
