namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the statistics manager; callers cast what they get to the class.
    /// </summary>
    public interface IStatManager
    {
    }
}
