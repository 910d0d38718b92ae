/*
 * Turns client calls into text messages for the service. InitRPC connects through Service.Connect
 * and records the computer name that later sends target; until it succeeds they target the local
 * machine name. The DKRpc methods format their arguments as strings and pass them to
 * SendCommandData, which builds a NUL-separated UTF-16 buffer, pins it with the endpoint names and
 * hands it to SendDataToService. ServiceExec2 and ServiceSendData call Service directly instead. A
 * failure comes back either as 0 with the status in the thread's last error, or, for
 * ServiceSendData, as the status itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

using ZalvodorService;

/// <summary>
/// The rest of Module1: MRPC's RPC client calls and the exports that NativeMethods names beside
/// DKRpcInit, DKRpcRequestDriveData and DKRpcSendServiceCommand. Each export sends its message ID
/// and its arguments to the service; the service answers through DK_Net.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// The computer the RPC client was initialised for, and the endpoints of both sides.
	/// </summary>
	internal static string rpcComputerName;
	internal const string ClientEndpoint = "DKUI";
	internal const string ServiceEndpoint = "Zalvodor";

	/// <summary>
	/// With SetLastError = true the runtime saves the thread's error straight after this call, so a
	/// caller that gets 0 back can read the rc through Marshal.GetLastWin32Error.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void SetLastError(uint errorCode);

	/// <summary>
	/// Encryption happens in MRPC's native part, which only the C++/CLI build has.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint DKRpcEncryptPwd(char* EncryptedString, char* plainText);

	//-------------------------------------------------------------------------

	/// <summary>
	/// Binds the client to the service on ComputerName. Returns nonzero on success; on failure it
	/// returns 0 and the RPC error is the thread's last error.
	/// </summary>
	internal static unsafe int InitRPC(char* ComputerName, int protocol, int flags, int isRemote)
	{
		// new string reads up to the first NUL, and a null pointer gives an empty name.
		string computerName = new string(ComputerName);
		uint rc = Service.Connect(computerName);
		if (rc != 0)
		{
			SetLastError(rc);
			return 0;
		}
		// The name is stored only after a successful connect, so a failed call leaves the earlier
		// name, or null, in place. While it is null, SendCommandData addresses the local machine
		// name.
		rpcComputerName = computerName;
		return 1;
	}

	/// <summary>
	/// Executes one command on the service. Returns nonzero on success; on failure it returns 0
	/// and the error is the thread's last error.
	/// </summary>
	internal static unsafe uint ServiceExec2(
		ulong wparam,
		char* pData,
		uint dwDataSize,
		ushort wDestination,
		uint dwVerificationType,
		uint flags)
	{
		// dwDataSize counts UTF-16 characters, not bytes, because this string constructor takes a
		// character length. A null pData sends an empty argument array.
		string data = pData == null ? null : new string(pData, 0, (int)dwDataSize);
		// Split keeps empty pieces, so the text a, NUL, b, NUL gives a, b and a trailing empty
		// string. The cast drops the upper 32 bits of wparam, so 0x100000005 becomes 5.
		uint rc = Service.Execute((uint)wparam, data == null ? new string[0] : data.Split('\0'));
		if (rc != 0)
		{
			SetLastError(rc);
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Hands one buffer to the service. Returns 1 on success, otherwise the RPC status.
	/// </summary>
	internal static unsafe uint ServiceSendData(
		char* MyComputer,
		char* MyEndpoint,
		char* szComputerName,
		char* szEndPoint,
		byte* pData,
		uint uSize,
		byte* pReply,
		int bAuthenticate,
		uint flags)
	{
		// uSize is a byte count, and pData must point to at least that many readable bytes.
		byte[] buffer = new byte[uSize];
		Marshal.Copy((IntPtr)pData, buffer, 0, (int)uSize);
		uint rc = Service.Receive(new string(szComputerName), buffer);
		// A Receive status of 0 is reported as 1; any other status is returned as it is.
		return rc == 0 ? 1 : rc;
	}

	/// <summary>
	/// Sends a message ID and its arguments as one buffer: UTF-16 text, the ID first, each field
	/// ended by a NUL.
	/// </summary>
	internal static unsafe uint SendCommandData(uint MessageID, params string[] args)
	{
		// For example, SendCommandData(8532, "X") builds 8532, NUL, X, NUL: seven characters, or
		// 14 bytes in UTF-16. A null argument appends nothing and becomes an empty field. An
		// argument that holds a NUL itself turns into two fields.
		StringBuilder text = new StringBuilder();
		text.Append(MessageID).Append('\0');
		foreach (string arg in args)
		{
			text.Append(arg).Append('\0');
		}
		// Encoding.Unicode gives little-endian UTF-16, and GetBytes adds no byte order mark.
		byte[] buffer = Encoding.Unicode.GetBytes(text.ToString());

		// Each fixed statement pins its string or array so the collector cannot move it while
		// native code reads it. The pointers are valid only until the block ends.
		fixed (char* myComputer = Environment.MachineName)
		fixed (char* myEndpoint = ClientEndpoint)
		fixed (char* computerName = rpcComputerName ?? Environment.MachineName)
		fixed (char* endpoint = ServiceEndpoint)
		fixed (byte* pData = buffer)
		{
			return SendDataToService(
				myComputer,
				myEndpoint,
				computerName,
				endpoint,
				pData,
				(uint)buffer.Length,
				0,
				0);
		}
	}

	//-------------------------------------------------------------------------

	internal static unsafe uint DKRpcStartAnalysis(char* strVolGUID)
	{
		// Every method below formats its arguments as text and returns SendCommandData's status. A
		// char pointer is read up to its first NUL, and a null pointer becomes an empty field.
		return SendCommandData(8532, new string(strVolGUID));
	}

	internal static unsafe uint DKRpcRequestFragsEliminated(char* strVolGUID)
	{
		return SendCommandData(9553, new string(strVolGUID));
	}

	/// <summary>
	/// rangeDays goes as decimal text, so 30 becomes the field "30".
	/// </summary>
	internal static uint DKRpcRequestRWSystemSummary(uint rangeDays)
	{
		return SendCommandData(9538, rangeDays.ToString());
	}

	internal static unsafe uint DKRpcRequestRWVolumeSummary(char* strVolGUIDs, uint rangeDays)
	{
		return SendCommandData(9540, new string(strVolGUIDs), rangeDays.ToString());
	}

	internal static unsafe uint DKRpcRequestRecentlyFraggedFileList(char* strVolGUIDs)
	{
		return SendCommandData(9545, new string(strVolGUIDs));
	}

	internal static unsafe uint DkRpcSaveSchedule(char* szConfigXml)
	{
		return SendCommandData(9526, new string(szConfigXml));
	}

	/// <summary>
	/// This method and DKRpcSendMultiVolumeCommand build the same buffer: the caller's MessageID
	/// followed by one GUID field.
	/// </summary>
	internal static unsafe uint DKRpcSendVolumeCommand(uint MessageID, char* strVolGUID)
	{
		return SendCommandData(MessageID, new string(strVolGUID));
	}

	internal static unsafe uint DKRpcRequestRegistryData(uint type, char* regPath, char* regKey)
	{
		// The fields go in parameter order, and the service reads them by position, so reordering
		// them changes their meaning.
		return SendCommandData(9619, type.ToString(), new string(regPath), new string(regKey));
	}

	internal static unsafe uint DKRpcSaveRegistryData(
		uint type,
		char* regPath,
		char* regKey,
		uint dWordValue,
		char* strvalue)
	{
		// Five fields follow 9621: type, path, key, the DWORD as decimal text, then the string
		// value.
		return SendCommandData(
			9621,
			type.ToString(),
			new string(regPath),
			new string(regKey),
			dWordValue.ToString(),
			new string(strvalue));
	}

	internal static unsafe uint DKRpcSendMultiVolumeCommand(uint MessageID, char* strVolGUID)
	{
		return SendCommandData(MessageID, new string(strVolGUID));
	}

	internal static uint DKRpcSaveGeneralConfig(
		int AutoCheckWeekly,
		int EnablePromotion,
		uint PromotionType,
		int LogSvcStartStop,
		int LogDfrgStartStop,
		int LogVolInfo,
		int LogFileInfo,
		int LogDirectoryInfo,
		int LogPageFileInfo,
		int LogMFTInfo,
		int LogOpsManagerInfo,
		int EnablePowerManagement,
		uint VssOptionManual,
		uint VssOptionAuto,
		int ShowVSSOptionDialog,
		int CollectPerfDataNow,
		int EnableDailyDataCollection,
		uint DataCollectSizeMB,
		uint AutoDefragOption,
		uint Auto2DefragOption,
		uint ManualDefragOption,
		uint TVEAutoDefragOption,
		uint TVEAuto2DefragOption,
		uint TVEManualDefragOption,
		uint TveDefragOption,
		int NewVolEnableAutoDefrag,
		int NewVolEnableIntelliwrite,
		int EnableDirConsolidation,
		int AdminPermissionEnable)
	{
		// Sends 29 fields after 8204, one for each parameter in declaration order. Ints go as
		// signed decimal text, so -1 becomes "-1". Adding, removing or reordering a parameter
		// shifts every later field.
		return SendCommandData(
			8204,
			AutoCheckWeekly.ToString(),
			EnablePromotion.ToString(),
			PromotionType.ToString(),
			LogSvcStartStop.ToString(),
			LogDfrgStartStop.ToString(),
			LogVolInfo.ToString(),
			LogFileInfo.ToString(),
			LogDirectoryInfo.ToString(),
			LogPageFileInfo.ToString(),
			LogMFTInfo.ToString(),
			LogOpsManagerInfo.ToString(),
			EnablePowerManagement.ToString(),
			VssOptionManual.ToString(),
			VssOptionAuto.ToString(),
			ShowVSSOptionDialog.ToString(),
			CollectPerfDataNow.ToString(),
			EnableDailyDataCollection.ToString(),
			DataCollectSizeMB.ToString(),
			AutoDefragOption.ToString(),
			Auto2DefragOption.ToString(),
			ManualDefragOption.ToString(),
			TVEAutoDefragOption.ToString(),
			TVEAuto2DefragOption.ToString(),
			TVEManualDefragOption.ToString(),
			TveDefragOption.ToString(),
			NewVolEnableAutoDefrag.ToString(),
			NewVolEnableIntelliwrite.ToString(),
			EnableDirConsolidation.ToString(),
			AdminPermissionEnable.ToString());
	}

	internal static unsafe uint DKRpcRequestJobLogData(
		char* strVolGUIDs,
		uint NumberOfDays,
		uint StartYear,
		uint StartMonth,
		uint StartDay)
	{
		// Five fields follow 9551: the GUID list, then the day count, year, month and day as
		// decimal text.
		return SendCommandData(
			9551,
			new string(strVolGUIDs),
			NumberOfDays.ToString(),
			StartYear.ToString(),
			StartMonth.ToString(),
			StartDay.ToString());
	}

	internal static unsafe uint DKRpcRequestGraphData(char* strVolGUID, uint ViewBy, uint GraphRange)
	{
		return SendCommandData(9547, new string(strVolGUID), ViewBy.ToString(), GraphRange.ToString());
	}

	internal static unsafe uint DKRpcSaveProxyData(
		char* strAddress,
		char* strPort,
		char* strUserName,
		char* strPassword,
		int bRequireAuthentication,
		int bUseProxy,
		int bByPassLocal)
	{
		// Seven fields follow 9544 in parameter order, and the three int flags go as decimal text.
		return SendCommandData(
			9544,
			new string(strAddress),
			new string(strPort),
			new string(strUserName),
			new string(strPassword),
			bRequireAuthentication.ToString(),
			bUseProxy.ToString(),
			bByPassLocal.ToString());
	}

	internal static unsafe uint DKRpcRequestDirContent(char* strVolGUID)
	{
		return SendCommandData(8638, new string(strVolGUID));
	}

	internal static unsafe uint DKRpcSaveExcludedItems(char* listTxt)
	{
		return SendCommandData(9576, new string(listTxt));
	}

	internal static unsafe uint DKRpcSendActivationCode(char* code)
	{
		return SendCommandData(9493, new string(code));
	}

	internal static unsafe uint DKRpcSendCdKey(char* code)
	{
		return SendCommandData(9484, new string(code));
	}

	internal static unsafe uint DKRpcSendActivationUserResponse(int DoActivateNow, int HoursTillNextReminder)
	{
		return SendCommandData(9488, DoActivateNow.ToString(), HoursTillNextReminder.ToString());
	}

	internal static unsafe uint DKRpcRequestIFAASTFile(char* VolumeList)
	{
		return SendCommandData(9614, new string(VolumeList));
	}

	internal static unsafe uint DKRpcSaveIFAASTfile(char* FileList)
	{
		return SendCommandData(9618, new string(FileList));
	}

	internal static uint DKRpcRequestHandleFragAverageTime(uint rangeDays)
	{
		return SendCommandData(9597, rangeDays.ToString());
	}

	internal static unsafe uint DKRpcSetDispDimensions(char* strVolGUID, uint AnalyzeClusterFactor, uint DefragClusterFactor)
	{
		// Three fields follow 8535: the GUID, then the analyze factor and the defrag factor.
		return SendCommandData(8535, new string(strVolGUID), AnalyzeClusterFactor.ToString(), DefragClusterFactor.ToString());
	}

	internal static unsafe uint DKRpcUpdateVolumeState(char* strVolGUID, int SSDState)
	{
		// SSDState is sent as signed decimal text after the GUID.
		return SendCommandData(8612, new string(strVolGUID), SSDState.ToString());
	}
}
