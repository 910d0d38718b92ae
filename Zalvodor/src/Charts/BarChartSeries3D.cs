using System.Windows.Media;

namespace Zalvodor.Charts
{
    /// <summary>
    /// How one series of a BarChart3DControl is drawn: the front face with FillColor and a
    /// Color outline, the top and right faces with their own brushes.
    /// </summary>
    public class BarChartSeries3D
    {
        public double StrokeThickness { get; set; }
        public Brush Color { get; set; }
        public Brush FillColor { get; set; }
        public Brush BarTopBrush { get; set; }
        public Brush BarSideBrush { get; set; }
    }
}
