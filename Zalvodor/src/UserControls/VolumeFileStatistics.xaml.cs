namespace Zalvodor.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for VolumeFileStatistics.xaml
    /// </summary>
    public partial class VolumeFileStatistics : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeFileStatistics"/> class.
        /// </summary>
        public VolumeFileStatistics()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Used to set the text in general file statistics in VolumeDetailsQuickView view
        /// </summary>
        /// <param name="vm">View Mode for VolumeDetailsQuickView</param>
        internal void Update(Zalvodor.ViewModels.VolumeViewModel vm)
        {
            if (!vm.IsVolumeStatsDataAvailable)
            {
                return;
            }

            this.volumeSizeTextBlock.Text = vm.VolumeSize;
            this.clusterSizeTextBlock.Text = vm.ClusterSize;
            this.usedSpaceTextBlock.Text = vm.UsedSpace;
            this.freeSpaceTextBlock.Text = vm.FreeSpace;
            this.percentFreeSpaceTextBlock.Text = vm.PercentageFreeSpace;
       }
    }
}
