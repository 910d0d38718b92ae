/*
 * Holds the fixed string names used for the disk health details report: its report name, title
 * key, parameter names and the DS_ names, kept in one place so other code can use constants
 * instead of literal text.
 */
namespace Zalvodor.Reports
{
    using System.Security;
    using System.Security.Permissions;
    using Microsoft.Reporting.WinForms;
    using Zalvodor.Properties;

    /// <summary>
    /// These are public const fields, so their values are copied into any referencing assembly when
    /// it compiles; changing a value means rebuilding those callers too.
    /// </summary>
    public class DiskHealthDetailsReportConstants
    {
        // Report Names
        public const string REPORT_NAME = "DiskHealthDetailsReport";
        public const string REPORT_TITLE = "ReportTitle";

        // Report Params
        public const string MODEL_NUMBER = "ModelNumber";
        public const string SERIAL_NUMBER = "SerialNumber";
        public const string DISK_SIZE = "DiskSize";
        public const string FIRMWARE = "Firmware";
        public const string SHOW_SCSI = "ShowSCSI";
        public const string DISK_HEALTH_STATUS_HEADER = "DiskHealthStatusHeader";
        public const string DISK_HEALTH_STATUS = "DiskHealthStatus";
        public const string DISK_HEALTH_STATUS_DESCRIPTION = "DiskHealthStatusDescription";
        public const string SCSI_ATTRIBUTE_HEADER = "ScsiAttributeHeader";
        public const string SCSIERRORS_CORRECTED_HEADER = "SCSIErrorsCorrectedHeader";
        public const string SCSIERRORS_UNCORRECTED_HEADER = "SCSIErrorsUncorrectedHeader";
        /// <summary>
        /// The DS_ prefix sets these three names apart from the parameter names listed above.
        /// </summary>
        public const string DS_SMARTDETAILS = "SMARTDetails";
        public const string DS_SCSIDETAILS = "SCSIDetails";
        public const string DS_DISK_VOLUMES = "DiskVolumes";
        public const string SMART_DETAILS_MESSAGE = "SmartDetailsMessage";
        public const string SCSI_TEMPERATURE = "ScsiTemperature";
    }
}
