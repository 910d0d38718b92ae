namespace Zalvodor.Contracts
{
    /// <summary>
    /// ConfigurationManager ViewModels need to Implement this 
    /// so it can Notify if the user has changed Settings.
    /// </summary>
    public interface IConfigurationManager
    {
        /// <summary>
        /// GetData loads settings, SendData pushes them back, and HasChanges decides whether there
        /// are unsaved edits to report.
        /// </summary>
        void GetData();
        void SendData();
        string GetXMLData();
        bool HasChanges();
    }
}
