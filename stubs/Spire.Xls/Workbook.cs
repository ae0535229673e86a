// Stand-in for Spire.Xls's Workbook (Spire.Xls is not served here): loads, recalculates and saves
// a real .xlsx/.xlsm workbook, handing the work on to ClosedXML.
using System;
using System.IO;
using ClosedXML.Excel;

namespace Spire.Xls
{
    public class Workbook : IDisposable
    {
        internal XLWorkbook Book { get; private set; } = new XLWorkbook();
        private MemoryStream _source;
        // formula cells are saved with their results, as Excel saves them
        private static readonly SaveOptions Evaluated = new SaveOptions { EvaluateFormulasBeforeSaving = true };

        public WorksheetsCollection Worksheets => new WorksheetsCollection(this);

        public void LoadFromFile(string fileName)
        {
            // the file is read into memory, so it may be overwritten by SaveToFile afterwards;
            // ClosedXML reads from the stream again when saving, so it stays open with the book
            var stream = new MemoryStream(File.ReadAllBytes(fileName));
            var book = new XLWorkbook(stream);
            Book.Dispose();
            _source?.Dispose();
            Book = book;
            _source = stream;
        }

        /// <summary>Recalculates every formula so DisplayedText shows the new results.</summary>
        public void CalculateAllValue() => Book.RecalculateAllFormulas();

        /// <summary>Saves in the Open XML format; ".xlsm" names keep the macro-enabled type.</summary>
        public void SaveToFile(string fileName) => Book.SaveAs(fileName, Evaluated);

        /// <summary>
        /// ClosedXML writes Open XML only, and takes the document type (macro-enabled or not) from
        /// the extension of the file name: every format value gives that file. The old binary
        /// formats (97-2003) cannot be written by any served package; they give Open XML as well.
        /// </summary>
        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (ext == ".xlsx" || ext == ".xlsm" || ext == ".xltx" || ext == ".xltm")
                Book.SaveAs(fileName, Evaluated);
            else
                using (var fs = File.Create(fileName)) Book.SaveAs(fs, Evaluated);
        }

        public void Dispose()
        {
            Book.Dispose();
            _source?.Dispose();
        }
    }
}
