/*
 * Code-behind for the main window: once loaded, it sizes the window from the header's measured
 * widths, takes the ShellViewModel from the DataContext and keeps the home highlight and
 * back/forward buttons in step with the view model's Navigated event. The back/forward buttons,
 * Alt+Left and Alt+Right, and the help and refresh commands all forward to the view model.
 */
using System.Windows;
using Zalvodor.UserControls;
using Zalvodor.ViewModels;
using Zalvodor.Core;
using Zalvodor.Framework;
using Zalvodor.Utils;
using System.Windows.Input;
using System.Windows.Media;

namespace Zalvodor.Views
{
	/// <summary>
	/// Interaction logic for ShellView.xaml
	/// </summary>
	public partial class ShellView
	{
		/// <summary>
		/// Null until OnLoaded runs, and stays null if there is no DataContext; the key and command
		/// handlers use null-conditional calls for that case.
		/// </summary>
		private ShellViewModel _viewModel;
		private bool _altKeyPressed;

		public ShellView()
		{
			InitializeComponent();
			Loaded += (sender, args) => OnLoaded();
			KeyDown += OnKeyDown;
		}

		private void OnLoaded()
		{
			// Adjust minimum width and window position based on the size of the Product Header
			AppHelper.AdjustMinWidthAndLocation(this,
												expiredDateTextBlock.Visibility == Visibility.Visible,
												productHeaderControl.ActualWidth,
												expiredDateTextBlock.ActualWidth,
												installedDateTextBlock.ActualWidth);
			_viewModel = (ShellViewModel)DataContext;
			if (_viewModel == null)
			{
				NavigateBackButton.Visibility = Visibility.Collapsed;
				NavigateForwardButton.Visibility = Visibility.Collapsed;
				return;
			}
			// Applied once before subscribing so the home highlight and the buttons' enabled state
			// are correct on first display.
			ViewModelOnNavigated();
			_viewModel.Navigated += ViewModelOnNavigated;

			NavigateBackButton.Click += (sender, args) => _viewModel.NavigateBack();
			NavigateForwardButton.Click += (sender, args) => _viewModel.NavigateForward();
		}

		private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (_altKeyPressed)
			{
				_altKeyPressed = false;
				// While Alt is down, WPF reports the key as Key.System, so the arrow is read from
				// SystemKey.
				if (e.SystemKey == Key.Left)
				{
					_viewModel?.NavigateBack();
				}
				else if (e.SystemKey == Key.Right)
				{
					_viewModel?.NavigateForward();
				}
			}
			// Set again on every event while only Alt is held, so the flag raised by the Alt press
			// is read by the arrow's event, and repeated Alt+arrow presses work without releasing
			// Alt.
			if (e.KeyboardDevice.Modifiers == ModifierKeys.Alt)
			{
				_altKeyPressed = true;
			}
		}

		private void ViewModelOnNavigated()
		{
			ShowHomePage.Background = _viewModel.IsOnHomePage
			                          	? new SolidColorBrush(Color.FromArgb(0xff, 0x35, 0x4b, 0x63))
			                          	: Brushes.Transparent;
			NavigateBackButton.IsEnabled = _viewModel.IsNavigateBackEnabled;
			NavigateForwardButton.IsEnabled = _viewModel.IsNavigateForwardEnabled;
		}

		private void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			_viewModel?.ShowHelp();
		}

		private void RefreshExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			_viewModel?.Refresh();
		}

		private void DebugTextBlockMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			DebugWindow debugWindow = DebugWindow.GetDebugWindow();
			debugWindow.DebugText = "Header Height: " + headerGrid.ActualHeight;
			debugWindow.Show();
		}
	}
}
