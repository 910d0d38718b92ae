/*
 * Holds the string names for a disk report: the report name, its parameter names, and the names of
 * its data sets and columns.
 */
namespace Zalvodor.Reports
{
	public class DiskReportConstants
	{
		#region Constants
        /// <summary>
        /// When passed as reportName to ReportViewerWindow.LoadReport, this resolves to the
        /// embedded resource Zalvodor.Reports.DiskReport.rdlc.
        /// </summary>
        public const string REPORT_NAME = "DiskReport";

        /* Parameters */
        public const string REPORT_TITLE = "ReportTitle";
        public const string MODEL_NUMBER = "ModelNumber";
        public const string SERIAL_NUMBER = "SerialNumber";
        public const string DISK_SIZE = "DiskSize";
        public const string FIRMWARE = "Firmware";

		/* Data Sets / Columns */
		public const string SELECTED_ALERT_TYPE = "SelectedAlertType";
        public const string SELECTED_DISK = "SelectedDisk";
        public const string DS_DISK_VOLUMES = "DiskVolumes";
        public const string DS_ALERT_HISTORY = "AlertHistory";
        #endregion
    }
}
