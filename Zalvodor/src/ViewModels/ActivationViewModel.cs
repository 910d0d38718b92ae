/*
 * Drives the activation entry screen: the user picks automatic or manual activation, and for
 * manual activation copies the activation string out and pastes a code in. StartActivation then
 * hands the choice to the shared ActivationData and switches the host shell to the status screen.
 * IsManualActivation and IsAutomaticActivation both view one field, and changing it refreshes
 * every binding. ActivationShell must be set before StartActivation, ShowScreenAfterActivation or
 * CanCloseWindow run.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IActivation))]
    public class ActivationViewModel : DkScreen, IActivation
    {
        bool _isManualActivation;
        string _activationCode;
        readonly ActivationData _activationData;

        public IActivationShell ActivationShell { get; set; }

        public bool IsCalledFromLicenseProcess { get; set; }

        public bool IsExpired { get { return true; } }

        public ActivationViewModel()
        {
            _activationData = ((ProductData)Container.Get<IProductData>()).ActivationData;
            // The activation string can arrive after the screen is built, so a string update
            // refreshes all bindings, including IsCopyEnabled.
            _activationData.ActivationStringUpdated += NotifyAllPropertiesChange;
        }

        #region Properties

        public string DaysUntilActivationExpiresMessageText
        {
            get
            {
                if (!IsActivationExpired)
                {
                    var days = _activationData.NumActivationDays;
                    // Only exactly 1 day takes the singular word; 0 days, as with 23 hours left
                    // but not yet expired, takes the plural.
                    return days != 1
                        ? string.Format(Resources.Activation_WarningMessage, days, Resources.Common_DaysLowercase)
                        : string.Format(Resources.Activation_WarningMessage, days, Resources.Common_DayLowercase);
                }
                return Resources.ActivationViewModel_ExpiredMessage;
            }
        }
        
        public bool IsAutomaticActivation
        {
            get { return !IsManualActivation; }
            set { IsManualActivation = !value; }
        }

        public bool IsManualActivation
        {
            get { return _isManualActivation; }
            set
            {
                _isManualActivation = value;
                // A full refresh is used because CanActivate, IsCopyEnabled and
                // IsAutomaticActivation all depend on this field.
                NotifyAllPropertiesChange();
            }
        }

        public string ActivationString
        {
            get { return _activationData.ActivationString; }
        }

        public string ActivationCode
        {
            get { return _activationCode; }
            set
            {
                _activationCode = value;
                NotifyOfPropertyChange(() => ActivationCode);
                NotifyOfPropertyChange(() => CanActivate);
            }
        }

        public bool IsCopyEnabled
        {
            get { return !string.IsNullOrEmpty(ActivationString) && _isManualActivation; }
        }

        public bool CanActivate
        {
            get
            {
                // Automatic activation can always start; manual activation needs a non-empty code,
                // so null or "" keeps it disabled.
                return !_isManualActivation || !string.IsNullOrEmpty(_activationCode);
            }
        }

        public bool ActivationFailed
        {
            get { return false; }
        }

        #endregion

        public void StartActivation()
        {
            // Both Start methods set IsActivating first, so the status screen shown next opens on
            // the in-progress message.
            if (IsManualActivation)
                _activationData.StartManualActivation(ActivationCode);
            else
                _activationData.StartAutomaticActivation();

            ActivationShell.ShowActivationStatus();
        }

        public bool IsActivationExpired
        {
            get { return _activationData.IsActivationExpired; }
        }

        public void ShowScreenAfterActivation()
        {
            ActivationShell.ShowScreenAfterActivation(IsCalledFromLicenseProcess);
        }


        public void Copy()
        {
            Clipboard.SetData(DataFormats.Text, ActivationString);
        }

        public void Paste()
        {
            // If the clipboard holds no string, the cast yields null, which disables CanActivate
            // in manual mode.
            ActivationCode = Clipboard.GetData(DataFormats.Text) as string;
        }

        public bool CanCloseWindow()
        {
            return !IsCalledFromLicenseProcess && ActivationShell.CanCloseActivationWindow();
        }

        public string ActivationUrl
        {
            get { return Resources.Activation_Step3Url; }
        }
    }
}
