/*
 * Checks the email addresses and file exclusion paths that users enter, and shows warnings, errors
 * and exceptions in MessageDialog. It also logs exceptions through LogHelper. Both ShowException
 * and LogException build their text through GetMessageAndDetails. That step uses a plain message
 * for CustomException and BadImageFormatException, and a generic message plus a stack trace for
 * any other exception. A shared counter keeps nested exception dialogs from opening while one is
 * already showing.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Views;
using System.Diagnostics;
using System.IO;
namespace Zalvodor.Utils
{
  public class ErrorHandler
  {
    /// <summary>
    /// These initializers can refer to the patterns declared further down, because const values are
    /// fixed at compile time.
    /// </summary>
    public static Regex EmailValidator = new Regex(EmailRegexValidationPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);
    public static Regex FileExclusionPathValidator = new Regex(FileExclusionPathRegexValidationPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);
    /// <summary>
    /// With a limit of 1, only one exception dialog can be open at a time.
    /// </summary>
    private const int MAX_EXCEPTIONS_TO_DISPLAY = 1;
    public const string EmailRegexValidationPattern = @"^[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?$";
    /// <summary>
    /// The pattern allows an optional drive letter, then one or more backslash segments made of
    /// allowed characters, then an optional trailing backslash. "C:\Temp\" matches, while "Temp"
    /// fails because it has no leading backslash.
    /// </summary>
    public const string FileExclusionPathRegexValidationPattern = @"(^[a-zA-Z]:|^)(\\([^\\/:?""<>|])+)+\\{0,1}$";
    private static volatile int _numExceptionsDisplayed;

    public static void ValidateEmailList(string emailList, out string validEmails, out string invalidEmails)
    {
      StringBuilder validEmailsBuilder = new StringBuilder(256);
      StringBuilder invalidEmailsBuilder = new StringBuilder(256);
      string[] emails = emailList.Split(new char[] {';'});
      string email;

      foreach (string e in emails)
      {
        email = e.Trim();
        if (email.Length != 0)
        {
          if (IsValidEmail(email))
          {
            validEmailsBuilder.Append(email).Append(';');
          }
          else
          {
            invalidEmailsBuilder.Append(AppConstants.Bullet).Append(AppConstants.Space).Append(email).Append(Environment.NewLine);
          }
        }
      }

      validEmails = validEmailsBuilder.ToString();
      invalidEmails = string.Empty;

      if (invalidEmailsBuilder.Length > 0)
      {
        // This trims the newline added after the last bullet, so the message does not end in a
        // blank line.
        invalidEmailsBuilder.Length -= Environment.NewLine.Length; // Remove trailing newline
        invalidEmails = Resources.Common_InvalidEmails + Environment.NewLine + invalidEmailsBuilder;
      }
    }

    /// <summary>
    /// A blank or whitespace-only address counts as valid, and both outputs are then empty.
    /// </summary>
    public static void ValidateEmail(string email, out string validEmail, out string invalidEmail)
    {
      validEmail = string.Empty;
      invalidEmail = string.Empty;
      email = email.Trim();
      if (email.Length == 0)
      {
        return; // Valid
      }

      if (IsValidEmail(email))
      {
        validEmail = email;
      }
      else
      {
        invalidEmail = Resources.Common_InvalidEmail + AppConstants.Space + email;
      }
    }

    public static bool IsValidEmail(string email)
    {
      return EmailValidator.IsMatch(email);
    }

    public static bool IsValidFileExclusionPath(string path)
    {
      // A path must match the regex and also contain none of the characters the platform rejects
      // in paths.
      return FileExclusionPathValidator.IsMatch(path) && (path.IndexOfAny(Path.GetInvalidPathChars()) == -1);
    }

    public static void ShowWarning(string message)
    {
      ShowWarning(message, MessageDialog.DefaultTitle);
    }

    public static void ShowWarning(string message, string heading)
    {
      MessageDialog.ShowDialog(heading, message, null, MessageDialogImage.Warning, MessageDialogButtons.Ok, null, null);
    }

    public static void ShowError(string message, string details = null)
    {
      MessageDialog.ShowDialog(MessageDialog.DefaultTitle, message, details, MessageDialogImage.Error, MessageDialogButtons.Ok, null, null);
    }

    /// <remarks>Show an exception visually & write it to the debug telemetry log</remarks>
    public static void ShowExceptionOnUIThread(Exception ex, string message = null)
    {
      Execute.OnUIThread(() => ShowException(ex, message));
    }

    /// <remarks>Throw the exception on the UI thread, that way the crash logs can capture the complete call stack (instead of only the parts that execute on background threads)</remarks>
    public static void ThrowExceptionOnUIThread(Exception ex, string message = null)
    {
      // The exception is rethrown as is, not wrapped, keeping its background stack trace, so the
      // message parameter is never used.
      Execute.OnUIThread(() => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw());
    }

    public static void ShowException(Exception ex, string message = null)
    {
      ShowException(null, ex, message);
    }

    private static void ShowException(System.Windows.Window owner, Exception ex, string message = null)
    {
      // If an exception arrives while its dialog is still open, it is dropped rather than stacked
      // on top. The counter goes back down once ShowDialog returns.
      if (_numExceptionsDisplayed >= MAX_EXCEPTIONS_TO_DISPLAY)
      {
        return;
      }

      ++_numExceptionsDisplayed;

      string details;
      GetMessageAndDetails(ex, ref message, out details);

      MessageDialog.ShowDialog(owner, MessageDialog.DefaultTitle, message, details, MessageDialogImage.Error, MessageDialogButtons.Ok, null, null);

      --_numExceptionsDisplayed;
    }

    /// <summary>
    /// Log the exception without displaying anything.
    /// </summary>
    public static void LogException(Exception ex, string message = null)
    {
      string details;
      GetMessageAndDetails(ex, ref message, out details);
      // For user-friendly errors the details are null, so only the message and a newline are
      // logged.
      LogHelper.Log(ex, message + Environment.NewLine + details);
    }

    /// <summary>
    /// For a friendly exception, its text is added after the caller's message, for example "Save
    /// failed." becomes "Save failed. &lt;ex text&gt;", and there are no details. For any other
    /// exception, a null message becomes the generic product error, and the stack trace becomes the
    /// details.
    /// </summary>
    private static void GetMessageAndDetails(Exception ex, ref string message, out string details)
    {
      string exMessage;
      if (GetUserFriendlyErrorMessage(ex, out exMessage))
      {
        message = message == null ? exMessage : message + " " + exMessage;
        details = null;
      }
      else
      {
        if (message == null)
        {
          message = string.Format(Resources.Error_ProblemEncountered, Resources.ProductName);
        }

        details = LogHelper.GetExceptionStackTrace(ex);
      }
    }

    private static bool GetUserFriendlyErrorMessage(Exception ex, out string message)
    {
      if (ex is CustomException)
      {
        message = ex.Message;
        return true;
      }

      if (ex is BadImageFormatException) // Loaded the wrong architecture (Ex: Tried loading a 32-bit dll in a 64-bit process)
      {
        // An IntPtr.Size of 8 means a 64-bit process. The format receives the product name, then
        // the other architecture, then the current one.
        bool is64Bit = IntPtr.Size == 8;
        string currentArchitecture = is64Bit ? "64" : "32";
        string otherArchitecture = is64Bit ? "32" : "64";
        message = string.Format(Resources.Error_BadImageFormatException, Resources.ProductName, otherArchitecture, currentArchitecture);
        return true;
      }

      message = null;
      return false;
    }

    /// <summary>
    /// Because of Conditional("DEBUG"), calls to this method, and the work of evaluating their
    /// arguments, are removed in builds without DEBUG.
    /// </summary>
    [Conditional("DEBUG")]
    public static void ShowDebug(string message)
    {
      MessageDialog.ShowDialog(AppConstants.DebugTitle, message, null, MessageDialogImage.None, MessageDialogButtons.Ok, null, null);
    }

    [Conditional("DEBUG")]
    public static void ShowDebug(Exception ex, string message = null)
    {
      ShowException(ex, message);
    }
  }
}
