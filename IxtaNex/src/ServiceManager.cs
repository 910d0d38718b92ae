using System;
using System.ServiceProcess;

namespace IxtaNex
{
    /// <summary>
    /// Checks the engine's Windows service on this machine and starts it when it is stopped
    /// (Windows only: the service control manager).
    /// </summary>
    public class ServiceManager
    {
        #region fields
        private static readonly TimeSpan StartTimeout = TimeSpan.FromSeconds(30);
        private string _serviceName;
        #endregion

        public void setServiceName(string serviceName)
        {
            _serviceName = serviceName;
        }

        /// <summary>
        /// True once the service runs. A stopped service is started and waited for; false when it
        /// does not reach Running in time. A service that is not installed or can't be started
        /// throws InvalidOperationException, which App reports as failing to start it.
        /// </summary>
        public bool CheckServiceRun()
        {
            using (ServiceController sc = new ServiceController(_serviceName))
            {
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    return true;
                }

                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                }

                try
                {
                    sc.WaitForStatus(ServiceControllerStatus.Running, StartTimeout);
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
