// Opaque declarations of the native types Module1 names, from MRPC's native part, which only the C++/CLI build has.
using System;

namespace std
{
	/// <summary>
	/// These empty structs have no fields, so they serve only as type names; nesting facet, id and
	/// _Locimp here makes them reachable as std.locale.facet and so on.
	/// </summary>
	internal struct locale
	{
		internal struct facet { }
		internal struct id { }
		internal struct _Locimp { }
	}

	internal struct exception { }
	internal struct bad_cast { }
	internal struct _Container_base0 { }
	internal struct _Bool_struct { }
	internal struct _Fac_node { }
	internal struct ios_base { }
	internal struct bf { }
	internal struct bg { }
	internal struct wstreambuf { }
	internal struct wios { }
	internal struct wostream { }
	internal struct ei { }
}

namespace CrtImplementationDetails
{
	internal struct LanguageSupport { }

	internal struct Progress
	{
		/// <summary>
		/// NotStarted is the only member and has the value 0, which is also what a default State
		/// holds.
		/// </summary>
		internal enum State
		{
			NotStarted
		}
	}

	internal struct ThisModule { }

	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Both constructors only forward to Exception, so the message becomes Exception.Message.
		/// </summary>
		internal ModuleLoadException(string message) : base(message) { }

		internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>
	/// Carries two exceptions: the inner one goes to Exception.InnerException through the base
	/// constructor, and the nested one is kept in NestedException.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		internal Exception NestedException;

		internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}
	}

	internal class ModuleUninitializer
	{
		internal static ModuleUninitializer _ModuleUninitializer;

		internal void AddHandler(EventHandler handler) { }
	}
}

internal struct Crypto { }
internal struct DkReg { }
internal struct EsiRegBase { }
internal struct CXMLNode { }
internal struct CXMLDoc { }
internal struct DATA_IO { }
internal struct CXMLDataHelper { }
internal struct DriveString { }
internal struct StringHandle { }

internal struct HKEY__ { }
internal struct _FILETIME { }
internal struct HINSTANCE__ { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct sockaddr { }
internal struct in_addr { }
internal struct _WSAPROTOCOL_INFOW { }
internal struct WSAData { }
internal struct hostent { }
/// <summary>
/// Declares no members, yet any integer can still be cast to it.
/// </summary>
internal enum _COMPUTER_NAME_FORMAT { }
internal struct _OSVERSIONINFOW { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _EXCEPTION_POINTERS { }

internal enum __enative_startup_state
{
	/// <summary>
	/// The only member; its value is 0, the default of a field of this enum.
	/// </summary>
	__uninitializedDomain
}
