using System;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// A day of the exclusion schedule grid is split into 48 half-hour slots, as the hours ruler
    /// above the grid shows.
    /// </summary>
    public static class DaySchedule
    {
        /// <summary>
        /// The slot holding the time of day, e.g. 00:00 gives 0, 05:45 gives 11 and 23:30 gives 47.
        /// </summary>
        public static int GetIndexFromTime(DateTime time)
        {
            return time.Hour * 2 + time.Minute / 30;
        }
    }
}
