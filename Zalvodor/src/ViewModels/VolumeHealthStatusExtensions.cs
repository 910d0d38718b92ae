/*
 * Maps a volume health status to its localized display name: Information, Warning and Critical
 * each have their own string, and every other value, Healthy or any value not listed, falls
 * through to the healthy name.
 */
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    public static class VolumeHealthStatusExtensions
    {
        /// <summary>
        /// The display name of a status, as the Telemetry report lists it.
        /// </summary>
        public static string GetHealthStatusName(this VolumeHealthStatus status)
        {
            switch (status)
            {
                case VolumeHealthStatus.Information:
                    return Resources.Common_Information;
                case VolumeHealthStatus.Warning:
                    return Resources.Common_Warning;
                case VolumeHealthStatus.Critical:
                    return Resources.Common_Critical;
                default:
                    return Resources.Common_Healthy;
            }
        }
    }
}
