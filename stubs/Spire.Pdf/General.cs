// Stand-in for Spire.Pdf's destinations, go-to actions and bookmarks (Spire.Pdf is not served
// here): bookmarks become PDFsharp outlines that jump to a page.
using System.Collections.Generic;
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
        private readonly List<PdfBookmark> _list;
        internal PdfBookmarkCollection(List<PdfBookmark> list) { _list = list; }

        public PdfBookmark Add(string title)
        {
            var bookmark = new PdfBookmark(title);
            _list.Add(bookmark);
            return bookmark;
        }
    }

    /// <summary>An outline entry: its title's colour and style and the page it jumps to.</summary>
    public class PdfBookmark
    {
        private readonly List<PdfBookmark> _children = new List<PdfBookmark>();

        internal PdfBookmark(string title) { Title = title; }

        public string Title { get; set; }
        public Color Color { get; set; } = Color.Black;
        public PdfTextStyle DisplayStyle { get; set; }
        public Spire.Pdf.General.PdfDestination Destination { get; set; }

        public PdfBookmark Add(string title)
        {
            var bookmark = new PdfBookmark(title);
            _children.Add(bookmark);
            return bookmark;
        }

        /// <summary>Adds the PDFsharp outline (then its children) for the document being saved.</summary>
        internal void AddTo(PdfOutlineCollection outlines)
        {
            var outline = new PdfOutline
            {
                Title = Title,
                Opened = true,
                TextColor = PdfSharp.Drawing.XColor.FromArgb(Color.A, Color.R, Color.G, Color.B),
                Style = (PdfOutlineStyle)(int)DisplayStyle,
            };
            if (Destination != null)
            {
                PdfPage page = Destination.Page.Page;
                outline.DestinationPage = page;
                outline.PageDestinationType = PdfPageDestinationType.Xyz;
                outline.Left = Destination.Location.X;
                outline.Top = page.Height.Point - Destination.Location.Y;
            }
            outlines.Add(outline);
            foreach (PdfBookmark child in _children) child.AddTo(outline.Outlines);
        }
    }
}
