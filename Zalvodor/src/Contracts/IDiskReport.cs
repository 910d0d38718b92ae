namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the disk alerts report screen; callers cast what they get to the class.
    /// </summary>
    public interface IDiskReport
    {
    }
}
