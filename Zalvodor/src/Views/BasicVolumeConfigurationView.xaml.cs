/*
 * A UserControl whose constructor only builds the controls declared in its XAML markup.
 */
using System.Windows.Controls;

namespace Zalvodor.Views
{
    public partial class BasicVolumeConfigurationView : UserControl
    {
        public BasicVolumeConfigurationView()
        {
            InitializeComponent();
        }
    }
}
