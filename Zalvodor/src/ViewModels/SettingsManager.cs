/*
 * Keeps the settings screens' shared state and loads it once from several service managers. The
 * constructor subscribes to the managers' update events and queues each handler on the UI thread.
 * RequestData sends the requests. Each callback sets its own loaded flag and calls LoadData.
 * LoadData builds the volume, disk, schedule and file-list view models only once every required
 * flag is set, then raises DataLoaded. After that first load, later drive and disk-health
 * callbacks compare the new data with the held view models, add, remove or refresh entries, and
 * raise VolumeChange or NewVolume. Save writes schedule, configuration, disk monitoring, proxy,
 * file list and telemetry state back through the managers.
 */
using Zalvodor.Contracts;
using IxtaNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zalvodor.Properties;
using System.ComponentModel.Composition;
using Zalvodor.Core;
using Zalvodor.Core.Interop;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Exported through MEF as the ISettingsManager contract, so the container supplies it wherever
    /// that interface is imported.
    /// </summary>
    [Export(typeof(ISettingsManager))]
    public class SettingsManager : ISettingsManager
    {
        /// <summary>
        /// Set only at the end of a LoadData pass that gets past all of its gates. Once true,
        /// RequestData does nothing, the drive and schedule callbacks switch to their update paths,
        /// and IsLoaded reports true.
        /// </summary>
        private bool _isLoadedOnce;

        /// <summary>
        /// One flag per awaited callback. Each handler sets its flag the first time it runs and
        /// ignores repeats, so LoadData runs its main body only when the required flags are all
        /// true.
        /// </summary>
        private bool _isConfigurationLoaded;
        private bool _isProductDataLoaded;
        private bool _isSchedulesLoaded;
        private bool _isDiskHealthConfigLoaded;
        private bool _isDiskHealthDataLoaded;
        /// <summary>
        /// Makes sure LoadData sends the disk health request only once, on the first pass after
        /// product data has arrived.
        /// </summary>
        private bool _isDiskHealthDataRequested;
        private bool _isFileInclusionListLoaded;
        private bool _isFileExclusionListLoaded;
        private bool _isProxyDataLoaded;
        private bool _isRegistryLoaded;

        // Used to track disk type changes that impact notifications
        private bool _diskTypeHasChanged;

        /// <summary>
        /// Copied from the disk health manager's lastUpdateTime only when LoadDiskHealthData
        /// rebuilds the disks. An in-place UpdateDiskHealthData leaves it unchanged.
        /// </summary>
        private DateTime _lastDiskHealthUpdateTime;

        /// <summary>
        /// Raised on the UI thread once, when the first full load finishes.
        /// </summary>
        public event Action DataLoaded;
        /// <summary>
        /// Raised after volume or disk changes are applied, and after a user disk type change.
        /// </summary>
        public event Action VolumeChange;
        /// <summary>
        /// Raised for each volume view model that AddNewVolume inserts after the first load.
        /// </summary>
        public event Action<VolumeViewModel> NewVolume;

        private readonly ScheduleManager _scheduleManager;

        /// <summary>
        /// Disk view models sorted by DiskId. The list object is never replaced, only cleared and
        /// refilled, so any reference held through DiskHealthConfigurations stays valid.
        /// </summary>
        private readonly List<DiskViewModel> _diskHealthConfigurations = new List<DiskViewModel>();
        /// <summary>
        /// Taken from the ConfigManager singleton when the field is initialized and passed to every
        /// VolumeViewModel and to the advanced configuration.
        /// </summary>
        private readonly DKConfig _configuration = ConfigManager.GetInstance().DKConfigData;
        /// <summary>
        /// The UI's volume collection, kept in drive letter order by LoadVolumeHealthData and
        /// GetInsertionIndex. Additions and removals after the first load go through queued
        /// UI-thread actions.
        /// </summary>
        private readonly VolumeListViewModel _volumeHealthDetails = new VolumeListViewModel();
        private readonly VolumeListManager _volumeListManager = VolumeListManager.GetInstance();

        private readonly RegistryData _registryData;
        private readonly FileExclusionManager _fileExclusionManager;
        private readonly IFaastManager _iFaastManager;

        private ProductData _productData;
        /// <summary>
        /// Null until LoadVolumeHealthData runs inside the first full LoadData. Methods that
        /// dereference it rely on the initial load having completed.
        /// </summary>
        private AdvancedVolumeConfigurationViewModel _advancedVolumeConfiguration;
        private BasicVolumeConfigurationViewModel _basicVolumeConfiguration;

        /// <summary>
        /// Set by the first drive data callback. This is the drive data gate checked by LoadData.
        /// </summary>
        private bool _isDriveDataAvailable;

        public SettingsManager()
        {
            // The singletons are fetched here so that later view models and save calls all share
            // the same manager instances.
            _scheduleManager = ScheduleManager.GetInstance();
            _fileExclusionManager = FileExclusionManager.GetInstance();
            _iFaastManager = IFaastManager.GetInstance();

            _registryData = new RegistryData();
            // The container's IProductData is cast to the concrete ProductData, because its
            // ProductDataLoaded event and its RegistryData and DiskHealthNotAvailable members are
            // used directly.
            _productData = (ProductData)Container.Get<IProductData>();

            // The registry handler is attached directly, not through Execute.OnUIThread. It queues
            // LoadData itself.
            _registryData.Loaded += RegistryManager_OnLoaded;
            _productData.ProductDataLoaded += () => Execute.OnUIThread(ProductData_OnLoaded);
            // The static manager events are adapted by lambdas that drop sender and args and queue
            // the handler on the UI thread. The handlers then touch the view models there, after
            // the manager's own callback has returned.
            ConfigManager.OnUpdatedData += (sender, args) => Execute.OnUIThread(ConfigManager_OnUpdatedData);
            ScheduleManager.OnUpdatedScheduleData += (sender, args) => Execute.OnUIThread(ScheduleManager_OnUpdatedScheduleData);
            IFaastManager.OnUpdatedIFaastData += (sender, args) => Execute.OnUIThread(IFaastManager_OnUpdatedIFaastData);
            FileExclusionManager.OnUpdatedExclData += (sender, args) => Execute.OnUIThread(FileExclusionManager_OnUpdatedExclData);
            VolumeListManager.OnUpdatedDriveData += (sender, args) => Execute.OnUIThread(VolumeListManager_OnUpdatedDriveData);
            ProxyDataManager.OnUpdatedProxyData += (sender, args) => Execute.OnUIThread(ProxyDataManager_OnUpdatedProxyData);
            DiskHealthManager.OnUpdatedHealthConfigData += (sender, args) => Execute.OnUIThread(DiskHealthManager_OnUpdatedHealthConfigData);
            DiskHealthManager.OnUpdatedDiskHealthData += (sender, args) => Execute.OnUIThread(DiskHealthManager_OnUpdatedDiskHealthData);
        }

        /// <summary>
        /// Sends the start-up requests. Completion is observed only through the callbacks wired in
        /// the constructor. Disk health data is not requested here, because LoadData asks for it
        /// after product data shows whether the feature exists.
        /// </summary>
        public void RequestData()
        {
            if (_isLoadedOnce)
            {
                // If this gets called a second time, do nothing.  Everything was already done when the load is complete the first time
                return;
            }

            // Reset IsLoaded
            _isConfigurationLoaded =
                _isSchedulesLoaded = false;

            // Load request with APIs
            _registryData.RequestData();
            // Product data must come in before LoadData can send the disk health request. It also
            // gates the full load.
            ApiHelper.ProductManager_RequestData();
            ApiHelper.VolumeListManager_RequestData();
            ApiHelper.ConfigManager_RequestData();
            ApiHelper.ScheduleManager_RequestScheduleData();
            ApiHelper.ProxyDataManager_RequestData();
            // The telemetry configuration request has no matching load flag here. LoadData does
            // not wait for it.
            ApiHelper.TelemetryManager_RequestConfigData();
        }

        /// <summary>
        /// Same DKConfig instance that every volume view model and the advanced configuration were
        /// given.
        /// </summary>
        public DKConfig Configuration
        {
            get { return _configuration; }
        }

        public VolumeListViewModel VolumeHealthDetails
        {
            get { return _volumeHealthDetails; }
        }

        public List<DiskViewModel> DiskHealthConfigurations
        {
            get { return _diskHealthConfigurations; }
        }

        public DateTime LastDiskHealthUpdateTime
        {
            get { return _lastDiskHealthUpdateTime; }
        }

        public ProductData ProductData
        {
            get { return _productData; }
        }

        /// <summary>
        /// Before the first full load, only the first drive callback counts, as a gate. Afterwards
        /// each callback is diffed against the current volumes by HandleUpdatedDriveData.
        /// </summary>
        private void VolumeListManager_OnUpdatedDriveData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: VolumeListManager.OnUpdatedDriveData");

            if (_isLoadedOnce)
            {
                // If this gets called again after initial load, we need to handle possible volume changes
                HandleUpdatedDriveData();
                return;
            }

            OnInitialDriveData();
        }

        /// <summary>
        /// The flag makes this load the inclusion list once for each RequestIFaastData call. That
        /// method clears the flag, so the next answer is loaded and extra callbacks in between are
        /// ignored.
        /// </summary>
        private void IFaastManager_OnUpdatedIFaastData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: IFaastManager.OnUpdatedIFaastData");
            if (_isFileInclusionListLoaded)
            {
                return;
            }
            _isFileInclusionListLoaded = true;

            Execute.OnUIThread(LoadInclusionData);
        }

        /// <summary>
        /// Mirrors the inclusion handler. RequestExclusionData clears the flag so that the next
        /// answer reloads the exclusion selection.
        /// </summary>
        private void FileExclusionManager_OnUpdatedExclData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: FileExclusionManager.OnUpdatedExclData");
            if (_isFileExclusionListLoaded)
            {
                return;
            }
            _isFileExclusionListLoaded = true;

            Execute.OnUIThread(LoadExclusionData);
        }

        /// <summary>
        /// Handles both the first disk health answer and later refreshes. The first answer only
        /// feeds LoadData. Later answers either rebuild the disk view models or update them in
        /// place.
        /// </summary>
        public void DiskHealthManager_OnUpdatedDiskHealthData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: DiskHealthManager.OnUpdatedDiskHealthData (SettingsManager)");

            var firstTime = !_isDiskHealthDataLoaded;

            _isDiskHealthDataLoaded = true;

            // this prevents the "flow" from hanging in cases where this callback is called before the config data is loaded
            ApiHelper.DiskHealthManager_RequestDiskHealthConfigData();

            if (firstTime)
            {
                Execute.OnUIThread(LoadData);
            }
            else
            {
                // A rebuild is needed when any disk reports volume changes or the disk count
                // differs. For example, with 2 DiskViewModels held and 3 entries in
                // diskHealthDataList, the lists are rebuilt. With equal counts and no volume
                // changes, the existing disks only get new health info.
                if (CheckForVolumeChanges() || _diskHealthConfigurations.Count != DiskHealthManager.GetInstance().diskHealthDataList.Count)
                {
                    // This handles changes to both disks and volumes.
                    LoadDiskHealthData();
                }
                else
                {
                    UpdateDiskHealthData();
                }

                Execute.OnUIThread(VolumeChange);
            }
        }

        /// <summary>
        /// Returns true at the first disk whose own CheckForVolumeChanges reports a change, without
        /// checking the disks after it. Returns false for an empty disk list.
        /// </summary>
        public bool CheckForVolumeChanges()
        {
            foreach (DiskViewModel disk in _diskHealthConfigurations)
            {
                if (disk.CheckForVolumeChanges())
                {
                    return true;
                }
            }

            return false;
        }

        private void RegistryManager_OnLoaded()
        {
            if (_isRegistryLoaded)
            {
                return;
            }
            _isRegistryLoaded = true;

            // The product data gets the registry data before LoadData runs, so the product data
            // holds the registry values by the time the view models are built.
            _productData.RegistryData = _registryData;
            Execute.OnUIThread(LoadData);
        }

        private void ProxyDataManager_OnUpdatedProxyData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: ProxyDataManager.OnUpdatedProxyData");
            if (_isProxyDataLoaded)
            {
                return;
            }

            _isProxyDataLoaded = true;
            Execute.OnUIThread(LoadData);
        }

        private void OnInitialDriveData()
        {
            if (_isDriveDataAvailable)
            {
                return;
            }
            _isDriveDataAvailable = true;
            Execute.OnUIThread(LoadData);
        }

        private void DiskHealthManager_OnUpdatedHealthConfigData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: DiskHealthManager.OnUpdatedHealthConfigData");
            if (_isDiskHealthConfigLoaded)
            {
                return;
            }

            _isDiskHealthConfigLoaded = true;
            Execute.OnUIThread(LoadData);
        }

        /// <summary>
        /// The first schedule answer is a load gate. Later answers, such as the one requested after
        /// new volumes appear, refresh every volume's bindings instead.
        /// </summary>
        private void ScheduleManager_OnUpdatedScheduleData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: ScheduleManager.OnUpdatedScheduleData");
            if (_isSchedulesLoaded)
            {
                NotifyVolumeChanges();
                return;
            }
            _isSchedulesLoaded = true;

            Execute.OnUIThread(LoadData);
        }

        /// <summary>
        /// Makes every volume view model raise change notifications for all its properties so the
        /// UI rereads schedule-related values. It does nothing when there are no volumes.
        /// </summary>
        private void NotifyVolumeChanges()
        {
            if (VolumeHealthDetails == null ||
                VolumeHealthDetails.Count == 0)
            {
                return;
            }

            foreach (VolumeViewModel volumeHealthDetail in VolumeHealthDetails)
            {
                volumeHealthDetail.NotifyAllPropertiesChange();
            }
        }

        private void ConfigManager_OnUpdatedData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: ConfigManager.OnUpdatedData");
            if (_isConfigurationLoaded)
            {
                return;
            }

            _isConfigurationLoaded = true;
            Execute.OnUIThread(LoadData);
        }

        private void ProductData_OnLoaded()
        {
            if (_isProductDataLoaded)
            {
                return;
            }
            _isProductDataLoaded = true;
            Execute.OnUIThread(LoadData);
        }

        /// <summary>
        /// Called by every gate handler. It runs its main body at most once, on the first call that
        /// finds all required flags true. Calls that come earlier return without effect, apart from
        /// the one-time disk health request.
        /// </summary>
        private void LoadData()
        {
            if (_isProductDataLoaded && !_isDiskHealthDataRequested)
            {
                // Check for the disk health feature first.
                // It will skip the initial request if it's not supported.
                _isDiskHealthDataRequested = true;
                RequestDiskHealthDataIfSupported();
            }

            // This event should execute only when all loaded events are executed.
            if (!_isConfigurationLoaded ||
                !_isProductDataLoaded ||
                !_isSchedulesLoaded ||
                !_isDriveDataAvailable ||
                !_isProxyDataLoaded ||
                !_isRegistryLoaded)
            {
                return;
            }

            // The disk health config and data flags are waited on only when the product has the
            // disk health feature. Without it, the first six flags are enough.
            if (_productData.HasDiskHealthFeature)
            {
                if (!_isDiskHealthConfigLoaded || !_isDiskHealthDataLoaded)
                {
                    return;
                }
            }

            if (_isLoadedOnce)
            {
                return;
            }
            _isLoadedOnce = true;

            // Load last know volume sizes
            ApiHelper.VolumeDataManager_RequestEngineData();

            // Load the disk and volume health details
            if (_productData.HasDiskHealthFeature)
            {
                // Disks are built before volumes. LoadDiskHealthData calls InitDisk on volumes
                // already present, but on first load that list is empty, so a VolumeViewModel
                // binds its disk in its own constructor.
                LoadDiskHealthData();
            }

            // LoadVolumeHealthData creates _advancedVolumeConfiguration, so it has to run before
            // LoadVolumeDiskData and LoadScheduleUIState, which both dereference it.
            LoadVolumeHealthData();
            LoadVolumeDiskData();
            LoadScheduleUIState();

            // UI binding needs to happen on the UI thread, so wake everyone up.
            Execute.OnUIThread(DataLoaded);
        }

        /// <summary>
        /// Replaces the advanced configuration's VolumeDiskList with a new list built from every
        /// current volume. Later changes are applied to that list through AddVolume, UpdateVolume
        /// and RemoveVolume.
        /// </summary>
        private void LoadVolumeDiskData()
        {
            var volumeDiskList = new VolumeDiskList();
            foreach (VolumeViewModel volumeHealthDetail in VolumeHealthDetails)
            {
                volumeDiskList.AddVolume(volumeHealthDetail);
            }
            _advancedVolumeConfiguration.VolumeDiskList = volumeDiskList;
        }

        /// <summary>
        /// Compares the manager's volume list with the UI volumes by GUID. A UI volume missing from
        /// the new list is removed, an unmatched manager volume is added, and a matched one is
        /// checked for changed fields. All of this, including Save and the API requests, happens
        /// while VolumeListLock is held. Additions and removals are only queued for the UI thread.
        /// </summary>
        internal void HandleUpdatedDriveData()
        {
            // We are being calleded again by the drive data manager.
            // See if we had any volume list changes.

            var removedVolumes = new List<VolumeViewModel>();
            var newVolumes = new List<VolumeData>();

            var volumeChange = false;

            // Lock to make sure the API is not writing to the volume list while we are working, and while we are reading it.
            LogHelper.Log("Before: SettingsManager.HandleUpdatedDriveData(): VolumeListManager.VolumeListLock");

            lock (_volumeListManager.VolumeListLock)
            {
                LogHelper.Log("In:     SettingsManager.HandleUpdatedDriveData(): VolumeListManager.VolumeListLock");

                // This is the manager's own list, not a copy, so it is read only inside the lock.
                List<VolumeData> updatedVolumeData = _volumeListManager.volumeList;

                // Find removed volumes
                foreach (VolumeViewModel uiVolume in VolumeHealthDetails)
                {
                    var isFound = updatedVolumeData.Any(v => v.VolGUID == uiVolume.GUID);
                    if (!isFound)
                    {
                        removedVolumes.Add(uiVolume);
                    }
                }

                // look for additional and changed volumes
                foreach (VolumeData volumeData in updatedVolumeData)
                {
                    var isExisting = false;

                    // Nested scan, one pass over the UI volumes for each manager volume. A GUID
                    // match sets isExisting even when nothing on the volume changed.
                    foreach (VolumeViewModel volumeHealth in VolumeHealthDetails)
                    {
                        if (volumeHealth.GUID == volumeData.VolGUID)
                        {
                            // Found existing volume.
                            isExisting = true;

                            // Returns true when the manager's data differed and the view model was
                            // updated with it. Only then is the disk list entry refreshed.
                            if (volumeHealth.CheckForChangesAndUpdateVolumeData(volumeData))
                            {
                                volumeChange = true;

                                // Update only the volume, since those changes don't matter to the diskViewModel
                                _advancedVolumeConfiguration.VolumeDiskList.UpdateVolume(volumeHealth);

                                if (volumeHealth.Disk == null)
                                {
                                    // This will be true if a volume with a drive letter gets switched to volume
                                    // w/o drive letter (or vice-versa).  Receive a separate WM_DEVICECHANGE event for
                                    // that change.  So, ignore the volume change here and update on the 2nd event.
                                    break;
                                }

                                volumeHealth.Disk.NotifyAllPropertiesChange();
                                break;
                            }
                        }
                    }

                    if (!isExisting)
                    {
                        newVolumes.Add(volumeData);
                    }
                }

                // Any in-place change, addition or removal counts as a volume change. It later
                // triggers a disk health refresh and the VolumeChange event.
                volumeChange |= (newVolumes.Count > 0 || removedVolumes.Count > 0);
                if (volumeChange)
                {
                    LogHelper.Log(LogLevel.Verbose, "*** Volume has changed ***");
                }

                // Handle Removed Volumes
                if (removedVolumes.Count > 0)
                {
                    // The lambda captures removedVolumes, so the removal runs later on the UI
                    // thread, after the lock has been released.
                    Execute.OnUIThread(() => RemoveDeletedVolumes(removedVolumes));
                }

                // Handle New Volumes
                if (newVolumes.Count > 0)
                {
                    // Save current state first
                    Save();
                    // This later schedule callback comes after the first load, so its handler only
                    // refreshes the volume bindings.
                    ApiHelper.ScheduleManager_RequestScheduleData();

                    Execute.OnUIThread(() => AddNewVolumes(newVolumes));

                    // Asks for engine data again so that the added volumes also get their
                    // last-known sizes.
                    ApiHelper.VolumeDataManager_RequestEngineData();
                }

                // It can't be a new and removed volume because that would never be exactly the same.
                if (removedVolumes.Count > 0 || newVolumes.Count > 0)
                {
                    // Load Ifaast files and Exclusions
                    RequestIFaastData(false);
                    RequestExclusionData(false);
                }

                // If any volume has changed, refresh the disk type
                if (volumeChange)
                {
                    // This is the only way to get the new volume to
                    // update at the same time.
                    RequestDiskHealthDataIfSupported();
                    Execute.OnUIThread(VolumeChange);
                }
            }

            LogHelper.Log("After:  SettingsManager.HandleUpdatedDriveData(): VolumeListManager.VolumeListLock");
        }

        /// <summary>
        /// Requests disk health data only when the product data reports the disk health feature.
        /// Otherwise it sends nothing.
        /// </summary>
        public void RequestDiskHealthDataIfSupported()
        {
            if (_productData.HasDiskHealthFeature)
            {
                ApiHelper.DiskHealthManager_RequestDiskHealthData();
            }
        }

        private void AddNewVolumes(IEnumerable<VolumeData> volumes)
        {
            foreach (VolumeData volume in volumes)
            {
                AddNewVolume(volume);
            }
        }
        
        /// <summary>
        /// Puts a new volume in drive letter order and hooks it up to every place the initial load
        /// connects volumes to. These are the basic configuration refresh, the exclusion and iFAAST
        /// file browsers, the volume disk list, listeners and the fragmented-file request list.
        /// RemoveDeletedVolumes undoes the same steps.
        /// </summary>
        private void AddNewVolume(VolumeData volume)
        {
            int insertIndex = GetInsertionIndex(volume.DriveLetter,
                _volumeHealthDetails.Select(v => v.DriveLetter).ToList());

            var viewModel = new VolumeViewModel(volume, this, _configuration, _scheduleManager, _volumeListManager, UpdateSelectedVolumesForScheduling);

            LogHelper.Log(LogLevel.Verbose, "Adding Volume: " + viewModel.Volume);
            _volumeHealthDetails.Insert(insertIndex, viewModel);

            viewModel.VolumeSettingsChanged += RefreshBasicVolumeConfiguration;

            _advancedVolumeConfiguration.ExcludeFileSelectionViewModel.AddDrive(viewModel.Drive);

            //Evaluate for iFAAST inclusion list
            if (!viewModel.IsSSD)
            {
                _advancedVolumeConfiguration.IFaastFileSelectionViewModel.AddDrive(viewModel.Drive);
            }

            if (viewModel.Disk != null)
            {
                viewModel.Disk.NotifyAllPropertiesChange();
            }

            _advancedVolumeConfiguration.VolumeDiskList.AddVolume(viewModel);

            // notify listeners
            if (NewVolume != null)
            {
                NewVolume(viewModel);
            }

            VolumeDataManager.GetInstance().AddRequestMostRecFragFilesVolume(viewModel.GUID);
        }

        /// <summary>
        /// Returns the index before the first entry that compares greater than newDrive, ordinal
        /// and ignoring case, so the list keeps sorted if it already was. For drives ["C:", "E:"]
        /// and newDrive "D:", "C:" is not greater (index becomes 1) and "E:" is, so it returns 1.
        /// An equal letter goes after its match. A null or empty drive letter is appended at the
        /// end.
        /// </summary>
        public static int GetInsertionIndex(string newDrive, List<string> drives)
        {
            if (string.IsNullOrEmpty(newDrive))
            {
                return drives.Count;
            }

            int insertionIndex = 0;

            foreach (string d in drives)
            {
                if (string.Compare(d, newDrive, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    return insertionIndex;
                }
                insertionIndex++;
            }

            return insertionIndex;
        }

        /// <summary>
        /// Each removed volume is taken out of the UI list, the disk list and both file browsers,
        /// and is unregistered from the fragmented-file requests. Its disk is then told to refresh
        /// so it no longer shows the volume.
        /// </summary>
        private void RemoveDeletedVolumes(List<VolumeViewModel> volumes)
        {
            // Do in reverse due to the removal of the volumes from the list while iterating over it.
            for (int i = volumes.Count - 1; i >= 0; i--)
            {
                var volume = volumes[i];
                LogHelper.Log(LogLevel.Verbose, "Removing Volume: " + volume.Volume);

                _volumeHealthDetails.Remove(volume);

                _advancedVolumeConfiguration.VolumeDiskList.RemoveVolume(volume);

                _advancedVolumeConfiguration.ExcludeFileSelectionViewModel.RemoveDrive(volume);

                _advancedVolumeConfiguration.IFaastFileSelectionViewModel.RemoveDrive(volume);

                VolumeDataManager.GetInstance().RemoveRequestMostRecFragFilesVolume(volume.GUID);

                DiskViewModel disk = volume.Disk;
                if (disk != null)
                {
                    disk.NotifyAllPropertiesChange();
                }
            }
        }

        /// <summary>
        /// On the first call it builds a FileBrowser over the non-SSD drives and a new iFAAST
        /// selection view model. Every call clears the loaded flag and requests the inclusion list
        /// for the drives that volumes report as eligible.
        /// </summary>
        private void RequestIFaastData(bool isFirstTime)
        {
            if (isFirstTime)
            {
                // we only need to create a new FileBrowser for the first time
                var drives = _volumeHealthDetails.Where(v => !v.IsSSD).Select(v => v.Drive).ToList();
                var fileBrowser = new FileBrowser(drives);
                _advancedVolumeConfiguration.IFaastFileSelectionViewModel = new FileSelectionViewModel(
                    FileSelectionType.IFAAST, fileBrowser);
            }

            _isFileInclusionListLoaded = false;
            string driveList = _volumeHealthDetails.GetDrivesForIFaastInclusions();
            ApiHelper.IFaastManager_RequestIfaastData(driveList);
        }

        /// <summary>
        /// Same pattern as RequestIFaastData, except the browser covers every volume, including
        /// SSDs.
        /// </summary>
        private void RequestExclusionData(bool isFirstTime)
        {
            if (isFirstTime)
            {
                // we only need to create a new FileBrowser for the first time
                var drives = _volumeHealthDetails.Select(v => v.Drive).ToList();
                var fileBrowser = new FileBrowser(drives);
                _advancedVolumeConfiguration.ExcludeFileSelectionViewModel = new FileSelectionViewModel(
                    FileSelectionType.Exclude, fileBrowser);
            }
            
            _isFileExclusionListLoaded = false;
            ApiHelper.FileExclusionManager_RequestExclusionData();
        }

        /// <summary>
        /// Builds a diagnostic text that gives each load flag's current value, one per line. This
        /// shows which callback a stuck start-up is still waiting for.
        /// </summary>
        public string GetLoadedEventsInfo()
        {
            var sb = new StringBuilder(1024);

            sb.Append("Status of loaded events at startup: ")
                .Append(Environment.NewLine)
                .Append("    Configuration Settings Loaded: ")
                .Append(_isConfigurationLoaded)
                .Append(Environment.NewLine)
                .Append("    Product Manager Loaded: ")
                .Append(_isProductDataLoaded)
                .Append(Environment.NewLine)
                .Append("    Schedule Data Loaded: ")
                .Append(_isSchedulesLoaded)
                .Append(Environment.NewLine)
                .Append("    Volume List Drive Data Loaded: ")
                .Append(_isDriveDataAvailable)
                .Append(Environment.NewLine)
                .Append("    Proxy Data Loaded: ")
                .Append(_isProxyDataLoaded)
                .Append(Environment.NewLine)
                .Append("    Registry Loaded: ")
                .Append(_isRegistryLoaded)
                .Append(Environment.NewLine)
                .Append("    Disk Health Data Loaded: ")
                .Append(_isDiskHealthDataLoaded)
                .Append(Environment.NewLine)
                .Append("    Disk Health Config Loaded: ")
                .Append(_isDiskHealthConfigLoaded)
                .Append(Environment.NewLine);

            return sb.ToString();
        }

        public bool IsLoaded
        {
            get { return _isLoadedOnce; }
        }

        /// <summary>
        /// Called by a volume when its scheduling selection changes. count is moved back to the
        /// number selected before this change, the schedule is saved if that number was above zero,
        /// and then count is restored. For example, with 3 selected after an addition, 2 is checked
        /// (save), then 3 enables the schedule. With 0 selected after a removal, 1 is checked
        /// (save), then 0 disables it. The save runs before SelectedVolumes is replaced, so the
        /// schedule still holds the previous selection at that moment.
        /// </summary>
        private void UpdateSelectedVolumesForScheduling(bool addedSelection)
        {
            var selectedVolumes = VolumeHealthDetails.Where(
                                        volumeHealthDetail => volumeHealthDetail.IsSelectedForScheduling).ToList();
            int count = selectedVolumes.Count;

            count += addedSelection ? -1 : 1;

            if (count > 0)
            {
                // save transitional state
                SaveUpdatedSchedule();
            }

            // set the actual count
            count += addedSelection ? 1 : -1;

            _advancedVolumeConfiguration.Schedule.IsEnabled = count > 0;
            _advancedVolumeConfiguration.Schedule.SelectedVolumes = selectedVolumes;
        }

        /// <summary>
        /// Restores the scheduling selection from a semicolon-separated GUID list kept in user
        /// settings. GUIDs with no current volume are ignored. If the setting is empty or none of
        /// its GUIDs match, the schedule's enabled state and selection are left as they are.
        /// </summary>
        private void LoadScheduleUIState()
        {
            string volumes = Settings.Default.ExclusionScheduleSelectedVolumeGuids;
            if (string.IsNullOrEmpty(volumes))
            {
                return;
            }

            var guidList = new List<string>(volumes.Split(';'));

            var selectedVolumes = VolumeHealthDetails.Where(v => guidList.Contains(v.GUID)).ToList();
            if (selectedVolumes.Count == 0)
            {
                return;
            }

            foreach (var vol in selectedVolumes)
            {
                vol.InitializeSelectedForScheduleExclusion();
            }

            _advancedVolumeConfiguration.Schedule.IsEnabled = true;
            _advancedVolumeConfiguration.Schedule.SelectedVolumes = selectedVolumes;
        }

        public AdvancedVolumeConfigurationViewModel AdvancedVolumeConfigurationViewModel
        {
            get { return _advancedVolumeConfiguration; }
        }

        /// <summary>
        /// The manager's list is copied into new FileSystemObject entries while IfaastListLock is
        /// held. The selection view model is then loaded outside the lock. A null list produces an
        /// empty selection. The capacity is set to twice the record count.
        /// </summary>
        private void LoadInclusionData()
        {
            LogHelper.Log("Before: SettingsManager.LoadInclusionData(): IFaastManager.IfaastListLock");

            List<FileSystemObject> fileList;
            List<FILE_REC_UI> fileRecList;
            int count;
            lock (_iFaastManager.IfaastListLock)
            {
                LogHelper.Log("In:     SettingsManager.LoadInclusionData(): IFaastManager.IfaastListLock");

                fileRecList = _iFaastManager.fileRecList;
                count = (fileRecList == null) ? 0 : fileRecList.Count*2;
                fileList = new List<FileSystemObject>(count);

                if (fileRecList != null && count > 0)
                {
                    fileList.AddRange(fileRecList.Select(item => new FileSystemObject(FileSystemObjectType.File, item.FilePath)));
                }
            }

            LogHelper.Log("After:  SettingsManager.LoadInclusionData(): IFaastManager.IfaastListLock");
            _advancedVolumeConfiguration.IFaastFileSelectionViewModel.Load(fileList);
        }

        /// <summary>
        /// Same shape as LoadInclusionData, except folders and files are told apart by IsDirectory.
        /// excList is dereferenced without a null check.
        /// </summary>
        private void LoadExclusionData()
        {
            LogHelper.Log("Before: SettingsManager.LoadExclusionData(): FileExclusionManager.FileExclusionLock");

            List<FileSystemObject> fileList;
            lock (_fileExclusionManager.FileExclusionLock)
            {
                LogHelper.Log("In:     SettingsManager.LoadExclusionData(): FileExclusionManager.FileExclusionLock");
                fileList = new List<FileSystemObject>(_fileExclusionManager.excList.Count*2);

                fileList.AddRange(_fileExclusionManager.excList.Select(item => new FileSystemObject(item.IsDirectory ? FileSystemObjectType.Folder : FileSystemObjectType.File, item.Name)));
            }

            LogHelper.Log("After:  SettingsManager.LoadExclusionData(): FileExclusionManager.FileExclusionLock");
            _advancedVolumeConfiguration.ExcludeFileSelectionViewModel.Load(fileList);
        }

        /// <summary>
        /// Skips the work when there is no selection model or it has no edits. Otherwise it
        /// rewrites the manager's list in place from the current selections, with all flags false,
        /// and sends it to the service. If the manager's list is null, it returns inside the lock
        /// and does not send or clear IsModified.
        /// </summary>
        private void SaveInclusionData()
        {
            FileSelectionViewModel model = _advancedVolumeConfiguration.IFaastFileSelectionViewModel;
            if (model == null || !model.IsModified)
            {
                return;
            }

            LogHelper.Log("Before: SettingsManager.SaveInclusionData(): IFaastManager.IfaastListLock");

            lock (_iFaastManager.IfaastListLock)
            {
                LogHelper.Log("In:     SettingsManager.SaveInclusionData(): IFaastManager.IfaastListLock");
                List<FILE_REC_UI> fileRecList = _iFaastManager.fileRecList;
                if (fileRecList == null)
                {
                    return;
                }

                fileRecList.Clear();
                foreach (FileSystemObject fso in model.FileSelections)
                {
                    var recUI = new FILE_REC_UI
                    {
                        FilePath = fso.FullPath,
                        bExcOverride = false,
                        bIsInBuiltInExclusion = false,
                        bReconciled = false
                    };
                    fileRecList.Add(recUI);
                }
            }

            LogHelper.Log("After:  SettingsManager.SaveInclusionData(): IFaastManager.IfaastListLock");

            _iFaastManager.SendIfaastDataToService();
            model.IsModified = false;
        }

        /// <summary>
        /// Exclusion counterpart of SaveInclusionData. Any node that is not a File is saved as a
        /// directory entry.
        /// </summary>
        private void SaveExclusionData()
        {
            FileSelectionViewModel model = _advancedVolumeConfiguration.ExcludeFileSelectionViewModel;
            if (model == null || !model.IsModified)
            {
                return;
            }

            LogHelper.Log("Before: SettingsManager.SaveExclusionData(): FileExclusionManager.FileExclusionLock");

            lock (_fileExclusionManager.FileExclusionLock)
            {
                LogHelper.Log("In:     SettingsManager.SaveExclusionData(): FileExclusionManager.FileExclusionLock");

                List<ExcData> excList = _fileExclusionManager.excList;
                if (excList == null)
                {
                    return;
                }
                excList.Clear();

                foreach (FileSystemObject fso in model.FileSelections)
                {
                    var excData = new ExcData
                    {
                        Name = fso.FullPath, 
                        IsDirectory = fso.NodeType != FileSystemObjectType.File
                    };
                    excList.Add(excData);
                }
            }

            LogHelper.Log("After:  SettingsManager.SaveExclusionData(): FileExclusionManager.FileExclusionLock");

            _fileExclusionManager.SendExclusionData();
            model.IsModified = false;
        }

        // Keep any existing disks and just update the health attributes.
        private void UpdateDiskHealthData()
        {
            // Runs when the disk set is unchanged. Each held disk gets its entry from the new data
            // by Guid. A disk with no entry keeps its previous DiskHealthInfo.
            var manager = DiskHealthManager.GetInstance();

            // Lock to make sure these collections are not being written to by the API while we are reading it below
            lock (manager.DiskHealthDataLock)
            {
                var diskHealthData = manager.diskHealthDataList;

                // If drive is not found, then the result is null.
                _productData.DiskHealthNotAvailable = manager.NotAvailable;

                foreach (DiskViewModel viewModel in _diskHealthConfigurations)
                {
                    if (!diskHealthData.ContainsKey(viewModel.Guid))
                    {
                        continue;
                    }

                    viewModel.DiskHealthInfo = diskHealthData[viewModel.Guid];
                }
            }
        }

        /// <summary>
        /// Rebuilds all disk view models from the manager's data. If the manager reports no disks,
        /// the held list is cleared and volumes are not re-initialized. The empty check is made
        /// before the lock is taken.
        /// </summary>
        private void LoadDiskHealthData()
        {
            var manager = DiskHealthManager.GetInstance();
            if (manager.diskHealthDataList.Count == 0)
            {
                _diskHealthConfigurations.Clear();
                return; // no disks to manages
            }

            var list = new List<DiskViewModel>();
            LogHelper.Log("Before: SettingsManager.LoadDiskData(): DiskHealthManager.DiskHealthDataLock");

            // Lock to make sure these collections are not being written to by the API while we are reading it below
            lock (manager.DiskHealthDataLock)
            {
                LogHelper.Log("In:     SettingsManager.LoadDiskData(): DiskHealthManager.DiskHealthDataLock");

                foreach (DiskHealthData diskHealthData in manager.diskHealthDataList.Values)
                {
                    MonitorDisk md;
                    // If no monitor entry exists for this disk, TryGetValue leaves md null, and
                    // the view model is built without one.
                    manager.diskMonitorDiskList.TryGetValue(diskHealthData.DiskGuid, out md);
                    list.Add(new DiskViewModel(diskHealthData, md, this));
                }
                _lastDiskHealthUpdateTime = manager.lastUpdateTime;
            }
            LogHelper.Log("After:  SettingsManager.LoadDiskData(): DiskHealthManager.DiskHealthDataLock");

            // We have to initialize the volumes only after loading up the disks, because the Disk info is populated into
            // volumes
            for (int i = 0; i < VolumeHealthDetails.Count; i++)
            {
                VolumeHealthDetails[i].InitDisk();
            }

            // Lower Id will be in the upper left of the UI
            list.Sort((a, b) => CompareInt(a.DiskId, b.DiskId));
            _diskHealthConfigurations.Clear();
            _diskHealthConfigurations.AddRange(list);
        }

        /// <summary>
        /// Explicit comparison returning -1, 0 or 1. Subtracting two uint values would wrap around
        /// instead of going negative.
        /// </summary>
        static int CompareInt(uint a, uint b)
        {
            if (a == b)
            {
                return 0;
            }
            return a < b ? -1 : 1;
        }

        /// <summary>
        /// Hooked to each volume's VolumeSettingsChanged. It refreshes the basic configuration view
        /// on the UI thread.
        /// </summary>
        private void RefreshBasicVolumeConfiguration()
        {
            Execute.OnUIThread(_basicVolumeConfiguration.Refresh);
        }

        /// <summary>
        /// Gets the basic and advanced configuration view models from the container, initializes
        /// the advanced one with the shared volume collection, and fills that collection from the
        /// manager's volume list in drive letter order. It then starts the performance, iFAAST and
        /// exclusion requests.
        /// </summary>
        private void LoadVolumeHealthData()
        {
            var settings = ProxyDataManager.GetInstance().proxySettings;

            _basicVolumeConfiguration = (BasicVolumeConfigurationViewModel)Container.Get<IBasicVolumeConfiguration>();
            _advancedVolumeConfiguration = (AdvancedVolumeConfigurationViewModel)Container.Get<IAdvancedVolumeConfiguration>();
            _advancedVolumeConfiguration.Initialize(this, _configuration, settings, _volumeHealthDetails);
            _advancedVolumeConfiguration.Schedule.SaveRequested += ScheduleSaveRequested;

            var viewModels = new List<VolumeViewModel>();

            try
            {
                LogHelper.Log("Before: SettingsManager.LoadVolumeHealthData(): VolumeListManager.VolumeListLock");

                lock (_volumeListManager.VolumeListLock)
                {
                    LogHelper.Log("In:     SettingsManager.LoadVolumeHealthData(): VolumeListManager.VolumeListLock");

                    // The view models are built and sorted while VolumeListLock is held, because
                    // the manager's list is read directly.
                    viewModels.AddRange(
                        _volumeListManager.volumeList.Select(
                            volume =>
                            new VolumeViewModel(volume, this, _configuration, _scheduleManager,
                                                _volumeListManager, UpdateSelectedVolumesForScheduling))
                            .OrderBy(vol => vol.DriveLetter));

                    foreach (VolumeViewModel viewModel in viewModels)
                    {
                        _volumeHealthDetails.Add(viewModel);
                        viewModel.VolumeSettingsChanged += RefreshBasicVolumeConfiguration;
                    }
                }
                LogHelper.Log("After:  SettingsManager.LoadVolumeHealthData(): VolumeListManager.VolumeListLock");

                foreach (VolumeViewModel viewModel in _volumeHealthDetails)
                {
                    viewModel.LoadExclusionSpans();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowException(ex, Resources.Error_FailedToLoadVolumeHealthDetails);
            }

            // Load Performance data after UI creation to make UI responsiveness quicker.
            _volumeHealthDetails.RequestVolumePerformanceData();

            // true builds the iFAAST and exclusion FileBrowsers, which later drive changes reuse.
            RequestIFaastData(true);

            RequestExclusionData(true);
        }

        /// <summary>
        /// True when any volume is selected for scheduling. Used to skip schedule saves when
        /// nothing is selected.
        /// </summary>
        public bool HasPotentialScheduleChanges
        {
            get { return VolumeHealthDetails.Any(v => v.IsSelectedForScheduling); }
        }

        private void ScheduleSaveRequested()
        {
            if (HasPotentialScheduleChanges)
            {
                SaveUpdatedSchedule();
            }
        }

        /// <summary>
        /// The schedule view model writes its state into the schedule data first, then the schedule
        /// manager saves it. The order matters.
        /// </summary>
        private void SaveUpdatedSchedule()
        {
            _advancedVolumeConfiguration.Schedule.SaveStateToAPI();
            _scheduleManager.SaveSchedule();
        }

        /// <summary>
        /// Pushes every settings area to its manager. The disk type step comes last, so its fresh
        /// requests are sent after everything else has been saved.
        /// </summary>
        public void Save()
        {
            // Schedule
            SaveUpdatedSchedule();

            // Config
            ConfigManager.GetInstance().SaveData();

            // Disk Monitoring
            DiskHealthManager.GetInstance().SaveDiskHealthConfigData();

            // Proxy Settings
            ProxyDataManager.GetInstance().SendData();

            // Exclusions
            SaveInclusionData();
            SaveExclusionData();   
         
            // Telemetry
            TelemetryManager.GetInstance().SaveConfigData();

            // Save the disk type info
            CompleteDiskTypeChangeEvent();
        }

        /// <summary>
        /// Linear search by GUID. It returns an empty string when no volume matches.
        /// </summary>
        public string GetVolumeName(string guid)
        {
            foreach (VolumeViewModel vol in VolumeHealthDetails)
            {
                if (vol.GUID == guid)
                {
                    return vol.Volume;
                }
            }
            return string.Empty;
        }

        public RegistryData RegistryData
        {
            get { return _registryData; }
        }

        public void OnUserDesignatedDiskTypeChange(uint diskId, string diskGuid, List<string> guidList)
        {
            // This gets called when a tray icon menu command has directed Zalvodor to change
            // the disk type for all volumes on the specified disk.  Since view models for volumes
            // implement their own logic of using what was sent by API callback, or in cases where the
            // disk type has been designated by the user, they simply need to get updated
            _diskTypeHasChanged = true;
            // Applies the change to the volumes named in guidList. The loop below then
            // re-evaluates iFAAST eligibility for every volume, not only those.
            _volumeHealthDetails.OnUserDesignatedDiskTypeChange(guidList);

            // Determine which volumes should not have enabled iFAAST check mark
            var saveFileInclusionList = false;
            // Any volume that now counts as an SSD is removed from the iFAAST browser, and the
            // others are added. saveFileInclusionList becomes true whenever at least one SSD
            // volume exists. SaveInclusionData still sends only if the model reports edits.
            foreach (VolumeViewModel volume in _volumeHealthDetails)
            {
                if (volume.IsSSD)
                {
                    _advancedVolumeConfiguration.IFaastFileSelectionViewModel.RemoveDrive(volume);
                    saveFileInclusionList = true;
                }
                else
                {
                    _advancedVolumeConfiguration.IFaastFileSelectionViewModel.AddDrive(volume.Drive);
                }
            }

            // Only send to zalvodor service if we modified the list
            if (saveFileInclusionList)
            {
                SaveInclusionData();
            }

            Execute.OnUIThread(VolumeChange);
        }

        // Disk type changes can affect disk and volume status notifications.  When the user
        // has designated what the disk type is, otherwise we use the disk type passed from
        // the API to make decisions.  The easiest way to update this info is to request the disk
        // health so everything is updated with one pass.
        private void CompleteDiskTypeChangeEvent()
        {
            // The flag is cleared before the requests, so one disk type change causes one refresh.
            // The disk health and volume list answers then come back through the update paths.
            if (!_diskTypeHasChanged)
            {
                return;
            }
            _diskTypeHasChanged = false;
            RequestDiskHealthDataIfSupported();
            ApiHelper.VolumeListManager_RequestData();
        }
    }
}
