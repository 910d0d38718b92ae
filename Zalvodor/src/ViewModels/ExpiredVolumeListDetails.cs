using System.Collections.Generic;
using Zalvodor.Core;
using Zalvodor.Framework;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The expired-trial performance loss of each volume, filled from the expired performance
    /// report. Until the report arrives the entries hold zeros.
    /// </summary>
    public class ExpiredVolumeListDetails : List<TrialwareExpiredVolumeDetail>
    {
        private readonly PerfReportDataManager _perfReportDataManager;

        /// <summary>
        /// The handler is attached to a static event and never removed, as in
        /// VolumeListHistoryPerformance; the caller sends the request.
        /// </summary>
        public ExpiredVolumeListDetails(VolumeListViewModel volumes)
        {
            _perfReportDataManager = PerfReportDataManager.GetInstance();
            foreach (VolumeViewModel volume in volumes)
            {
                Add(new TrialwareExpiredVolumeDetail { Volume = volume.Volume, Guid = volume.GUID });
            }

            PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager +=
                (sender, args) => Execute.OnUIThread(PerfReportDataManagerOnUpdatedExpiredData);
        }

        private void PerfReportDataManagerOnUpdatedExpiredData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: PerfReportDataManager.OnUpdatedPerfReportExpiredDataManager (ExpiredVolumeListDetails)");

            LogHelper.Log("Before:  ExpiredVolumeListDetails.UpdateData(): PerfReportDataManager.PerfExpiredVolumeDataLock");
            lock (_perfReportDataManager.PerfExpiredVolumeDataLock)
            {
                LogHelper.Log("In:      ExpiredVolumeListDetails.UpdateData(): PerfReportDataManager.PerfExpiredVolumeDataLock");
                // Volumes missing from the report keep their previous values.
                foreach (TrialwareExpiredVolumeDetail volume in this)
                {
                    VOLUME_PERFREPORT_EXPIRED_DATA data;
                    if (_perfReportDataManager.perfExpiredReportVolumeDataList.TryGetValue(volume.Guid, out data))
                    {
                        volume.Update(data);
                    }
                }
            }
            LogHelper.Log("After:   ExpiredVolumeListDetails.UpdateData(): PerfReportDataManager.PerfExpiredVolumeDataLock");
        }
    }
}
