/*
 * Holds a start and end integer pair as a mutable value type.
 */
namespace Zalvodor.ViewModels
{
    public struct Range
    {
        public int Start;
        public int End;

        public Range(int start, int end)
        {
            Start = start;
            End = end;
        }
    }
}
