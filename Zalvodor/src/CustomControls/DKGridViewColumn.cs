using System.Windows;
using System.Windows.Controls;

namespace Zalvodor.CustomControls
{
    public class DKGridViewColumn : GridViewColumn
    {

        /// <summary>
        /// DependencyProperty that simply denotes whether or not we want to resize this column
        /// </summary>
        public static readonly DependencyProperty IsAutoSizeProperty = DependencyProperty.Register("IsAutoSize", typeof(bool), typeof(DKGridViewColumn));

        /// <summary>
        /// Gets and sets the IsAutoSizeProperty
        /// </summary>
        public bool IsAutoSize
        {
            get { return (bool)this.GetValue(IsAutoSizeProperty); }
            set { this.SetValue(IsAutoSizeProperty, value); }
        }
    }
}
