using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// Interaction logic for TotalFragmentationHandledStatsControl.xaml
    /// </summary>
    public partial class TotalFragmentationHandledStatsControl : UserControl
    {
        /// <summary>
        /// define a local view model object for accessing the viewmodel object passed in via the Data context
        /// </summary>
        private DefragmentationStats _viewModel;
        
        /// <summary>
        /// costructor
        /// </summary>
        public TotalFragmentationHandledStatsControl()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(TotalFragmentationHandledStatsControlLoaded);
        }

        /// <summary>
        /// Loaded handler for updating the control sizes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TotalFragmentationHandledStatsControlLoaded(object sender, RoutedEventArgs e)
        {
            // get the viewmodel from the databinding
            _viewModel = (DefragmentationStats)this.DataContext;

            // Runs on Loaded so the tracks already have their laid-out widths; later model changes
            // need another call from outside.
            UpdateUI();
        }

        /// <summary>
        /// this will update the graph statistics visually.
        /// </summary>
        public void UpdateUI()
        {
            // Skips the update when no model is set, leaving the bars at their XAML width of zero.
            if (_viewModel == null)
                return;

            // Each share is a fraction, not a percent: 0.25 on a 200-wide track gives a 50-wide
            // bar. ActualWidth is zero until layout has run, so calling this earlier leaves every
            // bar at zero width.
            intelliWriteGraph.Width = _viewModel.PreventedByIntelliWritePercentValue * this.intelliWriteRectangle.ActualWidth;
            instantDefragGraph.Width = _viewModel.EliminatedByInstantDefragmentationPercentValue * this.instantDefragRectangle.ActualWidth;
            autoDefragGraph.Width = _viewModel.EliminatedByDefragmentationPercentValue * this.autoDefragRectangle.ActualWidth;
        }
    }
}
