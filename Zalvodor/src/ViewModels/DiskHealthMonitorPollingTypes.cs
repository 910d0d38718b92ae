namespace Zalvodor.ViewModels
{
    /// <summary>
    /// How disk health is monitored, stored in DiskHealthConfigData.PollingType.
    /// </summary>
    public enum DiskHealthMonitorPollingTypes
    {
        Polling = 0,
        AlertsOnly = 1
    }
}
