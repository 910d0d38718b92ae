/*
 * Turns a numeric edition code into the localized product edition name shown to the user.
 * GetEdition switches over the private Edition constants, codes 1 through 12, and returns the
 * matching resource string. Any other code raises an exception rather than yielding a default
 * name.
 */
#region using directives

using System;
using Zalvodor.Properties; 
using Zalvodor.Utils;

#endregion

namespace Zalvodor.ViewModels
{
    internal static class EditionHelper
    {
        /// <summary>
        /// Gets the edition.
        /// </summary>
        /// <param name="edition">The edition.</param>
        /// <returns></returns>
        public static string GetEdition(UInt32 edition)
        {
            // The int constants are non-negative, so they convert implicitly to uint and serve as
            // case labels for the UInt32 argument; for example, 4 returns
            // Resources.Edition_Zalvodor_Pro_Edition.
            switch (edition)
            {
                case Edition.DK_ADMIN:
                    return Resources.Edition_Zalvodor_Administrator;

                case Edition.DK_LITE_PRODUCT_NAME:
                    return Resources.Edition_Zalvodor_Lite;

                case Edition.ZALVODOR_HOME:
                    return Resources.Edition_Zalvodor_Home_Edition;

                case Edition.ZALVODOR_PRO:
                    return Resources.Edition_Zalvodor_Pro_Edition;

                case Edition.ZALVODOR_WEBSERVER:
                    return Resources.Edition_Zalvodor_Web_Server;

                case Edition.ZALVODOR_STDSERVER:
                    return Resources.Edition_Zalvodor_Standard_Server;

                case Edition.ZALVODOR_ENTERPRISE:
                    return Resources.Edition_Zalvodor_Enterprise_Server;

                case Edition.ZALVODOR_DCSERVER:
                    return Resources.Edition_Zalvodor_DC_Server;

                case Edition.ZALVODOR_PRO_PREMIER:
                    return Resources.Edition_Zalvodor_Professional_Premier;

                case Edition.ZALVODOR_HOMESERVER:
                    return Resources.Edition_Zalvodor_Home_Server;

                case Edition.ZALVODOR_OEM:
                    return Resources.Edition_Zalvodor_OEM;

                case Edition.VIRTUAL_TITLE:
                    return Resources.Edition_V_locity_Guest_Edition;

                default:
                    // Codes outside 1 to 12, including 0, throw a plain Exception whose message is
                    // AppConstants.INVALID_ARGUMENT, so callers must catch it or pass only known
                    // codes.
                    throw new Exception(AppConstants.INVALID_ARGUMENT);
            }

        }

        /// <summary>
        /// Code table read only by GetEdition; each value must stay distinct, since a duplicate
        /// would make two case labels equal and the switch would not compile.
        /// </summary>
        private static class Edition
        {
            public const int DK_ADMIN = 1;
            public const int DK_LITE_PRODUCT_NAME = 2;
            public const int ZALVODOR_HOME = 3;
            public const int ZALVODOR_PRO = 4;
            public const int ZALVODOR_WEBSERVER = 5;
            public const int ZALVODOR_STDSERVER = 6;
            public const int ZALVODOR_ENTERPRISE = 7;
            public const int ZALVODOR_DCSERVER = 8;
            public const int ZALVODOR_PRO_PREMIER = 9;
            public const int ZALVODOR_HOMESERVER = 10;
            public const int ZALVODOR_OEM = 11;
            public const int VIRTUAL_TITLE = 12;
        }
    }
}
