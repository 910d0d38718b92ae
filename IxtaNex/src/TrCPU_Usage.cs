namespace IxtaNex
{
    /// <summary>
    /// A process whose CPU use went past the telemetry limit, with its peak percent.
    /// </summary>
    public class TrCPU_Usage
    {
        public string Name;
        public uint PeakPercentage;
    }
}
