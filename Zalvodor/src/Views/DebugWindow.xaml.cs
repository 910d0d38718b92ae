/*
 * Debug window that shows text and simulates engine events for volumes. GetDebugWindow keeps one
 * window at a time. RaiseFailToStart plants an error record for the selected volume and calls its
 * start-failure handler. AddNewVolume adds a made-up volume to the shared volume list and
 * disk-health data, then has the settings manager pick up the change. The handlers use the
 * settings manager's volume list and the singleton data manager resolved in the constructor.
 */
using System.Linq;
using IxtaNex;
using Zalvodor.ViewModels;
using Zalvodor.Framework;
using Zalvodor.Contracts;
using System.Windows;
using System.Collections.Generic;

namespace Zalvodor.Views
{
    /// <summary>
    /// Interaction logic for DebugWindow.xaml
    /// </summary>
    public partial class DebugWindow
    {
        /// <summary>
        /// The window last opened. A closed window can't be shown again, so GetDebugWindow makes a
        /// new one unless this one is still open.
        /// </summary>
        private static DebugWindow _debugWindow;
        private readonly SettingsManager _settingsManager;
        private readonly VolumeListViewModel _volumeList;
        private readonly VolumeDataManager _volumeDataManager;

        /// <summary>
        /// Setting it scrolls to the end so the latest text stays in view. DebugText sets the same
        /// box without scrolling.
        /// </summary>
        public string MessageText
        {
            get { return messageTextBox.Text; }
            set
            {
                messageTextBox.Text = value;
                messageTextBox.ScrollToEnd();
            }
        }

        public DebugWindow()
        {
            InitializeComponent();

            _settingsManager = (SettingsManager)Container.Get<ISettingsManager>();
            _volumeList = _settingsManager.VolumeHealthDetails;
            _volumeDataManager = VolumeDataManager.GetInstance();
        }

        public static DebugWindow GetDebugWindow()
        {
            // IsVisible is false both for a closed window and for a hidden one, so either case
            // gets a new window.
            if (_debugWindow == null || !_debugWindow.IsVisible)
                _debugWindow = new DebugWindow();
            return _debugWindow;
        }

        public string DebugText
        {
            get { return messageTextBox.Text; }
            set { messageTextBox.Text = value; }
        }

        /// <summary>
        /// Acts on the volume whose IsSelected flag is set in the shared list. With none selected
        /// it shows a message and stops.
        /// </summary>
        private void RaiseFailToStart(object sender, RoutedEventArgs e)
        {
            var selectedVolume = GetSelectedVolume();

            if (selectedVolume == null)
            {
                MessageBox.Show("No volume selected");
                return;
            }

            // An error entry is created only when none exists for the GUID. Repeated clicks reuse
            // that entry and only overwrite its error code.
            if (!_volumeDataManager.engineStartError.ContainsKey(selectedVolume.GUID))
                _volumeDataManager.engineStartError.Add(selectedVolume.GUID, new ERROR_DATA
                                                                        {
                                                                            cErrorText = string.Empty,
                                                                            cVolumeName = selectedVolume.GUID
                                                                        });

            // The code is set before OnStartFailed runs, so the handler finds the entry filled in.
            _volumeDataManager.engineStartError[selectedVolume.GUID].dwErrorCode = 0xB0BD;
            selectedVolume.OnStartFailed();
        }

        private void AddNewVolume(object sender, RoutedEventArgs e)
        {
            List<VolumeData> volumeList;
            // The lock covers reading the reference here and the Add below.
            lock (VolumeListManager.GetInstance().VolumeListLock)
            {
                volumeList = VolumeListManager.GetInstance().volumeList;
            }

            // Indexing element 0 throws if the volume list is empty.
            VolumeData firstVolume = volumeList[0];
            var dummyVolume = new VolumeData
                                        {
                                            VolGUID = "{5435A4F3453A542F54C542525",
                                            FreeSpace = 34534535,
                                            DriveLetter = "W",
                                            VolumeLabel = "DebugDrive",
                                            DiskSize = 453530543850345,
                                            uDriveType = 0,
                                            bIsVSSEnabledVol = true
                                        };

            lock (VolumeListManager.GetInstance().VolumeListLock)
            {
                volumeList.Add(dummyVolume);
            }
            // The drive data is refreshed after the volume is added. Under its own lock, the GUID
            // is then attached to the first disk-health entry, and only after that does
            // CheckForVolumeChanges run, so it finds the new volume in both places.
            _settingsManager.HandleUpdatedDriveData();

            var diskHeath = DiskHealthManager.GetInstance();
            lock (diskHeath.DiskHealthDataLock)
            {
                // Values.First() throws if the disk-health dictionary has no entries.
                diskHeath.diskHealthDataList.Values.First().volumeGuidList.Add(dummyVolume.VolGUID);
            }

            _settingsManager.CheckForVolumeChanges();
        }

        /// <summary>
        /// Returns the first volume with IsSelected set, or null when none is.
        /// </summary>
        private VolumeViewModel GetSelectedVolume()
        {
            return _volumeList.FirstOrDefault(volume => volume.IsSelected);
        }
    }
}
