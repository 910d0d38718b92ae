namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the About screen; callers cast what they get to the class.
    /// </summary>
    public interface IAboutZalvodor
    {
    }
}
