/*
 * Code-behind for a list view of fragmentation log entries, which callers replace as a whole
 * through UpdateList.
 */
using Zalvodor.CustomControls;
using Zalvodor.ViewModels;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Zalvodor.UserControls
{
    public partial class DailyFragmentationLogControl
    {
        static readonly int RECLAIMED_CLUSTERS_INDEX = 6;

        public DailyFragmentationLogControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A List raises no change notifications, so later edits to it appear only when UpdateList
        /// runs again.
        /// </summary>
        internal void UpdateList(List<FragmentationLogItem> fragmentationLog)
        {
            // clear the item source first, else UI won't refresh.
            FragmentationListView.ItemsSource = null;
            FragmentationListView.ItemsSource = fragmentationLog;
        }
    }
}
