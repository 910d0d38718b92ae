using System;
using System.Collections.Generic;
using System.Linq;

using Zalvodor.Charts;
using Zalvodor.Framework;
using Zalvodor.Core;
using Zalvodor.Utils;

using IxtaNex;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Represends the performance history aggregation for a collection of volumes
    /// </summary>
    public class VolumeListHistoryPerformance : List<VolumeDetailPerformanceHistory>
    {
        readonly VolumeDataManager _volumeDataManager;

        /// <summary>
        /// Number of days used to project the impact of performance into the future
        /// </summary>
        public const int PROJECTION_DAYS = 30;
        
        public event Action Updated;
        public bool IsDataAvailable { get; private set; }

        /// <summary>
        /// ctor. Creates a new list with empty data using the specified volumes
        /// </summary>
        /// <param name="volumes"></param>
        public VolumeListHistoryPerformance(VolumeListViewModel volumes, uint days)
        {
            _volumeDataManager = VolumeDataManager.GetInstance();
            foreach (VolumeViewModel volume in volumes)
            {
                this.Add(new VolumeDetailPerformanceHistory() { Volume = volume.Volume, Guid = volume.GUID });
            }

            // The handler is attached to a static event and is never removed, so every instance
            // keeps receiving updates. It hops to the UI thread before touching the list.
            VolumeDataManager.OnUpdatedRwVolumeSummaryData += 
                (sender, args) => Execute.OnUIThread(VolumeDataManagerOnUpdatedRwVolumeSummaryData);
            // Data arrives asynchronously through the event above. Until then IsDataAvailable
            // stays false and the entries hold default values.
            ApiHelper.VolumeDataManager_RequestVolumesRwSummaryData(volumes.GetVolumeGUIDs(), days);
        }

        private void VolumeDataManagerOnUpdatedRwVolumeSummaryData()
        {
            LogHelper.Log(LogLevel.Verbose, "<-- API Callback: VolumeDataManager.OnUpdatedRwVolumeSummaryData (VolumeListHistoryPerformance)");
            
            foreach (VolumeDetailPerformanceHistory volume in this)
            {
                LogHelper.Log("Before:  VolumeListHistoryPerformance.UpdateData(): VolumeDataManager.VolumeRWDataLock");
                // The lock is taken per volume rather than once for the loop, so other threads can
                // update the RW data between volumes.
                lock (_volumeDataManager.VolumeRWDataLock)
                {
                    LogHelper.Log("In:      VolumeListHistoryPerformance.UpdateData(): VolumeDataManager.VolumeRWDataLock");
                    // Volumes without summary data keep their previous values.
                    if (_volumeDataManager.volumeRWData.ContainsKey(volume.Guid))
                        volume.Update(_volumeDataManager.volumeRWData[volume.Guid]);
                }
                LogHelper.Log("After:   VolumeListHistoryPerformance.UpdateData(): VolumeDataManager.VolumeRWDataLock");
            }
 
            IsDataAvailable = true;
            Execute.OnUIThread(Updated);
        }

        /// <summary>
        /// ctor. Creates a collection of volume history performance marked as invalid (no data)
        /// </summary>
        public VolumeListHistoryPerformance(IEnumerable<VolumeViewModel> volumes)
        {
            foreach (VolumeViewModel volume in volumes)
            {
                this.Add(new VolumeDetailPerformanceHistory()
                {
                    Volume = volume.Volume,
                    Guid = volume.GUID,
                    ReadWriteImprovement = 0.38,
                    FragmentsPrevented = 327990,
                    InstantDefrag = 14071,
                    FragmentsEliminated = 29942
                });
            }
        }

        /// <summary>
        /// The grand total of fragments eliminated on this VolumeList
        /// </summary>
        public ulong TotalFragmentsEliminated
        {
            // The sum is taken in decimal so that adding many ulong-sized counts cannot wrap. The
            // final cast back to ulong throws if the total exceeds ulong's range.
            get { return (ulong)this.Sum(v => (decimal)v.FragmentsEliminated + v.InstantDefrag); }
        }

        /// <summary>
        /// The grand total of fragments prevented by Intelliwrite
        /// on this VolumeList
        /// </summary>
        public ulong TotalFragmentsPreventedByIntelliWrite
        {
            get { return (ulong)this.Sum(v => (decimal)v.FragmentsPrevented); }
        }
        
        /// <summary>
        /// The data series for fragments eliminated; projected to 30 days.
        /// </summary>
        public DataSeries FragmentsEliminatedDataSeries
        {
            get
            {
                ulong totalEliminated = TotalFragmentsEliminated;
                var result = new DataSeries();
                for (int day = 0; day < PROJECTION_DAYS; day++)
                {
                    int x = day + 1;
                    // The total is spread linearly over the days: with a total of 3000, day 1 is
                    // 100 and day 30 is 3000. The division is done in double to avoid integer
                    // truncation.
                    double y = ((double)(day + 1) / PROJECTION_DAYS) * totalEliminated;
                    result.Add(new DataPoint(x, y));
                }
                return result;
            }
        }


        /// <summary>
        /// The data series for fragments prevented by Intelliwrite;
        /// projected to 30 days
        /// </summary>
        public DataSeries FragmentsPreventedByIntelliWriteDataSeries
        {
            get
            {
                ulong totalPrevented = TotalFragmentsPreventedByIntelliWrite;
                var result = new DataSeries();
                for (int day = 0; day < PROJECTION_DAYS; day++)
                {
                    int x = day + 1;
                    // Same linear projection as FragmentsEliminatedDataSeries, so point 30 always
                    // equals the full total.
                    double y = ((double)(day + 1) / PROJECTION_DAYS) * totalPrevented;
                    result.Add(new DataPoint(x, y));
                }
                return result;
            }
        }
    }
}
