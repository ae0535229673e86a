/*
 * Lets the user edit fifteen caller-owned lists of Amev…Reference objects, with one SfDataGrid per
 * list and one shared property grid. Selecting rows puts the first selected row into the property
 * grid, and editing a value there changes that object. PropertyGrid_ValueChanged then copies the
 * same value, by property name, to the other selected rows of the matching type. Add and Delete
 * buttons change a shared list and then rebind that grid's ItemsSource so the new contents appear.
 * Switching tabs, deleting and closing empty the property grid and clear row selections, and every
 * change lands directly in the caller's list objects with no separate save or cancel step.
 */
using BELDANOR.Helper;
using BELDANOR.References.AmevBacTwin;
using BELDANOR.References.AmevBacTwin.AmevBacTwin;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using static BELDANOR.Helper.PropertyChecker;
using static BELDANOR.Helper.PropertyFocus;
using static BELDANOR.Helper.PropertySetter;


namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for ResourcesAmevEdit.xaml
    /// </summary>
    public partial class ResourcesAmevEdit : ChromelessWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Fifteen lists, one per reference kind, each holding the same List instance the caller
        /// passed in. Every Add, Remove and property edit made through this window therefore
        /// changes the caller's data directly. They are plain auto-properties that raise no
        /// PropertyChanged, so replacing one after the window is shown would not reach a binding.
        /// </summary>
        public List<AmevTemplateReference> shareReferenceAmevTemplate { get; set; }
        public List<AmevAiReference> shareReferenceAmevAi { get; set; }
        public List<AmevAoAvReference> shareReferenceAmevAoAv { get; set; }
        public List<AmevBiReference> shareReferenceAmevBi { get; set; }
        public List<AmevBoBvReference> shareReferenceAmevBoBv { get; set; }
        public List<AmevCalReference> shareReferenceAmevCal { get; set; }
        public List<AmevDevReference> shareReferenceAmevDev { get; set; }
        public List<AmevEeReference> shareReferenceAmevEe { get; set; }
        public List<AmevLpReference> shareReferenceAmevLp { get; set; }
        public List<AmevMiReference> shareReferenceAmevMi { get; set; }
        public List<AmevMoMvReference> shareReferenceAmevMoMv { get; set; }
        public List<AmevNcReference> shareReferenceAmevNc { get; set; }
        public List<AmevSchReference> shareReferenceAmevSch { get; set; }
        public List<AmevSvReference> shareReferenceAmevSv { get; set; }
        public List<AmevTlReference> shareReferenceAmevTl { get; set; }



        /// <summary>
        /// Only the list references are stored. The ref parameters are never reassigned, so the
        /// caller's variables keep pointing at the same lists, and this window mutates those list
        /// objects in place.
        /// </summary>
        public ResourcesAmevEdit(ref List<AmevTemplateReference> _shareReferenceAmevTemplate, ref List<AmevAiReference> _shareReferenceAmevAi, ref List<AmevAoAvReference> _shareReferenceAmevAoAv, ref List<AmevBiReference> _shareReferenceAmevBi,
                                  ref List<AmevBoBvReference> _shareReferenceAmevBoBv, ref List<AmevCalReference> _shareReferenceAmevCal, ref List<AmevDevReference> _shareReferenceAmevDev, ref List<AmevEeReference> _shareReferenceAmevEe, ref List<AmevLpReference> _shareReferenceAmevLp,
                                  ref List<AmevMiReference> _shareReferenceAmevMi, ref List<AmevMoMvReference> _shareReferenceAmevMoMv, ref List<AmevNcReference> _shareReferenceAmevNc, ref List<AmevSchReference> _shareReferenceAmevSch, ref List<AmevSvReference> _shareReferenceAmevSv, ref List<AmevTlReference> _shareReferenceAmevTl)
        {
            // The lists are assigned before InitializeComponent and before DataContext is set, so
            // they already hold the caller's data when bindings first resolve against this window.
            shareReferenceAmevTemplate = _shareReferenceAmevTemplate;
            shareReferenceAmevAi = _shareReferenceAmevAi;
            shareReferenceAmevAoAv = _shareReferenceAmevAoAv;
            shareReferenceAmevBi = _shareReferenceAmevBi;
            shareReferenceAmevBoBv = _shareReferenceAmevBoBv;
            shareReferenceAmevCal = _shareReferenceAmevCal;
            shareReferenceAmevDev = _shareReferenceAmevDev;
            shareReferenceAmevEe = _shareReferenceAmevEe;
            shareReferenceAmevLp = _shareReferenceAmevLp;
            shareReferenceAmevMi = _shareReferenceAmevMi;
            shareReferenceAmevMoMv = _shareReferenceAmevMoMv;
            shareReferenceAmevNc = _shareReferenceAmevNc;
            shareReferenceAmevSch = _shareReferenceAmevSch;
            shareReferenceAmevSv = _shareReferenceAmevSv;
            shareReferenceAmevTl = _shareReferenceAmevTl;

            InitializeComponent();
            // Clears any application-wide cursor override, so a cursor forced before this window
            // was opened returns to normal once the window is built.
            Mouse.OverrideCursor = null;
            // Makes the window its own binding source, so bindings written without an explicit
            // source resolve against its public properties, including the fifteen lists.
            this.DataContext = this;
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Drops every grid selection and empties the property grid as the window closes.
            // e.Cancel is left unset, so closing always continues. Edits are not undone, because
            // they were already made on the caller's list objects.
            GridReferenceAmevTemplate.SelectedItem = null;
            GridReferenceAmevAi.SelectedItem = null;
            GridReferenceAmevAoAv.SelectedItem = null;
            GridReferenceAmevBi.SelectedItem = null;
            GridReferenceAmevBoBv.SelectedItem = null;
            GridReferenceAmevCal.SelectedItem = null;
            GridReferenceAmevDev.SelectedItem = null;
            GridReferenceAmevEe.SelectedItem = null;
            GridReferenceAmevLp.SelectedItem = null;
            GridReferenceAmevMi.SelectedItem = null;
            GridReferenceAmevMoMv.SelectedItem = null;
            GridReferenceAmevNc.SelectedItem = null;
            GridReferenceAmevSch.SelectedItem = null;
            GridReferenceAmevSv.SelectedItem = null;
            GridReferenceAmevTl.SelectedItem = null;
            this.PropertyGrid.SelectedObject = null;
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape is acted on. Close raises the Closing event just like any other way of
            // closing the window.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Implements INotifyPropertyChanged; the new modifier keeps this event separate from any
        /// inherited member of the same name, so subscribers reach it through this class or the
        /// interface.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising the event a no-op when nobody has
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            // The property grid is emptied first, then every grid's selection. If clearing a
            // selection fires Grid_GenericSelectionChanged, that handler only assigns when at
            // least one row is selected, so it cannot put an object back. Clearing all fifteen
            // grids also stops UpdateSelectedObjects from writing into rows still selected on a
            // tab that is no longer shown.
            this.PropertyGrid.SelectedObject = null;
            GridReferenceAmevTemplate.SelectedItem = null;
            GridReferenceAmevAi.SelectedItem = null;
            GridReferenceAmevAoAv.SelectedItem = null;
            GridReferenceAmevBi.SelectedItem = null;
            GridReferenceAmevBoBv.SelectedItem = null;
            GridReferenceAmevCal.SelectedItem = null;
            GridReferenceAmevDev.SelectedItem = null;
            GridReferenceAmevEe.SelectedItem = null;
            GridReferenceAmevLp.SelectedItem = null;
            GridReferenceAmevMi.SelectedItem = null;
            GridReferenceAmevMoMv.SelectedItem = null;
            GridReferenceAmevNc.SelectedItem = null;
            GridReferenceAmevSch.SelectedItem = null;
            GridReferenceAmevSv.SelectedItem = null;
            GridReferenceAmevTl.SelectedItem = null;
        }



        //--------------------------------------------------------------------------------------------------------------------------------------------
        // 범용 메서드들
        //--------------------------------------------------------------------------------------------------------------------------------------------
        // 컨트롤 선택 변경 이벤트 핸들러 (통합)
        private void Grid_GenericSelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Works for any SfDataGrid sender. Only the first selected row (index 0) is shown in
            // the property grid; the other selected rows are kept in step later by
            // UpdateGridSelectedItems. When the selection becomes empty nothing is assigned, so
            // the property grid keeps the last object until a tab change, delete or close clears
            // it.
            if (sender is SfDataGrid grid)
            {
                var selectedItems = grid.SelectedItems;
                if (selectedItems != null && selectedItems.Count > 0)
                {
                    this.PropertyGrid.SelectedObject = selectedItems[0];
                }
            }
        }

        // 프로퍼티 그리드 값 변경 이벤트 핸들러
        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            // The property grid edits its SelectedObject, which is the first selected row. This
            // handler passes the property name and new value on so that the other selected rows
            // receive the same value.
            var property = args.Property;
            var newValue = args.NewValue;

            // 공통적으로 사용되는 값을 한 번만 가져옴
            string propertyName = property.Name;

            // property.Name에 따라 분기 처리
            switch (property.Name)
            {
                // A null name and the names Selected, Size and Data end the handler without
                // copying anything; every other name is passed on. Example: changing Size on row 0
                // of a three-row selection leaves rows 1 and 2 as they were.
                case null:
                case "Selected":
                case "Size":
                case "Data":
                    return;

                default:
                    // UpdateSelectedObjects tries all fifteen grids. The type and property checks
                    // there decide which rows actually change.
                    UpdateSelectedObjects(propertyName, newValue);
                    break;
            }
        }

        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Shift + Tab 키 처리 (Prev)
            if (e.Key == Key.Tab && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                // Shift+Tab is tested before plain Tab because both arrive as Key.Tab. Marking the
                // event handled stops the default focus move, so only FocusNextProperty decides
                // which property gets focus.
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, true);    // true : PrevProperty, false : NextProperty	
            }

            // Tab 키만 눌렀을 때 처리 (Next)
            else if (e.Key == Key.Tab)
            {
                // Only Shift is tested above, so Tab with any other modifier, for example
                // Ctrl+Tab, also lands here and moves forward.
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, false);    // true : PrevProperty, false : NextProperty
            }
        }

        // 프로퍼티 그리드에서 속성 값이 변경될 때 다중 선택 객체들에도 적용
        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            // Calls the per-grid update for all fifteen grids in turn, each paired with its row
            // type. Grids with fewer than two selected rows are skipped inside
            // UpdateGridSelectedItems, so normally only the grid on the current tab changes,
            // because tab changes clear the others.
            UpdateGridSelectedItems(GridReferenceAmevTemplate.SelectedItems, propertyName, propertyValue, typeof(AmevTemplateReference));
            UpdateGridSelectedItems(GridReferenceAmevAi.SelectedItems, propertyName, propertyValue, typeof(AmevAiReference));
            UpdateGridSelectedItems(GridReferenceAmevAoAv.SelectedItems, propertyName, propertyValue, typeof(AmevAoAvReference));
            UpdateGridSelectedItems(GridReferenceAmevBi.SelectedItems, propertyName, propertyValue, typeof(AmevBiReference));
            UpdateGridSelectedItems(GridReferenceAmevBoBv.SelectedItems, propertyName, propertyValue, typeof(AmevBoBvReference));
            UpdateGridSelectedItems(GridReferenceAmevCal.SelectedItems, propertyName, propertyValue, typeof(AmevCalReference));
            UpdateGridSelectedItems(GridReferenceAmevDev.SelectedItems, propertyName, propertyValue, typeof(AmevDevReference));
            UpdateGridSelectedItems(GridReferenceAmevEe.SelectedItems, propertyName, propertyValue, typeof(AmevEeReference));
            UpdateGridSelectedItems(GridReferenceAmevLp.SelectedItems, propertyName, propertyValue, typeof(AmevLpReference));
            UpdateGridSelectedItems(GridReferenceAmevMi.SelectedItems, propertyName, propertyValue, typeof(AmevMiReference));
            UpdateGridSelectedItems(GridReferenceAmevMoMv.SelectedItems, propertyName, propertyValue, typeof(AmevMoMvReference));
            UpdateGridSelectedItems(GridReferenceAmevNc.SelectedItems, propertyName, propertyValue, typeof(AmevNcReference));
            UpdateGridSelectedItems(GridReferenceAmevSch.SelectedItems, propertyName, propertyValue, typeof(AmevSchReference));
            UpdateGridSelectedItems(GridReferenceAmevSv.SelectedItems, propertyName, propertyValue, typeof(AmevSvReference));
            UpdateGridSelectedItems(GridReferenceAmevTl.SelectedItems, propertyName, propertyValue, typeof(AmevTlReference));
        }

        // 그리드 선택 항목 업데이트 (타입 안전성 확보)
        private void UpdateGridSelectedItems(IList selectedItems, string propertyName, object propertyValue, Type expectedType)
        {
            // Needs at least two selected rows: with 0 or 1 there is nothing beyond the row
            // already shown in the property grid. A null selection list is also skipped.
            if (selectedItems != null && selectedItems.Count > 1)
            {
                // Starts at index 1 because index 0 is the object Grid_GenericSelectionChanged put
                // into the property grid, which receives the edit there. Example: with rows r0, r1
                // and r2 selected and Name changed to X, the property grid sets r0 and this loop
                // sets Name on r1 and r2.
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i];
                    // A row is written only when it is non-null, is an instance of expectedType (a
                    // derived type also passes IsInstanceOfType) and the imported HasProperty
                    // check finds the name on its runtime type. Any other row is skipped without
                    // error.
                    if (item != null && expectedType.IsInstanceOfType(item) &&
                        HasProperty(item.GetType(), propertyName))
                    {
                        SetPropertyDirectly(item, propertyName, propertyValue);
                    }
                }
            }
        }
        //--------------------------------------------------------------------------------------------------------------------------------------------

        //--------------------------------------------------------------------------------------------------------------------------------------------
        // 레퍼런스 항목 추가/삭제
        //--------------------------------------------------------------------------------------------------------------------------------------------
        #region amev template
        // SfDataGrid - Reference - Amev Template ******************************************************************************************************
        // Amev Template Reference : Add Button
        private void ReferenceTemplate_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default AmevTemplateReference to the caller's list, then rebinds. List<T>
            // raises no collection-change notifications, so setting ItemsSource to null and back
            // to the same list is what makes the grid re-read it and show the new row last.
            shareReferenceAmevTemplate.Add(new AmevTemplateReference());
            GridReferenceAmevTemplate.ItemsSource = null;
            GridReferenceAmevTemplate.ItemsSource = shareReferenceAmevTemplate;
        }
        // Amev Template Reference : Del Button
        private void ReferenceTemplate_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Walks the grid's SelectedItems by index and removes each row with List.Remove, which
            // drops the first equal entry and does nothing if none is found. Example: list [A, B,
            // C, D] with B and D selected becomes [A, C]. The grid is rebound only after the loop.
            var selectedItems = GridReferenceAmevTemplate.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    // as yields null for a row of another type instead of throwing.
                    AmevTemplateReference selectedItem = GridReferenceAmevTemplate.SelectedItems[i] as AmevTemplateReference;
                    shareReferenceAmevTemplate.Remove(selectedItem);
                }
                GridReferenceAmevTemplate.ItemsSource = null;
                GridReferenceAmevTemplate.ItemsSource = shareReferenceAmevTemplate;
            }
            // Cleared even when nothing was selected, so the property grid never keeps showing a
            // row that was just removed from the list.
            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceTemplate(int index1, int index2)
        {
            // Exchanges two entries in place through a temporary. Example: [A, B, C] with (0, 2)
            // gives [C, B, A]. An index outside 0..Count-1 makes the indexer throw
            // ArgumentOutOfRangeException. The grid is not rebound here, so it shows the new order
            // only after its ItemsSource is set again.
            AmevTemplateReference tempItem = shareReferenceAmevTemplate[index1];
            shareReferenceAmevTemplate[index1] = shareReferenceAmevTemplate[index2];
            shareReferenceAmevTemplate[index2] = tempItem;
        }
        private void SetSelectedReferenceTemplate(List<AmevTemplateReference> selectedItems)
        {
            // Replaces the grid's selection with the given rows: the old selection is cleared
            // first, then each item is added in list order, so an empty list leaves nothing
            // selected.
            GridReferenceAmevTemplate.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevTemplate.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev ai
        // SfDataGrid - Reference - Amev Ai ******************************************************************************************************
        // Amev Ai Reference : Add Button
        private void ReferenceAi_Add_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as the Template add: append a default AmevAiReference, then reset
            // ItemsSource so the plain List is read again.
            shareReferenceAmevAi.Add(new AmevAiReference());
            GridReferenceAmevAi.ItemsSource = null;
            GridReferenceAmevAi.ItemsSource = shareReferenceAmevAi;
        }
        // Amev Ai Reference : Del Button
        private void ReferenceAi_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same index walk as the Template delete. Each selected row is fetched from
            // SelectedItems by position and removed from shareReferenceAmevAi; rows not in the
            // list are ignored by Remove.
            var selectedItems = GridReferenceAmevAi.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    AmevAiReference selectedItem = GridReferenceAmevAi.SelectedItems[i] as AmevAiReference;
                    shareReferenceAmevAi.Remove(selectedItem);
                }
                GridReferenceAmevAi.ItemsSource = null;
                GridReferenceAmevAi.ItemsSource = shareReferenceAmevAi;
            }
            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceAi(int index1, int index2)
        {
            // Equal indexes read and write the same slot, so Swap(1, 1) leaves the list unchanged.
            AmevAiReference tempItem = shareReferenceAmevAi[index1];
            shareReferenceAmevAi[index1] = shareReferenceAmevAi[index2];
            shareReferenceAmevAi[index2] = tempItem;
        }
        private void SetSelectedReferenceAi(List<AmevAiReference> selectedItems)
        {
            // After this call the Ai grid's SelectedItems contains exactly the passed rows, never
            // a union with the earlier selection.
            GridReferenceAmevAi.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevAi.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev aoav
        // SfDataGrid - Reference - Amev AoAv ******************************************************************************************************
        // Amev AoAv Reference : Add Button
        private void ReferenceAoAv_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends one default AmevAoAvReference; a list of 3 rows becomes 4, with the new row
            // last after the rebind.
            shareReferenceAmevAoAv.Add(new AmevAoAvReference());
            GridReferenceAmevAoAv.ItemsSource = null;
            GridReferenceAmevAoAv.ItemsSource = shareReferenceAmevAoAv;
        }
        // Amev AoAv Reference : Del Button
        private void ReferenceAoAv_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevAoAv.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevAoAvReference>().ToList();
                // The selection is copied into itemsToRemove before any removal, so the loop walks
                // a fixed snapshot rather than the grid's live collection. Cast throws
                // InvalidCastException during ToList if any selected row is not an
                // AmevAoAvReference, and in that case nothing is removed.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevAoAv.Remove(selectedItem);
                }

                // Rebinding to the same list makes the grid drop the removed rows from view.
                GridReferenceAmevAoAv.ItemsSource = null;
                GridReferenceAmevAoAv.ItemsSource = shareReferenceAmevAoAv;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceAoAv(int index1, int index2)
        {
            // tempItem holds the first entry while its slot is overwritten; without it both slots
            // would end up holding the entry from index2.
            AmevAoAvReference tempItem = shareReferenceAmevAoAv[index1];
            shareReferenceAmevAoAv[index1] = shareReferenceAmevAoAv[index2];
            shareReferenceAmevAoAv[index2] = tempItem;
        }
        private void SetSelectedReferenceAoAv(List<AmevAoAvReference> selectedItems)
        {
            // SelectedItems is modified in place rather than replaced, so the grid keeps the same
            // selection collection object.
            GridReferenceAmevAoAv.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevAoAv.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev bi
        // SfDataGrid - Reference - Amev Bi ******************************************************************************************************
        // Amev Bi Reference : Add Button
        private void ReferenceBi_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends one default AmevBiReference and resets ItemsSource so the grid picks up the
            // extra row.
            shareReferenceAmevBi.Add(new AmevBiReference());
            GridReferenceAmevBi.ItemsSource = null;
            GridReferenceAmevBi.ItemsSource = shareReferenceAmevBi;
        }
        // Amev Bi Reference : Del Button
        private void ReferenceBi_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevBi.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevBiReference>().ToList();
                // Snapshot-then-remove, as in the AoAv handler. With [A, B, C] and A and C
                // selected, itemsToRemove is [A, C] and the list ends as [B].
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevBi.Remove(selectedItem);
                }

                GridReferenceAmevBi.ItemsSource = null;
                GridReferenceAmevBi.ItemsSource = shareReferenceAmevBi;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceBi(int index1, int index2)
        {
            // Swap(1, 0) on [A, B] gives [B, A]. An out-of-range index throws on a read before any
            // entry is written, because each right-hand side is read before its slot is assigned.
            AmevBiReference tempItem = shareReferenceAmevBi[index1];
            shareReferenceAmevBi[index1] = shareReferenceAmevBi[index2];
            shareReferenceAmevBi[index2] = tempItem;
        }
        private void SetSelectedReferenceBi(List<AmevBiReference> selectedItems)
        {
            // Clear-then-add: passing [B] to a grid with A and C selected leaves only B selected.
            GridReferenceAmevBi.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevBi.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev boby
        // SfDataGrid - Reference - Amev BoBv ******************************************************************************************************
        // Amev BoBv Reference : Add Button
        private void ReferenceBoBv_Add_Click(object sender, RoutedEventArgs e)
        {
            // Adds a default AmevBoBvReference and forces the grid to re-read the list by
            // resetting ItemsSource.
            shareReferenceAmevBoBv.Add(new AmevBoBvReference());
            GridReferenceAmevBoBv.ItemsSource = null;
            GridReferenceAmevBoBv.ItemsSource = shareReferenceAmevBoBv;
        }
        // Amev BoBv Reference : Del Button
        private void ReferenceBoBv_Delete_Click(object sender, RoutedEventArgs e)
        {
            // When the selection is null or empty the list is left untouched, but the property
            // grid is still cleared below.
            var selectedItems = GridReferenceAmevBoBv.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevBoBvReference>().ToList();
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevBoBv.Remove(selectedItem);
                }

                GridReferenceAmevBoBv.ItemsSource = null;
                GridReferenceAmevBoBv.ItemsSource = shareReferenceAmevBoBv;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceBoBv(int index1, int index2)
        {
            // Only the two given positions change; every other entry of shareReferenceAmevBoBv
            // keeps its index.
            AmevBoBvReference tempItem = shareReferenceAmevBoBv[index1];
            shareReferenceAmevBoBv[index1] = shareReferenceAmevBoBv[index2];
            shareReferenceAmevBoBv[index2] = tempItem;
        }
        private void SetSelectedReferenceBoBv(List<AmevBoBvReference> selectedItems)
        {
            // Takes a typed List<AmevBoBvReference>, so only BoBv rows can be passed in.
            GridReferenceAmevBoBv.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevBoBv.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev cal
        // SfDataGrid - Reference - Amev Cal ******************************************************************************************************
        // Amev Cal Reference : Add Button
        private void ReferenceCal_Add_Click(object sender, RoutedEventArgs e)
        {
            // New rows start from AmevCalReference's parameterless constructor; their values are
            // then edited in the property grid.
            shareReferenceAmevCal.Add(new AmevCalReference());
            GridReferenceAmevCal.ItemsSource = null;
            GridReferenceAmevCal.ItemsSource = shareReferenceAmevCal;
        }
        // Amev Cal Reference : Del Button
        private void ReferenceCal_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevCal.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevCalReference>().ToList();
                // ToList finishes before the first Remove, so removing entries from the shared
                // list cannot change which rows are visited.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevCal.Remove(selectedItem);
                }

                GridReferenceAmevCal.ItemsSource = null;
                GridReferenceAmevCal.ItemsSource = shareReferenceAmevCal;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceCal(int index1, int index2)
        {
            // Example: [C0, C1, C2] with Swap(2, 0) becomes [C2, C1, C0].
            AmevCalReference tempItem = shareReferenceAmevCal[index1];
            shareReferenceAmevCal[index1] = shareReferenceAmevCal[index2];
            shareReferenceAmevCal[index2] = tempItem;
        }
        private void SetSelectedReferenceCal(List<AmevCalReference> selectedItems)
        {
            // Clearing first means a call with the same rows that are already selected still ends
            // with exactly those rows selected.
            GridReferenceAmevCal.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevCal.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev dev
        // SfDataGrid - Reference - Amev Dev ******************************************************************************************************
        // Amev Dev Reference : Add Button
        private void ReferenceDev_Add_Click(object sender, RoutedEventArgs e)
        {
            // The same List instance is reassigned after null, so the grid's source stays the
            // caller's list and later edits still land there.
            shareReferenceAmevDev.Add(new AmevDevReference());
            GridReferenceAmevDev.ItemsSource = null;
            GridReferenceAmevDev.ItemsSource = shareReferenceAmevDev;
        }
        // Amev Dev Reference : Del Button
        private void ReferenceDev_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevDev.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevDevReference>().ToList();
                // Example: selecting three Dev rows in a list of five leaves two. The property
                // grid is cleared afterwards so it does not keep a removed row.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevDev.Remove(selectedItem);
                }

                GridReferenceAmevDev.ItemsSource = null;
                GridReferenceAmevDev.ItemsSource = shareReferenceAmevDev;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceDev(int index1, int index2)
        {
            // Entries are exchanged by reference; no reference objects are created or copied.
            AmevDevReference tempItem = shareReferenceAmevDev[index1];
            shareReferenceAmevDev[index1] = shareReferenceAmevDev[index2];
            shareReferenceAmevDev[index2] = tempItem;
        }
        private void SetSelectedReferenceDev(List<AmevDevReference> selectedItems)
        {
            // The result is exactly selectedItems, never merged with the previous selection.
            GridReferenceAmevDev.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevDev.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev ee
        // SfDataGrid - Reference - Amev Ee ******************************************************************************************************
        // Amev Ee Reference : Add Button
        private void ReferenceEe_Add_Click(object sender, RoutedEventArgs e)
        {
            // Rebinding after Add is needed because shareReferenceAmevEe is a plain List<T>; the
            // grid would otherwise not learn of the new row.
            shareReferenceAmevEe.Add(new AmevEeReference());
            GridReferenceAmevEe.ItemsSource = null;
            GridReferenceAmevEe.ItemsSource = shareReferenceAmevEe;
        }
        // Amev Ee Reference : Del Button
        private void ReferenceEe_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevEe.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevEeReference>().ToList();
                // Each entry is removed with List.Remove; an item already absent from the list is
                // skipped without error.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevEe.Remove(selectedItem);
                }

                GridReferenceAmevEe.ItemsSource = null;
                GridReferenceAmevEe.ItemsSource = shareReferenceAmevEe;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceEe(int index1, int index2)
        {
            // Example: [E0, E1, E2, E3] with Swap(1, 3) becomes [E0, E3, E2, E1].
            AmevEeReference tempItem = shareReferenceAmevEe[index1];
            shareReferenceAmevEe[index1] = shareReferenceAmevEe[index2];
            shareReferenceAmevEe[index2] = tempItem;
        }
        private void SetSelectedReferenceEe(List<AmevEeReference> selectedItems)
        {
            // An empty selectedItems clears the Ee grid's selection and adds nothing.
            GridReferenceAmevEe.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevEe.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev lp
        // SfDataGrid - Reference - Amev Lp ******************************************************************************************************
        // Amev Lp Reference : Add Button
        private void ReferenceLp_Add_Click(object sender, RoutedEventArgs e)
        {
            // Only the Lp list and its grid change; the other fourteen lists are not touched.
            shareReferenceAmevLp.Add(new AmevLpReference());
            GridReferenceAmevLp.ItemsSource = null;
            GridReferenceAmevLp.ItemsSource = shareReferenceAmevLp;
        }
        // Amev Lp Reference : Del Button
        private void ReferenceLp_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevLp.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevLpReference>().ToList();
                // Cast<AmevLpReference> throws on the first selected row of another type, before
                // any row has been removed from the list.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevLp.Remove(selectedItem);
                }

                GridReferenceAmevLp.ItemsSource = null;
                GridReferenceAmevLp.ItemsSource = shareReferenceAmevLp;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceLp(int index1, int index2)
        {
            // Indexes outside 0..Count-1 throw ArgumentOutOfRangeException from the List indexer;
            // no range test is made here.
            AmevLpReference tempItem = shareReferenceAmevLp[index1];
            shareReferenceAmevLp[index1] = shareReferenceAmevLp[index2];
            shareReferenceAmevLp[index2] = tempItem;
        }
        private void SetSelectedReferenceLp(List<AmevLpReference> selectedItems)
        {
            // Rows are added one by one in the order given.
            GridReferenceAmevLp.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevLp.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev mi
        // SfDataGrid - Reference - Amev Mi ******************************************************************************************************
        // Amev Mi Reference : Add Button
        private void ReferenceMi_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default AmevMiReference; the grid shows it only after ItemsSource is set
            // to null and back below.
            shareReferenceAmevMi.Add(new AmevMiReference());
            GridReferenceAmevMi.ItemsSource = null;
            GridReferenceAmevMi.ItemsSource = shareReferenceAmevMi;
        }
        // Amev Mi Reference : Del Button
        private void ReferenceMi_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevMi.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevMiReference>().ToList();
                // Example: selecting all four Mi rows leaves an empty list, and after the rebind
                // an empty grid.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevMi.Remove(selectedItem);
                }

                GridReferenceAmevMi.ItemsSource = null;
                GridReferenceAmevMi.ItemsSource = shareReferenceAmevMi;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceMi(int index1, int index2)
        {
            // Swap(0, 1) on [M0, M1, M2] gives [M1, M0, M2]; the entry at index 2 is untouched.
            AmevMiReference tempItem = shareReferenceAmevMi[index1];
            shareReferenceAmevMi[index1] = shareReferenceAmevMi[index2];
            shareReferenceAmevMi[index2] = tempItem;
        }
        private void SetSelectedReferenceMi(List<AmevMiReference> selectedItems)
        {
            // Afterwards SelectedItems holds exactly the passed Mi rows.
            GridReferenceAmevMi.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevMi.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev mvmo
        // SfDataGrid - Reference - Amev MoMv ******************************************************************************************************
        // Amev MoMv Reference : Add Button
        private void ReferenceMoMv_Add_Click(object sender, RoutedEventArgs e)
        {
            // The new row is not put into the property grid here; it is edited only after the user
            // selects it.
            shareReferenceAmevMoMv.Add(new AmevMoMvReference());
            GridReferenceAmevMoMv.ItemsSource = null;
            GridReferenceAmevMoMv.ItemsSource = shareReferenceAmevMoMv;
        }
        // Amev MoMv Reference : Del Button
        private void ReferenceMoMv_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevMoMv.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevMoMvReference>().ToList();
                // Example: [P, Q, R] with Q selected ends as [P, R], and the grid is then rebound
                // to the same list.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevMoMv.Remove(selectedItem);
                }

                GridReferenceAmevMoMv.ItemsSource = null;
                GridReferenceAmevMoMv.ItemsSource = shareReferenceAmevMoMv;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceMoMv(int index1, int index2)
        {
            // Works on positions in shareReferenceAmevMoMv; the grid is not refreshed by this
            // method.
            AmevMoMvReference tempItem = shareReferenceAmevMoMv[index1];
            shareReferenceAmevMoMv[index1] = shareReferenceAmevMoMv[index2];
            shareReferenceAmevMoMv[index2] = tempItem;
        }
        private void SetSelectedReferenceMoMv(List<AmevMoMvReference> selectedItems)
        {
            // Passing an empty list leaves the MoMv grid with no selection.
            GridReferenceAmevMoMv.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevMoMv.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev nc
        // SfDataGrid - Reference - Amev Nc ******************************************************************************************************
        // Amev Nc Reference : Add Button
        private void ReferenceNc_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default AmevNcReference and resets ItemsSource so the plain list is read
            // again.
            shareReferenceAmevNc.Add(new AmevNcReference());
            GridReferenceAmevNc.ItemsSource = null;
            GridReferenceAmevNc.ItemsSource = shareReferenceAmevNc;
        }
        // Amev Nc Reference : Del Button
        private void ReferenceNc_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevNc.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevNcReference>().ToList();
                // The snapshot holds the same objects that are in the list, so Remove finds and
                // drops each one. Example: two of three Nc rows selected leaves one.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevNc.Remove(selectedItem);
                }

                GridReferenceAmevNc.ItemsSource = null;
                GridReferenceAmevNc.ItemsSource = shareReferenceAmevNc;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceNc(int index1, int index2)
        {
            // Example: [N0, N1] with Swap(0, 1) gives [N1, N0]; calling it again restores the
            // original order.
            AmevNcReference tempItem = shareReferenceAmevNc[index1];
            shareReferenceAmevNc[index1] = shareReferenceAmevNc[index2];
            shareReferenceAmevNc[index2] = tempItem;
        }
        private void SetSelectedReferenceNc(List<AmevNcReference> selectedItems)
        {
            // Clear runs before the adds, so rows selected earlier but missing from selectedItems
            // end up unselected.
            GridReferenceAmevNc.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevNc.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev sch
        // SfDataGrid - Reference - Amev Sch ******************************************************************************************************
        // Amev Sch Reference : Add Button
        private void ReferenceSch_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default AmevSchReference; the null-then-list reset makes the grid show it.
            shareReferenceAmevSch.Add(new AmevSchReference());
            GridReferenceAmevSch.ItemsSource = null;
            GridReferenceAmevSch.ItemsSource = shareReferenceAmevSch;
        }
        // Amev Sch Reference : Del Button
        private void ReferenceSch_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevSch.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevSchReference>().ToList();
                // Cast runs over the whole selection inside ToList first, so a foreign row stops
                // the handler before any Sch row is removed.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevSch.Remove(selectedItem);
                }

                GridReferenceAmevSch.ItemsSource = null;
                GridReferenceAmevSch.ItemsSource = shareReferenceAmevSch;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceSch(int index1, int index2)
        {
            // Both reads and the two writes use the List indexer, so any out-of-range index throws
            // before the list changes.
            AmevSchReference tempItem = shareReferenceAmevSch[index1];
            shareReferenceAmevSch[index1] = shareReferenceAmevSch[index2];
            shareReferenceAmevSch[index2] = tempItem;
        }
        private void SetSelectedReferenceSch(List<AmevSchReference> selectedItems)
        {
            // Replaces rather than extends the Sch grid's selection.
            GridReferenceAmevSch.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevSch.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev sv
        // SfDataGrid - Reference - Amev Sv ******************************************************************************************************
        // Amev Sv Reference : Add Button
        private void ReferenceSv_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default AmevSvReference and rebinds the grid to the same caller-owned
            // list.
            shareReferenceAmevSv.Add(new AmevSvReference());
            GridReferenceAmevSv.ItemsSource = null;
            GridReferenceAmevSv.ItemsSource = shareReferenceAmevSv;
        }
        // Amev Sv Reference : Del Button
        private void ReferenceSv_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevSv.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevSvReference>().ToList();
                // Example: [S0, S1, S2, S3] with S0 and S3 selected ends as [S1, S2].
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevSv.Remove(selectedItem);
                }

                GridReferenceAmevSv.ItemsSource = null;
                GridReferenceAmevSv.ItemsSource = shareReferenceAmevSv;
            }

            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceSv(int index1, int index2)
        {
            // Example: Swap(3, 1) on [S0, S1, S2, S3] gives [S0, S3, S2, S1].
            AmevSvReference tempItem = shareReferenceAmevSv[index1];
            shareReferenceAmevSv[index1] = shareReferenceAmevSv[index2];
            shareReferenceAmevSv[index2] = tempItem;
        }
        private void SetSelectedReferenceSv(List<AmevSvReference> selectedItems)
        {
            // Each passed row is added after the clear, so the selection ends as exactly those
            // rows.
            GridReferenceAmevSv.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevSv.SelectedItems.Add(item);
            }
        }
        #endregion

        #region amev tl
        // SfDataGrid - Reference - Amev Tl ******************************************************************************************************
        // Amev Tl Reference : Add Button
        private void ReferenceTl_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default AmevTlReference and resets ItemsSource so the grid re-reads the
            // list.
            shareReferenceAmevTl.Add(new AmevTlReference());
            GridReferenceAmevTl.ItemsSource = null;
            GridReferenceAmevTl.ItemsSource = shareReferenceAmevTl;
        }
        // Amev Tl Reference : Del Button
        private void ReferenceTl_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridReferenceAmevTl.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // 삭제 처리
                var itemsToRemove = selectedItems.Cast<AmevTlReference>().ToList();
                // Example: with one Tl row selected in a list of two, a single row remains after
                // the rebind below.
                foreach (var selectedItem in itemsToRemove)
                {
                    shareReferenceAmevTl.Remove(selectedItem);
                }

                GridReferenceAmevTl.ItemsSource = null;
                GridReferenceAmevTl.ItemsSource = shareReferenceAmevTl;
            }

            // Runs on every click, including when nothing was selected and the list was left
            // unchanged.
            this.PropertyGrid.SelectedObject = null;
        }
        private void SwapReferenceTl(int index1, int index2)
        {
            // Example: [T0, T1, T2] with Swap(0, 2) gives [T2, T1, T0]; the grid shows this only
            // after its ItemsSource is set again.
            AmevTlReference tempItem = shareReferenceAmevTl[index1];
            shareReferenceAmevTl[index1] = shareReferenceAmevTl[index2];
            shareReferenceAmevTl[index2] = tempItem;
        }
        private void SetSelectedReferenceTl(List<AmevTlReference> selectedItems)
        {
            // An empty selectedItems leaves the Tl grid with nothing selected.
            GridReferenceAmevTl.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridReferenceAmevTl.SelectedItems.Add(item);
            }
        }

        #endregion

        //--------------------------------------------------------------------------------------------------------------------------------------------
    }
}
