namespace IxtaNex
{
    /// <summary>
    /// A monitored disk's type: as detected, or changed by the user (numbered as the schedule's
    /// SSDFlag remap reads them: 2 counts as SSD, 3 as HDD).
    /// </summary>
    public enum SSDFlag
    {
        HDD = 0,
        SSD = 1,
        HDD_TYPE_CHANGED = 2,
        TYPE_CHANGE_IN_SETTINGS_FILE = 3
    }
}
