/*
 * Exports the article database to an Excel workbook built from a template. The source string picks
 * either the local or the server SQLite file; all articles are read, sorted and optionally
 * filtered by long manufacturer name. Then, for each remaining article, its datapoints, wires,
 * interfaces and additional articles are collected into four side lists. After the user picks a
 * target file, the template is copied there and five sheets are filled row by row from row 2. The
 * file is saved and the user may open it. Any exception ends in an error box, and the wait cursor
 * is cleared at the very end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.RightsManagement;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MahApps.Metro.IconPacks;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using BELDANOR.DragDrop;
using System.Windows.Media.TextFormatting;
using BELDANOR.Converters;

namespace BELDANOR.Docks
{
    public partial class Articledatabase : Page, System.ComponentModel.INotifyPropertyChanged, IDropTarget
    {

        #region ####################### E X P O R T Database ##########################
        /// <summary>
        /// Writes the chosen database to a user-selected .xlsx file. _source must be exactly
        /// "DatabaseLocal" or "DatabaseServer". Any other value leaves every list empty, yet the
        /// dialog still appears and the template is copied and saved with no data rows. A null
        /// _manufacturer exports all articles; any other value keeps only articles whose
        /// Manufacturer_Long equals it exactly.
        /// </summary>
        public void BELDANOR25_Export(string _source, string _manufacturer)
        {
            // One try covers reading, the dialog, file handling and writing, so a failure at any
            // step shows the same error box and stops the rest of the export.
            try
            {
                // la holds the main articles; ladd, ldp, lw and li collect the related rows of
                // every article in la. They start empty so that an unknown _source still reaches
                // the export with nothing to write.
                List<Classes.Article> la = new List<Classes.Article>();
                List<Classes.Article> ladd = new List<Classes.Article>();
                List<Datapoint> ldp = new List<Datapoint>();
                List<Wire> lw = new List<Wire>();
                List<BELDANOR.Classes.Interface> li = new List<BELDANOR.Classes.Interface>();

                // String comparison is ordinal and case-sensitive, so "databaselocal" matches
                // neither branch.
                if (_source == "DatabaseLocal")
                {
                    // The database path is the local resource folder plus the fixed relative path
                    // Article\Database.db3; the server branch uses the same relative path under
                    // the server resource folder.
                    la = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();

                    // Sorting happens before filtering, and Where keeps that order, so the
                    // Articles sheet lists rows in the order Sort returns.
                    la = Sort(la);
                    if (_manufacturer != null)
                    {
                        // Plain == on strings, so a manufacturer differing only in case or
                        // trailing spaces is filtered out.
                        la = la.Where(x => x.Manufacturer_Long == _manufacturer).ToList();
                    }

                    // Four separate reads run per article, so 100 articles cause 400 reads plus
                    // the first one. Each read's results are appended in article order, so the
                    // related sheets follow the same article order as the Articles sheet.
                    foreach (Classes.Article article in la)
                    {
                        // The article ID is passed as a string, the form the ReadData_* methods
                        // take here.
                        ldp.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                        lw.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                        li.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                        ladd.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                    }
                }

                // This is a separate if rather than else-if. The two literals cannot both equal
                // _source, so at most one branch runs.
                if (_source == "DatabaseServer")
                {
                    la = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();

                    la = Sort(la);
                    if (_manufacturer != null)
                    {
                        la = la.Where(x => x.Manufacturer_Long == _manufacturer).ToList();
                    }

                    // Same per-article gathering as the local branch, but against the server
                    // database file.
                    foreach (Classes.Article article in la)
                    {
                        ldp.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                        lw.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                        li.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                        ladd.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", article.ArticleID.ToString()).ToList());
                    }
                }

                // The template is looked up relative to the application's base directory, not the
                // working directory. The code expects it to contain sheets named Articles,
                // Additionals, Datapoints, Wires and Interfaces.
                string sourceFileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates\\Articles.xlsx");

                // A Windows Forms save dialog is used from this WPF page; the using block disposes
                // it once the export or the cancel is done.
                using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog()
                {
                    Title = "Export",
                    FileName = "Articledatabase",
                    InitialDirectory = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Desktop"),
                    Filter = "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx",
                    FilterIndex = 1,
                    DefaultExt = ".xlsx",
                    RestoreDirectory = true
                })
                {
                    // Cancel skips all file work; the cursor reset after the try block still runs,
                    // even though no wait cursor was set.
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The wait cursor is set only after the user confirms a target, so it is
                        // not shown while the dialog is open.
                        Mouse.OverrideCursor = Cursors.Wait;

                        // File.Copy without an overwrite flag throws if the target exists. The
                        // existing file is therefore deleted first, after the dialog has let the
                        // user choose to replace it.
                        if (File.Exists(sfd.FileName))
                        {
                            File.Delete(sfd.FileName);
                        }
                        
                        // Copying the template keeps its header row and formatting; only the copy
                        // is loaded and filled.
                        File.Copy(sourceFileName, sfd.FileName);
                        
                        Workbook workbook1 = new Workbook();
                        workbook1.LoadFromFile(sfd.FileName);

                        Worksheet ws1 = workbook1.Worksheets["Articles"];

                        // Data starts at row 2 so the template's header row stays untouched. Row
                        // number is i + 2: the first article goes to row 2, the sixth (i = 5) to
                        // row 7.
                        int row1 = 2;
                        for (int i = 0; i < la.Count; i++)
                        {
                            int myrow = i + row1;
                            // Cell addresses are built by joining the column letter with the row
                            // number, e.g. "A" + 2 gives "A2". Every value goes in as text through
                            // RichText, so IDs and quantities are stored as strings.
                            ws1.Range["A" + myrow].RichText.Text = la[i].ArticleID.ToString();
                            // Columns B and E are written as empty strings, overwriting anything
                            // the template had in those cells for this row.
                            ws1.Range["B" + myrow].RichText.Text = "";
                            ws1.Range["C" + myrow].RichText.Text = la[i].LinkID;
                            ws1.Range["D" + myrow].RichText.Text = la[i].MakroID;
                            ws1.Range["E" + myrow].RichText.Text = "";
                            ws1.Range["F" + myrow].RichText.Text = la[i].Name;
                            ws1.Range["G" + myrow].RichText.Text = la[i].Description;
                            ws1.Range["H" + myrow].RichText.Text = la[i].Manufacturer_Long;
                            ws1.Range["I" + myrow].RichText.Text = la[i].Manufacturer_Short;
                            ws1.Range["J" + myrow].RichText.Text = la[i].Supplier;
                            ws1.Range["K" + myrow].RichText.Text = la[i].Group;
                            // A true OnSite becomes "1" and a false one an empty cell; the same
                            // pattern is used for Hidden and Consumer on the other sheets.
                            ws1.Range["L" + myrow].RichText.Text = la[i].OnSite ? "1" : "";
                            ws1.Range["M" + myrow].RichText.Text = la[i].EAN;
                            ws1.Range["N" + myrow].RichText.Text = la[i].OrderNumber;
                            ws1.Range["O" + myrow].RichText.Text = la[i].Quantity.ToString();
                            ws1.Range["P" + myrow].RichText.Text = la[i].Unit;
                            ws1.Range["Q" + myrow].RichText.Text = la[i].Tender_Group;
                            ws1.Range["R" + myrow].RichText.Text = la[i].Tender_Type;
                            ws1.Range["S" + myrow].RichText.Text = la[i].Tender_Short;
                            ws1.Range["T" + myrow].RichText.Text = la[i].Tender_Long;
                            ws1.Range["U" + myrow].RichText.Text = la[i].Editor;
                            ws1.Range["V" + myrow].RichText.Text = la[i].EditorDate;
                            ws1.Range["W" + myrow].RichText.Text = la[i].Creator;
                            ws1.Range["X" + myrow].RichText.Text = la[i].CreatorDate;
                            ws1.Range["Y" + myrow].RichText.Text = la[i].Mark;
                            ws1.Range["Z" + myrow].RichText.Text = la[i].File_Function_1;
                            ws1.Range["AA" + myrow].RichText.Text = la[i].File_Path_1;
                            ws1.Range["AB" + myrow].RichText.Text = la[i].File_Function_2;
                            ws1.Range["AC" + myrow].RichText.Text = la[i].File_Path_2;
                            ws1.Range["AD" + myrow].RichText.Text = la[i].File_Function_3;
                            ws1.Range["AE" + myrow].RichText.Text = la[i].File_Path_3;
                            ws1.Range["AF" + myrow].RichText.Text = la[i].File_Function_4;
                            ws1.Range["AG" + myrow].RichText.Text = la[i].File_Path_4;
                            ws1.Range["AH" + myrow].RichText.Text = la[i].FX1;
                            ws1.Range["AI" + myrow].RichText.Text = la[i].FX2;
                            ws1.Range["AJ" + myrow].RichText.Text = la[i].FX3;
                            ws1.Range["AK" + myrow].RichText.Text = la[i].FX4;
                            ws1.Range["AL" + myrow].RichText.Text = la[i].FX5;
                            ws1.Range["AM" + myrow].RichText.Text = la[i].FX6;
                            ws1.Range["AN" + myrow].RichText.Text = la[i].FX7;
                            ws1.Range["AO" + myrow].RichText.Text = la[i].FX8;
                            ws1.Range["AP" + myrow].RichText.Text = la[i].FX9;
                            ws1.Range["AQ" + myrow].RichText.Text = la[i].FX10;
                            ws1.Range["AR" + myrow].RichText.Text = la[i].FX11;
                            ws1.Range["AS" + myrow].RichText.Text = la[i].FX12;
                            ws1.Range["AT" + myrow].RichText.Text = la[i].FX13;
                            ws1.Range["AU" + myrow].RichText.Text = la[i].FX14;
                            ws1.Range["AV" + myrow].RichText.Text = la[i].FX15;
                            ws1.Range["AW" + myrow].RichText.Text = la[i].Comment;
                            ws1.Range["AX" + myrow].RichText.Text = la[i].Note;
                        }

                        // Additionals uses the Articles column layout, except column A holds the
                        // row's PageID and column B its ArticleID.
                        Worksheet ws2 = workbook1.Worksheets["Additionals"];

                        // Again rows start at 2. The index runs over all gathered additionals
                        // across every exported article, not per article.
                        int row2 = 2;
                        for (int i = 0; i < ladd.Count; i++)
                        {
                            int myrow = i + row2;
                            ws2.Range["A" + myrow].RichText.Text = ladd[i].PageID.ToString();
                            ws2.Range["B" + myrow].RichText.Text = ladd[i].ArticleID.ToString();
                            ws2.Range["C" + myrow].RichText.Text = ladd[i].LinkID;
                            ws2.Range["D" + myrow].RichText.Text = ladd[i].MakroID;
                            ws2.Range["E" + myrow].RichText.Text = "";
                            ws2.Range["F" + myrow].RichText.Text = ladd[i].Name;
                            ws2.Range["G" + myrow].RichText.Text = ladd[i].Description;
                            ws2.Range["H" + myrow].RichText.Text = ladd[i].Manufacturer_Long;
                            ws2.Range["I" + myrow].RichText.Text = ladd[i].Manufacturer_Short;
                            ws2.Range["J" + myrow].RichText.Text = ladd[i].Supplier;
                            ws2.Range["K" + myrow].RichText.Text = ladd[i].Group;
                            ws2.Range["L" + myrow].RichText.Text = ladd[i].OnSite ? "1" : "";
                            ws2.Range["M" + myrow].RichText.Text = ladd[i].EAN;
                            ws2.Range["N" + myrow].RichText.Text = ladd[i].OrderNumber;
                            ws2.Range["O" + myrow].RichText.Text = ladd[i].Quantity.ToString();
                            ws2.Range["P" + myrow].RichText.Text = ladd[i].Unit;
                            ws2.Range["Q" + myrow].RichText.Text = ladd[i].Tender_Group;
                            ws2.Range["R" + myrow].RichText.Text = ladd[i].Tender_Type;
                            ws2.Range["S" + myrow].RichText.Text = ladd[i].Tender_Short;
                            ws2.Range["T" + myrow].RichText.Text = ladd[i].Tender_Long;
                            ws2.Range["U" + myrow].RichText.Text = ladd[i].Editor;
                            ws2.Range["V" + myrow].RichText.Text = ladd[i].EditorDate;
                            ws2.Range["W" + myrow].RichText.Text = ladd[i].Creator;
                            ws2.Range["X" + myrow].RichText.Text = ladd[i].CreatorDate;
                            ws2.Range["Y" + myrow].RichText.Text = ladd[i].Mark;
                            ws2.Range["Z" + myrow].RichText.Text = ladd[i].File_Function_1;
                            ws2.Range["AA" + myrow].RichText.Text = ladd[i].File_Path_1;
                            ws2.Range["AB" + myrow].RichText.Text = ladd[i].File_Function_2;
                            ws2.Range["AC" + myrow].RichText.Text = ladd[i].File_Path_2;
                            ws2.Range["AD" + myrow].RichText.Text = ladd[i].File_Function_3;
                            ws2.Range["AE" + myrow].RichText.Text = ladd[i].File_Path_3;
                            ws2.Range["AF" + myrow].RichText.Text = ladd[i].File_Function_4;
                            ws2.Range["AG" + myrow].RichText.Text = ladd[i].File_Path_4;
                            ws2.Range["AH" + myrow].RichText.Text = ladd[i].FX1;
                            ws2.Range["AI" + myrow].RichText.Text = ladd[i].FX2;
                            ws2.Range["AJ" + myrow].RichText.Text = ladd[i].FX3;
                            ws2.Range["AK" + myrow].RichText.Text = ladd[i].FX4;
                            ws2.Range["AL" + myrow].RichText.Text = ladd[i].FX5;
                            ws2.Range["AM" + myrow].RichText.Text = ladd[i].FX6;
                            ws2.Range["AN" + myrow].RichText.Text = ladd[i].FX7;
                            ws2.Range["AO" + myrow].RichText.Text = ladd[i].FX8;
                            ws2.Range["AP" + myrow].RichText.Text = ladd[i].FX9;
                            ws2.Range["AQ" + myrow].RichText.Text = ladd[i].FX10;
                            ws2.Range["AR" + myrow].RichText.Text = ladd[i].FX11;
                            ws2.Range["AS" + myrow].RichText.Text = ladd[i].FX12;
                            ws2.Range["AT" + myrow].RichText.Text = ladd[i].FX13;
                            ws2.Range["AU" + myrow].RichText.Text = ladd[i].FX14;
                            ws2.Range["AV" + myrow].RichText.Text = ladd[i].FX15;
                            ws2.Range["AW" + myrow].RichText.Text = ladd[i].Comment;
                            ws2.Range["AX" + myrow].RichText.Text = ladd[i].Note;
                        }

                        // The Datapoints sheet has its own layout. Columns E, I, J, L, Q and T
                        // through X are written empty and hold no data from this export.
                        Worksheet ws3 = workbook1.Worksheets["Datapoints"];

                        int row3 = 2;
                        for (int i = 0; i < ldp.Count; i++)
                        {
                            int myrow = i + row3;
                            ws3.Range["A" + myrow].RichText.Text = ldp[i].PageID.ToString();
                            ws3.Range["B" + myrow].RichText.Text = ldp[i].DatapointID.ToString();
                            // Key and Counter go through ToString here, while the Wires and
                            // Interfaces sheets write their Key and Counter directly as strings.
                            ws3.Range["C" + myrow].RichText.Text = ldp[i].Key.ToString();
                            ws3.Range["D" + myrow].RichText.Text = ldp[i].Counter.ToString();
                            ws3.Range["E" + myrow].RichText.Text = "";
                            ws3.Range["F" + myrow].RichText.Text = ldp[i].Type;
                            ws3.Range["G" + myrow].RichText.Text = ldp[i].Communication;
                            ws3.Range["H" + myrow].RichText.Text = ldp[i].Signal;
                            ws3.Range["I" + myrow].RichText.Text = "";
                            ws3.Range["J" + myrow].RichText.Text = "";
                            ws3.Range["K" + myrow].RichText.Text = ldp[i].LVB;
                            ws3.Range["L" + myrow].RichText.Text = "";
                            ws3.Range["M" + myrow].RichText.Text = ldp[i].Function;
                            ws3.Range["N" + myrow].RichText.Text = ldp[i].FunctionShort;
                            ws3.Range["O" + myrow].RichText.Text = ldp[i].FunctionLong;
                            ws3.Range["P" + myrow].RichText.Text = ldp[i].MakroID;
                            ws3.Range["Q" + myrow].RichText.Text = "";
                            ws3.Range["R" + myrow].RichText.Text = ldp[i].Function_Name;
                            ws3.Range["S" + myrow].RichText.Text = ldp[i].Function_Note;
                            ws3.Range["T" + myrow].RichText.Text = "";
                            ws3.Range["U" + myrow].RichText.Text = "";
                            ws3.Range["V" + myrow].RichText.Text = "";
                            ws3.Range["W" + myrow].RichText.Text = "";
                            ws3.Range["X" + myrow].RichText.Text = "";
                            ws3.Range["Y" + myrow].RichText.Text = ldp[i].Note;
                            ws3.Range["Z" + myrow].RichText.Text = ldp[i].Comment;
                            ws3.Range["AA" + myrow].RichText.Text = ldp[i].Option;
                            ws3.Range["AB" + myrow].RichText.Text = ldp[i].Hidden ? "1" : "";
                            ws3.Range["AC" + myrow].RichText.Text = ldp[i].Mark;
                        }

                        // Each wire becomes one row. Current and Power are converted with
                        // ToString; the other fields are written as they are.
                        Worksheet ws4 = workbook1.Worksheets["Wires"];

                        int row4 = 2;
                        for (int i = 0; i < lw.Count; i++)
                        {
                            int myrow = i + row4;
                            ws4.Range["A" + myrow].RichText.Text = lw[i].PageID.ToString();
                            ws4.Range["B" + myrow].RichText.Text = lw[i].WireID.ToString();
                            ws4.Range["C" + myrow].RichText.Text = lw[i].Key;
                            ws4.Range["D" + myrow].RichText.Text = lw[i].Counter;
                            ws4.Range["E" + myrow].RichText.Text = lw[i].Function;
                            ws4.Range["F" + myrow].RichText.Text = "";
                            ws4.Range["G" + myrow].RichText.Text = lw[i].Type;
                            ws4.Range["H" + myrow].RichText.Text = lw[i].Gauge;
                            ws4.Range["I" + myrow].RichText.Text = lw[i].Startpoint;
                            ws4.Range["J" + myrow].RichText.Text = lw[i].Consumer ? "1" : "";
                            ws4.Range["K" + myrow].RichText.Text = lw[i].Voltage;
                            ws4.Range["L" + myrow].RichText.Text = lw[i].Current.ToString();
                            ws4.Range["M" + myrow].RichText.Text = lw[i].Power.ToString();
                            ws4.Range["N" + myrow].RichText.Text = lw[i].Distance;
                            ws4.Range["O" + myrow].RichText.Text = lw[i].ConnectionPoints;
                            ws4.Range["P" + myrow].RichText.Text = lw[i].Note;
                            ws4.Range["Q" + myrow].RichText.Text = lw[i].Comment;
                            ws4.Range["R" + myrow].RichText.Text = lw[i].Mark;
                        }

                        // Interfaces fill columns A through T: network settings such as address,
                        // gateway, subnet mask and the two DNS fields, then group, ports, options
                        // and login text.
                        Worksheet ws5 = workbook1.Worksheets["Interfaces"];

                        int row5 = 2;
                        for (int i = 0; i < li.Count; i++)
                        {
                            int myrow = i + row5;
                            ws5.Range["A" + myrow].RichText.Text = li[i].PageID.ToString();
                            ws5.Range["B" + myrow].RichText.Text = li[i].InterfaceID.ToString();
                            ws5.Range["C" + myrow].RichText.Text = li[i].Key;
                            ws5.Range["D" + myrow].RichText.Text = li[i].Counter;
                            ws5.Range["E" + myrow].RichText.Text = li[i].Type;
                            ws5.Range["F" + myrow].RichText.Text = li[i].Protocol;
                            ws5.Range["G" + myrow].RichText.Text = li[i].Alias;
                            ws5.Range["H" + myrow].RichText.Text = li[i].Address;
                            ws5.Range["I" + myrow].RichText.Text = li[i].HardwareAddress;
                            ws5.Range["J" + myrow].RichText.Text = li[i].Gateway;
                            ws5.Range["K" + myrow].RichText.Text = li[i].Subnetmask;
                            ws5.Range["L" + myrow].RichText.Text = li[i].Domainnamesystem_1;
                            ws5.Range["M" + myrow].RichText.Text = li[i].Domainnamesystem_2;
                            ws5.Range["N" + myrow].RichText.Text = li[i].Group;
                            ws5.Range["O" + myrow].RichText.Text = li[i].Ports;
                            ws5.Range["P" + myrow].RichText.Text = li[i].Options;
                            ws5.Range["Q" + myrow].RichText.Text = li[i].Login;
                            ws5.Range["R" + myrow].RichText.Text = li[i].Note;
                            ws5.Range["S" + myrow].RichText.Text = li[i].Comment;
                            ws5.Range["T" + myrow].RichText.Text = li[i].Mark;
                        }

                        // The filled copy is saved over itself under the name chosen in the
                        // dialog.
                        workbook1.SaveToFile(sfd.FileName);

                        // The title and question come from language keys through the converter, so
                        // the dialog text follows the current UI language.
                        if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                        {
                            // A failed launch is ignored on purpose, e.g. when no application is
                            // registered for .xlsx. The export already succeeded, so only the
                            // opening is skipped.
                            try
                            {
                                // UseShellExecute must be true so the operating system opens the
                                // file with its associated program; without it the .xlsx path
                                // would be started as an executable.
                                var psi = new ProcessStartInfo(sfd.FileName)
                                {
                                    UseShellExecute = true
                                };
                                Process.Start(psi);
                            }
                            catch (System.ComponentModel.Win32Exception) { }
                        }

                        // Forces a full garbage collection once the saved workbook is no longer
                        // needed, so its memory is reclaimed now rather than at some later point.
                        GC.Collect();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message shows ex.ToString(), so the user sees the exception type, message
                // and stack trace. Nothing is retried, and a partly written target file may remain
                // on disk.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
            
            // This runs after the try/catch, so the cursor is reset after success, after cancel
            // and after a handled error alike.
            Mouse.OverrideCursor = null;
        }

        #endregion ####################### E X P O R T Database ##########################
    }
}
