namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the volume health details screen; callers cast what they get to the class.
    /// </summary>
    public interface IVolumeHealthDetails
    {
    }
}
