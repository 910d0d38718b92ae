/*
 * Shows a volume's fragmentation map with a legend for the selected view. The constructor builds
 * three legends from the view model's map classes. On load, the view type selection is applied,
 * the map gets a color resolver and is filled from the view model's status array; later
 * DisplayDataChanged events refill it. The view model is read from DataContext on every access, so
 * it must be set before Loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using IxtaNex;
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
            // Each legend comes from a different flag pair passed to GetMapClasses, and
            // MapViewTypeSelectionChanged decides which one is visible.
            FillLegend(performanceLegend, VolumeViewModel.GetMapClasses(false, false));
            FillLegend(structureLegend, VolumeViewModel.GetMapClasses(false, true));
            FillLegend(ssdLegend, VolumeViewModel.GetMapClasses(true, false));
            Loaded += (sender, args) => OnLoaded();
        }

        /// <summary>
        /// One swatch in its class's brush, followed by the class's name, per class.
        /// </summary>
        private static void FillLegend(Panel legend, Tuple<string, SolidColorBrush, MAP_STATUS[]>[] mapClasses)
        {
            foreach (Tuple<string, SolidColorBrush, MAP_STATUS[]> mapClass in mapClasses)
            {
                legend.Children.Add(new Rectangle { Fill = mapClass.Item2, Stroke = Brushes.Gray, Width = 12, Height = 12 });
                legend.Children.Add(new TextBlock { Text = mapClass.Item1, Margin = new Thickness(4, 0, 12, 0) });
            }
        }

        public void ClearData()
        {
            FragmentationMap.Initialize();
            FragmentationMap.ClearData();
        }

        private void OnLoaded()
        {
            // Called with null arguments because the handler ignores them. This applies the
            // current view type to the view model and legends before the map is first filled.
            MapViewTypeSelectionChanged(null, null);
            FragmentationMap.ProvideColorResolver(Volume.GetColorResolver());
            // Each load raises this again; the handler is attached once.
            Volume.DisplayDataChanged -= UpdateFragmentationMap;
            Volume.DisplayDataChanged += UpdateFragmentationMap;
            UpdateFragmentationMap();
        }

        private VolumeViewModel Volume
        {
            get { return (VolumeViewModel)DataContext; }
        }

        internal void UpdateFragmentationMap()
        {
            var mapStatus = Volume.GetMapStatus();

            // A null or empty status array leaves the map with whatever it already holds.
            if (mapStatus != null && mapStatus.Length > 0)
            {
                FragmentationMap.ProvideData(mapStatus, Volume.IsSelected);
            }
        }

        private void MapViewTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The guard skips calls made before the legends exist or before DataContext holds the
            // view model.
            if (performanceLegend != null && structureLegend != null && ssdLegend != null && Volume != null)
            {
                var showPerformance = mapViewType.SelectedIndex == 0;
                Volume.IsFileStructureView = mapViewType.SelectedIndex == 1;
                // An SSD volume shows only the SSD legend, whatever is selected. Otherwise index 0
                // shows the performance legend and index 1 the structure legend.
                performanceLegend.Visibility = showPerformance && !Volume.IsSSD ? Visibility.Visible : Visibility.Collapsed;
                structureLegend.Visibility = showPerformance || Volume.IsSSD ? Visibility.Collapsed : Visibility.Visible;
                ssdLegend.Visibility = Volume.IsSSD ? Visibility.Visible : Visibility.Collapsed;
                volumeMapDescriptionTextBlock.Text = Volume.VolumeMapDescriptionText;
                // The resolver is fetched again after the view type is stored on the view model.
                FragmentationMap.ProvideColorResolver(Volume.GetColorResolver());
            }
        }

        internal void Redraw()
        {
            FragmentationMap.InvalidateVisual();
        }
    }
}
