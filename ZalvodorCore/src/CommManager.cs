namespace Zalvodor.Core
{
    /// <summary>
    /// Singleton that receives the service's messages for the UI node through DK_NetAPI and hands
    /// each one to RpcCommMgr, which raises UIUpdate. Messages arrive on DK_Net's thread, in the
    /// order the service sent them.
    /// </summary>
    public class CommManager
    {
        #region fields
        private static CommManager _commManager = null;
        private static readonly object _instanceLock = new object();
        private bool _stopped;
        #endregion

        #region constructor
        private CommManager()
        {
            DK_NetAPI.SetMessageHandler(OnMessage);
        }

        public static CommManager GetInstance()
        {
            lock (_instanceLock)
            {
                if (_commManager == null)
                {
                    _commManager = new CommManager();
                }
            }

            return _commManager;
        }
        #endregion

        private void OnMessage(uint messageId, string xml)
        {
            if (_stopped)
            {
                return;
            }

            LogHelper.Log(LogLevel.DkDebug, "CommManager: message " + messageId);
            RpcCommMgr.GetInstance().OnUIUpdate(messageId, xml);
        }

        /// <summary>
        /// Stops handing messages on; App calls it before it leaves the net.
        /// </summary>
        public void Stop()
        {
            _stopped = true;
            DK_NetAPI.SetMessageHandler(null);
            lock (_instanceLock)
            {
                _commManager = null;
            }
        }
    }
}
