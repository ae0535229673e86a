/*
 * Lets the user pick an Excel workbook and loads its sheets into the page's lists of text values,
 * one list per sheet column, then points the page's data grids at the new lists. The single click
 * handler first checks that seven named worksheets exist. It then replaces each list field with a
 * new empty list and scans each column downward from row 2 until it meets two empty cells in a
 * row. It also builds grouped factor records from the ArticleFX sheet. The lists are fields of the
 * page, so its other members see whatever this import leaves in them, and any exception ends the
 * import with an error box and a normal cursor.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Spire.Xls;
using Spire.Xls.Core;
using Spire.Xls.Core.Spreadsheet;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaktionslogik für DropDown.xaml
    /// </summary>
    public partial class DropDown : Page 
    {
        /// <summary>
        /// Runs the whole import synchronously on the UI thread: file dialog, workbook load, sheet
        /// check, list reset, one column scan per list, then grid rebinding. Nothing is read when
        /// the dialog is cancelled. Because each column is scanned on its own, the lists can end up
        /// with different lengths, and their items do not line up by row. A value in row 5 of
        /// column A and one in row 5 of column B may land at different indexes once blank cells are
        /// skipped.
        /// </summary>
        private void Btn_Drop_Import_Data_Click(object sender, RoutedEventArgs e)
        {
            // A single try covers dialog, loading, scanning and binding, so a failure at any step
            // (unreadable file, missing sheet, library error) ends in the catch below with a
            // message box instead of escaping the event handler.
            try
            {
                // A Windows Forms dialog is used from this WPF page. Its ShowDialog returns a
                // System.Windows.Forms.DialogResult, which is why the comparison below uses that
                // enum and not a nullable bool.
                System.Windows.Forms.OpenFileDialog LoadFile = new System.Windows.Forms.OpenFileDialog();
                LoadFile.InitialDirectory = "%USERPROFILE%\\Desktop";
                // The filter string is a sequence of description|pattern pairs separated by '|',
                // so this gives two entries: one for .xlsx and one for .xlsm. Only one pattern is
                // active at a time in the dialog.
                LoadFile.Filter = "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx|" + "Microsoft Excel-Arbeitsblatt (.xlsm)|*.xlsm";
                LoadFile.Title = "Import";
                // FilterIndex is 1-based in the Windows Forms dialog, so 1 preselects the first
                // pair, the .xlsx entry.
                LoadFile.FilterIndex = 1;
                // With RestoreDirectory set, the dialog puts the process's current directory back
                // after it closes, so browsing to the workbook does not change how relative paths
                // elsewhere resolve.
                LoadFile.RestoreDirectory = true;
                // Only an OK result starts the import. On Cancel the block is skipped, no list is
                // touched, and the grids keep their current contents.
                if (LoadFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The wait cursor is set only after a file was chosen, so it is never shown
                    // while the dialog is open. It is cleared in the catch and again at the end of
                    // the method.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // The workbook object is created empty and then filled from the chosen path. A
                    // load failure throws into the catch before any list is replaced.
                    Workbook Data_Open = new Workbook();
                    Data_Open.LoadFromFile(LoadFile.FileName);
                    // Computes formula results across the workbook before any cell is read.
                    // DisplayedText is read for every value below, so formula cells contribute the
                    // text of their computed result rather than their formula.
                    Data_Open.CalculateAllValue();
                    // Every expected sheet must exist before any list is replaced.
                    foreach (string Sheet_Name in new string[] { "Component", "Datapoint", "Wire", "Interface", "Modul_IO", "Article", "ArticleFX" })
                    {
                        // Indexing Worksheets by name yields null for an absent sheet, which this
                        // check relies on. Throwing here, before the lists are reassigned, means a
                        // workbook that lacks any one of the seven sheets leaves every list and
                        // grid exactly as it was, and the message box shows the missing sheet's
                        // name.
                        if (Data_Open.Worksheets[Sheet_Name] == null) { throw new ArgumentException("Worksheet not found: " + Sheet_Name); }
                    }

                    // From here on each list field is replaced by a new empty instance rather than
                    // cleared. The grids still hold references to the previous lists until the
                    // rebinding block at the end assigns the new ones. The Component group has
                    // eleven lists, one per column A to K of the Component sheet, though they are
                    // created here in a different order from the columns.
                    Component_Key = new List<DropCacheString>();
                    Component_Function = new List<DropCacheString>();
                    Component_Installation = new List<DropCacheString>();
                    Component_TechnicalSpecification = new List<DropCacheString>();
                    Component_Level = new List<DropCacheString>();
                    Component_Room = new List<DropCacheString>();
                    Component_Segment = new List<DropCacheString>();
                    Component_Engraved = new List<DropCacheString>();
                    Component_Mark = new List<DropCacheString>();
                    Component_FunctionPlace = new List<DropCacheString>();
                    Component_Symbol = new List<DropCacheString>();

                    Datapoint_Key = new List<DropCacheString>();
                    Datapoint_Function = new List<DropCacheString>();
                    Datapoint_FunctionShort = new List<DropCacheString>();
                    Datapoint_FunctionLong = new List<DropCacheString>();
                    Datapoint_Signal = new List<DropCacheString>();
                    Datapoint_Note = new List<DropCacheString>();
                    Datapoint_Comment = new List<DropCacheString>();
                    Datapoint_Mark = new List<DropCacheString>();
                    Datapoint_FunctionNote = new List<DropCacheString>();

                    Wire_Key = new List<DropCacheString>();
                    Wire_Function = new List<DropCacheString>();
                    Wire_Type = new List<DropCacheString>();
                    Wire_Gauge = new List<DropCacheString>();
                    Wire_Startpoint = new List<DropCacheString>();
                    Wire_Voltage = new List<DropCacheString>();
                    Wire_Mark = new List<DropCacheString>();
                    Wire_Note = new List<DropCacheString>();
                    Wire_Comment = new List<DropCacheString>();

                    // Seventeen Interface lists, filled from columns A to Q of the Interface
                    // sheet. The column order is not the order of these declarations: Mark, Note
                    // and Comment come from O, P and Q respectively.
                    Interface_Key = new List<DropCacheString>();
                    Interface_Type = new List<DropCacheString>();
                    Interface_Alias = new List<DropCacheString>();
                    Interface_Protocol = new List<DropCacheString>();
                    Interface_Address = new List<DropCacheString>();
                    Interface_HardwareAddress = new List<DropCacheString>();
                    Interface_Gateway = new List<DropCacheString>();
                    Interface_Domainnamesystem = new List<DropCacheString>();
                    Interface_Subnetmask = new List<DropCacheString>();
                    Interface_Ports = new List<DropCacheString>();
                    Interface_Options = new List<DropCacheString>();
                    Interface_Tag = new List<DropCacheString>();
                    Interface_Group = new List<DropCacheString>();
                    Interface_Login = new List<DropCacheString>();
                    Interface_Comment = new List<DropCacheString>();
                    Interface_Note = new List<DropCacheString>();
                    Interface_Mark = new List<DropCacheString>();

                    // Eleven Article lists come from columns A to K of the Article sheet.
                    // Article_Fx differs: it holds DropFxCache records that combine a group text
                    // with fifteen factor texts from one ArticleFX row.
                    Article_Group = new List<DropCacheString>();
                    Article_Unit = new List<DropCacheString>();
                    Article_Manufacturer_Long = new List<DropCacheString>();
                    Article_Manufacturer_Short = new List<DropCacheString>();
                    Article_Supplier = new List<DropCacheString>();
                    Article_Tender_Type = new List<DropCacheString>();
                    Article_Tender_Group = new List<DropCacheString>();
                    Article_File_Function = new List<DropCacheString>();
                    Article_Note = new List<DropCacheString>();
                    Article_Comment = new List<DropCacheString>();
                    Article_Mark = new List<DropCacheString>();
                    // The factor list holds a different element type, so its grid shows one record
                    // per accepted row instead of one text per cell.
                    Article_Fx = new List<DropFxCache>();

                    // Five lists fed from the sheet named Modul_IO, columns A to E. They are
                    // created after the Article lists but scanned before them.
                    IO_Key = new List<DropCacheString>();
                    IO_Function = new List<DropCacheString>();
                    IO_Type = new List<DropCacheString>();
                    IO_Note = new List<DropCacheString>();
                    IO_Comment = new List<DropCacheString>();


                    // The sheet was confirmed to exist above, so this lookup does not give null
                    // here.
                    Worksheet Sheet_Component = Data_Open.Worksheets["Component"];

                    //Komponenten Schlüssel
                    int plus = 0;
                    // The scan state is shared by every column loop below. row is the fixed start
                    // (row 2, below a header row), plus is the offset from that start, and min
                    // counts how many empty cells have been seen in a row. All three must be reset
                    // before each new column, or the next loop would start at the wrong row or
                    // stop early.
                    int row = 2;
                    int min = 0;
                    string output;
                    // The loop ends only after two consecutive empty cells. Example: A2="K1",
                    // A3="", A4="K2", A5="", A6="" gives Component_Key = [K1, K2], reads five
                    // cells, and exits with min = 2 after A6. A single blank row is skipped
                    // without ending the scan. If A2 and A3 are both empty the list stays empty.
                    while (min < 2)
                    {
                        // output is reset on every pass so a value from the previous row can never
                        // be added again when the current cell yields null.
                        output = "";
                        // A null DisplayedText is treated the same as an empty cell. The property
                        // is read twice per row, once for the check and once for the value.
                        if (Sheet_Component.Range["A" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["A" + (row + plus)].DisplayedText;
                        }

                        // Only the length is tested, so a cell holding just spaces counts as a
                        // value and is added as is. No trimming or duplicate check is done, so
                        // repeated texts appear repeatedly in the list.
                        if (output.Length > 0)
                        {
                            Component_Key.Add(new DropCacheString() { Value = output });
                            // Any non-empty cell resets the counter, so the scan stops only after
                            // two empty cells directly following each other.
                            min = 0;
                        }
                        else { min = min + 1; }
                        // The offset advances on both branches, so each pass moves one row down
                        // and the loop reads rows 2, 3, 4 and so on in order.
                        plus = plus + 1;
                    }

                    //Komponenten Funktion
                    plus = 0;
                    // Column B of Component feeds Component_Function, with the same
                    // two-empty-cells stopping rule. Its length does not depend on column A.
                    row = 2;
                    min = 0;
                    // Stopping is decided per column. Column B may run longer or shorter than A,
                    // and each loop reads at most two rows past its last value.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["B" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["B" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Function.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Einbau
                    plus = 0;
                    // Column C feeds Component_Installation.
                    row = 2;
                    min = 0;
                    // Same scan pattern as the key column. Empty cells inside the data are
                    // dropped, so positions in this list do not map back to sheet rows.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["C" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["C" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Installation.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten FunktionPlace
                    plus = 0;
                    // Column D feeds Component_FunctionPlace, even though that list is created
                    // after several others above.
                    row = 2;
                    min = 0;
                    // Example: D2="X", D3="Y", D4="" and D5="" give [X, Y] after four reads.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["D" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["D" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_FunctionPlace.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Spezifikation
                    plus = 0;
                    // Column E feeds Component_TechnicalSpecification.
                    row = 2;
                    min = 0;
                    // A cell whose display text comes from a number format is stored as formatted,
                    // for example a number shown as "1,5" with a German format stays the text
                    // "1,5".
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["E" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["E" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_TechnicalSpecification.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Aufschrift
                    plus = 0;
                    // Column F feeds Component_Engraved.
                    row = 2;
                    min = 0;
                    // Same scan. Values are kept as separate DropCacheString items in sheet order.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["F" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["F" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Engraved.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Ebene
                    plus = 0;
                    // Column G feeds Component_Level.
                    row = 2;
                    min = 0;
                    // Same scan. One empty cell between values does not stop it, two do.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["G" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["G" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Level.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Raum
                    plus = 0;
                    // Column H feeds Component_Room.
                    row = 2;
                    min = 0;
                    // Same two-empty-cells stopping rule as the other Component columns.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["H" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["H" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Room.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Bereich
                    plus = 0;
                    row = 2;
                    min = 0;
                    // Same scan, starting again at row 2.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["I" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["I" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Segment.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Zusatz
                    plus = 0;
                    // Column J feeds Component_Mark.
                    row = 2;
                    min = 0;
                    // Same scan. Duplicates are kept.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["J" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["J" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Mark.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Komponenten Symbol
                    plus = 0;
                    // Column K, the last Component column read, feeds Component_Symbol.
                    row = 2;
                    min = 0;
                    // Same scan pattern. After this loop the Component sheet is no longer read.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Component.Range["K" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Component.Range["K" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Component_Symbol.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    // Second sheet. The shared scan variables are reset for each of its columns
                    // exactly as for Component.
                    Worksheet Sheet_Datapoint = Data_Open.Worksheets["Datapoint"];

                    //Datenpunkt  Schlüssel
                    plus = 0;
                    // Column A of Datapoint feeds Datapoint_Key, starting again at row 2.
                    row = 2;
                    min = 0;
                    // Example: an empty sheet column (A2 and A3 empty) leaves Datapoint_Key empty
                    // after two reads, and its grid later shows no rows.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["A" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["A" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_Key.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }
                    //Datenpunkt Signal
                    plus = 0;
                    // Column B feeds Datapoint_Signal, so the signal column sits directly after
                    // the key on this sheet.
                    row = 2;
                    min = 0;
                    // Same scan as above.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["B" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["B" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_Signal.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Datenpunkt Funktion
                    plus = 0;
                    // Column C feeds Datapoint_Function.
                    row = 2;
                    min = 0;
                    // Same rule. Here the else branch is written as a block, but it behaves
                    // exactly like the one-line form used in other loops.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["C" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["C" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_Function.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else
                        {
                            min = min + 1;
                        }
                        plus = plus + 1;
                    }

                    //Datenpunkt FunktionShort
                    plus = 0;
                    // Column D feeds Datapoint_FunctionShort.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["D" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["D" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_FunctionShort.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else
                        {
                            min = min + 1;
                        }
                        plus = plus + 1;
                    }

                    //Datenpunkt FunktionLong
                    plus = 0;
                    // Column E feeds Datapoint_FunctionLong.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["E" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["E" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_FunctionLong.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else
                        {
                            min = min + 1;
                        }
                        plus = plus + 1;
                    }

                    //Datenpunkt FunktionNote
                    plus = 0;
                    // Column F feeds Datapoint_FunctionNote.
                    row = 2;
                    min = 0;
                    // Same scan pattern. Values are added in top-to-bottom order.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["F" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["F" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_FunctionNote.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else
                        {
                            min = min + 1;
                        }
                        plus = plus + 1;
                    }

                    //Datenpunkt Note
                    plus = 0;
                    // Column G feeds Datapoint_Note.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["G" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["G" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_Note.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Datenpunkt Kommentar
                    plus = 0;
                    // Column H feeds Datapoint_Comment.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["H" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["H" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_Comment.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else
                        {
                            min = min + 1;
                        }
                        plus = plus + 1;
                    }
                    //Datenpunkt Zusatz
                    plus = 0;
                    // Column I, the last one read from Datapoint, feeds Datapoint_Mark.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Datapoint.Range["I" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Datapoint.Range["I" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Datapoint_Mark.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    Worksheet Sheet_Wire = Data_Open.Worksheets["Wire"];

                    //Leitungsbezeichnung
                    plus = 0;
                    // Column A of Wire feeds Wire_Key.
                    row = 2;
                    min = 0;
                    // Same two-empty-cells stopping rule.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["A" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["A" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Key.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Funktion
                    plus = 0;
                    // Column B feeds Wire_Function.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["B" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["B" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Function.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Typ
                    plus = 0;
                    // Column C feeds Wire_Type.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["C" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["C" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Type.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Gauge
                    plus = 0;
                    // Column D feeds Wire_Gauge. The cell's display text is stored, so a numeric
                    // gauge is kept as formatted text.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["D" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["D" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Gauge.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Startpunkt
                    plus = 0;
                    // Column E feeds Wire_Startpoint.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["E" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["E" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Startpoint.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Spannung
                    plus = 0;
                    // Column F feeds Wire_Voltage, again as display text.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["F" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["F" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Voltage.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Zusatz
                    plus = 0;
                    // Column G feeds Wire_Mark, which here comes before note and comment.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["G" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["G" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Mark.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Note
                    plus = 0;
                    // Column H feeds Wire_Note.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["H" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["H" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Note.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Leitungs Comment
                    plus = 0;
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Wire.Range["I" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Wire.Range["I" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Wire_Comment.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    // Fourth sheet, with the widest range read by these scans: seventeen columns A
                    // to Q.
                    Worksheet Sheet_Interface = Data_Open.Worksheets["Interface"];

                    //Interface Schlüssel
                    plus = 0;
                    // Column A of Interface feeds Interface_Key.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["A" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["A" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Key.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Typ
                    plus = 0;
                    // Column B feeds Interface_Type.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["B" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["B" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Type.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Beschreibung
                    plus = 0;
                    // Column C feeds Interface_Alias.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["C" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["C" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Alias.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Protokoll
                    plus = 0;
                    // Column D feeds Interface_Protocol.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["D" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["D" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Protocol.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Address
                    plus = 0;
                    // Column E feeds Interface_Address. Addresses are taken as display text, not
                    // parsed or validated.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["E" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["E" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Address.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface HardwareAddress
                    plus = 0;
                    // Column F feeds Interface_HardwareAddress, also stored as plain text.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["F" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["F" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_HardwareAddress.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Gateway 
                    plus = 0;
                    // Column G feeds Interface_Gateway.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["G" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["G" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Gateway.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Domainnamesystem
                    plus = 0;
                    // Column H feeds Interface_Domainnamesystem.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["H" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["H" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Domainnamesystem.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }


                    //Interface Subnetmask
                    plus = 0;
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["I" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["I" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Subnetmask.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Ports 
                    plus = 0;
                    // Column J feeds Interface_Ports. The cell text is kept whole, so a list of
                    // ports in one cell becomes one item.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["J" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["J" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Ports.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Options 
                    plus = 0;
                    // Column K feeds Interface_Options.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["K" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["K" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Options.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Tag
                    plus = 0;
                    // Column L feeds Interface_Tag.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["L" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["L" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Tag.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }
                    //Interface Group
                    plus = 0;
                    // Column M feeds Interface_Group.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["M" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["M" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Group.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Login
                    plus = 0;
                    // Column N feeds Interface_Login.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["N" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["N" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Login.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Mark
                    plus = 0;
                    // Column O feeds Interface_Mark. Mark, Note and Comment are read from O, P and
                    // Q in that order, the reverse of the order their lists were created in.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["O" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["O" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Mark.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Note
                    plus = 0;
                    // Column P feeds Interface_Note.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["P" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["P" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Note.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Interface Comment
                    plus = 0;
                    // Column Q feeds Interface_Comment, the last Interface column.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Interface.Range["Q" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Interface.Range["Q" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Interface_Comment.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    // The IO lists are read from the sheet named Modul_IO, not from a sheet named
                    // IO.
                    Worksheet Sheet_IO = Data_Open.Worksheets["Modul_IO"];
                    //IO Schlüssel
                    plus = 0;
                    // Column A of Modul_IO feeds IO_Key.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_IO.Range["A" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_IO.Range["A" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            IO_Key.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }


                    //IO Funktion
                    plus = 0;
                    // Column B feeds IO_Function.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_IO.Range["B" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_IO.Range["B" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            IO_Function.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //IO Typ
                    plus = 0;
                    // Column C feeds IO_Type.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_IO.Range["C" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_IO.Range["C" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            IO_Type.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //IO Note
                    plus = 0;
                    // Column D feeds IO_Note.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_IO.Range["D" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_IO.Range["D" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            IO_Note.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //IO Kommentar
                    plus = 0;
                    // Column E feeds IO_Comment, the last IO column.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_IO.Range["E" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_IO.Range["E" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            IO_Comment.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    // Sixth sheet. Its columns A to K fill the eleven Article text lists. The
                    // factor records come from the separate ArticleFX sheet afterwards.
                    Worksheet Sheet_Article = Data_Open.Worksheets["Article"];

                    //Gruppe
                    plus = 0;
                    // Column A of Article feeds Article_Group.
                    row = 2;
                    min = 0;
                    // Same scan pattern. These group texts are not matched against the groups on
                    // ArticleFX.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["A" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["A" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Group.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Einheit
                    plus = 0;
                    // Column B feeds Article_Unit.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["B" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["B" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Unit.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Hersteller lang
                    plus = 0;
                    // Column C feeds Article_Manufacturer_Long.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["C" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["C" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Manufacturer_Long.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Hersteller kurz
                    plus = 0;
                    // Column D feeds Article_Manufacturer_Short. The long and short lists are
                    // scanned separately, so their items need not pair up by index.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["D" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["D" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Manufacturer_Short.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Bezugsquelle
                    plus = 0;
                    // Column E feeds Article_Supplier.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["E" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["E" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Supplier.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Ausschreibungstyp
                    plus = 0;
                    // Column F feeds Article_Tender_Type.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["F" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["F" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Tender_Type.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Ausschreibungsgruppe
                    plus = 0;
                    // Column G feeds Article_Tender_Group.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["G" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["G" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Tender_Group.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Dateifunktion
                    plus = 0;
                    // Column H feeds Article_File_Function.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["H" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["H" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_File_Function.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Note
                    plus = 0;
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["I" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["I" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Note.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Comment 
                    plus = 0;
                    // Column J feeds Article_Comment.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["J" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["J" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {

                            Article_Comment.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }

                    //Zusatz 
                    plus = 0;
                    // Column K feeds Article_Mark, the last Article column.
                    row = 2;
                    min = 0;
                    // Same scan pattern.
                    while (min < 2)
                    {
                        output = "";
                        if (Sheet_Article.Range["K" + (row + plus)].DisplayedText != null)
                        {
                            output = Sheet_Article.Range["K" + (row + plus)].DisplayedText;
                        }

                        if (output.Length > 0)
                        {
                            Article_Mark.Add(new DropCacheString() { Value = output });
                            min = 0;
                        }
                        else { min = min + 1; }
                        plus = plus + 1;
                    }


                    //Faktoren
                    plus = 0;
                    // The factor scan starts at row 2 like the others. Unlike them, it reads a
                    // whole row per pass and builds one record from columns A to P.
                    row = 2;
                    min = 0;

                    // This sheet was also confirmed to exist before any list was replaced.
                    Worksheet Sheet_ArticleFx = Data_Open.Worksheets["ArticleFX"];

                    // Stopping depends only on column A. Two rows in a row with an empty group end
                    // the scan, even if their factor cells B to P hold values.
                    while (min < 2)
                    {
                        // All sixteen strings start empty on each pass, so an empty or null factor
                        // cell becomes "" in the record, never null and never a value from the row
                        // above.
                        string Gruppe = "";
                        string FX1 = "";
                        string FX2 = "";
                        string FX3 = "";
                        string FX4 = "";
                        string FX5 = "";
                        string FX6 = "";
                        string FX7 = "";
                        string FX8 = "";
                        string FX9 = "";
                        string FX10 = "";
                        string FX11 = "";
                        string FX12 = "";
                        string FX13 = "";
                        string FX14 = "";
                        string FX15 = "";

                        // Column A supplies the group text that decides whether the row is kept.
                        if (Sheet_ArticleFx.Range["A" + (row + plus)].DisplayedText != null)
                        {
                            Gruppe = Sheet_ArticleFx.Range["A" + (row + plus)].DisplayedText;
                        }
                        // Columns B to P map in order to FX1 to FX15, one letter per factor: B is
                        // FX1, C is FX2, and so on up to P for FX15.
                        if (Sheet_ArticleFx.Range["B" + (row + plus)].DisplayedText != null)
                        {
                            FX1 = Sheet_ArticleFx.Range["B" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["C" + (row + plus)].DisplayedText != null)
                        {
                            FX2 = Sheet_ArticleFx.Range["C" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["D" + (row + plus)].DisplayedText != null)
                        {
                            FX3 = Sheet_ArticleFx.Range["D" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["E" + (row + plus)].DisplayedText != null)
                        {
                            FX4 = Sheet_ArticleFx.Range["E" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["F" + (row + plus)].DisplayedText != null)
                        {
                            FX5 = Sheet_ArticleFx.Range["F" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["G" + (row + plus)].DisplayedText != null)
                        {
                            FX6 = Sheet_ArticleFx.Range["G" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["H" + (row + plus)].DisplayedText != null)
                        {
                            FX7 = Sheet_ArticleFx.Range["H" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["I" + (row + plus)].DisplayedText != null)
                        {
                            FX8 = Sheet_ArticleFx.Range["I" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["J" + (row + plus)].DisplayedText != null)
                        {
                            FX9 = Sheet_ArticleFx.Range["J" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["K" + (row + plus)].DisplayedText != null)
                        {
                            FX10 = Sheet_ArticleFx.Range["K" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["L" + (row + plus)].DisplayedText != null)
                        {
                            FX11 = Sheet_ArticleFx.Range["L" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["M" + (row + plus)].DisplayedText != null)
                        {
                            FX12 = Sheet_ArticleFx.Range["M" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["N" + (row + plus)].DisplayedText != null)
                        {
                            FX13 = Sheet_ArticleFx.Range["N" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["O" + (row + plus)].DisplayedText != null)
                        {
                            FX14 = Sheet_ArticleFx.Range["O" + (row + plus)].DisplayedText;
                        }
                        if (Sheet_ArticleFx.Range["P" + (row + plus)].DisplayedText != null)
                        {
                            FX15 = Sheet_ArticleFx.Range["P" + (row + plus)].DisplayedText;
                        }



                        // A row is kept only when its group text is non-empty. The factors
                        // themselves are not checked, so a group with all fifteen factor cells
                        // blank still produces a record of empty strings.
                        if (Gruppe.Length > 0)
                        {
                            // One record per accepted row keeps a group and its fifteen factors
                            // together. That differs from the text lists, where each column is
                            // collected on its own.
                            Article_Fx.Add(new DropFxCache()
                            {
                                Group = Gruppe,
                                FX1 = FX1,
                                FX2 = FX2,
                                FX3 = FX3,
                                FX4 = FX4,
                                FX5 = FX5,
                                FX6 = FX6,
                                FX7 = FX7,
                                FX8 = FX8,
                                FX9 = FX9,
                                FX10 = FX10,
                                FX11 = FX11,
                                FX12 = FX12,
                                FX13 = FX13,
                                FX14 = FX14,
                                FX15 = FX15,
                            });
                            // As in the single-column scans, a kept row resets the empty-row
                            // counter.
                            min = 0;
                        }
                        else
                        {
                            // A row with an empty group is counted as empty and dropped, including
                            // any factor values it holds. Example: A5="" with B5="2" is skipped.
                            min = min + 1;
                        }
                        // The offset moves down one row on both branches, as in the column loops.
                        plus = plus + 1;
                    }

                    // The workbook is released once all seven sheets have been read. Only the
                    // built lists, which hold plain strings, are used after this point, not the
                    // worksheet objects.
                    Data_Open.Dispose();

                    // Each grid is first cleared and then given its new list. List<T> raises no
                    // change notifications, so the grids only pick up the imported data through
                    // these assignments. Clearing first makes each grid drop its previous items
                    // before taking the new source.
                    Datagrid_Component_Key.ItemsSource = null;
                    Datagrid_Component_Key.ItemsSource = Component_Key;

                    Datagrid_Component_Function.ItemsSource = null;
                    Datagrid_Component_Function.ItemsSource = Component_Function;

                    Datagrid_Component_Installation.ItemsSource = null;
                    Datagrid_Component_Installation.ItemsSource = Component_Installation;

                    Datagrid_Component_TechnicalSpecification.ItemsSource = null;
                    Datagrid_Component_TechnicalSpecification.ItemsSource = Component_TechnicalSpecification;

                    Datagrid_Component_Engraved.ItemsSource = null;
                    Datagrid_Component_Engraved.ItemsSource = Component_Engraved;

                    Datagrid_Component_Level.ItemsSource = null;
                    Datagrid_Component_Level.ItemsSource = Component_Level;

                    Datagrid_Component_Room.ItemsSource = null;
                    Datagrid_Component_Room.ItemsSource = Component_Room;

                    Datagrid_Component_Segment.ItemsSource = null;
                    Datagrid_Component_Segment.ItemsSource = Component_Segment;

                    Datagrid_Component_Mark.ItemsSource = null;
                    Datagrid_Component_Mark.ItemsSource = Component_Mark;

                    // Datapoint grids are rebound here. The order of these pairs does not affect
                    // the result, since each grid is independent.
                    Datagrid_Datapoint_Key.ItemsSource = null;
                    Datagrid_Datapoint_Key.ItemsSource = Datapoint_Key;

                    Datagrid_Datapoint_Function.ItemsSource = null;
                    Datagrid_Datapoint_Function.ItemsSource = Datapoint_Function;

                    Datagrid_Datapoint_FunctionLong.ItemsSource = null;
                    Datagrid_Datapoint_FunctionLong.ItemsSource = Datapoint_FunctionLong;

                    Datagrid_Datapoint_FunctionShort.ItemsSource = null;
                    Datagrid_Datapoint_FunctionShort.ItemsSource = Datapoint_FunctionShort;

                    Datagrid_Datapoint_Signal.ItemsSource = null;
                    Datagrid_Datapoint_Signal.ItemsSource = Datapoint_Signal;

                    Datagrid_Datapoint_Note.ItemsSource = null;
                    Datagrid_Datapoint_Note.ItemsSource = Datapoint_Note;

                    Datagrid_Datapoint_Comment.ItemsSource = null;
                    Datagrid_Datapoint_Comment.ItemsSource = Datapoint_Comment;

                    Datagrid_Datapoint_Mark.ItemsSource = null;
                    Datagrid_Datapoint_Mark.ItemsSource = Datapoint_Mark;

                    // Wire grids are rebound the same way.
                    Datagrid_Wire_Key.ItemsSource = null;
                    Datagrid_Wire_Key.ItemsSource = Wire_Key;

                    Datagrid_Wire_Function.ItemsSource = null;
                    Datagrid_Wire_Function.ItemsSource = Wire_Function;

                    Datagrid_Wire_Type.ItemsSource = null;
                    Datagrid_Wire_Type.ItemsSource = Wire_Type;

                    Datagrid_Wire_Gauge.ItemsSource = null;
                    Datagrid_Wire_Gauge.ItemsSource = Wire_Gauge;

                    Datagrid_Wire_Startpoint.ItemsSource = null;
                    Datagrid_Wire_Startpoint.ItemsSource = Wire_Startpoint;

                    Datagrid_Wire_Voltage.ItemsSource = null;
                    Datagrid_Wire_Voltage.ItemsSource = Wire_Voltage;

                    Datagrid_Wire_Mark.ItemsSource = null;
                    Datagrid_Wire_Mark.ItemsSource = Wire_Mark;

                    Datagrid_Wire_Note.ItemsSource = null;
                    Datagrid_Wire_Note.ItemsSource = Wire_Note;

                    Datagrid_Wire_Comment.ItemsSource = null;
                    Datagrid_Wire_Comment.ItemsSource = Wire_Comment;

                    // Interface grids are rebound. They are assigned in a different order from the
                    // scans, for example Group right after Protocol.
                    Datagrid_Interface_Key.ItemsSource = null;
                    Datagrid_Interface_Key.ItemsSource = Interface_Key;

                    Datagrid_Interface_Type.ItemsSource = null;
                    Datagrid_Interface_Type.ItemsSource = Interface_Type;

                    Datagrid_Interface_Alias.ItemsSource = null;
                    Datagrid_Interface_Alias.ItemsSource = Interface_Alias;

                    Datagrid_Interface_Protocol.ItemsSource = null;
                    Datagrid_Interface_Protocol.ItemsSource = Interface_Protocol;

                    Datagrid_Interface_Group.ItemsSource = null;
                    Datagrid_Interface_Group.ItemsSource = Interface_Group;

                    Datagrid_Interface_Address.ItemsSource = null;
                    Datagrid_Interface_Address.ItemsSource = Interface_Address;

                    Datagrid_Interface_HardwareAddress.ItemsSource = null;
                    Datagrid_Interface_HardwareAddress.ItemsSource = Interface_HardwareAddress;

                    Datagrid_Interface_Gateway.ItemsSource = null;
                    Datagrid_Interface_Gateway.ItemsSource = Interface_Gateway;

                    Datagrid_Interface_Domainnamesystem.ItemsSource = null;
                    Datagrid_Interface_Domainnamesystem.ItemsSource = Interface_Domainnamesystem;

                    Datagrid_Interface_Subnetmask.ItemsSource = null;
                    Datagrid_Interface_Subnetmask.ItemsSource = Interface_Subnetmask;

                    Datagrid_Interface_Login.ItemsSource = null;
                    Datagrid_Interface_Login.ItemsSource = Interface_Login;

                    Datagrid_Interface_Options.ItemsSource = null;
                    Datagrid_Interface_Options.ItemsSource = Interface_Options;

                    Datagrid_Interface_Ports.ItemsSource = null;
                    Datagrid_Interface_Ports.ItemsSource = Interface_Ports;

                    Datagrid_Interface_Tag.ItemsSource = null;
                    Datagrid_Interface_Tag.ItemsSource = Interface_Tag;

                    Datagrid_Interface_Mark.ItemsSource = null;
                    Datagrid_Interface_Mark.ItemsSource = Interface_Mark;

                    Datagrid_Interface_Note.ItemsSource = null;
                    Datagrid_Interface_Note.ItemsSource = Interface_Note;

                    Datagrid_Interface_Comment.ItemsSource = null;
                    Datagrid_Interface_Comment.ItemsSource = Interface_Comment;

                    // IO grids are rebound to the lists filled from the Modul_IO sheet.
                    Datagrid_IO_Key.ItemsSource = null;
                    Datagrid_IO_Key.ItemsSource = IO_Key;

                    Datagrid_IO_Function.ItemsSource = null;
                    Datagrid_IO_Function.ItemsSource = IO_Function;

                    Datagrid_IO_Type.ItemsSource = null;
                    Datagrid_IO_Type.ItemsSource = IO_Type;

                    Datagrid_IO_Note.ItemsSource = null;
                    Datagrid_IO_Note.ItemsSource = IO_Note;

                    Datagrid_IO_Comment.ItemsSource = null;
                    Datagrid_IO_Comment.ItemsSource = IO_Comment;

                    // Article grids are rebound. Tender_Group is assigned before Tender_Type here,
                    // which has no effect on what each grid shows.
                    Datagrid_Article_Group.ItemsSource = null;
                    Datagrid_Article_Group.ItemsSource = Article_Group;

                    Datagrid_Article_Unit.ItemsSource = null;
                    Datagrid_Article_Unit.ItemsSource = Article_Unit;

                    Datagrid_Article_Manufacturer_Long.ItemsSource = null;
                    Datagrid_Article_Manufacturer_Long.ItemsSource = Article_Manufacturer_Long;

                    Datagrid_Article_Manufacturer_Short.ItemsSource = null;
                    Datagrid_Article_Manufacturer_Short.ItemsSource = Article_Manufacturer_Short;

                    Datagrid_Article_Supplier.ItemsSource = null;
                    Datagrid_Article_Supplier.ItemsSource = Article_Supplier;

                    Datagrid_Article_Tender_Group.ItemsSource = null;
                    Datagrid_Article_Tender_Group.ItemsSource = Article_Tender_Group;

                    Datagrid_Article_Tender_Type.ItemsSource = null;
                    Datagrid_Article_Tender_Type.ItemsSource = Article_Tender_Type;

                    Datagrid_Article_File_Function.ItemsSource = null;
                    Datagrid_Article_File_Function.ItemsSource = Article_File_Function;

                    Datagrid_Article_Note.ItemsSource = null;
                    Datagrid_Article_Note.ItemsSource = Article_Note;

                    Datagrid_Article_Comment.ItemsSource = null;
                    Datagrid_Article_Comment.ItemsSource = Article_Comment;

                    Datagrid_Article_Mark.ItemsSource = null;
                    Datagrid_Article_Mark.ItemsSource = Article_Mark;

                    // The factor grid receives the DropFxCache records, so its rows show the group
                    // and FX1 to FX15 of each accepted ArticleFX row.
                    Datagrid_Article_Fx.ItemsSource = null;
                    Datagrid_Article_Fx.ItemsSource = Article_Fx;

                }
            }
            catch (Exception ex)
            {
                // The cursor is restored before the message box opens, so the user sees a normal
                // pointer while reading the error. The message text is the exception's own
                // message, such as the worksheet-not-found text raised above.
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.Message, "Import", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // This runs after both a completed import and a handled error, and also after a
            // cancelled dialog, where the cursor was never changed. Setting OverrideCursor to null
            // gives control of the cursor back to the elements under the mouse.
            Mouse.OverrideCursor = null;
        }
    }
}
