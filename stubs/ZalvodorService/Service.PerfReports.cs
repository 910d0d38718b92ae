// Stand-in for the engine service "Zalvodor": the performance reports and the time spent handling
// fragments, counted from the jobs it ran (zero when none). The stand-in runs no instant (JIT)
// defragmentation, so the JIT figures stay zero. Each excess fragment (eliminated or prevented)
// costs one more I/O to read its file. The expired report shows the volumes as they would be
// without the product: the excess fragments left in place, the prevented ones being those writes
// into low-performing free space would have made.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZalvodorService
{
    public static partial class Service
    {
        private class JobTotals
        {
            public ulong Files;
            public ulong Eliminated;
            public ulong Prevented;

            public ulong Excess { get { return Eliminated + Prevented; } }

            public JobTotals(IEnumerable<JobRecord> jobs)
            {
                foreach (JobRecord job in jobs)
                {
                    Files += job.FilesProcessed;
                    Eliminated += job.FragmentsEliminated;
                    Prevented += job.FragmentsPrevented;
                }
            }
        }

        private static IEnumerable<JobRecord> JobsOn(IEnumerable<string> volumeGuids)
        {
            return _jobs.Where(j => volumeGuids.Contains(j.VolumeGuid, StringComparer.OrdinalIgnoreCase));
        }

        private static uint Percent(ulong part, ulong whole)
        {
            return whole == 0 ? 0 : (uint)Math.Min(100, part * 100 / whole);
        }

        static partial void RegisterPerfReports()
        {
            // 9601: active report for the comma-separated volume GUIDs → 9602.
            Command(9601, args =>
            {
                StringBuilder xml = new StringBuilder("<PerfReport>");
                foreach (string guid in args[0].Split(','))
                {
                    JobTotals totals = new JobTotals(JobsOn(new[] { guid }));
                    xml.Append("<Volume>")
                       .Append(Element("VolumeID", guid))
                       .Append(Element("IOsSaved", totals.Excess))
                       .Append(Element("PctReadTimeImprovement", Percent(totals.Excess, totals.Files + totals.Excess)))
                       .Append(Element("PRCumulativeFragsEliminated", totals.Eliminated))
                       .Append(Element("PRCumulativeFragsEliminatedByJIT", 0))
                       .Append(Element("RWCumulativeFragsPrevented", totals.Prevented))
                       .Append("</Volume>");
                }
                Reply(9602, xml.Append("</PerfReport>").ToString());
            });

            // 9603: expired report for the comma-separated volume GUIDs → 9604. With the product
            // active only the fragments the jobs eliminated made files perform low.
            Command(9603, args =>
            {
                string[] guids = args[0].Split(',');
                JobTotals all = new JobTotals(JobsOn(guids));
                StringBuilder xml = new StringBuilder("<PerfReport><Header>")
                    .Append(Element("PctLowPerfFileAfterInstall", Percent(Math.Min(all.Files, all.Eliminated), all.Files)))
                    .Append(Element("PctLowPerfFileAfterExpire", Percent(Math.Min(all.Files, all.Excess), all.Files)))
                    .Append("</Header>");
                foreach (string guid in guids)
                {
                    JobTotals totals = new JobTotals(JobsOn(new[] { guid }));
                    ulong filesWithLoss = Math.Min(totals.Files, totals.Excess);
                    xml.Append("<Volume>")
                       .Append(Element("VolumeID", guid))
                       .Append(Element("FileWithPerfLoss", filesWithLoss))
                       .Append(Element("PctFileFragmentation", Percent(filesWithLoss, totals.Files)))
                       .Append(Element("TotalExcessFragments", totals.Excess))
                       .Append(Element("PctLowPerfFS", Percent(totals.Prevented, totals.Excess)))
                       .Append("</Volume>");
                }
                Reply(9604, xml.Append("</PerfReport>").ToString());
            });

            // 9597: time spent handling fragments by the jobs of the last rangeDays days → 9598.
            Command(9597, args =>
            {
                DateTime since = DateTime.Now.AddDays(-(double)UInt32.Parse(args[0]));
                List<JobRecord> jobs = _jobs.Where(j => j.Finished >= since).ToList();
                double milliseconds = jobs.Sum(j => (j.Finished - j.Started).TotalMilliseconds);
                Reply(9598, "<FragAverageTime><HandleFrag>" +
                    Element("FragHandleTimeJIT", 0) +
                    Element("FragsHandled", 0) +
                    Element("FragHandleTimeLegacy", (ulong)milliseconds) +
                    Element("FragsEliminatedLegacy", new JobTotals(jobs).Eliminated) +
                    "</HandleFrag></FragAverageTime>");
            });
        }
    }
}
