/*
 * Holds a single instance method that takes a uint id and has an empty body.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zalvodor.Utils
{
    public class ResourceHelper
    {
        public void GetDiskHealthResource(uint id)
        {
        }
    }
}
