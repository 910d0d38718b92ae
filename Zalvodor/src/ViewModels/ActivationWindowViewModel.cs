/*
 * Hosts the activation flow as a conductor that switches between the activation screen and the
 * status screen, and acts as their IActivationShell. The constructor opens on the activation
 * screen. After a successful attempt the window is closed, while CloseApplication shuts the whole
 * application down and sets IsAppClosing so that this can be told apart from an ordinary close.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IActivationWindow))]
    public class ActivationWindowViewModel : ScreenConductor, IActivationWindow, IActivationShell
    {
        private readonly ProductData _productData;

        public ActivationWindowViewModel()
        {
            _productData = (ProductData)Container.Get<IProductData>();
            ShowActivation();
        }

        public string InstalledDate
        {
            get { return _productData.InstalledDateText; }
        }
        public string ProductEdition
        {
            get { return _productData.ProductEdition; }
        }

        public void ShowHelp()
        {
            AppHelper.ShowHelp(AppConstants.HelpTopicActivation);
        }

        public bool IsTrialware
        {
            get { return _productData.IsTrialware; }
        }
     
        public void ShowActivationStatus()
        {
            // get the activation status screen
            var activationStatus = (ActivationStatusViewModel)Container.Get<IActivationStatus>();
            // The shell is assigned before activation so the status screen's OK can call back into
            // this window.
            activationStatus.ActivationShell = this;

            ActivateItem(activationStatus);
        }

        public void ShowActivation()
        {
            var activation = (ActivationViewModel)Container.Get<IActivation>();
            activation.ActivationShell = this;

            ActivateItem(activation);
        }

        public void CloseApplication()
        {
            // Set before Shutdown so code reacting to the shutdown can already read it.
            IsAppClosing = true;

            Application.Current.Shutdown();
        }

        public bool CanCloseActivationWindow()
        {
            // Always true, so with this shell ActivationViewModel.CanCloseWindow depends only on
            // IsCalledFromLicenseProcess.
            return true;
        }

        public void ShowScreenAfterActivation(bool isCalledFromLicenseProcess)
        {
            // In the start-up window the screen that follows is the rest of start-up: closing the
            // window without IsAppClosing lets App go on to the trial window and the shell.
            Container.Get<IWindowManager>().CloseWindow(this);
        }

        public bool IsAppClosing { get; private set; }
    }
}
