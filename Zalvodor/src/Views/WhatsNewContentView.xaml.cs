#pragma warning disable 1591

using System.Windows;
using System.Windows.Controls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
  /// <summary>
  /// Interaction logic for WhatsNewContentView.xaml
  /// </summary>
  public partial class WhatsNewContentView : UserControl
  {
    public WhatsNewContentView()
    {
      this.InitializeComponent();
    }
    protected void ShowHomePage(object sender, System.EventArgs e)
    {
      // close the dialog box
      FrameworkElement parent = (FrameworkElement)Parent;
      Window window = parent as Window;
      // Climb the logical parent chain until a hosting Window is found, since the panel may sit
      // nested inside other elements.
      while (window == null && parent != null)
      {
        parent = (FrameworkElement)parent.Parent;
        window = parent as Window;
      };
      // Embedded in the shell (not shown as a dialog) there is no DialogResult to set: the shell
      // goes on to the home page.
      var viewModel = (WhatsNewContentViewModel)DataContext;
      if (viewModel.IsEmbedded)
      {
        viewModel.Shell.ShowHomePage();
        return;
      }
      // Reaching the top without a Window leaves nothing to close.
      if (parent == null)
        return;

      window.DialogResult = true;
      window.Close();
    }
  }
}
