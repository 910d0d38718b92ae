// Stand-in for the engine service "Zalvodor": the history graphs, the job log, the read/write
// summaries, the performance data of a volume and the recently fragmented files, all counted from
// the jobs it ran (_jobs) and the files they saw.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ZalvodorService
{
    public static partial class Service
    {
        private const int RecentlyFraggedFiles = 20;

        static partial void RegisterHistory()
        {
            // 9547: graph (volume GUID, "" for the system; view by 0 day, 1 week, 2 month; range
            // in days) → 9548.
            Command(9547, args => Reply(9548, HistoryXml(args[0], UInt32.Parse(args[1]), UInt32.Parse(args[2]))));

            // 9551: job log (comma-joined volume GUIDs, days, start year, month, day) → 9552.
            Command(9551, args =>
            {
                List<string> guids = Guids(args[0]);
                DateTime start = new DateTime(Int32.Parse(args[2]), Int32.Parse(args[3]), Int32.Parse(args[4]));
                DateTime end = start.AddDays(UInt32.Parse(args[1]));
                StringBuilder xml = new StringBuilder("<JobLog>");
                foreach (JobRecord job in JobsOn(guids).Where(j => j.Started >= start && j.Started < end))
                {
                    // For analysis and free-space jobs the log's FragmentsEliminated holds the
                    // clusters reclaimed.
                    xml.Append("<Job>")
                       .Append(Element("VolumeID", job.VolumeGuid))
                       .Append(Element("Date", job.Started.ToString("s", CultureInfo.InvariantCulture)))
                       .Append(Element("JobType", job.JobType))
                       .Append(Element("FragmentsPrevented", 0))
                       .Append(Element("FragmentsEliminated", job.JobType == JobDefrag ? job.FragmentsEliminated : job.ClustersReclaimed))
                       .Append("</Job>");
                }
                Reply(9552, xml.Append("</JobLog>").ToString());
            });

            // 9538: system read/write summary (days) → 9539.
            Command(9538, args => Reply(9539, "<RWSummary>" + VolumeSummaryXml(String.Empty, JobsSince(DaysAgo(args[0]))) + "</RWSummary>"));

            // 9540: volume read/write summaries (comma-joined volume GUIDs, days) → 9541.
            Command(9540, args => Reply(9541, "<RWVolumeSummary>" +
                String.Concat(Guids(args[0]).Select(guid => VolumeSummaryXml(guid, JobsSince(DaysAgo(args[1]))))) + "</RWVolumeSummary>"));

            // 9553: fragments eliminated (volume GUID) → 9554, with what the volume's jobs examined:
            // every folder listed and file looked at, the fragmented and the contiguous files, and
            // the files that could not be read.
            Command(9553, args =>
            {
                List<JobRecord> jobs = JobsOf(args[0]).ToList();
                Reply(9554, "<PerfRel><Volume>" +
                    Element("VolumeID", args[0]) +
                    Element("FragsEliminated", Total(jobs, j => j.FragmentsEliminated)) +
                    Element("FragsPrevented", 0) +
                    Element("FileRecordExaminations", Total(jobs, j => j.IOs)) +
                    Element("FragmentedFileExaminations", Total(jobs, j => j.FragmentedFiles)) +
                    Element("ContiguousFileExaminations", Total(jobs, j => j.FilesProcessed - j.FragmentedFiles)) +
                    Element("FilesNotProcessed", Total(jobs, j => j.IOs - j.Folders - j.FilesProcessed)) +
                    "</Volume></PerfRel>");
            });

            // 9545: recently fragmented files (comma-joined volume GUIDs) → 9546: the most
            // fragmented files the last job of each volume saw.
            Command(9545, args =>
            {
                StringBuilder xml = new StringBuilder("<FraggedFiles>");
                foreach (string guid in Guids(args[0]))
                {
                    foreach (SeenFile file in SeenFilesOf(guid).Where(f => f.Fragments > 0).OrderByDescending(f => f.Fragments).ThenBy(f => f.Path, StringComparer.Ordinal).Take(RecentlyFraggedFiles))
                    {
                        xml.Append("<File>")
                           .Append(Element("VolumeID", guid))
                           .Append(EscapedElement("FilePath", file.Path))
                           .Append(Element("Fragments", file.Fragments + 1))
                           .Append(Element("FileSize", file.Size))
                           .Append("</File>");
                    }
                }
                Reply(9546, xml.Append("</FraggedFiles>").ToString());
            });
        }

        /// <summary>
        /// The jobs of one volume, or of all volumes when volumeGuid is empty.
        /// </summary>
        private static IEnumerable<JobRecord> JobsOf(string volumeGuid)
        {
            return volumeGuid.Length == 0 ? _jobs : JobsOn(new[] { volumeGuid });
        }

        private static DateTime DaysAgo(string days)
        {
            return DateTime.Now.AddDays(-(double)UInt32.Parse(days));
        }

        /// <summary>
        /// One point per day, week (7 days) or month (30 days) of the range, oldest first, the
        /// last ending with today; each holds the totals from the range's start to its end.
        /// </summary>
        private static string HistoryXml(string volumeGuid, uint viewBy, uint rangeDays)
        {
            int unitDays = viewBy == 0 ? 1 : viewBy == 1 ? 7 : 30;
            int points = Math.Max(1, (int)Math.Ceiling(rangeDays / (double)unitDays));
            DateTime start = DateTime.Today.AddDays(1 - points * unitDays);
            StringBuilder xml = new StringBuilder("<History>");
            for (int i = 1; i <= points; i++)
            {
                DateTime end = start.AddDays(i * unitDays);
                List<JobRecord> system = JobsSince(start).Where(j => j.Finished < end).ToList();
                List<JobRecord> volume = system.Intersect(JobsOf(volumeGuid)).ToList();
                xml.Append("<Point>")
                   .Append(Element("CumFragmentsEliminated", Total(volume, j => j.FragmentsEliminated)))
                   .Append(Element("WRCumFragsPrevented", 0))
                   .Append(Element("IOsSaved", Total(volume, j => j.FragmentsEliminated)))
                   .Append(Element("SysCumFragmentsEliminated", Total(system, j => j.FragmentsEliminated)))
                   .Append(Element("SysWRCumFragsPrevented", 0))
                   .Append(Element("SysHighestTotalExcessFragments", system.Select(j => j.ExcessFragments).DefaultIfEmpty(0UL).Max()))
                   .Append(Element("SysIOsSaved", Total(system, j => j.FragmentsEliminated)))
                   .Append("</Point>");
            }
            return xml.Append("</History>").ToString();
        }

        /// <summary>
        /// A volume's read/write summary over the jobs given. Read time improvement: a file in
        /// n + 1 pieces takes n + 1 reads, and one once whole, so the defragmented files need
        /// eliminated / (files + eliminated) fewer reads. Each fragment eliminated saves one I/O
        /// when its file is read.
        /// </summary>
        private static string VolumeSummaryXml(string volumeGuid, IEnumerable<JobRecord> jobs)
        {
            List<JobRecord> volume = jobs.Intersect(JobsOf(volumeGuid)).ToList();
            ulong eliminated = Total(volume, j => j.FragmentsEliminated);
            ulong files = Total(volume.Where(j => j.JobType == JobDefrag), j => j.FilesProcessed);
            return "<Volume>" +
                Element("VolumeID", volumeGuid) +
                Element("IOsSaved", eliminated) +
                Element("PctReadTimeImprovement", Percent(eliminated, files + eliminated)) +
                Element("PRCumulativeFragsEliminated", eliminated) +
                // No job of the stand-in defragments files as they are written.
                Element("PRCumulativeFragsEliminatedByJIT", 0) +
                Element("RWCumulativeFragsPrevented", 0) +
                "</Volume>";
        }
    }
}
