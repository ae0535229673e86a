/*
 * Button handlers that let the user grow and shrink the editable string lists behind the data
 * grids on this page, grouped as wire, interface and IO lists. An add handler appends one
 * DropCacheString whose Value is the literal "- NEW -" to its list, and a delete handler removes
 * the rows selected in the matching grid from that grid's list. Both kinds then set the grid's
 * ItemsSource to null and back to the same list, so the grid rebuilds its rows from the list's
 * current contents. Each handler touches only one list field and its grid, both members of this
 * partial class, so that list must already exist when the button is clicked, since Add or Remove
 * on a null list would throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Docks
{
    public partial class DropDown : System.Windows.Controls.Page
    {
        /// <summary>
        /// Appends a placeholder entry at the end of Wire_Key: a list of three entries becomes
        /// four, and the grid shows "- NEW -" as its last row. Nothing checks for an existing
        /// placeholder, so every click adds another identical "- NEW -" row.
        /// </summary>
        private void Btn_Add_Wire_Key_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Key.Add(new DropCacheString() { Value = "- NEW -" });
            // In WPF, assigning ItemsSource the reference it already holds raises no property
            // change, so the grid is cleared to null first; assigning the list again then makes
            // the grid rebuild its rows from the list as it now stands.
            Datagrid_Wire_Key.ItemsSource = null;
            Datagrid_Wire_Key.ItemsSource = Wire_Key;
        }

        /// <summary>
        /// Removes from Wire_Function every row selected in its grid, then rebinds the grid. With
        /// nothing selected the loop does nothing, but the grid is still rebound.
        /// </summary>
        private void Btn_Delete_Wire_Function_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The selected objects are the DropCacheString instances the grid was given through
            // ItemsSource, so they can be passed straight to Remove on the bound list.
            System.Collections.IList item = Datagrid_Wire_Function.SelectedItems;
            if (item != null)
            {
                // The selection is copied before the loop because removing an item from the list
                // also drops it from the grid's selection, and enumerating SelectedItems while it
                // changes could throw. Each object is cast to DropCacheString, so a selected
                // object of any other type throws. Example: with rows 1 and 3 of five selected,
                // the copy holds two and Wire_Function ends with three.
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Function.Remove((DropCacheString)x);
                // Rebinding happens once, after all removals, so the grid is rebuilt once per
                // click rather than once per removed item.
                Datagrid_Wire_Function.ItemsSource = null;
                Datagrid_Wire_Function.ItemsSource = Wire_Function;
            }
        }

        /// <summary>
        /// Adds one "- NEW -" entry to Wire_Function and rebinds its grid so the new row appears
        /// last.
        /// </summary>
        private void Btn_Add_Wire_Function_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Function.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Function.ItemsSource = null;
            Datagrid_Wire_Function.ItemsSource = Wire_Function;
        }

        /// <summary>
        /// Same steps as the function-list delete, applied to Wire_Type and its grid.
        /// </summary>
        private void Btn_Delete_Wire_Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Wire_Type.SelectedItems;
            if (item != null)
            {
                // The snapshot from ToList keeps the loop independent of the live selection, which
                // shrinks as rows leave the list.
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Type.Remove((DropCacheString)x);
                Datagrid_Wire_Type.ItemsSource = null;
                Datagrid_Wire_Type.ItemsSource = Wire_Type;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" entry to Wire_Type, so a list of n entries becomes n + 1, then
        /// rebinds the grid.
        /// </summary>
        private void Btn_Add_Wire_Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Type.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Type.ItemsSource = null;
            Datagrid_Wire_Type.ItemsSource = Wire_Type;
        }

        /// <summary>
        /// Deletes the selected rows of the gauge grid from Wire_Gauge. A multi-row selection is
        /// removed in one click.
        /// </summary>
        private void Btn_Delete_Wire_Gauge_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Wire_Gauge.SelectedItems;
            if (item != null)
            {
                // Every selected object must be a DropCacheString, or the cast throws before the
                // grid is rebound.
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Gauge.Remove((DropCacheString)x);
                Datagrid_Wire_Gauge.ItemsSource = null;
                Datagrid_Wire_Gauge.ItemsSource = Wire_Gauge;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" gauge entry and forces the grid to re-read Wire_Gauge.
        /// </summary>
        private void Btn_Add_Wire_Gauge_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Gauge.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Gauge.ItemsSource = null;
            Datagrid_Wire_Gauge.ItemsSource = Wire_Gauge;
        }

        /// <summary>
        /// Deletes the selected start-point rows from Wire_Startpoint and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Wire_Startpoint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Wire_Startpoint.SelectedItems;
            if (item != null)
            {
                // Items are taken from the copied selection in the order the grid reports them,
                // and each is removed from the list in turn.
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Startpoint.Remove((DropCacheString)x);
                Datagrid_Wire_Startpoint.ItemsSource = null;
                Datagrid_Wire_Startpoint.ItemsSource = Wire_Startpoint;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" start-point entry and rebinds the grid.
        /// </summary>
        private void Btn_Add_Wire_Startpoint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Startpoint.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Startpoint.ItemsSource = null;
            Datagrid_Wire_Startpoint.ItemsSource = Wire_Startpoint;
        }

        /// <summary>
        /// Deletes the selected voltage rows from Wire_Voltage, then rebinds the grid.
        /// </summary>
        private void Btn_Delete_Wire_Voltage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Wire_Voltage.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Voltage.Remove((DropCacheString)x);
                // The null-then-list pair forces a refresh; assigning Wire_Voltage alone would
                // leave the grid's rows unchanged.
                Datagrid_Wire_Voltage.ItemsSource = null;
                Datagrid_Wire_Voltage.ItemsSource = Wire_Voltage;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" voltage entry at the end of Wire_Voltage and rebinds the grid.
        /// </summary>
        private void Btn_Add_Wire_Voltage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Voltage.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Voltage.ItemsSource = null;
            Datagrid_Wire_Voltage.ItemsSource = Wire_Voltage;
        }

        /// <summary>
        /// Deletes the selected mark rows from Wire_Mark and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Wire_Mark_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Wire_Mark.SelectedItems;
            if (item != null)
            {
                // The list is copied first: two selected marks give a two-item copy, so both are
                // removed even though the live selection empties as the loop runs.
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Mark.Remove((DropCacheString)x);
                Datagrid_Wire_Mark.ItemsSource = null;
                Datagrid_Wire_Mark.ItemsSource = Wire_Mark;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" mark entry to Wire_Mark and rebinds the grid.
        /// </summary>
        private void Btn_Add_Wire_Mark_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Mark.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Mark.ItemsSource = null;
            Datagrid_Wire_Mark.ItemsSource = Wire_Mark;
        }

        /// <summary>
        /// Deletes the selected note rows from Wire_Note and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Wire_Note_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Wire_Note.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Note.Remove((DropCacheString)x);
                Datagrid_Wire_Note.ItemsSource = null;
                Datagrid_Wire_Note.ItemsSource = Wire_Note;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" note entry and refreshes the note grid.
        /// </summary>
        private void Btn_Add_Wire_Note_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Note.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Note.ItemsSource = null;
            Datagrid_Wire_Note.ItemsSource = Wire_Note;
        }

        /// <summary>
        /// Deletes the selected comment rows from Wire_Comment; with an empty selection the list is
        /// left as it is and only the rebind runs.
        /// </summary>
        private void Btn_Delete_Wire_Comment_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Wire_Comment.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Wire_Comment.Remove((DropCacheString)x);
                Datagrid_Wire_Comment.ItemsSource = null;
                Datagrid_Wire_Comment.ItemsSource = Wire_Comment;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" comment entry to Wire_Comment and rebinds the grid.
        /// </summary>
        private void Btn_Add_Wire_Comment_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Wire_Comment.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Wire_Comment.ItemsSource = null;
            Datagrid_Wire_Comment.ItemsSource = Wire_Comment;
        }

        /// <summary>
        /// First of the interface handlers, which follow the same delete pattern: selected rows of
        /// the key grid are removed from Interface_Key and the grid is rebound.
        /// </summary>
        private void Btn_Delete_Interface_Key_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Key.SelectedItems;
            if (item != null)
            {
                // Copying before removing keeps the loop from walking the grid's selection while
                // removals change it.
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Key.Remove((DropCacheString)x);
                Datagrid_Interface_Key.ItemsSource = null;
                Datagrid_Interface_Key.ItemsSource = Interface_Key;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" key entry to Interface_Key and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Key_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Key.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Key.ItemsSource = null;
            Datagrid_Interface_Key.ItemsSource = Interface_Key;
        }

        /// <summary>
        /// Deletes the selected type rows from Interface_Type and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Type.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Type.Remove((DropCacheString)x);
                Datagrid_Interface_Type.ItemsSource = null;
                Datagrid_Interface_Type.ItemsSource = Interface_Type;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" entry to Interface_Type; the grid shows it last after the rebind.
        /// </summary>
        private void Btn_Add_Interface_Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Type.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Type.ItemsSource = null;
            Datagrid_Interface_Type.ItemsSource = Interface_Type;
        }

        /// <summary>
        /// Deletes the selected alias rows from Interface_Alias and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Alias_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Alias.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Alias.Remove((DropCacheString)x);
                Datagrid_Interface_Alias.ItemsSource = null;
                Datagrid_Interface_Alias.ItemsSource = Interface_Alias;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" alias entry and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Alias_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Alias.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Alias.ItemsSource = null;
            Datagrid_Interface_Alias.ItemsSource = Interface_Alias;
        }

        /// <summary>
        /// Deletes the selected protocol rows from Interface_Protocol and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Protocol_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Protocol.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Protocol.Remove((DropCacheString)x);
                Datagrid_Interface_Protocol.ItemsSource = null;
                Datagrid_Interface_Protocol.ItemsSource = Interface_Protocol;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" protocol entry and refreshes the grid.
        /// </summary>
        private void Btn_Add_Interface_Protocol_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Protocol.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Protocol.ItemsSource = null;
            Datagrid_Interface_Protocol.ItemsSource = Interface_Protocol;
        }

        /// <summary>
        /// Deletes the selected address rows from Interface_Address and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Address_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Address.SelectedItems;
            if (item != null)
            {
                // Each selected object is cast to DropCacheString; any other type throws before
                // the rebind.
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Address.Remove((DropCacheString)x);
                Datagrid_Interface_Address.ItemsSource = null;
                Datagrid_Interface_Address.ItemsSource = Interface_Address;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" address entry to Interface_Address and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Address_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Address.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Address.ItemsSource = null;
            Datagrid_Interface_Address.ItemsSource = Interface_Address;
        }

        /// <summary>
        /// Deletes the selected hardware-address rows from Interface_HardwareAddress and rebinds
        /// the grid.
        /// </summary>
        private void Btn_Delete_Interface_HardwareAddress_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_HardwareAddress.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_HardwareAddress.Remove((DropCacheString)x);
                Datagrid_Interface_HardwareAddress.ItemsSource = null;
                Datagrid_Interface_HardwareAddress.ItemsSource = Interface_HardwareAddress;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" hardware-address entry and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_HardwareAddress_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_HardwareAddress.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_HardwareAddress.ItemsSource = null;
            Datagrid_Interface_HardwareAddress.ItemsSource = Interface_HardwareAddress;
        }

        /// <summary>
        /// Deletes the selected gateway rows from Interface_Gateway and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Gateway_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Gateway.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Gateway.Remove((DropCacheString)x);
                Datagrid_Interface_Gateway.ItemsSource = null;
                Datagrid_Interface_Gateway.ItemsSource = Interface_Gateway;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" gateway entry and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Gateway_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Gateway.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Gateway.ItemsSource = null;
            Datagrid_Interface_Gateway.ItemsSource = Interface_Gateway;
        }

        /// <summary>
        /// Deletes the selected rows of the Domainnamesystem grid from Interface_Domainnamesystem
        /// and rebinds it.
        /// </summary>
        private void Btn_Delete_Interface_Domainnamesystem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Domainnamesystem.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Domainnamesystem.Remove((DropCacheString)x);
                Datagrid_Interface_Domainnamesystem.ItemsSource = null;
                Datagrid_Interface_Domainnamesystem.ItemsSource = Interface_Domainnamesystem;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" entry to Interface_Domainnamesystem and refreshes the grid.
        /// </summary>
        private void Btn_Add_Interface_Domainnamesystem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Domainnamesystem.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Domainnamesystem.ItemsSource = null;
            Datagrid_Interface_Domainnamesystem.ItemsSource = Interface_Domainnamesystem;
        }

        /// <summary>
        /// Deletes the selected subnet-mask rows from Interface_Subnetmask and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Subnetmask_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Subnetmask.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Subnetmask.Remove((DropCacheString)x);
                Datagrid_Interface_Subnetmask.ItemsSource = null;
                Datagrid_Interface_Subnetmask.ItemsSource = Interface_Subnetmask;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" entry to Interface_Subnetmask and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Subnetmask_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Subnetmask.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Subnetmask.ItemsSource = null;
            Datagrid_Interface_Subnetmask.ItemsSource = Interface_Subnetmask;
        }

        /// <summary>
        /// Deletes the selected group rows from Interface_Group and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Group_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Group.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Group.Remove((DropCacheString)x);
                Datagrid_Interface_Group.ItemsSource = null;
                Datagrid_Interface_Group.ItemsSource = Interface_Group;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" group entry and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Group_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Group.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Group.ItemsSource = null;
            Datagrid_Interface_Group.ItemsSource = Interface_Group;
        }

        /// <summary>
        /// Deletes the selected tag rows from Interface_Tag and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Tag_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Tag.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Tag.Remove((DropCacheString)x);
                Datagrid_Interface_Tag.ItemsSource = null;
                Datagrid_Interface_Tag.ItemsSource = Interface_Tag;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" tag entry and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Tag_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Tag.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Tag.ItemsSource = null;
            Datagrid_Interface_Tag.ItemsSource = Interface_Tag;
        }

        /// <summary>
        /// Deletes the selected option rows from Interface_Options and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Options_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Options.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Options.Remove((DropCacheString)x);
                Datagrid_Interface_Options.ItemsSource = null;
                Datagrid_Interface_Options.ItemsSource = Interface_Options;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" entry to Interface_Options and refreshes the grid.
        /// </summary>
        private void Btn_Add_Interface_Options_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Options.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Options.ItemsSource = null;
            Datagrid_Interface_Options.ItemsSource = Interface_Options;
        }

        /// <summary>
        /// Deletes the selected port rows from Interface_Ports and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Ports_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Ports.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Ports.Remove((DropCacheString)x);
                Datagrid_Interface_Ports.ItemsSource = null;
                Datagrid_Interface_Ports.ItemsSource = Interface_Ports;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" port entry and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Ports_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Ports.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Ports.ItemsSource = null;
            Datagrid_Interface_Ports.ItemsSource = Interface_Ports;
        }

        /// <summary>
        /// Deletes the selected login rows from Interface_Login and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Login_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Login.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Login.Remove((DropCacheString)x);
                Datagrid_Interface_Login.ItemsSource = null;
                Datagrid_Interface_Login.ItemsSource = Interface_Login;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" login entry to Interface_Login and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Login_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Login.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Login.ItemsSource = null;
            Datagrid_Interface_Login.ItemsSource = Interface_Login;
        }

        /// <summary>
        /// Deletes the selected mark rows from Interface_Mark; this list and its grid are separate
        /// from Wire_Mark.
        /// </summary>
        private void Btn_Delete_Interface_Mark_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Mark.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Mark.Remove((DropCacheString)x);
                Datagrid_Interface_Mark.ItemsSource = null;
                Datagrid_Interface_Mark.ItemsSource = Interface_Mark;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" entry to Interface_Mark and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Mark_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Mark.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Mark.ItemsSource = null;
            Datagrid_Interface_Mark.ItemsSource = Interface_Mark;
        }

        /// <summary>
        /// Deletes the selected note rows from Interface_Note and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Note_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Note.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Note.Remove((DropCacheString)x);
                Datagrid_Interface_Note.ItemsSource = null;
                Datagrid_Interface_Note.ItemsSource = Interface_Note;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" note entry to Interface_Note and refreshes the grid.
        /// </summary>
        private void Btn_Add_Interface_Note_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Note.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Note.ItemsSource = null;
            Datagrid_Interface_Note.ItemsSource = Interface_Note;
        }

        /// <summary>
        /// Deletes the selected comment rows from Interface_Comment and rebinds the grid.
        /// </summary>
        private void Btn_Delete_Interface_Comment_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_Interface_Comment.SelectedItems;
            if (item != null)
            {
                foreach (var x in item.Cast<object>().ToList())
                    Interface_Comment.Remove((DropCacheString)x);
                Datagrid_Interface_Comment.ItemsSource = null;
                Datagrid_Interface_Comment.ItemsSource = Interface_Comment;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" entry to Interface_Comment and rebinds the grid.
        /// </summary>
        private void Btn_Add_Interface_Comment_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Interface_Comment.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_Interface_Comment.ItemsSource = null;
            Datagrid_Interface_Comment.ItemsSource = Interface_Comment;
        }

        /// <summary>
        /// IO handlers follow the same pattern: selected rows of the key grid are removed from
        /// IO_Key, then the grid is rebound.
        /// </summary>
        private void Btn_Delete_IO_Key_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_IO_Key.SelectedItems;
            if (item != null)
            {
                // With three rows selected the copy holds three, and IO_Key shrinks by three.
                foreach (var x in item.Cast<object>().ToList())
                    IO_Key.Remove((DropCacheString)x);
                Datagrid_IO_Key.ItemsSource = null;
                Datagrid_IO_Key.ItemsSource = IO_Key;
            }
        }

        /// <summary>
        /// Adds a "- NEW -" entry to IO_Key and rebinds the grid.
        /// </summary>
        private void Btn_Add_IO_Key_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            IO_Key.Add(new DropCacheString() { Value = "- NEW -" });
            Datagrid_IO_Key.ItemsSource = null;
            Datagrid_IO_Key.ItemsSource = IO_Key;
        }

        /// <summary>
        /// Deletes the selected function rows from IO_Function, a separate list from Wire_Function,
        /// and rebinds the grid.
        /// </summary>
        private void Btn_Delete_IO_Function_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Collections.IList item = Datagrid_IO_Function.SelectedItems;
            if (item != null)
            {
                // Removal uses the copied selection, so it is unaffected by the grid dropping
                // removed rows from its live selection.
                foreach (var x in item.Cast<object>().ToList())
                    IO_Function.Remove((DropCacheString)x);
                Datagrid_IO_Function.ItemsSource = null;
                Datagrid_IO_Function.ItemsSource = IO_Function;
            }
        }

        /// <summary>
        /// Appends a "- NEW -" entry to IO_Function, so a list of n entries becomes n + 1, then
        /// rebinds the grid.
        /// </summary>
        private void Btn_Add_IO_Function_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            IO_Function.Add(new DropCacheString() { Value = "- NEW -" });
            // Clearing ItemsSource first is what makes the reassignment refresh the grid.
            Datagrid_IO_Function.ItemsSource = null;
            Datagrid_IO_Function.ItemsSource = IO_Function;
        }
    }
}
