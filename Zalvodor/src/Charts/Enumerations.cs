/*
 * Enumerations for where tick marks sit on each chart axis and which way a bar chart is drawn.
 */
namespace Zalvodor.Charts
{
    public enum TickMarkLocationX
    {
        Bottom,
        Top
    }


    public enum TickMarkLocationY
    {
        Left,
        Right
    }

    #region BarChart



    public enum BarChartType
    {
        None,

        // Orientation
        Vertical,
        Horizontal
    }

    #endregion
}
