using System;
using System.Diagnostics;
using System.Windows.Navigation;

namespace Zalvodor.Views
{
    /// <summary>
    /// Interaction logic for AboutZalvodorView.xaml
    /// </summary>
    public partial class AboutZalvodorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutZalvodorView"/> class.
        /// </summary>
        public AboutZalvodorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the <see cref="E:System.Windows.Documents.Hyperlink.RequestNavigate"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.RequestNavigateEventArgs"/> instance containing the event data.</param>
        private void AboutZalvodor_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Passing the absolute URI as the file name makes the shell open it with the default
            // browser. A relative URI has no AbsoluteUri, so this throws.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops the hosting navigator from also trying to navigate
            // to the link.
            e.Handled = true;
        }
    }
}
