// Stand-in for the engine service "Zalvodor": the volumes, which are this machine's fixed drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZalvodorService
{
    public static partial class Service
    {
        internal class Volume
        {
            public string Guid;
            public string Name;
            public string Label;
            public string FileSystem;
            public long Size;
            public long FreeSpace;
        }

        /// <summary>
        /// The machine's fixed drives that are ready, each with a GUID derived from its name.
        /// </summary>
        internal static List<Volume> Volumes()
        {
            List<Volume> volumes = new List<Volume>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                try
                {
                    if (drive.DriveType != DriveType.Fixed || !drive.IsReady || drive.TotalSize == 0)
                    {
                        continue;
                    }
                    volumes.Add(new Volume
                    {
                        Guid = VolumeGuid(drive.Name),
                        Name = drive.Name,
                        Label = drive.VolumeLabel,
                        FileSystem = drive.DriveFormat,
                        Size = drive.TotalSize,
                        FreeSpace = drive.TotalFreeSpace
                    });
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            return volumes;
        }

        internal static Volume FindVolume(string volumeGuid)
        {
            return Volumes().FirstOrDefault(v => String.Equals(v.Guid, volumeGuid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The result has the form of a Windows volume GUID path, but its GUID is built from the
        /// MD5 hash of the drive name's UTF-8 bytes rather than being the GUID Windows assigns the
        /// volume, so the same drive name always gives the same GUID.
        /// </summary>
        internal static string VolumeGuid(string name)
        {
            using (MD5 md5 = MD5.Create())
            {
                Guid guid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
                return @"\\?\Volume{" + guid + @"}\";
            }
        }

        static partial void RegisterVolumes()
        {
            // 8601: drive data → 8600, one Volume element per fixed drive.
            Command(8601, args =>
            {
                StringBuilder xml = new StringBuilder("<VolumeList>");
                foreach (Volume volume in Volumes())
                {
                    xml.Append("<Volume>")
                       .Append(EscapedElement("VolGUID", volume.Guid))
                       .Append(EscapedElement("DriveLetter", volume.Name))
                       .Append(EscapedElement("VolumeLabel", volume.Label))
                       .Append(EscapedElement("FileSystem", volume.FileSystem))
                       .Append(Element("DiskSize", volume.Size))
                       .Append(Element("FreeSpace", volume.FreeSpace))
                       .Append(Element("ClusterSize", ClusterSize))
                       .Append(Element("uDriveType", (uint)DriveType.Fixed))
                       .Append(Element("bIsVSSEnabledVol", Bool(false)))
                       .Append(Element("bIsSSDRegardlessLicense", Bool(false)))
                       .Append("</Volume>");
                }
                Reply(8600, xml.Append("</VolumeList>").ToString());
            });
        }
    }
}
