namespace IxtaNex
{
    /// <summary>
    /// The span of a history graph, valued in days. Both sets of names are used by the UI; equal
    /// values mean the same span.
    /// </summary>
    public enum GRAPH_RANGE
    {
        GRAPH_RANGE_LAST_WEEK = 7,
        GRAPH_RANGE_LAST_MONTH = 30,
        GRAPH_RANGE_LAST_2_MONTHS = 56,
        GRAPH_RANGE_LAST_4_MONTHS = 112,
        GRAPH_RANGE_LAST_6_MONTHS = 180,
        GRAPH_RANGE_LAST_YEAR = 360,

        THIRTY_DAYS = GRAPH_RANGE_LAST_MONTH,
        FIFTY_SIX_DAYS = GRAPH_RANGE_LAST_2_MONTHS,
        ONE_HUNDRED_TWELVE_DAYS = GRAPH_RANGE_LAST_4_MONTHS,
        ONE_HUNDRED_EIGHTY_DAYS = GRAPH_RANGE_LAST_6_MONTHS,
        THREE_HUNDRED_SIXTY_DAYS = GRAPH_RANGE_LAST_YEAR
    }
}
