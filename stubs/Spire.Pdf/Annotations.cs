// Stand-in for Spire.Pdf's annotations (Spire.Pdf is not served here): free-text callout notes
// and link annotations as the callers set them, written into the page as PDF annotation
// dictionaries through PDFsharp. Spire's positions are from the page's top-left corner; PDF's
// from its bottom-left, so y is turned round when the annotation is added to a page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using Spire.Pdf.Actions;
using Spire.Pdf.Graphics;
using SharpDoc = PdfSharp.Pdf.PdfDocument;

namespace Spire.Pdf.Annotations
{
    public enum PdfAnnotationIntent { None, FreeTextCallout, FreeTextTypeWriter }

    [Flags]
    public enum PdfAnnotationFlags { Default = 0, Invisible = 1, Hidden = 2, Print = 4, NoZoom = 8, NoRotate = 16, NoView = 32, ReadOnly = 64, Locked = 128, ToggleNoView = 256 }

    public enum PdfLineEndingStyle { None, Square, Circle, Diamond, OpenArrow, ClosedArrow, Butt, ROpenArrow, RClosedArrow, Slash }

    public class PdfAnnotationBorder
    {
        public float Width { get; set; }
        public PdfAnnotationBorder(float borderWidth) { Width = borderWidth; }
    }

    /// <summary>Base of the annotations: a rectangle and the entries every annotation writes.</summary>
    public abstract class PdfAnnotationBase
    {
        public RectangleF Rectangle { get; set; }
        public PdfAnnotationFlags Flags { get; set; } = PdfAnnotationFlags.Print;
        public PdfAnnotationBorder Border { get; set; }
        public PdfRGBColor Color { get; set; }
        public string Name { get; set; }
        public string Author { get; set; }
        public string Text { get; set; }
        public float Opacity { get; set; } = 1f;

        protected PdfAnnotationBase(RectangleF rectangle) { Rectangle = rectangle; }

        internal abstract void WriteTo(PdfPageBase page);

        protected static string F(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);

        protected static double PageHeight(PdfPageBase page) => page.Page.Height.Point;

        /// <summary>The rectangle in PDF space (origin bottom-left).</summary>
        protected static PdfSharp.Pdf.PdfRectangle PdfRect(PdfPageBase page, RectangleF r)
        {
            double h = PageHeight(page);
            return new PdfSharp.Pdf.PdfRectangle(new PdfSharp.Drawing.XRect(r.X, h - r.Y - r.Height, r.Width, r.Height));
        }

        protected static PdfArray RgbArray(SharpDoc owner, PdfRGBColor c) =>
            new PdfArray(owner, new PdfReal(c.R / 255.0), new PdfReal(c.G / 255.0), new PdfReal(c.B / 255.0));

        protected void WriteCommon(PdfPageBase page, PdfAnnotation annotation)
        {
            var e = annotation.Elements;
            e.SetRectangle("/Rect", PdfRect(page, Rectangle));
            e.SetInteger("/F", (int)Flags);
            if (Name != null) e.SetString("/NM", Name);
            if (Author != null) e.SetString("/T", Author);
            if (Text != null) e.SetString("/Contents", Text);
            if (Color != null) e.SetValue("/C", RgbArray(page.Page.Owner, Color));
            if (Opacity < 1f) e.SetReal("/CA", Opacity);
            if (Border != null)
            {
                var bs = new PdfDictionary(page.Page.Owner);
                bs.Elements.SetName("/Type", "/Border");
                bs.Elements.SetReal("/W", Border.Width);
                bs.Elements.SetName("/S", "/S");
                e.SetValue("/BS", bs);
            }
        }
    }

    /// <summary>A free-text note box, optionally with a callout line (PDF annotation /FreeText).</summary>
    public class PdfFreeTextAnnotation : PdfAnnotationBase
    {
        public PointF[] CalloutLines { get; set; }
        public PdfAnnotationIntent AnnotationIntent { get; set; }
        public PdfFont Font { get; set; }
        public PdfRGBColor BorderColor { get; set; }
        public PdfRGBColor TextMarkupColor { get; set; }
        public PdfLineEndingStyle LineEndingStyle { get; set; }

        public PdfFreeTextAnnotation(RectangleF rectangle) : base(rectangle) { }

        internal override void WriteTo(PdfPageBase page)
        {
            var annotation = new GenericAnnotation(page.Page.Owner, "/FreeText");
            WriteCommon(page, annotation);
            var e = annotation.Elements;
            PdfFont font = Font ?? new PdfFont(PdfFontFamily.Helvetica, 10);
            PdfRGBColor text = TextMarkupColor ?? new PdfRGBColor(System.Drawing.Color.Black);
            // the default appearance: text colour and font; the border colour draws the box
            e.SetString("/DA", $"{F(text.R / 255.0)} {F(text.G / 255.0)} {F(text.B / 255.0)} rg /{font.BaseFont.Replace("-", "")} {F(font.Size)} Tf");
            var fontDict = new PdfDictionary(page.Page.Owner);
            fontDict.Elements.SetName("/Type", "/Font");
            fontDict.Elements.SetName("/Subtype", "/Type1");
            fontDict.Elements.SetName("/BaseFont", "/" + font.BaseFont);
            var fonts = new PdfDictionary(page.Page.Owner);
            fonts.Elements.SetValue("/" + font.BaseFont.Replace("-", ""), fontDict);
            var dr = new PdfDictionary(page.Page.Owner);
            dr.Elements.SetValue("/Font", fonts);
            e.SetValue("/DR", dr);
            if (BorderColor != null)
                e.SetString("/DS", $"color:#{BorderColor.R:X2}{BorderColor.G:X2}{BorderColor.B:X2}");
            if (AnnotationIntent == PdfAnnotationIntent.FreeTextCallout) e.SetName("/IT", "/FreeTextCallout");
            else if (AnnotationIntent == PdfAnnotationIntent.FreeTextTypeWriter) e.SetName("/IT", "/FreeTextTypeWriter");
            if (CalloutLines != null && CalloutLines.Length > 0)
            {
                double h = PageHeight(page);
                var cl = new PdfArray(page.Page.Owner);
                foreach (PointF p in CalloutLines) { cl.Elements.Add(new PdfReal(p.X)); cl.Elements.Add(new PdfReal(h - p.Y)); }
                e.SetValue("/CL", cl);
                e.SetName("/LE", "/" + LineEndingStyle);
            }
            page.Page.Annotations.Add(annotation);
        }
    }

    /// <summary>A clickable area that runs an action (here: go to a page).</summary>
    public class PdfActionAnnotation : PdfAnnotationBase
    {
        public PdfGoToAction Action { get; set; }

        public PdfActionAnnotation(RectangleF rectangle, PdfGoToAction action) : base(rectangle) { Action = action; }

        internal override void WriteTo(PdfPageBase page)
        {
            var annotation = new GenericAnnotation(page.Page.Owner, "/Link");
            WriteCommon(page, annotation);
            // a border width of 0 hides the link's frame
            var border = new PdfArray(page.Page.Owner, new PdfInteger(0), new PdfInteger(0), new PdfInteger((int)(Border?.Width ?? 0)));
            annotation.Elements.SetValue("/Border", border);
            annotation.Elements.Remove("/BS");
            if (Action?.Destination?.Page != null)
            {
                PdfPage target = Action.Destination.Page.Page;
                var dest = new PdfArray(page.Page.Owner);
                dest.Elements.Add(target.Reference != null ? target.Reference : (PdfItem)target);
                dest.Elements.Add(new PdfName("/XYZ"));
                dest.Elements.Add(new PdfReal(Action.Destination.Location.X));
                dest.Elements.Add(new PdfReal(target.Height.Point - Action.Destination.Location.Y));
                dest.Elements.Add(new PdfInteger(0));
                annotation.Elements.SetValue("/Dest", dest);
            }
            page.Page.Annotations.Add(annotation);
        }
    }

    public class PdfAnnotationCollection
    {
        private readonly PdfPageBase _page;
        internal PdfAnnotationCollection(PdfPageBase page) { _page = page; }

        public void Add(PdfAnnotationBase annotation) => annotation.WriteTo(_page);
    }

    /// <summary>A PDFsharp annotation of any subtype; the entries are set by the writer above.</summary>
    internal sealed class GenericAnnotation : PdfAnnotation
    {
        public GenericAnnotation(SharpDoc document, string subtype) : base(document)
        {
            Elements.SetName("/Type", "/Annot");
            Elements.SetName("/Subtype", subtype);
        }
    }
}
