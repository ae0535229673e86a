/*
 * Lets the user edit a pin collection and a product collection that belong to the caller, and
 * shows the chosen grid row in a property grid. Selecting a row in either grid puts the first
 * selected item into the property grid. Edits made there are copied to the other selected rows,
 * and each change sets share.Share1 to "ChangesMade". Product buttons and keys add, delete,
 * duplicate and reorder entries in shareProducts, then rebind the grid by resetting ItemsSource
 * and restore the selection. Switching tabs clears both grid selections and the property grid.
 */
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Helper;
using BELDANOR.References;
using Spire.Doc;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.UI.Xaml.Grid;
using static System.Net.Mime.MediaTypeNames;



namespace BELDANOR.Windows
{
    public partial class LpComponentEdit : Syncfusion.Windows.Shared.ChromelessWindow, INotifyPropertyChanged
    {
        #region VARIABLE'S

        /// <summary>
        /// These hold the caller's collection instances, so any add, remove or reorder done here is
        /// seen by the caller.
        /// </summary>
        public ObservableCollection<cxLpPin> sharePins { get; set; }
        public ObservableCollection<RefProduct> shareProducts { get; set; }
        /// <summary>
        /// The constructor replaces this initial instance with the caller's object, so writing
        /// Share1 reports changes back to the caller.
        /// </summary>
        public ShareWindow share = new ShareWindow();

        #endregion

        #region CONSTRUCTOR'S

        /// <summary>
        /// The fields are assigned before the DataContext is set to the window, so XAML bindings
        /// see the caller's collections. Resetting the override cursor clears any busy cursor the
        /// caller may have left.
        /// </summary>
        public LpComponentEdit(ref ShareWindow _Share,ref ObservableCollection<cxLpPin> _SharePins,ref ObservableCollection<RefProduct> _ShareProducts)
        {
            share= _Share;
            sharePins=_SharePins;
            shareProducts = _ShareProducts;
            InitializeComponent();
            Mouse.OverrideCursor = null;
            this.DataContext = this;
        }

        #endregion

        #region EVENT'S
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
		}
		/// <summary>
		/// Escape closes the window.
		/// </summary>
		private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
			if (e.Key == Key.Escape)
			{
				Close();
			}
		}


		#endregion

		#region PROPERTY'S
		public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region PROPERTYGRID_EVENTS
        /// <summary>
        /// The property grid calls this for each generated row to translate its category and
        /// display name. For a display name that contains ComponentFx, DatapointFx or ProductFX, it
        /// reads the matching ComponentType, DatapointType or ProductGroup value from the selected
        /// object and passes it to ConvertDisplay as context. For example, "ComponentFx1" with
        /// ComponentType set to X gives _Type "X". If no key matches, or every matching value is
        /// null, _Type stays empty.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
			string _Type = "";

			if (sender is PropertyGrid propertyGrid)
			{
				var selectedObject = propertyGrid.SelectedObject;
				if (selectedObject != null)
				{
					var replacements = new Dictionary<string, string>
			        {
				        { "ComponentFx", "ComponentType" },
				        { "DatapointFx", "DatapointType" },
				        { "ProductFX", "ProductGroup" }
			        };

					foreach (var replace in replacements)
					{
						if (e.DisplayName.Contains(replace.Key))
						{
							var propertyInfo = selectedObject.GetType().GetProperty(replace.Value);
							if (propertyInfo != null)
							{
								var value = propertyInfo.GetValue(selectedObject);
								if (value != null)
								{
									_Type = value.ToString();
									// The loop stops only once a non-null value is found, so a
									// null value falls through to the remaining keys.
									break;
								}
							}
						}
					}
				}
			}
			e.Category = LanguageConverter.ConvertCategory(e.Category);
			e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, _Type);
		}

		private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
			// The Shift+Tab check has to come first, because plain Tab also matches Key.Tab.
			if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
			{
				// Handle shift + tab
				e.Handled = true; // Prevent the default focus movement
				PropertyFocus.FocusNextProperty(PropertyGrid, true);
			}
			else if (e.Key == Key.Tab)
			{
				// Handle tab
				e.Handled = true; // Prevent the default focus movement
				PropertyFocus.FocusNextProperty(PropertyGrid,false);
			}
		}

		#endregion

		#region TAB_EVENTS

		/// <summary>
		/// Clears both grids' selections and the property grid, so no object from the previous tab
		/// stays open for editing.
		/// </summary>
		private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
		{
            PropertyGrid.SelectedObject = null;
			GridPins.SelectedItem = null;
			GridProducts.SelectedItem = null;
		}

        #endregion

        #region PIN_EVENTS

        /// <summary>
        /// Only the first selected pin is shown. If the selection becomes empty, the property grid
        /// keeps showing the previous object.
        /// </summary>
        private void GridPins_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
			var items = GridPins.SelectedItems;
			if (items != null && items.Count > 0)
			{
				PropertyGrid.SelectedObject = items[0];
			}
		}
		private void GridPins_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
		{
			string header = e.Column.HeaderText;
			e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
		}

		private void GridPins_KeyDown(object sender, KeyEventArgs e)
        {

		}

        #endregion

        #region PRODUCT_EVENTS

		private void GridProducts_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
		{
			var items = GridProducts.SelectedItems;
			if (items != null && items.Count > 0)
			{
				PropertyGrid.SelectedObject = items[0];
			}
		}
		private void GridProducts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
		{
			string header = e.Column.HeaderText;
			e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
		}
		/// <summary>
		/// Keyboard shortcuts call the button handlers with a null sender, which those handlers
		/// never read. Delete removes rows, main or numpad plus adds a row, and numpad multiply
		/// duplicates rows.
		/// </summary>
		private void GridProducts_KeyDown(object sender, KeyEventArgs e)
        {
			// Delete 
			if (e.Key == Key.Delete)
			{
				Products_Delete_Click(null, new RoutedEventArgs());
				e.Handled = true;
				return;
			}
			// Add
			if (e.Key == Key.OemPlus || e.Key == Key.Add)
			{
				Products_Add_Click(null, new RoutedEventArgs());
				e.Handled = true;
				return;
			}
			// Duplicate
			if (e.Key == Key.Multiply)
			{
				Products_Duplicate_Click(null, new RoutedEventArgs());
				e.Handled = true;
				return;
			}
		}

    #endregion

    #region DATAGRID_PROPERTYGRID_EVENTS

		/// <summary>
		/// Changes to Selected, Size and Data neither set the change flag nor spread to other
		/// selected rows. Any other property marks the data as changed and is copied to the rest of
		/// the selection.
		/// </summary>
		private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            Property property = args.Property;
            object newValue = args.NewValue;
            string propertyName = property.Name;
            if (property.Name != null)
            {
                if (propertyName == "Selected" || propertyName == "Size" || propertyName == "Data") return;

                share.Share1 = "ChangesMade";

                UpdateSelectedObjects(propertyName, newValue);
            }
        }

		/// <summary>
		/// Index 0 is skipped because it is the object shown in the property grid, which has
		/// already received the edit. Each further selected pin or product gets the value only if
		/// its type has a property with that name.
		/// </summary>
		private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
			ObservableCollection<object>? selectedPins = this.GridPins.SelectedItems;
            if (selectedPins != null && selectedPins.Count > 1)
            {
				for (int i = 1; i < selectedPins.Count; i++)
				{
					cxLpPin pin = selectedPins[i] as cxLpPin;
                    if (PropertyChecker.HasProperty(pin.GetType(), propertyName))
                    { PropertySetter.SetPropertyDirectly(pin, propertyName, propertyValue); }
				}
			}
			ObservableCollection<object>? selectedProducts = this.GridProducts.SelectedItems;
			if (selectedProducts != null && selectedProducts.Count > 1)
			{
				for (int i = 1; i < selectedProducts.Count; i++)
				{
					RefProduct product = selectedProducts[i] as RefProduct;
					if (PropertyChecker.HasProperty(product.GetType(), propertyName))
					{ PropertySetter.SetPropertyDirectly(product, propertyName, propertyValue); }
				}
			}
		}

    #endregion

    #region BUTTON_EVENTS

    /// <summary>
    /// Removes every product, not just the selected ones. Setting ItemsSource to null and back
    /// makes the grid rebind to the collection.
    /// </summary>
    private void Delete_Click(object sender, RoutedEventArgs e)
    {
        shareProducts.Clear();
        GridProducts.ItemsSource = null;
        GridProducts.ItemsSource = shareProducts;
        share.Share1 = "ChangesMade";
        PropertyGrid.SelectedObject = null;
    }

    /// <summary>
    /// Only marks the data as changed; nothing else is cleared.
    /// </summary>
    private void Clear_Click(object sender, RoutedEventArgs e)
    {
        share.Share1 = "ChangesMade";
    }

    /// <summary>
    /// Appends a default product at the end of the list.
    /// </summary>
    private void Products_Add_Click(object sender, RoutedEventArgs e)
    {
        shareProducts.Add(new RefProduct());
        GridProducts.ItemsSource = null;
        GridProducts.ItemsSource = shareProducts;
        share.Share1 = "ChangesMade";
    }
    private void Products_Delete_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = this.GridProducts.SelectedItems;
        if (selectedItems != null && selectedItems.Count > 0)
        {
            // If removing a product also drops it from SelectedItems, walking backwards keeps the
            // remaining indices valid.
            for (int i = selectedItems.Count - 1; i >= 0; i--)
            {
                RefProduct product = selectedItems[i] as RefProduct;
                shareProducts.Remove(product);
            }
            GridProducts.ItemsSource = null;
            GridProducts.ItemsSource = shareProducts;
            share.Share1 = "ChangesMade";
        }

        // The property grid is cleared even when nothing was selected.
        PropertyGrid.SelectedObject = null;
    }

    /// <summary>
    /// Copies are appended in list order, and the originals stay selected afterwards. Example: with
    /// A,B,C,D and D then B selected, the sort gives B,D, the list becomes A,B,C,D,B',D', and B and
    /// D are selected again.
    /// </summary>
    private void Products_Duplicate_Click(object sender, RoutedEventArgs e)
    {
        //  it works to get the order of the selected products that are in the order selected instead of their order in the dataGrid
        var selectedItems = GridProducts.SelectedItems.Cast<RefProduct>()
           .OrderBy(item => shareProducts.IndexOf(item)).ToList();

        // Copy products
        foreach (var item in selectedItems)
        {
            shareProducts.Add(item.Copy());
        }
        GridProducts.ItemsSource = null;
        GridProducts.ItemsSource = shareProducts;
        share.Share1 = "ChangesMade";
        SetSelectedProducts(selectedItems);
    }

    /// <summary>
    /// Works from the top item down, and an item never swaps with a selected neighbour, so a
    /// selected block moves as a unit. Example: A,B,C,D with B and C selected gives B,A,C,D and
    /// then B,C,A,D. With A and B selected nothing moves, because A is at index 0 and B's upper
    /// neighbour is selected.
    /// </summary>
    private void Products_MoveUp_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = GridProducts.SelectedItems.Cast<RefProduct>()
            .OrderBy(item => shareProducts.IndexOf(item)).ToList();

        foreach (var item in selectedItems)
        {
            int currentIndex = shareProducts.IndexOf(item);

            if (currentIndex > 0 && !selectedItems.Contains(shareProducts[currentIndex - 1]))
            {
                SwapProducts(currentIndex, currentIndex - 1);
            }
        }
        GridProducts.ItemsSource = null;
        GridProducts.ItemsSource = shareProducts;
        share.Share1 = "ChangesMade";
        SetSelectedProducts(selectedItems);
    }
    /// <summary>
    /// Mirror of move up: sorting by descending index moves the lowest item first, so a selected
    /// block at the end of the list stays where it is.
    /// </summary>
    private void Products_MoveDwn_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = GridProducts.SelectedItems.Cast<RefProduct>()
            .OrderByDescending(item => shareProducts.IndexOf(item)).ToList();

        foreach (var item in selectedItems)
        {
            int currentIndex = shareProducts.IndexOf(item);

            if (currentIndex < shareProducts.Count - 1 && !selectedItems.Contains(shareProducts[currentIndex + 1]))
            {
                SwapProducts(currentIndex, currentIndex + 1);
            }
        }
		GridProducts.ItemsSource = null;
		GridProducts.ItemsSource = shareProducts;
		share.Share1 = "ChangesMade";
		SetSelectedProducts(selectedItems);
	}

	/// <summary>
	/// Swaps by assigning through the indexer, so the items keep their identity and can be selected
	/// again afterwards.
	/// </summary>
	private void SwapProducts(int index1, int index2)
	{
		var temp = shareProducts[index1];
		shareProducts[index1] = shareProducts[index2];
		shareProducts[index2] = temp;
	}
    /// <summary>
    /// Replaces the grid's selection with the given products, keeping the same objects selected
    /// after the grid is rebound.
    /// </summary>
    private void SetSelectedProducts(List<RefProduct> selectedItems)
    {
		GridProducts.SelectedItems.Clear();
		foreach (var item in selectedItems)
		{
			GridProducts.SelectedItems.Add(item);
		}
	}


    #endregion
}
}
