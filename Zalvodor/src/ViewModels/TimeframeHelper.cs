using System;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Converts a report timeframe to the number of days requested from the service and to the
    /// text shown under a chart.
    /// </summary>
    public static class TimeframeHelper
    {
        /// <summary>
        /// The span in days: 7, 30, 56 (8 weeks), 112 (16 weeks), 180 (6 months) or 360
        /// (12 months), matching the graph ranges CommonFunctions.GetGraphRange picks. Any other
        /// value gives 7, as GetGraphRange falls back to the last week.
        /// </summary>
        public static uint AsDays(this TimeframeEnum timeframe)
        {
            switch (timeframe)
            {
                case TimeframeEnum.Previous30Days:
                    return 30;
                case TimeframeEnum.Previous8Weeks:
                    return 56;
                case TimeframeEnum.Previous16Weeks:
                    return 112;
                case TimeframeEnum.Previous6Months:
                    return 180;
                case TimeframeEnum.Previous12Months:
                    return 360;
                default:
                    return 7;
            }
        }

        /// <summary>
        /// The span as a count and its unit, e.g. "8 Weeks"; callers put "Previous" before it.
        /// </summary>
        public static string GetTimeFrameChartTitleText(TimeframeEnum timeframe)
        {
            switch (timeframe)
            {
                case TimeframeEnum.Previous30Days:
                    return String.Format("30 {0}", Resources.Common_Days);
                case TimeframeEnum.Previous8Weeks:
                    return String.Format("8 {0}", Resources.Common_Weeks);
                case TimeframeEnum.Previous16Weeks:
                    return String.Format("16 {0}", Resources.Common_Weeks);
                case TimeframeEnum.Previous6Months:
                    return String.Format("6 {0}", Resources.Common_Months);
                case TimeframeEnum.Previous12Months:
                    return String.Format("12 {0}", Resources.Common_Months);
                default:
                    return String.Format("7 {0}", Resources.Common_Days);
            }
        }
    }
}
