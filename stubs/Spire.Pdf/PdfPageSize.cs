// Stand-in for Spire.Pdf's PdfPageSize (Spire.Pdf is not served here): the ISO A sizes in points
// (1 pt = 1/72 inch; 1 mm = 72 / 25.4 pt), portrait.
using System.Drawing;

namespace Spire.Pdf
{
    public static class PdfPageSize
    {
        private static SizeF Mm(float w, float h) => new SizeF(w * 72f / 25.4f, h * 72f / 25.4f);

        public static readonly SizeF A0 = Mm(841, 1189);
        public static readonly SizeF A1 = Mm(594, 841);
        public static readonly SizeF A2 = Mm(420, 594);
        public static readonly SizeF A3 = Mm(297, 420);
        public static readonly SizeF A4 = Mm(210, 297);
        public static readonly SizeF A5 = Mm(148, 210);
    }
}
