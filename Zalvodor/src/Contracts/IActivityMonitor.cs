namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the activity monitor screen; callers cast what they get to the class.
    /// </summary>
    public interface IActivityMonitor
    {
    }
}
