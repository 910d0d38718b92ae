namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Days of the week in DayOfWeek's order and numbering, so a DayOfWeek casts to the same day.
    /// The names are written to and parsed from the schedule's StartDay and EndDay.
    /// </summary>
    public enum WeekDayEnum
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6
    }
}
