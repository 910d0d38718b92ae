/*
 * Turns a numeric health reason id into its display text from the app's resources through one
 * static switch, with no shared state. Several ids share a message, so the text alone does not
 * identify the id.
 */
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    class HealthReasonHelper
    {
        /// <summary>
        /// Each call stands alone. The id itself appears in the result only in the undefined case,
        /// where it fills the format placeholder.
        /// </summary>
        public static string GetHealthReason(int reasonId)
        {
            // Unknown ids are not an error. They produce the undefined message with the id filled
            // in.
            switch (reasonId)
            {
                case ReasonConstant.IDS_RELIAB_HEALTHY_NOISSUES:
                    return Resources.HealthReason_NoIssues;
                case ReasonConstant.IDS_RELIAB_MFTFRAGMENTED_REASON:
                    return Resources.HealthReason_MFT_Fragmented;
                case ReasonConstant.IDS_RELIAB_PAGEFILEFRAGMENTED_REASON:
                    return Resources.HealthReason_PagingFileFragmented;
                case ReasonConstant.IDS_RELIAB_PAGEFILEPEAKUSAGE_REASON:
                    return Resources.HealthReason_PeakMemoryUsage;
                case ReasonConstant.IDS_RELIAB_PAGEFILE_MEMORYCOMMIT_REASON:
                    return Resources.HealthReason_LikelyFragmentedPageFile;
                // The warning and the moderate volume ids give the same moderately fragmented
                // text, so a new level added here must pick which message it shares.
                case ReasonConstant.IDS_RELIAB_VOLUME_FRAGMENTED_WARNING:
                case ReasonConstant.IDS_RELIAB_VOLUME_FRAGMENTED_MODERATELY:
                    return Resources.HealthReason_VolumeModeratelyFragmented;
                case ReasonConstant.IDS_RELIAB_VOLUME_FRAGMENTED_REASON_NEW:
                case ReasonConstant.IDS_RELIAB_VOLUME_FRAGMENTED_HEAVILY:
                    return Resources.HealthReason_VolumeHeavilyFragmented;
                case ReasonConstant.IDS_RELIAB_FREESPACE_REASON:
                    return Resources.HealthReason_FreeSpaceLow;
                // These two ids use the general moderate and heavy messages, not the
                // volume-specific ones above.
                case ReasonConstant.IDS_RELIAB_LPFS_WARNING:
                    return Resources.HealthReason_ModeratelyFragmented;
                case ReasonConstant.IDS_RELIAB_LPFS_CRITICAL:
                    return Resources.HealthReason_HeavilyFragmented;
                default:
                    return string.Format(Resources.HealthReason_Undefined, reasonId);
            }
        }
    }
}
