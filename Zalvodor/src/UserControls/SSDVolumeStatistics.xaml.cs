using Zalvodor.ViewModels;

namespace Zalvodor.UserControls
{
    /// <summary>
    /// The statistics of a volume whose last job has finished.
    /// </summary>
    public partial class SSDVolumeStatistics
    {
        public SSDVolumeStatistics()
        {
            InitializeComponent();
        }

        public void Update(VolumeViewModel volume)
        {
            fileStatistics.Update(volume);
        }
    }
}
