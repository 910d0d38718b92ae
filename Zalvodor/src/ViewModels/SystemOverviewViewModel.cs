using System.ComponentModel.Composition;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The home screen: shortcuts to the volume and disk health screens, the configuration and
    /// the activity monitor sections.
    /// </summary>
    [Export(typeof(IHome))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SystemOverviewViewModel : DkScreen, IHome
    {
        /// <summary>
        /// The size the view needs, measured once it is laid out.
        /// </summary>
        public double MinWidth { get; set; }
        public double MinHeight { get; set; }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicSystemOverview; }
        }

        public void ShowVolumeHealthSummary()
        {
            Shell.ShowVolumeHealthSummary();
        }

        public void ShowDiskHealthSummary()
        {
            Shell.ShowDiskHealthSummary();
        }

        public void ShowBasicVolumeConfiguration()
        {
            Shell.ShowBasicVolumeConfiguration();
        }

        public void ShowActivityMonitorWithFragmentsPrevented()
        {
            ShowActivityMonitor(ActivtyMonitorSection.TotalFragmentationHandled);
        }

        public void ShowActivityMonitorWithAvailableResources()
        {
            ShowActivityMonitor(ActivtyMonitorSection.AvailableResourcesUsedByZalvodor);
        }

        private void ShowActivityMonitor(ActivtyMonitorSection section)
        {
            ((ActivityMonitorViewModel)Container.Get<IActivityMonitor>()).ExpandSection(section);
            Shell.ShowActivityMonitorControl();
        }

        /// <summary>
        /// The advanced volume settings with the given section open.
        /// </summary>
        public void ShowAdvancedVolumeConfiguration(AdvancedConfigurationSection section)
        {
            ((SettingsManager)Container.Get<ISettingsManager>()).AdvancedVolumeConfigurationViewModel.ExpandSection(section);
            Shell.ShowAdvancedVolumeConfiguration((int)AdvancedConfigurationTab.Volume);
        }
    }
}
