namespace IxtaNex
{
    /// <summary>
    /// A disk's type, as the service reports it. No caller names a value, so the
    /// service's number is kept as it is.
    /// </summary>
    public enum DiskType
    {
    }
}
