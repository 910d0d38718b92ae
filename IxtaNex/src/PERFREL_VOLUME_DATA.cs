namespace IxtaNex
{
    /// <summary>
    /// What the engine has done for one volume's performance: the fragments its jobs eliminated
    /// and prevented, and what they examined.
    /// </summary>
    public class PERFREL_VOLUME_DATA
    {
        public string VolumeID;
        public ulong FragsEliminated;
        public ulong FragsPrevented;
        public ulong FileRecordExaminations;
        public ulong FragmentedFileExaminations;
        public ulong ContiguousFileExaminations;
        public ulong FilesNotProcessed;
    }
}
