namespace IxtaNex
{
    /// <summary>
    /// The schedule's two jobs of a volume. The callers name them in three ways; the aliases share
    /// the values, so every name reaches the same job node.
    /// </summary>
    public enum DkJobType
    {
        AutomaticJob = 0,
        Automatic = AutomaticJob,
        BootTimeJob = 1,
        BootTime = BootTimeJob,
        Boot = BootTimeJob
    }
}
