namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Tabs of the Advanced configuration screen, in the order of the Basic configuration tabs
    /// (volume, system, disk health), so one screen can open the other at the matching tab.
    /// </summary>
    public enum AdvancedConfigurationTab
    {
        Volume = 0,
        System = 1,
        Fragmentation = 2
    }
}
