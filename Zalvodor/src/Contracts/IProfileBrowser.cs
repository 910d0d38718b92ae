namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the profile browser window; callers cast what they get to the class.
    /// </summary>
    public interface IProfileBrowser
    {
    }
}
