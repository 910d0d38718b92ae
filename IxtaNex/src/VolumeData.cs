namespace IxtaNex
{
    /// <summary>
    /// One volume of the service's drive data.
    /// </summary>
    public class VolumeData
    {
        public string VolGUID;
        public string DriveLetter;
        public string VolumeLabel;
        public string FileSystem;
        public ulong FreeSpace;
        public ulong DiskSize;
        public uint ClusterSize;
        public uint uDriveType;
        public bool bIsVSSEnabledVol;
        public bool bIsSSDRegardlessLicense;
    }
}
