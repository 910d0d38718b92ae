using System;

namespace Zalvodor.Framework
{
    /// <summary>
    /// Shows the screen exported for T in the shell.
    /// </summary>
    public class ShowScreenResult<T> : IResult where T : IScreen
    {
        public event EventHandler Completed = (s, e) => { };

        public void Execute()
        {
            Container.Get<IShell>().ActivateItem(Container.Get<T>());
            Completed(this, EventArgs.Empty);
        }
    }
}
