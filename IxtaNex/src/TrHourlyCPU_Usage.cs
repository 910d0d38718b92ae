namespace IxtaNex
{
    /// <summary>
    /// CPU use in one hour of the day (0–23), in percent.
    /// </summary>
    public class TrHourlyCPU_Usage
    {
        public uint Hour;
        public uint Percentage;
    }
}
