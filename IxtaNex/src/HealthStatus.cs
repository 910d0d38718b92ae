namespace IxtaNex
{
    /// <summary>
    /// A disk's health, as the service reports it. No caller names a value, so the
    /// service's number is kept as it is.
    /// </summary>
    public enum HealthStatus
    {
    }
}
