/*
 * Turns an XElement into gzip-compressed Base64 text and back, so that XML can be kept as a
 * compact string. Compression writes the element's UTF-8 text through a GZipStream into memory.
 * The two readers reverse that path: one parses the result as XML and the other returns the raw
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace BELDANOR.Xml.Helper
{
    public static class CompressionHelper
    {
        public static string XElementToCompressedBase64(XElement element)
        {
            var result = Encoding.UTF8.GetBytes(element.ToString()); // Convert to Byte[]
            using var memoryStream = new MemoryStream(); // Initialize the GZipStream with MemoryStream.

            // leaveOpen is true so that closing the GZipStream does not dispose memoryStream,
            // which ToArray still needs.
            using var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true);
            gZipStream.Write(result, 0, result.Length); // Call the Write(Byte[], Int32, Int32) to compress the byte[].

            // Close flushes the last compressed block and the gzip footer. Reading the array
            // before this would give truncated data.
            gZipStream.Close();
            memoryStream.Position = 0;

            // Return GZipStream as a Base 64encoded UTF-8 String.
            byte[] compressedData = memoryStream.ToArray();
            return Convert.ToBase64String(compressedData);
        }

        public static XElement CompressedBase64ToXElement(string base64)
        {
            // Convert.FromBase64String throws FormatException if the text is not valid Base64.
            using var inputStream = new MemoryStream(Convert.FromBase64String(base64))
            {
                Position = 0
            };
            using var memoryStream = new MemoryStream();
            // GZipStream throws InvalidDataException if the bytes are not gzip data. CopyTo pulls
            // the whole payload into memory before any parsing starts.
            using var gZipStream = new GZipStream(inputStream, CompressionMode.Decompress);
            gZipStream.CopyTo(memoryStream);
            // Rewound so that XElement.Load reads from the first byte.
            memoryStream.Position = 0;
            var self = XElement.Load(memoryStream);

            return self;
        }
        
        public static string CompressedBase64ToString(string base64)
        {
            using var inputStream = new MemoryStream(Convert.FromBase64String(base64))
            {
                Position = 0
            };
            using var memoryStream = new MemoryStream();
            using var gZipStream = new GZipStream(inputStream, CompressionMode.Decompress);
            gZipStream.CopyTo(memoryStream);
            memoryStream.Position = 0;
            // StreamReader decodes as UTF-8 by default, which matches the encoding used when
            // compressing.
            var reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }
    }
}
