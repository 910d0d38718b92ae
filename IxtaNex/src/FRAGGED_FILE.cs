namespace IxtaNex
{
    /// <summary>
    /// A recently fragmented file the engine saw on a volume.
    /// </summary>
    public class FRAGGED_FILE
    {
        public string VolumeID;
        public string FilePath;
        public ulong Fragments;
        public ulong FileSize;
    }
}
