namespace IxtaNex
{
    /// <summary>
    /// The kind of engine job, as the service numbers it in its display data and job log.
    /// </summary>
    public enum JOBTYPE
    {
        JOB_ANALYSIS = 0,
        JOB_DEFRAG = 1,
        JOB_SPACEFREE = 2
    }
}
