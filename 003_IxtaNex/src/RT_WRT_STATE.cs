namespace IxtaNex
{
    /// <summary>
    /// The RtWrtState value of a schedule job.
    /// </summary>
    public enum RT_WRT_STATE
    {
        RW_DISABLE = 0
    }
}
