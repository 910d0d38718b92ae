/*
 * Code-behind that takes its view model from the Container through the IHome contract and casts it
 * to SystemOverviewViewModel. Once loaded, it passes two measured grid sizes to the view model as
 * minimum dimensions. A hyperlink click opens advanced volume configuration at the solid state
 * drive volumes section.
 */
using System.Windows;
using System.Windows.Controls;
using Zalvodor.Contracts;
using Zalvodor.ViewModels;
using Zalvodor.Framework;

namespace Zalvodor.Views
{
    public partial class SystemOverviewView : UserControl
    {
        private readonly SystemOverviewViewModel _viewModel;

        public SystemOverviewView()
        {
            InitializeComponent();
            // The cast throws InvalidCastException if the object registered for IHome is not a
            // SystemOverviewViewModel.
            _viewModel = (SystemOverviewViewModel)Container.Get<IHome>();
            Loaded += SystemOverviewView_Loaded;
        }

        private void SystemOverviewView_Loaded(object sender, RoutedEventArgs e)
        {
            // ActualWidth and ActualHeight stay zero until layout has run, so they are read in
            // Loaded rather than in the constructor.
            _viewModel.MinWidth = legendGrid.ActualWidth;   
            _viewModel.MinHeight = contentButtonsGrid.ActualHeight;
        }

        /// <summary>
        /// Handles the click event for the Hyperlink on the View.
        /// </summary>
        private void SSDVolumeSettings_HyperlinkClick(object sender, RoutedEventArgs e)
        {
            _viewModel.ShowAdvancedVolumeConfiguration(AdvancedConfigurationSection.SolidStateDriveVolumes);
        }
    }
}
