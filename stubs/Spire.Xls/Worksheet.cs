// Stand-in for Spire.Xls's Worksheet and its collection (Spire.Xls is not served here): sheets
// by name or index, cells by address, handing on to ClosedXML's IXLWorksheet.
using System.Collections;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Spire.Xls
{
    public class Worksheet
    {
        internal IXLWorksheet Sheet { get; }

        internal Worksheet(IXLWorksheet sheet) { Sheet = sheet; }

        public string Name { get => Sheet.Name; set => Sheet.Name = value; }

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

    public class WorksheetsCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook _book;
        internal WorksheetsCollection(Workbook book) { _book = book; }

        /// <summary>The sheet of this name, or null where the workbook has none.</summary>
        public Worksheet this[string name] => _book.Book.TryGetWorksheet(name, out IXLWorksheet ws) ? new Worksheet(ws) : null;

        /// <summary>The sheet at the 0-based index.</summary>
        public Worksheet this[int index] => new Worksheet(_book.Book.Worksheet(index + 1));

        public int Count => _book.Book.Worksheets.Count;

        public Worksheet Add(string name) => new Worksheet(_book.Book.Worksheets.Add(name));

        public IEnumerator<Worksheet> GetEnumerator()
        {
            foreach (IXLWorksheet ws in _book.Book.Worksheets) yield return new Worksheet(ws);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
