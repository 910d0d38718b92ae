namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the activation entry screen; callers cast what they get to the class.
    /// </summary>
    public interface IActivation
    {
    }
}
