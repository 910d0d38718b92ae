using System.Windows;
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.UserControls
{
	/// <summary>
	/// Interaction logic for TVEDefragmentStatisticsControl.xaml
	/// </summary>
	public partial class TVEDefragmentStatisticsControl : UserControl
	{
		private VolumeViewModel _viewModel;

		public TVEDefragmentStatisticsControl()
		{
			InitializeComponent();
			Loaded += (sender, args) => OnLoaded();
			// Each load subscribes again, so the handler goes when the control is unloaded.
			Unloaded += (sender, args) => _viewModel.TVEDataUpdated -= RefreshBindings;
		}

		private void OnLoaded()
		{
            // DataContext is assumed to be a VolumeViewModel when the control loads; anything else
            // throws here.
            _viewModel = (VolumeViewModel)DataContext;
			_viewModel.TVEDataUpdated += RefreshBindings;
		}

		private void RefreshBindings()
		{
			// Setting DataContext to null and back forces every binding to re-read the view model
			// after TVE data changes.
			DataContext = null;
			DataContext = _viewModel;
		}
	}
}
