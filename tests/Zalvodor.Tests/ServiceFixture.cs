using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using IxtaNex;
using Xunit;
using Zalvodor.Core;

namespace Zalvodor.Tests
{
    /// <summary>
    /// Starts the service path once, as App does: RpcCommMgr.Init, CommManager, then DK_Net
    /// startup, node and join. The stand-in keeps its state in a folder of the test run.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public static readonly string StateFolder = Path.Combine(Path.GetTempPath(), "zalvodor-tests-" + Guid.NewGuid().ToString("N"));

        public ServiceFixture()
        {
            Environment.SetEnvironmentVariable("ZALVODOR_SERVICE_STATE", StateFolder);
            RpcCommMgr.GetInstance().ComputerName = Environment.MachineName;
            Assert.Equal(0u, RpcCommMgr.GetInstance().Init(false));
            CommManager.GetInstance();
            DK_NetAPI.DK_NetStartup();
            DK_NetAPI.CreateNode(new StringBuilder("DKUI/1.0"));
            DK_NetAPI.JoinNet(new StringBuilder("DK_Net"), new StringBuilder(""), new StringBuilder("localhost"), new StringBuilder("8256"), new StringBuilder("DKUI"));
        }

        public void Dispose()
        {
            CommManager.GetInstance().Stop();
            DK_NetAPI.LeaveNet();
            DK_NetAPI.DeleteNode();
            DK_NetAPI.DK_NetCleanup();
        }

        /// <summary>
        /// Subscribes through subscribe, runs request, and waits for the event; false after 10 s.
        /// </summary>
        public static bool WaitFor(Action<UpdateEventHandler> subscribe, Action<UpdateEventHandler> unsubscribe, Action request)
        {
            using (ManualResetEventSlim raised = new ManualResetEventSlim())
            {
                UpdateEventHandler handler = (s, e) => raised.Set();
                subscribe(handler);
                try
                {
                    request();
                    return raised.Wait(10000);
                }
                finally
                {
                    unsubscribe(handler);
                }
            }
        }

        /// <summary>
        /// Runs create, which makes an ActivationData, and waits for the answers to the two
        /// requests its constructor sends on pool threads: the service reads the trial's first-run
        /// file for both, so a test must not rewrite that file under them.
        /// </summary>
        public static void AwaitActivationRequests(Action create)
        {
            Assert.True(WaitFor(h => ActivationManager.OnUpdatedActivationStatusData += h, h => ActivationManager.OnUpdatedActivationStatusData -= h,
                () => Assert.True(WaitFor(h => ActivationManager.OnUpdatedActivationStringData += h, h => ActivationManager.OnUpdatedActivationStringData -= h, create))));
        }

        /// <summary>
        /// The service's volume list, requested again.
        /// </summary>
        public static List<VolumeData> LoadVolumes()
        {
            VolumeListManager volumes = VolumeListManager.GetInstance();
            Assert.True(WaitFor(h => VolumeListManager.OnUpdatedDriveData += h, h => VolumeListManager.OnUpdatedDriveData -= h, volumes.RequestData));
            return volumes.volumeList;
        }

        public static ScheduleManager RequestSchedule()
        {
            ScheduleManager manager = ScheduleManager.GetInstance();
            Assert.True(WaitFor(h => ScheduleManager.OnUpdatedScheduleData += h, h => ScheduleManager.OnUpdatedScheduleData -= h, manager.RequestScheduleData));
            return manager;
        }

        /// <summary>
        /// The folder holding Zalvodor.sln. CodeBase is where the test assembly was built, also
        /// when the runner shadow-copies it.
        /// </summary>
        public static string RepositoryRoot()
        {
            string dir = Path.GetDirectoryName(new Uri(typeof(ServiceFixture).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(dir, "Zalvodor.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
