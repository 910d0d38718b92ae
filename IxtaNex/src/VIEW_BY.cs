namespace IxtaNex
{
    /// <summary>
    /// How history points are grouped. Both sets of names are used by the UI; equal values mean
    /// the same grouping.
    /// </summary>
    public enum VIEW_BY
    {
        VIEW_BY_DAY = 0,
        VIEW_BY_WEEK = 1,
        VIEW_BY_MONTH = 2,

        DAYS = VIEW_BY_DAY,
        WEEKS = VIEW_BY_WEEK,
        MONTHS = VIEW_BY_MONTH
    }
}
