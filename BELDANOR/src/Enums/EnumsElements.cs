namespace BELDANOR.Enums
{
    /// <summary>
    /// Kind of a drawing element; TypeSerializer writes the member name as text.
    /// </summary>
    public enum xType
    {
        x,
        xAnnotation,
        xLine,
        xLineSpecial,
        xCombine,
        xGroup,
        xCircle,
        xEllipse,
        xRectangle,
        xPie,
        xBezier,
        xCurve,
        xPolyline,
        xPolygon,
        xCloud,
        xTextbox,
        xPathReal,
        xPathFixed,
        xImage,
        xSvg,
        xLabel,
        xLink,
        xEdge,
        xPage,
        xComponent,
        xComponentOutlined,
        xComponentInfo,
        xComponentDock,
        xDescription,
        xSheet,
        xEvaluation,
        xInfo,
        xTape,
        xGraphWire,
        xGraphPin,
        xLpRail,
        xLpDuct,
        xLpBlock,
        xLpPart,
        xLpCorner,
        xLpAngle,
        xLpEmpty,
        xLpLinking,
        xLpDefinition,
        xLpCable,
        xLpPin,
        xLpPort,
        xLpModul,
        xLpComponent,
        xLpModulExt,
        xLpDevice,
        xLpDeviceExt,
        xLpContactDock,
        xCable,
        xDataPin,
        xDefinition,
        xMotorDock,
        xMount,
        xPin,
        xRemark
    }
    public enum xUpdateType
    {
        now
    }
    public enum HostMode
    {
        Border,
        Fill
    }
    /// <summary>
    /// Order follows the codes of FontSerializer.TextDockSerialize ("0" Top ... "8" BottomRight).
    /// </summary>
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
    public enum DecorationCustom
    {
        None,
        Baseline,
        Underline,
        OverLine,
        Strikethrough
    }
    public enum InfoOrientation
    {
        Auto,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Hidden
    }
    public enum TapeOrientation
    {
        Horizontal,
        Vertical,
        xVertical
    }
    public enum EdgeTextAlign
    {
        Right,
        Left,
        Bottom,
        Top
    }
    public enum RemarkState
    {
        None,
        Approval,
        Conflict,
        Error,
        Edit,
        New,
        Pin,
        HighPriority,
        MediumPriority,
        Hand
    }
    public enum RemarkDisplay
    {
        None,
        Short,
        Long,
        ShortLong
    }
    public enum MountStyle
    {
        Rectangle,
        Ellipse,
        Path,
        Block
    }
    /// <summary>
    /// The explicit numbers are the codes LoopHelper.SerializeStyle writes.
    /// </summary>
    public enum LoopPinStyle
    {
        None = 0,
        Curve = 1,
        Angle = 2,
        Point = 3,
        Circle = 4,
        Diamond = 5,
        Disconnect = 6,
        Fuse = 10,
        Plug = 20,
        PlugReverse = 21,
        PlugMale = 22,
        PlugMaleReverse = 23,
        PlugFemale = 24,
        PlugFemaleReverse = 25,
        Data = 50,
        Default = 99
    }
    public enum LoopContactType
    {
        Rectangle = 0,
        Switch = 20,
        Open = 30,
        Close = 35,
        OpenLoad = 40,
        CloseLoad = 45,
        Coil = 50
    }
    public enum LoopLinkStyle
    {
        Anker = 0,
        Arrow = 1,
        ArrowInvers = 2,
        Line = 3,
        Wave = 4,
        Pin = 10
    }
    public enum LoopDefintionStyle
    {
        Line
    }
    public enum LoopProcessings
    {
        Default,
        Display
    }
    public enum LoopShield
    {
        None,
        Before,
        After
    }
    public enum LoopRole
    {
        None,
        Bridge
    }
    public enum LoopRailOrientation
    {
        Horizontal,
        Vertical
    }
    public enum LoopRailSort
    {
        DinRail,
        CopperRail,
        Rail
    }
    public enum LoopDuctOrientation
    {
        Horizontal,
        Vertical
    }
    public enum LoopBlockOrientation
    {
        Horizontal,
        Vertical
    }
    public enum LoopContactOrientation
    {
        Horizontal,
        Vertical
    }
}
