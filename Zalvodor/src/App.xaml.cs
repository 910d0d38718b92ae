/*
 * Runs the WPF application's startup and shutdown. OnStartup shows a splash screen, reads
 * command-line options, stops if another instance is running, checks the local service, sets up
 * the container and exception handlers, opens RPC and net communication, then polls on a UI timer
 * until settings arrive before building the main window. The splash stays up for a minimum time
 * and then fades out; after that the What's New, activation and trial dialogs run in order, each
 * only when needed, before the home screen appears. The _isShuttingDown flag silences error
 * dialogs during exit, and the Exit handler saves shell and local settings, stops communication
 * and calls SingleAppHelper.Release.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Zalvodor.Contracts;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Reports;
using Zalvodor.Utils;
using Zalvodor.ViewModels;
using Microsoft.Win32;
using IxtaNex;
using Zalvodor.Views;
using Timer = System.Timers.Timer;

namespace Zalvodor
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Lets the service monitor show its dialog once per stop: cleared when the dialog is
        /// shown, set again only after the service is seen running.
        /// </summary>
        private bool _notifyUserServiceNotRunning = true;
        /// <summary>
        /// Polls on the UI thread every 500 ms until settings are loaded or the 15 second limit
        /// passes.
        /// </summary>
        private readonly DispatcherTimer _requiredDataTimer = new DispatcherTimer();
        /// <summary>
        /// Fires Elapsed on a thread-pool thread every 2000 ms, so any UI work it does has to go
        /// through the Dispatcher.
        /// </summary>
        private readonly Timer _checkServiceTimer = new Timer(2000);
        private const int SPLASH_DISPLAY_TIME = 2000;
        private const int SPLASH_FADE_TIME = 300;
        /// <summary>
        /// Measures how long the splash has been visible so CheckSplashTimer can stretch it to
        /// SPLASH_DISPLAY_TIME; set to null once used.
        /// </summary>
        private Stopwatch _splashTimer = new Stopwatch();
        private SplashScreen _splashScreen = new SplashScreen("Images/ZalvodorSplash.png");
        /// <summary>
        /// Set once the main window has been preloaded; after that, UI-thread exceptions no longer
        /// end the app, and the shell is asked to save on exit.
        /// </summary>
        private bool _isStarted;
        /// <summary>
        /// When true, UI-thread exception handling returns at once and background exceptions are
        /// only logged before the process exits.
        /// </summary>
        private bool _isShuttingDown;
        private const string SERVICE_NAME = "Zalvodor";
        private const int WAIT_FOR_PRODUCT_DATA_IN_SECONDS = 15;
        private SettingsManager _settingsManager;
        private StatManager _statManager;
        /// <summary>
        /// Start of the required-data wait, compared against WAIT_FOR_PRODUCT_DATA_IN_SECONDS on
        /// every tick.
        /// </summary>
        private DateTime _startTime;
        private string _hostName;
        /// <summary>
        /// True only when the host is not localhost, this machine's name or its FQDN; it turns off
        /// the service monitor.
        /// </summary>
        private bool _isRemote;

        /// <summary>
        /// Calls to this method are removed by the compiler unless the DEBUG symbol is defined.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugSetCulture()
        {
            // Takes the UI culture's name and applies it to both thread cultures, so number and
            // date formatting follow the UI language.
            String culture = CultureInfo.CurrentUICulture.Name;

            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
        }

        /// <summary>
        /// Each failing check below has already shown its message and requested shutdown before it
        /// returns, so returning early only leaves OnStartup.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                // The splash is shown manually and closed manually later, so its display time can
                // be controlled.
                _splashScreen.Show(false, true);
                _splashTimer.Start();

                // Runs before ParseArgs, so it is logged under the log level in effect before any
                // -LogLevel option is applied.
                LogHelper.LogSystemInfo();

                base.OnStartup(e);

                SetTheme();

                // Runs before any later step reads _hostName or the log level.
                ParseArgs(e.Args);

                SetCultureSettings();

                // Checked before the service check and any communication setup, so a second
                // instance exits with code 1 without touching the service.
                if (SingleAppHelper.AppAlreadyRunning())
                {
                    CustomShutdown(ExitCode.AppAlreadyRunning);
                    return;
                }

                // The service is checked only when the host equals the localhost constant; == is
                // an ordinal, case-sensitive comparison.
                if (_hostName == AppConstants.LocalHost &&
                    !CheckStartZalvodorService(true))
                    return;

                Container.InitializeWithMef();
                Execute.InitializeWithDispatcher();
                AccessibilityHelper.SubscribeSystemEvents();

                // Handlers are attached only after the earlier checks pass, so an instance that
                // exits before this point skips the saving and cleanup in PerformShutdownLogic.
                Exit += OnExit;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
                DispatcherUnhandledException += OnDispatcherUnhandledException;

                UpdateAppSettings();

                // Its result is discarded; the call only makes sure the configuration singleton
                // exists before communication starts.
                ConfigManager.GetInstance();
                if (!StartZalvodorCommunication())
                    return;

                if (!CheckConnectionState())
                    return;

                // Sends the settings and volume-threshold requests; the timer started next waits
                // for the reply.
                RequestData();
                StartCheckForRequiredDataTimer();
            }
            catch (Exception ex)
            {
                CloseSplashIfShowing();
                ErrorHandler.ShowException(ex);
                CustomShutdown(ExitCode.OnStartupException);
            }
        }

        /// <summary>
        /// Blocks the UI thread for 1 second, plus 4 more if the state is still Unknown, so startup
        /// waits 5 seconds at most before deciding.
        /// </summary>
        private bool CheckConnectionState()
        {
            RpcCommMgr commMgr = RpcCommMgr.GetInstance();
            Thread.Sleep(1000);
            if (commMgr.ConnectionState == ServiceConnectionState.Unknown)
            {
                Thread.Sleep(4000); //we should'nt wait more than 5 sec
            }

            //If after a short wait for service to connect we still don't have good result - exit.
            if (commMgr.ConnectionState != ServiceConnectionState.Connected)
            {
                // new TimeSpan(100) is 100 ticks, which is 0.01 ms, so Milliseconds is 0 and the
                // splash closes with no fade.
                CloseSplashIfShowing(new TimeSpan(100).Milliseconds);
                MessageDialog.ShowDialog(MessageDialog.DefaultTitle,
                    String.Format(Zalvodor.Properties.Resources.Common_UnableToStart_CannotConnectToService, Zalvodor.Properties.Resources.ProductName),
                    null, MessageDialogImage.None, MessageDialogButtons.Ok);
                LogHelper.Log(LogLevel.Always,
                    String.Format("Unable to connect to service. Service State: {0}", commMgr.ConnectionState));
                CustomShutdown(ExitCode.StartZalvodorCommunication);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a case-insensitive option map: a token starting with '-' is a key, and the next
        /// token becomes its value unless it also starts with '-'. For example, "-host srv1
        /// -LogLevel trace -x" maps -host to srv1, -LogLevel to trace and -x to an empty string. A
        /// stray token that follows no key is ignored, and a repeated key keeps its last value.
        /// </summary>
        private void ParseArgs(string[] args)
        {
            LogHelper.Log(LogLevel.Always, "Command Line Arguments: " + String.Join(" ", args));

            var argsMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (Int32 i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("-"))
                {
                    var key = args[i];
                    var value = String.Empty;
                    if (args.Length > (i + 1) && !args[i + 1].StartsWith("-"))
                    {
                        ++i;
                        value = args[i];
                    }
                    argsMap[key] = value;
                }
            }

            //Remote display 
            String hostname;
            // The lookup is case-insensitive, so "-host" also matches; with no option the host is
            // the localhost constant.
            _hostName = argsMap.TryGetValue("-Host", out hostname) ? hostname : AppConstants.LocalHost;

            //Custom logLevel
            String logLevel;
            LogLevel level;
            // A missing or unparseable level falls back to Error; the parse ignores case, so
            // "trace" and "TRACE" both work.
            LogHelper.LogLevel = argsMap.TryGetValue("-LogLevel", out logLevel) && Enum.TryParse(logLevel, true, out level)
                ? level
                : LogLevel.Error;

            LogHelper.Log(LogLevel.Info, "Host: " + _hostName);
            LogHelper.Log(LogLevel.Info, "LogLevel: " + LogHelper.LogLevel);
        }

        /// <summary>
        /// Copies user settings from the previous version once, when the UpgradeRequired flag is
        /// set. A failure is ignored, so startup goes on with the current settings; the cleared
        /// flag is stored on exit by SaveLocalSettings.
        /// </summary>
        private void UpdateAppSettings()
        {
            try
            {
                if (Settings.Default.UpgradeRequired)
                {
                    Settings.Default.Upgrade();
                    Settings.Default.UpgradeRequired = false;
                }
            }
            catch (Exception) { }
        }

        private void SetTheme()
        {
            if (AccessibilityHelper.HighContrast)
            {
                AccessibilityHelper.SetHighContrastTheme();
            }
        }

        /// <summary>
        /// The casts to concrete types throw InvalidCastException if the container returns another
        /// implementation; OnStartup's catch then shows the error and exits with code 103.
        /// </summary>
        private void RequestData()
        {
            _settingsManager = (SettingsManager)Container.Get<ISettingsManager>();
            _statManager = (StatManager)Container.Get<IStatManager>();
            _settingsManager.RequestData();
            PerformanceManager.GetInstance().RequestVolumeTresholdData();
        }

        private void StartCheckForRequiredDataTimer()
        {
            //create UI timer for settings loading
            _requiredDataTimer.Interval = TimeSpan.FromMilliseconds(500);
            // Ticks run on the UI thread, so CheckForRequiredData can stop the timer and show
            // dialogs directly.
            _requiredDataTimer.Tick += (sender, args) => CheckForRequiredData();
            _startTime = DateTime.Now;
            _requiredDataTimer.Start();
        }

        private void StartCheckServiceIsRunningTimer()
        {
            // Called once, from ShowUI, so the handler is attached only once and monitoring starts
            // only after the splash has closed.
            _checkServiceTimer.Elapsed += (sender, args) => CheckServiceIsRunning();
            _checkServiceTimer.Enabled = true;
        }

        /// <summary>
        /// On each 500 ms tick this gives up after 15 seconds with exit code 2. It does nothing
        /// while settings are loading. Once they are loaded it stops polling and lets the user in
        /// only if they are an administrator or the configuration allows non-administrators.
        /// Otherwise it exits with code 7.
        /// </summary>
        private void CheckForRequiredData()
        {
            //If something wrong with the communication we will get no reply from service and exit
            if (DateTime.Now - _startTime > TimeSpan.FromSeconds(WAIT_FOR_PRODUCT_DATA_IN_SECONDS))
            {
                // Stopped before the error dialog is shown, so no further ticks arrive while it is
                // open.
                _requiredDataTimer.Stop();
                ShowErrorWithShutdown(ExitCode.CheckForRequiredData, string.Format(Zalvodor.Properties.Resources.Error_FailedToConnectToService, GetComputerName()));
                return;
            }

            //Settings are not loaded - do nothing
            if (!_settingsManager.IsLoaded)
                return;

            //settings are loaded - stop the timer
            _requiredDataTimer.Stop();

            // A non-administrator passes only when the loaded configuration allows it, so this
            // check needs the settings and must come after the IsLoaded test.
            if (!HasUserAdminPrivilege() && !_settingsManager.Configuration.AdminPermissionEnable)
            {
                //If user is not Admin and is not allowed to use Zalvodor
                ShowErrorWithShutdown(ExitCode.AdminRequiredUserNotAdmin, Zalvodor.Properties.Resources.App_NotAuthorized);
                return;
            }

            //Init the UI
            Dispatcher.Invoke(new Action(InitUI));
        }

        /// <summary>
        /// Returns false when the service is not running or the check throws; it shows an error and
        /// shuts down only when showError is true. At this point RpcCommMgr has no computer name
        /// yet, so GetComputerName falls back to the machine name.
        /// </summary>
        private bool CheckStartZalvodorService(bool showError)
        {
            //Make sure service is running
            LogHelper.Log(LogLevel.Trace, "Checking/starting Zalvodor service...");

            try
            {
                var svcMgr = new ServiceManager();
                svcMgr.setServiceName(SERVICE_NAME);

                if (!svcMgr.CheckServiceRun())
                {
                    if (showError)
                    {
                        ShowErrorWithShutdown(ExitCode.CannotStartService, string.Format(Zalvodor.Properties.Resources.Error_FailedToConnectToService, GetComputerName()));
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (showError)
                {
                    ShowErrorWithShutdown(ExitCode.CannotStartService, string.Format(Zalvodor.Properties.Resources.Error_FailedToStartService, GetComputerName()), ex.ToString());
                }
                return false;
            }

            return true;
        }

        private bool StartZalvodorCommunication()
        {
            //Initialize our TCP/IP communication to the Zalvodor Service
            LogHelper.Log(LogLevel.Trace, "Initializing CommManager and APIs... Host: " + _hostName);
            // The RPC layer gets the real machine name instead of the localhost constant.
            RpcCommMgr.GetInstance().ComputerName = (_hostName == AppConstants.LocalHost) ? Environment.MachineName : _hostName;
            // Example: host "ws01" on a machine named "WS01" matches case-insensitively, so the
            // session is treated as local.
            _isRemote = !_hostName.Equals(AppConstants.LocalHost, StringComparison.OrdinalIgnoreCase) &&
                        !_hostName.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase) &&
                        !_hostName.Equals(AppHelper.GetFQDN(), StringComparison.OrdinalIgnoreCase);

            uint initResult = RpcCommMgr.GetInstance().Init(_isRemote);
            switch (initResult)
            {
                // Only init results 0 and 203 go on to join the net; any other value shows the
                // connection error and exits with code 3.
                case 0:
                case 203:

                    //Register as an Gui node
                    string netServicePort = null;
                    try
                    {
                        // A missing value, a value that is not a string, or a read that throws all
                        // leave netServicePort null, which triggers the default below.
                        netServicePort = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Zalvodor Corporation\Zalvodor\UserSettings", "DK_NetServiceName", null) as string;
                    }
                    catch (Exception)
                    {
                    }

                    //if something wrong with service get the default port and continue
                    if (String.IsNullOrEmpty(netServicePort))
                    {
                        netServicePort = AppConstants.NetApiServiceName;
                    }

                    LogHelper.Log(LogLevel.Trace, "Starting Net service on port: " + netServicePort);
                    // The comm manager singleton is created before the net API is started and the
                    // node joins, which is also the reverse of the teardown order in
                    // StopZalvodorCommunication.
                    CommManager.GetInstance();
                    DK_NetAPI.DK_NetStartup();
                    DK_NetAPI.CreateNode(AppConstants.NetApiStartupType);
                    DK_NetAPI.JoinNet(AppConstants.NetApiName, AppConstants.NetApiPassword,
                        new StringBuilder(_hostName), new StringBuilder(netServicePort), AppConstants.NetApiNodeName);

                    return true;
            }

            ShowErrorWithShutdown(ExitCode.StartZalvodorCommunication, string.Format(Zalvodor.Properties.Resources.Error_FailedToConnectToService, GetComputerName()));

            return false;
        }

        /// <summary>
        /// Closes the splash first so the error is not hidden behind it. Passing ExitCode.None
        /// shows the error without ending the app.
        /// </summary>
        private void ShowErrorWithShutdown(ExitCode exitCode, string message, string details = null)
        {
            CloseSplashIfShowing();
            ErrorHandler.ShowError(message, details);
            // Null while the error happens before RequestData, so nothing is logged for an early
            // failure.
            if (_settingsManager != null)
            {
                //Log loaded settings for SM prior to shutdown
                LogHelper.Log(LogLevel.Info, _settingsManager.GetLoadedEventsInfo());
            }

            if (exitCode != ExitCode.None)
            {
                CustomShutdown(exitCode);
            }
        }

        /// <summary>
        /// Falls back to the local machine name while RpcCommMgr has no name, which is the case
        /// before StartZalvodorCommunication runs.
        /// </summary>
        private string GetComputerName()
        {
            string computerName = RpcCommMgr.GetInstance().ComputerName;
            if (string.IsNullOrEmpty(computerName))
            {
                computerName = Environment.MachineName;
            }
            return computerName;
        }

        /// <summary>
        /// Keeps the splash up for at least SPLASH_DISPLAY_TIME in total, with a 50 ms floor. For
        /// example, 1800 ms elapsed leaves 200 ms, while 2500 ms elapsed gives -500, which is
        /// raised to 50.
        /// </summary>
        private void CheckSplashTimer()
        {
            _splashTimer.Stop();

            int millisecondsLeft = SPLASH_DISPLAY_TIME - (int)_splashTimer.ElapsedMilliseconds;
            if (millisecondsLeft < 50)
            {
                millisecondsLeft = 50;
            }
            var closeSplashTimer = new DispatcherTimer();
            closeSplashTimer.Interval = TimeSpan.FromMilliseconds(millisecondsLeft);
            closeSplashTimer.Tick += CloseSplashAndShowUI;
            closeSplashTimer.Start();

            // Nulling the stopwatch means this method must run only once; a second call would
            // throw on _splashTimer.Stop().
            _splashTimer = null;
        }

        /// <summary>
        /// Each one-shot DispatcherTimer stops itself on its first tick. The 400 ms delay before
        /// ShowUI is longer than the 300 ms splash fade, so the UI appears after the fade has
        /// finished.
        /// </summary>
        private void CloseSplashAndShowUI(object sender, EventArgs eventArgs)
        {
            var timer = (DispatcherTimer)sender;
            timer.Stop();

            CloseSplashIfShowing();

            //start new timer to show ui
            var newTimer = new DispatcherTimer();
            //posts the events back on UI thread, so that we can update UI components after close splash screen is done
            newTimer.Interval = TimeSpan.FromMilliseconds(400);
            newTimer.Tick += ShowUI;
            newTimer.Start();
        }

        /// <summary>
        /// The dialogs run in a fixed order, and each can stop the sequence by returning false; the
        /// home screen appears only if all three pass.
        /// </summary>
        private void ShowUI(object sender, EventArgs eventArgs)
        {
            var timer = (DispatcherTimer)sender;
            timer.Stop();
            StartCheckServiceIsRunningTimer();

            IWindowManager windowManager = Container.Get<IWindowManager>();

            if (!ShowWhatsNewIfNeeded(windowManager))
                return;

            if (!ShowActivationIfNeeded(windowManager))
                return;

            if (!ShowTrialIfNeeded(windowManager))
                return;

            ShowHomeScreen();
        }

        /// <summary>
        /// From here on the app ends when the main window closes. Closing marks a normal shutdown,
        /// and the window that was preloaded hidden is finally made visible.
        /// </summary>
        private void ShowHomeScreen()
        {
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Closing += (sender, args) => MainWindowClosing();
            ((ShellViewModel)Container.Get<IShell>()).ShowHomePage();
            MainWindow.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Called on the UI thread once settings are loaded; the preloads run while the splash is
        /// still up, and CheckSplashTimer then schedules the splash close and the UI display.
        /// </summary>
        private void InitUI()
        {
            /* 
             * Here is the logic for the UI launch:
             * 
             * Preload the MainWindow but do not display.   #1 There was a bug with "First Chance Exception"s when an action taken before MainWindow KNEW him.
             *                                              #2 Status tab Analysis Schedule Display needs to know if primary window control server is named.
             *                                              #3 Logically, we want to know things about MainWindow before showing it, if possible.
             *                                              #4 Window is "always open" now, thus, modal behavior suppressed for activation, trialware, whatsnew.
             * 
             * Preload the Report Viewer in a background thread.  Doing this initiates a lot of background
             * handles and initialization.
             * 
             * Preload the WebBrowser.   #1 There was a bug with "First Chance Exception"s upon first launch of WebBrowser time, was better here.
             * Show the activation dialog before showing the main window
             * Show trial mode banner on main window
             * 
             * Actually show the main window
             * 
             */

            PreloadShellView();
            PreloadWebBrowser();
            PreloadReportViewer();

            CheckSplashTimer();
        }

        private void PreloadShellView()
        {
            IWindowManager windowManager = Container.Get<IWindowManager>();
            IShell shell = Container.Get<IShell>();
            // Passing false creates the shell window without showing it; assigning MainWindow lets
            // ShowHomeScreen and the shutdown mode use it later.
            MainWindow = windowManager.ShowWindow(shell, false);

            _isStarted = true;
        }

        private void PreloadReportViewer()
        {
            // The window is created and closed straight away and never shown; only the
            // construction matters.
            var reportViewerWindow = new ReportViewerWindow();
            reportViewerWindow.Close();
        }

        private void PreloadWebBrowser()
        {
            WebBrowser browser = new WebBrowser();
            // The page is resolved next to the executing assembly. The browser is never added to
            // any window.
            var path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"HTML\registration.htm");
            Uri link = new Uri(path);
            browser.Navigate(link);
        }

        /// <summary>
        /// Returns true when no activation is required. Otherwise it shows the activation dialog
        /// and returns false if its view model reports that the app is closing, which makes ShowUI
        /// stop before the home screen.
        /// </summary>
        private bool ShowActivationIfNeeded(IWindowManager windowManager)
        {
            if (!_settingsManager.ProductData.ActivationData.IsActivationRequired)
                return true;

            IActivationWindow activationWindow = Container.Get<IActivationWindow>();

            // Is activation was cancelled, we should quit the app
            windowManager.ShowDialog(activationWindow);
            return !((ActivationWindowViewModel)activationWindow).IsAppClosing;
        }

        /// <summary>
        /// A trial dialog closed without a true result ends the app with exit code 4.
        /// </summary>
        private bool ShowTrialIfNeeded(IWindowManager windowManager)
        {
            bool isTrialware = _settingsManager.ProductData.IsTrialware;
            if (!isTrialware)
                return true;

            ITrialwareWindow window = Container.Get<ITrialwareWindow>();

            if (!windowManager.ShowDialog(window))
            {
                // If trial was cancelled, we should quit the app
                CustomShutdown(ExitCode.ShowTrialWindow);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The first-time flag is cleared only after the dialog returns true; it is written to disk
        /// when settings are saved on exit.
        /// </summary>
        private bool ShowWhatsNewIfNeeded(IWindowManager windowManager)
        {
            if (Settings.Default.IsFirstTimeWelcomeScreen)
            {
                IWhatsNewWindow whatsNewWindow = Container.Get<IWhatsNewWindow>();

                // If the user closed the What's New dialog by pressing the
                // x (close) button, we should quit the app. Note that this 
                // does not mean they chose "No Thanks".
                if (!windowManager.ShowDialog(whatsNewWindow))
                {
                    CustomShutdown(ExitCode.ShowWhatsNewWindow);
                    return false;
                }

                Settings.Default.IsFirstTimeWelcomeScreen = false;
            }

            return true;
        }

        /// <summary>
        /// Codes 1 to 7 mark startup checks that failed, and codes 101 and above mark exceptions;
        /// None means no shutdown in ShowErrorWithShutdown.
        /// </summary>
        private enum ExitCode
        {
            None = 0,
            AppAlreadyRunning = 1,
            CheckForRequiredData = 2,
            StartZalvodorCommunication = 3,
            ShowTrialWindow = 4,
            ShowWhatsNewWindow = 5,
            CannotStartService = 6,
            AdminRequiredUserNotAdmin = 7,
            DispatcherStartupException = 101,
            BackgroundStartupException = 102,
            OnStartupException = 103,
            UnhandledBackgroundException = 104,
            FailedToProcessException = 105
        }

        private void CustomShutdown(ExitCode exitCode)
        {
            //Set a flag to indicate that we are shutting down so we
            //don't display exception messages.
            _isShuttingDown = true;

            Shutdown((int)exitCode);
        }

        /// <summary>
        /// Runs when the main window starts closing and marks a normal exit, so exceptions raised
        /// while closing are not reported.
        /// </summary>
        private void MainWindowClosing()
        {
            //Indicate that we are shutting down normally so we don't generate any false exception messages.
            Zalvodor.Properties.Settings.Default.IsFirstTimeHomeScreen = false;
            _isShuttingDown = true;
        }

        private static void OnExit(object sender, ExitEventArgs e)
        {
            // If the sender is not an App, app is null and SaveZalvodorSettings skips the shell
            // save.
            PerformShutdownLogic(sender as App);
        }

        /// <summary>
        /// Each step logs its own errors, so one failing step does not stop the next.
        /// SingleAppHelper.Release runs in finally, so it happens even if logging or an earlier
        /// step throws.
        /// </summary>
        private static void PerformShutdownLogic(App app)
        {
            try
            {
                // Shell settings are saved while communication is still up, because
                // StopZalvodorCommunication runs next.
                SaveZalvodorSettings(app);
                StopZalvodorCommunication();
                SaveLocalSettings();
                AccessibilityHelper.UnsubscribeSystemEvents();
                LogHelper.Close();
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex, "Failed to perform shutdown sequence.");
            }
            finally
            {
                SingleAppHelper.Release();
            }
        }

        private static void SaveZalvodorSettings(App app)
        {
            LogHelper.Log(LogLevel.Trace, "Saving Zalvodor Service settings...");

            try
            {
                // The shell is asked only after the main window was preloaded; an app that exited
                // during startup skips this save.
                if (app != null && app._isStarted)
                {
                    //Cause the shell to fire off its CanClose callback (see Shell.cs, ProjectSpreadsheet.cs, SettingsManager.cs)
                    var shell = Container.Get<IShell>();
                    shell.CanClose();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex, "Failed to save Zalvodor settings.");
            }
        }

        private static void SaveLocalSettings()
        {
            LogHelper.Log(LogLevel.Trace, "Saving Zalvodor UI settings...");

            try
            {
                // Writes every change made to Settings.Default during the session, including the
                // upgrade and first-time flags.
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex, "Failed to save local user settings.");
            }
        }

        private static void StopZalvodorCommunication()
        {
            LogHelper.Log(LogLevel.Trace, "Stopping CommManager and APIs...");

            try
            {
                // Teardown runs in the reverse order of setup in StartZalvodorCommunication: leave
                // the net, delete the node, then clean up.
                CommManager.GetInstance().Stop();
                DK_NetAPI.LeaveNet();
                DK_NetAPI.DeleteNode();
                DK_NetAPI.DK_NetCleanup();
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex, "Failed to stop Zalvodor communications.");
            }
        }

        private void CloseSplashIfShowing()
        {
            CloseSplashIfShowing(SPLASH_FADE_TIME);
        }
        /// <summary>
        /// Nulling the field makes repeated calls do nothing, so any error path can call this
        /// without checking whether the splash is still open.
        /// </summary>
        private void CloseSplashIfShowing(int fadeTime)
        {
            if (_splashScreen != null)
            {
                _splashScreen.Close(TimeSpan.FromMilliseconds(fadeTime));
            }
            _splashScreen = null; //there are few events handlers on UI thread. 
        }

        /// <summary>
        /// During shutdown the exception is left unhandled and no dialog is shown. Otherwise it is
        /// logged and shown and marked handled, so the app keeps running once the UI has started.
        /// Before startup, or if showing the error fails, the app exits with code 101 or 105.
        /// </summary>
        protected void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (_isShuttingDown)
                return;

            try
            {
                CloseSplashIfShowing();
                ErrorHandler.LogException(e.Exception, "UI thread exception.");
                ErrorHandler.ShowException(e.Exception);

                //if the exception is before starting the UI then quit
                if (!_isStarted)
                    CustomShutdown(ExitCode.DispatcherStartupException);
            }
            catch (Exception ex)
            {
                LogHelper.Log(LogLevel.Error, "OnDispatcherUnhandledException: Failed to process exception: " + ex);
                CustomShutdown(ExitCode.FailedToProcessException);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Runs on the thread that threw. The finally block always saves settings, releases the
        /// instance and exits the process with code 104. This happens even when the early return
        /// during shutdown is taken, because a return inside try still runs finally.
        /// </summary>
        private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                var ex = (Exception)e.ExceptionObject;
                ErrorHandler.LogException(ex, "Background thread exception.");

                //If we are shutting down exit since it doesn't make sense to display background exception messages
                if (_isShuttingDown)
                    return;

                // The error is marshalled to the UI thread because this handler can run on a
                // background thread.
                ErrorHandler.ShowExceptionOnUIThread(ex, String.Format(Zalvodor.Properties.Resources.Error_BackgroundException, Zalvodor.Properties.Resources.ProductName));
            }
            catch (Exception ex)
            {
                LogHelper.Log(LogLevel.Error, "CurrentDomainOnUnhandledException: Failed to process exception: " + ex);
            }
            finally
            {
                PerformShutdownLogic(this);
                Environment.Exit((int)ExitCode.UnhandledBackgroundException);
            }
        }

        private bool HasUserAdminPrivilege()
        {
            return UserAdminHelper.IsAdmin();
        }

        /// <summary>
        /// Matches on the language prefix, so "de-DE" and "de-AT" both get the German width; any
        /// other culture, including the invariant one with an empty name, gets the English width.
        /// </summary>
        private void SetCultureSettings()
        {
            //Support different minimum width per language
            String culture = Thread.CurrentThread.CurrentUICulture.Name;
            AppConstants.WINDOW_MIN_WIDTH = culture.StartsWith("de") ? Zalvodor.Properties.Settings.Default.MinWidth_de :
                                            culture.StartsWith("es") ? Zalvodor.Properties.Settings.Default.MinWidth_es :
                                            culture.StartsWith("fr") ? Zalvodor.Properties.Settings.Default.MinWidth_fr :
                                            culture.StartsWith("it") ? Zalvodor.Properties.Settings.Default.MinWidth_it :
                                                                       Zalvodor.Properties.Settings.Default.MinWidth_en;
        }

        /// <summary>
        /// Runs on a thread-pool thread every 2 seconds. Remote sessions and shutdown turn the
        /// timer off for good. The user is notified when the service is neither running nor
        /// starting, and only once until it is seen running again.
        /// </summary>
        private void CheckServiceIsRunning()
        {
            if (_isShuttingDown || _isRemote)
            {
                //Remote-Display not supported (for now)
                _checkServiceTimer.Enabled = false;
                return;
            }
            try
            {
                using (var sc = new ServiceController())
                {
                    sc.ServiceName = SERVICE_NAME;
                    //Check if service is running. Notify user only if service is not started manually while Zalvodor is running.
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        _notifyUserServiceNotRunning = true;
                    }
                    else if (_notifyUserServiceNotRunning && sc.Status != ServiceControllerStatus.StartPending && !_isRemote)
                    {
                        // The timer is paused before the dialog is shown, so no new checks pile up
                        // while it is open.
                        _checkServiceTimer.Enabled = false;
                        _notifyUserServiceNotRunning = false;
                        // Invoke blocks this pool thread until the user closes the dialog, since
                        // the dialog must run on the UI thread.
                        Dispatcher.Invoke(new Action(ShowServiceIsNotRunningDialog));
                    }
                }
            }
            catch (InvalidOperationException)
            {
                //Service was not installed
                LogHelper.Log(LogLevel.Error, "Zalvodor Service is not installed.");
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex, "Checking server state failed.");
            }
        }

        private void ShowServiceIsNotRunningDialog()
        {
            MessageDialog.ShowDialog(MessageDialog.DefaultTitle, Zalvodor.Properties.Resources.Error_ZalvodorServiceIsNotRunning, null, MessageDialogImage.Error, MessageDialogButtons.Ok);
            // Polling restarts once the user closes the dialog; a later stop produces another
            // dialog only after the service has been seen running again.
            _checkServiceTimer.Enabled = true;
        }
    }
}
