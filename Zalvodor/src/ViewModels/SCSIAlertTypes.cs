/*
 * Maps five SCSI disk health alert switches to bool properties that read and write fields of the
 * DiskHealthConfigData given at construction. A view that toggles them edits that object directly.
 * Each property pairs with exactly one field, and values are stored as given with no checks or
 * copies.
 */
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class SCSIAlertTypes
    {
        /// <summary>
        /// The caller's config object, held by reference, so the setters change the instance the
        /// caller holds.
        /// </summary>
        private readonly DiskHealthConfigData _configData;

        public SCSIAlertTypes(DiskHealthConfigData configData)
        {
            _configData = configData;
        }

        /// <summary>
        /// Every property below follows this pattern: the getter reads its field and the setter
        /// writes it.
        /// </summary>
        public bool SmartSelfAssessment
        {
            get
            {
                return this._configData.scsi_SSAssessment;
            }
            set
            {
                this._configData.scsi_SSAssessment = value;
            }
        }

        public bool Temperature
        {
            get
            {
                return this._configData.scsi_Temperature;
            }
            set
            {
                this._configData.scsi_Temperature = value;
            }
        }

        public bool ReadErrorCounter
        {
            get
            {
                return this._configData.scsi_readErrorCounter;
            }
            set
            {
                this._configData.scsi_readErrorCounter = value;
            }
        }

        public bool WriteErrorCounter
        {
            get
            {
                return this._configData.scsi_WriteErrorCounter;
            }
            set
            {
                this._configData.scsi_WriteErrorCounter = value;
            }
        }

        public bool VerifyErrorCounter
        {
            get
            {
                return this._configData.scsi_VerifyErrorCounter;
            }
            set
            {
                this._configData.scsi_VerifyErrorCounter = value;
            }
        }
    }
}
