/*
 * Shows a list of TreeNodeProject rows in a data grid so their text fields can be edited, copied
 * across several selected rows at once, and moved to and from an Excel workbook through Spire.Xls.
 * The constructor binds the grid to the very list it is given, so every edit made here, whether by
 * hand, by a Grid_*_Change handler or by import, lands in the caller's objects. Export copies a
 * template workbook to a file the user chooses and fills the sheet named "Rooms" from row 2 across
 * 40 columns, A to AN. Import reads the same sheet and layout into a staging list of
 * TempTreeNodeProject. Only if reading finishes without an exception does it copy those values
 * onto the existing rows by position. Escape closes the window, and closing clears the grid
 * selection.
 */
using AvalonDock.Layout;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WF = System.Windows.Forms;

namespace BELDANOR.Pops
{
    public partial class Pop_TabelRoomControlPage
    {
        /// <summary>
        /// Turns language keys such as "LANG.IC.Error" into display text for the message boxes
        /// raised by export and import; one instance is created per window and reused by every call
        /// below.
        /// </summary>
        BELDANOR.Converters.LanguageConverter if_languageConverter = new BELDANOR.Converters.LanguageConverter();

        /// <summary>
        /// Rows shown in the grid. The constructor replaces this default empty list with the
        /// caller's list, so the grid, the bulk-change handlers, export and import all read and
        /// write the same TreeNodeProject objects the caller holds. Import changes only existing
        /// entries and never adds or removes any.
        /// </summary>
        public List<TreeNodeProject> Tabel { get; set; } = new List<TreeNodeProject>();



        /// <summary>
        /// Shows the wait cursor while the XAML tree is built, then binds the grid to the given
        /// list by reference, not by copy. Export and import both read Tabel.Count, so they need a
        /// non-null list here.
        /// </summary>
        public Pop_TabelRoomControlPage(List<TreeNodeProject> _tabel)
        {
            // Mouse.OverrideCursor replaces the cursor across the whole application until it is
            // set back to null at the end of the constructor.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            InitializeComponent();

            this.Tabel = _tabel;

            // ItemsSource takes the same list instance. List<T> raises no collection-change
            // notifications, so the grid shows the entries present at binding time; this window
            // never adds or removes entries, so that is enough.
            Docking_Grid_Datagrid.ItemsSource = Tabel;


            System.Windows.Input.Mouse.OverrideCursor = null;
        }



        /// <summary>
        /// PreviewKeyDown tunnels from the window down to the focused control, so the window sees
        /// Escape before a grid cell or other control does, and the key closes the window even
        /// during cell editing.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }



        /// <summary>
        /// Runs when the window begins to close, by Escape or otherwise, and clears the grid's
        /// selection; e.Cancel is never set, so closing always proceeds.
        /// </summary>
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Docking_Grid_Datagrid.UnselectAll();
        }



        private void Docking_Grid_Datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }



        /// <summary>
        /// Copies Name from the entry at index 0 of the grid's SelectedItems to every other
        /// selected row, leaving that first entry unchanged. The loop starts at 1, so with zero or
        /// one selected row nothing happens. Example: with SelectedItems holding A, B, C and A.Name
        /// "R1", B and C both end with Name "R1". Every Grid_*_Change handler below follows this
        /// pattern for a different property.
        /// </summary>
        private void Grid_Name_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    // Index 0 is the source on every pass and only indices 1 and up are written,
                    // so the source row itself is never modified.
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Name = Row.Name;
                }
            }
        }



        /// <summary>
        /// Copies Description from SelectedItems[0] onto each other selected row; an empty or null
        /// Description on the source overwrites whatever the others held, since no value is
        /// filtered.
        /// </summary>
        private void Grid_Description_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Description = Row.Description;
                }
            }
        }



        /// <summary>
        /// Copies Key1 from the first selected row to the rest. Example: three selected rows with
        /// Key1 values "10", "", "7" all end as "10".
        /// </summary>
        private void Grid_Key1_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Key1 = Row.Key1;
                }
            }
        }



        /// <summary>
        /// Same broadcast for Key2; rows outside the selection are never touched, even when they
        /// share a value with the source row.
        /// </summary>
        private void Grid_Key2_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Key2 = Row.Key2;
                }
            }
        }




        /// <summary>
        /// Broadcasts Key3 from SelectedItems[0]; with two rows selected the loop runs exactly
        /// once, for i = 1.
        /// </summary>
        private void Grid_Key3_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Key3 = Row.Key3;
                }
            }
        }



        /// <summary>
        /// Broadcasts Key4 from the first selected row; the number of rows written is
        /// SelectedItems.Count minus one, so five selected rows give four writes.
        /// </summary>
        private void Grid_Key4_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Key4 = Row.Key4;
                }
            }
        }



        /// <summary>
        /// Broadcasts Key5 from SelectedItems[0] to the other selected rows; Key5 is written to
        /// column G on export and read back from it on import.
        /// </summary>
        private void Grid_Key5_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Key5 = Row.Key5;
                }
            }
        }



        /// <summary>
        /// Broadcasts StartpointWire from the first selected row; the value goes to column H on
        /// export and comes from column H on import.
        /// </summary>
        private void Grid_StartpointWire_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.StartpointWire = Row.StartpointWire;
                }
            }
        }



        /// <summary>
        /// Broadcasts Mark from the first selected row without checking it. Import keeps only eight
        /// listed Mark values and blanks the rest, so a Mark copied here that is not in that list
        /// comes back empty after an export and re-import.
        /// </summary>
        private void Grid_Mark_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Mark = Row.Mark;
                }
            }
        }



        /// <summary>
        /// Broadcasts Version from SelectedItems[0]; Version sits in column J, the last column
        /// before the RC fields.
        /// </summary>
        private void Grid_Version_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.Version = Row.Version;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC1 from the first selected row. RC1 to RC30 map to columns K to AN in both
        /// export and import, so RCn lands in column number 10 + n, counting A as 1; RC1 is column
        /// K, the 11th.
        /// </summary>
        private void Grid_RC1_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC1 = Row.RC1;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC2 from the first selected row to the others; RC2 is column L, number 12.
        /// </summary>
        private void Grid_RC2_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC2 = Row.RC2;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC3 from SelectedItems[0]; RC3 is column M, number 13.
        /// </summary>
        private void Grid_RC3_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC3 = Row.RC3;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC4 from the first selected row; RC4 is column N, number 14.
        /// </summary>
        private void Grid_RC4_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC4 = Row.RC4;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC5 from SelectedItems[0] to the rest of the selection; RC5 is column O,
        /// number 15.
        /// </summary>
        private void Grid_RC5_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC5 = Row.RC5;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC6 from the first selected row; RC6 is column P, number 16.
        /// </summary>
        private void Grid_RC6_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC6 = Row.RC6;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC7 from SelectedItems[0]; RC7 is column Q, number 17.
        /// </summary>
        private void Grid_RC7_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC7 = Row.RC7;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC8 from the first selected row; RC8 is column R, number 18.
        /// </summary>
        private void Grid_RC8_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC8 = Row.RC8;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC9 from SelectedItems[0] to the other selected rows; RC9 is column S, number
        /// 19.
        /// </summary>
        private void Grid_RC9_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC9 = Row.RC9;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC10 from the first selected row; RC10 is column T, number 20.
        /// </summary>
        private void Grid_RC10_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC10 = Row.RC10;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC11 from SelectedItems[0]; RC11 is column U, number 21.
        /// </summary>
        private void Grid_RC11_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC11 = Row.RC11;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC12 from the first selected row; RC12 is column V, number 22.
        /// </summary>
        private void Grid_RC12_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC12 = Row.RC12;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC13 from SelectedItems[0] to the rest; RC13 is column W, number 23.
        /// </summary>
        private void Grid_RC13_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC13 = Row.RC13;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC14 from the first selected row; RC14 is column X, number 24.
        /// </summary>
        private void Grid_RC14_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC14 = Row.RC14;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC15 from SelectedItems[0]; RC15 is column Y, number 25.
        /// </summary>
        private void Grid_RC15_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC15 = Row.RC15;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC16 from the first selected row; RC16 is column Z, number 26, the last
        /// single-letter column.
        /// </summary>
        private void Grid_RC16_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC16 = Row.RC16;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC17 from SelectedItems[0]; RC17 is column AA, number 27 (26 + 1), the first
        /// two-letter column.
        /// </summary>
        private void Grid_RC17_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC17 = Row.RC17;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC18 from the first selected row; RC18 is column AB, number 28.
        /// </summary>
        private void Grid_RC18_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC18 = Row.RC18;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC19 from SelectedItems[0] to the other selected rows; RC19 is column AC,
        /// number 29.
        /// </summary>
        private void Grid_RC19_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC19 = Row.RC19;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC20 from the first selected row; RC20 is column AD, number 30.
        /// </summary>
        private void Grid_RC20_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC20 = Row.RC20;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC21 from SelectedItems[0]; RC21 is column AE, number 31.
        /// </summary>
        private void Grid_RC21_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC21 = Row.RC21;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC22 from the first selected row; RC22 is column AF, number 32.
        /// </summary>
        private void Grid_RC22_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC22 = Row.RC22;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC23 from SelectedItems[0] to the rest of the selection; RC23 is column AG,
        /// number 33.
        /// </summary>
        private void Grid_RC23_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC23 = Row.RC23;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC24 from the first selected row; RC24 is column AH, number 34.
        /// </summary>
        private void Grid_RC24_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC24 = Row.RC24;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC25 from SelectedItems[0]; RC25 is column AI, number 35.
        /// </summary>
        private void Grid_RC25_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC25 = Row.RC25;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC26 from the first selected row; RC26 is column AJ, number 36.
        /// </summary>
        private void Grid_RC26_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC26 = Row.RC26;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC27 from SelectedItems[0]; RC27 is column AK, number 37.
        /// </summary>
        private void Grid_RC27_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC27 = Row.RC27;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC28 from the first selected row; RC28 is column AL, number 38.
        /// </summary>
        private void Grid_RC28_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC28 = Row.RC28;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC29 from SelectedItems[0] to the other selected rows; RC29 is column AM,
        /// number 39.
        /// </summary>
        private void Grid_RC29_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC29 = Row.RC29;
                }
            }
        }

        /// <summary>
        /// Broadcasts RC30 from the first selected row; RC30 is column AN, number 40, the last
        /// column that export or import touches.
        /// </summary>
        private void Grid_RC30_Change(object sender, RoutedEventArgs e)
        {
            var selectedRows = Docking_Grid_Datagrid.SelectedItems;
            if (selectedRows != null)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    TreeNodeProject Row = selectedRows[0] as TreeNodeProject;
                    TreeNodeProject Row2 = selectedRows[i] as TreeNodeProject;

                    Row2.RC30 = Row.RC30;
                }
            }
        }



        /// <summary>
        /// Picks a template workbook, copies it to a file the user chooses, writes every row of
        /// Tabel into its "Rooms" sheet and saves it again, then offers to open the result.
        /// Cancelling the save dialog does nothing at all. A failure while deleting or copying the
        /// file shows an error box and ends the export.
        /// </summary>
        private void Btn_Excel_Export_Click(object sender, RoutedEventArgs e)
        {
            // _path ends up as the template to copy, and _vba records whether it is the .xlsm
            // variant; together they decide the dialog filter, the default extension and the save
            // format below.
            string _path = "";
            bool _vba = false;

            // Lookup order: server .xlsm, server .xlsx, local .xlsm, and finally the local .xlsx
            // path, which is taken without an existence check. Example: with only a local .xlsx
            // present, the first three checks fail and the last branch picks it with _vba false;
            // with both server files present, the .xlsm wins.
            if (System.IO.File.Exists(BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsm")
                || System.IO.File.Exists(BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsx"))
            {
                if (System.IO.File.Exists(BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsm"))
                {
                    _path = BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsm";
                    _vba = true;
                }
                else
                {
                    _path = BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsx";
                }
            }
            else if (System.IO.File.Exists(BELDANOR.G_Settings.G.Pfad_ResourcenXLocal + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsm"))
            {
                _path = BELDANOR.G_Settings.G.Pfad_ResourcenXLocal + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsm";
                _vba = true;
            }
            else
            {
                // Reached when none of the other three files exist; if this one is missing too,
                // File.Copy below throws and the error box is shown.
                _path = BELDANOR.G_Settings.G.Pfad_ResourcenXLocal + @"\System\Excel" + "\\" + "0_RoomControlTabel.xlsx";
            }

            // The filter offers .xlsm for an .xlsm template and .xlsx otherwise.
            WF.SaveFileDialog dialog = new WF.SaveFileDialog();
            dialog.Title = "Export";
            dialog.FileName = "Export";
            dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
            dialog.Filter = _vba ? "Microsoft Excel-Arbeitsblatt mit Makros (.xlsm)|*.xlsm" : "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx";
            dialog.FilterIndex = 1;
            // DefaultExt is appended when the user types a name without an extension, so "Export"
            // becomes "Export.xlsx" or "Export.xlsm" to match the template.
            dialog.DefaultExt = _vba ? ".xlsm" : ".xlsx";
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing here does not change how relative paths resolve elsewhere.
            dialog.RestoreDirectory = true;

            // Any result other than OK, such as Cancel, skips the whole export and leaves the
            // cursor as it was.
            if (dialog.ShowDialog() == WF.DialogResult.OK)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                try
                {
                    // File.Copy without the overwrite flag throws when the target exists, so an
                    // existing file the user chose to replace is deleted first.
                    if (System.IO.File.Exists(dialog.FileName))
                    {
                        System.IO.File.Delete(dialog.FileName);
                    }

                    // The template is copied rather than built from scratch, so its sheets,
                    // formatting and, for .xlsm, its macros carry over; only the cells written
                    // below and formula results change.
                    System.IO.File.Copy(_path, dialog.FileName);
                }
                catch (Exception ex)
                {
                    // The wait cursor is cleared before the modal error box so the user gets a
                    // normal pointer; ex.ToString() shows the exception type, message and stack
                    // trace.
                    Mouse.OverrideCursor = null;
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                    return;
                }

                // Loads the copy just made, not the template, so the save below writes back into
                // the user's file.
                Workbook workbook = new Workbook();
                workbook.LoadFromFile(dialog.FileName);

                // The sheet is looked up by the name "Rooms"; import reads the same name, so both
                // sides must agree on it.
                Worksheet sheet = workbook.Worksheets["Rooms"];

                // Data starts at row 2; row 1 of the template is never written. Tabel[i] goes to
                // row i + 2, so Tabel[0] is row 2 and Tabel[3] is row 5.
                int _StartRow = 2;

                // Writes 40 columns per row, A to AN, in the order Name, Description, Key1 to
                // Key5, StartpointWire, Mark, Version, RC1 to RC30. Import reads the same letters
                // for the same fields, so changing one side means changing the other. Template
                // rows below the last written row keep their contents.
                for (int i = 0; i < Tabel.Count; i++)
                {
                    sheet.Range["A" + (i + _StartRow)].RichText.Text = Tabel[i].Name;
                    sheet.Range["B" + (i + _StartRow)].RichText.Text = Tabel[i].Description;
                    sheet.Range["C" + (i + _StartRow)].RichText.Text = Tabel[i].Key1;
                    sheet.Range["D" + (i + _StartRow)].RichText.Text = Tabel[i].Key2;
                    sheet.Range["E" + (i + _StartRow)].RichText.Text = Tabel[i].Key3;
                    sheet.Range["F" + (i + _StartRow)].RichText.Text = Tabel[i].Key4;
                    sheet.Range["G" + (i + _StartRow)].RichText.Text = Tabel[i].Key5;
                    sheet.Range["H" + (i + _StartRow)].RichText.Text = Tabel[i].StartpointWire;
                    sheet.Range["I" + (i + _StartRow)].RichText.Text = Tabel[i].Mark;
                    sheet.Range["J" + (i + _StartRow)].RichText.Text = Tabel[i].Version;
                    sheet.Range["K" + (i + _StartRow)].RichText.Text = Tabel[i].RC1;
                    sheet.Range["L" + (i + _StartRow)].RichText.Text = Tabel[i].RC2;
                    sheet.Range["M" + (i + _StartRow)].RichText.Text = Tabel[i].RC3;
                    sheet.Range["N" + (i + _StartRow)].RichText.Text = Tabel[i].RC4;
                    sheet.Range["O" + (i + _StartRow)].RichText.Text = Tabel[i].RC5;
                    sheet.Range["P" + (i + _StartRow)].RichText.Text = Tabel[i].RC6;
                    sheet.Range["Q" + (i + _StartRow)].RichText.Text = Tabel[i].RC7;
                    sheet.Range["R" + (i + _StartRow)].RichText.Text = Tabel[i].RC8;
                    sheet.Range["S" + (i + _StartRow)].RichText.Text = Tabel[i].RC9;
                    sheet.Range["T" + (i + _StartRow)].RichText.Text = Tabel[i].RC10;
                    sheet.Range["U" + (i + _StartRow)].RichText.Text = Tabel[i].RC11;
                    sheet.Range["V" + (i + _StartRow)].RichText.Text = Tabel[i].RC12;
                    sheet.Range["W" + (i + _StartRow)].RichText.Text = Tabel[i].RC13;
                    sheet.Range["X" + (i + _StartRow)].RichText.Text = Tabel[i].RC14;
                    sheet.Range["Y" + (i + _StartRow)].RichText.Text = Tabel[i].RC15;
                    sheet.Range["Z" + (i + _StartRow)].RichText.Text = Tabel[i].RC16;
                    sheet.Range["AA" + (i + _StartRow)].RichText.Text = Tabel[i].RC17;
                    sheet.Range["AB" + (i + _StartRow)].RichText.Text = Tabel[i].RC18;
                    sheet.Range["AC" + (i + _StartRow)].RichText.Text = Tabel[i].RC19;
                    sheet.Range["AD" + (i + _StartRow)].RichText.Text = Tabel[i].RC20;
                    sheet.Range["AE" + (i + _StartRow)].RichText.Text = Tabel[i].RC21;
                    sheet.Range["AF" + (i + _StartRow)].RichText.Text = Tabel[i].RC22;
                    sheet.Range["AG" + (i + _StartRow)].RichText.Text = Tabel[i].RC23;
                    sheet.Range["AH" + (i + _StartRow)].RichText.Text = Tabel[i].RC24;
                    sheet.Range["AI" + (i + _StartRow)].RichText.Text = Tabel[i].RC25;
                    sheet.Range["AJ" + (i + _StartRow)].RichText.Text = Tabel[i].RC26;
                    sheet.Range["AK" + (i + _StartRow)].RichText.Text = Tabel[i].RC27;
                    sheet.Range["AL" + (i + _StartRow)].RichText.Text = Tabel[i].RC28;
                    sheet.Range["AM" + (i + _StartRow)].RichText.Text = Tabel[i].RC29;
                    sheet.Range["AN" + (i + _StartRow)].RichText.Text = Tabel[i].RC30;
                }

                // Recalculates the formulas in the workbook, including any in the template that
                // refer to the cells just filled, so the stored results match the new values
                // before saving.
                workbook.CalculateAllValue();

                // An .xlsm template is saved with an explicit FileFormat.Xlsm2013. An .xlsx
                // template is saved with the library's default format.
                if (_vba)
                {
                    workbook.SaveToFile(dialog.FileName, FileFormat.Xlsm2013);
                }
                else
                {
                    workbook.SaveToFile(dialog.FileName);
                }

                // Asks whether to open the saved file; the title and question come from the
                // language keys, and only a Yes result opens it.
                var result = XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), XMessageBoxType.ConfirmationWithYesNo);
                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        // UseShellExecute lets Windows open the file with whatever program is
                        // registered for its extension, as a double-click would.
                        Process.Start(new ProcessStartInfo(dialog.FileName) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception) { } //die Datei konnte nicht gefunden werden.
                }

                // Cleared only after the open prompt, so the wait cursor stays up through loading,
                // filling, saving and the question.
                Mouse.OverrideCursor = null;
                // Forces a full garbage collection once the workbook is no longer used at the end
                // of this branch.
                System.GC.Collect();
            }


        }



        /// <summary>
        /// Reads rows from the "Rooms" sheet of a chosen workbook into a staging list, then
        /// overwrites the fields of existing Tabel entries in order. Everything up to the end of
        /// reading sits in one try block: any exception shows the error box and returns before
        /// Tabel is touched, so a failed import leaves every row as it was. Cancelling the dialog
        /// also leaves Tabel unchanged, because the copy loop then runs zero times.
        /// </summary>
        private void Btn_Excel_Import_Click(object sender, RoutedEventArgs e)
        {
            // Staging list of TempTreeNodeProject; Tabel changes only after this list is fully
            // filled.
            List<TempTreeNodeProject> temp_treeNodeProject = new List<TempTreeNodeProject>();

            try
            {
                WF.OpenFileDialog openFileDialog = new WF.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                // One filter covers both .xlsx and .xlsm, so either kind of export can be read
                // back.
                openFileDialog.Filter = "Microsoft Excel-Arbeitsblatt (*.xlsx;*.xlsm)|*.xlsx;*.xlsm";
                openFileDialog.Title = "Import";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == WF.DialogResult.OK)
                {
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    Workbook workbook = new Workbook();
                    workbook.LoadFromFile(openFileDialog.FileName);
                    // Recalculating first makes formula cells give their computed text through
                    // DisplayedText, matching what the sheet would show.
                    workbook.CalculateAllValue();

                    // i is the offset from _StartRow and advances for every row read, blank or
                    // not; _emptyRows counts consecutive rows whose column A is empty.
                    int i = 0;
                    int _StartRow = 2;
                    int _emptyRows = 0;
                    Worksheet sheet = workbook.Worksheets["Rooms"];

                    // Reading stops after five blank-name rows in a row, which lets shorter gaps
                    // pass. Example: names in rows 2 to 4, row 5 blank, a name in row 6, rows 7 to
                    // 11 blank: _emptyRows becomes 1 at row 5, drops to 0 at row 6, reaches 5 at
                    // row 11, and the loop ends with four entries staged. A gap of five or more
                    // blank rows ends the import, and rows after it are not read.
                    while (_emptyRows < 5)
                    {
                        // All 40 fields start as "", so a null DisplayedText leaves an empty
                        // string, never null, in the staged entry.
                        string _name = "";
                        string _description = "";
                        string _key1 = "";
                        string _key2 = "";
                        string _key3 = "";
                        string _key4 = "";
                        string _key5 = "";
                        string _StartpointWire = "";
                        string _mark = "";
                        string _version = "";
                        string _RC1 = "";
                        string _RC2 = "";
                        string _RC3 = "";
                        string _RC4 = "";
                        string _RC5 = "";
                        string _RC6 = "";
                        string _RC7 = "";
                        string _RC8 = "";
                        string _RC9 = "";
                        string _RC10 = "";
                        string _RC11 = "";
                        string _RC12 = "";
                        string _RC13 = "";
                        string _RC14 = "";
                        string _RC15 = "";
                        string _RC16 = "";
                        string _RC17 = "";
                        string _RC18 = "";
                        string _RC19 = "";
                        string _RC20 = "";
                        string _RC21 = "";
                        string _RC22 = "";
                        string _RC23 = "";
                        string _RC24 = "";
                        string _RC25 = "";
                        string _RC26 = "";
                        string _RC27 = "";
                        string _RC28 = "";
                        string _RC29 = "";
                        string _RC30 = "";



                        // Each cell is addressed by column letter plus row number; for i = 0 that
                        // is row 2, the same row export writes Tabel[0] to.
                        if (sheet.Range["A" + (_StartRow + i)].DisplayedText != null)
                        {
                            _name = sheet.Range["A" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["B" + (_StartRow + i)].DisplayedText != null)
                        {
                            _description = sheet.Range["B" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["C" + (_StartRow + i)].DisplayedText != null)
                        {
                            _key1 = sheet.Range["C" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["D" + (_StartRow + i)].DisplayedText != null)
                        {
                            _key2 = sheet.Range["D" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["E" + (_StartRow + i)].DisplayedText != null)
                        {
                            _key3 = sheet.Range["E" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["F" + (_StartRow + i)].DisplayedText != null)
                        {
                            _key4 = sheet.Range["F" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["G" + (_StartRow + i)].DisplayedText != null)
                        {
                            _key5 = sheet.Range["G" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["H" + (_StartRow + i)].DisplayedText != null)
                        {
                            _StartpointWire = sheet.Range["H" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["I" + (_StartRow + i)].DisplayedText != null)
                        {
                            _mark = sheet.Range["I" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["J" + (_StartRow + i)].DisplayedText != null)
                        {
                            _version = sheet.Range["J" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["K" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC1 = sheet.Range["K" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["L" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC2 = sheet.Range["L" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["M" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC3 = sheet.Range["M" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["N" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC4 = sheet.Range["N" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["O" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC5 = sheet.Range["O" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["P" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC6 = sheet.Range["P" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["Q" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC7 = sheet.Range["Q" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["R" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC8 = sheet.Range["R" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["S" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC9 = sheet.Range["S" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["T" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC10 = sheet.Range["T" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["U" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC11 = sheet.Range["U" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["V" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC12 = sheet.Range["V" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["W" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC13 = sheet.Range["W" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["X" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC14 = sheet.Range["X" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["Y" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC15 = sheet.Range["Y" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["Z" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC16 = sheet.Range["Z" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AA" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC17 = sheet.Range["AA" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AB" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC18 = sheet.Range["AB" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AC" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC19 = sheet.Range["AC" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AD" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC20 = sheet.Range["AD" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AE" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC21 = sheet.Range["AE" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AF" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC22 = sheet.Range["AF" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AG" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC23 = sheet.Range["AG" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AH" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC24 = sheet.Range["AH" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AI" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC25 = sheet.Range["AI" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AJ" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC26 = sheet.Range["AJ" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AK" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC27 = sheet.Range["AK" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AL" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC28 = sheet.Range["AL" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AM" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC29 = sheet.Range["AM" + (_StartRow + i)].DisplayedText;
                        }

                        if (sheet.Range["AN" + (_StartRow + i)].DisplayedText != null)
                        {
                            _RC30 = sheet.Range["AN" + (_StartRow + i)].DisplayedText;
                        }



                        // Column A decides whether a row counts: a non-empty name stages the whole
                        // row, while an empty one skips it even if other columns hold data. A name
                        // made only of spaces still has length above zero and counts.
                        if (_name.Length > 0)
                        {
                            TempTreeNodeProject treeNodeProject = new TempTreeNodeProject();

                            treeNodeProject.Name = _name;
                            treeNodeProject.Description = _description;
                            treeNodeProject.Key1 = _key1;
                            treeNodeProject.Key2 = _key2;
                            treeNodeProject.Key3 = _key3;
                            treeNodeProject.Key4 = _key4;
                            treeNodeProject.Key5 = _key5;
                            treeNodeProject.StartpointWire = _StartpointWire;

                            treeNodeProject.Mark = _mark;
                            // Mark is kept only if it exactly matches one of these eight strings;
                            // == compares ordinally and with case, so "approval" or "Approval "
                            // with a trailing space become "". Example: "New" stays "New", "Done"
                            // becomes "".
                            if (treeNodeProject.Mark == "Approval" || treeNodeProject.Mark == "Conflict" || treeNodeProject.Mark == "Error"
                                || treeNodeProject.Mark == "Edit" || treeNodeProject.Mark == "New" || treeNodeProject.Mark == "Pin"
                                || treeNodeProject.Mark == "High_Priority" || treeNodeProject.Mark == "Medium_Priority")
                            {
                                treeNodeProject.Mark = treeNodeProject.Mark;
                            }
                            else
                            {
                                treeNodeProject.Mark = "";
                            }

                            treeNodeProject.Version = _version;

                            treeNodeProject.RC1 = _RC1;
                            treeNodeProject.RC2 = _RC2;
                            treeNodeProject.RC3 = _RC3;
                            treeNodeProject.RC4 = _RC4;
                            treeNodeProject.RC5 = _RC5;
                            treeNodeProject.RC6 = _RC6;
                            treeNodeProject.RC7 = _RC7;
                            treeNodeProject.RC8 = _RC8;
                            treeNodeProject.RC9 = _RC9;
                            treeNodeProject.RC10 = _RC10;
                            treeNodeProject.RC11 = _RC11;
                            treeNodeProject.RC12 = _RC12;
                            treeNodeProject.RC13 = _RC13;
                            treeNodeProject.RC14 = _RC14;
                            treeNodeProject.RC15 = _RC15;
                            treeNodeProject.RC16 = _RC16;
                            treeNodeProject.RC17 = _RC17;
                            treeNodeProject.RC18 = _RC18;
                            treeNodeProject.RC19 = _RC19;
                            treeNodeProject.RC20 = _RC20;
                            treeNodeProject.RC21 = _RC21;
                            treeNodeProject.RC22 = _RC22;
                            treeNodeProject.RC23 = _RC23;
                            treeNodeProject.RC24 = _RC24;
                            treeNodeProject.RC25 = _RC25;
                            treeNodeProject.RC26 = _RC26;
                            treeNodeProject.RC27 = _RC27;
                            treeNodeProject.RC28 = _RC28;
                            treeNodeProject.RC29 = _RC29;
                            treeNodeProject.RC30 = _RC30;

                            temp_treeNodeProject.Add(treeNodeProject);
                            // A named row resets the blank counter, so only an unbroken run of
                            // five blank rows ends the loop.
                            _emptyRows = 0;
                        }
                        else
                        {
                            _emptyRows++;
                        }
                        // Advances for skipped rows too, so i always points at the next sheet row
                        // rather than the next staged entry.
                        i++;
                    }
                }
            }

            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                return;
            }

            // Copies by position, not by matching names: the k-th staged entry overwrites
            // Tabel[k]. Blank rows in the sheet are skipped, so in the example above the entry
            // from row 6 goes into Tabel[3], not Tabel[4]. The loop stops at the shorter list;
            // extra staged rows are dropped, and Tabel entries beyond the staged count keep their
            // old values.
            for (int i = 0; i < Tabel.Count && i < temp_treeNodeProject.Count; i++)
            {
                Tabel[i].Name = temp_treeNodeProject[i].Name;
                Tabel[i].Description = temp_treeNodeProject[i].Description;
                Tabel[i].Key1 = temp_treeNodeProject[i].Key1;
                Tabel[i].Key2 = temp_treeNodeProject[i].Key2;
                Tabel[i].Key3 = temp_treeNodeProject[i].Key3;
                Tabel[i].Key4 = temp_treeNodeProject[i].Key4;
                Tabel[i].Key5 = temp_treeNodeProject[i].Key5;
                Tabel[i].StartpointWire = temp_treeNodeProject[i].StartpointWire;
                // Mark arrives already reduced to one of the eight accepted values or an empty
                // string.
                Tabel[i].Mark = temp_treeNodeProject[i].Mark;
                Tabel[i].Version = temp_treeNodeProject[i].Version;
                Tabel[i].RC1 = temp_treeNodeProject[i].RC1;
                Tabel[i].RC2 = temp_treeNodeProject[i].RC2;
                Tabel[i].RC3 = temp_treeNodeProject[i].RC3;
                Tabel[i].RC4 = temp_treeNodeProject[i].RC4;
                Tabel[i].RC5 = temp_treeNodeProject[i].RC5;
                Tabel[i].RC6 = temp_treeNodeProject[i].RC6;
                Tabel[i].RC7 = temp_treeNodeProject[i].RC7;
                Tabel[i].RC8 = temp_treeNodeProject[i].RC8;
                Tabel[i].RC9 = temp_treeNodeProject[i].RC9;
                Tabel[i].RC10 = temp_treeNodeProject[i].RC10;
                Tabel[i].RC11 = temp_treeNodeProject[i].RC11;
                Tabel[i].RC12 = temp_treeNodeProject[i].RC12;
                Tabel[i].RC13 = temp_treeNodeProject[i].RC13;
                Tabel[i].RC14 = temp_treeNodeProject[i].RC14;
                Tabel[i].RC15 = temp_treeNodeProject[i].RC15;
                Tabel[i].RC16 = temp_treeNodeProject[i].RC16;
                Tabel[i].RC17 = temp_treeNodeProject[i].RC17;
                Tabel[i].RC18 = temp_treeNodeProject[i].RC18;
                Tabel[i].RC19 = temp_treeNodeProject[i].RC19;
                Tabel[i].RC20 = temp_treeNodeProject[i].RC20;
                Tabel[i].RC21 = temp_treeNodeProject[i].RC21;
                Tabel[i].RC22 = temp_treeNodeProject[i].RC22;
                Tabel[i].RC23 = temp_treeNodeProject[i].RC23;
                Tabel[i].RC24 = temp_treeNodeProject[i].RC24;
                Tabel[i].RC25 = temp_treeNodeProject[i].RC25;
                Tabel[i].RC26 = temp_treeNodeProject[i].RC26;
                Tabel[i].RC27 = temp_treeNodeProject[i].RC27;
                Tabel[i].RC28 = temp_treeNodeProject[i].RC28;
                Tabel[i].RC29 = temp_treeNodeProject[i].RC29;
                Tabel[i].RC30 = temp_treeNodeProject[i].RC30;
            }

            // Reached after a finished import or a cancelled dialog; clearing the cursor here also
            // covers the cancel path, where it was never set.
            Mouse.OverrideCursor = null;
            // Brings this window back to the foreground after the file dialog closes.
            this.Activate();
        }

        /// <summary>
        /// Holds the 40 string fields of one sheet row during import, matching the columns A to AN
        /// that export writes; keeping them apart from TreeNodeProject lets a failed read end with
        /// Tabel untouched. The properties default to null, but import always assigns each one a
        /// string, at least "".
        /// </summary>
        public class TempTreeNodeProject
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public string Key1 { get; set; }
            public string Key2 { get; set; }
            public string Key3 { get; set; }
            public string Key4 { get; set; }
            public string Key5 { get; set; }
            public string StartpointWire { get; set; }
            public string Mark { get; set; }
            public string Version { get; set; }
            public string RC1 { get; set; }
            public string RC2 { get; set; }
            public string RC3 { get; set; }
            public string RC4 { get; set; }
            public string RC5 { get; set; }
            public string RC6 { get; set; }
            public string RC7 { get; set; }
            public string RC8 { get; set; }
            public string RC9 { get; set; }
            public string RC10 { get; set; }
            public string RC11 { get; set; }
            public string RC12 { get; set; }
            public string RC13 { get; set; }
            public string RC14 { get; set; }
            public string RC15 { get; set; }
            public string RC16 { get; set; }
            public string RC17 { get; set; }
            public string RC18 { get; set; }
            public string RC19 { get; set; }
            public string RC20 { get; set; }
            public string RC21 { get; set; }
            public string RC22 { get; set; }
            public string RC23 { get; set; }
            public string RC24 { get; set; }
            public string RC25 { get; set; }
            public string RC26 { get; set; }
            public string RC27 { get; set; }
            public string RC28 { get; set; }
            public string RC29 { get; set; }
            public string RC30 { get; set; }
        }
    }
}
