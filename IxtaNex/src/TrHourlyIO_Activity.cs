namespace IxtaNex
{
    /// <summary>
    /// The I/Os counted in one hour of the day (0–23).
    /// </summary>
    public class TrHourlyIO_Activity
    {
        public uint Hour;
        public ulong TotalNumberOfIOs;
    }
}
