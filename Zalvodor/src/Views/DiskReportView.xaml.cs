using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class DiskReportView : UserControl
    {
        public DiskReportView()
        {
            InitializeComponent();
            // The view model refills the same alert list, so the grid is told to read it again.
            DataContextChanged += (sender, args) => ((DiskReportViewModel)DataContext).AlertHistoryUpdate += () => AlertHistoryGrid.Items.Refresh();
        }
    }
}
