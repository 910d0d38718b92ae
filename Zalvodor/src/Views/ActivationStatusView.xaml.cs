/*
 * Builds this view's controls from its XAML markup and adds no behaviour of its own.
 */
namespace Zalvodor.Views
{
    public partial class ActivationStatusView
    {
        public ActivationStatusView()
        {
            InitializeComponent();
        }
    }
}
