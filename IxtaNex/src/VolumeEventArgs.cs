using System;

namespace IxtaNex
{
    /// <summary>
    /// Names the volume an engine or performance notification is about.
    /// </summary>
    public class VolumeEventArgs : EventArgs
    {
        public VolumeEventArgs(string volumeGuid)
        {
            VolumeGuid = volumeGuid;
        }

        public string VolumeGuid { get; private set; }
    }
}
