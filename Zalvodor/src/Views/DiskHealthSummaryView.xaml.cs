/*
 * A UserControl that only loads its XAML-declared layout, with no code-behind behaviour.
 */
using System.Windows.Controls;

namespace Zalvodor.Views
{
    public partial class DiskHealthSummaryView : UserControl
    {
        public DiskHealthSummaryView()
        {
            InitializeComponent();
        }
    }
}
