using System.Windows;

namespace Zalvodor.Utils
{
    /// <summary>
    /// Sizing steps AppHelper applies after it has set a window's minimum width.
    /// </summary>
    public static class WindowExtensions
    {
        /// <summary>
        /// The main window when it is showing, as the owner of a dialog; else null.
        /// </summary>
        public static Window VisibleMainWindow()
        {
            Window main = Application.Current == null ? null : Application.Current.MainWindow;
            return main != null && main.IsVisible ? main : null;
        }

        /// <summary>
        /// Nothing persists a window's size, so this restores a minimised window to normal and
        /// keeps the window, widened to its minimum, inside the work area.
        /// </summary>
        public static void RestoreWindowState(this Window win)
        {
            if (win.WindowState == WindowState.Minimized)
                win.WindowState = WindowState.Normal;

            if (win.Width < win.MinWidth)
                win.Width = win.MinWidth;

            Rect workArea = SystemParameters.WorkArea;
            double width = double.IsNaN(win.Width) ? win.ActualWidth : win.Width;
            if (win.Left + width > workArea.Right)
                win.Left = System.Math.Max(workArea.Left, workArea.Right - width);
        }

        /// <summary>
        /// A window with a minimum height gets it when it has no height or a lower one.
        /// </summary>
        public static void AutoSizeForMinHeight(this Window win)
        {
            if (win.MinHeight > 0 && (double.IsNaN(win.Height) || win.Height < win.MinHeight))
                win.Height = win.MinHeight;
        }
    }
}
