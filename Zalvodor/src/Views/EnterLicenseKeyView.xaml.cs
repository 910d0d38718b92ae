/*
 * Loads the controls declared in the view's XAML and adds nothing else.
 */
namespace Zalvodor.Views
{
    public partial class EnterLicenseKeyView
    {
        public EnterLicenseKeyView()
        {
            InitializeComponent();
        }
    }
}
