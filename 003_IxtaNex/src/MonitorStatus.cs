namespace IxtaNex
{
    /// <summary>
    /// Whether a disk's health is monitored, as the service reports it. No caller names a value, so the
    /// service's number is kept as it is.
    /// </summary>
    public enum MonitorStatus
    {
    }
}
