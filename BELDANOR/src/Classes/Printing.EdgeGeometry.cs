/*
 * Supplies the edge-drawing helpers and the data that the printing class carries.
 * StringToDashStyle turns a dash string into a WPF DashStyle. GetIntersectionPoint finds where two
 * EdgeLinesToDraw segments cross. Edge and EdgeLinesToDraw hold one edge's style and one segment
 * to be drawn. The public boolean, size and string properties are settable values for info
 * visibility, page text and keys. VisualHost lets a single WPF Visual be placed in the visual tree
 * as a UIElement.
 */
using System.Collections.Generic;
using BELDANOR.Enums;

using System.Windows;
using System.Windows.Media;


namespace BELDANOR.Classes
{
    public partial class Printing
    {
        #region Properties

        /// <summary>
        /// A null input or the exact string "0" gives a null DashStyle. Any other input goes to
        /// DoubleCollection.Parse, so "4 2" or "4,2" becomes the dash array {4, 2} with offset 0,
        /// in units of pen thickness. If parsing throws, the catch swallows it and returns a
        /// DashStyle whose dash array is {0, 0}.
        /// </summary>
        private System.Windows.Media.DashStyle StringToDashStyle(string Input)
        {
            try
            { 
                if (Input == null) { return null; }
                if (Input == "0") { return null; }
                return new System.Windows.Media.DashStyle(System.Windows.Media.DoubleCollection.Parse(Input), 0);
            }
            catch
            { return new System.Windows.Media.DashStyle(new double[] { 0,0 }, 0); }
        }

        /// <summary>
        /// Intersects two finite segments with the parametric form P = A + t(B - A), working in
        /// float. Example: (0,0)-(10,10) against (0,10)-(10,0) gives denom -200 and t = u = 0.5, so
        /// the result is (5,5).
        /// </summary>
        private static bool GetIntersectionPoint(EdgeLinesToDraw line1, EdgeLinesToDraw line2, out System.Windows.Point intersection)
        {
            // The out value is set first, so every false return leaves it at (0,0).
            intersection = new System.Windows.Point();

            float x1 = (float)line1.start.X, y1 = (float)line1.start.Y;
            float x2 = (float)line1.end.X, y2 = (float)line1.end.Y;
            float x3 = (float)line2.start.X, y3 = (float)line2.start.Y;
            float x4 = (float)line2.end.X, y4 = (float)line2.end.Y;

            // This is the cross product of the two direction vectors. It is exactly zero for
            // parallel lines and for collinear lines, so overlapping collinear segments report no
            // intersection.
            float denom = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);

            if (denom == 0)
            {
                return false;
            }

            // t is the position along line1 and u the position along line2, each as a fraction of
            // that segment's length.
            float t = ((x1 - x3) * (y3 - y4) - (y1 - y3) * (x3 - x4)) / denom;
            float u = ((x1 - x3) * (y1 - y2) - (y1 - y3) * (x1 - x2)) / denom;

            // The bounds are inclusive, so segments that only touch at an endpoint still count as
            // intersecting.
            if (t >= 0 && t <= 1 && u >= 0 && u <= 1)
            {
                // The cast to int truncates toward zero, so a crossing at x = 5.9 is stored as 5.
                // The point is computed from line1 only.
                intersection.X = (int)(x1 + t * (x2 - x1));
                intersection.Y = (int)(y1 + t * (y2 - y1));
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Info

        public bool InfoWireVisible { get; set; }
        public bool InfoHArticleVisible { get; set; }
        public bool InfoDatapointVisible { get; set; }
        public bool InfoZArticleVisible { get; set; }
        public bool InfoInterfaceVisible { get; set; }
        public bool InfoModulVisible { get; set; }
        public bool InfoParagraphVisible { get; set; }
        public bool CombVisible { get; set; }
        public double InfoSize { get; set; }

        /// <summary>
        /// One edge's style record: brush, dash string, thickness, side flags, a point, a Z value,
        /// an ID, a bridge flag and a symbol style. Every member starts at its type default: null,
        /// false, 0 or (0,0).
        /// </summary>
        private class Edge
        {
            public System.Windows.Media.Brush Edge_Color { get; set; }
            public string Edge_Dash { get; set; }
            public double Edge_Thickness { get; set; }
            public bool Edge_Bottom { get; set; }
            public bool Edge_Top { get; set; }
            public bool Edge_Left { get; set; }
            public bool Edge_Right { get; set; }
            public bool Edge_Point { get; set; }
            public System.Windows.Point Point { get; set; }
            public int Edge_Z { get; set; }
            public string Edge_ID { get; set; }
            public bool Edge_Bridge { get; set; }
            public EdgeSymbolStyle Edge_Style { get; set; }

            public Edge()
            { }
        }
        /// <summary>
        /// One line segment to render with its pen. Its start and end are the inputs
        /// GetIntersectionPoint reads, and it keeps a list where crossing points can be collected.
        /// </summary>
        private class EdgeLinesToDraw
        {
            public System.Windows.Point start { get; set; }
            public System.Windows.Point end { get; set; }
            public System.Windows.Media.Pen pen { get; set; }
            public bool bridge { get; set; }
            public List<System.Windows.Point> intersections { get; set; }

            /// <summary>
            /// Every member is given a value here, so intersections is never null on a new instance
            /// and can be added to directly. A new Pen has no brush until one is assigned.
            /// </summary>
            public EdgeLinesToDraw()
            {
                start = new System.Windows.Point(0, 0);
                end = new System.Windows.Point(0, 0);
                pen = new System.Windows.Media.Pen();
                intersections = new List<System.Windows.Point>();
                bridge = false;
            }


        }

        #endregion

        #region Page

        /// <summary>
        /// Plain string values with no checks. Each starts as null until it is set.
        /// </summary>
        public string PAGE_KEY_GENERATED_1 { get; set; }
        public string PAGE_KEY_GENERATED_2 { get; set; }
        public string PAGE_ID { get; set; }
        public string PAGE_PATH { get; set; }
        public string PAGE_NAME { get; set; }
        public string PAGE_DESCRIPTION { get; set; }
        public string PAGE_IMAGE1 { get; set; }
        public string PAGE_IMAGE2 { get; set; }
        public string PAGE_ASP_NAME { get; set; }
        public string PAGE_ASP_DESCRIPTION { get; set; }
        public string PAGE_SYSTEM_NAME { get; set; }
        public string PAGE_SYSTEM_DESCRIPTION { get; set; }
        public string PAGE_TYPE { get; set; }
        public string PAGE_R1 { get; set; }
        public string PAGE_R2 { get; set; }
        public string PAGE_R3 { get; set; }
        public string PAGE_R4 { get; set; }
        public string PAGE_R5 { get; set; }
        public string PAGE_R6 { get; set; }
        public string PAGE_R7 { get; set; }
        public string PAGE_R8 { get; set; }
        public string PAGE_R9 { get; set; }
        public string PAGE_R10 { get; set; }
        public string PAGE_R11 { get; set; }
        public string PAGE_R12 { get; set; }
        public string PAGE_R13 { get; set; }
        public string PAGE_R14 { get; set; }
        public string PAGE_R15 { get; set; }
        public string PAGE_R16 { get; set; }
        public string PAGE_R17 { get; set; }
        public string PAGE_R18 { get; set; }
        public string PAGE_R19 { get; set; }
        public string PAGE_R20 { get; set; }
        public string PAGE_R21 { get; set; }
        public string PAGE_R22 { get; set; }
        public string PAGE_R23 { get; set; }
        public string PAGE_R24 { get; set; }
        public string PAGE_R25 { get; set; }
        public string PAGE_R26 { get; set; }
        public string PAGE_R27 { get; set; }
        public string PAGE_R28 { get; set; }
        public string PAGE_R29 { get; set; }
        public string PAGE_R30 { get; set; }
        public string PAGE_RC1 { get; set; }
        public string PAGE_RC2 { get; set; }
        public string PAGE_RC3 { get; set; }
        public string PAGE_RC4 { get; set; }
        public string PAGE_RC5 { get; set; }
        public string PAGE_RC6 { get; set; }
        public string PAGE_RC7 { get; set; }
        public string PAGE_RC8 { get; set; }
        public string PAGE_RC9 { get; set; }
        public string PAGE_RC10 { get; set; }
        public string PAGE_RC11 { get; set; }
        public string PAGE_RC12 { get; set; }
        public string PAGE_RC13 { get; set; }
        public string PAGE_RC14 { get; set; }
        public string PAGE_RC15 { get; set; }
        public string PAGE_RC16 { get; set; }
        public string PAGE_RC17 { get; set; }
        public string PAGE_RC18 { get; set; }
        public string PAGE_RC19 { get; set; }
        public string PAGE_RC20 { get; set; }
        public string PAGE_RC21 { get; set; }
        public string PAGE_RC22 { get; set; }
        public string PAGE_RC23 { get; set; }
        public string PAGE_RC24 { get; set; }
        public string PAGE_RC25 { get; set; }
        public string PAGE_RC26 { get; set; }
        public string PAGE_RC27 { get; set; }
        public string PAGE_RC28 { get; set; }
        public string PAGE_RC29 { get; set; }
        public string PAGE_RC30 { get; set; }
        public string KEY_PROPERTY { get; set; }
        public string KEY_BUILDING { get; set; }
        public string KEY_ASP { get; set; }
        public string KEY_ASP_NAME { get; set; }
        public string KEY_ASP_DESCRIPTION { get; set; }
        public string KEY_CPU { get; set; }
        public string KEY_INSTALLATION { get; set; }
        public string KEY_ASSEMBLY { get; set; }
        public string KEY_SYSTEM { get; set; }
        public string KEY_SYSTEM_NAME { get; set; }
        public string KEY_SYSTEM_DESCRIPTION { get; set; }
        public string KEY_TYP { get; set; }
        public string KEY_LEVEL { get; set; }
        public string KEY_ROOM { get; set; }
        public string PAGE_PAGE { get; set; }
        public string PAGE_PAGES { get; set; }

        #endregion

        /// <summary>
        /// This Class is needed to Draw the Full Visual. Drawn via the Visual Tree.
        /// </summary>
        private class VisualHost : UIElement
        {
            /// <summary>
            /// The setter keeps the visual tree in step with the field. It detaches the old child
            /// before attaching the new one, because a Visual can have only one parent. Assigning
            /// null removes the current child and leaves none.
            /// </summary>
            public Visual Visual
            {
                get { return _visual; }
                set
                {
                    if (_visual != null) RemoveVisualChild(_visual);
                    _visual = value;
                    if (_visual != null) AddVisualChild(_visual);
                }
            }
            private Visual _visual;

            /// <summary>
            /// Reports 0 or 1 children, matching whether Visual is set, so WPF never asks for a
            /// child that is not there.
            /// </summary>
            protected override int VisualChildrenCount
            {
                get { return Visual != null ? 1 : 0; }
            }


            /// <summary>
            /// The index is ignored because there is at most one child. WPF only calls this with an
            /// index below VisualChildrenCount.
            /// </summary>
            protected override Visual GetVisualChild(int index)
            {
                return Visual;
            }
        }

    }
}
