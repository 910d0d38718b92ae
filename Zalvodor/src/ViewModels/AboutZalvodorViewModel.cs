/*
 * Presents license and version details for an about screen; every property reads through to the
 * shared ProductData or resources at the moment it is bound, so nothing is stored here.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    [Export(typeof(IAboutZalvodor))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AboutZalvodorViewModel : DkScreen, IAboutZalvodor
    {
        private readonly ProductData _productData;
        public AboutZalvodorViewModel()
        {
            // The cast assumes the container's IProductData is the concrete ProductData class; any
            // other implementation makes construction throw InvalidCastException.
            _productData = (ProductData)Container.Get<IProductData>();
        }

        public void ShowHomePage()
        {
            Shell.ShowHomePage();
        }

        public string ProductEdition
        {
            get { return _productData.ProductEdition; }
        }

        public string ProductVersion
        {
            get { return _productData.FullVersionNumber; }
        }

        public string ProductKey
        {
            get { return _productData.ProductKey; }
        }

        public bool IsLicenseNonActivating
        {
            get { return _productData.IsLicenseNonActivating; }
        }

        public string Licensee
        {
            get { return _productData.LicenseeName; }
        }

        public string AboutUrl
        {
            get { return Resources.HelpAbout_Url; }
        }

        public string ExecutingAssemblyVersion
        {
            get
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;

                return String.Format("{0}", version);
            }
        }
    }
}
