/*
 * Turns one stored polyline record into a styled WPF Path and back. It has no fill, so its dash
 * text and line cap sit one slot earlier than in the filled shapes, at X05 and X06. The
 * constructor and GetSql must keep that layout in step. Points from the record are shifted by the
 * given offsets on load and saved in their shifted form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxPolyline : ICombine
    {
        ////////////////////////////////////////////////////////////////////////// COMMON
        private Designer Designer;
        private IElement Element;
        ////////////////////////////////////////////////////////////////////////// TYPE
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xPolyline;
        ////////////////////////////////////////////////////////////////////////// FIELDS
        private String name { get; set; } = string.Empty;
        private Double opacity { get; set; } = 1.0f;
        private Double thickness { get; set; } = 1.0;
        private Brush stroke { get; set; } = Brushes.Black;
        private String dash { get; set; } = "0";
        private PenLineCap cap { get; set; } = PenLineCap.Round;
        /// <summary>
        /// Only a starting value: the constructor always replaces this list with the points decoded
        /// from the record.
        /// </summary>
        private List<Point> points { get; set; } = new List<Point>()
        {
            new Point(0, 25),
            new Point(0, 50),
            new Point(0, 50),
        };
        ////////////////////////////////////////////////////////////////////////// CTOR
        public cxPolyline(Designer designer,
                     IElement element,
                     BELDANOR.Sql.SqlElement sql,
                     Double offsetX,
                     Double offsetY)
        {
            this.Designer = designer;
            this.Element = element;
            //
            name = sql.Name;
            // Invariant-culture parsing matches the invariant-culture ToString in GetSql, so a
            // value such as 1.5 survives a save and reload unchanged. Bad or null text throws.
            opacity = Double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = Double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            dash = sql.X05;
            cap = BELDANOR.Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X06);
            //
            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++)
            {
                // Example: with offsets 20 and 0, the points (0, 0), (10, 5) and (20, 0) become
                // (20, 0), (30, 5) and (40, 0).
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }
        //
        public BELDANOR.Sql.SqlElement GetSql()
        {
            return new BELDANOR.Sql.SqlElement()
            {
                Type = Type,
                Name = name,
                //
                Points = BELDANOR.Helper.PointSerializer.Serialize(points),
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = BELDANOR.Helper.BrushSerializer.Serialize(stroke),
                X05 = dash.ToString(),
                X06 = BELDANOR.Helper.PenSettingsSerializer.SerializePenLineCap(cap),
            };
        }
        ////////////////////////////////////////////////////////////////////////// VISUAL
        public UIElement Visual { get; set; }
        //
        public void GetVisual()
        {
            // The helper receives the full point list; afterwards only the stroke side of the Path
            // is styled, and no Fill is set.
            this.Visual = BELDANOR.Helper.ElementCreator.GetPolyline(points);
            //
            Path path = Visual as Path;
            if (path != null)
            {
                path.Stroke = stroke;
                path.Opacity = opacity;
                path.StrokeThickness = thickness;
                path.StrokeEndLineCap = cap;
                path.StrokeDashCap = cap;
                path.StrokeStartLineCap = cap;
                // Round joins give rounded corners where segments meet, instead of sharp miter
                // points at large thicknesses.
                path.StrokeLineJoin = PenLineJoin.Round;
                // Text "0" leaves the stroke solid; other text is converted by DashSerializer.
                if (dash != "0")
                {
                    path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                }
            }
        }
    }
}
