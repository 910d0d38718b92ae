/*
 * Carries one fragmented file's volume, path, size and fragment count as preset strings for
 * display; FileName returns the whole path.
 */
using System.IO;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    public class FragmentedFileInfo
    {
        public string FileName 
        {
            get
            {
                return FilePath;
            }
        }

        public string FileNameOnly
        {
            get
            {
                // Only the last path segment, so "C:\data\a.bin" gives "a.bin".
                return Path.GetFileName(FilePath);
            }
        }

        public string Volume { get; set; }
        public string FragmentsText { get; set; }
        public string FileSize { get; set; }
        public string FilePath { get; set; }

        public override string ToString()
        {
            return string.Format(Resources.FragmentedFileInfo_TextMessage, FileName, FragmentsText);
        }
    }
}
