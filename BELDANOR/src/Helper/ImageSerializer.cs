/*
 * Converts image settings to text for saving. An ImageLink enum and a WPF Stretch value each map
 * to the digits "0" to "3" and back, and a BitmapSource becomes a Base64 string of PNG bytes. The
 * two enum pairs are independent codes, so the same digit means different things depending on
 * which method reads it. Unmatched input falls back to a default member.
 */
using BELDANOR.Enums;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BELDANOR.Helper
{
    public class ImageSerializer
    {

        /// <summary>
        /// Image becomes "0" and Image1 to Image3 become "1" to "3"; any other member gives "0".
        /// </summary>
        public static string LinkSerialize(BELDANOR.Enums.ImageLink link)
        {
            if (link == ImageLink.Image)
            {
                return "0";
            }
            else if (link == ImageLink.Image1)
            {
                return "1";
            }
            else if (link == ImageLink.Image2)
            {
                return "2";
            }
            else if (link == ImageLink.Image3)
            {
                return "3";
            }

            return "0";
        }

        /// <summary>
        /// Null or unknown text reads back as Image, the same member that "0" maps to.
        /// </summary>
        public static BELDANOR.Enums.ImageLink LinkDeserialize(string link)
        {
            if (link == "0")
            {
                return ImageLink.Image;
            }
            else if (link == "1")
            {
                return ImageLink.Image1;
            }
            else if (link == "2")
            {
                return ImageLink.Image2;
            }
            else if (link == "3")
            {
                return ImageLink.Image3;
            }

            return ImageLink.Image;
        }

        /// <summary>
        /// None, Fill, Uniform and UniformToFill take "0" to "3" in that order; any other value
        /// gives "0".
        /// </summary>
        public static string StretchSerialize(Stretch link)
        {
            if (link == Stretch.None)
            {
                return "0";
            }
            else if (link == Stretch.Fill)
            {
                return "1";
            }
            else if (link == Stretch.Uniform)
            {
                return "2";
            }
            else if (link == Stretch.UniformToFill)
            {
                return "3";
            }

            return "0";
        }

        /// <summary>
        /// Unrecognised text yields Uniform while "0" yields None, so an unreadable value and a
        /// stored None load differently.
        /// </summary>
        public static System.Windows.Media.Stretch StretchDeserialize(string link)
        {
            if (link == "0")
            {
                return Stretch.None;
            }
            else if (link == "1")
            {
                return Stretch.Fill;
            }
            else if (link == "2")
            {
                return Stretch.Uniform;
            }
            else if (link == "3")
            {
                return Stretch.UniformToFill;
            }

            return Stretch.Uniform;
        }

        /// <summary>
        /// Encodes source as a one-frame PNG into a memory stream and returns those bytes as a
        /// Base64 string; the stream is disposed once the string is built.
        /// </summary>
        public static string BitmapSourceToBase64(System.Windows.Media.Imaging.BitmapSource source)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(source));

            using (var ms = new MemoryStream())
            {
                encoder.Save(ms);
                return System.Convert.ToBase64String(ms.ToArray());
            }
        }

    }
}
