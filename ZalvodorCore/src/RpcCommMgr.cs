/*
 * Wraps each native request in a method that passes its arguments straight through and returns the
 * export's code, so nothing here validates input or retries. Init is the only method that changes
 * state: it reads ComputerName, connects and records the outcome in ConnectionState. None of the
 * request methods checks ConnectionState. Replies are not return values; they come later through
 * OnUIUpdate, which hands each one to every UIUpdate handler in turn.
 */
using System;
using Zalvodor.Core.Interop;

namespace Zalvodor.Core
{
    /// <summary>
    /// Singleton through which the managers reach the service. Each request goes to its
    /// NativeMethods export; the service's replies come back through CommManager and are
    /// announced with the static UIUpdate event. The request methods return 0 on success or the
    /// Win32/RPC error of the call.
    /// </summary>
    public class RpcCommMgr
    {
        #region fields
        /// <summary>
        /// Created on the first GetInstance call, and nothing in this class sets it back to null.
        /// </summary>
        private static RpcCommMgr _rpcCommMgr = null;
        private static readonly object _instanceLock = new object();
        #endregion

        #region constructor
        private RpcCommMgr()
        {
            // ConnectionState stays Unknown until Init has run.
            ConnectionState = ServiceConnectionState.Unknown;
        }

        public static RpcCommMgr GetInstance()
        {
            // The lock ensures concurrent first calls create only one instance.
            lock (_instanceLock)
            {
                if (_rpcCommMgr == null)
                {
                    _rpcCommMgr = new RpcCommMgr();
                }
            }

            return _rpcCommMgr;
        }
        #endregion

        #region properties
        /// <summary>
        /// Only Init reads this, so a change made after Init takes effect on the next Init call.
        /// </summary>
        public string ComputerName { get; set; }

        public ServiceConnectionState ConnectionState { get; private set; }
        #endregion

        #region Events
        /// <summary>
        /// The event is static, so handlers stay attached no matter which instance delivers a
        /// reply, and they run synchronously on the thread that calls OnUIUpdate.
        /// </summary>
        public static event UIUpdateEventHandler UIUpdate;

        /// <summary>
        /// Raises UIUpdate for one reply. A handler that fails is logged, and the others still
        /// get the reply.
        /// </summary>
        internal void OnUIUpdate(uint id, string xml)
        {
            // Copying the delegate first means a handler added or removed during delivery affects
            // only later replies, and the null test can't race with the last unsubscribe.
            UIUpdateEventHandler handlers = UIUpdate;
            if (handlers == null)
            {
                return;
            }

            // Every handler of the reply gets the same args object.
            DkUIEventArgs args = new DkUIEventArgs(id, xml);
            // Calling each handler inside its own try, instead of invoking the multicast delegate
            // once, lets the later handlers run after one throws; a single handlers(this, args)
            // call would stop at the first exception.
            foreach (UIUpdateEventHandler handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(this, args);
                }
                catch (Exception ex)
                {
                    LogHelper.Log(ex, "UIUpdate handler failed for reply " + id);
                }
            }
        }
        #endregion

        /// <summary>
        /// Connects to the service on ComputerName (this machine when it is not set). Returns 0
        /// on success, otherwise the error of the RPC initialisation.
        /// </summary>
        public uint Init(bool isRemote)
        {
            // isRemote is passed on as given; it is not derived from whether the chosen name
            // differs from this machine.
            string computerName = String.IsNullOrEmpty(ComputerName) ? Environment.MachineName : ComputerName;
            uint result = (uint)NativeMethods.DKRpcInit(computerName, isRemote);
            // Any nonzero result marks the state Failed, and a later successful Init sets it back
            // to Connected.
            ConnectionState = result == 0 ? ServiceConnectionState.Connected : ServiceConnectionState.Failed;
            // The result is logged at Trace, so it shows only when LogHelper's level is Trace or
            // something more verbose.
            LogHelper.Log(LogLevel.Trace, "RpcCommMgr.Init(" + computerName + "): " + result);
            return result;
        }

        /// <summary>
        /// The ID goes to the export unchanged, so rejecting an unknown command is left to the
        /// service.
        /// </summary>
        public uint SendServiceCommand(uint messageId)
        {
            return NativeMethods.DKRpcSendServiceCommand(messageId);
        }

        public uint RequestDriveData()
        {
            return NativeMethods.DKRpcRequestDriveData();
        }

        public uint StartAnalysis(string volumeGuid)
        {
            return NativeMethods.DKRpcStartAnalysis(volumeGuid);
        }

        public uint SendVolumeCommand(uint messageId, string volumeGuid)
        {
            return NativeMethods.DKRpcSendVolumeCommand(messageId, volumeGuid);
        }

        /// <summary>
        /// All the volumes travel in one string, and nothing here checks its separator or format.
        /// </summary>
        public uint DKRpcSendMultiVolumeCommand(uint messageId, string volumeGuids)
        {
            return NativeMethods.DKRpcSendMultiVolumeCommand(messageId, volumeGuids);
        }

        public uint RequestFragsEliminated(string volumeGuid)
        {
            return NativeMethods.DKRpcRequestFragsEliminated(volumeGuid);
        }

        /// <summary>
        /// rangeDays is passed unchanged, and zero gets no special treatment here.
        /// </summary>
        public uint RequestRWSystemSummary(uint rangeDays)
        {
            return NativeMethods.DKRpcRequestRWSystemSummary(rangeDays);
        }

        public uint RequestRWVolumeSummary(string volumeGuids, uint rangeDays)
        {
            return NativeMethods.DKRpcRequestRWVolumeSummary(volumeGuids, rangeDays);
        }

        public uint RequestRecentlyFraggedFileList(string volumeGuids)
        {
            return NativeMethods.DKRpcRequestRecentlyFraggedFileList(volumeGuids);
        }

        public uint DkRpcSaveSchedule(string configXml)
        {
            return NativeMethods.DkRpcSaveSchedule(configXml);
        }

        public uint RequestRegistryData(uint type, string regPath, string regKey)
        {
            return NativeMethods.DKRpcRequestRegistryData(type, regPath, regKey);
        }

        /// <summary>
        /// dWordValue and strValue are both sent, whatever type is.
        /// </summary>
        public uint SaveRegistryData(uint type, string regPath, string regKey, uint dWordValue, string strValue)
        {
            return NativeMethods.DKRpcSaveRegistryData(type, regPath, regKey, dWordValue, strValue);
        }

        /// <summary>
        /// Sends the configuration in DKRpcSaveGeneralConfig's parameter order.
        /// </summary>
        public uint SaveGeneralConfig(DKConfig config)
        {
            // Each non-bool setting is cast to uint. The order must match the export's parameter
            // list exactly, because swapping two arguments of the same type would still compile
            // and send the wrong settings.
            return NativeMethods.DKRpcSaveGeneralConfig(
                config.AutoCheckWeekly,
                config.EnablePromotion,
                (uint)config.PromotionType,
                config.LogSvcStartStop,
                config.LogDfrgStartStop,
                config.LogVolInfo,
                config.LogFileInfo,
                config.LogDirectoryInfo,
                config.LogPageFileInfo,
                config.LogMFTInfo,
                config.LogOpsManagerInfo,
                config.EnablePowerManagement,
                (uint)config.VssOptionManual,
                (uint)config.VssOptionAuto,
                config.ShowVSSOptionDialog,
                config.CollectPerfDataNow,
                config.EnableDailyDataCollection,
                (uint)config.DataFileSizeMB,
                (uint)config.AutoDefragOption,
                (uint)config.Auto2DefragOption,
                (uint)config.ManualDefragOption,
                (uint)config.TVEAutoDefragOption,
                (uint)config.TVEAuto2DefragOption,
                (uint)config.TVEManualDefragOption,
                (uint)config.TveDefragOption,
                config.NewVolEnableAutoDefrag,
                config.NewVolEnableIntelliwrite,
                config.EnableDirConsolidation,
                config.AdminPermissionEnable);
        }

        /// <summary>
        /// The start date goes as separate year, month and day numbers, and nothing here checks
        /// that they form a valid date.
        /// </summary>
        public uint RequestJobLogData(string volumeGuids, uint numberOfDays, uint startYear, uint startMonth, uint startDay)
        {
            return NativeMethods.RequestJobLogData(volumeGuids, numberOfDays, startYear, startMonth, startDay);
        }

        public uint RequestGraphData(string volumeGuid, uint viewBy, uint graphRange)
        {
            return NativeMethods.RequestGraphData(volumeGuid, viewBy, graphRange);
        }

        /// <summary>
        /// All seven proxy values go in a single call, so they are saved together.
        /// </summary>
        public uint SaveProxyData(string address, string port, string userName, string password,
            bool requireAuthentication, bool useProxy, bool byPassLocal)
        {
            return NativeMethods.SaveProxyData(address, port, userName, password, requireAuthentication, useProxy, byPassLocal);
        }

        public uint RequestDirContent(string fullPath)
        {
            return NativeMethods.DKRpcRequestDirContent(fullPath);
        }

        public uint SaveExcludedItems(string listText)
        {
            return NativeMethods.DKRpcSaveExcludedItems(listText);
        }

        public uint SendActivationCode(string code)
        {
            return NativeMethods.DKRpcSendActivationCode(code);
        }

        public uint SendCdKey(string key)
        {
            return NativeMethods.DKRpcSendCdKey(key);
        }

        /// <summary>
        /// The hour count is a signed int passed unchanged, with no range check here.
        /// </summary>
        public uint SendActivationUserResponse(bool doActivateNow, int hoursTillNextReminder)
        {
            return NativeMethods.DKRpcSendActivationUserResponse(doActivateNow, hoursTillNextReminder);
        }

        public uint RequestIFAASTFile(string volumeList)
        {
            return NativeMethods.DKRpcRequestIFAASTFile(volumeList);
        }

        public uint SaveIFAASTFile(string fileList)
        {
            return NativeMethods.DKRpcSaveIFAASFile(fileList);
        }

        public uint RequestHandleFragAverageTime(uint rangeDays)
        {
            return NativeMethods.DKRpcRequestHandleFragAverageTime(rangeDays);
        }
    }
}
