/*
 * Exports the page's dropdown value lists to an Excel workbook at a path the user picks. The click
 * handler asks for a target file with a WinForms save dialog. It copies the 0_Dropdown.xlsx
 * template over that path, taking the server resource copy when present and the local one
 * otherwise. It then loads the copy with Spire.Xls, makes sure seven named sheets exist, writes a
 * header into row 1 of each column and one list entry per row from row 2 down, then saves the file
 * and offers to open it. The lists and the language converter are members of the DropDown page
 * defined elsewhere in the partial class. Any exception from the dialog, the file copy, the
 * workbook or the save ends in one error box.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaktionslogik für DropDown.xaml
    /// </summary>
    public partial class DropDown : Page
    {
        /// <summary>
        /// Click handler for the export button. Nothing is written unless the dialog returns OK, so
        /// cancelling leaves the file system untouched. The method reads the page's list fields and
        /// writes nothing back to them. Each list is read by index and only through its Value
        /// property, or Group and FX1 to FX15 for Article_Fx.
        /// </summary>
        private void Btn_Drop_Export_Data_Click(object sender, RoutedEventArgs e)
        {
            // One try block covers the whole export, so a failure at any step skips every later
            // step and goes to the error box at the catch. Once the target has been deleted or
            // replaced, that change is not rolled back.
            try
            {
                // The WinForms dialog is used from this WPF page. ShowDialog returns a
                // System.Windows.Forms.DialogResult, so the OK test below compares against that
                // enum rather than a nullable bool.
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Title = "Export";
                // FileName only pre-fills the name box. With DefaultExt set below, a user who
                // keeps it gets a file named Dropdown.xlsx.
                saveFileDialog.FileName = "Dropdown";
                saveFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                // The filter offers .xlsx as the only choice, so FilterIndex 1 selects it. The
                // template copied below is an .xlsx file, and its bytes become the exported file.
                saveFileDialog.Filter = "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx";
                saveFileDialog.FilterIndex = 1;
                // If the typed name has no extension, DefaultExt appends .xlsx to it. The name
                // from the dialog is then used unchanged for the delete, the copy, the load, the
                // save and the open.
                saveFileDialog.DefaultExt = ".xlsx";
                // RestoreDirectory makes the dialog put the process's current directory back after
                // it closes. Picking a folder here therefore does not change how relative paths
                // resolve elsewhere in the program.
                saveFileDialog.RestoreDirectory = true;
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The wait cursor is set only after OK, so a cancelled dialog never shows it.
                    // It stays on through the copy, the sheet writes, the save and the open
                    // question below. It is cleared only in the catch or after the try.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    // File.Copy with two arguments throws IOException when the destination exists.
                    // An existing file at the chosen path is therefore deleted first, which lets
                    // the user export over an earlier export.
                    if (System.IO.File.Exists(saveFileDialog.FileName)==true)
                    {
                        System.IO.File.Delete(saveFileDialog.FileName);
                    };

                    // The template is looked up under the server resource path first. Only when no
                    // 0_Dropdown.xlsx exists there is the local resource path used. If neither
                    // holds the file, File.Copy throws FileNotFoundException and the catch shows
                    // its message.
                    if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\0_Dropdown.xlsx") == true)
                    {
                        // The template is copied to the target path and then edited in place. The
                        // template itself is never opened for writing, so later exports still
                        // start from its original content.
                        System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\0_Dropdown.xlsx", saveFileDialog.FileName);
                    }
                    else
                    {
                        // The local fallback copy is not checked for existence. A missing local
                        // template surfaces as an exception from this call.
                        System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Excel\\0_Dropdown.xlsx", saveFileDialog.FileName);
                    };


                    // Spire.Xls does all the workbook handling. Nothing here runs Excel itself, so
                    // the export does not need Excel installed.
                    Spire.Xls.Workbook workbook = new Spire.Xls.Workbook();


                    // The workbook is loaded from the fresh copy at the target path, not from the
                    // template location. The later SaveToFile overwrites this same path.
                    workbook.LoadFromFile(saveFileDialog.FileName);

                    //CreateAllWorksheet
                    if (workbook.Worksheets["Component"] == null)
                    {
                        // The Worksheets indexer returns null for a sheet name the workbook lacks.
                        // Each of the seven blocks adds its sheet only in that case. This
                        // guarantees every lookup by name further down returns a sheet, so the
                        // Range calls never run on null. Sheets the template already has are kept
                        // with their contents.
                        workbook.Worksheets.Add("Component");
                    };

                    if (workbook.Worksheets["Datapoint"] == null)
                    {
                        workbook.Worksheets.Add("Datapoint");
                    };

                    if (workbook.Worksheets["Wire"] == null)
                    {
                        workbook.Worksheets.Add("Wire");
                    };

                    if (workbook.Worksheets["Interface"] == null)
                    {
                        workbook.Worksheets.Add("Interface");
                    };

                    // The sheet names checked here must match the names used in the lookups below
                    // letter for letter. A sheet renamed in only one place would be added empty,
                    // while the lookup for the other name would return null.
                    if (workbook.Worksheets["Article"] == null)
                    {
                        workbook.Worksheets.Add("Article");
                    }
                    if (workbook.Worksheets["ArticleFX"] == null)
                    {
                        workbook.Worksheets.Add("ArticleFX");
                    };

                    if (workbook.Worksheets["Modul_IO"] == null)
                    {
                        workbook.Worksheets.Add("Modul_IO");
                    };


                    // Every list follows the same layout. The header goes into row 1 of its
                    // column. Entry i goes into row i + 2 of the same column, because Aa is 2. For
                    // example, three Component_Key entries land in A2, A3 and A4.
                    Spire.Xls.Worksheet worksheetC = workbook.Worksheets["Component"];

                    // Headers are written on every export whether or not their list has entries. A
                    // column for an empty list therefore still gets its label from this code.
                    worksheetC.Range["A1"].Value = "Vorzeichen";
                    // Only the cells for existing entries are written. If the template already
                    // holds values further down a column, those rows keep them. A list of 2
                    // entries writes rows 2 and 3 and leaves row 4 onward as the template had it.
                    if (Component_Key.Count > 0)
                    {
                        // Aa is the first data row and is declared again inside each block.
                        // Changing the start row means editing every block, or the columns shift
                        // against each other.
                        int Aa = 2;
                        for (int i = 0; i < Component_Key.Count; i++)
                        {
                            // Columns are filled from separate lists, so nothing ties row n of
                            // column A to row n of column B. Lists of different lengths give
                            // columns of different heights. Each column is simply that list in its
                            // current order.
                            worksheetC.Range["A" + (i+Aa).ToString()].Text = Component_Key[i].Value;
                        }
                    }
                    // Column B holds Component_Function. The eleven Component lists fill columns A
                    // through K in the order written here.
                    worksheetC.Range["B1"].Value = "Funktionstext";
                    if (Component_Function.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Function.Count; i++)
                        {
                            worksheetC.Range["B" + (i + Aa).ToString()].Text = Component_Function[i].Value;
                        }
                    }
                    worksheetC.Range["C1"].Value = "Montageort";
                    if (Component_Installation.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Installation.Count; i++)
                        {
                            worksheetC.Range["C" + (i + Aa).ToString()].Text = Component_Installation[i].Value;
                        }
                    }
                    // Header texts are written exactly as these string literals read. A consumer
                    // that finds columns by header text must use the same spelling.
                    worksheetC.Range["D1"].Value = "Funtionsort";
                    if (Component_FunctionPlace.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_FunctionPlace.Count; i++)
                        {
                            worksheetC.Range["D" + (i + Aa).ToString()].Text = Component_FunctionPlace[i].Value;
                        }
                    }
                    worksheetC.Range["E1"].Value = "Technische Angabe";
                    if (Component_TechnicalSpecification.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_TechnicalSpecification.Count; i++)
                        {
                            worksheetC.Range["E" + (i + Aa).ToString()].Text = Component_TechnicalSpecification[i].Value;
                        }
                    }
                    worksheetC.Range["F1"].Value = "Graviertext";
                    if (Component_Engraved.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Engraved.Count; i++)
                        {
                            worksheetC.Range["F" + (i + Aa).ToString()].Text = Component_Engraved[i].Value;
                        }
                    }
                    worksheetC.Range["G1"].Value = "Ebene";
                    if (Component_Level.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Level.Count; i++)
                        {
                            worksheetC.Range["G" + (i + Aa).ToString()].Text = Component_Level[i].Value;
                        }
                    }
                    worksheetC.Range["H1"].Value = "Raum";
                    if (Component_Room.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Room.Count; i++)
                        {
                            worksheetC.Range["H" + (i + Aa).ToString()].Text = Component_Room[i].Value;
                        }
                    }
                    worksheetC.Range["I1"].Value = "Segment";
                    if (Component_Segment.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Segment.Count; i++)
                        {
                            worksheetC.Range["I" + (i + Aa).ToString()].Text = Component_Segment[i].Value;
                        }
                    }
                    worksheetC.Range["J1"].Value = "Markierung";
                    if (Component_Mark.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Mark.Count; i++)
                        {
                            worksheetC.Range["J" + (i + Aa).ToString()].Text = Component_Mark[i].Value;
                        }
                    }
                    worksheetC.Range["K1"].Value = "Symbol";
                    if (Component_Symbol.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Component_Symbol.Count; i++)
                        {
                            worksheetC.Range["K" + (i + Aa).ToString()].Text = Component_Symbol[i].Value;
                        }
                    }

                    // The Datapoint sheet takes nine lists, written to columns A through I. Rows
                    // again start at 2 for each list on its own.
                    Spire.Xls.Worksheet worksheetD = workbook.Worksheets["Datapoint"];

                    worksheetD.Range["A1"].Value = "Vorzeichen";
                    
                    // An empty Datapoint_Key leaves column A with only its header. The other
                    // Datapoint columns are written regardless, each guarded only by its own
                    // list's count.
                    if (Datapoint_Key.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_Key.Count; i++)
                        {
                            worksheetD.Range["A" + (i + Aa).ToString()].Text = Datapoint_Key[i].Value;
                        }
                    }
                    worksheetD.Range["B1"].Value = "Signal";
                    if (Datapoint_Signal.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_Signal.Count; i++)
                        {
                            worksheetD.Range["B" + (i + Aa).ToString()].Text = Datapoint_Signal[i].Value;
                        }
                    }
                    worksheetD.Range["C1"].Value = "Funktion";
                    if (Datapoint_Function.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_Function.Count; i++)
                        {
                            worksheetD.Range["C" + (i + Aa).ToString()].Text = Datapoint_Function[i].Value;
                        }
                    }
                    worksheetD.Range["D1"].Value = "Funktion kurz";
                    if (Datapoint_FunctionShort.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_FunctionShort.Count; i++)
                        {
                            worksheetD.Range["D" + (i + Aa).ToString()].Text = Datapoint_FunctionShort[i].Value;
                        }
                    }
                    worksheetD.Range["E1"].Value = "Funktion lang";
                    if (Datapoint_FunctionLong.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_FunctionLong.Count; i++)
                        {
                            worksheetD.Range["E" + (i + Aa).ToString()].Text = Datapoint_FunctionLong[i].Value;
                        }
                    }
                    worksheetD.Range["F1"].Value = "FL Bemerkung";
                    if (Datapoint_FunctionNote.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_FunctionNote.Count; i++)
                        {
                            worksheetD.Range["F" + (i + Aa).ToString()].Text = Datapoint_FunctionNote[i].Value;
                        }
                    }
                    worksheetD.Range["G1"].Value = "Notiz";
                    if (Datapoint_Note.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_Note.Count; i++)
                        {
                            worksheetD.Range["G" + (i + Aa).ToString()].Text = Datapoint_Note[i].Value;
                        }
                    }
                    worksheetD.Range["H1"].Value = "Kommentar";
                    if (Datapoint_Comment.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_Comment.Count; i++)
                        {
                            worksheetD.Range["H" + (i + Aa).ToString()].Text = Datapoint_Comment[i].Value;
                        }
                    }
                    worksheetD.Range["I1"].Value = "Markierung";
                    if (Datapoint_Mark.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Datapoint_Mark.Count; i++)
                        {
                            worksheetD.Range["I" + (i + Aa).ToString()].Text = Datapoint_Mark[i].Value;
                        }
                    }

                    // The Wire sheet takes nine lists in columns A through I. Column D is filled
                    // from Wire_Gauge and column E from Wire_Startpoint, in the same
                    // row-from-index scheme.
                    Spire.Xls.Worksheet worksheetW = workbook.Worksheets["Wire"];

                    worksheetW.Range["A1"].Value = "Vorzeichen";
                    if (Wire_Key.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Key.Count; i++)
                        {
                            worksheetW.Range["A" + (i + Aa).ToString()].Text = Wire_Key[i].Value;
                        }
                    }
                    worksheetW.Range["B1"].Value = "Funktion";
                    if (Wire_Function.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Function.Count; i++)
                        {
                            worksheetW.Range["B" + (i + Aa).ToString()].Text = Wire_Function[i].Value;
                        }
                    }
                    worksheetW.Range["C1"].Value = "Typ";
                    if (Wire_Type.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Type.Count; i++)
                        {
                            worksheetW.Range["C" + (i + Aa).ToString()].Text = Wire_Type[i].Value;
                        }
                    }
                    worksheetW.Range["D1"].Value = "Querschnitt";
                    if (Wire_Gauge.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Gauge.Count; i++)
                        {
                            worksheetW.Range["D" + (i + Aa).ToString()].Text = Wire_Gauge[i].Value;
                        }
                    }
                    worksheetW.Range["E1"].Value = "Startpunkt";
                    if (Wire_Startpoint.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Startpoint.Count; i++)
                        {
                            worksheetW.Range["E" + (i + Aa).ToString()].Text = Wire_Startpoint[i].Value;
                        }
                    }
                    worksheetW.Range["F1"].Value = "Spannung";
                    if (Wire_Voltage.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Voltage.Count; i++)
                        {
                            worksheetW.Range["F" + (i + Aa).ToString()].Text = Wire_Voltage[i].Value;
                        }
                    }
                    worksheetW.Range["G1"].Value = "Markierung";
                    if (Wire_Mark.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Mark.Count; i++)
                        {
                            worksheetW.Range["G" + (i + Aa).ToString()].Text = Wire_Mark[i].Value;
                        }
                    }
                    worksheetW.Range["H1"].Value = "Notiz";
                    if (Wire_Note.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Note.Count; i++)
                        {
                            worksheetW.Range["H" + (i + Aa).ToString()].Text = Wire_Note[i].Value;
                        }
                    }
                    worksheetW.Range["I1"].Value = "Kommentar";
                    if (Wire_Comment.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Wire_Comment.Count; i++)
                        {
                            worksheetW.Range["I" + (i + Aa).ToString()].Text = Wire_Comment[i].Value;
                        }
                    }

                    // The Interface sheet has the widest layout, seventeen lists in columns A
                    // through Q. The entry at index 9 of any of them lands in row 11 of its
                    // column.
                    Spire.Xls.Worksheet worksheetI = workbook.Worksheets["Interface"];

                    worksheetI.Range["A1"].Value = "Vorzeichen";
                    if (Interface_Key.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Key.Count; i++)
                        {
                            worksheetI.Range["A" + (i + Aa).ToString()].Text = Interface_Key[i].Value;
                        }
                    }
                    worksheetI.Range["B1"].Value = "Typ";
                    if (Interface_Type.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Type.Count; i++)
                        {
                            worksheetI.Range["B" + (i + Aa).ToString()].Text = Interface_Type[i].Value;
                        }
                    }
                    worksheetI.Range["C1"].Value = "Alias";
                    if (Interface_Alias.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Alias.Count; i++)
                        {
                            worksheetI.Range["C" + (i + Aa).ToString()].Text = Interface_Alias[i].Value;
                        }
                    }
                    worksheetI.Range["D1"].Value = "Protokoll";
                    if (Interface_Protocol.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Protocol.Count; i++)
                        {
                            worksheetI.Range["D" + (i + Aa).ToString()].Text = Interface_Protocol[i].Value;
                        }
                    }
                    worksheetI.Range["E1"].Value = "Adresse";
                    if (Interface_Address.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Address.Count; i++)
                        {
                            // Address values are assigned as text through the Text property, like
                            // every other entry. The export itself does not parse or check them.
                            worksheetI.Range["E" + (i + Aa).ToString()].Text = Interface_Address[i].Value;
                        }
                    }
                    worksheetI.Range["F1"].Value = "Hardware-Adresse";
                    if (Interface_HardwareAddress.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_HardwareAddress.Count; i++)
                        {
                            worksheetI.Range["F" + (i + Aa).ToString()].Text = Interface_HardwareAddress[i].Value;
                        }
                    }
                    worksheetI.Range["G1"].Value = "Gateway";
                    if (Interface_Gateway.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Gateway.Count; i++)
                        {
                            worksheetI.Range["G" + (i + Aa).ToString()].Text = Interface_Gateway[i].Value;
                        }
                    }
                    worksheetI.Range["H1"].Value = "Domainnamesystem";
                    if (Interface_Domainnamesystem.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Domainnamesystem.Count; i++)
                        {
                            worksheetI.Range["H" + (i + Aa).ToString()].Text = Interface_Domainnamesystem[i].Value;
                        }
                    }
                    worksheetI.Range["I1"].Value = "Subnetmask";
                    if (Interface_Subnetmask.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Subnetmask.Count; i++)
                        {
                            worksheetI.Range["I" + (i + Aa).ToString()].Text = Interface_Subnetmask[i].Value;
                        }
                    }
                    worksheetI.Range["J1"].Value = "Ports";
                    if (Interface_Ports.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Ports.Count; i++)
                        {
                            worksheetI.Range["J" + (i + Aa).ToString()].Text = Interface_Ports[i].Value;
                        }
                    }
                    worksheetI.Range["K1"].Value = "Optionen";
                    if (Interface_Options.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Options.Count; i++)
                        {
                            worksheetI.Range["K" + (i + Aa).ToString()].Text = Interface_Options[i].Value;
                        }
                    }
                    worksheetI.Range["L1"].Value = "Tag";
                    if (Interface_Tag.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Tag.Count; i++)
                        {
                            worksheetI.Range["L" + (i + Aa).ToString()].Text = Interface_Tag[i].Value;
                        }
                    }
                    worksheetI.Range["M1"].Value = "Gruppe";
                    if (Interface_Group.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Group.Count; i++)
                        {
                            worksheetI.Range["M" + (i + Aa).ToString()].Text = Interface_Group[i].Value;
                        }
                    }
                    worksheetI.Range["N1"].Value = "Login";
                    if (Interface_Login.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Login.Count; i++)
                        {
                            worksheetI.Range["N" + (i + Aa).ToString()].Text = Interface_Login[i].Value;
                        }
                    }
                    worksheetI.Range["O1"].Value = "Markierung";
                    if (Interface_Mark.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Mark.Count; i++)
                        {
                            worksheetI.Range["O" + (i + Aa).ToString()].Text = Interface_Mark[i].Value;
                        }
                    }
                    worksheetI.Range["P1"].Value = "Notiz";
                    if (Interface_Note.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Note.Count; i++)
                        {
                            worksheetI.Range["P" + (i + Aa).ToString()].Text = Interface_Note[i].Value;
                        }
                    }
                    worksheetI.Range["Q1"].Value = "Kommentar";
                    if (Interface_Comment.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Interface_Comment.Count; i++)
                        {
                            worksheetI.Range["Q" + (i + Aa).ToString()].Text = Interface_Comment[i].Value;
                        }
                    }

                    // The Modul_IO sheet takes the five IO lists in columns A through E. The sheet
                    // name differs from the list prefix, so the lookup must keep the name Modul_IO
                    // used in the creation block.
                    Spire.Xls.Worksheet worksheetM = workbook.Worksheets["Modul_IO"];

                    worksheetM.Range["A1"].Value = "Vorzeichen";
                    if (IO_Key.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < IO_Key.Count; i++)
                        {
                            worksheetM.Range["A" + (i + Aa).ToString()].Text = IO_Key[i].Value;
                        }
                    }
                    worksheetM.Range["B1"].Value = "Funktion";
                    if (IO_Function.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < IO_Function.Count; i++)
                        {
                            worksheetM.Range["B" + (i + Aa).ToString()].Text = IO_Function[i].Value;
                        }
                    }
                    worksheetM.Range["C1"].Value = "Typ";
                    if (IO_Type.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < IO_Type.Count; i++)
                        {
                            worksheetM.Range["C" + (i + Aa).ToString()].Text = IO_Type[i].Value;
                        }
                    }
                    worksheetM.Range["D1"].Value = "Notiz";
                    if (IO_Note.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < IO_Note.Count; i++)
                        {
                            worksheetM.Range["D" + (i + Aa).ToString()].Text = IO_Note[i].Value;
                        }
                    }
                    worksheetM.Range["E1"].Value = "Kommentar";
                    if (IO_Comment.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < IO_Comment.Count; i++)
                        {
                            worksheetM.Range["E" + (i + Aa).ToString()].Text = IO_Comment[i].Value;
                        }
                    }

                    // The Article sheet takes eleven lists in columns A through K.
                    // Manufacturer_Long goes to C and Manufacturer_Short to D.
                    Spire.Xls.Worksheet worksheetA = workbook.Worksheets["Article"];

                    worksheetA.Range["A1"].Value = "Produktgruppe";
                    if (Article_Group.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Group.Count; i++)
                        {
                            worksheetA.Range["A" + (i + Aa).ToString()].Text = Article_Group[i].Value;
                        }
                    }
                        // This header line belongs to the Article_Unit block. Column B gets the
                        // header even when Article_Unit is empty.
                        worksheetA.Range["B1"].Value = "Einheit";
                    if (Article_Unit.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Unit.Count; i++)
                        {
                            worksheetA.Range["B" + (i + Aa).ToString()].Text = Article_Unit[i].Value;
                        }
                    }
                    worksheetA.Range["C1"].Value = "Hersteller";
                    if (Article_Manufacturer_Long.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Manufacturer_Long.Count; i++)
                        {
                            worksheetA.Range["C" + (i + Aa).ToString()].Text = Article_Manufacturer_Long[i].Value;
                        }
                    }
                    worksheetA.Range["D1"].Value = "Hersteller kurz";
                    if (Article_Manufacturer_Short.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Manufacturer_Short.Count; i++)
                        {
                            worksheetA.Range["D" + (i + Aa).ToString()].Text = Article_Manufacturer_Short[i].Value;
                        }
                    }
                    worksheetA.Range["E1"].Value = "Lieferant";
                    if (Article_Supplier.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Supplier.Count; i++)
                        {
                            worksheetA.Range["E" + (i + Aa).ToString()].Text = Article_Supplier[i].Value;
                        }
                    }
                    worksheetA.Range["F1"].Value = "LV Positionsart";
                    if (Article_Tender_Type.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Tender_Type.Count; i++)
                        {
                            worksheetA.Range["F" + (i + Aa).ToString()].Text = Article_Tender_Type[i].Value;
                        }
                    }
                    worksheetA.Range["G1"].Value = "LV Bereich";
                    if (Article_Tender_Group.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Tender_Group.Count; i++)
                        {
                            worksheetA.Range["G" + (i + Aa).ToString()].Text = Article_Tender_Group[i].Value;
                        }
                    }
                    worksheetA.Range["H1"].Value = "Datei FUnktion";
                    if (Article_File_Function.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_File_Function.Count; i++)
                        {
                            worksheetA.Range["H" + (i + Aa).ToString()].Text = Article_File_Function[i].Value;
                        }
                    }
                    worksheetA.Range["I1"].Value = "Notiz";
                    if (Article_Note.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Note.Count; i++)
                        {
                            worksheetA.Range["I" + (i + Aa).ToString()].Text = Article_Note[i].Value;
                        }
                    }
                    worksheetA.Range["J1"].Value = "Kommentar";
                    if (Article_Comment.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Comment.Count; i++)
                        {
                            worksheetA.Range["J" + (i + Aa).ToString()].Text = Article_Comment[i].Value;
                        }
                    }
                    worksheetA.Range["K1"].Value = "Markierung";
                    if (Article_Mark.Count > 0)
                    {
                        int Aa = 2;
                        for (int i = 0; i < Article_Mark.Count; i++)
                        {
                            worksheetA.Range["K" + (i + Aa).ToString()].Text = Article_Mark[i].Value;
                        }
                    }

                    // ArticleFX works differently from the other sheets. Each Article_Fx element
                    // fills one whole row across sixteen columns, instead of each column coming
                    // from its own list. Here the cells within a row do belong together.
                    Spire.Xls.Worksheet worksheetF = workbook.Worksheets["ArticleFX"];
                    

                    // The sixteen headers are written before the data loop and do not depend on
                    // any list count. Column A is Group and columns B to P are FX1 to FX15 in
                    // order.
                    worksheetF.Range["A1"].Value = "Produktgruppe";
                    worksheetF.Range["B1"].Value = "FX1";
                    worksheetF.Range["C1"].Value = "FX2";
                    worksheetF.Range["D1"].Value = "FX3";
                    worksheetF.Range["E1"].Value = "FX4";
                    worksheetF.Range["F1"].Value = "FX5";
                    worksheetF.Range["G1"].Value = "FX6";
                    worksheetF.Range["H1"].Value = "FX7";
                    worksheetF.Range["I1"].Value = "FX8";
                    worksheetF.Range["J1"].Value = "FX9";
                    worksheetF.Range["K1"].Value = "FX10";
                    worksheetF.Range["L1"].Value = "FX11";
                    worksheetF.Range["M1"].Value = "FX12";
                    worksheetF.Range["N1"].Value = "FX13";
                    worksheetF.Range["O1"].Value = "FX14";
                    worksheetF.Range["P1"].Value = "FX15";
                    if (Article_Group.Count > 0)
                    {
                        // The row counter works as on the other sheets: element i of Article_Fx
                        // goes to row i + 2. The first element therefore fills A2 through P2, and
                        // the fifth fills A6 through P6.
                        int Aa = 2;
                        // The loop bound is Article_Fx.Count, so every element in that list is
                        // written whenever this block runs.
                        for (int i = 0; i < Article_Fx.Count; i++)
                        {
                            // Each of the sixteen assignments reads one property of the same
                            // element. Column A gets Group, and column B plus n gets FX(n+1), up
                            // to P for FX15.
                            worksheetF.Range["A" + (i + Aa).ToString()].Text = Article_Fx[i].Group;
                            worksheetF.Range["B" + (i + Aa).ToString()].Text = Article_Fx[i].FX1;
                            worksheetF.Range["C" + (i + Aa).ToString()].Text = Article_Fx[i].FX2;
                            worksheetF.Range["D" + (i + Aa).ToString()].Text = Article_Fx[i].FX3;
                            worksheetF.Range["E" + (i + Aa).ToString()].Text = Article_Fx[i].FX4;
                            worksheetF.Range["F" + (i + Aa).ToString()].Text = Article_Fx[i].FX5;
                            worksheetF.Range["G" + (i + Aa).ToString()].Text = Article_Fx[i].FX6;
                            worksheetF.Range["H" + (i + Aa).ToString()].Text = Article_Fx[i].FX7;
                            worksheetF.Range["I" + (i + Aa).ToString()].Text = Article_Fx[i].FX8;
                            worksheetF.Range["J" + (i + Aa).ToString()].Text = Article_Fx[i].FX9;
                            worksheetF.Range["K" + (i + Aa).ToString()].Text = Article_Fx[i].FX10;
                            worksheetF.Range["L" + (i + Aa).ToString()].Text = Article_Fx[i].FX11;
                            worksheetF.Range["M" + (i + Aa).ToString()].Text = Article_Fx[i].FX12;
                            worksheetF.Range["N" + (i + Aa).ToString()].Text = Article_Fx[i].FX13;
                            worksheetF.Range["O" + (i + Aa).ToString()].Text = Article_Fx[i].FX14;
                            worksheetF.Range["P" + (i + Aa).ToString()].Text = Article_Fx[i].FX15;
                        }
                    }


                    // Formulas are recalculated after all data cells are written and before
                    // saving. Any formulas in the template are therefore saved with values that
                    // reflect the exported lists.
                    workbook.CalculateAllValue();
                    // Saving to the same path it was loaded from replaces the template copy with
                    // the filled workbook. If this call throws, the file at the path is the plain
                    // template copy.
                    workbook.SaveToFile(saveFileDialog.FileName);
                    // Both texts come from the language converter by key. Only an explicit Yes
                    // opens the file. Any other answer ends the export, and the file stays saved.
                    if (BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), BELDANOR.StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                    {
                        // This inner try is separate from the outer one. A failure to open the
                        // file happens after the export is complete, so it should not show the
                        // export error box.
                        try
                        {
                            // UseShellExecute makes the operating system open the .xlsx with
                            // whatever program is registered for that type, instead of trying to
                            // run the file as an executable.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(saveFileDialog.FileName)
                            {
                                UseShellExecute = true
                            });
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                        }
                    };

                    //Dispose all Information
                    GC.Collect();

                }

            }
            catch (Exception  r)
            {
                // The cursor is cleared here so the error box appears with a normal pointer. The
                // message is the exception's own text, so the user sees the cause as the throwing
                // call reported it.
                System.Windows.Input.Mouse.OverrideCursor = null;
                // The box is titled Export and offers only OK. After it closes the handler
                // returns, and any partly written target file stays on disk.
                MessageBox.Show(r.Message, "Export", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // This line runs after a successful export, after a cancelled dialog and after a
            // handled exception. The cursor is therefore always reset when the handler ends
            // normally, even on paths that never set the wait cursor.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

    }
}
