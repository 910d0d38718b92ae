using System.Collections.Generic;
using Zalvodor.Charts;
using Zalvodor.Contracts;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// A volume's access times before and after its files were defragmented, or its SSD
    /// optimization; the owner sets the chart's scale.
    /// </summary>
    public partial class AccessTimeImprovedHorizontalBarChartControl : IChartControl
    {
        public AccessTimeImprovedHorizontalBarChartControl()
        {
            InitializeComponent();
        }

        public void ProvideChartData(DataSeries data)
        {
            chartControl.ProvideChartData(data);
        }

        public void ProvideChartData(List<DataSeries> data)
        {
            chartControl.ProvideChartData(data);
        }
    }
}
