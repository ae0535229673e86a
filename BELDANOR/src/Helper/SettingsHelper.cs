using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Stores the settings of G_CacheSettings in the user's registry and reads the licence back
    /// into them, as the older settings dialog (Pop_Settings Save / Read_License) does. The
    /// licence is only read: the values are the ones the licence editor stored after the server
    /// booked a licence, and nothing here grants or extends one.
    /// </summary>
    public static class SettingsHelper
    {
        private const string KeyValues = @"Software\WOW6432Node\Nuance\Temp\Values";
        private const string KeyLicense = @"Software\WOW6432Node\Nuance\Temp\Form2022Regions";

        /// <summary>
        /// The paths go under the names the program reads at start (PathProjectX, PathResourcenX);
        /// the other settings under their own names. The licence values are left to the licence
        /// editor. Errors are swallowed, so closing the settings never fails.
        /// </summary>
        public static void Write()
        {
            CacheSettings settings = G_CacheSettings.G;
            if (settings == null)
            {
                return;
            }
            try
            {
                using RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyValues);
                key.SetValue("PathProjectX", settings.FolderProjects ?? "");
                key.SetValue("PathResourcenX", settings.FolderResources ?? "");
                key.SetValue("OnlineLibrarys", (settings.OnlineLibrarys ?? new List<string>()).ToArray(), RegistryValueKind.MultiString);
                key.SetValue("OutSourceProjects", settings.OutSourceProjects.ToString());
                key.SetValue("ThemeColor", settings.ThemeColor?.ToString() ?? "");
                key.SetValue("ThemeStyle", settings.ThemeStyle.ToString());
                key.SetValue("ThemeIcons", settings.ThemeIcons ?? "");
                key.SetValue("ThemeLanguage", settings.ThemeLanguage.ToString());
                key.SetValue("RecentProjects", (settings.RecentProjects ?? new List<string>()).ToArray(), RegistryValueKind.MultiString);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the stored licence into the settings: holder (Email), licence key (License), the
        /// server's licence id (LicenseLink), company text and the date it is valid until. Each
        /// stored date part has 2 subtracted and is divided by its own divisor (as MainWindow
        /// Load_Lic reads it); a missing or unreadable date gives 16-09-1993, a licence that is not
        /// valid. The date also goes to G_Settings.Lic_Timestamp, which Check_Lic compares.
        /// </summary>
        public static void ReadLicense()
        {
            CacheSettings settings = G_CacheSettings.G;
            if (settings == null)
            {
                return;
            }

            CultureInfo CI = CultureInfo.InvariantCulture;
            string year = "1993";
            string month = "09";
            string day = "16";
            DateTime date;
            try
            {
                using RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyLicense);
                if (key != null)
                {
                    object fvalue = key.GetValue("OpDefault_AA");
                    if (fvalue != null) { year = fvalue.ToString(); }

                    object fvalue1 = key.GetValue("OpDefault_BB");
                    if (fvalue1 != null) { month = fvalue1.ToString(); }

                    object fvalue2 = key.GetValue("OpDefault_CC");
                    if (fvalue2 != null) { day = fvalue2.ToString(); }

                    object fvalue3 = key.GetValue("OpDefaultLic");
                    if (fvalue3 != null) { settings.LicenseLink = fvalue3.ToString(); }

                    object fvalue4 = key.GetValue("OpDefaultLinkLic");
                    if (fvalue4 != null) { settings.License = fvalue4.ToString(); }

                    object fvalue5 = key.GetValue("OpDefaultName");
                    if (fvalue5 != null) { settings.Email = fvalue5.ToString(); }

                    object fvalue6 = key.GetValue("OpDefaultText");
                    if (fvalue6 != null) { settings.Company = fvalue6.ToString(); }
                }
                year = ((Convert.ToInt32(year) - 2) / 512).ToString();
                month = ((Convert.ToInt32(month) - 2) / 513).ToString();
                day = ((Convert.ToInt32(day) - 2) / 514).ToString();
                date = DateTime.ParseExact(year + "-" + month + "-" + day, "yyyy-M-d", CI);
            }
            catch (Exception)
            {
                date = DateTime.ParseExact("1993-09-16", "yyyy-M-d", CI);
            }

            settings.Valid = date.ToString("dd-MM-yyyy", CI);
            if (G_Settings.G != null)
            {
                G_Settings.G.Lic_Timestamp = date;
            }
        }
    }
}
