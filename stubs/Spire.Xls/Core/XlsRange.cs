// Stand-in for Spire.Xls's XlsRange (Spire.Xls is not served here): the cell members the callers
// use, on ClosedXML. Reading takes the range's first cell; writing sets every cell of the range.
using System;
using System.Globalization;
using ClosedXML.Excel;

namespace Spire.Xls.Core.Spreadsheet
{
    public class XlsRange
    {
        internal IXLRange XlRange { get; }
        internal IXLCell First => XlRange.FirstCell();

        internal XlsRange(IXLRange range) { XlRange = range; }

        public RichText RichText => new RichText(this);

        /// <summary>The cells' fill colour and font, as ClosedXML styles.</summary>
        public CellStyle Style => new CellStyle(this);

        /// <summary>The text as Excel shows it: number format and formula result applied.</summary>
        public string DisplayedText => First.GetFormattedString();

        /// <summary>Writes the text as the cells' value.</summary>
        public string Text
        {
            set { foreach (IXLCell c in XlRange.Cells()) c.SetValue(value ?? string.Empty); }
        }

        /// <summary>
        /// Stores a number where the text reads as one, otherwise the text.
        /// </summary>
        public string Value
        {
            set
            {
                foreach (IXLCell c in XlRange.Cells())
                {
                    if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double d)) c.SetValue(d);
                    else c.SetValue(value ?? string.Empty);
                }
            }
        }
    }

    public class CellStyle
    {
        private readonly XlsRange _range;
        internal CellStyle(XlsRange range) { _range = range; }

        /// <summary>The fill colour of the cells.</summary>
        public System.Drawing.Color Color
        {
            set
            {
                _range.XlRange.Style.Fill.PatternType = XLFillPatternValues.Solid;
                _range.XlRange.Style.Fill.BackgroundColor = XLColor.FromColor(value);
            }
        }

        public CellFont Font => new CellFont(_range);
    }

    public class CellFont
    {
        private readonly XlsRange _range;
        internal CellFont(XlsRange range) { _range = range; }

        public bool IsStrikethrough
        {
            set => _range.XlRange.Style.Font.Strikethrough = value;
        }

        public System.Drawing.Color Color
        {
            set => _range.XlRange.Style.Font.FontColor = XLColor.FromColor(value);
        }
    }
}
