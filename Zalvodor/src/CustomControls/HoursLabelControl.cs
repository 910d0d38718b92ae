/*
 * Draws a 24-hour ruler: 49 ticks spaced BoxWidth apart from a 7-unit left margin, a tall labelled
 * tick on each hour and a short one on each half hour. The 25 labels are built as strings and then
 * cached as FormattedText, both rebuilt when the clock style changes; Enabled, BoxWidth and size
 * changes only trigger a redraw.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Zalvodor.CustomControls
{
    public class HoursLabelControl : FrameworkElement
    {
        private const double LeftMargin = 7;
        private static readonly Brush TickBrush = new SolidColorBrush(Color.FromRgb(34, 102, 176));
        private double _boxWidth;
        private bool _enabled;
        private bool _is12HourClock = true;

        private readonly Pen _tickPen = new Pen(TickBrush, 2);
        /// <summary>
        /// 25 slots cover hours 0 through 24 inclusive, both ends of the day.
        /// </summary>
        private readonly string[] _labels = new string[25];
        private readonly FormattedText[] _formattedTexts = new FormattedText[25];

        public HoursLabelControl()
        {
            InitializeLabels();
            InitializeFormattedTexts();
            Enabled = true;
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                InvalidateVisual();
            }
        }

        public double BoxWidth
        {
            get { return _boxWidth; }
            set
            {
                _boxWidth = value;
                InvalidateVisual();
            }
        }

        private void InitializeFormattedTexts()
        {
            for (int i = 0; i < 25; i++)
            {
                _formattedTexts[i] = new FormattedText(_labels[i],
                                                       System.Globalization.CultureInfo.CurrentCulture,
                                                       FlowDirection.LeftToRight,
                                                       new Typeface("Arial"),
                                                       10,
                                                       Brushes.White);
            }
        }

        private void InitializeLabels()
        {
            int i = 0;
            // In 12-hour mode the labels read 12, then 1 to 12 twice, so index 12 (noon) and index
            // 24 are both "12".
            if (_is12HourClock)
            {
                _labels[0] = "12";
                for (int j = 1; j <= 2; j++)
                {
                    for (int k = 1; k <= 12; k++)
                    {
                        i++;
                        // "n0" uses the current culture's number format with no decimals.
                        _labels[i] = k.ToString("n0");
                    }
                }
            }
            else
            {
                for (int j = 0; j <= 24; j++)
                    _labels[j] = j.ToString("n0");
            }
        }

        public bool Is12HourClock
        {
            get { return _is12HourClock; }
            // Labels must be rebuilt before the formatted texts, which read them.
            set
            {
                _is12HourClock = value;
                InitializeLabels();
                InitializeFormattedTexts();
                InvalidateVisual();
            }
        }

        #region Content Arrangment, Control Update, and Visual Rendering Logic

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Truncating to int treats any size under one unit as zero, so nothing is drawn.
            if (Double.IsNaN(ActualHeight) || (int)ActualHeight == 0 ||
                Double.IsNaN(ActualWidth) || (int)ActualWidth == 0)
            {
                return;
            }

            if ( !Enabled )
            {
                return;
            }

            double height = ActualHeight;
            double shortTickHeight = height / 6;
            double tickHeight = height / 4;
            double tickStart = height;

            double boxWidth = BoxWidth;
            // Even i are hours: hour i/2 gets a quarter-height tick and its label centred on x at
            // y 4; odd i get a sixth-height tick. Ticks rise from the bottom edge. With BoxWidth
            // 10, hour 3 is i 6 at x 67.
            for (int i = 0; i <= 48; i++)
            {
                double x = (i*boxWidth) + LeftMargin;
                if (i % 2 == 0)
                {
                    FormattedText text = _formattedTexts[i / 2];
                    drawingContext.DrawLine(_tickPen,
                                            new Point(x, tickStart),
                                            new Point(x, tickStart - tickHeight));
                    drawingContext.DrawText(text, new Point(x - (text.Width/2), 4));
                }
                else
                {
                    drawingContext.DrawLine(_tickPen,
                                            new Point(x, tickStart),
                                            new Point(x, tickStart - shortTickHeight));
                }
            }
        }

        #endregion
    }
}
