using IxtaNex;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    public static class AlertLevelExtensions
    {
        /// <summary>
        /// The display text of an alert level, used both for an alert's own level and for the
        /// Disk report's level filter, where All shows every level.
        /// </summary>
        public static string AsText(this AlertLevel level)
        {
            switch (level)
            {
                case AlertLevel.High:
                    return Resources.Common_Critical;
                case AlertLevel.Medium:
                    return Resources.Common_Warning;
                case AlertLevel.Normal:
                    return Resources.Common_Information;
                default:
                    return Resources.AdvancedConfigurationSettings_DiskHealth_Alert_CriticalWarningInfo;
            }
        }
    }
}
