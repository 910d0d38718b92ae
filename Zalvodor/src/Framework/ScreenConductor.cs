namespace Zalvodor.Framework
{
    /// <summary>
    /// A view model that shows one screen at a time in ActiveItem.
    /// </summary>
    public class ScreenConductor : ViewModelBase
    {
        private IScreen _activeItem;

        public IScreen ActiveItem
        {
            get { return _activeItem; }
        }

        /// <summary>
        /// Deactivates the current screen and activates the given one. The screen is marked
        /// active before Activate runs, because a screen only refreshes while it is active.
        /// </summary>
        public virtual void ActivateItem(IScreen screen)
        {
            if (_activeItem != null && !ReferenceEquals(_activeItem, screen))
                _activeItem.IsActive = false;

            _activeItem = screen;
            NotifyOfPropertyChange(() => ActiveItem);

            if (screen != null)
            {
                screen.IsActive = true;
                screen.Activate();
            }
        }
    }
}
