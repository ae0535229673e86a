/*
 * Text decoration and placement choices. DecorationCustom repeats TextDecorationCustom's first
 * five names with the same values 0 to 4, but has no Normal.
 */
namespace BELDANOR.QUAVOLIA.Helper
{
    public enum DecorationCustom
    {
        None,

        Baseline,

        Underline,

        OverLine,

        Strikethrough
    }

    public enum TextOrientation
    {
        Top,

        TopLeft,

        TopRight,

        Center,

        CenterLeft,

        CenterRight,

        Bottom,

        BottomLeft,

        BottomRight
    }
}
