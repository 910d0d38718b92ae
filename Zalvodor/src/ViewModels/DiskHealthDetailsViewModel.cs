/*
 * Shows one disk's health details and builds the same data into a report. The caller picks the
 * disk by setting Disk, which re-notifies every binding. Activate asks the service for raw SMART
 * and SCSI data, and the service's reply triggers a Refresh on the UI thread. Each property reads
 * DiskHealthManager's lists afresh under DiskHealthDataLock, so a value is never cached between
 * reads. ReportParameters and ReportDataSources reuse those same reads for the report named by
 * DiskHealthDetailsReportConstants.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using IxtaNex;
using Microsoft.Reporting.WinForms;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Reports;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The details of one disk's health: what the disk is, its SMART or SCSI state and the
    /// volumes on it. The raw SMART data is asked for when the screen opens.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DiskHealthDetailsViewModel : DkScreen
    {
        /// <summary>
        /// The disk shown, null until Disk is set. The report properties read its members without a
        /// null check, so they need Disk set first.
        /// </summary>
        private DiskViewModel _disk;

        public DiskHealthDetailsViewModel()
        {
            // Because the part is Shared, the container holds one instance, and this handler is
            // attached once. Refresh is queued through Execute.OnUIThread, so bindings are re-read
            // on the UI thread.
            DiskHealthManager.OnUpdatedDiskRawData += (sender, args) => Execute.OnUIThread(Refresh);
        }

        public override void Activate()
        {
            // Each activation asks again, so the tables follow the service's current data every
            // time the screen opens. Until the reply raises OnUpdatedDiskRawData, reads return
            // whatever the manager already holds.
            ApiHelper.DiskHealthManager_RequestDiskRawData();
            base.Activate();
        }

        public DiskViewModel Disk
        {
            get { return _disk; }
            set
            {
                _disk = value;
                // Every other property is computed from _disk or the manager, so one notification
                // for all of them keeps the view in step.
                NotifyAllPropertiesChange();
            }
        }

        /// <summary>
        /// The service's latest health data of the disk.
        /// </summary>
        private DiskHealthData HealthData
        {
            get
            {
                DiskHealthManager manager = DiskHealthManager.GetInstance();
                // The lock is held only while the dictionary is read; returning inside it releases
                // it on exit.
                lock (manager.DiskHealthDataLock)
                {
                    DiskHealthData data;
                    // An unlisted disk yields an empty DiskHealthData rather than null, so callers
                    // read default fields. _disk.Guid is dereferenced here, so callers check _disk
                    // first.
                    return manager.diskHealthDataList.TryGetValue(_disk.Guid, out data) ? data : new DiskHealthData();
                }
            }
        }

        /// <summary>
        /// A SCSI disk reports its error counters instead of ATA SMART attributes.
        /// </summary>
        public bool ShowSCSI
        {
            // _disk is tested before HealthData is read, because HealthData would fail on a null
            // disk. The interface comparison is exact and case-sensitive.
            get { return _disk != null && HealthData.InterfaceType == "SCSI"; }
        }

        /// <summary>
        /// The disk's ATA attributes, named by their DiskHealth_SmartATA_ resource where there is
        /// one.
        /// </summary>
        public DiskHealthDetailsReportDataSet.SMARTDetailsDataTable SmartAttributes
        {
            get
            {
                // A new table is built on each read, so the view and the report both get the
                // manager's current rows.
                var table = new DiskHealthDetailsReportDataSet.SMARTDetailsDataTable();
                DiskHealthManager manager = DiskHealthManager.GetInstance();
                lock (manager.DiskHealthDataLock)
                {
                    // When no disk is set, the filter matches nothing and the table comes back
                    // empty. Rows keep the manager's list order.
                    foreach (AtaDiskRawData row in manager.ataDiskRawDataList.Where(r => _disk != null && r.DiskGuid == _disk.Guid))
                    {
                        // The id is padded to four digits, e.g. id 5 looks up
                        // DiskHealth_SmartATA_0005. A missing resource returns null, and the
                        // service's AttributeName is used instead.
                        string name = Resources.ResourceManager.GetString("DiskHealth_SmartATA_" + row.Id.ToString("0000", CultureInfo.InvariantCulture), Resources.Culture);
                        table.AddSMARTDetailsRow(row.Id, name ?? row.AttributeName, row.Value, row.WorstValue, row.ThresholdValue, row.TEC);
                    }
                }
                return table;
            }
        }

        /// <summary>
        /// The disk's SCSI counters, or null before they arrive.
        /// </summary>
        private ScsiDiskRawData ScsiData
        {
            get
            {
                DiskHealthManager manager = DiskHealthManager.GetInstance();
                lock (manager.DiskHealthDataLock)
                {
                    // Only the first matching row is used if the manager lists a disk more than
                    // once.
                    return manager.scsiDiskRawDataList.FirstOrDefault(r => _disk != null && r.DiskGuid == _disk.Guid);
                }
            }
        }

        /// <summary>
        /// The disk's SCSI error counters, one row each for read, write and verify.
        /// </summary>
        public DiskHealthDetailsReportDataSet.SCSIDetailsDataTable ScsiErrorCounters
        {
            get
            {
                var table = new DiskHealthDetailsReportDataSet.SCSIDetailsDataTable();
                // The counters are read once, so all three rows come from the same row; each
                // ScsiData read takes the lock separately.
                ScsiDiskRawData data = ScsiData;
                // Without SCSI data the table is empty rather than null, so the report still
                // receives a data source.
                if (data != null)
                {
                    table.AddSCSIDetailsRow(Resources.AdvancedVolumeConfiguration_SCSIReadErrorCounter_CheckBox_Text, data.ErrorsCorrectedRead, data.ErrorsUncorrectedRead);
                    table.AddSCSIDetailsRow(Resources.AdvancedVolumeConfiguration_SCSIWriteErrorCounter_CheckBox_Text, data.ErrorsCorrectedWrite, data.ErrorsUncorrectedWrite);
                    table.AddSCSIDetailsRow(Resources.AdvancedVolumeConfiguration_SCSIVerifyErrorCounter_CheckBox_Text, data.ErrorsCorrectedVerify, data.ErrorsUncorrectedVerify);
                }
                return table;
            }
        }

        public string ScsiTemperature
        {
            get
            {
                ScsiDiskRawData data = ScsiData;
                // Null until SCSI data arrives. The value is formatted in the current culture
                // because it is display text.
                return data == null ? null : data.Temperature.ToString(CultureInfo.CurrentCulture);
            }
        }

        public string SmartDetailsMessage
        {
            // The message follows ShowSCSI, so its note matches the table the disk has.
            get { return ShowSCSI ? Resources.DiskHealthDetails_SCSI_SMART_Attributes_Info : Resources.DiskHealthDetails_SMART_Attributes_Info; }
        }

        public string DiskHealthStatusDescription
        {
            get { return _disk == null ? null : HealthData.HealthReason; }
        }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicDiskHealthDetails; }
        }

        public void ShowDiskHealthSummary()
        {
            Shell.ShowDiskHealthSummary();
        }

        public override string ReportName
        {
            get { return DiskHealthDetailsReportConstants.REPORT_NAME; }
        }

        public override List<ReportParameter> ReportParameters
        {
            get
            {
                var parameters = new List<ReportParameter>();
                parameters.AddParameter(DiskHealthDetailsReportConstants.REPORT_TITLE, Resources.DiskHealthDetails_PageTitle);
                parameters.AddParameter(DiskHealthDetailsReportConstants.MODEL_NUMBER, _disk.ModelNumber);
                parameters.AddParameter(DiskHealthDetailsReportConstants.SERIAL_NUMBER, _disk.SerialNumber);
                parameters.AddParameter(DiskHealthDetailsReportConstants.DISK_SIZE, _disk.DiskSize);
                parameters.AddParameter(DiskHealthDetailsReportConstants.FIRMWARE, _disk.Firmware);
                // bool.ToString passes the flag as the text "True" or "False".
                parameters.AddParameter(DiskHealthDetailsReportConstants.SHOW_SCSI, ShowSCSI.ToString());
                parameters.AddParameter(DiskHealthDetailsReportConstants.DISK_HEALTH_STATUS_HEADER, Resources.DiskHealthDetailsViewModel_DiskAlertStatus_Disk_Alert_Status);
                parameters.AddParameter(DiskHealthDetailsReportConstants.DISK_HEALTH_STATUS, HealthData.HealthStatus.ToString());
                parameters.AddParameter(DiskHealthDetailsReportConstants.DISK_HEALTH_STATUS_DESCRIPTION, DiskHealthStatusDescription);
                parameters.AddParameter(DiskHealthDetailsReportConstants.SCSI_ATTRIBUTE_HEADER, Resources.ColumnHeader_Attribute);
                parameters.AddParameter(DiskHealthDetailsReportConstants.SCSIERRORS_CORRECTED_HEADER, Resources.DiskHealthDetails_SCSIErrorsCorrected_Header);
                parameters.AddParameter(DiskHealthDetailsReportConstants.SCSIERRORS_UNCORRECTED_HEADER, Resources.DiskHealthDetails_SCSIErrorsUncorrected_Header);
                parameters.AddParameter(DiskHealthDetailsReportConstants.SMART_DETAILS_MESSAGE, SmartDetailsMessage);
                // For a disk without SCSI data this parameter is null.
                parameters.AddParameter(DiskHealthDetailsReportConstants.SCSI_TEMPERATURE, ScsiTemperature);
                return parameters;
            }
        }

        public override List<ReportDataSource> ReportDataSources
        {
            get
            {
                var sources = new List<ReportDataSource>();
                // Both tables are added whatever the disk kind, so either one may be empty.
                sources.AddDataSource(DiskHealthDetailsReportConstants.DS_SMARTDETAILS, SmartAttributes);
                sources.AddDataSource(DiskHealthDetailsReportConstants.DS_SCSIDETAILS, ScsiErrorCounters);
                var volumeTable = new DiskReportDataSet.DiskVolumesDataTable();
                // DiskVolumes holds only the volumes loaded in the settings manager that lie on
                // this disk, in the volume list's order.
                foreach (VolumeViewModel volume in _disk.DiskVolumes)
                {
                    volumeTable.AddDiskVolumesRow(volume.Volume, volume.FileSystem, volume.VolumeSize, volume.FreeSpace);
                }
                sources.AddDataSource(DiskHealthDetailsReportConstants.DS_DISK_VOLUMES, volumeTable);
                return sources;
            }
        }
    }
}
