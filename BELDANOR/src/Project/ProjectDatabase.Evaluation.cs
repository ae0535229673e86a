/*
 * Builds paged function-list or evaluation pages from a list of data rows by filling placeholder
 * textboxes inside compressed layout XML carried by SqlElement records. For each page it adds a
 * page item under the evaluation folder, clones the template SqlElements, and points their Pid at
 * the new page. It then decompresses each combine element, puts sheet header values and row values
 * into textboxes matched by their "lkv" key, drops textboxes left empty, and recompresses the
 * result. Properties of the generic row type are read by reflection, so T must expose properties
 * such as Rows, Mark and the header names. The BW variant runs two evaluations per page, each with
 * its own row cursor, and puts all elements into one shared output list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.Sql;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Project
{
    public partial class ProjectDatabase : Page, IDropTarget, INotifyPropertyChanged
    {
        #region Evaluation_GenerateFunctionList

        /// <summary>
        /// Returns a new list of cloned, rewritten SqlElements for every page; the original
        /// sqlElements are only read and cloned. Template supplies the page size and the reference
        /// keys, Sheet supplies the header texts, and Rows supplies the data, taken in order across
        /// pages.
        /// </summary>
        private List<SqlElement> Evaluation_GenerateFunctionList<T>(bool Tree, IItem EvaluationFolder, xResourceEvaluation Evaluation, T Template, T Sheet, List<T> Rows, List<SqlElement> sqlElements) where T : class
        {
            // Reads the number of row slots per page from the template's "Rows" property; this
            // throws if T has no such property or its value is null.
            var templateRows = (int)typeof(T).GetProperty("Rows")!.GetValue(Template)!;
            var pages = Evaluation_CountPages(templateRows, Rows.Count);
            var rowIndex = 0;

            // No rows or no pages gives an empty result, and no page item is added to the folder.
            if (Rows.Count <= 0 || pages <= 0)
                return new();

            var sqlElementsToInsert = new List<SqlElement>();

            // Textboxes whose "lkv" equals one of these names receive the matching property value
            // from Sheet, not from the rows.
            var headers = new List<string>
            {
                "AspGeneratedKey",
                "AspGeneratedLabel",
                "SystemGeneratedKey",
                "SystemGeneratedLabel",
            };

            // Maps each template property name to its non-blank string value, which is the "lkv"
            // key of that column's textboxes. Non-string properties such as Rows give null through
            // the "as" cast and are left out.
            var propertyMappings = new Dictionary<string, string>();
            foreach (var prop in Template!.GetType().GetProperties())
            {
                if(Attribute.IsDefined(prop, typeof(JsonIgnoreAttribute))) continue;
                var value = prop.GetValue(Template) as string;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    propertyMappings[prop.Name] = value;
                }
            }

            for (int ppi = 0; ppi < pages; ppi++)
            {
                Guid newUid;

                // Tree chooses a function-list page with a translated fixed name, otherwise an
                // evaluation page named after the folder. In both cases the page's Uid becomes the
                // Pid of this page's clones.
                if (Tree)
                {
                    var page = new xFunctionlistPage(EvaluationFolder);
                    EvaluationFolder.Children.Add(page);
                    page.Name = LanguageConverter.ConvertInCode("Functionlist");
                    page.Sheet = Evaluation.Evaluation.Sheet;
                    newUid = page.Uid;

                    var keyProp = typeof(T).GetProperty("SystemGeneratedKey");
                    var labelProp = typeof(T).GetProperty("SystemGeneratedLabel");
                    // Both properties must exist, but only the key value is used as the
                    // description.
                    if (keyProp != null && labelProp != null)
                    {
                        var description = keyProp.GetValue(Sheet)?.ToString()!;
                        page.Description = description;
                    }
                }
                else
                {
                    var page = new xEvaluationPage(EvaluationFolder);
                    EvaluationFolder.Children.Add(page);
                    page.Name = EvaluationFolder.Name;
                    page.Sheet = Evaluation.Evaluation.Sheet;
                    newUid = page.Uid;

                    var keyProp = typeof(T).GetProperty("SystemGeneratedKey");
                    var labelProp = typeof(T).GetProperty("SystemGeneratedLabel");
                    if (keyProp != null && labelProp != null)
                    {
                        var description = keyProp.GetValue(Sheet)?.ToString()!;
                        page.Description = description;
                    }
                }

                // Cloning per page lets every page rewrite its own copy of the layout without
                // changing the templates used for later pages.
                var clonedElements = sqlElements.Select(e => e.Clone()).ToList();
                foreach (var el in clonedElements)
                {
                    el.Pid = newUid;
                }

                // Only combine elements carry layout XML. Sorting by Sequence sets the order in
                // which their textboxes are gathered, and that order is the row-slot order used
                // below.
                var combineElements = clonedElements
                    .Where(x => x.Type == xType.xCombine)
                    .OrderBy(x => x.Sequence)
                    .ToList();

                var combinedXElements = new Dictionary<SqlElement, XElement>();
                var preservedTextBoxes = headers.ToDictionary(h => h, _ => new List<XElement>());
                var fixedLayoutTextBoxes = propertyMappings.ToDictionary(m => m.Key, _ => new List<XElement>());

                foreach (var sqlElement in combineElements)
                {
                    var combinedElement = CompressionHelper.CompressedBase64ToXElement(sqlElement.Combined);
                    if (combinedElement == null) continue;

                    combinedXElements[sqlElement] = combinedElement;

                    // Descendants is evaluated lazily, but each AddRange below enumerates it at
                    // once, so the matches are taken before any edits.
                    var allTextBoxes = combinedElement.Descendants("x.txb");

                    foreach (var header in headers)
                    {
                        preservedTextBoxes[header].AddRange(
                            allTextBoxes.Where(tb => FindTextBoxPropertyValue(tb, "lkv") == header)
                        );
                    }

                    foreach (var mapping in propertyMappings)
                    {
                        fixedLayoutTextBoxes[mapping.Key].AddRange(
                            allTextBoxes.Where(tb => FindTextBoxPropertyValue(tb, "lkv") == mapping.Value)
                        );
                    }
                }

                foreach (var header in headers)
                {
                    // Only the first textbox found for each header is filled; any later duplicates
                    // keep their "lkv" key.
                    var tbSource = preservedTextBoxes[header].FirstOrDefault();
                    if (tbSource != null)
                    {
                        var prop = typeof(T).GetProperty(header);
                        if (prop != null)
                        {
                            var text = prop.GetValue(Sheet)?.ToString() ?? "";
                            // Clearing "lkv" turns the placeholder into plain text, so the
                            // empty-textbox sweep keeps it only if the text is not blank.
                            SetTextBoxPropertyValue(tbSource, "lkv", "");
                            SetTextBoxPropertyValue(tbSource, "txt", text);
                        }
                    }
                }

                // Takes the smallest textbox count across all mapped columns. With no mappings it
                // stays at int.MaxValue and is reset to 0.
                var maxTextBoxesCount = int.MaxValue;
                foreach (var mapping in propertyMappings)
                {
                    maxTextBoxesCount = Math.Min(maxTextBoxesCount, fixedLayoutTextBoxes[mapping.Key].Count);
                }
                if (maxTextBoxesCount == int.MaxValue) maxTextBoxesCount = 0;

                // When any mapped column has no textboxes, or there are no mappings, the page is
                // stored with only the header edits and no empty-textbox sweep.
                if (maxTextBoxesCount == 0)
                {
                    foreach (var kvp in combinedXElements)
                    {
                        kvp.Key.Combined = CompressionHelper.XElementToCompressedBase64(kvp.Value);
                    }
                    sqlElementsToInsert.AddRange(clonedElements);
                    continue;
                }

                // Shared by all columns of this page: once one column has moved the final row into
                // its last slot, the else branch below leaves every column's last slot untouched.
                bool hasPropagatedTotalLast = false;

                foreach (var mapping in propertyMappings)
                {
                    var sqlTextBoxesForProp = fixedLayoutTextBoxes[mapping.Key];

                    // A column is filled only when its textbox count equals the page size exactly,
                    // because slot i holds row rowIndex + i.
                    if (sqlTextBoxesForProp.Count != templateRows) continue;

                    for (int i = 0; i < templateRows; i++)
                    {
                        int currentRowIdx = rowIndex + i;

                        if (currentRowIdx < Rows.Count)
                        {
                            // The last row of the whole list is treated as a total. It goes into
                            // the column's last slot, and its own slot is blanked. Example: 10
                            // slots and 23 rows: on the page starting at row 20, slot 2 holds row
                            // 22 and is blanked, slot 9 gets its value, slots 3 to 8 are blanked,
                            // and slot 9 is skipped.
                            bool isTotalLastRow = (currentRowIdx == Rows.Count - 1);

                            var val = typeof(T).GetProperty(mapping.Key)?.GetValue(Rows[currentRowIdx])?.ToString() ?? "";

                            if (isTotalLastRow)
                            {
                                var lastTotalTb = sqlTextBoxesForProp[sqlTextBoxesForProp.Count - 1];
                                // Blanking slot i before writing lastTotalTb matters when the
                                // total falls on the last slot itself (i equals templateRows - 1):
                                // the value is written last and survives.
                                SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "lkv", "");
                                SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "txt", "");

                                SetTextBoxPropertyValue(lastTotalTb, "lkv", "");
                                SetTextBoxPropertyValue(lastTotalTb, "txt", val);
                                hasPropagatedTotalLast = true;
                            }
                            else
                            {
                                SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "lkv", "");
                                SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "txt", val);
                            }

                            // Styling from the row's Mark object (fill, stroke, decoration) is
                            // copied only to normal rows, never to the total slot.
                            if (!isTotalLastRow)
                            {
                                var mark = typeof(T).GetProperty("Mark")?.GetValue(Rows[currentRowIdx]);
                                if (mark != null)
                                {
                                    var fillProp = (Brush?)mark.GetType().GetProperty("Fill")?.GetValue(mark);
                                    var strokeProp = (Brush?)mark.GetType().GetProperty("Stroke")?.GetValue(mark);
                                    var decorationProp = (DecorationCustom)mark.GetType().GetProperty("Decoration")?.GetValue(mark)!;

                                    SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "fil", BrushSerializer.Serialize(fillProp!));
                                    SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "fcl", BrushSerializer.Serialize(strokeProp!));
                                    SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "fdc", FontSerializer.DecorationSerialize(decorationProp));
                                }
                            }
                        }
                        else
                        {
                            // Slots after the data run out are blanked, except the last slot once
                            // it holds the propagated total.
                            if (i == sqlTextBoxesForProp.Count - 1 && hasPropagatedTotalLast)
                                continue;

                            SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "lkv", "");
                            SetTextBoxPropertyValue(sqlTextBoxesForProp[i], "txt", "");
                        }
                    }
                }

                // Moves the row cursor to the first row of the next page.
                rowIndex += templateRows;

                foreach (var kvp in combinedXElements)
                {
                    var combinedElement = kvp.Value;
                    // Every textbox with blank "txt" and blank "lkv" is removed, including blanked
                    // row slots and headers whose Sheet value was empty. Placeholders that never
                    // matched keep their "lkv" and stay.
                    var emptyTxbs = combinedElement.Descendants("x.txb")
                        .Where(tb => string.IsNullOrWhiteSpace(FindTextBoxPropertyValue(tb, "txt")) &&
                                     string.IsNullOrWhiteSpace(FindTextBoxPropertyValue(tb, "lkv")))
                        .ToList();

                    foreach (var emptyTxb in emptyTxbs)
                        emptyTxb.Remove();

                    // Writes the edited XML back into the cloned element; this must come after all
                    // edits, because the XElement is only a decompressed copy.
                    kvp.Key.Combined = CompressionHelper.XElementToCompressedBase64(combinedElement);
                }

                sqlElementsToInsert.AddRange(clonedElements);
            }

            return sqlElementsToInsert;
        }
        #endregion
        #region Evaluation_GenerateFunctionList05BW
        /// <summary>
        /// Same paging as Evaluation_GenerateFunctionList, but each page is built twice, once from
        /// Evaluation05 with sqlElements05 and once from Evaluation05BW with sqlElements05BW.
        /// </summary>
        private List<SqlElement> Evaluation_GenerateFunctionList05BW<T>(bool Tree, IItem EvaluationFolder, xResourceEvaluation Evaluation05, xResourceEvaluation Evaluation05BW, T Template, T Sheet, List<T> Rows, List<SqlElement> sqlElements05, List<SqlElement> sqlElements05BW) where T : class
        {
            var templateRows = (int)typeof(T).GetProperty("Rows")!.GetValue(Template)!;
            var pages = Evaluation_CountPages(templateRows, Rows.Count);
            // Each evaluation keeps its own row cursor, passed by ref so that
            // Evaluation05BW_Generate can carry it across pages without the two sequences sharing
            // a position.
            int rowIndex05 = 0;
            int rowIndexBW = 0;

            // Checked after the page count, so an empty Rows list never reaches the page loop.
            if (Rows.Count <= 0 || pages <= 0)
                return new List<SqlElement>();

            // Header names passed on unchanged to every Evaluation05BW_Generate call.
            var headers = new List<string>
            {
                "AspGeneratedKey",
                "AspGeneratedLabel",
                "SystemGeneratedKey",
                "SystemGeneratedLabel"
            };

            // Create dictionary mapping data property names[key] to the user reference keys configured in textboxes[value]
            var propertyMappings = new Dictionary<string, string>();

            // Iterate through all properties of the template object to find user reference mappings
            foreach (var prop in Template.GetType().GetProperties())
            {
                // Skip properties marked with JsonIgnore attribute as they should not be processed
                if (Attribute.IsDefined(prop, typeof(JsonIgnoreAttribute)))
                    continue;

                // Get the reference value (these are the user-defined keys that link to data properties)
                // Example: If template property "A" contains key "key_material", we store mapping: "A" -> "key_material"
                var referenceValue = prop.GetValue(Template) as string;
                if (!string.IsNullOrWhiteSpace(referenceValue))
                {
                    propertyMappings[prop.Name] = referenceValue;
                }
            }

            // One list collects the output of both evaluations for every page, in call order: the
            // Evaluation05 elements for a page, then its Evaluation05BW elements.
            var sqlElementsToInsert = new List<SqlElement>();

            // Loop to process each page
            for (int ppi = 0; ppi < pages; ppi++)
            {
                // Operation first Evaluation05
                Evaluation05BW_Generate
                (
                    Tree: Tree,
                    EvaluationFolder: EvaluationFolder,
                    Evaluation: Evaluation05,
                    sqlElements: sqlElements05,
                    headers: headers,
                    propertyMappings: propertyMappings,
                    templateRows: templateRows,
                    Rows: Rows,
                    rowIndex: ref rowIndex05,
                    Sheet: Sheet,
                    sqlElementsToInsert: sqlElementsToInsert
                );

                // Operation then Evaluation05BW
                Evaluation05BW_Generate
                (
                    Tree: Tree,
                    EvaluationFolder: EvaluationFolder,
                    Evaluation: Evaluation05BW,
                    sqlElements: sqlElements05BW,
                    headers: headers,
                    propertyMappings: propertyMappings,
                    templateRows: templateRows,
                    Rows: Rows,
                    rowIndex: ref rowIndexBW,
                    Sheet: Sheet,
                    sqlElementsToInsert: sqlElementsToInsert
                );
            }

            // Holds the elements of both evaluations, page after page, for the caller to insert.
            return sqlElementsToInsert;
        }
        #endregion
    }
}
