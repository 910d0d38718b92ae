/*
 * Keeps a TabControl with one tab per entry of the view model's VolumeHealthDetails, at the same
 * index. Each tab's Tag holds its VolumeViewModel, and tabs are matched to details by GUID. The
 * constructor inserts the tabs collapsed. Loaded selects the view model's TabIndex tab, subscribes
 * to VolumeChange and runs UpdateUI, which shows only the tabs whose detail can show health
 * details. Selection changes map a tab index back to a detail and set SelectedVolume. If no tab is
 * visible, the view returns to the volume health summary.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class VolumeHealthDetailsView : UserControl
    {
        private readonly VolumeHealthDetailsViewModel _viewModel;
        /// <summary>
        /// Stays false until ControlLoaded finishes, so SelectionChanged events raised while tabs
        /// are inserted and the first tab is selected are ignored.
        /// </summary>
        private bool _isLoaded;

        public VolumeHealthDetailsView()
        {
            InitializeComponent();

            _viewModel = (VolumeHealthDetailsViewModel)Container.Get<IVolumeHealthDetails>();
            _viewModel.UpdateView += UpdateUI;

            Loaded += (sender, args) => ControlLoaded();

            VolumeTabs.SelectionChanged += SelectedTabChanged;

            // Tab i is built from detail i, and both the selection handler and UpdateUI rely on
            // this index correspondence.
            for (int i = 0; i < _viewModel.VolumeHealthDetails.Count; i++)
            {
                var volume = _viewModel.VolumeHealthDetails[i];
                AddTabForVolume(i, volume);
            }

            this.ShowVolumeHealthSummaryButton.Click += (sender, args) =>
            {
                LogHelper.Log(LogLevel.DebugAndAbove, ">>> Executing command: " + this.ShowVolumeHealthSummaryButton.Name);
                _viewModel.ShowVolumeHealthSummary();
            };
        }

        private void AddTabForVolume(int idx, VolumeViewModel volume)
        {
            var page = new UserControls.VolumeHealthTabContentControl { Volume = volume };
            var tabPage = new TabItem
            {
                Content = page,
                Header = volume.Volume,
                Visibility = Visibility.Collapsed,
                Tag = volume
            };

            // During construction idx equals the current tab count, so this appends; after a
            // volume change it places the new tab at its detail's position.
            VolumeTabs.Items.Insert(idx, tabPage);
        }

        private void SelectedTabChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            if (sender == VolumeTabs && _isLoaded)
            {
                // Need to handle if selected index if off because of removed tab page
                if (VolumeTabs.SelectedIndex == -1 || VolumeTabs.SelectedIndex >= _viewModel.VolumeHealthDetails.Count)
                {
                    // Select first visible tab or go to previous view
                    int firstVisible;
                    // Reached when nothing is selected, for example after the selected tab was
                    // removed. With tabs Collapsed and Visible, index 1 is selected, which
                    // re-enters this handler and takes the else branch.
                    for (firstVisible = 0; firstVisible < VolumeTabs.Items.Count; firstVisible++)
                    {
                        var tab = (TabItem)VolumeTabs.Items[firstVisible];
                        if (tab.Visibility == Visibility.Visible)
                            break;
                    }

                    if (firstVisible < VolumeTabs.Items.Count)
                        VolumeTabs.SelectedIndex = firstVisible;
                    else
                        _viewModel.ShowVolumeHealthSummary();
                }
                else
                {
                    // Relies on tab index equalling detail index; an index past the detail count
                    // is caught by the branch above.
                    _viewModel.SelectedVolume = _viewModel.VolumeHealthDetails[VolumeTabs.SelectedIndex];
                    ((TabItem)VolumeTabs.SelectedItem).Focus();
                }
            }
        }

        /// <summary>
        /// Selects the TabIndex tab before _isLoaded is set, so that selection does not overwrite
        /// SelectedVolume; an out-of-range TabIndex throws.
        /// </summary>
        private void ControlLoaded()
        {
            ((TabItem) VolumeTabs.Items[_viewModel.TabIndex]).IsSelected = true;
            _viewModel.VolumeChange += ViewModelOnVolumeChange;
            UpdateUI();
            _isLoaded = true;
        }

        private void ViewModelOnVolumeChange()
        {
            // Remove any that aren't needed first, so the tabs left keep the details' order and
            // each new one is inserted at its detail's index.
            for (int i = VolumeTabs.Items.Count-1; i >= 0; i--)
            {
                // Iterating from the end keeps RemoveAt from shifting tabs that have not yet been
                // checked.
                var tabItem = (TabItem) VolumeTabs.Items[i];

                if (!_viewModel.VolumeHealthDetails.Any(v => v.GUID == ((VolumeViewModel) tabItem.Tag).GUID))
                {
                    VolumeTabs.Items.RemoveAt(i);
                }
            }

            // Add any tabs that might have changed.
            for (int i = 0; i < _viewModel.VolumeHealthDetails.Count; i++)
            {
                var volume = _viewModel.VolumeHealthDetails[i];
                // An existing tab keeps its content control; only its header is refreshed.
                var tabToReplace = GetVolumeTab(volume);

                if (tabToReplace != null)
                {
                    tabToReplace.Header = volume.Volume;
                    continue;
                }

                // The new tab starts collapsed and stays hidden until UpdateUI next runs.
                AddTabForVolume(i, volume);
            }
        }

        private TabItem GetVolumeTab(VolumeViewModel volume)
        {
            // Returns null when no tab carries a volume with this GUID.
            return VolumeTabs.Items.Cast<TabItem>().FirstOrDefault(tab => ((VolumeViewModel)tab.Tag).GUID == volume.GUID);
        }

        private void UpdateUI()
        {
            // Throws if SelectedVolume is null.
            SelectedVolumeName.Text = _viewModel.SelectedVolume.Volume;

            for (int i = 0; i < _viewModel.VolumeHealthDetails.Count; i++)
            {
                var volumeDetail = _viewModel.VolumeHealthDetails[i];
                bool shouldDisplayTab = volumeDetail.CanShowHealthDetails;
                var tabVisibility = shouldDisplayTab ? Visibility.Visible : Visibility.Collapsed;

                // Assumes at least as many tabs as details, in detail order, which the
                // volume-change handler maintains.
                var tabItem = (TabItem)VolumeTabs.Items[i];
                tabItem.Visibility = tabVisibility;

                var tabContent = (UserControls.VolumeHealthTabContentControl)tabItem.Content;

                // Only the page of the selected detail is activated.
                if (volumeDetail.IsSelected)
                    tabContent.ActivatePage();
            }
        }
    }
}
