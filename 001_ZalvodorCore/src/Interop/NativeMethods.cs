using System.Runtime.InteropServices;
using System.Text;

namespace Zalvodor.Core.Interop
{
	public class NativeMethods
	{
        private NativeMethods()
        {
        }

        /// <summary>
        /// Every import uses Cdecl, which must match how MRPC.dll exports its functions or the
        /// stack is unbalanced on return. CharSet.Unicode passes strings as UTF-16.
        /// </summary>
        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcInit", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int DKRpcInit(string computerName, bool nIsRemote);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestDriveData", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestDriveData();

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcStartAnalysis", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcStartAnalysis([MarshalAs(UnmanagedType.LPWStr), In]string strVolGUID);

        /// <summary>
        /// Unmarked bool parameters marshal as 4-byte Win32 BOOL, so the native side must declare
        /// BOOL rather than a 1-byte bool.
        /// </summary>
        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSendServiceCommand", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSendServiceCommand(uint MessageID);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestFragsEliminated", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestFragsEliminated([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID); 

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestRWSystemSummary", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestRWSystemSummary(uint rangeDays);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestRWVolumeSummary", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestRWVolumeSummary([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUIDs, uint rangeDays);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestRecentlyFraggedFileList", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestRecentlyFraggedFileList([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUIDs);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DkRpcSaveSchedule", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DkRpcSaveSchedule([MarshalAs(UnmanagedType.LPWStr), In] string szConfigXml);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSendVolumeCommand", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSendVolumeCommand(uint MessageID, [MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestRegistryData", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestRegistryData(uint type, [MarshalAs(UnmanagedType.LPWStr), In] string regPath, [MarshalAs(UnmanagedType.LPWStr), In] string regKey);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSaveRegistryData", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSaveRegistryData(uint type, [MarshalAs(UnmanagedType.LPWStr), In] string regPath, [MarshalAs(UnmanagedType.LPWStr), In] string regKey, uint dWordValue, [MarshalAs(UnmanagedType.LPWStr), In] string strvalue);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSendMultiVolumeCommand", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSendMultiVolumeCommand(uint MessageID, [MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID);

        /// <summary>
        /// Arguments are positional, so their order must match the native signature exactly.
        /// DKConfig int properties go into uint slots, so a negative value arrives as a large
        /// unsigned number. DataPurgePeriodMonths and TVEBeforeAndAfterAnalysis have no parameter
        /// here, so they reach the service only through TveDefragOption or some other call.
        /// </summary>
        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSaveGeneralConfig", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSaveGeneralConfig(
           bool AutoCheckWeekly,
           bool EnablePromotion,
           uint PromotionType,
           bool LogSvcStartStop,
           bool LogDfrgStartStop,
           bool LogVolInfo,
           bool LogFileInfo,
           bool LogDirectoryInfo,
           bool LogPageFileInfo,
           bool LogMFTInfo,
           bool LogOpsManagerInfo,
           bool EnablePowerManagement,
           uint VssOptionManual,
           uint VssOptionAuto,
           bool ShowVSSOptionDialog,
           bool CollectPerfDataNow,
           bool EnableDailyDataCollection,
           uint DataCollectSizeMB,
           uint AutoDefragOption,
           uint Auto2DefragOption,
           uint ManualDefragOption,
           uint TVEAutoDefragOption,
           uint TVEAuto2DefragOption,
           uint TVEManualDefragOption,
           uint TveDefragOption,
           bool NewVolEnableAutoDefrag,
           bool NewVolEnableIntelliwrite,
           bool EnableDirConsolidation,
           bool AdminPermissionEnable);

        /// <summary>
        /// The managed names below drop the DKRpc prefix. Binding uses EntryPoint, so renaming the
        /// C# method is harmless, but EntryPoint must keep the exported name.
        /// </summary>
        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestJobLogData", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint RequestJobLogData([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUIDs, uint NumberOfDays, uint StartYear, uint StartMonth, uint StartDay);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestGraphData", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint RequestGraphData([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID, uint ViewBy, uint GraphRange);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSaveProxyData", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint SaveProxyData([MarshalAs(UnmanagedType.LPWStr), In] string strAddress, [MarshalAs(UnmanagedType.LPWStr), In] string strPort, [MarshalAs(UnmanagedType.LPWStr), In] string strUserName, [MarshalAs(UnmanagedType.LPWStr), In] string strPassword, bool bRequireAuthentication, bool bUseProxy, bool bByPassLocal);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestDirContent", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestDirContent([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSaveExcludedItems", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSaveExcludedItems([MarshalAs(UnmanagedType.LPWStr), In] string listTxt);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSendActivationCode", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSendActivationCode([MarshalAs(UnmanagedType.LPWStr), In] string code);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSendCdKey", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSendCdKey([MarshalAs(UnmanagedType.LPWStr), In] string code);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSendActivationUserResponse", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSendActivationUserResponse(bool DoActivateNow, int HoursTillNextReminder);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestIFAASTFile", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestIFAASTFile([MarshalAs(UnmanagedType.LPWStr), In] string VolumeList);

        /// <summary>
        /// The managed name differs in spelling and case from EntryPoint "DKRpcSaveIFAASTfile".
        /// Only the EntryPoint string has to match the export.
        /// </summary>
        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSaveIFAASTfile", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSaveIFAASFile([MarshalAs(UnmanagedType.LPWStr), In] string FileList);

        /// <summary>
        /// Public, unlike the other imports. The caller must size the StringBuilder beforehand,
        /// because native code writes into its buffer and cannot grow it.
        /// </summary>
        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcEncryptPwd", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DKRpcEncryptPwd([MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder EncryptedString, [MarshalAs(UnmanagedType.LPWStr), In] string plainText);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcRequestHandleFragAverageTime", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcRequestHandleFragAverageTime(uint rangeDays);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcSetDispDimensions", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcSetDispDimensions([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID, uint AnalyzeClusterFactor, uint DefragClusterFactor);

        [DllImport("MRPC.dll", CharSet = CharSet.Unicode, EntryPoint = "DKRpcUpdateVolumeState", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint DKRpcUpdateVolumeState([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID, bool SSDState);
	}
}
