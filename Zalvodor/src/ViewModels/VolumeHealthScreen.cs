using System;
using System.Linq;
using Zalvodor.Contracts;
using Zalvodor.Framework;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// What the volume health summary and details screens share: the volume list and the volume
    /// shown, which is the one marked selected in the list, so both screens show the same one.
    /// </summary>
    public abstract class VolumeHealthScreen : DkScreen
    {
        protected readonly SettingsManager _settingsManager;

        /// <summary>
        /// Raised when the view must show the volume shown, or its state, anew.
        /// </summary>
        public event Action UpdateView;

        protected VolumeHealthScreen()
        {
            _settingsManager = (SettingsManager)Container.Get<ISettingsManager>();
        }

        public VolumeListViewModel VolumeHealthDetails
        {
            get { return _settingsManager.VolumeHealthDetails; }
        }

        public VolumeViewModel SelectedVolume
        {
            get { return VolumeHealthDetails.FirstOrDefault(volume => volume.IsSelected); }
            set
            {
                foreach (VolumeViewModel volume in VolumeHealthDetails.Where(volume => volume.IsSelected != (volume == value)))
                    volume.IsSelected = volume == value;
                OnSelectedVolumeChanged();
                UpdateUI();
            }
        }

        /// <summary>
        /// Until a volume is chosen, the first one is shown.
        /// </summary>
        public override void Activate()
        {
            if (SelectedVolume == null && VolumeHealthDetails.Count > 0)
                VolumeHealthDetails[0].IsSelected = true;
            OnSelectedVolumeChanged();
            base.Activate();
            UpdateView.OnUIThread();
        }

        /// <summary>
        /// The other volume health screen may have chosen another volume meanwhile, so this runs
        /// on each activation too.
        /// </summary>
        protected virtual void OnSelectedVolumeChanged()
        {
        }

        protected void UpdateUI()
        {
            Refresh();
            Execute.OnUIThread(UpdateView);
        }
    }
}
