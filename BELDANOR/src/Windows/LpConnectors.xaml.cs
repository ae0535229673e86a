/*
 * A WPF window that draws loop connectors, their connections and connection segments on a zoomable
 * canvas. The constructor picks one of three layouts: a free graph with each node at its
 * LoopLocation, a linear layout with one row per connected group or per segment, or a cable table
 * parsed from text lines. Every layout clears GraphCanvas, puts a new DrawCanvas inside it and
 * reads the share lists, so the constructor stores those lists before it draws. In segment mode
 * the linear layout also draws bridge diagrams for segments made only of free pins. Mouse handlers
 * pan and zoom through one shared MatrixTransform. The export handlers write either an unzoomed
 * snapshot, through XPS and Spire.Pdf, or an XML file of segments and bridges.
 */
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.References;
using Spire.Pdf;
using Spire.Pdf.General;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Xml.Linq;
using Path = System.IO.Path;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for LpConnectors.xaml
    /// </summary>
    public partial class LpConnectors : Syncfusion.Windows.Shared.ChromelessWindow
    {
        /// <summary>
        /// Connectors to draw. Unlike the other share lists it is stored exactly as passed, with no
        /// null fallback. It is also one source of free pins for the bridge summary.
        /// </summary>
        public List<BELDANOR.References.RefLpConnector> shareConnectors { get; set; }
        /// <summary>
        /// Connections drawn as lines in the graph layout. When this list holds any entry, the
        /// graph layout ignores the connectors' own neighbour lists. The list also feeds the cable
        /// summary lines.
        /// </summary>
        public List<BELDANOR.References.RefLpConnection> shareConnections { get; set; } = new List<BELDANOR.References.RefLpConnection>();
        /// <summary>
        /// Connection segments. They drive the segment table, the dashed overlay lines, the side
        /// panel, the bridge summary and the XML export.
        /// </summary>
        public List<BELDANOR.References.RefLpConnectionSegment> shareSegments { get; set; } = new List<BELDANOR.References.RefLpConnectionSegment>();
        /// <summary>
        /// Text lines for the cable table, in the "Kabel ... -&gt; Kreuzung: ... -&gt;
        /// Betriebsmittel: ... --- ende: ..." shape that ParseCableListRow reads.
        /// </summary>
        public List<string> shareCableLines { get; set; } = new List<string>();
        /// <summary>
        /// Each constructor from here down adds one default and chains to the next, ending at the
        /// full constructor. Unless given, there are no connections, no segments, no segment lines
        /// and no cable lines.
        /// </summary>
        public LpConnectors(List<BELDANOR.References.RefLpConnector> _shareConnectors, bool liniear) : this(_shareConnectors, liniear, "")
        {
        }

        public LpConnectors(List<BELDANOR.References.RefLpConnector> _shareConnectors, bool liniear, string _stepName) : this(_shareConnectors, new List<BELDANOR.References.RefLpConnection>(), liniear, _stepName)
        {
        }

        public LpConnectors(List<BELDANOR.References.RefLpConnector> _shareConnectors, List<BELDANOR.References.RefLpConnection> _shareConnections, bool liniear, string _stepName) : this(_shareConnectors, _shareConnections, new List<BELDANOR.References.RefLpConnectionSegment>(), liniear, _stepName)
        {
        }

        public LpConnectors(List<BELDANOR.References.RefLpConnector> _shareConnectors, List<BELDANOR.References.RefLpConnection> _shareConnections, List<BELDANOR.References.RefLpConnectionSegment> _shareSegments, bool liniear, string _stepName) : this(_shareConnectors, _shareConnections, _shareSegments, liniear, _stepName, false)
        {
        }

        public LpConnectors(List<BELDANOR.References.RefLpConnector> _shareConnectors, List<BELDANOR.References.RefLpConnection> _shareConnections, List<BELDANOR.References.RefLpConnectionSegment> _shareSegments, bool liniear, string _stepName, bool _drawSegmentLines) : this(_shareConnectors, _shareConnections, _shareSegments, liniear, _stepName, _drawSegmentLines, new List<string>())
        {
        }

        public LpConnectors(List<BELDANOR.References.RefLpConnector> _shareConnectors, List<BELDANOR.References.RefLpConnection> _shareConnections, List<BELDANOR.References.RefLpConnectionSegment> _shareSegments, bool liniear, string _stepName, bool _drawSegmentLines, List<string> _shareCableLines)
        {            
            // The share fields are set before InitializeComponent and before drawing, because
            // every drawing method reads them from the fields instead of taking them as arguments.
            // Null lists become empty lists, except the connector list.
            shareConnectors = _shareConnectors;
            shareConnections = _shareConnections ?? new List<BELDANOR.References.RefLpConnection>();
            shareSegments = _shareSegments ?? new List<BELDANOR.References.RefLpConnectionSegment>();
            shareCableLines = _shareCableLines ?? new List<string>();
            // stepName and drawSegmentLines are readonly and can only be set here. Field
            // initializers such as DrawCanvas and transform have already run before this body,
            // even though they are declared further down.
            stepName = _stepName;
            drawSegmentLines = _drawSegmentLines;

            // InitializeComponent loads the XAML part of the window, so it must run before any
            // draw method touches GraphCanvas.
            InitializeComponent();

            if (!string.IsNullOrWhiteSpace(stepName))
            {
                Title = "Loop Connectors - " + stepName;
            }

            // liniear picks the layout. True gives rows of ordered connectors, or the segment
            // table when segment lines are on; false places each node at its LoopLocation.
            if (liniear)
            {
                DrawGraphLinear(_shareConnectors);
            }
            else
            {
                DrawGraph(_shareConnectors);
            }

            // Clears any application-wide cursor override once drawing has finished, so the normal
            // cursor shows over the new window.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Cable-table constructor: only the parsed cable lines are drawn. shareConnections and
        /// shareSegments keep their empty initial lists.
        /// </summary>
        public LpConnectors(List<string> _shareCableLines, string _stepName)
        {
            shareConnectors = new List<BELDANOR.References.RefLpConnector>();
            shareCableLines = _shareCableLines ?? new List<string>();
            stepName = _stepName;

            InitializeComponent();

            if (!string.IsNullOrWhiteSpace(stepName))
            {
                Title = "Loop Connectors - " + stepName;
            }

            DrawCableList();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Inner canvas that holds the drawn shapes. Each draw method replaces it with a new
        /// instance and adds that as a child of GraphCanvas, so no shapes survive from an earlier
        /// drawing.
        /// </summary>
        public Canvas DrawCanvas = new Canvas();
        private readonly string stepName = "";
        private readonly bool drawSegmentLines;
        /// <summary>
        /// One MatrixTransform shared by the canvas children of GraphCanvas. Pan and zoom change
        /// its Matrix, and every element that uses it as RenderTransform moves together.
        /// </summary>
        private readonly MatrixTransform transform = new MatrixTransform();
        /// <summary>
        /// Scale step per wheel notch: zooming in multiplies by 1.2, zooming out by 1/1.2, about
        /// 0.833.
        /// </summary>
        private float zoomFactor = 1.2f;

        public BELDANOR.Helper.ShareWindow share = new BELDANOR.Helper.ShareWindow();
        /// <summary>
        /// Pan anchor in coordinates before the shared transform. It is recorded when the right or
        /// middle button goes down and compared against on each mouse move.
        /// </summary>
        private Point initialMousePosition;

        #region Window.

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Escape closes the window.
        /// </summary>
        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        #endregion

        #region Graphs.

        /// <summary>
        /// Draws the free layout: every node sits at its LoopLocation, so positions come entirely
        /// from the data. Lines are added first and nodes and labels last, because later children
        /// of a Canvas are drawn above earlier ones. Moving the node loop up would hide nodes under
        /// their lines.
        /// </summary>
        private void DrawGraph(List<BELDANOR.References.RefLpConnector> connectors)
        {
            GraphCanvas.Children.Clear();
            DrawCanvas = new Canvas();
            GraphCanvas.Children.Add(DrawCanvas);

            double radius = 5;
            // ConnectorUnique must be distinct across the list, since ToDictionary throws
            // ArgumentException on a duplicate key. The map resolves neighbour ids to connectors,
            // and ids not in this list are dropped.
            Dictionary<Guid, BELDANOR.References.RefLpConnector> byId = connectors.ToDictionary(x => x.ConnectorUnique);

            DrawStepHeader(connectors, false);

            // Keys of lines already drawn, in the direction-free form from GetEdgeKey. A link
            // listed from both ends, or a connection given twice, therefore yields one line.
            var drawnEdges = new HashSet<string>();

            // Explicit connections take precedence. Only when there are none are the connectors'
            // ConnectorsUnique lists turned into lines.
            if (shareConnections.Count > 0)
            {
                foreach (BELDANOR.References.RefLpConnection connection in shareConnections)
                {
                    // A connection missing either endpoint object is skipped, because the line
                    // needs both LoopLocation values.
                    if (connection.Start != null && connection.End != null)
                    {
                        DrawConnectionLine(connection, drawnEdges);
                    }
                }
            }
            else
            {
                foreach (BELDANOR.References.RefLpConnector connector in connectors)
                {
                    // Distinct removes repeated ids within one connector's list. TryGetValue
                    // ignores ids that have no connector in byId.
                    foreach (Guid targetId in connector.ConnectorsUnique.Distinct())
                    {
                        if (byId.TryGetValue(targetId, out BELDANOR.References.RefLpConnector target))
                        {
                            string edgeKey = GetEdgeKey(connector.ConnectorUnique, target.ConnectorUnique);
                            if (drawnEdges.Add(edgeKey))
                            {
                                // These lines are thinner and lighter than connection lines
                                // (thickness 2 against 2.5, opacity 0.45 against 0.65).
                                // GetEdgeBrush colours them from either end's definition.
                                var line = new Line
                                {
                                    X1 = connector.LoopLocation.X,
                                    Y1 = connector.LoopLocation.Y,
                                    X2 = target.LoopLocation.X,
                                    Y2 = target.LoopLocation.Y,
                                    Stroke = GetEdgeBrush(connector, target),
                                    StrokeThickness = 2,
                                    Opacity = 0.45
                                };
                                DrawCanvas.Children.Add(line);
                            }
                        }
                    }
                }
            }

            // The dashed segment overlay is added after the link lines and before the nodes, so it
            // lies between the two.
            if (drawSegmentLines)
            {
                DrawSegmentLines();
            }

            foreach (BELDANOR.References.RefLpConnector connector in connectors)
            {
                // A radius of 5 gives a 10 by 10 circle. Offsetting Left and Top by the radius
                // centres it on LoopLocation: a connector at (200, 80) gets its circle at (195,
                // 75).
                var node = new Ellipse
                {
                    Width = radius * 2,
                    Height = radius * 2,
                    Fill = GetConnectorBrush(connector),
                    Stroke = Brushes.Black,
                    StrokeThickness = 1.5,
                    ToolTip = GetConnectorTooltip(connector)
                };

                Canvas.SetLeft(node, connector.LoopLocation.X - radius);
                Canvas.SetTop(node, connector.LoopLocation.Y - radius);
                DrawCanvas.Children.Add(node);

                var label = new TextBlock
                {
                    Text = GetConnectorDebugText(connector),
                    FontSize = 12,
                    Foreground = Brushes.Black
                };
                // The label starts 12 units right of the centre, clear of the 5-unit radius, and
                // 10 units up so it sits level with the node.
                Canvas.SetLeft(label, connector.LoopLocation.X + 12);
                Canvas.SetTop(label, connector.LoopLocation.Y - 10);
                DrawCanvas.Children.Add(label);
            }
        }

        /// <summary>
        /// Builds a key that ignores direction. The two Guid strings are compared ordinally and the
        /// smaller goes first, so (a, b) and (b, a) both give "a|b". A self-link gives "a|a" and
        /// still has one key.
        /// </summary>
        private string GetEdgeKey(Guid first, Guid second)
        {
            return string.CompareOrdinal(first.ToString(), second.ToString()) < 0 ? first + "|" + second : second + "|" + first;
        }

        /// <summary>
        /// The key uses StartUnique and EndUnique, while the coordinates come from the Start and
        /// End objects. A key already in the set returns before anything is added. The tooltip
        /// shows both generated names, the loop id and the definition.
        /// </summary>
        private void DrawConnectionLine(BELDANOR.References.RefLpConnection connection, HashSet<string> drawnEdges)
        {
            string edgeKey = GetEdgeKey(connection.StartUnique, connection.EndUnique);
            if (!drawnEdges.Add(edgeKey))
            {
                return;
            }

            var line = new Line
            {
                X1 = connection.Start.LoopLocation.X,
                Y1 = connection.Start.LoopLocation.Y,
                X2 = connection.End.LoopLocation.X,
                Y2 = connection.End.LoopLocation.Y,
                Stroke = GetConnectionBrush(connection),
                StrokeThickness = 2.5,
                Opacity = 0.65,
                ToolTip = $"{connection.Start.Generated} -> {connection.End.Generated}\n" +
                          $"Unique: {connection.LoopUnique}\n" +
                          $"Definition: {connection.LoopDefinitionDescription} {connection.LoopDefinitionGauge}"
            };

            DrawCanvas.Children.Add(line);
        }

        /// <summary>
        /// Draws each segment as a chain of dashed lines between consecutive non-null points in
        /// list order. A segment with n points gives n-1 lines, and one with a single point gives
        /// none. The stroke is wide (6) and faint (opacity 0.22) compared with the link lines.
        /// </summary>
        private void DrawSegmentLines()
        {
            if (shareSegments == null || shareSegments.Count == 0)
            {
                return;
            }

            foreach (BELDANOR.References.RefLpConnectionSegment segment in shareSegments)
            {
                List<BELDANOR.References.RefLpConnector> points = segment.Points.Where(x => x != null).ToList();
                for (int i = 0; i < points.Count - 1; i++)
                {
                    var line = new Line
                    {
                        X1 = points[i].LoopLocation.X,
                        Y1 = points[i].LoopLocation.Y,
                        X2 = points[i + 1].LoopLocation.X,
                        Y2 = points[i + 1].LoopLocation.Y,
                        Stroke = GetSegmentBrush(segment),
                        StrokeThickness = 6,
                        Opacity = 0.22,
                        StrokeDashArray = new DoubleCollection { 6, 4 },
                        ToolTip = $"Segment: {segment.PointsText}\n" +
                                  $"Connections: {segment.Connections.Count}\n" +
                                  $"Definition: {segment.LoopDefinitionDescription} {segment.LoopDefinitionGauge}"
                    };

                    DrawCanvas.Children.Add(line);
                }
            }
        }


        /// <summary>
        /// Draws the linear layout. GraphCanvas is cleared first, so an empty connector list leaves
        /// a blank canvas rather than an older drawing. With segment lines on and segments present,
        /// the segment table replaces the row layout entirely and uses its own tighter spacing.
        /// </summary>
        private void DrawGraphLinear(List<BELDANOR.References.RefLpConnector> connectors)
        {
            GraphCanvas.Children.Clear();
            DrawCanvas = new Canvas();
            GraphCanvas.Children.Add(DrawCanvas);

            if (connectors == null || connectors.Count == 0)
            {
                return;
            }

            DrawStepHeader(connectors, true);

            // Row layout grid: node centres are 120 apart across and 100 apart down, starting at
            // (60, 60), with a node radius of 14.
            double xSpacing = 120;
            double ySpacing = 100;
            double startX = 60;
            double startY = 60;
            double nodeRadius = 14;

            if (drawSegmentLines && shareSegments != null && shareSegments.Count > 0)
            {
                DrawSegmentsLinear(
                    startX: 44,
                    startY: 52,
                    xSpacing: 92,
                    ySpacing: 68,
                    nodeRadius: 9);
                return;
            }


            // The same key as DrawGraph, so duplicate ConnectorUnique values throw here as well.
            Dictionary<Guid, BELDANOR.References.RefLpConnector> byId = connectors.ToDictionary(x => x.ConnectorUnique, x => x);
            // Undirected adjacency built from every connector's ConnectorsUnique, so a link listed
            // by only one end still joins both ends.
            Dictionary<Guid, HashSet<Guid>> graph = BuildGraph(connectors, byId);

            // visited is shared by every GetComponent call, and a connector reached from an
            // earlier one is skipped. Each connected group is therefore drawn exactly once, as one
            // row, in the order its first member appears in the list.
            var visited = new HashSet<Guid>();
            int row = 0;

            foreach (BELDANOR.References.RefLpConnector connector in connectors)
            {
                if (visited.Contains(connector.ConnectorUnique))
                {
                    continue;
                }

                HashSet<Guid> componentIds = GetComponent(connector.ConnectorUnique, graph, visited);

                // byId[id] always finds a connector, because the graph only holds ids of
                // connectors in the list.
                List<BELDANOR.References.RefLpConnector> component = componentIds.Select(id => byId[id]).ToList();
                // Members are placed by position, not by how they are linked. The lines drawn
                // below join neighbours in this sorted order.
                List<BELDANOR.References.RefLpConnector> ordered = OrderComponentLinear(component).ToList();

                if (ordered.Count == 0)
                {
                    continue;
                }

                for (int col = 0; col < ordered.Count; col++)
                {
                    // Example: row 1, column 2 puts the centre at (60 + 2*120, 60 + 1*100) = (300,
                    // 160).
                    double x = startX + col * xSpacing;
                    double y = startY + row * ySpacing;

                    // Every node except the last gets a line to the next column, running rim to
                    // rim. For the first pair of a row it goes from 60 + 14 = 74 to 180 - 14 =
                    // 166. Its colour comes from the left node's definition.
                    if (col < ordered.Count - 1)
                    {
                        double nextX = startX + (col + 1) * xSpacing;
                        double nextY = y;

                        var edge = new Line
                        {
                            X1 = x + nodeRadius,
                            Y1 = y,
                            X2 = nextX - nodeRadius,
                            Y2 = nextY,
                            Stroke = GetDefinitionBrush(ordered[col]),
                            StrokeThickness = 2.5
                        };

                        DrawCanvas.Children.Add(edge);
                    }

                    var node = new Ellipse
                    {
                        Width = nodeRadius * 2,
                        Height = nodeRadius * 2,
                        Fill = GetConnectorBrush(ordered[col]),
                        Stroke = Brushes.Black,
                        StrokeThickness = 1.5,
                        ToolTip = GetConnectorTooltip(ordered[col])
                    };

                    // Centres the 28-unit circle on (x, y).
                    Canvas.SetLeft(node, x - nodeRadius);
                    Canvas.SetTop(node, y - nodeRadius);
                    DrawCanvas.Children.Add(node);

                    // The name label starts 20 units left of the centre and 20 below it. A smaller
                    // definition label follows 12 units further down.
                    var label = new TextBlock
                    {
                        Text = GetConnectorText(ordered[col]),
                        FontSize = 12,
                        Foreground = Brushes.Black
                    };

                    Canvas.SetLeft(label, x - 20);
                    Canvas.SetTop(label, y + 20);
                    DrawCanvas.Children.Add(label);

                    var definitionLabel = new TextBlock
                    {
                        Text = GetDefinitionText(ordered[col]),
                        FontSize = 8,
                        Foreground = Brushes.Black
                    };

                    Canvas.SetLeft(definitionLabel, x - 20);
                    Canvas.SetTop(definitionLabel, y + 32);
                    DrawCanvas.Children.Add(definitionLabel);

                }

                // Each component uses one row, so the next starts 100 units lower.
                row++;
            }
        }

        /// <summary>
        /// Draws the segment table: one block per segment, with a header cell for the definition
        /// above one cell per point. Blocks stack downward. Afterwards the canvas is enlarged to
        /// fit and the free-pin bridge summary is drawn below the last block.
        /// </summary>
        private void DrawSegmentsLinear(double startX, double startY, double xSpacing, double ySpacing, double nodeRadius)
        {
            double rowY = startY;
            // Cell width is at least 76. With the 92 passed by DrawGraphLinear it equals xSpacing,
            // so the cells touch without gaps.
            double nodeWidth = Math.Max(76, xSpacing);
            double headerHeight = 25;
            double pointHeight = 30;
            double rowGap = 12;
            double maxRowWidth = 0;

            // A segment with fewer than two non-null points is left out and takes no vertical
            // space.
            foreach (BELDANOR.References.RefLpConnectionSegment segment in shareSegments)
            {
                List<BELDANOR.References.RefLpConnector> points = segment.Points.Where(x => x != null).ToList();
                if (points.Count < 2)
                {
                    continue;
                }

                // Example: a segment with 3 points and startX 44 gets a header 276 wide, with
                // point cells at x 44, 136 and 228, each 92 wide.
                double rowWidth = points.Count * nodeWidth;
                Brush segmentBrush = GetSegmentBrush(segment);
                Brush headerFill = BrushFromRgb(248, 250, 252);
                Brush pointFill = BrushFromRgb(239, 246, 255);
                // Header and cell borders both use the segment's definition stroke, or black when
                // there is no definition.
                Brush definitionBrush = segmentBrush;

                string segmentText = GetSegmentDefinitionText(segment);
                DrawTableCell(startX, rowY, rowWidth, headerHeight, segmentText, 11, FontWeights.SemiBold, headerFill, definitionBrush, Brushes.Black, 1.6, false);

                for (int column = 0; column < points.Count; column++)
                {
                    double x = startX + column * xSpacing;
                    string pointText = GetConnectorText(points[column]);
                    // Point cells alternate light blue and white, starting with blue in column 0.
                    Brush fill = column % 2 == 0 ? pointFill : Brushes.White;
                    DrawTableCell(x, rowY + headerHeight, nodeWidth, pointHeight, pointText, 12, FontWeights.SemiBold, fill, definitionBrush, Brushes.Black, 1.4, true);
                }

                maxRowWidth = Math.Max(maxRowWidth, rowWidth);
                // Each block takes 25 + 30 + 12 = 67 units of height, so with startY 52 the second
                // block starts at 119.
                rowY += headerHeight + pointHeight + rowGap;
            }

            // An unset Canvas Width or Height reads as NaN, which is treated as 0 so Math.Max
            // takes the computed size. A size already set larger is kept. The 80 and 60 add margin
            // to the right and below.
            DrawCanvas.Width = Math.Max(double.IsNaN(DrawCanvas.Width) ? 0 : DrawCanvas.Width, startX + maxRowWidth + 80);
            DrawCanvas.Height = Math.Max(double.IsNaN(DrawCanvas.Height) ? 0 : DrawCanvas.Height, rowY + 60);
            // The bridge summary starts 28 units below the end of the last block.
            DrawFreePinBridgeSummary(startX, rowY + 28);
        }

        #endregion

        #region Cable list.

        /// <summary>
        /// One parsed cable-table line. Every field defaults to an empty string, so a missing part
        /// shows as an empty cell rather than null.
        /// </summary>
        private class CableListRow
        {
            public string Cable { get; set; } = "";
            public string End { get; set; } = "";
            public string Intersection { get; set; } = "";
            public string Equipment { get; set; } = "";
        }

        #endregion

        /// <summary>
        /// A pin split into a group name and a pin name. Null inputs become empty strings. Key
        /// joins the two with ':' and identifies the pin in dictionaries and duplicate checks.
        /// </summary>
        private class FreePinBridgePoint
        {
            public string Group { get; }
            public string Pin { get; }
            public string Key => Group + ":" + Pin;

            public FreePinBridgePoint(string group, string pin)
            {
                Group = group ?? "";
                Pin = pin ?? "";
            }
        }

        /// <summary>
        /// Draws shareCableLines as a four-column table. Lines are parsed into rows, and rows with
        /// the same Cable value are grouped. Each group gets one tall cable cell beside one row per
        /// line. With no lines, only a notice text is drawn.
        /// </summary>
        private void DrawCableList()
        {
            GraphCanvas.Children.Clear();
            DrawCanvas = new Canvas();
            GraphCanvas.Children.Add(DrawCanvas);

            double x = 40;
            double y = 34;
            double cableWidth = 120;
            double endWidth = 128;
            double intersectionWidth = 150;
            double equipmentWidth = 560;
            double rowHeight = 28;
            double headerHeight = 30;
            double groupGap = 8;
            // Total table width: 120 + 128 + 150 + 560 = 958.
            double tableWidth = cableWidth + endWidth + intersectionWidth + equipmentWidth;

            var title = new TextBlock
            {
                Text = "Kabel",
                FontSize = 18,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.Black
            };

            Canvas.SetLeft(title, x);
            Canvas.SetTop(title, y);
            DrawCanvas.Children.Add(title);

            // Moves below the 18-point title.
            y += 36;

            List<string> lines = shareCableLines ?? new List<string>();
            if (lines.Count == 0)
            {
                var empty = new TextBlock
                {
                    Text = "Keine Kabel gefunden.",
                    FontSize = 12,
                    Foreground = BrushFromRgb(100, 116, 139)
                };

                Canvas.SetLeft(empty, x);
                Canvas.SetTop(empty, y);
                DrawCanvas.Children.Add(empty);
                y += 24;
            }
            else
            {
                // ParseCableListRow returns a row on every path. Lines that do not start with
                // "Kabel " become rows with an empty Cable, so they all fall into one group keyed
                // by the empty string.
                var rows = lines
                    .Select(ParseCableListRow)
                    .Where(row => row != null)
                    .ToList();

                DrawCableTableHeader(x, y, cableWidth, endWidth, intersectionWidth, equipmentWidth, headerHeight);
                // Leaves a 10-unit gap below the header row.
                y += headerHeight + 10;

                int groupIndex = 0;
                // GroupBy orders groups by where their first row appears, and rows within a group
                // keep their line order.
                foreach (IGrouping<string, CableListRow> group in rows.GroupBy(row => row.Cable))
                {
                    List<CableListRow> groupRows = group.ToList();
                    // The cable cell spans all rows of its group: 3 rows give 84 units. Math.Max
                    // keeps it at least one row tall.
                    double groupHeight = Math.Max(rowHeight, groupRows.Count * rowHeight);
                    // Group colours come from the bridge palettes and repeat after eight groups.
                    Brush fill = GetBridgeFillBrush(groupIndex);
                    Brush stroke = GetBridgeBrush(groupIndex);

                    DrawTableCell(x, y, cableWidth, groupHeight, group.Key, 12, FontWeights.Bold, fill, stroke, Brushes.Black, 1.6, true);

                    for (int rowIndex = 0; rowIndex < groupRows.Count; rowIndex++)
                    {
                        CableListRow row = groupRows[rowIndex];
                        double rowY = y + rowIndex * rowHeight;
                        Brush rowFill = rowIndex % 2 == 0 ? BrushFromRgb(248, 250, 252) : Brushes.White;

                        // End and intersection cells get a coloured fill only when they hold text,
                        // so empty parts show in grey.
                        Brush endFill = string.IsNullOrWhiteSpace(row.End) ? BrushFromRgb(241, 245, 249) : BrushFromRgb(219, 234, 254);
                        Brush intersectionFill = string.IsNullOrWhiteSpace(row.Intersection) ? BrushFromRgb(248, 250, 252) : BrushFromRgb(254, 243, 199);

                        DrawTableCell(x + cableWidth, rowY, endWidth, rowHeight, row.End, 11, FontWeights.SemiBold, endFill, BrushFromRgb(71, 85, 105), BrushFromRgb(15, 23, 42), 1.1, true);
                        DrawTableCell(x + cableWidth + endWidth, rowY, intersectionWidth, rowHeight, row.Intersection, 11, FontWeights.Normal, intersectionFill, BrushFromRgb(71, 85, 105), BrushFromRgb(15, 23, 42), 1.1, true);
                        DrawTableCell(x + cableWidth + endWidth + intersectionWidth, rowY, equipmentWidth, rowHeight, row.Equipment, 11, FontWeights.Normal, rowFill, BrushFromRgb(71, 85, 105), BrushFromRgb(15, 23, 42), 1.1, false);
                    }

                    // Leaves an 8-unit gap between groups.
                    y += groupHeight + groupGap;
                    groupIndex++;
                }
            }

            // The canvas is at least 1100 wide. With x 40 the table needs 40 + 958 + 60 = 1058, so
            // the 1100 minimum applies.
            DrawCanvas.Width = Math.Max(1100, x + tableWidth + 60);
            DrawCanvas.Height = y + 40;
        }

        /// <summary>
        /// Draws the four header cells with the same widths and left edges as the data rows, so the
        /// columns line up. Each cell starts where the previous one ends.
        /// </summary>
        private void DrawCableTableHeader(double x, double y, double cableWidth, double endWidth, double intersectionWidth, double equipmentWidth, double height)
        {
            Brush headerFill = BrushFromRgb(226, 232, 240);
            Brush headerStroke = BrushFromRgb(51, 65, 85);

            DrawTableCell(x, y, cableWidth, height, "Kabel", 12, FontWeights.Bold, headerFill, headerStroke, Brushes.Black, 1.5, true);
            DrawTableCell(x + cableWidth, y, endWidth, height, "Klemme", 12, FontWeights.Bold, headerFill, headerStroke, Brushes.Black, 1.5, true);
            DrawTableCell(x + cableWidth + endWidth, y, intersectionWidth, height, "Kreuzung", 12, FontWeights.Bold, headerFill, headerStroke, Brushes.Black, 1.5, true);
            DrawTableCell(x + cableWidth + endWidth + intersectionWidth, y, equipmentWidth, height, "Betriebsmittel", 12, FontWeights.Bold, headerFill, headerStroke, Brushes.Black, 1.5, true);
        }

        /// <summary>
        /// Draws a bordered rectangle with a wrapped label on top; a null text becomes empty. The
        /// label is inset 6 units and narrowed by 12 so it stays inside the border. Its top is set
        /// to roughly centre one line: height 28 and font size 11 give an offset of (28 - 11 - 6) /
        /// 2 = 5.5, and Math.Max stops the offset from going negative.
        /// </summary>
        private void DrawTableCell(double x, double y, double width, double height, string text, double fontSize, FontWeight fontWeight, Brush fill, Brush stroke, Brush foreground, double strokeThickness, bool centerText)
        {
            var rect = new Rectangle
            {
                Width = width,
                Height = height,
                Fill = fill,
                Stroke = stroke,
                StrokeThickness = strokeThickness,
                SnapsToDevicePixels = true
            };

            Canvas.SetLeft(rect, x);
            Canvas.SetTop(rect, y);
            DrawCanvas.Children.Add(rect);

            var label = new TextBlock
            {
                Text = text ?? "",
                FontSize = fontSize,
                FontWeight = fontWeight,
                Foreground = foreground,
                TextWrapping = TextWrapping.Wrap,
                TextAlignment = centerText ? TextAlignment.Center : TextAlignment.Left,
                Width = Math.Max(0, width - 12),
                Padding = new Thickness(6, 0, 6, 0),
                VerticalAlignment = VerticalAlignment.Center
            };

            Canvas.SetLeft(label, x + 6);
            Canvas.SetTop(label, y + Math.Max(0, (height - fontSize - 6) / 2));
            DrawCanvas.Children.Add(label);
        }

        /// <summary>
        /// Reads a line such as "Kabel W1 -&gt; Kreuzung: X2 -&gt; Betriebsmittel: M3 --- ende: T4"
        /// into Cable W1, Intersection X2, Equipment M3 and End T4. Each marker is searched only
        /// after the previous one. When a marker is missing, the remaining text goes to the current
        /// field and parsing stops. A blank line gives an all-empty row.
        /// </summary>
        private CableListRow ParseCableListRow(string line)
        {
            var row = new CableListRow();
            if (string.IsNullOrWhiteSpace(line))
            {
                return row;
            }

            // A line without the leading marker is kept whole in Equipment, with an empty Cable.
            if (!line.StartsWith("Kabel "))
            {
                row.Cable = "";
                row.Equipment = line;
                return row;
            }

            // The search is ordinal, so markers must match exactly in case and spacing.
            int intersectionIndex = line.IndexOf(" -> Kreuzung:", StringComparison.Ordinal);
            if (intersectionIndex < 0)
            {
                // With no intersection marker, everything after "Kabel " is the cable name: "Kabel
                // W7" gives W7.
                row.Cable = line.Substring("Kabel ".Length).Trim();
                return row;
            }

            row.Cable = line.Substring("Kabel ".Length, intersectionIndex - "Kabel ".Length).Trim();
            // The search starts after the intersection marker, so an equipment marker can never be
            // matched before the intersection part.
            int betriebsmittelIndex = line.IndexOf(" -> Betriebsmittel:", intersectionIndex + " -> Kreuzung:".Length, StringComparison.Ordinal);
            if (betriebsmittelIndex < 0)
            {
                row.Intersection = line.Substring(intersectionIndex + " -> Kreuzung:".Length).Trim();
                return row;
            }

            row.Intersection = line.Substring(intersectionIndex + " -> Kreuzung:".Length, betriebsmittelIndex - intersectionIndex - " -> Kreuzung:".Length).Trim();
            // The end marker is searched after the equipment marker, and the end value is whatever
            // follows it up to the end of the line.
            int endeIndex = line.IndexOf(" --- ende:", betriebsmittelIndex + " -> Betriebsmittel:".Length, StringComparison.Ordinal);
            if (endeIndex < 0)
            {
                row.Equipment = line.Substring(betriebsmittelIndex + " -> Betriebsmittel:".Length).Trim();
                return row;
            }

            row.Equipment = line.Substring(betriebsmittelIndex + " -> Betriebsmittel:".Length, endeIndex - betriebsmittelIndex - " -> Betriebsmittel:".Length).Trim();
            row.End = line.Substring(endeIndex + " --- ende:".Length).Trim();
            return row;
        }

        /// <summary>
        /// Draws a row of pin boxes for each pin group, with bracket lines above joining the pins
        /// each bridge connects. It returns the y just below the last row, or the given y when
        /// nothing is drawn. Only bridges whose pins all share one group, compared
        /// case-insensitively, are shown.
        /// </summary>
        private double DrawFreePinBridgeSummary(double x, double y)
        {
            List<List<FreePinBridgePoint>> bridges = BuildFreePinBridgeSummary();
            bridges = bridges.Where(bridge => bridge.Select(item => item.Group).Distinct(StringComparer.OrdinalIgnoreCase).Count() == 1).ToList();
            if (bridges.Count == 0)
            {
                return y;
            }

            // Each distinct pin that belongs to a kept bridge, ordered by group, then by numeric
            // pin value, then by pin text.
            var allConnectedPins = bridges
                .SelectMany(item => item)
                .GroupBy(item => item.Key)
                .Select(group => group.First())
                .OrderBy(item => item.Group, StringComparer.OrdinalIgnoreCase)
                .ThenBy(item => GetPinSortValue(item.Pin))
                .ThenBy(item => item.Pin, StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (allConnectedPins.Count == 0)
            {
                return y;
            }

            // A row also shows free pins of the same groups that no bridge uses, drawn greyed out.
            // If no such pins can be found, only the bridged pins are shown.
            List<FreePinBridgePoint> displayPins = BuildFoundFreePinSummary(allConnectedPins);
            if (displayPins.Count == 0)
            {
                displayPins = allConnectedPins;
            }

            // Keys of bridged pins, used below to choose between the coloured style and the greyed
            // one.
            var connectedKeys = new HashSet<string>(allConnectedPins.Select(item => item.Key));
            double bridgeStep = 12;
            double tableY = y;
            double groupWidth = 64;
            double groupHeight = 30;
            double pinWidth = 40;
            double pinHeight = 32;
            double boxGap = 7;
            double sectionGap = 24;

            // One row per group name. The bridges for a row are those whose pins all carry that
            // name, ignoring case.
            foreach (IGrouping<string, FreePinBridgePoint> group in displayPins.GroupBy(item => item.Group))
            {
                List<List<FreePinBridgePoint>> groupBridges = bridges
                    .Where(bridge => bridge.All(item => string.Equals(item.Group, group.Key, StringComparison.OrdinalIgnoreCase)))
                    .ToList();
                // A group with no matching bridge draws nothing and takes no space.
                if (groupBridges.Count == 0)
                {
                    continue;
                }

                Dictionary<string, Point> pinCenters = new Dictionary<string, Point>();
                Dictionary<string, Brush> fillByPin = new Dictionary<string, Brush>();
                // Bridge i uses fill colour i, which pairs with the line colour GetBridgeBrush(i).
                // A pin in several bridges takes the fill of the first bridge that lists it.
                for (int bridgeIndex = 0; bridgeIndex < groupBridges.Count; bridgeIndex++)
                {
                    Brush fill = GetBridgeFillBrush(bridgeIndex);
                    foreach (FreePinBridgePoint item in groupBridges[bridgeIndex])
                    {
                        if (!fillByPin.ContainsKey(item.Key))
                        {
                            fillByPin[item.Key] = fill;
                        }
                    }
                }

                double currentX = x;
                // Leaves room above the pins for the stacked bridge lines: 30 plus 12 per bridge,
                // capped at 120. With tableY 100 and 2 bridges, the pins sit at 154 and the bridge
                // lines at 138 and 126.
                double pinY = tableY + 30 + Math.Min(120, groupBridges.Count * bridgeStep);

                // The group label box comes first, 1 unit lower and 2 units shorter than the pin
                // boxes. Pins follow left to right with a 7-unit gap, so the first pin starts at x
                // + 71 and its centre is at x + 91.
                DrawBridgeBox(currentX, pinY + 1, groupWidth, groupHeight, group.Key, 18, FontWeights.Normal, BrushFromRgb(239, 246, 255), BrushFromRgb(30, 64, 175), Brushes.Black, 2.2);
                currentX += groupWidth + boxGap;

                foreach (FreePinBridgePoint pin in group)
                {
                    bool isConnected = connectedKeys.Contains(pin.Key);
                    Brush fill = isConnected && fillByPin.ContainsKey(pin.Key) ? fillByPin[pin.Key] : BrushFromRgb(241, 245, 249);
                    Brush stroke = isConnected ? BrushFromRgb(15, 23, 42) : BrushFromRgb(203, 213, 225);
                    Brush foreground = isConnected ? Brushes.Black : BrushFromRgb(148, 163, 184);
                    DrawBridgeBox(currentX, pinY, pinWidth, pinHeight, pin.Pin, 18, FontWeights.Normal, fill, stroke, foreground, isConnected ? 2.2 : 1.4);
                    // The stored point is the top centre of the pin box, where the vertical bridge
                    // line ends.
                    pinCenters[pin.Key] = new Point(currentX + pinWidth / 2, pinY);
                    currentX += pinWidth + boxGap;
                }

                for (int bridgeIndex = 0; bridgeIndex < groupBridges.Count; bridgeIndex++)
                {
                    // Only pins drawn in this row count, sorted left to right. A bridge with fewer
                    // than two of them draws nothing.
                    List<Point> orderedPins = groupBridges[bridgeIndex]
                        .Where(item => pinCenters.ContainsKey(item.Key))
                        .Select(item => pinCenters[item.Key])
                        .OrderBy(point => point.X)
                        .ToList();
                    if (orderedPins.Count < 2)
                    {
                        continue;
                    }

                    // Bridge 0 is 16 units above the pins, and each later bridge sits 12 units
                    // higher, so the horizontal lines do not overlap.
                    double bridgeY = pinY - 16 - bridgeIndex * bridgeStep;
                    double left = orderedPins.Min(point => point.X);
                    double right = orderedPins.Max(point => point.X);
                    Brush bridgeBrush = GetBridgeBrush(bridgeIndex);
                    var horizontal = new Line
                    {
                        X1 = left,
                        Y1 = bridgeY,
                        X2 = right,
                        Y2 = bridgeY,
                        Stroke = bridgeBrush,
                        StrokeThickness = 2.4,
                        SnapsToDevicePixels = true
                    };
                    DrawCanvas.Children.Add(horizontal);

                    // A vertical line drops from the horizontal line to 2 units above each
                    // connected pin box.
                    foreach (Point point in orderedPins)
                    {
                        var vertical = new Line
                        {
                            X1 = point.X,
                            Y1 = bridgeY,
                            X2 = point.X,
                            Y2 = point.Y - 2,
                            Stroke = bridgeBrush,
                            StrokeThickness = 2.4,
                            SnapsToDevicePixels = true
                        };
                        DrawCanvas.Children.Add(vertical);
                    }
                }

                // The next group starts 24 units below this row's pins.
                tableY = pinY + pinHeight + sectionGap;
            }

            return tableY;
        }

        /// <summary>
        /// Writes a titled list of cable lines, 16 units apart, starting at (x, y). It uses
        /// shareCableLines when any exist and otherwise builds lines from the connections. The
        /// canvas is widened to x + 1320 and heightened to fit, never shrunk.
        /// </summary>
        private void DrawCableEndpointSummary(double x, double y)
        {
            List<string> lines = shareCableLines != null && shareCableLines.Count > 0
                ? shareCableLines
                : BuildCableEndpointSummaryLines();

            if (lines.Count == 0)
            {
                return;
            }

            var title = new TextBlock
            {
                Text = "Kabel",
                FontSize = 11,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.Black
            };

            Canvas.SetLeft(title, x);
            Canvas.SetTop(title, y);
            DrawCanvas.Children.Add(title);

            double lineY = y + 18;
            foreach (string text in lines)
            {
                var label = new TextBlock
                {
                    Text = text,
                    FontSize = 10,
                    Foreground = BrushFromRgb(30, 41, 59),
                    TextWrapping = TextWrapping.Wrap,
                    MaxWidth = 1300
                };

                Canvas.SetLeft(label, x);
                Canvas.SetTop(label, lineY);
                DrawCanvas.Children.Add(label);
                lineY += 16;
            }

            double width = double.IsNaN(DrawCanvas.Width) ? 0 : DrawCanvas.Width;
            double height = double.IsNaN(DrawCanvas.Height) ? 0 : DrawCanvas.Height;
            DrawCanvas.Width = Math.Max(width, x + 1320);
            DrawCanvas.Height = Math.Max(height, lineY + 24);
        }

        /// <summary>
        /// Builds one text line per cable connection from the segments' connections and
        /// shareConnections together. A connection is kept only if it has a cable object or cable
        /// id. Duplicates by ConnectionUnique keep the first, and segment connections come first.
        /// Lines are ordered by position, then cable name.
        /// </summary>
        private List<string> BuildCableEndpointSummaryLines()
        {
            var lines = new List<string>();
            if ((shareSegments == null || shareSegments.Count == 0) && (shareConnections == null || shareConnections.Count == 0))
            {
                return lines;
            }

            var added = new HashSet<string>();
            var connections = new List<BELDANOR.References.RefLpConnection>();
            if (shareSegments != null)
            {
                connections.AddRange(shareSegments.SelectMany(segment => segment.Connections ?? new List<BELDANOR.References.RefLpConnection>()));
            }
            if (shareConnections != null)
            {
                connections.AddRange(shareConnections);
            }
            List<BELDANOR.References.RefLpConnection> cableConnections = connections
                .Where(connection => connection != null && (connection.Cable != null || connection.CableUid != Guid.Empty))
                .GroupBy(connection => connection.ConnectionUnique)
                .Select(group => group.First())
                .OrderBy(connection => GetCableConnectionX(connection))
                .ThenBy(connection => GetCableConnectionY(connection))
                .ThenBy(connection => GetCableName(connection))
                .ToList();

            foreach (BELDANOR.References.RefLpConnection connection in cableConnections)
            {
                string cable = GetCableName(connection);
                string intersection = connection.CableIntersectionGenerated ?? "";
                string start = GetCableEndpointText(connection.Start);
                string end = GetCableEndpointText(connection.End);
                // A line is skipped when the cable has no name, or when start, end and
                // intersection are all blank. Identical texts are written once.
                if (string.IsNullOrWhiteSpace(cable) ||
                    (string.IsNullOrWhiteSpace(start) && string.IsNullOrWhiteSpace(end) && string.IsNullOrWhiteSpace(intersection)))
                {
                    continue;
                }

                string text = $"Kabel {cable} -> Kreuzung: {intersection} -> Start: {start} -> Ende: {end}";
                if (added.Add(text))
                {
                    lines.Add(text);
                }
            }

            return lines;
        }

        /// <summary>
        /// Uses the cable's generated name first, then the cable id as text. A null connection or a
        /// connection with no cable gives an empty string.
        /// </summary>
        private string GetCableName(BELDANOR.References.RefLpConnection connection)
        {
            if (!string.IsNullOrWhiteSpace(connection?.Cable?.Generated))
            {
                return connection.Cable.Generated;
            }

            if (connection != null && connection.CableUid != Guid.Empty)
            {
                return connection.CableUid.ToString();
            }

            return "";
        }

        /// <summary>
        /// Cable connectors are not reported as endpoints, and null gives an empty string.
        /// </summary>
        private string GetCableEndpointText(BELDANOR.References.RefLpConnector connector)
        {
            if (connector == null)
            {
                return "";
            }

            if (connector.Element is BELDANOR.References.RefLpCable)
            {
                return "";
            }

            return connector.Generated ?? "";
        }

        /// <summary>
        /// Sort key for a connection's x position. It is the cable intersection location when an
        /// intersection id is set, otherwise the smaller rounded x of the endpoints. With no
        /// connection or no endpoints, double.MaxValue sorts it last. Rounding to whole units lets
        /// near-equal positions tie, so the y key and the name decide.
        /// </summary>
        private double GetCableConnectionX(BELDANOR.References.RefLpConnection connection)
        {
            if (connection == null)
            {
                return double.MaxValue;
            }

            if (connection.CableIntersectionPid != Guid.Empty)
            {
                return Math.Round(connection.CableIntersectionLocation.X, 0);
            }

            return new[] { connection.Start, connection.End }
                .Where(x => x != null)
                .Select(x => Math.Round(x.LoopLocation.X, 0))
                .DefaultIfEmpty(double.MaxValue)
                .Min();
        }

        /// <summary>
        /// Works like GetCableConnectionX on y. The minimum is taken separately from the x key, so
        /// endpoints at (10, 90) and (50, 20) give x 10 and y 20, from different endpoints.
        /// </summary>
        private double GetCableConnectionY(BELDANOR.References.RefLpConnection connection)
        {
            if (connection == null)
            {
                return double.MaxValue;
            }

            if (connection.CableIntersectionPid != Guid.Empty)
            {
                return Math.Round(connection.CableIntersectionLocation.Y, 0);
            }

            return new[] { connection.Start, connection.End }
                .Where(x => x != null)
                .Select(x => Math.Round(x.LoopLocation.Y, 0))
                .DefaultIfEmpty(double.MaxValue)
                .Min();
        }

        /// <summary>
        /// Draws a box with a same-sized label on top. The label is shifted 2 units down and its
        /// line height is the box height minus 4, so one line of text sits about in the middle.
        /// </summary>
        private void DrawBridgeBox(double x, double y, double width, double height, string text, double fontSize, FontWeight fontWeight, Brush fill, Brush stroke, Brush foreground, double strokeThickness)
        {
            var box = new Rectangle
            {
                Width = width,
                Height = height,
                Fill = fill,
                Stroke = stroke,
                StrokeThickness = strokeThickness
            };

            Canvas.SetLeft(box, x);
            Canvas.SetTop(box, y);
            DrawCanvas.Children.Add(box);

            var label = new TextBlock
            {
                Text = text,
                Width = width,
                Height = height,
                FontSize = fontSize,
                FontWeight = fontWeight,
                Foreground = foreground,
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                LineHeight = height - 4
            };

            Canvas.SetLeft(label, x);
            Canvas.SetTop(label, y + 2);
            DrawCanvas.Children.Add(label);
        }

        /// <summary>
        /// Collects every free pin, meaning a pin element with no parent, from shareConnectors and
        /// the segment points, and splits each into group and pin. It keeps those whose group
        /// already holds a bridged pin, using the default case-sensitive string comparison. The
        /// result is deduplicated by Key and sorted like the bridged pins.
        /// </summary>
        private List<FreePinBridgePoint> BuildFoundFreePinSummary(List<FreePinBridgePoint> connectedPins)
        {
            HashSet<string> connectedGroups = new HashSet<string>(connectedPins.Select(item => item.Group));

            List<BELDANOR.References.RefLpConnector> connectors = new List<BELDANOR.References.RefLpConnector>();
            if (shareConnectors != null)
            {
                connectors.AddRange(shareConnectors);
            }

            if (shareSegments != null)
            {
                connectors.AddRange(shareSegments.SelectMany(x => x.Points ?? new List<BELDANOR.References.RefLpConnector>()));
            }

            return connectors
                .Where(x => x != null && x.Element is BELDANOR.References.RefLpPin && x.Parent == null)
                .Select(SplitPinName)
                .Where(item => connectedGroups.Contains(item.Group))
                .Where(item => !string.IsNullOrWhiteSpace(item.Group) && !string.IsNullOrWhiteSpace(item.Pin))
                .GroupBy(item => item.Key)
                .Select(group => group.First())
                .OrderBy(item => item.Group, StringComparer.OrdinalIgnoreCase)
                .ThenBy(item => GetPinSortValue(item.Pin))
                .ThenBy(item => item.Pin, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// Line colour for bridge or group number index. The palette has eight colours, so index 9
        /// gets the colour of index 1. Each call creates a new brush, and callers count from zero.
        /// </summary>
        private Brush GetBridgeBrush(int index)
        {
            Color[] colors =
            {
                Color.FromRgb(37, 99, 235),
                Color.FromRgb(5, 150, 105),
                Color.FromRgb(220, 38, 38),
                Color.FromRgb(147, 51, 234),
                Color.FromRgb(202, 138, 4),
                Color.FromRgb(8, 145, 178),
                Color.FromRgb(219, 39, 119),
                Color.FromRgb(71, 85, 105)
            };
            return new SolidColorBrush(colors[index % colors.Length]);
        }

        /// <summary>
        /// Light fill colours, each paired with the GetBridgeBrush colour at the same index and
        /// repeating the same way.
        /// </summary>
        private Brush GetBridgeFillBrush(int index)
        {
            Color[] colors =
            {
                Color.FromRgb(219, 234, 254),
                Color.FromRgb(209, 250, 229),
                Color.FromRgb(254, 226, 226),
                Color.FromRgb(243, 232, 255),
                Color.FromRgb(254, 249, 195),
                Color.FromRgb(207, 250, 254),
                Color.FromRgb(252, 231, 243),
                Color.FromRgb(226, 232, 240)
            };
            return new SolidColorBrush(colors[index % colors.Length]);
        }

        /// <summary>
        /// Builds a new opaque solid brush on each call.
        /// </summary>
        private Brush BrushFromRgb(byte red, byte green, byte blue)
        {
            return new SolidColorBrush(Color.FromRgb(red, green, blue));
        }

        /// <summary>
        /// Finds bridges: segments whose non-null points are all free pins. Points are deduplicated
        /// by ConnectorUnique, or by generated name when the id is empty. At least two distinct
        /// points with a usable group and pin name must remain. Each bridge is sorted by group,
        /// numeric pin and pin text before being compared with earlier bridges, so the same pins
        /// listed in another order are not added twice.
        /// </summary>
        private List<List<FreePinBridgePoint>> BuildFreePinBridgeSummary()
        {
            var bridges = new List<List<FreePinBridgePoint>>();
            if (shareSegments == null || shareSegments.Count == 0)
            {
                return bridges;
            }

            foreach (BELDANOR.References.RefLpConnectionSegment segment in shareSegments)
            {
                List<BELDANOR.References.RefLpConnector> points = segment.Points.Where(x => x != null).ToList();
                // A single point that is not a pin, or that has a parent, excludes the whole
                // segment.
                if (points.Count < 2 || points.Any(x => !(x.Element is BELDANOR.References.RefLpPin) || x.Parent != null))
                {
                    continue;
                }

                List<BELDANOR.References.RefLpConnector> connected = points
                    .GroupBy(x => x.ConnectorUnique != Guid.Empty ? x.ConnectorUnique.ToString() : x.Generated)
                    .Select(g => g.First())
                    .ToList();
                if (connected.Count < 2)
                {
                    continue;
                }

                List<FreePinBridgePoint> bridge = connected
                    .Select(SplitPinName)
                    .Where(item => !string.IsNullOrWhiteSpace(item.Group) && !string.IsNullOrWhiteSpace(item.Pin))
                    .OrderBy(item => item.Group, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(item => GetPinSortValue(item.Pin))
                    .ThenBy(item => item.Pin, StringComparer.OrdinalIgnoreCase)
                    .ToList();
                // Example: segments listing X1:2, X1:1 and X1:1, X1:2 both sort to the key
                // "X1:1|X1:2", so only the first is kept.
                if (bridge.Count < 2 || bridges.Any(item => GetBridgeKey(item) == GetBridgeKey(bridge)))
                {
                    continue;
                }

                bridges.Add(bridge);
            }

            return bridges;
        }

        /// <summary>
        /// Joins the pin keys in list order with '|'. Two bridges only match when they are sorted
        /// the same way.
        /// </summary>
        private string GetBridgeKey(List<FreePinBridgePoint> bridge)
        {
            return string.Join("|", bridge.Select(item => item.Key));
        }

        /// <summary>
        /// Splits a generated name at its last ':' or, when there is none, its last '-'. "X1:3"
        /// gives group X1 and pin 3, and "X1-A-3" gives X1-A and 3. When the separator is missing,
        /// first or last, the pin's Helper supplies the group and GetPinDisplayText the pin. If
        /// either of those is blank, the whole name becomes the group with an empty pin, which
        /// callers drop.
        /// </summary>
        private FreePinBridgePoint SplitPinName(BELDANOR.References.RefLpConnector connector)
        {
            string full = connector?.Generated ?? "";
            int index = full.LastIndexOf(':');
            if (index < 0)
            {
                index = full.LastIndexOf('-');
            }

            if (index <= 0 || index >= full.Length - 1)
            {
                BELDANOR.References.RefLpPin pin = connector?.Element as BELDANOR.References.RefLpPin;
                string helperGroup = GetHelperGroup(pin);
                string displayText = GetPinDisplayText(connector, pin);
                return !string.IsNullOrWhiteSpace(helperGroup) && !string.IsNullOrWhiteSpace(displayText)
                    ? new FreePinBridgePoint(helperGroup, displayText)
                    : new FreePinBridgePoint(full, "");
            }

            return new FreePinBridgePoint(full.Substring(0, index), full.Substring(index + 1));
        }

        /// <summary>
        /// Returns the part of Helper before its last ':' or '-'. It returns an empty string when
        /// there is no separator or the separator is the first character. Unlike SplitPinName it
        /// accepts a trailing separator: "K2:" gives K2.
        /// </summary>
        private string GetHelperGroup(BELDANOR.References.RefLpPin pin)
        {
            string helper = pin?.Helper ?? "";
            int index = helper.LastIndexOf(':');
            if (index < 0)
            {
                index = helper.LastIndexOf('-');
            }

            if (index <= 0)
            {
                return "";
            }

            return helper.Substring(0, index);
        }

        /// <summary>
        /// LoopCounter is used when set. Otherwise the generated name is used, unless it is blank
        /// or contains '?'.
        /// </summary>
        private string GetPinDisplayText(BELDANOR.References.RefLpConnector connector, BELDANOR.References.RefLpPin pin)
        {
            if (!string.IsNullOrWhiteSpace(pin?.LoopCounter))
            {
                return pin.LoopCounter;
            }

            string generated = connector?.Generated ?? "";
            if (string.IsNullOrWhiteSpace(generated) || generated.Contains("?"))
            {
                return "";
            }

            return generated;
        }

        /// <summary>
        /// Numeric pins sort by value, so 2 comes before 10. Anything non-numeric gets int.MaxValue
        /// and sorts after all numbers, and the callers' next ThenBy orders those by text.
        /// </summary>
        private int GetPinSortValue(string pin)
        {
            return int.TryParse(pin, out int value) ? value : int.MaxValue;
        }

        /// <summary>
        /// Builds an undirected adjacency map: each link in a connector's ConnectorsUnique is added
        /// in both directions, and ids missing from byId are ignored. Every connector gets an entry
        /// even with no links, so an isolated connector forms its own single-node component. A
        /// connector that lists itself gets itself as a neighbour.
        /// </summary>
        private Dictionary<Guid, HashSet<Guid>> BuildGraph(List<BELDANOR.References.RefLpConnector> connectors, Dictionary<Guid, BELDANOR.References.RefLpConnector> byId)
        {
            var graph = new Dictionary<Guid, HashSet<Guid>>();

            foreach (BELDANOR.References.RefLpConnector connector in connectors)
            {
                if (!graph.ContainsKey(connector.ConnectorUnique))
                {
                    graph[connector.ConnectorUnique] = new HashSet<Guid>();
                }

                foreach (Guid targetId in connector.ConnectorsUnique.Distinct())
                {
                    if (!byId.ContainsKey(targetId))
                    {
                        continue;
                    }

                    graph[connector.ConnectorUnique].Add(targetId);

                    if (!graph.ContainsKey(targetId))
                    {
                        graph[targetId] = new HashSet<Guid>();
                    }

                    graph[targetId].Add(connector.ConnectorUnique);
                }
            }

            return graph;
        }

        /// <summary>
        /// Depth-first walk with an explicit stack instead of recursion. visited.Add fails for ids
        /// already seen, which skips ids pushed twice before being popped. Because visited is
        /// shared between calls, the result holds only ids not taken by an earlier component.
        /// </summary>
        private HashSet<Guid> GetComponent(Guid start, Dictionary<Guid, HashSet<Guid>> graph, HashSet<Guid> visited)
        {
            var component = new HashSet<Guid>();
            var stack = new Stack<Guid>();

            stack.Push(start);

            while (stack.Count > 0)
            {
                Guid current = stack.Pop();
                if (!visited.Add(current))
                {
                    continue;
                }

                component.Add(current);

                if (graph.ContainsKey(current))
                {
                    foreach (Guid next in graph[current])
                    {
                        if (!visited.Contains(next))
                        {
                            stack.Push(next);
                        }
                    }
                }
            }

            return component;
        }

        /// <summary>
        /// Orders by rounded x, then rounded y, then LoopUnique, so a row reads left to right as in
        /// the free layout. Rounding lets 100.2 and 99.8 tie at 100 and fall through to the next
        /// key.
        /// </summary>
        private List<BELDANOR.References.RefLpConnector> OrderComponentLinear(List<BELDANOR.References.RefLpConnector> component)
        {
            return component
                .OrderBy(x => Math.Round(x.LoopLocation.X, 0))
                .ThenBy(x => Math.Round(x.LoopLocation.Y, 0))
                .ThenBy(x => x.LoopUnique)
                .ToList();
        }

        /// <summary>
        /// Uses the generated name first, then the definition description, and otherwise returns an
        /// empty string.
        /// </summary>
        private string GetConnectorText(BELDANOR.References.RefLpConnector connector)
        {
            if (!string.IsNullOrWhiteSpace(connector.Generated))
            {
                return connector.Generated;
            }

            if (!string.IsNullOrWhiteSpace(connector.LoopDefinitionDescription))
            {
                return connector.LoopDefinitionDescription;
            }

            return "";
        }

        /// <summary>
        /// Joins description and gauge with a space, skipping blank parts. Both blank gives an
        /// empty string.
        /// </summary>
        private string GetDefinitionText(BELDANOR.References.RefLpConnector connector)
        {
            var parts = new List<string>();

            if (!string.IsNullOrWhiteSpace(connector.LoopDefinitionDescription))
            {
                parts.Add(connector.LoopDefinitionDescription);
            }

            if (!string.IsNullOrWhiteSpace(connector.LoopDefinitionGauge))
            {
                parts.Add(connector.LoopDefinitionGauge);
            }

            return parts.Count > 0 ? string.Join(" ", parts) : "";
        }

        /// <summary>
        /// The connector's definition stroke is used only when it has a description; otherwise the
        /// colour is black.
        /// </summary>
        private Brush GetDefinitionBrush(BELDANOR.References.RefLpConnector connector)
        {
            if (!string.IsNullOrWhiteSpace(connector.LoopDefinitionDescription))
            {
                return connector.LoopDefinitionStroke;
            }

            return Brushes.Black;
        }

        /// <summary>
        /// Adds a title panel with a summary line and colour legend, plus the segment side panel,
        /// directly to GraphCanvas rather than to DrawCanvas. These panels are not Canvas elements,
        /// so the zoom and pan handlers leave them in place while the drawing moves. In
        /// segment-line mode nothing is added.
        /// </summary>
        private void DrawStepHeader(List<BELDANOR.References.RefLpConnector> connectors, bool linear)
        {
            if (drawSegmentLines)
            {
                return;
            }

            // Alpha 230 of 255 makes the panel almost opaque white, so lines passing under it stay
            // faintly visible.
            var panel = new StackPanel
            {
                Orientation = Orientation.Vertical,
                Background = new SolidColorBrush(Color.FromArgb(230, 255, 255, 255))
            };

            var nameLabel = new TextBlock
            {
                Text = string.IsNullOrWhiteSpace(stepName) ? "Loop graph" : stepName,
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(8, 6, 8, 2),
                Foreground = Brushes.Black
            };
            panel.Children.Add(nameLabel);

            var summaryLabel = new TextBlock
            {
                Text = BuildStepSummary(connectors, linear),
                FontSize = 11,
                Margin = new Thickness(8, 0, 8, 6),
                Foreground = Brushes.Black
            };
            panel.Children.Add(summaryLabel);

            var legend = new WrapPanel
            {
                Margin = new Thickness(8, 0, 8, 8)
            };

            // Legend colours match GetConnectorBrush. Goldenrod stands for corner, angle and link
            // connectors together.
            AddLegendItem(legend, Brushes.Orange, "Pin");
            AddLegendItem(legend, Brushes.SteelBlue, "Device");
            AddLegendItem(legend, Brushes.MediumSeaGreen, "Component");
            AddLegendItem(legend, Brushes.Goldenrod, "Link/Corner");
            AddLegendItem(legend, Brushes.IndianRed, "Cable");
            AddLegendItem(legend, Brushes.Gray, "Other");

            if (!drawSegmentLines)
            {
                panel.Children.Add(legend);
            }

            // The panel sits 12 units in from the top-left corner, and the segment panel sits
            // beside it at x 620.
            Canvas.SetLeft(panel, 12);
            Canvas.SetTop(panel, 12);
            GraphCanvas.Children.Add(panel);

            if (!drawSegmentLines)
            {
                DrawSegmentPanel();
            }
        }

        /// <summary>
        /// Lists at most the first 40 segments, each in its definition colour with a tooltip, then
        /// a line counting the rest. With 55 segments it shows 40 entries and "... 15 more".
        /// Nothing is drawn when there are no segments.
        /// </summary>
        private void DrawSegmentPanel()
        {
            if (shareSegments == null || shareSegments.Count == 0)
            {
                return;
            }

            var panel = new StackPanel
            {
                Orientation = Orientation.Vertical,
                Background = new SolidColorBrush(Color.FromArgb(230, 255, 255, 255)),
                MaxWidth = 420
            };

            panel.Children.Add(new TextBlock
            {
                Text = $"Segments: {shareSegments.Count}",
                FontSize = 14,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(8, 6, 8, 4),
                Foreground = Brushes.Black
            });

            foreach (BELDANOR.References.RefLpConnectionSegment segment in shareSegments.Take(40))
            {
                var label = new TextBlock
                {
                    Text = GetSegmentText(segment),
                    FontSize = 11,
                    Margin = new Thickness(8, 0, 8, 2),
                    Foreground = GetSegmentBrush(segment),
                    TextWrapping = TextWrapping.Wrap,
                    ToolTip = $"Connections: {segment.Connections.Count}\n" +
                              $"Definition: {segment.LoopDefinitionDescription} {segment.LoopDefinitionGauge}"
                };

                panel.Children.Add(label);
            }

            if (shareSegments.Count > 40)
            {
                panel.Children.Add(new TextBlock
                {
                    Text = $"... {shareSegments.Count - 40} more",
                    FontSize = 11,
                    Margin = new Thickness(8, 2, 8, 6),
                    Foreground = Brushes.Black
                });
            }

            Canvas.SetLeft(panel, 620);
            Canvas.SetTop(panel, 12);
            GraphCanvas.Children.Add(panel);
        }

        /// <summary>
        /// Adds a small coloured dot and its caption side by side. A right margin of 12 separates
        /// the items, and the WrapPanel moves items to a new line when the row is too narrow.
        /// </summary>
        private void AddLegendItem(WrapPanel legend, Brush brush, string text)
        {
            var panel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Margin = new Thickness(0, 0, 12, 0)
            };

            var dot = new Ellipse
            {
                Width = 10,
                Height = 10,
                Fill = brush,
                Stroke = Brushes.Black,
                StrokeThickness = 0.5,
                Margin = new Thickness(0, 2, 4, 0)
            };

            var label = new TextBlock
            {
                Text = text,
                FontSize = 10,
                Foreground = Brushes.Black
            };

            panel.Children.Add(dot);
            panel.Children.Add(label);
            legend.Children.Add(panel);
        }

        /// <summary>
        /// Builds a one-line summary of counts. Edges are the distinct neighbour ids summed over
        /// all connectors and halved, which counts a link once when both ends list each other: A
        /// listing B and B listing A give 2 / 2 = 1. Integer division drops an odd remainder.
        /// Component and device counts use the Parent, and the cable count uses the Element.
        /// </summary>
        private string BuildStepSummary(List<BELDANOR.References.RefLpConnector> connectors, bool linear)
        {
            if (connectors == null || connectors.Count == 0)
            {
                return "0 connectors";
            }

            int edges = connectors.Sum(x => (x.ConnectorsUnique ?? new List<Guid>()).Distinct().Count()) / 2;
            int connections = shareConnections?.Count ?? 0;
            int segments = shareSegments?.Count ?? 0;
            int technical = connectors.Count(IsTechnicalConnector);
            int cable = connectors.Count(x => x.Element is BELDANOR.References.RefLpCable);
            int component = connectors.Count(x => x.Parent is BELDANOR.References.RefLpComponent);
            int device = connectors.Count(x => x.Parent is BELDANOR.References.RefLpDevice || x.Parent is BELDANOR.References.RefLpDeviceExt);

            return $"{(linear ? "Linear" : "Graph")} | " +
                   $"Connectors: {connectors.Count} | " +
                   $"Edges: {edges} | " +
                   $"Connections: {connections} | " +
                   $"Segments: {segments} | " +
                   $"Technical: {technical} | " +
                   $"Cable: {cable} | " +
                   $"Component: {component} | " +
                   $"Device: {device}";
        }

        /// <summary>
        /// Uses the segment's own points.
        /// </summary>
        private string GetSegmentText(BELDANOR.References.RefLpConnectionSegment segment)
        {
            return GetSegmentText(segment, segment.Points);
        }

        /// <summary>
        /// Point names, followed by the definition in brackets when there is one, for example
        /// "X1:1, X1:2 (Wire 1.5)".
        /// </summary>
        private string GetSegmentText(BELDANOR.References.RefLpConnectionSegment segment, List<BELDANOR.References.RefLpConnector> points)
        {
            string definitionText = GetSegmentDefinitionText(segment);
            if (!string.IsNullOrWhiteSpace(definitionText))
            {
                definitionText = " (" + definitionText + ")";
            }

            return GetSegmentPointsText(points) + definitionText;
        }

        private string GetSegmentDefinitionText(BELDANOR.References.RefLpConnectionSegment segment)
        {
            var parts = new List<string>();

            if (!string.IsNullOrWhiteSpace(segment.LoopDefinitionDescription))
            {
                parts.Add(segment.LoopDefinitionDescription);
            }

            if (!string.IsNullOrWhiteSpace(segment.LoopDefinitionGauge))
            {
                parts.Add(segment.LoopDefinitionGauge);
            }

            return string.Join(" ", parts);
        }

        /// <summary>
        /// Comma-separated generated names of the non-null points, with blank names dropped and
        /// repeats removed.
        /// </summary>
        private string GetSegmentPointsText(List<BELDANOR.References.RefLpConnector> points)
        {
            if (points == null)
            {
                return "";
            }

            return string.Join(", ", points
                .Where(x => x != null)
                .Select(x => x.Generated)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Distinct());
        }

        /// <summary>
        /// Same rule as GetDefinitionBrush, applied to a segment.
        /// </summary>
        private Brush GetSegmentBrush(BELDANOR.References.RefLpConnectionSegment segment)
        {
            if (!string.IsNullOrWhiteSpace(segment.LoopDefinitionDescription))
            {
                return segment.LoopDefinitionStroke;
            }

            return Brushes.Black;
        }

        /// <summary>
        /// The checks run in order and the first match wins: cable element, device parent,
        /// component parent, technical element, pin or port element, then grey. A cable element
        /// under a device therefore shows IndianRed, not SteelBlue.
        /// </summary>
        private Brush GetConnectorBrush(BELDANOR.References.RefLpConnector connector)
        {
            if (connector.Element is BELDANOR.References.RefLpCable)
            {
                return Brushes.IndianRed;
            }

            if (connector.Parent is BELDANOR.References.RefLpDevice || connector.Parent is BELDANOR.References.RefLpDeviceExt)
            {
                return Brushes.SteelBlue;
            }

            if (connector.Parent is BELDANOR.References.RefLpComponent)
            {
                return Brushes.MediumSeaGreen;
            }

            if (IsTechnicalConnector(connector))
            {
                return Brushes.Goldenrod;
            }

            if (connector.Element is BELDANOR.References.RefLpPin || connector.Element is BELDANOR.References.RefLpPort)
            {
                return Brushes.Orange;
            }

            return Brushes.Gray;
        }

        /// <summary>
        /// The source connector's definition colour wins over the target's. Without either, a link
        /// touching a cable is IndianRed and any other link is DimGray.
        /// </summary>
        private Brush GetEdgeBrush(BELDANOR.References.RefLpConnector connector, BELDANOR.References.RefLpConnector target)
        {
            if (!string.IsNullOrWhiteSpace(connector.LoopDefinitionDescription))
            {
                return connector.LoopDefinitionStroke;
            }

            if (!string.IsNullOrWhiteSpace(target.LoopDefinitionDescription))
            {
                return target.LoopDefinitionStroke;
            }

            if (connector.Element is BELDANOR.References.RefLpCable || target.Element is BELDANOR.References.RefLpCable)
            {
                return Brushes.IndianRed;
            }

            return Brushes.DimGray;
        }

        /// <summary>
        /// Uses the connection's definition stroke when it has a description, IndianRed when it has
        /// a cable object or id, and DimGray otherwise.
        /// </summary>
        private Brush GetConnectionBrush(BELDANOR.References.RefLpConnection connection)
        {
            if (!string.IsNullOrWhiteSpace(connection.LoopDefinitionDescription))
            {
                return connection.LoopDefinitionStroke;
            }

            if (connection.Cable != null || connection.CableUid != Guid.Empty)
            {
                return Brushes.IndianRed;
            }

            return Brushes.DimGray;
        }

        /// <summary>
        /// Name followed by the kind in brackets. Without a name the kind appears twice, for
        /// example "Corner [Corner]".
        /// </summary>
        private string GetConnectorDebugText(BELDANOR.References.RefLpConnector connector)
        {
            string text = GetConnectorText(connector);
            if (string.IsNullOrWhiteSpace(text))
            {
                text = GetConnectorKind(connector);
            }

            return text + " [" + GetConnectorKind(connector) + "]";
        }

        /// <summary>
        /// Edges counts the distinct neighbour ids of this connector, including ids with no drawn
        /// connector. A null list counts as 0.
        /// </summary>
        private string GetConnectorTooltip(BELDANOR.References.RefLpConnector connector)
        {
            int edges = connector.ConnectorsUnique == null ? 0 : connector.ConnectorsUnique.Distinct().Count();

            return $"Kind: {GetConnectorKind(connector)}\n" +
                   $"Generated: {connector.Generated}\n" +
                   $"Pins: {connector.LoopPins}\n" +
                   $"Edges: {edges}\n" +
                   $"Unique: {connector.LoopUnique}\n" +
                   $"Definition: {GetDefinitionText(connector)}";
        }

        /// <summary>
        /// Cable, device and component are checked in the same order as in GetConnectorBrush. After
        /// that the element type decides. Other element types show their runtime class name, and a
        /// missing element shows "Unknown".
        /// </summary>
        private string GetConnectorKind(BELDANOR.References.RefLpConnector connector)
        {
            if (connector.Element is BELDANOR.References.RefLpCable)
            {
                return "Cable";
            }

            if (connector.Parent is BELDANOR.References.RefLpDevice || connector.Parent is BELDANOR.References.RefLpDeviceExt)
            {
                return "Device";
            }

            if (connector.Parent is BELDANOR.References.RefLpComponent)
            {
                return "Component";
            }

            if (connector.Element is BELDANOR.References.RefLpLinking)
            {
                return "Link";
            }

            if (connector.Element is BELDANOR.References.RefLpCorner)
            {
                return "Corner";
            }

            if (connector.Element is BELDANOR.References.RefLpAngle)
            {
                return "Angle";
            }

            if (connector.Element is BELDANOR.References.RefLpPort)
            {
                return "Port";
            }

            if (connector.Element is BELDANOR.References.RefLpPin)
            {
                return "Pin";
            }

            return connector.Element?.GetType().Name ?? "Unknown";
        }

        /// <summary>
        /// Corner, angle and link elements are the technical connectors that the summary counts and
        /// that are coloured Goldenrod.
        /// </summary>
        private bool IsTechnicalConnector(BELDANOR.References.RefLpConnector connector)
        {
            return connector.Element is BELDANOR.References.RefLpCorner ||
                   connector.Element is BELDANOR.References.RefLpAngle ||
                   connector.Element is BELDANOR.References.RefLpLinking;
        }

        #region Zoom.
        /// <summary>
        /// Stores the pan anchor when the right button was pressed or the middle button is held.
        /// The pointer position is mapped through the inverse of the shared transform, so the
        /// anchor is in untransformed coordinates.
        /// </summary>
        private void GraphCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Point relativeMousePos = transform.Inverse.Transform(e.GetPosition(this));
            if ((e.ChangedButton == MouseButton.Right) || (e.MiddleButton == MouseButtonState.Pressed))
            {
                initialMousePosition = relativeMousePos;
            }
        }

        /// <summary>
        /// Shift with the wheel pans sideways; any other wheel use zooms around the pointer.
        /// </summary>
        private void GraphCanvas_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);

            if (Keyboard.Modifiers == ModifierKeys.Shift)  // Slide right / left
            {
                Point relativeMousePos = transform.Inverse.Transform(e.GetPosition(this));
                // One notch of 120 moves 30 units. The translation is multiplied in front of the
                // existing matrix, so it applies before the current scale and the on-screen step
                // grows with the zoom.
                var translation = new TranslateTransform(e.Delta * 0.25, 0);
                transform.Matrix = translation.Value * transform.Matrix;
                // Only Canvas children get the transform here, so the header panels stay where
                // they are.
                foreach (Canvas C in GraphCanvas.Children.OfType<Canvas>())
                {
                    C.RenderTransform = transform;
                }

            }
            else
                ZoomPanCanvas_Zoom(e.GetPosition(this), e.Delta);
        }

        /// <summary>
        /// While the right or middle button is held, translates by the difference between the
        /// pointer and the anchor, both in untransformed coordinates. After the update the pointer
        /// maps back onto the anchor. The grabbed point therefore follows the pointer, and the
        /// anchor never needs resetting.
        /// </summary>
        private void GraphCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point relativeMousePos = transform.Inverse.Transform(e.GetPosition(this));
            if ((e.RightButton == MouseButtonState.Pressed) || (e.MiddleButton == MouseButtonState.Pressed))
            {
                Vector mouseMovement = Point.Subtract(relativeMousePos, initialMousePosition);
                var translation = new TranslateTransform(mouseMovement.X, mouseMovement.Y);
                transform.Matrix = translation.Value * transform.Matrix;
                foreach (Canvas C in GraphCanvas.Children.OfType<Canvas>())
                {
                    C.RenderTransform = transform;
                }
            }
        }

        /// <summary>
        /// Scales the shared matrix by 1.2, or by 1/1.2 for a negative delta, around the given
        /// point. The limit test uses the scale before this step, so the scale can pass the bounds
        /// a little. From 70, zooming in gives 84, and any further zoom-in is refused.
        /// </summary>
        private void ZoomPanCanvas_Zoom(Point point, double delta)
        {
            float zoom = zoomFactor;
            var oldScaleX = transform.Matrix.M11;
            const double zoomMax = 80;
            const double zoomMin = 0.02;

            // Limit checking for the zoom 
            if ((delta > 0 && oldScaleX > zoomMax) || (delta < 0 && oldScaleX < zoomMin))
                return;

            if (delta < 0)
            {
                zoom = 1 / zoom;
            }

            Matrix m = transform.Matrix;
            m.ScaleAt(zoom, zoom, point.X, point.Y);
            transform.Matrix = m;

            // Zoom applies to Canvas and VisualHost children. Other elements, such as the header
            // panels, keep their transform.
            foreach (UIElement UI in GraphCanvas.Children.OfType<UIElement>())
            {
                if (UI is BELDANOR.Drawing.Elements.VisualHost || UI is Canvas)
                {
                    UI.RenderTransform = transform;
                }
            }
        }

        #endregion

        #region Print and Xml.

        /// <summary>
        /// Builds a white page showing the canvas content at its plain, unzoomed size. Transforms
        /// are cleared so layout and bounds are measured without pan and zoom, and the finally
        /// block restores them even if measuring throws. The page is the content bounds plus a
        /// 40-unit margin on every side.
        /// </summary>
        private FrameworkElement BuildPrintPage()
        {
            var transforms = ClearPrintTransforms();
            try
            {
                GraphCanvas.UpdateLayout();
                GraphCanvas.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                GraphCanvas.Arrange(new Rect(GraphCanvas.DesiredSize));
                GraphCanvas.UpdateLayout();

                // Bounds come from the children themselves, not from the canvas size. An empty
                // drawing falls back to at least 800 by 600.
                Rect bounds = GetCanvasChildrenBounds(GraphCanvas);
                if (bounds.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
                {
                    bounds = new Rect(0, 0, Math.Max(GraphCanvas.ActualWidth, 800), Math.Max(GraphCanvas.ActualHeight, 600));
                }

                double pageWidth = Math.Ceiling(bounds.Width + 80);
                double pageHeight = Math.Ceiling(bounds.Height + 80);
                // The VisualBrush maps exactly the bounds rectangle onto the area inset 40 units
                // from the page's top-left corner, so content at negative coordinates is still
                // included.
                var brush = new VisualBrush(GraphCanvas)
                {
                    ViewboxUnits = BrushMappingMode.Absolute,
                    Viewbox = bounds,
                    ViewportUnits = BrushMappingMode.Absolute,
                    Viewport = new Rect(40, 40, bounds.Width, bounds.Height),
                    Stretch = Stretch.Fill,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Top
                };

                var page = new Grid
                {
                    Width = pageWidth,
                    Height = pageHeight,
                    Background = Brushes.White
                };

                var background = new Rectangle
                {
                    Width = pageWidth,
                    Height = pageHeight,
                    Fill = brush
                };

                page.Children.Add(background);
                // Measure and Arrange give the page a layout even though it is never shown in a
                // window.
                page.Measure(new Size(pageWidth, pageHeight));
                page.Arrange(new Rect(0, 0, pageWidth, pageHeight));
                page.UpdateLayout();

                return page;
            }
            finally
            {
                RestorePrintTransforms(transforms);
            }
        }

        /// <summary>
        /// Records each direct child's RenderTransform, then sets it to Identity.
        /// RestorePrintTransforms uses the returned list to put them back.
        /// </summary>
        private List<(UIElement element, Transform transform)> ClearPrintTransforms()
        {
            var transforms = new List<(UIElement element, Transform transform)>();
            foreach (UIElement element in GraphCanvas.Children.OfType<UIElement>())
            {
                transforms.Add((element, element.RenderTransform));
                element.RenderTransform = Transform.Identity;
            }

            return transforms;
        }

        private void RestorePrintTransforms(List<(UIElement element, Transform transform)> transforms)
        {
            foreach ((UIElement element, Transform transform) in transforms)
            {
                element.RenderTransform = transform;
            }
        }

        /// <summary>
        /// Union of the bounds of all direct children that have any size, or Rect.Empty when none
        /// do.
        /// </summary>
        private Rect GetCanvasChildrenBounds(Canvas canvas)
        {
            Rect bounds = Rect.Empty;
            foreach (UIElement child in canvas.Children.OfType<UIElement>())
            {
                Rect childBounds = GetElementBounds(child);
                if (!childBounds.IsEmpty)
                {
                    bounds = bounds.IsEmpty ? childBounds : Rect.Union(bounds, childBounds);
                }
            }

            return bounds;
        }

        /// <summary>
        /// Line is tested before FrameworkElement because a Line is also a FrameworkElement and
        /// would otherwise be sized by measuring. A nested canvas recurses into its children. The
        /// result is shifted by the element's Canvas position.
        /// </summary>
        private Rect GetElementBounds(UIElement element)
        {
            Rect bounds;
            if (element is Canvas nestedCanvas)
            {
                bounds = GetNestedCanvasBounds(nestedCanvas);
            }
            else if (element is Line line)
            {
                bounds = GetLineBounds(line);
            }
            else if (element is FrameworkElement frameworkElement)
            {
                bounds = GetFrameworkElementBounds(frameworkElement);
            }
            else
            {
                return Rect.Empty;
            }

            return ApplyCanvasOffset(element, bounds);
        }

        /// <summary>
        /// An unset Canvas.Left or Top reads as NaN and counts as 0. Lines drawn by coordinates
        /// have no offset set.
        /// </summary>
        private Rect ApplyCanvasOffset(UIElement element, Rect bounds)
        {
            if (bounds.IsEmpty)
            {
                return bounds;
            }

            double left = Canvas.GetLeft(element);
            double top = Canvas.GetTop(element);
            if (double.IsNaN(left))
            {
                left = 0;
            }

            if (double.IsNaN(top))
            {
                top = 0;
            }

            if (left == 0 && top == 0)
            {
                return bounds;
            }

            return new Rect(bounds.X + left, bounds.Y + top, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// Same union as GetCanvasChildrenBounds, in the nested canvas's own coordinates.
        /// GetElementBounds then shifts it by that canvas's position.
        /// </summary>
        private Rect GetNestedCanvasBounds(Canvas canvas)
        {
            Rect bounds = Rect.Empty;
            foreach (UIElement child in canvas.Children.OfType<UIElement>())
            {
                Rect childBounds = GetElementBounds(child);
                if (!childBounds.IsEmpty)
                {
                    bounds = bounds.IsEmpty ? childBounds : Rect.Union(bounds, childBounds);
                }
            }

            return bounds;
        }

        /// <summary>
        /// The endpoint box is widened on every side by half the stroke plus 2. A thickness of 2.5
        /// gives 3.25, and strokes thinner than 1 count as 1, giving 2.5.
        /// </summary>
        private Rect GetLineBounds(Line line)
        {
            double padding = Math.Max(line.StrokeThickness, 1) * 0.5 + 2;
            double left = Math.Min(line.X1, line.X2) - padding;
            double top = Math.Min(line.Y1, line.Y2) - padding;
            double right = Math.Max(line.X1, line.X2) + padding;
            double bottom = Math.Max(line.Y1, line.Y2) + padding;
            return new Rect(new Point(left, top), new Point(right, bottom));
        }

        /// <summary>
        /// Measures with unlimited space and uses the actual size when the element has been laid
        /// out, otherwise the desired size. The box starts at (0, 0) and gets its Canvas offset
        /// later. A zero-sized element yields Rect.Empty and is ignored.
        /// </summary>
        private Rect GetFrameworkElementBounds(FrameworkElement element)
        {
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double width = element.ActualWidth > 0 ? element.ActualWidth : element.DesiredSize.Width;
            double height = element.ActualHeight > 0 ? element.ActualHeight : element.DesiredSize.Height;
            if (width <= 0 || height <= 0)
            {
                return Rect.Empty;
            }

            return new Rect(0, 0, width, height);
        }

        /// <summary>
        /// Exports the drawing. The page is written as XPS into memory, loaded into a Spire.Pdf
        /// document, copied into a new document and saved as PDF, SVG or HTML according to the
        /// chosen filter. Any error is shown in a message box with the exception text, and the
        /// cursor override is cleared.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.DateTime myDateTime = System.DateTime.Now;
                // Date-only stamp used in the suggested file name.
                string sqlFormattedDate = myDateTime.Date.ToString("yyyyMMdd");
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.InitialDirectory = "";
                saveFileDialog.Filter = "PDF Document (.pdf)|*.pdf|Scalable Vector Graphics (.svg)|*.svg|HTML Document (.html)|*.html";
                saveFileDialog.Title = "Print";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.DefaultExt = ".pdf";
                saveFileDialog.FileName = "Graph_" + sqlFormattedDate;
                saveFileDialog.RestoreDirectory = true;

                // With the UseXFiles setting on, the dialog starts in an XFiles folder under
                // G_CacheProject.G.Folder, which is created when missing.
                if (G_CacheResources.G.xItemResourceParameter.UseXFiles == true)
                {
                    if (!Directory.Exists(G_CacheProject.G.Folder + "\\XFiles\\"))
                    {
                        Directory.CreateDirectory(G_CacheProject.G.Folder + "\\XFiles\\");
                    }
                    saveFileDialog.InitialDirectory = G_CacheProject.G.Folder + "\\XFiles";
                }

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The extension is replaced by the one for the selected filter. Only the text
                    // after the last '.' is dropped, so "plan.v2.svg" saved with the PDF filter
                    // becomes "plan.v2.pdf".
                    string fileName = new FileInfo(saveFileDialog.FileName).Name;
                    fileName = fileName.Substring(0, fileName.LastIndexOf("."));
                    switch (saveFileDialog.FilterIndex)
                    {
                        case 1: fileName += ".pdf"; break;
                        case 2: fileName += ".svg"; break;
                        case 3: fileName += ".html"; break;
                        default: fileName += ".pdf"; break;
                    }

                    fileName = Path.GetDirectoryName(saveFileDialog.FileName) + "\\" + fileName;
                    // Any existing file with that name is deleted before saving.
                    if (File.Exists(fileName) == true)
                    {
                        File.Delete(fileName);
                    }

                    // The XPS package exists only in this MemoryStream. Closing the document and
                    // the package completes it before Spire reads it.
                    MemoryStream Stream = new MemoryStream();
                    Package package = Package.Open(Stream, FileMode.Create, FileAccess.ReadWrite);
                    XpsDocument xpsDoc = new XpsDocument(package);
                    XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(xpsDoc);

                    // The page brush reads the live canvas while it is written, so the zoom and
                    // pan transforms stay cleared until the write has finished.
                    var transforms = ClearPrintTransforms();
                    try
                    {
                        // BuildPrintPage clears the transforms again and, on return, restores the
                        // Identity transforms it found. It is the outer restore that brings the
                        // zoom back.
                        var page = BuildPrintPage();
                        writer.Write(page);
                    }
                    finally
                    {
                        RestorePrintTransforms(transforms);
                    }
                    xpsDoc.Close();
                    package.Close();

                    PdfDocument sourcePdfDoc = new PdfDocument();
                    sourcePdfDoc.LoadFromXPS(Stream);

                    PdfDocument pdfNew = new PdfDocument();
                    pdfNew.AppendPage(sourcePdfDoc);

                    // The wait cursor shows while the file is saved and is cleared afterwards.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    if (pdfNew.Pages.Count > 0)
                    {
                        PdfDestination dest = new PdfDestination(pdfNew.Pages[pdfNew.Pages.Count - 1], new System.Drawing.PointF(0, 0));
                        // Same filter-index mapping as for the file name: 1 is PDF, 2 is SVG, 3 is
                        // HTML and anything else is PDF.
                        switch (saveFileDialog.FilterIndex)
                        {
                            case 1: pdfNew.SaveToFile(fileName, Spire.Pdf.FileFormat.PDF); break;
                            case 2: pdfNew.SaveToFile(fileName, Spire.Pdf.FileFormat.SVG); break;
                            case 3: pdfNew.SaveToFile(fileName, Spire.Pdf.FileFormat.HTML); break;
                            default: pdfNew.SaveToFile(fileName, Spire.Pdf.FileFormat.PDF); break;
                        }
                        pdfNew.Close();
                        Mouse.OverrideCursor = null;
                    }

                    // After saving, the user may open the file with its associated program. A
                    // Win32Exception from starting it is caught and ignored.
                    if (CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Question"), LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), System.Windows.MessageBoxButton.YesNo, MessageBoxStyle.Question) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            Process.Start(new ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// Exports segments and bridges as XML through a save dialog set up like the print one.
        /// ChangeExtension forces .xml whatever name was typed, and an existing file is deleted
        /// first.
        /// </summary>
        private void Xml_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.DateTime myDateTime = System.DateTime.Now;
                string sqlFormattedDate = myDateTime.Date.ToString("yyyyMMdd");
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.InitialDirectory = "";
                saveFileDialog.Filter = "XML Document (.xml)|*.xml";
                saveFileDialog.Title = "Xml";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.DefaultExt = ".xml";
                saveFileDialog.FileName = "Connections_" + sqlFormattedDate;
                saveFileDialog.RestoreDirectory = true;

                if (G_CacheResources.G.xItemResourceParameter.UseXFiles)
                {
                    if (!Directory.Exists(G_CacheProject.G.Folder + "\\XFiles\\"))
                    {
                        Directory.CreateDirectory(G_CacheProject.G.Folder + "\\XFiles\\");
                    }
                    saveFileDialog.InitialDirectory = G_CacheProject.G.Folder + "\\XFiles";
                }

                if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                string fileName = Path.ChangeExtension(saveFileDialog.FileName, ".xml");
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                XDocument document = BuildConnectionsXmlDocument();
                document.Save(fileName);

                if (CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Question"), LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), System.Windows.MessageBoxButton.YesNo, MessageBoxStyle.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
            }
            catch (System.Exception ex)
            {
                Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// The root LoopConnections element carries the creation time in the sortable "s" format
        /// and the step name. It holds one Connections element with an entry per segment, followed
        /// by Bridges.
        /// </summary>
        private XDocument BuildConnectionsXmlDocument()
        {
            var root = new XElement("LoopConnections",
                new XAttribute("Created", DateTime.Now.ToString("s")),
                new XAttribute("Step", stepName ?? ""));

            var connectionsNode = new XElement("Connections");
            if (shareSegments != null)
            {
                foreach (BELDANOR.References.RefLpConnectionSegment segment in shareSegments)
                {
                    connectionsNode.Add(BuildConnectionSegmentXml(segment));
                }
            }
            root.Add(connectionsNode);
            root.Add(BuildBridgesXml());

            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
        }

        /// <summary>
        /// One Connection per segment, with definition, gauge and priority attributes, and its
        /// non-null points listed by generated name. Null strings become empty attributes.
        /// </summary>
        private XElement BuildConnectionSegmentXml(BELDANOR.References.RefLpConnectionSegment segment)
        {
            var connectionNode = new XElement("Connection",
                new XAttribute("Definition", segment.LoopDefinitionDescription ?? ""),
                new XAttribute("Gauge", segment.LoopDefinitionGauge ?? ""),
                new XAttribute("Priority", segment.LoopDefinitionPriority));

            var pointsNode = new XElement("Points");
            foreach (BELDANOR.References.RefLpConnector point in (segment.Points ?? new List<BELDANOR.References.RefLpConnector>()).Where(x => x != null))
            {
                pointsNode.Add(new XElement("Point", new XAttribute("Generated", point.Generated ?? "")));
            }
            connectionNode.Add(pointsNode);

            return connectionNode;
        }


        /// <summary>
        /// Writes the same single-group bridges as the drawing, ordered by group name and then by
        /// lowest numeric pin, and numbered from 1. Each Pin carries its pin name and its group:pin
        /// key.
        /// </summary>
        private XElement BuildBridgesXml()
        {
            var bridgesNode = new XElement("Bridges");
            var bridges = BuildFreePinBridgeSummary()
                .Where(bridge => bridge.Select(item => item.Group).Distinct(StringComparer.OrdinalIgnoreCase).Count() == 1)
                .OrderBy(bridge => bridge.FirstOrDefault()?.Group ?? "", StringComparer.OrdinalIgnoreCase)
                .ThenBy(bridge => bridge.Select(item => GetPinSortValue(item.Pin)).DefaultIfEmpty(int.MaxValue).Min())
                .ToList();

            int index = 1;
            foreach (List<FreePinBridgePoint> bridge in bridges)
            {
                var bridgeNode = new XElement("Bridge",
                    new XAttribute("Index", index),
                    new XAttribute("Group", bridge.FirstOrDefault()?.Group ?? ""));

                foreach (FreePinBridgePoint item in bridge.OrderBy(item => GetPinSortValue(item.Pin)).ThenBy(item => item.Pin, StringComparer.OrdinalIgnoreCase))
                {
                    bridgeNode.Add(new XElement("Pin", new XAttribute("Name", item.Pin), new XAttribute("FullName", item.Key)));
                }

                bridgesNode.Add(bridgeNode);
                index++;
            }

            return bridgesNode;
        }
        #endregion
    }
}
