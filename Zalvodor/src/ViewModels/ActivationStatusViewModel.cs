/*
 * Shows the outcome of an activation attempt started from the activation screen. It reads
 * everything from the shared ActivationData and refreshes all bindings when that object reports
 * success or failure. OK then routes back through the ActivationShell, which the host must assign
 * before OK is used.
 */
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IActivationStatus))]
    public class ActivationStatusViewModel : DkScreen, IActivationStatus
    {
        ActivationData _activationData;
        
        public IActivationShell ActivationShell { get; set; }

        public ActivationStatusViewModel()
        {
            _activationData = ((ProductData)Container.Get<IProductData>()).ActivationData;
            // Both outcomes trigger a full property refresh, because the status message, the
            // failure flag and the manual message change together.
            _activationData.ActivationFailed += NotifyAllPropertiesChange;
            _activationData.ActivationSucceeded += NotifyAllPropertiesChange;
        }

        /// <summary>
        /// purpose: returns to the activation screen if activation failed, otherwise closes the application.
        /// </summary>
        public void OK()
        {
            if (ActivationFailed)
            {
                ActivationShell.ShowActivation();
            }
            else
            {
                ActivationShell.CloseApplication();
            }
        }

        public bool IsActivating
        {
            get { return _activationData.IsActivating; }
        }

        public bool ActivationFailed
        {
            get { return !_activationData.ActivatedSuccessfully; }
        }

        public string ActivationStatusMessage
        {
            get
            {
                // While the attempt is pending the in-progress text wins; ActivationData clears
                // IsActivating when the attempt update arrives.
                if (IsActivating)
                {
                    return Resources.ActivationStatus_InProgress;
                }

                return _activationData.ActivationStatus;
            }
        }

        /// <summary>
        /// Shown only once a manual attempt has finished: the manual status says nothing about an
        /// automatic attempt.
        /// </summary>
        public string ManualActivationFailureMessage
        {
            get { return IsManualActivation && !IsActivating ? _activationData.ManualActivationStatus : null; }
        }

        public bool IsManualActivation
        {
            get { return _activationData.IsManualActivation; }
        }
    }
}
