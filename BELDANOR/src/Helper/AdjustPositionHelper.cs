using BELDANOR.Enums;
using System.Windows;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Places a label canvas in its Grid cell from the dock of a text orientation: the first part
    /// of the name (Top, Center, Bottom) gives the vertical, the second (Left, Right, none =
    /// centre) the horizontal alignment.
    /// </summary>
    public static class AdjustPositionHelper
    {
        public static VerticalAlignment Vertical(TextOrientation dock)
        {
            switch (dock)
            {
                case TextOrientation.Top:
                case TextOrientation.TopLeft:
                case TextOrientation.TopRight:
                    return VerticalAlignment.Top;
                case TextOrientation.Bottom:
                case TextOrientation.BottomLeft:
                case TextOrientation.BottomRight:
                    return VerticalAlignment.Bottom;
            }
            return VerticalAlignment.Center;
        }

        public static HorizontalAlignment Horizontal(TextOrientation dock)
        {
            switch (dock)
            {
                case TextOrientation.TopLeft:
                case TextOrientation.CenterLeft:
                case TextOrientation.BottomLeft:
                    return HorizontalAlignment.Left;
                case TextOrientation.TopRight:
                case TextOrientation.CenterRight:
                case TextOrientation.BottomRight:
                    return HorizontalAlignment.Right;
            }
            return HorizontalAlignment.Center;
        }
    }
}
