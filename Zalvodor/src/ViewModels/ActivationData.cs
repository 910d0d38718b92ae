/*
 * Wraps the IxtaNex activation manager for the view models: it relays the manager's static update
 * events through Execute.OnUIThread into its own events, starts manual or automatic activation,
 * and turns the manager's status codes and product status into resource strings. A Start call sets
 * IsActivating and IsManualActivation; a later attempt update clears IsActivating and raises
 * ActivationSucceeded or ActivationFailed, judged by the status code of the path that was started.
 * The activation screens subscribe to these events to refresh their bindings.
 */
using System;
using System.Globalization;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class ActivationData
    {
        readonly IxtaNex.ActivationManager _activationManager;
        /// <summary>
        /// The public events below expose these private delegates through explicit add/remove
        /// accessors, so this class can raise them directly and pass them to Execute.OnUIThread.
        /// </summary>
        event Action _activationSucceeded;
        event Action _activationFailed;
        event Action _activationStringUpdated;
        event Action<ProductStatus> _licenseUpdated;

        public bool IsActivating { get; private set; }

        public bool IsManualActivation { get; private set; }
        public bool IsLoaded { get; private set; }

        public event Action ActivationSucceeded
        {
            add { _activationSucceeded += value; }
            remove { _activationSucceeded -= value; }
        }

        public event Action ActivationFailed
        {
            add { _activationFailed += value; }
            remove { _activationFailed -= value; }
        }

        public event Action ActivationStringUpdated
        {
            add { _activationStringUpdated += value; }
            remove { _activationStringUpdated -= value; }
        }

        public event Action<ProductStatus> LicenseUpdated
        {
            add { _licenseUpdated += value; }
            remove { _licenseUpdated -= value; }
        }

        public ActivationData()
        {
            // The handlers are attached before the requests at the end of the constructor, so any
            // update those requests raise already finds them.
            ActivationManager.OnUpdatedActivationStatusData += (sender, args) => Execute.OnUIThread(Load);
            // The lambda reads the private delegate when the update arrives, so subscribers added
            // after construction are still reached.
            ActivationManager.OnUpdatedActivationStringData += (sender, args) => Execute.OnUIThread(_activationStringUpdated);
            ActivationManager.OnUpdatedProductStatus += (sender, args) => Execute.OnUIThread(HandleLicenseStatus);
            ActivationManager.OnUpdatedActivationAttemptStatusData +=
                (sender, args) => Execute.OnUIThread(ActivationAttemptUpdate);

            //no difference because in activation process OnUpdatedManualActivationStatusData will be called first and
            //then OnUpdatedActivationAttemptStatusData will be called. 
            ActivationManager.OnUpdatedManualActivationStatusData += 
                (sender, args) => Execute.OnUIThread(ActivationAttemptUpdate);

            _activationManager = ActivationManager.GetInstance();
            
            ApiHelper.ActivationManager_RequestActivationData();
            ApiHelper.ActivationManager_RequestActivationStringData();
        }

        void HandleLicenseStatus()
        {
            // With no subscribers, the product status is not queried at all.
            if (_licenseUpdated == null) return;

            _licenseUpdated(_activationManager.GetProductStatus());
        }

        void ActivationAttemptUpdate()
        {
            // IsActivating is cleared before the result events fire, so handlers that re-read
            // properties see the finished state and not the in-progress text.
            IsActivating = false;

            if (ActivatedSuccessfully)
            {
                Execute.OnUIThread(_activationSucceeded);
            }
            else
            {
                Execute.OnUIThread(_activationFailed);
            }
        }

        public string ActivationStatus
        {
            get
            {
                return ActivatedSuccessfully
                           ? Resources.ActivationStatus_Success
                           : Resources.ActivationStatus_Failure;
            }
        }
        public string ManualActivationStatus
        {
            get
            {
                var status = _activationManager.GetManualActivationStatus();
                switch (status)
                {
                    case ManualStatus.Success:
                        return Resources.ActivationStatus_Success;
                    case ManualStatus.InvalidActivationInput:
                        return Resources.ActivationStatus_InvalidInputMessage;
                    case ManualStatus.PartialSuccess:
                        return Resources.ActivationStatus_PartialSuccessMessage;
                    // Any manual status not listed above falls back to the generic failure text.
                    default:
                        return Resources.ActivationStatus_Failure;
                }
            }
        }

        public bool ActivatedSuccessfully
        {
            get
            {
                // Before any Start call IsManualActivation is false, so the automatic attempt code
                // is checked; a code of zero means success on either path.
                return IsManualActivation
                    ? _activationManager.manualActivationStatusCode == 0
                    : _activationManager.attemptStatusCode == 0;
            }
        }

        void Load()
        {
            IsLoaded = true;
        }

        public bool IsActivationRequired
        {
            get { return _activationManager.IsActivationRequired; }
        }

        public string ActivationString
        {
            get { return _activationManager.activationString; }
        }

        public int NumActivationDays
        {
            // Partial days are dropped: 47 hours left gives 1 day, and 23 hours gives 0.
            get { return (int)(_activationManager.ActivationHoursLeft / 24); }
        }

        public string ActivationDays
        {
            get { return NumActivationDays.ToString(CultureInfo.InvariantCulture); }
        }

        public bool IsActivationExpired
        {
            // Only exactly zero hours counts as expired, so with 23 hours left the day count is 0
            // yet this is still false.
            get { return _activationManager.ActivationHoursLeft == 0; }
        }

        public void StartManualActivation(string activationCode)
        {
            // Both flags are set before the code is sent, so ActivatedSuccessfully and the status
            // screen already follow the manual path while the request is pending.
            IsActivating = true;
            IsManualActivation = true;

            _activationManager.SendActivationCode(activationCode);
        }

        public void StartAutomaticActivation()
        {
            IsActivating = true;
            IsManualActivation = false;

            _activationManager.SendActivationUserResponse(true, 24);
        }

        internal void LicenseProduct(string licenseKey)
        {
            // Unlike the Start methods, this leaves IsActivating and IsManualActivation unchanged;
            // product status changes reach listeners through LicenseUpdated.
            _activationManager.SendCdKey(licenseKey);
        }

        public string LicenseErrorMessage
        {
            get
            {
                var productStatus = _activationManager.GetProductStatus();

                switch (productStatus)
                {
                    case ProductStatus.InvalidCount:
                        // InvalidCount and InvalidUpgrade share the upgrade message, and any
                        // status not listed gives an empty string.
                        return Resources.LicenseMessage_UpgradeError; //licensed too many computers/users
                    case ProductStatus.InvalidProductKey:
                        return Resources.LicenseMessage_InvalidKey;
                    case ProductStatus.InvalidUpgrade:
                        return Resources.LicenseMessage_UpgradeError;
                    case ProductStatus.Timestomp:
                        return Resources.LicenseMessage_UnknownError;
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
