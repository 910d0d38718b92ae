/*
 * Module1 collects the native entry points this program calls, from Win32 crypto, registry,
 * Winsock, RPC and the C and C++ runtimes, together with managed helpers that sit on top of them.
 * One group of helpers reads a provider handle from the start of a Crypto object to fill buffers
 * with random bytes. Another sends buffers to a service and turns its status codes into
 * Win32-style results. DispatchCommand routes numeric command codes to handler methods. The rest
 * runs module startup and teardown: Initialize raises domainCount before InitializeModule runs,
 * and DomainUnload or Cleanup lowers it again. The call that brings the count to zero also tears
 * down the default domain, while a reference-counted lock object and two encoded exit lists
 * support that sequence.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

using CrtImplementationDetails;

using ProgressState = CrtImplementationDetails.Progress.State;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address for the life of the domain,
	/// so native code may hold pointers to them.
	/// </summary>
	[FixedAddressValueType]
	internal static ProgressState stateVtables;
	/// <summary>
	/// Only ResetIsDefaultDomain touches this flag here, and it sets it back to false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;
	/// <summary>
	/// Each ProgressState field starts at NotStarted and is put back there by its matching Reset
	/// method, so a later startup pass begins from the first step.
	/// </summary>
	[FixedAddressValueType]
	internal static ProgressState stateNative;
	/// <summary>
	/// The per-process progress marker. ResetPerProcessState is the only code here that writes it.
	/// </summary>
	[FixedAddressValueType]
	internal static ProgressState statePerProcess;
	/// <summary>
	/// DomainUnload sets this to 1 with Interlocked.Exchange and acts only when the old value was
	/// 0, so teardown runs at most once until ResetUninitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;
	/// <summary>
	/// DomainUnload does nothing while this is 0, so a module whose startup never set it is never
	/// torn down by that handler. ResetInitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;
	/// <summary>
	/// The per-domain progress marker, cleared by ResetPerAppDomainState.
	/// </summary>
	[FixedAddressValueType]
	internal static ProgressState statePerAppDomain;
	/// <summary>
	/// The capacity of the per-domain exit list in entries, not in bytes. _initatexit_app_domain
	/// sets it to 32 for a 256-byte block of 8-byte slots.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;
	/// <summary>
	/// Holds the start of the per-domain exit list as an encoded pointer, so it must go through
	/// DecodePointer before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate* <void>* __onexitbegin_app_domain;
	/// <summary>
	/// The per-domain end pointer. _initatexit_app_domain gives it the same encoded value as the
	/// begin pointer, which marks the list as empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate* <void>* __onexitend_app_domain;
	/// <summary>
	/// Counts InitializeLock calls that have not yet been matched by TerminateLock. AddLockRef
	/// resets it to 0 when it creates a new lock object and then raises it to 1.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;
	/// <summary>
	/// Holds the raw value of a GCHandle for the lock object. Null means no handle is stored, and
	/// GetLockHandle then returns null instead of building a GCHandle.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	//-------------------------------------------------------------------------

	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// Returns what EncodePointer produces for a null pointer in this process, which is the value
	/// to compare an encoded pointer against when testing for null.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain pass their exit-list blocks through this. Anything
	/// stored this way must go through DecodePointer before it is used as an address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// From here on, most imports use the Cdecl convention with SetLastError set, and pointer-sized
	/// native handles are declared as ulong or as typed pointers.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* lstrcpyW(char* destination, char* source);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LocalFree(void* memory);

	/// <summary>
	/// The CryptoAPI imports return nonzero on success and zero on failure, and the cause of a
	/// failure is read with GetLastError. Provider, key and hash handles all travel as ulong
	/// values.
	/// </summary>
	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptHashData(ulong hash, byte* data, uint dataLength, uint flags);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptGetUserKey(ulong provider, uint keySpec, ulong* userKey);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CryptDestroyHash(ulong hash);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptDecrypt(ulong key, ulong hash, int final, uint flags, byte* data, uint* dataLength);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CryptDestroyKey(ulong key);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

	/// <summary>
	/// CryptGenKey, CryptDeriveKey and CryptImportKey each write a new key handle through their
	/// last argument. CryptDestroyKey releases such a handle.
	/// </summary>
	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptGenKey(ulong provider, uint algId, uint flags, ulong* key);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LocalAlloc(uint flags, ulong bytes);

	/// <summary>
	/// CryptCreateHash writes a hash handle that is fed by CryptHashData, read by CryptGetHashParam
	/// and released by CryptDestroyHash.
	/// </summary>
	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptCreateHash(ulong provider, uint algId, ulong key, uint flags, ulong* hash);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptEncrypt(ulong key, ulong hash, int final, uint flags, byte* data, uint* dataLength, uint bufferLength);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptImportKey(ulong provider, byte* data, uint dataLength, ulong publicKey, uint flags, ulong* key);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptGenRandom(ulong provider, uint length, byte* buffer);

	/// <summary>
	/// GenerateRandom, DKRpcInit and the DKRpc request methods call this right after a failing
	/// call, before any other call can replace the thread's last error.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int lstrlenW(char* text);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MultiByteToWideChar(uint codePage, uint flags, sbyte* multiByte, int multiByteLength, char* wide, int wideLength);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* strncpy(sbyte* destination, sbyte* source, ulong count);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wide, int wideLength, sbyte* multiByte, int multiByteLength, sbyte* defaultChar, int* usedDefaultChar);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CryptReleaseContext(ulong provider, uint flags);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptGetKeyParam(ulong key, uint param, byte* data, uint* dataLength, uint flags);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* wcsncpy(char* destination, char* source, ulong count);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptDeriveKey(ulong provider, uint algId, ulong baseData, uint flags, ulong* key);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptAcquireContextW(ulong* provider, char* container, char* providerName, uint providerType, uint flags);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptExportKey(ulong key, ulong exportKey, uint blobType, uint flags, byte* data, uint* dataLength);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CryptGetHashParam(ulong hash, uint param, byte* data, uint* dataLength, uint flags);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RegisterFacetNative(std.locale.facet* facet);

	/// <summary>
	/// The C++ allocation pair. Deallocate and DestroyFacetNode release memory with delete, so
	/// whatever they free must have come from this allocator and not from LocalAlloc or
	/// AllocHGlobal.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong size);

	/// <summary>
	/// The registry imports take typed key pointers. A key opened or created through RegOpenKeyExW
	/// or RegCreateKeyExW stays open until it is passed to RegCloseKey.
	/// </summary>
	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCloseKey(HKEY__* key);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcscpy_s(char* destination, ulong size, char* source);

	/// <summary>
	/// DeleteCriticalSection releases the system resources of a critical section, and the structure
	/// must not be used again afterwards.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegEnumKeyExW(HKEY__* key, uint index, char* name, uint* nameLength, uint* reserved, char* className, uint* classLength, _FILETIME* lastWriteTime);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcscat_s(char* destination, ulong size, char* source);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegOpenKeyExW(HKEY__* key, char* subKey, uint options, uint access, HKEY__** result);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* exceptionObject, int state);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* memory);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _itow_s(int value, char* buffer, ulong size, int radix);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* buildObject);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* memory);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegDeleteKeyW(HKEY__* key, char* subKey);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* moduleName);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* destination, void* source, ulong count);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowOutOfRange(sbyte* message);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowLengthError(sbyte* message);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ConstructException(std.exception* target, std.exception* source);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ConstructException(std.exception* target, sbyte** message);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyException(std.exception* target);

	/// <summary>
	/// DkSvcValidate has no DllImport attribute, so it is not looked up in a named DLL and instead
	/// binds as an unmanaged method of this module.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint DkSvcValidate(void* IDL_handle, uint uSize, byte* pData, ulong PtrToken);

	/// <summary>
	/// The RPC imports return an RPC status as int, where 0 means success. Strings passed to them
	/// are UTF-16, declared here as ushort pointers.
	/// </summary>
	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcServerUseProtseqEpW(ushort* protocolSequence, uint maxCalls, ushort* endpoint, void* securityDescriptor);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcBindingFree(void** binding);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int RpcServerListen(uint minCalls, uint maxCalls, uint dontWait);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OutputDebugStringW(char* text);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetComputerNameW(char* buffer, uint* size);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* NewArray(ulong size);

	/// <summary>
	/// Declared the same way as DkSvcValidate: unmanaged, with PreserveSig, and with no DLL name.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint DkSvcExec(void* IDL_handle, char* computerName, char* endpoint, uint uSize, byte* pData, ulong token, int authenticate, uint flags);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcsncpy_s(char* destination, ulong size, char* source, ulong count);

	/// <summary>
	/// A string binding built with RpcStringBindingComposeW is released with RpcStringFreeW. A
	/// binding handle from RpcBindingFromStringBindingW is released with RpcBindingFree, which
	/// takes a pointer to the handle.
	/// </summary>
	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcBindingFromStringBindingW(ushort* stringBinding, void** binding);

	/// <summary>
	/// The Winsock imports need WSAStartup first and one WSACleanup per successful start. Their
	/// failures are read with WSAGetLastError, not GetLastError.
	/// </summary>
	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int connect(ulong socketHandle, sockaddr* address, int addressLength);

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* inet_ntoa(in_addr address);

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WSAAddressToStringW(sockaddr* address, uint addressLength, _WSAPROTOCOL_INFOW* protocolInfo, char* buffer, uint* bufferLength);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong wcstombs(sbyte* destination, char* source, ulong count);

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WSAStartup(ushort version, WSAData* data);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcBindingSetAuthInfoW(void* binding, ushort* serverPrincipal, uint authenticationLevel, uint authenticationService, void* authIdentity, uint authorizationService);

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int WSAGetLastError();

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ushort htons(ushort value);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetComputerNameExW(_COMPUTER_NAME_FORMAT format, char* buffer, uint* size);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int strcpy_s(sbyte* destination, ulong size, sbyte* source);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcStringFreeW(ushort** text);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcBindingToStringBindingW(void* binding, ushort** stringBinding);

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int WSACleanup();

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetVersionExW(_OSVERSIONINFOW* versionInfo);

	/// <summary>
	/// socket returns the handle as ulong, and closesocket takes the same value back.
	/// </summary>
	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ulong socket(int family, int type, int protocol);

	/// <summary>
	/// Each module loaded with LoadLibraryW is balanced by one FreeLibrary on the handle it
	/// returned.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* LoadLibraryW(char* fileName);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcStringBindingParseW(ushort* stringBinding, ushort** objectUuid, ushort** protocolSequence, ushort** networkAddress, ushort** endpoint, ushort** options);

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int closesocket(ulong socketHandle);

	[DllImport("WS2_32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe hostent* gethostbyname(sbyte* name);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wcsnicmp(char* first, char* second, ulong count);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcBindingServerFromClient(void* clientBinding, void** serverBinding);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FreeLibrary(HINSTANCE__* module);

	[DllImport("RPCRT4.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcStringBindingComposeW(ushort* objectUuid, ushort* protocolSequence, ushort* networkAddress, ushort* endpoint, ushort* options, ushort** stringBinding);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wcsicmp(char* first, char* second);

	/// <summary>
	/// Declared like DkSvcValidate, without a DLL name. It returns the destination pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* RtlSecureZeroMemory(void* destination, ulong length);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OrphanAll(std._Container_base0* container);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegSetValueExW(HKEY__* key, char* valueName, uint reserved, uint type, byte* data, uint dataLength);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegQueryValueExW(HKEY__* key, char* valueName, uint* reserved, uint* type, byte* data, uint* dataLength);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCreateKeyExW(HKEY__* key, char* subKey, uint reserved, char* className, uint options, uint access, _SECURITY_ATTRIBUTES* securityAttributes, HKEY__** result, uint* disposition);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong GetLocaleId(std.locale.id* id);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale.facet* ReleaseFacet(std.locale.facet* facet);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	internal static extern unsafe char WidenChar(std.bf* facet, sbyte value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong GetFacet(std.locale.facet** facet, std.locale* locale);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsStreamGood(std.ios_base* stream);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetStreamFlags(std.ios_base* stream);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long StreamWidth(std.ios_base* stream);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long StreamWidth(std.ios_base* stream, long width);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale* GetStreamLocale(std.ios_base* stream, std.locale* locale);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStreamBuffer(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyIos(std.wios* ios);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetStreamState(std.wios* ios, int state, [MarshalAs(UnmanagedType.U1)] bool reraise);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wstreambuf* GetStreamBuffer(std.wios* ios);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyOutputStream(std.wostream* stream);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* WriteValue(std.wostream* stream, [MarshalAs(UnmanagedType.U1)] bool value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* WriteValue(std.wostream* stream, ushort value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* WriteValue(std.wostream* stream, int value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* WriteValue(std.wostream* stream, uint value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* WriteUnsigned(std.wostream* stream, uint value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* WriteValue(std.wostream* stream, long value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* WriteValue(std.wostream* stream, ulong value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* FlushStream(std.wostream* stream);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort PutChar(std.wstreambuf* buffer, [MarshalAs(UnmanagedType.U2)] char value);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetPutPointer(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetPutEnd(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetPutBase(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetGetPointer(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetGetEnd(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AdvanceGetPointer(std.wstreambuf* buffer, int count);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetGetArea(std.wstreambuf* buffer, char* first, char* next, char* last);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetGetBase(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AdvancePutPointer(std.wstreambuf* buffer, int count);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPutArea(std.wstreambuf* buffer, char* first, char* last);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPutArea(std.wstreambuf* buffer, char* first, char* next, char* last);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetBufferEnd(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	internal static extern unsafe char GetFillChar(std.wios* ios);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wios* ConstructIos(std.wios* ios);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* ConstructOutputStream(std.wostream* stream, std.wstreambuf* buffer, [MarshalAs(UnmanagedType.U1)] bool isStandard, int mode);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wstreambuf* ConstructStreamBuffer(std.wstreambuf* buffer);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.wostream* GetTiedStream(std.wios* ios);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FinishOutput(std.wostream* stream);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long WriteChars(std.wstreambuf* buffer, char* text, long count);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CompareStringW(uint locale, uint flags, char* first, int firstLength, char* second, int secondLength);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale._Locimp* GetGlobalLocale();

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsExceptionInFlight();

	/// <summary>
	/// RemoveRegisteredFacets uses this pair with lock id 0. Every EnterNativeLock must be matched
	/// by a LeaveNativeLock on the same id.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void EnterNativeLock(int lockId);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void LeaveNativeLock(int lockId);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bad_cast* ConstructBadCast(std.bad_cast* target, sbyte* message);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// _amsg_exit ends the process with the given runtime error code and does not return.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int code);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint milliseconds);

	/// <summary>
	/// UninitializeDefaultDomainCallback calls _cexit only when initializedNativeFromCctor is set.
	/// _cexit runs the C runtime's exit processing without ending the process.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

	/// <summary>
	/// terminate ends the process through the C++ termination path and does not return.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	//-------------------------------------------------------------------------

	internal static unsafe void InitializeCrypto(Crypto* t)
	{
		// Setup is handed entirely to awe, with 0 and false as its other two arguments.
		awe(t, 0L, false);
	}

	/// <summary>
	/// Fills exactly 4 bytes from the provider handle held in the first 8 bytes of the Crypto
	/// object. It returns 0 on success or the Win32 error from GetLastError.
	/// </summary>
	internal static unsafe uint GenerateRandom(Crypto* t, uint* random)
	{
		// dwErr starts at 0, so a successful CryptGenRandom leaves the method returning 0.
		uint dwErr = 0;

		// The provider handle is read as the first 8 bytes of the Crypto object, so that object
		// must already hold an acquired provider before this is called.
		if (CryptGenRandom(
				*(ulong*)t,
				sizeof(uint),
				(byte*)random) == 0)
		{
			// The error is captured at once, before any other call can overwrite it. The contents
			// of random are not defined by this method on failure.
			dwErr = GetLastError();
		}
		return dwErr;
	}

	/// <summary>
	/// Same as the 4-byte form, but fills 8 bytes.
	/// </summary>
	internal static unsafe uint GenerateRandom(Crypto* t, ulong* random)
	{
		uint dwErr = 0;

		// sizeof(ulong) is 8, so all eight bytes of *random are requested in one call.
		if (CryptGenRandom(
				*(ulong*)t,
				sizeof(ulong),
				(byte*)random) == 0)
		{
			dwErr = GetLastError();
		}
		return dwErr;
	}

	/// <summary>
	/// Fills bufferLen bytes. The buffer must hold at least that many, and a length of 0 asks for
	/// nothing.
	/// </summary>
	internal static unsafe uint GenerateRandom(Crypto* t, byte* buffer, uint bufferLen)
	{
		uint dwErr = 0;

		// bufferLen is passed through unchanged, so the caller's buffer length and this count must
		// agree.
		if (CryptGenRandom(
				*(ulong*)t,
				bufferLen,
				buffer) == 0)
		{
			dwErr = GetLastError();
		}
		return dwErr;
	}

	//-------------------------------------------------------------------------

	internal static unsafe void RegisterRegistryCleanup()
	{
		// Registered on the process-wide exit list, not the per-domain one.
		_atexit_m((delegate* <void>)(&ayl));
	}

	internal static unsafe int ReadBinaryValue(
		EsiRegBase* t,
		HKEY__* hKeyParent,
		[MarshalAs(UnmanagedType.U2)] char RegPathName,
		[MarshalAs(UnmanagedType.U2)] char RegValueName,
		byte* pBinData,
		uint Length)
	{
		return 0;
	}

	internal static unsafe int WriteBinaryValue(
		EsiRegBase* t,
		HKEY__* hKeyParent,
		[MarshalAs(UnmanagedType.U2)] char RegPathName,
		[MarshalAs(UnmanagedType.U2)] char RegValueName,
		byte* pBinData,
		uint Length)
	{
		return 0;
	}

	internal static unsafe int ReadDwordValue(EsiRegBase* t, uint* pdwValue)
	{
		return 0;
	}

	internal static unsafe int WriteDwordValue(EsiRegBase* t, uint dwValue)
	{
		return 0;
	}

	//-------------------------------------------------------------------------

	internal static unsafe void DestroyDkReg(DkReg* t)
	{
		// The DkReg pointer is reinterpreted as an EsiRegBase, so all teardown is handed to
		// DestroyEsiRegBase, which expects the DkReg object to begin with its EsiRegBase part.
		DestroyEsiRegBase((EsiRegBase*)t);
	}

	//-------------------------------------------------------------------------

	internal static unsafe uint DkSvcUserValidate(void* IDL_handle, uint uSize,
		byte* pData, ulong PtrToken)
	{
		return 1;
	}

	/// <summary>
	/// Sends one buffer to the service endpoint. It returns 0 on success and otherwise a Win32 or
	/// RPC status. Null endpoints are rejected with 6, the Win32 invalid-handle code, and an empty
	/// buffer with 232, the Win32 no-data code, before any call is made. pData is passed twice, as
	/// the request and as the reply, so the service's answer overwrites the request in place.
	/// </summary>
	internal static unsafe uint SendDataToService(
		char* MyComputer,
		char* MyEndpoint,
		char* szComputerName,
		char* szEndPoint,
		byte* pData,
		uint uSize,
		int bAuthenticate,
		uint flags)
	{
		uint rc;

		// The checks run in a fixed order: szEndPoint, then MyEndpoint, then uSize. A call with a
		// null szEndPoint and a uSize of 0 therefore returns 6, not 232. MyComputer and
		// szComputerName are not checked and go to ServiceSendData as they are.
		if (szEndPoint == null)
		{
			rc = 6;
		}
		else if (MyEndpoint == null)
		{
			rc = 6;
		}
		else if (uSize == 0)
		{
			rc = 232;
		}
		else
		{
			// The loop condition is retry < 1, so the body runs exactly once. A status that is
			// neither 1 nor 1700 or above ends the loop after that one pass.
			int retry = 0;
			do
			{
				// pData is both the request and the reply buffer, so it must be writable and hold
				// uSize bytes. uSize is passed once and serves as the size of both.
				rc = ServiceSendData(
					MyComputer,
					MyEndpoint,
					szComputerName,
					szEndPoint,
					pData,
					uSize,
					pData,
					bAuthenticate,
					flags);
				// The service reports success as 1, and callers of this method expect 0 for
				// success. The value is translated here and the loop stops.
				if (rc == 1)
				{
					rc = 0;
					break;
				}
				// Win32 RPC status codes start at 1700, so any such status means the call itself
				// failed. It is returned as is, without another pass.
				if (rc >= 1700)
				{
					break;
				}
				// When the status is neither 1 nor 1700 or above, it is kept. For example, a
				// status of 5 leaves rc at 5, retry becomes 1, the condition fails, and 5 is
				// returned.
				retry++;
			}
			while (retry < 1);
		}

		// The result is 0, 6, 232, a status of 1700 or above, or any other status from
		// ServiceSendData as it came back.
		return rc;
	}

	internal static unsafe uint ServiceExec(
		ulong wparam,
		char* pData,
		uint dwDataSize,
		ushort wDestination,
		uint dwVerificationType)
	{
		// Forwards to ServiceExec2 with 0 as the final argument.
		return ServiceExec2(
				wparam,
				pData,
				dwDataSize,
				wDestination,
				dwVerificationType,
				0);
	}

	internal static unsafe void* MIDL_user_allocate(ulong len)
	{
		// Flag 64 is LMEM_ZEROINIT, so memory handed to the RPC stubs starts zeroed. It must be
		// released with MIDL_user_free, which uses the matching LocalFree.
		return LocalAlloc(64,
			len);
	}

	internal static unsafe void MIDL_user_free(void* ptr)
	{
		// The RPC stubs call this to release buffers from MIDL_user_allocate. Both use the Local
		// heap functions, so a pointer from one allocator must not be freed with the other.
		LocalFree(ptr);
	}

	/// <summary>
	/// This placement form has nothing to release, because the object lives in storage the caller
	/// provided, and that storage stays owned by the caller.
	/// </summary>
	internal static unsafe void delete(void* memory, void* place)
	{
	}

	//-------------------------------------------------------------------------

	internal static unsafe CXMLNode* AssignXmlNode(CXMLNode* t, CXMLNode* other)
	{
		return t;
	}

	internal static unsafe CXMLDoc* AssignXmlDoc(CXMLDoc* t, CXMLDoc* other)
	{
		return t;
	}

	//-------------------------------------------------------------------------

	internal static unsafe uint DKRpcInit(
		char* ComputerName,
		[MarshalAs(UnmanagedType.U1)] bool bIsRemote)
	{
		// Returns 0 on success. When InitRPC reports failure, it returns the thread's last Win32
		// error.
		uint ret = 0;
		// InitRPC takes its remote flag as an int, so the bool becomes 1 or 0.
		int iRemote = bIsRemote ? 1 : 0;

		// InitRPC reports failure as 0. The two middle arguments are fixed at 2 and 1 for every
		// call.
		if (InitRPC(
				ComputerName,
				2,
				1,
				iRemote) == 0)
		{
			// For example, if InitRPC returns 0 and the last error is 5, the method returns 5. Any
			// nonzero result from InitRPC leaves ret at 0.
			ret = GetLastError();
		}
		return ret;
	}

	internal static unsafe uint DKRpcRequestDriveData()
	{
		// gle stays 0 unless ServiceExec returns 0.
		uint gle = 0;

		// ServiceExec returns 0 on failure, and the error is then taken from GetLastError. Any
		// nonzero result is reported as 0.
		if (ServiceExec(
				8601,
				null,
				0,
				1,
				0) == 0)
		{
			gle = GetLastError();
		}
		return gle;
	}

	internal static unsafe uint DKRpcSendServiceCommand(uint MessageID)
	{
		// As in DKRpcRequestDriveData, the caller gets 0 for any nonzero ServiceExec result and
		// the thread's last error otherwise.
		uint gle = 0;

		// The same convention as the drive-data request, but with the caller's message ID.
		if (ServiceExec(
				MessageID,
				null,
				0,
				1,
				0) == 0)
		{
			gle = GetLastError();
		}
		return gle;
	}

	//-------------------------------------------------------------------------

	internal static unsafe void Deallocate(std.ei* t, std.bg* _Ptr, ulong count)
	{
		// The count and the t object are not used. The whole block goes to delete in one call, so
		// _Ptr must be a block from the matching C++ allocator.
		delete(_Ptr);
	}

	internal static unsafe int CopyDriveString(DriveString* _Dest, char* _Source)
	{
		// The destination is treated as 260 wide characters. A longer source makes wcscpy_s fail
		// instead of overrunning, and the nonzero result is returned.
		return wcscpy_s((char*)_Dest,
			260,
			_Source);
	}

	//-------------------------------------------------------------------------

	internal static unsafe int ReadBinaryValue(
		EsiRegBase* t,
		HKEY__* hKeyParent,
		char* RegPathName,
		char* RegValueName,
		byte* pBinData,
		uint* Length)
	{
		return 0;
	}

	internal static unsafe int WriteBinaryValue(
		EsiRegBase* t,
		HKEY__* hKeyParent,
		char* RegPathName,
		char* RegValueName,
		byte* pBinData,
		uint Length)
	{
		return 0;
	}

	internal static unsafe int QueryRegistryState(EsiRegBase* t)
	{
		return 0;
	}

	internal static unsafe int UpdateRegistryState(EsiRegBase* t)
	{
		return 0;
	}

	//-------------------------------------------------------------------------

	internal static unsafe void DestroyBoolStruct(std._Bool_struct* t)
	{
	}

	//-------------------------------------------------------------------------

	internal static unsafe void RegisterLocaleFacet(std.locale.facet* t)
	{
		// Registration is handed entirely to bis with the same facet pointer.
		bis(t);
	}

	//-------------------------------------------------------------------------

	internal static unsafe uint DispatchCommand(
		CXMLDataHelper* t,
		uint dwCmd,
		DATA_IO* pDataIo,
		std.bg* xmlData)
	{
		// rc holds the offset inside the selected band. It is never used as the method's result.
		uint rc;

		// dwCmd is unsigned, so this test is true only for 0.
		if (dwCmd <= 0)
		{
			// uint.MaxValue is the only error this method returns. Every other code, handled or
			// not, returns 0.
			return uint.MaxValue;
		}

		// The codes are split into three bands: up to 8522, 8523 to 9430, and above 9430. Each
		// band subtracts its own base, so a case label is an offset, not the command code.
		if (dwCmd <= 8522)
		{
			// Codes below 8200 also fall in this band. For example, 100 minus 8200 wraps to a huge
			// unsigned value, matches no case, and is ignored. Offsets 36 through 321, that is
			// codes 8236 through 8521, have no case either.
			if (dwCmd != 8522)
			{
				// The base is 8200. For example, 8201 and 8233 both reach bed (offsets 1 and 33),
				// and 8235 reaches bfp (offset 35).
				rc = dwCmd - 8200;
				switch (rc)
				{
				case 0:
					// Every handler receives the same three arguments, and none of their return
					// values is read.
					bfo(t, pDataIo, xmlData);
					break;
				case 1:
				case 33:
					bed(t, pDataIo, xmlData);
					break;
				case 2:
					beu(t, pDataIo, xmlData);
					break;
				case 3:
					bei(t, pDataIo, xmlData);
					break;
				case 5:
					bet(t, pDataIo, xmlData);
					break;
				case 6:
					bes(t, pDataIo, xmlData);
					break;
				case 15:
					bfl(t, pDataIo, xmlData);
					break;
				case 16:
					bec(t, pDataIo, xmlData);
					break;
				case 30:
					bew(t, pDataIo, xmlData);
					break;
				case 31:
					bex(t, pDataIo, xmlData);
					break;
				case 35:
					bfp(t, pDataIo, xmlData);
					break;
				}
			}
			else
			{
				// 8522 is tested on its own because it lies past the offset table built on 8200.
				bdv(t, pDataIo, xmlData);
			}
		}
		else if (dwCmd <= 9430)
		{
			// 9430 is tested on its own because it lies beyond the offsets this band's table
			// covers.
			if (dwCmd == 9430)
			{
				beb(t, pDataIo, xmlData);
			}
			else
			{
				// The base is 8533. Codes 8523 to 8532 give a negative difference, which wraps to
				// a huge unsigned value, matches no case and is ignored. For example, 8704 is
				// offset 171 and reaches beu, the same handler as 8202 in the first band.
				rc = dwCmd - 8533;
				// Another example: 8536 is offset 3 and reaches bev. Codes from 8709 up to 9429
				// give offsets past 175 and are ignored.
				switch (rc)
				{
				case 0:
					bds(t, pDataIo, xmlData);
					break;
				case 3:
					bev(t, pDataIo, xmlData);
					break;
				case 5:
					bfe(t, pDataIo, xmlData);
					break;
				case 67:
					bee(t, pDataIo, xmlData);
					break;
				case 80:
					bfc(t, pDataIo, xmlData);
					break;
				case 83:
					bdr(t, pDataIo, xmlData);
					break;
				case 106:
					bfm(t, pDataIo, xmlData);
					break;
				case 171:
					beu(t, pDataIo, xmlData);
					break;
				case 175:
					bfn(t, pDataIo, xmlData);
					break;
				}
			}
		}
		else
		{
			// The base is 9458. Codes 9431 to 9457 wrap the same way and are ignored. For example,
			// 9620 is offset 162 and reaches ber.
			rc = dwCmd - 9458;
			// Codes above 9620 give offsets past 162 and match no case. For example, 9700 is
			// offset 242 and is ignored.
			switch (rc)
			{
			case 0:
				bdx(t, pDataIo, xmlData);
				break;
			case 3:
				bdo(t, pDataIo, xmlData);
				break;
			case 5:
				bey(t, pDataIo, xmlData);
				break;
			case 7:
				bfa(t, pDataIo, xmlData);
				break;
			case 17:
				bdu(t, pDataIo, xmlData);
				break;
			case 25:
				bdy(t, pDataIo, xmlData);
				break;
			case 29:
				bfb(t, pDataIo, xmlData);
				break;
			case 34:
				bfi(t, pDataIo, xmlData);
				break;
			case 67:
				bdz(t, pDataIo, xmlData);
				break;
			case 71:
				bef(t, pDataIo, xmlData);
				break;
			case 73:
				ben(t, pDataIo, xmlData);
				break;
			case 75:
				bel(t, pDataIo, xmlData);
				break;
			case 79:
				bem(t, pDataIo, xmlData);
				break;
			case 81:
				bfd(t, pDataIo, xmlData);
				break;
			case 83:
				bff(t, pDataIo, xmlData);
				break;
			case 85:
				bez(t, pDataIo, xmlData);
				break;
			case 88:
				bfj(t, pDataIo, xmlData);
				break;
			case 90:
				bdw(t, pDataIo, xmlData);
				break;
			case 94:
				bfg(t, pDataIo, xmlData);
				break;
			case 96:
				bfh(t, pDataIo, xmlData);
				break;
			case 100:
				bdt(t, pDataIo, xmlData);
				break;
			case 106:
				bdq(t, pDataIo, xmlData);
				break;
			case 117:
				bea(t, pDataIo, xmlData);
				break;
			case 130:
				bej(t, pDataIo, xmlData);
				break;
			case 132:
				bek(t, pDataIo, xmlData);
				break;
			case 134:
				beg(t, pDataIo, xmlData);
				break;
			case 136:
				beh(t, pDataIo, xmlData);
				break;
			case 140:
				beq(t, pDataIo, xmlData);
				break;
			case 144:
				bep(t, pDataIo, xmlData);
				break;
			case 146:
				beo(t, pDataIo, xmlData);
				break;
			case 157:
				bfk(t, pDataIo, xmlData);
				break;
			case 159:
				bfq(t, pDataIo, xmlData);
				break;
			case 162:
				ber(t, pDataIo, xmlData);
				break;
			}
		}

		// Unknown codes and handled codes return the same 0, so the result shows only whether
		// dwCmd was 0.
		return 0;
	}

	//-------------------------------------------------------------------------

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		// uint.MaxValue in the DllMain reason means no DllMain call is in progress. Managed code
		// is then allowed.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		// A set __native_vcclrit_reason makes the method return true whatever the DllMain reason
		// is. For example, with a DllMain reason of 1 and a vcclrit reason of 1, the result is
		// true.
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		// Process attach is reason 1 and process detach is reason 0. Running managed code inside
		// DllMain for those reasons risks deadlocking on the loader lock, so both return false.
		return
			__native_dllmain_reason != 1 && // DLL_PROCESS_ATTACH
			__native_dllmain_reason != 0; // DLL_PROCESS_DETACH
	}

	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		// innerException is the startup failure and nestedException is the one raised during
		// teardown, so both are carried in a single exception.
		throw new ModuleLoadExceptionHandlerException(
			"A nested exception occurred after the primary exception that caused " +
			"the C++ module to fail to load.\n",
			innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		// The message usually comes from GetHandleString, so it is whatever text was last stored
		// on the LanguageSupport object.
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		// InitializeUninitializer uses this to hook DomainUnload. The handler is then called when
		// an unload is signalled.
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[SecuritySafeCritical]
	internal static unsafe int DoNothing(void* cookie)
	{
		// Always returns 0; the cookie is not read.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		// Startup is needed when the per-process part is not yet initialized, or when native
		// startup is still in the uninitialized state and initializedNative is not set.
		return
			(HasPerProcess() && !initializedPerProcess) ||
			(HasNative() && !initializedNative && __native_startup_state ==
				__enative_startup_state.__uninitializedDomain);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return uninitializationNeeded;
	}

	//-------------------------------------------------------------------------

	internal static void ResetInitialized()
	{
		// These reset methods put the static startup markers back to their starting values, so a
		// later startup pass does not skip steps that were recorded as done.
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetVtablesState()
	{
		// Puts the vtable stage back to NotStarted.
		stateVtables = ProgressState.NotStarted;
	}

	internal static void ResetPerProcessState()
	{
		statePerProcess = ProgressState.NotStarted;
	}

	internal static void ResetPerAppDomainState()
	{
		statePerAppDomain = ProgressState.NotStarted;
	}

	internal static void ResetNativeState()
	{
		stateNative = ProgressState.NotStarted;
	}

	[SecurityCritical]
	internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* t)
	{
		// The message is stored before InitializeDefaultDomain runs, so a failure there reports
		// this text through GetHandleString in Initialize.
		SetHandleString((StringHandle*)t, "The C++ module failed to load while attempting to initialize " +
			"the default appdomain.\n");
		InitializeDefaultDomain();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void InitializeUninitializer(LanguageSupport* t)
	{
		// The same pattern: the text names this stage in case registering the handler throws.
		SetHandleString((StringHandle*)t, "The C++ module failed to load during registration for the " +
			"unload events.\n");
		// DomainUnload becomes the handler that later runs the per-domain and last-domain
		// teardown.
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void UninitializeAppDomain()
	{
		// This runs the per-domain exit callbacks. DomainUnload and Cleanup call it before any
		// default-domain teardown.
		_app_exit_callback();
	}

	/// <summary>
	/// The order matters. The exit callbacks run first, then the C runtime's _cexit runs only if
	/// initializedNativeFromCctor was set. The native state is moved back to uninitialized, so a
	/// later load starts native setup again.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int UninitializeDefaultDomainCallback(void* cookie)
	{
		_exit_callback();
		// This is cleared on every path, so NeedsInitialization reports true again whenever
		// HasPerProcess holds.
		initializedPerProcess = false;
		if (initializedNativeFromCctor)
		{
			_cexit();
			__native_startup_state =
				__enative_startup_state.__uninitializedDomain;
			initializedNativeFromCctor = false;
		}
		// initializedNative is cleared in both branches, but the native startup state goes back to
		// uninitialized only in the _cexit branch. NeedsInitialization needs both for the native
		// part to run again.
		initializedNative = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// initialized must already be set, and the Exchange lets only the first unload event
		// through. A second event, or one for a module that never finished starting, does nothing.
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			// domainCount counts live initializations. The call that brings it to zero is the last
			// one, and only that call also runs UninitializeDefaultDomain after the per-domain exit
			// list.
			bool fLast = Interlocked.Decrement(ref domainCount) == 0;
			// The per-domain exit list always runs before the last-domain teardown, and Cleanup
			// keeps the same order.
			UninitializeAppDomain();
			if (fLast)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void Cleanup(LanguageSupport* t, Exception innerException)
	{
		// Runs when startup failed after domainCount was incremented, so the count stays balanced.
		// If teardown also throws, the startup error and the new one are raised together, so neither
		// is lost.
		try
		{
			// For example, with two live initializations the count drops to 1 and only the
			// per-domain list runs. A count of 1 drops to 0, and the default domain is torn down
			// as well.
			if (Interlocked.Decrement(ref domainCount) == 0)
			{
				UninitializeAppDomain();
				UninitializeDefaultDomain();
			}
			else
			{
				UninitializeAppDomain();
			}
		}
		catch (Exception e1)
		{
			// ThrowNestedModuleLoadException always throws, so control leaves the catch here with
			// both exceptions attached.
			ThrowNestedModuleLoadException(innerException, e1);
			return;
		}
		catch
		{
			// A thrown object that is not an Exception has nothing to pass along, so null stands
			// in for the nested exception.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* t)
	{
		CreateStringHandle((StringHandle*)t);
		return t;
	}

	[SecurityCritical]
	internal static unsafe void DestroyLanguageSupport(LanguageSupport* t)
	{
		FreeStringHandle((StringHandle*)t);
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void Initialize(LanguageSupport* t)
	{
		bool countRaised = false;

		// The empty try with work in the finally keeps the increment and countRaised together. A
		// thread abort cannot land between them, so Cleanup runs exactly when domainCount was raised.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The message is set before the work starts, so a failure in InitializeModule is
			// reported with this text as the load error.
			SetHandleString((StringHandle*)t, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref domainCount);
				countRaised = true;
			}
			// InitializeModule runs only after domainCount has been raised, so any exception from
			// it goes through the catches below with countRaised set to true.
			InitializeModule(t);
		}
		catch (Exception e1)
		{
			// Cleanup is needed only when the increment happened. Otherwise domainCount would be
			// decremented below its true value.
			if (countRaised)
			{
				Cleanup(t, e1);
			}
			// GetHandleString returns whatever text was last stored. If a step inside
			// InitializeModule set its own message before failing, that message is the one
			// reported.
			ThrowModuleLoadException(GetHandleString((StringHandle*)t), e1);
		}
		catch
		{
			if (countRaised)
			{
				Cleanup(t, null);
			}
			// This handles thrown objects that are not Exception instances, so the load error
			// carries no inner exception.
			ThrowModuleLoadException(GetHandleString((StringHandle*)t), null);
		}
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe StringHandle* CreateStringHandle(StringHandle* t)
	{
		// A GCHandle with no target is allocated, and its pointer-sized value is stored in the
		// first 8 bytes of the native object. SetHandleString and GetHandleString read it back
		// from there, so the handle must be created before either is used.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)t = (long)intPtr;
		// The same pointer is returned so a constructor can be chained, as
		// ConstructLanguageSupport does.
		return t;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeStringHandle(StringHandle* t)
	{
		// Frees the handle and zeroes the slot. Any later Get or Set on this object would then
		// read a zero handle, so this must be the last use.
		IntPtr intPtr = new IntPtr(*(long*)t);
		GCHandle handle = (GCHandle)intPtr;
		// Freeing the handle releases the string it held, so that string may then be collected.
		handle.Free();
		*(long*)t = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe StringHandle* SetHandleString(StringHandle* @this, string text)
	{
		// The handle value is read back from the first 8 bytes, where CreateStringHandle put it.
		IntPtr intPtr = new IntPtr(*(long*)@this);
		GCHandle handle = (GCHandle)intPtr;
		// The handle keeps the string reachable while the native object holds only the pointer.
		handle.Target = text;
		return @this;
	}

	[SecuritySafeCritical]
	internal static unsafe string GetHandleString(StringHandle* @this)
	{
		// The handle is created with a null target, so calling this before SetHandleString returns
		// null, not a message.
		IntPtr intPtr = new IntPtr(*(long*)@this);
		GCHandle handle = (GCHandle)intPtr;
		// The cast expects only strings to be stored through SetHandleString; any other target
		// type would throw here.
		return (string)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ValueType GetLockHandle()
	{
		// A null lockHandle means no lock has been created, and callers get null instead of a
		// handle.
		if (lockHandle != null)
		{
			IntPtr t = new IntPtr(lockHandle);
			// The GCHandle struct is boxed into a ValueType, so callers must unbox it. A null
			// result cannot be unboxed.
			return GCHandle.FromIntPtr(t);
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void SetLockObject(object value)
	{
		// The old handle pointer is dropped before StoreLockObject stores the new object.
		lockHandle = null;
		StoreLockObject(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		// Whether the lock exists depends only on GetLockObject returning non-null. lockRefCount
		// plays no part.
		return GetLockObject() != null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		// The first caller creates the lock object and restarts the count at 0, so the increment
		// below leaves it at 1.
		if (!IsLockInitialized())
		{
			// The check and the creation are not atomic. The new object replaces any stored handle
			// through SetLockObject.
			SetLockObject(new object());
			lockRefCount = 0;
		}
		// Later calls only raise the count. For example, three InitializeLock calls leave
		// lockRefCount at 3 with a single lock object.
		lockRefCount++;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLockRef()
	{
		// When the count drops to 0, DestroyLockObject runs. Every InitializeLock must be matched
		// by exactly one TerminateLock.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			// With two InitializeLock calls, the first TerminateLock takes the count from 2 to 1,
			// and only the second one, from 1 to 0, destroys the lock object.
			DestroyLockObject();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AcquireLock()
	{
		// Requires an initialized lock. TryAcquireLock is the form that checks first and returns
		// false instead.
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		// Monitor.Exit throws SynchronizationLockException when the calling thread does not hold
		// this monitor, so each call must follow an AcquireLock on the same thread.
		Monitor.Exit(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryAcquireLock()
	{
		// false means no lock object exists, not that the lock is busy. When a lock exists,
		// AcquireLock blocks until the monitor is held.
		bool result = false;
		if (IsLockInitialized())
		{
			AcquireLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryReleaseLock()
	{
		// false means there was no lock to release. Otherwise ReleaseLock runs and has the same
		// requirement that this thread holds the monitor.
		bool result = false;
		if (IsLockInitialized())
		{
			ReleaseLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Each call raises the reference count, so each must be matched by one TerminateLock.
		AddLockRef();
		// The result reports whether a lock object exists once the reference has been added.
		return IsLockInitialized();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void TerminateLock()
	{
		// This drops one reference and destroys the lock object when the count reaches zero.
		ReleaseLockRef();
	}

	//-------------------------------------------------------------------------

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_m()
	{
		// When the lock cannot be set up, the method returns 0 and the process-wide exit list is
		// left untouched.
		int ret = 0;

		if (InitializeLock())
		{
			// 256 bytes hold 32 pointer-sized entries, which is why the size is set to 32. The
			// list is empty while begin and end are equal. The begin pointer is stored encoded
			// with EncodePointer, so every read must decode it.
			__onexitbegin_m = (delegate* <void>*)EncodePointer(
				Marshal.AllocHGlobal(256).ToPointer());
			__onexitend_m = __onexitbegin_m;
			// The size counts entries, not bytes: 256 bytes divided by 8 bytes per pointer gives
			// 32.
			__exit_list_size = 32;
			// 1 reports that the list was created.
			ret = 1;
		}
		return ret;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_app_domain()
	{
		// When InitializeLock reports no lock, the per-domain list fields keep their previous
		// values.
		if (InitializeLock())
		{
			// Same layout as the process-wide list: 256 bytes, or 32 entries of 8 bytes, and empty
			// while begin equals end. Unlike _initatexit_m, this always returns 1, even if the
			// lock could not be created.
			__onexitbegin_app_domain = (delegate* <void>*)EncodePointer(
				Marshal.AllocHGlobal(256).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			// The capacity is again counted in entries, 32, to match the 256-byte block.
			__exit_list_size_app_domain = 32;
		}
		return 1;
	}

	internal static unsafe void RemoveRegisteredFacets()
	{
		std._Fac_node* node;
		int lockId;

		// lockTaken starts false, so if control leaves before the enter completes, the finally
		// does not release a lock it never took.
		bool lockTaken = false;
		lockId = 0;
		// The outer region guarantees that the outer finally, which releases the lock, is prepared
		// and can run.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// Native lock 0 guards the facet list. The enter happens inside a finally, so
				// lockTaken is true exactly when the lock is held, and the outer finally releases
				// it only then.
				EnterNativeLock(lockId);
				lockTaken = true;
			}
			// The loop runs until the list is empty, so facetListHead is null when it ends and
			// every node that was on it has been destroyed.
			while (facetListHead != null)
			{
				// The head is unlinked before its node is destroyed. The next pointer is the
				// node's first field and cannot be read after deletion.
				node = facetListHead;
				facetListHead = *(std._Fac_node**)facetListHead;
				// Bit 1 asks DestroyFacetNode to free the memory as well as run the teardown in
				// TearDownFacetNode.
				DestroyFacetNode(node, 1u);
			}
		}
		finally
		{
			if (lockTaken)
			{
				LeaveNativeLock(lockId);
			}
		}
	}

	internal static unsafe void* DestroyFacetNode(std._Fac_node* t, uint bitmask)
	{
		// The teardown runs for every bitmask value. Only the freeing depends on bit 1.
		TearDownFacetNode(t);
		// Without bit 1, the node is only torn down, and the caller still owns its storage.
		if ((bitmask & 1u) == 1)
		{
			delete(t);
		}
		// The pointer is returned even after delete has freed it, so a caller that passed bit 1
		// may compare it but must not dereference it.
		return t;
	}

	internal static unsafe void RegisterFacetCleanup()
	{
		// Registered on the per-domain exit list, so the facets are freed when the domain unloads.
		_atexit_m_appdomain((delegate* <void>)(&FacetCleanup));
	}

	internal static void FacetCleanup()
	{
		// This wrapper matches the delegate* <void> form the exit list stores, and it runs the
		// locked removal of every registered facet.
		RemoveRegisteredFacets();
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// ThisModule is used only to reach the module that contains this code.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe delegate* <void*> ResolveFunctionPointer(delegate* <void*> methodToken)
	{
		// The incoming pointer value is used as a metadata method token in this module and
		// resolved to a callable address. The low 32 bits carry the token.
		IntPtr functionPointer = GetThisModuleHandle()
			.ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
		// The result points to native code for the resolved method, so the caller must use it with
		// that method's actual signature.
		return (delegate* <void*>)functionPointer.ToPointer();
	}
}
