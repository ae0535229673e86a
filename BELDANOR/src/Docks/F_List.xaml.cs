/*
 * Loads function-name lists from three Excel workbooks into three grids on a WPF page: a local
 * FL_Data.xlsx, a server FL_Data.xlsx and a project BA-Fl.xlsx. It can also turn an XML .config
 * function list into a new FL_Data.xlsx built from a template. Each loader opens its workbook with
 * Spire.Xls and reads column A of the FL2005, FL2005BW and FL2021 sheets from row 6 down. It then
 * zips the three lists into FL_Grid_Display rows, hands the raw lists to G_DropCache.G and rebinds
 * its grid. The constructor runs all three loaders, each Update button reruns one of them, and
 * each Excel button opens a workbook in its associated application. The converter parses Function
 * elements into the OLD_ classes, remaps their attributes onto F_List_2005 and F_List_2021 objects
 * with blank leading fields, and writes them row by row into the template copy. The loaders,
 * Clear_Project and the converter catch their own exceptions, so failures inside them do not
 * propagate to the caller.
 */
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using BELDANOR.StyleMessageBox;
using static BELDANOR.Classes.IF_FUNCTIONLIST;
using BELDANOR.Converters;

namespace BELDANOR.Docks
{
    public partial class F_List : Page
    {
        /// <summary>
        /// Turns the key "LANG.IC.Error" into the title of every error box on this page; all three
        /// XMessageBox.Show calls below go through this instance.
        /// </summary>
        LanguageConverter if_languageConverter = new LanguageConverter();

        /// <summary>
        /// Rows bound to Grid_Server_FL. Set_Server_Data assigns a new list instead of clearing
        /// this one, so anything still holding the old reference keeps the old rows.
        /// </summary>
        public List<FL_Grid_Display> Server_FL_Grid_Display { get; set; } = new List<FL_Grid_Display>();
        /// <summary>
        /// Rows bound to Grid_Local_FL and rebuilt by Set_Local_Data. There is one row per list
        /// index, so the count equals the longest of the three sheet lists.
        /// </summary>
        public List<FL_Grid_Display> Local_FL_Grid_Display { get; set; } = new List<FL_Grid_Display>();
        /// <summary>
        /// Rows bound to Grid_Project_FL. Set_Project_Data rebuilds them from the project workbook
        /// and Clear_Project replaces them with an empty list.
        /// </summary>
        public List<FL_Grid_Display> Project_FL_Grid_Display { get; set; } = new List<FL_Grid_Display>();

        /// <summary>
        /// Fills all three grids at construction. Each loader traps its own exceptions, so a
        /// missing or broken local workbook does not stop the server and project grids from
        /// loading.
        /// </summary>
        public F_List()
        {
            // Must run before the loaders, which set ItemsSource on the named grids; those fields
            // are only assigned once InitializeComponent has built the XAML tree.
            InitializeComponent();

            Set_Local_Data();
            Set_Server_Data();
            Set_Project_Data();
        }

        /// <summary>
        /// Reads the local FL_Data.xlsx from the System folder under
        /// G_Settings.G.Pfad_ResourcenXLocal and rebuilds Local_FL_Grid_Display and the three
        /// *_Local lists in G_DropCache.G. When the file is absent the lists stay empty, so the
        /// cache receives empty lists and the grid shows no rows. If reading the workbook throws,
        /// the catch ends the method silently. At that point Local_FL_Grid_Display may already be a
        /// new empty or partial list, while the grid still shows the previous one and the cache is
        /// unchanged.
        /// </summary>
        public void Set_Local_Data()
        {
            try
            {
                // One list per sheet, each holding that sheet's non-empty column A texts in row
                // order with blank rows dropped.
                List<string> lstFL2005 = new List<string>();
                List<string> lstFL2005BW = new List<string>();
                List<string> lstFL2021 = new List<string>();

                int rowCount;
                // Replaced before the file check, so a reload never appends to the previous rows.
                Local_FL_Grid_Display = new List<FL_Grid_Display>();

                // Only the existence of the file is tested. A file that cannot be opened or read
                // raises an exception, which lands in the catch at the end.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + @"\System\FL_Data.xlsx"))
                {
                    Workbook workbookTemp = new Workbook();
                    workbookTemp.LoadFromFile(G_Settings.G.Pfad_ResourcenXLocal + @"\System\FL_Data.xlsx");
                    // Recalculates formulas so that DisplayedText below reflects current formula
                    // results for computed cells.
                    workbookTemp.CalculateAllValue();

                    // All three sheets are scanned the same way, starting in column A at row 6.
                    Worksheet ws_FL = workbookTemp.Worksheets["FL2005"];
                    // colPosition is the offset added to the start row 6, so it steps through
                    // rows, not columns.
                    int colPosition = 0;
                    int colPos_Start_VDI = 6;
                    // Counts consecutive empty cells; the scan ends when this reaches 5.
                    int emptyListCount = 0;
                    // Stops after five empty cells in a row. Example: rows 6 and 7 filled, 8
                    // empty, 9 filled and 10 to 14 empty give three entries (rows 6, 7, 9), and
                    // row 14 is the last cell read. Gaps of up to four blank rows are skipped
                    // without a placeholder, so list indexes no longer match sheet rows.
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        // A null DisplayedText counts as an empty cell, which keeps cellText
                        // non-null for the Length test.
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            // Any filled cell resets the empty counter, so only an unbroken run of
                            // five blanks ends the sheet.
                            lstFL2005.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }
                    // Same scan for FL2005BW. Both counters are reset, so this sheet also starts
                    // at row 6 and carries no trailing blanks over from FL2005.
                    ws_FL = workbookTemp.Worksheets["FL2005BW"];
                    colPosition = 0;
                    colPos_Start_VDI = 6;
                    emptyListCount = 0;
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            lstFL2005BW.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }
                    // Same scan for FL2021, again starting at row 6 with a fresh empty count.
                    ws_FL = workbookTemp.Worksheets["FL2021"];
                    colPosition = 0;
                    colPos_Start_VDI = 6;
                    emptyListCount = 0;
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            // The text is kept exactly as displayed, with no trimming, so a cell
                            // holding only spaces still counts as filled.
                            lstFL2021.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }


                    // Starting from int.MinValue, the three Math.Max calls leave the largest list
                    // count. Example: counts 12, 0 and 9 give 12 rows; an all-empty workbook gives
                    // 0 rows.
                    rowCount = int.MinValue;
                    rowCount = Math.Max(rowCount, lstFL2005.Count());
                    rowCount = Math.Max(rowCount, lstFL2005BW.Count());
                    rowCount = Math.Max(rowCount, lstFL2021.Count());

                    // Builds one display row per index, up to the longest list.
                    for (int n = 0; n < rowCount; n++)
                    {
                        FL_Grid_Display featuresTemp = new FL_Grid_Display();

                        // ElementAtOrDefault returns null past the end of a shorter list, so that
                        // column stays null in the row. With counts 12, 0 and 9, indexes 9 to 11
                        // set only NameFL05, and no row sets NameFL05BW.
                        if (lstFL2005.ElementAtOrDefault(n) != null) featuresTemp.NameFL05 = lstFL2005[n];
                        if (lstFL2005BW.ElementAtOrDefault(n) != null) featuresTemp.NameFL05BW = lstFL2005BW[n];
                        if (lstFL2021.ElementAtOrDefault(n) != null) featuresTemp.NameFL21 = lstFL2021[n];

                        Local_FL_Grid_Display.Add(featuresTemp);
                    }

                }

                // The cache is written only when G_DropCache.G exists; the grid is filled either
                // way. The cache receives these list instances, not copies.
                if (G_DropCache.G != null)
                {
                    G_DropCache.G.Datapoint_Function_Name_2005_Local = lstFL2005;
                    G_DropCache.G.Datapoint_Function_Name_2005BW_Local = lstFL2005BW;
                    G_DropCache.G.Datapoint_Function_Name_2021_Local = lstFL2021;
                }

                // Clearing ItemsSource first makes the grid drop its current rows and bind the new
                // list afresh. List<T> raises no change notifications, so rebinding is the way new
                // data reaches the grid.
                Grid_Local_FL.ItemsSource = null;
                // Hides the blank new-item row, so entries cannot be added through the grid.
                Grid_Local_FL.CanUserAddRows = false;
                Grid_Local_FL.ItemsSource = Local_FL_Grid_Display;
            }
            catch (Exception)
            {
                // The error is swallowed without any message, leaving the state described in the
                // method comment.
                return;
            }

        }
        /// <summary>
        /// Does the same as Set_Local_Data, but for the FL_Data.xlsx in the System folder under
        /// G_Settings.G.Pfad_ResourcenXServer, filling Server_FL_Grid_Display, Grid_Server_FL and
        /// the *_Server lists of G_DropCache.G. A missing file yields empty cache lists and an
        /// empty grid. An exception ends the method silently, leaving the grid and cache as they
        /// were while Server_FL_Grid_Display may already be a new list.
        /// </summary>
        public void Set_Server_Data()
        {
            try
            {
                List<string> lstFL2005 = new List<string>();
                List<string> lstFL2005BW = new List<string>();
                List<string> lstFL2021 = new List<string>();

                int rowCount;
                // Replaced up front, like the local list, so each reload starts from zero rows.
                Server_FL_Grid_Display = new List<FL_Grid_Display>();

                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\FL_Data.xlsx"))
                {
                    Workbook workbookTemp = new Workbook();
                    workbookTemp.LoadFromFile(G_Settings.G.Pfad_ResourcenXServer + @"\System\FL_Data.xlsx");
                    // Recalculates so that DisplayedText reflects current formula results.
                    workbookTemp.CalculateAllValue();

                    // FL2005 is scanned first, then FL2005BW and FL2021. Each scan runs down
                    // column A from row 6 until five consecutive blank cells.
                    Worksheet ws_FL = workbookTemp.Worksheets["FL2005"];
                    int colPosition = 0;
                    int colPos_Start_VDI = 6;
                    int emptyListCount = 0;
                    // Exits once five blanks follow each other; a non-empty cell in between sets
                    // the count back to zero.
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        // Null displayed text is treated as empty, so the Length check below
                        // cannot fail on it.
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            lstFL2005.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }
                    // Counters are reset for FL2005BW, so trailing blanks from the previous sheet
                    // do not count here.
                    ws_FL = workbookTemp.Worksheets["FL2005BW"];
                    colPosition = 0;
                    colPos_Start_VDI = 6;
                    emptyListCount = 0;
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            lstFL2005BW.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }
                    // Counters are reset for FL2021.
                    ws_FL = workbookTemp.Worksheets["FL2021"];
                    colPosition = 0;
                    colPos_Start_VDI = 6;
                    emptyListCount = 0;
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            lstFL2021.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }


                    // The row count is the longest of the three lists; an all-empty workbook gives
                    // 0 and no rows.
                    rowCount = int.MinValue;
                    rowCount = Math.Max(rowCount, lstFL2005.Count());
                    rowCount = Math.Max(rowCount, lstFL2005BW.Count());
                    rowCount = Math.Max(rowCount, lstFL2021.Count());

                    for (int n = 0; n < rowCount; n++)
                    {
                        FL_Grid_Display featuresTemp = new FL_Grid_Display();

                        // Shorter lists leave their property null for the indexes past their end.
                        if (lstFL2005.ElementAtOrDefault(n) != null) featuresTemp.NameFL05 = lstFL2005[n];
                        if (lstFL2005BW.ElementAtOrDefault(n) != null) featuresTemp.NameFL05BW = lstFL2005BW[n];
                        if (lstFL2021.ElementAtOrDefault(n) != null) featuresTemp.NameFL21 = lstFL2021[n];

                        Server_FL_Grid_Display.Add(featuresTemp);
                    }

                }

                // Only the *_Server cache lists are touched; the local and project entries keep
                // what their own loaders stored.
                if (G_DropCache.G != null)
                {
                    G_DropCache.G.Datapoint_Function_Name_2005_Server = lstFL2005;
                    G_DropCache.G.Datapoint_Function_Name_2005BW_Server = lstFL2005BW;
                    G_DropCache.G.Datapoint_Function_Name_2021_Server = lstFL2021;
                }

                // Rebinds by clearing and then assigning, as for the local grid.
                Grid_Server_FL.ItemsSource = null;
                Grid_Server_FL.CanUserAddRows = false;
                Grid_Server_FL.ItemsSource = Server_FL_Grid_Display;
            }
            catch (Exception)
            {
                return;
            }
        }
        /// <summary>
        /// Reads BA-Fl.xlsx from the XFilesProject folder under G_ProjectCache.G.Path, using the
        /// same three sheet scans as the other loaders. It fills Project_FL_Grid_Display,
        /// Grid_Project_FL and the *_Project cache lists. With no workbook present it binds an
        /// empty grid and stores empty lists, the same state Clear_Project produces when the cache
        /// exists.
        /// </summary>
        public void Set_Project_Data()
        {
            try
            {
                List<string> lstFL2005 = new List<string>();
                List<string> lstFL2005BW = new List<string>();
                List<string> lstFL2021 = new List<string>();

                int rowCount;
                // A fresh list, so an update never stacks rows on top of the previous load.
                Project_FL_Grid_Display = new List<FL_Grid_Display>();

                // The project file has a different name from the local and server ones. Its sheets
                // must still be named FL2005, FL2005BW and FL2021, with entries starting at row 6.
                if (File.Exists(G_ProjectCache.G.Path + @"\XFilesProject\BA-Fl.xlsx"))
                {
                    Workbook workbookTemp = new Workbook();
                    workbookTemp.LoadFromFile(G_ProjectCache.G.Path + @"\XFilesProject\BA-Fl.xlsx");
                    // Formula results are recalculated before the texts are read.
                    workbookTemp.CalculateAllValue();

                    // Reads column A from row 6 of each sheet; each scan ends after five blank
                    // cells in a row.
                    Worksheet ws_FL = workbookTemp.Worksheets["FL2005"];
                    int colPosition = 0;
                    int colPos_Start_VDI = 6;
                    int emptyListCount = 0;
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            lstFL2005.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }
                    // FL2005BW scan, with the offset and empty counter reset.
                    ws_FL = workbookTemp.Worksheets["FL2005BW"];
                    colPosition = 0;
                    colPos_Start_VDI = 6;
                    emptyListCount = 0;
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            lstFL2005BW.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }
                    // FL2021 scan, with the offset and empty counter reset.
                    ws_FL = workbookTemp.Worksheets["FL2021"];
                    colPosition = 0;
                    colPos_Start_VDI = 6;
                    emptyListCount = 0;
                    while (emptyListCount < 5)
                    {
                        string cellText = "";
                        if (ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText != null) cellText = ws_FL.Range["A" + (colPos_Start_VDI + colPosition)].DisplayedText;

                        if (cellText.Length > 0)
                        {
                            lstFL2021.Add(cellText);
                            emptyListCount = 0;
                        }
                        else emptyListCount++;

                        colPosition++;
                    }

                    // Takes the largest of the three counts; for example, 4, 7 and 7 give 7 rows.
                    rowCount = int.MinValue;
                    rowCount = Math.Max(rowCount, lstFL2005.Count());
                    rowCount = Math.Max(rowCount, lstFL2005BW.Count());
                    rowCount = Math.Max(rowCount, lstFL2021.Count());

                    for (int n = 0; n < rowCount; n++)
                    {
                        FL_Grid_Display featuresTemp = new FL_Grid_Display();

                        // Past the end of lstFL2005, ElementAtOrDefault yields null and NameFL05
                        // stays null. With counts 4, 7 and 7, indexes 4 to 6 have an empty first
                        // column.
                        if (lstFL2005.ElementAtOrDefault(n) != null) featuresTemp.NameFL05 = lstFL2005[n];
                        if (lstFL2005BW.ElementAtOrDefault(n) != null) featuresTemp.NameFL05BW = lstFL2005BW[n];
                        if (lstFL2021.ElementAtOrDefault(n) != null) featuresTemp.NameFL21 = lstFL2021[n];

                        Project_FL_Grid_Display.Add(featuresTemp);
                    }

                }
                // Hands the new lists to the *_Project cache entries; Clear_Project later swaps
                // these same entries for empty lists.
                if (G_DropCache.G != null)
                {
                    G_DropCache.G.Datapoint_Function_Name_2005_Project = lstFL2005;
                    G_DropCache.G.Datapoint_Function_Name_2005BW_Project = lstFL2005BW;
                    G_DropCache.G.Datapoint_Function_Name_2021_Project = lstFL2021;
                }

                // Clearing and reassigning ItemsSource rebinds the grid to the rebuilt list.
                Grid_Project_FL.ItemsSource = null;
                Grid_Project_FL.CanUserAddRows = false;
                Grid_Project_FL.ItemsSource = Project_FL_Grid_Display;
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Empties the project grid and the *_Project lists in G_DropCache.G without touching any
        /// file; Set_Project_Data refills both from BA-Fl.xlsx. Unlike the loaders, it does not
        /// test G_DropCache.G for null. A null cache throws, and the catch then leaves the grid as
        /// it was.
        /// </summary>
        public void Clear_Project()
        {
            try
            {
                // Assigns fresh lists rather than calling Clear(), so code still holding the
                // previous list objects keeps their contents.
                G_DropCache.G.Datapoint_Function_Name_2005_Project = new List<string>();
                G_DropCache.G.Datapoint_Function_Name_2005BW_Project = new List<string>();
                G_DropCache.G.Datapoint_Function_Name_2021_Project = new List<string>();
                Project_FL_Grid_Display = new List<FL_Grid_Display>();

                // Rebinding to the new empty list removes every row from the project grid.
                Grid_Project_FL.ItemsSource = null;
                Grid_Project_FL.CanUserAddRows = false;
                Grid_Project_FL.ItemsSource = Project_FL_Grid_Display;
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Opens the project workbook through the shell in the application registered for its file
        /// type; nothing happens when the file is missing. Only Win32Exception is caught, so other
        /// exceptions from Process.Start are not handled here.
        /// </summary>
        private void Btn_Grid_Project_FL_Excel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (File.Exists(G_ProjectCache.G.Path + @"\XFilesProject\BA-Fl.xlsx"))
                {
                    // UseShellExecute = true is what allows a document path, rather than an
                    // executable, to be started.
                    Process process = Process.Start(new ProcessStartInfo(G_ProjectCache.G.Path + @"\XFilesProject\BA-Fl.xlsx") { UseShellExecute = true });
                    // With shell execute, Process.Start can return null when no new process is
                    // started, for example when a running instance takes the file.
                    if (process != null)
                    {
                        process.Exited += new EventHandler(ProcessExited);
                        process.Dispose();
                    }
                }
            }
            catch (Win32Exception)
            {
                return;
            }
        }
        /// <summary>
        /// Re-reads BA-Fl.xlsx, so edits saved in Excel after opening it appear in the grid and the
        /// *_Project cache.
        /// </summary>
        private void Btn_Grid_Projectl_FL_Update_Click(object sender, RoutedEventArgs e)
        {
            Set_Project_Data();
        }
        /// <summary>
        /// Lets the user pick an XML .config file, converts it into FL_Data.xlsx in the same folder
        /// (replacing any existing file there) and opens the result. The wait cursor stays on
        /// during conversion and is cleared in the catch and again after it, so it is reset on both
        /// success and failure.
        /// </summary>
        private void Btn_Grid_Projectl_FL_UpdateToNew_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts in the project's XFilesProject folder. RestoreDirectory puts the current
                // directory back after the dialog closes.
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog
                {
                    InitialDirectory = G_ProjectCache.G.Path + @"\XFilesProject\",
                    Filter = "(*.config)|*.config",
                    Title = "Convert",
                    FilterIndex = 1,
                    RestoreDirectory = true
                };

                // Cancelling the dialog skips the conversion and leaves every file untouched.
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Shows the wait cursor because the conversion runs synchronously on the UI
                    // thread and blocks it until the workbook is saved.
                    Mouse.OverrideCursor = Cursors.Wait;
                    // The output path comes from the chosen file's folder, so a .config picked in
                    // folder X produces X\FL_Data.xlsx.
                    this.Load_OldToNew_F_List(openFileDialog.FileName, Path.GetDirectoryName(openFileDialog.FileName) + "\\FL_Data.xlsx");

                    // The converter reports its own errors and returns normally, so this existence
                    // check decides whether there is anything to open.
                    if (File.Exists(Path.GetDirectoryName(openFileDialog.FileName) + "\\FL_Data.xlsx"))
                    {
                        // Opens the converted workbook through the shell so the user can check the
                        // result.
                        Process.Start(new ProcessStartInfo(Path.GetDirectoryName(openFileDialog.FileName) + "\\FL_Data.xlsx") { UseShellExecute = true });
                    }
                }
            }
            catch (Exception exc)
            {
                Mouse.OverrideCursor = null;
                // Shows the full exception text, stack trace included, under the localized error
                // title.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), exc.ToString(), XMessageBoxType.Error);
            }
            // Also clears the wait cursor that Load_OldToNew_F_List sets and leaves in place,
            // after both success and failure.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the server FL_Data.xlsx in its associated application when it exists. A
        /// Win32Exception from starting it is ignored; other exception types are not caught here.
        /// </summary>
        private void Btn_Grid_Server_FL_Excel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\FL_Data.xlsx"))
                {
                    // Shell execute lets the workbook path itself be started.
                    Process.Start(new ProcessStartInfo(G_Settings.G.Pfad_ResourcenXServer + @"\System\FL_Data.xlsx") { UseShellExecute = true });
                }
            }
            catch (Win32Exception)
            {
                return;
            }
        }
        /// <summary>
        /// Re-reads the server workbook into Grid_Server_FL and the *_Server cache lists.
        /// </summary>
        private void Btn_Grid_Server_FL_Update_Click(object sender, RoutedEventArgs e)
        {
            Set_Server_Data();
        }

        /// <summary>
        /// Opens the local FL_Data.xlsx through the shell, building the Process object first and
        /// then starting it. A Win32Exception is ignored; other exceptions are not handled here.
        /// </summary>
        private void Btn_Grid_Local_FL_Excel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + @"\System\FL_Data.xlsx"))
                {
                    // The nested initializer sets properties on the ProcessStartInfo that the new
                    // Process already owns, rather than replacing it.
                    Process process = new Process
                    {
                        StartInfo = { FileName = G_Settings.G.Pfad_ResourcenXLocal + @"\System\FL_Data.xlsx", UseShellExecute = true }
                    };
                    process.Exited += new EventHandler(ProcessExited);
                    process.Start();
                    process.Dispose();
                }
            }
            catch (Win32Exception)
            {
                return;
            }
        }
        /// <summary>
        /// Re-reads the local workbook into Grid_Local_FL and the *_Local cache lists.
        /// </summary>
        private void Btn_Grid_Local_FL_Update_Click(object sender, RoutedEventArgs e)
        {
            Set_Local_Data();
        }

        void ProcessExited(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Converts the XML function list at oldPath into a workbook at newPath. It copies
        /// FL_Data.xlsx from the Templates folder beside the executing assembly to newPath, then
        /// reads the FL2005 and FL2021 Function elements into OLD_ objects. It moves their
        /// attributes onto F_List_2005 and F_List_2021 objects whose leading fields are blank,
        /// writes those into the FL2005 and FL2021 sheets from row 6, recalculates and saves. The
        /// FL2005BW sheet is not written, so it keeps the template content. Errors are shown in a
        /// message box and are not rethrown.
        /// </summary>
        public void Load_OldToNew_F_List(string oldPath, string newPath)
        {
            // Set here and not cleared in this method; the button handler that calls it resets
            // Mouse.OverrideCursor afterwards.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                ObservableCollection<OLD_F_List_2005> ObsCol2005 = new ObservableCollection<OLD_F_List_2005>();
                ObservableCollection<OLD_F_List_2021> ObsCol2021 = new ObservableCollection<OLD_F_List_2021>();
                List<F_List_2005> featuresFL2005 = new List<F_List_2005>();
                List<F_List_2021> featuresFL2021 = new List<F_List_2021>();


                //Datei von Templates-Ordner kopieren und umbennen
                string File_Templates_Template = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Templates", @"FL_Data.xlsx");
                // File.Copy without the overwrite flag throws if the target exists, so earlier
                // output is deleted first. The previous workbook at newPath is therefore gone even
                // if the conversion then fails.
                if (File.Exists(newPath)) File.Delete(newPath);
                // A missing template throws here and goes to the outer catch before any XML is
                // read, so no workbook is written.
                File.Copy(File_Templates_Template, newPath);
                // The inner try keeps XML errors apart from file errors, so a malformed .config
                // still reaches the writing step below.
                try
                {
                    // Loads the root element; FL2005 and FL2021 must be its direct children.
                    XElement xmlTemp = XElement.Load(oldPath);
                    if (xmlTemp == null) return;
                    // Any missing FL2005 or FL2021 element, or any missing attribute on a Function
                    // element, throws here and lands in the catch below, which shows the error. Functions read
                    // before that point are kept and the rest are dropped. If
                    // FL2005 fails, FL2021 is not read at all. The template copy then stays partly
                    // or wholly unfilled.
                    foreach (var x in xmlTemp.Element("FL2005").Elements("Function"))
                    {
                        // Each FL2005 Function needs Name, Description and VDI11 through VDI50, 42
                        // attributes in all.
                        ObsCol2005.Add(new OLD_F_List_2005()
                        {
                            Name = x.Attribute("Name").Value,
                            Description = x.Attribute("Description").Value,
                            VDI11 = x.Attribute("VDI11").Value,
                            VDI12 = x.Attribute("VDI12").Value,
                            VDI13 = x.Attribute("VDI13").Value,
                            VDI14 = x.Attribute("VDI14").Value,
                            VDI15 = x.Attribute("VDI15").Value,
                            VDI16 = x.Attribute("VDI16").Value,
                            VDI17 = x.Attribute("VDI17").Value,
                            VDI18 = x.Attribute("VDI18").Value,
                            VDI19 = x.Attribute("VDI19").Value,
                            VDI20 = x.Attribute("VDI20").Value,
                            VDI21 = x.Attribute("VDI21").Value,
                            VDI22 = x.Attribute("VDI22").Value,
                            VDI23 = x.Attribute("VDI23").Value,
                            VDI24 = x.Attribute("VDI24").Value,
                            VDI25 = x.Attribute("VDI25").Value,
                            VDI26 = x.Attribute("VDI26").Value,
                            VDI27 = x.Attribute("VDI27").Value,
                            VDI28 = x.Attribute("VDI28").Value,
                            VDI29 = x.Attribute("VDI29").Value,
                            VDI30 = x.Attribute("VDI30").Value,
                            VDI31 = x.Attribute("VDI31").Value,
                            VDI32 = x.Attribute("VDI32").Value,
                            VDI33 = x.Attribute("VDI33").Value,
                            VDI34 = x.Attribute("VDI34").Value,
                            VDI35 = x.Attribute("VDI35").Value,
                            VDI36 = x.Attribute("VDI36").Value,
                            VDI37 = x.Attribute("VDI37").Value,
                            VDI38 = x.Attribute("VDI38").Value,
                            VDI39 = x.Attribute("VDI39").Value,
                            VDI40 = x.Attribute("VDI40").Value,
                            VDI41 = x.Attribute("VDI41").Value,
                            VDI42 = x.Attribute("VDI42").Value,
                            VDI43 = x.Attribute("VDI43").Value,
                            VDI44 = x.Attribute("VDI44").Value,
                            VDI45 = x.Attribute("VDI45").Value,
                            VDI46 = x.Attribute("VDI46").Value,
                            VDI47 = x.Attribute("VDI47").Value,
                            VDI48 = x.Attribute("VDI48").Value,
                            VDI49 = x.Attribute("VDI49").Value,
                            VDI50 = x.Attribute("VDI50").Value,
                        });
                    }
                    // FL2021 Function elements carry Name, Description and VDI12 through VDI55, 46
                    // attributes in all; there is no VDI11 here.
                    foreach (var x in xmlTemp.Element("FL2021").Elements("Function"))
                    {
                        ObsCol2021.Add(new OLD_F_List_2021()
                        {
                            Name = x.Attribute("Name").Value,
                            Description = x.Attribute("Description").Value,
                            VDI12 = x.Attribute("VDI12").Value,
                            VDI13 = x.Attribute("VDI13").Value,
                            VDI14 = x.Attribute("VDI14").Value,
                            VDI15 = x.Attribute("VDI15").Value,
                            VDI16 = x.Attribute("VDI16").Value,
                            VDI17 = x.Attribute("VDI17").Value,
                            VDI18 = x.Attribute("VDI18").Value,
                            VDI19 = x.Attribute("VDI19").Value,
                            VDI20 = x.Attribute("VDI20").Value,
                            VDI21 = x.Attribute("VDI21").Value,
                            VDI22 = x.Attribute("VDI22").Value,
                            VDI23 = x.Attribute("VDI23").Value,
                            VDI24 = x.Attribute("VDI24").Value,
                            VDI25 = x.Attribute("VDI25").Value,
                            VDI26 = x.Attribute("VDI26").Value,
                            VDI27 = x.Attribute("VDI27").Value,
                            VDI28 = x.Attribute("VDI28").Value,
                            VDI29 = x.Attribute("VDI29").Value,
                            VDI30 = x.Attribute("VDI30").Value,
                            VDI31 = x.Attribute("VDI31").Value,
                            VDI32 = x.Attribute("VDI32").Value,
                            VDI33 = x.Attribute("VDI33").Value,
                            VDI34 = x.Attribute("VDI34").Value,
                            VDI35 = x.Attribute("VDI35").Value,
                            VDI36 = x.Attribute("VDI36").Value,
                            VDI37 = x.Attribute("VDI37").Value,
                            VDI38 = x.Attribute("VDI38").Value,
                            VDI39 = x.Attribute("VDI39").Value,
                            VDI40 = x.Attribute("VDI40").Value,
                            VDI41 = x.Attribute("VDI41").Value,
                            VDI42 = x.Attribute("VDI42").Value,
                            VDI43 = x.Attribute("VDI43").Value,
                            VDI44 = x.Attribute("VDI44").Value,
                            VDI45 = x.Attribute("VDI45").Value,
                            VDI46 = x.Attribute("VDI46").Value,
                            VDI47 = x.Attribute("VDI47").Value,
                            VDI48 = x.Attribute("VDI48").Value,
                            VDI49 = x.Attribute("VDI49").Value,
                            VDI50 = x.Attribute("VDI50").Value,
                            VDI51 = x.Attribute("VDI51").Value,
                            VDI52 = x.Attribute("VDI52").Value,
                            VDI53 = x.Attribute("VDI53").Value,
                            VDI54 = x.Attribute("VDI54").Value,
                            VDI55 = x.Attribute("VDI55").Value
                        });
                    }

                }
                catch (Exception exc)
                {
                    // Uses the same localized title as the other error boxes; execution then falls
                    // through to the writing step.
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), exc.ToString(), XMessageBoxType.Error);
                }

                // Builds the new 2005 layout. The ten fields VDI_1_1 to VDI_2_5 are blank, and old
                // VDI11 to VDI50 fill VDI_3_1 to VDI_8_4 in order, 40 values one to one. Example:
                // VDI11 becomes VDI_3_1, VDI17 becomes VDI_4_1 and VDI50 becomes VDI_8_4.
                foreach (var x in ObsCol2005)
                {
                    featuresFL2005.Add(new F_List_2005()
                    {
                        Name = x.Name,
                        Description = x.Description,
                        VDI_1_1 = "",
                        VDI_1_2 = "",
                        VDI_1_3 = "",
                        VDI_1_4 = "",
                        VDI_1_5 = "",
                        VDI_2_1 = "",
                        VDI_2_2 = "",
                        VDI_2_3 = "",
                        VDI_2_4 = "",
                        VDI_2_5 = "",
                        VDI_3_1 = x.VDI11,
                        VDI_3_2 = x.VDI12,
                        VDI_3_3 = x.VDI13,
                        VDI_3_4 = x.VDI14,
                        VDI_3_5 = x.VDI15,
                        VDI_3_6 = x.VDI16,
                        VDI_4_1 = x.VDI17,
                        VDI_4_2 = x.VDI18,
                        VDI_4_3 = x.VDI19,
                        VDI_4_4 = x.VDI20,
                        VDI_4_5 = x.VDI21,
                        VDI_5_1 = x.VDI22,
                        VDI_5_2 = x.VDI23,
                        VDI_5_3 = x.VDI24,
                        VDI_5_4 = x.VDI25,
                        VDI_5_5 = x.VDI26,
                        VDI_5_6 = x.VDI27,
                        VDI_5_7 = x.VDI28,
                        VDI_5_8 = x.VDI29,
                        VDI_6_1 = x.VDI30,
                        VDI_6_2 = x.VDI31,
                        VDI_6_3 = x.VDI32,
                        VDI_6_4 = x.VDI33,
                        VDI_6_5 = x.VDI34,
                        VDI_6_6 = x.VDI35,
                        VDI_6_7 = x.VDI36,
                        VDI_6_8 = x.VDI37,
                        VDI_6_9 = x.VDI38,
                        VDI_6_10 = x.VDI39,
                        VDI_6_11 = x.VDI40,
                        VDI_6_12 = x.VDI41,
                        VDI_6_13 = x.VDI42,
                        VDI_7_1 = x.VDI43,
                        VDI_7_2 = x.VDI44,
                        VDI_7_3 = x.VDI45,
                        VDI_7_4 = x.VDI46,
                        VDI_8_1 = x.VDI47,
                        VDI_8_2 = x.VDI48,
                        VDI_8_3 = x.VDI49,
                        VDI_8_4 = x.VDI50

                    });
                }
                // Builds the new 2021 layout. The eleven fields VDI_1_1_1 to VDI_1_3_5 are blank,
                // and old VDI12 to VDI55 fill VDI_2_1_1 to VDI_3_1_6, 44 values one to one.
                // Example: VDI12 becomes VDI_2_1_1, VDI26 becomes VDI_2_3_1 and VDI55 becomes
                // VDI_3_1_6.
                foreach (var x in ObsCol2021)
                {
                    featuresFL2021.Add(new F_List_2021()
                    {
                        Name = x.Name,
                        Description = x.Description,
                        VDI_1_1_1 = "",
                        VDI_1_1_2 = "",
                        VDI_1_1_3 = "",
                        VDI_1_1_4 = "",
                        VDI_1_2_1 = "",
                        VDI_1_2_2 = "",
                        VDI_1_3_1 = "",
                        VDI_1_3_2 = "",
                        VDI_1_3_3 = "",
                        VDI_1_3_4 = "",
                        VDI_1_3_5 = "",
                        VDI_2_1_1 = x.VDI12,
                        VDI_2_1_2 = x.VDI13,
                        VDI_2_2_1 = x.VDI14,
                        VDI_2_2_2 = x.VDI15,
                        VDI_2_2_3 = x.VDI16,
                        VDI_2_2_4 = x.VDI17,
                        VDI_2_2_5 = x.VDI18,
                        VDI_2_2_6 = x.VDI19,
                        VDI_2_2_7 = x.VDI20,
                        VDI_2_2_8 = x.VDI21,
                        VDI_2_2_9 = x.VDI22,
                        VDI_2_2_10 = x.VDI23,
                        VDI_2_2_11 = x.VDI24,
                        VDI_2_2_12 = x.VDI25,
                        VDI_2_3_1 = x.VDI26,
                        VDI_2_3_2 = x.VDI27,
                        VDI_2_3_3 = x.VDI28,
                        VDI_2_3_4 = x.VDI29,
                        VDI_2_3_5 = x.VDI30,
                        VDI_2_3_6 = x.VDI31,
                        VDI_2_3_7 = x.VDI32,
                        VDI_2_3_8 = x.VDI33,
                        VDI_2_3_9 = x.VDI34,
                        VDI_2_4_1 = x.VDI35,
                        VDI_2_4_2 = x.VDI36,
                        VDI_2_4_3 = x.VDI37,
                        VDI_2_4_4 = x.VDI38,
                        VDI_2_4_5 = x.VDI39,
                        VDI_2_5_1 = x.VDI40,
                        VDI_2_5_2 = x.VDI41,
                        VDI_2_5_3 = x.VDI42,
                        VDI_2_5_4 = x.VDI43,
                        VDI_2_6_1 = x.VDI44,
                        VDI_2_6_2 = x.VDI45,
                        VDI_2_6_3 = x.VDI46,
                        VDI_2_6_4 = x.VDI47,
                        VDI_2_6_5 = x.VDI48,
                        VDI_2_7_1 = x.VDI49,
                        VDI_3_1_1 = x.VDI50,
                        VDI_3_1_2 = x.VDI51,
                        VDI_3_1_3 = x.VDI52,
                        VDI_3_1_4 = x.VDI53,
                        VDI_3_1_5 = x.VDI54,
                        VDI_3_1_6 = x.VDI55
                    });
                }

                // Writing and saving are skipped entirely when no file exists at newPath.
                if (File.Exists(newPath))
                {
                    Workbook workbook = new Workbook();
                    workbook.LoadFromFile(newPath);
                    // FL2005 rows start at row 6, the same row the loaders begin reading from.
                    Worksheet ws_FL = workbook.Worksheets["FL2005"];
                    int countTemp = 6;
                    for (int n = 0; n < featuresFL2005.Count; n++)
                    {
                        // Cell handles for the 52 columns A through AZ of row n + 6.
                        RichText rt_A = ws_FL.Range["A" + (n + countTemp)].RichText;
                        RichText rt_B = ws_FL.Range["B" + (n + countTemp)].RichText;
                        RichText rt_C = ws_FL.Range["C" + (n + countTemp)].RichText;
                        RichText rt_D = ws_FL.Range["D" + (n + countTemp)].RichText;
                        RichText rt_E = ws_FL.Range["E" + (n + countTemp)].RichText;
                        RichText rt_F = ws_FL.Range["F" + (n + countTemp)].RichText;
                        RichText rt_G = ws_FL.Range["G" + (n + countTemp)].RichText;
                        RichText rt_H = ws_FL.Range["H" + (n + countTemp)].RichText;
                        RichText rt_I = ws_FL.Range["I" + (n + countTemp)].RichText;
                        RichText rt_J = ws_FL.Range["J" + (n + countTemp)].RichText;
                        RichText rt_K = ws_FL.Range["K" + (n + countTemp)].RichText;
                        RichText rt_L = ws_FL.Range["L" + (n + countTemp)].RichText;
                        RichText rt_M = ws_FL.Range["M" + (n + countTemp)].RichText;
                        RichText rt_N = ws_FL.Range["N" + (n + countTemp)].RichText;
                        RichText rt_O = ws_FL.Range["O" + (n + countTemp)].RichText;
                        RichText rt_P = ws_FL.Range["P" + (n + countTemp)].RichText;
                        RichText rt_Q = ws_FL.Range["Q" + (n + countTemp)].RichText;
                        RichText rt_R = ws_FL.Range["R" + (n + countTemp)].RichText;
                        RichText rt_S = ws_FL.Range["S" + (n + countTemp)].RichText;
                        RichText rt_T = ws_FL.Range["T" + (n + countTemp)].RichText;
                        RichText rt_U = ws_FL.Range["U" + (n + countTemp)].RichText;
                        RichText rt_V = ws_FL.Range["V" + (n + countTemp)].RichText;
                        RichText rt_W = ws_FL.Range["W" + (n + countTemp)].RichText;
                        RichText rt_X = ws_FL.Range["X" + (n + countTemp)].RichText;
                        RichText rt_Y = ws_FL.Range["Y" + (n + countTemp)].RichText;
                        RichText rt_Z = ws_FL.Range["Z" + (n + countTemp)].RichText;
                        RichText rt_AA = ws_FL.Range["AA" + (n + countTemp)].RichText;
                        RichText rt_AB = ws_FL.Range["AB" + (n + countTemp)].RichText;
                        RichText rt_AC = ws_FL.Range["AC" + (n + countTemp)].RichText;
                        RichText rt_AD = ws_FL.Range["AD" + (n + countTemp)].RichText;
                        RichText rt_AE = ws_FL.Range["AE" + (n + countTemp)].RichText;
                        RichText rt_AF = ws_FL.Range["AF" + (n + countTemp)].RichText;
                        RichText rt_AG = ws_FL.Range["AG" + (n + countTemp)].RichText;
                        RichText rt_AH = ws_FL.Range["AH" + (n + countTemp)].RichText;
                        RichText rt_AI = ws_FL.Range["AI" + (n + countTemp)].RichText;
                        RichText rt_AJ = ws_FL.Range["AJ" + (n + countTemp)].RichText;
                        RichText rt_AK = ws_FL.Range["AK" + (n + countTemp)].RichText;
                        RichText rt_AL = ws_FL.Range["AL" + (n + countTemp)].RichText;
                        RichText rt_AM = ws_FL.Range["AM" + (n + countTemp)].RichText;
                        RichText rt_AN = ws_FL.Range["AN" + (n + countTemp)].RichText;
                        RichText rt_AO = ws_FL.Range["AO" + (n + countTemp)].RichText;
                        RichText rt_AP = ws_FL.Range["AP" + (n + countTemp)].RichText;
                        RichText rt_AQ = ws_FL.Range["AQ" + (n + countTemp)].RichText;
                        RichText rt_AR = ws_FL.Range["AR" + (n + countTemp)].RichText;
                        RichText rt_AS = ws_FL.Range["AS" + (n + countTemp)].RichText;
                        RichText rt_AT = ws_FL.Range["AT" + (n + countTemp)].RichText;
                        RichText rt_AU = ws_FL.Range["AU" + (n + countTemp)].RichText;
                        RichText rt_AV = ws_FL.Range["AV" + (n + countTemp)].RichText;
                        RichText rt_AW = ws_FL.Range["AW" + (n + countTemp)].RichText;
                        RichText rt_AX = ws_FL.Range["AX" + (n + countTemp)].RichText;
                        RichText rt_AY = ws_FL.Range["AY" + (n + countTemp)].RichText;
                        RichText rt_AZ = ws_FL.Range["AZ" + (n + countTemp)].RichText;

                        // Column layout: A holds Name, B to K the ten blank fields, L to AY the 40
                        // converted values and AZ the Description. Example: a function's old VDI11
                        // lands in column L and VDI50 in column AY.
                        rt_A.Text = featuresFL2005[n].Name;
                        rt_B.Text = featuresFL2005[n].VDI_1_1;
                        rt_C.Text = featuresFL2005[n].VDI_1_2;
                        rt_D.Text = featuresFL2005[n].VDI_1_3;
                        rt_E.Text = featuresFL2005[n].VDI_1_4;
                        rt_F.Text = featuresFL2005[n].VDI_1_5;
                        rt_G.Text = featuresFL2005[n].VDI_2_1;
                        rt_H.Text = featuresFL2005[n].VDI_2_2;
                        rt_I.Text = featuresFL2005[n].VDI_2_3;
                        rt_J.Text = featuresFL2005[n].VDI_2_4;
                        rt_K.Text = featuresFL2005[n].VDI_2_5;
                        rt_L.Text = featuresFL2005[n].VDI_3_1;
                        rt_M.Text = featuresFL2005[n].VDI_3_2;
                        rt_N.Text = featuresFL2005[n].VDI_3_3;
                        rt_O.Text = featuresFL2005[n].VDI_3_4;
                        rt_P.Text = featuresFL2005[n].VDI_3_5;
                        rt_Q.Text = featuresFL2005[n].VDI_3_6;
                        rt_R.Text = featuresFL2005[n].VDI_4_1;
                        rt_S.Text = featuresFL2005[n].VDI_4_2;
                        rt_T.Text = featuresFL2005[n].VDI_4_3;
                        rt_U.Text = featuresFL2005[n].VDI_4_4;
                        rt_V.Text = featuresFL2005[n].VDI_4_5;
                        rt_W.Text = featuresFL2005[n].VDI_5_1;
                        rt_X.Text = featuresFL2005[n].VDI_5_2;
                        rt_Y.Text = featuresFL2005[n].VDI_5_3;
                        rt_Z.Text = featuresFL2005[n].VDI_5_4;
                        rt_AA.Text = featuresFL2005[n].VDI_5_5;
                        rt_AB.Text = featuresFL2005[n].VDI_5_6;
                        rt_AC.Text = featuresFL2005[n].VDI_5_7;
                        rt_AD.Text = featuresFL2005[n].VDI_5_8;
                        rt_AE.Text = featuresFL2005[n].VDI_6_1;
                        rt_AF.Text = featuresFL2005[n].VDI_6_2;
                        rt_AG.Text = featuresFL2005[n].VDI_6_3;
                        rt_AH.Text = featuresFL2005[n].VDI_6_4;
                        rt_AI.Text = featuresFL2005[n].VDI_6_5;
                        rt_AJ.Text = featuresFL2005[n].VDI_6_6;
                        rt_AK.Text = featuresFL2005[n].VDI_6_7;
                        rt_AL.Text = featuresFL2005[n].VDI_6_8;
                        rt_AM.Text = featuresFL2005[n].VDI_6_9;
                        rt_AN.Text = featuresFL2005[n].VDI_6_10;
                        rt_AO.Text = featuresFL2005[n].VDI_6_11;
                        rt_AP.Text = featuresFL2005[n].VDI_6_12;
                        rt_AQ.Text = featuresFL2005[n].VDI_6_13;
                        rt_AR.Text = featuresFL2005[n].VDI_7_1;
                        rt_AS.Text = featuresFL2005[n].VDI_7_2;
                        rt_AT.Text = featuresFL2005[n].VDI_7_3;
                        rt_AU.Text = featuresFL2005[n].VDI_7_4;
                        rt_AV.Text = featuresFL2005[n].VDI_8_1;
                        rt_AW.Text = featuresFL2005[n].VDI_8_2;
                        rt_AX.Text = featuresFL2005[n].VDI_8_3;
                        rt_AY.Text = featuresFL2005[n].VDI_8_4;
                        rt_AZ.Text = featuresFL2005[n].Description;
                    }

                    // FL2021 uses 58 columns, A through BF, and also starts at row 6.
                    Worksheet ws_2021 = workbook.Worksheets["FL2021"];
                    {
                        int countTemp2021 = 6;
                        for (int n = 0; n < featuresFL2021.Count; n++)
                        {
                            // Cell handles for every column of row n + 6 in the FL2021 sheet.
                            RichText rt_A = ws_2021.Range["A" + (n + countTemp2021)].RichText;
                            RichText rt_B = ws_2021.Range["B" + (n + countTemp2021)].RichText;
                            RichText rt_C = ws_2021.Range["C" + (n + countTemp2021)].RichText;
                            RichText rt_D = ws_2021.Range["D" + (n + countTemp2021)].RichText;
                            RichText rt_E = ws_2021.Range["E" + (n + countTemp2021)].RichText;
                            RichText rt_F = ws_2021.Range["F" + (n + countTemp2021)].RichText;
                            RichText rt_G = ws_2021.Range["G" + (n + countTemp2021)].RichText;
                            RichText rt_H = ws_2021.Range["H" + (n + countTemp2021)].RichText;
                            RichText rt_I = ws_2021.Range["I" + (n + countTemp2021)].RichText;
                            RichText rt_J = ws_2021.Range["J" + (n + countTemp2021)].RichText;
                            RichText rt_K = ws_2021.Range["K" + (n + countTemp2021)].RichText;
                            RichText rt_L = ws_2021.Range["L" + (n + countTemp2021)].RichText;
                            RichText rt_M = ws_2021.Range["M" + (n + countTemp2021)].RichText;
                            RichText rt_N = ws_2021.Range["N" + (n + countTemp2021)].RichText;
                            RichText rt_O = ws_2021.Range["O" + (n + countTemp2021)].RichText;
                            RichText rt_P = ws_2021.Range["P" + (n + countTemp2021)].RichText;
                            RichText rt_Q = ws_2021.Range["Q" + (n + countTemp2021)].RichText;
                            RichText rt_R = ws_2021.Range["R" + (n + countTemp2021)].RichText;
                            RichText rt_S = ws_2021.Range["S" + (n + countTemp2021)].RichText;
                            RichText rt_T = ws_2021.Range["T" + (n + countTemp2021)].RichText;
                            RichText rt_U = ws_2021.Range["U" + (n + countTemp2021)].RichText;
                            RichText rt_V = ws_2021.Range["V" + (n + countTemp2021)].RichText;
                            RichText rt_W = ws_2021.Range["W" + (n + countTemp2021)].RichText;
                            RichText rt_X = ws_2021.Range["X" + (n + countTemp2021)].RichText;
                            RichText rt_Y = ws_2021.Range["Y" + (n + countTemp2021)].RichText;
                            RichText rt_Z = ws_2021.Range["Z" + (n + countTemp2021)].RichText;
                            RichText rt_AA = ws_2021.Range["AA" + (n + countTemp2021)].RichText;
                            RichText rt_AB = ws_2021.Range["AB" + (n + countTemp2021)].RichText;
                            RichText rt_AC = ws_2021.Range["AC" + (n + countTemp2021)].RichText;
                            RichText rt_AD = ws_2021.Range["AD" + (n + countTemp2021)].RichText;
                            RichText rt_AE = ws_2021.Range["AE" + (n + countTemp2021)].RichText;
                            RichText rt_AF = ws_2021.Range["AF" + (n + countTemp2021)].RichText;
                            RichText rt_AG = ws_2021.Range["AG" + (n + countTemp2021)].RichText;
                            RichText rt_AH = ws_2021.Range["AH" + (n + countTemp2021)].RichText;
                            RichText rt_AI = ws_2021.Range["AI" + (n + countTemp2021)].RichText;
                            RichText rt_AJ = ws_2021.Range["AJ" + (n + countTemp2021)].RichText;
                            RichText rt_AK = ws_2021.Range["AK" + (n + countTemp2021)].RichText;
                            RichText rt_AL = ws_2021.Range["AL" + (n + countTemp2021)].RichText;
                            RichText rt_AM = ws_2021.Range["AM" + (n + countTemp2021)].RichText;
                            RichText rt_AN = ws_2021.Range["AN" + (n + countTemp2021)].RichText;
                            RichText rt_AO = ws_2021.Range["AO" + (n + countTemp2021)].RichText;
                            RichText rt_AP = ws_2021.Range["AP" + (n + countTemp2021)].RichText;
                            RichText rt_AQ = ws_2021.Range["AQ" + (n + countTemp2021)].RichText;
                            RichText rt_AR = ws_2021.Range["AR" + (n + countTemp2021)].RichText;
                            RichText rt_AS = ws_2021.Range["AS" + (n + countTemp2021)].RichText;
                            RichText rt_AT = ws_2021.Range["AT" + (n + countTemp2021)].RichText;
                            RichText rt_AU = ws_2021.Range["AU" + (n + countTemp2021)].RichText;
                            RichText rt_AV = ws_2021.Range["AV" + (n + countTemp2021)].RichText;
                            RichText rt_AW = ws_2021.Range["AW" + (n + countTemp2021)].RichText;
                            RichText rt_AX = ws_2021.Range["AX" + (n + countTemp2021)].RichText;
                            RichText rt_AY = ws_2021.Range["AY" + (n + countTemp2021)].RichText;
                            RichText rt_AZ = ws_2021.Range["AZ" + (n + countTemp2021)].RichText;
                            RichText rt_BA = ws_2021.Range["BA" + (n + countTemp2021)].RichText;
                            RichText rt_BB = ws_2021.Range["BB" + (n + countTemp2021)].RichText;
                            RichText rt_BC = ws_2021.Range["BC" + (n + countTemp2021)].RichText;
                            RichText rt_BD = ws_2021.Range["BD" + (n + countTemp2021)].RichText;
                            RichText rt_BE = ws_2021.Range["BE" + (n + countTemp2021)].RichText;
                            RichText rt_BF = ws_2021.Range["BF" + (n + countTemp2021)].RichText;

                            // Column layout: A holds Name, B is always blank, C to M hold the
                            // eleven blank VDI_1 fields, N to BE the 44 converted values and BF
                            // the Description. Example: old VDI12 lands in N and VDI55 in BE.
                            rt_A.Text = featuresFL2021[n].Name;
                            rt_B.Text = "";
                            rt_C.Text = featuresFL2021[n].VDI_1_1_1;
                            rt_D.Text = featuresFL2021[n].VDI_1_1_2;
                            rt_E.Text = featuresFL2021[n].VDI_1_1_3;
                            rt_F.Text = featuresFL2021[n].VDI_1_1_4;
                            rt_G.Text = featuresFL2021[n].VDI_1_2_1;
                            rt_H.Text = featuresFL2021[n].VDI_1_2_2;
                            rt_I.Text = featuresFL2021[n].VDI_1_3_1;
                            rt_J.Text = featuresFL2021[n].VDI_1_3_2;
                            rt_K.Text = featuresFL2021[n].VDI_1_3_3;
                            rt_L.Text = featuresFL2021[n].VDI_1_3_4;
                            rt_M.Text = featuresFL2021[n].VDI_1_3_5;
                            rt_N.Text = featuresFL2021[n].VDI_2_1_1;
                            rt_O.Text = featuresFL2021[n].VDI_2_1_2;
                            rt_P.Text = featuresFL2021[n].VDI_2_2_1;
                            rt_Q.Text = featuresFL2021[n].VDI_2_2_2;
                            rt_R.Text = featuresFL2021[n].VDI_2_2_3;
                            rt_S.Text = featuresFL2021[n].VDI_2_2_4;
                            rt_T.Text = featuresFL2021[n].VDI_2_2_5;
                            rt_U.Text = featuresFL2021[n].VDI_2_2_6;
                            rt_V.Text = featuresFL2021[n].VDI_2_2_7;
                            rt_W.Text = featuresFL2021[n].VDI_2_2_8;
                            rt_X.Text = featuresFL2021[n].VDI_2_2_9;
                            rt_Y.Text = featuresFL2021[n].VDI_2_2_10;
                            rt_Z.Text = featuresFL2021[n].VDI_2_2_11;
                            rt_AA.Text = featuresFL2021[n].VDI_2_2_12;
                            rt_AB.Text = featuresFL2021[n].VDI_2_3_1;
                            rt_AC.Text = featuresFL2021[n].VDI_2_3_2;
                            rt_AD.Text = featuresFL2021[n].VDI_2_3_3;
                            rt_AE.Text = featuresFL2021[n].VDI_2_3_4;
                            rt_AF.Text = featuresFL2021[n].VDI_2_3_5;
                            rt_AG.Text = featuresFL2021[n].VDI_2_3_6;
                            rt_AH.Text = featuresFL2021[n].VDI_2_3_7;
                            rt_AI.Text = featuresFL2021[n].VDI_2_3_8;
                            rt_AJ.Text = featuresFL2021[n].VDI_2_3_9;
                            rt_AK.Text = featuresFL2021[n].VDI_2_4_1;
                            rt_AL.Text = featuresFL2021[n].VDI_2_4_2;
                            rt_AM.Text = featuresFL2021[n].VDI_2_4_3;
                            rt_AN.Text = featuresFL2021[n].VDI_2_4_4;
                            rt_AO.Text = featuresFL2021[n].VDI_2_4_5;
                            rt_AP.Text = featuresFL2021[n].VDI_2_5_1;
                            rt_AQ.Text = featuresFL2021[n].VDI_2_5_2;
                            rt_AR.Text = featuresFL2021[n].VDI_2_5_3;
                            rt_AS.Text = featuresFL2021[n].VDI_2_5_4;
                            rt_AT.Text = featuresFL2021[n].VDI_2_6_1;
                            rt_AU.Text = featuresFL2021[n].VDI_2_6_2;
                            rt_AV.Text = featuresFL2021[n].VDI_2_6_3;
                            rt_AW.Text = featuresFL2021[n].VDI_2_6_4;
                            rt_AX.Text = featuresFL2021[n].VDI_2_6_5;
                            rt_AY.Text = featuresFL2021[n].VDI_2_7_1;
                            rt_AZ.Text = featuresFL2021[n].VDI_3_1_1;
                            rt_BA.Text = featuresFL2021[n].VDI_3_1_2;
                            rt_BB.Text = featuresFL2021[n].VDI_3_1_3;
                            rt_BC.Text = featuresFL2021[n].VDI_3_1_4;
                            rt_BD.Text = featuresFL2021[n].VDI_3_1_5;
                            rt_BE.Text = featuresFL2021[n].VDI_3_1_6;
                            rt_BF.Text = featuresFL2021[n].Description;
                        }

                        // Recalculates before saving, so formula results stored in the file
                        // reflect the cells just written.
                        workbook.CalculateAllValue();
                        // Saving happens only after both sheets are filled. If no functions were
                        // read, the template copy is saved with only the recalculation applied.
                        workbook.SaveToFile(newPath);
                    }
                }
            }
            catch (Exception exc)
            {
                // Catches any failure outside the XML read, such as copying the template or
                // writing and saving the workbook. The output may then be missing or unsaved.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), exc.ToString(), XMessageBoxType.Error);
            }
        }





        #region Grid_Data
        /// <summary>
        /// One display row shared by all three grids: the entries at the same list index from
        /// FL2005, FL2005BW and FL2021. Any of the three is null when that sheet has fewer entries.
        /// </summary>
        public class FL_Grid_Display
        {
            public string NameFL05 { get; set; }
            public string NameFL05BW { get; set; }
            public string NameFL21 { get; set; }
        }

        #endregion

        #region Klassen/Functions2005 2021
        /// <summary>
        /// Holds one FL2005 Function element as read from the XML, with every attribute as a
        /// string. VDI11 to VDI50 later become VDI_3_1 to VDI_8_4 and columns L to AY.
        /// </summary>
        public class OLD_F_List_2005
        {
            public string Name { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// First of 40 numbered values; the numbering starts at 11 to match the attribute names
            /// VDI11 to VDI50.
            /// </summary>
            public string VDI11 { get; set; }
            public string VDI12 { get; set; }
            public string VDI13 { get; set; }
            public string VDI14 { get; set; }
            public string VDI15 { get; set; }
            public string VDI16 { get; set; }
            public string VDI17 { get; set; }
            public string VDI18 { get; set; }
            public string VDI19 { get; set; }
            public string VDI20 { get; set; }
            public string VDI21 { get; set; }
            public string VDI22 { get; set; }
            public string VDI23 { get; set; }
            public string VDI24 { get; set; }
            public string VDI25 { get; set; }
            public string VDI26 { get; set; }
            public string VDI27 { get; set; }
            public string VDI28 { get; set; }
            public string VDI29 { get; set; }
            public string VDI30 { get; set; }
            public string VDI31 { get; set; }
            public string VDI32 { get; set; }
            public string VDI33 { get; set; }
            public string VDI34 { get; set; }
            public string VDI35 { get; set; }
            public string VDI36 { get; set; }
            public string VDI37 { get; set; }
            public string VDI38 { get; set; }
            public string VDI39 { get; set; }
            public string VDI40 { get; set; }
            public string VDI41 { get; set; }
            public string VDI42 { get; set; }
            public string VDI43 { get; set; }
            public string VDI44 { get; set; }
            public string VDI45 { get; set; }
            public string VDI46 { get; set; }
            public string VDI47 { get; set; }
            public string VDI48 { get; set; }
            public string VDI49 { get; set; }
            public string VDI50 { get; set; }
        }
        /// <summary>
        /// Holds one FL2021 Function element as read from the XML. VDI12 to VDI55 later become
        /// VDI_2_1_1 to VDI_3_1_6 and columns N to BE.
        /// </summary>
        public class OLD_F_List_2021
        {
            public string Name { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Numbering starts at 12 here, giving 44 numbered values against 40 for the 2005
            /// class.
            /// </summary>
            public string VDI12 { get; set; }
            public string VDI13 { get; set; }
            public string VDI14 { get; set; }
            public string VDI15 { get; set; }
            public string VDI16 { get; set; }
            public string VDI17 { get; set; }
            public string VDI18 { get; set; }
            public string VDI19 { get; set; }
            public string VDI20 { get; set; }
            public string VDI21 { get; set; }
            public string VDI22 { get; set; }
            public string VDI23 { get; set; }
            public string VDI24 { get; set; }
            public string VDI25 { get; set; }
            public string VDI26 { get; set; }
            public string VDI27 { get; set; }
            public string VDI28 { get; set; }
            public string VDI29 { get; set; }
            public string VDI30 { get; set; }
            public string VDI31 { get; set; }
            public string VDI32 { get; set; }
            public string VDI33 { get; set; }
            public string VDI34 { get; set; }
            public string VDI35 { get; set; }
            public string VDI36 { get; set; }
            public string VDI37 { get; set; }
            public string VDI38 { get; set; }
            public string VDI39 { get; set; }
            public string VDI40 { get; set; }
            public string VDI41 { get; set; }
            public string VDI42 { get; set; }
            public string VDI43 { get; set; }
            public string VDI44 { get; set; }
            public string VDI45 { get; set; }
            public string VDI46 { get; set; }
            public string VDI47 { get; set; }
            public string VDI48 { get; set; }
            public string VDI49 { get; set; }
            public string VDI50 { get; set; }
            public string VDI51 { get; set; }
            public string VDI52 { get; set; }
            public string VDI53 { get; set; }
            public string VDI54 { get; set; }
            public string VDI55 { get; set; }

        }
        #endregion
    }
}
