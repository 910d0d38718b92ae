/*
 * Paints a byte array as five stacked bars, one narrow column per byte, colouring each byte
 * through a caller-supplied resolver. ProvideData and ProvideColorResolver store their input and
 * invalidate the element; OnRender then recomputes sizes from the actual layout and draws each run
 * of equal bytes as one rectangle over a fixed background. Nothing is drawn until a resolver has
 * been provided.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Zalvodor.CustomControls
{
    public class FragmentationMapControl : FrameworkElement
    {
        readonly DrawingVisual _mapVisual = new DrawingVisual();
        private const int NUM_ROWS = 5;
        private int _sectorCount;
        private int _barsPerRow;
        private byte[] _sectors;

        private double _height = 200;
        private double _width = 500;
        private double _rowBuffer;
        private double _barHeight;
        private double _barWidth;
        private Func<byte, Brush> _colorResolver;

        #region Dimension Calculations

        /// <summary>
        /// Example: 4095 sectors on a 500 by 200 element give 819 bars per row, a 4-unit gap, bars
        /// (200 - 16) / 5 = 36.8 high and columns 500*5/4095, about 0.61 wide, so each row spans
        /// the full width.
        /// </summary>
        private void CalculateMetrics()
        {
            _barsPerRow = _sectorCount / NUM_ROWS;
            _width = this.ActualWidth;
            _height = this.ActualHeight;
            _rowBuffer = _height * 0.02; // 2% in-between bars
            _barHeight = (_height - _rowBuffer * (NUM_ROWS - 1)) / NUM_ROWS;
            _barWidth = _width * NUM_ROWS / _sectorCount;
        }

        private void DrawSectionArea(DrawingContext dc, int row, int startColum, int endColum, Brush colorBrush)
        {
            double rowTopValue = row * (_barHeight + _rowBuffer);
            double drawWidth = (endColum - startColum) * _barWidth;
            // Each rectangle is widened by half a unit on both sides, so neighbouring runs
            // overlap.
            dc.DrawRectangle(colorBrush, null, new Rect(startColum * _barWidth - 0.5, rowTopValue, drawWidth + 1, _barHeight));
        }

        #endregion

        private void DrawMap(DrawingContext dc)
        {
            if (_sectors == null || _sectors.Length == 0)
                return;

            int i;
            byte runStatus = _sectors[0];
            int row = 0;
            int startBarColumn = 0;
            int endBarColumn = 0;
            // Only whole rows are drawn; bytes past the count trimmed to a multiple of five are
            // ignored.
            int sectorCount = _sectors.Length < _sectorCount ? _sectors.Length : _sectorCount;

            DrawBackgroundForBarRows(dc);

            for (i = 0; i < sectorCount; i++)
            {
                // Reaching the row end closes the current run even if the next byte matches, so
                // runs never span rows. With 3 bars per row and A A B B B B: row 0 gets A over
                // columns 0–2 and B over 2–3, row 1 gets B over 0–3, drawn after the loop.
                if (endBarColumn >= _barsPerRow)
                {
                    DrawSectionArea(dc, row, startBarColumn, endBarColumn, _colorResolver(runStatus));
                    row++;
                    endBarColumn = 0;
                    startBarColumn = 0;
                    runStatus = _sectors[i];
                }
                else if (_sectors[i] != runStatus)
                {
                    DrawSectionArea(dc, row, startBarColumn, endBarColumn, _colorResolver(runStatus));
                    startBarColumn = endBarColumn;
                    runStatus = _sectors[i];
                }
                endBarColumn++;
            }

            // Need to draw one more rectangle since we don't have a case to draw last
            // sector or else we risk drawing an index out of bounds error 
            DrawSectionArea(dc, row, startBarColumn, endBarColumn, _colorResolver(runStatus));

        }

        private void DrawBackgroundForBarRows(DrawingContext dc)
        {
            const byte DEFAULT_ALPHA = 255;
            const byte DEFAULT_RED = 61;
            const byte DEFAULT_GREEN = 86;
            const byte DEFALUT_BLUE = 114;
            
            double width = _barsPerRow * _barWidth; // used to draw to end of bar or else will have artifacts (small white line at end)
            Brush backgroundBrush = new SolidColorBrush(Color.FromArgb(DEFAULT_ALPHA, DEFAULT_RED, DEFAULT_GREEN, DEFALUT_BLUE));  

            for (int i = 0; i < NUM_ROWS; i++)
            {
                double top = i * (_barHeight + _rowBuffer);
                double bottom = top + _barHeight;
                dc.DrawRectangle(backgroundBrush, null, new Rect(new Point(0, top), 
                                                                           new Point(width, bottom)));
            }
        }

        #region Public Methods

        public void ProvideColorResolver(Func<byte, Brush> colorResolver)
        {
            _colorResolver = colorResolver;
            this.InvalidateVisual();
        }

        public void Initialize()
        {
            // 4096 zero bytes trim to 4095 sectors, 819 per row.
            _sectors = new byte[4096];
            this.CalculateSectorCount(_sectors);
        }

        public void ProvideData(byte[] statusSectors, bool drawMap)
        {
            // A null or empty array leaves the earlier count in place; if none was set yet, the
            // call returns without storing anything.
            CalculateSectorCount(statusSectors);
            if (_sectorCount == 0)
                return;

            // keep track of this to redraw
            _sectors = statusSectors;
            // The array is kept by reference, not copied, so ClearData writes into the caller's
            // array; with drawMap false the new data appears only at the next render.
            if (drawMap)
            {
                this.InvalidateVisual();
            }
        }

        private void CalculateSectorCount(byte[] statusSectors)
        {
            int sectors = statusSectors == null ? 0 : statusSectors.Length;
            if (sectors == 0)
                return;

            // Drops the remainder so all rows are equal: 4096 gives 4095, 12 gives 10.
            this._sectorCount = sectors - (sectors % NUM_ROWS);
        }

        #endregion

        #region Protected overrides

        protected override void OnRender(DrawingContext drawingContext)
        {   
            if (_colorResolver == null)
            {
                return;
            }

            this.CalculateMetrics();
            this.DrawMap(drawingContext);
        }

        /// <summary>
        /// Reports _mapVisual as the only visual child; the map itself is drawn straight into the
        /// element's own DrawingContext in OnRender.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // We only have one drawing visual
                return 1;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("Fragmentation Map visual child not found for index: " + index);
            }

            return _mapVisual;
        }

        #endregion

        #region Internal UI helpers

        internal void ClearData()
        {
            if (_sectors == null || _sectors.Length == 0)
                return;

            for (int i = 0; i < _sectors.Length; ++i)
            {
                // Every byte becomes 255, so each sector takes whatever brush the resolver returns
                // for 255.
                _sectors[i] = 255;
            }
            this.InvalidateVisual();
        }

        #endregion
    }
}
