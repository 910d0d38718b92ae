/*
 * Holds the engine's general settings as plain values that a caller fills in, in the same shape as
 * the parameters of NativeMethods.DKRpcSaveGeneralConfig. Every property except one simply stores
 * into and returns its own backing field, with no checks, so any bool or int is accepted as given.
 * The exception is TVEBeforeAndAfterAnalysis, whose setter also writes TveDefragOption and so
 * links two properties that otherwise look independent. An instance makes no calls and holds no
 * native resources; it only carries values until something reads them.
 */
namespace Zalvodor.Core.Interop
{
    /// <summary>
    /// Wrapper class to handle the DKConfig data type for the engine. Use as follows:
    /// <code>
    /// // initialize the DKConfig then set values
    /// DKConfig myDK = new DKConfig();
    /// myDK.EnableDailyDataCollection = false;
    /// myDK.EnablePromotion = false;
    /// </code>
    /// </summary>
    public class DKConfig
    {
        /// <summary>
        /// Defaults below are what a new instance sends if the caller sets nothing. The flags are
        /// off, the new-volume, consolidation and permission options are on, and the data settings
        /// are 6 MB and 24 months.
        /// </summary>
        private bool _autoCheckWeekly = false;
        private bool _enablePromotion = false;
        /// <summary>
        /// Stored as the PROMO_TYPE enum, while DKRpcSaveGeneralConfig takes a uint in this
        /// position, so the value needs a numeric conversion on its way to the service.
        /// </summary>
        private PROMO_TYPE _promotionType = PROMO_TYPE.BothVLAndIndividual;
        private bool _logSvcStartStop = false;
        private bool _logDfrgStartStop = false;
        private bool _logVolInfo = false;
        private bool _logFileInfo = false;
        private bool _logDirectoryInfo = false;
        private bool _logPageFileInfo = false;
        private bool _logMFTInfo = false;
        private bool _logOpsManagerInfo = false;
        private bool _enablePowerManagement = false;
        /// <summary>
        /// The two VSS options are plain ints with no range check; whatever is stored is exactly
        /// what the getter returns.
        /// </summary>
        private int _vssOptionManual = 0;
        private int _vssOptionAuto = 0;
        private bool _showVSSOptionDialog = false;
        private bool _collectPerfDataNow = false;
        private bool _enableDailyDataCollection = false;
        /// <summary>
        /// Sent as DataCollectSizeMB in DKRpcSaveGeneralConfig.
        /// </summary>
        private int _dataFileSizeMB = 6;
        /// <summary>
        /// Has no parameter in DKRpcSaveGeneralConfig.
        /// </summary>
        private int _dataPurgePeriodMonths = 24;

        /// <summary>
        /// Changes only through its setter, which also copies the value into _TveDefragOption;
        /// assigning this field directly inside the class would skip that copy and leave the two
        /// out of step.
        /// </summary>
        private int _TVEBeforeAndAfterAnalysis = 0;
        /// <summary>
        /// These six defrag option values default to 0 and, like the other ints, accept any value
        /// without validation.
        /// </summary>
        private int _autoDefragOption = 0;
        private int _auto2DefragOption = 0;
        private int _manualDefragOption = 0;
        private int _TVEAutoDefragOption = 0;
        private int _TVEAuto2DefragOption = 0;
        private int _TVEManualDefragOption = 0;
        /// <summary>
        /// Also written by the TVEBeforeAndAfterAnalysis setter, so it holds whichever of the two
        /// setters ran last.
        /// </summary>
        private int _TveDefragOption = 0;


        /// <summary>
        /// Unlike the flags above, these four start true, so a caller that wants any of them off
        /// must set it explicitly.
        /// </summary>
        private bool _newVolEnableAutoDefrag = true;
        private bool _newVolEnableIntelliwrite = true;
        private bool _enableDirConsolidation = true;
        private bool _adminPermissionEnable = true;

        /// <summary>
        /// Each property from here to DataPurgePeriodMonths is a direct pass-through: the setter
        /// stores, the getter returns, and nothing is validated, raised or derived.
        /// </summary>
        public bool AutoCheckWeekly
        {
            set { _autoCheckWeekly = value; }
            get { return _autoCheckWeekly; }
        }

        public bool EnablePromotion
        {
            set { _enablePromotion = value; }
            get { return _enablePromotion; }
        }

        public PROMO_TYPE PromotionType
        {
            set { _promotionType = value; }
            get { return _promotionType; }
        }

        public bool LogSvcStartStop
        {
            set { _logSvcStartStop = value; }
            get { return _logSvcStartStop; }
        }
        public bool LogDfrgStartStop
        {
            set { _logDfrgStartStop = value; }
            get { return _logDfrgStartStop; }
        }
        public bool LogVolInfo
        {
            set { _logVolInfo = value; }
            get { return _logVolInfo; }
        }
        public bool LogFileInfo
        {
            set { _logFileInfo = value; }
            get { return _logFileInfo; }
        }
        public bool LogDirectoryInfo
        {
            set { _logDirectoryInfo = value; }
            get { return _logDirectoryInfo; }
        }
        public bool LogPageFileInfo
        {
            set { _logPageFileInfo = value; }
            get { return _logPageFileInfo; }
        }
        public bool LogMFTInfo
        {
            set { _logMFTInfo = value; }
            get { return _logMFTInfo; }
        }
        public bool LogOpsManagerInfo
        {
            set { _logOpsManagerInfo = value; }
            get { return _logOpsManagerInfo; }
        }

        public bool EnablePowerManagement
        {
            set { _enablePowerManagement = value; }
            get { return _enablePowerManagement; }
        }

        public int VssOptionManual
        {
            set { _vssOptionManual = value; }
            get { return _vssOptionManual; }
        }

        public int VssOptionAuto
        {
            set { _vssOptionAuto = value; }
            get { return _vssOptionAuto; }
        }

        public bool ShowVSSOptionDialog
        {
            set { _showVSSOptionDialog = value; }
            get { return _showVSSOptionDialog; }
        }

        /// <summary>
        /// Stored like the other flags; nothing in this class acts on it or clears it after it has
        /// been read.
        /// </summary>
        public bool CollectPerfDataNow
        {
            set { _collectPerfDataNow = value; }
            get { return _collectPerfDataNow; }
        }

        public bool EnableDailyDataCollection
        {
            set { _enableDailyDataCollection = value; }
            get { return _enableDailyDataCollection; }
        }
        /// <summary>
        /// Zero or negative sizes are kept unchanged; nothing here bounds the value.
        /// </summary>
        public int DataFileSizeMB
        {
            set { _dataFileSizeMB = value; }
            get { return _dataFileSizeMB; }
        }
        public int DataPurgePeriodMonths
        {
            set { _dataPurgePeriodMonths = value; }
            get { return _dataPurgePeriodMonths; }
        }
        /// <summary>
        /// Setting this also overwrites TveDefragOption. Setting TveDefragOption afterwards
        /// replaces that value, so order the two assignments with this in mind.
        /// </summary>
        public int TVEBeforeAndAfterAnalysis
        {
            set
            {
                // The field is assigned first so the mirror below reads the new value. Example:
                // setting this to 2 leaves both properties at 2; a later TveDefragOption = 5
                // leaves this one at 2 and TveDefragOption at 5.
                _TVEBeforeAndAfterAnalysis = value;
                // This mirrored value is how the setting reaches the service, because
                // DKRpcSaveGeneralConfig has no parameter for TVEBeforeAndAfterAnalysis itself.
                TveDefragOption = _TVEBeforeAndAfterAnalysis;
            }
            // Returns its own field rather than TveDefragOption, so after a direct TveDefragOption
            // write the two getters can report different values.
            get { return _TVEBeforeAndAfterAnalysis; }
        }
        public int AutoDefragOption
        {
            set { _autoDefragOption = value; }
            get { return _autoDefragOption; }
        }
        public int Auto2DefragOption
        {
            set { _auto2DefragOption = value; }
            get { return _auto2DefragOption; }
        }
        public int ManualDefragOption
        {
            set { _manualDefragOption = value; }
            get { return _manualDefragOption; }
        }
        public int TVEAutoDefragOption
        {
            set { _TVEAutoDefragOption = value; }
            get { return _TVEAutoDefragOption; }
        }
        public int TVEAuto2DefragOption
        {
            set { _TVEAuto2DefragOption = value; }
            get { return _TVEAuto2DefragOption; }
        }
        public int TVEManualDefragOption
        {
            set { _TVEManualDefragOption = value; }
            get { return _TVEManualDefragOption; }
        }
        public int TveDefragOption
        {
            // The link is one-way: this setter never updates _TVEBeforeAndAfterAnalysis.
            set { _TveDefragOption = value; }
            get { return _TveDefragOption; }
        }


        public bool NewVolEnableAutoDefrag
        {
            set { _newVolEnableAutoDefrag = value; }
            get { return _newVolEnableAutoDefrag; }
        }

        public bool NewVolEnableIntelliwrite
        {
            set { _newVolEnableIntelliwrite = value; }
            get { return _newVolEnableIntelliwrite; }
        }

        public bool EnableDirConsolidation
        {
            set { _enableDirConsolidation = value; }
            get { return _enableDirConsolidation; }
        }

        public bool AdminPermissionEnable
        {
            set { _adminPermissionEnable = value; }
            get { return _adminPermissionEnable; }
        }
    }
}
