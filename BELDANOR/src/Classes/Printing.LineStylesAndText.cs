/*
 * Builds WPF PathFigure geometry for connection lines between two points, and resolves the text
 * shown for linked text elements. The Create_Style_* methods read only Points[0] and Points[1], so
 * the list needs at least two entries. They shift both points by minus minLeft and minus minTop to
 * move them into local coordinates. The EndLine_* methods take two points and use them as given,
 * with no offset. Every figure method returns a new PathFigure holding exactly one segment.
 * Get_Text maps a TextLink value to the matching property of this Printing instance, or searches
 * PAGE_INDEX to build a cross-reference label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR.Classes
{
    public partial class Printing
    {
        /// <summary>
        /// Builds an orthogonal three-leg polyline from Points[0] to Points[1], with both points
        /// shifted by (-minLeft, -minTop). When vertical is set, the path runs vertically to the
        /// midpoint Y, then horizontally, then vertically into the end. Otherwise it runs
        /// horizontally to the midpoint X first. Example, with no offset and points (10,10) and
        /// (50,90): vertical gives (10,10), (10,50), (50,50), (50,90); horizontal gives (10,10),
        /// (30,10), (30,90), (50,90).
        /// </summary>
        private System.Windows.Media.PathFigure Create_Style_Rect(List<System.Windows.Point> Points , double minLeft, double minTop, bool vertical)
        {
            var result = new System.Windows.Media.PathFigure();
            System.Windows.Media.PolyLineSegment mPolyLineSegment;

            if (vertical)
            {
                result.StartPoint = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);

                mPolyLineSegment = new System.Windows.Media.PolyLineSegment();
                System.Windows.Point center = new System.Windows.Point();
                // The midpoint is taken after the offsets are applied, so it is already in local
                // coordinates. Only its Y is used in this branch.
                center = new System.Windows.Point((Points[0].X - minLeft + Points[1].X - minLeft) / 2, (Points[0].Y - minTop + Points[1].Y - minTop) / 2);
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[0].X - minLeft, center.Y));
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[1].X - minLeft, center.Y));
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop));

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(mPolyLineSegment);

                result.Segments = PathSegmentCollection;
            }
            else
            {
                result.StartPoint = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);
                mPolyLineSegment = new System.Windows.Media.PolyLineSegment();

                System.Windows.Point center = new System.Windows.Point();
                // Same midpoint as in the vertical branch, but here only its X is used, for the
                // vertical middle leg.
                center = new System.Windows.Point((Points[0].X - minLeft + Points[1].X - minLeft) / 2, (Points[0].Y - minTop + Points[1].Y - minTop) / 2);

                mPolyLineSegment.Points.Add(new System.Windows.Point(center.X, Points[0].Y - minTop));
                mPolyLineSegment.Points.Add(new System.Windows.Point(center.X, Points[1].Y - minTop));
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop));

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(mPolyLineSegment);

                result.Segments = PathSegmentCollection;
            }
            

            return result;
        }

        /// <summary>
        /// Builds a single-corner L-shaped polyline between the two offset points. With bottom set,
        /// the corner is at (end X, start Y), so the line goes horizontally first and then
        /// vertically. Otherwise the corner is at (start X, end Y). Example, with points (0,0) and
        /// (40,30): bottom gives (0,0), (40,0), (40,30); the other case gives (0,0), (0,30),
        /// (40,30).
        /// </summary>
        private System.Windows.Media.PathFigure Create_Style_Rect_TopBottom(List<System.Windows.Point> Points , double minLeft, double minTop, bool bottom)
        {
            var result = new System.Windows.Media.PathFigure();
            result.StartPoint = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);
            System.Windows.Media.PolyLineSegment mPolyLineSegment;

            if (bottom)
            {
                mPolyLineSegment = new System.Windows.Media.PolyLineSegment();
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[1].X - minLeft, Points[0].Y - minTop));
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop));

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(mPolyLineSegment);

                result.Segments = PathSegmentCollection;
            }
            else
            {
                mPolyLineSegment = new System.Windows.Media.PolyLineSegment();
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[0].X - minLeft, Points[1].Y - minTop));
                mPolyLineSegment.Points.Add(new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop));

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(mPolyLineSegment);

                result.Segments = PathSegmentCollection;
            }

            return result;
        }

        /// <summary>
        /// Curved counterpart of Create_Style_Rect_TopBottom. It builds one cubic Bezier whose
        /// first control point sits on the start point and whose second control point sits on the
        /// same corner the L-shaped path would use. The curve therefore leaves along the start and
        /// bends toward that corner before it reaches the end. bottom chooses the corner at (end X,
        /// start Y); otherwise the corner is at (start X, end Y).
        /// </summary>
        private System.Windows.Media.PathFigure Create_Style_Curve_TopBottom(List<System.Windows.Point> Points , double minLeft, double minTop, bool bottom)
        {
            var result = new System.Windows.Media.PathFigure();
            result.StartPoint = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);
            System.Windows.Media.BezierSegment BezierSegment;

            if (bottom)
            {
                BezierSegment = new System.Windows.Media.BezierSegment();
                BezierSegment.Point1 = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);
                BezierSegment.Point2 = new System.Windows.Point(Points[1].X - minLeft, Points[0].Y - minTop);
                BezierSegment.Point3 = new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop);

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(BezierSegment);

                result.Segments = PathSegmentCollection;
            }
            else
            {
                BezierSegment = new System.Windows.Media.BezierSegment();
                BezierSegment.Point1 = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);
                BezierSegment.Point2 = new System.Windows.Point(Points[0].X - minLeft, Points[1].Y - minTop);
                BezierSegment.Point3 = new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop);

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(BezierSegment);

                result.Segments = PathSegmentCollection;
            }

            return result;
        }

        /// <summary>
        /// Builds an S-shaped cubic Bezier between the two offset points. The control points are
        /// pushed out by half the span, away from each end. In vertical mode they move along Y by
        /// height/2: up from the start and down from the end. Otherwise they move along X by
        /// width/2. Example, vertical, with points (0,100) and (40,20): height is 80, so Point1 is
        /// (0,60) and Point2 is (40,60).
        /// </summary>
        private System.Windows.Media.PathFigure Create_Style_Bezier(List<System.Windows.Point> Points , double minLeft, double minTop, bool verical)
        {
            var result = new System.Windows.Media.PathFigure();
            double width = 0, height = 0;
            width = Math.Abs(Points[0].X - Points[1].X);
            height = Math.Abs(Points[0].Y - Points[1].Y);
            // Short spans are padded so the curve still bulges visibly. A width of 4 becomes 19,
            // and points with the same X get a width of 15. Each padding applies only while the
            // value is under 10.
            if (width < 10) width = width + 15;
            if (height < 10) height = height + 15;


            if (verical)
            {
                result.StartPoint = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);

                System.Windows.Media.BezierSegment BezierSegment = new System.Windows.Media.BezierSegment();
                BezierSegment.Point1 = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop - height / 2);
                BezierSegment.Point2 = new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop + height / 2);
                BezierSegment.Point3 = new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop);

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(BezierSegment);

                result.Segments = PathSegmentCollection;
            }
            else
            {
                result.StartPoint = new System.Windows.Point(Points[0].X - minLeft, Points[0].Y - minTop);

                System.Windows.Media.BezierSegment BezierSegment = new System.Windows.Media.BezierSegment();
                BezierSegment.Point1 = new System.Windows.Point(Points[0].X - minLeft - width / 2, Points[0].Y - minTop);
                BezierSegment.Point2 = new System.Windows.Point(Points[1].X - minLeft + width / 2, Points[1].Y - minTop);
                BezierSegment.Point3 = new System.Windows.Point(Points[1].X - minLeft, Points[1].Y - minTop);

                var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
                PathSegmentCollection.Add(BezierSegment);

                result.Segments = PathSegmentCollection;
            }

            return result;
        }

        /// <summary>
        /// Plain straight segment between the two points, taken exactly as passed, with no offset.
        /// </summary>
        private System.Windows.Media.PathFigure EndLine_Create_Style_Direct(System.Windows.Point _startPoint, System.Windows.Point _endPoint)
        {
            var result = new System.Windows.Media.PathFigure { StartPoint = _startPoint };
            var lineSegment = new System.Windows.Media.LineSegment();
            lineSegment.Point = _endPoint;
            var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
            PathSegmentCollection.Add(lineSegment);
            result.Segments = PathSegmentCollection;
            return result;
        }

        /// <summary>
        /// Vertical S-curve between two points, with no offset applied. The figure always starts at
        /// the point with the larger (or equal) Y. If the first argument has the smaller Y, the two
        /// points are swapped, so the drawn direction can be the reverse of the arguments. Point1
        /// is pulled up from the start by height/2 and Point2 is pushed down from the end by
        /// height/2.
        /// </summary>
        private System.Windows.Media.PathFigure EndLine_Create_Style_Bezier_V(System.Windows.Point _startPoint, System.Windows.Point _endPoint)
        {
            double width = 0 , height = 0;

            System.Windows.Point startPoint = _startPoint;
            System.Windows.Point endPoint = _endPoint;

            // Swap case. Example: start (0,30) and end (50,100) become start (50,100) and end
            // (0,30). The height is 70, so both control points fall at Y 65.
            if(startPoint.Y < endPoint.Y)
            {
                startPoint = _endPoint;
                endPoint = _startPoint;
                width = Math.Abs(startPoint.X - endPoint.X);
                height = Math.Abs(startPoint.Y - endPoint.Y);
                if (width < 10) width = width + 15;
                if (height < 10) height = height + 15;
            }
            else
            {
                width = Math.Abs(startPoint.X - endPoint.X);
                height = Math.Abs(startPoint.Y - endPoint.Y);
                // Math.Abs never returns a negative value here, so both subtractions always run.
                // Example: start (0,100) and end (50,30) give height 70 - 15 = 55, so Point1 is
                // (0,72.5) and Point2 is (50,57.5). Heights under 15 turn negative, which moves
                // the control points to the opposite side.
                if (width > -10) width = width - 15;
                if (height > -10) height = height - 15;
            }
            var result = new System.Windows.Media.PathFigure { StartPoint = new System.Windows.Point(startPoint.X, startPoint.Y) };
            
            System.Windows.Media.BezierSegment BezierSegment = new System.Windows.Media.BezierSegment();
            BezierSegment.Point1 = new System.Windows.Point(startPoint.X, startPoint.Y - height / 2);
            BezierSegment.Point2 = new System.Windows.Point(endPoint.X , endPoint.Y + height/2);
            BezierSegment.Point3 = new System.Windows.Point(endPoint.X , endPoint.Y);

            var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
            PathSegmentCollection.Add(BezierSegment);

            result.Segments = PathSegmentCollection;
            return result;
        }

        /// <summary>
        /// Horizontal counterpart of the vertical curve. The figure always starts at the point with
        /// the larger (or equal) X, with the points swapped when needed. The spans are scaled by
        /// 1.2 before adjusting, and only width moves the control points: left of the start and
        /// right of the end by width/2.
        /// </summary>
        private System.Windows.Media.PathFigure EndLine_Create_Style_Bezier_H(System.Windows.Point _startPoint, System.Windows.Point _endPoint)
        {
            double width = 0, height = 0;

            System.Windows.Point startPoint = _startPoint;
            System.Windows.Point endPoint = _endPoint;

            if (startPoint.X < endPoint.X)
            {
                startPoint = _endPoint;
                endPoint = _startPoint;
                width = Math.Abs(startPoint.X - endPoint.X);
                height = Math.Abs(startPoint.Y - endPoint.Y);
                // Swapped case. Example: start (100,0) and end (200,50) swap, and the width
                // becomes 100 * 1.2 = 120, which is kept because it is not under 10. Point1 is
                // then (140,50) and Point2 is (160,0).
                width = width * 1.2;
                height = height * 1.2;
                if (width < 10) width = width + 25;
                if (height < 10) height = height + 25;
            }
            else
            {
                width = Math.Abs(startPoint.X - endPoint.X);
                height = Math.Abs(startPoint.Y - endPoint.Y);
                width = width * 1.2;
                height = height * 1.2;
                // Because Math.Abs is non-negative, the 25 is always subtracted in this branch.
                // Example: start (200,0) and end (100,50) give width 120 - 25 = 95, so Point1 is
                // (152.5,0) and Point2 is (147.5,50).
                if (width > -10) width = width - 25;
                if (height > -10) height = height - 25;
            }
            var result = new System.Windows.Media.PathFigure { StartPoint = new System.Windows.Point(startPoint.X, startPoint.Y) };
            System.Windows.Media.BezierSegment BezierSegment = new System.Windows.Media.BezierSegment();
            BezierSegment.Point1 = new System.Windows.Point(startPoint.X - width/ 2, startPoint.Y);
            BezierSegment.Point2 = new System.Windows.Point(endPoint.X + width/2, endPoint.Y );
            BezierSegment.Point3 = new System.Windows.Point(endPoint.X , endPoint.Y );

            var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
            PathSegmentCollection.Add(BezierSegment);

            result.Segments = PathSegmentCollection;
            return result;
        }

        /// <summary>
        /// The parameter order is end point first, then start point. The orthogonal wire is built
        /// from a list of points that begins with the start, and every list entry is copied into
        /// one polyline. When the start lies right of the end, the wire makes a detour around both
        /// points. Otherwise it takes a three-leg path through a vertical leg.
        /// </summary>
        private System.Windows.Media.PathFigure EndLine_Create_Style_Rect_Wire(System.Windows.Point _endPoint , System.Windows.Point _startPoint)
        {
            System.Windows.Point center = new System.Windows.Point(0 , 0);
            center = new System.Windows.Point((_startPoint.X + _endPoint.X) / 2 , (_startPoint.Y + _endPoint.Y) / 2);

            System.Collections.Generic.List<System.Windows.Point> points = new System.Collections.Generic.List<System.Windows.Point>();
            points.Add(_startPoint);
            // Detour case. The wire leaves 20 units right of the start, then runs to the vertical
            // midline between the two Y values. It crosses to 100 units left of the end, drops to
            // the end's Y and enters the end from the left. Example: start (300,50) and end
            // (100,150) give (320,50), (320,100), (0,100), (0,150), (100,150).
            if(_startPoint.X > _endPoint.X)
            {
                // Both inner branches produce the same middle Y, (start Y + end Y) / 2, only
                // written from opposite sides.
                if (_startPoint.Y > _endPoint.Y)
                {
                    points.Add(new System.Windows.Point(_startPoint.X + 20, _startPoint.Y));
                    points.Add(new System.Windows.Point(_startPoint.X + 20, _startPoint.Y + (_endPoint.Y - _startPoint.Y) / 2));
                    points.Add(new System.Windows.Point(_endPoint.X - 100, _startPoint.Y + (_endPoint.Y - _startPoint.Y) / 2));
                    points.Add(new System.Windows.Point(_endPoint.X - 100, _endPoint.Y));
                    points.Add(new System.Windows.Point(_endPoint.X , _endPoint.Y));
                }
                else
                {
                    points.Add(new System.Windows.Point(_startPoint.X + 20, _startPoint.Y));
                    points.Add(new System.Windows.Point(_startPoint.X +20, _startPoint.Y - (_startPoint.Y - _endPoint.Y) / 2));
                    points.Add(new System.Windows.Point(_endPoint.X - 100, _startPoint.Y - (_startPoint.Y - _endPoint.Y) / 2));
                    points.Add(new System.Windows.Point(_endPoint.X - 100, _endPoint.Y));
                    points.Add(new System.Windows.Point(_endPoint.X , _endPoint.Y));
                }
                
            }
            else
            {
                // Normal case, where the start is not right of the end (equal X also lands here).
                // The vertical leg is placed at the midpoint X. When the end is more than 200
                // units from that midpoint, the leg is moved to 100 units left of the end, less
                // 10% of the horizontal span. Example: start (0,0) and end (600,80) give a
                // midpoint X of 300, whose distance 300 is over 200, so the leg moves to 600 - 100
                // - 60 = 440.
                if(Math.Abs(_endPoint.X - center.X) > 200)
                {
                    center.X = _endPoint.X - 100 - Math.Abs(_endPoint.X - _startPoint.X) * 0.1;
                }
                points.Add(new System.Windows.Point(center.X, _startPoint.Y ));
                points.Add(new System.Windows.Point(center.X, _endPoint.Y ));
                points.Add(new System.Windows.Point(_endPoint.X , _endPoint.Y ));
            }


            var result = new System.Windows.Media.PathFigure();
            result.StartPoint = points[0];
            System.Windows.Media.PolyLineSegment mPolyInSegment = new System.Windows.Media.PolyLineSegment();
            // The first list entry is the same point as StartPoint, so the polyline's first point
            // repeats the figure's start.
            foreach(System.Windows.Point x in points)
            {
                mPolyInSegment.Points.Add(x);
            }
            var PathSegmentCollection = new System.Windows.Media.PathSegmentCollection();
            PathSegmentCollection.Add(mPolyInSegment);
            result.Segments = PathSegmentCollection;
            return result;
        }

        /// <summary>
        /// Returns the string displayed for a text element, chosen by link. TextLink.Text and any
        /// value without its own case return the supplied text unchanged. Each page and key case
        /// returns the property of the same name on this instance as it currently stands. Only the
        /// two PAGE_INDEX cases use linkvalue.
        /// </summary>
        public string Get_Text(BELDANOR.Enums.TextLink link, string linkvalue , string text)
        {
            switch (link)
            {
                case Enums.TextLink.Text:
                    return text;
                case Enums.TextLink.PAGE_KEY_GENERATED_1:
                    return this.PAGE_KEY_GENERATED_1;
                case Enums.TextLink.PAGE_KEY_GENERATED_2:
                    return this.PAGE_KEY_GENERATED_2;
                case Enums.TextLink.PAGE_ID:
                    return this.PAGE_ID;
                case Enums.TextLink.PAGE_PATH:
                    return this.PAGE_PATH;
                case Enums.TextLink.PAGE_NAME:
                    return this.PAGE_NAME;
                case Enums.TextLink.PAGE_DESCRIPTION:
                    return this.PAGE_DESCRIPTION;
                case Enums.TextLink.PAGE_ASP_NAME:
                    return this.PAGE_ASP_NAME;
                case Enums.TextLink.PAGE_ASP_DESCRIPTION:
                    return this.PAGE_ASP_DESCRIPTION;
                case Enums.TextLink.PAGE_SYSTEM_NAME:
                    return this.PAGE_SYSTEM_NAME;
                case Enums.TextLink.PAGE_SYSTEM_DESCRIPTION:
                    return this.PAGE_SYSTEM_DESCRIPTION;
                case Enums.TextLink.KEY_PROPERTY:
                    return this.KEY_PROPERTY;
                case Enums.TextLink.KEY_BUILDING:
                    return this.KEY_BUILDING;
                case Enums.TextLink.KEY_ASP:
                    return this.KEY_ASP;
                case Enums.TextLink.KEY_ASP_NAME:
                    return this.KEY_ASP_NAME;
                case Enums.TextLink.KEY_ASP_DESCRIPTION:
                    return this.KEY_ASP_DESCRIPTION;
                case Enums.TextLink.KEY_CPU:
                    return this.KEY_CPU;
                case Enums.TextLink.KEY_INSTALLATION:
                    return this.KEY_INSTALLATION;
                case Enums.TextLink.KEY_ASSEMBLY:
                    return this.KEY_ASSEMBLY;
                case Enums.TextLink.KEY_SYSTEM:
                    return this.KEY_SYSTEM;
                case Enums.TextLink.KEY_SYSTEM_NAME:
                    return this.KEY_SYSTEM_NAME;
                case Enums.TextLink.KEY_SYSTEM_DESCRIPTION:
                    return this.KEY_SYSTEM_DESCRIPTION;
                case Enums.TextLink.KEY_TYP:
                    return this.KEY_TYP;
                case Enums.TextLink.KEY_LEVEL:
                    return this.KEY_LEVEL;
                case Enums.TextLink.KEY_ROOM:
                    return this.KEY_ROOM;
                case Enums.TextLink.PAGE_PAGE:
                    return this.PAGE_PAGE;
                case Enums.TextLink.PAGE_PAGES:
                    return this.PAGE_PAGES;
                case Enums.TextLink.PAGE_R1:
                    return this.PAGE_R1;
                case Enums.TextLink.PAGE_R2:
                    return this.PAGE_R2;
                case Enums.TextLink.PAGE_R3:
                    return this.PAGE_R3;
                case Enums.TextLink.PAGE_R4:
                    return this.PAGE_R4;
                case Enums.TextLink.PAGE_R5:
                    return this.PAGE_R5;
                case Enums.TextLink.PAGE_R6:
                    return this.PAGE_R6;
                case Enums.TextLink.PAGE_R7:
                    return this.PAGE_R7;
                case Enums.TextLink.PAGE_R8:
                    return this.PAGE_R8;
                case Enums.TextLink.PAGE_R9:
                    return this.PAGE_R9;
                case Enums.TextLink.PAGE_R10:
                    return this.PAGE_R10;
                case Enums.TextLink.PAGE_R11:
                    return this.PAGE_R11;
                case Enums.TextLink.PAGE_R12:
                    return this.PAGE_R12;
                case Enums.TextLink.PAGE_R13:
                    return this.PAGE_R13;
                case Enums.TextLink.PAGE_R14:
                    return this.PAGE_R14;
                case Enums.TextLink.PAGE_R15:
                    return this.PAGE_R15;
                case Enums.TextLink.PAGE_R16:
                    return this.PAGE_R16;
                case Enums.TextLink.PAGE_R17:
                    return this.PAGE_R17;
                case Enums.TextLink.PAGE_R18:
                    return this.PAGE_R18;
                case Enums.TextLink.PAGE_R19:
                    return this.PAGE_R19;
                case Enums.TextLink.PAGE_R20:
                    return this.PAGE_R20;
                case Enums.TextLink.PAGE_R21:
                    return this.PAGE_R21;
                case Enums.TextLink.PAGE_R22:
                    return this.PAGE_R22;
                case Enums.TextLink.PAGE_R23:
                    return this.PAGE_R23;
                case Enums.TextLink.PAGE_R24:
                    return this.PAGE_R24;
                case Enums.TextLink.PAGE_R25:
                    return this.PAGE_R25;
                case Enums.TextLink.PAGE_R26:
                    return this.PAGE_R26;
                case Enums.TextLink.PAGE_R27:
                    return this.PAGE_R27;
                case Enums.TextLink.PAGE_R28:
                    return this.PAGE_R28;
                case Enums.TextLink.PAGE_R29:
                    return this.PAGE_R29;
                case Enums.TextLink.PAGE_R30:
                    return this.PAGE_R30;
                case Enums.TextLink.PAGE_RC1:
                    return this.PAGE_RC1;
                case Enums.TextLink.PAGE_RC2:
                    return this.PAGE_RC2;
                case Enums.TextLink.PAGE_RC3:
                    return this.PAGE_RC3;
                case Enums.TextLink.PAGE_RC4:
                    return this.PAGE_RC4;
                case Enums.TextLink.PAGE_RC5:
                    return this.PAGE_RC5;
                case Enums.TextLink.PAGE_RC6:
                    return this.PAGE_RC6;
                case Enums.TextLink.PAGE_RC7:
                    return this.PAGE_RC7;
                case Enums.TextLink.PAGE_RC8:
                    return this.PAGE_RC8;
                case Enums.TextLink.PAGE_RC9:
                    return this.PAGE_RC9;
                case Enums.TextLink.PAGE_RC10:
                    return this.PAGE_RC10;
                case Enums.TextLink.PAGE_RC11:
                    return this.PAGE_RC11;
                case Enums.TextLink.PAGE_RC12:
                    return this.PAGE_RC12;
                case Enums.TextLink.PAGE_RC13:
                    return this.PAGE_RC13;
                case Enums.TextLink.PAGE_RC14:
                    return this.PAGE_RC14;
                case Enums.TextLink.PAGE_RC15:
                    return this.PAGE_RC15;
                case Enums.TextLink.PAGE_RC16:
                    return this.PAGE_RC16;
                case Enums.TextLink.PAGE_RC17:
                    return this.PAGE_RC17;
                case Enums.TextLink.PAGE_RC18:
                    return this.PAGE_RC18;
                case Enums.TextLink.PAGE_RC19:
                    return this.PAGE_RC19;
                case Enums.TextLink.PAGE_RC20:
                    return this.PAGE_RC20;
                case Enums.TextLink.PAGE_RC21:
                    return this.PAGE_RC21;
                case Enums.TextLink.PAGE_RC22:
                    return this.PAGE_RC22;
                case Enums.TextLink.PAGE_RC23:
                    return this.PAGE_RC23;
                case Enums.TextLink.PAGE_RC24:
                    return this.PAGE_RC24;
                case Enums.TextLink.PAGE_RC25:
                    return this.PAGE_RC25;
                case Enums.TextLink.PAGE_RC26:
                    return this.PAGE_RC26;
                case Enums.TextLink.PAGE_RC27:
                    return this.PAGE_RC27;
                case Enums.TextLink.PAGE_RC28:
                    return this.PAGE_RC28;
                case Enums.TextLink.PAGE_RC29:
                    return this.PAGE_RC29;
                case Enums.TextLink.PAGE_RC30:
                    return this.PAGE_RC30;
                case Enums.TextLink.PAGE_INDEX_1:
                    // Pages are matched when PAGE_ID contains linkvalue as a substring, and the
                    // first match in PAGE_INDEX order wins. Exists guarantees that FirstOrDefault
                    // below finds a page, so _page is not null there. With no match the method
                    // returns the literal marker string.
                    if (PAGE_INDEX.Exists(x => x.PAGE_ID.Contains(linkvalue)))
                    {
                        ProjectPage _page = PAGE_INDEX.Where(x => x.PAGE_ID.Contains(linkvalue)).FirstOrDefault();
                        string _aspinfo = "";
                        string _systeminfo = "";
                        string _pageinfo = "";
                        // Each description is added in brackets only when it is non-empty. Length
                        // is read directly, so these properties must not be null.
                        if (_page.KEY_ASP_DESCRIPTION.Length > 0) _aspinfo = " [" + _page.KEY_ASP_DESCRIPTION + "]";
                        if (_page.KEY_SYSTEM_DESCRIPTION.Length > 0) _systeminfo = " [" + _page.KEY_SYSTEM_DESCRIPTION + "]";
                        if(_page.PAGE_DESCRIPTION.Length > 0) _pageinfo = "\n[" + _page.PAGE_DESCRIPTION + "]";
                        // Layout: ASP name with its optional [description], a newline, the system
                        // name with its optional [description], then an optional new line with the
                        // [page description], and finally a line with "Seite: " and the page's
                        // PAGE_INDEX. Example: ASP "A1", system "S2" with description "Pump", and
                        // no other descriptions give "A1\nS2 [Pump]\nSeite: " followed by the
                        // index.
                        return _page.KEY_ASP_NAME + _aspinfo + "\n" + _page.KEY_SYSTEM_NAME + _systeminfo + _pageinfo + "\nSeite: " + _page.PAGE_INDEX;
                    }
                    return "link no reference!";
                case Enums.TextLink.PAGE_INDEX_2:
                    // Same substring lookup as PAGE_INDEX_1, with the same marker string when
                    // nothing matches.
                    if (PAGE_INDEX.Exists(x => x.PAGE_ID.Contains(linkvalue)))
                    {
                        ProjectPage _page = PAGE_INDEX.Where(x => x.PAGE_ID.Contains(linkvalue)).FirstOrDefault();
                        string _aspinfo = "";
                        string _systeminfo = "";
                        if (_page.KEY_ASP_DESCRIPTION.Length > 0) _aspinfo = " [" + _page.KEY_ASP_DESCRIPTION + "]";
                        if (_page.KEY_SYSTEM_DESCRIPTION.Length > 0) _systeminfo = " [" + _page.KEY_SYSTEM_DESCRIPTION + "]";
                        // Two-line label. The lines hold the key strings that if_key builds from
                        // the matched page, each followed by its optional bracketed description.
                        // Unlike PAGE_INDEX_1, it carries no page description and no page number.
                        return if_key.Create_ASPISP_Key(_page) + _aspinfo + "\n" + if_key.Create_System_Key(_page) + _systeminfo  ;
                    }
                    return "link no reference!";
                default:
                    return text;
            }
        }

    }
}
