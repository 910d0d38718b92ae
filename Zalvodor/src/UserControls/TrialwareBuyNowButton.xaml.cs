/*
 * Button that gets product data from the framework container once it has loaded, and opens that
 * product's online store address when clicked.
 */
using System.Diagnostics;
using System.Windows;
using Zalvodor.Contracts;
using Zalvodor.ViewModels;

namespace Zalvodor.UserControls
{
	public partial class TrialwareBuyNowButton
    {
        private ProductData _productData;

		public TrialwareBuyNowButton()
		{
			InitializeComponent();

		    Loaded += (sender, args) => TrialwareBuyNowButton_OnLoaded();
		}

	    private void TrialwareBuyNowButton_OnLoaded()
	    {
	        // The field is only set here, on Loaded, so BuyNowClick depends on Loaded having fired
	        // first.
	        _productData = (ProductData)Framework.Container.Get<IProductData>();
	    }

		private void BuyNowClick(object sender, RoutedEventArgs e)
		{
            // open the product offer page
		    Process.Start(_productData.OnlineStoreUrl);
		}
	}
}
