namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the advanced configuration screen; callers cast what they get to the class.
    /// </summary>
    public interface IAdvancedVolumeConfiguration
    {
    }
}
