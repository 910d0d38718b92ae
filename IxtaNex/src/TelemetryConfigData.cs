namespace IxtaNex
{
    /// <summary>
    /// The telemetry settings: MonLevel is the monitoring level (0 off, 1 on without sending,
    /// 2 on with sending).
    /// </summary>
    public class TelemetryConfigData
    {
        public uint MonLevel;
    }
}
