/*
 * Builds a dock from an XML element by reading its ID attribute as a Guid and turning each Point
 * child into a point shifted by the X and Y offsets.
 */
using System.Windows;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    public class DC_Component_Dock
    {
        public Guid ID;
        public List<Point> Points;

        public DC_Component_Dock(XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ)
        {
            try
            {
                this.Points = new List<Point>();
                foreach (XElement xElement in _xElement.Elements("Point"))
                {
                    String[] value = xElement.Value.Split(';');
                    // Each value is split on semicolons, and only the first two parts are used;
                    // for example, "2;3" with offsets 10 and 5 gives (12, 8). Fewer than two parts
                    // throws an index exception.
                    Points.Add(new Point(double.Parse(value[0]) + _OffsetX, double.Parse(value[1]) + _OffsetY));
                }
                ID = new Guid(_xElement.Attribute("ID").Value);
            }
            catch
            {
                throw;
            }
        }
    }
}
