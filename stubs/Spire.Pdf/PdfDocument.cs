// Stand-in for Spire.Pdf's PdfDocument, PdfPageBase and page collection (Spire.Pdf is not served
// here): loading, adding, appending and saving PDF pages, bookmarks and annotations, handing the
// work on to PDFsharp. What no served package does (reading XPS, writing SVG/HTML, rendering a
// page to an image) throws NotSupportedException and says so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
        /// XPS to PDF: no served package (PDFsharp 6 included) reads XPS, so this throws.
        /// </summary>
        public void LoadFromXPS(Stream stream)
        {
            throw new NotSupportedException("XPS to PDF conversion is not available: no served package reads XPS (the Spire.Pdf stand-in hands PDF work on to PDFsharp, which writes PDF only).");
        }

        public void LoadFromXPS(string fileName)
        {
            throw new NotSupportedException("XPS to PDF conversion is not available: no served package reads XPS (the Spire.Pdf stand-in hands PDF work on to PDFsharp, which writes PDF only).");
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
            if (fileFormat != FileFormat.PDF) throw NotWritable(fileFormat);
            File.WriteAllBytes(fileName, Snapshot(true));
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

        /// <summary>Saves pages startIndex..endIndex (0-based) as their own file.</summary>
        public void SaveToFile(string fileName, int startIndex, int endIndex, FileFormat fileFormat)
        {
            if (fileFormat != FileFormat.PDF) throw NotWritable(fileFormat);
            using var ms = new MemoryStream(Snapshot(true));
            SharpDoc source = PdfReader.Open(ms, PdfDocumentOpenMode.Import);
            var part = new SharpDoc();
            for (int i = startIndex; i <= endIndex && i < source.PageCount; i++) part.AddPage(source.Pages[i]);
            part.Save(fileName);
        }

        /// <summary>Rendering a PDF page to a bitmap: no served package rasterises PDF, so this throws.</summary>
        public System.Drawing.Image SaveAsImage(int pageIndex, PdfImageType type)
        {
            throw new NotSupportedException("Rendering a PDF page to an image is not available: no served package rasterises PDF (PDFsharp writes and edits PDF only).");
        }

        private static NotSupportedException NotWritable(FileFormat fileFormat) =>
            new NotSupportedException($"Saving a PDF as {fileFormat} is not available: no served package converts PDF to {fileFormat} (PDFsharp writes PDF only).");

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

        public PdfPageBase Add(SizeF size) => Add(size, new PdfMargins(0));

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

        public SizeF Size => ActualSize;

        public PdfAnnotationCollection AnnotationsWidget => new PdfAnnotationCollection(this);

        /// <summary>The page as a form that can be drawn onto another page.</summary>
        public PdfTemplate CreateTemplate() => new PdfTemplate(this);
    }
}
