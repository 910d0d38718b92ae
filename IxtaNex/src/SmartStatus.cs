namespace IxtaNex
{
    /// <summary>
    /// Whether a disk supports SMART, as the service reports it; without it the disk's health can't
    /// be monitored.
    /// </summary>
    public enum SmartStatus
    {
        NotSupported = 0,
        Supported = 1
    }
}
