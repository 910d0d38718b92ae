namespace IxtaNex
{
    /// <summary>
    /// One entry of a folder's content: its name, and bDir for a subfolder.
    /// </summary>
    public class DIRFILEDATA
    {
        public string Name;
        public bool bDir;
    }
}
