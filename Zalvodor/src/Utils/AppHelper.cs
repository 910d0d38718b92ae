using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Interop;
using Zalvodor.Core;
using Zalvodor.Properties;
using Zalvodor.ViewModels;
using Zalvodor.Views;

namespace Zalvodor.Utils
{
  /// <summary>
  /// Static helpers for help display, machine name lookup and window sizing.
  /// </summary>
  public class AppHelper
  {
    /// <summary>
    /// Chooses how help opens: the Windows Forms help API when true, a separate hh.exe process when
    /// false.
    /// </summary>
    public static bool UseWinHelp { get; set; }

    public static void ShowHelp()
    {
      ShowHelp(AppConstants.HelpTopicDefault);
    }

    public static void ShowHelp(string helpTopic)
    {
      if (UseWinHelp)
      {
        // The null parent means the help window has no owner control.
        System.Windows.Forms.Help.ShowHelp(null, AppConstants.HELP_FILE, helpTopic);
      }
      else
      {
        ShowExternalHelp(helpTopic);
      }
    }

    private static void ShowExternalHelp(string helpTopic)
    {
      try
      {
        // Starts hh.exe with "file::/topic", for example "Zalvodor.chm::/Welcome.htm". HELP_FILE
        // has no directory, so it is looked up relative to hh.exe's working directory.
        System.Diagnostics.Process.Start("hh.exe", AppConstants.HELP_FILE + "::/" + helpTopic);
      }
      catch (System.Exception ex)
      {
        // A failure to launch is shown to the user and logged with the topic; it is never
        // rethrown.
        ErrorHandler.ShowError(Resources.Common_UnableToOpenHelp);
        LogHelper.Log(ex, "Failed to open help for help topic: " + helpTopic);
      }
    }

    /// <summary>
    /// Returns "host.domain" when the host name does not already contain the domain name, otherwise
    /// just the host name. Returns an empty string if the lookup throws.
    /// </summary>
    public static string GetFQDN()
    {
      string qualifiedName = "";
      string domainName = "";
      string hostName = "";
      try
      {
        IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
        domainName = properties.DomainName;
        hostName = System.Net.Dns.GetHostName();
        // An empty DomainName is contained in every host name, so a machine with no domain gets
        // the bare host name.
        if (!hostName.Contains(domainName))    // The computer is joined to a domain
        {
          qualifiedName = hostName + "." + domainName;
        }
        else    // The computer is NOT joined to a domain
        {
          qualifiedName = hostName;
        }
      }
      catch (System.Exception)
      {
        qualifiedName = "";
      }
      return qualifiedName;
    }

    // Sets a window's minimum width and location based on the width and height of its content
    public static void AdjustMinWidthAndLocation(Window win, bool isExpiredDateVisible, double productHeaderWidth, double expiredDateWidth, double installedDateWidth)
    {
      // Header width, a 50 px margin, then the wider of the installed or expired date
      double newMinWidth = productHeaderWidth + 50 + (isExpiredDateVisible ? Math.Max(installedDateWidth, expiredDateWidth) : installedDateWidth);

      // Restrict the window's minimum width to guarantee space for all its content
      newMinWidth = newMinWidth < AppConstants.WINDOW_MIN_WIDTH ? AppConstants.WINDOW_MIN_WIDTH : newMinWidth;
      // Must be set before RestoreWindowState and AutoSizeForMinHeight, which follow and may rely
      // on the new minimum.
      win.MinWidth = newMinWidth;

      // Restore the window's size, if persisted
      win.RestoreWindowState();

      // Set size to min height
      win.AutoSizeForMinHeight();
    }
  }
}
