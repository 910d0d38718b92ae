using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    /// <summary>
    /// The first-run dialog: the What's New page, which closes it.
    /// </summary>
    public partial class WhatsNewWindowView
    {
        public WhatsNewWindowView()
        {
            InitializeComponent();
            var content = (WhatsNewContentViewModel)Container.Get<IWhatsNewContent>();
            content.IsEmbedded = false;
            whatsNewContent.DataContext = content;
        }
    }
}
