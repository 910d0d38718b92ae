using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The main window's conductor: every screen is shown in its ActiveItem. This holds the
    /// navigation the screens themselves call; the shell's menus, history and the screens that
    /// later issues add extend it.
    /// </summary>
    [Export(typeof(IShell))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShellViewModel : ScreenConductor, IShell
    {
        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// The shell may close when the screen it shows may close; that screen saves its
        /// settings then.
        /// </summary>
        public bool CanClose()
        {
            return ActiveItem == null || ActiveItem.CanClose();
        }

        public void ShowHomePage()
        {
            ActivateItem((IScreen)Container.Get<IHome>());
        }

        /// <summary>
        /// The basic configuration screen at the tab given: volume (0), system (1) or disk
        /// health (2).
        /// </summary>
        public void ShowSettingsScreen(int tab)
        {
            var screen = (BasicVolumeConfigurationViewModel)Container.Get<IBasicVolumeConfiguration>();
            screen.ActiveTabIndex = tab;
            ActivateItem(screen);
        }

        public void ShowBasicDiskConfiguration()
        {
            ShowSettingsScreen((int)AdvancedConfigurationTab.Fragmentation);
        }

        /// <summary>
        /// The advanced configuration screen at the tab matching the basic one's.
        /// </summary>
        public void ShowAdvancedVolumeConfiguration(int tab)
        {
            var screen = (AdvancedVolumeConfigurationViewModel)Container.Get<IAdvancedVolumeConfiguration>();
            screen.ActiveTabIndex = tab;
            ActivateItem(screen);
        }

        public void ShowVSSHelp()
        {
            AppHelper.ShowHelp(AppConstants.HelpTopicVSS);
        }
    }
}
