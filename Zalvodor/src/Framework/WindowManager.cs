using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Zalvodor.Utils;

namespace Zalvodor.Framework
{
    /// <summary>
    /// Shows view models in windows: a view that is a Window is shown as it is, any other view
    /// inside a plain window sized to it.
    /// </summary>
    [Export(typeof(IWindowManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WindowManager : IWindowManager
    {
        public Window ShowWindow(object viewModel, bool visible = true)
        {
            Window window = CreateWindow(viewModel);
            if (visible)
                window.Show();
            return window;
        }

        /// <summary>
        /// Modal over the main window when it is showing; true when the dialog was accepted.
        /// </summary>
        public bool ShowDialog(object viewModel)
        {
            Window window = CreateWindow(viewModel);
            Window owner = WindowExtensions.VisibleMainWindow();
            if (owner != null && owner != window)
                window.Owner = owner;
            return window.ShowDialog() == true;
        }

        public void CloseWindow(object viewModel)
        {
            Window window = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.DataContext == viewModel);
            if (window != null)
                window.Close();
        }

        private static Window CreateWindow(object viewModel)
        {
            UIElement view = ViewLocator.LocateAndBind(viewModel);
            var window = view as Window;
            if (window != null)
                return window;

            return new Window
            {
                Content = view,
                DataContext = viewModel,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
        }
    }
}
