/*
 * Runs requests to singleton managers in the background so the caller never waits for them. Each
 * public method wraps one or more `GetInstance()` calls in an `Action` and pairs it with a log
 * message, then hands both to `PerformRequest`. `PerformRequest` starts the action on a new task,
 * and `CheckForTaskTimeout` starts a second task that watches it: it logs a warning after 30
 * seconds and reports any exception through `ErrorHandler`. Every method returns `void` before its
 * request finishes, so any results must be collected from the managers themselves, and separate
 * requests have no ordering between them.
 */
using IxtaNex;
using Zalvodor.Core;
using Zalvodor.Properties;
using Zalvodor.ViewModels;
using System;
using System.Collections;
using System.Threading.Tasks;

namespace Zalvodor.Utils
{
    /// <summary>
    /// A caller cannot learn from these methods whether a request succeeded or failed. Failures
    /// only show up in the log and on the UI, both through `ErrorHandler`.
    /// </summary>
    public class ApiHelper
    {
        #region Constants

        // Timeout for service request, and amount of time before logging an error
        private const int TIMEOUT_SECONDS = 30;
        /// <summary>
        /// `Task.Wait(int)` takes milliseconds, so 30 seconds becomes 30 × 1000 = 30000.
        /// </summary>
        private const int TIMEOUT_MILLISECONDS = TIMEOUT_SECONDS * 1000;
        #endregion

        #region Public Methods - ActivationManager

        /// <summary>
        /// A fixed string is enough as the message here because the action takes no arguments.
        /// </summary>
        public static void ActivationManager_RequestActivationData()
        {
            var action = new Action(() =>
                {
                    ActivationManager.GetInstance().RequestActivationData();
                });

            PerformRequest(action, "ActivationManager_RequestActivationData");
        }

        public static void ActivationManager_RequestActivationStringData()
        {
            var action = new Action(() =>
                {
                    ActivationManager.GetInstance().RequestActivationStringData();
                });

            PerformRequest(action, "ActivationManager_RequestActivationStringData");
        }

        #endregion

        #region Public Methods - JobLogManager

        /// <summary>
        /// The message is built when this method is called, not when the request runs. With days =
        /// 7 the log line begins "==&gt; API Request: Request Start:
        /// JobLogManager_RequestJobLogData", because `PerformRequest` adds its own prefix in front,
        /// and it ends with "Days: 7".
        /// </summary>
        public static void JobLogManager_RequestJobLogData(string volumeGuids, uint days)
        {
            var msg = String.Format("Request Start: JobLogManager_RequestJobLogData - Volume GUIDs: {0} Days: {1}", volumeGuids, days);
            var action = new Action(() =>
                {
                    JobLogManager.GetInstance().RequestJobLogData(volumeGuids, days);
                });

            PerformRequest(action, msg);
        }

        #endregion

        #region Public Methods - HistoryDataManager

        public static void HistoryDataManager_RequestGraphData(string volumeGuid, VIEW_BY viewBy, GRAPH_RANGE graphRange)
        {
            var action = new Action(() =>
                {
                    HistoryDataManager.GetInstance().RequestGraphData(volumeGuid, viewBy, graphRange);
                });

            // Unlike most methods here, this one builds its message after the action. The order
            // makes no difference, because neither step runs anything yet.
            var msg = String.Format("Request Start: HistoryDataManager_RequestGraphData - Volume GUID: {0} ViewBy: {1} GraphRange: {2}", volumeGuid, viewBy, graphRange);
            PerformRequest(action, msg);
        }

        #endregion

        #region Public Methods - DiskHealthManager

        public static void DiskHealthManager_RequestDiskRawData()
        {
            // Both `RequestDiskRawData` calls run one after the other on the same task, and each
            // is preceded by an identical start line. The end line is written only after the
            // second call returns. If either call throws, the rest of the lambda is skipped and
            // the end line never appears.
            var action = new Action(() =>
                {
                    LogHelper.Log(LogLevel.Info, ">Request Start: DiskHealthManager_RequestDiskRawData");
                    DiskHealthManager.GetInstance().RequestDiskRawData();
                    LogHelper.Log(LogLevel.Info, ">Request Start: DiskHealthManager_RequestDiskRawData");
                    DiskHealthManager.GetInstance().RequestDiskRawData();
                    LogHelper.Log(LogLevel.Info, ">Request End:   DiskHealthManager_RequestDiskRawData");
                });

            // The suffix "(2 calls)" tells the timeout warning apart from single-call requests.
            // The 30-second limit covers both calls together.
            PerformRequest(action, "DiskHealthManager_RequestDiskRawData (2 calls)");
        }

        public static void DiskHealthManager_RequestDiskHealthConfigData()
        {
            var action = new Action(() =>
                {
                    DiskHealthManager.GetInstance().RequestDiskHealthConfigData();
                });

            PerformRequest(action, "DiskHealthManager_RequestDiskHealthConfigData");
        }

        public static void DiskHealthManager_RequestDiskHealthData()
        {
            var action = new Action(() =>
                {
                    DiskHealthManager.GetInstance().RequestDiskHealthData();
                });

            PerformRequest(action, "DiskHealthManager_RequestDiskHealthData");
        }

        public static void DiskHealthManager_RequestAlertHistoryData(uint numDays, string guid, AlertLevel alertLevel)
        {
            // The arguments numDays, guid and alertLevel go to the manager but not into the
            // message. As a result, log lines from different alert-history requests look the same.
            var action = new Action(() =>
                {
                    DiskHealthManager.GetInstance().RequesAlertHistoryData(numDays, guid, alertLevel);
                });

            PerformRequest(action, "DiskHealthManager_RequesAlertHistoryData");
        }

        #endregion

        #region Public Methods - PerfReportDataManager

        public static void PerfReportDataManager_RequestExpiredPerfReportData(string volumeGUIDs)
        {
            var action = new Action(() =>
            {
                PerfReportDataManager.GetInstance().RequestExpiredPerfReportData(volumeGUIDs);
            });

            // There is no "Request Start:" prefix on this message. A null `volumeGUIDs` is
            // concatenated as an empty string.
            var msg = "PerfReportDataManager_RequestExpiredPerfReportData - Volume GUIDs: " + volumeGUIDs;
            PerformRequest(action, msg);
        }
 
        public static void PerfReportDataManager_RequestHandleFragAverageTime()
        {
            var action = new Action(() =>
                {
                    PerfReportDataManager.GetInstance().RequestHandleFragAverageTime();
                });

            PerformRequest(action, "PerfReportDataManager_RequestHandleFragAverageTime");
        }

        #endregion

        #region Public Methods - PerfRelDataManager

        public static void PerfRelDataManager_RequestPerfRelVolumesData(string volumeGuid, string volumeName)
        {
            // Only the GUID is passed to the manager. `volumeName` is used only in the log
            // message.
            var action = new Action(() =>
            {
                PerfRelDataManager.GetInstance().RequestPerfRelVolumesData(volumeGuid);
            });

            var msg = string.Format("PerfRelDataManager_RequestPerfRelVolumesData - Volume GUID: {0} Name: {1}", volumeGuid, volumeName);
            PerformRequest(action, msg);
        }

        #endregion

        #region Public Methods - FileExclusionManager

        public static void FileExclusionManager_RequestDirContent(string fullPath)
        {
            var action = new Action(() =>
            {
                FileExclusionManager.GetInstance().RequestDirContent(fullPath);
            });
            // The path is appended exactly as given. A null path prints nothing after the colon.
            var msg = "FileExclusionManager_RequestDirContent: " + fullPath;
            PerformRequest(action, msg);
        }

        public static void FileExclusionManager_RequestExclusionData()
        {
            var action = new Action(() =>
            {
                FileExclusionManager.GetInstance().RequestExclusionData();
            });

            PerformRequest(action, "FileExclusionManager_RequestExclusionData");
        }

        #endregion

        #region Public Methods - ScheduleManager

        public static void ScheduleManager_RequestScheduleData()
        {
            var action = new Action(() =>
            {
                ScheduleManager.GetInstance().RequestScheduleData();
            });

            PerformRequest(action, "ScheduleManager_RequestScheduleData");
        }

        #endregion


        #region Public Methods - IFaastManager

        public static void IFaastManager_RequestIfaastData(string volumeList)
        {
            var action = new Action(() =>
            {
                IFaastManager.GetInstance().RequestIfaastData(volumeList);
            });
            // The volume list is passed through unchanged, and the same string is appended to the
            // message.
            var msg = "IFaastManager_RequestIfaastData: " + volumeList;
            PerformRequest(action, msg);
        }

        #endregion

        #region Public Methods - VolumeListManager

        public static void VolumeListManager_RequestData()
        {
            var action = new Action(() =>
            {
                VolumeListManager.GetInstance().RequestData();
            });
      
            PerformRequest(action, "VolumeListManager_RequestData");
        }

        #endregion

        #region Public Methods - ConfigManager

        public static void ConfigManager_RequestData()
        {
            var action = new Action(() =>
            {
                ConfigManager.GetInstance().RequestData();
            });

            PerformRequest(action, "ConfigManager_RequestData");
        }

        #endregion

        #region Public Methods - ProxyDataManager

        public static void ProxyDataManager_RequestData()
        {
            var action = new Action(() =>
            {
                ProxyDataManager.GetInstance().RequestData();
            });

            PerformRequest(action, "ProxyDataManager_RequestData");
        }

        #endregion

        #region Public Methods - TelemetryManager

        public static void TelemetryManager_RequestConfigData()
        {
            var action = new Action(() =>
            {
                TelemetryManager.GetInstance().RequestConfigData();
            });

            PerformRequest(action, "TelemetryManager_RequestConfigData");
        }

        public static void TelemetryManager_RequestData()
        {
            var action = new Action(() =>
            {
                TelemetryManager.GetInstance().RequestData();
            });

            PerformRequest(action, "TelemetryManager_RequestData");
        }

        #endregion

        #region Public Methods - PerformanceManager

        public static void PerformanceManager_RequestData()
        {
            var action = new Action(() =>
            {
                PerformanceManager.GetInstance().RequestData();
            });
            PerformRequest(action, "PerformanceManager_RequestData");
        }

        #endregion

        #region Public Methods - VolumeDataManager

        public static void VolumeDataManager_RequestEngineData()
        {
            var action = new Action(() =>
                {
                    VolumeDataManager.GetInstance().RequestEngineData();
                });

            PerformRequest(action, "VolumeDataManager_RequestEngineData");
        }

        public static void VolumeDataManager_RequestVolumesRwSummaryData(string volumeList, uint days)
        {
            var action = new Action(() =>
            {
                VolumeDataManager.GetInstance().RequestVolumesRwSummaryData(volumeList, days);
            });

            // `String.Format` prints a null `volumeList` as empty. `days` is formatted as a plain
            // number, for example "Days: 30".
            var msg = String.Format("VolumeDataManager_RequestVolumesRwSummaryData: {0}  Days: {1}", volumeList, days);
            PerformRequest(action, msg);
        }

        public static void VolumeDataManager_RequestRwSummaryData(uint days)
        {
            var action = new Action(() =>
            {
                VolumeDataManager.GetInstance().RequestRwSummaryData(days);
            });

            string msg = String.Format("VolumeDataManager_RequestRwSummaryData - Days: {0}", days);
            PerformRequest(action, msg);
        }

        public static void VolumeDataManager_RequestMostRecFragFiles()
        {
            var action = new Action(() =>
                {
                    VolumeDataManager.GetInstance().RequestMostRecFragFiles();
                });

            PerformRequest(action, "VolumeDataManager_RequestMostRecFragFiles");
        }

        #endregion

        #region Additional Methods

        private static void PerformRequest(Action action, string msg)
        {
            // The log line is written inside the task, so it appears once the task actually
            // starts, which may be after this method has returned. An exception thrown by `action`
            // is caught by the task itself rather than reaching the caller. It surfaces only when
            // the watcher waits on the task.
            var task = Task.Factory.StartNew(() =>
            {
                LogHelper.Log(LogLevel.Info, "==> API Request: " + msg);
                action();
            });
            // The watcher is started right after the request, with no wait in between. As a
            // result, the caller returns as soon as both tasks have been scheduled.
            CheckForTaskTimeout(task, msg);
        }

        /// <summary>
        /// A second task watches the request so the caller is never blocked. That watcher ties up a
        /// pool thread for as long as the request runs.
        /// </summary>
        private static void CheckForTaskTimeout(Task task, string msg)
        {
            // This outer task is not kept or awaited anywhere. Exceptions from the request are
            // reported only through the catch blocks inside it.
            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // A timeout only logs a warning. The request is not cancelled and keeps
                        // running, and is waited for. If the request faults, Wait rethrows its
                        // exception wrapped in an AggregateException, which leads to the handlers
                        // below.
                        if (!task.Wait(TIMEOUT_MILLISECONDS))
                        {
                            LogHelper.Log(LogLevel.Warn, String.Format("*** API request timed out ({0} seconds): {1}", TIMEOUT_SECONDS, msg));
                            // This wait has no limit. If the request never completes, the watcher
                            // never ends and no further warning is logged. A failure that happens
                            // after the timeout still reaches the handlers below.
                            task.Wait();
                        }
                    }

                    catch (AggregateException ae)
                    {
                        // `Handle` calls this lambda once for each inner exception. Returning true
                        // for each of them marks them all as handled, so `Handle` does not rethrow
                        // and the watcher task does not fault.
                        ae.Handle(ex =>
                        {
                            // Storing the message in the exception's `Data` under "Service
                            // Request" lets anything that reads the exception later find out which
                            // request failed. An existing value under that key is replaced.
                            ex.Data["Service Request"] = msg;
                            ErrorHandler.LogException(ex, "Exception occurred while making request to API: " + msg);
                            ErrorHandler.ShowExceptionOnUIThread(ex, Resources.ApiHelper_UnableToPerformRequestToService);
                            return true;
                        });
                    }

                    catch(Exception e)
                    {
                        // Any exception that is not an `AggregateException` is reported the same
                        // way, except that it is not unwrapped first.
                        e.Data["Service Request"] = msg;
                        ErrorHandler.LogException(e, "Exception occurred while making request to API: " + msg);
                        ErrorHandler.ShowExceptionOnUIThread(e, Resources.ApiHelper_UnableToPerformRequestToService);
                    }
                });
        }

        public static void ProductManager_RequestData()
        {
            var action = new Action(() =>
            {
                ProductManager.GetInstance().RequestData();
            });

            // The parentheses around the string have no effect, so `msg` is an ordinary string
            // assignment.
            var msg = ("ProductManager_RequestData");
            // This starts the first of two independent requests, each with its own task and its
            // own timeout watcher. Nothing orders them, so the registry calls below may run
            // before, during or after `RequestData`.
            PerformRequest(action, msg);         
           
            var registryDataAction = new Action(() =>
            {
                // Not all Global Data for the Product Manager is loaded in the RequestData Function
                // The following items are to get registry data - I chose not to put into UI, which
                // frequently makes calls to the ApiHelper, with the added Request and Registry calls,
                // for these extra registry keys which do not ever change, I did not feel it was worthwhile
                ProductManager.GetInstance().RequestProfileURL();
                // These six calls run in the order written within one task. If one of them throws,
                // the later ones are skipped, and the exception is reported once under the
                // registry message.
                ProductManager.GetInstance().RequestProductExpirationDate();
                ProductManager.GetInstance().RequestProductInstallDate();
                ProductManager.GetInstance().RequestFeedbackURL();
                ProductManager.GetInstance().RequestOnlineStoreURL();
                ProductManager.GetInstance().RequestCheckForUpdateURL();
            });

            // Reassigning `msg` does not change the first request's logging. That request already
            // received the old string as `PerformRequest`'s own parameter, and that parameter is
            // what its lambdas captured.
            msg = ("ProductManager_Request Registry Data (miscellaneous)");
            PerformRequest(registryDataAction, msg);    
        }

        public static void RegistryManager_RequestRegistryData(ICollection regKeys)
        {
            var action = new Action(() =>
            {
                // `regKeys` is enumerated later, on the pool thread, not at call time, so changes
                // the caller makes after this call can be seen. The `foreach` casts each element
                // to `RegistryData.RegKey`. An element of another type, or a null `regKeys`,
                // throws inside the task and is reported by the watcher. Any keys already
                // requested by then stay requested.
                foreach(RegistryData.RegKey key in regKeys)               
                {
                    RegistryManager.GetInstance().RequestRegistryData(key.Type, key.Section, key.KeyName);
                }
            });

            // All the keys share one message and one 30-second limit. A long key list can
            // therefore trigger the timeout warning even when each individual request is fast.
            PerformRequest(action, "RegistryManager_RequestRegistryData");
        }

        #endregion
    }
}
