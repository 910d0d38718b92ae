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
        private static uint Percent(ulong part, ulong whole)
        {
            return whole == 0 ? 0 : (uint)Math.Min(100, part * 100 / whole);
        }

        static partial void RegisterPerfReports()
        {
            // 9601: active report for the comma-separated volume GUIDs → 9602, the read/write
            // summary of each over all its jobs.
            Command(9601, args => Reply(9602, "<PerfReport>" + String.Concat(Guids(args[0]).Select(guid => VolumeSummaryXml(guid, _jobs))) + "</PerfReport>"));

            // 9603: expired report for the comma-separated volume GUIDs → 9604. With the product
            // active only the fragments the jobs eliminated made files perform low.
            Command(9603, args =>
            {
                List<string> guids = Guids(args[0]);
                List<JobRecord> all = JobsOn(guids).ToList();
                ulong allFiles = Total(all, j => j.FilesProcessed);
                // Without prevented fragments the files perform as low after expiry as now.
                uint lowPerformingFiles = Percent(Math.Min(allFiles, Total(all, j => j.FragmentsEliminated)), allFiles);
                StringBuilder xml = new StringBuilder("<PerfReport><Header>")
                    .Append(Element("PctLowPerfFileAfterInstall", lowPerformingFiles))
                    .Append(Element("PctLowPerfFileAfterExpire", lowPerformingFiles))
                    .Append("</Header>");
                foreach (string guid in guids)
                {
                    List<JobRecord> jobs = JobsOn(new[] { guid }).ToList();
                    ulong files = Total(jobs, j => j.FilesProcessed);
                    ulong excess = Total(jobs, j => j.FragmentsEliminated);
                    ulong filesWithLoss = Math.Min(files, excess);
                    xml.Append("<Volume>")
                       .Append(Element("VolumeID", guid))
                       .Append(Element("FileWithPerfLoss", filesWithLoss))
                       .Append(Element("PctFileFragmentation", Percent(filesWithLoss, files)))
                       .Append(Element("TotalExcessFragments", excess))
                       .Append(Element("PctLowPerfFS", 0))
                       .Append("</Volume>");
                }
                Reply(9604, xml.Append("</PerfReport>").ToString());
            });

            // 9597: time spent handling fragments by the jobs of the last rangeDays days → 9598.
            Command(9597, args =>
            {
                List<JobRecord> jobs = JobsSince(DaysAgo(args[0])).ToList();
                double milliseconds = jobs.Sum(j => (j.Finished - j.Started).TotalMilliseconds);
                Reply(9598, "<FragAverageTime><HandleFrag>" +
                    Element("FragHandleTimeJIT", 0) +
                    Element("FragsHandled", 0) +
                    Element("FragHandleTimeLegacy", (ulong)milliseconds) +
                    Element("FragsEliminatedLegacy", Total(jobs, j => j.FragmentsEliminated)) +
                    "</HandleFrag></FragAverageTime>");
            });
        }
    }
}
