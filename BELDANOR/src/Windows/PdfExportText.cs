/*
 * Holds text for PDF export; Generated starts as an empty string, not null.
 */
namespace BELDANOR.Windows
{
    public class PdfExportText
    {

        public PdfExportText()
        {
            InitializeDefaults();
        }
        private void InitializeDefaults() { Generated = ""; }
        public string Generated { get; set; }
    }
}
