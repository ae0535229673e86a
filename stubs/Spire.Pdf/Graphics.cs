// Stand-in for Spire.Pdf's graphics types (Spire.Pdf is not served here): page templates and
// pictures drawn onto pages (handing on to PDFsharp's XPdfForm, XImage and XGraphics), unit
// conversion, margins, layout settings, fonts and colours as the callers use them.
using System;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;

namespace Spire.Pdf.Graphics
{
    public enum PdfGraphicsUnit { Centimeter, Pica, Pixel, Point, Inch, Document, Millimeter }

    public enum PdfLayoutType { Paginate, OnePage }

    public enum PdfFontFamily { Helvetica, Courier, TimesRoman, Symbol, ZapfDingbats }

    public enum PdfImageType { Bitmap, Metafile }

    // named only in a using-alias of Classes/Printing.cs
    public enum DataFormat { }

    public class PdfMargins
    {
        public PdfMargins(float margin) { }
    }

    public class PdfTextLayout
    {
        public PdfLayoutType Layout { get; set; } = PdfLayoutType.Paginate;
    }

    /// <summary>Converts lengths between units, by way of points (1/72 inch); pixels at 96 dpi.</summary>
    public class PdfUnitConvertor
    {
        public float ConvertUnits(float value, PdfGraphicsUnit from, PdfGraphicsUnit to) => value * PointsPer(from) / PointsPer(to);

        private static float PointsPer(PdfGraphicsUnit unit) => unit switch
        {
            PdfGraphicsUnit.Point => 1f,
            PdfGraphicsUnit.Inch => 72f,
            PdfGraphicsUnit.Millimeter => 72f / 25.4f,
            PdfGraphicsUnit.Centimeter => 72f / 2.54f,
            PdfGraphicsUnit.Pica => 12f,
            PdfGraphicsUnit.Pixel => 72f / 96f,
            PdfGraphicsUnit.Document => 72f / 300f,
            _ => 1f,
        };
    }

    /// <summary>A standard font by family and size (used for annotation text).</summary>
    public class PdfFont
    {
        public PdfFontFamily FontFamily { get; }
        public float Size { get; }

        public PdfFont(PdfFontFamily family, float size) { FontFamily = family; Size = size; }

        /// <summary>The name of the PDF base font the family stands for.</summary>
        internal string BaseFont => FontFamily switch
        {
            PdfFontFamily.TimesRoman => "Times-Roman",
            PdfFontFamily.Courier => "Courier",
            PdfFontFamily.Symbol => "Symbol",
            PdfFontFamily.ZapfDingbats => "ZapfDingbats",
            _ => "Helvetica",
        };
    }

    public class PdfRGBColor
    {
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public PdfRGBColor(Color color) { R = color.R; G = color.G; B = color.B; }

        public static implicit operator PdfRGBColor(Color color) => new PdfRGBColor(color);
    }

    /// <summary>A PNG, JPEG or BMP picture to draw onto a page.</summary>
    public class PdfImage
    {
        internal XImage Image { get; }
        private PdfImage(XImage image) { Image = image; }

        public static PdfImage FromStream(Stream stream) => new PdfImage(XImage.FromStream(stream));

        /// <summary>The size in points, from the pixel size and the picture's resolution.</summary>
        public SizeF PhysicalDimension => new SizeF((float)Image.PointWidth, (float)Image.PointHeight);
    }

    /// <summary>Draws onto a page, after the content it already has.</summary>
    public class PdfCanvas
    {
        private readonly PdfPageBase _page;
        internal PdfCanvas(PdfPageBase page) { _page = page; }

        /// <summary>Draws the picture at its physical size with its top-left corner at (x, y).</summary>
        public void DrawImage(PdfImage image, float x, float y)
        {
            using XGraphics gfx = XGraphics.FromPdfPage(_page.Page, XGraphicsPdfPageOptions.Append);
            gfx.DrawImage(image.Image, x, y);
        }
    }

    /// <summary>A page kept as a form: drawing it puts the page's content onto another page.</summary>
    public class PdfTemplate
    {
        private readonly byte[] _document;
        private readonly int _pageNumber;

        internal PdfTemplate(PdfPageBase page)
        {
            _document = page.Owner.Snapshot(false);
            _pageNumber = page.Index + 1;
        }

        /// <summary>Draws the page at its own size with its top-left corner at the point.</summary>
        public void Draw(PdfPageBase page, PointF location, PdfTextLayout layout)
        {
            using var ms = new MemoryStream(_document);
            using XPdfForm form = XPdfForm.FromStream(ms);
            form.PageNumber = _pageNumber;
            using XGraphics gfx = XGraphics.FromPdfPage(page.Page, XGraphicsPdfPageOptions.Append);
            gfx.DrawImage(form, location.X, location.Y);
        }
    }
}
