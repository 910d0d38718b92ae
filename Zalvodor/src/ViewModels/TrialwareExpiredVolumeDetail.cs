/*
 * Holds one volume's performance-loss figures for the expired-trial view: Update copies the
 * engine's expired data into the four counters, and ToString puts the volume name and two of the
 * counts into a localized message.
 */
using System;
using Zalvodor.Properties;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The performance loss of one volume since the trial expired.
    /// </summary>
    public class TrialwareExpiredVolumeDetail
    {
        public string Guid { get; set; }
        public string Volume { get; set; }

        public ulong FilesWithPerformanceLoss { get; set; }
        public ulong TotalExcessFragments { get; set; }
        public uint PercentFileFragmentation { get; set; }
        public uint PercentLowPerformingFreeSpace { get; set; }

        internal void Update(VOLUME_PERFREPORT_EXPIRED_DATA expiredData)
        {
            FilesWithPerformanceLoss = expiredData.FileWithPerfLoss;
            TotalExcessFragments = expiredData.TotalExcessFragments;
            PercentFileFragmentation = expiredData.PctFileFragmentation;
            PercentLowPerformingFreeSpace = expiredData.PctLowPerfFS;
        }

        public override string ToString()
        {
            // "n0" adds group separators and no decimals, e.g. 1234567 gives "1,234,567" under an
            // English culture; the two percentages are not part of the message.
            return String.Format(Resources.TrialwareExpiredVolumeDetail_TextMessage, Volume, FilesWithPerformanceLoss.ToString("n0"), TotalExcessFragments.ToString("n0"));
        }
    }
}
