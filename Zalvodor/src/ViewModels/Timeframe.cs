namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One entry of a report's timeframe list: the timeframe and its display text.
    /// </summary>
    public class Timeframe
    {
        public TimeframeEnum TimeFrame { get; set; }
        public string TimeframeText { get; set; }
    }
}
