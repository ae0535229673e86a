using System.Windows;
using BELDANOR.Enums;
using BELDANOR.Sql;

namespace BELDANOR.Drawing.Elements.Combine
{
    /// <summary>
    /// An edge inside a combined block. It has the columns and the look of a page edge, so it is
    /// read, drawn and written by an xEdge of its own.
    /// </summary>
    public class cxEdge : ICombine
    {
        private readonly xEdge Edge;

        public cxEdge(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            Edge = new xEdge(designer, sql, offsetX, offsetY);
        }

        public xType Type { get => Edge.Type; set => Edge.Type = value; }

        public UIElement Visual { get; set; }

        public void GetVisual()
        {
            Edge.GetVisual();
            Visual = Edge.Visual;
        }

        public SqlElement GetSql()
        {
            return Edge.GetSql();
        }
    }
}
