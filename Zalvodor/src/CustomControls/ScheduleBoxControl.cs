/*
 * Draws one cell of a schedule grid as four stacked bands (a pale buffer, an upper box, a lower
 * box and another pale buffer) edged by thin vertical borders. The ScheduleStatus dependency
 * property picks the colour scheme. Its change callback forwards to the instance, which swaps the
 * pens' brushes and the fill brushes and then invalidates the visual so OnRender repaints with
 * them. All geometry is worked out afresh on each render from the element's explicit Width and
 * Height. TimeSlot and DayIndex carry the cell's grid position but play no part in drawing.
 */
using System.Windows;
using System.Windows.Media;

namespace Zalvodor.CustomControls
{
    /// <summary>
    /// This class draws the task schedule on the schedule grid.
    /// </summary>
    public class ScheduleBoxControl : FrameworkElement
    {
        //Color constants
        private static readonly Brush DarkBlue = new SolidColorBrush(Color.FromRgb(0x22, 0x66, 0xb0));
        private static readonly Brush DarkBlueLighter = new SolidColorBrush(Color.FromRgb(0x69, 0x99, 0xd0));
        private static readonly Brush BrightBlue = new SolidColorBrush(Color.FromRgb(0x55, 0x88, 0xc0));
        private static readonly Brush BrightBlueLighter = new SolidColorBrush(Color.FromRgb(0xaa, 0xc9, 0xee));
        private static readonly Brush DarkRed = new SolidColorBrush(Color.FromRgb(0x99, 0x00, 0x00));
        private static readonly Brush DarkRedLighter = new SolidColorBrush(Color.FromRgb(0xbb, 0x33, 0x44));
        private static readonly Brush BrightRed = new SolidColorBrush(Color.FromRgb(0xb0, 0x33, 0x33));
        private static readonly Brush BrightRedLighter = new SolidColorBrush(Color.FromRgb(0xd0, 0x66, 0x66));
        private static readonly Brush DarkYellow = new SolidColorBrush(Color.FromRgb(0xbb, 0x80, 0x00));
        private static readonly Brush DarkYellowLighter = new SolidColorBrush(Color.FromRgb(0xee, 0xb0, 0x00));
        private static readonly Brush BrightYellow = new SolidColorBrush(Color.FromRgb(0xee, 0xb0, 0x00));
        private static readonly Brush BrightYellowLighter = new SolidColorBrush(Color.FromRgb(0xff, 0xd6, 0x33));
        /// <summary>
        /// Fill of the top and bottom buffer bands, which does not change with the status.
        /// </summary>
        private static readonly Brush BufferColor = new SolidColorBrush(Color.FromRgb(0xdd, 0xe6, 0xf3));

        /// <summary>
        /// Values accepted by ScheduleStatus; the comments in UpdateColors give the colour each one
        /// maps to.
        /// </summary>
        public const int ACTIVE_STATUS = 0;
        public const int INACTIVE_STATUS = 1;
        public const int MIXED_STATUS = 2;

        // Using a DependencyProperty as the backing store for the ScheduleStatus
        public static readonly DependencyProperty ScheduleStatusProperty =
            DependencyProperty.Register("ScheduleStatus", typeof(int), typeof(ScheduleBoxControl),
                  new UIPropertyMetadata(
                      ACTIVE_STATUS,
                      OnScheduleStatusChanged,
                      null));

        /// <summary>
        /// Registered without metadata, so changing TimeSlot raises no callback and does not
        /// repaint the control.
        /// </summary>
        public static readonly DependencyProperty TimeSlotProperty =
            DependencyProperty.Register("TimeSlot", typeof(System.DateTime), typeof(ScheduleBoxControl));

        public System.DateTime TimeSlot
        {
            get { return (System.DateTime)GetValue(TimeSlotProperty); }
            set { SetValue(TimeSlotProperty, value); }
        }

        /// <summary>
        /// A plain field rather than a dependency property, so DayIndex cannot be a binding target
        /// and setting it has no effect on rendering.
        /// </summary>
        int _dayIndex;
        public int DayIndex 
        {
            get { return _dayIndex; }
            set { _dayIndex = value; }
        }

        public int GetTimeSlotIndex()
        {
            // Converts TimeSlot to an index by DaySchedule's rule each time it is called; the
            // result is not stored.
            return ViewModels.DaySchedule.GetIndexFromTime(TimeSlot);
        }

        public int ScheduleStatus
        {
            get { return (int)GetValue(ScheduleStatusProperty); }
            set { SetValue(ScheduleStatusProperty, value); }
        }

        /// <summary>
        /// The pens are per instance because UpdateColors and OnRender mutate their Brush and
        /// Thickness, while the brushes they point to are shared statics.
        /// </summary>
        readonly Pen _bufferBorderPen = new Pen(Brushes.White, 1);
        readonly Pen _lowerBoxBorderPen = new Pen(DarkBlueLighter, 1);
        readonly Pen _upperBoxBorderPen = new Pen(BrightBlueLighter, 1);
        /// <summary>
        /// Start with the blue scheme because it matches the ACTIVE_STATUS default, and the change
        /// callback does not run for a property's default value.
        /// </summary>
        private Brush _upperBoxBrush = BrightBlue;
        private Brush _lowerBoxBrush = DarkBlue;

        void UpdateColors(int status)
        {
            // A status outside the three constants matches no case, so the previous colours stay
            // in place.
            switch (status)
            {
                //Red is 'InActiveSchedule'
                case INACTIVE_STATUS:
                    _lowerBoxBorderPen.Brush = DarkRedLighter;
                    _upperBoxBorderPen.Brush = BrightRedLighter;
                    _upperBoxBrush = BrightRed;
                    _lowerBoxBrush = DarkRed;
                    break;

                //Blue is 'ActiveSchedule'
                case ACTIVE_STATUS:
                    _lowerBoxBorderPen.Brush = DarkBlueLighter;
                    _upperBoxBorderPen.Brush = BrightBlueLighter;
                    _upperBoxBrush = BrightBlue;
                    _lowerBoxBrush = DarkBlue;
                    break;

                //Orange is 'FlexibleSchedule'
                case MIXED_STATUS:
                    _lowerBoxBorderPen.Brush = DarkYellowLighter;
                    _upperBoxBorderPen.Brush = BrightYellowLighter;
                    _upperBoxBrush = BrightYellow;
                    _lowerBoxBrush = DarkYellow;
                    break;
            }
        }

        static void OnScheduleStatusChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            // The 'as' check means a source of any other type is ignored instead of throwing.
            var scheduleboxctrl = source as ScheduleBoxControl;
            if (scheduleboxctrl != null)
            {
                // Forward to the virtual instance method so subclasses can react; an override that
                // skips the base call also skips the colour update and the repaint.
                scheduleboxctrl.OnScheduleStatusChanged((int)e.OldValue, (int)e.NewValue);
            }
        }

        protected virtual void OnScheduleStatusChanged(int oldValue, int newValue)
        {
            UpdateColors(newValue);
            // UpdateColors only changes fields, so without this invalidation the old colours would
            // stay on screen until something else triggers a render.
            this.InvalidateVisual();
        }

        //Every time this element needs to be drawn, this function is called.
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Width and Height are the explicitly set sizes, not ActualWidth and ActualHeight; if
            // they are left unset they are NaN and every computed coordinate becomes NaN.
            var width = Width;
            var height = Height;

            // Compensate for the master box's border
            var bufferWidth = width * 18 / 20;
            // Example with width 20: bufferWidth is 18 and borderWidth is 1, and the border lines
            // are centred at x 0.5 and 19.5, so with thickness 1 they cover 0 to 1 and 19 to 20
            // while the fills span 1 to 19.
            var borderWidth = width / 20;
            var borderCusionOffset = borderWidth / 2;
            var borderCusionWidth = width - borderCusionOffset;

            // Upper box is 6/20 of height, lower box is 9/20 of height
            // with a 2.5/20 height buffer above and below
            var upperBoxHeight = height * 6 / 20;
            // The vertical bands add up to the full height: with height 200 the buffer is 25, the
            // upper box runs from 25 to 85, the lower box from 85 to 175 and the bottom buffer
            // from 175 to 200.
            var lowerBoxHeight = height * 9 / 20;
            var buffer = height * 2.5 / 20;
            var blueStart = buffer;
            var whiteStart = buffer + upperBoxHeight;
            var whiteEnd = height - buffer;

            // Thickness is reset on every render because it scales with the current width.
            _bufferBorderPen.Thickness = borderWidth;
            _lowerBoxBorderPen.Thickness = borderWidth;
            _upperBoxBorderPen.Thickness = borderWidth;

            //This draws the left border.
            drawingContext.DrawLine(_bufferBorderPen, 
                new Point(borderCusionOffset, whiteEnd), 
                new Point(borderCusionOffset, height));
            // Each side is drawn as four segments, one per band, so the border colour follows the
            // band it edges: white beside the buffers and the lighter scheme colours beside the
            // boxes.
            drawingContext.DrawLine(_bufferBorderPen, 
                new Point(borderCusionOffset, 0), 
                new Point(borderCusionOffset, blueStart));

            //This draws the right border.
            drawingContext.DrawLine(_bufferBorderPen, 
                new Point(borderCusionWidth, whiteEnd), 
                new Point(borderCusionWidth, height));
            drawingContext.DrawLine(_bufferBorderPen, 
                new Point(borderCusionWidth, 0), 
                new Point(borderCusionWidth, blueStart));

            //This draws the lower box left border.
            drawingContext.DrawLine(_lowerBoxBorderPen, 
                new Point(borderCusionOffset, whiteStart), 
                new Point(borderCusionOffset, whiteEnd));
            //This draws the upper box left border.
            drawingContext.DrawLine(_upperBoxBorderPen, 
                new Point(borderCusionOffset, blueStart), 
                new Point(borderCusionOffset, whiteStart));

            //This draws the lower box right border.
            drawingContext.DrawLine(_lowerBoxBorderPen, 
                new Point(borderCusionWidth, whiteStart), 
                new Point(borderCusionWidth, whiteEnd));
            //This draws the upper box right border.
            drawingContext.DrawLine(_upperBoxBorderPen, 
                new Point(borderCusionWidth, blueStart), 
                new Point(borderCusionWidth, whiteStart));
            
            // The fills start where the left border stroke ends, so the lines and the rectangles
            // sit side by side rather than overlapping.
            double bufferOffset = borderWidth;

            //This draws the bottom buffer and the lower box.
            drawingContext.DrawRectangle(
                BufferColor,
                null,
                new Rect(bufferOffset, whiteEnd, bufferWidth, buffer));
            drawingContext.DrawRectangle(
                _lowerBoxBrush,
                null,
                new Rect(bufferOffset, whiteStart, bufferWidth, lowerBoxHeight));
            //This draws the top box.
            drawingContext.DrawRectangle(
                _upperBoxBrush,
                null,
                new Rect(bufferOffset, blueStart, bufferWidth, upperBoxHeight));
            //This draws the buffer
            drawingContext.DrawRectangle(
                BufferColor,
                null,
                new Rect(bufferOffset, 0, bufferWidth, buffer));
        }
    }
}
