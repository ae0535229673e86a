// Stand-in for Syncfusion's SfDataGrid family (Syncfusion.UI.Xaml.Grid, not served here): a WPF DataGrid
// with Syncfusion's column types (GridTextColumn/GridTemplateColumn as DataGrid columns), its
// selection and column-generation events, a column sizer, a row-height query and a search helper
// that filters or selects the rows whose values contain the searched text.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Syncfusion.UI.Xaml.Grid
{
    public enum GridLengthUnitType { None, Auto, Star }

    /// <summary>A bound column: MappingName is the bound property, HeaderText the header.</summary>
    public class GridColumn : DataGridTextColumn
    {
        private string mappingName;

        public string MappingName
        {
            get => mappingName;
            set
            {
                mappingName = value;
                Binding = new Binding(string.IsNullOrEmpty(value) ? "." : value);
                SortMemberPath = value;
            }
        }

        public string HeaderText
        {
            get => Header?.ToString();
            set => Header = value;
        }

        public bool AllowEditing
        {
            get => !IsReadOnly;
            set => IsReadOnly = !value;
        }
    }

    public class GridTextColumn : GridColumn
    {
    }

    /// <summary>A column whose cells show the row item through CellTemplate or CellTemplateSelector.</summary>
    public class GridTemplateColumn : GridColumn
    {
        public DataTemplate CellTemplate { get; set; }
        public DataTemplateSelector CellTemplateSelector { get; set; }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
            => new ContentPresenter { Content = dataItem, ContentTemplate = CellTemplate, ContentTemplateSelector = CellTemplateSelector };

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
            => GenerateElement(cell, dataItem);
    }

    public class GridSelectionChangedEventArgs : EventArgs
    {
    }

    public class AutoGeneratingColumnArgs : CancelEventArgs
    {
        public GridColumn Column { get; set; }
        public AutoGeneratingColumnArgs(GridColumn column) { Column = column; }
    }

    public class QueryRowHeightEventArgs : EventArgs
    {
        public int RowIndex { get; }
        public double Height { get; set; }
        public bool Handled { get; set; }
        public QueryRowHeightEventArgs(int rowIndex, double height) { RowIndex = rowIndex; Height = height; }
    }

    public class GridRowSizingOptions
    {
    }

    /// <summary>Measures rows of its grid.</summary>
    public class GridColumnSizer
    {
        private readonly SfDataGrid grid;
        internal GridColumnSizer(SfDataGrid grid) { this.grid = grid; }

        /// <summary>The height the row's cells want at the grid's width; false if the row has no container.</summary>
        public bool GetAutoRowHeight(int rowIndex, GridRowSizingOptions options, out double height, bool includeHiddenColumns)
        {
            height = 0;
            if (!(grid.ItemContainerGenerator.ContainerFromIndex(rowIndex) is DataGridRow row)) return false;
            double set = row.Height;
            row.Height = double.NaN;
            row.Measure(new Size(Math.Max(grid.ActualWidth, 1), double.PositiveInfinity));
            height = row.DesiredSize.Height;
            row.Height = set;
            return height > 0;
        }
    }

    /// <summary>Searches the rows' property values for a text.</summary>
    public class SearchHelper
    {
        private readonly SfDataGrid grid;
        internal SearchHelper(SfDataGrid grid) { this.grid = grid; }

        public bool AllowCaseSensitiveSearch { get; set; }
        /// <summary>True: rows without the text are filtered out; false: the matching rows are selected.</summary>
        public bool AllowFiltering { get; set; }
        public Brush SearchBrush { get; set; }
        private string SearchText { get; set; }

        public void Search(string text)
        {
            SearchText = text;
            if (string.IsNullOrEmpty(text)) { ClearSearch(); return; }
            ICollectionView view = CollectionViewSource.GetDefaultView(grid.ItemsSource);
            if (view == null) return;
            if (AllowFiltering)
            {
                view.Filter = Matches;
                return;
            }
            view.Filter = null;
            grid.SelectedItems = new ObservableCollection<object>(view.Cast<object>().Where(Matches));
            if (grid.SelectedItems.Count > 0) grid.ScrollIntoView(grid.SelectedItems[0]);
        }

        public void ClearSearch()
        {
            SearchText = null;
            ICollectionView view = grid.ItemsSource == null ? null : CollectionViewSource.GetDefaultView(grid.ItemsSource);
            if (view != null) view.Filter = null;
        }

        private bool Matches(object item)
        {
            if (item == null) return false;
            StringComparison comparison = AllowCaseSensitiveSearch ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (PropertyInfo info in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (info.GetIndexParameters().Length > 0) continue;
                object value;
                try { value = info.GetValue(item); } catch { continue; }
                if (value == null || (value is IEnumerable && !(value is string))) continue;
                string shown = value.ToString();
                // an object without its own text shows its type name: not a cell text to search
                if (shown != value.GetType().ToString() && shown.IndexOf(SearchText, comparison) >= 0) return true;
            }
            return false;
        }
    }

    /// <summary>The grid: a WPF DataGrid with Syncfusion's names for its settings and events.</summary>
    public class SfDataGrid : DataGrid
    {
        public static readonly DependencyProperty ColumnSizerProperty =
            DependencyProperty.Register(nameof(ColumnSizer), typeof(GridLengthUnitType), typeof(SfDataGrid),
                new PropertyMetadata(GridLengthUnitType.None, (d, e) => ((SfDataGrid)d).ApplyColumnSizer()));

        public SfDataGrid()
        {
            SearchHelper = new SearchHelper(this);
            selectedItems.CollectionChanged += SelectedItems_CollectionChanged;
            GridColumnSizer = new GridColumnSizer(this);
            CanUserAddRows = false;
            // cells are read-only until AllowEditing is set
            IsReadOnly = true;
        }

        public SearchHelper SearchHelper { get; }

        private ObservableCollection<object> selectedItems = new ObservableCollection<object>();
        private bool syncingSelection;

        /// <summary>The selected rows, kept in step with the DataGrid's selection both ways; setting a list
        /// selects exactly its rows, null clears the selection.</summary>
        public new ObservableCollection<object> SelectedItems
        {
            get => selectedItems;
            set
            {
                if (selectedItems != null) selectedItems.CollectionChanged -= SelectedItems_CollectionChanged;
                selectedItems = value;
                if (selectedItems != null) selectedItems.CollectionChanged += SelectedItems_CollectionChanged;
                SelectionFromList();
            }
        }

        private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => SelectionFromList();

        private void SelectionFromList()
        {
            if (syncingSelection) return;
            syncingSelection = true;
            try
            {
                if (selectedItems == null || selectedItems.Count == 0) UnselectAll();
                else if (SelectionMode == DataGridSelectionMode.Single) SelectedItem = selectedItems[selectedItems.Count - 1];
                else
                {
                    foreach (object item in base.SelectedItems.Cast<object>().Where(i => !selectedItems.Contains(i)).ToList()) base.SelectedItems.Remove(item);
                    foreach (object item in selectedItems.Where(i => !base.SelectedItems.Contains(i)).ToList()) base.SelectedItems.Add(item);
                }
            }
            finally { syncingSelection = false; }
        }

        private void ListFromSelection(SelectionChangedEventArgs e)
        {
            if (syncingSelection) return;
            syncingSelection = true;
            try
            {
                if (selectedItems == null) SelectedItems = new ObservableCollection<object>();
                foreach (object item in e.RemovedItems) selectedItems.Remove(item);
                foreach (object item in e.AddedItems) if (!selectedItems.Contains(item)) selectedItems.Add(item);
            }
            finally { syncingSelection = false; }
        }

        public GridColumnSizer GridColumnSizer { get; }

        public GridLengthUnitType ColumnSizer
        {
            get => (GridLengthUnitType)GetValue(ColumnSizerProperty);
            set => SetValue(ColumnSizerProperty, value);
        }

        public bool AllowEditing
        {
            get => !IsReadOnly;
            set => IsReadOnly = !value;
        }

        public bool AllowSorting
        {
            get => CanUserSortColumns;
            set => CanUserSortColumns = value;
        }

        public bool AllowFiltering { get; set; }
        public bool AllowGrouping { get; set; }
        public bool ShowGroupDropArea { get; set; }
        public bool NotifyListenersOnEveryChange { get; set; }
        public DataGridGridLinesVisibility HeaderGridLinesVisibility { get; set; }

        public new event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;
        public new event EventHandler<AutoGeneratingColumnArgs> AutoGeneratingColumn;
        public event EventHandler<QueryRowHeightEventArgs> QueryRowHeight;

        public void ClearSelections(bool exceptCurrentRow)
        {
            UnselectAll();
        }

        public void ExpandAllGroup() => SetGroupsExpanded(this, true);
        public void CollapseAllGroup() => SetGroupsExpanded(this, false);

        private static void SetGroupsExpanded(DependencyObject parent, bool expanded)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is Expander expander) expander.IsExpanded = expanded;
                SetGroupsExpanded(child, expanded);
            }
        }

        private void ApplyColumnSizer()
        {
            switch (ColumnSizer)
            {
                case GridLengthUnitType.Star: ColumnWidth = new DataGridLength(1, DataGridLengthUnitType.Star); break;
                case GridLengthUnitType.Auto: ColumnWidth = DataGridLength.Auto; break;
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            ListFromSelection(e);
            SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs());
        }

        protected override void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            base.OnAutoGeneratingColumn(e);
            AutoGeneratingColumnArgs args = new AutoGeneratingColumnArgs(new GridTextColumn { MappingName = e.PropertyName, HeaderText = e.Column.Header?.ToString() });
            GridColumn generated = args.Column;
            AutoGeneratingColumn?.Invoke(this, args);
            if (args.Cancel) { e.Cancel = true; return; }
            if (args.Column != generated) e.Column = args.Column;
            else
            {
                e.Column.Header = args.Column.HeaderText;
                e.Column.IsReadOnly = e.Column.IsReadOnly || args.Column.IsReadOnly;
            }
        }

        /// <summary>Asks QueryRowHeight for each row once it is laid out; a handled answer sets the row's height.</summary>
        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);
            if (QueryRowHeight == null) return;
            DataGridRow row = e.Row;
            int index = row.GetIndex();
            row.Height = double.NaN;
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
            {
                if (row.GetIndex() != index) return;
                QueryRowHeightEventArgs args = new QueryRowHeightEventArgs(index, row.ActualHeight);
                QueryRowHeight?.Invoke(this, args);
                if (args.Handled) row.Height = args.Height;
            }));
        }
    }
}

namespace Syncfusion.UI.Xaml.TreeGrid { internal static class NamespaceAnchor { } }
namespace Syncfusion.UI.Xaml.TreeListView { internal static class NamespaceAnchor { } }
