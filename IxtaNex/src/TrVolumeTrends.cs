namespace IxtaNex
{
    /// <summary>
    /// Telemetry trends and alerts of one volume; the levels are 0 healthy, 1 information,
    /// 2 warning, 3 critical.
    /// </summary>
    public class TrVolumeTrends
    {
        public string Name;
        public ulong UsedSpace;
        public ulong Size;
        public int SplitIO_GrowthLevel;
        public int DiskSizeGrowthLevel;
        public int IO_ThroughputLevel;
        public int IO_ThroughputSpike;
    }
}
