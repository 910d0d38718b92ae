namespace IxtaNex
{
    /// <summary>
    /// The level of a disk-health alert; All selects every level.
    /// </summary>
    public enum AlertLevel
    {
        All = 0,
        High = 1,
        Medium = 2,
        Normal = 3
    }
}
