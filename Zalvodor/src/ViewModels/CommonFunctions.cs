/*
 * Builds display strings and picker data for the view models. It produces localized "last update"
 * headers, offers the history timeframes, and maps each timeframe to a graph range and a grouping
 * unit. It also compares GUID strings regardless of surrounding braces and filters list view keys.
 * The class keeps no state, so its methods can be called in any order.
 */
#region using directives

using System;

using System.Windows.Controls;
using System.Windows.Input;

using IxtaNex;
using Zalvodor.Properties;
using System.Windows.Data;

#endregion


namespace Zalvodor.ViewModels
{
    public static class CommonFunctions
    {
        /// <summary>
        /// Composite format giving 12-hour time, the AM/PM designator and the short date, all from
        /// the current culture; both message methods lowercase the result, so 3:05 PM shows as 3:05
        /// pm.
        /// </summary>
        public const string LastUpdateTemplate = "{0:h:mm tt} {0:d}";
        
        public static DateTime GetYesterday()
        {
            // DateTime.Today has no time part, so this is midnight at the start of the previous
            // local day.
            return DateTime.Today.AddDays(-1);
        }

        /// <summary>
        /// Gets the last update message.
        /// </summary>
        /// <param name="lastUpdate">The date of last update.</param>
        /// <returns></returns>
        public static string GetLastUpdateMessage(DateTime lastUpdate)
        {
            // The lowercased timestamp fills the first placeholder of the localized
            // Header_LastUpdate resource.
            return String.Format(Resources.Header_LastUpdate, String.Format(LastUpdateTemplate, lastUpdate).ToLower());
        }

        /// <summary>
        /// Gets the yesterday update message.
        /// </summary>
        /// <returns></returns>
        public static string GetYesterdayUpdateMessage()
        {
            // GetYesterday returns midnight, so the time part here reads 12:00 followed by the
            // lowercased AM designator.
            return String.Format(Resources.Header_LastUpdate, String.Format(LastUpdateTemplate, GetYesterday()).ToLower());
        }


        /// <summary>
        /// Gets the history time range in collection view.
        /// </summary>
        /// <param name="isUnexpiredTrial">if set to <c>true</c> [is unexpired trial].</param>
        /// <returns></returns>
        internal static CollectionView GetHistoryTimeRange(bool isUnexpiredTrial)
        {
            // An unexpired trial gets only the three shortest ranges, up to eight weeks; otherwise
            // all six ranges are listed, shortest first. Each call wraps a new array in a new
            // CollectionView.
            if (isUnexpiredTrial)
            {
                return new CollectionView
                    (
                        new[]{
                    new Timeframe { TimeFrame = TimeframeEnum.Previous7Days, TimeframeText = Resources.TimeFrame_Previous7Days },
                    new Timeframe { TimeFrame = TimeframeEnum.Previous30Days, TimeframeText = Resources.TimeFrame_Previous30Days },
                    new Timeframe { TimeFrame = TimeframeEnum.Previous8Weeks, TimeframeText = Resources.TimeFrame_Previous8Weeks },
                }
                    );

            }

            return new CollectionView
                    (
                        new[]{
                    new Timeframe { TimeFrame = TimeframeEnum.Previous7Days, TimeframeText = Resources.TimeFrame_Previous7Days },
                    new Timeframe { TimeFrame = TimeframeEnum.Previous30Days, TimeframeText = Resources.TimeFrame_Previous30Days },
                    new Timeframe { TimeFrame = TimeframeEnum.Previous8Weeks, TimeframeText = Resources.TimeFrame_Previous8Weeks },
                    new Timeframe { TimeFrame = TimeframeEnum.Previous16Weeks, TimeframeText = Resources.TimeFrame_Previous16Weeks },
                    new Timeframe { TimeFrame = TimeframeEnum.Previous6Months, TimeframeText = Resources.TimeFrame_Previous6Months },
                    new Timeframe { TimeFrame = TimeframeEnum.Previous12Months, TimeframeText = Resources.TimeFrame_Previous12Months }
                }
                    );
        }

        /// <summary>
        /// Gets the history graph range.
        /// </summary>
        /// <param name="selectedTimeframe">The selected timeframe.</param>
        /// <returns></returns>
        public static GRAPH_RANGE GetGraphRange(TimeframeEnum selectedTimeframe)
        {

            // Maps each timeframe to the graph range of matching span; 8 weeks maps to two months
            // and 16 weeks to four.
            switch (selectedTimeframe)
            {
                case TimeframeEnum.Previous7Days:

                    return GRAPH_RANGE.GRAPH_RANGE_LAST_WEEK;
                    
                case TimeframeEnum.Previous30Days:

                    return GRAPH_RANGE.GRAPH_RANGE_LAST_MONTH;

                case TimeframeEnum.Previous8Weeks:

                    return GRAPH_RANGE.GRAPH_RANGE_LAST_2_MONTHS;

                case TimeframeEnum.Previous16Weeks:

                    return GRAPH_RANGE.GRAPH_RANGE_LAST_4_MONTHS;

                case TimeframeEnum.Previous6Months:

                    return GRAPH_RANGE.GRAPH_RANGE_LAST_6_MONTHS;

                case TimeframeEnum.Previous12Months:

                    return GRAPH_RANGE.GRAPH_RANGE_LAST_YEAR;

                // Any value not listed above falls back to the one-week range instead of failing.
                default:
                    //default last 7 days
                    return GRAPH_RANGE.GRAPH_RANGE_LAST_WEEK;

            }
        }

        /// <summary>
        /// Gets the history time display by.
        /// </summary>
        /// <param name="selectedTimeframe">The selected timeframe.</param>
        /// <returns></returns>
        public static VIEW_BY GetTimeDisplayBy(TimeframeEnum selectedTimeframe)
        {

            switch (selectedTimeframe)
            {
                case TimeframeEnum.Previous7Days:
                case TimeframeEnum.Previous30Days:
                    //day view
                    return VIEW_BY.VIEW_BY_DAY;
                    
                case TimeframeEnum.Previous8Weeks:
                case TimeframeEnum.Previous16Weeks:
                    //week view
                    return VIEW_BY.VIEW_BY_WEEK;

                // Previous6Months, Previous12Months and any unlisted value all group by month.
                default:
                    //month view
                    return VIEW_BY.VIEW_BY_MONTH;
            }
        }

        public static string StandardizeGuidFormat(string guid)
        {
            // Only a leading brace is checked, so "a1b2" becomes "{a1b2}" while "{a1b2}" is
            // returned unchanged; a null string throws at StartsWith.
            return guid.StartsWith("{") ? guid : '{' + guid + '}'; 
        }

        public static bool AreSameGuids(string firstGuid, string secondGuid)
        {
            firstGuid = StandardizeGuidFormat(firstGuid); 
            secondGuid = StandardizeGuidFormat(secondGuid); 

            // After normalizing, "a1b2" and "{a1b2}" compare equal, but the comparison is ordinal
            // and case-sensitive, so "A1B2" and "a1b2" do not.
            return firstGuid == secondGuid;
        }

        /// <summary>
        /// Handles the keydown event in listview.
        /// </summary>
        /// <param name="listView">The list view.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        public static void HandleKeysInListView(ListView listView, KeyEventArgs e)
        {
            // Marking the event handled stops Down at the last item and Up at the first, and
            // blocks Left and Right entirely. With an empty list both SelectedIndex and Count - 1
            // are -1, so Down is swallowed too.
            if ((e.Key == Key.Down && listView.SelectedIndex == listView.Items.Count - 1) ||
                (e.Key == Key.Up && listView.SelectedIndex == 0) || (e.Key == Key.Left || e.Key == Key.Right))
            {
                e.Handled = true;
            }

        }        
    }
}
