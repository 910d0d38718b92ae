namespace IxtaNex
{
    /// <summary>
    /// The engine's display data for one volume: the job, its state and progress, what it has
    /// counted so far, and the volume's map, one MAP_STATUS byte per block.
    /// </summary>
    public class VOLUME_DISPLAY_DATA
    {
        public string VolumeID;
        public JOBTYPE JobType;
        public ENGINE_STATE State;
        public uint ProgressPercent;
        public ulong ExcessFragments;
        public byte[] Map;
    }
}
