/*
 * A result step that, when executed, sets the shell's busy flag to the value given at construction
 * and immediately raises Completed.
 */
using System;

namespace Zalvodor.Framework
{
    public class BusyResult : IResult
    {
        private readonly bool _isBusy;
        public event EventHandler Completed = (s, e) => { };

        public BusyResult(bool isBusy)
        {
            _isBusy = isBusy;
        }

        public void Execute()
        {
            var shell = Container.Get<IShell>();
            shell.IsBusy = _isBusy;
            Completed(this, EventArgs.Empty);
        }
    }
}
