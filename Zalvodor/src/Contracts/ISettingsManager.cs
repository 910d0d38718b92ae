namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the service settings manager; callers cast what they get to the class.
    /// </summary>
    public interface ISettingsManager
    {
    }
}
