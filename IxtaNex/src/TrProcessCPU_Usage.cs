namespace IxtaNex
{
    /// <summary>
    /// A process with high average CPU use, in percent.
    /// </summary>
    public class TrProcessCPU_Usage
    {
        public string Name;
        public string Description;
        public uint Percentage;
    }
}
