namespace IxtaNex
{
    /// <summary>
    /// Read/write summary of one volume, or of the system, over a range of days.
    /// PctReadTimeImprovement is a percent (12 means 12 %).
    /// </summary>
    public class VOLUME_RW_SUMMARY
    {
        public string VolumeID;
        public uint PctReadTimeImprovement;
        public ulong PRCumulativeFragsEliminated;
        public ulong PRCumulativeFragsEliminatedByJIT;
        public ulong RWCumulativeFragsPrevented;
    }
}
