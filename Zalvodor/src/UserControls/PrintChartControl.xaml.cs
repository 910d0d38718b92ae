namespace Zalvodor.UserControls
{
    /// <summary>
    /// A plain black-on-white frame that PrintHelper puts a chart in to render it for a report.
    /// </summary>
    public partial class PrintChartControl
    {
        public PrintChartControl()
        {
            InitializeComponent();
        }
    }
}
