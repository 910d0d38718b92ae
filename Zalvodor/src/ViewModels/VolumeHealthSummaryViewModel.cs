/*
 * Backs the volume health summary screen: the analyze, defragment and reclaim-space commands act
 * on the selected volume, and that volume's job events are passed on to the view.
 * OnSelectedVolumeChanged runs from the base class on every selection change and every activation.
 * It moves the event subscriptions from the previously watched volume to the new one, so only the
 * selected volume's progress, status and finish reach the screen.
 */
using System;
using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The volumes with the health of the one selected, and the engine jobs run on it.
    /// </summary>
    [Export(typeof(IVolumeHealthSummary))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VolumeHealthSummaryViewModel : VolumeHealthScreen, IVolumeHealthSummary
    {
        /// <summary>
        /// The selected volume whose job events are passed on.
        /// </summary>
        private VolumeViewModel _watchedVolume;

        public event Action ProgressUpdate;
        public event Action Finished;

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicVolumeHealthSummary; }
        }

        protected override void OnSelectedVolumeChanged()
        {
            // Detaching first keeps a volume that is no longer selected from raising events here,
            // and stops a repeated call from subscribing the same volume twice.
            if (_watchedVolume != null)
            {
                _watchedVolume.ProgressUpdate -= OnProgressUpdate;
                _watchedVolume.ProcessingStatusChanged -= UpdateUI;
                _watchedVolume.Finished -= OnFinished;
            }

            _watchedVolume = SelectedVolume;
            // With no selection, the field stays null and nothing is attached, so the next change
            // has nothing to detach.
            if (_watchedVolume == null)
                return;

            _watchedVolume.ProgressUpdate += OnProgressUpdate;
            _watchedVolume.ProcessingStatusChanged += UpdateUI;
            _watchedVolume.Finished += OnFinished;
        }

        private void OnProgressUpdate()
        {
            Execute.OnUIThread(ProgressUpdate);
        }

        private void OnFinished()
        {
            Execute.OnUIThread(Finished);
        }

        #region actions
        public bool CanShowVolumeHealthDetails
        {
            get { return SelectedVolume != null && SelectedVolume.CanShowHealthDetails; }
        }

        public void ShowVolumeHealthDetails()
        {
            Shell.ShowVolumeHealthDetails();
        }

        /// <summary>
        /// IsProcessing becomes true as soon as Start is called, before the engine answers, so the
        /// start commands turn off until the job ends or fails to start.
        /// </summary>
        private bool CanStart
        {
            get { return SelectedVolume != null && !SelectedVolume.IsProcessing; }
        }

        private ProductData ProductData
        {
            get { return _settingsManager.ProductData; }
        }

        public bool CanAnalyze
        {
            get { return CanStart; }
        }

        public void Analyze()
        {
            SelectedVolume.Start(VolumeViewModel.ProcessingState.Analyze);
        }

        public bool CanDefragment
        {
            // Defragment and reclaim space also depend on the product allowing them, which is read
            // from the settings manager's product data.
            get { return CanStart && ProductData.IsDefragAvailable; }
        }

        public void Defragment()
        {
            SelectedVolume.Start(VolumeViewModel.ProcessingState.Defragment);
        }

        public bool CanReclaimSpace
        {
            get { return CanStart && ProductData.IsReclaimSpaceAvailable; }
        }

        public void ReclaimSpace()
        {
            SelectedVolume.Start(VolumeViewModel.ProcessingState.ReclaimSpace);
        }

        /// <summary>
        /// Boot-time defragmentation is a system setting of the advanced configuration.
        /// </summary>
        public void NavigateToBootTimeDefrag()
        {
            // The flag is set before the screen is shown, so the advanced configuration opens on
            // its System tab with the boot-time section expanded.
            _settingsManager.AdvancedVolumeConfigurationViewModel.IsBootTimeDefragmentationExpanded = true;
            Shell.ShowAdvancedVolumeConfiguration((int)AdvancedConfigurationTab.System);
        }
        #endregion
    }
}
