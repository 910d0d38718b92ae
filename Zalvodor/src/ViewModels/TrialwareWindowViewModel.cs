using System;
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The window shown at start while the product is a trial: the days left, buying, and going
    /// on with the trial.
    /// </summary>
    [Export(typeof(ITrialwareWindow))]
    public class TrialwareWindowViewModel : ViewModelBase, ITrialwareWindow
    {
        private readonly ProductData _productData;

        public TrialwareWindowViewModel()
        {
            _productData = (ProductData)Container.Get<IProductData>();
        }

        public string TrialwareMessage
        {
            get
            {
                if (_productData.IsExpired)
                    return Resources.Trialware_Message_Expired;
                uint daysLeft = _productData.TrialDaysLeft;
                return String.Format(daysLeft == 1 ? Resources.Trialware_Message_WillExpireOneDay : Resources.Trialware_Message_WillExpire, daysLeft);
            }
        }

        public string InstalledDate
        {
            get { return _productData.InstalledDateText; }
        }
    }
}
