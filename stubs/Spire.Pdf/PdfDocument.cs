// Stand-in for Spire.Pdf's PdfDocument, PdfPageBase and page collection (Spire.Pdf is not served
// here): loading, adding, appending and saving PDF pages, bookmarks and annotations, handing the
// work on to PDFsharp. XPS, SVG and HTML are a plain stand-in, no renderer: LoadFromXPS adds one
// blank page of each FixedPage's Width and Height, and SVG/HTML saving writes blank pages of the
// pages' sizes. Rendering a page to an image is not done (throws NotSupportedException).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using PdfSharp.Pdf.IO;
using Spire.Pdf.Annotations;
using Spire.Pdf.Bookmarks;
using Spire.Pdf.Graphics;
using SharpDoc = PdfSharp.Pdf.PdfDocument;
using SharpPage = PdfSharp.Pdf.PdfPage;

namespace Spire.Pdf
{
    public enum FileFormat { PDF, XPS, SVG, HTML, DOCX, XLSX }

    public class PdfDocument : IDisposable
    {
        internal SharpDoc Doc { get; private set; } = new SharpDoc();

        public PdfDocument() { }

        public PdfDocument(string fileName) { LoadFromFile(fileName); }

        public PdfPageCollection Pages => new PdfPageCollection(this);

        // Spire keeps bookmarks apart from the pages; they become PDF outlines when the file is saved
        internal readonly List<PdfBookmark> RootBookmarks = new List<PdfBookmark>();

        public PdfBookmarkCollection Bookmarks => new PdfBookmarkCollection(RootBookmarks);

        /// <summary>Reads the PDF file (into memory, so the same path may be saved over).</summary>
        public void LoadFromFile(string fileName)
        {
            using var ms = new MemoryStream(File.ReadAllBytes(fileName));
            Doc = PdfReader.Open(ms, PdfDocumentOpenMode.Modify);
        }

        /// <summary>
        /// Reads the XPS package from the start of the stream and follows its fixed document
        /// sequence to each FixedPage in order: one blank page per FixedPage, whose ActualSize is
        /// the FixedPage's Width and Height unchanged. Stand-in: the page content is not drawn.
        /// </summary>
        public void LoadFromXPS(Stream stream)
        {
            stream.Position = 0;
            using var zip = new ZipArchive(stream, ZipArchiveMode.Read, true);
            Doc = new SharpDoc();
            XElement root = XpsPart(zip, "_rels/.rels");
            string sequence = XpsTarget("", root.Elements().First(r => ((string)r.Attribute("Type")).EndsWith("/fixedrepresentation")), "Target");
            foreach (XElement docRef in XpsPart(zip, sequence).Elements().Where(e => e.Name.LocalName == "DocumentReference"))
            {
                string document = XpsTarget(sequence, docRef, "Source");
                foreach (XElement content in XpsPart(zip, document).Elements().Where(e => e.Name.LocalName == "PageContent"))
                {
                    XElement fixedPage = XpsPart(zip, XpsTarget(document, content, "Source"));
                    SharpPage page = Doc.AddPage();
                    page.Width = PdfSharp.Drawing.XUnit.FromPoint(double.Parse((string)fixedPage.Attribute("Width"), CultureInfo.InvariantCulture));
                    page.Height = PdfSharp.Drawing.XUnit.FromPoint(double.Parse((string)fixedPage.Attribute("Height"), CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>The part's name in the package: the reference resolved against the referring part.</summary>
        private static string XpsTarget(string fromPart, XElement reference, string attribute) =>
            Uri.UnescapeDataString(new Uri(new Uri("http://xps/" + fromPart), (string)reference.Attribute(attribute)).AbsolutePath.TrimStart('/'));

        private static XElement XpsPart(ZipArchive zip, string name)
        {
            ZipArchiveEntry entry = zip.Entries.First(e => string.Equals(Uri.UnescapeDataString(e.FullName), name, StringComparison.OrdinalIgnoreCase));
            using Stream part = entry.Open();
            return XElement.Load(part);
        }

        /// <summary>Appends copies of all pages of the other document.</summary>
        public void AppendPage(PdfDocument document)
        {
            // PDFsharp imports pages only from a document opened for import: go through a copy
            using var ms = new MemoryStream(document.Snapshot(false));
            SharpDoc source = PdfReader.Open(ms, PdfDocumentOpenMode.Import);
            foreach (SharpPage page in source.Pages) Doc.AddPage(page);
        }

        public void SaveToFile(string fileName) => SaveToFile(fileName, FileFormat.PDF);

        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            if (fileFormat == FileFormat.SVG) { SaveSvg(fileName, 0, Doc.PageCount - 1); return; }
            if (fileFormat == FileFormat.HTML) { SaveHtml(fileName); return; }
            if (fileFormat != FileFormat.PDF) throw NotWritable(fileFormat);
            File.WriteAllBytes(fileName, Snapshot(true));
        }

        /// <summary>
        /// Stand-in, no renderer: each page startIndex..endIndex (0-based) as a blank SVG of its
        /// size in points. The first goes to fileName, the next ones beside it as name_2.svg, name_3.svg, ...
        /// </summary>
        private void SaveSvg(string fileName, int startIndex, int endIndex)
        {
            for (int i = startIndex; i <= endIndex && i < Doc.PageCount; i++)
            {
                string name = i == startIndex ? fileName
                    : Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "_" + (i - startIndex + 1) + Path.GetExtension(fileName));
                string w = Doc.Pages[i].Width.Point.ToString(CultureInfo.InvariantCulture), h = Doc.Pages[i].Height.Point.ToString(CultureInfo.InvariantCulture);
                File.WriteAllText(name, $"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{w}pt\" height=\"{h}pt\" viewBox=\"0 0 {w} {h}\"></svg>\n");
            }
        }

        /// <summary>Stand-in, no renderer: one HTML file with one blank block of each page's size.</summary>
        private void SaveHtml(string fileName)
        {
            var html = new StringBuilder("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"></head>\n<body>\n");
            foreach (SharpPage page in Doc.Pages)
                html.Append(FormattableString.Invariant($"<div style=\"width:{page.Width.Point}pt;height:{page.Height.Point}pt;margin:8pt auto;border:1px solid #999;background:#fff\"></div>\n"));
            File.WriteAllText(fileName, html.Append("</body>\n</html>\n").ToString());
        }

        /// <summary>
        /// The document as PDF bytes. PDFsharp closes a document for good once it is saved, so the
        /// document is read back from these bytes and stays usable (pages are found by index).
        /// </summary>
        internal byte[] Snapshot(bool withBookmarks)
        {
            if (withBookmarks)
                foreach (PdfBookmark bookmark in RootBookmarks) bookmark.AddTo(Doc.Outlines);
            using var ms = new MemoryStream();
            Doc.Save(ms, false);
            byte[] bytes = ms.ToArray();
            Doc = PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);
            if (withBookmarks) Doc.Outlines.Clear();
            return bytes;
        }

        /// <summary>Saves pages startIndex..endIndex (0-based) as SVG (the one format its caller asks for).</summary>
        public void SaveToFile(string fileName, int startIndex, int endIndex, FileFormat fileFormat)
        {
            if (fileFormat != FileFormat.SVG) throw NotWritable(fileFormat);
            SaveSvg(fileName, startIndex, endIndex);
        }

        /// <summary>Rendering a PDF page to a bitmap: this replacement does not do it, so this throws.</summary>
        public System.Drawing.Image SaveAsImage(int pageIndex, PdfImageType type)
        {
            throw new NotSupportedException("Rendering a PDF page to an image is not done by this replacement of Spire.Pdf.");
        }

        private static NotSupportedException NotWritable(FileFormat fileFormat) =>
            new NotSupportedException($"Saving a PDF as {fileFormat} is not done by this replacement of Spire.Pdf.");

        public void Close() => Doc.Close();

        public void Dispose() => Doc.Dispose();
    }

    public class PdfPageCollection : IEnumerable<PdfPageBase>
    {
        private readonly PdfDocument _owner;
        internal PdfPageCollection(PdfDocument owner) { _owner = owner; }

        public int Count => _owner.Doc.PageCount;

        public PdfPageBase this[int index] => new PdfPageBase(_owner, index);

        /// <summary>A new page of the size in points; the margins only matter for Spire's own layout.</summary>
        public PdfPageBase Add(SizeF size, PdfMargins margins)
        {
            SharpPage page = _owner.Doc.AddPage();
            page.Width = PdfSharp.Drawing.XUnit.FromPoint(size.Width);
            page.Height = PdfSharp.Drawing.XUnit.FromPoint(size.Height);
            return new PdfPageBase(_owner, _owner.Doc.PageCount - 1);
        }

        public IEnumerator<PdfPageBase> GetEnumerator()
        {
            for (int i = 0; i < _owner.Doc.PageCount; i++) yield return new PdfPageBase(_owner, i);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfPageBase
    {
        internal PdfDocument Owner { get; }
        internal int Index { get; }
        internal SharpPage Page => Owner.Doc.Pages[Index];
        internal PdfPageBase(PdfDocument owner, int index) { Owner = owner; Index = index; }

        /// <summary>The page size in points.</summary>
        public SizeF ActualSize => new SizeF((float)Page.Width.Point, (float)Page.Height.Point);

        public PdfAnnotationCollection AnnotationsWidget => new PdfAnnotationCollection(this);

        public PdfCanvas Canvas => new PdfCanvas(this);

        /// <summary>The page as a form that can be drawn onto another page.</summary>
        public PdfTemplate CreateTemplate() => new PdfTemplate(this);
    }
}
