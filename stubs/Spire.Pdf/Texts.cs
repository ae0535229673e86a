// Stand-in for Spire.Pdf's PdfTextFinder (Spire.Pdf is not served here): finding text and its
// position on a PDF page is not done by this replacement, so Find throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Spire.Pdf.Texts
{
    public enum TextFindParameter { None = 0, IgnoreCase = 1, WholeWord = 2, Regex = 4 }

    public class PdfTextFindOptions
    {
        public TextFindParameter Parameter { get; set; }
    }

    public class PdfTextFragment
    {
        public string Text { get; internal set; }
        public RectangleF[] Bounds { get; internal set; } = Array.Empty<RectangleF>();
    }

    public class PdfTextFinder
    {
        private readonly PdfPageBase _page;

        public PdfTextFindOptions Options { get; } = new PdfTextFindOptions();

        public PdfTextFinder(PdfPageBase page) { _page = page; }

        public List<PdfTextFragment> Find(string text)
        {
            throw new NotSupportedException("Searching text on a PDF page is not done by this replacement of Spire.Pdf.");
        }
    }
}
