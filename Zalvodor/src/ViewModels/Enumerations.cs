/*
 * Shared enumerations and integer code tables used by view models, covering telemetry, file
 * browsing, time ranges, licensing, volume health, trialware reports and activity monitor
 * sections. Most enums give every member an explicit value, so their numbers stay fixed if members
 * are reordered. TrialwareProfileType fixes only its first value, while TrialwareReportOption,
 * AdvancedConfigurationSection and ActivtyMonitorSection are numbered purely by position from
 * zero. The two static classes hold plain int constants rather than enums, so they compare
 * directly with integer codes.
 */
namespace Zalvodor.ViewModels
{
    public enum TelemetryEnabledStatus
    {
        Disabled = 0,
        EnabledWithoutSending = 1,
        EnabledWithSending = 2
    }

    public enum FileSystemObjectType
    {
        Unknown = 0,
        Drive = 1,
        Folder = 2,
        File = 3
    }

    public enum FileSelectionType
    {
        Unknown = 0,
        IFAAST = 1,
        Exclude = 2
    }

    /// <summary>
    /// Values run from 0 to 5 in order from the shortest range to the longest, so an int in that
    /// range casts straight to a member.
    /// </summary>
    public enum TimeframeEnum
    {
        Previous7Days = 0,
        Previous30Days = 1,
        Previous8Weeks = 2,
        Previous16Weeks = 3,
        Previous6Months = 4,
        Previous12Months = 5
    }

    public enum LicenseType
    {
        Individual = 0,
        Volume = 1,
        Both = 2
    }

    // These are the VolumeHealthStatuses that are stored in the HistoricalData table.
    // If these values are changed, they must be updated in HistoricalData, too:
    // 
    // enumerations.cs: public enum VolumeHealthStatus
    // DkApxData: zalvodor_default_org_vol, SP: Zalvodor.uspIS_StoreVolumeData
    public enum VolumeHealthStatus
    {
        Healthy = 0,
        Information = 1,
        Warning = 2,
        Critical = 3
    }

    public enum TrialwareReportType
    {
        Projected = 0,
        Active = 1,
        Expired = 2,
    }

    public enum TrialwareReportOption
    {
        Expired,
        LastActive,
    }

    public enum TrialwareProfileType
    {
        NoneRequired = 0,
        /// <summary>
        /// Mandatory takes 1 and the rest follow in order, so Completed is 3; inserting a member
        /// before it would change its number.
        /// </summary>
        Mandatory,
        MandatoryWithGracePeriod,
        Completed
    }

    public enum AdvancedConfigurationSection
    {
        None,
        SolidStateDriveVolumes
    };

    /// <summary>
    /// Members are numbered 0 to 5 by their position.
    /// </summary>
    public enum ActivtyMonitorSection
    {
        ReadWriteAccessTimeImprovement,
        TotalFragmentationHandled,
        DiskAccessesSaved,
        AvailableResourcesUsedByZalvodor,
        SystemFragmentationPreventionGraph,
        MostRecentlyDefragmentedFiles
    }

    internal static class ReasonConstant
    {
        /// <summary>
        /// Reason codes run from 0 through 11, with no gaps and no duplicates.
        /// </summary>
        public const int IDS_RELIAB_HEALTHY_NOISSUES = 0;
        public const int IDS_RELIAB_MFTFRAGMENTED_REASON = 1;
        public const int IDS_RELIAB_PAGEFILEFRAGMENTED_REASON = 2;
        public const int IDS_RELIAB_PAGEFILEPEAKUSAGE_REASON = 3;
        public const int IDS_RELIAB_PAGEFILE_MEMORYCOMMIT_REASON = 4;
        public const int IDS_RELIAB_VOLUME_FRAGMENTED_WARNING = 5;
        public const int IDS_RELIAB_VOLUME_FRAGMENTED_REASON_NEW = 6;
        public const int IDS_RELIAB_VOLUME_FRAGMENTED_MODERATELY = 7;
        public const int IDS_RELIAB_VOLUME_FRAGMENTED_HEAVILY = 8;
        public const int IDS_RELIAB_FREESPACE_REASON = 9;
        public const int IDS_RELIAB_LPFS_WARNING = 10;
        public const int IDS_RELIAB_LPFS_CRITICAL = 11;
    }

    internal static class Recommendation
    {
        /// <summary>
        /// Codes 0 to 3 grade general fragmentation. From 4 onward, each area has a critical and a
        /// warning code, and the free-space group adds a third level that ends at 12.
        /// </summary>
        public const int RECOMENDATION_NO = 0;
        public const int RECOMENDATION_MODERATE = 1;
        public const int RECOMENDATION_HEAVY = 2;
        public const int RECOMENDATION_VERY_HEAVY = 3;

        public const int PF_RECOMENDATION_CRITICAL = 4;
        public const int PF_RECOMENDATION_WARNING = 5;

        public const int LPFS_RECOMENDATION_CRITICAL = 6;
        public const int LPFS_RECOMENDATION_WARNING = 7;

        public const int MFT_RECOMENDATION_CRITICAL = 8;
        public const int MFT_RECOMENDATION_WARNING = 9;

        public const int FS_RECOMENDATION_CRITICAL = 10;
        public const int FS_RECOMENDATION_VERY_LOW = 11;
        public const int FS_RECOMENDATION_LOW = 12;
    }
}
