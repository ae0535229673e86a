/*
 * A selection dialog lets the user pick datapoints, wires and interfaces from the cached
 * fastpicker lists, with each kind shown in its own grid and tab. The caller passes three
 * collections, and the dialog appends copies of the picked items to them when it closes. Any way
 * of closing commits the selection: Enter, a double-click on a grid, or closing the window
 * directly. Changing tabs clears all selections, so only rows chosen since the last tab switch are
 * kept.
 */
using BELDANOR.Cache;
using BELDANOR.References;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using static BELDANOR.Converters.LanguageConverter;

namespace BELDANOR.Windows
{
    public partial class ResourcesFastpickerSelect : ChromelessWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// These hold the caller's collections, so items added here appear in the collections the
        /// caller passed in.
        /// </summary>
        public ObservableCollection<RefDatapoint> shareDatapoints { get; set; }
        public ObservableCollection<RefWire> shareWires { get; set; }
        public ObservableCollection<RefInterface> shareInterfaces { get; set; }


        /// <summary>
        /// Each flag controls whether its tab is shown. The ref collections only receive items; the
        /// window never reads from them.
        /// </summary>
        public ResourcesFastpickerSelect(bool datapoints, bool wires, bool interfaces, ref ObservableCollection<RefDatapoint> _ShareDatapoints, ref ObservableCollection<RefWire> _ShareWires, ref ObservableCollection<RefInterface> _ShareInterfaces)
        {
            shareDatapoints = _ShareDatapoints;
            shareWires = _ShareWires;
            shareInterfaces = _ShareInterfaces;

            InitializeComponent();
            // The grids are bound to snapshot lists, so later changes to the cache do not show up
            // in an open picker. If the cache is not loaded, the grids stay empty.
            if (G_CacheResources.G != null)
            {
                GridDatapoints.ItemsSource = G_CacheResources.G.xItemResourceFastpicker.ComponentDatapoints.ToList();
                GridWires.ItemsSource = G_CacheResources.G.xItemResourceFastpicker.ComponentWires.ToList();
                GridInterfaces.ItemsSource = G_CacheResources.G.xItemResourceFastpicker.ComponentInterfaces.ToList();
            }

            if (datapoints) { TabDatapoints.Visibility = Visibility.Visible; }
            if (wires) { TabWires.Visibility = Visibility.Visible; }
            if (interfaces) { TabInterfaces.Visibility = Visibility.Visible; }
            // The order matters: the last enabled tab wins the selection. For example, if all
            // three flags are true, the Interfaces tab opens.
            if (datapoints) { TabDatapoints.IsSelected = true; }
            if (wires) { TabWires.IsSelected = true; }
            if (interfaces) { TabInterfaces.IsSelected = true; }

            // This clears any application-wide cursor override, so the normal cursor shows while
            // the picker is open.
            System.Windows.Input.Mouse.OverrideCursor = null;
            DataContext = this;
        }

        /// <summary>
        /// Every close path ends here, so this is where the selection is committed to the shared
        /// collections.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Selected items are sorted by their position in the cache list, not by click order.
            // For example, rows at cache index 5 then 2 are appended as 2, 5.
            foreach (var item in GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderBy(item => G_CacheResources.G.xItemResourceFastpicker.ComponentDatapoints.IndexOf(item)).ToList())
            {
                shareDatapoints.Add(item.Copy(false));
            }
            foreach (var item in GridWires.SelectedItems.Cast<RefWire>().OrderBy(item => G_CacheResources.G.xItemResourceFastpicker.ComponentWires.IndexOf(item)).ToList())
            {
                shareWires.Add(item.Copy(false));
            }
            foreach (var item in GridInterfaces.SelectedItems.Cast<RefInterface>().OrderBy(item => G_CacheResources.G.xItemResourceFastpicker.ComponentInterfaces.IndexOf(item)).ToList())
            {
                shareInterfaces.Add(item.Copy());
            }
            // Selections are cleared only after all the copies have been appended.
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
        }

        /// <summary>
        /// Enter confirms the selection by closing the window, which runs Window_Closing.
        /// </summary>
        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Close();
            }
        }

        #region PropertyChanged =================================================
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Events ==========================================================

        /// <summary>
        /// This keeps the picks to a single tab's grid.
        /// </summary>
        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
        }
        private void GridDatapoints_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {

        }
        private void GridDatapoints_AutoGeneratingColumn(object? sender, AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            e.Column.HeaderText = ConvertHeader(header);
        }
        private void GridWires_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {

        }
        private void GridWires_AutoGeneratingColumn(object? sender, AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            e.Column.HeaderText = ConvertHeader(header);
        }
        private void GridInterfaces_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {

        }
        private void GridInterfaces_AutoGeneratingColumn(object? sender, AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            e.Column.HeaderText = ConvertHeader(header);
        }
        /// <summary>
        /// A double-click closes the window and commits the current selection, including the row
        /// that was just clicked.
        /// </summary>
        private void GridDatapoints_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
        private void GridWires_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
        private void GridInterfaces_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
        #endregion        
    }
}
