/*
 * Keeps the UI's copy of the service's activation state. Requests go out through RpcCommMgr. The
 * replies come back on the static RpcCommMgr.UIUpdate event, which the private constructor
 * subscribes to. getActivationData picks out the five activation replies, stores each in its own
 * field and raises the matching static event; listeners then read the field or its getter.
 * GetInstance has to be called before the replies arrive, because no handler exists until the
 * first instance is built.
 */
using System;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton holding the service's activation state (reply 9483), the activation string for
    /// manual activation (9487), and the answers to a licence key (9492), to an activation code
    /// (9529) and to an activation attempt (9531).
    /// </summary>
    public class ActivationManager
    {
        #region fields
        private static ActivationManager _activationManager = null;
        /// <summary>
        /// Set only by reply 9492 and read through GetProductStatus. Until then it holds the enum's
        /// default.
        /// </summary>
        private ProductStatus _productStatus;

        public bool IsActivationRequired;
        public uint ActivationHoursLeft;
        public string activationString = String.Empty;
        /// <summary>
        /// 0 when the last activation attempt succeeded.
        /// </summary>
        public uint attemptStatusCode;
        /// <summary>
        /// 0 when the last activation code was accepted; otherwise a ManualStatus value.
        /// </summary>
        public uint manualActivationStatusCode;
        #endregion

        #region constructor
        private ActivationManager()
        {
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getActivationData);
        }

        public static ActivationManager GetInstance()
        {
            if (_activationManager == null)
            {
                _activationManager = new ActivationManager();
            }

            return _activationManager;
        }
        #endregion

        #region Events
        public static event UpdateEventHandler OnUpdatedActivationStatusData;
        public static event UpdateEventHandler OnUpdatedActivationStringData;
        public static event UpdateEventHandler OnUpdatedProductStatus;
        public static event UpdateEventHandler OnUpdatedActivationAttemptStatusData;
        public static event UpdateEventHandler OnUpdatedManualActivationStatusData;

        /// <summary>
        /// The static event's current delegate is passed in as a value, so the null check and the
        /// call see the same listeners. Listeners get a null sender and a fresh EventArgs that
        /// carries no data, so they read the fields instead.
        /// </summary>
        private static void Raise(UpdateEventHandler handler)
        {
            if (handler != null)
            {
                handler(null, new EventArgs());
            }
        }
        #endregion

        protected void getActivationData(object sender, DkUIEventArgs e)
        {
            // Every UIUpdate reply reaches this handler, so the five activation ids are filtered
            // before any XML is parsed.
            if (e.CmdId != 9483u && e.CmdId != 9487u && e.CmdId != 9492u && e.CmdId != 9529u && e.CmdId != 9531u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            XmlNode item = xmlDoc.DocumentElement;

            switch (e.CmdId)
            {
                case 9483u:
                    // Both fields are written before the event is raised, so a listener sees a
                    // pair from the same reply.
                    IsActivationRequired = XmlHelper.GetXmlBoolValue(item, "IsActivationRequired");
                    ActivationHoursLeft = XmlHelper.GetXmlUIntValue(item, "ActivationHoursLeft");
                    Raise(OnUpdatedActivationStatusData);
                    break;
                case 9487u:
                    activationString = XmlHelper.GetXmlStringValue(item, "ActivationString");
                    Raise(OnUpdatedActivationStringData);
                    break;
                case 9492u:
                    // The reply's number is cast as it is, so a number with no ProductStatus name
                    // still becomes a value of the enum.
                    _productStatus = (ProductStatus)XmlHelper.GetXmlUIntValue(item, "ProductStatus");
                    Raise(OnUpdatedProductStatus);
                    break;
                case 9529u:
                    manualActivationStatusCode = XmlHelper.GetXmlUIntValue(item, "ManualActivationStatus");
                    Raise(OnUpdatedManualActivationStatusData);
                    break;
                case 9531u:
                    attemptStatusCode = XmlHelper.GetXmlUIntValue(item, "AttemptStatus");
                    Raise(OnUpdatedActivationAttemptStatusData);
                    break;
            }
        }

        public void RequestActivationData()
        {
            // Only sends the request. The answer comes back later as reply 9483 through
            // getActivationData, which raises OnUpdatedActivationStatusData.
            RpcCommMgr.GetInstance().SendServiceCommand(9482u);
        }

        public void RequestActivationStringData()
        {
            // Answered by reply 9487, which fills activationString.
            RpcCommMgr.GetInstance().SendServiceCommand(9486u);
        }

        public ProductStatus GetProductStatus()
        {
            return _productStatus;
        }

        public ManualStatus GetManualActivationStatus()
        {
            // The cast keeps any number: 2 gives PartialSuccess, while a code of 5 gives an
            // unnamed ManualStatus value.
            return (ManualStatus)manualActivationStatusCode;
        }

        public void SendActivationCode(string activationCode)
        {
            RpcCommMgr.GetInstance().SendActivationCode(activationCode);
        }

        public void SendActivationUserResponse(bool doActivateNow, int hoursTillNextReminder)
        {
            RpcCommMgr.GetInstance().SendActivationUserResponse(doActivateNow, hoursTillNextReminder);
        }

        public void SendCdKey(string cdKey)
        {
            RpcCommMgr.GetInstance().SendCdKey(cdKey);
        }
    }
}
