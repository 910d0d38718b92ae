namespace Zalvodor.Core
{
    /// <summary>
    /// Log levels in LogHelper's order: a message passes when its level is no greater than
    /// LogHelper.LogLevel, so the later values are the more verbose.
    /// </summary>
    public enum LogLevel
    {
        Always = 0,
        Off,
        Abnormal,
        Error,
        Warn,
        Warning = Warn,
        Info,
        Trace,
        TraceIn,
        Debug,
        DebugAndAbove,
        Diagnostic,
        Verbose,
        DkDebug
    }
}
