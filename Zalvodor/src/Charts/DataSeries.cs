using System.Collections.Generic;
using System.Linq;

namespace Zalvodor.Charts
{
    /// <summary>
    /// A list of points that can rescale itself to thousands or millions for display.
    /// </summary>
    public class DataSeries : List<DataPoint>
    {
        private enum ChartUnit { PlainNumber, InThousands, InMillions };
        private ChartUnit _chartUnit = ChartUnit.PlainNumber;
        private bool _adjusted = false;

        public DataSeries() { }
        public DataSeries(int capacity) : base(capacity) { }

        /// <summary>
        /// Unit thresholds: a maximum under 10,000 stays as is, under 10,000,000 is shown in
        /// thousands, and anything higher in millions. Points added after the first call are not
        /// rescaled.
        /// </summary>
        public void AutoAdjustUnit()
        {
            // Only adjust values once. Once we divide, we should never divide again.
            // Also only compute once because otherwise "<10000" just keeps dividing.
            if (_adjusted || this.Count == 0)
                return;

            _adjusted = true;
            double maxVal = this.Max(s => s.Value);

            if (maxVal < 10000) // < 10,000 - don't change. Show the full value.
                _chartUnit = ChartUnit.PlainNumber;
            else if (maxVal < 10000000) // < 10,000,000 - show as 1,000s
                _chartUnit = ChartUnit.InThousands;
            else
                _chartUnit = ChartUnit.InMillions; // 10,000,000 and higher - show as 1,000,000s

            if (_chartUnit != ChartUnit.PlainNumber)
                UpdateValues();
        }

        /// <summary>
        /// Divides each point's Value in place, so points shared with other series are changed too.
        /// </summary>
        private void UpdateValues()
        {
            double divisor = _chartUnit == ChartUnit.InThousands ? 1000.0 : 1000000.0;

            for (int i = 0; i < this.Count; i++)
                this[i].Value /= divisor;
        }

        /// <summary>
        /// Empty for plain numbers; otherwise the unit text with a leading space, so it can be
        /// appended directly.
        /// </summary>
        public string UnitText // workaround (generally data provider shouldnt need units, at least not yet!)
        {
            get
            {
                switch (this._chartUnit)
                {
                    case ChartUnit.PlainNumber:
                        return string.Empty;
                    case ChartUnit.InThousands:
                        return " " + Zalvodor.Properties.Resources.Common_NumberRangeIn_Thousands;
                    default:
                        return " " + Zalvodor.Properties.Resources.Common_NumberRangeIn_Millions;
                }
            }
        }
    }
}
