/*
 * Presents disk alert switches as boolean properties that read and write straight through to a
 * DiskHealthConfigData object given at construction. No value is held locally. A change made
 * through these properties is seen by every other holder of the same config object, and a change
 * made elsewhere shows up here on the next read.
 */
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class ATAAlertTypes
    {
        /// <summary>
        /// Shared config object. Every property below forwards to one of its ata_ members, so a
        /// null value here makes each getter and setter throw.
        /// </summary>
        private DiskHealthConfigData _configData;

        public ATAAlertTypes(DiskHealthConfigData configData)
        {
            _configData = configData;
        }

        /// <summary>
        /// Backed by ata_SSAssessment, whose name does not follow the property name.
        /// </summary>
        public bool SmartSelfAssessment
        {
            get { return _configData.ata_SSAssessment; }
            set { _configData.ata_SSAssessment = value; }
        }

        public bool RawReadErrorRate
        {
            get { return _configData.ata_RawReadErrorRate; }
            set { _configData.ata_RawReadErrorRate = value; }
        }

        public bool SpinUpTime
        {
            get { return _configData.ata_SpinUpTime; }
            set { _configData.ata_SpinUpTime = value; }
        }

        /// <summary>
        /// Backed by ata_ReallocateSectorCount, which is not spelled like this property, so a
        /// search by the property name will not find it.
        /// </summary>
        public bool ReallocatedSectorCount
        {
            get { return _configData.ata_ReallocateSectorCount; }
            set { _configData.ata_ReallocateSectorCount = value; }
        }

        public bool SeekErrorRate
        {
            get { return _configData.ata_SeekErrorRate; }
            set { _configData.ata_SeekErrorRate = value; }
        }

        public bool SeekTimePerformance
        {
            get { return _configData.ata_SeekTimePerformance; }
            set { _configData.ata_SeekTimePerformance = value; }
        }

        public bool SpinRetryCount
        {
            get { return _configData.ata_SpinRetryCount; }
            set { _configData.ata_SpinRetryCount = value; }
        }

        public bool HDDTemperature
        {
            get { return _configData.ata_HDDTemperature; }
            set { _configData.ata_HDDTemperature = value; }
        }

        public bool ReallocationEventCount
        {
            get { return _configData.ata_ReallocationEventCount; }
            set { _configData.ata_ReallocationEventCount = value; }
        }

        public bool CurrentPendingSectorCount
        {
            get { return _configData.ata_CurrentPendingSectorCount; }
            set { _configData.ata_CurrentPendingSectorCount = value; }
        }

        public bool OffLineUncorrectableSectorCount
        {
            get { return _configData.ata_OffLineUncorrectableSectorCount; }
            set { _configData.ata_OffLineUncorrectableSectorCount = value; }
        }

        public bool ReadErrorRetryRate
        {
            get { return _configData.ata_ReadErrorRetryRate; }
            set { _configData.ata_ReadErrorRetryRate = value; }
        }
    }
}
