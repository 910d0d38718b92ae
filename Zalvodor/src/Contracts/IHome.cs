namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the home (system overview) screen; callers cast what they get to the class.
    /// </summary>
    public interface IHome
    {
    }
}
