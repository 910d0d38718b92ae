namespace Zalvodor.Framework
{
    /// <summary>
    /// Denotes an instance that can be activated.
    /// </summary>
    public interface IScreen
    {
        /// <summary>
        /// Indicates whether or not this instance is currently active.
        /// </summary>
        bool IsActive { get; set; }
        /// <summary>
        /// Called when activating.
        /// </summary>
        void Activate();
        /// <summary>
        /// Called to check whether or not this instance can close.
        /// </summary>
        /// <returns>A value indicating whether or not the instance can close.</returns>
        bool CanClose();
        /// <summary>
        /// Called to attempt to close this instance.
        /// </summary>
        void TryClose();
    }
}
