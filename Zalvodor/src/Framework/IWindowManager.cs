namespace Zalvodor.Framework
{
    using System.Windows;
    using System.Windows.Controls;
    using Views;

    /// <summary>
    /// Manages windowing concerns.
    /// </summary>
    public interface IWindowManager
    {
        /// <summary>
        /// Shows a window for the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="visible">Determines whether or not the window gets shown</param>
        Window ShowWindow(object viewModel, bool visible = true);
        /// <summary>
        /// Shows a modal dialog for the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The dialog result.</returns>
        bool ShowDialog(object viewModel);
        /// <summary>
        /// Closes a popup window for the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        void CloseWindow(object viewModel);
    }
}
