using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class ProfileBrowserWindowView
    {
        public ProfileBrowserWindowView()
        {
            InitializeComponent();
            Loaded += (sender, args) => Browser.Navigate(ViewModel.ProfileUrl);
            // The profile page marks completion in the address it loads last; the dialog then
            // closes as accepted.
            Browser.LoadCompleted += (sender, args) =>
            {
                if (ViewModel.UpdateStatus(args.Uri?.ToString()))
                    DialogResult = true;
            };
        }

        private ProfileBrowserWindowViewModel ViewModel
        {
            get { return (ProfileBrowserWindowViewModel)DataContext; }
        }
    }
}
