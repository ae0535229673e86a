/*
 * Orders the export's component and wire rows into three blocks by KEY_SYSTEM_TYP: first every
 * type other than "System", "SchemaRoom" and "RoomControl", then "System", then "SchemaRoom"
 * together with "RoomControl". Each method builds and returns a new list and leaves the input
 * list's order unchanged. New_Sort_Components ranks keys with SpecialComparer. Sort_Wires and
 * Sort_Components instead break each key into text and number pieces so that, for example, a piece
 * of 2 can be ranked against a piece of 10 as numbers.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using BELDANOR.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Intrinsics.Arm;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BELDANOR.Helper;
using Forms = System.Windows.Forms;
namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Export_Select.xaml
    /// </summary>
    public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Output is grouped by block first and by system second, so one system's rows can appear
        /// in up to three separate places.
        /// </summary>
        public List<ExcelComponent> New_Sort_Components(List<ExcelComponent> List)
        {
            // Collects the distinct key_system values in order of first appearance. That order,
            // not sorted order, decides which system's rows come first within each block.
            List<string> Systems = new List<string>();

            foreach (ExcelComponent c in List)
            {
                if (!Systems.Contains(c.key_system))
                {
                    Systems.Add(c.key_system);
                }
            }


            List<ExcelComponent> temp = new List<ExcelComponent>();

            foreach (string _system in Systems)
            {
                // A null KEY_SYSTEM_TYP passes all three inequality tests, so such rows land in
                // this first block. Inside a system, rows are ranked by KEY_ASP, then Key, then
                // Counter.
                temp.AddRange(List.Where(x => x.key_system == _system && x.keyValues.KEY_SYSTEM_TYP != "System" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom" && x.keyValues.KEY_SYSTEM_TYP != "RoomControl").OrderBy(str => str.keyValues.KEY_ASP, new SpecialComparer()).ThenBy(str => str.Key, new SpecialComparer()).ThenBy(str => str.Counter, new SpecialComparer()).ToList());
            }
            foreach (string _system in Systems)
            {
                temp.AddRange(List.Where(x => x.key_system == _system && x.keyValues.KEY_SYSTEM_TYP == "System").OrderBy(str => str.keyValues.KEY_ASP, new SpecialComparer()).ThenBy(str => str.Key, new SpecialComparer()).ThenBy(str => str.Counter, new SpecialComparer()).ToList());
            }
            foreach (string _system in Systems)
            {
                temp.AddRange(List.Where(x => x.key_system == _system && (x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom" || x.keyValues.KEY_SYSTEM_TYP == "RoomControl")).OrderBy(str => str.keyValues.KEY_ASP, new SpecialComparer()).ThenBy(str => str.Key, new SpecialComparer()).ThenBy(str => str.Counter, new SpecialComparer()).ToList());
            }

            return temp;
        }

        /// <summary>
        /// Wires in the first two blocks are ranked by KEY_ASP, then key_wire. The last block uses
        /// key_system, Key and Counter instead.
        /// </summary>
        public List<ExcelWire> Sort_Wires(List<ExcelWire> List)
        {
            // Turns a piece that parses as an int into a number and keeps anything else as a
            // string. An empty piece, or digits too large for int, throw inside the try and stay
            // strings.
            Func<string, object> convert = str => { try { return int.Parse(str); } catch { return str; } };

            // Holds the caller's list. Reassigning List below points it at a fresh list, so all
            // still reaches every input row.
            List<ExcelWire> all = List;
            // Spaces are removed and the key is split on digit runs; the capture group keeps the
            // digits. For example, "AB 12c" becomes "AB12c", then ["AB","12","c"], then
            // ["AB",12,"c"]. A key that starts with digits yields a leading empty string piece.
            List = all.Where(x => x.keyValues.KEY_SYSTEM_TYP != "System" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom" && x.keyValues.KEY_SYSTEM_TYP != "RoomControl").OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.key_wire.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ToList();
            // Appending after the first block keeps "System" wires behind all others, whatever
            // their keys.
            List.AddRange(all.Where(x => x.keyValues.KEY_SYSTEM_TYP == "System").OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.key_wire.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ToList());
            List.AddRange(all.Where(x => x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom" || x.keyValues.KEY_SYSTEM_TYP == "RoomControl").OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ToList());

            return List;
        }

        /// <summary>
        /// Applies the same three blocks and piece-wise keys as Sort_Wires. Every block is ranked
        /// by KEY_ASP, key_system, Key, then Counter.
        /// </summary>
        public List<ExcelComponent> Sort_Components(List<ExcelComponent> List)
        {
            Func<string, object> convert = str => { try { return int.Parse(str); } catch { return str; } };

            List<ExcelComponent> all = List;
            // Unlike New_Sort_Components, key_system is just one sort key here, so rows of
            // different systems can interleave when their KEY_ASP is equal.
            List = all.Where(x => x.keyValues.KEY_SYSTEM_TYP != "System" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom" && x.keyValues.KEY_SYSTEM_TYP != "RoomControl").OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ToList();
            List.AddRange(all.Where(x => x.keyValues.KEY_SYSTEM_TYP == "System").OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ToList());
            List.AddRange(all.Where(x => x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom" || x.keyValues.KEY_SYSTEM_TYP == "RoomControl").OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.key_system.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>()).ToList());

            return List;
        }
    }
}
