namespace IxtaNex
{
    /// <summary>
    /// One file of the IFAAST list (files the engine places for fast access), with its flags.
    /// </summary>
    public class FILE_REC_UI
    {
        public string FilePath;
        public bool bExcOverride;
        public bool bIsInBuiltInExclusion;
        public bool bReconciled;
    }
}
