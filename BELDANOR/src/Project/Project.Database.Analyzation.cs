/*
 * Fills evaluation pages from a list of row objects by writing their property values into text
 * boxes stored inside compressed XML on cloned database elements. Evaluation_GenerateList reads
 * string properties of a template object by reflection and uses their values as placeholder keys.
 * It then finds the text boxes whose "lkv" attribute equals each key and fills one row per
 * matching slot, creating a new page under the evaluation folder for each block of rows. The
 * Analysis_ methods read the item selected in Tree and pass it to list builders, returning an
 * empty list when nothing is selected or the builder throws.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.Project.Items.Evaluations;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Project
{
    public partial class ProjectDatabase : Page
    {
        List<SqlElement> Evaluation_GenerateList<T>(IItem EvaluationFolder, xResourceEvaluation Evaluation, T Template, List<T> Rows, List<SqlElement> sqlElements) where T : class
        {
            // T must expose an int property named Rows, read by reflection from the template; a
            // missing property makes GetProperty return null and the call throw.
            int Pages = Evaluation_CountPages((int)typeof(T).GetProperty("Rows").GetValue(Template), Rows.Count);

            int currentRowIndex = 0;
            if (Rows.Count > 0 && Pages > 0)
            {
                List<SqlElement> result = new List<SqlElement>();

                // Filter properties hold selection criteria, not placeholders, so they never
                // become mapping keys.
                var excludeProps = new HashSet<string> { "FilterA", "FilterB", "FilterValueA", "FilterValueB" };
                var mapping = new Dictionary<string, string>();

                PropertyInfo[] properties = Template.GetType().GetProperties();
                // Each mapping entry pairs a template property name with its placeholder text,
                // e.g. ComponentLocation -> the string stored in the template; blank or non-string
                // properties are skipped.
                foreach (var p in properties)
                {
                    if (p.IsDefined(typeof(System.Text.Json.Serialization.JsonIgnoreAttribute))) continue;
                    if (excludeProps.Contains(p.Name)) continue;
                    if (p.PropertyType != typeof(string)) continue;

                    var val = p.GetValue(Template) as string;
                    if (string.IsNullOrWhiteSpace(val)) continue;
                    mapping[p.Name] = val;
                }

                int maxRowsPerPage = (int)typeof(T).GetProperty("Rows").GetValue(Template);
                // The loop runs at least Pages times and keeps going while some rows were already
                // placed but rows remain. If no page ever finds slots, currentRowIndex stays 0 and
                // the loop stops after Pages iterations.
                for (int page = 0; page < Pages || (currentRowIndex > 0 && currentRowIndex < Rows.Count); page++)
                {
                    xEvaluationPage Page = new xEvaluationPage(EvaluationFolder);
                    EvaluationFolder.Children.Add(Page);

                    Page.Name = EvaluationFolder.Name;
                    Page.Sheet = Evaluation.Evaluation.Sheet;

                    // Each page works on its own clones so that filling one page's XML does not
                    // alter the shared sqlElements or earlier pages; the clones are re-parented to
                    // the new page through Pid.
                    List<SqlElement> pageSqlElements = sqlElements.Select(element => element.Clone()).ToList();
                    foreach (var element in pageSqlElements)
                    {
                        element.Pid = Page.Uid;
                    }

                    // Ordering by Sequence, then taking descendants in document order, fixes which
                    // text box receives row r.
                    var combinedElements = pageSqlElements
                        .Where(x => x.Type == xType.xCombine)
                        .OrderBy(x => x.Sequence)
                        .ToList();

                    Dictionary<SqlElement, XElement> combinedMap = new Dictionary<SqlElement, XElement>();
                    // Every mapping key starts with an empty slot list, so the lookups below never
                    // miss a key.
                    Dictionary<string, List<XElement>> collectedXtbsByProp =
                        mapping.ToDictionary(m => m.Key, m => new List<XElement>());
                    foreach (var element in combinedElements)
                    {
                        // Elements whose payload cannot be decoded are left out of combinedMap, so
                        // they are not re-encoded and their Combined value stays as cloned.
                        XElement combined = CompressionHelper.CompressedBase64ToXElement(element.Combined);
                        if (combined == null) continue;

                        combinedMap[element] = combined;

                        var allTxts = combined.Descendants(XName.Get("x.txb"));
                        foreach (var m in mapping)
                        {
                            var matches = allTxts.Where(tb => AttributeValueFind<T>(tb, "lkv") == m.Value);
                            collectedXtbsByProp[m.Key].AddRange(matches);
                        }
                    }

                    // Rows per page is the smallest slot count over all placeholders, so every
                    // filled row has a box for each property. Example: 5 boxes for one key and 4
                    // for another give 4 rows; 10 rows then fill 4, 4 and 2 across three pages. An
                    // empty mapping leaves int.MaxValue, which is reset to 0.
                    int availableRows = int.MaxValue;
                    foreach (var m in mapping)
                    {
                        availableRows = Math.Min(availableRows, collectedXtbsByProp[m.Key].Count);
                    }
                    if (availableRows == int.MaxValue)
                    {
                        availableRows = 0;
                    }

                    // With no slots the page is still emitted with its template unchanged, but no
                    // rows are consumed.
                    if (availableRows == 0)
                    {
                        foreach (var kvp in combinedMap)
                        {
                            kvp.Key.Combined = CompressionHelper.XElementToCompressedBase64(kvp.Value);
                        }

                        result.AddRange(pageSqlElements);
                        continue;
                    }

                    for (int r = 0; r < availableRows; r++)
                    {
                        // listIndex is the absolute position in Rows; r indexes the page-local
                        // slot list.
                        int listIndex = currentRowIndex + r;

                        foreach (var m in mapping)
                        {
                            var xtbs = collectedXtbsByProp[m.Key];
                            XElement xtb = xtbs[r];

                            AttributeValueReplace<T>(xtb, "lkv", "");

                            // On the last page, slots past the end of Rows are removed from the
                            // XML instead of showing placeholder text.
                            if (listIndex >= Rows.Count)
                            {
                                xtb.Remove();
                                continue;
                            }

                            // A missing property or null value yields an empty string, and blank
                            // values remove the box rather than leaving an empty field.
                            var value = typeof(T).GetProperty(m.Key)?.GetValue(Rows[listIndex])?.ToString() ?? "";
                            if (string.IsNullOrWhiteSpace(value))
                            {
                                xtb.Remove();
                                continue;
                            }

                            AttributeValueReplace<T>(xtb, "lkv", "");
                            AttributeValueReplace<T>(xtb, "txt", value);

                            // Location values also become the box's link value, with "tln" set to
                            // PageReference, so the text points to a page reference instead of
                            // plain text.
                            if (m.Key == "RemarkLocation" || m.Key == "ComponentLocation")
                            {
                                AttributeValueReplace<T>(xtb, "tln", "PageReference");
                                AttributeValueReplace<T>(xtb, "lkv", value);
                            }

                            // When the row has a Mark object, its Fill, Stroke and Decoration are
                            // serialized into the box's fill, font colour and decoration
                            // attributes.
                            var markObj = typeof(T).GetProperty("Mark")?.GetValue(Rows[listIndex]);
                            if (markObj != null)
                            {
                                var fill = (System.Windows.Media.Brush)markObj.GetType().GetProperty("Fill")?.GetValue(markObj);
                                AttributeValueReplace<T>(xtb, "fil", BrushSerializer.Serialize(fill));
                                var stroke = (System.Windows.Media.Brush)markObj.GetType().GetProperty("Stroke")?.GetValue(markObj);
                                AttributeValueReplace<T>(xtb, "fcl", BrushSerializer.Serialize(stroke));
                                DecorationCustom dec = (DecorationCustom)(markObj.GetType().GetProperty("Decoration")?.GetValue(markObj));
                                AttributeValueReplace<T>(xtb, "fdc", FontSerializer.DecorationSerialize(dec));
                            }
                        }
                    }

                    // Boxes beyond availableRows for keys with extra slots are cleared rather than
                    // removed, so their placeholder no longer matches on later passes.
                    foreach (var m in mapping)
                    {
                        var xtbs = collectedXtbsByProp[m.Key];
                        for (int i = availableRows; i < xtbs.Count; i++)
                        {
                            AttributeValueReplace<T>(xtbs[i], "lkv", "");
                            AttributeValueReplace<T>(xtbs[i], "txt", "");
                        }
                    }

                    // Edited XML is compressed back into each element so that the returned clones
                    // carry the filled content.
                    foreach (var kvp in combinedMap)
                    {
                        kvp.Key.Combined = CompressionHelper.XElementToCompressedBase64(kvp.Value);
                    }

                    // Advancing by availableRows lets the next page continue from the first
                    // unplaced row.
                    currentRowIndex += availableRows;
                    result.AddRange(pageSqlElements);
                }
                return result;
            }
            // No rows or no pages produce no elements, and no pages are added to the folder.
            return new List<SqlElement>();
        }
        public void Analysis_Update()
        {
            if (Tree.SelectedItem is not IItem item) return;

            // The method name is passed so UpdateReference receives the name of the calling
            // operation.
            UpdateReference(item, nameof(Analysis_Update));

            return;
        }

        /// <summary>
        /// Builds a total list restricted to marked items, with bus devices, datapoint protocol
        /// details and wire data switched off; any exception yields an empty list.
        /// </summary>
        public List<EvaluationTotalList> Analysis_TotalList()
        {
            if (Tree.SelectedItem is not IItem item)
                return new List<EvaluationTotalList>();
            try
            {
                EvaluationTotalList Params = new EvaluationTotalList();
                Params.AddBusDevices = false;
                Params.AddDatapointsProtocol = false;
                Params.AddDatapointsProtocolType = false;
                Params.AddDatapointsProtocolTypeSignal = false;
                Params.AddWiresConnections = false;
                Params.AddWiresDistance = false;
                Params.AddWiresPoints = false;
                Params.ObserveMark = true;
                return GetTotalList(item, Params);
            }
            catch (Exception)
            {
            }
            return new List<EvaluationTotalList>();

        }

        /// <summary>
        /// Uses default parameters for the datapoint totals; exceptions are swallowed and an empty
        /// list is returned.
        /// </summary>
        public List<EvaluationTotalList> Analysis_TotalDatapointsList()
        {
            if (Tree.SelectedItem is not IItem item)
                return new List<EvaluationTotalList>();
            try
            {
                EvaluationTotalList Params = new EvaluationTotalList();
                return GetTotalDatapointList(item, Params);
            }
            catch (Exception)
            {
            }
            return new List<EvaluationTotalList>();

        }

        /// <summary>
        /// Uses default parameters for the wire totals; failures return an empty list instead of
        /// propagating.
        /// </summary>
        public List<EvaluationTotalList> Analysis_TotalWire()
        {
            if (Tree.SelectedItem is not IItem item)
                return new List<EvaluationTotalList>();
            try
            {
                EvaluationTotalList Params = new EvaluationTotalList();
                return GetTotalWireList(item, Params);
            }
            catch (Exception)
            {

            }
            return new List<EvaluationTotalList>();

        }

        /// <summary>
        /// Returns the wire list for the selected item with default parameters, or an empty list on
        /// no selection or exception.
        /// </summary>
        public List<EvaluationWireList> Analysis_WireList()
        {
            if (Tree.SelectedItem is not IItem item)
                return new List<EvaluationWireList>() ;
            try
            {
                EvaluationWireList Params = new EvaluationWireList();
                return GetWireList(item, Params);

            }
            catch (Exception)
            {
            }
            return new List<EvaluationWireList>();

        }
        /// <summary>
        /// Returns the consumption list for the selected item, or an empty list when nothing is
        /// selected or GetConsumptionList throws.
        /// </summary>
        public List<EvaluationConsumptionList> Analysis_ConsumptionList()
        {
            if (Tree.SelectedItem is not IItem item)
                return new List<EvaluationConsumptionList>();
            try
            {
                EvaluationConsumptionList Params = new EvaluationConsumptionList();
                return GetConsumptionList(item, Params);

            }
            catch (Exception)
            {
            }
            return new List<EvaluationConsumptionList>();

        }
    }
}
