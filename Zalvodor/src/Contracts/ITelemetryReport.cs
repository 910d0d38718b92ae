namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the telemetry report screen; callers cast what they get to the class.
    /// </summary>
    public interface ITelemetryReport
    {
    }
}
