namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the volume health summary screen; callers cast what they get to the class.
    /// </summary>
    public interface IVolumeHealthSummary
    {
    }
}
