using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace BELDANOR.Helper
{
    public class PluginHelper
    {
        /// <summary>
        /// Reads the shell-link header flags at 0x14; bit 1 means an item-ID list follows the
        /// 0x4C-byte header, preceded by its 16-bit size, which is skipped. The local base path is
        /// stored in the ANSI code page, read here as the one of the current culture.
        /// </summary>
        public static string GetLnkTargetPath(string filepath)
        {
            using (var fileStream = File.OpenRead(filepath))
            using (var reader = new BinaryReader(fileStream))
            {
                fileStream.Seek(0x14, SeekOrigin.Begin);
                uint flags = reader.ReadUInt32();
                fileStream.Seek(0x4C, SeekOrigin.Begin);

                if ((flags & 1) == 1)
                {
                    ushort skip = reader.ReadUInt16();
                    fileStream.Seek(skip, SeekOrigin.Current);
                }

                // The target text length comes from the gap between two offsets read here, minus
                // 2; it is decoded in the ANSI code page of the current culture.
                uint fileStart = reader.ReadUInt32();
                fileStream.Seek(12, SeekOrigin.Current);

                uint localVolOffset = reader.ReadUInt32();
                fileStream.Seek(localVolOffset - 0x14, SeekOrigin.Current);

                uint fileLength = fileStart - localVolOffset - 2;
                byte[] fileBytes = reader.ReadBytes((int)fileLength);
                return CodePagesEncodingProvider.Instance.GetEncoding(CultureInfo.CurrentCulture.TextInfo.ANSICodePage).GetString(fileBytes, 0, fileBytes.Length);
            }
        }

        /// <summary>
        /// Walks the link sections in order: bit 1 skips the ID list, bit 2 skips the link info
        /// whose 32-bit size includes its own four bytes, and bit 4 marks the description string.
        /// </summary>
        public static string GetLnkComment(string filepath)
        {
            using (var fileStream = File.OpenRead(filepath))
            using (var reader = new BinaryReader(fileStream))
            {
                fileStream.Seek(0x14, SeekOrigin.Begin);

                uint flags = reader.ReadUInt32();
                fileStream.Seek(0x4C, SeekOrigin.Begin);

                if ((flags & 1) == 1)
                {
                    ushort skip = reader.ReadUInt16();
                    fileStream.Seek(skip, SeekOrigin.Current);
                }

                if ((flags & 2) == 2)
                {
                    uint skip = reader.ReadUInt32();
                    fileStream.Seek(skip - 4, SeekOrigin.Current);
                }

                if ((flags & 4) == 4)
                {
                    // The stored length counts UTF-16 characters, so it is doubled to get bytes; a
                    // zero length gives an empty string.
                    int descriptionStringLenght = reader.ReadUInt16() * 2;
                    if (descriptionStringLenght > 0)
                    {
                        byte[] fileBytes = reader.ReadBytes(descriptionStringLenght);
                        return Encoding.Unicode.GetString(fileBytes);
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the first two {...} contents in order; missing ones come back empty, extra ones
        /// are ignored, and matching is non-greedy so "{a}{b}" gives "a" and "b".
        /// </summary>
        public static (string p1, string p2) ParseTwoBracedValues(string comment)
        {
            // Find all text between curly braces
            MatchCollection matches = Regex.Matches(comment, @"\{(.*?)\}");
    
            // Extract the values, handling cases where there might be fewer than 2 matches
            string p1 = matches.Count > 0 ? matches[0].Groups[1].Value : string.Empty;
            string p2 = matches.Count > 1 ? matches[1].Groups[1].Value : string.Empty;
    
            return (p1, p2);
        }
    }
}
