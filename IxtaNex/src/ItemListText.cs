using System.Text;

namespace IxtaNex
{
    /// <summary>
    /// The text form of the item lists the UI saves to the service (excluded items, IFAAST
    /// files): one item a line, each line ended by "\n"; a line is the item's flags, one "1" or
    /// "0" character each, followed by its path.
    /// </summary>
    internal class ItemListText
    {
        private readonly StringBuilder _text = new StringBuilder();

        public void Add(string path, params bool[] flags)
        {
            foreach (bool flag in flags)
            {
                _text.Append(flag ? '1' : '0');
            }
            _text.Append(path).Append('\n');
        }

        public override string ToString()
        {
            return _text.ToString();
        }
    }
}
