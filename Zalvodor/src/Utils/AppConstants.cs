/*
 * Holds the application's shared constants: window minimum sizes, byte-size multiples, punctuation
 * characters, help file and topic names, error and debug strings, and the settings for the
 * connection to the local service. Help code joins HELP_FILE with a topic name to open a page.
 * Window sizing code uses WINDOW_MIN_WIDTH as the lowest minimum width it will set. Message code
 * reuses the character and spacing strings.
 */
using System;
using System.Text;

namespace Zalvodor.Utils
{
  public class AppConstants
  {
    /// <summary>
    /// Declared static rather than const, so it can be assigned at run time. Window sizing raises
    /// any computed minimum width below this value up to it.
    /// </summary>
    public static double WINDOW_MIN_WIDTH = 830;
    public const double WINDOW_MIN_HEIGHT = 600;

    /// <summary>
    /// The upper limit on recently defragmented file entries kept for a single volume.
    /// </summary>
    public const int MAX_RECENTLY_DEFRAG_FILES_PER_VOLUME = 100; // Entries per volume

    // Characters
    public const char EmDash = '—';
    /// <summary>
    /// SpaceDashSpace below places this same en dash between two spaces.
    /// </summary>
    public const char EnDash = '–';
    /// <summary>
    /// Email validation messages put this bullet and a Space before each invalid address.
    /// </summary>
    public const char Bullet = '•';

    // Size
    public const long KB = 1024;
    /// <summary>
    /// Each unit is 1024 times the previous one, so MB is 1,048,576, GB is 1,073,741,824 and TB is
    /// 1,099,511,627,776. They are long so that TB does not overflow int.
    /// </summary>
    public const long MB = KB * 1024;
    public const long GB = MB * 1024;
    public const long TB = GB * 1024;

    // Widths
    public const int MIN_LISTVIEW_COLUMN_WIDTH = 40;

    /// <summary>
    /// A 750 ms delay intended for waiting after text changes before acting on them.
    /// </summary>
    public static readonly TimeSpan TextChangedDelayInterval = TimeSpan.FromMilliseconds(750);

    #region String Constants

    // Error
    public const string INVALID_ARGUMENT = "Invalid Argument";

    // Help
    public const string HELP_FILE = "Zalvodor.chm";

    // Topics
    public const string HelpTopicDefault = "Welcome.htm";

    /// <summary>
    /// Each HelpTopic value is a page name inside HELP_FILE, and is shown as HELP_FILE::/topic.
    /// </summary>
    public const string HelpTopicWhatsNew = "Whats_New.htm";

    public const string HelpTopicSystemOverview = "System_Overview.htm";
    public const string HelpTopicRecentActivity = "Dashboard_Tab.htm";

    public const string HelpTopicVolumeHealthSummary = "Volume_Health_Summary.htm";
    public const string HelpTopicVolumeHealthDetails = "Volume_Health_Details.htm";

    public const string HelpTopicDiskHealthSummary = "Disk_Health_Summary.htm";
    public const string HelpTopicDiskHealthDetails = "Disk_Health_Details.htm";

    public const string HelpTopicBasicVolumeConfiguration = "Basic_Volume_Settings.htm";
    public const string HelpTopicAdvancedVolumeConfiguration = "Advanced_Volume_Settings.htm";

    public const string HelpTopicBasicSystemConfiguration = "Basic_System_Settings.htm";
    public const string HelpTopicAdvancedSystemConfiguration = "Advanced_System_Settings.htm";

    public const string HelpTopicBasicDiscConfiguration = "Basic_Disk_Health.htm";
    public const string HelpTopicAdvancedDiscConfiguration = "Advanced_Disk_Health_Settings.htm";

    public const string HelpTopicTrialwareReport = "Reports.htm";
    public const string HelpTopicSystemPerformanceReport = "System_Performance_Report.htm";
    public const string HelpTopicVolumePerformanceReport = "Volume_Performance_Report.htm";
    public const string HelpTopicDiskAlertReport = "Disk_Alerts_Report.htm";
    public const string HelpTopicTelemetryReport = "Telemetry_Report.htm";

    public const string HelpTopicActivation = "Zalvodor_Activation.htm";
    public const string HelpTopicEnterLicenseKey = "After_the_Installation.htm";
    public const string HelpTopicVSS = "VSS_Defragmentation_Options.htm";

    // Utility
    public const string DebugTitle = "Debug";
    /// <summary>
    /// A label string placed before stack trace text.
    /// </summary>
    public const string StackTrace = "StackTrace:";

    // Shutdown Errors
    public const string ErrorFailedToStopZalvodorCommunication = "Failed to stop Zalvodor communications upon exit.";
    /// <summary>
    /// Messages for failures during application exit, one for each step of shutdown.
    /// </summary>
    public const string ErrorFailedToSaveLocalSettings = "Failed to save settings upon exit.";
    public const string ErrorFailedToSaveZalvodorSettings = "Failed to save Zalvodor settings upon exit.";

    // Lorem Ipsum (for debug purposes only)
    public const string LoremIpsum = "Lorem Ipsum is simply dummy text of the printing and typesetting industry. Lorem Ipsum has been the industry's standard dummy text ever since the 1500s, when an unknown printer took a galley of type and scrambled it to make a type specimen book. It has survived not only five centuries, but also the leap into electronic typesetting, remaining essentially unchanged. It was popularised in the 1960s with the release of Letraset sheets containing Lorem Ipsum passages, and more recently with desktop publishing software like Aldus PageMaker including versions of Lorem Ipsum.";
    #endregion

    #region DkNet

    /// <summary>
    /// These are shared static StringBuilder instances, and readonly only fixes the reference. Any
    /// code that appends to one changes the value that every later reader sees.
    /// </summary>
    public static readonly StringBuilder NetApiStartupType = new StringBuilder("DKUI/1.0");       // this tell the service what kind of UI and version connected
    public static readonly StringBuilder NetApiName = new StringBuilder("DK_Net");                //public share name
    public static readonly StringBuilder NetApiPassword = new StringBuilder("");                  //public share password
    public static readonly StringBuilder NetApiNodeName = new StringBuilder("DKUI");              //tells service this client's node name
    public const string LocalHost = "localhost";
    /// <summary>
    /// The port number is kept as a string rather than an int.
    /// </summary>
    public const string NetApiServiceName = "8256";                                               //This service runs on port 8256. This port is bound in the Application.config file
    /// <summary>
    /// This is static readonly rather than const, so it is read at run time and not copied into
    /// callers at compile time.
    /// </summary>
    public static readonly string Exception = "Exception:";
    #endregion

    #region Common Strings

    public const string Space = " ";
    public const string SpaceDashSpace = " – ";

    #endregion

    /// <summary>
    /// A key=value style tag string.
    /// </summary>
    public const string REGISTRATION_TAG = "customtw=1";

  }
}
