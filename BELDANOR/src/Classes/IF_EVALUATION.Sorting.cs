/*
 * Orders components, wires and interfaces into three blocks, one after another, by the
 * KEY_SYSTEM_TYP of their keyValues: first every type other than "System", "SchemaRoom" or
 * "RoomControl", then "System", then "SchemaRoom" and "RoomControl" together. New_Sort_Components
 * keeps each system's items together, taking systems in the order they first appear and sorting
 * inside them with SpecialComparer. The other three methods sort each block on keys that the same
 * split-and-convert pattern cuts into text and number tokens. Each method returns a new list and
 * leaves the caller's list unmodified.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BELDANOR.Helper;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// The three passes each walk every system, so the output is grouped by category first and
        /// by system only inside a category. With systems S1 then S2 the order is S1 background, S2
        /// background, S1 System, S2 System, S1 schema/control, S2 schema/control. The three
        /// filters do not overlap and together cover every type value, so each element lands in
        /// exactly one block.
        /// </summary>
        public List<ExcelComponent> New_Sort_Components(List<ExcelComponent> List)
        {
            // 1) Collect your systems
            var systems = new List<string>();
            // Contains keeps each key_system once, in the order first met, with no sorting of
            // systems; a null key_system is collected as a system of its own.
            foreach (var c in List)
                if (!systems.Contains(c.key_system))
                    systems.Add(c.key_system);

            // 2) Build result
            var result = new List<ExcelComponent>();

            // background components should come first
            foreach (var sysKey in systems)
            {
                // Any KEY_SYSTEM_TYP besides the three named values counts as background,
                // including null or a differently cased spelling, since == on strings is ordinal
                // and case-sensitive. KEY_ASP, Key and Counter go to SpecialComparer as they are,
                // with no space removal. OrderBy is stable, so full ties keep input order.
                var background = List
                    .Where(x => x.key_system == sysKey
                             && x.keyValues.KEY_SYSTEM_TYP != "System"
                             && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"
                             && x.keyValues.KEY_SYSTEM_TYP != "RoomControl")
                    .OrderBy(x => x.keyValues.KEY_ASP, new SpecialComparer())
                    .ThenBy(x => x.Key, new SpecialComparer())
                    .ThenBy(x => x.Counter, new SpecialComparer());
                result.AddRange(background.ToList());
            }

            // system components
            foreach (var sysKey in systems)
            {
                // Only an exact "System" type lands here, and only after every system's background
                // block has been appended.
                var systemComps = List
                    .Where(x => x.key_system == sysKey
                             && x.keyValues.KEY_SYSTEM_TYP == "System")
                    .OrderBy(x => x.keyValues.KEY_ASP, new SpecialComparer())
                    .ThenBy(x => x.Key, new SpecialComparer())
                    .ThenBy(x => x.Counter, new SpecialComparer());
                result.AddRange(systemComps.ToList());
            }

            // schema & controls
            foreach (var sysKey in systems)
            {
                // Room schema and room control entries share one block per system and are mixed,
                // ordered by KEY_ASP, Key and Counter rather than by type.
                var schemaCtrl = List
                    .Where(x => x.key_system == sysKey
                             && (x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"
                              || x.keyValues.KEY_SYSTEM_TYP == "RoomControl"))
                    .OrderBy(x => x.keyValues.KEY_ASP, new SpecialComparer())
                    .ThenBy(x => x.Key, new SpecialComparer())
                    .ThenBy(x => x.Counter, new SpecialComparer());
                result.AddRange(schemaCtrl.ToList());
            }

            // An empty input gives an empty list.
            return result;
        }
        /// <summary>
        /// Background and System wires are ordered only by KEY_ASP and then key_wire. Schema and
        /// control wires use KEY_ASP, key_system, Key and Counter. Systems are sorted as keys here,
        /// not kept in input order.
        /// </summary>
        public List<ExcelWire> Sort_Wires(List<ExcelWire> List)
        {
            // shorthand for converting tokens to int or string
            var convert = new System.Func<string, object>(str =>
            {
                // Regex.Split with a capturing group keeps the digit runs in its output, so "A
                // 12b3" loses its space and splits into "A","12","b","3","", which this maps to
                // "A",12,"b",3,"". Tokens alternate text and number starting with text, and a
                // leading digit yields an empty first token. The empty token, text, and a digit
                // run too long for int all fail int.Parse and stay strings.
                try { return int.Parse(str); }
                catch { return str; }
            });

            // background wires
            var backgrounds = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP != "System"
                         && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"
                         && x.keyValues.KEY_SYSTEM_TYP != "RoomControl")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_wire.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // system wires
            var systems = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP == "System")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_wire.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // schema & control wires
            var schemaCtrl = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"
                         || x.keyValues.KEY_SYSTEM_TYP == "RoomControl")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // concatenate
            List = backgrounds.ToList();
            // The queries were built on the input list object, so reassigning the List parameter
            // above does not change what systems and schemaCtrl enumerate. They still read the
            // caller's list while AddRange grows the new one.
            List.AddRange(systems.ToList());
            List.AddRange(schemaCtrl.ToList());
            // The result holds every input wire once, in the order background, System, then
            // schema/control.
            return List;
        }
        /// <summary>
        /// Every block is sorted on KEY_ASP, then key_system, Key and Counter, all with spaces
        /// removed. A system's components therefore stay adjacent only where they share KEY_ASP,
        /// unlike in New_Sort_Components.
        /// </summary>
        public List<ExcelComponent> Sort_Components(List<ExcelComponent> List)
        {
            // shorthand for converting tokens to int or string
            var convert = new System.Func<string, object>(str =>
            {
                // Same token conversion as in Sort_Wires. All four keys must be non-null, because
                // Replace is called on each.
                try { return int.Parse(str); }
                catch { return str; }
            });

            // background components
            var backgrounds = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP != "System"
                         && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"
                         && x.keyValues.KEY_SYSTEM_TYP != "RoomControl")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // system components
            var systems = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP == "System")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // schema & control components
            var schemaCtrl = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"
                         || x.keyValues.KEY_SYSTEM_TYP == "RoomControl")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // concatenate
            List = backgrounds.ToList();
            // Appends to the fresh list made from backgrounds; the caller's list is only read.
            List.AddRange(systems.ToList());
            List.AddRange(schemaCtrl.ToList());
            return List;
        }
        /// <summary>
        /// Same three blocks as Sort_Components. After KEY_ASP and key_system, though, the
        /// tie-breakers are KEY_COMPONENT_SIGN and KEY_COMPONENT_COUNT from keyValues instead of
        /// the element's own Key and Counter.
        /// </summary>
        public List<ExcelInterface> Sort_Interfaces(List<ExcelInterface> List)
        {
            // shorthand for converting tokens to int or string
            var convert = new System.Func<string, object>(str =>
            {
                // Digit runs with leading zeros parse to the same int, so a count of "007" and one
                // of "7" both yield the token 7.
                try { return int.Parse(str); }
                catch { return str; }
            });

            // background interfaces
            var backgrounds = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP != "System"
                         && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"
                         && x.keyValues.KEY_SYSTEM_TYP != "RoomControl")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.keyValues.KEY_COMPONENT_SIGN.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.keyValues.KEY_COMPONENT_COUNT.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // system interfaces
            var systems = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP == "System")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.keyValues.KEY_COMPONENT_SIGN.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.keyValues.KEY_COMPONENT_COUNT.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // schema & control interfaces
            var schemaCtrl = List
                .Where(x => x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"
                         || x.keyValues.KEY_SYSTEM_TYP == "RoomControl")
                .OrderBy(x => Regex.Split(x.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.keyValues.KEY_COMPONENT_SIGN.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(x => Regex.Split(x.keyValues.KEY_COMPONENT_COUNT.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // concatenate
            List = backgrounds.ToList();
            List.AddRange(systems.ToList());
            List.AddRange(schemaCtrl.ToList());
            // The returned list is new, but its elements are the same objects as in the input
            // list.
            return List;
        }
    }
}
