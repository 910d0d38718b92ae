namespace Zalvodor.Framework
{
    /// <summary>
    /// Represents and application shell.
    /// </summary>
    public interface IShell
    {
        /// <summary>
        /// Indicates whether or not the shell is busy.
        /// </summary>
        bool IsBusy { get; set; }
        /// <summary>
        /// Activates the specified screen, showing it in the shell.
        /// </summary>
        /// <param name="screen">The item to show.</param>
        void ActivateItem(IScreen screen);
        /// <summary>
        /// Checks whether or not the current item can close.
        /// </summary>
        /// <returns>A value indicating whether or not the current item can close.</returns>
        bool CanClose();
    }
}
