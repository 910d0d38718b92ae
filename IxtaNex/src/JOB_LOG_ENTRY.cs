using System;

namespace IxtaNex
{
    /// <summary>
    /// One job of the engine's job log. For analysis and free-space jobs FragmentsEliminated
    /// holds the clusters reclaimed.
    /// </summary>
    public class JOB_LOG_ENTRY
    {
        public string VolumeID;
        public DateTime Date;
        public JOBTYPE JobType;
        public ulong FragmentsPrevented;
        public ulong FragmentsEliminated;
    }
}
