namespace IxtaNex
{
    /// <summary>
    /// The service's answer to a manual activation code (reply 9529); 0 is success.
    /// </summary>
    public enum ManualStatus
    {
        Success = 0,
        InvalidActivationInput = 1,
        PartialSuccess = 2
    }
}
