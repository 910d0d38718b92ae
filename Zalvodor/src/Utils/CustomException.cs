/*
 * An exception that wraps another exception under its own message.
 */
using System;

namespace Zalvodor.Utils
{
    public class CustomException : Exception
    {
        public CustomException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
