using System.Windows.Media;

namespace Zalvodor.Charts
{
    /// <summary>
    /// How one series of an AreaChartControl is drawn: filled with FillColor, outlined with Color.
    /// </summary>
    public class AreaChartSeries2D
    {
        public double StrokeThickness { get; set; }
        public Brush Color { get; set; }
        public Brush FillColor { get; set; }
    }
}
