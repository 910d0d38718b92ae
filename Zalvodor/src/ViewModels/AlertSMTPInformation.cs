/*
 * Exposes SMTP connection settings as string properties that read and write straight through to a
 * shared DiskHealthConfigData object.
 */
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class AlertSMTPInformation
    {
        private readonly DiskHealthConfigData _configData;

        public AlertSMTPInformation(DiskHealthConfigData diskHealthConfig)
        {
            _configData = diskHealthConfig;
        }

        /// <summary>
        /// Backed by the config member spelled smptServer.
        /// </summary>
        public string Server
        {
            get { return _configData.smptServer; }
            set { _configData.smptServer = value; }
        }

        public string Username
        {
            get { return _configData.userName; }
            set { _configData.userName = value; }
        }

        /// <summary>
        /// Reads and writes the config's Password value as is, with no encoding.
        /// </summary>
        public string Password
        {
            get { return _configData.Password; }
            set { _configData.Password = value; }
        }

        public string Sender
        {
            get { return _configData.Sender; }
            set { _configData.Sender = value; }
        }
    }
}
