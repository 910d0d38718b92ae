/*
 * Code-behind for the activation window. It binds the hosted content to the activation view model
 * from the container, sizes and positions the window on load from measured widths, and detaches
 * that content on close.
 */
using Zalvodor.Framework;
using Zalvodor.Contracts;
using System;
using Zalvodor.Utils;

namespace Zalvodor.Views
{
    /// <summary>
    /// Interaction logic for ActivationWindowView.xaml
    /// </summary>
    public partial class ActivationWindowView
    {
        public ActivationWindowView()
        {
            InitializeComponent();
            ActiveItem.DataContext = Container.Get<IActivationWindow>();
            Loaded += OnLoaded;
            Closed += OnClosed;
        }

        /// <summary>
        /// Clears the content, removes the logical child and drops the reference, so the closed
        /// window no longer holds the hosted element or its data context.
        /// </summary>
        private void OnClosed(object sender, EventArgs eventArgs)
        {
            ActiveItem.Content = null;
            RemoveLogicalChild(ActiveItem);
            ActiveItem = null;
        }

        /// <summary>
        /// Runs on Loaded because ActualWidth stays zero until layout has run.
        /// </summary>
        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            AppHelper.AdjustMinWidthAndLocation(this, isExpiredDateVisible:expiredDateTextBlock.Visibility == System.Windows.Visibility.Visible,
                 productHeaderWidth:productHeaderControl.ActualWidth, installedDateWidth:installedDateTextBlock.ActualWidth,
                 expiredDateWidth:expiredDateTextBlock.ActualWidth);
        }
    }
}
