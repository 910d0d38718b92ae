namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the What's New content screen; callers cast what they get to the class.
    /// </summary>
    public interface IWhatsNewContent
    {
    }
}
