/*
 * Converts SqlElement drawing records into compact LINQ to XML elements. The element name encodes
 * the record's Type, and short attributes carry Name, Points and selected numbered X-fields. Two
 * public dispatchers route each Type to one private builder. GetShortXElement maps one record,
 * returns null for groups and unpacks a module's Ports into child elements.
 * GetShortXElementCombine builds an empty x.grp for groups, keeps module Ports as an attribute and
 * recursively appends every SubElements child in list order. Builders share no state, and the same
 * X-slot feeds different attributes per type, so each tag has its own field table.
 */
using Newtonsoft.Json;
using BELDANOR.Drawing.Elements;
using BELDANOR.Enums;
using BELDANOR.Sql;
using Spire.Pdf.Exporting.XPS.Schema;
using Syncfusion.SfSkinManager;
using System;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Has no fields, so every result depends only on the SqlElement passed in. Attribute order in
    /// each output follows the order of the Add calls, and LINQ to XML keeps that order when the
    /// element is serialized.
    /// </summary>
    public static class XmlDrawingSerializerHelper
    {
        /// <summary>
        /// Maps only the given record and never visits SubElements; callers that need the children
        /// must walk them or use GetShortXElementCombine. Returns null for xGroup, so check the
        /// result before using it. Passing it straight to XContainer.Add does nothing in that case,
        /// because Add ignores null content.
        /// </summary>
        public static XElement GetShortXElement(SqlElement element)
        {
            // Each case returns immediately, so exactly one builder runs per call. For example, a
            // record with Type xCircle yields a new x.cir element carrying nm, pts and the
            // attributes fed from X01–X07.
            switch (element.Type)
            {
                case xType.xLine: return CreateShortLineXml(element);
                case xType.xLineSpecial: return CreateShortLineSpecialXml(element);
                case xType.xPolyline: return CreateShortPolylineXml(element);
                case xType.xPolygon: return CreateShortPolygonXml(element);
                case xType.xRectangle: return CreateShortRectangleXml(element);
                case xType.xEllipse: return CreateShortEllipseXml(element);
                case xType.xCircle: return CreateShortCircleXml(element);
                case xType.xCloud: return CreateShortCloudXml(element);
                case xType.xCurve: return CreateShortCurveXml(element);
                case xType.xBezier: return CreateShortBezierXml(element);
                case xType.xPie: return CreateShortPieXml(element);
                case xType.xGraphWire: return CreateShortGraphWireXml(element);
                case xType.xTextbox: return CreateShortTextboxXml(element);
                case xType.xAnnotation: return CreateShortAnnotationXml(element);
                case xType.xLabel: return CreateShortLabelXml(element);
                case xType.xLink: return CreateShortLinkXml(element);
                case xType.xImage: return CreateShortImageXml(element);
                case xType.xSvg: return CreateShortSvgXml(element);
                case xType.xPathReal: return CreateShortPathRealXml(element);
                case xType.xPathFixed: return CreateShortPathFixedXml(element);
                case xType.xTape: return CreateShortTapeXml(element);
                case xType.xRemark: return CreateShortRemarkXml(element);
                case xType.xEdge: return CreateShortEdgeXml(element);
                case xType.xCombine: return CreateShortCombineXml(element);
                
                case xType.xDescription: return CreateShortDescriptionXml(element);
                case xType.xComponent: return CreateShortComponentXml(element);

                case xType.xPage: return CreateShortPageXml(element);

                case xType.xLpRail: return CreateShortLpRailXml(element);
                case xType.xLpPort: return CreateShortLpPortXml(element);
                case xType.xLpPin: return CreateShortLpPinXml(element);
                case xType.xLpEmpty: return CreateShortLpEmptyXml(element);
                case xType.xLpAngle: return CreateShortLpAngleXml(element);
                case xType.xLpCorner: return CreateShortLpCornerXml(element);
                case xType.xLpDuct: return CreateShortLpDuctXml(element);
                case xType.xLpDefinition: return CreateShortLpDefinitionXml(element);
                case xType.xLpCable: return CreateShortLpCableXml(element);
                case xType.xLpBlock: return CreateShortLpBlockXml(element);
                case xType.xLpPart: return CreateShortLpPartXml(element);
                case xType.xLpComponent: return CreateShortLpComponentXml(element);
                case xType.xLpLinking: return CreateShortLpLinkingXml(element);
                // Passes true, so the module's Ports data is unpacked into child elements of x.lpm
                // instead of being stored as an lpp attribute; the combine path passes false for
                // the same type.
                case xType.xLpModul: return CreateShortModulXml(element, true);
                case xType.xLpDevice: return CreateShortDeviceXml(element);
                case xType.xLpDeviceExt: return CreateShortDeviceExtXml(element);
                case xType.xLpModulExt: return CreateShortLpModulExtXml(element);

                // A group yields null here rather than an element, whereas GetShortXElementCombine
                // emits an empty x.grp so that its children have a container to go into.
                case xType.xGroup: return null;

                default:
                    // Any xType value without a case throws NotSupportedException with the value
                    // in the message. A new type therefore needs a case both here and in
                    // GetShortXElementCombine, or the two paths will treat it differently.
                    throw new NotSupportedException($"Type '{element.Type}' is not supported.");
            }
        }
        /// <summary>
        /// Builds the record and its whole subtree: first the record's own element, then one child
        /// element per entry of SubElements, each built by this same method. For example, an xGroup
        /// whose SubElements are [xLine, xRectangle] becomes an x.grp containing an x.lin followed
        /// by an x.rec, and a group nested inside it becomes a nested x.grp.
        /// </summary>
        public static XElement GetShortXElementCombine(SqlElement element)
        {
            // Mirrors GetShortXElement arm for arm except for xGroup, which gets an empty element,
            // and xLpModul, which passes false. Every arm returns a freshly built element or
            // throws, so x1 is never null and the loop below can add to it directly.
            var x1 = element.Type switch
            {
                xType.xLine => CreateShortLineXml(element),
                xType.xLineSpecial => CreateShortLineSpecialXml(element),
                xType.xPolyline => CreateShortPolylineXml(element),
                xType.xPolygon => CreateShortPolygonXml(element),
                xType.xRectangle => CreateShortRectangleXml(element),
                xType.xEllipse => CreateShortEllipseXml(element),
                xType.xCircle => CreateShortCircleXml(element),
                xType.xCloud => CreateShortCloudXml(element),
                xType.xCurve => CreateShortCurveXml(element),
                xType.xBezier => CreateShortBezierXml(element),
                xType.xPie => CreateShortPieXml(element),
                xType.xGraphWire => CreateShortGraphWireXml(element),
                xType.xTextbox => CreateShortTextboxXml(element),
                xType.xAnnotation => CreateShortAnnotationXml(element),
                xType.xLabel => CreateShortLabelXml(element),
                xType.xLink => CreateShortLinkXml(element),
                xType.xImage => CreateShortImageXml(element),
                xType.xSvg => CreateShortSvgXml(element),
                xType.xPathReal => CreateShortPathRealXml(element),
                xType.xPathFixed => CreateShortPathFixedXml(element),
                xType.xTape => CreateShortTapeXml(element),
                xType.xRemark => CreateShortRemarkXml(element),
                xType.xEdge => CreateShortEdgeXml(element),
                xType.xCombine => CreateShortCombineXml(element),
                
                xType.xDescription => CreateShortDescriptionXml(element),
                xType.xComponent => CreateShortComponentXml(element),

                xType.xPage => CreateShortPageXml(element),

                xType.xLpRail => CreateShortLpRailXml(element),
                xType.xLpPort => CreateShortLpPortXml(element),
                xType.xLpPin => CreateShortLpPinXml(element),
                xType.xLpEmpty => CreateShortLpEmptyXml(element),
                xType.xLpAngle => CreateShortLpAngleXml(element),
                xType.xLpCorner => CreateShortLpCornerXml(element),
                xType.xLpDuct => CreateShortLpDuctXml(element),
                xType.xLpDefinition => CreateShortLpDefinitionXml(element),
                xType.xLpCable => CreateShortLpCableXml(element),
                xType.xLpBlock => CreateShortLpBlockXml(element),
                xType.xLpPart => CreateShortLpPartXml(element),
                xType.xLpComponent => CreateShortLpComponentXml(element),
                xType.xLpLinking => CreateShortLpLinkingXml(element),
                xType.xLpModul => CreateShortModulXml(element, false),
                xType.xLpDevice => CreateShortDeviceXml(element),
                xType.xLpDeviceExt => CreateShortDeviceExtXml(element),
                xType.xLpModulExt => CreateShortLpModulExtXml(element),

                xType.xGroup => CreateShortGroupXml(element),

                _ => throw new NotSupportedException($"Type '{element.Type}' is not supported."),
            };

            // Recurses depth first in SubElements order, so sibling order in the XML matches list
            // order. An empty list leaves the element with attributes only, while a null
            // SubElements throws when enumerated. Recursion depth equals nesting depth, and
            // SubElements must form a tree: a record reachable from its own children would recurse
            // until the stack runs out.
            foreach (var childelement in element.SubElements)
            {
                // Each child returned by the recursive call is newly created and has no parent, so
                // Add attaches that same instance instead of inserting a copy.
                x1.Add(GetShortXElementCombine(childelement));
            }

            // The returned element is the root of the subtree; for a record with no children it is
            // exactly what that type's builder produced.
            return x1;
        }
        /// <summary>
        /// Reads nothing from the record, so a group carries no name, points or flags in the
        /// output. Its content comes solely from the children GetShortXElementCombine appends after
        /// this returns.
        /// </summary>
        private static XElement CreateShortGroupXml(SqlElement element)
        {
            var x1 = new XElement("x.grp");

            return x1;
        }
        /// <summary>
        /// The only builder that writes Sequence, as seq. X01–X06 use the same names and slots as
        /// the combine builder. X20–X26 go to seven attributes of which only cdp appears elsewhere:
        /// the annotation builder also writes cdp, but fills it from X32.
        /// </summary>
        private static XElement CreateShortComponentXml(SqlElement element)
        {
            var x1 = new XElement("x.cmp");
            // Puts uid first, whereas the other uid-writing builders place it after pts. The order
            // changes only the serialized text, not lookups of an attribute by name.
            x1.Add(new XAttribute("uid", element.Uid));
            // XAttribute throws ArgumentNullException when given a null value, so Name and every
            // field a builder reads must be non-null before the call. The same rule holds for all
            // builders in this class.
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("seq", element.Sequence));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("sx", element.X04));
            x1.Add(new XAttribute("sy", element.X05));
            x1.Add(new XAttribute("rsz", element.X06));
            x1.Add(new XAttribute("cto", element.X20));
            x1.Add(new XAttribute("cdv", element.X21));
            x1.Add(new XAttribute("cdo", element.X22));
            x1.Add(new XAttribute("cdp", element.X23));
            x1.Add(new XAttribute("civ", element.X24));
            x1.Add(new XAttribute("cio", element.X25));
            x1.Add(new XAttribute("cip", element.X26));
            x1.Add(new XAttribute("cmb", element.Combined));
            return x1;
        }
        /// <summary>
        /// Writes the same X01–X06 table (lck, opt, thk, str, dsh, cap) as the polyline, curve and
        /// bezier builders, plus ast from X07. The line-special builder uses X07 for sty instead.
        /// </summary>
        private static XElement CreateShortLineXml(SqlElement element)
        {
            var x1 = new XElement("x.lin");
            x1.Add(new XAttribute("nm", element.Name));
            // Points is written as one attribute value, so whatever it holds ends up as a single
            // string on the element rather than as child nodes.
            x1.Add(new XAttribute("pts", element.Points));
            // If an X-field holds a number or bool, XAttribute formats it with XmlConvert. A value
            // of 1.5 becomes "1.5" and true becomes "true", regardless of the current culture.
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("dsh", element.X05));
            x1.Add(new XAttribute("cap", element.X06));
            x1.Add(new XAttribute("ast", element.X07));
            return x1;
        }
        /// <summary>
        /// Maps X01–X25 in one unbroken run. X01–X09 match the rectangle table, X10–X12 add swp, sx
        /// and sy, X13–X19 carry txt and the font attributes the tape builder reads from the same
        /// slots, and X20–X25 finish the block. The annotation builder repeats this exact X01–X25
        /// table and appends X30–X36.
        /// </summary>
        private static XElement CreateShortTextboxXml(SqlElement element)
        {
            var x1 = new XElement("x.txb");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("rx", element.X04));
            x1.Add(new XAttribute("ry", element.X05));
            x1.Add(new XAttribute("str", element.X06));
            x1.Add(new XAttribute("fil", element.X07));
            x1.Add(new XAttribute("dsh", element.X08));
            x1.Add(new XAttribute("cap", element.X09));
            x1.Add(new XAttribute("swp", element.X10));
            x1.Add(new XAttribute("sx", element.X11));
            x1.Add(new XAttribute("sy", element.X12));
            x1.Add(new XAttribute("txt", element.X13));
            x1.Add(new XAttribute("fsz", element.X14));
            x1.Add(new XAttribute("fst", element.X15));
            x1.Add(new XAttribute("fwt", element.X16));
            x1.Add(new XAttribute("fstr", element.X17));
            x1.Add(new XAttribute("fcl", element.X18));
            x1.Add(new XAttribute("ffm", element.X19));
            x1.Add(new XAttribute("fha", element.X20));
            x1.Add(new XAttribute("fva", element.X21));
            x1.Add(new XAttribute("fdc", element.X22));
            x1.Add(new XAttribute("wrp", element.X23));
            x1.Add(new XAttribute("tln", element.X24));
            x1.Add(new XAttribute("lkv", element.X25));
            return x1;
        }
        /// <summary>
        /// Reads X01–X04, then skips to X12–X19 and X30, so X05–X11 and X20–X29 are not serialized
        /// for tapes. txt and the font attributes come from X13–X19 exactly as in the textbox
        /// builder, but X12 goes to aut here, where the textbox writes sy.
        /// </summary>
        private static XElement CreateShortTapeXml(SqlElement element)
        {
            var x1 = new XElement("x.tap");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("aut", element.X12));
            x1.Add(new XAttribute("txt", element.X13));
            x1.Add(new XAttribute("fsz", element.X14));
            x1.Add(new XAttribute("fst", element.X15));
            x1.Add(new XAttribute("fwt", element.X16));
            x1.Add(new XAttribute("fstr", element.X17));
            x1.Add(new XAttribute("fcl", element.X18));
            x1.Add(new XAttribute("ffm", element.X19));
            // ori comes from X30 for tapes but from X08 in the rail and duct builders, so the same
            // attribute name does not imply the same source slot.
            x1.Add(new XAttribute("ori", element.X30));
            return x1;
        }
        /// <summary>
        /// After lck from X01 this jumps straight to X10–X18, leaving X02–X09 unserialized for
        /// remarks. wrp comes from X18 here, whereas the textbox and annotation builders take it
        /// from X23.
        /// </summary>
        private static XElement CreateShortRemarkXml(SqlElement element)
        {
            var x1 = new XElement("x.rmk");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("srt", element.X10));
            x1.Add(new XAttribute("crt", element.X11));
            x1.Add(new XAttribute("rev", element.X12));
            x1.Add(new XAttribute("sta", element.X13));
            x1.Add(new XAttribute("sh", element.X14));
            x1.Add(new XAttribute("ln", element.X15));
            x1.Add(new XAttribute("dsp", element.X16));
            x1.Add(new XAttribute("prt", element.X17));
            x1.Add(new XAttribute("wrp", element.X18));
            return x1;
        }
        /// <summary>
        /// Unlike most drawing builders, it omits lck, so X01 is never written for this type.
        /// X02–X05 follow the same opt, swp, sx, sy order as the image builder, and X06 feeds the
        /// svg attribute where the image builder writes img.
        /// </summary>
        private static XElement CreateShortSvgXml(SqlElement element)
        {
            var x1 = new XElement("x.svg");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("sx", element.X04));
            x1.Add(new XAttribute("sy", element.X05));
            // The X06 value becomes a single attribute value. Any markup characters in it are
            // escaped by LINQ to XML on serialization rather than becoming child elements.
            x1.Add(new XAttribute("svg", element.X06));
            x1.Add(new XAttribute("str", element.X07));
            return x1;
        }
        /// <summary>
        /// This X01–X09 table is the prefix that the textbox and annotation builders extend. Here
        /// str sits at X06 and fil at X07, two slots later than in the polygon table, because rx
        /// and ry occupy X04 and X05.
        /// </summary>
        private static XElement CreateShortRectangleXml(SqlElement element)
        {
            var x1 = new XElement("x.rec");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("rx", element.X04));
            x1.Add(new XAttribute("ry", element.X05));
            x1.Add(new XAttribute("str", element.X06));
            x1.Add(new XAttribute("fil", element.X07));
            x1.Add(new XAttribute("dsh", element.X08));
            x1.Add(new XAttribute("cap", element.X09));
            return x1;
        }
        /// <summary>
        /// Shares its X01–X06 table with the curve and bezier builders, and with the line builder
        /// minus ast. No fil attribute is written for this type.
        /// </summary>
        private static XElement CreateShortPolylineXml(SqlElement element) 
        {
            var x1 = new XElement("x.ply");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("dsh", element.X05));
            x1.Add(new XAttribute("cap", element.X06));
            return x1; 
        }
        /// <summary>
        /// Defines the closed-shape table X01–X07 (lck, opt, thk, str, fil, dsh, cap). The ellipse,
        /// cloud and circle builders use it unchanged, and the pie and path builders extend it.
        /// Compared with the polyline table, fil is inserted at X05, so dsh and cap move up to X06
        /// and X07.
        /// </summary>
        private static XElement CreateShortPolygonXml(SqlElement element) 
        {
            var x1 = new XElement("x.pol");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("fil", element.X05));
            x1.Add(new XAttribute("dsh", element.X06));
            x1.Add(new XAttribute("cap", element.X07));
            return x1; 
        }
        /// <summary>
        /// Polygon table plus acl, ast and asw from X08–X10. ast comes from X09 here, while the
        /// line builder reads it from X07 and the label builder from X17.
        /// </summary>
        private static XElement CreateShortPieXml(SqlElement element) 
        {
            var x1 = new XElement("x.pie");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("fil", element.X05));
            x1.Add(new XAttribute("dsh", element.X06));
            x1.Add(new XAttribute("cap", element.X07));
            x1.Add(new XAttribute("acl", element.X08));
            x1.Add(new XAttribute("ast", element.X09));
            x1.Add(new XAttribute("asw", element.X10));
            return x1;
        }
        /// <summary>
        /// Polygon table plus dat from X08. The path-fixed builder writes these same ten attributes
        /// from the same fields and then adds three more.
        /// </summary>
        private static XElement CreateShortPathRealXml(SqlElement element)
        {
            var x1 = new XElement("x.ptr");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("fil", element.X05));
            x1.Add(new XAttribute("dsh", element.X06));
            x1.Add(new XAttribute("cap", element.X07));
            x1.Add(new XAttribute("dat", element.X08));
            return x1;
        }
        /// <summary>
        /// Extends the path-real table with swp, sx and sy from X09–X11. That is six slots later
        /// than in the svg, image, link, label, description and combine builders, where the same
        /// names come from X03–X05.
        /// </summary>
        private static XElement CreateShortPathFixedXml(SqlElement element)
        {
            var x1 = new XElement("x.ptf");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("fil", element.X05));
            x1.Add(new XAttribute("dsh", element.X06));
            x1.Add(new XAttribute("cap", element.X07));
            x1.Add(new XAttribute("dat", element.X08));
            x1.Add(new XAttribute("swp", element.X09));
            x1.Add(new XAttribute("sx", element.X10));
            x1.Add(new XAttribute("sy", element.X11));
            return x1;
        }
        /// <summary>
        /// The only builder that writes a name but no pts, so Points of a page record never appears
        /// in the output. X06 and X08–X14 are also skipped, and fpw is read from X15.
        /// </summary>
        private static XElement CreateShortPageXml(SqlElement element)
        {
            var x1 = new XElement("x.pag");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("snp", element.X01));
            x1.Add(new XAttribute("scl", element.X02));
            x1.Add(new XAttribute("hgt", element.X03));
            x1.Add(new XAttribute("wdt", element.X04));
            x1.Add(new XAttribute("unt", element.X05));
            x1.Add(new XAttribute("bkg", element.X07));
            x1.Add(new XAttribute("fpw", element.X15));
            return x1;
        }
        /// <summary>
        /// Shares nm, pts, lck from X01, rsz from X06 and ori from X08 with the duct builder. The
        /// rail writes srt from X09, where the duct writes txt.
        /// </summary>
        private static XElement CreateShortLpRailXml(SqlElement element)
        {
            var x1 = new XElement("x.lpr");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X06));
            x1.Add(new XAttribute("ori", element.X08));
            x1.Add(new XAttribute("srt", element.X09));
            return x1;
        }
        /// <summary>
        /// Reads X16–X28 without gaps, then X30 and X33. pin, lky and lct come from X16–X18 just as
        /// in the pin builder, but the two diverge from X19 on: lnm is X19 here and X20 in the pin
        /// builder.
        /// </summary>
        private static XElement CreateShortLpPortXml(SqlElement element)
        {
            var x1 = new XElement("x.lpp");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("pin", element.X16));
            x1.Add(new XAttribute("lky", element.X17));
            x1.Add(new XAttribute("lct", element.X18));
            x1.Add(new XAttribute("lnm", element.X19));
            x1.Add(new XAttribute("dky", element.X20));
            x1.Add(new XAttribute("dlb", element.X21));
            x1.Add(new XAttribute("din", element.X22));
            x1.Add(new XAttribute("dsg", element.X23));
            x1.Add(new XAttribute("dui", element.X24));
            x1.Add(new XAttribute("dsc", element.X25));
            x1.Add(new XAttribute("drf", element.X26));
            x1.Add(new XAttribute("lmk", element.X27));
            x1.Add(new XAttribute("lcl", element.X28));
            x1.Add(new XAttribute("lto", element.X30));
            x1.Add(new XAttribute("llk", element.X33));
            return x1;
        }
        /// <summary>
        /// lpt takes X19, which pushes lnm to X20. lmk is X25 here versus X27 in the port builder,
        /// and lfg from X44 matches the slot used by the module, device, lp-component and cable
        /// builders.
        /// </summary>
        private static XElement CreateShortLpPinXml(SqlElement element)
        {
            var x1 = new XElement("x.lpn");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("pin", element.X16));
            x1.Add(new XAttribute("lky", element.X17));
            x1.Add(new XAttribute("lct", element.X18));
            x1.Add(new XAttribute("lpt", element.X19));
            x1.Add(new XAttribute("lnm", element.X20));
            x1.Add(new XAttribute("lmk", element.X25));
            x1.Add(new XAttribute("lpr", element.X27));
            x1.Add(new XAttribute("lor", element.X28));
            x1.Add(new XAttribute("lto", element.X30));
            x1.Add(new XAttribute("llk", element.X33));
            x1.Add(new XAttribute("lfg", element.X44));
            return x1;
        }
        /// <summary>
        /// Shares lck, fdm, swp, rsz, rsn and psn (X01–X03, X06–X08) and fsz, fha, fva (X16–X18)
        /// with the block builder. From X19 on, this builder writes ltx, lln and lpd from X19–X21,
        /// while the block writes txt and tln from X19–X20.
        /// </summary>
        private static XElement CreateShortLpPartXml(SqlElement element)
        {
            var x1 = new XElement("x.lppt");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("fdm", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("rsz", element.X06));
            x1.Add(new XAttribute("rsn", element.X07));
            x1.Add(new XAttribute("psn", element.X08));
            x1.Add(new XAttribute("fsz", element.X16));
            x1.Add(new XAttribute("fha", element.X17));
            x1.Add(new XAttribute("fva", element.X18));
            x1.Add(new XAttribute("ltx", element.X19));
            x1.Add(new XAttribute("lln", element.X20));
            x1.Add(new XAttribute("lpd", element.X21));
            x1.Add(new XAttribute("cmb", element.Combined));
            return x1;
        }
        /// <summary>
        /// Writes the same eleven attributes, in the same order and from the same fields, as the
        /// device-ext builder; only the element name differs. Ports is always written unchanged as
        /// lpp, whichever dispatcher calls this.
        /// </summary>
        private static XElement CreateShortLpModulExtXml(SqlElement element)
        {
            var x1 = new XElement("x.lpmx");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("uid", element.Uid));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X02));
            x1.Add(new XAttribute("lcl", element.X10));
            x1.Add(new XAttribute("lln", element.X11));
            x1.Add(new XAttribute("lto", element.X20));
            x1.Add(new XAttribute("cmb", element.Combined));
            x1.Add(new XAttribute("lpn", element.Pins));
            x1.Add(new XAttribute("lpp", element.Ports));
            return x1;
        }
        /// <summary>
        /// expandPorts decides how Ports is stored. With true, as passed by GetShortXElement, it
        /// becomes child elements; with false, as passed by GetShortXElementCombine, it stays as
        /// the lpp attribute text. Pins is written as lpn in both cases. The device builder extends
        /// this attribute table, and the lp-component builder repeats it without uid.
        /// </summary>
        private static XElement CreateShortModulXml(SqlElement element, bool expandPorts)
        {
            var x1 = new XElement("x.lpm");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("uid", element.Uid));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X02));
            x1.Add(new XAttribute("lcl", element.X10));
            x1.Add(new XAttribute("lba", element.X11));
            x1.Add(new XAttribute("lto", element.X20));
            x1.Add(new XAttribute("lun", element.X35));
            x1.Add(new XAttribute("lky", element.X36));
            x1.Add(new XAttribute("lct", element.X37));
            x1.Add(new XAttribute("llb", element.X38));
            x1.Add(new XAttribute("ltp", element.X39));
            x1.Add(new XAttribute("lfn", element.X40));
            x1.Add(new XAttribute("lin", element.X41));
            x1.Add(new XAttribute("lte", element.X42));
            x1.Add(new XAttribute("leg", element.X43));
            x1.Add(new XAttribute("lfg", element.X44));
            x1.Add(new XAttribute("lsy", element.X46));
            x1.Add(new XAttribute("lmk", element.X47));
            x1.Add(new XAttribute("cmb", element.Combined));
            x1.Add(new XAttribute("lpn", element.Pins));
            if (expandPorts)
            {
                // A null or empty Ports adds nothing, so the expanded form then carries neither
                // lpp nor port children, and the decoder is only called with non-empty text.
                if (!string.IsNullOrEmpty(element.Ports))
                {
                    // Only the direct child elements of the decoded root are copied; the root
                    // itself, its attributes and any text nodes are dropped. These children still
                    // belong to the decoded tree, so XContainer.Add inserts copies of them. An
                    // exception from CompressionHelper.CompressedBase64ToXElement is not caught
                    // and leaves this builder and its dispatcher.
                    foreach (var x0 in CompressionHelper.CompressedBase64ToXElement(element.Ports).Elements())
                    {
                        x1.Add(x0);
                    }
                }
            }
            else
            {
                // The same Ports string that the true branch decodes is stored here unchanged, so
                // the lpp value reaches the output exactly as held in the record.
                x1.Add(new XAttribute("lpp", element.Ports));
            }
            return x1;
        }
        /// <summary>
        /// Reads X16–X18, skips X19 and X20, then writes lto from X21 and llk from X22. lba comes
        /// from X18 here, whereas the module, device and lp-component builders take lba from X11.
        /// </summary>
        private static XElement CreateShortLpLinkingXml(SqlElement element)
        {
            var x1 = new XElement("x.lpl");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("pin", element.X16));
            x1.Add(new XAttribute("lky", element.X17));
            x1.Add(new XAttribute("lba", element.X18));
            x1.Add(new XAttribute("lto", element.X21));
            x1.Add(new XAttribute("llk", element.X22));
            return x1;
        }
        /// <summary>
        /// Writes only name, points, lck and pin. pin comes from X16, the slot used by the port,
        /// pin, linking, corner, angle and edge builders.
        /// </summary>
        private static XElement CreateShortLpEmptyXml(SqlElement element)
        {
            var x1 = new XElement("x.lpe");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("pin", element.X16));
            return x1;
        }
        /// <summary>
        /// fsz comes from X10 here, unlike the textbox, annotation and tape builders (X14), the
        /// link and label builders (X07) and the part and block builders (X16).
        /// </summary>
        private static XElement CreateShortLpDuctXml(SqlElement element)
        {
            var x1 = new XElement("x.lpd");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X06));
            x1.Add(new XAttribute("ori", element.X08));
            x1.Add(new XAttribute("txt", element.X09));
            x1.Add(new XAttribute("fsz", element.X10));
            return x1;
        }
        /// <summary>
        /// Its attribute list is identical to the module-ext builder's. Pins and Ports are both
        /// written verbatim, as lpn and lpp.
        /// </summary>
        private static XElement CreateShortDeviceExtXml(SqlElement element)
        {
            var x1 = new XElement("x.lpdx");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("uid", element.Uid));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X02));
            x1.Add(new XAttribute("lcl", element.X10));
            x1.Add(new XAttribute("lln", element.X11));
            x1.Add(new XAttribute("lto", element.X20));
            x1.Add(new XAttribute("cmb", element.Combined));
            x1.Add(new XAttribute("lpn", element.Pins));
            x1.Add(new XAttribute("lpp", element.Ports));
            return x1;
        }
        /// <summary>
        /// Module table plus lco from X12 and lcp, lcs from X23–X24, with Ports always kept as the
        /// lpp attribute. There is no expandPorts flag, so both dispatchers produce the same x.lpdv
        /// element.
        /// </summary>
        private static XElement CreateShortDeviceXml(SqlElement element)
        {
            var x1 = new XElement("x.lpdv");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("uid", element.Uid));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X02));
            x1.Add(new XAttribute("lcl", element.X10));
            x1.Add(new XAttribute("lba", element.X11));
            x1.Add(new XAttribute("lco", element.X12));
            x1.Add(new XAttribute("lto", element.X20));
            x1.Add(new XAttribute("lcp", element.X23));
            x1.Add(new XAttribute("lcs", element.X24));
            x1.Add(new XAttribute("lun", element.X35));
            x1.Add(new XAttribute("lky", element.X36));
            x1.Add(new XAttribute("lct", element.X37));
            x1.Add(new XAttribute("llb", element.X38));
            x1.Add(new XAttribute("ltp", element.X39));
            x1.Add(new XAttribute("lfn", element.X40));
            x1.Add(new XAttribute("lin", element.X41));
            x1.Add(new XAttribute("lte", element.X42));
            x1.Add(new XAttribute("leg", element.X43));
            x1.Add(new XAttribute("lfg", element.X44));
            x1.Add(new XAttribute("lsy", element.X46));
            x1.Add(new XAttribute("lmk", element.X47));
            x1.Add(new XAttribute("cmb", element.Combined));
            x1.Add(new XAttribute("lpn", element.Pins));
            x1.Add(new XAttribute("lpp", element.Ports));
            return x1;
        }
        /// <summary>
        /// Omits Name, so a definition record's name is not serialized. X10–X13 map in order to
        /// lga, lds, lto and llk.
        /// </summary>
        private static XElement CreateShortLpDefinitionXml(SqlElement element)
        {
            var x1 = new XElement("x.lpdf");
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("lga", element.X10));
            x1.Add(new XAttribute("lds", element.X11));
            x1.Add(new XAttribute("lto", element.X12));
            x1.Add(new XAttribute("llk", element.X13));
            return x1;
        }
        /// <summary>
        /// Also omits Name. pin and llk come from X16 and X22, the same slots the linking builder
        /// uses for those two names.
        /// </summary>
        private static XElement CreateShortLpCornerXml(SqlElement element)
        {
            var x1 = new XElement("x.lpc");
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("pin", element.X16));
            x1.Add(new XAttribute("llk", element.X22));
            return x1;
        }
        /// <summary>
        /// Same attributes and slots as the module builder's non-expanded form, except that uid is
        /// not written. Ports stays as the lpp attribute in both dispatch paths.
        /// </summary>
        private static XElement CreateShortLpComponentXml(SqlElement element)
        {
            var x1 = new XElement("x.lpcmp");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X02));
            x1.Add(new XAttribute("lcl", element.X10));
            x1.Add(new XAttribute("lba", element.X11));
            x1.Add(new XAttribute("lto", element.X20));
            x1.Add(new XAttribute("lun", element.X35));
            x1.Add(new XAttribute("lky", element.X36));
            x1.Add(new XAttribute("lct", element.X37));
            x1.Add(new XAttribute("llb", element.X38));
            x1.Add(new XAttribute("ltp", element.X39));
            x1.Add(new XAttribute("lfn", element.X40));
            x1.Add(new XAttribute("lin", element.X41));
            x1.Add(new XAttribute("lte", element.X42));
            x1.Add(new XAttribute("leg", element.X43));
            x1.Add(new XAttribute("lfg", element.X44));
            x1.Add(new XAttribute("lsy", element.X46));
            x1.Add(new XAttribute("lmk", element.X47));
            x1.Add(new XAttribute("cmb", element.Combined));
            x1.Add(new XAttribute("lpn", element.Pins));
            x1.Add(new XAttribute("lpp", element.Ports));
            return x1;
        }
        /// <summary>
        /// Maps X11–X25 as one continuous block and adds lfg from X44. lky and lct sit at X11–X12
        /// here, not at X17–X18 as in the port and pin builders or at X36–X37 as in the module
        /// family.
        /// </summary>
        private static XElement CreateShortLpCableXml(SqlElement element)
        {
            var x1 = new XElement("x.lpcl");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("lky", element.X11));
            x1.Add(new XAttribute("lct", element.X12));
            x1.Add(new XAttribute("lfn", element.X13));
            x1.Add(new XAttribute("lit", element.X14));
            x1.Add(new XAttribute("lmk", element.X15));
            x1.Add(new XAttribute("lto", element.X16));
            x1.Add(new XAttribute("lsh", element.X17));
            x1.Add(new XAttribute("lsp", element.X18));
            x1.Add(new XAttribute("lrl", element.X19));
            x1.Add(new XAttribute("ltp", element.X20));
            x1.Add(new XAttribute("lga", element.X21));
            x1.Add(new XAttribute("lvl", element.X22));
            x1.Add(new XAttribute("lcr", element.X23));
            x1.Add(new XAttribute("lpw", element.X24));
            x1.Add(new XAttribute("lcl", element.X25));
            x1.Add(new XAttribute("lfg", element.X44));
            return x1;
        }
        /// <summary>
        /// col from X13 is the only attribute here outside the slots shared with the part builder.
        /// txt comes from X19, not from X13 as in the textbox family.
        /// </summary>
        private static XElement CreateShortLpBlockXml(SqlElement element)
        {
            var x1 = new XElement("x.lpb");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("fdm", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("rsz", element.X06));
            x1.Add(new XAttribute("rsn", element.X07));
            x1.Add(new XAttribute("psn", element.X08));
            x1.Add(new XAttribute("col", element.X13));
            x1.Add(new XAttribute("fsz", element.X16));
            x1.Add(new XAttribute("fha", element.X17));
            x1.Add(new XAttribute("fva", element.X18));
            x1.Add(new XAttribute("txt", element.X19));
            x1.Add(new XAttribute("tln", element.X20));
            x1.Add(new XAttribute("cmb", element.Combined));
            return x1;
        }
        /// <summary>
        /// No Name, just points, lck and pin. The output matches the corner builder's except that
        /// llk from X22 is not written.
        /// </summary>
        private static XElement CreateShortLpAngleXml(SqlElement element)
        {
            var x1 = new XElement("x.lpa");
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("pin", element.X16));
            return x1;
        }
        /// <summary>
        /// Shares X01–X14 with the label builder, attribute for attribute. The two diverge at X15,
        /// which becomes lnk here and tln in the label builder; the image builder also writes lnk,
        /// but from X08.
        /// </summary>
        private static XElement CreateShortLinkXml(SqlElement element)
        {
            var x1 = new XElement("x.lnk");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("sx", element.X04));
            x1.Add(new XAttribute("sy", element.X05));
            x1.Add(new XAttribute("txt", element.X06));
            x1.Add(new XAttribute("fsz", element.X07));
            x1.Add(new XAttribute("fst", element.X08));
            x1.Add(new XAttribute("fwt", element.X09));
            x1.Add(new XAttribute("fstr", element.X10));
            x1.Add(new XAttribute("fcl", element.X11));
            x1.Add(new XAttribute("ffm", element.X12));
            x1.Add(new XAttribute("fdc", element.X13));
            x1.Add(new XAttribute("fal", element.X14));
            x1.Add(new XAttribute("lnk", element.X15));
            return x1;
        }
        /// <summary>
        /// Line table, except that X07 is written as sty rather than the line builder's ast.
        /// </summary>
        private static XElement CreateShortLineSpecialXml(SqlElement element)
        {
            var x1 = new XElement("x.lsp");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("dsh", element.X05));
            x1.Add(new XAttribute("cap", element.X06));
            x1.Add(new XAttribute("sty", element.X07));
            return x1;
        }
        /// <summary>
        /// Link table through X14, then tln, lkv and ast from X15–X17. The textbox builder also
        /// writes tln and lkv, but from X24 and X25.
        /// </summary>
        private static XElement CreateShortLabelXml(SqlElement element)
        {
            var x1 = new XElement("x.lbl");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("sx", element.X04));
            x1.Add(new XAttribute("sy", element.X05));
            x1.Add(new XAttribute("txt", element.X06));
            x1.Add(new XAttribute("fsz", element.X07));
            x1.Add(new XAttribute("fst", element.X08));
            x1.Add(new XAttribute("fwt", element.X09));
            x1.Add(new XAttribute("fstr", element.X10));
            x1.Add(new XAttribute("fcl", element.X11));
            x1.Add(new XAttribute("ffm", element.X12));
            x1.Add(new XAttribute("fdc", element.X13));
            x1.Add(new XAttribute("fal", element.X14));
            x1.Add(new XAttribute("tln", element.X15));
            x1.Add(new XAttribute("lkv", element.X16));
            x1.Add(new XAttribute("ast", element.X17));
            return x1;
        }
        /// <summary>
        /// Reads only X01, X02, X06, X07 and X13. str and fil use the same X06–X07 slots as in the
        /// rectangle and textbox builders. rsz comes from X02, as in the module family, rather than
        /// X06 as in the rail, component or combine builders.
        /// </summary>
        private static XElement CreateShortGraphWireXml(SqlElement element)
        {
            var x1 = new XElement("x.gwr");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("rsz", element.X02));
            x1.Add(new XAttribute("str", element.X06));
            x1.Add(new XAttribute("fil", element.X07));
            x1.Add(new XAttribute("cid", element.X13));
            return x1;
        }
        /// <summary>
        /// Svg table plus lck from X01 and lnk from X08. X06 feeds img here, where the svg builder
        /// writes svg.
        /// </summary>
        private static XElement CreateShortImageXml(SqlElement element)
        {
            var x1 = new XElement("x.img");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("sx", element.X04));
            x1.Add(new XAttribute("sy", element.X05));
            x1.Add(new XAttribute("img", element.X06));
            x1.Add(new XAttribute("str", element.X07));
            x1.Add(new XAttribute("lnk", element.X08));
            return x1;
        }
        /// <summary>
        /// Polygon table unchanged. Only the element name distinguishes an ellipse from a polygon,
        /// circle or cloud in this output, so a reader has to dispatch on the element name.
        /// </summary>
        private static XElement CreateShortEllipseXml(SqlElement element)
        {
            var x1 = new XElement("x.elp");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("fil", element.X05));
            x1.Add(new XAttribute("dsh", element.X06));
            x1.Add(new XAttribute("cap", element.X07));
            return x1;
        }
        /// <summary>
        /// Starts with a stroke prefix: thk, str and dsh at X03–X05, like the polyline table but
        /// without cap. It then takes the label builder's text block at X06–X14, est and pin from
        /// X15–X16, and brg from X25.
        /// </summary>
        private static XElement CreateShortEdgeXml(SqlElement element)
        {
            var x1 = new XElement("x.edg");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("dsh", element.X05));
            x1.Add(new XAttribute("txt", element.X06));
            x1.Add(new XAttribute("fsz", element.X07));
            x1.Add(new XAttribute("fst", element.X08));
            x1.Add(new XAttribute("fwt", element.X09));
            x1.Add(new XAttribute("fstr", element.X10));
            x1.Add(new XAttribute("fcl", element.X11));
            x1.Add(new XAttribute("ffm", element.X12));
            x1.Add(new XAttribute("fdc", element.X13));
            x1.Add(new XAttribute("fal", element.X14));
            x1.Add(new XAttribute("est", element.X15));
            x1.Add(new XAttribute("pin", element.X16));
            x1.Add(new XAttribute("brg", element.X25));
            return x1;
        }
        /// <summary>
        /// Writes uid plus the X01–X05 prefix shared with the combine and component builders, then
        /// cmb. No stroke, fill or text attributes are included.
        /// </summary>
        private static XElement CreateShortDescriptionXml(SqlElement element)
        {
            var x1 = new XElement("x.des");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("uid", element.Uid));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("sx", element.X04));
            x1.Add(new XAttribute("sy", element.X05));
            x1.Add(new XAttribute("cmb", element.Combined));
            return x1;
        }
        /// <summary>
        /// Same table as the polyline and bezier builders; only the element name tells the three
        /// apart.
        /// </summary>
        private static XElement CreateShortCurveXml(SqlElement element)
        {
            var x1 = new XElement("x.crv");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("dsh", element.X05));
            x1.Add(new XAttribute("cap", element.X06));
            return x1;
        }
        /// <summary>
        /// Component prefix X01–X06 plus dim from X08 and cmb; X07 is skipped. Under
        /// GetShortXElementCombine, the record's SubElements are appended beneath this element by
        /// the caller's loop, not by this builder.
        /// </summary>
        private static XElement CreateShortCombineXml(SqlElement element)
        {
            var x1 = new XElement("x.cmb");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("swp", element.X03));
            x1.Add(new XAttribute("sx", element.X04));
            x1.Add(new XAttribute("sy", element.X05));
            x1.Add(new XAttribute("rsz", element.X06));
            x1.Add(new XAttribute("dim", element.X08));
            x1.Add(new XAttribute("cmb", element.Combined));
            return x1;
        }
        /// <summary>
        /// Polygon table unchanged.
        /// </summary>
        private static XElement CreateShortCloudXml(SqlElement element)
        {
            var x1 = new XElement("x.cld");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("fil", element.X05));
            x1.Add(new XAttribute("dsh", element.X06));
            x1.Add(new XAttribute("cap", element.X07));
            return x1;
        }
        /// <summary>
        /// Polygon table unchanged, as with the ellipse and cloud builders.
        /// </summary>
        private static XElement CreateShortCircleXml(SqlElement element)
        {
            var x1 = new XElement("x.cir");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("fil", element.X05));
            x1.Add(new XAttribute("dsh", element.X06));
            x1.Add(new XAttribute("cap", element.X07));
            return x1;
        }
        /// <summary>
        /// Polyline table unchanged.
        /// </summary>
        private static XElement CreateShortBezierXml(SqlElement element)
        {
            var x1 = new XElement("x.bez");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("str", element.X04));
            x1.Add(new XAttribute("dsh", element.X05));
            x1.Add(new XAttribute("cap", element.X06));
            return x1;
        }
        /// <summary>
        /// Textbox table for X01–X25, followed by X30–X36; X26–X29 are not serialized. cdp comes
        /// from X32 here, while the component builder fills cdp from X23.
        /// </summary>
        private static XElement CreateShortAnnotationXml(SqlElement element)
        {
            var x1 = new XElement("x.ann");
            x1.Add(new XAttribute("nm", element.Name));
            x1.Add(new XAttribute("pts", element.Points));
            x1.Add(new XAttribute("lck", element.X01));
            x1.Add(new XAttribute("opt", element.X02));
            x1.Add(new XAttribute("thk", element.X03));
            x1.Add(new XAttribute("rx", element.X04));
            x1.Add(new XAttribute("ry", element.X05));
            x1.Add(new XAttribute("str", element.X06));
            x1.Add(new XAttribute("fil", element.X07));
            x1.Add(new XAttribute("dsh", element.X08));
            x1.Add(new XAttribute("cap", element.X09));
            x1.Add(new XAttribute("swp", element.X10));
            x1.Add(new XAttribute("sx", element.X11));
            x1.Add(new XAttribute("sy", element.X12));
            x1.Add(new XAttribute("txt", element.X13));
            x1.Add(new XAttribute("fsz", element.X14));
            x1.Add(new XAttribute("fst", element.X15));
            x1.Add(new XAttribute("fwt", element.X16));
            x1.Add(new XAttribute("fstr", element.X17));
            x1.Add(new XAttribute("fcl", element.X18));
            x1.Add(new XAttribute("ffm", element.X19));
            x1.Add(new XAttribute("fha", element.X20));
            x1.Add(new XAttribute("fva", element.X21));
            x1.Add(new XAttribute("fdc", element.X22));
            x1.Add(new XAttribute("wrp", element.X23));
            x1.Add(new XAttribute("tln", element.X24));
            x1.Add(new XAttribute("lkv", element.X25));
            x1.Add(new XAttribute("cky", element.X30));
            x1.Add(new XAttribute("clb", element.X31));
            x1.Add(new XAttribute("cdp", element.X32));
            x1.Add(new XAttribute("cwr", element.X33));
            x1.Add(new XAttribute("cif", element.X34));
            x1.Add(new XAttribute("car", element.X35));
            x1.Add(new XAttribute("caa", element.X36));
            return x1;
        }
    }
}
