using System;

namespace Zalvodor.Core
{
    /// <summary>
    /// Handler of the managers' static update events, raised as X(null, new EventArgs()).
    /// </summary>
    public delegate void UpdateEventHandler(object sender, EventArgs e);
}
