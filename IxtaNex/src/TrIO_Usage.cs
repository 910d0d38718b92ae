namespace IxtaNex
{
    /// <summary>
    /// A process or file type with high cumulative I/O.
    /// </summary>
    public class TrIO_Usage
    {
        public string Name;
        public string Description;
        public ulong CumulativeIOs;
    }
}
