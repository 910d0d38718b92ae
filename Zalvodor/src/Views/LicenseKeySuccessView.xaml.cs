/*
 * Builds this view from its XAML markup and adds no behaviour of its own.
 */
namespace Zalvodor.Views
{
    public partial class LicenseKeySuccessView
    {
        public LicenseKeySuccessView()
        {
            InitializeComponent();
        }
    }
}
