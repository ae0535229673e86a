// Tests of Helper/ code that touches no WPF type. ExcelHelper, AmevHelper, FunctionlistExporter
// and BackupHelper are not run here: each of their jobs asks for its file through a Windows Forms
// dialog or reports through CustomMessageBox (a WPF window) inside the same method, so the JIT
// cannot compile them without the Windows desktop runtime.
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;
using BELDANOR.Helper;
using Xunit;

namespace BELDANOR.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Compression_RoundTripsXmlAndText()
        {
            var xml = new XElement("x.lpp", new XElement("x.lpo", new XAttribute("nm", "Pumpe ä"), "Text"));

            string packed = CompressionHelper.XElementToCompressedBase64(xml);

            Assert.Equal(xml.ToString(SaveOptions.DisableFormatting), CompressionHelper.CompressedBase64ToXElement(packed).ToString(SaveOptions.DisableFormatting));
            Assert.Equal("<x.lpp><x.lpo nm=\"Pumpe ä\">Text</x.lpo></x.lpp>", CompressionHelper.CompressedBase64ToString(packed));
        }

        [Fact]
        public void Compression_BadInputThrows()
        {
            Assert.Throws<FormatException>(() => CompressionHelper.CompressedBase64ToXElement("not base64!"));
            // Valid Base64 that is no gzip stream.
            Assert.Throws<InvalidDataException>(() => CompressionHelper.CompressedBase64ToString(Convert.ToBase64String(Encoding.UTF8.GetBytes("plain text"))));

            // A gzip stream of text that is no XML: the text reader still returns it.
            string packedText;
            using (var stream = new MemoryStream())
            {
                using (var gzip = new GZipStream(stream, CompressionLevel.Optimal))
                    gzip.Write(Encoding.UTF8.GetBytes("no xml"));
                packedText = Convert.ToBase64String(stream.ToArray());
            }
            Assert.Equal("no xml", CompressionHelper.CompressedBase64ToString(packedText));
            Assert.Throws<System.Xml.XmlException>(() => CompressionHelper.CompressedBase64ToXElement(packedText));
        }

        /// <summary>
        /// A shell link as Windows writes it: 0x4C header (flags at 0x14), item-ID list, link info
        /// with the local base path (in the ANSI code page, here Windows-1252), then the description
        /// string (UTF-16, counted in characters).
        /// Without <paramref name="idList"/> the link info follows the header directly.
        /// </summary>
        private static string WriteLnk(string target, string comment, bool idList = true)
        {
            string path = Path.Combine(Directory.CreateTempSubdirectory("lnk").FullName, "Plugin.lnk");
            using var writer = new BinaryWriter(File.Create(path));
            writer.Write(0x4C);
            writer.Write(new byte[0x10]);
            writer.Write((idList ? 1u : 0u) | 2u | 4u); // HasLinkTargetIDList | HasLinkInfo | HasName
            writer.Write(new byte[0x4C - 0x18]);
            if (idList)
            {
                writer.Write((ushort)6);
                writer.Write(new byte[6]);
            }
            byte[] targetBytes = CodePagesEncodingProvider.Instance.GetEncoding(1252).GetBytes(target);
            writer.Write(0x1C + targetBytes.Length + 2); // LinkInfoSize
            writer.Write(0x1C);                          // LinkInfoHeaderSize
            writer.Write(1);                             // VolumeIDAndLocalBasePath
            writer.Write(0);                             // VolumeIDOffset
            writer.Write(0x1C);                          // LocalBasePathOffset
            writer.Write(0);
            writer.Write(0x1C + targetBytes.Length + 1); // CommonPathSuffixOffset
            writer.Write(targetBytes);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((ushort)comment.Length);
            writer.Write(Encoding.Unicode.GetBytes(comment));
            return path;
        }

        [Fact]
        public void PluginLink_GivesTargetCommentAndItsTwoValues()
        {
            string lnk = WriteLnk(@"C:\Plugins\Tool.exe", "Tool {Export}{--silent}{ignored}");

            Assert.Equal(@"C:\Plugins\Tool.exe", PluginHelper.GetLnkTargetPath(lnk));
            string comment = PluginHelper.GetLnkComment(lnk);
            Assert.Equal("Tool {Export}{--silent}{ignored}", comment);
            Assert.Equal(("Export", "--silent"), PluginHelper.ParseTwoBracedValues(comment));
            Assert.Equal(("only", string.Empty), PluginHelper.ParseTwoBracedValues("{only}"));
        }

        [Fact]
        public void PluginLink_WithoutItemIdList_GivesTargetAndComment()
        {
            string lnk = WriteLnk(@"C:\Plugins\Tool.exe", "Tool {Export}", idList: false);

            Assert.Equal(@"C:\Plugins\Tool.exe", PluginHelper.GetLnkTargetPath(lnk));
            Assert.Equal("Tool {Export}", PluginHelper.GetLnkComment(lnk));
        }

        [Fact]
        public void PluginLink_TargetWithUmlaut_ReadsInTheAnsiCodePage()
        {
            string lnk = WriteLnk(@"C:\Plugins\Lüftung.exe", "Lüftung");

            Assert.Equal(@"C:\Plugins\Lüftung.exe", PluginHelper.GetLnkTargetPath(lnk));
        }
    }
}
