/*
 * Backs the add and delete buttons for the page's editable drop-down lists, each shown in its own
 * DataGrid: IO type, note and comment, the article lists from group through comment, the Fx groups
 * and the mark styles. Each add and delete handler changes its backing list field in place. It
 * then detaches the list from the grid's ItemsSource and reattaches it, so the grid rebuilds its
 * rows from the list's current contents. Delete handlers remove the grid's selected rows from the
 * list, and add handlers append a placeholder entry whose text is "- NEW -". The mark-style list
 * also has a reset handler that replaces the whole list with nine preset styles.
 */
using ControlzEx.Theming;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaktionslogik für DropDown.xaml
    /// </summary>
    /// 
    public partial class DropDown : Page {

        // ************************************************************************
        private void Btn_Delete_IO_Type_Click(object sender, RoutedEventArgs e) {
            // SelectedItems holds the row objects themselves, the same instances stored in
            // IO_Type, so each one can be passed straight to Remove. The loop enumerates
            // SelectedItems while the backing list shrinks. That works only while the list raises
            // no change notifications that would alter the grid's selection during the loop.
            var selectedItemList = Datagrid_IO_Type.SelectedItems;
            if (selectedItemList != null) {
                // The foreach casts every selected row to DropCacheString. With an empty selection
                // the loop does nothing, but the grid is still rebound below.
                foreach (DropCacheString item in selectedItemList) {
                    // Remove takes out the first entry matching each selected item. For example,
                    // selecting two of three rows leaves one row after the rebind.
                    IO_Type.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_IO_Type.ItemsSource = null;
                // Assigning the same list again without the null step would not count as a
                // property change, and the grid would keep its old rows. Clearing first forces it
                // to regenerate them from the list.
                Datagrid_IO_Type.ItemsSource = IO_Type;
            }
        }

        /// <summary>
        /// Appends at the end, so the new row appears last after the rebind. Pressing twice gives
        /// two identical placeholder rows, which stay until they are edited or deleted.
        /// </summary>
        private void Btn_Add_IO_Type_Click(object sender, RoutedEventArgs e) {

            IO_Type.Add(new DropCacheString { Value = "- NEW -" });

            // This is the same detach-and-reattach as in the delete handlers, and it is what makes
            // the appended entry show up as a row in the grid.
            Datagrid_IO_Type.ItemsSource = null;
            Datagrid_IO_Type.ItemsSource = IO_Type;
        }

        // ************************************************************************
        private void Btn_Delete_IO_Note_Click(object sender, RoutedEventArgs e) {
            // Same pattern as the IO type list, applied to IO_Note and its grid. The lists are
            // separate fields, so deleting here leaves IO_Type untouched.
            var selectedItemList = Datagrid_IO_Note.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    IO_Note.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_IO_Note.ItemsSource = null;
                // The rebind runs once after the loop rather than once per item, so the grid is
                // rebuilt a single time however many rows were removed.
                Datagrid_IO_Note.ItemsSource = IO_Note;
            }

        }
        private void Btn_Add_IO_Note_Click(object sender, RoutedEventArgs e) {

            // The placeholder text matches the other lists, so a new IO note row looks the same as
            // a new IO type row until it is edited.
            IO_Note.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_IO_Note.ItemsSource = null;
            Datagrid_IO_Note.ItemsSource = IO_Note;
        }

        // ************************************************************************
        private void Btn_Delete_IO_Comment_Click(object sender, RoutedEventArgs e) {
            // The selection is read from Datagrid_IO_Comment, so rows selected in any other grid
            // are never removed from IO_Comment.
            var selectedItemList = Datagrid_IO_Comment.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    IO_Comment.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_IO_Comment.ItemsSource = null;
                Datagrid_IO_Comment.ItemsSource = IO_Comment;
            }

        }
        private void Btn_Add_IO_Comment_Click(object sender, RoutedEventArgs e) {

            // Adds one entry per click. Nothing checks whether a "- NEW -" entry is already
            // present in IO_Comment.
            IO_Comment.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_IO_Comment.ItemsSource = null;
            Datagrid_IO_Comment.ItemsSource = IO_Comment;
        }

        // ************************************************************************
        private void Btn_Delete_Article_Group_Click(object sender, RoutedEventArgs e) {
            // The article lists follow the same delete steps: read Datagrid_Article_Group's
            // selection, remove each item from Article_Group, then rebind.
            var selectedItemList = Datagrid_Article_Group.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Group.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Group.ItemsSource = null;
                // After the rebind, the grid's rows mirror Article_Group in its current order,
                // because the list is read again from its start.
                Datagrid_Article_Group.ItemsSource = Article_Group;
            }
        }

        private void Btn_Add_Article_Group_Click(object sender, RoutedEventArgs e) {

            Article_Group.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Group.ItemsSource = null;
            Datagrid_Article_Group.ItemsSource = Article_Group;
        }

        // ************************************************************************
        private void Btn_Delete_Article_Unit_Click(object sender, RoutedEventArgs e) {
            // Article_Unit and its grid are handled exactly like the group list. An empty
            // selection removes nothing.
            var selectedItemList = Datagrid_Article_Unit.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Unit.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Unit.ItemsSource = null;
                Datagrid_Article_Unit.ItemsSource = Article_Unit;
            }
        }

        private void Btn_Add_Article_Unit_Click(object sender, RoutedEventArgs e) {

            // Placeholder unit row, shown after the rebind below.
            Article_Unit.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Unit.ItemsSource = null;
            Datagrid_Article_Unit.ItemsSource = Article_Unit;
        }

        // ************************************************************************
        private void Btn_Delete_Article_Manufacturer_Long_Click(object sender, RoutedEventArgs e) {
            // The long and short manufacturer names live in two separate lists with their own
            // grids. Deleting a long name leaves the matching short name, if any, in
            // Article_Manufacturer_Short.
            var selectedItemList = Datagrid_Article_Manufacturer_Long.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Manufacturer_Long.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Manufacturer_Long.ItemsSource = null;
                Datagrid_Article_Manufacturer_Long.ItemsSource = Article_Manufacturer_Long;
            }
        }

        private void Btn_Add_Article_Manufacturer_Long_Click(object sender, RoutedEventArgs e) {

            Article_Manufacturer_Long.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Manufacturer_Long.ItemsSource = null;
            Datagrid_Article_Manufacturer_Long.ItemsSource = Article_Manufacturer_Long;

        }

        // ************************************************************************
        private void Btn_Delete_Article_Manufacturer_Short_Click(object sender, RoutedEventArgs e) {
            // Works only on Article_Manufacturer_Short. The handler above does the same for the
            // long names.
            var selectedItemList = Datagrid_Article_Manufacturer_Short.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Manufacturer_Short.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Manufacturer_Short.ItemsSource = null;
                Datagrid_Article_Manufacturer_Short.ItemsSource = Article_Manufacturer_Short;
            }
        }

        private void Btn_Add_Article_Manufacturer_Short_Click(object sender, RoutedEventArgs e) {

            Article_Manufacturer_Short.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Manufacturer_Short.ItemsSource = null;
            Datagrid_Article_Manufacturer_Short.ItemsSource = Article_Manufacturer_Short;

        }

        // ************************************************************************
        private void Btn_Delete_Article_Supplier_Click(object sender, RoutedEventArgs e) {
            // Supplier rows are removed by object from Article_Supplier and then redrawn through
            // the rebind.
            var selectedItemList = Datagrid_Article_Supplier.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Supplier.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Supplier.ItemsSource = null;
                Datagrid_Article_Supplier.ItemsSource = Article_Supplier;
            }
        }

        private void Btn_Add_Article_Supplier_Click(object sender, RoutedEventArgs e) {

            Article_Supplier.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Supplier.ItemsSource = null;
            Datagrid_Article_Supplier.ItemsSource = Article_Supplier;

        }

        // ************************************************************************
        private void Btn_Delete_Article_Tender_Type_Click(object sender, RoutedEventArgs e) {
            // Tender types use the same DropCacheString rows as the other article lists, so the
            // same cast and Remove apply.
            var selectedItemList = Datagrid_Article_Tender_Type.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Tender_Type.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Tender_Type.ItemsSource = null;
                Datagrid_Article_Tender_Type.ItemsSource = Article_Tender_Type;
            }
        }

        private void Btn_Add_Article_Tender_Type_Click(object sender, RoutedEventArgs e) {

            Article_Tender_Type.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Tender_Type.ItemsSource = null;
            Datagrid_Article_Tender_Type.ItemsSource = Article_Tender_Type;

        }

        // ************************************************************************
        private void Btn_Delete_Article_Tender_Group_Click(object sender, RoutedEventArgs e) {
            // Tender groups are handled exactly like tender types, but against
            // Article_Tender_Group and its own grid.
            var selectedItemList = Datagrid_Article_Tender_Group.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Tender_Group.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Tender_Group.ItemsSource = null;
                Datagrid_Article_Tender_Group.ItemsSource = Article_Tender_Group;
            }
        }

        private void Btn_Add_Article_Tender_Group_Click(object sender, RoutedEventArgs e) {

            Article_Tender_Group.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Tender_Group.ItemsSource = null;
            Datagrid_Article_Tender_Group.ItemsSource = Article_Tender_Group;

        }

        // ************************************************************************
        private void Btn_Delete_Article_File_Function_Click(object sender, RoutedEventArgs e) {
            // Removes the selected file-function rows from Article_File_Function before the grid
            // is rebound.
            var selectedItemList = Datagrid_Article_File_Function.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_File_Function.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_File_Function.ItemsSource = null;
                Datagrid_Article_File_Function.ItemsSource = Article_File_Function;
            }
        }

        private void Btn_Add_Article_File_Function_Click(object sender, RoutedEventArgs e) {

            Article_File_Function.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_File_Function.ItemsSource = null;
            Datagrid_Article_File_Function.ItemsSource = Article_File_Function;

        }

        // ************************************************************************
        private void Btn_Delete_Article_Mark_Click(object sender, RoutedEventArgs e) {
            // This list stores the entries of the Article_Mark drop-down. It is separate from
            // Mark_Style, whose rows are DropMarkStyleCache objects handled further down.
            var selectedItemList = Datagrid_Article_Mark.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Mark.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Mark.ItemsSource = null;
                Datagrid_Article_Mark.ItemsSource = Article_Mark;
            }
        }

        private void Btn_Add_Article_Mark_Click(object sender, RoutedEventArgs e) {

            Article_Mark.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Mark.ItemsSource = null;
            Datagrid_Article_Mark.ItemsSource = Article_Mark;

        }

        // ************************************************************************
        private void Btn_Delete_Article_Note_Click(object sender, RoutedEventArgs e) {
            // Article notes are kept apart from IO_Note, so this handler leaves the IO note list
            // unchanged.
            var selectedItemList = Datagrid_Article_Note.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Note.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Note.ItemsSource = null;
                Datagrid_Article_Note.ItemsSource = Article_Note;
            }
        }

        private void Btn_Add_Article_Note_Click(object sender, RoutedEventArgs e) {

            Article_Note.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Note.ItemsSource = null;
            Datagrid_Article_Note.ItemsSource = Article_Note;

        }

        // ************************************************************************
        private void Btn_Delete_Article_Comment_Click(object sender, RoutedEventArgs e) {
            // This is the last DropCacheString list in the file. The Fx and mark-style handlers
            // below use other row types.
            var selectedItemList = Datagrid_Article_Comment.SelectedItems;
            if (selectedItemList != null) {
                foreach (DropCacheString item in selectedItemList) {
                    Article_Comment.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Comment.ItemsSource = null;
                Datagrid_Article_Comment.ItemsSource = Article_Comment;
            }
        }
        private void Btn_Add_Article_Comment_Click(object sender, RoutedEventArgs e) {

            Article_Comment.Add(new DropCacheString { Value = "- NEW -" });

            Datagrid_Article_Comment.ItemsSource = null;
            Datagrid_Article_Comment.ItemsSource = Article_Comment;
        }

        // ************************************************************************
        private void Btn_Delete_Article_Fx_Click(object sender, RoutedEventArgs e) {
            // Fx rows hold a group name plus fifteen FX values, so one selected row removes the
            // whole group.
            var selectedItemList = Datagrid_Article_Fx.SelectedItems;
            if (selectedItemList != null) {
                // Fx rows are DropFxCache objects, not DropCacheString, so this loop casts to that
                // type. Otherwise it follows the same remove-then-rebind steps.
                foreach (DropFxCache item in selectedItemList) {
                    Article_Fx.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Article_Fx.ItemsSource = null;
                Datagrid_Article_Fx.ItemsSource = Article_Fx;
            }
        }

        private void Btn_Add_Article_Fx_Click(object sender, RoutedEventArgs e) {

            // A new Fx group gets the "- NEW -" name, and all fifteen slots, FX1 to FX15, are set
            // explicitly to empty strings.
            Article_Fx.Add(new DropFxCache { Group = "- NEW -", FX1 = "", FX2 = "", FX3 = "", FX4 = "", FX5 = "", FX6 = "", FX7 = "", FX8 = "", FX9 = "", FX10 = "", FX11 = "", FX12 = "", FX13 = "", FX14 = "", FX15 = "" });

            Datagrid_Article_Fx.ItemsSource = null;
            Datagrid_Article_Fx.ItemsSource = Article_Fx;

        }

        // ************************************************************************
        private void Btn_Delete_Mark_Style_Click(object sender, RoutedEventArgs e) {
            var selectedItemList = Datagrid_Mark_Style.SelectedItems;
            if (selectedItemList != null) {
                // Mark-style rows are DropMarkStyleCache objects, so the loop casts to that type
                // before removing each one from Mark_Style.
                foreach (DropMarkStyleCache item in selectedItemList) {
                    Mark_Style.Remove(item);
                }
                // Binding aktualisieren
                Datagrid_Mark_Style.ItemsSource = null;
                Datagrid_Mark_Style.ItemsSource = Mark_Style;
            }

        }
        private void Btn_Add_Mark_Style_Click(object sender, RoutedEventArgs e) {

            // A new mark style starts with a transparent fill, a black stroke, Style "none" and
            // Excel colours identical to the on-screen ones. That is the look of the Entfallen
            // preset, except that it is not struck through.
            Mark_Style.Add(new DropMarkStyleCache { Name = "- NEW -", Fill = Colors.Transparent, Stroke = Colors.Black, Excel_Fill = Colors.Transparent, Excel_Stroke = Colors.Black, Style = "none" });

            Datagrid_Mark_Style.ItemsSource = null;
            Datagrid_Mark_Style.ItemsSource = Mark_Style;

        }
        /// <summary>
        /// Resets the mark styles to nine built-in presets. Entfallen uses the "strikethrough"
        /// style on a transparent fill with a black stroke. Besonderheit/Ausnahme keeps the fill
        /// transparent and draws a #FF0000 stroke. The other seven use a coloured fill with a black
        /// stroke and Style "none". In every preset, Excel_Fill and Excel_Stroke equal the
        /// on-screen Fill and Stroke.
        /// </summary>
        private void Btn_Default_Mark_Style_Click(object sender, RoutedEventArgs e) {

            // A fresh list replaces the field, so any styles the user added or edited are
            // discarded rather than merged. The field now points to a new List object instead of
            // the old one being cleared.
            Mark_Style = new List<DropMarkStyleCache>();

            //Entfallen
            Mark_Style.Add(new DropMarkStyleCache { Name = "Entfallen", Fill = Colors.Transparent, Stroke = Colors.Black, Excel_Fill = Colors.Transparent, Excel_Stroke = Colors.Black, Style = "strikethrough" });
            
            //In Klaerung
            Mark_Style.Add(new DropMarkStyleCache { Name = "In Klärung", Fill = (Color)ColorConverter.ConvertFromString("#CBA9E5"), Stroke = Colors.Black, Excel_Fill = (Color)ColorConverter.ConvertFromString("#CBA9E5"), Excel_Stroke = Colors.Black, Style = "none" });
            
            //Line Verlegung
            Mark_Style.Add(new DropMarkStyleCache { Name = "Verlegung in Linie", Fill = (Color)ColorConverter.ConvertFromString("#F9F98B"), Stroke = Colors.Black, Excel_Fill = (Color)ColorConverter.ConvertFromString("#F9F98B"), Excel_Stroke = Colors.Black, Style = "none" });

            //Fehlt Daten
            Mark_Style.Add(new DropMarkStyleCache { Name = "Daten fehlen", Fill = (Color)ColorConverter.ConvertFromString("#FB8D8D"), Stroke = Colors.Black, Excel_Fill = (Color)ColorConverter.ConvertFromString("#FB8D8D"), Excel_Stroke = Colors.Black, Style = "none" });

            //Geändert
            Mark_Style.Add(new DropMarkStyleCache { Name = "Geändert", Fill = (Color)ColorConverter.ConvertFromString("#BDD7EE"), Stroke = Colors.Black, Excel_Fill = (Color)ColorConverter.ConvertFromString("#BDD7EE"), Excel_Stroke = Colors.Black, Style = "none" });

            //Special
            Mark_Style.Add(new DropMarkStyleCache { Name = "Besonderheit/Ausnahme", Fill = Colors.Transparent, Stroke = (Color)ColorConverter.ConvertFromString("#FF0000"), Excel_Fill = Colors.Transparent, Excel_Stroke = (Color)ColorConverter.ConvertFromString("#FF0000"), Style = "none" });

            //Endpunkt Extern
            Mark_Style.Add(new DropMarkStyleCache { Name = "Endpunkt Extern", Fill = (Color)ColorConverter.ConvertFromString("#A7FFF7"), Stroke = Colors.Black, Excel_Fill = (Color)ColorConverter.ConvertFromString("#A7FFF7"), Excel_Stroke = Colors.Black, Style = "none" });

            //Startpunkt Extern
            Mark_Style.Add(new DropMarkStyleCache { Name = "Startpunkt Extern", Fill = (Color)ColorConverter.ConvertFromString("#FF9900"), Stroke = Colors.Black, Excel_Fill = (Color)ColorConverter.ConvertFromString("#FF9900"), Excel_Stroke = Colors.Black, Style = "none" });

            //Hinzugekommen
            Mark_Style.Add(new DropMarkStyleCache { Name = "Hinzugekommen", Fill = (Color)ColorConverter.ConvertFromString("#C6E0B4"), Stroke = Colors.Black, Excel_Fill = (Color)ColorConverter.ConvertFromString("#C6E0B4"), Excel_Stroke = Colors.Black, Style = "none" });

            // Rebinding is required here because Mark_Style now refers to a different list, and
            // the grid would otherwise keep showing the old one. ColorConverter.ConvertFromString
            // returns object, hence the Color casts above. A six-digit "#RRGGBB" string parses
            // with alpha 255, so #CBA9E5 becomes an opaque colour with R=203, G=169 and B=229.
            Datagrid_Mark_Style.ItemsSource = null;
            Datagrid_Mark_Style.ItemsSource = Mark_Style;

        }
    }
}
