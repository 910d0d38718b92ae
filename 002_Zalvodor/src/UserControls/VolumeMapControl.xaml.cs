using System.Windows;
using System.Windows.Controls;
using Zalvodor.Core;
using Zalvodor.CustomControls;
using Zalvodor.ViewModels;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// Interaction logic for VolumeMapControl.xaml
    /// </summary>
    public partial class VolumeMapControl
    {
        public VolumeMapControl()
        {
            InitializeComponent();
            Loaded += (sender, args) => OnLoaded();
        }

        public void ClearData()
        {
            // Initialize runs before ClearData so the map is reset and then emptied.
            FragmentationMap.Initialize();
            FragmentationMap.ClearData();
        }

        private void OnLoaded()
        {
            // Applies the combo box's initial selection once Volume is available; the handler does
            // nothing until the legends and DataContext exist.
            MapViewTypeSelectionChanged(null, null);
            FragmentationMap.ProvideColorResolver(Volume.GetColorResolver());
            Volume.DisplayDataChanged += UpdateFragmentationMap;
        }

        private VolumeViewModel Volume
        {
            get { return (VolumeViewModel)DataContext; }
        }

        private void UpdateFragmentationMap()
        {
            var mapStatus = Volume.GetMapStatus();

            // Null or empty status arrays are skipped so the map keeps its last drawing.
            if (mapStatus != null && mapStatus.Length > 0)
            {
                FragmentationMap.ProvideData(mapStatus, Volume.IsSelected);
            }
        }

        private void MapViewTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (performanceLegend != null && structureLegend != null && ssdLegend != null && Volume != null)
            {
                var showPerformance = mapViewType.SelectedIndex == 0;
                // Index 0 is the performance view and index 1 the file-structure view, matching
                // the combo box order.
                Volume.IsFileStructureView = mapViewType.SelectedIndex == 1;
                performanceLegend.Visibility = showPerformance && !Volume.IsSSD ? Visibility.Visible : Visibility.Collapsed;
                // SSD volumes show only the SSD legend regardless of the selected view.
                structureLegend.Visibility = showPerformance || Volume.IsSSD ? Visibility.Collapsed : Visibility.Visible;
                ssdLegend.Visibility = Volume.IsSSD ? Visibility.Visible : Visibility.Collapsed;
                volumeMapDescriptionTextBlock.Text = Volume.VolumeMapDescriptionText;
                // The color resolver depends on the view type set above, so it is re-supplied
                // after each change.
                FragmentationMap.ProvideColorResolver(Volume.GetColorResolver());
            }
        }

        internal void Redraw()
        {
            FragmentationMap.InvalidateVisual();
        }
    }
}
