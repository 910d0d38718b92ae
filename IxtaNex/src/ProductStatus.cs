namespace IxtaNex
{
    /// <summary>
    /// The service's answer to a licence key (reply 9492).
    /// </summary>
    public enum ProductStatus
    {
        Success = 0,
        StillValid = 1,
        InvalidCount = 2,
        InvalidProductKey = 3,
        InvalidUpgrade = 4,
        Timestomp = 5
    }
}
