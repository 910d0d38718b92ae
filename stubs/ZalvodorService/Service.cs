// Stand-in for the engine service "Zalvodor", which can't be had here. It runs in-process: MRPC's
// RPC calls hand it each command, it executes the command against its own state and the machine,
// and it posts each reply, a reply ID with its XML, to the DK_Net node that joined.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Serialization;

namespace ZalvodorService
{
    /// <summary>
    /// Each part of the service registers its commands in its own file, request ID → handler;
    /// a handler posts its reply with Reply(replyId, xml), so each request/reply pair stands in
    /// one place.
    /// </summary>
    public static partial class Service
    {
        public const uint RPC_S_SERVER_UNAVAILABLE = 1722;
        public const uint RPC_S_PROCNUM_OUT_OF_RANGE = 1745;

        private static readonly object _sync = new object();
        private static readonly Dictionary<uint, Action<string[]>> _commands = new Dictionary<uint, Action<string[]>>();
        private static bool _connected;

        /// <summary>
        /// One engine job the service ran, kept in the state folder; the job log, history,
        /// performance and telemetry answers are counted from these, so they start at zero on the
        /// service's first run. Nothing in the stand-in prevents fragments as files are written,
        /// so every "prevented" figure is zero.
        /// </summary>
        public class JobRecord
        {
            public string VolumeGuid;
            public uint JobType;
            public DateTime Started;
            public DateTime Finished;
            public ulong FilesProcessed;
            public ulong FragmentsEliminated;
            public ulong ExcessFragments;
            public ulong ClustersReclaimed;
            public ulong IOs;
            public ulong Folders;
            public ulong FragmentedFiles;
            public double CpuPercent;
        }

        internal static readonly List<JobRecord> _jobs = new List<JobRecord>();
        private const string JobsFileName = "jobs.xml";
        private static readonly XmlSerializer _jobsSerializer = new XmlSerializer(typeof(List<JobRecord>));
        /// <summary>
        /// True while a kept command runs with its kept arguments, as the service starts.
        /// </summary>
        private static bool _restoring;

        /// <summary>
        /// The jobs of the listed volumes.
        /// </summary>
        private static IEnumerable<JobRecord> JobsOn(IEnumerable<string> volumeGuids)
        {
            return _jobs.Where(j => volumeGuids.Contains(j.VolumeGuid, StringComparer.OrdinalIgnoreCase));
        }

        private static IEnumerable<JobRecord> JobsSince(DateTime since)
        {
            return _jobs.Where(j => j.Finished >= since);
        }

        private static ulong Total(IEnumerable<JobRecord> jobs, Func<JobRecord, ulong> value)
        {
            return jobs.Aggregate(0UL, (sum, job) => sum + value(job));
        }

        private static List<string> Guids(string list)
        {
            return list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        static Service()
        {
            string jobs = Kept(JobsFileName);
            if (jobs != null)
            {
                _jobs.AddRange((List<JobRecord>)_jobsSerializer.Deserialize(new StringReader(jobs)));
            }
            RegisterVolumes();
            RegisterSettings();
            RegisterSchedule();
            RegisterDiskHealth();
            RegisterPerfReports();
            RegisterProduct();
            RegisterConfig();
            RegisterEngine();
            RegisterHistory();
            RegisterTelemetry();
            RegisterExclusions();
        }

        static partial void RegisterVolumes();
        static partial void RegisterSettings();
        static partial void RegisterSchedule();
        static partial void RegisterDiskHealth();
        static partial void RegisterPerfReports();
        static partial void RegisterProduct();
        static partial void RegisterConfig();
        static partial void RegisterEngine();
        static partial void RegisterHistory();
        static partial void RegisterTelemetry();
        static partial void RegisterExclusions();

        /// <summary>
        /// The folder where the service keeps what must outlive the process: the
        /// ZALVODOR_SERVICE_STATE environment variable, else the common application data folder.
        /// </summary>
        public static string StateFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("ZALVODOR_SERVICE_STATE");
                if (String.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalvodorService");
                }
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static bool IsThisMachine(string computerName)
        {
            return String.Equals(computerName, "localhost", StringComparison.OrdinalIgnoreCase) ||
                   String.Equals(computerName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only the service on this machine can be reached. Returns 0 or an RPC error.
        /// </summary>
        public static uint Connect(string computerName)
        {
            lock (_sync)
            {
                _connected = IsThisMachine(computerName);
                return _connected ? 0 : RPC_S_SERVER_UNAVAILABLE;
            }
        }

        /// <summary>
        /// Executes one command. Returns 0, or an RPC error when the client is not connected or
        /// the command is unknown.
        /// </summary>
        public static uint Execute(uint messageId, string[] args)
        {
            lock (_sync)
            {
                Action<string[]> handler;
                if (!_connected)
                {
                    return RPC_S_SERVER_UNAVAILABLE;
                }
                if (!_commands.TryGetValue(messageId, out handler))
                {
                    return RPC_S_PROCNUM_OUT_OF_RANGE;
                }
                handler(args);
                return 0;
            }
        }

        /// <summary>
        /// Receives a buffer sent to the service: UTF-16 text, the message ID first, each field
        /// ended by a NUL.
        /// </summary>
        public static uint Receive(string computerName, byte[] data)
        {
            if (!IsThisMachine(computerName))
            {
                return RPC_S_SERVER_UNAVAILABLE;
            }
            string[] fields = Encoding.Unicode.GetString(data).Split('\0');
            uint messageId;
            if (!UInt32.TryParse(fields[0], out messageId))
            {
                return RPC_S_PROCNUM_OUT_OF_RANGE;
            }
            return Execute(messageId, fields.Skip(1).Take(fields.Length - 2).ToArray());
        }

        private static void Command(uint messageId, Action<string[]> handler)
        {
            _commands[messageId] = handler;
        }

        /// <summary>
        /// A command whose arguments the service keeps in a file of its state folder at each call;
        /// as the service starts, the handler runs with the arguments kept.
        /// </summary>
        private static void KeptCommand(uint messageId, Action<string[]> handler)
        {
            string fileName = "command-" + messageId + ".txt";
            string kept = Kept(fileName);
            if (kept != null)
            {
                _restoring = true;
                handler(kept.Split('\0'));
                _restoring = false;
            }
            Command(messageId, args =>
            {
                handler(args);
                Keep(fileName, String.Join("\0", args));
            });
        }

        /// <summary>
        /// The text kept in a file of the state folder; null when there is none.
        /// </summary>
        private static string Kept(string fileName)
        {
            string path = Path.Combine(StateFolder, fileName);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        private static void Keep(string fileName, string text)
        {
            File.WriteAllText(Path.Combine(StateFolder, fileName), text);
        }

        /// <summary>
        /// Keeps the job records, which the service reads back as it starts.
        /// </summary>
        private static void KeepJobs()
        {
            StringWriter writer = new StringWriter();
            _jobsSerializer.Serialize(writer, _jobs);
            Keep(JobsFileName, writer.ToString());
        }

        internal static void Reply(uint replyId, string xml)
        {
            DK_NetAPI.Post(replyId, xml);
        }

        /// <summary>
        /// One element, its text escaped for XML.
        /// </summary>
        internal static string Element(string name, object value)
        {
            return "<" + name + ">" + SecurityElement.Escape(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)) + "</" + name + ">";
        }

        /// <summary>
        /// A string the service escapes itself before it goes into an element, as it does for the
        /// names and paths the UI unescapes (XmlHelper.UnescapeXML).
        /// </summary>
        internal static string EscapedElement(string name, string value)
        {
            return Element(name, SecurityElement.Escape(value ?? String.Empty));
        }

        /// <summary>
        /// A list element with one Item element around each entry.
        /// </summary>
        internal static string ItemList(string name, IEnumerable<string> items)
        {
            return "<" + name + ">" + String.Concat(items.Select(item => "<Item>" + item + "</Item>")) + "</" + name + ">";
        }

        internal static string ItemList(string name, bool hasItem, string item)
        {
            return ItemList(name, hasItem ? new[] { item } : new string[0]);
        }

        internal static string Bool(bool value)
        {
            return value ? "1" : "0";
        }
    }
}
