/*
 * Feeds the What's New window licence details: expiry, trialware flag, formatted install and
 * expiry dates, and edition. Each property reads through to the product data on every get, and
 * nothing in this class raises change notifications.
 */
using System;
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;

namespace Zalvodor.ViewModels
{
    [Export(typeof(IWhatsNewWindow))]
    public class WhatsNewWindowViewModel : ViewModelBase, IWhatsNewWindow
    {
        /// <summary>
        /// Resolved once in the constructor from the container and cast to the concrete ProductData
        /// type.
        /// </summary>
        private readonly ProductData _productData;

        public WhatsNewWindowViewModel()
        {
            _productData = (ProductData)Container.Get<IProductData>();
        }

        public Boolean IsExpired
        {
            get { return _productData.IsExpired; }
        }

        public Boolean IsTrialware
        {
            get { return _productData.IsTrialware; }
        }

        public String TrialwareExpiredDate
        {
            get { return _productData.TrialwareExpiredDateText; }
        }

        public String InstalledDate
        {
            get { return _productData.InstalledDateText; }
        }

        public String ProductEdition
        {
            get { return _productData.ProductEdition; }
        }
    }
}
