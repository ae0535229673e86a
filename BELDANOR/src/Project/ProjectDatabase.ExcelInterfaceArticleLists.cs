/*
 * Prepares row lists for Excel export of interfaces and articles. Sort methods split rows into
 * three PageType groups and order each group by natural key comparison. Filter methods keep rows
 * whose reflected property values match semicolon-separated template values. Spacing methods
 * insert blank rows wherever SystemGeneratedKey changes. GetArticleList expands an item's
 * components into article lines, then either filters or spaces them, never both.
 */
using netDxf.Entities;
using org.matheval;
using org.matheval.Functions;
using BELDANOR.DragDrop;
using BELDANOR.Helper;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace BELDANOR.Project
{
    /// <summary>
    /// Interaktionslogik für ProjectDatabase.xaml
    /// </summary>
    public partial class ProjectDatabase : Page, IDropTarget, System.ComponentModel.INotifyPropertyChanged
    {
        #region Excel

        /// <summary>
        /// Returns a new list: rows whose PageType is neither "System" nor "Room" first, then
        /// "System" rows, then "Room" rows, each group in its own key order; the caller's list is
        /// not reordered.
        /// </summary>
        public List<Excel.ExcelInterfaceList> Excel_SortInterfaceList(List<Excel.ExcelInterfaceList> interfaces)
        {
            // Regex.Split with a capturing group keeps the digit runs, so "A 10" becomes "A10" and
            // then "A", "10", "". convert hands "10" to EnumerableComparer as the int 10 rather
            // than as text.
            Func<string, object> convert = str => int.TryParse(str, out int result) ? result : str;

            // Replace is called on every key used for ordering, so AspGeneratedKey and
            // InterfaceKey must be non-null on every row. A null PageType falls into this first
            // group.
            var System_Column = interfaces.Where(x => x.PageType != "System" && x.PageType != "Room").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.InterfaceKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            var System_RowDs = interfaces.Where(x => x.PageType == "System").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.InterfaceKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            // Room rows have the deepest ordering: AspGeneratedKey, then SystemGeneratedKey, then
            // InterfaceKey, then InterfaceCounter.
            var System_RowDocuments = interfaces.Where(x => x.PageType == "Room").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.SystemGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.InterfaceKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.InterfaceCounter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            // Reassigning the parameter only rebinds the local variable; the three ordered queries
            // run here, in group order.
            interfaces = System_Column.ToList();
            interfaces.AddRange(System_RowDs.ToList());
            interfaces.AddRange(System_RowDocuments.ToList());
            return interfaces;
        }

        public static List<Excel.ExcelInterfaceList> Excel_FilterInterfaceList(Excel.ExcelInterfaceList Template, List<Excel.ExcelInterfaceList> Rows)
        {
            // Empty entries are dropped, so "a;;b" gives two values and ";" gives none.
            // FilterValueA and FilterValueB must be non-null.
            var filterValuesA = Template.FilterValueA.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var filterValuesB = Template.FilterValueB.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // With no values on either side, the same list instance is returned unfiltered,
            // whatever FilterA and FilterB name.
            if (filterValuesA.Length == 0 && filterValuesB.Length == 0)
            {
                return Rows;
            }
            PropertyInfo propertyFilterA = null;
            if (filterValuesA.Length != 0)
            {
                // FilterA is looked up as a public instance property name. If no property has that
                // name, propertyFilterA stays null and every row's valueA is empty.
                propertyFilterA = typeof(Excel.ExcelInterfaceList).GetProperty(Template.FilterA, BindingFlags.Public | BindingFlags.Instance);
            }
            PropertyInfo propertyFilterB = null;
            if (filterValuesB.Length != 0)
            {
                propertyFilterB = typeof(Excel.ExcelInterfaceList).GetProperty(Template.FilterB, BindingFlags.Public | BindingFlags.Instance);
            }
            return Rows.Where(line =>
            {
                var valueA = propertyFilterA?.GetValue(line)?.ToString() ?? string.Empty;
                var valueB = propertyFilterB?.GetValue(line)?.ToString() ?? string.Empty;
                // A side with no values passes every row. Otherwise a value must match: "°"
                // matches an empty or null property value, and any other entry matches
                // case-insensitively. Example: "°;Pump" keeps rows whose value is empty, "pump" or
                // "PUMP".
                return (filterValuesA.Length == 0 || filterValuesA.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueA)) || fv.Equals(valueA, StringComparison.OrdinalIgnoreCase))) &&
                (filterValuesB.Length == 0 || filterValuesB.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueB)) || fv.Equals(valueB, StringComparison.OrdinalIgnoreCase)));
            }).ToList();
        }

        /// <summary>
        /// Only neighbouring rows are compared, so the input should already be grouped by
        /// SystemGeneratedKey. Keys S1, S1, S2 yield S1, S1, blank, S2; an empty list yields an
        /// empty list.
        /// </summary>
        public List<Excel.ExcelInterfaceList> Excel_SpaceInterfaceList(List<Excel.ExcelInterfaceList> interfaces)
        {
            List<Excel.ExcelInterfaceList> addRows = new List<Excel.ExcelInterfaceList>();
            for (int n = 0; n < interfaces.Count; n++)
            {
                if (n > 0 && interfaces[n].SystemGeneratedKey != interfaces[n - 1].SystemGeneratedKey)
                {
                    Excel.ExcelInterfaceList blank = new Excel.ExcelInterfaceList();
                    addRows.Add(blank);
                }
                addRows.Add(interfaces[n]);
            }
            return addRows;
        }

        private List<Excel.ExcelArticleList> GetArticleList(IItem ItemToSearch, Excel.ExcelArticleList Template)
        {
            var foundComponents = new ObservableCollection<References.RefComponent>();
            // GetComponents collects the components found for ItemToSearch into foundComponents,
            // which is iterated below.
            GetComponents(ItemToSearch, foundComponents);
            var articleList = new List<Excel.ExcelArticleList>();
            foreach (var foundComponent in foundComponents)
            {
                foreach (var foundArticle in foundComponent.ComponentArticles)
                {
                    Excel.ExcelArticleList line = new Excel.ExcelArticleList();
                    line.InputRefComponent(foundComponent);
                    line.InputRefArticle(foundArticle);
                    line.ArticleType = "Article";
                    // This must follow InputRefArticle because it reads the quantity that call
                    // placed on the line. SumValueWithFaktor combines that quantity with the
                    // component's ComponentFaktor, and the result is stored back as a string.
                    line.ArticleQuantity = SumValueWithFaktor(line.ArticleQuantity, foundComponent.ComponentFaktor).ToString();
                    articleList.Add(line);
                }
                foreach (var foundArticle in foundComponent.ComponentAdditionalArticles)
                {
                    Excel.ExcelArticleList line = new Excel.ExcelArticleList();
                    line.InputRefComponent(foundComponent);
                    line.InputRefArticle(foundArticle);
                    // Both loops build lines the same way. ArticleType is the only thing that
                    // tells regular articles apart from additional ones in the output.
                    line.ArticleType = "Additional";
                    line.ArticleQuantity = SumValueWithFaktor(line.ArticleQuantity, foundComponent.ComponentFaktor).ToString();
                    articleList.Add(line);
                }
            }
            //=== Filter
            if (!string.IsNullOrEmpty(Template.FilterA) || !string.IsNullOrEmpty(Template.FilterB))
            {
                // Filtered lists get no blank separators. If a filter name is set but both value
                // lists are empty, the list comes back unchanged and also unspaced.
                articleList = Excel_FilterArticleList(Template, articleList);
            }
            else
            {
                // Spacing here works on unsorted lines in component order, so a blank appears at
                // every change of SystemGeneratedKey between neighbouring lines.
                articleList = Excel_SpaceArticleList(articleList);
            }
            return articleList;
        }

        /// <summary>
        /// Follows the same three-group layout as Excel_SortInterfaceList but uses ArticleName as
        /// the inner key. Room rows sort by AspGeneratedKey, SystemGeneratedKey and ArticleName
        /// only, with no counter.
        /// </summary>
        public List<Excel.ExcelArticleList> Excel_SortArticleList(List<Excel.ExcelArticleList> wires)
        {
            Func<string, object> convert = str => int.TryParse(str, out int result) ? result : str;

            var System_Column = wires.Where(x => x.PageType != "System" && x.PageType != "Room").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.ArticleName.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            var System_RowDs = wires.Where(x => x.PageType == "System").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.ArticleName.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            var System_RowDocuments = wires.Where(x => x.PageType == "Room").OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.SystemGeneratedKey.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                                             .ThenBy(str => Regex.Split(str.ArticleName.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            wires = System_Column.ToList();
            wires.AddRange(System_RowDs.ToList());
            wires.AddRange(System_RowDocuments.ToList());
            return wires;
        }

        /// <summary>
        /// Follows the same matching rules as Excel_FilterInterfaceList, with properties resolved
        /// on ExcelArticleList instead.
        /// </summary>
        public static List<Excel.ExcelArticleList> Excel_FilterArticleList(Excel.ExcelArticleList Template, List<Excel.ExcelArticleList> Rows)
        {
            var filterValuesA = Template.FilterValueA.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var filterValuesB = Template.FilterValueB.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (filterValuesA.Length == 0 && filterValuesB.Length == 0)
            {
                return Rows;
            }
            PropertyInfo propertyFilterA = null;
            if (filterValuesA.Length != 0)
            {
                propertyFilterA = typeof(Excel.ExcelArticleList).GetProperty(Template.FilterA, BindingFlags.Public | BindingFlags.Instance);
            }
            PropertyInfo propertyFilterB = null;
            if (filterValuesB.Length != 0)
            {
                propertyFilterB = typeof(Excel.ExcelArticleList).GetProperty(Template.FilterB, BindingFlags.Public | BindingFlags.Instance);
            }
            return Rows.Where(line =>
            {
                var valueA = propertyFilterA?.GetValue(line)?.ToString() ?? string.Empty;
                var valueB = propertyFilterB?.GetValue(line)?.ToString() ?? string.Empty;
                return (filterValuesA.Length == 0 || filterValuesA.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueA)) || fv.Equals(valueA, StringComparison.OrdinalIgnoreCase))) &&
                       (filterValuesB.Length == 0 || filterValuesB.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueB)) || fv.Equals(valueB, StringComparison.OrdinalIgnoreCase)));
            }).ToList();
        }

        /// <summary>
        /// Blank separators are default-constructed ExcelArticleList objects inserted between
        /// neighbouring lines whose SystemGeneratedKey differs; the input list itself is not
        /// modified.
        /// </summary>
        public List<Excel.ExcelArticleList> Excel_SpaceArticleList(List<Excel.ExcelArticleList> articles)
        {
            List<Excel.ExcelArticleList> addRows = new List<Excel.ExcelArticleList>();
            for (int n = 0; n < articles.Count; n++)
            {
                if (n > 0 && articles[n].SystemGeneratedKey != articles[n - 1].SystemGeneratedKey)
                {
                    Excel.ExcelArticleList blank = new Excel.ExcelArticleList();
                    addRows.Add(blank);
                }
                addRows.Add(articles[n]);
            }
            return addRows;
        }
        #endregion
    }
}
