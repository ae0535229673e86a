/*
 * Holds one shared CacheWindows instance that keeps references to the main window and the property
 * grid, designer, project and article database, library, evaluation and calculation views. Code
 * elsewhere can reach these views through this cache. It also carries a GridReloaded flag.
 */
using BELDANOR.Project;

namespace BELDANOR
{
    public static class G_CacheWindows
    {
        /// <summary>
        /// Stays null until something assigns it, so readers must check before use.
        /// </summary>
        public static CacheWindows G { get; set; }
    }
    // CacheWindows.cs (Namespace: BELDANOR)
    public class CacheWindows
    {
        public MainWindow WindowMain { get; set; }
        public BELDANOR.Propertygrid.Properties WindowPropertygrid { get; set; }
        public BELDANOR.Drawing.Designer WindowDesigner { get; set; }
        public ProjectDatabase WindowProjectdatabase { get; set; }
        public BELDANOR.Article.ArticleDatabase WindowArticledatabase { get; set; }
        public BELDANOR.Library.Library WindowLibrary { get; set; }
        public BELDANOR.Evaluation.Evaluation WindowEvaluation { get; set; }
        public BELDANOR.Calculations.Calculations WindowCalculations { get; set; }

        public bool GridReloaded { get; set; }
    }
}
