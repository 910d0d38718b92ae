namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the trial report screen; callers cast what they get to the class.
    /// </summary>
    public interface ITrialwareReport
    {
    }
}
