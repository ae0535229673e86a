// Stand-in for Spire.Pdf's PdfCompressor (Spire.Pdf is not served here): re-saves a PDF file with
// its streams compressed as far as PDFsharp can (content and object streams, best Flate mode).
// PDFsharp does not resample images or subset fonts again, so the image and font options are kept
// but change nothing.
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Spire.Pdf.Conversion.Compression
{
    public enum ImageQuality { Low, Medium, High }

    public class TextCompressionOptions
    {
        public bool CompressFonts { get; set; }
    }

    public class ImageCompressionOptions
    {
        public ImageQuality ImageQuality { get; set; } = ImageQuality.High;
        public bool ResizeImages { get; set; }
        public bool CompressImage { get; set; }
    }

    public class CompressionOptions
    {
        public TextCompressionOptions TextCompressionOptions { get; } = new TextCompressionOptions();
        public ImageCompressionOptions ImageCompressionOptions { get; } = new ImageCompressionOptions();
    }

    public class PdfCompressor
    {
        private readonly string _fileName;

        public CompressionOptions Options { get; } = new CompressionOptions();

        public PdfCompressor(string fileName) { _fileName = fileName; }

        public void CompressToFile(string fileName)
        {
            PdfSharp.Pdf.PdfDocument doc;
            using (var ms = new MemoryStream(File.ReadAllBytes(_fileName)))
                doc = PdfReader.Open(ms, PdfDocumentOpenMode.Modify);
            doc.Options.NoCompression = false;
            doc.Options.CompressContentStreams = true;
            doc.Options.FlateEncodeMode = PdfFlateEncodeMode.BestCompression;
            doc.Save(fileName);
        }
    }
}
