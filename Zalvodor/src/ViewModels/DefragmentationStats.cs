using System;
using IxtaNex;
using Zalvodor.Framework;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The fragmentation handled over a report's timeframe: prevented by IntelliWrite, eliminated
    /// by instant defragmentation and eliminated by defragmentation, each as a count and as a
    /// share of the total. Without a volume GUID it reads the system read/write summary, with one
    /// that volume's summary. The owner calls Update when the summary it requested has arrived.
    /// </summary>
    public class DefragmentationStats : ViewModelBase
    {
        private readonly VolumeDataManager _volumeDataManager;
        private string _volumeGuid;

        private ulong _preventedByIntelliWrite;
        private ulong _eliminatedByInstantDefragmentation;
        private ulong _eliminatedByDefragmentation;
        private double _readTimeImprovement;

        public DefragmentationStats(VolumeDataManager volumeDataManager)
            : this(volumeDataManager, null)
        {
        }

        /// <summary>
        /// The average time to handle a fragment is requested here and shown when it arrives.
        /// </summary>
        public DefragmentationStats(VolumeDataManager volumeDataManager, string volumeGuid)
        {
            _volumeDataManager = volumeDataManager;
            _volumeGuid = volumeGuid;

            PerfReportDataManager.OnUpdatedFragAverageTime +=
                (sender, args) => Execute.OnUIThread(() => NotifyOfPropertyChange(() => AverageDefragmentationTimeText));
            ApiHelper.PerfReportDataManager_RequestHandleFragAverageTime();
        }

        public string VolumeGuid
        {
            set { _volumeGuid = value; }
        }

        /// <summary>
        /// Reads the summary under the manager's lock. A volume without a summary counts as zero.
        /// </summary>
        public void Update()
        {
            lock (_volumeDataManager.VolumeRWDataLock)
            {
                VOLUME_RW_SUMMARY summary;
                if (_volumeGuid == null)
                {
                    summary = _volumeDataManager.RWSummaryData;
                }
                else
                {
                    _volumeDataManager.volumeRWData.TryGetValue(_volumeGuid, out summary);
                }

                summary = summary ?? new VOLUME_RW_SUMMARY();
                _preventedByIntelliWrite = summary.RWCumulativeFragsPrevented;
                _eliminatedByInstantDefragmentation = summary.PRCumulativeFragsEliminatedByJIT;
                _eliminatedByDefragmentation = summary.PRCumulativeFragsEliminated;
                _readTimeImprovement = summary.PctReadTimeImprovement / 100.0;
            }

            NotifyAllPropertiesChange();
        }

        private ulong Total
        {
            get { return _preventedByIntelliWrite + _eliminatedByInstantDefragmentation + _eliminatedByDefragmentation; }
        }

        /// <summary>
        /// The share of the total, 0 when nothing was handled.
        /// </summary>
        private double ShareOf(ulong count)
        {
            return Total == 0 ? 0 : (double)count / Total;
        }

        public ulong PreventedByIntelliWriteCount
        {
            get { return _preventedByIntelliWrite; }
        }

        public string PreventedByIntelliWrite
        {
            get { return _preventedByIntelliWrite.ToString("n0"); }
        }

        public double PreventedByIntelliWritePercentValue
        {
            get { return ShareOf(_preventedByIntelliWrite); }
        }

        public string PreventedByIntelliWritePercent
        {
            get { return PreventedByIntelliWritePercentValue.ToString("P0"); }
        }

        public string EliminatedByInstantDefragmentation
        {
            get { return _eliminatedByInstantDefragmentation.ToString("n0"); }
        }

        public double EliminatedByInstantDefragmentationPercentValue
        {
            get { return ShareOf(_eliminatedByInstantDefragmentation); }
        }

        public string EliminatedByInstantDefragmentationPercent
        {
            get { return EliminatedByInstantDefragmentationPercentValue.ToString("P0"); }
        }

        public string EliminatedByDefragmentation
        {
            get { return _eliminatedByDefragmentation.ToString("n0"); }
        }

        public double EliminatedByDefragmentationPercentValue
        {
            get { return ShareOf(_eliminatedByDefragmentation); }
        }

        public string EliminatedByDefragmentationPercent
        {
            get { return EliminatedByDefragmentationPercentValue.ToString("P0"); }
        }

        public string TotalFragmentationHandled
        {
            get { return Total.ToString("n0"); }
        }

        /// <summary>
        /// The read/write access time improvement as a fraction, e.g. 0.25 for 25 %.
        /// </summary>
        public double CurrentAccessTimeImprovementPercentValue
        {
            get { return _readTimeImprovement; }
        }

        /// <summary>
        /// The average time spent per fragment handled, instant and legacy defragmentation
        /// together, in the largest unit that keeps it at least 1; the service counts the time in
        /// milliseconds.
        /// </summary>
        public string AverageDefragmentationTimeText
        {
            get
            {
                HANDLE_FRAG_AVERAGE_TIME averageTime = PerfReportDataManager.GetInstance().fragAverageTime;
                ulong fragments = averageTime.FragsHandled + averageTime.FragsEliminatedLegacy;
                double milliseconds = fragments == 0 ? 0 : (double)(averageTime.FragHandleTimeJIT + averageTime.FragHandleTimeLegacy) / fragments;

                if (milliseconds >= 1000)
                {
                    return String.Format("{0:n1} {1}", milliseconds / 1000, Resources.Common_Seconds);
                }
                if (milliseconds >= 1)
                {
                    return String.Format("{0:n1} {1}", milliseconds, Resources.Common_MilliSeconds);
                }
                return String.Format("{0:n0} {1}", milliseconds * 1000, Resources.Common_MicroSeconds);
            }
        }
    }
}
