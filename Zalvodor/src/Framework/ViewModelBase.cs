using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Zalvodor.Framework
{
    /// <summary>
    /// Property change notification for view models. Notifications are raised on the UI thread,
    /// since managers report from background threads.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };

        /// <summary>
        /// Raises PropertyChanged for the property the lambda names, as in
        /// NotifyOfPropertyChange(() => IsBusy).
        /// </summary>
        public void NotifyOfPropertyChange<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(property.GetMemberInfo().Name);
        }

        /// <summary>
        /// Tells the bindings that every property may have changed.
        /// </summary>
        public void NotifyAllPropertiesChange()
        {
            RaisePropertyChanged(string.Empty);
        }

        private void RaisePropertyChanged(string propertyName)
        {
            Execute.OnUIThread(() => PropertyChanged(this, new PropertyChangedEventArgs(propertyName)));
        }
    }
}
