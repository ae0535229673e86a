/*
 * Edits a set of folder and web paths and manages one license record, and keeps both in the
 * current user's registry. The constructor fills the path fields with Load and then the license
 * fields with Read_License. Closing the window, including by Escape, writes the paths back with
 * Save. The three license buttons call a license web service through HttpHelper.Get, which fetches
 * JSON and deserializes it. A download booking writes the returned expiry and ids into the license
 * key; a give-back or a destroy resets the key to fixed values; each then calls Read_License to
 * refresh the fields and button states.
 */
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using License = BELDANOR.Classes.License;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Settings.xaml
    /// </summary>
    public partial class Pop_Settings : MetroWindow
    {
        [DllImport("Shell32.dll", EntryPoint = "SHChangeNotify")]
        private static extern int SHChangeNotify(int eventId, int flags, IntPtr item1, IntPtr item2);

        /// <summary>
        /// Looks up the localized texts for the LANG.IC keys used as message box titles and texts
        /// throughout this window.
        /// </summary>
        LanguageConverter if_languageConverter = new LanguageConverter();
        /// <summary>
        /// License id that Read_License copies from the registry; it is assigned nowhere else. A
        /// length of 34 means a license is held: that blocks a new download and is required for an
        /// upload.
        /// </summary>
        string Temp_Lic_ID = "";

        public Pop_Settings()
        {
            // InitializeComponent must run first because Load and Read_License write straight into
            // the named controls.
            InitializeComponent();

            Load();
            Read_License();

        }


        /// <summary>
        /// Closing here raises MetroWindow_Closing, so Escape also stores the paths.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { this.Close(); }
        }

        /// <summary>
        /// Saves on every close with no way to cancel, so whatever the path fields hold at that
        /// moment goes to the registry.
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            Save();
        }



        // Pfad nach Ressourcen_LOKAL
        private void Btn_Pfad_ResourcenXLocal_Click(object sender, RoutedEventArgs e)
        {
            // The three path buttons share this flow, and each fills a different field.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.InitialDirectory = "%USERPROFILE%\\Desktop";

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only OK copies the chosen folder; Cancel leaves the field's current text
                // unchanged.
                Cb_Path_ResourcenXLocal.Text = folderBrowserDialog.SelectedPath;
            }

            // Focus and Activate bring this window back to the front after the WinForms dialog
            // closes.
            this.Focus();
            Activate();
        }

        // Pfad nach Ressourcen_SERVER
        private void Btn_Pfad_ResourcenXServer_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the local button, but fills the server resource path.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.InitialDirectory = "%USERPROFILE%\\Desktop";

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Cb_Path_ResourcenXServer.Text = folderBrowserDialog.SelectedPath;
            }

            this.Focus();
            Activate();
        }

        // Pfad nach Projekt-Ressourcen
        private void Btn_Pfad_Project_Click(object sender, RoutedEventArgs e)
        {
            // Same flow again, for the project path field.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.InitialDirectory = "%USERPROFILE%\\Desktop";

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Cb_Path_Project.Text = folderBrowserDialog.SelectedPath;
            }

            this.Focus();
            Activate();
        }

        /// <summary>
        /// Registers the .beldanor extension for the current user under Software\Classes. The
        /// extension key names the BELDANOR class, whose open command starts the program with the
        /// file path and whose DefaultIcon points to BELDANOR.ico in the program folder. Writing
        /// under the current user does not need machine-wide registry access.
        /// </summary>
        private void Btn_Icons_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // CreateSubKey also opens a key that already exists, so clicking again overwrites
                // the same values.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Classes" + "\\" + "BELDANOR" + "\\" + "shell" + "\\" + "open" + "\\" + "command");
                Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Classes" + "\\" + "BELDANOR" + "\\" + "DefaultIcon");
                Microsoft.Win32.RegistryKey key3 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software" + "\\" + "Classes" + "\\" + "." + "beldanor");

                string valueApp = AppDomain.CurrentDomain.BaseDirectory + "\\BELDANOR.exe";
                Microsoft.Win32.RegistryKey registryKey = key;

                // Quoting the exe path keeps paths with spaces intact; Windows replaces "%1" with
                // the path of the file being opened.
                registryKey.SetValue("", "\"" + valueApp + "\" \"%1\"", Microsoft.Win32.RegistryValueKind.String);
                key2.SetValue("", AppDomain.CurrentDomain.BaseDirectory + "BELDANOR" + ".ico", Microsoft.Win32.RegistryValueKind.String);
                key3.SetValue("", "BELDANOR", Microsoft.Win32.RegistryValueKind.String);

                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Language"), CultureInfo.CurrentCulture.ToString(), XMessageBoxType.Error);
            }
            catch (Exception ex)
            {
                // Any registry failure shows the full exception text.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// After a Yes confirmation, wipes the stored license and writes fixed date values in place
        /// of the booked expiry. Read_License then shows that fallback and enables the download
        /// button again.
        /// </summary>
        private void Btn_License_Destroy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.LicenseDestroy"), XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                {
                    Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                    // Opens the 64-bit registry view with write access (true) so that SetValue
                    // works; if the key is missing, it is created.
                    Microsoft.Win32.RegistryKey? keyStorage = keyBase.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions", true);

                    if (keyStorage == null)
                    {
                        keyStorage = keyBase.CreateSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions");
                    }

                        keyStorage.SetValue("OpDefaultLic", "");
                        keyStorage.SetValue("OpDefaultText", "");
                        keyStorage.SetValue("OpDefaultLinkLic", "");
                        keyStorage.SetValue("OpDefaultName", "---");

                        // Registry value names are case-insensitive, so OpDefault_Bb replaces
                        // OpDefault_BB, and the later writes win. The values left are 1020418,
                        // 4619 and 8226. Read_License decodes them as (1020418−2)/512 = 1993,
                        // (4619−2)/513 = 9 and (8226−2)/514 = 16.
                        keyStorage.SetValue("OpDefault_AA", (1020417).ToString());
                        keyStorage.SetValue("OpDefault_BB", (4618).ToString());
                        keyStorage.SetValue("OpDefault_CC", (8225).ToString());
                        keyStorage.SetValue("OpDefault_AA", (1020418).ToString());
                        keyStorage.SetValue("OpDefault_Bb", (4619).ToString());
                        keyStorage.SetValue("OpDefault_CC", (8226).ToString());
                }
            }
            catch
            {
                // If the confirmed reset throws, the catch writes the id, the text and the date
                // values once more. It leaves the link id and the name as they were and reports
                // failure.
                Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                Microsoft.Win32.RegistryKey? keyStorage = keyBase.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions", true);

                if (keyStorage == null)
                {
                    keyStorage = keyBase.CreateSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions");
                }

                keyStorage.SetValue("OpDefaultLic", "");
                keyStorage.SetValue("OpDefaultText", "");

                keyStorage.SetValue("OpDefault_AA", (1020417).ToString());
                keyStorage.SetValue("OpDefault_BB", (4618).ToString());
                keyStorage.SetValue("OpDefault_CC", (8225).ToString());
                keyStorage.SetValue("OpDefault_AA", (1020418).ToString());
                keyStorage.SetValue("OpDefault_Bb", (4619).ToString());
                keyStorage.SetValue("OpDefault_CC", (8226).ToString());
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
            }
            // Runs even after No, which just reloads the fields from the registry.
            Read_License();
        }
        /// <summary>
        /// Asks the service for every entry tied to the entered link id and name and shows the list
        /// in Pop_LicenseInfo. It reads and writes nothing in the registry.
        /// </summary>
        private async void Btn_License_Info_Click(object sender, RoutedEventArgs e)
        {
            CultureInfo CI = CultureInfo.InvariantCulture;

            string Lic_ID = Cb_LinkLic_ID.Text;
            string Lic_BookedBy = Cb_Lic_Name.Text;
            DateTime Rnt_Until = DateTime.Now;

            // Same input rule as the booking buttons: a name of at least 4 characters and a link
            // id of exactly 34.
            if (Lic_BookedBy.Length < 4 || Lic_ID.Length != 34)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
                return;
            }

            try
            {
                // The link id and name are inserted as path segments. The service's JSON array
                // becomes the list, and a body of null gives null.
                List<License> lic = await HttpHelper.Get<List<License>>("https://license.example", "/YOUR_API_KEY/all/" + Lic_ID + "/" + Lic_BookedBy);
                if (lic != null)
                {
                    Pop_LicenseInfo pop_LicenseInfo = new Pop_LicenseInfo(lic);
                    pop_LicenseInfo.ShowDialog();
                    return;
                }

                // Reached when the service returned null; network or JSON errors go to the catch
                // below and show the same message.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
            }
            catch
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Books a license for download with the entered link id and name, and stores the result in
        /// the license key.
        /// </summary>
        private async void Btn_License_Dw_Click(object sender, RoutedEventArgs e)
        {
            CultureInfo CI = CultureInfo.InvariantCulture;

            string Lic_ID = "";
            string Lic_Link_ID = Cb_LinkLic_ID.Text;
            string Lic_BookedBy = Cb_Lic_Name.Text;
            string Mode = "Download";
            DateTime Rnt_Until = DateTime.Now;
            string Rnt_Text = "";

            // Refuses when the link id is not 34 characters, the name is shorter than 4, or a
            // license is already held, as shown by Temp_Lic_ID.
            if (Lic_Link_ID.Length != 34 || Lic_BookedBy.Length < 4 || Temp_Lic_ID.Length == 34)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);

                return;
            }

            try
            {
                License? lic = await HttpHelper.Get<License>("https://license.example", "/YOUR_API_KEY/book/" + Lic_Link_ID + "/" + Lic_BookedBy + "/" + Mode);

                // When the service returns null, nothing is written and no message appears;
                // Read_License below simply reloads the old state.
                if (lic != null)
                {
                    // ValidityUntil must match "d-M-yyyy" in the invariant culture, or ParseExact
                    // throws and the catch resets the key.
                    Rnt_Until = DateTime.ParseExact(lic.ValidityUntil, "d-M-yyyy", CI);
                    Rnt_Text = lic.Text;
                    Lic_ID = lic.Id_KeyLicense;

                    Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                    Microsoft.Win32.RegistryKey? keyStorage = keyBase.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions", true);

                    if (keyStorage == null)
                    {
                        keyStorage = keyBase.CreateSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions");
                    }

                    // Each date part is stored scaled and offset. The A/B/C set uses +1 and the
                    // AA/BB/CC set uses +2; Read_License reads only the second set and reverses it
                    // as (v−2)/divisor. For example, month 12 becomes 12*513+2 = 6158, and
                    // (6158−2)/513 = 12.
                    keyStorage.SetValue("OpDefault_A", (Rnt_Until.Year * 512 + 1).ToString());
                    keyStorage.SetValue("OpDefault_B", (Rnt_Until.Month * 513 + 1).ToString());
                    keyStorage.SetValue("OpDefault_C", (Rnt_Until.Day * 514 + 1).ToString());
                    keyStorage.SetValue("OpDefault_AA", (Rnt_Until.Year * 512 + 2).ToString());
                    keyStorage.SetValue("OpDefault_BB", (Rnt_Until.Month * 513 + 2).ToString());
                    keyStorage.SetValue("OpDefault_CC", (Rnt_Until.Day * 514 + 2).ToString());
                    // The server's key id goes here. Once Read_License finds a 34-character value,
                    // it disables download, enables upload and locks the id and name fields.
                    keyStorage.SetValue("OpDefaultLic", Lic_ID);
                    keyStorage.SetValue("OpDefaultLinkLic", Lic_Link_ID);
                    keyStorage.SetValue("OpDefaultName", Lic_BookedBy);
                    keyStorage.SetValue("OpDefaultText", Rnt_Text);

                }
            }
            catch
            {
                // Any failure, whether from the network, the JSON or the date parse, writes reset
                // values and reports that the transfer did not succeed.
                Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                Microsoft.Win32.RegistryKey? keyStorage = keyBase.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions", true);

                if (keyStorage == null)
                {
                    keyStorage = keyBase.CreateSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions");
                }

                keyStorage.SetValue("OpDefaultLic", "");
                keyStorage.SetValue("OpDefaultText", "");

                keyStorage.SetValue("OpDefault_A", (1020417).ToString());
                keyStorage.SetValue("OpDefault_B", (4618).ToString());
                keyStorage.SetValue("OpDefault_C", (8225).ToString());
                keyStorage.SetValue("OpDefault_AA", (1020418).ToString());
                keyStorage.SetValue("OpDefault_BC", (4619).ToString());
                keyStorage.SetValue("OpDefault_CC", (8226).ToString());
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
            }
            Read_License();
        }
        /// <summary>
        /// Returns the held license to the service, using the stored id rather than the link id
        /// field.
        /// </summary>
        private async void Btn_License_Up_Click(object sender, RoutedEventArgs e)
        {
            CultureInfo CI = CultureInfo.InvariantCulture;

            string Lic_ID = Temp_Lic_ID;
            string Lic_BookedBy = Cb_Lic_Name.Text;
            string Mode = "Upload";

            // Requires a stored 34-character id and a name of at least 4 characters.
            if (Lic_ID.Length != 34 || Lic_BookedBy.Length < 4)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);

                return;
            }

            try
            {
                License? lic = await HttpHelper.Get<License>("https://license.example", "/YOUR_API_KEY/book/" + Lic_ID + "/" + Lic_BookedBy + "/" + Mode);

                if (lic != null)
                {
                    // The stored license is cleared only when the service echoes the same key id
                    // back; a different id, a null result or an exception leaves the registry
                    // untouched and shows an error.
                    if (lic.Id_KeyLicense == Lic_ID)
                    {
                        Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                        Microsoft.Win32.RegistryKey? keyStorage = keyBase.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions", true);

                        if (keyStorage == null)
                        {
                            keyStorage = keyBase.CreateSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions");
                        }
                        
                            keyStorage.SetValue("OpDefaultLic", "");
                            keyStorage.SetValue("OpDefaultText", "");

                            // These are the same reset values as in the destroy handler, so
                            // Read_License shows the fallback date after the upload.
                            keyStorage.SetValue("OpDefault_A", (1020417).ToString());
                            keyStorage.SetValue("OpDefault_B", (4618).ToString());
                            keyStorage.SetValue("OpDefault_C", (8225).ToString());
                            keyStorage.SetValue("OpDefault_AA", (1020418).ToString());
                            keyStorage.SetValue("OpDefault_BB", (4619).ToString());
                            keyStorage.SetValue("OpDefault_CC", (8226).ToString());

                    }
                    else
                    {
                        XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
                    }
                }
                else
                {
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
                }

            }
            catch
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.TransmissionUnsuccessful"), XMessageBoxType.Error);
            }
            // The refresh runs on every path, and after a successful reset it switches the buttons
            // back to download mode.
            Read_License();
        }






        // ______________________________________________________
        // SPEICHERN & LADEN
        public void Save()
        {
            try
            {
                Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                Microsoft.Win32.RegistryKey? keyStorage = keyBase.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Values", true);

                if (keyStorage == null)
                {
                    keyStorage = keyBase.CreateSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Values");
                }

                keyStorage.SetValue("PathResourcenX", Cb_Path_ResourcenXLocal.Text);
                keyStorage.SetValue("PathResourcenXServer", Cb_Path_ResourcenXServer.Text);
                keyStorage.SetValue("PathProjectX", Cb_Path_Project.Text);
                keyStorage.SetValue("PathOnlineLibrary", Cb_Path_OnlineLibary.Text);
                keyStorage.SetValue("PathOnlineInfo", Cb_Path_OnlineInfo.Text);
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Fills the path fields in layers. The global settings give the starting values, stored
        /// registry values override them, and the two web addresses fall back to built-in defaults
        /// when no value or no key exists.
        /// </summary>
        public void Load()
        {
            try
            {
                // The resource paths show their current value (by default the Resources beside
                // the program), so closing the dialog doesn't store them as "".
                Cb_Path_ResourcenXLocal.Text = G_Settings.G.Pfad_ResourcenXLocal;
                Cb_Path_ResourcenXServer.Text = G_Settings.G.Pfad_ResourcenXServer;
                // The key is opened read-only, and the using block disposes it after the fields
                // are filled.
                using (Microsoft.Win32.RegistryKey keyStorage = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Values"))
                {
                    if (keyStorage != null)
                    {
                        object fvalue = keyStorage.GetValue("PathResourcenX");
                        if (fvalue != null) { Cb_Path_ResourcenXLocal.Text = fvalue.ToString(); }

                        object fvalue6 = keyStorage.GetValue("PathResourcenXServer");
                        if (fvalue6 != null) { Cb_Path_ResourcenXServer.Text = fvalue6.ToString(); }

                        object fvalue1 = keyStorage.GetValue("PathProjectX");
                        // The project path has no default; with no stored value the field keeps
                        // its text from the XAML.
                        if (fvalue1 != null) { Cb_Path_Project.Text = fvalue1.ToString(); }

                        object fvalue3 = keyStorage.GetValue("PathOnlineLibrary");
                        if (fvalue3 != null)
                        { Cb_Path_OnlineLibary.Text = fvalue3.ToString(); }
                        else
                        { Cb_Path_OnlineLibary.Text = "https://downloads.example/library/Library.zip"; }

                        object fvalue4 = keyStorage.GetValue("PathOnlineInfo");
                        if (fvalue4 != null)
                        { Cb_Path_OnlineInfo.Text = fvalue4.ToString(); }
                        else
                        { Cb_Path_OnlineInfo.Text = "https://downloads.example/info.html"; }
                    }
                    else
                    {
                        Cb_Path_OnlineLibary.Text = "https://downloads.example/library/Library.zip";
                        Cb_Path_OnlineInfo.Text = "https://downloads.example/info.html";
                    }
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Makes sure the license values exist, decodes the stored expiry, and fills the license
        /// fields. It also publishes the date and switches the buttons between download and upload
        /// mode.
        /// </summary>
        public void Read_License()
        {
            Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
            Microsoft.Win32.RegistryKey? keyStorage = keyBase.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2020Regions", true);

            if (keyStorage == null)
            {
                keyStorage = keyBase.CreateSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions");
            }

            // Fills in any missing value with the same defaults the reset handlers write, so a
            // first run decodes to the fallback date.
            if (keyStorage.GetValue("OpDefault_AA") == null) { keyStorage.SetValue("OpDefault_AA", (1020418).ToString()); }
            if (keyStorage.GetValue("OpDefault_BB") == null) { keyStorage.SetValue("OpDefault_BB", (4619).ToString()); }
            if (keyStorage.GetValue("OpDefault_CC") == null) { keyStorage.SetValue("OpDefault_CC", (8226).ToString()); }
            if (keyStorage.GetValue("OpDefaultLic") == null) { keyStorage.SetValue("OpDefaultLic", ("")); }
            if (keyStorage.GetValue("OpDefaultText") == null) { keyStorage.SetValue("OpDefaultText", ("")); }
            if (keyStorage.GetValue("OpDefaultLinkLic") == null) { keyStorage.SetValue("OpDefaultLinkLic", ("")); }
            if (keyStorage.GetValue("OpDefaultName") == null) { keyStorage.SetValue("OpDefaultName", ("---")); }

            CultureInfo CI = CultureInfo.InvariantCulture;

            string pD_Y, pD_M, pD_D, pLicInfo, pBookedBy, pLicMode, pLicText;
            // These fallback parts are used when a value can't be read or converted.
            pD_Y = "1993"; pD_M = "09"; pD_D = "16"; pLicInfo = ""; pBookedBy = ""; pLicMode = ""; pLicText = "";

            DateTime tempDate = DateTime.ParseExact(pD_Y + "-" + pD_M + "-" + pD_D, "yyyy-M-d", CI);

            try
            {
                // Each value that is missing keeps its fallback from above.
                using (Microsoft.Win32.RegistryKey keyStorage2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\WOW6432Node\\Nuance\\Temp\\Form2022Regions"))
                {
                    if (keyStorage2 != null)
                    {
                        object fvalue = keyStorage2.GetValue("OpDefault_AA");
                        if (fvalue != null) { pD_Y = fvalue.ToString(); }

                        object fvalue1 = keyStorage2.GetValue("OpDefault_BB");
                        if (fvalue1 != null) { pD_M = fvalue1.ToString(); }

                        object fvalue2 = keyStorage2.GetValue("OpDefault_CC");
                        if (fvalue2 != null) { pD_D = fvalue2.ToString(); }

                        object fvalue3 = keyStorage2.GetValue("OpDefaultLic");
                        if (fvalue3 != null) { pLicInfo = fvalue3.ToString(); }

                        object fvalue4 = keyStorage2.GetValue("OpDefaultLinkLic");
                        // The stored link id is placed in pLicMode, which ends up in the link id
                        // field.
                        if (fvalue4 != null) { pLicMode = fvalue4.ToString(); }

                        object fvalue5 = keyStorage2.GetValue("OpDefaultName");
                        if (fvalue5 != null) { pBookedBy = fvalue5.ToString(); }

                        object fvalue6 = keyStorage2.GetValue("OpDefaultText");
                        if (fvalue6 != null) { pLicText = fvalue6.ToString(); }

                    }
                }
                // Integer division undoes the encoding: 1020418 gives 1020416/512 = 1993. A value
                // that isn't numeric makes Convert.ToInt32 throw, and the catch then restores all
                // three fallback parts together.
                pD_Y = ((Convert.ToInt32(pD_Y) - 2) / 512).ToString();
                pD_M = ((Convert.ToInt32(pD_M) - 2) / 513).ToString();
                pD_D = ((Convert.ToInt32(pD_D) - 2) / 514).ToString();
            }
            catch (Exception)
            {
                pD_Y = "1993"; pD_M = "09"; pD_D = "16";
            }
            // The "M" and "d" patterns accept one or two digits, so both "9" and the fallback "09"
            // parse.
            tempDate = DateTime.ParseExact(pD_Y + "-" + pD_M + "-" + pD_D, "yyyy-M-d", CI);





            // The date is shown as dd-MM-yyyy, which is a different format from the one used for
            // parsing.
            this.Cb_Lic_Validity.Content = tempDate.ToString("dd-MM-yyyy");
            this.Cb_Lic_Text.Content = pLicText;

            this.Cb_Lic_Name.Text = pBookedBy;
            this.Cb_LinkLic_ID.Text = pLicMode;
            this.Temp_Lic_ID = pLicInfo;

            // Publishes the decoded expiry on the shared G_Settings.G instance.
            G_Settings.G.Lic_Timestamp = tempDate;

            // A 34-character stored id means a license is held. Only upload is then allowed, and
            // the id and name fields are locked so that the upload uses the stored values.
            if (pLicInfo.Length == 34)
            {
                Btn_License_Dw.IsEnabled = false;
                Btn_License_Up.IsEnabled = true;

                Cb_LinkLic_ID.IsReadOnly = true;
                Cb_Lic_Name.IsReadOnly = true;
            }
            else
            {
                Btn_License_Dw.IsEnabled = true;
                Btn_License_Up.IsEnabled = false;

                Cb_LinkLic_ID.IsReadOnly = false;
                Cb_Lic_Name.IsReadOnly = false;
            }

        }



        // ______________________________________________________
        // METHOD
        public static class HttpHelper
        {
            /// <summary>
            /// Creates a new handler and client on every call and disposes both afterwards. It
            /// sends a GET to url relative to baseurl and deserializes the body with Json.NET. The
            /// status code is not checked: a body that is not valid JSON makes DeserializeObject
            /// throw, and the callers catch that.
            /// </summary>
            public static async Task<T> Get<T>(string baseurl, string url)
            {
                using (var handler = new HttpClientHandler())
                {
                    using (var client = new HttpClient(handler))
                    {
                        client.BaseAddress = new Uri(baseurl);
                        var response = await client.GetAsync(url);
                        return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                    }
                }
            }
        }
    }
}
