using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton that asks the service for its performance data (9532) and the volumes'
    /// thresholds (9536). Nothing in the UI reads the replies (9533, 9537), so it keeps none.
    /// </summary>
    public class PerformanceManager
    {
        #region fields
        private static PerformanceManager _performanceManager = null;
        #endregion

        #region constructor
        private PerformanceManager()
        {
        }

        public static PerformanceManager GetInstance()
        {
            if (_performanceManager == null)
            {
                _performanceManager = new PerformanceManager();
            }

            return _performanceManager;
        }
        #endregion

        public void RequestData()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9532u);
        }

        public void RequestVolumeTresholdData()
        {
            RpcCommMgr.GetInstance().SendServiceCommand(9536u);
        }
    }
}
