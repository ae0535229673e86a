/*
 * Turns the components and wires of an ExcelASP into a wiring diagram and copies it to the
 * clipboard as XML elements. Load_Graph must run first. It sorts components into columns: the
 * question box, unresolved start points, components whose wires all start at "?", and the rest. It
 * gives each box a vertical offset and links every input wire to the output ID of its source.
 * Generate_Graph then reads those shared lists and emits Textbox, Edge, EdgeLine and Group
 * elements through the four Generate_Graph_XSave_ helpers. Both methods set a wait cursor and show
 * any exception in a message box.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.Xsl;
using BELDANOR.Converters;
using BELDANOR.Enums;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Holds the diagram state that Load_Graph fills and Generate_Graph reads. The lists are only
    /// appended to, so a second Load_Graph call adds to what the first one left.
    /// </summary>
    public class IF_GRAPH
    {
        /// <summary>
        /// Used only to fetch the localised title of the error message box.
        /// </summary>
        private LanguageConverter if_languageConverter = new LanguageConverter();

        /// <summary>
        /// One box in the diagram. Key matches it to wire start points, Output is its single
        /// outgoing connection and Inputs are its incoming ones.
        /// </summary>
        public class Graph_Component
        {
            public Graph_Component()
            {
                Key = "";
                Label = "";
                Offset = 0;
                Point_Top = new Point(0, 0);
                Point_Right = new Point(0, 0);
                // The output wire's ID becomes the ID of the component's right-hand Edge, which
                // input wires of other components point at through ID_Start.
                Output = new Graph_Wire();
                Inputs = new List<Graph_Wire>();
                // Each component gets its own group ID, which its Textbox, its Edges and its Group
                // element all carry in the generated XML.
                Group_ID = Guid.NewGuid().ToString();
            }

            public string Key { get; set; }
            public string Label { get; set; }
            public Point Point_Top { get; set; }
            public Point Point_Right { get; set; }
            /// <summary>
            /// Top of the box in diagram units; Load_Graph sets it and Generate_Graph uses it as
            /// the y coordinate.
            /// </summary>
            public double Offset { get; set; }
            public Graph_Wire Output { get; set; }
            public List<Graph_Wire> Inputs { get; set; }
            public string Group_ID { get; set; }
        }
        /// <summary>
        /// A connection point: ID names the Edge drawn for it and ID_Start names the Edge it is
        /// linked from.
        /// </summary>
        public class Graph_Wire
        {
            public Graph_Wire()
            {
                Label = "";
                ID = Guid.NewGuid().ToString();
                // Load_Graph replaces this with a source output ID for input wires; for a
                // component's Output wire it stays as this fresh GUID.
                ID_Start = Guid.NewGuid().ToString();
                Key = "";
            }

            public string Label { get; set; }
            public string ID { get; set; }
            public string ID_Start { get; set; }
            /// <summary>
            /// Holds the source wire key, which lets a Startpoint that names a wire be traced to
            /// the component carrying it.
            /// </summary>
            public string Key { get; set; }
        }

        /// <summary>
        /// The leftmost box for the whole asp; every wire whose Startpoint is "?" links to its
        /// output. Its Offset is never changed here, so it sits at 0.
        /// </summary>
        public Graph_Component Graph_Question { get; set; } = new Graph_Component();
        /// <summary>
        /// Components whose wires all start at "?" (or that have no wires), in the order of
        /// asp.components.
        /// </summary>
        public List<Graph_Component> Graph_Component_Question { get; set; } = new List<Graph_Component>();
        /// <summary>
        /// Rebuilt copies of the remaining components, with every input wire resolved to a source
        /// output ID.
        /// </summary>
        public List<Graph_Component> Graph_Component_NoQuestion { get; set; } = new List<Graph_Component>();
        /// <summary>
        /// Start points that match no component key and no wire key; each becomes a box with no
        /// inputs.
        /// </summary>
        public List<Graph_Component> Graph_Component_Undefined { get; set; } = new List<Graph_Component>();
        /// <summary>
        /// Must be set before Load_Graph; if it is null, the access throws inside the try and the
        /// error is shown in the message box.
        /// </summary>
        public ExcelASP asp;

        /// <summary>
        /// Runs in two passes because a wire may start at a component or wire listed later in
        /// asp.components. The first pass builds every component with raw start keys. The second
        /// resolves each key to an output ID once all components exist.
        /// </summary>
        public void Load_Graph()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // Empties the clipboard, so a diagram copied by an earlier Generate_Graph is gone even
            // if this call fails.
            System.Windows.Clipboard.Clear();

            try
            {
                // Two-line label: name on top, description below.
                Graph_Question.Label = asp.KEY_ASP_NAME + "\n" + asp.KEY_ASP_DESCRIPTION;

                List<ExcelComponent> list1 = new List<ExcelComponent>();
                List<ExcelComponent> list2 = new List<ExcelComponent>();
                List<ExcelComponent> list3 = new List<ExcelComponent>();
                List<string> list4 = new List<string>();
                List<string> list_KEY_COMPONENT = new List<string>();
                List<string> list_KEY_WIRE = new List<string>();

                list1 = asp.components.ToList();

                // Create Key Lists
                foreach (var component_ in list1)
                {
                    // All component and wire keys are gathered before the partition below. That
                    // lets it tell whether a Startpoint names a component, a wire or neither,
                    // whatever the order of the components.
                    list_KEY_COMPONENT.Add(component_.key_component);
                }
                foreach (var component_ in list1)
                {
                    foreach (var wire_ in component_.wires)
                    {
                        list_KEY_WIRE.Add(wire_.key_wire);
                    }
                }

                // Divide into correct graph
                foreach (var component_ in list1)
                {
                    // A component stays in the question column only if none of its wires has a
                    // real start point; a component with no wires also passes.
                    bool _pass = true;
                    foreach (var wire_ in component_.wires)
                    {
                        if (wire_.Startpoint != "?")
                        {
                            _pass = false;
                        }
                    }
                    // Question-column components go to list2; the rest go to list3 for two-pass
                    // resolution.
                    if (_pass == true)
                    {
                        list2.Add(component_);
                    }
                    else
                    {
                        foreach (var wire_ in component_.wires)
                        {
                            if (wire_.Startpoint != "?")
                            {
                                // A start point that is neither a component key, a wire key nor
                                // already collected is recorded once in list4. For example, two
                                // wires both starting at "X", with no "X" component or wire, give
                                // a single undefined box.
                                bool C_ = list_KEY_COMPONENT.Contains(wire_.Startpoint);
                                bool W_ = list_KEY_WIRE.Contains(wire_.Startpoint);
                                bool B_ = list4.Contains(wire_.Startpoint);

                                if (C_ == false && W_ == false && B_ == false)
                                {
                                    list4.Add(wire_.Startpoint);
                                }
                            }
                        }
                        list3.Add(component_);
                    }
                }

                // Running vertical position for the question column: it advances 5 per wire and 25
                // per component.
                double _offset = 0;

                foreach (var list2_ in list2)
                {
                    var _Component = new Graph_Component();
                    _Component.Key = list2_.key_component;
                    _Component.Label = list2_.key_component + "\n" + list2_.key_component_label;
                    Graph_Component_Question.Add(_Component);

                    foreach (var _wire_ in list2_.wires)
                    {
                        var _wire = new Graph_Wire();
                        _wire.Label = _wire_.key_wire + " | " + _wire_.Type + " " + _wire_.Gauge;
                        // Wires of a question-column component all start at "?", so they link
                        // straight to the question box output.
                        _wire.ID_Start = Graph_Question.Output.ID;
                        _wire.Key = _wire_.key_wire;
                        _Component.Inputs.Add(_wire);
                        _offset += 5;
                    }
                    // The offset is taken after this component's wires are counted, so it already
                    // includes them. Example: components with 2 and 1 wires get offsets 10 and 40
                    // (10 + 25 + 5).
                    _Component.Offset = _offset;
                    _offset += 25;
                }

                // Undefined boxes are spaced 25 apart from the top: 0, 25, 50 and so on.
                double _offset1 = 0;
                foreach (var list4_ in list4)
                {
                    var _Component = new Graph_Component();
                    _Component.Key = list4_;
                    _Component.Label = list4_;
                    Graph_Component_Undefined.Add(_Component);
                    _Component.Offset = _offset1;
                    _offset1 += 25;
                }

                // First-pass copies of the remaining components, so that every component exists
                // before any start key is resolved.
                List<Graph_Component> Graph_Component_NoQuestion_Pre = new List<Graph_Component>();

                // 非询问列的组件
                foreach (var list3_ in list3)
                {
                    var _Component = new Graph_Component();
                    _Component.Key = list3_.key_component;
                    _Component.Label = list3_.key_component + "\n" + list3_.key_component_label;
                    Graph_Component_NoQuestion_Pre.Add(_Component);

                    foreach (var _wire_ in list3_.wires)
                    {
                        var _wire = new Graph_Wire();
                        _wire.Label = _wire_.key_wire + " | " + _wire_.Type + " " + _wire_.Gauge;
                        // The raw Startpoint, either a key or "?", is kept for now and resolved in
                        // the second pass.
                        _wire.ID_Start = _wire_.Startpoint;
                        _wire.Key = _wire_.key_wire;
                        _Component.Inputs.Add(_wire);
                    }
                }


                // Maps each wire key to the output ID of the component that carries it, so a
                // Startpoint naming a wire links to that component's output.
                var graph_simple1 = new List<Graph_Wire>();

                foreach (var CN_ in Graph_Component_Question)
                {
                    foreach (var inputs in CN_.Inputs)
                    {
                        var graph_simple2 = new Graph_Wire();
                        graph_simple2.Key = inputs.Key;
                        graph_simple2.ID_Start = CN_.Output.ID;
                        graph_simple1.Add(graph_simple2);
                    }
                }
                foreach (var CN_ in Graph_Component_NoQuestion_Pre)
                {
                    foreach (var inputs in CN_.Inputs)
                    {
                        var graph_simple2 = new Graph_Wire();
                        graph_simple2.Key = inputs.Key;
                        // These output IDs remain valid after the rebuild, because the rebuilt
                        // components reuse the same Output objects.
                        graph_simple2.ID_Start = CN_.Output.ID;
                        graph_simple1.Add(graph_simple2);
                    }
                }




                double _offset2 = 0;
                // Second pass: rebuilds each remaining component with resolved inputs and lays out
                // offsets the same way as the question column.
                foreach (var list3_ in Graph_Component_NoQuestion_Pre)
                {
                    var _Component_NQ = new Graph_Component();
                    _Component_NQ.Key = list3_.Key;
                    _Component_NQ.Label = list3_.Label;
                    // The Output object is shared rather than new, so IDs already recorded in
                    // graph_simple1 match the rebuilt component's output Edge. The rebuilt
                    // component keeps the new Group_ID from its constructor.
                    _Component_NQ.Output = list3_.Output;
                    Graph_Component_NoQuestion.Add(_Component_NQ);

                    foreach (var _wire_ in list3_.Inputs)
                    {
                        var _wire = new Graph_Wire();
                        // The rebuilt wire gets a new ID; only Label and the resolved ID_Start
                        // carry over from the first-pass wire.
                        _wire.Label = _wire_.Label;
                        _Component_NQ.Inputs.Add(_wire);

                        #region 这个地方是检查这个出线口属于谁
                        // Lookups run in order and each match overwrites the previous one. Every
                        // non-"?" start point matches at least one list, because the partition put
                        // each unmatched key into the undefined list.
                        if (_wire_.ID_Start == "?")
                        {
                            _wire.ID_Start = Graph_Question.Output.ID;
                        }
                        else
                        {
                            if (Graph_Component_Question.FirstOrDefault(x => x.Key == _wire_.ID_Start) != null)
                            {
                                _wire.ID_Start = Graph_Component_Question.FirstOrDefault(x => x.Key == _wire_.ID_Start).Output.ID;
                            }
                            // The pre-list holds every no-question component and shares its
                            // outputs with the rebuilt ones, so later components are found too.
                            if (Graph_Component_NoQuestion_Pre.FirstOrDefault(x => x.Key == _wire_.ID_Start) != null)
                            {
                                _wire.ID_Start = Graph_Component_NoQuestion_Pre.FirstOrDefault(x => x.Key == _wire_.ID_Start).Output.ID;
                            }
                            // An undefined box has no inputs; its output Edge is the link target.
                            if (Graph_Component_Undefined.FirstOrDefault(x => x.Key == _wire_.ID_Start) != null)
                            {
                                _wire.ID_Start = Graph_Component_Undefined.FirstOrDefault(x => x.Key == _wire_.ID_Start).Output.ID;
                            }
                            // Checked last, so a wire-key match wins over a component-key match
                            // for the same key.
                            if (graph_simple1.FirstOrDefault(x => x.Key == _wire_.ID_Start) != null)
                            {
                                _wire.ID_Start = graph_simple1.FirstOrDefault(x => x.Key == _wire_.ID_Start).ID_Start;
                            }
                        }
                        #endregion


                        // Same spacing as the question column: 5 per wire, then 25 between
                        // components.
                        _offset2 += 5;
                    }
                    _Component_NQ.Offset = _offset2;
                    _offset2 += 25;
                }

            }
            catch (Exception ex)
            {
                // Any exception stops the load. Lists filled so far remain, and the full exception
                // text is shown.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"),
                ex.ToString(),
                XMessageBoxType.Error);
            }

            // Reset after the catch, so the cursor is restored whether or not loading failed.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds the XML from the lists Load_Graph filled. If nothing was loaded, it emits only
        /// the question box with an empty label.
        /// </summary>
        public void Generate_Graph()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // Cleared first, so a failed run leaves nothing on the clipboard.
            System.Windows.Clipboard.Clear();

            var xml1 = new XElement("Elements");

            var xml2_GroupList = new List<XElement>();

            var xml2_TextboxList = new List<XElement>();


            var xml2_EdgeList = new List<XElement>();
            var xml2_EdgeLineList = new List<XElement>();

            try
            {
                // The question box is 100 wide and 25 high at x 0; the later columns sit at x 100,
                // 300 and 700.
                double width_textbox = 100;
                double height_textbox = 25;

                double Left_textbox = 0;

                // 问询列
                xml2_TextboxList.Add(Generate_Graph_XSave_Textbox(Graph_Question.Label, Left_textbox, Graph_Question.Offset, width_textbox, height_textbox, Graph_Question.Group_ID, Colors.PaleGreen));
                // Output connection on the box's right edge, one fifth of the way down: y = Offset
                // + 5 for a 25-high box. Its ID is Output.ID, the value that linked wires carry in
                // ID_Start.
                xml2_EdgeList.Add(Generate_Graph_XSave_Edge("",
                                          Left_textbox + width_textbox,
                                          Graph_Question.Offset + (height_textbox / 5),
                                          Graph_Question.Output.ID,
                                          Graph_Question.Group_ID,
                                          EdgeSymbolStyle.Ellipse,
                                          TextAlignEdge.Right));
                xml2_GroupList.Add(Generate_Graph_XSave_Group(Graph_Question.Group_ID));

                // 未知列
                foreach (var GCu_ in Graph_Component_Undefined)
                {
                    double width_textbox_2 = 100;
                    double height_textbox_2 = 25;
                    double Left_textbox_2 = 100;
                    xml2_TextboxList.Add(Generate_Graph_XSave_Textbox(GCu_.Label,
                                                                      Left_textbox_2,
                                                                      GCu_.Offset,
                                                                      width_textbox_2,
                                                                      height_textbox_2,
                                                                      GCu_.Group_ID,
                                                                      Colors.SandyBrown));
                    xml2_EdgeList.Add(Generate_Graph_XSave_Edge("",
                                                              Left_textbox_2 + width_textbox_2,
                                                              GCu_.Offset + (height_textbox_2 / 5),
                                                              GCu_.Output.ID,
                                                              GCu_.Group_ID,
                                                              EdgeSymbolStyle.Ellipse,
                                                              TextAlignEdge.Right));
                    xml2_GroupList.Add(Generate_Graph_XSave_Group(GCu_.Group_ID));
                }


                // 提问列的组件
                foreach (var GC_ in Graph_Component_Question)
                {
                    // Question-column components are 200 wide at x 300, so their output Edges sit
                    // at x 500.
                    double width_textbox_3 = 200;
                    double height_textbox_3 = 25;
                    double Left_textbox_3 = 300;
                    // Input Edges start 2 below the box top and step down 10 each. For example, at
                    // Offset 10 the first three inputs sit at y 12, 22 and 32.
                    int Text_3_Count = 2;
                    xml2_TextboxList.Add(Generate_Graph_XSave_Textbox(GC_.Label,
                                                                Left_textbox_3,
                                                                GC_.Offset,
                                                                width_textbox_3,
                                                                height_textbox_3,
                                                                GC_.Group_ID,
                                                                Colors.SkyBlue));
                    xml2_EdgeList.Add(Generate_Graph_XSave_Edge("",
                                                              Left_textbox_3 + width_textbox_3,
                                                              GC_.Offset + (height_textbox_3 / 5),
                                                              GC_.Output.ID,
                                                              GC_.Group_ID,
                                                              EdgeSymbolStyle.Ellipse,
                                                              TextAlignEdge.Right));
                    foreach (var _wire_ in GC_.Inputs)
                    {
                        // The input Edge uses the wire's own ID, which the EdgeLine below uses as
                        // its start.
                        xml2_EdgeList.Add(Generate_Graph_XSave_Edge(_wire_.Label,
                                                           Left_textbox_3,
                                                           GC_.Offset + Text_3_Count,
                                                           _wire_.ID,
                                                           GC_.Group_ID,
                                                           EdgeSymbolStyle.Arrow_Right,
                                                           TextAlignEdge.Left));
                        Text_3_Count += 10;

                        // Links this input Edge (Start) to the source output Edge named by
                        // ID_Start (End).
                        xml2_EdgeLineList.Add(Generate_Graph_XSave_EdgeLine(_wire_.ID, _wire_.ID_Start, Colors.Black));
                    }
                    xml2_GroupList.Add(Generate_Graph_XSave_Group(GC_.Group_ID));
                }

                // 非提问列组件
                foreach (var GC_ in Graph_Component_NoQuestion)
                {
                    double width_textbox_3 = 200;
                    double height_textbox_3 = 25;
                    // Same layout as the question components but at x 700. Inputs link to
                    // whichever column their source sits in.
                    double Left_textbox_3 = 700;
                    int Text_3_Count = 2;
                    xml2_TextboxList.Add(Generate_Graph_XSave_Textbox(GC_.Label,
                                                           Left_textbox_3,
                                                           GC_.Offset,
                                                           width_textbox_3,
                                                           height_textbox_3,
                                                           GC_.Group_ID,
                                                           Colors.SkyBlue));
                    xml2_EdgeList.Add(Generate_Graph_XSave_Edge("",
                                                              Left_textbox_3 + width_textbox_3,
                                                              GC_.Offset + (height_textbox_3 / 5),
                                                              GC_.Output.ID,
                                                              GC_.Group_ID,
                                                              EdgeSymbolStyle.Ellipse,
                                                              TextAlignEdge.Right));
                    foreach (var _wire_ in GC_.Inputs)
                    {
                        xml2_EdgeList.Add(Generate_Graph_XSave_Edge(_wire_.Label,
                                                           Left_textbox_3,
                                                           GC_.Offset + Text_3_Count,
                                                           _wire_.ID,
                                                           GC_.Group_ID,
                                                           EdgeSymbolStyle.Arrow_Right,
                                                           TextAlignEdge.Left));
                        Text_3_Count += 10;

                        xml2_EdgeLineList.Add(Generate_Graph_XSave_EdgeLine(_wire_.ID, _wire_.ID_Start, Colors.Black));
                    }
                    xml2_GroupList.Add(Generate_Graph_XSave_Group(GC_.Group_ID));
                }

                // 复制资料 
                foreach (var group_ in xml2_GroupList)
                {
                    xml1.Add(group_);
                }
                foreach (var textbox_ in xml2_TextboxList)
                {
                    xml1.Add(textbox_);
                }
                foreach (var edge_ in xml2_EdgeList)
                {
                    xml1.Add(edge_);
                }
                foreach (var edgeLine_ in xml2_EdgeLineList)
                {
                    xml1.Add(edgeLine_);
                }
                // Placed on the clipboard as XAML-format data holding the XML text of the Elements
                // root.
                Clipboard.SetData(DataFormats.Xaml, xml1.ToString());
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"),
                ex.ToString(),
                XMessageBoxType.Error);
                // Keeps the clipboard empty after a failure.
                Clipboard.Clear();
            }

            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds one rounded box from fixed style attributes plus the given text, fill colour and
        /// group. Two Point children mark the top-left and bottom-right corners; for example, Left
        /// 300, Top 10, Width 200, Height 25 gives (300, 10) and (500, 35).
        /// </summary>
        public XElement Generate_Graph_XSave_Textbox(string _Text,
                                                   double _Left,
                                                   double _Top,
                                                   double _Width,
                                                   double _Height,
                                                   string _Group_ID,
                                                   Color _Color)
        {
            XElement xml2_Textbox = new XElement(@"Textbox");
            xml2_Textbox.Add(new XAttribute("Name", ""));
            xml2_Textbox.Add(new XAttribute("Description", ""));
            // The box gets a fresh ID on each call; none of the other elements built here refer to
            // it, since the component is tied in through Group_ID.
            xml2_Textbox.Add(new XAttribute("ID", Guid.NewGuid().ToString()));
            xml2_Textbox.Add(new XAttribute("Group_ID", _Group_ID));
            xml2_Textbox.Add(new XAttribute("IsLocked", "FALSE"));
            xml2_Textbox.Add(new XAttribute("IsGroup", "TRUE"));

            xml2_Textbox.Add(new XAttribute("Z", 1));
            xml2_Textbox.Add(new XAttribute("Thickness", 1));
            xml2_Textbox.Add(new XAttribute("Opacity", 1));
            xml2_Textbox.Add(new XAttribute("Rotation", 0));
            xml2_Textbox.Add(new XAttribute("ScaleX", 1));
            xml2_Textbox.Add(new XAttribute("ScaleY", 1));
            xml2_Textbox.Add(new XAttribute("RadiusX", 5));
            xml2_Textbox.Add(new XAttribute("RadiusY", 5));
            xml2_Textbox.Add(new XAttribute("Dash", 0));
            // Color and enum values are written as attribute text through their string form.
            xml2_Textbox.Add(new XAttribute("StrokeColor", Colors.Black));
            xml2_Textbox.Add(new XAttribute("FillColor", _Color));

            xml2_Textbox.Add(new XAttribute("Text", _Text));
            xml2_Textbox.Add(new XAttribute("FontSize", 8));
            xml2_Textbox.Add(new XAttribute("FontStyle", "Normal"));
            xml2_Textbox.Add(new XAttribute("FontWeight", "Bold"));
            xml2_Textbox.Add(new XAttribute("FontStretch", "Normal"));
            xml2_Textbox.Add(new XAttribute("FontColor", Colors.Black));
            xml2_Textbox.Add(new XAttribute("FontFamily", "Arial"));
            xml2_Textbox.Add(new XAttribute("FontAlign", HorizontalAlignment.Center));
            xml2_Textbox.Add(new XAttribute("FontHorizontal", HorizontalAlignment.Center));
            xml2_Textbox.Add(new XAttribute("FontVertical", VerticalAlignment.Center));
            xml2_Textbox.Add(new XAttribute("FontDecoration", TextDecorationCustom.None));
            xml2_Textbox.Add(new XAttribute("FontWrapping", TextWrapping.NoWrap));
            xml2_Textbox.Add(new XAttribute("FontLink", TextLink.Text));
            xml2_Textbox.Add(new XAttribute("FontLinkValue", ""));

            XElement xml2_textbox2_0 = new XElement(@"Point", new Point(_Left, _Top));
            xml2_Textbox.Add(xml2_textbox2_0);
            XElement xml2_textbox2_1 = new XElement(@"Point", new Point(_Left + _Width, _Top + _Height));
            xml2_Textbox.Add(xml2_textbox2_1);

            return xml2_Textbox;
        }
        /// <summary>
        /// Builds one connection point at (_Left, _Top). Unlike the Textbox, its ID comes from the
        /// caller, because EdgeLine elements point at edges by these IDs.
        /// </summary>
        public XElement Generate_Graph_XSave_Edge(string _Text,
                                                double _Left,
                                                double _Top,
                                                string _ID,
                                                string _Group_ID,
                                                EdgeSymbolStyle _Style,
                                                TextAlignEdge _Align)
        {
            XElement xml2_Graph_Edge = new XElement(@"Edge");
            xml2_Graph_Edge.Add(new XAttribute("ID", _ID));
            xml2_Graph_Edge.Add(new XAttribute("Group_ID", _Group_ID));
            xml2_Graph_Edge.Add(new XAttribute("IsLocked", "FALSE"));
            xml2_Graph_Edge.Add(new XAttribute("IsGroup", "TRUE"));
            xml2_Graph_Edge.Add(new XAttribute("Z", 2));
            xml2_Graph_Edge.Add(new XAttribute("Bottom", "FALSE"));
            xml2_Graph_Edge.Add(new XAttribute("Top", "FALSE"));
            xml2_Graph_Edge.Add(new XAttribute("Right", "FALSE"));
            xml2_Graph_Edge.Add(new XAttribute("Left", "FALSE"));
            // The symbol style: callers pass Ellipse for outputs and Arrow_Right for inputs.
            xml2_Graph_Edge.Add(new XAttribute("Point", _Style));
            xml2_Graph_Edge.Add(new XAttribute("Color", Colors.Black));

            xml2_Graph_Edge.Add(new XAttribute("Thickness", 1));
            xml2_Graph_Edge.Add(new XAttribute("Dash", 0));
            xml2_Graph_Edge.Add(new XAttribute("Text", _Text));
            xml2_Graph_Edge.Add(new XAttribute("FontSize", "8"));
            xml2_Graph_Edge.Add(new XAttribute("FontStyle", "Normal"));
            xml2_Graph_Edge.Add(new XAttribute("FontWeight", "Normal"));
            xml2_Graph_Edge.Add(new XAttribute("FontColor", Colors.Black));
            xml2_Graph_Edge.Add(new XAttribute("FontFamily", "Arial"));
            xml2_Graph_Edge.Add(new XAttribute("FontDecoration", TextDecorationCustom.None));
            xml2_Graph_Edge.Add(new XAttribute("FontAlign", _Align));


            XElement xml2_edgepoint = new XElement(@"Point", new Point(_Left, _Top));
            xml2_Graph_Edge.Add(xml2_edgepoint);
            return xml2_Graph_Edge;
        }
        /// <summary>
        /// Builds a link between two Edge IDs; the callers pass the input edge as the start and the
        /// source output as the end.
        /// </summary>
        public XElement Generate_Graph_XSave_EdgeLine(string _Start_ID, string _End_ID, Color _Color)
        {
            XElement xml2_Graph_EdgeLine = new XElement(@"EdgeLine");
            xml2_Graph_EdgeLine.Add(new XAttribute("Name", ""));
            xml2_Graph_EdgeLine.Add(new XAttribute("Description", ""));
            // Each link gets a fresh ID of its own.
            xml2_Graph_EdgeLine.Add(new XAttribute("ID", Guid.NewGuid().ToString()));
            xml2_Graph_EdgeLine.Add(new XAttribute("Group_ID", "00000000-0000-0000-0000-000000000000"));
            xml2_Graph_EdgeLine.Add(new XAttribute("IsLocked", "FALSE"));
            xml2_Graph_EdgeLine.Add(new XAttribute("IsGroup", "FALSE"));
            xml2_Graph_EdgeLine.Add(new XAttribute("Z", 2));
            xml2_Graph_EdgeLine.Add(new XAttribute("Thickness", 1));
            xml2_Graph_EdgeLine.Add(new XAttribute("Opacity", "1"));
            xml2_Graph_EdgeLine.Add(new XAttribute("LineCap", PenLineCap.Round));
            xml2_Graph_EdgeLine.Add(new XAttribute("LineJoin", PenLineJoin.Round));
            xml2_Graph_EdgeLine.Add(new XAttribute("Dash", 0));
            xml2_Graph_EdgeLine.Add(new XAttribute("StrokeColor", _Color));
            xml2_Graph_EdgeLine.Add(new XAttribute("Style", EdgeLineStyle.wire));
            xml2_Graph_EdgeLine.Add(new XAttribute("Start", _Start_ID));
            xml2_Graph_EdgeLine.Add(new XAttribute("End", _End_ID));
            xml2_Graph_EdgeLine.Add(new XAttribute("Text", ""));
            xml2_Graph_EdgeLine.Add(new XAttribute("FontSize", "8"));
            xml2_Graph_EdgeLine.Add(new XAttribute("FontStyle", "Normal"));
            xml2_Graph_EdgeLine.Add(new XAttribute("FontWeight", "Normal"));
            xml2_Graph_EdgeLine.Add(new XAttribute("FontColor", Colors.Black));
            xml2_Graph_EdgeLine.Add(new XAttribute("FontFamily", "Arial"));
            xml2_Graph_EdgeLine.Add(new XAttribute("FontDecoration", TextDecorationCustom.None));
            xml2_Graph_EdgeLine.Add(new XAttribute("FontAlign", "Left"));

            XElement xml2_edgeline = new XElement(@"Point", new Point(0, 0));
            xml2_Graph_EdgeLine.Add(xml2_edgeline);
            return xml2_Graph_EdgeLine;
        }

        /// <summary>
        /// Builds the group element; its ID is the component's Group_ID, which that component's
        /// Textbox and Edges also carry.
        /// </summary>
        public XElement Generate_Graph_XSave_Group(string _Group_ID)
        {
            XElement xml2_GroupList = new XElement(@"Group");
            xml2_GroupList.Add(new XAttribute("Name", ""));
            xml2_GroupList.Add(new XAttribute("Description", ""));
            xml2_GroupList.Add(new XAttribute("ID", _Group_ID));
            xml2_GroupList.Add(new XAttribute("Group_ID", "00000000-0000-0000-0000-000000000000"));
            xml2_GroupList.Add(new XAttribute("IsLocked", "FALSE"));
            xml2_GroupList.Add(new XAttribute("IsGroup", "FALSE"));
            xml2_GroupList.Add(new XAttribute("Z", 0));
            return xml2_GroupList;
        }


    }
}
