/*
 * Backs the screen shown after a licence key is accepted, pointing help at the licence-key topic
 * and offering one way back to the home page.
 */
using System.ComponentModel.Composition;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Shown once a licence key has been accepted.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LicenseKeySuccessViewModel : DkScreen
    {
        /// <summary>
        /// The shell's Help action opens this topic while this screen is shown.
        /// </summary>
        public override string HelpTopic
        {
            get { return AppConstants.HelpTopicEnterLicenseKey; }
        }

        public void ShowHomePage()
        {
            Shell.ShowHomePage();
        }
    }
}
