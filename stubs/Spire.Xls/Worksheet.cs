// Stand-in for Spire.Xls's Worksheet and its collection (Spire.Xls is not served here): sheets
// by name, cells by address, handing on to ClosedXML's IXLWorksheet.
using ClosedXML.Excel;

namespace Spire.Xls
{
    public class Worksheet
    {
        internal IXLWorksheet Sheet { get; }

        internal Worksheet(IXLWorksheet sheet) { Sheet = sheet; }

        public RangeIndexer Range => new RangeIndexer(this);

        public class RangeIndexer
        {
            private readonly Worksheet _sheet;
            internal RangeIndexer(Worksheet sheet) { _sheet = sheet; }

            /// <summary>A cell ("A1") or a block ("A1:C4") of the sheet.</summary>
            public CellRange this[string address] => new CellRange(_sheet.Sheet.Range(address));

            /// <summary>The cell at the 1-based row and column.</summary>
            public CellRange this[int row, int column] => new CellRange(_sheet.Sheet.Cell(row, column).AsRange());
        }
    }

    public class WorksheetsCollection
    {
        private readonly Workbook _book;
        internal WorksheetsCollection(Workbook book) { _book = book; }

        /// <summary>The sheet of this name, or null where the workbook has none.</summary>
        public Worksheet this[string name] => _book.Book.TryGetWorksheet(name, out IXLWorksheet ws) ? new Worksheet(ws) : null;

        public Worksheet Add(string name) => new Worksheet(_book.Book.Worksheets.Add(name));
    }
}
