namespace IxtaNex
{
    /// <summary>
    /// Whether a disk supports SMART, as the service reports it. No caller names a value, so the
    /// service's number is kept as it is.
    /// </summary>
    public enum SmartStatus
    {
    }
}
