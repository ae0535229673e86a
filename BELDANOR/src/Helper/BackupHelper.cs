using System;
using System.IO;
using BELDANOR.Windows;
using BELDANOR.Converters;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Copies the database file into an "XBackup" folder under a chosen parent, naming the copy
    /// with a second-resolution timestamp.
    /// </summary>
    public static class BackupHelper
    {
        /// <summary>
        /// Places the backup next to the database. Exceptions are reported to the user in a warning
        /// message; the caller gets no signal of failure.
        /// </summary>
        public static void BackupDatabase(string PathDatabase, bool Popup)
        {
            try
            {
                string PathFolder = Path.GetDirectoryName(PathDatabase);
                string FileName = Path.GetFileNameWithoutExtension(PathDatabase);
                string FileExtension = Path.GetExtension(PathDatabase);

                // Create the string of the datetime for the filename
                string DateAndTime = DateTime.Now.ToString("yyyyMMdd_HHmmss");

                // Add date and time to the filename
                string fileNameWithoutDateTime = $"Backup_{FileName}_{DateAndTime}{FileExtension}";

                // This value is overwritten once the backup folder is known; only the later
                // combine decides the target.
                string backupFile = Path.Combine(PathFolder, fileNameWithoutDateTime);

                // Backup copy folder
                PathFolder = Path.Combine(PathFolder, "XBackup");

                // Check if the directory exists, if not, create it
                if (!Directory.Exists(PathFolder))
                {
                    Directory.CreateDirectory(PathFolder);
                }

                // Backup Fiele
                backupFile = Path.Combine(PathFolder, fileNameWithoutDateTime);

                // Two backups of the same file within one second share a name; the second is
                // refused with a warning rather than overwriting.
                if (File.Exists(backupFile))
                {
                    CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Warning"), LanguageConverter.ConvertInCode("Message.QuestionFileAlreadyExists"), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Warning);
                    return;
                }

                // File.Copy without overwrite throws if the target appeared after the existence
                // check; the catch absorbs that.
                File.Copy(PathDatabase, backupFile);

                if (Popup)
                {
                    CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Information"), LanguageConverter.ConvertInCode("Message.QuestionFileCopySuccessfull"), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Information);
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Warning"), ex.Message, System.Windows.MessageBoxButton.OK, MessageBoxStyle.Warning);
            }
        }

        /// <summary>
        /// Like the other overload, but the backup folder goes under PathFolder and the result
        /// reports success. It returns false on a name clash or any exception.
        /// </summary>
        public static bool BackupDatabase(string PathDatabase, string PathFolder, bool Popup)
        {
            try
            {
                string FileName = Path.GetFileNameWithoutExtension(PathDatabase);
                string FileExtension = Path.GetExtension(PathDatabase);

                // Create the string of the datetime for the filename
                string DateAndTime = DateTime.Now.ToString("yyyyMMdd_HHmmss");

                // Add date and time to the filename
                string fileNameWithoutDateTime = $"Backup_{FileName}_{DateAndTime}{FileExtension}";

                // Backup copy folder
                PathFolder = Path.Combine(PathFolder, "XBackup");

                // Check if the directory exists, if not, create it
                if (!Directory.Exists(PathFolder))
                {
                    Directory.CreateDirectory(PathFolder);
                }

                // Backup Fiele
                string backupFile = Path.Combine(PathFolder, fileNameWithoutDateTime);

                if (File.Exists(backupFile))
                {
                    CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Warning"), LanguageConverter.ConvertInCode("Message.QuestionFileAlreadyExists"), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Warning);
                    return false;
                }
                
            
                // Popup only governs the success message; the clash warning is always shown.
                File.Copy(PathDatabase, backupFile);
               
                if (Popup)
                {
                    CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Information"), LanguageConverter.ConvertInCode("Message.QuestionFileCopySuccessfull"), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Information);
                }

                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Warning"), ex.Message, System.Windows.MessageBoxButton.OK, MessageBoxStyle.Warning);
                return false;
            }
        }
    }
}
