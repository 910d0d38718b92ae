using Zalvodor.Framework;
using Zalvodor.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Represents the volume information and the health summary
    /// for a volume on a system
    /// </summary>
    public class VolumeInformation
    {
        /// <summary>
        /// Name of the volume.
        /// Example: C:, G:\, H:\V1
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Size of the volume; formatted for display.
        /// Example: 10GB
        /// </summary>
        public string Size {get; set;}

        /// <summary>
        /// Currently used size of the volume; formmated for display.
        /// Example 12GB
        /// </summary>
        public string CurrentlyUsed { get; set; }

        /// <summary>
        /// Summary information about the growth trend on this volume
        /// </summary>
        public VolumeHealthStatus GrowthTrend { get; set; }

        /// <summary>
        /// Summary information about the fragmentation on this volume
        /// </summary>
        public VolumeHealthStatus Fragmentation { get; set; }

        /// <summary>
        /// Summary information about the I/O throughput for this volume
        /// </summary>
        public VolumeHealthStatus IOThroughput { get; set; }

        /// <summary>
        /// Summary information about the I/O spikes noticed on this volume
        /// </summary>
        public VolumeHealthStatus UnexpectedIOSpike { get; set; }

        /// <summary>
        /// Specific findings based on data obtained from disk monitoring
        /// and summary of recommendations if any
        /// </summary>
        public string FindingsAndRecommendations
        {
            get
            {
                var findingsAndRecommendations = new List<string>();
                // Only Warning states produce text. With no warnings the result is an empty
                // string, not null.
                if (GrowthTrend == VolumeHealthStatus.Warning)
                    findingsAndRecommendations.Add("Growth Trend Warning - The data will be full in x days");
                if( Fragmentation == VolumeHealthStatus.Warning )
                    findingsAndRecommendations.Add("Fragmentation Warning - The fragmentation on this volume is growing." +
                                                   " Ensure that Intelliwrite and Automatic Defragmentation are enabled on" +
                                                   " this volume.");
                // Findings are joined with newlines, one per line, in fixed order: growth trend
                // first, then fragmentation.
                return String.Join(Environment.NewLine, findingsAndRecommendations);
            }
        }
    }
}
