/*
 * Only loads the controls declared in this view's XAML, with no logic of its own.
 */
namespace Zalvodor.Views
{
    public partial class ActivationView
    {
        public ActivationView()
        {
            InitializeComponent();
        }
    }
}
