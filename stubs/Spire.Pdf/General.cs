// Stand-in for Spire.Pdf's destinations, go-to actions and bookmarks (Spire.Pdf is not served
// here): bookmarks become PDFsharp outlines that jump to a page.
using System.Drawing;
using PdfSharp.Pdf;

namespace Spire.Pdf.General
{
    /// <summary>A place on a page: the point is from the page's top-left corner.</summary>
    public class PdfDestination
    {
        public PdfPageBase Page { get; }
        public PointF Location { get; set; }

        public PdfDestination(PdfPageBase page) : this(page, new PointF(0, 0)) { }
        public PdfDestination(PdfPageBase page, PointF location) { Page = page; Location = location; }
    }
}

namespace Spire.Pdf.Actions
{
    public class PdfGoToAction
    {
        public Spire.Pdf.General.PdfDestination Destination { get; }
        public PdfGoToAction(Spire.Pdf.General.PdfDestination destination) { Destination = destination; }
    }
}

namespace Spire.Pdf.Bookmarks
{
    public enum PdfTextStyle { Regular = 0, Italic = 1, Bold = 2 }

    public class PdfBookmarkCollection
    {
        private readonly PdfDocument _owner;
        private readonly PdfOutlineCollection _outlines;
        internal PdfBookmarkCollection(PdfDocument owner, PdfOutlineCollection outlines) { _owner = owner; _outlines = outlines; }

        public int Count => _outlines.Count;

        public PdfBookmark Add(string title)
        {
            var outline = new PdfOutline { Title = title, Opened = true };
            _outlines.Add(outline);
            return new PdfBookmark(_owner, outline);
        }
    }

    /// <summary>An outline entry: its title's colour and style and the page it jumps to.</summary>
    public class PdfBookmark
    {
        private readonly PdfDocument _owner;
        private readonly PdfOutline _outline;
        private Spire.Pdf.General.PdfDestination _destination;

        internal PdfBookmark(PdfDocument owner, PdfOutline outline) { _owner = owner; _outline = outline; }

        public string Title { get => _outline.Title; set => _outline.Title = value; }

        public Color Color
        {
            get => Color.FromArgb(_outline.TextColor.A <= 1 ? (int)(_outline.TextColor.A * 255) : 255, _outline.TextColor.R, _outline.TextColor.G, _outline.TextColor.B);
            set => _outline.TextColor = PdfSharp.Drawing.XColor.FromArgb(value.A, value.R, value.G, value.B);
        }

        public PdfTextStyle DisplayStyle
        {
            get => (PdfTextStyle)(int)_outline.Style;
            set => _outline.Style = (PdfOutlineStyle)(int)value;
        }

        public Spire.Pdf.General.PdfDestination Destination
        {
            get => _destination;
            set
            {
                _destination = value;
                _outline.DestinationPage = value.Page.Page;
                _outline.PageDestinationType = PdfPageDestinationType.Xyz;
                _outline.Left = value.Location.X;
                _outline.Top = value.Page.Page.Height.Point - value.Location.Y;
            }
        }

        public PdfBookmark Add(string title)
        {
            var outline = new PdfOutline { Title = title, Opened = true };
            _outline.Outlines.Add(outline);
            return new PdfBookmark(_owner, outline);
        }
    }
}
