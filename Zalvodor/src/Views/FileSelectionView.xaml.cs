using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    /// <summary>
    /// The drive tree and the chosen paths of one FileSelectionViewModel (IFAAST or exclusions).
    /// </summary>
    public partial class FileSelectionView : UserControl
    {
        public FileSelectionView()
        {
            InitializeComponent();
        }

        private FileSelectionViewModel ViewModel
        {
            get { return (FileSelectionViewModel)DataContext; }
        }

        private void AddClick(object sender, RoutedEventArgs e)
        {
            var node = driveTree.SelectedItem as FileBrowserNodeViewModel;
            if (node != null)
                ViewModel.AddFileSelection(node);
        }

        /// <summary>
        /// The selected items are copied first, because removing them changes the list's selection.
        /// </summary>
        private void RemoveClick(object sender, RoutedEventArgs e)
        {
            ViewModel.RemoveFileSelections(new ArrayList(selectionList.SelectedItems));
        }

        private void AddManualClick(object sender, RoutedEventArgs e)
        {
            ViewModel.AddManualFileSelection(manualPath.Text);
        }
    }
}
