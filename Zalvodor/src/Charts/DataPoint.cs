/*
 * Pairs a label, fixed once constructed, with a numeric value callers may overwrite in place.
 */
namespace Zalvodor.Charts
{
    public class DataPoint
    {
        public object Label { get; private set; }
        public double Value { get; set; }
        public DataPoint(object label, double value)
        {
            Label = label;
            Value = value;
        }
    }
}
