/*
 * Builds the view from its XAML markup; it adds no code-behind logic.
 */
namespace Zalvodor.Views
{
    public partial class DiskHealthDetailsView
    {
        public DiskHealthDetailsView()
        {
            InitializeComponent();
        }
    }
}
