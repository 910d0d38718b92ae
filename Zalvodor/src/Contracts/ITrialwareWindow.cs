namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the trial window; callers cast what they get to the class.
    /// </summary>
    public interface ITrialwareWindow
    {
    }
}
