/*
 * Turns one job log entry for a volume into counts and display strings for a log row. Analysis and
 * free-space jobs report their count as clusters reclaimed. Other job types report fragments
 * prevented and eliminated. Each Text property shows "----" for zero and otherwise the number with
 * group separators via "n0" in the current culture. Total sums prevented and eliminated, so
 * analysis and free-space rows total zero.
 */
using System;
using Zalvodor.Properties;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class FragmentationLogItem
    {
        public DateTime Date { get; set; }
        public string Volume { get; set; }
        public string Method { get; set; }
        public uint Prevented { get; set; }
        public uint EliminatedByDefrag { get; set; }
        public uint ClustersReclaimed { get; set; }

        public string PreventedText
        {
            get
            {
                if (Prevented == 0)
                {
                    return "----";
                }
                // "n0" uses the current culture's grouping, so 12345 shows as "12,345" under an
                // English culture.
                return string.Format("{0:n0}", Prevented);
            }
        }

        public string EliminatedByDefragText
        {
            get
            {
                if (EliminatedByDefrag == 0)
                {
                    return "----";
                }
                return string.Format("{0:n0}", EliminatedByDefrag);
            }
        }

        public string ClustersReclaimedText
        {
            get
            {
                if (ClustersReclaimed == 0)
                {
                    return "----";
                }
                return string.Format("{0:n0}", ClustersReclaimed);
            }
        }

        public string TotalText
        {
            get
            {
                if (Total == 0)
                {
                    return "----";
                }
                return string.Format("{0:n0}", Total);
            }
        }


        public FragmentationLogItem(string volume, JOB_LOG_ENTRY logItem)
        {
            Volume = volume;
            Date = logItem.Date;
            Method = logItem.JobType.GetText();
            // Analysis and free-space jobs use the else branch; every other job type counts
            // fragments.
            if (logItem.JobType != JOBTYPE.JOB_ANALYSIS && logItem.JobType != JOBTYPE.JOB_SPACEFREE)
            {
                Prevented = (uint)logItem.FragmentsPrevented;
                EliminatedByDefrag = (uint)logItem.FragmentsEliminated;
                ClustersReclaimed = 0;
            }
            else
            {
                Prevented = 0;
                EliminatedByDefrag = 0;
                // For these job types the entry's FragmentsEliminated value is read as the cluster
                // count.
                ClustersReclaimed = (uint)logItem.FragmentsEliminated;
            }

        }

        public uint Total
        {
            // Example: 120 prevented plus 30 eliminated gives 150. In an unchecked context a sum
            // past uint.MaxValue wraps around.
            get { return Prevented + EliminatedByDefrag; }
        }

        public override string ToString()
        {
            // Unlike the Text properties, zeros print here as "0", not "----".
            return string.Format(Resources.FragmentationLogItem_TextMessage,
                Date.ToShortDateString(), Volume, Total.ToString("n0"), ClustersReclaimed.ToString("n0"));
        }
    }
}
