/*
 * Builds one evaluation or function-list page per call from a template of stored elements, filling
 * the page's text boxes from a typed sheet object and its data rows. FillEvaluationPage clones the
 * template and unpacks each compressed combined layout. It then matches text boxes to headers and
 * columns by their "lkv" key and writes values read by reflection. Finally it drops boxes left
 * blank and repacks the layouts before queuing the clones for insertion. The caller passes
 * rowsOffset by reference and calls again for each page, so each call consumes the next
 * templateRows data rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Net.Mime;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.UI.Xaml.TreeView;
using System.Xml.Linq;
using BELDANOR.Enums;
using Syncfusion.UI.Xaml.TreeGrid;
using BELDANOR.Project.Items;
using System.Windows.Controls.Primitives;
using System.Text.Json;
using BELDANOR.DragDrop;
using BELDANOR.Sql;
using BELDANOR.Helper;
using BELDANOR.Converters;
namespace BELDANOR.Project
{
    public partial class ProjectDatabase : Page, INotifyPropertyChanged, IDropTarget
    {
		/// <summary>
		/// Orders strings by comparing runs of digits as numbers and other runs as text, so "item9"
		/// sorts before "item10".
		/// </summary>
		public class NaturalStringComparer : IComparer<string>
		{
			/// <summary>
			/// Nulls sort before any string and two nulls are equal. Example: "a10b" against "a9c"
			/// splits into ["a","10","b"] and ["a","9","c"]; "a" ties, then 10 &gt; 9 returns
			/// positive before "b" and "c" are compared.
			/// </summary>
			public int Compare(string x, string y)
			{
                if (x == null)
                {
                    if (y != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                if (y == null)
                {
                    return 1;
                }
                // Each string becomes alternating digit and non-digit runs that together cover the
                // whole string.
                var xgenetate = Regex.Matches(x, @"\d+|\D+");
                var ygenetate = Regex.Matches(y, @"\d+|\D+");
                int minGenetate = Math.Min(xgenetate.Count, ygenetate.Count);
                for (int index = 0; index < minGenetate; index++)
                {
                    string xPart = xgenetate[index].Value;
                    string yPart = ygenetate[index].Value;
                    int numX;
                    // A digit run too large for int fails to parse and is then compared as text,
                    // so "99999999999" and "3" compare by characters, not by value.
                    bool isXNumber = int.TryParse(xPart, out numX);
                    bool isYNumber = int.TryParse(yPart, out var numY);
                    int comparison;
                    if (isXNumber && isYNumber)
                    {
                        // Leading zeros are lost here, so "a007" and "a7" compare equal.
                        comparison = numX.CompareTo(numY);
                    }
                    else
                    {
                        comparison = string.Compare(xPart, yPart, StringComparison.OrdinalIgnoreCase);
                    }
                    if (comparison != 0)
                    {
                        return comparison;
                    }

                }
                // When all shared runs tie, the string with fewer runs sorts first, e.g. "a"
                // before "a1".
                return xgenetate.Count.CompareTo(ygenetate.Count);
            }
		}
        /// <summary>
        /// These helpers store a null value as an empty attribute and read a missing attribute as
        /// an empty string, so later blank checks treat absent and empty alike.
        /// </summary>
        static void SetRawAttribute<T>(XElement el, string name, string value) where T : class => el.SetAttributeValue(name, value ?? string.Empty);
        static string GetRawAttribute<T>(XElement el, string name) where T : class => (string)el.Attribute(name) ?? string.Empty;
        static void SetStoredAttribute<T>(XElement el, string name, string value) where T : class => el.SetAttributeValue(name, value ?? string.Empty);
        static string GetStoredAttribute<T>(XElement el, string name) where T : class => (string)el.Attribute(name) ?? string.Empty;
        static void SetAttribute<T>(XElement el, string name, string value) where T : class => el.SetAttributeValue(name, value ?? string.Empty);
        static string GetAttribute<T>(XElement el, string name) where T : class => (string)el.Attribute(name) ?? string.Empty;

        /// <summary>
        /// Adds one page under state.EvaluationFolder and appends cloned, filled elements to
        /// state.sqlElementsToInsert; each call advances rowsOffset by state.templateRows.
        /// </summary>
        static void FillEvaluationPage<T>(
        xResourceEvaluation eval,
        List<SqlElement> elementsTemplate,
        ref int rowsOffset,
        ref gs<T> state) where T : class
        {
            #region 1. 페이지 생성 및 SqlElement 준비
            //────────────────────────────── 1. 페이지 Create ──────────────────────────────
            Guid moldId;
            // Tree mode creates a function-list page with a translated name; otherwise the page
            // takes the folder's name. Both use the page's Uid as the parent id for the cloned
            // elements.
            if (state.Tree)
            {
                var fPage = new xFunctionlistPage(state.EvaluationFolder);
                state.EvaluationFolder.Children.Add(fPage);
                fPage.Name = $"{LanguageConverter.ConvertInCode("Functionlist")}";
                fPage.Sheet = eval.Evaluation.Sheet;
                moldId = fPage.Uid;
                // The description is set only when T declares both properties, but only the key's
                // value is used.
                var sysProp = typeof(T).GetProperty("SystemGeneratedKey");
                var sysProp1 = typeof(T).GetProperty("SystemGeneratedLabel");
                if (sysProp != null && sysProp1 != null)
                {
                    var value = sysProp.GetValue(state.Sheet)?.ToString();
                    fPage.Description = value;
                }
            }
            else
            {
                var fPage = new xEvaluationPage(state.EvaluationFolder);
                state.EvaluationFolder.Children.Add(fPage);
                fPage.Name = $"{state.EvaluationFolder.Name}";
                fPage.Sheet = eval.Evaluation.Sheet;
                moldId = fPage.Uid;
                var sysProp = typeof(T).GetProperty("SystemGeneratedKey");
                var sysProp1 = typeof(T).GetProperty("SystemGeneratedLabel");
                if (sysProp != null && sysProp1 != null)
                {
                    var value = sysProp.GetValue(state.Sheet)?.ToString();
                    fPage.Description = value;
                }
            }

            // Clones keep the template untouched, so the same template can be reused for the next
            // page.
            var elementsToInsert = elementsTemplate.Select(e => e.Clone()).ToList();
            foreach (var e in elementsToInsert) e.Pid = moldId;

            // Only combined elements carry a compressed layout; they are unpacked in Sequence
            // order, and any that fail to unpack are skipped and stay unchanged.
            var xCombineElements = elementsToInsert
                .Where(x => x.Type == xType.xCombine)
                .OrderBy(x => x.Sequence)
                .ToList();

            var xcombineDict = new Dictionary<SqlElement, XElement>();
            // Header boxes are keyed by the header name itself, while column boxes are found by
            // the mapping's value but filed under its key, which is the property read from each
            // row.
            var headerTbMap = state.headers.ToDictionary(h => h, _ => new List<XElement>());
            var propertyTbMap = state.propertyMappings.ToDictionary(m => m.Key, _ => new List<XElement>());

            foreach (var xCombine in xCombineElements)
            {
                var xEl = CompressionHelper.CompressedBase64ToXElement(xCombine.Combined);
                if (xEl == null) continue;

                xcombineDict[xCombine] = xEl;

                var tbs = xEl.Descendants(name: "x.txb");
                foreach (var h in state.headers)
                    headerTbMap[h].AddRange(tbs.Where(tb => GetAttribute<T>(tb, "lkv") == h));

                foreach (var mapping in state.propertyMappings)
                    propertyTbMap[mapping.Key].AddRange(tbs.Where(tb => GetAttribute<T>(tb, "lkv") == mapping.Value));
            }
            #endregion

            #region 2. 헤더 셀 채우기
            foreach (var h in state.headers)
            {
                // Only the first box carrying a header key receives the sheet value; a header with
                // no matching property on T is left as is.
                var firstTb = headerTbMap[h].FirstOrDefault();
                if (firstTb != null)
                {
                    var p = typeof(T).GetProperty(h);
                    if (p is null) continue;
                    var value = p.GetValue(state.Sheet)?.ToString() ?? "";
                    SetAttribute<T>(firstTb, "lkv", "");
                    SetAttribute<T>(firstTb, "txt", value);
                }
            }
            #endregion
            #region 3. 테이블 본체 셀 채우기 (templateRows 기준)
            bool flagOne = false;

            foreach (var mapping in state.propertyMappings)
            {
                var tbList = propertyTbMap[mapping.Key];
                // A column whose box count differs from templateRows is skipped entirely, so its
                // boxes keep their lkv and survive the cleanup in step 4.
                if (tbList.Count != state.templateRows)
                    continue;

                for (int i = 0; i < state.templateRows; i++)
                {
                    // Example: templateRows 5, Rows.Count 7, rowsOffset 5. Box 0 gets row 5, row 6
                    // is the last so box 1 is blanked and box 4 gets its value, boxes 2 and 3 are
                    // blanked, and box 4 is skipped below.
                    int rIndex = rowsOffset + i;

                    if (rIndex < state.Rows.Count)
                    {
                        // Box i is blanked, then the final data row is written into the last box of
                        // the column (which may be box i itself) and marked with "bld" = "2".
                        bool isLastRow = (rIndex == state.Rows.Count - 1);
                        var val = typeof(T).GetProperty(mapping.Key)?.GetValue(state.Rows[rIndex])?.ToString() ?? "";

                        if (isLastRow)
                        {
                            var last = tbList[tbList.Count - 1];
                            SetAttribute<T>(tbList[i], "lkv", "");
                            SetAttribute<T>(tbList[i], "txt", "");
                            SetAttribute<T>(last, "lkv", "");
                            SetAttribute<T>(last, "txt", val);
                            SetAttribute<T>(last, "bld", "2");
                            flagOne = true;
                        }
                        else
                        {
                            SetAttribute<T>(tbList[i], "lkv", "");
                            SetAttribute<T>(tbList[i], "txt", val);

                            var rowObj = state.Rows[rIndex];
                            // Rows whose Mark property is non-null also carry its fill, stroke and
                            // decoration into the box; the last data row never gets these.
                            var markProp = typeof(T).GetProperty("Mark")?.GetValue(rowObj);
                            if (markProp != null)
                            {
                                SetAttribute<T>(tbList[i], "fil", BrushSerializer.Serialize((Brush)markProp.GetType().GetProperty("Fill")?.GetValue(markProp)));
                                SetAttribute<T>(tbList[i], "fcl", BrushSerializer.Serialize((Brush)markProp.GetType().GetProperty("Stroke")?.GetValue(markProp)));
                                SetAttribute<T>(tbList[i], "fdc", FontSerializer.DecorationSerialize((DecorationCustom)markProp.GetType().GetProperty("Decoration")?.GetValue(markProp)));
                            }
                        }
                    }
                    else
                    {
                        // flagOne persists across columns, so once any column has written the last
                        // row, the last box of every later column is also kept rather than
                        // blanked.
                        if (i == tbList.Count - 1 && flagOne == true)
                            continue;

                        SetAttribute<T>(tbList[i], "lkv", "");
                        SetAttribute<T>(tbList[i], "txt", "");
                    }
                }
            }

            // The offset advances by the full template height even when fewer rows remained.
            rowsOffset += state.templateRows;
            #endregion

            #region 4. XElement 합치기 및 SqlElement 갱신
            foreach (var kvp in xcombineDict)
            {
                var newEl = kvp.Value;
                // Boxes with blank text and no key are removed, so rows past the data leave no
                // empty cells in the stored layout.
                foreach (var tb in newEl.Descendants(name: "x.txb")
                    .Where(tb => string.IsNullOrWhiteSpace(GetAttribute<T>(tb, "txt"))
                                 && string.IsNullOrWhiteSpace(GetAttribute<T>(tb, "lkv")))
                    .ToList())
                    tb.Remove();

                // Writing back to the cloned element replaces the template's layout only in the
                // copy being inserted.
                kvp.Key.Combined = CompressionHelper.XElementToCompressedBase64(newEl);
            }

            // All clones, including those that are not combined elements, are queued so the page
            // keeps its full element set.
            state.sqlElementsToInsert.AddRange(elementsToInsert);
            #endregion
        }
        /// <summary>
        /// Same null-to-empty storing and missing-to-empty reading as the generic helpers, without
        /// a type parameter.
        /// </summary>
        static void SetPlainAttribute(XElement el, string name, string value) => el.SetAttributeValue(name, value ?? string.Empty);
        static string GetPlainAttribute(XElement el, string name) => (string)el.Attribute(name) ?? string.Empty;
    }
}
