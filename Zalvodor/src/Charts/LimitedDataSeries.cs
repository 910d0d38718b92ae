/*
 * Keeps a fixed-length window of recent values, newest first, and copies it into a DataSeries
 * labelled by position.
 */
using System.Collections.Generic;
using Zalvodor.Charts;

namespace Zalvodor.Charts
{
    public class LimitedDataSeries
    {
        private readonly uint _limit;
        private readonly LinkedList<double> _data = new LinkedList<double>();

        public LimitedDataSeries(uint limit)
        {
            _limit = limit;
            // Pre-filling with zeros keeps the window full from the start: limit 3, then Push(7),
            // reads 7, 0, 0.
            for (int i = 0; i < _limit; ++i)
            {
                Push(0.0);
            }
        }

        public void Push(double value)
        {
            if (_data.Count >= _limit)
                _data.RemoveLast();

            _data.AddFirst(value);
        }

        public DataSeries DataSeries
        {
            get
            {
                // Each read builds a new DataSeries; label 0 is the newest value.
                int i = 0;
                var ds = new DataSeries();

                foreach (var val in _data)
                {
                    ds.Add(new DataPoint(i, val));
                    i++;
                }
                return ds;
            }
        }
    }
}
