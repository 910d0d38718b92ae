namespace IxtaNex
{
    /// <summary>
    /// One item excluded from the engine's work: a file, or a folder when IsDirectory is set.
    /// </summary>
    public class ExcData
    {
        public string Name;
        public bool IsDirectory;
    }
}
