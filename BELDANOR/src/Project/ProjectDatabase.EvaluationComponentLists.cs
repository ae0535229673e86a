/*
 * Turns the components found under a project item into rows for two evaluation tables.
 * GetConsumptionList asks GetComponents for the components, collects the distinct system keys and
 * consumer voltages, and then builds the rows: a header row of voltages, one row per system with
 * power summed per voltage column, and a totals row. GetComponentList makes one row per component
 * and joins its article names. It then puts the rows in device, system and room order. After that
 * it either filters the rows by the template's two filter properties or inserts blank rows
 * wherever the system changes.
 */
using org.matheval;
using org.matheval.Parser.Node;
using org.matheval.Paths;
using BELDANOR.DragDrop;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.Project.Items.Evaluations;
using Syncfusion.SfSkinManager;
using Syncfusion.Windows.PropertyGrid;
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Style = System.Windows.Style;
using TextBox = System.Windows.Controls.TextBox;

namespace BELDANOR.Project
{
    /// <summary>
    /// Interaction logic for ProjectDatabase.xaml
    /// </summary>
    public partial class ProjectDatabase : Page, IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Algemeiner Weg um die Stromaufnahmenliste zu aktualisieren
        /// </summary>
        private List<EvaluationConsumptionList> GetConsumptionList(IItem ItemToSearch, EvaluationConsumptionList Template)
        {
            // GetComponents fills this collection from ItemToSearch, and every later step works
            // only on the components it adds.
            ObservableCollection<References.RefComponent> Components = new ObservableCollection<References.RefComponent>();
            GetComponents(ItemToSearch, Components);

            // Consumers holds every wire of every component. Only wires flagged WireConsumer are
            // used below.
            List<References.RefWire> Consumers = Components.SelectMany(component => component.ComponentWires).Select(wire => wire).ToList();

            // Collects the distinct system keys in first-seen order; each key later becomes
            // exactly one row, so components sharing a key are merged.
            List<string> Systems = new List<string>();
            foreach (var component in Components)
            {
                if (!Systems.Contains(component.SystemGeneratedKey))
                {
                    Systems.Add(component.SystemGeneratedKey);
                }
            }

            // Collects the distinct voltage strings of consumer wires; each distinct string
            // becomes one column.
            List<string> Voltages = new List<string>();
            foreach (var wire in Consumers.Where(x => x.WireConsumer == true))
            {
                if (!Voltages.Contains(wire.WireVoltage))
                {
                    Voltages.Add(wire.WireVoltage);
                }
            }

            // This is a string sort, not a numeric one, so for example "12", "24", "230" end up as
            // "12", "230", "24".
            Voltages = Voltages.OrderBy(x => x).ToList();
            // Only fifteen columns exist, so with more than fifteen distinct voltages the whole
            // table is dropped and an empty list is returned rather than a truncated one.
            if (Voltages.Count > 15)
            {
                return new List<EvaluationConsumptionList>();
            }

            List<EvaluationConsumptionList> consumptionList = new List<EvaluationConsumptionList>();
            // Header row: voltage i goes into Column(i+1), for example "12" into Column1 and "230"
            // into Column2; unused columns stay untouched.
            EvaluationConsumptionList voltages = new EvaluationConsumptionList();
            for (int i = 0; i < Voltages.Count && i < 15; i++)
            {
                switch (i)
                {
                    case 0: voltages.Column1 = Voltages[i]; break;
                    case 1: voltages.Column2 = Voltages[i]; break;
                    case 2: voltages.Column3 = Voltages[i]; break;
                    case 3: voltages.Column4 = Voltages[i]; break;
                    case 4: voltages.Column5 = Voltages[i]; break;
                    case 5: voltages.Column6 = Voltages[i]; break;
                    case 6: voltages.Column7 = Voltages[i]; break;
                    case 7: voltages.Column8 = Voltages[i]; break;
                    case 8: voltages.Column9 = Voltages[i]; break;
                    case 9: voltages.Column10 = Voltages[i]; break;
                    case 10: voltages.Column11 = Voltages[i]; break;
                    case 11: voltages.Column12 = Voltages[i]; break;
                    case 12: voltages.Column13 = Voltages[i]; break;
                    case 13: voltages.Column14 = Voltages[i]; break;
                    case 14: voltages.Column15 = Voltages[i]; break;
                    default: break;
                }
            }
            // The header row is always the first entry, even when no components were found.
            consumptionList.Add(voltages);

            // sum is the totals row; it is prepared here but appended only after all system rows.
            EvaluationConsumptionList sum = new EvaluationConsumptionList();
            sum.InputZero();
            sum.InputSum();
            foreach (var system in Systems)
            {
                // One row per system key, added to the list in the order of Systems.
                EvaluationConsumptionList consumer = new EvaluationConsumptionList();
                consumer.InputZero();
                consumptionList.Add(consumer);

                // Only the first component of a system fills the row's descriptive data; later
                // components of the same system only add to the power columns.
                bool first = true;
                foreach (var Component in Components.Where(x => x.SystemGeneratedKey == system))
                {
                    if (first)
                    {
                        // Füge die Daten des Components ein
                        consumer.InputRefComponent(Component);
                        first = false;
                    }

                    foreach (var wire in Component.ComponentWires.Where(x => x.WireConsumer == true))
                    {
                        // Every consumer wire's voltage was collected into Voltages above, so
                        // index lies between 0 and Voltages.Count - 1 and selects the column
                        // matching the header row.
                        int index = Voltages.IndexOf(wire.WireVoltage);
                        // The wire's power is combined with the component's factor by
                        // SumValueWithFaktor and carried on as a string.
                        string value = SumValueWithFaktor(wire.WirePower.ToString(), Component.ComponentFaktor).ToString();

                        // Füge die einzelen Data der Verbraucher über alle Kompos hinweg ein
                        if (index >= 0 && index < 15)
                        {
                            // Each value goes through AdditionValue into both the system row and
                            // the totals row at the same column, so the totals row accumulates
                            // every value added to any system row.
                            switch (index)
                            {
                                case 0: consumer.Column1 = AdditionValue(consumer.Column1, value).ToString(); sum.Column1 = AdditionValue(sum.Column1, value).ToString(); break;
                                case 1: consumer.Column2 = AdditionValue(consumer.Column2, value).ToString(); sum.Column2 = AdditionValue(sum.Column2, value).ToString(); break;
                                case 2: consumer.Column3 = AdditionValue(consumer.Column3, value).ToString(); sum.Column3 = AdditionValue(sum.Column3, value).ToString(); break;
                                case 3: consumer.Column4 = AdditionValue(consumer.Column4, value).ToString(); sum.Column4 = AdditionValue(sum.Column4, value).ToString(); break;
                                case 4: consumer.Column5 = AdditionValue(consumer.Column5, value).ToString(); sum.Column5 = AdditionValue(sum.Column5, value).ToString(); break;
                                case 5: consumer.Column6 = AdditionValue(consumer.Column6, value).ToString(); sum.Column6 = AdditionValue(sum.Column6, value).ToString(); break;
                                case 6: consumer.Column7 = AdditionValue(consumer.Column7, value).ToString(); sum.Column7 = AdditionValue(sum.Column7, value).ToString(); break;
                                case 7: consumer.Column8 = AdditionValue(consumer.Column8, value).ToString(); sum.Column8 = AdditionValue(sum.Column8, value).ToString(); break;
                                case 8: consumer.Column9 = AdditionValue(consumer.Column9, value).ToString(); sum.Column9 = AdditionValue(sum.Column9, value).ToString(); break;
                                case 9: consumer.Column10 = AdditionValue(consumer.Column10, value).ToString(); sum.Column10 = AdditionValue(sum.Column10, value).ToString(); break;
                                case 10: consumer.Column11 = AdditionValue(consumer.Column11, value).ToString(); sum.Column11 = AdditionValue(sum.Column11, value).ToString(); break;
                                case 11: consumer.Column12 = AdditionValue(consumer.Column12, value).ToString(); sum.Column12 = AdditionValue(sum.Column12, value).ToString(); break;
                                case 12: consumer.Column13 = AdditionValue(consumer.Column13, value).ToString(); sum.Column13 = AdditionValue(sum.Column13, value).ToString(); break;
                                case 13: consumer.Column14 = AdditionValue(consumer.Column14, value).ToString(); sum.Column14 = AdditionValue(sum.Column14, value).ToString(); break;
                                case 14: consumer.Column15 = AdditionValue(consumer.Column15, value).ToString(); sum.Column15 = AdditionValue(sum.Column15, value).ToString(); break;
                                default: break;
                            }
                        }
                    }
                }
            }
            // The totals row is appended last, giving the order header, system rows, totals; with
            // no components that leaves only header and totals.
            consumptionList.Add(sum);

            // Cells whose text is exactly "0" are shown as blank; this also applies to the header
            // row, while other spellings such as "0.0" are kept.
            foreach (var line in consumptionList)
            {
                line.Column1 = line.Column1 == "0" ? "" : line.Column1;
                line.Column2 = line.Column2 == "0" ? "" : line.Column2;
                line.Column3 = line.Column3 == "0" ? "" : line.Column3;
                line.Column4 = line.Column4 == "0" ? "" : line.Column4;
                line.Column5 = line.Column5 == "0" ? "" : line.Column5;
                line.Column6 = line.Column6 == "0" ? "" : line.Column6;
                line.Column7 = line.Column7 == "0" ? "" : line.Column7;
                line.Column8 = line.Column8 == "0" ? "" : line.Column8;
                line.Column9 = line.Column9 == "0" ? "" : line.Column9;
                line.Column10 = line.Column10 == "0" ? "" : line.Column10;
                line.Column11 = line.Column11 == "0" ? "" : line.Column11;
                line.Column12 = line.Column12 == "0" ? "" : line.Column12;
                line.Column13 = line.Column13 == "0" ? "" : line.Column13;
                line.Column14 = line.Column14 == "0" ? "" : line.Column14;
                line.Column15 = line.Column15 == "0" ? "" : line.Column15;
            }

            return consumptionList;
        }

        /// <summary>
        /// Template is read only for its filter settings; each component found under ItemToSearch
        /// yields one row.
        /// </summary>
        private List<EvaluationComponentList> GetComponentList(IItem ItemToSearch, EvaluationComponentList Template)
        {
            ObservableCollection<References.RefComponent> Components = new ObservableCollection<References.RefComponent>();
            GetComponents(ItemToSearch, Components);

            List<EvaluationComponentList> componentList = new List<EvaluationComponentList>();

            foreach (var Component in Components)
            {
                EvaluationComponentList component = new EvaluationComponentList();
                // InputRefComponent fills the row from the component before the article columns
                // are set.
                component.InputRefComponent(Component);

                // Article names are joined with " | ", skipping null or empty names, and the
                // separator is written only once text is present; for example "A", "", "B" gives
                // "A | B".
                StringBuilder articleNames = new StringBuilder();
                StringBuilder articleAdditions = new StringBuilder();

                foreach (var article in Component.ComponentArticles)
                {
                    if (!string.IsNullOrEmpty(article.ArticleName))
                    {
                        if (articleNames.Length > 0) articleNames.Append(" | ");
                        articleNames.Append(article.ArticleName);
                    }
                }
                component.ArticleName = articleNames.ToString();
                // The additional articles are joined the same way into AdditionalName.
                foreach (var article in Component.ComponentAdditionalArticles)
                {
                    if (!string.IsNullOrEmpty(article.ArticleName))
                    {
                        if (articleAdditions.Length > 0) articleAdditions.Append(" | ");
                        articleAdditions.Append(article.ArticleName);
                    }
                }
                component.AdditionalName = articleAdditions.ToString();

                componentList.Add(component);
            }

            // If either filter property name is set, rows are sorted and then filtered, with no
            // blank separator rows; otherwise they are sorted and a blank row is inserted at each
            // system change.
            if (!string.IsNullOrEmpty(Template.FilterA) || !string.IsNullOrEmpty(Template.FilterB))
            {
                componentList = Evaluation_SortComponentList(componentList);
                componentList = Evaluation_FilterComponentList(Template, componentList);
            }
            else
            {
                componentList = Evaluation_SortComponentList(componentList);
                componentList = Evaluation_SpaceComponentList(componentList);
            }

            return componentList;
        }

        /// <summary>
        /// Sortiert die Auflistung so das erst die Devices kommen - dann die Systeme und anschließend die Räume
        /// </summary>
        /// <returns></returns>
        public List<EvaluationComponentList> Evaluation_SortComponentList(List<EvaluationComponentList> components)
        {
            // Turns digit runs into int so they are compared as numbers. A run too large for int
            // fails TryParse and stays a string.
            Func<string, object> convert = str =>
            {
                if (int.TryParse(str, out int convertedvalue))
                    return convertedvalue;
                return str;
            };

            // The capturing group makes Regex.Split keep the digit runs, so "A10B" splits into
            // "A", 10, "B" and "10A" into "", 10, "A". Devices are every row whose PageType is
            // neither "System" nor "Room", including a null PageType. They are ordered by
            // AspGeneratedKey and then ComponentKeyCounter. Replace is called on these keys, so
            // they must not be null.
            var devicesParts = components.Where(x => x.PageType != "System" && x.PageType != "Room").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.ComponentKeyCounter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            var systemsParts = components.Where(x => x.PageType == "System").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.ComponentKeyCounter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            // Room rows use SystemGeneratedKey as an extra sort level between AspGeneratedKey and
            // ComponentKeyCounter.
            var roomsParts = components.Where(x => x.PageType == "Room").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.SystemGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>()).ThenBy(str => Regex.Split(str.ComponentKeyCounter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // Builds a new list as devices, then systems, then rooms; the caller's list itself is
            // not reordered.
            components = devicesParts.ToList();
            components.AddRange(systemsParts.ToList());
            components.AddRange(roomsParts.ToList());

            return components;
        }

        public static List<EvaluationComponentList> Evaluation_FilterComponentList(EvaluationComponentList Template, List<EvaluationComponentList> Rows)
        {
            // Filter values are separated by ';', and empty entries are dropped, so "x;;y" gives
            // "x" and "y". FilterValueA and FilterValueB must not be null.
            string[] filterValuesA = Template.FilterValueA.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] filterValuesB = Template.FilterValueB.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            // With no filter values on either side, the same Rows instance is returned unchanged.
            if (filterValuesA.Length == 0 && filterValuesB.Length == 0)
            {
                return Rows;
            }

            System.Reflection.PropertyInfo? propertyFilterA = null;
            if (filterValuesA.Length != 0)
            {
                // The filter names a public instance property of EvaluationComponentList. If no
                // such property exists, the value read for each row is empty, so only the "°"
                // entry can match.
                propertyFilterA = typeof(EvaluationComponentList).GetProperty(Template.FilterA, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            }
            System.Reflection.PropertyInfo? propertyFilterB = null;
            if (filterValuesB.Length != 0)
            {
                propertyFilterB = typeof(EvaluationComponentList).GetProperty(Template.FilterB, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            }

            List<EvaluationComponentList> components = Rows.Where(line =>
            {
                // The property value of this row is read by reflection and turned into a string;
                // null becomes the empty string.
                string valueA = propertyFilterA?.GetValue(line)?.ToString() ?? string.Empty;
                string valueB = propertyFilterB?.GetValue(line)?.ToString() ?? string.Empty;

                // Within one side any entry may match: "°" matches an empty value, and other
                // entries match by case-insensitive ordinal comparison. For example "°;EG" accepts
                // rows whose value is empty or "eg". A side with no entries accepts every row.
                bool aMatches = filterValuesA.Length == 0 || filterValuesA.Any(fv =>
                    (fv == "°" && string.IsNullOrEmpty(valueA)) ||
                    fv.Equals(valueA, StringComparison.OrdinalIgnoreCase));

                bool bMatches = filterValuesB.Length == 0 || filterValuesB.Any(fv =>
                    (fv == "°" && string.IsNullOrEmpty(valueB)) ||
                    fv.Equals(valueB, StringComparison.OrdinalIgnoreCase));

                // Both sides must match for the row to be kept, and the original row order is
                // preserved.
                return aMatches && bMatches;
            }).ToList();

            return components;
        }

        /// <summary>
        /// Setzt für jeden SystemWechsel eine leere Zeile ein
        /// </summary>
        /// <returns></returns>
        public List<EvaluationComponentList> Evaluation_SpaceComponentList(List<EvaluationComponentList> components)
        {
            // Zeilen für Systemwechsel einfügen
            List<EvaluationComponentList> componentList = new List<EvaluationComponentList>();
            // A blank row goes between neighbours whose SystemGeneratedKey differs, never before
            // the first row; keys S1, S1, S2 give S1, S1, blank, S2. Only adjacent rows are
            // compared, so the sorted order decides where blanks appear.
            for (int i = 0; i < components.Count; i++)
            {
                if (i > 0 && components[i].SystemGeneratedKey != components[i - 1].SystemGeneratedKey)
                {
                    // Leere Zeile einfügen
                    EvaluationComponentList component = new EvaluationComponentList();
                    componentList.Add(component);
                }
                componentList.Add(components[i]);
            }

            return componentList;
        }
    }
}
