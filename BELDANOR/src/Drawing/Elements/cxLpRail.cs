/*
 * Loads a rail element from a stored SqlElement row, saves it back, renders it, and exports it as
 * an mRail in canvas-board coordinates. The sort value picks the shape: for LoopRailSort.Rail,
 * ElementCreator draws a rail between the two points, and for any other sort a plain rectangle.
 * GetMRail needs GetVisual to have run and its Visual to sit inside the visual tree of
 * Designer.CanvasBoard.
 */
using System.Collections.Generic;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements;

public class cxLpRail : ICombine
{
    private Designer Designer;
    private IElement Element;
    public xType Type { get; set; } = xType.xLpRail;
    private string name { get; set; } = "";
    private LoopRailOrientation orientation { get; set; } = LoopRailOrientation.Horizontal;
    private List<Point> points { get; set; } = [new Point(0, 25), new Point(0, 50)];

    public cxLpRail(Designer designer, IElement xml, SqlElement sql, double offsetX, double offsetY)
    {
        Designer = designer;
        Element = xml;
        name = sql.Name;
        resize = sql.X06 == "1";
        orientation = LoopHelper.DeserializeRailOrientation(sql.X08);
        // Sort is stored in X09 and orientation in X08, and GetSql writes both back to the same
        // slots.
        sort = LoopHelper.DeserializeRailSort(sql.X09);
        points = PointSerializer.Deserialize(sql.Points);
        for (var i = 0; i < points.Count; i++)
        {
            points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
        }
    }

    public SqlElement GetSql()
    {
        return new SqlElement
        {
            Type = Type,
            Name = name,
            Points = PointSerializer.Serialize(points),
            X06 = resize ? "1" : "",
            X08 = LoopHelper.SerializeRailOrientation(orientation),
            X09 = LoopHelper.SerializeRailSort(sort),
        };
    }

    private bool resize { get; set; }
    private LoopRailSort sort { get; set; }

    public UIElement Visual { get; set; }

    public void GetVisual()
    {
        // Create rail
        if (sort == LoopRailSort.Rail)
        {
            if (orientation == LoopRailOrientation.Vertical)
            {
                // Unlike the block and the duct, the rail visual is built directly from the stored
                // absolute points, so no Canvas position is set here.
                Visual = ElementCreator.GetCabinetRailVertical(points[0],points[1], 0, 0, 75);
            }
            else
            {
                Visual = ElementCreator.GetCabinetRailHorizontal(points[0],points[1], 0, 0, 75);
            }
        }
        else
        {
            Visual = ElementCreator.GetRectangle(new Point(points[0].X,points[0].Y), new Point(points[1].X,points[1].Y), 0, 0);
        }
 
        // Styling is applied only when ElementCreator returned a Path. The fill colour
        // distinguishes a rail from a plain rectangle.
        if (Visual is Path path)
        {
            path.Stroke = Brushes.Black;

            if (sort == LoopRailSort.Rail)
            {
                path.Fill = Brushes.NavajoWhite;
            }
            else
            {
                path.Fill = Brushes.Goldenrod;
            }
            
            path.StrokeThickness = 0.5;
            path.StrokeEndLineCap = PenLineCap.Flat;
            path.StrokeStartLineCap = PenLineCap.Flat;
            path.StrokeLineJoin = PenLineJoin.Round;
        }
    }
    
    public mRail GetMRail()
    {
        var rail = new mRail();
        rail.Orientation = orientation;
        foreach (var p in this.points)
        {
            // TransformToAncestor fails if Visual is null or if CanvasBoard is not one of its
            // ancestors. GetVisual must therefore have been called and the visual attached before
            // each point is mapped.
            var transform = Visual.TransformToAncestor(Designer.CanvasBoard);
            rail.Points.Add(transform.Transform(p));
        }
        return rail;
    }
}
