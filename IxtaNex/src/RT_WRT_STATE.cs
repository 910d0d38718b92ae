namespace IxtaNex
{
    /// <summary>
    /// The RtWrtState value of a schedule job: whether IntelliWrite prevents fragmentation as files
    /// are written.
    /// </summary>
    public enum RT_WRT_STATE
    {
        RW_DISABLE = 0,
        RW_ENABLE = 1
    }
}
