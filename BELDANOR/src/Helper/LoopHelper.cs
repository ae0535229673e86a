using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Helper;
/// <summary>
/// Converts loop drawing settings to and from the short numeric codes that are stored, and builds
/// the WPF shapes and labels for pins, junctions and contacts.
/// </summary>
public static class LoopHelper
{
    /// <summary>
    /// Only Display writes "1". Every other value, including ones added to the enum later, is
    /// stored as "0" and reads back as Default.
    /// </summary>
    public static string SerializeDisplays(Enums.LoopProcessings type)
    {
        if (type == Enums.LoopProcessings.Default)
            return "0";

        if (type == Enums.LoopProcessings.Display)
            return "1";

        return "0";
    }
    /// <summary>
    /// Codes other than "0" and "1", including null, read back as Default.
    /// </summary>
    public static Enums.LoopProcessings DeserializeLoopProcessing(string type)
    {
        if (type == "0") return Enums.LoopProcessings.Default;

        if (type == "1") return Enums.LoopProcessings.Display;

        return Enums.LoopProcessings.Default;
    }
    /// <summary>
    /// The codes have gaps (0–6, 10, 20–25, 50, 99). Stored values depend on these exact strings,
    /// so renumbering one changes how existing data reads back.
    /// </summary>
    public static string SerializeStyle(Enums.LoopPinStyle type)
    {
        if (type == Enums.LoopPinStyle.None) return "0";

        if (type == Enums.LoopPinStyle.Curve) return "1";

        if (type == Enums.LoopPinStyle.Angle) return "2";

        if (type == Enums.LoopPinStyle.Point) return "3";

        if (type == Enums.LoopPinStyle.Circle) return "4";

        if (type == Enums.LoopPinStyle.Diamond) return "5";

        if (type == Enums.LoopPinStyle.Disconnect) return "6";

        if (type == Enums.LoopPinStyle.Fuse) return "10";

        if (type == Enums.LoopPinStyle.Plug) return "20";

        if (type == Enums.LoopPinStyle.PlugReverse) return "21";

        if (type == Enums.LoopPinStyle.PlugMale) return "22";

        if (type == Enums.LoopPinStyle.PlugMaleReverse) return "23";

        if (type == Enums.LoopPinStyle.PlugFemale) return "24";

        if (type == Enums.LoopPinStyle.PlugFemaleReverse) return "25";

        if (type == Enums.LoopPinStyle.Data) return "50";

        if (type == Enums.LoopPinStyle.Default) return "99";

        // An enum value with no code here is written as "0" and reads back as None.
        return "0";
    }
    /// <summary>
    /// Unknown or null codes read back as Circle, not None, so an unrecognised stored value still
    /// draws a visible pin.
    /// </summary>
    public static Enums.LoopPinStyle DeserializeStyle(string type)
    {
        if (type == "0") return Enums.LoopPinStyle.None;

        if (type == "1") return Enums.LoopPinStyle.Curve;

        if (type == "2") return Enums.LoopPinStyle.Angle;

        if (type == "3") return Enums.LoopPinStyle.Point;

        if (type == "4") return Enums.LoopPinStyle.Circle;

        if (type == "5") return Enums.LoopPinStyle.Diamond;

        if (type == "6") return Enums.LoopPinStyle.Disconnect;

        if (type == "10") return Enums.LoopPinStyle.Fuse;

        if (type == "20") return Enums.LoopPinStyle.Plug;

        if (type == "21") return Enums.LoopPinStyle.PlugReverse;

        if (type == "22") return Enums.LoopPinStyle.PlugMale;

        if (type == "23") return Enums.LoopPinStyle.PlugMaleReverse;

        if (type == "24") return Enums.LoopPinStyle.PlugFemale;

        if (type == "25") return Enums.LoopPinStyle.PlugFemaleReverse;

        if (type == "50") return Enums.LoopPinStyle.Data;

        if (type == "99") return Enums.LoopPinStyle.Default;

        // This fallback differs from the "0" that SerializeStyle writes for unmapped values.
        return Enums.LoopPinStyle.Circle;
    }
    /// <summary>
    /// Line is the only value with a code, so every style is stored as "0".
    /// </summary>
    public static string SerializeDefintionStyle(Enums.LoopDefintionStyle type)
    {
        if (type == Enums.LoopDefintionStyle.Line)
            return "0";

        return "0";
    }
    public static Enums.LoopDefintionStyle DeserializeDefintionStyle(string type)
    {
        if (type == "0") return Enums.LoopDefintionStyle.Line;

        return Enums.LoopDefintionStyle.Line;
    }
    /// <summary>
    /// Codes 5 to 9 are unused. Pin is stored as "10".
    /// </summary>
    public static string SerializeLinkStyle(Enums.LoopLinkStyle type)
    {
        if (type == Enums.LoopLinkStyle.Anker) return "0";

        if (type == Enums.LoopLinkStyle.Arrow) return "1";

        if (type == Enums.LoopLinkStyle.ArrowInvers) return "2";

        if (type == Enums.LoopLinkStyle.Line) return "3";

        if (type == Enums.LoopLinkStyle.Wave) return "4";

        if (type == Enums.LoopLinkStyle.Pin) return "10";

        // An unmapped value is written as "0" (Anker) but reads back as Anker.
        return "0";
    }
    /// <summary>
    /// An unknown or null code reads back as Wave, while an unmapped enum value is written as "0"
    /// and reads back as Anker.
    /// </summary>
    public static Enums.LoopLinkStyle DeserializeLinkStyle(string type)
    {
        if (type == "0") return Enums.LoopLinkStyle.Anker;

        if (type == "1") return Enums.LoopLinkStyle.Arrow;

        if (type == "2") return Enums.LoopLinkStyle.ArrowInvers;

        if (type == "3") return Enums.LoopLinkStyle.Line;

        if (type == "4") return Enums.LoopLinkStyle.Wave;

        if (type == "10") return Enums.LoopLinkStyle.Pin;

        return Enums.LoopLinkStyle.Wave;
    }
    /// <summary>
    /// Contact codes are spaced (0, 20, 30, 35, 40, 45, 50), and DeserializeContactType must match
    /// them exactly.
    /// </summary>
    public static string SerializeContactType(Enums.LoopContactType type)
    {
        if (type == Enums.LoopContactType.Rectangle) return "0";

        if (type == Enums.LoopContactType.Switch) return "20";

        if (type == Enums.LoopContactType.Open) return "30";

        if (type == Enums.LoopContactType.Close) return "35";

        if (type == Enums.LoopContactType.OpenLoad) return "40";

        if (type == Enums.LoopContactType.CloseLoad) return "45";

        if (type == Enums.LoopContactType.Coil) return "50";

        return "0";
    }
    /// <summary>
    /// An unknown or null code reads back as Rectangle.
    /// </summary>
    public static Enums.LoopContactType DeserializeContactType(string type)
    {
        if (type == "0") return Enums.LoopContactType.Rectangle;

        if (type == "20") return Enums.LoopContactType.Switch;

        if (type == "30") return Enums.LoopContactType.Open;

        if (type == "35") return Enums.LoopContactType.Close;

        if (type == "40") return Enums.LoopContactType.OpenLoad;

        if (type == "45") return Enums.LoopContactType.CloseLoad;

        if (type == "50") return Enums.LoopContactType.Coil;

        return Enums.LoopContactType.Rectangle;
    }
    public static string SerializeMountStyle(Enums.MountStyle type)
    {
        if (type == Enums.MountStyle.Rectangle)
            return "0";

        if (type == Enums.MountStyle.Ellipse)
            return "1";

        if (type == Enums.MountStyle.Path)
            return "2";

        return "0";
    }
    public static Enums.MountStyle DeserializeMountStyle(string type)
    {
        if (type == "0") return Enums.MountStyle.Rectangle;

        if (type == "1") return Enums.MountStyle.Ellipse;

        if (type == "2") return Enums.MountStyle.Path;

        return Enums.MountStyle.Rectangle;
    }
    public static string SerializeJoin(Enums.LoopJoin type)
    {
        if (type == Enums.LoopJoin.Internal) return "0";

        if (type == Enums.LoopJoin.InternalExternal) return "1";

        if (type == Enums.LoopJoin.External) return "2";

        if (type == Enums.LoopJoin.Component) return "3";

        return "0";
    }
    public static Enums.LoopJoin DeserializeJoin(string type)
    {
        if (type == "1") return Enums.LoopJoin.InternalExternal;

        if (type == "2") return Enums.LoopJoin.External;

        if (type == "3") return Enums.LoopJoin.Component;

        return Enums.LoopJoin.Internal;
    }
    public static Enums.LoopPlace DeserializePlace(string type)
    {
        if (type == "1") return Enums.LoopPlace.MotorReference;

        if (type == "2") return Enums.LoopPlace.Modul;

        if (type == "3") return Enums.LoopPlace.ModulReference;

        if (type == "4") return Enums.LoopPlace.External;

        return Enums.LoopPlace.Motor;
    }
    public static string SerializeShield(Enums.LoopShield type)
    {
        if (type == Enums.LoopShield.None) return "0";

        if (type == Enums.LoopShield.Before) return "1";

        if (type == Enums.LoopShield.After) return "2";

        return "0";
    }
    public static Enums.LoopShield DeserializeShield(string type)
    {
        if (type == "0") return Enums.LoopShield.None;

        if (type == "1") return Enums.LoopShield.Before;

        if (type == "2") return Enums.LoopShield.After;

        return Enums.LoopShield.None;
    }
    public static string SerializeRole(Enums.LoopRole type)
    {
        if (type == Enums.LoopRole.None) return "0";

        if (type == Enums.LoopRole.Bridge) return "1";

        return "0";
    }
    public static Enums.LoopRole DeserializeRole(string type)
    {
        if (type == "0") return Enums.LoopRole.None;

        if (type == "1") return Enums.LoopRole.Bridge;

        return Enums.LoopRole.None;
    }
    /// <summary>
    /// Turns an x position into a column label in 144-unit bands starting at 0. For example, 300
    /// gives floor(300/144) = 2, which is "c".
    /// </summary>
    public static string LocationAlphabet(double locationX)
    {
        // A negative x has no column and is shown as "-".
        if (locationX < 0)
            return "-";

        int col = (int)Math.Floor((locationX - 0) / 144);

        // Casting a very large double to int can give a negative value, so this check keeps such
        // input on the "-" path.
        if (col < 0)
            return "-";

        // Letters are built from the lowest digit up, base 26, with no carry offset. Column 25 is
        // "z", 26 is "ba" (26 % 26 = 0 gives "a", then 1 gives "b"), and 27 is "bb".
        var sb = new StringBuilder();

        // The do-while makes sure column 0 still produces "a" and not an empty string.
        do
        {
            sb.Insert(0, (char)('a' + col % 26));

            col /= 26;
        }
        while (col != 0);

        return sb.ToString();
    }
    /// <summary>
    /// Returns the top-left corner of the bounding box of the points. The X and Y minimums may come
    /// from different points. Null or empty input gives (0,0).
    /// </summary>
    public static Point GetLocation(List<Point> points)
    {
        if (points == null || points.Count == 0)
            return new Point();

        var minX = points[0].X;
        var minY = points[0].Y;

        for (int i = 1; i < points.Count; i++)
        {
            if (points[i].X < minX) minX = points[i].X;
            if (points[i].Y < minY) minY = points[i].Y;
        }

        return new Point(minX, minY);
    }
    /// <summary>
    /// Builds the pin symbol centred at (0,0). `pins` is an eight-character mask read clockwise
    /// from the top: index 0 up, 2 right, 4 down, 6 left, and odd indexes for the diagonals between
    /// them. Y grows downward, as usual in WPF.
    /// </summary>
    public static Path GetPin(Enums.LoopPinStyle style, string pins)
    {
        Enums.LoopPinStyle pinStyle = style;
        var path = new Path();
        var geometryGroup = new GeometryGroup();

        // The switch draws the body of the symbol. The block after it adds stub lines or a
        // rotation from the mask.
        switch (pinStyle)
        {
            // Curve and Angle draw the connecting lines themselves, looked up by the exact mask.
            // Masks not in the table draw nothing, and diagonal bits are never set in any key.
            case Enums.LoopPinStyle.Curve:
                var curveDictionary = new Dictionary<string, string>
                {
                    { "10001010", "M0,8C0,2-2,0-8,0-2,0,0-2,0-8" },
                    { "10101000", "M0,8C0,2,2,0,8,0,2,0,0-2,0-8" },
                    { "00101010", "M-8,0C-2,0,0,2,0,8,0,2,2,0,8,0" },
                    { "10100010", "M-8,0C-2,0,0-2,0-8,0-2,2,0,8,0" },
                    { "10000010", "M -8,0 Q 0,0 0,-8" },
                    { "10100000", "M 8,0 Q 0,0 0,-8" },
                    { "00101000", "M 8,0 Q 0,0 0,8" },
                    { "00001010", "M -8,0 Q 0,0 0,8" },
                    { "10101010", "M-8,0C-2,0,0-2,0-8,0-2,2,0,8,0,2,0,0,2,0,8,0,2-2,0-8,0Z" },
                    { "10000000", "M0,0 L0,-8" },
                    { "00001000", "M0,0 L0,8" },
                    { "00000010", "M0,0 L-8,0" },
                    { "00100000", "M0,0 L8,0" },
                    { "00100010", "M-8,0 L8,0" },
                    { "10001000", "M0,8 L0,-8" }
                };

                // Geometry.Parse throws on bad path data, so every entry in the table must be
                // valid path markup.
                if (curveDictionary.TryGetValue(pins, out string curveData))
                {
                    Geometry curveGeometry = Geometry.Parse(curveData);
                    geometryGroup.Children.Add(curveGeometry);
                }
                break;

            case Enums.LoopPinStyle.Angle:
                var angleDictionary = new Dictionary<string, string>
                {
                    { "10001010", "M0,-8 L0,0 -8,0 0,8 0,8" },
                    { "10101000", "M0,-8 L0,0 8,0 0,8 0,8" },
                    { "00101010", "M -8,0 L0,0 0,8 8,0 8,0" },
                    { "10100010", "M -8,0 L0,0 0,-8 8,0 8,0" },
                    { "10000010", "M -8,0 L0,0 0,-8" },
                    { "10100000", "M 8,0 L0,0 0,-8" },
                    { "00101000", "M 0,8 L0,0 8,0" },
                    { "00001010", "M 0,8 L0,0 -8,0" },
                    { "10101010", "M0,-8 L8,0 -8,0 0,8" },
                    { "10000000", "M0,0 L0,-8" },
                    { "00001000", "M0,0 L0,8" },
                    { "00000010", "M0,0 L-8,0" },
                    { "00100000", "M0,0 L8,0" },
                    { "00100010", "M-8,0 L8,0" },
                    { "10001000", "M0,8 L0,-8" }
                };

                if (angleDictionary.TryGetValue(pins, out string angleData))
                {
                    Geometry angleGeometry = Geometry.Parse(angleData);
                    geometryGroup.Children.Add(angleGeometry);
                }
                break;

            // Circle is radius 3. The stubs added below start at radius 3 so they touch the
            // outline.
            case Enums.LoopPinStyle.Circle:
                var circle = new EllipseGeometry();
                circle.Center = new Point(0, 0);
                circle.RadiusX = 3;
                circle.RadiusY = 3;
                geometryGroup.Children.Add(circle);
                break;

            // Data is the Circle outline plus a 0.5-radius centre dot. It shares the Circle stubs.
            case Enums.LoopPinStyle.Data:
                var dataOuter = new EllipseGeometry();
                dataOuter.Center = new Point(0, 0);
                dataOuter.RadiusX = 3;
                dataOuter.RadiusY = 3;
                geometryGroup.Children.Add(dataOuter);

                var dataInner = new EllipseGeometry();
                dataInner.Center = new Point(0, 0);
                dataInner.RadiusX = 0.5;
                dataInner.RadiusY = 0.5;
                geometryGroup.Children.Add(dataInner);
                break;

            // Point uses radius 1.5. Its stubs below start at 1.5 and at about 1.2 on each axis
            // for the diagonals.
            case Enums.LoopPinStyle.Point:
                var point = new EllipseGeometry();
                point.Center = new Point(0, 0);
                point.RadiusX = 1.5;
                point.RadiusY = 1.5;
                geometryGroup.Children.Add(point);
                break;

            // Diamond tips lie at distance 3, the same as the Circle radius, so it can use the
            // Circle stubs.
            case Enums.LoopPinStyle.Diamond:
                Geometry diamondGeometry = Geometry.Parse("M0,-3 L3,0 L0,3 L-3,0 Z");
                geometryGroup.Children.Add(diamondGeometry);
                break;

            // The Disconnect and Plug shapes are drawn upright. Below, they are rotated toward the
            // first set side pin.
            case Enums.LoopPinStyle.Disconnect:
                Geometry disconnectGeometry = Geometry.Parse("M3-4.2V4.6M3,4.6C3,2.9,1.6,1.7,0,1.7s-3,1.4-3,3,1.4,2.9,3,2.9,3-1.4,3-3ZM-3-4.2V4.7M3-4.2c0-1.6-1.4-2.9-3-2.9s-3,1.4-3,3S-1.6-1.2,0-1.2s3-1.4,3-3Z");
                geometryGroup.Children.Add(disconnectGeometry);
                break;

            case Enums.LoopPinStyle.Plug:
                Geometry plugGeometry = Geometry.Parse("M3-4.2C3-2.6,1.6-1.2,0-1.2s-3-1.3-3-2.9,1.4-3,3-3,3,1.3,3,2.9ZM0-1.2V.3M-1.4,5.2H1.4v2.4H-1.4v-2.4ZM-3,3.7C-3,1.9-1.7.3,0,.3s3,1.6,3,3.4");
                geometryGroup.Children.Add(plugGeometry);
                break;

            case Enums.LoopPinStyle.PlugReverse:
                Geometry plugReverseGeometry = Geometry.Parse("M0,7.6c-1.6,0-3-1.4-3-3S-1.6,1.7,0,1.7s3,1.4,3,3-1.4,2.9-3,2.9ZM0,.2v1.5M-1.4-7.1H1.4v2.4H-1.4v-2.4ZM3-3.2C3-1.4,1.7.2,0,.2s-3-1.6-3-3.4");
                geometryGroup.Children.Add(plugReverseGeometry);
                break;

            case Enums.LoopPinStyle.PlugMale:
                Geometry plugMaleGeometry = Geometry.Parse("M0-1.2V1.6M0-7.1c-1.6,0-3,1.3-3,2.9S-1.6-1.2,0-1.2s3-1.2,3-2.9-1.4-3-3-3ZM2.4,1.6H-2.5v6H2.4V1.6Z");
                geometryGroup.Children.Add(plugMaleGeometry);
                break;

            case Enums.LoopPinStyle.PlugMaleReverse:
                Geometry plugMaleReverseGeometry = Geometry.Parse("M0-1.1V1.7M3,4.6C3,2.9,1.6,1.7,0,1.7s-3,1.4-3,3,1.4,2.9,3,2.9,3-1.4,3-3ZM2.4-7.1H-2.5V-1.1H2.4v-6Z");
                geometryGroup.Children.Add(plugMaleReverseGeometry);
                break;

            case Enums.LoopPinStyle.PlugFemale:
                Geometry plugFemaleGeometry = Geometry.Parse("M0-1.2v3.8M0-7.1c-1.6,0-3,1.3-3,2.9S-1.6-1.2,0-1.2s3-1.2,3-2.9-1.4-3-3-3ZM3,5.6c0-1.7-1.3-3-3-3s-3,1.3-3,3");
                geometryGroup.Children.Add(plugFemaleGeometry);
                break;

            case Enums.LoopPinStyle.PlugFemaleReverse:
                Geometry plugFemaleReverseGeometry = Geometry.Parse("M0-2.1V1.7M3,4.6C3,2.9,1.6,1.7,0,1.7s-3,1.4-3,3,1.4,2.9,3,2.9,3-1.4,3-3ZM-3-5.1c0,1.7,1.3,3,3,3s3-1.3,3-3");
                geometryGroup.Children.Add(plugFemaleReverseGeometry);
                break;

            // Default acts like Circle when more than two pins are set (a junction dot) and like
            // Angle when two or fewer are set.
            case Enums.LoopPinStyle.Default:
                var defaultDictionary = new Dictionary<string, string>();

                // Throws if pins is null. In the other cases a null mask only reaches TryGetValue,
                // which also throws.
                var pinsCount = pins.Count(c => c == '1');
                // More than two connections draws a junction dot. It has no Angle-table entry, so
                // the stubs for it are added below.
                if (pinsCount > 2)
                {
                    var pinDefault = new EllipseGeometry();
                    pinDefault.Center = new Point(0, 0);
                    pinDefault.RadiusX = 3;
                    pinDefault.RadiusY = 3;
                    geometryGroup.Children.Add(pinDefault);
                }
                else
                {
                    defaultDictionary.Add("10001010", "M0,-8 L0,0 -8,0 0,8 0,8");
                    defaultDictionary.Add("10101000", "M0,-8 L0,0 8,0 0,8 0,8");
                    defaultDictionary.Add("00101010", "M -8,0 L0,0 0,8 8,0 8,0");
                    defaultDictionary.Add("10100010", "M -8,0 L0,0 0,-8 8,0 8,0");
                    defaultDictionary.Add("10000010", "M -8,0 L0,0 0,-8");
                    defaultDictionary.Add("10100000", "M 8,0 L0,0 0,-8");
                    defaultDictionary.Add("00101000", "M 0,8 L0,0 8,0");
                    defaultDictionary.Add("00001010", "M 0,8 L0,0 -8,0");
                    defaultDictionary.Add("10101010", "M0,-8 L8,0 -8,0 0,8");
                    defaultDictionary.Add("10000000", "M0,0 L0,-8");
                    defaultDictionary.Add("00001000", "M0,0 L0,8");
                    defaultDictionary.Add("00000010", "M0,0 L-8,0");
                    defaultDictionary.Add("00100000", "M0,0 L8,0");
                    defaultDictionary.Add("00100010", "M-8,0 L8,0");
                    defaultDictionary.Add("10001000", "M0,8 L0,-8");

                    // With two or fewer bits, a mask not in the table draws nothing for Default.
                    if (defaultDictionary.TryGetValue(pins, out string defaultData))
                    {
                        Geometry defaultGeometry = Geometry.Parse(defaultData);
                        geometryGroup.Children.Add(defaultGeometry);
                    }
                }
                break;

            case Enums.LoopPinStyle.None:
            default:
                break;
        }

        // Stubs and rotation apply only to a full eight-character mask. Other lengths keep just
        // the body drawn above.
        if (pins.Length == 8)
        {
            // The stubs run from the symbol outline at radius 3 out to 8. Diagonal stubs stop at
            // (4,4), which gives a short outer tick.
            if (style == Enums.LoopPinStyle.Circle || style == Enums.LoopPinStyle.Diamond || style == Enums.LoopPinStyle.Data)
            {
                if (pins[0] == '1')
                {
                    var geom = Geometry.Parse("M0,-3 L0,-8");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[1] == '1')
                {
                    var geom = Geometry.Parse("M2.5,-2.5 L4,-4");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[2] == '1')
                {
                    var geom = Geometry.Parse("M3,0 L8,0");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[3] == '1')
                {
                    var geom = Geometry.Parse("M2.5,2.5 L4,4");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[4] == '1')
                {
                    var geom = Geometry.Parse("M0,3 L0,8");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[5] == '1')
                {
                    var geom = Geometry.Parse("M-2.5,2.5 L-4,4");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[6] == '1')
                {
                    var geom = Geometry.Parse("M-3,0 L-8,0");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[7] == '1')
                {
                    var geom = Geometry.Parse("M-2.5,-2.5 L-4,-4");
                    geometryGroup.Children.Add(geom);
                }
            }
            else if (pinStyle == Enums.LoopPinStyle.Default)
            {
                var pinsCount = pins.Count(c => c == '1');
                // With two or fewer bits, Default already drew its lines from the table, so no
                // stubs are added.
                if(pinsCount>2)
                {
                    if (pins[0] == '1')
                    {
                        var geom = Geometry.Parse("M0,-2 L0,-8");
                        geometryGroup.Children.Add(geom);
                    }

                    if (pins[2] == '1')
                    {
                        var geom = Geometry.Parse("M2,0 L8,0");
                        geometryGroup.Children.Add(geom);
                    }

                    if (pins[4] == '1')
                    {
                        var geom = Geometry.Parse("M0,2 L0,8");
                        geometryGroup.Children.Add(geom);
                    }

                    if (pins[6] == '1')
                    {
                        var geom = Geometry.Parse("M-2,0 L-8,0");
                        geometryGroup.Children.Add(geom);
                    }
                }
            }
            else if (style == Enums.LoopPinStyle.Point)
            {
                if (pins[0] == '1')
                {
                    var geom = Geometry.Parse("M0,-1.5 L0,-8");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[1] == '1')
                {
                    var geom = Geometry.Parse("M1.2,-1.2 L4,-4");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[2] == '1')
                {
                    var geom = Geometry.Parse("M1.5,0 L8,0");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[3] == '1')
                {
                    var geom = Geometry.Parse("M1.2,1.2 L4,4");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[4] == '1')
                {
                    var geom = Geometry.Parse("M0,1.5 L0,8");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[5] == '1')
                {
                    var geom = Geometry.Parse("M-1.2,1.2 L-4,4");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[6] == '1')
                {
                    var geom = Geometry.Parse("M-1.5,0 L-8,0");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[7] == '1')
                {
                    var geom = Geometry.Parse("M-1.2,-1.2 L-4,-4");
                    geometryGroup.Children.Add(geom);
                }
            }
            else if (style == Enums.LoopPinStyle.None)
            {
                if (pins[0] == '1')
                {
                    var geom = Geometry.Parse("M0,0 L0,-8");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[2] == '1')
                {
                    var geom = Geometry.Parse("M0,0 L8,0");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[4] == '1')
                {
                    var geom = Geometry.Parse("M0,0 L0,8");
                    geometryGroup.Children.Add(geom);
                }

                if (pins[6] == '1')
                {
                    var geom = Geometry.Parse("M0,0 L-8,0");
                    geometryGroup.Children.Add(geom);
                }
            }
            else if (style == Enums.LoopPinStyle.Disconnect || style == Enums.LoopPinStyle.Plug)
            {
                if (pins[0] == '1')
                {
                    var rotateTransform = new RotateTransform(0);
                    geometryGroup.Transform = rotateTransform;
                }
                else if (pins[2] == '1')
                {
                    var rotateTransform = new RotateTransform(90);
                    geometryGroup.Transform = rotateTransform;
                }
                else if (pins[4] == '1')
                {
                    var rotateTransform = new RotateTransform(180);
                    geometryGroup.Transform = rotateTransform;
                }
                else if (pins[6] == '1')
                {
                    var rotateTransform = new RotateTransform(270);
                    geometryGroup.Transform = rotateTransform;
                }
            }
        }

        // The group is frozen before it is attached, so it cannot change afterwards and can be
        // used across threads.
        geometryGroup.Freeze();
        path.Data = geometryGroup;

        return path;
    }
    /// <summary>
    /// Freezes only when WPF allows it, so these shared static geometries can be read from any
    /// thread without throwing.
    /// </summary>
    static T Freeze<T>(T f) where T : Freezable
    {
        if (f.CanFreeze) f.Freeze();
        return f;
    }
    /// <summary>
    /// These are static shared shapes, built once per AppDomain. They must stay frozen because
    /// every contact canvas points to the same instance.
    /// </summary>
    static readonly Geometry SwitchGeometry = Freeze(Geometry.Parse("M0,0L5,0 M0,9L5,9 5,4 M19,0L14,0 3,6"));
    static readonly Geometry CloseGeometry = Freeze(Geometry.Parse("M0,0L5,0 M20,0L15,0 4,6"));
    static readonly Geometry OpenGeometry = Freeze(Geometry.Parse("M0,0L5,0 5,5 M20,0L15,0 3,4"));
    static readonly Geometry CloseLoadGeometry = Freeze(Geometry.Parse("M0,0L5,0 M20,0L15,0 4,6 M0,0C0,0,2.5,5,5,0"));
    static readonly Geometry OpenLoadGeometry = Freeze(Geometry.Parse("M0,0L5,0 M20,0L15,0 1,4 M0,0C0,0,2.5,5,5,0"));
    static readonly Geometry CoilGeometry = Freeze(Geometry.Parse("M2.5,5L7.5,5 M7.5,0L12.5,0 12.5,10 7.5,10 7.5,0z M12.5,5L17.5,5"));
    static readonly Geometry SwitchGeometryHorizontal = Freeze(Geometry.Parse("M9,0v5M0,0v5h5M9,19v-5L3,3"));
    static readonly Geometry CloseGeometryHorizontal = Freeze(Geometry.Parse("M6,0v5M6,20v-5L0,4"));
    static readonly Geometry OpenGeometryHorizontal = Freeze(Geometry.Parse("M5,0v5H0M5,20v-5L1,3"));
    static readonly Geometry CloseLoadGeometryHorizontal = Freeze(Geometry.Parse("M6,0v5M6,20v-5L0,4M6,0s-5,2.5,0,5"));
    static readonly Geometry OpenLoadGeometryHorizontal = Freeze(Geometry.Parse("M4,0v5M4,20v-5L0,1M4,0s-5,2.5,0,5"));
    static readonly Geometry CoilGeometryHorizontal = Freeze(Geometry.Parse("M5,0v5M10,5v5H0v-5h10ZM5,10v5"));

    /// <summary>
    /// Builds a contact symbol with its pin labels in a Canvas. Canvas.Height is set per type (15,
    /// 11 or 10), and Width is left to layout.
    /// </summary>
    public static Canvas GetContactVertical(Enums.LoopContactType type, string pins)
    {
        var canvas = new Canvas();

        var contactType = new Path
        {
            StrokeThickness = 1,
            Stroke = Brushes.Black,
            StrokeEndLineCap = PenLineCap.Round,
            StrokeLineJoin = PenLineJoin.Round,
            StrokeStartLineCap = PenLineCap.Round,
            Fill = Brushes.Transparent
        };

        // Rectangle and any other value with no shape fall back to the Close shape.
        contactType.Data = type switch
        {
            Enums.LoopContactType.Switch => SwitchGeometry,
            Enums.LoopContactType.Close => CloseGeometry,
            Enums.LoopContactType.Open => OpenGeometry,
            Enums.LoopContactType.CloseLoad => CloseLoadGeometry,
            Enums.LoopContactType.OpenLoad => OpenLoadGeometry,
            Enums.LoopContactType.Coil => CoilGeometry,
            _ => CloseGeometry
        };
        canvas.Height = type == Enums.LoopContactType.Switch ? 15 : type == Enums.LoopContactType.Coil ? 11 : 10;
        canvas.Children.Add(contactType);

        // A null or empty label list gives no labels. Blank entries are dropped before trimming,
        // so an entry made only of spaces is kept as an empty label.
        var pinTexts = (pins ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < pinTexts.Length; i++)
            pinTexts[i] = pinTexts[i].Trim();

        if (type == Enums.LoopContactType.Switch)
        {
            // Labels are placed only when the count matches exactly (3 for Switch, 2 otherwise).
            // With any other count the canvas has the shape but no labels.
            if (pinTexts.Length == 3)
            {
                // The first two labels are right-aligned to the left of the shape at x = 0. The
                // last one starts at x = 22, past the 20-wide shape.
                AddPin(canvas, pinTexts[0], null, -4, true);
                AddPin(canvas, pinTexts[1], null, 3.5, true);
                AddPin(canvas, pinTexts[2], 22, -3, false);
            }
            return canvas;
        }
        else if (type == Enums.LoopContactType.Coil)
        {
            if (pinTexts.Length == 2)
            {
                AddPin(canvas, pinTexts[0], null, 0, true);
                AddPin(canvas, pinTexts[1], 22, 0, false);
            }
            return canvas;
        }
        else
        {
            if (pinTexts.Length == 2)
            {
                AddPin(canvas, pinTexts[0], null, -3, true);
                AddPin(canvas, pinTexts[1], 22, -3, false);
            }
            return canvas;
        }
    }
    /// <summary>
    /// The contact symbol of a motor's contact row: the vertical layout.
    /// </summary>
    public static Canvas GetContact(Enums.LoopContactType type, string pins) => GetContactVertical(type, pins);
    /// <summary>
    /// This is the horizontal counterpart, with labels above (y = -12) and below (y = 20) the
    /// shape. Canvas.Width is set per type (25, 15 or 14).
    /// </summary>
    public static Canvas GetContactHorizontal(Enums.LoopContactType type, string pins)
    {
        var canvas = new Canvas();

        var contactType = new Path
        {
            StrokeThickness = 1,
            Stroke = Brushes.Black,
            StrokeEndLineCap = PenLineCap.Round,
            StrokeLineJoin = PenLineJoin.Round,
            StrokeStartLineCap = PenLineCap.Round,
            Fill = Brushes.Transparent
        };

        // Types with no horizontal shape fall back to the vertical-layout Close shape.
        contactType.Data = type switch
        {
            Enums.LoopContactType.Switch => SwitchGeometryHorizontal,
            Enums.LoopContactType.Close => CloseGeometryHorizontal,
            Enums.LoopContactType.Open => OpenGeometryHorizontal,
            Enums.LoopContactType.CloseLoad => CloseLoadGeometryHorizontal,
            Enums.LoopContactType.OpenLoad => OpenLoadGeometryHorizontal,
            Enums.LoopContactType.Coil => CoilGeometryHorizontal,
            _ => CloseGeometry
        };
        canvas.Width = type == Enums.LoopContactType.Switch ? 25 : type == Enums.LoopContactType.Coil ? 15 : 14;
        canvas.Children.Add(contactType);

        var pinTexts = (pins ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < pinTexts.Length; i++)
            pinTexts[i] = pinTexts[i].Trim();

        if (type == Enums.LoopContactType.Switch)
        {
            if (pinTexts.Length == 3)
            {
                // The labels are placed out of order: the middle label goes on the left at x = -6,
                // the first label at x = 5, and the third below.
                AddPin(canvas, pinTexts[1], -6, -12, false);
                AddPin(canvas, pinTexts[0], 5, -12, false);
                AddPin(canvas, pinTexts[2], 3.5, 20, false);
            }
            return canvas;
        }
        else if (type == Enums.LoopContactType.Coil)
        {
            if (pinTexts.Length == 2)
            {
                AddPin(canvas, pinTexts[0], null, -12, false);
                AddPin(canvas, pinTexts[1], null, 20, false);
            }
            return canvas;
        }
        else
        {
            if (pinTexts.Length == 2)
            {
                AddPin(canvas, pinTexts[0], null, -12, false);
                AddPin(canvas, pinTexts[1], null, 20, false);
            }
            return canvas;
        }
    }
    /// <summary>
    /// Adds one text label. When alignRight is set, x is ignored and the text is placed so its
    /// right edge ends 2 units left of x = 0.
    /// </summary>
    static void AddPin(Canvas canvas, string text, double? x, double y, bool alignRight)
    {
        var pin = new TextBlock
        {
            Background = Brushes.Transparent,
            Foreground = Brushes.Black,
            FontSize = 10,
            FontFamily = new FontFamily("Roboto"),
            FontStretch = FontStretches.Condensed,
            FontWeight = FontWeights.Bold,
            Text = text,
            TextWrapping = TextWrapping.Wrap
        };

        if (alignRight)
        {
            // The label is measured before it is in the visual tree so that DesiredSize holds its
            // natural width. Unlimited space keeps the text on one line.
            pin.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            var width = pin.DesiredSize.Width;
            // For example, a label 12 wide moves by -14, so it spans from -14 to -2.
            pin.RenderTransform = new TranslateTransform(-2 - width, y);
        }
        else
        {
            // A null x places the label at x = 0.
            pin.RenderTransform = new TranslateTransform(x ?? 0, y);
        }
        canvas.Children.Add(pin);
    }
    /// <summary>
    /// Draws all eight mask directions as lines from the centre, including the diagonals, which
    /// reach (±4,±4). `pins` must be at least eight characters long, or the indexing throws.
    /// </summary>
    public static Path GetAngle(string pins)
    {
        var path = new Path();
        var geometryGroup = new GeometryGroup();

        if (pins[0] == '1')
        {
            var geom = Geometry.Parse("M0,0 L0,-8");
            geometryGroup.Children.Add(geom);
        }

        if (pins[1] == '1')
        {
            var geom = Geometry.Parse("M0,0 L4,-4");
            geometryGroup.Children.Add(geom);
        }

        if (pins[2] == '1')
        {
            var geom = Geometry.Parse("M0,0 L8,0");
            geometryGroup.Children.Add(geom);
        }

        if (pins[3] == '1')
        {
            var geom = Geometry.Parse("M0,0 L4,4");
            geometryGroup.Children.Add(geom);
        }

        if (pins[4] == '1')
        {
            var geom = Geometry.Parse("M0,0 L0,8");
            geometryGroup.Children.Add(geom);
        }

        if (pins[5] == '1')
        {
            var geom = Geometry.Parse("M0,0 L-4,4");
            geometryGroup.Children.Add(geom);
        }

        if (pins[6] == '1')
        {
            var geom = Geometry.Parse("M0,0 L-8,0");
            geometryGroup.Children.Add(geom);
        }

        if (pins[7] == '1')
        {
            var geom = Geometry.Parse("M0,0 L-4,-4");
            geometryGroup.Children.Add(geom);
        }

        geometryGroup.Freeze();
        path.Data = geometryGroup;

        return path;
    }
    /// <summary>
    /// Uses the same column scheme as LocationAlphabet, but the bands start at x = 20. For example,
    /// 20–163 gives "a" and 164 gives "b". `page` does not affect the result.
    /// </summary>
    public static string PageReferencesBuilderEvaluation(string page, double locationX)
    {
        // Positions left of the 20-unit margin have no column.
        if (locationX < 20)
            return "-";

        int col = (int)Math.Floor((locationX - 20) / 144);

        if (col < 0)
            return "-";

        var sb = new StringBuilder();

        do
        {
            sb.Insert(0, (char)('a' + col % 26));

            col /= 26;
        }
        while (col != 0);

        return sb.ToString();
    }
    public static string SerializeRailOrientation(Enums.LoopRailOrientation type)
    {
        if (type == Enums.LoopRailOrientation.Horizontal)
            return "0";

        if (type == Enums.LoopRailOrientation.Vertical)
            return "1";

        return "0";
    }
    public static Enums.LoopRailOrientation DeserializeRailOrientation(string type)
    {
        if (type == "0") return Enums.LoopRailOrientation.Horizontal;

        if (type == "1") return Enums.LoopRailOrientation.Vertical;

        return Enums.LoopRailOrientation.Horizontal;
    }
    public static string SerializeRailSort(Enums.LoopRailSort type)
    {
        if (type == Enums.LoopRailSort.DinRail)
            return "0";

        if (type == Enums.LoopRailSort.CopperRail)
            return "1";

        return "0";
    }
    public static Enums.LoopRailSort DeserializeRailSort(string type)
    {
        if (type == "0") return Enums.LoopRailSort.DinRail;

        if (type == "1") return Enums.LoopRailSort.CopperRail;

        return Enums.LoopRailSort.DinRail;
    }
    public static string SerializeDuctOrientation(Enums.LoopDuctOrientation type)
    {
        if (type == Enums.LoopDuctOrientation.Horizontal)
            return "0";

        if (type == Enums.LoopDuctOrientation.Vertical)
            return "1";

        return "0";
    }
    public static Enums.LoopDuctOrientation DeserializeDuctOrientation(string type)
    {
        if (type == "0") return Enums.LoopDuctOrientation.Horizontal;

        if (type == "1") return Enums.LoopDuctOrientation.Vertical;

        return Enums.LoopDuctOrientation.Horizontal;
    }
    public static string SerializeBlockOrientation(Enums.LoopBlockOrientation type)
    {
        if (type == Enums.LoopBlockOrientation.Horizontal)
            return "0";

        if (type == Enums.LoopBlockOrientation.Vertical)
            return "1";

        return "0";
    }
    public static Enums.LoopBlockOrientation DeserializeBlockOrientation(string type)
    {
        if (type == "0") return Enums.LoopBlockOrientation.Horizontal;

        if (type == "1") return Enums.LoopBlockOrientation.Vertical;

        return Enums.LoopBlockOrientation.Horizontal;
    }
    public static string SerializeContactOrientation(Enums.LoopContactOrientation type)
    {
        if (type == Enums.LoopContactOrientation.Horizontal)
            return "0";

        if (type == Enums.LoopContactOrientation.Vertical)
            return "1";

        return "0";
    }
    /// <summary>
    /// An unknown or null code reads back as Vertical, while SerializeContactOrientation writes "0"
    /// (Horizontal) for unmapped values.
    /// </summary>
    public static Enums.LoopContactOrientation DeserializeContactOrientation(string type)
    {
        if (type == "0") return Enums.LoopContactOrientation.Horizontal;

        if (type == "1") return Enums.LoopContactOrientation.Vertical;

        return Enums.LoopContactOrientation.Vertical;
    }
}
