namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the What's New window; callers cast what they get to the class.
    /// </summary>
    public interface IWhatsNewWindow
    {
    }
}
