/*
 * Resolves the placeholders, text decorations, images and alignment strings used on a printed
 * page, and draws connection lines between edge markers onto a canvas. Get_TextComponent maps a
 * link enum to one of three sources: this instance's page and key fields, the key values of the
 * component passed in, or a cross-reference text built from a PAGE_INDEX entry.
 * Get_EdgesConnection sorts the Edge markers in ListEdges twice to pair them into vertical and
 * horizontal lines. It records where horizontals cross verticals, renders everything into one
 * DrawingVisual and adds it to the canvas at z-index 1. The two alignment helpers split one
 * combined position string into separate vertical and horizontal alignments.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using Visibility = System.Windows.Visibility;

namespace BELDANOR.Classes
{
    public partial class Printing
    {
        //Get Text from String or variable
        public string Get_TextComponent(Enums.TextLink link, Component _component, string linkvalue, string text)
        {
            // Each case returns at once. A link with no case falls through to the final return of
            // the literal text. The component cases dereference _component, so it may be null only
            // for links that do not read it.
            switch (link)
            {
                case Enums.TextLink.Text: return text;
                case Enums.TextLink.PAGE_KEY_GENERATED_1: return this.PAGE_KEY_GENERATED_1;
                case Enums.TextLink.PAGE_KEY_GENERATED_2: return this.PAGE_KEY_GENERATED_2;
                case Enums.TextLink.PAGE_ID: return this.PAGE_ID;
                case Enums.TextLink.PAGE_PATH: return this.PAGE_PATH;
                case Enums.TextLink.PAGE_NAME: return this.PAGE_NAME;
                case Enums.TextLink.PAGE_DESCRIPTION: return this.PAGE_DESCRIPTION;
                case Enums.TextLink.PAGE_ASP_NAME: return this.PAGE_ASP_NAME;
                case Enums.TextLink.PAGE_ASP_DESCRIPTION: return this.PAGE_ASP_DESCRIPTION;
                case Enums.TextLink.PAGE_SYSTEM_NAME: return this.PAGE_SYSTEM_NAME;
                case Enums.TextLink.PAGE_SYSTEM_DESCRIPTION: return this.PAGE_SYSTEM_DESCRIPTION;
                case Enums.TextLink.KEY_PROPERTY: return this.KEY_PROPERTY;
                case Enums.TextLink.KEY_BUILDING: return this.KEY_BUILDING;
                case Enums.TextLink.KEY_ASP: return this.KEY_ASP;
                case Enums.TextLink.KEY_ASP_NAME: return this.KEY_ASP_NAME;
                case Enums.TextLink.KEY_ASP_DESCRIPTION: return this.KEY_ASP_DESCRIPTION;
                case Enums.TextLink.KEY_CPU: return this.KEY_CPU;
                case Enums.TextLink.KEY_INSTALLATION: return this.KEY_INSTALLATION;
                case Enums.TextLink.KEY_ASSEMBLY: return this.KEY_ASSEMBLY;
                case Enums.TextLink.KEY_SYSTEM: return this.KEY_SYSTEM;
                case Enums.TextLink.KEY_SYSTEM_NAME: return this.KEY_SYSTEM_NAME;
                case Enums.TextLink.KEY_SYSTEM_DESCRIPTION: return this.KEY_SYSTEM_DESCRIPTION;
                case Enums.TextLink.KEY_TYP: return this.KEY_TYP;
                case Enums.TextLink.KEY_LEVEL: return this.KEY_LEVEL;
                case Enums.TextLink.KEY_ROOM: return this.KEY_ROOM;
                case Enums.TextLink.PAGE_PAGE: return this.PAGE_PAGE;
                case Enums.TextLink.PAGE_PAGES: return this.PAGE_PAGES;
                case Enums.TextLink.PAGE_R1: return this.PAGE_R1;
                case Enums.TextLink.PAGE_R2: return this.PAGE_R2;
                case Enums.TextLink.PAGE_R3: return this.PAGE_R3;
                case Enums.TextLink.PAGE_R4: return this.PAGE_R4;
                case Enums.TextLink.PAGE_R5: return this.PAGE_R5;
                case Enums.TextLink.PAGE_R6: return this.PAGE_R6;
                case Enums.TextLink.PAGE_R7: return this.PAGE_R7;
                case Enums.TextLink.PAGE_R8: return this.PAGE_R8;
                case Enums.TextLink.PAGE_R9: return this.PAGE_R9;
                case Enums.TextLink.PAGE_R10: return this.PAGE_R10;
                case Enums.TextLink.PAGE_R11: return this.PAGE_R11;
                case Enums.TextLink.PAGE_R12: return this.PAGE_R12;
                case Enums.TextLink.PAGE_R13: return this.PAGE_R13;
                case Enums.TextLink.PAGE_R14: return this.PAGE_R14;
                case Enums.TextLink.PAGE_R15: return this.PAGE_R15;
                case Enums.TextLink.PAGE_R16: return this.PAGE_R16;
                case Enums.TextLink.PAGE_R17: return this.PAGE_R17;
                case Enums.TextLink.PAGE_R18: return this.PAGE_R18;
                case Enums.TextLink.PAGE_R19: return this.PAGE_R19;
                case Enums.TextLink.PAGE_R20: return this.PAGE_R20;
                case Enums.TextLink.PAGE_R21: return this.PAGE_R21;
                case Enums.TextLink.PAGE_R22: return this.PAGE_R22;
                case Enums.TextLink.PAGE_R23: return this.PAGE_R23;
                case Enums.TextLink.PAGE_R24: return this.PAGE_R24;
                case Enums.TextLink.PAGE_R25: return this.PAGE_R25;
                case Enums.TextLink.PAGE_R26: return this.PAGE_R26;
                case Enums.TextLink.PAGE_R27: return this.PAGE_R27;
                case Enums.TextLink.PAGE_R28: return this.PAGE_R28;
                case Enums.TextLink.PAGE_R29: return this.PAGE_R29;
                case Enums.TextLink.PAGE_R30: return this.PAGE_R30;
                case Enums.TextLink.PAGE_RC1: return this.PAGE_RC1;
                case Enums.TextLink.PAGE_RC2: return this.PAGE_RC2;
                case Enums.TextLink.PAGE_RC3: return this.PAGE_RC3;
                case Enums.TextLink.PAGE_RC4: return this.PAGE_RC4;
                case Enums.TextLink.PAGE_RC5: return this.PAGE_RC5;
                case Enums.TextLink.PAGE_RC6: return this.PAGE_RC6;
                case Enums.TextLink.PAGE_RC7: return this.PAGE_RC7;
                case Enums.TextLink.PAGE_RC8: return this.PAGE_RC8;
                case Enums.TextLink.PAGE_RC9: return this.PAGE_RC9;
                case Enums.TextLink.PAGE_RC10: return this.PAGE_RC10;
                case Enums.TextLink.PAGE_RC11: return this.PAGE_RC11;
                case Enums.TextLink.PAGE_RC12: return this.PAGE_RC12;
                case Enums.TextLink.PAGE_RC13: return this.PAGE_RC13;
                case Enums.TextLink.PAGE_RC14: return this.PAGE_RC14;
                case Enums.TextLink.PAGE_RC15: return this.PAGE_RC15;
                case Enums.TextLink.PAGE_RC16: return this.PAGE_RC16;
                case Enums.TextLink.PAGE_RC17: return this.PAGE_RC17;
                case Enums.TextLink.PAGE_RC18: return this.PAGE_RC18;
                case Enums.TextLink.PAGE_RC19: return this.PAGE_RC19;
                case Enums.TextLink.PAGE_RC20: return this.PAGE_RC20;
                case Enums.TextLink.PAGE_RC21: return this.PAGE_RC21;
                case Enums.TextLink.PAGE_RC22: return this.PAGE_RC22;
                case Enums.TextLink.PAGE_RC23: return this.PAGE_RC23;
                case Enums.TextLink.PAGE_RC24: return this.PAGE_RC24;
                case Enums.TextLink.PAGE_RC25: return this.PAGE_RC25;
                case Enums.TextLink.PAGE_RC26: return this.PAGE_RC26;
                case Enums.TextLink.PAGE_RC27: return this.PAGE_RC27;
                case Enums.TextLink.PAGE_RC28: return this.PAGE_RC28;
                case Enums.TextLink.PAGE_RC29: return this.PAGE_RC29;
                case Enums.TextLink.PAGE_RC30: return this.PAGE_RC30;
                // These cases read _component.keyValues. Calling with a null component for any of
                // them throws a NullReferenceException.
                case Enums.TextLink.COMPONENT_KEY: return _component.keyValues.KEY_COMPONENT_SIGN;
                case Enums.TextLink.COMPONENT_COUNTER: return _component.keyValues.KEY_COMPONENT_COUNT;
                // Joins the sign and the count with no separator. A sign "M" and a count "3" give
                // "M3".
                case Enums.TextLink.COMPONENT_KEYCOUNTER: return _component.keyValues.KEY_COMPONENT_SIGN + _component.keyValues.KEY_COMPONENT_COUNT;
                case Enums.TextLink.COMPONENT_KEYGENERATED: return _component.key_created_component;
                case Enums.TextLink.COMPONENT_FUNCTIONTEXT: return _component.keyValues.KEY_COMPONENT_FUNCTION;
                case Enums.TextLink.COMPONENT_TECHNICALSPECIFICATION: return _component.keyValues.KEY_COMPONENT_TECHNICAL;
                case Enums.TextLink.COMPONENT_INSTALLATION: return _component.keyValues.KEY_COMPONENT_INSTALLATION;
                case Enums.TextLink.COMPONENT_FUNCTIONPLACE: return _component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                case Enums.TextLink.COMPONENT_ENGRAVED: return _component.keyValues.KEY_COMPONENT_ENGRAVED;
                case Enums.TextLink.COMPONENT_ROOM: return _component.keyValues.KEY_COMPONENT_ROOM;
                case Enums.TextLink.COMPONENT_LEVEL: return _component.keyValues.KEY_COMPONENT_LEVEL;
                case Enums.TextLink.COMPONENT_SEGMENT: return _component.keyValues.KEY_COMPONENT_SEGMENT;
                case Enums.TextLink.COMPONENT_SYMBOL: return _component.keyValues.KEY_COMPONENT_SYMBOL;
                case Enums.TextLink.PAGE_INDEX_1:
                    // The match uses Contains, not equality, so it is a substring test. A
                    // linkvalue of "1" also matches a PAGE_ID of "12", and the first matching
                    // entry in list order wins. A null linkvalue makes Contains throw.
                    if (PAGE_INDEX.Exists(x => x.PAGE_ID.Contains(linkvalue.ToString())))
                    {
                        // Exists has already confirmed a match, so FirstOrDefault cannot return
                        // null here. The list is scanned twice with the same predicate.
                        ProjectPage _page = PAGE_INDEX.FirstOrDefault(x => x.PAGE_ID.Contains(linkvalue.ToString()));
                        string ASPDescriptionSpace = "";
                        string SYSTEMDescriptionSpace = "";
                        string PageDescription = "";

                        // Each description is appended only when it is non-empty, so blank
                        // descriptions leave no empty brackets. Every description must be
                        // non-null, because Length is read on it directly.
                        if (_page.KEY_ASP_DESCRIPTION.Length > 0) { ASPDescriptionSpace = " [" + _page.KEY_ASP_DESCRIPTION + "]"; }
                        if (_page.KEY_SYSTEM_DESCRIPTION.Length > 0) { SYSTEMDescriptionSpace = " [" + _page.KEY_SYSTEM_DESCRIPTION + "]"; }
                        if (_page.PAGE_DESCRIPTION.Length > 0) { PageDescription = "\n[" + _page.PAGE_DESCRIPTION + "]"; }
                        // Builds up to four lines. Example: ASP name "A1" with description "Pump",
                        // system name "S2" with no description, and page index 7 give "A1
                        // [Pump]\nS2\nSeite: 7".
                        return _page.KEY_ASP_NAME + ASPDescriptionSpace + "\n" + _page.KEY_SYSTEM_NAME + SYSTEMDescriptionSpace + PageDescription + "\nSeite: " + _page.PAGE_INDEX;
                    }
                    else { return "link no reference!"; }
                // Finds the page with the same substring lookup as PAGE_INDEX_1 and returns the
                // same "link no reference!" text when nothing matches.
                case Enums.TextLink.PAGE_INDEX_2:
                    if (PAGE_INDEX.Exists(x => x.PAGE_ID.Contains(linkvalue.ToString())))
                    {
                        ProjectPage _page = PAGE_INDEX.FirstOrDefault(x => x.PAGE_ID.Contains(linkvalue.ToString()));
                        string ASPDescriptionSpace = "";
                        string SYSTEMDescriptionSpace = "";
                        string PageDescription = "";

                        if (_page.KEY_ASP_DESCRIPTION.Length > 0) { ASPDescriptionSpace = " [" + _page.KEY_ASP_DESCRIPTION + "]"; }
                        if (_page.KEY_SYSTEM_DESCRIPTION.Length > 0) { SYSTEMDescriptionSpace = " [" + _page.KEY_SYSTEM_DESCRIPTION + "]"; }
                        if (_page.PAGE_DESCRIPTION.Length > 0) { PageDescription = "\n[" + _page.PAGE_DESCRIPTION + "]"; }
                        // Here the names come from the generated ASP and system keys in if_key.
                        // The result is two lines, each with its optional bracketed description,
                        // and it has no page number line.
                        return if_key.Create_ASPISP_Key(_page) + ASPDescriptionSpace + "\n" + if_key.Create_System_Key(_page) + SYSTEMDescriptionSpace;
                    }
                    else { return "link no reference!"; }
            }
            // Reached for every link value that has no case above, so unknown links show the text
            // unchanged.
            return text;
        }
        public TextDecorationCollection Get_TextDecoration(string textDecorations)
        {
            // Lower-casing makes the match case-insensitive, so "Underline" and "UNDERLINE" both
            // match. A null argument throws. Any other string returns null, which leaves the text
            // without a decoration.
            switch (textDecorations.ToLower())
            {
                case "underline": return TextDecorations.Underline;
                case "strikethrough": return TextDecorations.Strikethrough;
                case "baseline": return TextDecorations.Baseline;
                case "overline": return TextDecorations.OverLine;
            }
            return null;
        }

        //Querries
        //Get Image from String or Stream
        public MemoryStream Get_Image(Enums.ImageLink link, MemoryStream stream)
        {
            // Image1 and Image2 decode the page's base64 fields into a new stream. Image, and any
            // value with no case, return the stream passed in unchanged.
            switch (link)
            {
                case Enums.ImageLink.Image1:
                    // A field of two characters or fewer counts as no image, and the method
                    // returns null. A longer string that is not valid base64 makes
                    // FromBase64String throw a FormatException.
                    if (PAGE_IMAGE1.Length > 2)
                    {
                        return new MemoryStream(Convert.FromBase64String(PAGE_IMAGE1));
                    } else return null;
                case Enums.ImageLink.Image2:
                    if (PAGE_IMAGE2.Length > 2)
                    {
                        return new MemoryStream(Convert.FromBase64String(PAGE_IMAGE2));
                    } else return null;
                case Enums.ImageLink.Image:
                    return stream;
            }
            return stream;
        }

        //Get and draw Edges (Lines) from component
        public void Get_EdgesConnection(Canvas _canvas)
        {
            List<EdgeLinesToDraw> ListLinesVertical = new();
            List<EdgeLinesToDraw> ListLinesHorizontal = new();
            List<Edge> _tempSortList = new();

            // Sorting by X and then Y puts markers of the same column next to each other, from top
            // to bottom. A vertical line joins a marker with Edge_Top only to the very next marker
            // in that order, and only when that marker has the same X and has Edge_Bottom.
            // Example: Top (100,20) followed by Bottom (100,80) gives one line. If a third marker
            // sits at (100,50), the pairs (20,50) and (50,80) are tested separately.
            _tempSortList = ListEdges.OfType<Edge>().OrderBy(X => X.Point.X).ThenBy(X => X.Point.Y).ToList();
            for (int i = 0; i < _tempSortList.Count(); i++)
            {
                // Keeps i + 1 inside the list. The last marker in the sort can end a line but
                // never start one.
                if (i + 1 < _tempSortList.Count())
                {
                    if (_tempSortList[i].Edge_Top)
                    {
                        if (_tempSortList[i].Point.X == _tempSortList[i + 1].Point.X && _tempSortList[i + 1].Edge_Bottom)
                        {
                            // The pen's colour, thickness and dash all come from the starting
                            // marker, so the end marker's style settings have no effect on the
                            // line.
                            Pen _tempPen = new Pen(_tempSortList[i].Edge_Color, _tempSortList[i].Edge_Thickness);
                            _tempPen.EndLineCap = PenLineCap.Round;
                            _tempPen.DashCap = PenLineCap.Flat;
                            _tempPen.StartLineCap = PenLineCap.Round;
                            _tempPen.LineJoin = PenLineJoin.Round;
                            _tempPen.DashStyle = StringToDashStyle(_tempSortList[i].Edge_Dash);

                            Point _tempDot_Start = new Point(0d, 0d);
                            Point _tempDot_End = new Point(0d, 0d);

                            if (_tempSortList[i].Edge_Style == Enums.EdgeSymbolStyle.Angle) { _tempDot_Start = new Point(_tempSortList[i].Point.X + 0d, _tempSortList[i].Point.Y + 6d); }
                            else { _tempDot_Start = new Point(_tempSortList[i].Point.X + 0d, _tempSortList[i].Point.Y + 0d); }

                            if (_tempSortList[i + 1].Edge_Style == Enums.EdgeSymbolStyle.Angle) { _tempDot_End = new Point(_tempSortList[i + 1].Point.X - 0d, _tempSortList[i + 1].Point.Y - 6d); }
                            else { _tempDot_End = new Point(_tempSortList[i + 1].Point.X + 0d, _tempSortList[i + 1].Point.Y + 0d); }

                            EdgeLinesToDraw _tempLineToDraw = new EdgeLinesToDraw();
                            _tempLineToDraw.start = _tempDot_Start;
                            _tempLineToDraw.end = _tempDot_End;
                            _tempLineToDraw.pen = _tempPen;
                            // The bridge flag is copied from the starting marker. Only the
                            // horizontal lines act on it when drawing.
                            _tempLineToDraw.bridge = _tempSortList[i].Edge_Bridge;
                            ListLinesVertical.Add(_tempLineToDraw);
                        }
                    }
                }
            }

            // Mirrors the vertical pass with the axes swapped. Sorting by Y and then X places
            // markers of one row next to each other from left to right. A marker with Edge_Left
            // pairs with the next marker when they share Y and that marker has Edge_Right. Angle
            // styles trim 6 units along X.
            _tempSortList = ListEdges.OfType<Edge>().OrderBy(X => X.Point.Y).ThenBy(X => X.Point.X).ToList();
            for (int i = 0; i < _tempSortList.Count(); i++)
            {
                if (i + 1 < _tempSortList.Count())
                {
                    if (_tempSortList[i].Edge_Left)
                    {
                        if (_tempSortList[i].Point.Y == _tempSortList[i + 1].Point.Y && _tempSortList[i + 1].Edge_Right)
                        {
                            Pen _tempPen = new Pen(_tempSortList[i].Edge_Color, _tempSortList[i].Edge_Thickness);
                            _tempPen.EndLineCap = PenLineCap.Round;
                            _tempPen.DashCap = PenLineCap.Flat;
                            _tempPen.StartLineCap = PenLineCap.Round;
                            _tempPen.LineJoin = PenLineJoin.Round;
                            _tempPen.DashStyle = StringToDashStyle(_tempSortList[i].Edge_Dash);

                            Point _tempDot_Start = new Point(0d, 0d);
                            Point _tempDot_End = new Point(0d, 0d);

                            if (_tempSortList[i].Edge_Style == Enums.EdgeSymbolStyle.Angle) { _tempDot_Start = new Point(_tempSortList[i].Point.X + 6d, _tempSortList[i].Point.Y + 0d); }
                            else { _tempDot_Start = new Point(_tempSortList[i].Point.X + 0d, _tempSortList[i].Point.Y + 0d); }

                            if (_tempSortList[i + 1].Edge_Style == Enums.EdgeSymbolStyle.Angle) { _tempDot_End = new Point(_tempSortList[i + 1].Point.X - 6d, _tempSortList[i + 1].Point.Y + 0d); }
                            else { _tempDot_End = new Point(_tempSortList[i + 1].Point.X + 0d, _tempSortList[i + 1].Point.Y + 0d); }

                            EdgeLinesToDraw _tempLineToDraw = new EdgeLinesToDraw();
                            _tempLineToDraw.start = _tempDot_Start;
                            _tempLineToDraw.end = _tempDot_End;
                            _tempLineToDraw.pen = _tempPen;
                            _tempLineToDraw.bridge = _tempSortList[i].Edge_Bridge;
                            ListLinesHorizontal.Add(_tempLineToDraw);
                        }
                    }
                }
            }

            // All drawing goes through this context, and it must happen before context.Close. The
            // visual's content is only final after that call.
            var visual = new DrawingVisual();
            var context = visual.RenderOpen();

            //preview gap // bridges
            for (int i = 0; i < ListLinesHorizontal.Count; i++)
            {
                for (int e = 0; e < ListLinesVertical.Count; e++)
                {

                    // A crossing counts only when it is not the horizontal line's own start or end
                    // point, so a line that ends exactly on a vertical gets no hop there. The
                    // verticals were built in ascending X order, so each line's crossings are
                    // appended from left to right, which is the order the bridge path needs.
                    if (GetIntersectionPoint(ListLinesHorizontal[i], ListLinesVertical[e], out var point) && ListLinesHorizontal[i].start != point && ListLinesHorizontal[i].end != point)
                    {
                        ListLinesHorizontal[i].intersections.Add(point);
                    }
                }
            }

            //draw bridges
            for (int i = 0; i < ListLinesVertical.Count; i++)
            {
                // Vertical lines are always drawn straight and before the horizontals. Where a
                // horizontal line hops over a vertical, the hop is drawn on top of it.
                context.DrawLine(ListLinesVertical[i].pen, ListLinesVertical[i].start, ListLinesVertical[i].end);
            }

            for (int i = 0; i < ListLinesHorizontal.Count; i++)
            {
                // A bridged horizontal becomes one open path. For each crossing, it draws a
                // straight segment to 5 units left of the crossing, then a clockwise arc of radius
                // 5 to 5 units right of it. Example: start (0,50), crossing (40,50), end (100,50)
                // gives a line to (35,50), an arc to (45,50), then a line to (100,50).
                if (ListLinesHorizontal[i].bridge)
                {
                    PathFigure pathFigure = new PathFigure();
                    pathFigure.StartPoint = ListLinesHorizontal[i].start;

                    // Crossings closer than 10 units apart, or closer than 5 units to an end,
                    // produce overlapping segments, because the loop does not check the spacing.
                    if (ListLinesHorizontal[i].intersections.Count > 0)
                    {
                        for (int k = 0; k < ListLinesHorizontal[i].intersections.Count; k++)
                        {
                            pathFigure.Segments.Add(new LineSegment(new Point(ListLinesHorizontal[i].intersections[k].X - 5, ListLinesHorizontal[i].intersections[k].Y), true));
                            pathFigure.Segments.Add(new ArcSegment(new Point(ListLinesHorizontal[i].intersections[k].X + 5, ListLinesHorizontal[i].intersections[k].Y), new Size(5, 5), 0, true, SweepDirection.Clockwise, true));
                        }
                        pathFigure.Segments.Add(new LineSegment(ListLinesHorizontal[i].end, true));
                    }
                    else { pathFigure.Segments.Add(new LineSegment(ListLinesHorizontal[i].end, true)); }
                    PathGeometry pathGeometry = new PathGeometry();
                    pathGeometry.Figures.Add(pathFigure);
                    // The figure is left open, so the transparent fill paints nothing and only the
                    // pen's stroke shows.
                    context.DrawGeometry(Brushes.Transparent, ListLinesHorizontal[i].pen, pathGeometry);
                } else
                {
                    // Horizontal lines that are not bridged, and all vertical lines, ignore the
                    // recorded crossings and draw as one straight segment.
                    context.DrawLine(ListLinesHorizontal[i].pen, ListLinesHorizontal[i].start, ListLinesHorizontal[i].end);
                }
            }           

            context.Close();

            // All the lines share one hosted visual. With hit testing turned off, mouse input
            // passes through to the elements underneath.
            VisualHost edges_connection = new VisualHost()
            {
                Visual = visual,
                IsHitTestVisible = false,
            };

            Canvas.SetLeft(edges_connection, -0.1);
            Canvas.SetTop(edges_connection, -0.1);
            // The z-index of 1 orders this layer against the canvas's other children. It is added
            // last, after the lines are fully rendered.
            Panel.SetZIndex(edges_connection, 1);
            _canvas.Children.Add(edges_connection);
        }

        //Adjust Picture
        public VerticalAlignment Get_AdjustPosition_Vertical(string position)
        {
            // The part of the position before the underscore chooses the vertical alignment.
            // Matching is exact and case-sensitive. Unknown strings, and null, which falls to the
            // default without throwing, give Center.
            switch (position)
            {
                case "Top_Left": return VerticalAlignment.Top;
                case "Top_Right": return VerticalAlignment.Top;
                case "Bottom_Left": return VerticalAlignment.Bottom;
                case "Bottom_Right": return VerticalAlignment.Bottom;
                case "Center_Left": return VerticalAlignment.Center;
                case "Center_Right": return VerticalAlignment.Center;
                case "Top_Center": return VerticalAlignment.Top;
                case "Bottom_Center": return VerticalAlignment.Bottom;
                case "Center_Center": return VerticalAlignment.Center;
            }
            return VerticalAlignment.Center;
        }            
        /// <summary>
        /// The part after the underscore chooses the horizontal alignment. The fallback here is
        /// Left, not Center as in the vertical helper, so an unknown string such as "middle" gives
        /// Center/Left.
        /// </summary>
        public HorizontalAlignment Get_AdjustPosition_Horizontal(string position)
        {
            switch (position)
            {
                case "Top_Left": return HorizontalAlignment.Left;
                case "Top_Right": return HorizontalAlignment.Right;
                case "Bottom_Left": return HorizontalAlignment.Left;
                case "Bottom_Right": return HorizontalAlignment.Right;
                case "Center_Left": return HorizontalAlignment.Left;
                case "Center_Right": return HorizontalAlignment.Right;
                case "Top_Center": return HorizontalAlignment.Center;
                case "Bottom_Center": return HorizontalAlignment.Center;
                case "Center_Center": return HorizontalAlignment.Center;
            }
            return HorizontalAlignment.Left;
        }
    }
}
