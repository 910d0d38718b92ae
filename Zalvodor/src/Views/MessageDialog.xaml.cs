using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Zalvodor.Utils;

namespace Zalvodor.Views
{
    /// <summary>
    /// A modal message with an optional image, optional details and one or two buttons.
    /// </summary>
    public partial class MessageDialog
    {
        /// <summary>
        /// The title callers pass when they have none of their own; the product data sets it to
        /// the product edition.
        /// </summary>
        public static string DefaultTitle { get; set; } = Properties.Resources.ProductName;

        private MessageDialogResult _result = MessageDialogResult.None;

        private MessageDialog(string title, string message, string details, MessageDialogImage img,
            MessageDialogButtons btns, string button1Text, string button2Text)
        {
            InitializeComponent();

            Title = title;
            messageTextBlock.Text = message;
            detailsTextBox.Text = details;
            detailsExpander.Visibility = string.IsNullOrEmpty(details) ? Visibility.Collapsed : Visibility.Visible;

            image.Source = GetImage(img);
            image.Visibility = image.Source == null ? Visibility.Collapsed : Visibility.Visible;

            // Ok and OkCancel use the standard texts; Custom shows the given ones, and only one
            // button when no second text is given.
            bool custom = btns == MessageDialogButtons.Custom;
            button1.Content = custom ? button1Text : Properties.Resources.Command_OK;
            button2.Content = custom ? button2Text : Properties.Resources.Command_Cancel;
            if (btns == MessageDialogButtons.Ok || (custom && button2Text == null))
                button2.Visibility = Visibility.Collapsed;
        }

        public static MessageDialogResult ShowDialog(string title, string message, string details, MessageDialogImage img,
            MessageDialogButtons btns, string button1Text = null, string button2Text = null)
        {
            return ShowDialog(null, title, message, details, img, btns, button1Text, button2Text);
        }

        /// <summary>
        /// Without an owner the dialog sits over the main window when that is showing. Closing
        /// the window without a button gives None.
        /// </summary>
        public static MessageDialogResult ShowDialog(Window owner, string title, string message, string details,
            MessageDialogImage img, MessageDialogButtons btns, string button1Text, string button2Text)
        {
            var dialog = new MessageDialog(title, message, details, img, btns, button1Text, button2Text);

            owner = owner ?? WindowExtensions.VisibleMainWindow();
            if (owner != null)
                dialog.Owner = owner;
            else
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            dialog.ShowDialog();
            return dialog._result;
        }

        private void Button1Click(object sender, RoutedEventArgs e)
        {
            _result = MessageDialogResult.Button1;
            Close();
        }

        private void Button2Click(object sender, RoutedEventArgs e)
        {
            _result = MessageDialogResult.Button2;
            Close();
        }

        private static BitmapSource GetImage(MessageDialogImage img)
        {
            Icon icon;
            switch (img)
            {
                case MessageDialogImage.Information:
                    icon = SystemIcons.Information;
                    break;
                case MessageDialogImage.Warning:
                    icon = SystemIcons.Warning;
                    break;
                case MessageDialogImage.Error:
                    icon = SystemIcons.Error;
                    break;
                default:
                    return null;
            }
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
