using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    class HealthReasonHelper
    {
        public static string GetHealthReason(int reasonId)
        {
            // Unknown ids are not an error. They produce the undefined message with the id filled
            // in.
            switch (reasonId)
            {
                case 0:
                    return Resources.HealthReason_NoIssues;
                case 1:
                    return Resources.HealthReason_MFT_Fragmented;
                case 2:
                    return Resources.HealthReason_PagingFileFragmented;
                case 3:
                    return Resources.HealthReason_PeakMemoryUsage;
                case 4:
                    return Resources.HealthReason_LikelyFragmentedPageFile;
                case 5:
                // Codes 5 and 7 share one text, and so do codes 6 and 8.
                case 7:
                    return Resources.HealthReason_VolumeModeratelyFragmented;
                case 6:
                case 8:
                    return Resources.HealthReason_VolumeHeavilyFragmented;
                case 9:
                    return Resources.HealthReason_FreeSpaceLow;
                case 10:
                    return Resources.HealthReason_ModeratelyFragmented;
                case 11:
                    return Resources.HealthReason_HeavilyFragmented;
                default:
                    return string.Format(Resources.HealthReason_Undefined, reasonId);
            }
        }
    }
}
