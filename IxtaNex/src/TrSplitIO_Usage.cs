namespace IxtaNex
{
    /// <summary>
    /// A process or file type with many split I/Os (I/Os split by fragmentation).
    /// </summary>
    public class TrSplitIO_Usage
    {
        public string Name;
        public string Description;
        public ulong SplitIOs;
    }
}
