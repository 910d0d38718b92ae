using System;
using System.Diagnostics;
using System.Threading;
using Zalvodor.Core;
using Zalvodor.Interop;
using Zalvodor.Properties;
using Zalvodor.Views;

namespace Zalvodor.Utils
{
    /// <summary>
    /// Keeps one copy of the app per machine through a named semaphore, and brings an already
    /// running copy to the front.
    /// </summary>
    public class SingleAppHelper
    {
        /// <summary>
        /// Static so the handle lives as long as the process. If it were collected, the named
        /// semaphore could close and a second copy would start.
        /// </summary>
        private static Semaphore _semaphore;

        /// <summary>
        /// This function returns false if this process is the only one of the app that is running
        /// or true if the app is already running (basically bringing the app into the foreground)
        /// </summary>
        public static bool AppAlreadyRunning()
        {
            // Opening succeeds only when another copy already created the semaphore. Control then
            // falls through to the code that brings that copy forward.
            try
            {
                // The "Global\\" prefix puts the name in the machine-wide namespace, so copies in
                // other user sessions are detected too.
                _semaphore = Semaphore.OpenExisting("Global\\DiskDefragmenter.Semaphore.MultiInstance");
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Create a new semaphore that grants a maximun of 1 at a time. A copy started at
                // the same moment may have created it since the open failed: then this one is
                // the second and falls through as already running.
                bool createdNew;
                _semaphore = new Semaphore(1, 1, "Global\\DiskDefragmenter.Semaphore.MultiInstance", out createdNew);
                if (createdNew)
                {
                    // Takes the only slot (count 1, max 1). Release gives it back when this copy ends.
                    _semaphore.WaitOne();

                    // notify the app that this is the only one of its kind running:
                    return false;
                }
            }
            catch (UnauthorizedAccessException)
            {
                // The semaphore exists but this user may not open it, so it is reported as another
                // user's copy.
                MessageDialog.ShowDialog(MessageDialog.DefaultTitle, string.Format(Resources.Common_UnableToStart_AnotherUser, Resources.ProductName), null, MessageDialogImage.Error, MessageDialogButtons.Ok, null, null);
                LogHelper.Log(LogLevel.Error, "Rallevia exited as already running by another user.");
                return true;
            }
            catch (Exception ex)
            {
                MessageDialog.ShowDialog(MessageDialog.DefaultTitle, string.Format(Resources.Common_UnableToStart_AnotherProcess, Resources.ProductName), null, MessageDialogImage.None, MessageDialogButtons.Ok, null, null);
                LogHelper.Log(ex, "Zalvodor is already running on another process (unable to open semaphore).");
                return true;
            }

            // if we got here then the app is already running.

            // get the Window handle of the one running process:
            Process proc;
            // The window is found by process name, not through the semaphore.
            var hWnd = GetAppWindowHandle(out proc);
            // Zero when no other process with this name has a main window, for example while it is
            // still starting.
            if (hWnd == IntPtr.Zero)
            {
                MessageDialog.ShowDialog(MessageDialog.DefaultTitle, string.Format(Resources.Common_UnableToStart_AnotherProcess, Resources.ProductName), null, MessageDialogImage.None, MessageDialogButtons.Ok, null, null);
                LogHelper.Log(LogLevel.Warning, "Zalvodor is already running on another process (unable to get Window handle).");
                return true;
            }

            // bring it into foreground (and de-iconify it if needed):
            if (WinApiNativeMethods.IsIconic(hWnd))
            {
                // Restoring a minimised window is enough. Any other window is only brought to the
                // foreground.
                WinApiNativeMethods.ShowWindowAsync(hWnd, WinApiNativeMethods.SW_RESTORE);
            }
            else
            {
                WinApiNativeMethods.SetForegroundWindow(hWnd);
            }

            return true;
        }

        /// <summary>
        /// Release the semaphore
        /// </summary>
        public static void Release()
        {
            // Call only after AppAlreadyRunning returned false. Only that path took the slot, and
            // releasing past the maximum of 1 throws SemaphoreFullException.
            _semaphore.Release();
        }

        /// <summary>
        /// Gets the Window handle of the running process
        /// </summary>
        /// <param name="process">The process that was found (out)</param>
        /// <returns>The process main window handle</returns>
        static IntPtr GetAppWindowHandle(out Process process)
        {
            process = null;

            var hWnd = IntPtr.Zero;
            var currentProc = Process.GetCurrentProcess();

            // get all running instances of this process:
            var procs = Process.GetProcessesByName(currentProc.ProcessName);
            // The first other process with a non-zero main window wins. Windowless matches are
            // skipped.
            foreach (var proc in procs)
            {
                // ignore the current process:
                if (proc.Id == currentProc.Id) continue;

                // if the process has a window other then the current process:
                if (proc.MainWindowHandle != IntPtr.Zero)
                {
                    process = proc;
                    hWnd = proc.MainWindowHandle;
                    break;
                }
            }

            // return the found Window handle
            return hWnd;
        }

        /// <summary>
        /// This function returns true if another process of the app is already running
        /// (optionally bringing it into the foreground) or false otherwise
        /// </summary>
        public static bool CheckExistingProcess(bool show)
        {
            // Independent of the semaphore: any other process with the same name counts, so a copy
            // in another session also returns true.
            var currentProc = Process.GetCurrentProcess();
            var procs = Process.GetProcesses();
            foreach (var proc in procs)
            {
                // ignore the current process:
                if (proc.Id == currentProc.Id) continue;

                // if the process has the same name
                if (proc.ProcessName == currentProc.ProcessName)
                {
                    if (show)
                    {
                        var handle = proc.MainWindowHandle;
                        if (handle != IntPtr.Zero)
                        {
                            if (WinApiNativeMethods.IsIconic(handle))
                            {
                                WinApiNativeMethods.ShowWindowAsync(handle, WinApiNativeMethods.SW_RESTORE);
                            }
                            else
                            {
                                WinApiNativeMethods.SetForegroundWindow(handle);
                            }
                        }
                    }
                    // Returns true even when show is set and the other process has no window to
                    // bring forward.
                    return true;
                }
            }
            return false;
        }
    }
}
