/*
 * Hosts the product header user control, whose layout is defined in XAML; the constructor only
 * loads that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// Interaction logic for ProductHeaderControl.xaml
    /// </summary>
    public partial class ProductHeaderControl : UserControl
    {
        #region Constructors

        public ProductHeaderControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
