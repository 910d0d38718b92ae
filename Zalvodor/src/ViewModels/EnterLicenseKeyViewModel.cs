/*
 * Collects a license key typed in six boxes and submits it for activation. Each box setter raises
 * a change for IsKeyComplete, which holds only when the first five boxes have 5 characters each
 * and the last has 4, for a 29-character key. OK sends the joined key to ActivationData; the
 * outcome comes back later through its LicenseUpdated event. Success navigates away, while failure
 * sets HasKeyFailed, which switches StatusMessage and InstructionMessage from the waiting texts to
 * the failure texts.
 */
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;
using IxtaNex;
using System.Linq.Expressions;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Handles the License view to update license keys
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IEnterLicenseKey))]
    public class EnterLicenseKeyViewModel : DkScreen, IEnterLicenseKey
    {
        public EnterLicenseKeyViewModel()
        {
            _activationData = ((ProductData)Container.Get<IProductData>()).ActivationData;
            // The subscription lasts as long as the shared instance, so each license outcome lands
            // here, whatever the screen shows.
            _activationData.LicenseUpdated += ActivationDataOnLicenseUpdated;
        }

        private void ActivationDataOnLicenseUpdated(ProductStatus productStatus)
        {
            // Only Success and StillValid count as accepted; every other status is shown as a
            // failure.
            if (productStatus == ProductStatus.Success || productStatus == ProductStatus.StillValid)
            {
                HasKeyFailed = false;
                Shell.ShowLicenseKeySuccess();
            }
            else
            {
                HasKeyFailed = true;
                // HasKeyFailed raises no change itself, so every property is refreshed to show the
                // failure texts.
                NotifyAllPropertiesChange();
            }
        }

        private readonly ActivationData _activationData;

        private const int KEY_SEGMENT_MAX_LENGTH = 5;
        private const int LAST_KEY_LENGTH = 4;

        #region Implementation of IEnterLicenseKey

        public void OK()
        {
            // Nothing changes here directly; the result is handled by
            // ActivationDataOnLicenseUpdated when the activation reports back.
            _activationData.LicenseProduct(LicenseKey);
        }

        public void Cancel()
        {
            Shell.ShowHomePage();
        }
        #region KeySegments

        private string _keySegment1;
        public string KeySegment1
        {
            get { return _keySegment1; }
            set
            {
                _keySegment1 = value;
                // IsKeyComplete has no backing field, so each segment change has to raise it.
                NotifyOfPropertyChange<bool>(() => IsKeyComplete);
            }
        }

        private string _keySegment2;
        public string KeySegment2
        {
            get { return _keySegment2; }
            set
            {
                _keySegment2 = value;
                NotifyOfPropertyChange<bool>(() => IsKeyComplete);
            }
        }

        private string _keySegment3;
        public string KeySegment3
        {
            get { return _keySegment3; }
            set
            {
                _keySegment3 = value;
                NotifyOfPropertyChange<bool>(() => IsKeyComplete);
            }
        }
        private string _keySegment4;
        public string KeySegment4
        {
            get { return _keySegment4; }
            set
            {
                _keySegment4 = value;
                NotifyOfPropertyChange<bool>(() => IsKeyComplete);
            }
        }

        private string _keySegment5;
        public string KeySegment5
        {
            get { return _keySegment5; }
            set
            {
                _keySegment5 = value;
                NotifyOfPropertyChange<bool>(() => IsKeyComplete);
            }
        }

        private string _keySegment6;
        public string KeySegment6
        {
            get { return _keySegment6; }
            set
            {
                _keySegment6 = value;
                NotifyOfPropertyChange<bool>(() => IsKeyComplete);
            }
        }

        public bool IsKeyComplete
        {
            get
            {
                // A null or wrongly sized segment makes the key incomplete; for example "ABCDE"
                // five times plus "WXYZ" passes, while a 5-character last segment does not.
                return
                    (_keySegment1 != null && _keySegment1.Length == KEY_SEGMENT_MAX_LENGTH) &&
                    (_keySegment2 != null && _keySegment2.Length == KEY_SEGMENT_MAX_LENGTH) &&
                    (_keySegment3 != null && _keySegment3.Length == KEY_SEGMENT_MAX_LENGTH) &&
                    (_keySegment4 != null && _keySegment4.Length == KEY_SEGMENT_MAX_LENGTH) &&
                    (_keySegment5 != null && _keySegment5.Length == KEY_SEGMENT_MAX_LENGTH) &&
                    (_keySegment6 != null && _keySegment6.Length == LAST_KEY_LENGTH);
            }
        }

        public string LicenseKey
        {
            get
            {
                // Segments are joined with no separator, and a null segment adds nothing to the
                // result.
                return _keySegment1 + _keySegment2 + _keySegment3 + _keySegment4 + _keySegment5 + _keySegment6;
            }
        }

        #endregion
        #region HasKeyFailed

        public bool HasKeyFailed { get; set; }

        /// <summary>
        /// Used when license key validation failed.  Informs user that either the license key is incorrect, or that the product has already been licensed.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                if (!HasKeyFailed)
                {
                    return Properties.Resources.License_Status_WaitingForEntry;
                }
                return Properties.Resources.License_Status_KeyFailed;
            }
        }

        /// <summary>
        /// Used when license key validation failed.  Provides more details about the unsuccessful license key validation
        /// </summary>
        public string InstructionMessage
        {
            get
            {
                if (!HasKeyFailed)
                {
                    return Properties.Resources.License_Message_WaitingForEntry;
                }
                // After a failure, the detail text comes from the activation data, not from the
                // resources.
                return _activationData.LicenseErrorMessage;
            }
        }

        #endregion

        #region IDkScreen

        /// <summary>
        /// Displays help content based on the current state of the view
        /// </summary>
        public void ShowHelp()
        {
            AppHelper.ShowHelp(AppConstants.HelpTopicEnterLicenseKey);
        }

        #endregion

        #endregion
    }
}
