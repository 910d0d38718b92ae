namespace Zalvodor.Core.Interop
{
    /// <summary>
    /// Licence types the promotion is shown for; the values are those of the UI's LicenseType.
    /// </summary>
    public enum PROMO_TYPE
    {
        Individual = 0,
        VolumeLicense = 1,
        BothVLAndIndividual = 2
    }
}
