// Stand-in for the engine service "Zalvodor": the engine jobs. Analysing or defragmenting a volume
// walks a bounded part of the volume's real file system in a few timed steps, posting display
// data with growing progress; reclaiming free space counts the volume's free clusters. Each job
// that ends is added to _jobs, which the history, job log and telemetry answers count from.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace ZalvodorService
{
    public static partial class Service
    {
        // Job types and states, numbered as the UI's JOBTYPE and ENGINE_STATE.
        internal const uint JobAnalysis = 0;
        internal const uint JobDefrag = 1;
        internal const uint JobSpaceFree = 2;
        private const uint StateRunning = 1;
        private const uint StatePaused = 2;
        private const uint StateFinished = 3;
        private const uint StateStopped = 4;

        private const uint ErrorInvalidDrive = 15;
        private const uint ErrorBusy = 170;
        // SL_E_GRACE_TIME_EXPIRED: the trial is over.
        private const uint ErrorTrialExpired = 0xC004F009;

        private const int JobSteps = 4;
        private const int StepMilliseconds = 300;
        private const int FilesPerStep = 500;
        /// <summary>
        /// A file counts one excess fragment for each full FragmentSize bytes it holds, so files
        /// smaller than that count as contiguous.
        /// </summary>
        private const long FragmentSize = 16L << 20;
        private const long ClusterSize = 4096;

        internal class SeenFile
        {
            public string Path;
            public long Size;
            public ulong Fragments;
            public bool IsSystem;
        }

        private class EngineJob
        {
            public Volume Volume;
            public JobRecord Record;
            public Timer Timer;
            public uint State;
            public int Step;
            public ulong ExcessFragments;
            public TimeSpan CpuAtStart;
            /// <summary>
            /// Entries still to walk: a path, and true for a folder.
            /// </summary>
            public readonly Stack<KeyValuePair<string, bool>> Pending = new Stack<KeyValuePair<string, bool>>();
            public readonly List<SeenFile> Seen = new List<SeenFile>();
        }

        /// <summary>
        /// The last job of each volume, running or ended, by volume GUID.
        /// </summary>
        private static readonly Dictionary<string, EngineJob> _engineJobs = new Dictionary<string, EngineJob>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The files the last analysis or defragmentation of each volume saw, by volume GUID.
        /// </summary>
        internal static readonly Dictionary<string, List<SeenFile>> _seenFiles = new Dictionary<string, List<SeenFile>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The files the last job of the volume saw; none before its first job.
        /// </summary>
        private static List<SeenFile> SeenFilesOf(string volumeGuid)
        {
            List<SeenFile> seen;
            return _seenFiles.TryGetValue(volumeGuid, out seen) ? seen : new List<SeenFile>();
        }

        static partial void RegisterEngine()
        {
            // 8532: analyse; 8540: defragment; 8541: reclaim free space (volume GUID). Each
            // answers 8616 (engine start, with an error code when the job can't start), then 8533
            // (display data) at every step.
            Command(8532, args => StartJob(args[0], JobAnalysis));
            Command(8540, args => StartJob(args[0], JobDefrag));
            Command(8541, args => StartJob(args[0], JobSpaceFree));

            // 8542: pause; 8543: resume (volume GUID) → 8613.
            Command(8542, args => SetPaused(args[0], true));
            Command(8543, args => SetPaused(args[0], false));

            // 8544: stop (volume GUID): the job ends where it is → 8533.
            Command(8544, args =>
            {
                EngineJob job = RunningJob(args[0]);
                if (job != null)
                {
                    Finish(job, StateStopped);
                }
            });

            // 8537: engine data → 8538, the display data of every volume that had a job.
            Command(8537, args => Reply(8538, "<EngineData>" + String.Concat(_engineJobs.Values.Select(DisplayXml)) + "</EngineData>"));
        }

        private static EngineJob RunningJob(string volumeGuid)
        {
            EngineJob job;
            return _engineJobs.TryGetValue(volumeGuid, out job) && job.Timer != null ? job : null;
        }

        /// <summary>
        /// The volume's excess fragments: those an analysis found, none after a defragmentation
        /// (it eliminates those it finds), and during a space reclamation those the volume's last
        /// analysis or defragmentation left.
        /// </summary>
        private static ulong ExcessFragmentsLeft(EngineJob job)
        {
            JobRecord last = job.Record.JobType == JobSpaceFree ? JobsOf(job.Volume.Guid).LastOrDefault(j => j.JobType != JobSpaceFree) : null;
            return job.Record.JobType == JobAnalysis ? job.ExcessFragments : last == null ? 0 : last.ExcessFragments - last.FragmentsEliminated;
        }

        private static void StartJob(string volumeGuid, uint jobType)
        {
            Volume volume = FindVolume(volumeGuid);
            // Once the trial has expired only an analysis starts.
            uint error = volume == null ? ErrorInvalidDrive : RunningJob(volumeGuid) != null ? ErrorBusy
                : jobType != JobAnalysis && TrialDaysLeft(TrialStart()) == 0 ? ErrorTrialExpired : 0;
            Reply(8616, "<EngineStart>" +
                Element("VolumeID", volumeGuid) +
                Element("JobType", jobType) +
                Element("dwErrorCode", error) +
                EscapedElement("cErrorText", error == ErrorInvalidDrive ? "The volume was not found." : error == ErrorBusy ? "A job is running on the volume."
                    : error == ErrorTrialExpired ? "The trial period has expired." : String.Empty) +
                EscapedElement("cVolumeName", volume == null ? volumeGuid : volume.Name) +
                "</EngineStart>");
            if (error != 0)
            {
                return;
            }

            EngineJob job = new EngineJob
            {
                Volume = volume,
                Record = new JobRecord { VolumeGuid = volume.Guid, JobType = jobType, Started = DateTime.Now },
                State = StateRunning,
                CpuAtStart = Process.GetCurrentProcess().TotalProcessorTime
            };
            job.Pending.Push(new KeyValuePair<string, bool>(volume.Name, true));
            _engineJobs[volume.Guid] = job;
            PostDisplayData(job);
            job.Timer = new Timer(Tick, job, StepMilliseconds, StepMilliseconds);
        }

        private static void SetPaused(string volumeGuid, bool paused)
        {
            EngineJob job = RunningJob(volumeGuid);
            if (job == null)
            {
                return;
            }
            job.State = paused ? StatePaused : StateRunning;
            Reply(8613, "<Paused>" + Element("VolumeID", job.Volume.Guid) + Element("bPaused", Bool(paused)) + "</Paused>");
        }

        private static void Tick(object state)
        {
            EngineJob job = (EngineJob)state;
            lock (_sync)
            {
                if (job.Timer == null || job.State == StatePaused)
                {
                    return;
                }
                job.Step++;
                if (job.Record.JobType != JobSpaceFree)
                {
                    Walk(job);
                }
                if (job.Step >= JobSteps || (job.Record.JobType != JobSpaceFree && job.Pending.Count == 0))
                {
                    Finish(job, StateFinished);
                }
                else
                {
                    PostDisplayData(job);
                }
            }
        }

        /// <summary>
        /// Walks up to FilesPerStep more files of the volume, in name order; each folder listed
        /// and each file looked at counts one I/O.
        /// </summary>
        private static void Walk(EngineJob job)
        {
            int limit = job.Seen.Count + FilesPerStep;
            while (job.Pending.Count > 0 && job.Seen.Count < limit)
            {
                KeyValuePair<string, bool> entry = job.Pending.Pop();
                job.Record.IOs++;
                job.Record.Folders += entry.Value ? 1UL : 0UL;
                try
                {
                    if (entry.Value)
                    {
                        foreach (string file in Directory.GetFiles(entry.Key).OrderByDescending(f => f, StringComparer.Ordinal))
                        {
                            job.Pending.Push(new KeyValuePair<string, bool>(file, false));
                        }
                        foreach (string folder in Directory.GetDirectories(entry.Key).OrderByDescending(f => f, StringComparer.Ordinal))
                        {
                            job.Pending.Push(new KeyValuePair<string, bool>(folder, true));
                        }
                    }
                    else
                    {
                        FileInfo info = new FileInfo(entry.Key);
                        long size = info.Length;
                        SeenFile seen = new SeenFile { Path = entry.Key, Size = size, Fragments = (ulong)(size / FragmentSize), IsSystem = (info.Attributes & FileAttributes.System) != 0 };
                        job.Seen.Add(seen);
                        job.Record.FragmentedFiles += seen.Fragments > 0 ? 1UL : 0UL;
                        job.ExcessFragments += seen.Fragments;
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// Ends the job and records it: a defragmentation eliminates the excess fragments it
        /// found; the CPU share is the process's CPU time over the job's wall time.
        /// </summary>
        private static void Finish(EngineJob job, uint state)
        {
            job.Timer.Dispose();
            job.Timer = null;
            job.State = state;

            JobRecord record = job.Record;
            record.Finished = DateTime.Now;
            record.FilesProcessed = (ulong)job.Seen.Count;
            record.FragmentsEliminated = record.JobType == JobDefrag ? job.ExcessFragments : 0;
            double wallMilliseconds = (record.Finished - record.Started).TotalMilliseconds * Environment.ProcessorCount;
            double cpuMilliseconds = (Process.GetCurrentProcess().TotalProcessorTime - job.CpuAtStart).TotalMilliseconds;
            record.CpuPercent = wallMilliseconds > 0 ? Math.Min(100, cpuMilliseconds * 100 / wallMilliseconds) : 0;
            record.ExcessFragments = job.ExcessFragments;
            record.ClustersReclaimed = record.JobType == JobSpaceFree ? (ulong)(job.Volume.FreeSpace / ClusterSize) : 0;
            _jobs.Add(record);
            KeepJobs();
            if (record.JobType != JobSpaceFree)
            {
                _seenFiles[record.VolumeGuid] = job.Seen;
            }
            PostDisplayData(job);
        }

        private static void PostDisplayData(EngineJob job)
        {
            Reply(8533, "<DisplayData>" + DisplayXml(job) + "</DisplayData>");
        }

        private static string DisplayXml(EngineJob job)
        {
            ulong excessFragments = ExcessFragmentsLeft(job);
            return "<Volume>" +
                Element("VolumeID", job.Volume.Guid) +
                Element("JobType", job.Record.JobType) +
                Element("State", job.State) +
                Element("ProgressPercent", job.State == StateFinished ? 100 : job.Step * 100 / JobSteps) +
                Element("ExcessFragments", excessFragments) +
                Element("Map", Convert.ToBase64String(VolumeMap(job.Volume, job.Record.JobType == JobSpaceFree ? SeenFilesOf(job.Volume.Guid) : job.Seen, excessFragments == 0))) +
                "</Volume>";
        }
    }
}
