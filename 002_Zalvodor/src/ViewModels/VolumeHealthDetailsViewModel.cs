using System;
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One tab per volume with the details of its health; the selected volume's tab is shown.
    /// </summary>
    [Export(typeof(IVolumeHealthDetails))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VolumeHealthDetailsViewModel : VolumeHealthScreen, IVolumeHealthDetails
    {
        /// <summary>
        /// Raised when volumes come or go.
        /// </summary>
        public event Action VolumeChange;

        public VolumeHealthDetailsViewModel()
        {
            _settingsManager.VolumeChange += () => VolumeChange.OnUIThread();
        }

        /// <summary>
        /// The tab of the selected volume.
        /// </summary>
        public int TabIndex
        {
            get { return Math.Max(0, VolumeHealthDetails.IndexOf(SelectedVolume)); }
        }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicVolumeHealthDetails; }
        }

        public void ShowVolumeHealthSummary()
        {
            Shell.ShowVolumeHealthSummary();
        }
    }
}
