namespace BELDANOR
{
    /// <summary>
    /// Holds the open project of the main window; MainWindow sets G at start.
    /// </summary>
    public static class G_ProjectCache
    {
        // Globale statische Eigenschaft
        public static ProjectCache G { get; set; }
    }

    /// <summary>
    /// Path is the project folder (XFilesProject and XFilesArticle lie below it); Changes marks
    /// unsaved edits.
    /// </summary>
    public class ProjectCache
    {
        public string Path { get; set; } = "";
        public bool Changes { get; set; }
    }
}
