namespace Zalvodor.Framework
{
    using System;

    /// <summary>
    /// Represents the outcome of an action.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Executes the result using the specified context.
        /// </summary>
        void Execute();
        /// <summary>
        /// Occurs when execution has completed.
        /// </summary>
        event EventHandler Completed;
    }
}
