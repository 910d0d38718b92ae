using IxtaNex;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    public static class JobTypeExtensions
    {
        /// <summary>
        /// The method column's text for a logged job: the command that runs that kind of job.
        /// </summary>
        public static string GetText(this JOBTYPE jobType)
        {
            switch (jobType)
            {
                case JOBTYPE.JOB_ANALYSIS:
                    return Resources.Command_Analyze;
                case JOBTYPE.JOB_SPACEFREE:
                    return Resources.Command_ReclaimSpace;
                default:
                    return Resources.Command_Defragment;
            }
        }
    }
}
