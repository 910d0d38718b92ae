/*
 * Exposes two alert switches of a DiskHealthConfigData as bool properties. Reads and writes go
 * straight to that object's fields, so the caller's config sees every change.
 */
using IxtaNex;
using Zalvodor.Interop;

namespace Zalvodor.ViewModels
{
    public class GeneralAlertTypes
    {
        /// <summary>
        /// The caller's object, kept by reference; the setters below write into it directly.
        /// </summary>
        private readonly DiskHealthConfigData _configData;

        public GeneralAlertTypes(DiskHealthConfigData configData)
        {
            _configData = configData;
        }

        public bool FileSystem
        {
            get
            {
                return _configData.fileSystemAlert;
            }
            set
            {
                _configData.fileSystemAlert = value;
            }
        }

        public bool CheckDisk
        {
            get
            {
                return _configData.checkDiskAlert;
            }
            set
            {
                _configData.checkDiskAlert = value;
            }
        }
    }
}
