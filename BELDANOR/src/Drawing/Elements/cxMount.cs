/*
 * Represents a mount drawn on a designer canvas in one of three styles (Block, Rectangle or
 * Ellipse) with a text label on top, and stores its settings in two serialized forms. Each
 * constructor first loads defaults, then overwrites them from a stored SqlElement row or a compact
 * XML element, shifting every point by the given offsets. GetVisual builds a Canvas with a Path, a
 * Viewbox for a stretched path geometry and a Viewbox for the label, and UpdateVisual fills these
 * from the shared fields according to the style. GetSql, GetXml and GetShortXml write the same
 * fields back out, with numbers in the invariant culture so the loaders can parse them again.
 */
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Implements ICombine; the shape is defined by the first two entries of points, which act as
    /// opposite corners of the drawing area.
    /// </summary>
    public class cxMount : ICombine
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="designer">The designer used.</param>
        /// <param name="sql">The Sql that was stored earlier.</param>
        public cxMount(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            // Defaults run first so any field the loader leaves alone still has a defined value;
            // the returned instance is only a convenience and is discarded.
            _ = InitializeDefaults();
            _ = InitializeFromSql(designer, element, sql, offsetX, offsetY);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="designer">The designer used.</param>
        /// <param name="xml">The XML that was stored earlier.</param>
        public cxMount(Designer designer, IElement element, System.Xml.Linq.XElement xml, double offsetX, double offsetY)
        {
            _ = InitializeDefaults();
            // The short XML has no Cid attribute, so Cid keeps the Guid.Empty set by
            // InitializeDefaults.
            SetShortXml(designer, element, xml, offsetX, offsetY);
        }
        #endregion

        #region IDraw

        public UIElement Visual { get; set; }

        private Canvas Grid { get; set; }

        private Viewbox Block { get; set; }
        
        private Viewbox Box { get; set; }
        
        private Path Path { get; set; }

        public void GetVisual()
        {
            // The canvas and its three children are created on the first call only; later calls
            // reuse them, so Visual keeps pointing at the same Canvas across redraws.
            if (Grid == null)
            {
                Grid = new Canvas();
                Block = new Viewbox();
                Box = new Viewbox();
                Path = new Path();
                // Children added later are drawn above earlier ones, so the label in Block sits
                // over both the path and the Box geometry.
                _ = Grid.Children.Add(Path);
                _ = Grid.Children.Add(Box);
                _ = Grid.Children.Add(Block);
            }

            // UpdateVisual dereferences Path and Box before its null checks, so the creation step
            // above must have run before it.
            UpdateVisual();

            Grid.RenderTransform = Transform.Identity;
            Visual = Grid;
        }

        public void UpdateVisual()
        {
            // WPF builds the smallest rectangle containing both points regardless of their order;
            // the defaults (0,25) and (0,50) give Left 0, Top 25, Width 0, Height 25.
            Rect rect = new(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));

            if (style == Enums.MountStyle.Block)
            {
                // Clears any rectangle or ellipse left on the shared Path by an earlier style, so
                // only the Box geometry shows.
                Path.Data = null;

                if (Box != null)
                {
                    // A new Path is built on every update and replaces Box.Child, so no settings
                    // carry over from the previous geometry.
                    Path path = new();
                    Geometry geo;
                    // If the stored markup cannot be parsed, Geometry.Parse throws and the
                    // built-in markup is used instead, so a bad string still gives a visible shape
                    // rather than an exception.
                    try { geo = Geometry.Parse(data); } catch { geo = Geometry.Parse("M94.25,210.49c5.48-1.88,7.16,5.46,1.04,4.75v3.24h-1.04V210.49z M95.29,214.39c3.82,0.94,3.79-4.18,0-3.14V214.39z M100.93,215.94l-0.84,2.54h-1.08l2.75-8.08h1.26l2.76,8.08h-1.12l-0.86-2.54H100.93z M103.58,215.12c-0.32-0.95-1.01-2.87-1.21-3.8h-0.02c-0.21,0.96-0.88,2.85-1.2,3.8H103.58z M107.58,211.29h-2.46v-0.89h5.98v0.89h-2.47v7.2h-1.06V211.29z M113.05,210.4v3.38h3.91v-3.38h1.06v8.08h-1.06v-3.79h-3.91v3.79H112v-8.08H113.05z"); }
                    path.Data = geo;
                    _ = path.Stroke = stroke;
                    _ = path.Fill = fill;
                    _ = path.Opacity = opacity;
                    _ = path.StrokeThickness = thickness;
                    _ = path.StrokeEndLineCap = cap;
                    _ = path.StrokeDashCap = cap;
                    _ = path.StrokeStartLineCap = cap;
                    _ = path.StrokeLineJoin = PenLineJoin.Round;
                    // With both the Path and the Box set to Fill, the geometry is stretched to the
                    // box whatever its own coordinates are; the default markup lies near
                    // x=985..1020 yet still fills rect.
                    _ = path.Stretch = Stretch.Fill;
                    // A dash value of "0" means a solid stroke; any other string is turned into a
                    // dash array by DashSerializer.
                    if (dash != "0") { path.StrokeDashArray = DashSerializer.Get(dash); }
                    
                    // Scaling and then rotating in a LayoutTransform, not a RenderTransform, lets
                    // the Viewbox measure the transformed bounds, so a sweep of 90 swaps the
                    // shape's width and height before it is fitted.
                    ScaleTransform msx = new();
                    msx.ScaleX = sx;
                    msx.ScaleY = sy;
                    RotateTransform rt = new();
                    rt.Angle = sweep;
                    TransformGroup tg = new();
                    tg.Children.Add(msx);
                    tg.Children.Add(rt);
                    path.LayoutTransform = tg;

                    Box.Child = path;
                    Box.RenderTransformOrigin = new Point(0.5, 0.5);
                    Box.Stretch = Stretch.Fill;
                    Box.Margin = new Thickness(0, 0, 0, 0);
                    Box.IsHitTestVisible = false;
                    // The box takes the exact size and position of rect, so the geometry tracks
                    // any change to the two corner points.
                    Box.Height = rect.Height;
                    Box.Width = rect.Width;
                    Canvas.SetLeft(Box, rect.Left);
                    Canvas.SetTop(Box, rect.Top);
                }
            }

            if (style == Enums.MountStyle.Rectangle)
            {
                // Drops the Block geometry so only the Path outline is drawn for this style.
                Box.Child = null;

                if (Path != null)
                {
                    _ = Path.Stroke = stroke;
                    _ = Path.Fill = fill;
                    _ = Path.Opacity = opacity;
                    _ = Path.StrokeThickness = thickness;
                    _ = Path.StrokeEndLineCap = cap;
                    _ = Path.StrokeDashCap = cap;
                    _ = Path.StrokeStartLineCap = cap;
                    _ = Path.StrokeLineJoin = PenLineJoin.Round;
                    if (dash != "0") { Path.StrokeDashArray = DashSerializer.Get(dash); }
                    // Only the geometry of the helper's returned shape is used; stroke and fill
                    // come from the fields set just above.
                    Path.Data = ElementCreator.GetRectangle(points[0], points[1]).Data;
                }
            }

            if (style == Enums.MountStyle.Ellipse)
            {
                // Same steps as the Rectangle branch; only the geometry source differs.
                Box.Child = null;

                if (Path != null)
                {
                    _ = Path.Stroke = stroke;
                    _ = Path.Fill = fill;
                    _ = Path.Opacity = opacity;
                    _ = Path.StrokeThickness = thickness;
                    _ = Path.StrokeEndLineCap = cap;
                    _ = Path.StrokeDashCap = cap;
                    _ = Path.StrokeStartLineCap = cap;
                    _ = Path.StrokeLineJoin = PenLineJoin.Round;
                    if (dash != "0") { Path.StrokeDashArray = DashSerializer.Get(dash); }
                    Path.Data = ElementCreator.GetEllipse(points[0], points[1]).Data;
                }
            }
            
            // Runs for every style, so the reference label is always refreshed; an empty reference
            // shows no text but still occupies the box.
            if (Block != null)
            {  
                TextBlock tb = new TextBlock();
                tb.Text = reference;
                tb.FontSize = 8;
                tb.FontStyle = FontStyles.Normal;
                tb.FontWeight = FontWeights.Normal;
                tb.FontStretch = FontStretches.Normal;
                tb.Foreground = Brushes.Black;
                tb.FontFamily = new FontFamily("Arial");
                tb.TextWrapping = TextWrapping.NoWrap;
                tb.Margin = new Thickness(1);
                tb.Background = Brushes.Transparent;
                // Shares the shape's opacity so label and outline fade together.
                tb.Opacity = opacity;

                Block.Child = tb;
                Block.RenderTransformOrigin = new Point(0.5, 0.5);
                // Uniform keeps the text's aspect ratio, so font size 8 is only a base size that
                // the Viewbox scales up or down to fit rect.
                Block.Stretch = Stretch.Uniform;
                Block.Margin = new Thickness(0);
                Block.IsHitTestVisible = false;
                Block.Height = rect.Height;
                Block.Width = rect.Width;
                Canvas.SetLeft(Block, rect.Left);
                Canvas.SetTop(Block, rect.Top);
            }
        }

        public Rect GetBounds()
        {
            // Bounds cover every point, not just the first two; for (0,25) and (0,50) the result
            // is X 0, Y 25, Width 0, Height 25. An empty list makes Min throw
            // InvalidOperationException.
            double x1 = points.Min(p => p.X);
            double y1 = points.Min(p => p.Y);
            double x2 = points.Max(p => p.X);
            double y2 = points.Max(p => p.Y);
            return new Rect(new Point(x1, y1), new Point(x2, y2));
        }

        #endregion

        #region ISql

        public System.Xml.Linq.XElement GetXml()
        {
            // The long XML form is derived from the SqlElement, so both hold the same columns.
            return GetSql().GetXElement();
        }

        public SqlElement GetSql()
        {
            // Pid and Cid are read from Designer and Element, so this needs an instance built by
            // either loader; the record takes its Cid from the owning element's Uid, not from this
            // object's Cid. Numbered columns are matched by position in InitializeFromSql, so
            // adding a column means updating both places.
            return new SqlElement()
            {
                Type = Type,
                Pid = Designer.Pid,
                Cid = Element.Uid.ToString(),
                Name = name,
                Points = PointSerializer.Serialize(points),
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = BrushSerializer.Serialize(stroke),
                X05 = BrushSerializer.Serialize(fill),
                X06 = dash.ToString(),
                X07 = PenSettingsSerializer.SerializePenLineCap(cap),
                X08 = data.ToString(CultureInfo.CreateSpecificCulture("en-US")),
                X09 = sweep.ToString(CultureInfo.InvariantCulture),
                X10 = sx.ToString(CultureInfo.InvariantCulture),
                X11 = sy.ToString(CultureInfo.InvariantCulture),
                X13 = reference,
                X15 = height.ToString(CultureInfo.InvariantCulture),
                X16 = width.ToString(CultureInfo.InvariantCulture),
                X17 = LoopHelper.SerializeMountStyle(style),
            };
        }
        #endregion

        #region Member Variables

        /// <summary>
        /// Parsed from the stored row; Guid.Empty when absent or loaded from short XML.
        /// </summary>
        public Guid Cid { get; set; }

        public Enums.xType Type { get; set; }

        private string name { get; set; }

        private bool selected { get; set; }

        private bool locked { get; set; }

        /// <summary>
        /// Numeric fields are written and parsed with the invariant culture, so a value such as 0.5
        /// round-trips on any system locale.
        /// </summary>
        private double opacity { get; set; }

        private double thickness { get; set; }

        private Brush stroke { get; set; }

        private Brush fill { get; set; }

        private string dash { get; set; }

        private PenLineCap cap { get; set; }

        private string data { get; set; }

        private double sweep { get; set; }

        private double sx { get; set; }
        
        private double sy { get; set; }
        
        private double height { get; set; }
        
        private double width { get; set; }
        
        private Enums.MountStyle style { get; set; }

        private string reference { get; set; }

        /// <summary>
        /// Needs at least two entries for UpdateVisual, which reads indexes 0 and 1 directly.
        /// </summary>
        private List<Point> points { get; set; }

        #endregion

        #region Property defaults

        /// <summary>
        /// Gives every field a value before loading, including a two-point list and the Rectangle
        /// style, so a fresh object can be drawn at once.
        /// </summary>
        private cxMount InitializeDefaults()
        {
            Cid = Guid.Empty;
            Type = Enums.xType.xMount;
            name = "";
            selected = false;
            locked = false;
            opacity = 1.0;
            thickness = 1.0;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            // "0" is the solid-line value that UpdateVisual checks for.
            dash = "0";
            data = "M985,155L1020,155 1020,190 985,190 985,155z";
            cap = PenLineCap.Round;
            sx = 1;
            sy = 1;
            sweep = 0;
            height = 0;
            width = 0;
            style = Enums.MountStyle.Rectangle;
            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));
            reference = "";
            return this;
        }

        #endregion

        #region From Sql

        /// <summary>
        /// Set by both loaders and read by GetSql for the Pid column.
        /// </summary>
        private Designer Designer;
        
        private IElement Element;

        private cxMount InitializeFromSql(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            Element = element;
            // An empty Cid becomes Guid.Empty; any other text must be a valid Guid string or the
            // constructor throws FormatException.
            Cid = sql.Cid == "" ? Guid.Empty : new Guid(sql.Cid);
            Type = Enums.xType.xMount;
            name = sql.Name;
            // double.Parse throws if a column is null or not a number in the invariant format,
            // which aborts construction.
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            fill = BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
            data = sql.X08;
            sweep = double.Parse(sql.X09, CultureInfo.InvariantCulture);
            sx = double.Parse(sql.X10, CultureInfo.InvariantCulture);
            sy = double.Parse(sql.X11, CultureInfo.InvariantCulture);
            reference = sql.X13;
            height = double.Parse(sql.X15, CultureInfo.InvariantCulture);
            width = double.Parse(sql.X16, CultureInfo.InvariantCulture);
            style = LoopHelper.DeserializeMountStyle(sql.X17);
            
            points = PointSerializer.Deserialize(sql.Points);
            // Each stored point is moved by the offsets; with offsets (10, 5), (0,25) becomes
            // (10,30). Offsets of zero keep the stored coordinates.
            for (int i = 0; i < points.Count; i++) { points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY); }
            
            return this;
        }
        #endregion

        #region To Xml

        public System.Xml.Linq.XElement GetShortXml()
        {
            // Short attribute names must match the names SetShortXml reads; every field except
            // Cid, Type, selected and locked is written.
            System.Xml.Linq.XElement xml = new("xMount");
            xml.Add(new System.Xml.Linq.XAttribute("nm", name));
            xml.Add(new System.Xml.Linq.XAttribute("pts", PointSerializer.Serialize(points)));
            xml.Add(new System.Xml.Linq.XAttribute("opt", opacity.ToString(CultureInfo.InvariantCulture)));
            xml.Add(new System.Xml.Linq.XAttribute("thk", thickness.ToString(CultureInfo.InvariantCulture)));
            xml.Add(new System.Xml.Linq.XAttribute("str", BrushSerializer.Serialize(stroke)));
            xml.Add(new System.Xml.Linq.XAttribute("fil", BrushSerializer.Serialize(fill)));
            // Nulls are written as empty strings because an XAttribute cannot hold a null value.
            xml.Add(new System.Xml.Linq.XAttribute("dsh", dash ?? string.Empty));
            xml.Add(new System.Xml.Linq.XAttribute("cap", PenSettingsSerializer.SerializePenLineCap(cap)));
            xml.Add(new System.Xml.Linq.XAttribute("dat", data ?? string.Empty));
            xml.Add(new System.Xml.Linq.XAttribute("swp", sweep.ToString(CultureInfo.InvariantCulture)));
            xml.Add(new System.Xml.Linq.XAttribute("sx", sx.ToString(CultureInfo.InvariantCulture)));
            xml.Add(new System.Xml.Linq.XAttribute("sy", sy.ToString(CultureInfo.InvariantCulture)));
            xml.Add(new System.Xml.Linq.XAttribute("ref", reference ?? string.Empty));
            xml.Add(new System.Xml.Linq.XAttribute("hgt", height.ToString(CultureInfo.InvariantCulture)));
            xml.Add(new System.Xml.Linq.XAttribute("wdt", width.ToString(CultureInfo.InvariantCulture)));
            xml.Add(new System.Xml.Linq.XAttribute("sty", LoopHelper.SerializeMountStyle(style)));
            return xml;
        }
        #endregion

        #region From Xml

        /// <summary>
        /// Mirrors InitializeFromSql but reads named attributes, and does not set Cid.
        /// </summary>
        public void SetShortXml(Designer designer, IElement element, System.Xml.Linq.XElement xml, double offsetX, double offsetY)
        {
            Designer = designer;
            Element = element;
            Type = Enums.xType.xMount;
            // A missing attribute returns null from Attribute, and reading Value then throws
            // NullReferenceException, so every attribute written by GetShortXml must be present.
            name = xml.Attribute("nm").Value;
            opacity = double.Parse(xml.Attribute("opt").Value, CultureInfo.InvariantCulture);
            thickness = double.Parse(xml.Attribute("thk").Value, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(xml.Attribute("str").Value);
            fill = BrushSerializer.Deserialize(xml.Attribute("fil").Value);
            dash = xml.Attribute("dsh").Value;
            cap = PenSettingsSerializer.DeserializePenLineCap(xml.Attribute("cap").Value);
            data = xml.Attribute("dat").Value;
            sweep = double.Parse(xml.Attribute("swp").Value, CultureInfo.InvariantCulture);
            sx = double.Parse(xml.Attribute("sx").Value, CultureInfo.InvariantCulture);
            sy = double.Parse(xml.Attribute("sy").Value, CultureInfo.InvariantCulture);
            reference = xml.Attribute("ref").Value;
            height = double.Parse(xml.Attribute("hgt").Value, CultureInfo.InvariantCulture);
            width = double.Parse(xml.Attribute("wdt").Value, CultureInfo.InvariantCulture);
            style = LoopHelper.DeserializeMountStyle(xml.Attribute("sty").Value);
            points = PointSerializer.Deserialize(xml.Attribute("pts").Value);
            // Applies the same point offset as the SQL loader, so pasted or imported copies can be
            // placed away from the originals.
            for (int i = 0; i < points.Count; i++) { points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY); }
        }
        #endregion
    }
}
