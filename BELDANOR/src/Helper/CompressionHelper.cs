using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;

namespace BELDANOR.Helper
{
    public static class CompressionHelper
    {
        public static string XElementToCompressedBase64(XElement element)
        {
            // Unformatted output keeps the stored text small; whitespace between elements is not
            // preserved.
            string xmlString = element.ToString(SaveOptions.DisableFormatting);
            byte[] uncompressedBytes = Encoding.UTF8.GetBytes(xmlString);

            using (MemoryStream outStream = new MemoryStream())
            {
                // The gzip stream must be disposed before reading outStream, since disposing
                // flushes the final compressed block and footer.
                using (GZipStream gzipStream = new GZipStream(outStream, CompressionLevel.Optimal))
                    gzipStream.Write(uncompressedBytes, 0, uncompressedBytes.Length);

                return Convert.ToBase64String(outStream.ToArray());
            }
        }

        /// <summary>
        /// Reverses XElementToCompressedBase64: Base64, then gzip, then UTF-8 XML. Invalid Base64,
        /// gzip or XML throws.
        /// </summary>
        public static XElement CompressedBase64ToXElement(string base64)
        {
            byte[] compressedBytes = Convert.FromBase64String(base64);

            using (MemoryStream inStream = new MemoryStream(compressedBytes))
            using (GZipStream gzipStream = new GZipStream(inStream, CompressionMode.Decompress))
            using (MemoryStream outStream = new MemoryStream())
            {
                gzipStream.CopyTo(outStream);
                string xmlString = Encoding.UTF8.GetString(outStream.ToArray());
                return XElement.Parse(xmlString);
            }
        }

        /// <summary>
        /// Same decoding but returns the raw text without parsing, so non-XML payloads also work.
        /// </summary>
        public static string CompressedBase64ToString(string base64)
        {
            byte[] compressedBytes = Convert.FromBase64String(base64);

            using (MemoryStream inStream = new MemoryStream(compressedBytes))
            using (GZipStream gzipStream = new GZipStream(inStream, CompressionMode.Decompress))
            using (MemoryStream outStream = new MemoryStream())
            {
                gzipStream.CopyTo(outStream);
                return Encoding.UTF8.GetString(outStream.ToArray());
            }
        }
    }
}
