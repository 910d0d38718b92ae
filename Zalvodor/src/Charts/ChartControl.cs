using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Zalvodor.Charts
{
    /// <summary>
    /// What the bar and area charts share: their data series, a value axis from zero to a tidy
    /// maximum chosen by ChartHelper, and text drawing. Drawing happens in OnRender.
    /// </summary>
    public abstract class ChartControl : Panel
    {
        #region Dependency properties

        public static readonly DependencyProperty TextBrushProperty = DependencyProperty.Register("TextBrush",
            typeof(Brush), typeof(ChartControl), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TickmarkBrushProperty = DependencyProperty.Register("TickmarkBrush",
            typeof(Brush), typeof(ChartControl), new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush TextBrush
        {
            get { return (Brush)GetValue(TextBrushProperty); }
            set { SetValue(TextBrushProperty, value); }
        }

        public Brush TickmarkBrush
        {
            get { return (Brush)GetValue(TickmarkBrushProperty); }
            set { SetValue(TickmarkBrushProperty, value); }
        }

        #endregion

        private const double AxisWidth = 50;
        private const double LabelHeight = 20;
        private const double Gap = 10;

        private readonly List<DataSeries> _chartSeriesData = new List<DataSeries>();

        /// <summary>
        /// The series drawn, in the order of the series configurations.
        /// </summary>
        public List<DataSeries> ChartSeriesData
        {
            get { return _chartSeriesData; }
        }

        public void ProvideChartData(DataSeries data)
        {
            ProvideChartData(new List<DataSeries> { data });
        }

        /// <summary>
        /// Replaces the series drawn and redraws.
        /// </summary>
        public void ProvideChartData(List<DataSeries> data)
        {
            _chartSeriesData.Clear();
            _chartSeriesData.AddRange(data.Where(series => series != null));
            InvalidateVisual();
        }

        /// <summary>
        /// The largest value the value axis must reach.
        /// </summary>
        protected abstract double GetMaxValue();

        /// <summary>
        /// Draws the series into the plot area; toY maps a value to its height in it.
        /// </summary>
        protected abstract void DrawSeries(DrawingContext dc, Rect plot, Func<double, double> toY);

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            var plot = new Rect(AxisWidth, Gap, ActualWidth - AxisWidth - Gap, ActualHeight - Gap - LabelHeight);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;

            double max = ChartHelper.BestMaxScaleValue(GetMaxValue());
            double unit = ChartHelper.BestUnitValue(0, max, true);
            Func<double, double> toY = value => plot.Bottom - Math.Max(0, value) / max * plot.Height;

            var pen = new Pen(TickmarkBrush, 1);
            dc.DrawLine(pen, plot.BottomLeft, plot.TopLeft);
            dc.DrawLine(pen, plot.BottomLeft, plot.BottomRight);
            for (double value = 0; value <= max + unit / 2; value += unit)
            {
                double y = toY(value);
                dc.DrawLine(pen, new Point(plot.Left - 4, y), new Point(plot.Left, y));
                DrawText(dc, value.ToString("#,0.##"), new Point(plot.Left - 6, y), 1, 0.5);
            }

            DrawSeries(dc, plot, toY);
        }

        /// <summary>
        /// A closed, filled shape through the points.
        /// </summary>
        protected static Geometry Polygon(params Point[] points)
        {
            var figure = new PathFigure { StartPoint = points[0], IsClosed = true, IsFilled = true };
            figure.Segments.Add(new PolyLineSegment(points.Skip(1), true));
            return new PathGeometry(new[] { figure });
        }

        /// <summary>
        /// Draws text with its anchor at the given fraction of its width and height.
        /// </summary>
        protected void DrawText(DrawingContext dc, string text, Point anchor, double alignX, double alignY)
        {
            var typeface = new Typeface(TextElement.GetFontFamily(this), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
            var formatted = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface,
                TextElement.GetFontSize(this), TextBrush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            dc.DrawText(formatted, new Point(anchor.X - formatted.Width * alignX, anchor.Y - formatted.Height * alignY));
        }
    }
}
