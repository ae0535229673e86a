/*
 * Button handlers for editing the page's dropdown option lists, each shown in its own DataGrid:
 * component lists, datapoint lists and a wire key list. Each Add handler appends a placeholder
 * entry and each Delete handler removes the grid's selected entries from the backing list. After
 * either change the grid is re-bound by setting ItemsSource to null and then back to the list, so
 * its rows are rebuilt. The lists are page-level fields edited in place, except in the
 * communication default handler. That handler swaps in a freshly built list of 24 preset entries,
 * each with a name, a colour and a function tag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Newtonsoft.Json.Linq;
using Mouse = System.Windows.Input.Mouse;
using Page = System.Windows.Controls.Page;
using DataFormats = System.Windows.DataFormats;

namespace BELDANOR.Docks;

public partial class DropDown: Page
{
    /// <summary>
    /// Removes every row selected in the component key grid from Component_Key. The foreach casts
    /// each selected item to DropCacheString, so the grid's rows must be of that type. With nothing
    /// selected the loop runs zero times, but the grid is still re-bound.
    /// </summary>
    private void Btn_Delete_Component_Key_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Key.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Key.SelectedItems)
			{
				// Removal is done on the backing list, not through the grid, so the grid only
				// reflects it after the re-binding below.
				Component_Key.Remove(item);
			}
			// Clearing ItemsSource first matters: WPF does not treat assigning the same list
			// reference again as a change, so without the null step the grid would not rebuild its
			// rows from the edited list.
			Datagrid_Component_Key.ItemsSource = null;
			Datagrid_Component_Key.ItemsSource = Component_Key;
		}
	}

    /// <summary>
    /// Appends one placeholder entry with Value "- NEW -" to the end of Component_Key, for the user
    /// to overwrite in the grid. Nothing checks for duplicates, so two clicks add two identical
    /// placeholders.
    /// </summary>
    private void Btn_Add_Component_Key_Click(object sender,RoutedEventArgs e)
    {
		Component_Key.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		// The same null-then-reassign re-binding as after a delete, so the appended row becomes
		// visible.
		Datagrid_Component_Key.ItemsSource = null;
		Datagrid_Component_Key.ItemsSource = Component_Key;
	}

    /// <summary>
    /// Same select, remove and re-bind steps as the key delete, applied to the component function
    /// grid and Component_Function.
    /// </summary>
    private void Btn_Delete_Component_Function_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Function.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Function.SelectedItems)
			{
				Component_Function.Remove(item);
			}
			Datagrid_Component_Function.ItemsSource = null;
			Datagrid_Component_Function.ItemsSource = Component_Function;
		}
	}

    /// <summary>
    /// Adds a "- NEW -" placeholder to Component_Function and refreshes its grid.
    /// </summary>
    private void Btn_Add_Component_Function_Click(object sender,RoutedEventArgs e)
    {
		Component_Function.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Function.ItemsSource = null;
		Datagrid_Component_Function.ItemsSource = Component_Function;
	}

    /// <summary>
    /// Deletes the selected installation rows from Component_Installation, casting each to
    /// DropCacheString.
    /// </summary>
    private void Btn_Delete_Component_Installation_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Installation.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Installation.SelectedItems)
			{
				Component_Installation.Remove(item);
			}
			Datagrid_Component_Installation.ItemsSource = null;
			Datagrid_Component_Installation.ItemsSource = Component_Installation;
		}
	}

    /// <summary>
    /// Appends a placeholder installation entry at the end of the list.
    /// </summary>
    private void Btn_Add_Component_Installation_Click(object sender,RoutedEventArgs e)
    {
		Component_Installation.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Installation.ItemsSource = null;
		Datagrid_Component_Installation.ItemsSource = Component_Installation;
	}

    /// <summary>
    /// Removes the selected technical specification rows from their list, then forces the grid to
    /// rebuild.
    /// </summary>
    private void Btn_Delete_Component_TechnicalSpecification_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_TechnicalSpecification.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_TechnicalSpecification.SelectedItems)
			{
				Component_TechnicalSpecification.Remove(item);
			}
			Datagrid_Component_TechnicalSpecification.ItemsSource = null;
			Datagrid_Component_TechnicalSpecification.ItemsSource = Component_TechnicalSpecification;
		}
	}

    /// <summary>
    /// Adds a placeholder technical specification entry and re-binds the grid so it appears.
    /// </summary>
    private void Btn_Add_Component_TechnicalSpecification_Click(object sender,RoutedEventArgs e)
    {
		Component_TechnicalSpecification.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_TechnicalSpecification.ItemsSource = null;
		Datagrid_Component_TechnicalSpecification.ItemsSource = Component_TechnicalSpecification;
	}

    /// <summary>
    /// Deletes the selected engraved entries, following the same pattern as the other string lists.
    /// </summary>
    private void Btn_Delete_Component_Engraved_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Engraved.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Engraved.SelectedItems)
			{
				Component_Engraved.Remove(item);
			}
			Datagrid_Component_Engraved.ItemsSource = null;
			Datagrid_Component_Engraved.ItemsSource = Component_Engraved;
		}
	}

    /// <summary>
    /// Appends a "- NEW -" engraved entry for in-grid editing.
    /// </summary>
    private void Btn_Add_Component_Engraved_Click(object sender,RoutedEventArgs e)
    {
		Component_Engraved.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Engraved.ItemsSource = null;
		Datagrid_Component_Engraved.ItemsSource = Component_Engraved;
	}

    /// <summary>
    /// Removes the selected level rows from Component_Level and re-binds the level grid.
    /// </summary>
    private void Btn_Delete_Component_Level_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Level.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Level.SelectedItems)
			{
				Component_Level.Remove(item);
			}
			Datagrid_Component_Level.ItemsSource = null;
			Datagrid_Component_Level.ItemsSource = Component_Level;
		}
	}

    /// <summary>
    /// Adds a placeholder level entry at the end of Component_Level.
    /// </summary>
    private void Btn_Add_Component_Level_Click(object sender,RoutedEventArgs e)
    {
		Component_Level.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Level.ItemsSource = null;
		Datagrid_Component_Level.ItemsSource = Component_Level;
	}

    /// <summary>
    /// Deletes the selected room rows from Component_Room.
    /// </summary>
    private void Btn_Delete_Component_Room_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Room.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Room.SelectedItems)
			{
				Component_Room.Remove(item);
			}
			Datagrid_Component_Room.ItemsSource = null;
			Datagrid_Component_Room.ItemsSource = Component_Room;
		}
	}

    /// <summary>
    /// Appends a placeholder room entry and refreshes the room grid.
    /// </summary>
    private void Btn_Add_Component_Room_Click(object sender,RoutedEventArgs e)
    {
		Component_Room.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Room.ItemsSource = null;
		Datagrid_Component_Room.ItemsSource = Component_Room;
	}

    /// <summary>
    /// Removes the selected segment rows from Component_Segment, then rebuilds the grid from the
    /// list.
    /// </summary>
    private void Btn_Delete_Component_Segment_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Segment.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Segment.SelectedItems)
			{
				Component_Segment.Remove(item);
			}
			Datagrid_Component_Segment.ItemsSource = null;
			Datagrid_Component_Segment.ItemsSource = Component_Segment;
		}
	}

    /// <summary>
    /// Adds a "- NEW -" segment entry at the end of the list.
    /// </summary>
    private void Btn_Add_Component_Segment_Click(object sender,RoutedEventArgs e)
    {
		Component_Segment.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Segment.ItemsSource = null;
		Datagrid_Component_Segment.ItemsSource = Component_Segment;
	}

    /// <summary>
    /// Deletes the selected component mark rows; the datapoint mark list further down is a separate
    /// list with its own grid.
    /// </summary>
    private void Btn_Delete_Component_Mark_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Mark.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Mark.SelectedItems)
			{
				Component_Mark.Remove(item);
			}
			Datagrid_Component_Mark.ItemsSource = null;
			Datagrid_Component_Mark.ItemsSource = Component_Mark;
		}
	}

    /// <summary>
    /// Appends a placeholder component mark entry.
    /// </summary>
    private void Btn_Add_Component_Mark_Click(object sender,RoutedEventArgs e)
    {
		Component_Mark.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Mark.ItemsSource = null;
		Datagrid_Component_Mark.ItemsSource = Component_Mark;
	}

    /// <summary>
    /// Removes the selected function place rows from Component_FunctionPlace.
    /// </summary>
    private void Btn_Delete_Component_FunctionPlace_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_FunctionPlace.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_FunctionPlace.SelectedItems)
			{
				Component_FunctionPlace.Remove(item);
			}
			Datagrid_Component_FunctionPlace.ItemsSource = null;
			Datagrid_Component_FunctionPlace.ItemsSource = Component_FunctionPlace;
		}
	}

    /// <summary>
    /// Adds a placeholder function place entry and re-binds its grid.
    /// </summary>
    private void Btn_Add_Component_FunctionPlace_Click(object sender,RoutedEventArgs e)
    {
		Component_FunctionPlace.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_FunctionPlace.ItemsSource = null;
		Datagrid_Component_FunctionPlace.ItemsSource = Component_FunctionPlace;
	}

    /// <summary>
    /// Deletes the selected symbol rows from Component_Symbol and refreshes the symbol grid.
    /// </summary>
    private void Btn_Delete_Component_Symbol_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Component_Symbol.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Component_Symbol.SelectedItems)
			{
				Component_Symbol.Remove(item);
			}
			Datagrid_Component_Symbol.ItemsSource = null;
			Datagrid_Component_Symbol.ItemsSource = Component_Symbol;
		}
	}

    /// <summary>
    /// Appends a "- NEW -" symbol entry, the last of the component lists handled here.
    /// </summary>
    private void Btn_Add_Component_Symbol_Click(object sender,RoutedEventArgs e)
    {
		Component_Symbol.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Component_Symbol.ItemsSource = null;
		Datagrid_Component_Symbol.ItemsSource = Component_Symbol;
	}

    /// <summary>
    /// Deletes the selected rows from Datapoint_Communication. Unlike the string lists, these rows
    /// are DropCommunicationCache entries carrying a name, a colour and a function tag, and each
    /// selected item is cast to that type.
    /// </summary>
    private void Btn_Delete_Datapoint_Communcation_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_Communication.SelectedItems != null)
		{
			foreach (DropCommunicationCache item in Datagrid_Datapoint_Communication.SelectedItems)
			{
				Datapoint_Communication.Remove(item);
			}
			// Re-bind so the grid rebuilds from the shortened communication list.
			Datagrid_Datapoint_Communication.ItemsSource = null;
			Datagrid_Datapoint_Communication.ItemsSource = Datapoint_Communication;
		}
	}

    /// <summary>
    /// Appends a communication entry that needs no further input to be valid in the grid.
    /// </summary>
    private void Btn_Add_Datapoint_Communication_Click(object sender,RoutedEventArgs e)
    {
		// New entries start as "- NEW -" in Colors.Red with function "software", the same tag that
		// most of the defaults use.
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "- NEW -",
			Color = Colors.Red,
			Function = "software"
		});
		Datagrid_Datapoint_Communication.ItemsSource = null;
		Datagrid_Datapoint_Communication.ItemsSource = Datapoint_Communication;
	}

    /// <summary>
    /// Discards all current communication entries, including user additions, and installs 24
    /// defaults in a fixed order; that order is the order the grid shows them in.
    /// </summary>
    private void Btn_Default_Datapoint_Communication_Click(object sender,RoutedEventArgs e)
    {
		// A new list instance replaces the field rather than clearing the old one, so any other
		// reference to the previous list keeps the previous entries.
		Datapoint_Communication = new List<DropCommunicationCache>();
		// Colours are parsed from #AARRGGBB strings by ColorConverter, which returns an object
		// that must be cast to Color. For example, "#FF4EE44E" has alpha FF, which is fully
		// opaque, with red 4E, green E4 and blue 4E. The parsing runs again on every click.
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "physikalisch",
			Color = (Color)ColorConverter.ConvertFromString("#FF4EE44E"),
			Function = "hardware"
		});
		// The function tags used by the defaults are "hardware", "software" and "function hidden";
		// this entry is one of three tagged "function hidden".
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "komplex",
			Color = (Color)ColorConverter.ConvertFromString("#FFFF00FF"),
			Function = "function hidden"
		});
		// This entry and the final "??" entry share the same opaque white value and the "function
		// hidden" tag.
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "virtuell",
			Color = (Color)ColorConverter.ConvertFromString("#FFFFFFFF"),
			Function = "function hidden"
		});
		// IO repeats both the colour string and the "hardware" tag of the first entry, so the two
		// differ only by name.
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "IO",
			Color = (Color)ColorConverter.ConvertFromString("#FF4EE44E"),
			Function = "hardware"
		});
		// From here on, every entry up to CAN is tagged "software" and has its own colour string,
		// except for the ProfiNet and OPC UA pair below.
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "BacNet-IP",
			Color = (Color)ColorConverter.ConvertFromString("#FFFFB019"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "BacNet-MS-TP",
			Color = (Color)ColorConverter.ConvertFromString("#FFFFD78C"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "ModBus-IP",
			Color = (Color)ColorConverter.ConvertFromString("#FF01ACC2"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "ModBus-RTU",
			Color = (Color)ColorConverter.ConvertFromString("#FF81DEEA"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "MP-BUS",
			Color = (Color)ColorConverter.ConvertFromString("#FFF94E6D"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "M-BUS",
			Color = (Color)ColorConverter.ConvertFromString("#FF85871A"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "LON",
			Color = (Color)ColorConverter.ConvertFromString("#FFFFFF00"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "SMI",
			Color = (Color)ColorConverter.ConvertFromString("#FFFFF68F"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "DALI",
			Color = (Color)ColorConverter.ConvertFromString("#FFBCBCF5"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "KNX-IP",
			Color = (Color)ColorConverter.ConvertFromString("#FF20B2AA"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "KNX-TP",
			Color = (Color)ColorConverter.ConvertFromString("#FF95CEBD"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "MQTT",
			Color = (Color)ColorConverter.ConvertFromString("#FFF78D8D"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "EnOcean",
			Color = (Color)ColorConverter.ConvertFromString("#FF7A76FF"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "ZigBee",
			Color = (Color)ColorConverter.ConvertFromString("#FFCD853E"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "EtherCAT",
			Color = (Color)ColorConverter.ConvertFromString("#FF277DA7"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "ProfiBus",
			Color = (Color)ColorConverter.ConvertFromString("#FFDCDCDC"),
			Function = "software"
		});
		// ProfiNet and OPC UA use the identical colour string "#FFA0A0A0".
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "ProfiNet",
			Color = (Color)ColorConverter.ConvertFromString("#FFA0A0A0"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "OPC UA",
			Color = (Color)ColorConverter.ConvertFromString("#FFA0A0A0"),
			Function = "software"
		});
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "CAN",
			Color = (Color)ColorConverter.ConvertFromString("#FFFF4500"),
			Function = "software"
		});
		// The "??" entry closes the list as the 24th default.
		Datapoint_Communication.Add(new DropCommunicationCache
		{
			Name = "??",
			Color = (Color)ColorConverter.ConvertFromString("#FFFFFFFF"),
			Function = "function hidden"
		});
		// The grid still references the old list instance until ItemsSource is set to the new one.
		// Because the reference changes here, the final assignment alone would already count as a
		// change; the null step keeps the same pattern as the other handlers.
		Datagrid_Datapoint_Communication.ItemsSource = null;
		Datagrid_Datapoint_Communication.ItemsSource = Datapoint_Communication;
	}

    /// <summary>
    /// Removes the selected datapoint key rows from Datapoint_Key. This list is separate from
    /// Component_Key even though both hold DropCacheString items.
    /// </summary>
    private void Btn_Delete_Datapoint_Key_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_Key.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_Key.SelectedItems)
			{
				Datapoint_Key.Remove(item);
			}
			Datagrid_Datapoint_Key.ItemsSource = null;
			Datagrid_Datapoint_Key.ItemsSource = Datapoint_Key;
		}
	}

    /// <summary>
    /// Appends a "- NEW -" datapoint key entry and re-binds the grid.
    /// </summary>
    private void Btn_Add_Datapoint_Key_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_Key.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_Key.ItemsSource = null;
		Datagrid_Datapoint_Key.ItemsSource = Datapoint_Key;
	}

    /// <summary>
    /// Deletes the selected signal rows from Datapoint_Signal.
    /// </summary>
    private void Btn_Delete_Datapoint_Signal_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_Signal.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_Signal.SelectedItems)
			{
				Datapoint_Signal.Remove(item);
			}
			Datagrid_Datapoint_Signal.ItemsSource = null;
			Datagrid_Datapoint_Signal.ItemsSource = Datapoint_Signal;
		}
	}

    /// <summary>
    /// Adds a placeholder signal entry at the end of the list.
    /// </summary>
    private void Btn_Add_Datapoint_Signal_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_Signal.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_Signal.ItemsSource = null;
		Datagrid_Datapoint_Signal.ItemsSource = Datapoint_Signal;
	}

    /// <summary>
    /// Removes the selected rows from Datapoint_Function, which is distinct from
    /// Component_Function.
    /// </summary>
    private void Btn_Delete_Datapoint_Function_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_Function.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_Function.SelectedItems)
			{
				Datapoint_Function.Remove(item);
			}
			Datagrid_Datapoint_Function.ItemsSource = null;
			Datagrid_Datapoint_Function.ItemsSource = Datapoint_Function;
		}
	}

    /// <summary>
    /// Appends a placeholder datapoint function entry.
    /// </summary>
    private void Btn_Add_Datapoint_Function_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_Function.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_Function.ItemsSource = null;
		Datagrid_Datapoint_Function.ItemsSource = Datapoint_Function;
	}

    /// <summary>
    /// Deletes the selected short function rows from Datapoint_FunctionShort.
    /// </summary>
    private void Btn_Delete_Datapoint_FunctionShort_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_FunctionShort.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_FunctionShort.SelectedItems)
			{
				Datapoint_FunctionShort.Remove(item);
			}
			Datagrid_Datapoint_FunctionShort.ItemsSource = null;
			Datagrid_Datapoint_FunctionShort.ItemsSource = Datapoint_FunctionShort;
		}
	}

    /// <summary>
    /// Adds a "- NEW -" short function entry and refreshes its grid.
    /// </summary>
    private void Btn_Add_Datapoint_FunctionShort_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_FunctionShort.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_FunctionShort.ItemsSource = null;
		Datagrid_Datapoint_FunctionShort.ItemsSource = Datapoint_FunctionShort;
	}

    /// <summary>
    /// Removes the selected long function rows from Datapoint_FunctionLong.
    /// </summary>
    private void Btn_Delete_Datapoint_FunctionLong_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_FunctionLong.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_FunctionLong.SelectedItems)
			{
				Datapoint_FunctionLong.Remove(item);
			}
			Datagrid_Datapoint_FunctionLong.ItemsSource = null;
			Datagrid_Datapoint_FunctionLong.ItemsSource = Datapoint_FunctionLong;
		}
	}

    /// <summary>
    /// Appends a placeholder long function entry.
    /// </summary>
    private void Btn_Add_Datapoint_FunctionLong_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_FunctionLong.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_FunctionLong.ItemsSource = null;
		Datagrid_Datapoint_FunctionLong.ItemsSource = Datapoint_FunctionLong;
	}

    /// <summary>
    /// Deletes the selected function note rows from Datapoint_FunctionNote.
    /// </summary>
    private void Btn_Delete_Datapoint_FunctionNote_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_FunctionNote.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_FunctionNote.SelectedItems)
			{
				Datapoint_FunctionNote.Remove(item);
			}
			Datagrid_Datapoint_FunctionNote.ItemsSource = null;
			Datagrid_Datapoint_FunctionNote.ItemsSource = Datapoint_FunctionNote;
		}
	}

    /// <summary>
    /// Adds a placeholder function note entry and re-binds the grid.
    /// </summary>
    private void Btn_Add_Datapoint_FunctionNote_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_FunctionNote.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_FunctionNote.ItemsSource = null;
		Datagrid_Datapoint_FunctionNote.ItemsSource = Datapoint_FunctionNote;
	}

    /// <summary>
    /// Removes the selected note rows from Datapoint_Note, a list separate from the function notes.
    /// </summary>
    private void Btn_Delete_Datapoint_Note_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_Note.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_Note.SelectedItems)
			{
				Datapoint_Note.Remove(item);
			}
			Datagrid_Datapoint_Note.ItemsSource = null;
			Datagrid_Datapoint_Note.ItemsSource = Datapoint_Note;
		}
	}

    /// <summary>
    /// Appends a "- NEW -" note entry.
    /// </summary>
    private void Btn_Add_Datapoint_Note_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_Note.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_Note.ItemsSource = null;
		Datagrid_Datapoint_Note.ItemsSource = Datapoint_Note;
	}

    /// <summary>
    /// Deletes the selected comment rows from Datapoint_Comment and rebuilds that grid.
    /// </summary>
    private void Btn_Delete_Datapoint_Comment_Click(object sender,RoutedEventArgs e)
    {
		if (Datagrid_Datapoint_Comment.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_Comment.SelectedItems)
			{
				Datapoint_Comment.Remove(item);
			}
			Datagrid_Datapoint_Comment.ItemsSource = null;
			Datagrid_Datapoint_Comment.ItemsSource = Datapoint_Comment;
		}
	}

    /// <summary>
    /// Adds a placeholder comment entry at the end of Datapoint_Comment.
    /// </summary>
    private void Btn_Add_Datapoint_Comment_Click(object sender,RoutedEventArgs e)
    {
		Datapoint_Comment.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_Comment.ItemsSource = null;
		Datagrid_Datapoint_Comment.ItemsSource = Datapoint_Comment;
	}

	/// <summary>
	/// Removes the selected datapoint mark rows; this list is independent of Component_Mark.
	/// </summary>
	private void Btn_Delete_Datapoint_Mark_Click(object sender,RoutedEventArgs e)
	{
		if (Datagrid_Datapoint_Mark.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Datapoint_Mark.SelectedItems)
			{
				Datapoint_Mark.Remove(item);
			}
			Datagrid_Datapoint_Mark.ItemsSource = null;
			Datagrid_Datapoint_Mark.ItemsSource = Datapoint_Mark;
		}
	}

	/// <summary>
	/// Appends a placeholder datapoint mark entry and refreshes the grid.
	/// </summary>
	private void Btn_Add_Datapoint_Mark_Click(object sender,RoutedEventArgs e)
	{
		Datapoint_Mark.Add(new DropCacheString
		{
			Value = "- NEW -"
		});
		Datagrid_Datapoint_Mark.ItemsSource = null;
		Datagrid_Datapoint_Mark.ItemsSource = Datapoint_Mark;
	}

	/// <summary>
	/// Removes the selected wire key rows from Wire_Key and re-binds its grid, using the same
	/// select, remove and re-bind steps as the other delete handlers.
	/// </summary>
	private void Btn_Delete_Wire_Key_Click(object sender,RoutedEventArgs e)
	{
		if (Datagrid_Wire_Key.SelectedItems != null)
		{
			foreach (DropCacheString item in Datagrid_Wire_Key.SelectedItems)
			{
				Wire_Key.Remove(item);
			}
			// The null step forces the wire key grid to rebuild from the edited list.
			Datagrid_Wire_Key.ItemsSource = null;
			Datagrid_Wire_Key.ItemsSource = Wire_Key;
		}
	}
}
