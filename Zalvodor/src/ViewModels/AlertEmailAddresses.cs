/*
 * Exposes three alert recipient strings, one per severity tier, as properties that read and write
 * directly on a shared DiskHealthConfigData object.
 */
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class AlertEmailAddresses
    {
        private readonly DiskHealthConfigData _configData;

        public AlertEmailAddresses(DiskHealthConfigData diskHealthConfig)
        {
            _configData = diskHealthConfig;
        }

        /// <summary>
        /// Backed by CriticalOnly. The value passes through unchanged, with no splitting or
        /// checking of addresses.
        /// </summary>
        public string Critical
        {
            get { return _configData.CriticalOnly; }
            set { _configData.CriticalOnly = value; }
        }

        public string CriticalAndWarning
        {
            get { return _configData.CriticalAndWarning; }
            set { _configData.CriticalAndWarning = value; }
        }

        public string CriticalWarningAndInformational
        {
            get { return _configData.CriticalAndWarningAndInformational; }
            set { _configData.CriticalAndWarningAndInformational = value; }
        }
    }
}
