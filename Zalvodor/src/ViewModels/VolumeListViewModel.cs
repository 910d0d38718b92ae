/*
 * Keeps an observable list of volume view models in step with engine callbacks. The constructor
 * subscribes to four manager events. Each handler logs, then moves to the UI thread, finds the
 * volume by GUID and forwards the call to it. Callbacks for volumes not in the list are dropped.
 * Performance-data callbacks also raise VolumeDataRefresh once the volume has updated. The other
 * public methods pass requests on to every volume or build delimited strings from the volumes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Zalvodor.Core;
using Zalvodor.Framework;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class VolumeListViewModel : ObservableCollection<VolumeViewModel>
    {
        public event Action VolumeDataRefresh;

        /// <summary>
        /// Handlers are attached here, so callbacks can arrive before any volumes are added; the
        /// Count checks in the callbacks then drop them.
        /// </summary>
        public VolumeListViewModel()
        {
            PerfRelDataManager.OnUpdatedPerfRelVolumeData +=
                PerfRelDataManagerOnUpdatedPerfRelVolumeData;
            VolumeDataManager.OnUpdatedDisplayData += VolumeDataManagerOnUpdatedDisplayData;
            VolumeDataManager.OnUpdatedPaused += VolumeDataManagerOnUpdatedPaused;
            VolumeDataManager.OnUpdatedEngineStart += VolumeDataManagerOnUpdatedEngineStart;
        }

        /// <summary>
        /// Like the other handlers, this one only logs on the calling thread; the lookup and the
        /// view-model call happen inside the delegate run on the UI thread.
        /// </summary>
        void VolumeDataManagerOnUpdatedEngineStart(object sender, VolumeEventArgs args)
        {
            LogHelper.Log(LogLevel.Abnormal, "<-- API Callback: VolumeDataManager.OnUpdatedEngineStart Volume: " +
                args.VolumeGuid);

            Execute.OnUIThread(() => VolumeEngineStartCallback(args.VolumeGuid));
        }

        void VolumeDataManagerOnUpdatedPaused(object sender, VolumeEventArgs args)
        {
            LogHelper.Log(LogLevel.Abnormal, "<-- API Callback: VolumeDataManager.OnUpdatedPaused Volume: " +
                args.VolumeGuid);

            Execute.OnUIThread(() => VolumeUpdatedPausedCallback(args.VolumeGuid));
        }

        void VolumeDataManagerOnUpdatedDisplayData(object sender, VolumeEventArgs args)
        {
            LogHelper.Log(LogLevel.Abnormal, "<-- API Callback: VolumeDataManager.OnUpdatedDisplayData Volume: " +
                args.VolumeGuid);

            Execute.OnUIThread(() => VolumeDisplayDataRefreshCallback(args.VolumeGuid));
        }

        void PerfRelDataManagerOnUpdatedPerfRelVolumeData(object sender, VolumeEventArgs args)
        {
            // This delegate runs on an arbitrary thread.
            LogHelper.Log(LogLevel.Abnormal, "<-- API Callback: PerfRelDataManager.OnUpdatedPerfRelVolumeData " +
                "(VolumeListViewModel) Volume: " + args.VolumeGuid);

            Execute.OnUIThread(() => VolumeDataRefreshCallback(args.VolumeGuid));
        }

        public void NotifyAllPropertiesChange()
        {
            foreach (VolumeViewModel volumeVM in this)
            {
                volumeVM.NotifyAllPropertiesChange();
            }
        }

        private void VolumeEngineStartCallback(string volumeGuid)
        {
            // Get returns null when no volume matches, so a callback for a volume this list does
            // not hold is ignored.
            if (Count == 0) { return; } // Don't waste any effort if we don't have any volumes.

            Get(volumeGuid)?.OnStart();
        }

        private void VolumeUpdatedPausedCallback(string volumeGuid)
        {
            if (Count == 0) { return; } // Don't waste any effort if we don't have any volumes.

            Get(volumeGuid)?.OnPaused();
        }

        /// <summary>
        /// Linear search by exact, case-sensitive GUID match; null when this list does not hold the
        /// volume.
        /// </summary>
        private VolumeViewModel Get(string guid)
        {
            foreach (VolumeViewModel volumeVM in this)
            {
                if (volumeVM.GUID == guid)
                {
                    return volumeVM;
                }
            }

            return null;
        }

        private void VolumeDisplayDataRefreshCallback(string volumeGuid)
        {
            if (Count == 0) { return; } // Don't waste any effort if we don't have any volumes.

            Get(volumeGuid)?.OnUpdatedDisplayData();
        }

        private void VolumeDataRefreshCallback(string volumeGuid)
        {
            if (Count == 0) { return; } // Don't waste any effort if we don't have any volumes.

            VolumeViewModel volume = Get(volumeGuid);
            // A callback for a volume not in this list returns here, so VolumeDataRefresh is
            // raised only after a held volume has taken the new data.
            if (volume == null) { return; }
            volume.OnUpdatedPerformanceData();

            Execute.OnUIThread(VolumeDataRefresh);
        }

        public void RequestVolumePerformanceData()
        {
            foreach (VolumeViewModel v in this)
                v.RequestPerformanceData();
        }

        public string GetVolumeGUIDs()
        {
            // Joins the GUIDs in list order with commas, so two volumes give "g1,g2"; an empty
            // list gives an empty string.
            return String.Join(",", (from v in this select v.GUID).ToList());
        }

        public void OnUserDesignatedDiskTypeChange(System.Collections.Generic.List<String> guidList)
        {
            // Copies the matching view models into a new list before notifying them. GUIDs in
            // guidList that match no volume are ignored, and a volume is notified once even if its
            // GUID appears twice.
            var volumeViewModelList = (from v in this where guidList.Contains(v.GUID) select v).ToList();
            foreach (VolumeViewModel volumeViewModel in volumeViewModelList)
            {
                volumeViewModel.OnUserDesignatedDiskTypeChange();
            }
        }

        public string GetDrivesForIFaastInclusions()
        {
            // Leaves out volumes flagged IsSSD and joins the drive letter ids of the rest with
            // "<", as in "id1<id2"; if none are left, the result is an empty string.
            return String.Join("<", (from v in this where !v.IsSSD select v.GetVolumeDriveLetterId()).ToList());
        }
    }
}
