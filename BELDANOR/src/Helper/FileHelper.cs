/*
 * Lists the base names, without extensions, of the files directly inside one folder. Subfolders
 * are not searched, and a missing folder throws instead of returning an empty list.
 */
using System.IO;

namespace BELDANOR.Helper;

public static class FileHelper
{
    public static List<string> GetAllFileNames(string folderPath)
    {
        var files = new List<string>();
        if (Directory.Exists(folderPath))
        {
            string[] filePaths = Directory.GetFiles(folderPath);
            foreach (var filePath in filePaths)
            {
                // Files that differ only by extension, such as a.xlsx and a.docx, both add "a", so
                // the list can hold duplicates.
                files.Add(Path.GetFileNameWithoutExtension(filePath));
            }
        }
        else
        {
            throw new DirectoryNotFoundException($"Der Ordner '{folderPath}' wurde nicht gefunden.");
        }
        return files;
    }
}
