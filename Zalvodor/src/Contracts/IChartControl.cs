/*
 * Contract letting callers push chart data as either one series or a list of series.
 */
using System.Collections.Generic;
using Zalvodor.Charts;

namespace Zalvodor.Contracts
{
    public interface IChartControl
    {
        void ProvideChartData(DataSeries data);
        void ProvideChartData(List<DataSeries> data);
    }
}
