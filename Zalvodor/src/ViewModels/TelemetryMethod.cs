namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One entry of the system monitoring level list: the stored level and its display name.
    /// </summary>
    public class TelemetryMethod
    {
        public TelemetryEnabledStatus ID { get; set; }
        public string Name { get; set; }
    }
}
