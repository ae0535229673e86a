/*
 * Writes per-user file associations under HKCU\Software\Classes so four file extensions get their
 * own icon and open in BELDANOR.exe from the application directory. SetIcons walks a fixed table
 * and calls RegisterFileAssociation for each entry. That method uses DeleteRegistryKeyTree to
 * clear the extension key and its ProgID key, then rebuilds both. Errors are caught and ignored at
 * every level, so one failing entry does not stop the others.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace BELDANOR.Helper
{
    public class IconSetter
    {
        public static void SetIcons()
        {
			try
			{
                // Each AppKeyName becomes the ProgID key that the extension's default value points
                // to.
                var fileAssociations = new[]
                {
                    (Extension: ".rrxp", IconFileName: "rrxp.ico", AppKeyName: "BELDANOR Project"),
                    (Extension: ".rrxa", IconFileName: "rrxa.ico", AppKeyName: "BELDANOR Article"),
                    (Extension: ".rrxl", IconFileName: "rrxl.ico", AppKeyName: "BELDANOR Library"),
                    (Extension: ".rrxo", IconFileName: "rrxo.ico", AppKeyName: "BELDANOR Outsourced Project")
                };

                foreach (var assoc in fileAssociations)
                {
                    RegisterFileAssociation(assoc.Extension, assoc.IconFileName, assoc.AppKeyName);
                }
            }            
            catch (Exception)
            {
            }
        }

        static void RegisterFileAssociation(string extension, string iconFileName, string appKeyName)
        {
            try
            {
                // The icon path is built as Resources\Icons under the application's base
                // directory, next to the executable.
                var appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BELDANOR.exe");
                var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Icons", iconFileName);

                var appKeyPath = $@"Software\Classes\{appKeyName}";
                var iconKeyPath = $@"Software\Classes\{appKeyName}\DefaultIcon";
                var commandKeyPath = $@"Software\Classes\{appKeyName}\shell\open\command";
                var fileKeyPath = $@"Software\Classes\{extension}";

                // Zuerst vorhandene Schlüssel löschen
                DeleteRegistryKeyTree(appKeyPath);
                // Both trees are removed first so no stale subkeys survive; if a later
                // CreateSubKey fails, the extension is left unregistered.
                DeleteRegistryKeyTree(fileKeyPath);

                // Neue Schlüssel erstellen
                using (var appKey = Registry.CurrentUser.CreateSubKey(appKeyPath))
                {
                    appKey?.SetValue("", "BELDANOR Application", RegistryValueKind.String);
                }

                using (var iconKey = Registry.CurrentUser.CreateSubKey(iconKeyPath))
                {
                    iconKey?.SetValue("", iconPath, RegistryValueKind.String);
                }

                using (var commandKey = Registry.CurrentUser.CreateSubKey(commandKeyPath))
                {
                    // Quoting "%1" passes the opened file's path as one argument even when the
                    // path contains spaces.
                    commandKey?.SetValue("", $"\"{appPath}\" \"%1\"", RegistryValueKind.String);
                }

                using (var fileKey = Registry.CurrentUser.CreateSubKey(fileKeyPath))
                {
                    fileKey?.SetValue("", appKeyName, RegistryValueKind.String);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// With false, a missing key is not an error; any other failure is caught and ignored.
        /// </summary>
        internal static void DeleteRegistryKeyTree(string path)
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(path, false);
            }
            catch (Exception)
            {
            }
        }
    }
}
