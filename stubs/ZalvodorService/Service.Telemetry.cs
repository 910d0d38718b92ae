// Stand-in for the engine service "Zalvodor": telemetry. The monitoring level the UI saves is
// kept in the state folder; the data is counted from the jobs of the last 7 days and the files they saw, and there
// is none while monitoring is off.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace ZalvodorService
{
    public static partial class Service
    {
        private const uint TelemetryDisabled = 0;
        private const double HighCpuPercent = 50;
        private const double ExcessiveCpuPercent = 90;
        private const int TopFileTypes = 5;

        /// <summary>
        /// The monitoring level: 0 off, 1 on without sending, 2 on with sending.
        /// </summary>
        private static uint _telemetryLevel = 1;

        static partial void RegisterTelemetry()
        {
            // 9563: telemetry configuration → 9564.
            Command(9563, args => Reply(9564, "<TelemetryConfig>" + Element("MonLevel", _telemetryLevel) + "</TelemetryConfig>"));

            // 9565: save the monitoring level (decimal text).
            KeptCommand(9565, args => _telemetryLevel = UInt32.Parse(args[0]));

            // 9557: telemetry data → 9558.
            Command(9557, args => Reply(9558, TelemetryXml()));
        }

        /// <summary>
        /// The engine is the one process the stand-in watches: its CPU share is that of its jobs,
        /// its I/Os theirs, its split I/Os the excess fragments they found. File types are ranked
        /// by the files of that type the jobs looked at (one I/O each) and by their fragments.
        /// </summary>
        private static string TelemetryXml()
        {
            bool enabled = _telemetryLevel != TelemetryDisabled;
            DateTime since = DateTime.Now.AddDays(-7);
            List<JobRecord> jobs = enabled ? JobsSince(since).ToList() : new List<JobRecord>();
            List<SeenFile> files = jobs.Select(j => j.VolumeGuid).Distinct().SelectMany(SeenFilesOf).ToList();
            double peak = jobs.Select(j => j.CpuPercent).DefaultIfEmpty(0).Max();
            uint average = (uint)jobs.Select(j => j.CpuPercent).DefaultIfEmpty(0).Average();
            string engine = Process.GetCurrentProcess().ProcessName;
            const string engineDescription = "Zalvodor engine";
            var fileTypes = files.GroupBy(f => Path.GetExtension(f.Path).ToLowerInvariant())
                .Select(g => new { Name = g.Key, Files = (ulong)g.Count(), Fragments = g.Aggregate(0UL, (sum, f) => sum + f.Fragments) }).ToList();

            return "<Telemetry>" +
                Element("telemetryDataStatus", enabled ? 0 : 1) +
                Element("ExcessiveCPUUsage", Bool(peak >= ExcessiveCpuPercent)) +
                Element("IODataUnavailable", Bool(jobs.Count == 0)) +
                ItemList("ExcessiveCpuUsageProcessList", peak >= HighCpuPercent,
                    EscapedElement("Name", engine) + Element("PeakPercentage", (uint)peak)) +
                ItemList("trendsAndAlertsVolumeList", (enabled ? Volumes() : new List<Volume>()).Select(v =>
                    EscapedElement("Name", v.Name) +
                    Element("UsedSpace", v.Size - v.FreeSpace) +
                    Element("Size", v.Size) +
                    Element("SplitIO_GrowthLevel", 0) +
                    Element("DiskSizeGrowthLevel", 0) +
                    Element("IO_ThroughputLevel", 0) +
                    Element("IO_ThroughputSpike", 0))) +
                ItemList("cpu_UsageList", Enumerable.Range(0, enabled ? 24 : 0).Select(hour =>
                    Element("Hour", hour) +
                    Element("Percentage", (uint)jobs.Where(j => j.Started.Hour == hour).Select(j => j.CpuPercent).DefaultIfEmpty(0).Average()))) +
                ItemList("io_activityList", Enumerable.Range(0, enabled ? 24 : 0).Select(hour =>
                    Element("Hour", hour) +
                    Element("TotalNumberOfIOs", Total(jobs.Where(j => j.Started.Hour == hour), j => j.IOs)))) +
                ItemList("pwhru_cpu_UsageList", jobs.Count > 0,
                    EscapedElement("Name", engine) + EscapedElement("Description", engineDescription) + Element("Percentage", average)) +
                ItemList("pwhru_io_UsageList", jobs.Count > 0,
                    EscapedElement("Name", engine) + EscapedElement("Description", engineDescription) + Element("CumulativeIOs", Total(jobs, j => j.IOs))) +
                ItemList("pwhru_splitIo_UsageList", jobs.Count > 0,
                    EscapedElement("Name", engine) + EscapedElement("Description", engineDescription) + Element("SplitIOs", Total(jobs, j => j.ExcessFragments))) +
                ItemList("ftwhr_io_UsageList", fileTypes.OrderByDescending(t => t.Files).ThenBy(t => t.Name, StringComparer.Ordinal).Take(TopFileTypes).Select(t =>
                    EscapedElement("Name", t.Name) + EscapedElement("Description", t.Files + " files") + Element("CumulativeIOs", t.Files))) +
                ItemList("ftwhr_splitIo_UsageList", fileTypes.Where(t => t.Fragments > 0).OrderByDescending(t => t.Fragments).ThenBy(t => t.Name, StringComparer.Ordinal).Take(TopFileTypes).Select(t =>
                    EscapedElement("Name", t.Name) + EscapedElement("Description", t.Files + " files") + Element("SplitIOs", t.Fragments))) +
                "</Telemetry>";
        }
    }
}
