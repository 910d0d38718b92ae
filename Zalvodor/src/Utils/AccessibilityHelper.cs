/*
 * Swaps the application's merged resource dictionaries between a default and a high-contrast theme
 * to follow the Windows high-contrast setting. SubscribeSystemEvents hooks the static
 * user-preference event, and UnsubscribeSystemEvents removes the same handler. The handler
 * compares the current setting with PrevHighContrast and reloads the theme only when it has
 * changed. SetTheme replaces the dictionaries as a unit and puts the previous set back if any file
 * fails to load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using Zalvodor.Core;

namespace Zalvodor.Utils
{
    public class AccessibilityHelper
    {
        /// <summary>
        /// High-contrast state of the last applied theme, which the handler updates after
        /// switching. It starts false unless set, so a first event with high contrast off does
        /// nothing.
        /// </summary>
        public static bool PrevHighContrast { get; set; }

        public static bool HighContrast
        {
            get { return SystemParameters.HighContrast; }
        }

        public static void SubscribeSystemEvents()
        {
            SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
        }

        public static void UnsubscribeSystemEvents()
        {
            SystemEvents.UserPreferenceChanged -= SystemEvents_UserPreferenceChanged;
        }

        private static void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // The event is raised for many kinds of preference change, so the theme is reloaded
            // only when the high-contrast value differs from the last one applied.
            if (HighContrast == PrevHighContrast)
            {
                return;
            }

            if (HighContrast)
            {
                SetHighContrastTheme();
            }
            else
            {
                SetDefaultTheme();
            }

            PrevHighContrast = HighContrast;
        }

        public static void SetDefaultTheme()
        {
            LogHelper.Log(LogLevel.Diagnostic, "Setting Theme --> Default");
            // Both themes load the converter library first, then their theme-specific resource
            // library.
            string[] themeFiles = new string[]
                {
                    "ResourceDictionaries/ConverterLibrary.xaml",
                    "ResourceDictionaries/DefaultResourceLibrary.xaml"
                };
            SetTheme(Properties.Resources.Common_ThemeName_Default, themeFiles);
        }

        public static void SetHighContrastTheme()
        {
            LogHelper.Log(LogLevel.Diagnostic, "Setting Theme --> High Contrast");
            string[] themeFiles = new string[]
                {
                    "ResourceDictionaries/ConverterLibrary.xaml",
                    "ResourceDictionaries/HighContrastResourceLibrary.xaml"
                };
            SetTheme(Properties.Resources.Common_ThemeName_HighContrast, themeFiles);
        }

        private static void SetTheme(string themeName, IEnumerable<string> themeFiles)
        {
            // The current dictionaries are copied before Clear so they can be restored if loading
            // fails.
            List<ResourceDictionary> originalDictionaries = new List<ResourceDictionary>(Application.Current.Resources.MergedDictionaries.Count);
            originalDictionaries.AddRange(Application.Current.Resources.MergedDictionaries);
            string fileName = null;
            try
            {
                Application.Current.Resources.MergedDictionaries.Clear();
                foreach (string file in themeFiles)
                {
                    // Recorded before loading so the error message can name the file that failed.
                    // It is still null if Clear itself throws.
                    fileName = file;
                    ResourceDictionary dictionary = new ResourceDictionary();
                    dictionary.Source = new Uri(file, UriKind.RelativeOrAbsolute);
                    Application.Current.Resources.MergedDictionaries.Add(dictionary);
                }
            }
            catch (Exception ex)
            {
                // Any partially added dictionaries are removed and the originals re-added in their
                // old order, leaving the previous theme in place.
                Application.Current.Resources.MergedDictionaries.Clear();
                foreach (ResourceDictionary dictionary in originalDictionaries)
                {
                    Application.Current.Resources.MergedDictionaries.Add(dictionary);
                }

                string message = string.Format(Properties.Resources.Error_FailedToLoadResourceDictionary, themeName, fileName);
                    ErrorHandler.ShowExceptionOnUIThread(ex, message);
            }
        }
    }
}
