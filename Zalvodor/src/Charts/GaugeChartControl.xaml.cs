/*
 * Draws a half-circle gauge for a fraction from 0 to 1. The Percent property callback, the Loaded
 * handler and the ProvideChartData overloads all lead to DrawGauge, which rotates the needle,
 * writes the percentage text and replaces the sweep path. DrawGauge does nothing while the sweep
 * canvas has no size, so a value set before layout shows only once Loaded redraws with Percent.
 * CreateSweep builds the ring-shaped sweep from the canvas's actual size and borrows its brushes
 * from gaugeSweepPath.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zalvodor.Charts;
using Zalvodor.Contracts;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Zalvodor.Charts
{
    /// <summary>
    /// Interaction logic for GaugeChartControl.xaml
    /// </summary>
    public partial class GaugeChartControl : UserControl, IChartControl
    {
        #region Dependency property

        /// <summary>
        /// Gauge perecentage dependency property. Will automatically tigger rendering
        /// when any property of chart engine is updated (e.g. percent value)
        /// </summary>
        public static readonly DependencyProperty PercentProperty =
            DependencyProperty.Register("Percent", typeof(double), typeof(GaugeChartControl), 
                               new UIPropertyMetadata(0.0, new PropertyChangedCallback(PercentChanged)));

        /// <summary>
        /// Gets and sets Gauge's 'internal value'.
        /// </summary>
        public double Percent
        {
            get
            {
                return (double)GetValue(PercentProperty);
            }
            set
            {
                SetValue(PercentProperty, value);
            }
        }

        /// <summary>
        /// Invoked (autoamtically by binding to Percent dependency property) 
        /// when Gauge's chart value changes.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void PercentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GaugeChartControl).ProvideChartData((double)e.NewValue);
        }
        #endregion

        public GaugeChartControl()
        {
            this.InitializeComponent();
            // Redraws once loaded, picking up any Percent set earlier.
            this.Loaded += (sender, args) =>
            {
                OnLoaded();
            };
        }

        private void OnLoaded()
        {
            DrawGauge(this.gaugeCanvas, this.Percent);
        }

        public void ProvideChartData(DataSeries data)
        {
        }

        public void ProvideChartData(List<DataSeries> data)
        {
            // PrintHelper calls this once the gauge is laid out; the gauge shows its Percent.
            DrawGauge(this.gaugeCanvas, this.Percent);
        }

        public void ProvideChartData(double percent)
        {
            DrawGauge(this.gaugeCanvas, percent);
        }

        private void DrawGauge(Canvas chartCanvas, double val)
        {
            // Nothing is queued when this returns early; the gauge stays as it was until the next
            // draw.
            if (this.gaugeSweepCanvas.ActualHeight < 1 || this.gaugeSweepCanvas.ActualWidth < 1)
            {
                return;
            }

            // Maps 0 to -180 degrees, 0.5 to -90 and 1 to 0, a half turn across the range; values
            // outside 0..1 turn past those ends.
            double angle = val * 180 - 180;
            RotateTransform rotation = new System.Windows.Media.RotateTransform(angle);
            this.gaugeNeedle.RenderTransform = rotation;

            // The "0%" format multiplies by 100 and rounds, so 0.456 shows as "46%". Measuring
            // first fills DesiredSize, used to centre the text on the canvas's Width.
            this.gaugePercent.Text = val.ToString("0%");
            this.gaugePercent.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
            Size size = this.gaugePercent.DesiredSize;
            Canvas.SetLeft(this.gaugePercent, chartCanvas.Width / 2 - size.Width / 2);

            // 180 + angle equals val*180, less 5 degrees, so 0.5 passes 85. Clearing first keeps
            // exactly one sweep path on the canvas.
            Path sweep = this.CreateSweep(180 + angle - 5);
            this.gaugeSweepCanvas.Children.Clear();
            this.gaugeSweepCanvas.Children.Add(sweep);
        }

        /// <summary>
        /// Builds a 20-unit band between two concentric arcs centred at the middle of the canvas's
        /// bottom edge: from the bottom-left corner in to the inner circle, clockwise along it to
        /// the swept angle, out to the outer circle, and counterclockwise back to the start. Angles
        /// count from the left end over the top, so 0 is the left baseline, 90 straight up, and a
        /// full gauge stops at 175.
        /// </summary>
        private Path CreateSweep(double angle)
        {
            double height = this.gaugeSweepCanvas.ActualHeight - 1;
            double width = this.gaugeSweepCanvas.ActualWidth - 1;
            int affectedWidth = 20;
            double outerRadius = width / 2;
            double innerRadius = outerRadius - affectedWidth;
            double radian = angle * Math.PI / 180;
            // Subtracting from the centre (width/2, height) makes growing angles move the end
            // points right and upward; at 90 degrees both sit directly above the centre.
            double outerSweepX = Math.Cos(radian) * outerRadius; // relative to the right middle edge of the canvas
            double outerSweepY = Math.Sin(radian) * outerRadius;
            double innerSweepX = Math.Cos(radian) * innerRadius;
            double innerSweepY = Math.Sin(radian) * innerRadius;
            Point origin = new System.Windows.Point(0, height);
            Point innerOrigin = new System.Windows.Point(affectedWidth, height);
            Point innerSweep = new Point(width / 2 - innerSweepX, height - innerSweepY);
            Point outerSweep = new Point(width / 2 - outerSweepX, height - outerSweepY);
            PathSegmentCollection segments = new PathSegmentCollection();
            segments.Add(new System.Windows.Media.LineSegment { Point = innerOrigin });
            // IsLargeArc can stay false because inputs in 0..1 never sweep more than 180 degrees.
            segments.Add(new System.Windows.Media.ArcSegment
            {
                Size = new System.Windows.Size(innerRadius, innerRadius),
                Point = innerSweep,
                SweepDirection = System.Windows.Media.SweepDirection.Clockwise,
                IsLargeArc = false
            });
            segments.Add(new System.Windows.Media.LineSegment { Point = outerSweep });
            segments.Add(new System.Windows.Media.ArcSegment
            {
                Size = new System.Windows.Size(outerRadius, outerRadius),
                Point = origin,
                SweepDirection = System.Windows.Media.SweepDirection.Counterclockwise,
                IsLargeArc = false
            });

            PathFigure figure = new System.Windows.Media.PathFigure
            {
                StartPoint = origin,
                Segments = segments
            };

            PathFigureCollection figures = new PathFigureCollection();
            figures.Add(figure);

            PathGeometry geometry = new PathGeometry();
            geometry.Figures = figures;

            // Stroke and Fill come from gaugeSweepPath so the drawn sweep uses that element's
            // brushes.
            Path path = new System.Windows.Shapes.Path
            {
                Stroke = this.gaugeSweepPath.Stroke,
                Fill = this.gaugeSweepPath.Fill,
                StrokeThickness = 1,
                Data = geometry
            };

            return path;
        }
    }
}
