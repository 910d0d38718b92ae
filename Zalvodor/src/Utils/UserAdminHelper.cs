using System;
using System.Runtime.InteropServices;
using Zalvodor.Core;
using System.Security.Principal;

namespace Zalvodor.Utils
{
    /// <summary>
    /// Two checks: the managed group list first, then the raw token groups if the first finds
    /// nothing or throws.
    /// </summary>
    public class UserAdminHelper
    {
        // declare structure SID_AND_ATTRIBUTES pointer SID is type IntPtr.  The value stored is a pointer.
        public struct _SID_AND_ATTRIBUTES
        {
            /// <summary>
            /// Points into the buffer GetTokenInformation filled. It is valid only until that
            /// buffer is freed.
            /// </summary>
            public IntPtr Sid;
            public Int32 Attributes;
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32")]
        private static extern bool OpenProcessToken(IntPtr ProcessHandle, Int32 DesiredAccess, ref IntPtr TokenHandle);

        [DllImport("advapi32")]
        private static extern bool GetTokenInformation(IntPtr hToken, uint tokenInfoClass, IntPtr TokenInformation,
            int tokeInfoLength, ref int reqLength);

        [DllImport("advapi32")]
        private static extern bool IsWellKnownSid(IntPtr pSid, int sidType);

        private const int TOKEN_QUERY = 0x00000008;
        private const uint TokenGroups = 2;
        private const int WinBuiltinAdministratorsSid = 26;
        private const int SE_GROUP_USE_FOR_DENY_ONLY = 0x00000010;

        public static bool IsAdmin()
        {
            LogHelper.Log("IsAdmin: Entering");
            try
            {
                // Check if the Current User is a member of Administrators group.
                // Get the windows identity token.
                var identity = WindowsIdentity.GetCurrent();
                if (identity != null)
                {
                    // Get the identity groups.
                    var groups = identity.Groups;
                    // S-1-5-32-544 is the well-known SID of the built-in Administrators group.
                    for (var i = 0; i < groups.Count; i++)
                    {
                        // Check if the value of the group matches the SID of the Windows Administrators group.
                        if (groups[i].Value == "S-1-5-32-544")
                        {
                            // If yes we are in Administrators group.
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log("IsAdmin: " + ex);
            }

            // if token is not found in groups...
            try
            {
                // reset handle
                IntPtr hToken = IntPtr.Zero;

                // get token from the current process
                OpenProcessToken(GetCurrentProcess(), TOKEN_QUERY, ref hToken);
                // Failure is only logged. The steps below still run with whatever handle is
                // present.
                if (hToken == IntPtr.Zero)
                {
                    LogHelper.Log("IsAdmin: Failed to OpenProcessToken");
                }

                // get token handle
                int reqLength = 0;
                // Called with a zero-length buffer only to learn the size needed in reqLength.
                GetTokenInformation(hToken, TokenGroups, IntPtr.Zero, 0, ref reqLength);

                IntPtr tokenPtr = Marshal.AllocHGlobal(reqLength);
                if (!GetTokenInformation(hToken, TokenGroups, tokenPtr, reqLength, ref reqLength))
                {
                    LogHelper.Log("IsAdmin: Failed to GetTokenInformation");
                }

                // loop on number of groups in token
                int lstCount = Marshal.ReadInt32(tokenPtr);
                // TOKEN_GROUPS is a 32-bit count followed by an aligned array. The array starts 4
                // bytes in on 32-bit and 8 bytes in on 64-bit, which is IntPtr.Size.
                IntPtr lstOffset = new IntPtr(tokenPtr.ToInt64() + IntPtr.Size);
                // An Administrators entry that is only for deny (a non-elevated token) does not count.
                for (int i = 0; i < lstCount; i++)
                {
                    // read token info
                    var groupEntry =
                        (_SID_AND_ATTRIBUTES)
                            Marshal.PtrToStructure(lstOffset, typeof(_SID_AND_ATTRIBUTES));

                    // check for admin group token
                    if (IsWellKnownSid(groupEntry.Sid, WinBuiltinAdministratorsSid) &&
                        (groupEntry.Attributes & SE_GROUP_USE_FOR_DENY_ONLY) == 0)
                    {
                        // Freed before returning because the SIDs read from it are not used
                        // afterwards.
                        Marshal.FreeHGlobal(tokenPtr);
                        return true;
                    }

                    // increment counter
                    lstOffset = new IntPtr(lstOffset.ToInt64() + Marshal.SizeOf(typeof(_SID_AND_ATTRIBUTES)));
                }

                Marshal.FreeHGlobal(tokenPtr);
            }
            catch (Exception e)
            {
                LogHelper.Log("IsAdmin: " + e);
            }
            return false;
        }
    }
}
