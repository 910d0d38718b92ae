/*
 * Backs the What's New page with its help topic and a header formatted from a resource with the
 * product name inserted. IsEmbedded is a plain flag, and one shared instance serves every
 * importer.
 */
using System.ComponentModel.Composition;
using System;
using Zalvodor.Contracts;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    [Export(typeof(IWhatsNewContent))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WhatsNewContentViewModel : DkScreen, IWhatsNewContent
    {
        public bool IsEmbedded { get; set; }

        public string PageHeaderText
        {
            get { return String.Format(Properties.Resources.WhatsNew_PageHeader, Properties.Resources.ProductName); }
        }

        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicWhatsNew; }
        }
    }
}
