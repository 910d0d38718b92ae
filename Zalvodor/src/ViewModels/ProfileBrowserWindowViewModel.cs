/*
 * Backs a browser window for the user's profile: it supplies the profile URL and the install and
 * trial details from ProductData, and watches the URLs the browser reports through UpdateStatus.
 */
using System;
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    [Export(typeof(IProfileBrowser))]
    public class ProfileBrowserWindowViewModel : ViewModelBase, IProfileBrowser
    {
        private readonly ProductData _productData;

        public bool HasRegistered { get; private set; }
        public ProfileBrowserWindowViewModel()
        {
            _productData = (ProductData)Container.Get<IProductData>();
        }

        public bool UpdateStatus(string url)
        {
            if (String.IsNullOrEmpty(url)) return false;
            
            // A URL containing "customtw=1" marks the profile completed and sets HasRegistered;
            // any other URL, and null or empty, returns false and changes nothing, so
            // HasRegistered never goes back to false.
            if (url.Contains("customtw=1"))
            {
                _productData.SetProfileCompleted();
                HasRegistered = true;
                return true;
            }

            return false;
        }

        #region IProfileBrowser Members

        public string ProfileUrl
        {
            get { return _productData.ProfileUrl; }
        }

        public void ShowHelp()
        {
            AppHelper.ShowHelp();
        }

        public string InstalledDate
        {
            get { return _productData.InstalledDateText; }
        }

        public string TrialwareExpiredDate
        {
            get { return _productData.TrialwareExpiredDateText; }
        }

        public bool IsTrialware
        {
            get { return _productData.IsTrialware; }
        }

        #endregion

        public bool IsExpired { get { return _productData.IsExpired; } }
    }
}
