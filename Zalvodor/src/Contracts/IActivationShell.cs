namespace Zalvodor.Contracts
{
    /// <summary>
    /// This is a fundamental interface that must be implemented by a 
    /// class sitting in the app shell.
    /// 
    /// The purpose of the interface is to support view-other-activation-related-screens
    /// method as well as the view-activation-screen methods.
    /// 
    /// A side affect of this method is that the record applocation closing method
    /// will not inadvertently close the app until the activation screen has been
    /// closed.
    /// </summary>
    public interface IActivationShell
    {
        /// <summary>
        /// Shell-side activation calls; CanCloseActivationWindow lets the shell hold off closing
        /// the app while the activation window is still open.
        /// </summary>
        void ShowActivationStatus();    // Activation
        void ShowActivation();
        bool CanCloseActivationWindow();
        void CloseApplication();
        void ShowScreenAfterActivation(bool isCalledFromLicenseProcess);
    }
}
