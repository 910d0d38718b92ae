// Opaque declarations of the functions and fields Module1 uses from MRPC's native part, which only the C++/CLI build has.
using System.Runtime.InteropServices;
using System.Security;

using CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Every declaration in this file uses Cdecl, where the caller pops the arguments. Each managed
	/// signature must therefore match the native one in argument count, order and size, or the
	/// stack is left unbalanced. SetLastError = true makes the runtime save the thread's Win32
	/// error right after each call, where Marshal.GetLastWin32Error can read it. awe takes a Crypto
	/// pointer, a 64-bit value and a bool marshalled as one byte.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void awe(Crypto* t, long a1, [MarshalAs(UnmanagedType.U1)] bool a2);

	/// <summary>
	/// The EsiRegBase is passed as a raw address, so the caller needs an unsafe context and must
	/// keep that memory valid until the call returns.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyEsiRegBase(EsiRegBase* t);

	/// <summary>
	/// ayl takes no arguments and returns nothing. Its only visible effects are in native state and
	/// in the saved last error.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ayl();

	/// <summary>
	/// The argument points to a function with no parameters and no result. That is the same element
	/// type that __onexitbegin_m and __onexitend_m point at. The int result comes back from
	/// MRPC.dll unchanged.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _atexit_m(delegate* <void> func);

	/// <summary>
	/// The signature is identical to _atexit_m, so exchanging the two still compiles but binds to a
	/// different native entry point.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _atexit_m_appdomain(delegate* <void> func);

	/// <summary>
	/// Only the address of the std.locale.facet crosses the boundary; the managed side never reads
	/// the facet.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bis(std.locale.facet* t);

	/// <summary>
	/// The parameter has the same node type that facetListHead points to, so a node reached from
	/// that field can be passed here directly.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void TearDownFacetNode(std._Fac_node* t);

	/// <summary>
	/// U1 marshals the result as a one-byte C++ bool. Without it the runtime would read a four-byte
	/// Win32 BOOL and take in whatever lies in the upper three bytes.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool HasPerProcess();

	/// <summary>
	/// The result is marshalled as a one-byte bool, the same way as HasPerProcess.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool HasNative();

	/// <summary>
	/// InitializeDefaultDomain takes and returns nothing, like UninitializeDefaultDomain below. Any
	/// pairing between the two is kept by the native side, not by these declarations.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InitializeDefaultDomain();

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void UninitializeDefaultDomain();

	/// <summary>
	/// DestroyLockObject, StoreLockObject and GetLockObject all go through the same native library.
	/// The object-typed value in the other two is marshalled by the runtime's default rules for
	/// System.Object, so native code never holds a managed reference directly.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DestroyLockObject();

	/// <summary>
	/// Like the other pointer parameters here, the LanguageSupport pointer must stay valid and
	/// unmoved for the whole call.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InitializeModule(LanguageSupport* t);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void StoreLockObject(object value);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern object GetLockObject();

	/// <summary>
	/// _app_exit_callback and _exit_callback below take no arguments and return nothing. Their
	/// entry-point names are all that tells them apart.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _app_exit_callback();

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _exit_callback();

	/// <summary>
	/// The 54 declarations from bdo through bfq share one signature: a CXMLDataHelper pointer, a
	/// DATA_IO pointer and a std.bg pointer, with no result. Because they differ only by entry
	/// point, calling the wrong one is never caught when the code compiles.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdo(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdq(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdr(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bds(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdt(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdu(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdv(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdw(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdx(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdy(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bdz(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	/// <summary>
	/// bea to bez continue the same three-pointer signature. Each pointer is passed as a bare
	/// address, so it must stay valid until the call returns.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bea(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void beb(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bec(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bed(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bee(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bef(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void beg(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void beh(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bei(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bej(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bek(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bel(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bem(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ben(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	/// <summary>
	/// All three arguments are handed to the native side unchecked, so a null pointer reaches
	/// MRPC.dll as is.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void beo(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bep(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void beq(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ber(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bes(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bet(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void beu(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bev(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bew(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bex(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bey(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bez(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	/// <summary>
	/// bfa through bfq close the run with the same signature and the same Cdecl, SetLastError and
	/// security attributes as every declaration above.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfa(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfb(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfc(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfd(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfe(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bff(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfg(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfh(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfi(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfj(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfk(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfl(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfm(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfn(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfo(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfp(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	/// <summary>
	/// bfq is the last of the 54 three-pointer declarations. Any new one must copy this signature
	/// exactly, or the caller's stack cleanup stops matching what the native code expects.
	/// </summary>
	[DllImport("MRPC.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void bfq(CXMLDataHelper* t, DATA_IO* pDataIo, std.bg* xmlData);

	//-------------------------------------------------------------------------

	internal static uint __native_dllmain_reason;
	/// <summary>
	/// Like __native_dllmain_reason above it, this uint starts at 0, because the runtime zeroes
	/// every static field before first use.
	/// </summary>
	internal static uint __native_vcclrit_reason;
	/// <summary>
	/// The startup state starts as the __enative_startup_state member whose value is 0 until
	/// something assigns it.
	/// </summary>
	internal static __enative_startup_state __native_startup_state;
	/// <summary>
	/// The four bools starting here all begin false. They are plain statics, shared by every thread
	/// in the process.
	/// </summary>
	internal static bool initializedPerProcess;
	internal static bool initializedNative;
	internal static bool initializedNativeFromCctor;
	internal static bool uninitializationNeeded;
	/// <summary>
	/// domainCount starts at 0.
	/// </summary>
	internal static int domainCount;
	/// <summary>
	/// __onexitbegin_m and __onexitend_m are null until set. Each holds the address of a
	/// function-pointer slot of the type _atexit_m takes, and reading or writing either one needs
	/// an unsafe context.
	/// </summary>
	internal static unsafe delegate* <void>* __onexitbegin_m;
	internal static unsafe delegate* <void>* __onexitend_m;
	/// <summary>
	/// __exit_list_size is unsigned 64-bit, so decrementing it below 0 wraps to ulong.MaxValue
	/// instead of going negative.
	/// </summary>
	internal static ulong __exit_list_size;
	/// <summary>
	/// facetListHead is null until set, and it holds nodes of the type TearDownFacetNode accepts.
	/// </summary>
	internal static unsafe std._Fac_node* facetListHead;
}
