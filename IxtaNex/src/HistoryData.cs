namespace IxtaNex
{
    /// <summary>
    /// One point of a history graph: the totals from the start of the range up to the end of the
    /// point's day, week or month, for the requested volume and (Sys…) for the whole system.
    /// </summary>
    public class HistoryData
    {
        public long CumFragmentsEliminated;
        public long WRCumFragsPrevented;
        public long IOsSaved;
        public long SysCumFragmentsEliminated;
        public long SysWRCumFragsPrevented;
        public long SysHighestTotalExcessFragments;
        public long SysIOsSaved;
    }
}
