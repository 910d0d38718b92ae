/*
 * Forwards managed calls to the native entry points on Module1, with one thin wrapper per export.
 * Each string argument is pinned with fixed only for the length of its native call, so the native
 * side gets a stable pointer to the characters but cannot rely on it once the call returns. Most
 * bool arguments are turned into 1 or 0 before the call, and results are handed back unchanged
 * apart from the int cast in DKRpcInit. DKRpcEncryptPwd is the one wrapper that reads text back,
 * copying a natively filled char buffer into a caller-supplied StringBuilder. The class keeps no
 * state between calls.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Zalvodor.Core.Interop
{
	public class NativeMethods
	{
        /// <summary>
        /// Every member is static, so the private constructor only stops code outside the class
        /// from creating pointless instances.
        /// </summary>
        private NativeMethods()
        {
        }

        /// <summary>
        /// Each method hands its call to its MRPC export; strings pass as pointers to their
        /// UTF-16 characters.
        /// </summary>
        internal static unsafe int DKRpcInit(string computerName, bool nIsRemote)
        {
            // Pinning a null string yields a null pointer in C#, so a null argument here, as in
            // every wrapper below, reaches native code as a null pointer instead of throwing on
            // the managed side.
            fixed (char* pcomputerName = computerName)
            {
                // nIsRemote is passed as a bool without the 1/0 conversion used elsewhere, and
                // this is the only wrapper whose result is cast to int instead of returned as
                // uint.
                return (int)Module1.DKRpcInit(pcomputerName, nIsRemote);
            }
        }

        internal static uint DKRpcRequestDriveData()
        {
            return Module1.DKRpcRequestDriveData();
        }

        internal static unsafe uint DKRpcStartAnalysis([MarshalAs(UnmanagedType.LPWStr), In]string strVolGUID)
        {
            // The pin lasts only for this block; the pointer must not be used after the call
            // returns.
            fixed (char* pstrVolGUID = strVolGUID)
            {
                return Module1.DKRpcStartAnalysis(pstrVolGUID);
            }
        }

        /// <summary>
        /// bool parameters reach MRPC as a 4-byte Win32 BOOL, 1 or 0.
        /// </summary>
        internal static uint DKRpcSendServiceCommand(uint MessageID)
        {
            return Module1.DKRpcSendServiceCommand(MessageID);
        }

        internal static unsafe uint DKRpcRequestFragsEliminated([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID)
        {
            fixed (char* pstrVolGUID = strVolGUID)
            {
                return Module1.DKRpcRequestFragsEliminated(pstrVolGUID);
            }
        } 

        /// <summary>
        /// rangeDays passes through unchecked, so any range decisions belong to the native side.
        /// </summary>
        internal static uint DKRpcRequestRWSystemSummary(uint rangeDays)
        {
            return Module1.DKRpcRequestRWSystemSummary(rangeDays);
        }

        internal static unsafe uint DKRpcRequestRWVolumeSummary([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUIDs, uint rangeDays)
        {
            fixed (char* pstrVolGUIDs = strVolGUIDs)
            {
                return Module1.DKRpcRequestRWVolumeSummary(pstrVolGUIDs, rangeDays);
            }
        }

        internal static unsafe uint DKRpcRequestRecentlyFraggedFileList([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUIDs)
        {
            fixed (char* pstrVolGUIDs = strVolGUIDs)
            {
                return Module1.DKRpcRequestRecentlyFraggedFileList(pstrVolGUIDs);
            }
        }

        /// <summary>
        /// The managed name keeps the Dk casing of its export. The text is passed as is; nothing
        /// here parses or checks it.
        /// </summary>
        internal static unsafe uint DkRpcSaveSchedule([MarshalAs(UnmanagedType.LPWStr), In] string szConfigXml)
        {
            fixed (char* pszConfigXml = szConfigXml)
            {
                return Module1.DkRpcSaveSchedule(pszConfigXml);
            }
        }

        internal static unsafe uint DKRpcSendVolumeCommand(uint MessageID, [MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID)
        {
            fixed (char* pstrVolGUID = strVolGUID)
            {
                return Module1.DKRpcSendVolumeCommand(MessageID, pstrVolGUID);
            }
        }

        internal static unsafe uint DKRpcRequestRegistryData(uint type, [MarshalAs(UnmanagedType.LPWStr), In] string regPath, [MarshalAs(UnmanagedType.LPWStr), In] string regKey)
        {
            // Stacked fixed statements keep both strings pinned together until the call returns,
            // and either one may independently arrive as a null pointer.
            fixed (char* pregPath = regPath)
            fixed (char* pregKey = regKey)
            {
                return Module1.DKRpcRequestRegistryData(type, pregPath, pregKey);
            }
        }

        internal static unsafe uint DKRpcSaveRegistryData(uint type, [MarshalAs(UnmanagedType.LPWStr), In] string regPath, [MarshalAs(UnmanagedType.LPWStr), In] string regKey, uint dWordValue, [MarshalAs(UnmanagedType.LPWStr), In] string strvalue)
        {
            fixed (char* pregPath = regPath)
            fixed (char* pregKey = regKey)
            fixed (char* pstrvalue = strvalue)
            {
                // Both the numeric and the string value are always passed; this wrapper does not
                // choose between them based on type.
                return Module1.DKRpcSaveRegistryData(type, pregPath, pregKey, dWordValue, pstrvalue);
            }
        }

        internal static unsafe uint DKRpcSendMultiVolumeCommand(uint MessageID, [MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID)
        {
            fixed (char* pstrVolGUID = strVolGUID)
            {
                // Same shape as DKRpcSendVolumeCommand, but forwarded to a different export; the
                // string is passed unchanged.
                return Module1.DKRpcSendMultiVolumeCommand(MessageID, pstrVolGUID);
            }
        }

        /// <summary>
        /// Arguments are positional, so their order must match the native signature exactly.
        /// DKConfig int properties go into uint slots, so a negative value arrives as a large
        /// unsigned number. DataPurgePeriodMonths and TVEBeforeAndAfterAnalysis have no parameter
        /// here, so they reach the service only through TveDefragOption or some other call.
        /// </summary>
        internal static uint DKRpcSaveGeneralConfig(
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
           bool AdminPermissionEnable)
        {
            // The 29 arguments go across in declaration order. The 18 bools are converted to 1 or
            // 0 and the 11 uints pass through untouched, so inserting or moving a parameter shifts
            // every later value.
            return Module1.DKRpcSaveGeneralConfig(AutoCheckWeekly ? 1 : 0, EnablePromotion ? 1 : 0, PromotionType, LogSvcStartStop ? 1 : 0, LogDfrgStartStop ? 1 : 0, LogVolInfo ? 1 : 0, LogFileInfo ? 1 : 0, LogDirectoryInfo ? 1 : 0, LogPageFileInfo ? 1 : 0, LogMFTInfo ? 1 : 0, LogOpsManagerInfo ? 1 : 0, EnablePowerManagement ? 1 : 0, VssOptionManual, VssOptionAuto, ShowVSSOptionDialog ? 1 : 0, CollectPerfDataNow ? 1 : 0, EnableDailyDataCollection ? 1 : 0, DataCollectSizeMB, AutoDefragOption, Auto2DefragOption, ManualDefragOption, TVEAutoDefragOption, TVEAuto2DefragOption, TVEManualDefragOption, TveDefragOption, NewVolEnableAutoDefrag ? 1 : 0, NewVolEnableIntelliwrite ? 1 : 0, EnableDirConsolidation ? 1 : 0, AdminPermissionEnable ? 1 : 0);
        }

        /// <summary>
        /// The managed names below drop the DKRpc prefix of the export they call.
        /// </summary>
        internal static unsafe uint RequestJobLogData([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUIDs, uint NumberOfDays, uint StartYear, uint StartMonth, uint StartDay)
        {
            fixed (char* pstrVolGUIDs = strVolGUIDs)
            {
                // The day count and start date are plain uints; nothing here checks that they form
                // a valid date.
                return Module1.DKRpcRequestJobLogData(pstrVolGUIDs, NumberOfDays, StartYear, StartMonth, StartDay);
            }
        }

        internal static unsafe uint RequestGraphData([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID, uint ViewBy, uint GraphRange)
        {
            fixed (char* pstrVolGUID = strVolGUID)
            {
                return Module1.DKRpcRequestGraphData(pstrVolGUID, ViewBy, GraphRange);
            }
        }

        internal static unsafe uint SaveProxyData([MarshalAs(UnmanagedType.LPWStr), In] string strAddress, [MarshalAs(UnmanagedType.LPWStr), In] string strPort, [MarshalAs(UnmanagedType.LPWStr), In] string strUserName, [MarshalAs(UnmanagedType.LPWStr), In] string strPassword, bool bRequireAuthentication, bool bUseProxy, bool bByPassLocal)
        {
            // All four strings stay pinned together until the single native call returns, and each
            // may arrive as a null pointer.
            fixed (char* pstrAddress = strAddress)
            fixed (char* pstrPort = strPort)
            fixed (char* pstrUserName = strUserName)
            fixed (char* pstrPassword = strPassword)
            {
                // Only the three flags are converted; the four strings are passed as pointers.
                return Module1.DKRpcSaveProxyData(pstrAddress, pstrPort, pstrUserName, pstrPassword, bRequireAuthentication ? 1 : 0, bUseProxy ? 1 : 0, bByPassLocal ? 1 : 0);
            }
        }

        internal static unsafe uint DKRpcRequestDirContent([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID)
        {
            fixed (char* pstrVolGUID = strVolGUID)
            {
                return Module1.DKRpcRequestDirContent(pstrVolGUID);
            }
        }

        internal static unsafe uint DKRpcSaveExcludedItems([MarshalAs(UnmanagedType.LPWStr), In] string listTxt)
        {
            fixed (char* plistTxt = listTxt)
            {
                // The list text is passed unchanged, with no parsing or splitting on the managed
                // side.
                return Module1.DKRpcSaveExcludedItems(plistTxt);
            }
        }

        internal static unsafe uint DKRpcSendActivationCode([MarshalAs(UnmanagedType.LPWStr), In] string code)
        {
            fixed (char* pcode = code)
            {
                return Module1.DKRpcSendActivationCode(pcode);
            }
        }

        internal static unsafe uint DKRpcSendCdKey([MarshalAs(UnmanagedType.LPWStr), In] string code)
        {
            fixed (char* pcode = code)
            {
                return Module1.DKRpcSendCdKey(pcode);
            }
        }

        internal static uint DKRpcSendActivationUserResponse(bool DoActivateNow, int HoursTillNextReminder)
        {
            // Only DoActivateNow is converted; the hour count is passed as a signed int, negatives
            // included.
            return Module1.DKRpcSendActivationUserResponse(DoActivateNow ? 1 : 0, HoursTillNextReminder);
        }

        internal static unsafe uint DKRpcRequestIFAASTFile([MarshalAs(UnmanagedType.LPWStr), In] string VolumeList)
        {
            fixed (char* pVolumeList = VolumeList)
            {
                return Module1.DKRpcRequestIFAASTFile(pVolumeList);
            }
        }

        /// <summary>
        /// The managed name differs in spelling and case from the export DKRpcSaveIFAASTfile.
        /// </summary>
        internal static unsafe uint DKRpcSaveIFAASFile([MarshalAs(UnmanagedType.LPWStr), In] string FileList)
        {
            fixed (char* pFileList = FileList)
            {
                // The file list is passed unchanged, with no parsing on the managed side.
                return Module1.DKRpcSaveIFAASTfile(pFileList);
            }
        }

        /// <summary>
        /// Public, unlike the other methods. The caller must size the StringBuilder beforehand,
        /// because native code writes into its buffer and cannot grow it.
        /// </summary>
        public static unsafe uint DKRpcEncryptPwd([MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder EncryptedString, [MarshalAs(UnmanagedType.LPWStr), In] string plainText)
        {
            // The buffer is sized from Capacity, not Length, and starts zero-filled, so any slot
            // the native code leaves unwritten reads as '\0'. With a Capacity of 0 the array is
            // empty, and fixed then yields a null pointer.
            char[] buffer = new char[EncryptedString.Capacity];
            uint result;
            fixed (char* pEncryptedString = buffer)
            fixed (char* pplainText = plainText)
            {
                // The status is kept in a local so the buffer can be copied after the pins are
                // released.
                result = Module1.DKRpcEncryptPwd(pEncryptedString, pplainText);
            }
            // Clearing first makes the result replace, not extend, whatever text the builder held
            // before.
            EncryptedString.Length = 0;
            // Trailing zero chars are dropped. Example: with a capacity of 8 and "abc" written by
            // native code, the buffer is "abc" followed by five '\0', and the builder ends up
            // holding "abc".
            EncryptedString.Append(new string(buffer).TrimEnd('\0'));
            // The native status is returned as is; the text is copied back whatever that status
            // is.
            return result;
        }

        internal static uint DKRpcRequestHandleFragAverageTime(uint rangeDays)
        {
            return Module1.DKRpcRequestHandleFragAverageTime(rangeDays);
        }

        internal static unsafe uint DKRpcSetDispDimensions([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID, uint AnalyzeClusterFactor, uint DefragClusterFactor)
        {
            fixed (char* pstrVolGUID = strVolGUID)
            {
                // Both cluster factors are passed unchanged, with no range check.
                return Module1.DKRpcSetDispDimensions(pstrVolGUID, AnalyzeClusterFactor, DefragClusterFactor);
            }
        }

        internal static unsafe uint DKRpcUpdateVolumeState([MarshalAs(UnmanagedType.LPWStr), In] string strVolGUID, bool SSDState)
        {
            fixed (char* pstrVolGUID = strVolGUID)
            {
                // SSDState is converted to 1 or 0 before the call.
                return Module1.DKRpcUpdateVolumeState(pstrVolGUID, SSDState ? 1 : 0);
            }
        }
	}
}
