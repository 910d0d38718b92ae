/*
 * A ListView that swallows arrow keys that would move past its ends or sideways, plus a handler
 * that keeps a dragged column at a minimum width.
 */
namespace Zalvodor.CustomControls
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows;
    using System.Windows.Input;
    using Zalvodor.Utils;

    public class DKListView : ListView
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.PreviewKeyDown += new KeyEventHandler(ListViewPreviewKeyDown);
        }

        void ListViewPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ListView view = sender as ListView;
            // Setting Handled in the preview stage stops the ListView's own navigation: Down on
            // the last item, Up on the first, and Left or Right always.
            if ((e.Key == Key.Down && view.SelectedIndex == view.Items.Count - 1) || // disable scroll downs
                (e.Key == Key.Up && view.SelectedIndex == 0) || // disable scroll ups
                (e.Key == Key.Left || e.Key == Key.Right)) // disable scroll sideways
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Expects the drag source to be a Thumb templated inside a GridViewColumnHeader; a column
        /// shrunk below AppConstants.MIN_LISTVIEW_COLUMN_WIDTH is set back to it.
        /// </summary>
        void ListViewThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb = e.OriginalSource as Thumb;
            GridViewColumnHeader header = thumb.TemplatedParent as GridViewColumnHeader;
            if (header.Column.ActualWidth < AppConstants.MIN_LISTVIEW_COLUMN_WIDTH)
            {
                header.Column.Width = AppConstants.MIN_LISTVIEW_COLUMN_WIDTH;
            }
        }
    }
}
