/*
 * Contract for a drawing element: its point list, its own and group IDs, its rotation, X and Y
 * scale and Z order, and XSaveTrash, which returns the element as an XElement.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    public interface IDrawingElement
    {
        ObservableCollection<DC_Point> Points { get; set; }
        Guid Group_ID { get; set; }

        Guid ID { get; set; }

        double Geometry_Rotation { get; set; }

        double Geometry_ScaleX { get; set; }

        double Geometry_ScaleY { get; set; }

        int Geometry_Z { get; set; }

        XElement XSaveTrash();
    }
}
