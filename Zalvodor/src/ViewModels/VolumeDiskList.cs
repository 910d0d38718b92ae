using System;
using System.Collections.ObjectModel;
using System.Linq;

using Zalvodor.Core;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// List of volume disks
    /// </summary>
    public class VolumeDiskList : ObservableCollection<VolumeDisk>
    {
        /// <summary>
        /// Create a new VolumeDisk or add new volume to current disk
        /// </summary>
        /// <param name="volume"></param>
        public void AddVolume(VolumeViewModel volume)
        {
            // Does disk with specified disk id exist already?
            VolumeDisk volumeDisk = GetOrCreateDisk(volume.DiskId);

            // Disk-level fields are overwritten by each added volume, so the last volume added on
            // a disk decides them.
            volumeDisk.DiskIdName = volume.DiskIdName;
            volumeDisk.DiskGuid = volume.DiskGuid;
            volumeDisk.IsDetectedAsSSD = volume.IsDetectedAsSSD;
            volumeDisk.VolumeGuids.Add(volume.GUID);
            volumeDisk.VolumeNames.Add(volume.Volume);
            volumeDisk.NotifyAllPropertiesChange();
        }

        /// <summary>
        /// Update volume stats that affect the whole disk
        /// </summary>
        /// <param name="volume"></param>
        public void UpdateVolume(VolumeViewModel volume)
        {
            VolumeDisk volumeDisk = GetOrCreateDisk(volume.DiskId);

            volumeDisk.DiskIdName = volume.DiskIdName;
            volumeDisk.DiskGuid = volume.DiskGuid;
            volumeDisk.IsDetectedAsSSD = volume.IsDetectedAsSSD;
        }

        /// <summary>
        /// Remove volume from disk; remove disk if the last volume
        /// </summary>
        /// <param name="volume"></param>
        public void RemoveVolume(VolumeViewModel volume)
        {
            // GetOrCreateDisk is used here, so removing a volume from an unknown disk first adds
            // an empty disk to the list. If the GUID is not found, IndexOf returns -1 and RemoveAt
            // throws.
            VolumeDisk volumeDisk = GetOrCreateDisk(volume.DiskId);
            int index = volumeDisk.VolumeGuids.IndexOf(volume.GUID);
            // Names and GUIDs are parallel lists, so both must be removed at the same index.
            volumeDisk.VolumeNames.RemoveAt(index);
            volumeDisk.VolumeGuids.RemoveAt(index);

            // A disk is dropped once its last volume is gone, but it is still notified afterwards.
            if (volumeDisk.VolumeGuids.Count == 0)
                this.Remove(volumeDisk);

            volumeDisk.NotifyAllPropertiesChange();
        }

        /// <summary>
        /// Get the volume disk and create a new one if not exist
        /// </summary>
        /// <param name="diskId"></param>
        /// <returns></returns>
        private VolumeDisk GetOrCreateDisk(uint diskId)
        {
            // Disks are matched by DiskId alone, and a missing one is created and appended.
            VolumeDisk volumeDisk = this.FirstOrDefault(d => d.DiskId == diskId);

            if (volumeDisk == null)
            {
                volumeDisk = new VolumeDisk() { DiskId = diskId };
                this.Add(volumeDisk);
            }

            return volumeDisk;
        }
    }
}
