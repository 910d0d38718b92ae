namespace IxtaNex
{
    /// <summary>
    /// Whether a disk's health is monitored, as the service reports it and the UI saves it.
    /// </summary>
    public enum MonitorStatus
    {
        NotMonitored = 0,
        Monitored = 1
    }
}
