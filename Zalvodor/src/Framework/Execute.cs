using System;
using System.Windows.Threading;

namespace Zalvodor.Framework
{
    public static class Execute
    {
        /// <summary>
        /// This initial setup for executing code on the UI thread.
        /// </summary>
        /// <remarks>
        /// This method must be called by the UI thread.
        /// </remarks>
        public static void InitializeWithDispatcher()
        {
            var dispatcher = Dispatcher.CurrentDispatcher;

            // This captures the dispatcher of the calling thread. On that thread the action runs
            // inline; elsewhere Invoke blocks until the UI thread has run it.
            _executor = action =>
                            {
                                if (dispatcher.CheckAccess())
                                    action();
                                else dispatcher.Invoke(action);
                            };
        }

        /// <summary>
        /// A null action is ignored, so an event with no subscribers can be passed directly.
        /// </summary>
        public static void OnUIThread(this Action action)
        {
            if (action != null)
                _executor(action);
        }

        /// <summary>
        /// Until InitializeWithDispatcher runs, actions execute inline on the caller's thread.
        /// </summary>
        static Action<Action> _executor = action => action();
    }
}
