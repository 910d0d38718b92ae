namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the activation window; callers cast what they get to the class.
    /// </summary>
    public interface IActivationWindow
    {
    }
}
