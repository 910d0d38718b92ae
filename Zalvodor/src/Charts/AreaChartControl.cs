using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Zalvodor.Charts
{
    /// <summary>
    /// A stacked area chart: each series is drawn on top of the ones before it, its points
    /// spread evenly across the width.
    /// </summary>
    public class AreaChartControl : ChartControl
    {
        private readonly List<AreaChartSeries2D> _chartSeriesConfig = new List<AreaChartSeries2D>();

        /// <summary>
        /// One entry per series; a series without its own entry is drawn like the last one.
        /// </summary>
        public List<AreaChartSeries2D> ChartSeriesConfig
        {
            get { return _chartSeriesConfig; }
        }

        protected override double GetMaxValue()
        {
            return StackedTotals(ChartSeriesData.Count).DefaultIfEmpty(0).Max();
        }

        protected override void DrawSeries(DrawingContext dc, Rect plot, Func<double, double> toY)
        {
            int points = ChartSeriesData.Select(series => series.Count).DefaultIfEmpty(0).Max();
            if (points == 0)
                return;

            double step = points > 1 ? plot.Width / (points - 1) : 0;
            var below = new double[points];
            for (int s = 0; s < ChartSeriesData.Count; s++)
            {
                var top = (double[])below.Clone();
                for (int i = 0; i < ChartSeriesData[s].Count; i++)
                    top[i] += ChartSeriesData[s][i].Value;
                var outline = new List<Point>();
                for (int i = 0; i < points; i++)
                    outline.Add(new Point(plot.Left + i * step, toY(top[i])));
                for (int i = points - 1; i >= 0; i--)
                    outline.Add(new Point(plot.Left + i * step, toY(below[i])));

                AreaChartSeries2D config = ChartSeriesConfig.Count == 0 ? null : ChartSeriesConfig[Math.Min(s, ChartSeriesConfig.Count - 1)];
                Brush fill = config != null ? config.FillColor : TickmarkBrush;
                Pen pen = config != null && config.Color != null ? new Pen(config.Color, config.StrokeThickness) : null;
                dc.DrawGeometry(fill, pen, Polygon(outline.ToArray()));
                below = top;
            }
        }

        /// <summary>
        /// For each point index, the sum of the first count series (a missing point counts as 0).
        /// </summary>
        private double[] StackedTotals(int count)
        {
            int points = ChartSeriesData.Select(series => series.Count).DefaultIfEmpty(0).Max();
            var totals = new double[points];
            foreach (DataSeries series in ChartSeriesData.Take(count))
                for (int i = 0; i < series.Count; i++)
                    totals[i] += series[i].Value;
            return totals;
        }
    }
}
