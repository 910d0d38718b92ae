namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the license key screen; callers cast what they get to the class.
    /// </summary>
    public interface IEnterLicenseKey
    {
    }
}
