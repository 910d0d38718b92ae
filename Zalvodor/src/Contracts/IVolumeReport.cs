namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the volume performance report screen; callers cast what they get to the class.
    /// </summary>
    public interface IVolumeReport
    {
    }
}
