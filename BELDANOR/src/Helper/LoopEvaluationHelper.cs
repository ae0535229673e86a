/*
 * Turns drawn loop connectors into groups, a neighbour graph and connection records for cable
 * reports. Loops_Update pairs neighbouring connectors on a shared column, row or diagonal whose
 * facing pins are set. It merges the resulting lines into groups with a union-find and adds edges
 * and records. Loops_Generate_Cabel_Intersections and Loops_References add cable-crossing
 * connectors and reference links. State lives on the connector objects: LoopUnique holds the group
 * id and ConnectorsUnique the symmetric neighbour list, which ApplyConnectionsToConnectors
 * rebuilds from the records. Cleanup methods drop pass-through connectors by joining their
 * neighbours pairwise, and evaluation methods walk the rest into segments, texts and sorted lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;


namespace BELDANOR.Helper
{
    public static class LoopEvaluationHelper
    {
        /// <summary>
        /// Discards the connection records but otherwise behaves the same: group ids and neighbour
        /// edges are still written onto the connector objects, so callers see them through the
        /// returned list.
        /// </summary>
        public static List<References.RefLpConnector> Loops_Update(List<References.RefLpConnector> connectors, List<References.RefLpDefinition> definitions, List<References.RefLpCable> cables)
        {
            return Loops_Update(connectors, definitions, cables, out _);
        }

        /// <summary>
        /// Finds lines between facing connectors in four directions, resolves them into final group
        /// ids, stamps those ids onto definitions and copies their styles onto connectors. It then
        /// records horizontal/vertical crossings and turns every line whose both ends land on a
        /// connector into an edge and a record. The returned list holds the caller's connector
        /// objects, sorted by X and then Y.
        /// </summary>
        public static List<References.RefLpConnector> Loops_Update(List<References.RefLpConnector> connectors, List<References.RefLpDefinition> definitions, List<References.RefLpCable> cables, out List<References.RefLpConnection> connections)
        {
            // The out list is created fresh on every call, so records from an earlier run never
            // carry over into this result.
            connections = new List<References.RefLpConnection>();
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            //Reorder
            var connectorsOrdered = connectors
                 .OrderBy(x => x.LoopLocation.X)
                 .ThenBy(x => x.LoopLocation.Y)
                 .ToList();

            // Decides whether a new line joins the groups its two ends already belonged to; the
            // pin numbers are the ones the caller just tested, so the answer depends on direction
            // as well as element type.
            bool ShouldUnion(References.RefLpConnector a, References.RefLpConnector b, int pinA, int pinB)
            {
                // Two pins joined directly never pull in their earlier groups; the line keeps a
                // group of its own.
                if (a.Element is References.RefLpPin && b.Element is References.RefLpPin)
                    return false;

                // With the values passed by the callers, a vertical line (pinA 4) whose smaller-Y
                // end is a pin is kept out of the merge, while a horizontal line (pinA 2) with a
                // pin at its smaller-X end still merges.
                if (a.Element is References.RefLpPin)
                    return pinA != 4;

                // Callers pass 0 or 6 for pinB, never 4, so a pin at B's end merges whenever A is
                // not a pin.
                if (b.Element is References.RefLpPin)
                    return pinB != 4;

                return true;
            }

            //Unique for everyone
            foreach (var entry in connectorsOrdered) { entry.LoopUnique = 0; }

            // Liste aller Linien erstellen
            var linesHorizontal = new List<References.RefLpLine>(512);
            var linesVertical = new List<References.RefLpLine>(512);
            // Both diagonal directions share one list; later steps tell them apart only by their
            // geometry.
            var linesDiagonal = new List<References.RefLpLine>(512);

            // Variable for simple unique-ID
            int id = 0;

            // Union-find parent map keyed by line id; an id absent from the map is its own root,
            // and id 0 is reserved for connectors no line touched and is never stored.
            var parent = new Dictionary<int, int>(2048);

            // Returns the root of x's set, creating a one-element set on first sight. Example:
            // parent {1→2, 2→3, 3→3}; Find(1) walks 1→2→3, returns 3 and leaves 1 and 2 pointing
            // straight at 3.
            int Find(int x)
            {
                // Zero short-circuits before touching the map, so untouched connectors all resolve
                // to 0 and can never be merged into a group.
                if (x == 0)
                    return 0;

                // First sight of an id registers it as its own root, so Find works for ids that
                // were never passed to Union.
                if (!parent.TryGetValue(x, out var p))
                {
                    parent[x] = x;
                    return x;
                }

                int root = p;

                // Walks parent links upward until a node points at itself.
                while (root != parent[root])
                    root = parent[root];

                // Path compression: every node on the walked path is repointed at the root, so
                // later lookups along this chain take a single step.
                while (parent[x] != x)
                {
                    int next = parent[x];
                    parent[x] = root;
                    x = next;
                }

                return root;
            }

            void Union(int a, int b)
            {
                a = Find(a);
                b = Find(b);
                // A zero on either side means one end had no earlier line, so there is nothing to
                // merge.
                if (a == 0 || b == 0)
                    return;
                if (a != b)
                    parent[b] = a;
            }

            // Group by X for vertical connections
            var byX = new Dictionary<double, List<References.RefLpConnector>>();
            // Buckets use exact double keys, so connectors share a column only when their X values
            // are equal to the last bit; 120.0 and 120.0000001 fall into different columns.
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                if (!byX.TryGetValue(entry.LoopLocation.X, out var groupX))
                    byX[entry.LoopLocation.X] = groupX = new List<References.RefLpConnector>();

                groupX.Add(entry);
            }

            // Vertical Connection
            foreach (var group in byX.Values)
            {
                // A column with a single connector cannot form a vertical line.
                if (group.Count < 2)
                    continue;

                // Sorting by Y means only consecutive neighbours are paired. Example: connectors
                // at Y 10, 20 and 30 give pairs (10,20) and (20,30), never (10,30), so a middle
                // connector always splits the run.
                group.Sort((a, b) => a.LoopLocation.Y.CompareTo(b.LoopLocation.Y));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    // Pin 4 of the smaller-Y connector and pin 0 of the larger-Y one must both be
                    // '1'. LoopPins is indexed up to position 7 further down, so every connector
                    // needs at least eight characters there.
                    if (A.LoopPins[4] == '1' && B.LoopPins[0] == '1')
                    {
                        // The old group ids are read before both connectors are overwritten with
                        // the new id, so they can still be merged below.
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        // id rises only when a line is created, so line ids run 1, 2, 3 … within
                        // this call and never collide with the 0 used for untouched connectors.
                        id++;

                        // The line spans A's and B's exact locations; the +0 and -0 offsets leave
                        // the coordinates unchanged, which matters because later steps match line
                        // ends to connector locations by exact equality.
                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X, A.LoopLocation.Y + 0),
                            new System.Windows.Point(B.LoopLocation.X, B.LoopLocation.Y - 0)
                        )
                        { LoopUnique = id };

                        linesVertical.Add(line);

                        // A connector in the middle of a chain keeps only the last id it received;
                        // its earlier id stays reachable through the Union calls below.
                        A.LoopUnique = id;
                        B.LoopUnique = id;

                        // If the merge is refused, A and B still carry the new id, so they move
                        // into the new line's group while other members of their earlier groups
                        // stay apart.
                        if (ShouldUnion(A, B, 4, 0))
                        {
                            // Union with a zero id does nothing, so a connector that had no
                            // earlier line adds no link.
                            Union(id, uniqueA);
                            Union(id, uniqueB);
                        }
                    }
                }
            }


            //LoopPins[2]=> '1' And LoopPins[6]=> '1'
            // Group by Y for horizontal connections
            var byY = new Dictionary<double, List<References.RefLpConnector>>();
            // Rows are bucketed by exact Y value, with the same exact-equality rule as the columns
            // above.
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                if (!byY.TryGetValue(entry.LoopLocation.Y, out var groupY))
                    byY[entry.LoopLocation.Y] = groupY = new List<References.RefLpConnector>();

                groupY.Add(entry);
            }

            // Horizontal Connection
            foreach (var group in byY.Values)
            {
                if (group.Count < 2)
                    continue;

                // Sorted by X so A is always the left neighbour and only consecutive connectors
                // pair up.
                group.Sort((a, b) => a.LoopLocation.X.CompareTo(b.LoopLocation.X));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    // Pin 2 of the smaller-X connector and pin 6 of the larger-X connector must
                    // both be set.
                    if (A.LoopPins[2] == '1' && B.LoopPins[6] == '1')
                    {
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        id++;

                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X + 0, A.LoopLocation.Y),
                            new System.Windows.Point(B.LoopLocation.X - 0, B.LoopLocation.Y)
                        )
                        { LoopUnique = id };

                        linesHorizontal.Add(line);

                        A.LoopUnique = id;
                        B.LoopUnique = id;

                        // Pins 2 and 6 never equal 4, so here only the both-pins case blocks the
                        // merge.
                        if (ShouldUnion(A, B, 2, 6))
                        {
                            Union(id, uniqueA);
                            Union(id, uniqueB);
                        }
                    }
                }
            }


            // LoopPins[1]: '1' And LoopPins[5]
            // X + Y0
            var byXplusY = new Dictionary<double, List<References.RefLpConnector>>();
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                // Points with equal X+Y lie on one diagonal where Y falls as X rises; for example
                // (10,30), (20,20) and (30,10) all sum to 40 and share a bucket.
                double sum = entry.LoopLocation.X + entry.LoopLocation.Y;
                if (!byXplusY.TryGetValue(sum, out var group))
                    byXplusY[sum] = group = new List<References.RefLpConnector>();

                group.Add(entry);
            }

            //Diagonall assignment
            foreach (var group in byXplusY.Values)
            {
                if (group.Count < 2)
                    continue;

                // Within an X+Y bucket, sorting by X puts the smaller-X, larger-Y connector first
                // as A.
                group.Sort((a, b) => a.LoopLocation.X.CompareTo(b.LoopLocation.X));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    // Pin 1 on A and pin 5 on B must both be set for this diagonal.
                    if (A.LoopPins[1] == '1' && B.LoopPins[5] == '1')
                    {
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        id++;

                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X + 0, A.LoopLocation.Y - 0),
                            new System.Windows.Point(B.LoopLocation.X - 0, B.LoopLocation.Y + 0)
                        )
                        { LoopUnique = id };

                        linesDiagonal.Add(line);

                        A.LoopUnique = id;
                        B.LoopUnique = id;

                        // Diagonal lines merge unconditionally, without ShouldUnion, so even
                        // pin-to-pin diagonals join their ends' earlier groups.
                        Union(id, uniqueA);
                        Union(id, uniqueB);
                    }
                }
            }

            // LoopPins[3]: '1' And LoopPins[7]
            // X - Y
            var byX_Y = new Dictionary<double, List<References.RefLpConnector>>();
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                // Points with equal X−Y lie on a diagonal where Y rises with X; for example (10,0)
                // and (20,10) both give 10.
                double diff = entry.LoopLocation.X - entry.LoopLocation.Y;
                if (!byX_Y.TryGetValue(diff, out var group))
                    byX_Y[diff] = group = new List<References.RefLpConnector>();

                group.Add(entry);
            }

            //Diagonall assignment
            foreach (var group in byX_Y.Values)
            {
                if (group.Count < 2)
                    continue;

                group.Sort((a, b) => a.LoopLocation.X.CompareTo(b.LoopLocation.X));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    // A is the connector with the smaller X and smaller Y; it needs pin 3 and B
                    // needs pin 7.
                    if (A.LoopPins[3] == '1' && B.LoopPins[7] == '1')
                    {
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        id++;

                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X + 0, A.LoopLocation.Y + 0),
                            new System.Windows.Point(B.LoopLocation.X - 0, B.LoopLocation.Y - 0)
                        )
                        { LoopUnique = id };

                        linesDiagonal.Add(line);

                        A.LoopUnique = id;
                        B.LoopUnique = id;

                        Union(id, uniqueA);
                        Union(id, uniqueB);
                    }
                }
            }

            // Replace the provisional line IDs with the final connected-group IDs.
            // From this point onward, LoopUnique represents real connection groups.
            for (int i = 0; i < connectorsOrdered.Count; i++)
                connectorsOrdered[i].LoopUnique = Find(connectorsOrdered[i].LoopUnique);

            // Each line's id was itself a union-find key, so Find gives it the same root as the
            // connectors it touches.
            for (int i = 0; i < linesHorizontal.Count; i++)
                linesHorizontal[i].LoopUnique = Find(linesHorizontal[i].LoopUnique);

            for (int i = 0; i < linesVertical.Count; i++)
                linesVertical[i].LoopUnique = Find(linesVertical[i].LoopUnique);

            for (int i = 0; i < linesDiagonal.Count; i++)
                linesDiagonal[i].LoopUnique = Find(linesDiagonal[i].LoopUnique);

            //Get all lines in one list
            var allLines = new List<References.RefLpLine>(
                    linesHorizontal.Count + linesVertical.Count + linesDiagonal.Count
                );
            // The horizontal, vertical, diagonal order of allLines is the order in which
            // connection records are appended further down.
            allLines.AddRange(linesHorizontal);
            allLines.AddRange(linesVertical);
            allLines.AddRange(linesDiagonal);

            foreach (var line in allLines)
            {
                // A definition whose LoopLocation lies on a line takes that line's final group id;
                // one lying on several lines ends with the id of the last such line in allLines.
                // This must follow the Find pass, otherwise definitions would pick up provisional
                // line ids.
                var lines = Loops_FindLoopsOnLine(line.Start, line.End, definitions);
                for (int i = 0; i < lines.Count; i++)
                {
                    lines[i].LoopUnique = line.LoopUnique;
                }
            }

            //CACHE: Connection -> Connectors
            var linesHCache = linesHorizontal.GroupBy(l => l.LoopUnique).ToDictionary(g => g.Key, g => g.ToList());
            var linesVCache = linesVertical.GroupBy(l => l.LoopUnique).ToDictionary(g => g.Key, g => g.ToList());
            var linesDCache = linesDiagonal.GroupBy(l => l.LoopUnique).ToDictionary(g => g.Key, g => g.ToList());
            // Groups all connectors by final id, including group 0 for untouched ones, so each
            // definition reaches its connectors with one lookup.
            var connectorsUniqueCache = connectorsOrdered.GroupBy(l => l.LoopUnique).ToDictionary(g => g.Key, g => g.ToList());

            // For the time being, it is intended to get closer to Excel by only converting into the fill colors.
            // Finishing is done directly with LoopUnnique instead of the connection table.
            foreach (var definition in definitions)
            {
                // The style is looked up by name among the cached definitions; with no matching
                // name it is null and nothing is copied.
                var loop = Cache.G_CacheResources.G.xItemResourceColor
                    .Definitions
                    .FirstOrDefault(x => x.Name == definition.LoopDefinitionStyle);

                var lpUnique = definition.LoopUnique;

                // Zero is skipped, so a definition without a group never paints the pool of
                // untouched connectors in group 0.
                if (lpUnique != 0)
                {
                    if (connectorsUniqueCache.TryGetValue(lpUnique, out var currentGroup))
                    {
                        // When several definitions share a group, each overwrites the same four
                        // fields, so the last one in the definitions list wins.
                        foreach (var entry in currentGroup)
                        {
                            if (loop != null)
                            {
                                entry.LoopDefinitionGauge = definition.LoopGauge;
                                entry.LoopDefinitionDescription = loop.ContentDescription;
                                entry.LoopDefinitionPriority = loop.ContentPriority;
                                entry.LoopDefinitionStroke = loop.ContentStroke;
                            }
                        }
                    }
                }
            }

            // At the end, as an evaluation, all lines are tested against their intersections.
            for (int i = 0; i < linesHorizontal.Count; i++)
            {
                // Only horizontal–vertical pairs are tested here; each crossing is stored on the
                // horizontal line.
                for (int m = 0; m < linesVertical.Count; m++)
                {
                    System.Windows.Point intersection;
                    // Example: (0,10)-(20,10) and (5,0)-(5,30) cross at (5,10), which is neither
                    // end of the horizontal line, so it is added. The point is rounded to whole
                    // numbers first, so the endpoint exclusion matches endpoints on whole-number
                    // coordinates.
                    if (Loops_Intersection(linesHorizontal[i], linesVertical[m], out intersection) && linesHorizontal[i].Start != intersection && linesHorizontal[i].End != intersection)
                        linesHorizontal[i].Intersections.Add(intersection);
                }
            }

            // Only the first connector at each location enters the lookup. OrderBy is stable, so
            // among connectors at the same point the one earlier in the input wins and the others
            // gain no edges here.
            var connectorLookup = new Dictionary<System.Windows.Point, References.RefLpConnector>();
            foreach (var entry in connectorsOrdered)
            {
                if (!connectorLookup.ContainsKey(entry.LoopLocation))
                    connectorLookup.Add(entry.LoopLocation, entry);
            }

           

            stopwatch.Stop();

            foreach (var line in allLines)
            {
                // A line yields an edge and a record only when both of its ends coincide exactly
                // with connector locations.
                if (connectorLookup.TryGetValue(line.Start, out var start) && connectorLookup.TryGetValue(line.End, out var end))
                {
                    // The edge is added even when AddConnection skips the pair as a duplicate, so
                    // the neighbour lists stay complete.
                    AddConnectorEdge(start, end);
                    AddConnection(connections, start, end, line, definitions);
                }
            }

            //Result: List<RefLpConnector> with LoopUnique>Propertie filled 
            return connectorsOrdered;
        }

        /// <summary>
        /// Adds one record per unordered connector pair. The group id comes from the line, the
        /// style from the first definition sharing that id, and the cable data from whichever end
        /// is a cable connector, with start preferred.
        /// </summary>
        private static void AddConnection(
                    List<References.RefLpConnection> connections,
                    References.RefLpConnector start,
                    References.RefLpConnector end,
                    References.RefLpLine line,
                    List<References.RefLpDefinition> definitions)
        {
            // A pair with the same connector id on both ends would be a self-loop and is dropped.
            if (start == null || end == null || start.ConnectorUnique == end.ConnectorUnique)
                return;

            // Existing records are checked in both directions, so B–A after A–B is ignored and the
            // first line between a pair wins.
            if (connections.Any(x => IsSameConnection(x, start, end)))
                return;

            // The first definition with the line's group id supplies gauge and style; with none,
            // the record carries no loop definition data.
            var definition = definitions.FirstOrDefault(x => x.LoopUnique == line.LoopUnique);

            References.LpDefinitionReference description = null;
            if (definition != null)
            {
                description = Cache.G_CacheResources.G.xItemResourceColor.Definitions.FirstOrDefault(x => x.Name == definition.LoopDefinitionStyle);
            }

            // Uses the same start-first preference as CableUid and Cable below, so all cable
            // fields describe the same end.
            var cableIntersection = GetCableIntersectionConnector(start, end);
            var connection = new References.RefLpConnection
            {
                Start = start,
                End = end,
                Pid = start.Pid,
                LoopUnique = line.LoopUnique,
                CableUid = start.Element is References.RefLpCable ? start.CableUid : end.Element is References.RefLpCable ? end.CableUid : Guid.Empty,
                Cable = (start.Element as References.RefLpCable) ?? (end.Element as References.RefLpCable),
                CableIntersectionGenerated = cableIntersection?.Generated ?? "",
                CableIntersectionPid = cableIntersection?.Pid ?? Guid.Empty,
                CableIntersectionLocation = cableIntersection?.LoopLocation ?? new System.Windows.Point()
            };

            // Both are needed: a definition whose style name matches nothing in the cache leaves
            // the record's style fields unset.
            if (definition != null && description != null)
            {
                connection.LoopDefinitionGauge = definition.LoopGauge;
                connection.LoopDefinitionDescription = description.ContentDescription;
                connection.LoopDefinitionPriority = description.ContentPriority;
                connection.LoopDefinitionStroke = description.ContentStroke;
            }

            connections.Add(connection);
        }

        /// <summary>
        /// Returns start if its element is a cable, otherwise end if it is, otherwise null; the
        /// null-conditional checks let null ends fall through to null.
        /// </summary>
        private static References.RefLpConnector GetCableIntersectionConnector(
            References.RefLpConnector start,
            References.RefLpConnector end)
        {
            if (start?.Element is References.RefLpCable)
                return start;

            if (end?.Element is References.RefLpCable)
                return end;

            return null;
        }

        /// <summary>
        /// Direction-independent match: a record from X to Y equals both (X, Y) and (Y, X).
        /// </summary>
        private static bool IsSameConnection(References.RefLpConnection connection, References.RefLpConnector start, References.RefLpConnector end)
        {
            return (connection.StartUnique == start.ConnectorUnique && connection.EndUnique == end.ConnectorUnique)
                || (connection.StartUnique == end.ConnectorUnique && connection.EndUnique == start.ConnectorUnique);
        }

        /// <summary>
        /// Rebuilds the neighbour lists from the records. Every connector first gets an empty list,
        /// so edges not backed by a record disappear; edges are then added on each record's Start
        /// and End objects, which may lie outside the passed list.
        /// </summary>
        public static void ApplyConnectionsToConnectors(List<References.RefLpConnector> connectors, List<References.RefLpConnection> connections)
        {
            // With either list null nothing is touched, so the connectors keep their previous
            // neighbour lists.
            if (connectors == null || connections == null)
                return;

            foreach (var connector in connectors)
                connector.ConnectorsUnique = new List<Guid>();

            foreach (var connection in connections)
                AddConnectorEdge(connection.Start, connection.End);
        }

        /// <summary>
        /// Reruns the four-direction line search to locate loop lines, then intersects every line
        /// with each cable's segment. It returns only the new connectors, one per distinct crossing
        /// point per cable. The input connectors' LoopUnique values are overwritten along the way,
        /// and cables must not be null.
        /// </summary>
        public static List<References.RefLpConnector> Loops_Generate_Cabel_Intersections(List<References.RefLpConnector> connectors, List<References.RefLpCable> cables)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            //Reorder
            var connectorsOrdered = connectors
                 .OrderBy(x => x.LoopLocation.X)
                 .ThenBy(x => x.LoopLocation.Y)
                 .ToList();

            // Create lists of all lines
            var linesHorizontal = new List<References.RefLpLine>(512);
            var linesVertical = new List<References.RefLpLine>(512);
            var linesDiagonal = new List<References.RefLpLine>(512);


            // Variable for simple unique-ID
            int id = 0;


            // Parent map for the same union-find as in Loops_Update, local to this call.
            var parent = new Dictionary<int, int>(2048);

            // Same Find as in Loops_Update: 0 stays 0, unknown ids become their own root, paths
            // are compressed.
            int Find(int x)
            {
                if (x == 0)
                    return 0;

                if (!parent.TryGetValue(x, out var p))
                {
                    parent[x] = x;
                    return x;
                }

                int root = p;

                while (root != parent[root])
                    root = parent[root];

                while (parent[x] != x)
                {
                    int next = parent[x];
                    parent[x] = root;
                    x = next;
                }

                return root;
            }

            // Same Union: the first argument's root becomes the parent, zero ids are ignored.
            void Union(int a, int b)
            {
                a = Find(a);
                b = Find(b);
                if (a == 0 || b == 0)
                    return;
                if (a != b)
                    parent[b] = a;
            }

            // caching, group by X for Vertical connections
            var byX = new Dictionary<double, List<References.RefLpConnector>>();
            // Columns are bucketed by exact X, as in Loops_Update.
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                if (!byX.TryGetValue(entry.LoopLocation.X, out var groupX))
                    byX[entry.LoopLocation.X] = groupX = new List<References.RefLpConnector>();

                groupX.Add(entry);
            }



            // Vertical Connection
            foreach (var group in byX.Values)
            {
                if (group.Count < 2)
                    continue;

                group.Sort((a, b) => a.LoopLocation.Y.CompareTo(b.LoopLocation.Y));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    if (A.LoopPins[4] == '1' && B.LoopPins[0] == '1')
                    {
                        // LoopUnique is not reset at the start of this method, so whatever values
                        // the connectors already carry enter these Union calls as keys next to the
                        // new line ids.
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        id++;

                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X, A.LoopLocation.Y + 0),
                            new System.Windows.Point(B.LoopLocation.X, B.LoopLocation.Y - 0)
                        )
                        { LoopUnique = id };

                        linesVertical.Add(line);

                        A.LoopUnique = id;
                        B.LoopUnique = id;

                        // No ShouldUnion check here: every vertical line merges with its ends'
                        // earlier groups, pins included.
                        Union(id, uniqueA);
                        Union(id, uniqueB);
                    }
                }
            }


            //LoopPins[2]=> '1' And LoopPins[6]=> '1'
            // caching, group by Y for Horizontal connections
            var byY = new Dictionary<double, List<References.RefLpConnector>>();
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                if (!byY.TryGetValue(entry.LoopLocation.Y, out var groupY))
                    byY[entry.LoopLocation.Y] = groupY = new List<References.RefLpConnector>();

                groupY.Add(entry);
            }

            // Horizontal Connection
            foreach (var group in byY.Values)
            {
                if (group.Count < 2)
                    continue;

                group.Sort((a, b) => a.LoopLocation.X.CompareTo(b.LoopLocation.X));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    if (A.LoopPins[2] == '1' && B.LoopPins[6] == '1')
                    {
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        id++;

                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X + 0, A.LoopLocation.Y),
                            new System.Windows.Point(B.LoopLocation.X - 0, B.LoopLocation.Y)
                        )
                        { LoopUnique = id };

                        linesHorizontal.Add(line);

                        A.LoopUnique = id;
                        B.LoopUnique = id;


                        Union(id, uniqueA);
                        Union(id, uniqueB);
                    }
                }
            }


            // LoopPins[1]: '1' And LoopPins[5]
            // X + Y0
            var byXplusY = new Dictionary<double, List<References.RefLpConnector>>();
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                double sum = entry.LoopLocation.X + entry.LoopLocation.Y;
                if (!byXplusY.TryGetValue(sum, out var group))
                    byXplusY[sum] = group = new List<References.RefLpConnector>();

                group.Add(entry);
            }
            //Diagonall assignment
            foreach (var group in byXplusY.Values)
            {
                if (group.Count < 2)
                    continue;

                group.Sort((a, b) => a.LoopLocation.X.CompareTo(b.LoopLocation.X));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    if (A.LoopPins[1] == '1' && B.LoopPins[5] == '1')
                    {
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        id++;

                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X + 0, A.LoopLocation.Y - 0),
                            new System.Windows.Point(B.LoopLocation.X - 0, B.LoopLocation.Y + 0)
                        )
                        { LoopUnique = id };

                        linesDiagonal.Add(line);

                        A.LoopUnique = id;
                        B.LoopUnique = id;


                        Union(id, uniqueA);
                        Union(id, uniqueB);
                    }
                }
            }

            // LoopPins[3]: '1' And LoopPins[7]
            // X - Y
            var byX_Y = new Dictionary<double, List<References.RefLpConnector>>();
            for (int i = 0; i < connectorsOrdered.Count; i++)
            {
                var entry = connectorsOrdered[i];
                double diff = entry.LoopLocation.X - entry.LoopLocation.Y;
                if (!byX_Y.TryGetValue(diff, out var group))
                    byX_Y[diff] = group = new List<References.RefLpConnector>();

                group.Add(entry);
            }
            //Diagonall assignment
            foreach (var group in byX_Y.Values)
            {
                if (group.Count < 2)
                    continue;

                group.Sort((a, b) => a.LoopLocation.X.CompareTo(b.LoopLocation.X));

                for (int i = 0; i < group.Count - 1; i++)
                {
                    var A = group[i];
                    var B = group[i + 1];

                    if (A.LoopPins[3] == '1' && B.LoopPins[7] == '1')
                    {
                        int uniqueA = A.LoopUnique;
                        int uniqueB = B.LoopUnique;

                        id++;

                        var line = new References.RefLpLine(
                            new System.Windows.Point(A.LoopLocation.X + 0, A.LoopLocation.Y + 0),
                            new System.Windows.Point(B.LoopLocation.X - 0, B.LoopLocation.Y - 0)
                        )
                        { LoopUnique = id };

                        linesDiagonal.Add(line);

                        A.LoopUnique = id;
                        B.LoopUnique = id;


                        Union(id, uniqueA);
                        Union(id, uniqueB);
                    }
                }
            }



            // Final group ids are written back onto the caller's connectors and onto the lines.
            for (int i = 0; i < connectorsOrdered.Count; i++)
                connectorsOrdered[i].LoopUnique = Find(connectorsOrdered[i].LoopUnique);

            for (int i = 0; i < linesVertical.Count; i++)
                linesVertical[i].LoopUnique = Find(linesVertical[i].LoopUnique);

            for (int i = 0; i < linesHorizontal.Count; i++)
                linesHorizontal[i].LoopUnique = Find(linesHorizontal[i].LoopUnique);

            for (int i = 0; i < linesDiagonal.Count; i++)
                linesDiagonal[i].LoopUnique = Find(linesDiagonal[i].LoopUnique);



            //Get all lines in one list
            var allLines = new List<References.RefLpLine>(
                    linesHorizontal.Count + linesVertical.Count + linesDiagonal.Count
                );
            allLines.AddRange(linesHorizontal);
            allLines.AddRange(linesVertical);
            allLines.AddRange(linesDiagonal);

            // Collects results across all cables; each cable's points are deduplicated separately,
            // so one point crossed by two cables yields two connectors.
            var newConnectors = new List<References.RefLpConnector>();

            // Evaluate intersections with cables
            for (int f = 0; f < cables.Count; f++)
            {
                // Each cable's intersection list is emptied on every run.
                cables[f].LoopIntersections.Clear();
                var cableIntersectionConnectors = new List<References.RefLpConnector>();
                // Keyed by cable id and rounded location, so several lines crossing this cable at
                // the same point become one connector.
                var byCableLocation = new Dictionary<string, References.RefLpConnector>();

                for (int i = 0; i < allLines.Count; i++)
                {
                    System.Windows.Point intersection;
                    // Only the cable's first two points form its segment. Crossings exactly at
                    // either of those points are skipped; for example a cable from (0,0) to
                    // (0,100) hit at (0,0) gets no connector.
                    if (Loops_IntersectionWithCable(cables[f], allLines[i], out intersection) && cables[f].Points[0] != intersection && cables[f].Points[1] != intersection)
                    {
                        // Create a new connector at the intersection
                        var newConnector = CreateCableIntersectionConnector(cables[f], allLines[i], intersection);
                        // A null result means the line matched none of the four directions, so no
                        // connector is made.
                        if (newConnector != null)
                            AddOrMergeCableIntersectionConnector(cableIntersectionConnectors, byCableLocation, newConnector);
                    }
                }

                // Names are assigned after merging, so each distinct crossing point receives
                // exactly one name.
                AssignCableIntersectionNames(cables[f], cableIntersectionConnectors);
                newConnectors.AddRange(cableIntersectionConnectors);
            }

            stopwatch.Stop();

            return newConnectors;
        }

        /// <summary>
        /// Gives this cable's crossing connectors names from the cable's text, in order of rounded
        /// X then Y. Example: names "X1, X2" and three connectors at X 10, 20 and 30 give X1, X2
        /// and "".
        /// </summary>
        private static void AssignCableIntersectionNames(
            References.RefLpCable cable,
            List<References.RefLpConnector> connectors)
        {
            // On early return the connectors keep the cable's Generated value copied in
            // CreateCableIntersectionConnector.
            if (cable == null || connectors == null || connectors.Count == 0)
                return;

            var names = GetCableIntersectionNames(cable);
            // Rounding to whole numbers keeps tiny coordinate differences from changing the naming
            // order.
            var orderedConnectors = connectors
                .OrderBy(x => Math.Round(x.LoopLocation.X, 0))
                .ThenBy(x => Math.Round(x.LoopLocation.Y, 0))
                .ToList();

            // Connectors beyond the number of names get an empty string, replacing the cable name
            // they were created with.
            for (int i = 0; i < orderedConnectors.Count; i++)
                orderedConnectors[i].Generated = i < names.Count ? names[i] : "";
        }

        /// <summary>
        /// Picks the first usable text among LoopStartpoint, LoopMark and LoopIntersectionsText and
        /// splits it into names.
        /// </summary>
        private static List<string> GetCableIntersectionNames(References.RefLpCable cable)
        {
            if (cable == null)
                return new List<string>();

            // A LoopStartpoint of "?" counts as missing, so the chain falls through to LoopMark.
            string source = !string.IsNullOrWhiteSpace(cable.LoopStartpoint) && cable.LoopStartpoint != "?"
                ? cable.LoopStartpoint
                : !string.IsNullOrWhiteSpace(cable.LoopMark)
                    ? cable.LoopMark
                    : !string.IsNullOrWhiteSpace(cable.LoopIntersectionsText)
                        ? cable.LoopIntersectionsText
                        : "";

            if (string.IsNullOrWhiteSpace(source))
                return new List<string>();

            // Example: " A , ,B" splits into " A ", " ", "B", trims and drops the blank one,
            // giving ["A", "B"].
            return source
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
        }

        /// <summary>
        /// Keeps one connector per cable and location; a second crossing at the same point only
        /// adds its pins to the one already stored.
        /// </summary>
        private static void AddOrMergeCableIntersectionConnector(
            List<References.RefLpConnector> connectors,
            Dictionary<string, References.RefLpConnector> byCableLocation,
            References.RefLpConnector newConnector)
        {
            // Example key: "<cable guid>|120|45"; intersection points are whole numbers, so the
            // text carries no decimal separator.
            string key = newConnector.CableUid.ToString() + "|" + newConnector.LoopLocation.X.ToString() + "|" + newConnector.LoopLocation.Y.ToString();

            if (byCableLocation.TryGetValue(key, out var existingConnector))
            {
                // The first connector's location, name and Pid stay as they are; only the pin
                // string is combined.
                existingConnector.LoopPins = MergeLoopPins(existingConnector.LoopPins, newConnector.LoopPins);
                return;
            }

            byCableLocation[key] = newConnector;
            connectors.Add(newConnector);
        }

        /// <summary>
        /// Bitwise OR of two pin strings, always eight characters long. Null or short input counts
        /// as '0' at missing positions, and any character other than '1' counts as unset. Example:
        /// "10001000" merged with "00100010" gives "10101010".
        /// </summary>
        private static string MergeLoopPins(string first, string second)
        {
            char[] result = "00000000".ToCharArray();

            for (int i = 0; i < result.Length; i++)
            {
                bool firstSet = first != null && first.Length > i && first[i] == '1';
                bool secondSet = second != null && second.Length > i && second[i] == '1';
                result[i] = firstSet || secondSet ? '1' : '0';
            }

            return new string(result);
        }

        /// <summary>
        /// Builds a connector at the crossing that belongs to the cable: it copies the cable's Pid,
        /// Generated and Uid and sets Element to the cable, which is what
        /// IsPassThroughIntersections later recognises.
        /// </summary>
        private static References.RefLpConnector CreateCableIntersectionConnector(
                    References.RefLpCable cable,
                    References.RefLpLine line,
                    System.Windows.Point intersection)
        {
            // An empty pin string means the line's direction is unknown, and no connector is
            // created.
            string loopPins = GetLineLoopPins(line);
            if (string.IsNullOrEmpty(loopPins))
                return null;

            return new References.RefLpConnector
            {
                Pid = cable.Pid,
                LoopLocation = intersection,
                LoopPins = loopPins,
                Generated = cable.Generated,
                CableUid = cable.Uid,
                Element = cable
            };
        }

        /// <summary>
        /// Returns the pin pair a line of this direction uses, matching the pins tested during line
        /// detection: vertical 0/4, horizontal 2/6, X+Y diagonal 1/5, X−Y diagonal 3/7.
        /// </summary>
        private static string GetLineLoopPins(References.RefLpLine line)
        {
            // The vertical test comes first, so a zero-length line with equal Start and End would
            // also get vertical pins.
            if (line.Start.X == line.End.X) return "10001000";
            if (line.Start.Y == line.End.Y) return "00100010";
            if (line.Start.X + line.Start.Y == line.End.X + line.End.Y) return "01000100";
            if (line.Start.X - line.Start.Y == line.End.X - line.End.Y) return "00010001";
            return "";
        }

        /// <summary>
        /// Parametric segment intersection: t is the position along line1 and u along line2, and
        /// both must lie in [0,1] inclusive, so touching ends count as crossings.
        /// </summary>
        private static bool Loops_Intersection(References.RefLpLine line1, References.RefLpLine line2, out System.Windows.Point intersection)
        {
            intersection = new System.Windows.Point();
            double x1 = line1.Start.X, y1 = line1.Start.Y, x2 = line1.End.X, y2 = line1.End.Y;
            double x3 = line2.Start.X, y3 = line2.Start.Y, x4 = line2.End.X, y4 = line2.End.Y;

            double denominator = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);
            // A near-zero denominator means parallel or collinear segments; these report no
            // intersection even when they overlap.
            if (Math.Abs(denominator) < 1e-10)
                return false;

            // Example: line1 (0,10)-(20,10) and line2 (5,0)-(5,30) give denominator 600, t =
            // 150/600 = 0.25 and u = 200/600 ≈ 0.33, so the point is (0 + 0.25·20, 10) = (5,10).
            double t = ((x1 - x3) * (y3 - y4) - (y1 - y3) * (x3 - x4)) / denominator;
            double u = ((x1 - x3) * (y1 - y2) - (y1 - y3) * (x1 - x2)) / denominator;

            if (t >= 0 && t <= 1 && u >= 0 && u <= 1)
            {
                double x = x1 + t * (x2 - x1);
                double y = y1 + t * (y2 - y1); 
                // Math.Round uses round-half-to-even by default, so 4.5 becomes 4 and 5.5 becomes
                // 6.
                intersection.X = (int) Math.Round(x);
                intersection.Y = (int) Math.Round(y);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as Loops_Intersection, with the cable's first two points as the first segment;
        /// any further cable points are ignored, and the cable needs at least two.
        /// </summary>
        private static bool Loops_IntersectionWithCable(References.RefLpCable line1, References.RefLpLine line2, out System.Windows.Point intersection)
        {
            intersection = new System.Windows.Point();
            double x1 = line1.Points[0].X, y1 = line1.Points[0].Y, x2 = line1.Points[1].X, y2 = line1.Points[1].Y;
            double x3 = line2.Start.X, y3 = line2.Start.Y, x4 = line2.End.X, y4 = line2.End.Y;

            double denominator = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);
            if (Math.Abs(denominator) < 1e-10)
                return false;

            double t = ((x1 - x3) * (y3 - y4) - (y1 - y3) * (x3 - x4)) / denominator;
            double u = ((x1 - x3) * (y1 - y2) - (y1 - y3) * (x1 - x2)) / denominator;

            if (t >= 0 && t <= 1 && u >= 0 && u <= 1)
            {
                double x = x1 + t * (x2 - x1);
                double y = y1 + t * (y2 - y1);
                intersection.X = (int)Math.Round(x);
                intersection.Y = (int)Math.Round(y);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Linear scan that returns the definition objects lying on the segment, in their original
        /// order.
        /// </summary>
        public static List<References.RefLpDefinition> Loops_FindLoopsOnLine(System.Windows.Point start, System.Windows.Point end, List<References.RefLpDefinition> loops)
        {
            var results = new List<References.RefLpDefinition>();

            foreach (var loop in loops)
            {
                if (Loops_PointIsOnLineSegment(loop.LoopLocation, start, end))
                    results.Add(loop);
            }

            return results;
        }

        /// <summary>
        /// A point counts as on the segment when it is collinear within tolerance and inside the
        /// segment's bounding box.
        /// </summary>
        private static bool Loops_PointIsOnLineSegment(System.Windows.Point point, System.Windows.Point start, System.Windows.Point end)
        {
            // Calculate whether the point is within the line segment
            double den_x = end.X - start.X;
            double den_y = end.Y - start.Y;
            double num_x = point.X - start.X;
            double num_y = point.Y - start.Y;
            // The cross product is compared against an absolute 0.001, so the test gets stricter
            // relative to longer segments. Example: start (0,0), end (10,10), point (5,6) gives
            // 5·10 − 6·10 = −10 and fails.
            if (Math.Abs(num_x * den_y - num_y * den_x) > 0.001)
                return false;

            double minX = Math.Min(start.X, end.X);
            double maxX = Math.Max(start.X, end.X);
            double minY = Math.Min(start.Y, end.Y);
            double maxY = Math.Max(start.Y, end.Y);

            // Inclusive box test; for a zero-length segment the cross product is always 0, so only
            // a point exactly at start passes.
            return (point.X >= minX && point.X <= maxX && point.Y >= minY && point.Y <= maxY);
        }

        /// <summary>
        /// Passes null for the record list, so reference links become neighbour edges only.
        /// </summary>
        public static void Loops_References(
                   List<References.RefLpConnector> connectors,
                   List<References.RefLpConnector> connectorsBefore,
                   List<References.RefLpConnector> connectorsAfter)
        {
            Loops_References(connectors, connectorsBefore, connectorsAfter, null);
        }

        /// <summary>
        /// Links reference symbols that share a LinkingKey across the previous, current and next
        /// connector lists. A base symbol links to all others with its key; a non-base symbol links
        /// to the base if one exists, otherwise to a partner chosen in its sequence chain.
        /// </summary>
        public static void Loops_References(
                    List<References.RefLpConnector> connectors,
                    List<References.RefLpConnector> connectorsBefore,
                    List<References.RefLpConnector> connectorsAfter,
                    List<References.RefLpConnection> connections)
        {
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                // Only current-list linking connectors are processed, left to right on rounded
                // coordinates; because duplicate pairs are skipped, this order decides which end
                // becomes Start.
                var orderedConnectors = connectors
                    .Where(x => x.Element is References.RefLpLinking)
                    .OrderBy(x => Math.Round(x.LoopLocation.X, 0))
                    .ThenBy(x => Math.Round(x.LoopLocation.Y, 0))
                    .ToList();

                // Role tags the source list: 0 for connectorsBefore, 1 for current connectors, 2
                // for connectorsAfter. The lookup keeps each key's entries in that order.
                var endpointLookup = connectorsBefore
                    .Where(x => x.Element is References.RefLpLinking)
                    .Select(x => new { Endpoint = x, Role = 0 })
                    .Concat(connectors
                        .Where(x => x.Element is References.RefLpLinking)
                        .Select(x => new { Endpoint = x, Role = 1 }))
                    .Concat(connectorsAfter
                        .Where(x => x.Element is References.RefLpLinking)
                        .Select(x => new { Endpoint = x, Role = 2 }))
                    .ToLookup(x => ((References.RefLpLinking)x.Endpoint.Element).LinkingKey);

                // For each key, the first endpoint flagged as base, searching previous, then
                // current, then next entries; null when the key has no base.
                var uniqueEndpointLookup = endpointLookup
                    .Select(g => new
                    {
                        Key = g.Key,
                        base_ = g.Select(x => x.Endpoint).FirstOrDefault(r => ((References.RefLpLinking)r.Element).LinkingBase)
                    })
                    .ToDictionary(
                        x => x.Key,
                        x => x.base_
                    );

                foreach (var item in orderedConnectors)
                {
                    var link = item.Element as References.RefLpLinking;
                    if (link == null)
                        continue;

                    var p0 = item.LoopLocation;
                    var key = link.LinkingKey;
                    // The key is always present because the item itself was added under it as a
                    // Role 1 entry.
                    var endpoints = endpointLookup[key];

                    // A base symbol links to every endpoint that shares its key.
                    if (link.LinkingBase)
                    {
                        // A base symbol is linked to every other symbol with the same key.
                        var candidates = endpoints
                            .Where(x => x.Role != 1 || x.Endpoint.LoopLocation != p0)
                            .Select(x => x.Endpoint)
                            .Distinct()
                            .ToList();

                        // The filter drops current-list entries at the base's own location, which
                        // removes the base itself; entries from the previous and next lists stay
                        // even at the same coordinates.
                        foreach (var other in candidates)
                            AddReferenceConnection(connections, item, other);
                    }
                    else
                    {
                        // Whenever the key has a base anywhere, a non-base symbol links only to
                        // that base and skips the chain logic.
                        if (uniqueEndpointLookup.TryGetValue(key, out var lookupResult) && lookupResult != null)
                        {
                            AddReferenceConnection(connections, item, lookupResult);
                            continue;
                        }

                        // Without a base symbol the reference symbols form a chain.
                        var before = endpoints
                            .Where(x => x.Role == 0)
                            .Select(x => x.Endpoint)
                            .Concat(endpoints
                                .Where(x => x.Role == 1 && x.Endpoint.LoopLocation != p0 && ((References.RefLpLinking)x.Endpoint.Element).Sequence < link.Sequence)
                                .Select(x => x.Endpoint)
                                .OrderBy(x => ((References.RefLpLinking)x.Element).Sequence))
                            .ToList();

                        // After holds current-list symbols with a higher Sequence in ascending
                        // order, followed by all next-list symbols.
                        var after = endpoints
                            .Where(x => x.Role == 1 && x.Endpoint.LoopLocation != p0 && ((References.RefLpLinking)x.Endpoint.Element).Sequence > link.Sequence)
                            .Select(x => x.Endpoint)
                            .OrderBy(x => ((References.RefLpLinking)x.Element).Sequence)
                            .Concat(endpoints
                                .Where(x => x.Role == 2 && x.Endpoint.LoopLocation != p0)
                                .Select(x => x.Endpoint))
                            .ToList();

                        // Odd before-count links backward, even links forward. Example: one
                        // previous symbol and current sequences 1, 2, 3. Symbol 1 has before
                        // [prev], links to prev; symbol 2 has before [prev, 1], links to 3; symbol
                        // 3 has before [prev, 1, 2], links to 2. Resulting pairs: prev–1 and 2–3.
                        var linkEndpoint = before.Count % 2 != 0
                            ? before.LastOrDefault()
                            : after.FirstOrDefault();

                        // With no candidate on the chosen side the symbol stays unlinked.
                        if (linkEndpoint != null)
                            AddReferenceConnection(connections, item, linkEndpoint);
                    }
                }
            }
            catch
            {
            }

            stopwatch.Stop();
        }

        /// <summary>
        /// Wires a reference link as a neighbour edge and, when a record list is given, adds a
        /// record with fixed reference styling.
        /// </summary>
        private static void AddReferenceConnection(
            List<References.RefLpConnection> connections,
            References.RefLpConnector start,
            References.RefLpConnector end)
        {
            if (start == null || end == null || start.ConnectorUnique == end.ConnectorUnique)
                return;

            // The edge is added before the list check, so the overload without records still
            // connects the graph.
            AddConnectorEdge(start, end);

            if (connections == null)
                return;

            if (connections.Any(x => IsSameConnection(x, start, end)))
                return;

            // The group id falls back to the end's id when the start has none.
            connections.Add(new References.RefLpConnection
            {
                Start = start,
                End = end,
                Pid = start.Pid,
                LoopUnique = start.LoopUnique != 0 ? start.LoopUnique : end.LoopUnique,
                LoopDefinitionDescription = "Reference",
                LoopDefinitionPriority = 0,
                LoopDefinitionStroke = System.Windows.Media.Brushes.Goldenrod
            });
        }

        /// <summary>
        /// Removes corners, angles and linking symbols from the neighbour graph only, joining their
        /// neighbours directly.
        /// </summary>
        public static void CleanupPassThroughForConnectors(List<References.RefLpConnector> connectorsFinished)
        {
            CollapsePassThroughConnectors(connectorsFinished, IsPassThroughConnector);
        }

        /// <summary>
        /// These element types only route a line and carry no endpoint of their own.
        /// </summary>
        private static bool IsPassThroughConnector(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpCorner
                || connector.Element is References.RefLpAngle
                || connector.Element is References.RefLpLinking;
        }

        /// <summary>
        /// Kabelkreuzungen bleiben im Connector-Graph sichtbar, werden nach
        /// den Evaluierungen aber als Durchgangspunkte entfernt/verbunden.
        /// </summary>
        public static void CleanupPassThroughForIntersections(
             List<References.RefLpConnector> connectorsFinished)
        {
            // Same collapse as for corners, applied to cable crossing connectors.
            CollapsePassThroughConnectors(connectorsFinished, IsPassThroughIntersections);
        }

        /// <summary>
        /// Crossing connectors created by CreateCableIntersectionConnector have the cable as
        /// Element, so this test picks them out.
        /// </summary>
        private static bool IsPassThroughIntersections(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpCable;
        }


        /// <summary>
        /// Like CleanupPassThroughForConnectors, but also collapses the RefLpConnection records.
        /// </summary>
        public static void CleanupPassThroughForConnectors(
            List<References.RefLpConnector> connectorsFinished,
            List<References.RefLpConnection> connections)
        {
            // Collapses the record list and then rebuilds neighbour lists from the surviving
            // records.
            CollapsePassThroughConnections(connectorsFinished, connections, IsPassThroughConnector);
        }

        public static void CleanupPassThroughForIntersections(
            List<References.RefLpConnector> connectorsFinished,
            List<References.RefLpConnection> connections)
        {
            CollapsePassThroughConnections(connectorsFinished, connections, IsPassThroughIntersections);
        }

        /// <summary>
        /// Repeatedly removes the first pass-through connector and joins all its neighbours
        /// pairwise with new records carrying over style and cable data. Afterwards connectors with
        /// no record are dropped and the neighbour lists are rebuilt from the records.
        /// </summary>
        private static void CollapsePassThroughConnections(
            List<References.RefLpConnector> connectors,
            List<References.RefLpConnection> connections,
            Func<References.RefLpConnector, bool> isPassThrough)
        {
            if (connectors == null || connections == null || connectors.Count == 0)
                return;

            // Normalising first removes dangling and duplicate records, so they cannot produce
            // phantom neighbours.
            NormalizeConnections(connectors, connections);

            bool changed;

            do
            {
                changed = false;

                // Each round removes the chosen connector, so the loop runs once per pass-through
                // connector and ends when none is left.
                var passThrough = connectors.FirstOrDefault(isPassThrough);
                if (passThrough == null)
                    break;

                var passThroughConnections = connections
                    .Where(x => x.StartUnique == passThrough.ConnectorUnique
                         || x.EndUnique == passThrough.ConnectorUnique)
                    .ToList();

                // The other ends, deduplicated by id; a record looping back to the pass-through
                // itself contributes nothing.
                var others = passThroughConnections
                    .Select(x => x.StartUnique == passThrough.ConnectorUnique ? x.End : x.Start)
                    .Where(x => x != null && x.ConnectorUnique != passThrough.ConnectorUnique)
                    .GroupBy(x => x.ConnectorUnique)
                    .Select(g => g.First())
                    .ToList();

                // Marks the new records when any joined neighbour belongs to a component, which
                // RemoveComponentConnectors later uses to drop them.
                var collapsedWithComponentConnector = others.Any(x => x.Parent is References.RefLpComponent);

                // Old records are removed before new ones are added, so the duplicate check only
                // sees records that do not touch this connector.
                connections.RemoveAll(x => x.StartUnique == passThrough.ConnectorUnique
                                         || x.EndUnique == passThrough.ConnectorUnique);

                // Every neighbour pair gets a record: 2 neighbours give 1, 3 give 3, n give
                // n(n−1)/2. A connector with a single neighbour adds none, and that neighbour may
                // be left with no record.
                for (int i = 0; i < others.Count; i++)
                {
                    for (int m = i + 1; m < others.Count; m++)
                    {
                        AddCollapsedConnection(
                            connections,
                            others[i],
                            others[m],
                            passThroughConnections,
                            collapsedWithComponentConnector);
                    }
                }

                // The connector is removed by id, so any duplicate objects sharing that id go too.
                connectors.RemoveAll(x => x.ConnectorUnique == passThrough.ConnectorUnique);

                // Normalising again removes anything still pointing at the removed connector
                // before the next round picks a new one.
                NormalizeConnections(connectors, connections);
                changed = true;

            } while (changed);

            // Connectors without any remaining record are removed, including ones that had none
            // from the start.
            connectors.RemoveAll(x => !connections.Any(c =>
                c.StartUnique == x.ConnectorUnique ||
                c.EndUnique == x.ConnectorUnique));
            // The neighbour lists are rebuilt only from the surviving records, so the graph and
            // the record list end in step.
            ApplyConnectionsToConnectors(connectors, connections);
        }

        /// <summary>
        /// Builds one record replacing the path through a removed connector, taking style and cable
        /// data from the records that touched it.
        /// </summary>
        private static void AddCollapsedConnection(
            List<References.RefLpConnection> connections,
            References.RefLpConnector start,
            References.RefLpConnector end,
            List<References.RefLpConnection> sourceConnections,
            bool collapsedWithComponentConnector)
        {
            if (start == null || end == null || start.ConnectorUnique == end.ConnectorUnique)
                return;

            // An existing record between the two neighbours wins and keeps its own style.
            if (connections.Any(x => IsSameConnection(x, start, end)))
                return;

            // The highest-priority source with a description or gauge supplies the style;
            // OrderByDescending is stable, so ties keep list order.
            var descriptionSource = sourceConnections
                .OrderByDescending(x => x.LoopDefinitionPriority)
                .FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.LoopDefinitionDescription)
                                  || !string.IsNullOrWhiteSpace(x.LoopDefinitionGauge));

            // Cable data comes from the first source record with a cable id, whichever connection
            // it is.
            var cableSource = sourceConnections.FirstOrDefault(x => GetConnectionCableUid(x) != Guid.Empty);

            var collapsed = new References.RefLpConnection
            {
                Start = start,
                End = end,
                Pid = start.Pid,
                LoopUnique = descriptionSource?.LoopUnique ?? 0,
                CableUid = cableSource?.CableUid ?? Guid.Empty,
                Cable = cableSource?.Cable,
                CableIntersectionGenerated = cableSource?.CableIntersectionGenerated ?? "",
                CableIntersectionPid = cableSource?.CableIntersectionPid ?? Guid.Empty,
                CableIntersectionLocation = cableSource?.CableIntersectionLocation ?? new System.Windows.Point(),
                CollapsedFromPassThrough = true,
                CollapsedWithComponentConnector = collapsedWithComponentConnector
            };

            if (descriptionSource != null)
            {
                collapsed.LoopDefinitionGauge = descriptionSource.LoopDefinitionGauge;
                collapsed.LoopDefinitionDescription = descriptionSource.LoopDefinitionDescription;
                collapsed.LoopDefinitionPriority = descriptionSource.LoopDefinitionPriority;
                collapsed.LoopDefinitionStroke = descriptionSource.LoopDefinitionStroke;
            }

            connections.Add(collapsed);
        }

        /// <summary>
        /// Removes records with missing ends, empty ids, self-loops, ends not in the connector
        /// list, or a pair already seen in either direction.
        /// </summary>
        private static void NormalizeConnections(
            List<References.RefLpConnector> connectors,
            List<References.RefLpConnection> connections)
        {
            // Ids present in the connector list; records pointing outside it are removed.
            var validIds = connectors.Select(x => x.ConnectorUnique).ToHashSet();
            var seen = new HashSet<string>();

            // RemoveAll tests records in list order and the seen.Add call is last in the chain, so
            // only otherwise-valid records register a key and the first record per pair is kept.
            connections.RemoveAll(x =>
                x.Start == null ||
                x.End == null ||
                x.StartUnique == Guid.Empty ||
                x.EndUnique == Guid.Empty ||
                x.StartUnique == x.EndUnique ||
                !validIds.Contains(x.StartUnique) ||
                !validIds.Contains(x.EndUnique) ||
                !seen.Add(GetConnectionKey(x.StartUnique, x.EndUnique)));
        }

        /// <summary>
        /// Orders the two ids by ordinal string comparison, so A|B and B|A give the same key.
        /// </summary>
        private static string GetConnectionKey(Guid first, Guid second)
        {
            return string.CompareOrdinal(first.ToString(), second.ToString()) < 0
                ? first + "|" + second
                : second + "|" + first;
        }

        /// <summary>
        /// Normalises the records and rebuilds neighbour lists from them; cycles stay in place,
        /// since only the connector-only overload breaks them.
        /// </summary>
        public static void CleanupConnectionLoops(List<References.RefLpConnector> connectorsFinished, List<References.RefLpConnection> connections)
        {
            if (connectorsFinished == null || connections == null)
                return;

            NormalizeConnections(connectorsFinished, connections);
            ApplyConnectionsToConnectors(connectorsFinished, connections);
        }

        /// <summary>
        /// Graph-only collapse: repeatedly removes the first pass-through connector and connects
        /// each pair of its neighbours, then drops connectors left without neighbours.
        /// </summary>
        private static void CollapsePassThroughConnectors(
            List<References.RefLpConnector> connectors,
            Func<References.RefLpConnector, bool> isPassThrough)
        {
            if (connectors == null || connectors.Count == 0)
                return;

            NormalizeConnectorGraph(connectors);

            bool changed;

            do
            {
                changed = false;

                // Rebuilt every round because the connector list shrinks; the first object wins
                // for duplicate ids.
                var byId = connectors
                    .GroupBy(x => x.ConnectorUnique)
                    .ToDictionary(g => g.Key, g => g.First());

                // The first remaining match in list order is taken each round, and the loop ends
                // when none is left.
                var passThrough = connectors.FirstOrDefault(isPassThrough);
                if (passThrough == null)
                    break;

                // Neighbours come from both directions: connectors listing this one and this one's
                // own list, limited to ids still present.
                var neighbours = connectors
                    .Where(c => c.ConnectorsUnique != null && c.ConnectorsUnique.Contains(passThrough.ConnectorUnique))
                    .Select(c => c.ConnectorUnique)
                    .Concat(passThrough.ConnectorsUnique ?? new List<Guid>())
                    .Where(id => id != passThrough.ConnectorUnique && byId.ContainsKey(id))
                    .Distinct()
                    .ToList();

                // Example: a corner with neighbours A, B and D gains edges A–B, A–D and B–D before
                // it is removed.
                for (int i = 0; i < neighbours.Count; i++)
                {
                    for (int m = i + 1; m < neighbours.Count; m++)
                        AddConnectorEdge(byId[neighbours[i]], byId[neighbours[m]]);
                }

                connectors.RemoveAll(c => c.ConnectorUnique == passThrough.ConnectorUnique);

                NormalizeConnectorGraph(connectors);
                changed = true;

            } while (changed);

            // Connectors left with no neighbour are removed, including isolated ones.
            connectors.RemoveAll(x => x.ConnectorsUnique == null || x.ConnectorsUnique.Count == 0);
        }

        /// <summary>
        /// Cleans each neighbour list (no empty ids, no self, only known ids, no repeats) and then
        /// makes every edge symmetric.
        /// </summary>
        private static void NormalizeConnectorGraph(List<References.RefLpConnector> connectors)
        {
            var byId = connectors
                .GroupBy(x => x.ConnectorUnique)
                .ToDictionary(g => g.Key, g => g.First());

            foreach (var connector in connectors)
            {
                // The first object per id in byId decides which ids count as known.
                connector.ConnectorsUnique = (connector.ConnectorsUnique ?? new List<Guid>())
                    .Where(id => id != Guid.Empty)
                    .Where(id => id != connector.ConnectorUnique)
                    .Where(id => byId.ContainsKey(id))
                    .Distinct()
                    .ToList();
            }

            // Iterates over a copy because AddConnectorEdge may append to lists while they are
            // walked.
            foreach (var connector in connectors)
            {
                foreach (var id in connector.ConnectorsUnique.ToList())
                {
                    if (byId.TryGetValue(id, out var other))
                        AddConnectorEdge(other, connector);
                }
            }
        }

        /// <summary>
        /// Symmetric, duplicate-free edge insert; it creates missing lists and ignores null or self
        /// pairs.
        /// </summary>
        private static void AddConnectorEdge(References.RefLpConnector a, References.RefLpConnector b)
        {
            if (a == null || b == null || a.ConnectorUnique == b.ConnectorUnique)
                return;

            a.ConnectorsUnique ??= new List<Guid>();
            b.ConnectorsUnique ??= new List<Guid>();

            if (!a.ConnectorsUnique.Contains(b.ConnectorUnique))
                a.ConnectorsUnique.Add(b.ConnectorUnique);

            if (!b.ConnectorsUnique.Contains(a.ConnectorUnique))
                b.ConnectorsUnique.Add(a.ConnectorUnique);
        }

        /// <summary>
        /// Turns the neighbour graph into a spanning forest: lists are cleaned and made symmetric,
        /// then a depth-first walk removes every edge that closes a cycle, and connectors left
        /// without neighbours are dropped.
        /// </summary>
        public static void CleanupConnectionLoops(List<References.RefLpConnector> connectorsFinished)
        {
            if (connectorsFinished == null || connectorsFinished.Count == 0)
                return;

            // For duplicate ids the first object wins and receives all edges.
            var byId = connectorsFinished
                .GroupBy(x => x.ConnectorUnique)
                .ToDictionary(g => g.Key, g => g.First());

            var validIds = byId.Keys.ToHashSet();

            foreach (var connector in connectorsFinished)
            {
                connector.ConnectorsUnique ??= new List<Guid>();

                connector.ConnectorsUnique = connector.ConnectorsUnique
                    .Where(id => id != Guid.Empty)
                    .Where(id => id != connector.ConnectorUnique)
                    .Where(id => validIds.Contains(id))
                    .Distinct()
                    .ToList();
            }

            // Adds the reverse direction of each edge so the walk sees a symmetric graph.
            foreach (var connector in connectorsFinished)
            {
                foreach (var id in connector.ConnectorsUnique.ToList())
                {
                    if (!byId.TryGetValue(id, out var other))
                        continue;

                    other.ConnectorsUnique ??= new List<Guid>();

                    if (!other.ConnectorsUnique.Contains(connector.ConnectorUnique))
                        other.ConnectorsUnique.Add(connector.ConnectorUnique);
                }
            }

            // Visited is shared across walks, so each connected part is walked once from its first
            // connector in list order; that order decides which edges survive.
            var visited = new HashSet<Guid>();

            foreach (var connector in connectorsFinished)
            {
                if (visited.Contains(connector.ConnectorUnique))
                    continue;

                RemoveCyclesDepthFirst(connector.ConnectorUnique, null, byId, visited);
            }

            foreach (var connector in connectorsFinished)
            {
                connector.ConnectorsUnique ??= new List<Guid>();

                connector.ConnectorsUnique = connector.ConnectorsUnique
                    .Where(id => id != connector.ConnectorUnique)
                    .Where(id => validIds.Contains(id))
                    .Distinct()
                    .ToList();
            }

            // Connectors whose only edges closed cycles are removed here, since they are left with
            // empty lists.
            connectorsFinished.RemoveAll(x => x.ConnectorsUnique == null || x.ConnectorsUnique.Count == 0);
        }

        /// <summary>
        /// Depth-first walk that removes back edges from both ends. Example: triangle A–B–C from A
        /// visits B, then C; C sees A visited and not its parent, so C–A is removed, leaving the
        /// path A–B–C.
        /// </summary>
        private static void RemoveCyclesDepthFirst(Guid currentId, Guid? parentId, Dictionary<Guid, References.RefLpConnector> byId, HashSet<Guid> visited)
        {
            visited.Add(currentId);

            var current = byId[currentId];
            current.ConnectorsUnique ??= new List<Guid>();

            var neighbours = current.ConnectorsUnique.ToList();

            foreach (var neighbourId in neighbours)
            {
                // The edge back to the node this walk came from is not a cycle and is skipped.
                if (neighbourId == parentId)
                    continue;

                // Ids without a connector are dropped from the list.
                if (!byId.TryGetValue(neighbourId, out var neighbour))
                {
                    current.ConnectorsUnique.Remove(neighbourId);
                    continue;
                }

                neighbour.ConnectorsUnique ??= new List<Guid>();

                // Unvisited neighbours are tree edges; the walk recurses with this node as parent.
                if (!visited.Contains(neighbourId))
                {
                    RemoveCyclesDepthFirst(neighbourId, currentId, byId, visited);
                    continue;
                }

                // Graphenzyklus gefunden: Kante entfernen.
                current.ConnectorsUnique.Remove(neighbourId);
                // Both directions are removed so the adjacency lists stay symmetric.
                neighbour.ConnectorsUnique.Remove(currentId);
            }
        }

        /// <summary>
        /// Per-cable result of BuildCableConnectionEvaluations: component pins go in the Internal
        /// lists, device pins in the External ones, Points hold distinct non-blank names and Text
        /// joins them with ", ".
        /// </summary>
        public class EvaluationLoopCableConnection
        {
            public References.RefLpCable Cable { get; set; }
            public string CableGenerated { get; set; } = "";
            public Guid CableUid { get; set; } = Guid.Empty;
            public List<References.RefLpConnector> InternalConnectors { get; set; } = new List<References.RefLpConnector>();
            public List<string> InternalPoints { get; set; } = new List<string>();
            public string InternalPointsText { get; set; } = "";
            public List<References.RefLpConnector> ExternalConnectors { get; set; } = new List<References.RefLpConnector>();
            public List<string> ExternalPoints { get; set; } = new List<string>();
            public string ExternalPointsText { get; set; } = "";
        }

        /// <summary>
        /// For each cable with LoopRole None, collects every pin reachable from its crossing
        /// connectors and splits them into component and device sides. Normalising the graph
        /// changes the caller's connectors.
        /// </summary>
        public static List<EvaluationLoopCableConnection> BuildCableConnectionEvaluations(
            List<References.RefLpConnector> connectors,
            List<References.RefLpCable> cables)
        {
            var result = new List<EvaluationLoopCableConnection>();

            if (connectors == null || connectors.Count == 0 || cables == null || cables.Count == 0)
                return result;

            // Makes the graph symmetric so the search below can walk edges in either direction.
            NormalizeConnectorGraph(connectors);

            var byId = connectors
                .GroupBy(x => x.ConnectorUnique)
                .ToDictionary(g => g.Key, g => g.First());

            // Cables with any other LoopRole produce no entry.
            var normalCables = cables
                .Where(x => x.LoopRole == BELDANOR.Enums.LoopRole.None)
                .ToList();

            foreach (var cable in normalCables)
            {
                // Searches from every crossing connector of this cable and merges the results by
                // id, so a pin reachable from several crossings appears once.
                var cableConnectors = connectors
                    .Where(x => x.Element is References.RefLpCable && x.CableUid == cable.Uid)
                    .SelectMany(x => FindCableConnectionEndpoints(x, byId))
                    .GroupBy(x => x.ConnectorUnique)
                    .Select(x => x.First())
                    .ToList();

                // Only component pins go here; free pins reached by the search land in neither
                // list.
                var internalConnectors = cableConnectors
                    .Where(IsInternalCableConnectionPoint)
                    .OrderBy(x => x.Generated)
                    .ToList();

                var externalConnectors = cableConnectors
                    .Where(IsExternalCableConnectionPoint)
                    .OrderBy(x => x.Generated)
                    .ToList();

                // Names are deduplicated, so two pins sharing a Generated value show once in the
                // text.
                var internalPoints = internalConnectors
                    .Select(x => x.Generated)
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Distinct()
                    .ToList();

                var externalPoints = externalConnectors
                    .Select(x => x.Generated)
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Distinct()
                    .ToList();

                var item = new EvaluationLoopCableConnection
                {
                    Cable = cable,
                    CableGenerated = cable.Generated,
                    CableUid = cable.Uid,
                    InternalConnectors = internalConnectors,
                    InternalPoints = internalPoints,
                    InternalPointsText = string.Join(", ", internalPoints),
                    ExternalConnectors = externalConnectors,
                    ExternalPoints = externalPoints,
                    ExternalPointsText = string.Join(", ", externalPoints)
                };

                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Breadth-first search from a crossing connector that keeps going past endpoints, so it
        /// reports every endpoint in the whole connected part. Example: crossing–pin1–pin2 reports
        /// both pins.
        /// </summary>
        private static List<References.RefLpConnector> FindCableConnectionEndpoints(
            References.RefLpConnector cableConnector,
            Dictionary<Guid, References.RefLpConnector> byId)
        {
            var result = new List<References.RefLpConnector>();
            var visited = new HashSet<Guid>();
            var queue = new Queue<Guid>();

            // The start is marked visited, so it is never reported even if it matches.
            visited.Add(cableConnector.ConnectorUnique);

            foreach (var id in cableConnector.ConnectorsUnique ?? new List<Guid>())
            {
                if (byId.ContainsKey(id))
                    queue.Enqueue(id);
            }

            while (queue.Count > 0)
            {
                var id = queue.Dequeue();

                // An id can be queued more than once before it is dequeued; repeats are skipped
                // here.
                if (!visited.Add(id))
                    continue;

                if (!byId.TryGetValue(id, out var connector))
                    continue;

                if (IsCableConnectionEndpoint(connector))
                    result.Add(connector);

                foreach (var nextId in connector.ConnectorsUnique ?? new List<Guid>())
                {
                    if (!visited.Contains(nextId) && byId.ContainsKey(nextId))
                        queue.Enqueue(nextId);
                }
            }

            return result;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads: free pin, or component pin, or device
        /// pin.
        /// </summary>
        private static bool IsCableConnectionEndpoint(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpPin && connector.Parent == null || IsInternalCableConnectionPoint(connector) || IsExternalCableConnectionPoint(connector);
        }

        /// <summary>
        /// Adds the pin's loop name in brackets when it has one; for example "X1:3" with loop name
        /// "L1" becomes "X1:3 [L1]".
        /// </summary>
        private static string GetConnectorGeneratedWithLoopName(References.RefLpConnector connector)
        {
            if (connector == null)
                return "";

            string generated = GetConnectorGeneratedForOutput(connector);
            string loopName = (connector.Element as References.RefLpPin)?.LoopName ?? "";

            if (string.IsNullOrWhiteSpace(loopName))
                return generated;

            return generated + " [" + loopName + "]";
        }

        /// <summary>
        /// Shows the pin counter with a colon instead of a hyphen. Example: Generated "X1-3" with
        /// LoopCounter "3" gives "X1:3"; a name not ending in "-3" is returned unchanged.
        /// </summary>
        private static string GetConnectorGeneratedForOutput(References.RefLpConnector connector)
        {
            if (connector == null)
                return "";

            string generated = connector.Generated ?? "";
            var pin = connector.Element as References.RefLpPin;

            if (pin == null || string.IsNullOrWhiteSpace(pin.LoopCounter))
                return generated;

            string rawSuffix = "-" + pin.LoopCounter;
            if (!generated.EndsWith(rawSuffix))
                return generated;

            return generated.Substring(0, generated.Length - rawSuffix.Length) + ":" + pin.LoopCounter;
        }

        /// <summary>
        /// Pins whose parent is a component count as internal.
        /// </summary>
        private static bool IsInternalCableConnectionPoint(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpPin && connector.Parent is References.RefLpComponent;
        }

        /// <summary>
        /// Pins on a device or extended device count as external.
        /// </summary>
        private static bool IsExternalCableConnectionPoint(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpPin && (connector.Parent is References.RefLpDevice || connector.Parent is References.RefLpDeviceExt);
        }

        /// <summary>
        /// For each cable with LoopRole None, clears its intersections and adds one record per
        /// segment whose connections reference the cable, by id or by object.
        /// </summary>
        public static void EvaluateCableIntersections(List<References.RefLpConnectionSegment> segments, List<References.RefLpCable> cables)
        {
            if (segments == null || cables == null)
                return;

            var normalCables = cables
                .Where(x => x.LoopRole == BELDANOR.Enums.LoopRole.None)
                .ToList();

            foreach (var cable in normalCables)
            {
                // Reset
                cable.LoopIntersections.Clear();

                //Segments with cable intersections
                var intersectionSegments = segments
                    .Where(x => x.Connections.Any(c => c.CableUid == cable.Uid || c.Cable == cable))
                    .ToList();

                // Every matching segment adds a record, even when both name lists are empty and
                // the text is just " -> ".
                foreach (var segment in intersectionSegments)
                {
                    // Start names: the "Generated" of free RefLpPin points without a parent.
                    var startPointNameIntersections = segment.Points
                        .Where(x => x.Element is References.RefLpPin && x.Parent == null)
                        .Where(x => !string.IsNullOrWhiteSpace(x.Generated))
                        .Select(x => x.Generated)
                        .Distinct()
                        .ToList();

                    // End names: the "Generated" of points belonging to a RefLpComponent.
                    var endPointNameIntersections = segment.Points
                        .Where(x => x.Parent is References.RefLpComponent)
                        .Where(x => !string.IsNullOrWhiteSpace(x.Generated))
                        .Select(x => x.Generated)
                        .Distinct()
                        .ToList();

                    // Example: start names X1 and X2 with end name K5 give "X1, X2 -> K5".
                    var textStart = string.Join(", ", startPointNameIntersections);
                    var textEnd = string.Join(", ", endPointNameIntersections);
                    var text = textStart + " -> " + textEnd;

                    cable.LoopIntersections.Add(new BELDANOR.References.RefLpCableIntersection
                    {
                        LoopStartPointNameIntersections = startPointNameIntersections,
                        LoopEndPointNameIntersections = endPointNameIntersections,
                        LoopIntersectionsText = text
                    });

                }//End intersectionSegments
            }

        }

        /// <summary>
        /// Graph-based variant: one intersection record per crossing connector of the cable, naming
        /// the pins reachable from it.
        /// </summary>
        public static void EvaluateCableIntersections(List<References.RefLpConnector> connectors, List<References.RefLpCable> cables)
        {
            if (connectors == null || connectors.Count == 0 || cables == null || cables.Count == 0)
                return;

            // Makes the graph symmetric before searching; this changes the caller's connectors.
            NormalizeConnectorGraph(connectors);

            var byId = connectors
                .GroupBy(x => x.ConnectorUnique)
                .ToDictionary(g => g.Key, g => g.First());

            var normalCables = cables
                .Where(x => x.LoopRole == BELDANOR.Enums.LoopRole.None)
                .ToList();

            foreach (var cable in normalCables)
            {
                // Reset
                cable.LoopIntersections.Clear();

                //Actual intersection connectors belonging to this cable
                var intersectionConnectors = connectors
                    .Where(x => x.Element is References.RefLpCable && x.CableUid == cable.Uid)
                    .ToList();

                foreach (var intersectionConnector in intersectionConnectors)
                {
                    // The search stops at the first pins it meets in each direction.
                    var cableEndpoints = FindCableEndpoints(intersectionConnector, byId);

                    var startPointNameIntersections = cableEndpoints
                        .Where(x => x.Element is References.RefLpPin && x.Parent == null)
                        .Where(x => !string.IsNullOrWhiteSpace(x.Generated))
                        .Select(x => x.Generated)
                        .Distinct()
                        .ToList();

                    var endPointNameIntersections = cableEndpoints
                        .Where(x => x.Parent is References.RefLpComponent)
                        .Where(x => !string.IsNullOrWhiteSpace(x.Generated))
                        .Select(x => x.Generated)
                        .Distinct()
                        .ToList();

                    var textStart = string.Join(", ", startPointNameIntersections);
                    var textEnd = string.Join(", ", endPointNameIntersections);
                    var text = textStart + " -> " + textEnd;

                    cable.LoopIntersections.Add(new BELDANOR.References.RefLpCableIntersection
                    {
                        LoopStartPointNameIntersections = startPointNameIntersections,
                        LoopEndPointNameIntersections = endPointNameIntersections,
                        LoopIntersectionsText = text
                    });
                }
            }
        }

        /// <summary>
        /// Breadth-first search that stops at endpoints: a reached free or component pin is
        /// reported and not walked past. Everything else, including device pins and other
        /// crossings, is walked through. Example: crossing–corner–pin gives the pin;
        /// crossing–pin1–pin2 gives only pin1.
        /// </summary>
        private static List<References.RefLpConnector> FindCableEndpoints(
            References.RefLpConnector cableConnector,
            Dictionary<Guid, References.RefLpConnector> byId)
        {
            var result = new List<References.RefLpConnector>();

            var visited = new HashSet<Guid>();
            var queue = new Queue<Guid>();

            visited.Add(cableConnector.ConnectorUnique);

            foreach (var id in cableConnector.ConnectorsUnique ?? new List<Guid>())
            {
                if (byId.ContainsKey(id))
                    queue.Enqueue(id);
            }

            while (queue.Count > 0)
            {
                var id = queue.Dequeue();

                if (!visited.Add(id))
                    continue;

                if (!byId.TryGetValue(id, out var connector))
                    continue;

                // Something that is no longer a regular cable intersection is a potential real endpoint.
                if (IsCableEndpoint(connector))
                {
                    // Not expanding from an endpoint keeps pins beyond it out of this crossing's
                    // result.
                    result.Add(connector);
                    continue;
                }

                // If this is still another cable intersection, continue to search further.
                foreach (var nextId in connector.ConnectorsUnique ?? new List<Guid>())
                {
                    if (!visited.Contains(nextId) && byId.ContainsKey(nextId))
                        queue.Enqueue(nextId);
                }
            }

            return result
                .GroupBy(x => x.ConnectorUnique)
                .Select(g => g.First())
                .ToList();
        }

        /// <summary>
        /// Free pins and component pins end a cable search; device pins do not.
        /// </summary>
        private static bool IsCableEndpoint(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpPin && (connector.Parent == null || connector.Parent is References.RefLpComponent);
        }

        /// <summary>
        /// With an empty page list every page index is int.MaxValue, so ordering falls back to
        /// coordinates and names.
        /// </summary>
        public static List<References.RefLpConnectionSegment> BuildConnectionSegments(List<References.RefLpConnection> connections)
        {
            return BuildConnectionSegments(connections, new List<Guid>());
        }

        /// <summary>
        /// Builds evaluation segments. A record whose two ends are both real points becomes its own
        /// segment; the remaining records are grouped by connectivity, and each group becomes one
        /// segment listing its real points. The result is sorted with OrderSegments.
        /// </summary>
        public static List<References.RefLpConnectionSegment> BuildConnectionSegments(List<References.RefLpConnection> connections, List<Guid> pids)
        {
            var result = new List<References.RefLpConnectionSegment>();

            if (connections == null || connections.Count == 0)
                return result;

            var pageOrder = BuildPageOrder(pids);

            // Records with missing ends or empty ids are ignored entirely.
            var validConnections = connections
                .Where(x => x.Start != null
                         && x.End != null
                         && x.StartUnique != Guid.Empty
                         && x.EndUnique != Guid.Empty)
                .ToList();

            // connections without intermediate parts remain as independent segments.
            var directConnections = validConnections
                .Where(IsDirectEvaluationConnection)
                .ToList();

            // Each direct record gives a two-point segment ordered by page and position.
            foreach (var connection in directConnections)
            {
                var orderedPoints = OrderSegmentPoints(
                    new List<References.RefLpConnector> { connection.Start, connection.End },
                    pageOrder);

                var segment = CreateConnectionSegment(
                    orderedPoints,
                    new List<References.RefLpConnection> { connection });

                result.Add(segment);
            }

            // Groups are built only from these records, so a direct record never joins a
            // multi-part group even when they share a connector.
            var multiPartConnections = validConnections
                .Where(x => !IsDirectEvaluationConnection(x))
                .ToList();

            // Maps ids to connector objects, keeping the first object seen per id.
            var connectorById = multiPartConnections
                .SelectMany(x => new[] { x.Start, x.End })
                .GroupBy(x => x.ConnectorUnique)
                .ToDictionary(g => g.Key, g => g.First());

            // Each record is listed under both of its end ids so the search can walk it from
            // either side.
            var connectionLookup = new Dictionary<Guid, List<References.RefLpConnection>>();
            foreach (var connection in multiPartConnections)
            {
                AddConnectionLookup(connectionLookup, connection.StartUnique, connection);
                AddConnectionLookup(connectionLookup, connection.EndUnique, connection);
            }

            var visited = new HashSet<Guid>();

            // Iterates over a snapshot of the ids; visited makes each id start at most one group.
            foreach (var start in connectorById.Keys.ToList())
            {
                if (visited.Contains(start))
                    continue;

                var group = new HashSet<Guid>();
                var groupConnections = new List<References.RefLpConnection>();
                var queue = new Queue<Guid>();
                queue.Enqueue(start);
                visited.Add(start);

                while (queue.Count > 0)
                {
                    var current = queue.Dequeue();
                    group.Add(current);

                    if (!connectionLookup.TryGetValue(current, out var currentConnections))
                        continue;

                    foreach (var connection in currentConnections)
                    {
                        // A record reached from both ends is added once, matched by
                        // ConnectionUnique.
                        if (!groupConnections.Any(x => x.ConnectionUnique == connection.ConnectionUnique))
                            groupConnections.Add(connection);

                        // Moves to the other end of the record.
                        var next = connection.StartUnique == current
                            ? connection.EndUnique
                            : connection.StartUnique;

                        if (visited.Add(next))
                            queue.Enqueue(next);
                    }
                }

                // Pass-through connectors are walked through but not listed as segment points.
                var axisPoints = group
                    .Where(connectorById.ContainsKey)
                    .Select(x => connectorById[x])
                    .Where(IsEvaluationPoint)
                    .GroupBy(x => x.ConnectorUnique)
                    .Select(x => x.First())
                    .ToList();

                axisPoints = OrderSegmentPoints(axisPoints, pageOrder);

                // A group with fewer than two real points produces no segment.
                if (axisPoints.Count >= 2)
                {
                    var segment = CreateConnectionSegment(axisPoints, groupConnections);
                    result.Add(segment);
                }
            }

            return OrderSegments(result, pageOrder);
        }


        /// <summary>
        /// Maps each page id to the index of its first occurrence. Example: [P2, P1, P2] gives
        /// P2→0, P1→1.
        /// </summary>
        private static Dictionary<Guid, int> BuildPageOrder(List<Guid> pids)
        {
            var result = new Dictionary<Guid, int>();

            if (pids == null)
                return result;

            for (int i = 0; i < pids.Count; i++)
            {
                if (!result.ContainsKey(pids[i]))
                    result.Add(pids[i], i);
            }

            return result;
        }

        /// <summary>
        /// Sorts points by page order, rounded X, rounded Y and then name, dropping nulls.
        /// </summary>
        private static List<References.RefLpConnector> OrderSegmentPoints(
            List<References.RefLpConnector> points,
            Dictionary<Guid, int> pageOrder)
        {
            return points
                .Where(x => x != null)
                .OrderBy(x => GetPageIndex(x.Pid, pageOrder))
                .ThenBy(x => Math.Round(x.LoopLocation.X, 0))
                .ThenBy(x => Math.Round(x.LoopLocation.Y, 0))
                .ThenBy(x => x.Generated)
                .ToList();
        }

        /// <summary>
        /// Highest priority first, then earliest page, then leftmost X on that page, then the
        /// points text.
        /// </summary>
        private static List<References.RefLpConnectionSegment> OrderSegments(
            List<References.RefLpConnectionSegment> segments,
            Dictionary<Guid, int> pageOrder)
        {
            return segments
                .OrderByDescending(x => x.LoopDefinitionPriority)
                .ThenBy(x => GetSegmentFirstPageIndex(x, pageOrder))
                .ThenBy(x => GetSegmentFirstX(x, pageOrder))
                .ThenBy(x => x.PointsText)
                .ToList();
        }

        /// <summary>
        /// Pages not in the order list get int.MaxValue and sort last.
        /// </summary>
        private static int GetPageIndex(Guid pid, Dictionary<Guid, int> pageOrder)
        {
            if (pageOrder != null && pageOrder.TryGetValue(pid, out var index))
                return index;

            return int.MaxValue;
        }

        /// <summary>
        /// The smallest page index among the points; int.MaxValue for a segment without points.
        /// </summary>
        private static int GetSegmentFirstPageIndex(References.RefLpConnectionSegment segment, Dictionary<Guid, int> pageOrder)
        {
            if (segment?.Points == null || segment.Points.Count == 0)
                return int.MaxValue;

            return segment.Points.Min(x => GetPageIndex(x.Pid, pageOrder));
        }

        /// <summary>
        /// The smallest rounded X among points on the segment's first page. Example: points on page
        /// 0 at X 40 and 12 and on page 1 at X 3 give 12.
        /// </summary>
        private static double GetSegmentFirstX(References.RefLpConnectionSegment segment, Dictionary<Guid, int> pageOrder)
        {
            if (segment?.Points == null || segment.Points.Count == 0)
                return double.MaxValue;

            var firstPageIndex = GetSegmentFirstPageIndex(segment, pageOrder);

            return segment.Points
                .Where(x => GetPageIndex(x.Pid, pageOrder) == firstPageIndex)
                .Select(x => Math.Round(x.LoopLocation.X, 0))
                .DefaultIfEmpty(double.MaxValue)
                .Min();
        }

        /// <summary>
        /// Collapsed records never count as direct, even when both ends are real points.
        /// </summary>
        private static bool IsDirectEvaluationConnection(References.RefLpConnection connection)
        {
            return !connection.CollapsedFromPassThrough
                && IsEvaluationPoint(connection.Start)
                && IsEvaluationPoint(connection.End);
        }

        private static bool IsEvaluationPoint(References.RefLpConnector connector)
        {
            return connector != null && !IsPassThroughForEvaluation(connector);
        }

        /// <summary>
        /// Like IsPassThroughConnector, but cable crossings also count as pass-through here.
        /// </summary>
        private static bool IsPassThroughForEvaluation(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpCorner
                || connector.Element is References.RefLpAngle
                || connector.Element is References.RefLpLinking
                || connector.Element is References.RefLpCable;
        }

        /// <summary>
        /// Appends the record to the list for this connector id, creating the list on first use.
        /// </summary>
        private static void AddConnectionLookup(
            Dictionary<Guid, List<References.RefLpConnection>> lookup,
            Guid connectorId,
            References.RefLpConnection connection)
        {
            if (!lookup.TryGetValue(connectorId, out var list))
            {
                list = new List<References.RefLpConnection>();
                lookup[connectorId] = list;
            }

            list.Add(connection);
        }

        /// <summary>
        /// Builds a segment with the given points and records; the page comes from the first point
        /// and the style from the highest-priority record that has a description or gauge.
        /// </summary>
        private static References.RefLpConnectionSegment CreateConnectionSegment(
            List<References.RefLpConnector> points,
            List<References.RefLpConnection> connections)
        {
            // OrderByDescending is stable, so among records with equal priority the earlier one in
            // the list supplies the style.
            var description = connections
                .OrderByDescending(x => x.LoopDefinitionPriority)
                .FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.LoopDefinitionDescription)
                                  || !string.IsNullOrWhiteSpace(x.LoopDefinitionGauge));

            var segment = new References.RefLpConnectionSegment
            {
                Pid = points.FirstOrDefault()?.Pid ?? Guid.Empty,
                Points = points,
                Connections = connections,
                PointsText = string.Join(", ", points
                    .Select(x => x.Generated)
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Distinct())
            };

            if (description != null)
            {
                segment.LoopDefinitionGauge = description.LoopDefinitionGauge;
                segment.LoopDefinitionDescription = description.LoopDefinitionDescription;
                segment.LoopDefinitionPriority = description.LoopDefinitionPriority;
                segment.LoopDefinitionStroke = description.LoopDefinitionStroke;
            }

            return segment;
        }

        public static void WriteSimpleCableSegmentOutput(List<References.RefLpConnectionSegment> segments)
        {
            // Uses an empty page list, so output ordering relies on coordinates and names alone.
            WriteSimpleCableSegmentOutput(segments, new List<Guid>());
        }

        public static void WriteSimpleCableSegmentOutput(List<References.RefLpConnectionSegment> segments, List<Guid> pids)
        {
            foreach (var line in BuildSimpleCableSegmentOutput(segments, pids))
            {
            }
        }

        /// <summary>
        /// Builds one text line per cable record in each segment, naming the component pins and
        /// free ends at its two ends. Identical lines are dropped, and the rest are sorted by page,
        /// position, cable name and text.
        /// </summary>
        public static List<string> BuildSimpleCableSegmentOutput(List<References.RefLpConnectionSegment> segments, List<Guid> pids)
        {
            var lines = new List<string>();

            if (segments == null || segments.Count == 0)
                return lines;

            var pageOrder = BuildPageOrder(pids);

            // Pairs each segment with its cable records and groups them by cable id (CableUid,
            // else Cable.Uid) and segment; groups without a Cable object are dropped.
            var cableSegments = segments
                .SelectMany(segment => segment.Connections
                    .Where(connection => connection.Cable != null || connection.CableUid != Guid.Empty)
                    .Select(connection => new { Segment = segment, Connection = connection }))
                .GroupBy(x => new { CableUid = x.Connection.CableUid != Guid.Empty ? x.Connection.CableUid : x.Connection.Cable.Uid, x.Segment.SegmentUnique })
                .Select(g => new
                {
                    Segment = g.First().Segment,
                    Cable = g.Select(x => x.Connection.Cable).FirstOrDefault(x => x != null),
                    CableUid = g.Key.CableUid,
                    Connections = g.Select(x => x.Connection).GroupBy(x => x.ConnectionUnique).Select(x => x.First()).ToList()
                })
                .Where(x => x.Cable != null)
                .ToList();

            // Tracks emitted text, so two records producing the same line give a single entry.
            var writtenLines = new HashSet<string>();
            var lineInfos = new List<(int PageIndex, double X, double Y, string CableName, string Line)>();

            foreach (var cableSegment in cableSegments)
            {
                // Only records of the group's own cable are turned into lines.
                foreach (var connection in cableSegment.Connections.Where(c => GetConnectionCableUid(c) == cableSegment.CableUid))
                {
                    // Keeps only the record's ends that are component pins or free pins.
                    var connectors = new[] { connection.Start, connection.End }
                        .Where(x => x != null)
                        .Where(x => IsInternalCableConnectionPoint(x) || IsFreeEndPoint(x))
                        .GroupBy(x => x.ConnectorUnique)
                        .Select(g => g.First())
                        .ToList();

                    // intersectionNames holds the component-pin names with their loop names.
                    var intersectionNames = connectors
                        .Where(IsInternalCableConnectionPoint)
                        .Select(GetConnectorGeneratedWithLoopName)
                        .Where(x => !string.IsNullOrWhiteSpace(x))
                        .Distinct()
                        .ToList();

                    // endNames holds the free-pin names with their loop names.
                    var endNames = connectors
                        .Where(IsFreeEndPoint)
                        .Select(GetConnectorGeneratedWithLoopName)
                        .Where(x => !string.IsNullOrWhiteSpace(x))
                        .Distinct()
                        .ToList();

                    // A record with neither kind of end produces no line.
                    if (intersectionNames.Count == 0 && endNames.Count == 0)
                        continue;

                    var intersectionText = string.Join(" ", intersectionNames);
                    var endText = string.Join(" ", endNames);
                    // Empty when the record has no crossing name.
                    var cableIntersectionText = GetCableIntersectionText(connection);

                    // The line combines the cable name, the crossing name, the component pin names
                    // and the free end names.
                    var line = $"Kabel {cableSegment.Cable.Generated} -> Kreuzung: {cableIntersectionText} -> Betriebsmittel: {intersectionText} --- ende: {endText}";

                    // An identical text line already emitted is skipped.
                    if (!writtenLines.Add(line))
                        continue;

                    // Sort keys are taken from the crossing point when the record has one,
                    // otherwise from its ends.
                    lineInfos.Add((
                        GetCableOutputPageIndex(connection, pageOrder),
                        GetCableOutputX(connection),
                        GetCableOutputY(connection),
                        cableSegment.Cable.Generated,
                        line
                    ));
                }
            }

            // Page index first, then rounded X and Y, then cable name and finally the full text,
            // so equal positions still give a stable order.
            foreach (var item in lineInfos
                .OrderBy(x => x.PageIndex)
                .ThenBy(x => x.X)
                .ThenBy(x => x.Y)
                .ThenBy(x => x.CableName)
                .ThenBy(x => x.Line))
            {
                lines.Add(item.Line);
            }

            return lines;
        }

        /// <summary>
        /// Returns the crossing name stored on the record, or "" when it is blank.
        /// </summary>
        private static string GetCableIntersectionText(References.RefLpConnection connection)
        {
            // Use only the already evaluated Generated value.
            if (!string.IsNullOrWhiteSpace(connection?.CableIntersectionGenerated))
                return connection.CableIntersectionGenerated;

            return "";
        }

        /// <summary>
        /// Uses the crossing's page when set, otherwise the earlier page of the two ends;
        /// int.MaxValue with no usable data.
        /// </summary>
        private static int GetCableOutputPageIndex(References.RefLpConnection connection, Dictionary<Guid, int> pageOrder)
        {
            if (connection == null)
                return int.MaxValue;

            if (connection.CableIntersectionPid != Guid.Empty)
                return GetPageIndex(connection.CableIntersectionPid, pageOrder);

            return new[] { connection.Start, connection.End }
                .Where(x => x != null)
                .Select(x => GetPageIndex(x.Pid, pageOrder))
                .DefaultIfEmpty(int.MaxValue)
                .Min();
        }

        /// <summary>
        /// Without a crossing, X and Y are minimised separately over the ends. Example: ends at
        /// (40,10) and (20,50) give X 20 and Y 10, a point neither end has.
        /// </summary>
        private static double GetCableOutputX(References.RefLpConnection connection)
        {
            if (connection == null)
                return double.MaxValue;

            if (connection.CableIntersectionPid != Guid.Empty)
                return Math.Round(connection.CableIntersectionLocation.X, 0);

            return new[] { connection.Start, connection.End }
                .Where(x => x != null)
                .Select(x => Math.Round(x.LoopLocation.X, 0))
                .DefaultIfEmpty(double.MaxValue)
                .Min();
        }

        /// <summary>
        /// Mirrors GetCableOutputX for Y, rounding to whole numbers.
        /// </summary>
        private static double GetCableOutputY(References.RefLpConnection connection)
        {
            if (connection == null)
                return double.MaxValue;

            if (connection.CableIntersectionPid != Guid.Empty)
                return Math.Round(connection.CableIntersectionLocation.Y, 0);

            return new[] { connection.Start, connection.End }
                .Where(x => x != null)
                .Select(x => Math.Round(x.LoopLocation.Y, 0))
                .DefaultIfEmpty(double.MaxValue)
                .Min();
        }

        /// <summary>
        /// True when the segment's records reference more than one distinct non-empty cable id.
        /// </summary>
        private static bool IsMultiCableBridgeSegment(References.RefLpConnectionSegment segment)
        {
            if (segment?.Connections == null)
                return false;

            return segment.Connections
                .Select(GetConnectionCableUid)
                .Where(x => x != Guid.Empty)
                .Distinct()
                .Count() > 1;
        }

        /// <summary>
        /// Prefers CableUid and falls back to the Cable object's Uid; Guid.Empty when neither is
        /// set.
        /// </summary>
        private static Guid GetConnectionCableUid(References.RefLpConnection connection)
        {
            if (connection == null)
                return Guid.Empty;

            if (connection.CableUid != Guid.Empty)
                return connection.CableUid;

            return connection.Cable?.Uid ?? Guid.Empty;
        }



        /// <summary>
        /// True for points whose parent is a component, device or extended device.
        /// </summary>
        private static bool IsEquipmentPoint(References.RefLpConnector connector)
        {
            return connector.Parent is References.RefLpComponent
                || connector.Parent is References.RefLpDevice
                || connector.Parent is References.RefLpDeviceExt;
        }
        /// <summary>
        /// A pin without a parent is treated as a free line end.
        /// </summary>
        private static bool IsFreeEndPoint(References.RefLpConnector connector)
        {
            return connector.Element is References.RefLpPin && connector.Parent == null;
        }

        /// <summary>
        /// Only component points count here; device points stay.
        /// </summary>
        private static bool IsFinalEquipmentConnector(References.RefLpConnector connector)
        {
            return connector?.Parent is References.RefLpComponent;
        }

        /// <summary>
        /// Removes component connectors with their records, plus records flagged as collapsed next
        /// to a component, then normalises and rebuilds neighbour lists.
        /// </summary>
        public static void RemoveComponentConnectors(
            List<References.RefLpConnector> connectors,
            List<References.RefLpConnection> connections)
        {
            if (connectors == null || connections == null)
                return;

            // Remove only the final line connectors of RefLpComponent points.
            var removeIds = connectors
                .Where(IsFinalEquipmentConnector)
                .Select(c => c.ConnectorUnique)
                .ToHashSet();

            // Every connector object with a matching id is removed, duplicates included.
            connectors.RemoveAll(c => removeIds.Contains(c.ConnectorUnique));
            // Records touching a removed connector go too, so no record points to a missing
            // connector.
            connections.RemoveAll(c => removeIds.Contains(c.StartUnique) || removeIds.Contains(c.EndUnique));

            // Remove collapsed helper rows too.
            connections.RemoveAll(c => c.CollapsedWithComponentConnector);

            // Normalising removes duplicates and dangling records before the neighbour lists are
            // rebuilt from what remains.
            NormalizeConnections(connectors, connections);
            ApplyConnectionsToConnectors(connectors, connections);
        }

        /// <summary>
        /// Returns, per segment, its distinct free pins, but only for segments holding more than
        /// one.
        /// </summary>
        public static List<List<References.RefLpConnector>> FindConnectedFreePinGroups(List<References.RefLpConnectionSegment> segments)
        {
            var result = new List<List<References.RefLpConnector>>();

            if (segments == null)
                return result;

            foreach (var segment in segments)
            {
                var freePins = segment.Points
                    .Where(x => x.Element is References.RefLpPin && x.Parent == null && x.ConnectorUnique != Guid.Empty)
                    .GroupBy(x => x.ConnectorUnique)
                    .Select(g => g.First())
                    .ToList();

                // A single free pin is not a group here; the connector overload below keeps
                // singletons.
                if (freePins.Count > 1)
                    result.Add(freePins);
            }

            return result;
        }

        /// <summary>
        /// Graph-only removal of component connectors: they are dropped from the list and their ids
        /// from every neighbour list.
        /// </summary>
        public static void RemoveComponentConnectors(List<References.RefLpConnector> connectors)
        {
            if (connectors == null || connectors.Count == 0)
                return;

            var removeIds = connectors
                .Where(IsFinalEquipmentConnector)
                .Select(c => c.ConnectorUnique)
                .ToHashSet();

            connectors.RemoveAll(c => removeIds.Contains(c.ConnectorUnique));

            foreach (var connector in connectors)
            {
                // Stripping the removed ids keeps lists from naming connectors that no longer
                // exist.
                connector.ConnectorsUnique = (connector.ConnectorsUnique ?? new List<Guid>())
                    .Where(id => !removeIds.Contains(id))
                    .Distinct()
                    .ToList();
            }

            // Normalising afterwards also makes the remaining edges symmetric.
            NormalizeConnectorGraph(connectors);
        }

        /// <summary>
        /// Groups free pins linked directly to one another through their neighbour lists; a path
        /// through a non-free connector does not join them, and a lone free pin forms its own
        /// group.
        /// </summary>
        public static List<List<References.RefLpConnector>> FindConnectedFreePinGroups(List<References.RefLpConnector> connectors)
        {
            var result = new List<List<References.RefLpConnector>>();

            var freePins = connectors
                .Where(x => x.Element is References.RefLpPin && x.Parent == null && x.ConnectorUnique != Guid.Empty)
                .ToList();

            // ToDictionary throws on a repeated id, so free pin ids must be unique.
            var byId = freePins.ToDictionary(x => x.ConnectorUnique, x => x);
            var visited = new HashSet<Guid>();

            foreach (var start in freePins)
            {
                if (visited.Contains(start.ConnectorUnique))
                    continue;

                var group = new List<References.RefLpConnector>();
                var queue = new Queue<References.RefLpConnector>();

                queue.Enqueue(start);
                visited.Add(start.ConnectorUnique);

                while (queue.Count > 0)
                {
                    var current = queue.Dequeue();
                    group.Add(current);

                    // Each free pin's ConnectorsUnique must be set, as NormalizeConnectorGraph
                    // ensures, because foreach over a null list throws.
                    foreach (var id in current.ConnectorsUnique)
                    {
                        if (!visited.Contains(id) && byId.TryGetValue(id, out var other))
                        {
                            visited.Add(id);
                            queue.Enqueue(other);
                        }
                    }
                }

                // Each group holds at least its start pin, so every free pin ends up in exactly
                // one group.
                if (group.Count > 0)
                    result.Add(group);
            }

            return result;
        }

        /// <summary>
        /// Builds a symmetric adjacency map from the neighbour lists, limited to ids in byId; every
        /// connector gets an entry, even with no neighbours.
        /// </summary>
        private static Dictionary<Guid, HashSet<Guid>> BuildLiniearGraph(List<References.RefLpConnector> connectors, Dictionary<Guid, References.RefLpConnector> byId)
        {
            var result = new Dictionary<Guid, HashSet<Guid>>();

            foreach (var entry in connectors)
            {
                if (!result.ContainsKey(entry.ConnectorUnique))
                    result[entry.ConnectorUnique] = new HashSet<Guid>();

                // ConnectorsUnique must not be null here.
                foreach (var id in entry.ConnectorsUnique.Distinct())
                {
                    if (!byId.ContainsKey(id))
                        continue;

                    result[entry.ConnectorUnique].Add(id);

                    if (!result.ContainsKey(id))
                        result[id] = new HashSet<Guid>();

                    result[id].Add(entry.ConnectorUnique);
                }
            }

            return result;
        }

        /// <summary>
        /// Iterative depth-first collection of one connected part; visited is shared with the
        /// caller, so nodes already placed in a part are not collected again.
        /// </summary>
        private static HashSet<Guid> BuildLiniearGetComponent(Guid start, Dictionary<Guid, HashSet<Guid>> graph, HashSet<Guid> visited)
        {
            var component = new HashSet<Guid>();
            var stack = new Stack<Guid>();

            stack.Push(start);

            while (stack.Count > 0)
            {
                var current = stack.Pop();

                // A node can be pushed more than once before it is popped; later pops are skipped
                // here.
                if (!visited.Add(current))
                    continue;

                component.Add(current);

                if (!graph.ContainsKey(current))
                    continue;

                foreach (var neighbour in graph[current])
                {
                    if (!visited.Contains(neighbour))
                        stack.Push(neighbour);
                }
            }

            return component;
        }

        /// <summary>
        /// Orders one connected part for output; pages follow the order in which they first appear
        /// in the component list.
        /// </summary>
        private static List<References.RefLpConnector> BuildLiniearOrderComponent(List<References.RefLpConnector> component)
        {
            // Hochkant: Seite für Seite, innerhalb der Seite klassisch von links nach rechts.
            var pids = new List<Guid>();

            // Page order comes from the order of the input list, not from any page order list.
            foreach (var item in component)
            {
                if (!pids.Contains(item.Pid))
                    pids.Add(item.Pid);
            }

            var result = new List<References.RefLpConnector>();

            foreach (var pid in pids)
            {
                // Ties on rounded X and Y fall back to LoopUnique.
                var ordered = component
                    .Where(x => x.Pid == pid)
                    .OrderBy(x => Math.Round(x.LoopLocation.X, 0))
                    .ThenBy(x => Math.Round(x.LoopLocation.Y, 0))
                    .ThenBy(x => x.LoopUnique);

                result.AddRange(ordered);
            }

            return result;
        }
    }
}
