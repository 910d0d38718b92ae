// Stand-in for the engine service "Zalvodor": disk health. One disk stands behind each volume.
// The stand-in can't read a disk's model, so it reports only what it knows (size, volumes) and,
// as a SCSI disk with SMART on, the errors its jobs met: none. The configuration and the monitored disks the UI
// saves are kept in the state folder and returned; a disk whose type the UI changes gets an alert in the history.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace ZalvodorService
{
    public static partial class Service
    {
        // Alert levels, as the UI's AlertLevel numbers them: High 1, Medium 2, Normal 3. A request
        // for a level gets that level and the higher ones; 0 gets all.
        private const int AlertNormal = 3;

        private class HealthAlert
        {
            public DateTime Date;
            public string DiskGuid;
            public int Level;
            public string Description;
        }

        private static string _healthConfig = "<HealthConfig/>";
        // Disk GUID → MonitorDiskHealth and SsdFlag as saved by the UI.
        private static readonly Dictionary<string, int[]> _monitorDisks = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<HealthAlert> _healthAlerts = new List<HealthAlert>();

        /// <summary>
        /// The disk behind a volume has the volume's GUID.
        /// </summary>
        private static string DiskGuid(Volume volume)
        {
            return volume.Guid.Substring(volume.Guid.IndexOf('{')).TrimEnd('\\');
        }

        private static int[] MonitorState(string diskGuid)
        {
            int[] state;
            return _monitorDisks.TryGetValue(diskGuid, out state) ? state : new int[2];
        }

        static partial void RegisterDiskHealth()
        {
            // 9587: disk health → 9588, one Disk per volume.
            Command(9587, args =>
            {
                List<Volume> volumes = Volumes();
                StringBuilder xml = new StringBuilder("<DiskHealth>").Append(Element("NotAvailable", Bool(volumes.Count == 0)));
                for (int i = 0; i < volumes.Count; i++)
                {
                    xml.Append("<Disk>")
                       .Append(Element("DiskGuid", DiskGuid(volumes[i])))
                       .Append(Element("DiskId", i))
                       .Append(Element("Size", volumes[i].Size))
                       .Append(Element("InterfaceType", "SCSI"))
                       .Append(Element("SmartSupported", 1))
                       .Append(Element("SmartEnabled", 1))
                       .Append("<volumeGuidList>").Append(Element("VolumeGuid", volumes[i].Guid)).Append("</volumeGuidList>")
                       .Append("</Disk>");
                }
                Reply(9588, xml.Append("</DiskHealth>").ToString());
            });

            // 9589: configuration → 9590, the saved HealthConfig and one MonitorDisk per disk.
            Command(9589, args =>
            {
                StringBuilder xml = new StringBuilder("<DiskHealthConfig>").Append(_healthConfig);
                foreach (Volume volume in Volumes())
                {
                    string diskGuid = DiskGuid(volume);
                    int[] state = MonitorState(diskGuid);
                    xml.Append("<MonitorDisk>")
                       .Append(Element("DiskGuid", diskGuid))
                       .Append(Element("MonitorDiskHealth", state[0]))
                       .Append(Element("SsdFlag", state[1]))
                       .Append("</MonitorDisk>");
                }
                Reply(9590, xml.Append("</DiskHealthConfig>").ToString());
            });

            // 9595: save configuration (the XML of the 9590 reply's shape).
            KeptCommand(9595, args =>
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(args[0]);
                _healthConfig = doc.DocumentElement.SelectSingleNode("HealthConfig").OuterXml;
                foreach (XmlNode disk in doc.DocumentElement.SelectNodes("MonitorDisk"))
                {
                    string guid = disk["DiskGuid"].InnerText;
                    int[] state = { Int32.Parse(disk["MonitorDiskHealth"].InnerText), Int32.Parse(disk["SsdFlag"].InnerText) };
                    if (!_restoring && state[1] != MonitorState(guid)[1])
                    {
                        _healthAlerts.Add(new HealthAlert { Date = DateTime.Now, DiskGuid = guid, Level = AlertNormal, Description = "The type of disk " + guid + " was changed in the settings." });
                    }
                    _monitorDisks[guid] = state;
                }
            });

            // 9591: alert history ("days|diskGuid|level") → 9592.
            Command(9591, args =>
            {
                string[] request = args[0].Split('|');
                DateTime since = DateTime.Now.AddDays(-(double)UInt32.Parse(request[0], CultureInfo.InvariantCulture));
                int level = Int32.Parse(request[2], CultureInfo.InvariantCulture);
                StringBuilder xml = new StringBuilder("<AlertHistory>");
                foreach (HealthAlert alert in _healthAlerts.Where(a => a.Date >= since && String.Equals(a.DiskGuid, request[1], StringComparison.OrdinalIgnoreCase) && (level == 0 || a.Level <= level)))
                {
                    xml.Append("<Alert>")
                       .Append(Element("AlertDate", alert.Date.ToString("s", CultureInfo.InvariantCulture)))
                       .Append(Element("AlertLevel", alert.Level))
                       .Append(Element("Description", alert.Description))
                       .Append("</Alert>");
                }
                Reply(9592, xml.Append("</AlertHistory>").ToString());
            });

            // 9593: raw SMART data → 9594, the error counters of each disk.
            Command(9593, args =>
            {
                StringBuilder xml = new StringBuilder("<DiskRawData>");
                foreach (Volume volume in Volumes())
                {
                    xml.Append("<ScsiDiskRawData>").Append(Element("DiskGuid", DiskGuid(volume)));
                    foreach (string counter in new[] { "Read", "Write", "Verify" })
                    {
                        xml.Append(Element("ErrorsCorrected" + counter, 0)).Append(Element("ErrorsUncorrected" + counter, 0));
                    }
                    xml.Append("</ScsiDiskRawData>");
                }
                Reply(9594, xml.Append("</DiskRawData>").ToString());
            });
        }
    }
}
