/*
 * Shows four icon buttons in a property-grid row that act on the grid's selected object through
 * its Email, License, LicenseLink, Company and Valid string properties, read and written by
 * reflection. Download and Upload send HTTP GET requests to a license service and parse the JSON
 * reply. Download records the reply in a per-user registry subkey, and Upload and Destroy reset
 * that subkey. Info fetches every license for the key and email and shows them in a dialog. A
 * fixed sentinel Valid string marks the unlicensed state: Download runs only while Valid equals
 * it, and Upload and Destroy write it back.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Microsoft.Win32;
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.Windows;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Propertygrid
{
    using HorizontalAlignment = System.Windows.HorizontalAlignment;
    using VerticalAlignment = System.Windows.VerticalAlignment;
    using MessageBox = System.Windows.MessageBox;
    
    /// <summary>
    /// Defines an editor with buttons to download, upload, destroy and inspect a license.
    /// </summary>
    public class CustomLicenseEditor : ITypeEditor
    {
        #region Private Fields

        /// <summary>
        /// The panel holding the license buttons.
        /// </summary>
        private DockPanel panel;

        /// <summary>
        /// The button used to download the license.
        /// </summary>
        private ButtonAdv buttonDownload;

        /// <summary>
        /// Built in Create and cleared in Detach, like buttonDownload.
        /// </summary>
        private ButtonAdv buttonUpload;
        private ButtonAdv buttonDestroy;
        private ButtonAdv buttonInfo;

        /// <summary>
        /// The property Item.
        /// </summary>
        private PropertyItem propertyItem;
        #endregion

        #region ITypeEditor members
        /// <summary>
        /// Stores PropertyItem
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="info">The information.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Every handler reaches the selected object through this item's PropertyGrid. If it is
            // still null, GetPropertyValue returns empty strings, so the length checks stop the
            // network handlers.
            this.propertyItem = info;
            bool isReadOnly = info.CanWrite;
        }

        /// <summary>
        /// Creates the Visual Element.
        /// </summary>
        /// <param name="propertyInfo">The property information.</param>
        /// <returns>Returns the Visual Element.</returns>
        public object Create(PropertyInfo propertyInfo)
        {
            // All four buttons share one style: 22 wide, borderless, transparent and small. Only
            // the tooltip, handler, icon and margin differ.
            buttonDownload = new ButtonAdv();
            buttonDownload.Margin = new System.Windows.Thickness(1);
            buttonDownload.ToolTip = "Download";
            buttonDownload.Width = 22;
            buttonDownload.HorizontalAlignment = HorizontalAlignment.Left;
            buttonDownload.VerticalAlignment = VerticalAlignment.Center;
            buttonDownload.BorderThickness = new System.Windows.Thickness(0);
            // This later assignment replaces the Thickness(1) above, so the button ends with a
            // 5-unit left gap and no other margin.
            buttonDownload.Margin = new System.Windows.Thickness(5, 0, 0, 0);
            buttonDownload.Background = System.Windows.Media.Brushes.Transparent;
            buttonDownload.SizeMode = SizeMode.Small;
            buttonDownload.Click += ButtonDownload_Click;
            buttonDownload.IconTemplate = PropertygridIconSerializer.IconDownload(14, 16);

            buttonUpload = new ButtonAdv();
            buttonUpload.Margin = new System.Windows.Thickness(1);
            buttonUpload.ToolTip = "Upload";
            buttonUpload.Width = 22;
            buttonUpload.HorizontalAlignment = HorizontalAlignment.Left;
            buttonUpload.VerticalAlignment = VerticalAlignment.Center;
            buttonUpload.BorderThickness = new System.Windows.Thickness(0);
            buttonUpload.Margin = new System.Windows.Thickness(5,0,0,0);
            buttonUpload.Background = System.Windows.Media.Brushes.Transparent;
            buttonUpload.SizeMode = SizeMode.Small;
            buttonUpload.Click += ButtonUpload_Click;          
            buttonUpload.IconTemplate = PropertygridIconSerializer.IconUpload(14, 16);

            // Destroy gets no second margin assignment, so it keeps the uniform 1-unit margin.
            buttonDestroy = new ButtonAdv();
            buttonDestroy.Margin = new System.Windows.Thickness(1);
            buttonDestroy.ToolTip = "Destroy";
            buttonDestroy.Width = 22;
            buttonDestroy.HorizontalAlignment = HorizontalAlignment.Left;
            buttonDestroy.VerticalAlignment = VerticalAlignment.Center;
            buttonDestroy.BorderThickness = new System.Windows.Thickness(0);
            buttonDestroy.Background = System.Windows.Media.Brushes.Transparent;
            buttonDestroy.SizeMode = SizeMode.Small;
            buttonDestroy.Click += ButtonDestroy_Click;
            buttonDestroy.IconTemplate = PropertygridIconSerializer.IconDestroy(12, 16);

            buttonInfo = new ButtonAdv();
            buttonInfo.Margin = new System.Windows.Thickness(5,1,1,1);
            buttonInfo.ToolTip = "Info";
            buttonInfo.Width = 22;
            buttonInfo.HorizontalAlignment = HorizontalAlignment.Left;
            buttonInfo.VerticalAlignment = VerticalAlignment.Center;
            buttonInfo.BorderThickness = new System.Windows.Thickness(0);
            // This replaces the margin set above and leaves a 15-unit left gap that separates Info
            // from Download and Upload.
            buttonInfo.Margin = new System.Windows.Thickness(15, 0, 0, 0);
            buttonInfo.Background = System.Windows.Media.Brushes.Transparent;
            buttonInfo.SizeMode = SizeMode.Small;
            buttonInfo.Click += ButtonInfo_Click;
            buttonInfo.IconTemplate = PropertygridIconSerializer.IconInfo(14, 16);

            // Children of a DockPanel dock left by default, and the last child fills the leftover
            // space. Download and Upload therefore sit at the left and Destroy at the right edge.
            // Info, being 22 wide and left-aligned, sits just after Upload.
            panel = new DockPanel();       
            panel.Children.Add(this.buttonDownload);
            panel.Children.Add(this.buttonUpload);
            panel.Children.Add(this.buttonDestroy);
            panel.Children.Add(this.buttonInfo);       
            DockPanel.SetDock(buttonDestroy, Dock.Right);

            return this.panel;
        }

        /// <summary>
        /// The handler is async void, so every failure must be caught here. The outer try covers
        /// reading the properties and the first date parse. The inner try covers the request and
        /// the registry writes.
        /// </summary>
        private async void ButtonDownload_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Invariant culture makes the exact-format parses independent of the user's
                // regional settings.
                IFormatProvider ciProvier = System.Globalization.CultureInfo.InvariantCulture;
                string Email = this.GetPropertyValue("Email");
                string License = this.GetPropertyValue("License");
                string Company = this.GetPropertyValue("Company");
                string Vaild = this.GetPropertyValue("Valid");
                // The parse runs before any validation. A Valid string that doesn't fit
                // day-month-year with dashes throws FormatException, which the outer catch reports
                // as a generic error.
                DateTime valid = DateTime.ParseExact(Vaild, "d-M-yyyy", ciProvier);
                // The email must have at least 4 characters and the key exactly 34, so a
                // 33-character key stops here without any request.
                if (Email.Length < 4 || License.Length != 34)
                {
                    CustomMessageBox.Show("License", "The provided license is invalid. Ensure the email is valid and the license key is 34 characters long.", MessageBoxButton.OK, MessageBoxStyle.Information);
                    return;
                }
                else if (Vaild != "16-09-1993")
                {
                    // Any Valid other than the sentinel means an expiry has already been recorded,
                    // so no download is made.
                    CustomMessageBox.Show("License", "The license is already downloaded.", MessageBoxButton.OK, MessageBoxStyle.Information);
                    return;
                }

                try
                {
                    // The path carries the entered key and the email. A reply that deserializes to
                    // null, such as an empty body, goes to the else branch. Malformed JSON or a
                    // network failure throws into the inner catch.
                    License license = await HttpHelper.Get<License>("https://license-server.example", $"/YOUR_API_KEY/book/{License}/{Email}/Download");
                    if (license != null)
                    {
                        // Opens the current-user hive in its 64-bit view, then opens the subkey
                        // writable or creates it when missing. Upload and Destroy open the same
                        // subkey.
                        RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                        RegistryKey registrySoftware = hklm.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions", true);
                        if (registrySoftware == null)
                        {
                            registrySoftware = hklm.CreateSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions");
                        }
                        // The server's ValidityUntil needs a two-digit day ("dd"), unlike the
                        // local Valid parse above.
                        valid = DateTime.ParseExact(license.ValidityUntil, "dd-M-yyyy", ciProvier);
                        // Each date part is stored as a decimal string of part × multiplier +
                        // offset. Year uses 512, month 513 and day 514; the plain names add 1 and
                        // the doubled names add 2. For example, month 7 gives 7 × 513 + 1 = 3592
                        // for OpDefault_B and 3593 for OpDefault_BB. Day 20 gives 20 × 514 + 1 =
                        // 10281 for OpDefault_C.
                        registrySoftware.SetValue("OpDefault_A", ((valid.Year * 512) + 1).ToString());
                        registrySoftware.SetValue("OpDefault_B", ((valid.Month * 513) + 1).ToString());
                        registrySoftware.SetValue("OpDefault_C", ((valid.Day * 514) + 1).ToString());
                        registrySoftware.SetValue("OpDefault_AA", ((valid.Year * 512) + 2).ToString());
                        registrySoftware.SetValue("OpDefault_BB", ((valid.Month * 513) + 2).ToString());
                        registrySoftware.SetValue("OpDefault_CC", ((valid.Day * 514) + 2).ToString());  
                        // Stores the server's key id and text next to the key and email the user
                        // entered.
                        registrySoftware.SetValue("OpDefaultLic", license.Id_KeyLicense);
                        registrySoftware.SetValue("OpDefaultLinkLic", License);                      
                        registrySoftware.SetValue("OpDefaultName", Email);                        
                        registrySoftware.SetValue("OpDefaultText", license.Text);  
                        
                        // Mirrors the reply into the selected object so the grid shows the company
                        // text and the new expiry. Valid then differs from the sentinel, which
                        // blocks a second download.
                        SetPropertyValue("Company", license.Text);
                        SetPropertyValue("Valid", license.ValidityUntil);                   
                    }
                    else
                    {
                        // Reached when the response body deserializes to null.
                        CustomMessageBox.Show("License", "No response from the license server. Please try again later.", MessageBoxButton.OK, MessageBoxStyle.Information);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures after validation: HTTP, JSON, the ValidityUntil parse and
                    // the registry writes.
                    CustomMessageBox.Show("Upload Error", "An error occurred during the upload process: " + ex.Message, MessageBoxButton.OK, MessageBoxStyle.Error);
                }
            }
            catch (Exception ex)
            {
                // Catches failures before validation, mainly a Valid string that fails to parse.
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Upload applies the same email and key-length check but no sentinel check. The request
        /// path uses LicenseLink, not License. Local state is reset only when the server echoes
        /// that same value back as Id_KeyLicense.
        /// </summary>
        private async void ButtonUpload_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string Email = this.GetPropertyValue("Email");
                string License = this.GetPropertyValue("License");
                string LicenseLink = this.GetPropertyValue("LicenseLink");
                string Company = this.GetPropertyValue("Company");
                string Vaild = this.GetPropertyValue("Valid");
                if (Email.Length < 4 || License.Length != 34)
                {
                    CustomMessageBox.Show("License", "The provided license is invalid. Ensure the email is valid and the license key is 34 characters long.", MessageBoxButton.OK, MessageBoxStyle.Information);
                    return;
                }

                try
                {
                    License license = await HttpHelper.Get<License>("https://license-server.example", $"/YOUR_API_KEY/book/{LicenseLink}/{Email}/Upload");
                    if (license != null)
                    {
                        // On a mismatch nothing is written to the registry or to the object.
                        if (license.Id_KeyLicense == LicenseLink)
                        {
                            RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                            RegistryKey registrySoftware = hklm.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions", true);
                            if (registrySoftware == null)
                            {
                                registrySoftware = hklm.CreateSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions");
                            }
                            // Clears the key id and text and writes fixed reset constants to the
                            // six date values. Unlike Destroy, it leaves OpDefaultLinkLic and
                            // OpDefaultName unchanged.
                            registrySoftware.SetValue("OpDefaultLic", "");
                            registrySoftware.SetValue("OpDefaultText", "");
                            registrySoftware.SetValue("OpDefault_A", 1020417.ToString());
                            registrySoftware.SetValue("OpDefault_B", 4618.ToString());
                            registrySoftware.SetValue("OpDefault_C", 8225.ToString());
                            registrySoftware.SetValue("OpDefault_AA", 1020418.ToString());
                            registrySoftware.SetValue("OpDefault_BB", 4619.ToString());
                            registrySoftware.SetValue("OpDefault_CC", 8226.ToString());

                            // Puts back the placeholder company and the sentinel Valid, which
                            // makes Download possible again.
                            SetPropertyValue("Company", "----");
                            SetPropertyValue("Valid", "16-09-1993");
                        }
                        else
                        {
                            CustomMessageBox.Show("License", "The license key does not match the server response. Please verify your license.", MessageBoxButton.OK, MessageBoxStyle.Warning);
                        }
                    }
                    else
                    {
                        CustomMessageBox.Show("License", "No response from the license server. Please try again later.", MessageBoxButton.OK, MessageBoxStyle.Information);
                    }
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show("Upload Error", "An error occurred during the upload process: " + ex.Message, MessageBoxButton.OK, MessageBoxStyle.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Works only on local state: there is no server call and no email or key check, and
        /// nothing changes unless the user answers Yes. It is synchronous, so one try covers the
        /// whole handler.
        /// </summary>
        private void ButtonDestroy_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string Email = this.GetPropertyValue("Email");
                string License = this.GetPropertyValue("License");
                string Company = this.GetPropertyValue("Company");
                string Vaild = this.GetPropertyValue("Valid");

                // Only the dialog title is localized, through LanguageConverter; the question text
                // is fixed.
                if (CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Question"), "Do you want to destroy the license?", MessageBoxButton.YesNo, MessageBoxStyle.Error) == System.Windows.MessageBoxResult.Yes)
                {
                    RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
                    RegistryKey registrySoftware = hklm.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions", true);
                    if (registrySoftware == null)
                    {
                        registrySoftware = hklm.CreateSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions");
                    }
                    // Clears the same values as Upload and also clears the key link and sets a
                    // placeholder name. Windows registry value names ignore case, so
                    // "OpDefault_Bb" writes to the same value as "OpDefault_BB".
                    registrySoftware.SetValue("OpDefaultLic", "");
                    registrySoftware.SetValue("OpDefaultText", "");
                    registrySoftware.SetValue("OpDefaultLinkLic", "");
                    registrySoftware.SetValue("OpDefaultName", "---");
                    registrySoftware.SetValue("OpDefault_A", 1020417.ToString());
                    registrySoftware.SetValue("OpDefault_B", 4618.ToString());
                    registrySoftware.SetValue("OpDefault_C", 8225.ToString());
                    registrySoftware.SetValue("OpDefault_AA", 1020418.ToString());
                    registrySoftware.SetValue("OpDefault_Bb", 4619.ToString());
                    registrySoftware.SetValue("OpDefault_CC", 8226.ToString());

                    SetPropertyValue("Company", "----");
                    SetPropertyValue("Valid", "16-09-1993");
                }
            }
            catch (Exception ex)
            {
                // Catches registry failures as well as property access.
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        
        /// <summary>
        /// Fetches every license for the entered key and email and shows them in a LicenseInfo
        /// dialog. It writes nothing to the registry or to the object.
        /// </summary>
        private async void ButtonInfo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                IFormatProvider ciProvier = System.Globalization.CultureInfo.InvariantCulture;
                string Email = this.GetPropertyValue("Email");
                string License = this.GetPropertyValue("License");
                string LicenseLink = this.GetPropertyValue("LicenseLink");
                string Company = this.GetPropertyValue("Company");
                string Vaild = this.GetPropertyValue("Valid");
                if (Email.Length < 4 || License.Length != 34) 
                {
                    CustomMessageBox.Show("License", "The provided license is invalid. Ensure the email is valid and the license key is 34 characters long.", MessageBoxButton.OK, MessageBoxStyle.Information);
                    return;
                }
                try
                {

                    List<License> licenses = await HttpHelper.Get<List<License>>("https://license-server.example", $"/YOUR_API_KEY/all/{License}/{Email}");
                    if (licenses != null)
                    {
                        LicenseInfo licenseInfo = new LicenseInfo(licenses);
                        // ShowDialog is modal, so the handler doesn't finish until the dialog
                        // closes.
                        licenseInfo.ShowDialog();
                    }
                    else
                    {
                        CustomMessageBox.Show("License", "No response from the license server. Please try again later.", MessageBoxButton.OK, MessageBoxStyle.Information);
                    }
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show("Upload Error", "An error occurred during the upload process: " + ex.Message, MessageBoxButton.OK, MessageBoxStyle.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Helper method to get property values safely
        /// </summary>
        private string GetPropertyValue(string propertyName)
        {
            try
            {
                // Looks up a public property by name on the runtime type of the selected object. A
                // null object, a missing property, a non-string value or any exception gives an
                // empty string. Callers can therefore read .Length without a null check.
                var selectedObject = propertyItem.PropertyGrid.SelectedObject;
                if (selectedObject != null)
                {
                    var property = selectedObject.GetType().GetProperty(propertyName);
                    if (property != null)
                    {
                        object value = property.GetValue(selectedObject);
                        return value as string ?? string.Empty;
                    }
                }
            }
            catch
            {
                // Ignore reflection errors
            }
            return string.Empty;
        }

        /// <summary>
        /// Helper method to set property values safely
        /// </summary>
        private void SetPropertyValue(string propertyName, string value)
        {
            try
            {
                // Writes only when the property exists and has a setter. A property whose type
                // can't take a string throws, and the catch below swallows that error.
                var selectedObject = propertyItem.PropertyGrid.SelectedObject;
                if (selectedObject != null)
                {
                    var property = selectedObject.GetType().GetProperty(propertyName);
                    if (property != null && property.CanWrite)
                    {
                        property.SetValue(selectedObject, value);
                    }
                }
            }
            catch
            {
                // Ignore reflection errors
            }
        }

        /// <summary>
        /// This overload builds no control; only the PropertyInfo overload builds the button row.
        /// </summary>
        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }
        /// <summary>
        /// UnAttaches PropertyItem.
        /// </summary>
        /// <param name="property">The property.</param>
        public void Detach(PropertyViewItem property)
        {
            // Drops the control references; propertyItem stays set. The Click handlers stay
            // subscribed on the buttons that are released here.
            this.panel = null;
            this.buttonDownload = null;
            this.buttonUpload = null;
            this.buttonDestroy = null;
            this.buttonInfo = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(System.Windows.Input.Key key)
        {
            // Only Up and Down return true, which leaves arrow-key navigation to the grid.
            if (key == System.Windows.Input.Key.Up || key == System.Windows.Input.Key.Down)
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Provides methods for making HTTP requests and deserializing responses.
        /// </summary>
        /// <remarks>The <see cref="HttpHelper"/> class sends GET requests and deserializes the JSON
        /// responses into .NET objects.</remarks>
        public static class HttpHelper
        {
            /// <summary>
            /// Each call creates and disposes its own handler and client, and resolves the relative
            /// url against baseurl. The status code isn't checked, so the body of any response goes
            /// to Newtonsoft.Json, and an empty body gives null or default(T).
            /// </summary>
            public static async Task<T> Get<T>(string baseurl, string url)
            {
                using (var handler = new HttpClientHandler())
                {
                    using (var client = new HttpClient(handler))
                    {
                        client.BaseAddress = new Uri(baseurl);
                        var response = await client.GetAsync(url);
                        var content = await response.Content.ReadAsStringAsync();
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(content);
                    }
                }
            }
        }

        /// <summary>
        /// Filled by Newtonsoft.Json, which matches JSON members to these property names without
        /// regard to case by default. Dates stay strings, and only ValidityUntil is parsed, by
        /// Download, with "dd-M-yyyy".
        /// </summary>
        public class License
        {
            public int Id { get; set; }
            public string Id_KeyCompany { get; set; }
            public string Id_KeyLicense { get; set; }
            public string BookedName { get; set; }
            public bool Booked { get; set; }
            public string ValidityUntil { get; set; }
            public string BookedUntil { get; set; }
            public string BookedSince { get; set; }
            public string BookingDays { get; set; }
            public string Text { get; set; }
        }
    }
}
