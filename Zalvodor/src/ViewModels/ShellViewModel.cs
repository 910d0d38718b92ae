using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Reports;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The main window's conductor: the menu actions, the screens the other view models ask for,
    /// and a back/forward history of the screens shown. It also hosts the activation screens
    /// opened from the Help menu.
    /// </summary>
    [Export(typeof(IShell))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShellViewModel : ScreenConductor, IShell, IActivationShell
    {
        #region fields
        private readonly List<IScreen> _history = new List<IScreen>();
        private int _historyIndex = -1;
        private bool _isBusy;
        #endregion

        /// <summary>
        /// Raised after a screen has been shown, by any action or by the history.
        /// </summary>
        public event Action Navigated;

        #region IShell
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Shows the screen and records it in the history; a new screen drops the screens ahead
        /// of the current one.
        /// </summary>
        public override void ActivateItem(IScreen screen)
        {
            if (!Show(screen) || (_historyIndex >= 0 && ReferenceEquals(_history[_historyIndex], screen)))
                return;

            _history.RemoveRange(_historyIndex + 1, _history.Count - _historyIndex - 1);
            _history.Add(screen);
            _historyIndex = _history.Count - 1;
            Execute.OnUIThread(Navigated);
        }

        public bool CanClose()
        {
            return ActiveItem == null || ActiveItem.CanClose();
        }
        #endregion

        #region history
        public bool IsNavigateBackEnabled
        {
            get { return _historyIndex > 0; }
        }

        public bool IsNavigateForwardEnabled
        {
            get { return _historyIndex < _history.Count - 1; }
        }

        public bool IsOnHomePage
        {
            get { return ActiveItem is IHome; }
        }

        public void NavigateBack()
        {
            if (IsNavigateBackEnabled)
                ShowFromHistory(_historyIndex - 1);
        }

        public void NavigateForward()
        {
            if (IsNavigateForwardEnabled)
                ShowFromHistory(_historyIndex + 1);
        }

        private void ShowFromHistory(int index)
        {
            if (!Show(_history[index]))
                return;

            _historyIndex = index;
            Execute.OnUIThread(Navigated);
        }

        /// <summary>
        /// The screen shown is left only when it agrees to close (the configuration screens save
        /// their settings then).
        /// </summary>
        private bool Show(IScreen screen)
        {
            if (ActiveItem != null && !ReferenceEquals(ActiveItem, screen) && !ActiveItem.CanClose())
                return false;

            base.ActivateItem(screen);
            NotifyOfPropertyChange(() => IsOnHomePage);
            NotifyOfPropertyChange(() => CanPrintReport);
            return true;
        }
        #endregion

        #region screens
        private void ShowScreen<T>()
        {
            ActivateItem((IScreen)Container.Get<T>());
        }

        public void ShowHomePage()
        {
            ShowScreen<IHome>();
        }

        public void ShowSettingsScreen(int tab)
        {
            var basic = (BasicVolumeConfigurationViewModel)Container.Get<IBasicVolumeConfiguration>();
            basic.ActiveTabIndex = tab;
            ActivateItem(basic);
        }

        public void ShowBasicVolumeConfiguration()
        {
            ShowSettingsScreen(0);
        }

        public void ShowBasicSystemConfiguration()
        {
            ShowSettingsScreen(1);
        }

        public void ShowBasicDiskConfiguration()
        {
            ShowSettingsScreen(2);
        }

        public void ShowAdvancedVolumeConfiguration(int tab)
        {
            var advanced = (AdvancedVolumeConfigurationViewModel)Container.Get<IAdvancedVolumeConfiguration>();
            advanced.ActiveTabIndex = tab;
            ActivateItem(advanced);
        }

        public void ShowVolumeHealthSummary()
        {
            ShowScreen<IVolumeHealthSummary>();
        }

        public void ShowVolumeHealthDetails()
        {
            ShowScreen<IVolumeHealthDetails>();
        }

        public void ShowVolumeReport()
        {
            ShowScreen<IVolumeReport>();
        }

        public void ShowActivityMonitorControl()
        {
            ShowScreen<IActivityMonitor>();
        }

        public void ShowSystemReport()
        {
            ShowScreen<ISystemReport>();
        }

        public void ShowTelemetryReport()
        {
            ShowScreen<ITelemetryReport>();
        }

        public void ShowDiskHealthSummary()
        {
            ShowScreen<IDiskHealthSummary>();
        }

        public void ShowDiskHealthDetails(DiskViewModel disk)
        {
            var details = Container.Get<DiskHealthDetailsViewModel>();
            details.Disk = disk;
            ActivateItem(details);
        }

        public void ShowDiskReport()
        {
            ShowScreen<IDiskReport>();
        }

        public void ShowTrialwareReport()
        {
            ShowScreen<ITrialwareReport>();
        }

        /// <summary>
        /// The What's New page inside the main window, not as the first-run dialog.
        /// </summary>
        public void ShowWhatsNew()
        {
            ((WhatsNewContentViewModel)Container.Get<IWhatsNewContent>()).IsEmbedded = true;
            ShowScreen<IWhatsNewContent>();
        }

        public void ShowEnterLicenseKey()
        {
            ShowScreen<IEnterLicenseKey>();
        }

        public void ShowLicenseKeySuccess()
        {
            ShowScreen<LicenseKeySuccessViewModel>();
        }

        public void ShowAboutZalvodor()
        {
            ShowScreen<IAboutZalvodor>();
        }

        /// <summary>
        /// The trial profile page, in the window that notices when it is completed.
        /// </summary>
        public void ShowProfileWindow()
        {
            Container.Get<IWindowManager>().ShowDialog(Container.Get<IProfileBrowser>());
        }

        public void ShowCheckForUpdatePage()
        {
            Process.Start(ProductData.CheckForUpdatesUrl);
        }

        public void ShowFeedbackPage()
        {
            Process.Start(ProductData.FeedbackUrl);
        }

        public ProductData ProductData
        {
            get { return (ProductData)Container.Get<IProductData>(); }
        }

        public void Refresh()
        {
            var screen = ActiveItem as DkScreen;
            if (screen != null)
                screen.Refresh();
        }
        #endregion

        #region help
        /// <summary>
        /// Help on the screen shown.
        /// </summary>
        public void ShowHelp()
        {
            var screen = ActiveItem as DkScreen;
            AppHelper.ShowHelp(screen == null ? AppConstants.HelpTopicDefault : screen.HelpTopic);
        }

        public void ShowHelpMenu()
        {
            AppHelper.ShowHelp();
        }

        public void ShowVSSHelp()
        {
            AppHelper.ShowHelp(AppConstants.HelpTopicVSS);
        }
        #endregion

        #region report
        /// <summary>
        /// The screen shown has a report when its report definition is in the application.
        /// </summary>
        public bool CanPrintReport
        {
            get
            {
                var info = ActiveItem as IPrintInfo;
                return info != null && GetType().Assembly.GetManifestResourceInfo(String.Format("Zalvodor.Reports.{0}.rdlc", info.ReportName)) != null;
            }
        }

        /// <summary>
        /// Opens the report of the screen shown in the report viewer, from where it is printed or
        /// saved.
        /// </summary>
        public void PrintReport()
        {
            var info = (IPrintInfo)ActiveItem;
            var window = new ReportViewerWindow();
            window.LoadReport(info.ReportName, info.ReportDataSources, info.ReportParameters, info.ReportSaveName);
            window.Show();
        }
        #endregion

        #region IActivationShell
        /// <summary>
        /// Activation opened from the Help menu runs inside the main window.
        /// </summary>
        public void ShowActivation()
        {
            var activation = (ActivationViewModel)Container.Get<IActivation>();
            activation.ActivationShell = this;
            ActivateItem(activation);
        }

        public void ShowActivationStatus()
        {
            var status = (ActivationStatusViewModel)Container.Get<IActivationStatus>();
            status.ActivationShell = this;
            ActivateItem(status);
        }

        public bool CanCloseActivationWindow()
        {
            return true;
        }

        /// <summary>
        /// Inside the main window, closing the activation screens goes home; the application
        /// stays open.
        /// </summary>
        public void CloseApplication()
        {
            ShowHomePage();
        }

        public void ShowScreenAfterActivation(bool isCalledFromLicenseProcess)
        {
            if (isCalledFromLicenseProcess)
                ShowLicenseKeySuccess();
            else
                ShowHomePage();
        }
        #endregion
    }
}
