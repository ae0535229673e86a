using BELDANOR.DragDrop;
using BELDANOR.Project.Excel;
using BELDANOR.Project.Items;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Project
{
    public partial class ProjectDatabase
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // The tree (AllowDrop, IsDragSource/IsDropTarget in the XAML) has no own drop rules: drops
        // go on to the default handler.
        void IDropTarget.DragOver(IDropInfo dropInfo) => BELDANOR.DragDrop.DragDrop.DefaultDropHandler.DragOver(dropInfo);
        void IDropTarget.Drop(IDropInfo dropInfo) => BELDANOR.DragDrop.DragDrop.DefaultDropHandler.Drop(dropInfo);

        #region Values

        /// <summary>
        /// A list cell as number; text that is no number counts 0.
        /// </summary>
        private static double ValueOf(string value)
        {
            return double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out double number) ? number : 0;
        }

        /// <summary>
        /// value + add * faktor, e.g. a datapoint column counting "1" per datapoint times the
        /// component's factor.
        /// </summary>
        private static double SumValuesWithFaktor(string value, string add, int faktor)
        {
            return ValueOf(value) + ValueOf(add) * faktor;
        }

        /// <summary>
        /// value * faktor, e.g. an article quantity times the component's factor.
        /// </summary>
        private static double SumValueWithFaktor(string value, int faktor)
        {
            return ValueOf(value) * faktor;
        }

        private static double AdditionValue(string value, string add)
        {
            return ValueOf(value) + ValueOf(add);
        }

        #endregion

        #region Text boxes of combined drawings

        // A text box of a combined drawing is an "x.txb" element; its values ("lkv" the reference
        // key, "txt" the text ...) are its attributes.
        private static string FindTextBoxPropertyValue(XElement textBox, string property)
        {
            return textBox.Attribute(property)?.Value;
        }

        private static void SetTextBoxPropertyValue(XElement textBox, string property, string value)
        {
            textBox.SetAttributeValue(property, value);
        }

        private static string AttributeValueFind<T>(XElement element, string attribute)
        {
            return element.Attribute(attribute)?.Value;
        }

        private static void AttributeValueReplace<T>(XElement element, string attribute, string value)
        {
            element.SetAttributeValue(attribute, value);
        }

        #endregion

        /// <summary>
        /// Returns the ids written between _start and _end, e.g. "{a}{b}" with "{" and "}" gives a
        /// and b. Null or empty text gives none.
        /// </summary>
        private static List<string> ExtractFromString(string _text, string _start, string _end)
        {
            List<string> results = new List<string>();
            if (string.IsNullOrEmpty(_text))
            {
                return results;
            }
            int index = _text.IndexOf(_start);
            while (index >= 0)
            {
                int close = _text.IndexOf(_end, index + _start.Length);
                if (close < 0)
                {
                    break;
                }
                results.Add(_text.Substring(index + _start.Length, close - index - _start.Length));
                index = _text.IndexOf(_start, close + _end.Length);
            }
            return results;
        }

        /// <summary>
        /// Pages an evaluation needs for its rows: rowsPerPage rows fit on one page, e.g. 25 rows at
        /// 10 per page give 3. No rows or no rows per page give 0.
        /// </summary>
        private static int Evaluation_CountPages(int rowsPerPage, int rows)
        {
            if (rowsPerPage <= 0 || rows <= 0)
            {
                return 0;
            }
            return (rows + rowsPerPage - 1) / rowsPerPage;
        }

        /// <summary>
        /// Collects the room pages at and below ItemToSearch.
        /// </summary>
        private static void GetRooms(IItem ItemToSearch, List<xRoomPage> Rooms)
        {
            if (ItemToSearch is xRoomPage room)
            {
                Rooms.Add(room);
            }
            foreach (IItem child in ItemToSearch.Children)
            {
                GetRooms(child, Rooms);
            }
        }

        #region Excel filter and spacing (as the interface and wire lists)

        public static List<ExcelTotalList> Excel_FilterTotalList(ExcelTotalList Template, List<ExcelTotalList> Rows)
        {
            return Excel_FilterRows(Template.FilterA, Template.FilterValueA, Template.FilterB, Template.FilterValueB, Rows);
        }

        /// <summary>
        /// A blank row between the page categories (System, Room, None) Excel_SortTotalList
        /// groups the rows by.
        /// </summary>
        public List<ExcelTotalList> Excel_SpaceTotalList(List<ExcelTotalList> articles)
        {
            List<ExcelTotalList> addRows = new List<ExcelTotalList>();
            for (int n = 0; n < articles.Count; n++)
            {
                if (n > 0 && articles[n].PageType != articles[n - 1].PageType)
                {
                    addRows.Add(new ExcelTotalList());
                }
                addRows.Add(articles[n]);
            }
            return addRows;
        }

        public static List<ExcelDatapointList> Excel_FilterDatapointList(ExcelDatapointList Template, List<ExcelDatapointList> Rows)
        {
            return Excel_FilterRows(Template.FilterA, Template.FilterValueA, Template.FilterB, Template.FilterValueB, Rows);
        }

        public List<ExcelDatapointList> Excel_SpaceDatapointList(List<ExcelDatapointList> datapoints)
        {
            List<ExcelDatapointList> addRows = new List<ExcelDatapointList>();
            for (int n = 0; n < datapoints.Count; n++)
            {
                if (n > 0 && datapoints[n].SystemGeneratedKey != datapoints[n - 1].SystemGeneratedKey)
                {
                    addRows.Add(new ExcelDatapointList());
                }
                addRows.Add(datapoints[n]);
            }
            return addRows;
        }

        /// <summary>
        /// The filter rule of Excel_FilterInterfaceList: values split at ";", any may match
        /// (ignoring case), "°" matches an empty value, both filters must accept a row.
        /// </summary>
        private static List<T> Excel_FilterRows<T>(string filterA, string filterValueA, string filterB, string filterValueB, List<T> Rows)
        {
            var filterValuesA = (filterValueA ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var filterValuesB = (filterValueB ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (filterValuesA.Length == 0 && filterValuesB.Length == 0)
            {
                return Rows;
            }
            PropertyInfo propertyFilterA = filterValuesA.Length != 0 ? typeof(T).GetProperty(filterA ?? "", BindingFlags.Public | BindingFlags.Instance) : null;
            PropertyInfo propertyFilterB = filterValuesB.Length != 0 ? typeof(T).GetProperty(filterB ?? "", BindingFlags.Public | BindingFlags.Instance) : null;
            return Rows.Where(line =>
            {
                var valueA = propertyFilterA?.GetValue(line)?.ToString() ?? string.Empty;
                var valueB = propertyFilterB?.GetValue(line)?.ToString() ?? string.Empty;
                return (filterValuesA.Length == 0 || filterValuesA.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueA)) || fv.Equals(valueA, StringComparison.OrdinalIgnoreCase))) &&
                (filterValuesB.Length == 0 || filterValuesB.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueB)) || fv.Equals(valueB, StringComparison.OrdinalIgnoreCase)));
            }).ToList();
        }

        #endregion
    }
}
