// Stand-in for Spire.Xls's CellRange and RichText (Spire.Xls is not served here): the text, value
// and style members the callers use, handing on to ClosedXML's cells. A range of several cells
// reads from its first cell and writes to every cell.
using System;
using System.Globalization;
using ClosedXML.Excel;
using Spire.Xls.Core.Spreadsheet;

namespace Spire.Xls
{
    public class CellRange : XlsRange
    {
        internal CellRange(IXLRange range) : base(range) { }
    }

    public class RichText
    {
        private readonly XlsRange _range;
        internal RichText(XlsRange range) { _range = range; }

        /// <summary>Writes the string as the cells' value.</summary>
        public string Text
        {
            set { foreach (IXLCell c in _range.XlRange.Cells()) c.SetValue(value ?? string.Empty); }
        }
    }
}
