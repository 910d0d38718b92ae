/*
 * Holds one volume's performance figures: Update copies them from a VOLUME_RW_SUMMARY, and
 * ToString fills a resource text template with three of them.
 */
using System;
using Zalvodor.Properties;
using IxtaNex;

namespace Zalvodor.ViewModels
{
	public class VolumeDetailPerformanceHistory
	{
        public string Guid { get; set; }
        public string Volume { get; set; }

        public double ReadWriteImprovement { get; set; }
        public ulong FragmentsPrevented { get; set; }
        public ulong InstantDefrag { get; set; }
        public ulong FragmentsEliminated { get; set; }

        internal void Update(VOLUME_RW_SUMMARY volumeRwSummary)
        {
            // The summary gives a percentage, so dividing by 100 lets the "P0" format in ToString
            // show it as a percent again; for example, 37 becomes 0.37 and prints as 37 %.
            ReadWriteImprovement = volumeRwSummary.PctReadTimeImprovement / 100D;
            FragmentsEliminated = volumeRwSummary.PRCumulativeFragsEliminated;
            InstantDefrag = volumeRwSummary.PRCumulativeFragsEliminatedByJIT;
            FragmentsPrevented = volumeRwSummary.RWCumulativeFragsPrevented;
        }

        public override string ToString()
        {
            return String.Format(Resources.VolumeDetailPerformanceHistory_TextMessage, Volume, ReadWriteImprovement.ToString("P0"), FragmentsPrevented.ToString("n0"));
        }
	}
}
