using System.Windows;

namespace Zalvodor.Views
{
    /// <summary>
    /// Closing the window any other way than by Continue ends the application.
    /// </summary>
    public partial class TrialwareWindowView
    {
        public TrialwareWindowView()
        {
            InitializeComponent();
        }

        private void ContinueClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
