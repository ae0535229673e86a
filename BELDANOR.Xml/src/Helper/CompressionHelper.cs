using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;

namespace BELDANOR.Xml.Helper;

/// <summary>
/// Stores an XElement as gzip-compressed UTF-8 XML encoded as Base64, suitable for a text attribute
/// or value.
/// </summary>
public static class CompressionHelper
{
    public static string XElementToCompressedBase64(XElement element)
    {
        // Convert XElement to a string
        string xmlString = element.ToString(SaveOptions.DisableFormatting);

        // Convert the XML string to a byte array
        byte[] originalBytes = Encoding.UTF8.GetBytes(xmlString);

        // We'll use a MemoryStream and GZipStream to compress the data
        using (var msOutput = new MemoryStream())
        {
            // The GZipStream must be disposed before ToArray; until then the gzip footer and
            // buffered data are not written to msOutput.
            using (var gzipStream = new GZipStream(msOutput, CompressionLevel.Optimal))
            {
                // Write the original bytes to the GZipStream
                gzipStream.Write(originalBytes, 0, originalBytes.Length);
            } // End of using block will flush and close the GZipStream

            // Get the compressed bytes and convert to Base64 string
            return Convert.ToBase64String(msOutput.ToArray());
        } // End of using block will dispose of the MemoryStream          
    }

    /// <summary>
    /// Exact reverse of XElementToCompressedBase64; bad Base64, bad gzip data or bad XML each
    /// throw.
    /// </summary>
    public static XElement CompressedBase64ToXElement(string base64)
    {
        // Convert the Base64 string back to a byte array
        byte[] compressedBytes = Convert.FromBase64String(base64);

        // We'll use a MemoryStream and GZipStream to decompress the data
        using (var msInput = new MemoryStream(compressedBytes))
        using (var gzipStream = new GZipStream(msInput, CompressionMode.Decompress))
        using (var msOutput = new MemoryStream())
        {
            // Copy the decompressed data into the output MemoryStream
            gzipStream.CopyTo(msOutput);

            // Get the decompressed bytes and convert to an XML string
            string xmlString = Encoding.UTF8.GetString(msOutput.ToArray());

            // Convert the XML string back to an XElement
            return XElement.Parse(xmlString);
        }
    }

    /// <summary>
    /// Same decoding as CompressedBase64ToXElement but without parsing, so non-XML payloads can be
    /// read too.
    /// </summary>
    public static string CompressedBase64ToString(string base64)
    {
        // Convert the Base64 string back to a byte array
        byte[] compressedBytes = Convert.FromBase64String(base64);

        // We'll use a MemoryStream and GZipStream to decompress the data
        using (var msInput = new MemoryStream(compressedBytes))
        using (var gzipStream = new GZipStream(msInput, CompressionMode.Decompress))
        using (var msOutput = new MemoryStream())
        {
            // Copy the decompressed data into the output MemoryStream
            gzipStream.CopyTo(msOutput);

            // Get the decompressed bytes and convert to an XML string
            string xmlString = Encoding.UTF8.GetString(msOutput.ToArray());

            // Return the XML string
            return xmlString;
        }
    }
}
