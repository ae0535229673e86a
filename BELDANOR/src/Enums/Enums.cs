/*
 * Declares the enumerations the drawing code shares for page kinds, text and image bindings, text
 * styling and alignment, docking, edge anchors and symbols, line routing and gradients. Most
 * members take implicit values counted from zero in declaration order. The first member of each
 * enum is therefore the value of an uninitialised field, and inserting or reordering members
 * renumbers every member after it. LineStyle, EdgeLineStyle and GradientAttribute pin their values
 * explicitly, and DockingPosition carries readable labels through DescriptionAttribute.
 */
using System.ComponentModel;
using System.Windows;

namespace BELDANOR.Enums
{
    /// <summary>
    /// None is declared last, so its value is 3 and an unset SchemaCanvasPageType field reads as
    /// Library, not None.
    /// </summary>
    public enum SchemaCanvasPageType
    {
        Library,
        Template,
        Default,
        None
    }
    /// <summary>
    /// Values follow declaration order, so Image is 2 while Image1 is 0.
    /// </summary>
    public enum ImageLink
    {
        Image1,
        Image2,
        Image,
        Image3
    }
    public enum ArrowSymbol
    {
        None,
        Arrow,
        Diamond,
    }
    /// <summary>
    /// Implicit numbering: Text is 0, PAGE_R1 is 11 and PAGE_R30 is 40, and PAGE_RC1 follows at 41.
    /// Inserting a member shifts every value after it.
    /// </summary>
    public enum TextLink
    {
        Text,

        PAGE_KEY_GENERATED_1,

        PAGE_KEY_GENERATED_2,

        PAGE_ID,

        PAGE_PATH,

        PAGE_NAME,

        PAGE_DESCRIPTION,

        PAGE_ASP_NAME,

        PAGE_ASP_DESCRIPTION,

        PAGE_SYSTEM_NAME,

        PAGE_SYSTEM_DESCRIPTION,

        PAGE_R1,

        PAGE_R2,

        PAGE_R3,

        PAGE_R4,

        PAGE_R5,

        PAGE_R6,

        PAGE_R7,

        PAGE_R8,

        PAGE_R9,

        PAGE_R10,

        PAGE_R11,

        PAGE_R12,

        PAGE_R13,

        PAGE_R14,

        PAGE_R15,

        PAGE_R16,

        PAGE_R17,

        PAGE_R18,

        PAGE_R19,

        PAGE_R20,

        PAGE_R21,

        PAGE_R22,

        PAGE_R23,

        PAGE_R24,

        PAGE_R25,

        PAGE_R26,

        PAGE_R27,

        PAGE_R28,

        PAGE_R29,

        PAGE_R30,

        PAGE_RC1,

        PAGE_RC2,

        PAGE_RC3,

        PAGE_RC4,

        PAGE_RC5,

        PAGE_RC6,

        PAGE_RC7,

        PAGE_RC8,

        PAGE_RC9,

        PAGE_RC10,

        PAGE_RC11,

        PAGE_RC12,

        PAGE_RC13,

        PAGE_RC14,

        PAGE_RC15,

        PAGE_RC16,

        PAGE_RC17,

        PAGE_RC18,

        PAGE_RC19,

        PAGE_RC20,

        PAGE_RC21,

        PAGE_RC22,

        PAGE_RC23,

        PAGE_RC24,

        PAGE_RC25,

        PAGE_RC26,

        PAGE_RC27,

        PAGE_RC28,

        PAGE_RC29,

        PAGE_RC30,

        KEY_PROPERTY,

        KEY_BUILDING,

        KEY_ASP,

        KEY_ASP_NAME,

        KEY_ASP_DESCRIPTION,

        KEY_CPU,

        KEY_INSTALLATION,

        KEY_ASSEMBLY,

        KEY_SYSTEM,

        KEY_SYSTEM_NAME,

        KEY_SYSTEM_DESCRIPTION,

        KEY_TYP,

        KEY_LEVEL,

        KEY_ROOM,

        PAGE_PAGE,

        PAGE_PAGES,

        PAGE_INDEX_1,

        PAGE_INDEX_2,

        COMPONENT_KEY,

        COMPONENT_COUNTER,

        COMPONENT_KEYCOUNTER,

        COMPONENT_KEYGENERATED,

        COMPONENT_FUNCTIONTEXT,

        COMPONENT_TECHNICALSPECIFICATION,

        COMPONENT_INSTALLATION,

        COMPONENT_FUNCTIONPLACE,

        COMPONENT_ENGRAVED,

        COMPONENT_ROOM,

        COMPONENT_LEVEL,

        COMPONENT_SEGMENT,

        COMPONENT_SYMBOL,
    }

    /// <summary>
    /// Normal is 5. The first five members have the same names and values as DecorationCustom.
    /// </summary>
    public enum TextDecorationCustom
    {
        None,

        Baseline,

        Underline,

        OverLine,

        Strikethrough,
        Normal
    }

    /// <summary>
    /// Right is 0, so default(TextAlign) is Right rather than Left.
    /// </summary>
    public enum TextAlign
    {
        Right,
        Left,
        Center
    }

    public enum TextAlignEdge
    {
        Right,
        Left,
        Bottom,
        Top
    }

    /// <summary>
    /// Right is 0, so an unset DockOrientation is Right, and None is 6.
    /// </summary>
    public enum DockOrientation
    {
        Right,

        Left,

        Bottom,

        Top,

        Center,

        Hidden,

        None
    }

    public enum DockInfoOrientation
    {
        Top_Right,

        Top_Left,

        Bottom_Right,

        Bottom_Left,

        Auto,

        Hidden
    }

    public enum DockCombOrientation
    {
        Right,

        Left,

        Bottom,

        Top,

        Hidden
    }

    public enum DockFunction
    {
        Start,

        End
    }

    /// <summary>
    /// The Description text is the readable label and must be read through reflection on
    /// DescriptionAttribute. ToString still returns the member name, such as Top_Center.
    /// </summary>
    public enum DockingPosition
    {
        [Description("Top")]
        Top_Center,

        [Description("Top Left")]
        Top_Left,

        [Description("Top Right")]
        Top_Right,

        [Description("Bottom")]
        Bottom_Center,

        [Description("Bottom Left")]
        Bottom_Left,

        [Description("Bottom Right")]
        Bottom_Right,

        [Description("Center")]
        Center_Center,

        [Description("Center Left")]
        Center_Left,

        [Description("Center Right")]
        Center_Right
    }

    /// <summary>
    /// The anchor codes TL through B take the values 0 to 12, so the symbol members that follow
    /// start at 13: None is 13 and Curve is 22. A name shared with EdgeSymbolStyle therefore
    /// differs by 13; Diamond is 16 here and 3 there, so casting through the integer does not keep
    /// the name.
    /// </summary>
    public enum EdgeStyle
    {
        /// <summary>
        /// TopLeft
        /// </summary>
        TL,

        /// <summary>
        /// TopCenter
        /// </summary>
        TC,

        /// <summary>
        /// TopRight
        /// </summary>
        TR,

        /// <summary>
        /// CenterLeft
        /// </summary>
        CL,

        /// <summary>
        /// CenterCenter
        /// </summary>
        CC,

        /// <summary>
        /// CenterRight
        /// </summary>
        CR,

        /// <summary>
        /// BottomLeft
        /// </summary>
        BL,

        /// <summary>
        /// BottomCenter
        /// </summary>
        BC,

        /// <summary>
        /// BottomRight
        /// </summary>
        BR,

        /// <summary>
        /// Left
        /// </summary>
        L,

        /// <summary>
        /// Right
        /// </summary>
        R,

        /// <summary>
        /// Top
        /// </summary>
        T,

        /// <summary>
        /// Bottom
        /// </summary>
        B,
        /// <summary>
        /// The symbol styles of xEdge; EdgeSerializer stores them as codes "0" to "9".
        /// </summary>
        None,
        Point,
        Ellipse,
        Diamond,
        Arrow_Right,
        Arrow_Left,
        Arrow_Top,
        Arrow_Bottom,
        Angle,
        Curve
    }

    /// <summary>
    /// Same symbol names as the tail of EdgeStyle without Curve, numbered from 0, so Angle is 8.
    /// </summary>
    public enum EdgeSymbolStyle
    {
        None,
        Point,
        Ellipse,
        Diamond,
        Arrow_Right,
        Arrow_Left,
        Arrow_Top,
        Arrow_Bottom,
        Angle
    }

    /// <summary>
    /// The explicit values leave 9 to 19 unassigned, so a loop over 0 to 8 never reaches special at
    /// 20.
    /// </summary>
    public enum LineStyle
    {
        direct = 0,
        curve_top = 1,
        curve_bottom = 2,
        bezier_horizontal = 3,
        bezier_verical = 4,
        rect_top = 5,
        rect_bottom = 6,
        rect_horizontal = 7,
        rect_vertical = 8,
        special = 20
    }

    /// <summary>
    /// The numbers do not match LineStyle for the same names; bezier_horizontal is 1 here and 3
    /// there, so map between the two by name, not by integer.
    /// </summary>
    public enum EdgeLineStyle
    {
        direct = 0,
        bezier_horizontal = 1,
        bezier_verical = 2,
        wire = 3,
        Default = 4,
    }

    public enum GradientAttribute
    {
        Fill = 0,
        Stroke = 1
    }

    /// <summary>
    /// Angular is 0 and is the default.
    /// </summary>
    public enum ConnectionStyle
    {
        Angular,
        Round
    }
}
