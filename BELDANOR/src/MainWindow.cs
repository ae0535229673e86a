/*
 * Builds a function-list workbook on the main window by filling a fresh copy of the FL_Data.xlsx
 * template with function definitions. The method reads every datapoint and keeps only the
 * functions that the datapoints name, taken from the Server or Local catalogs. It then adds every
 * Project catalog entry to those picks. The picks are kept in three lists, one for each catalog
 * family: 2005, 2005BW and 2021. Each list is written row by row into the sheet of the same name,
 * and the workbook is recalculated and saved over the copy. While this runs the wait cursor is
 * shown, and any exception ends the work and is reported in an error message box.
 */
using ControlzEx.Theming;
using MahApps.Metro.Controls;
using BELDANOR.DragDrop;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BELDANOR.Classes;

namespace BELDANOR
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Writes the function-list workbook to _pathtempFL and returns nothing. The caller learns
        /// of failure only through the message box, because every exception is caught here. The
        /// output always starts from a fresh template copy, so running it twice with the same path
        /// gives a file built only from the current datapoints and catalogs. Rows that an earlier
        /// run wrote are not carried over. The first parameter is not read by this code.
        /// </summary>
        private void Docking_Backup_FL(string _pathtempdatabase, string _pathtempFL)
        {
            // Everything from the cursor change to the save is inside one try, so a failure at any
            // step skips the remaining steps and jumps straight to the message box.
            try
            {
                // Sets the wait cursor for the whole application before the slow catalog reads and
                // workbook writes. It is cleared after the catch, so the cursor goes back to
                // normal on both the success path and the error path.
                Mouse.OverrideCursor = Cursors.Wait;
                // The template is looked up beside the assembly that contains this code, in a
                // Templates subfolder, giving a path such as <assembly
                // folder>\Templates\FL_Data.xlsx. The file name is joined with a literal backslash
                // rather than through Path.Combine.
                var pathforFLexcel = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Templates") + @"\FL_Data.xlsx";
                // Any earlier output at the target path is removed first, because File.Copy
                // without the overwrite flag throws when the destination already exists. If the
                // template is missing, the old file is already deleted by the time the copy fails,
                // so the caller ends up with no file at all.
                if (System.IO.File.Exists(_pathtempFL))
                    System.IO.File.Delete(_pathtempFL);
                // Copies the template to the output path, so every run writes into a clean copy.
                // Cells that this method never touches keep whatever the template holds, including
                // rows 1 to 5 of every sheet and columns past the last one written.
                File.Copy(pathforFLexcel, _pathtempFL);

                // The empty list created here is replaced straight away by the list the next call
                // returns.
                List<Datapoint> _datapoints = new List<Datapoint>();
                // Every datapoint returned here is checked below. A datapoint contributes a
                // function only when its Function_Name is non-empty and its Function_Source is
                // exactly "Server" or "Local".
                _datapoints = G_Database.G.GetDefaultAllDatapointsPages();

                // Nine catalog lists are declared: three sources (Local, Server, Project) for each
                // of the three formats (2005, 2005BW, 2021). The suffix letter names the source: L
                // for Local, S for Server, P for Project.
                List<IF_FUNCTIONLIST.F_List_2005> _functionlist2005L = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2005> _functionlist2005BWL = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2021> _functionlist2021L = new List<IF_FUNCTIONLIST.F_List_2021>();
                List<IF_FUNCTIONLIST.F_List_2005> _functionlist2005S = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2005> _functionlist2005BWS = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2021> _functionlist2021S = new List<IF_FUNCTIONLIST.F_List_2021>();
                List<IF_FUNCTIONLIST.F_List_2005> _functionlist2005P = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2005> _functionlist2005BWP = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2021> _functionlist2021P = new List<IF_FUNCTIONLIST.F_List_2021>();
                // A single IF_FUNCTIONLIST instance supplies all nine catalogs through its Get
                // methods. The calls are independent, so their order does not matter to this code.
                IF_FUNCTIONLIST iF_FUNCTIONLIST = new IF_FUNCTIONLIST();
                // The 2005 format's three sources are loaded first. Local and Server entries are
                // matched by name against the datapoints below, while the Project list is appended
                // whole after the loop.
                _functionlist2005L = iF_FUNCTIONLIST.GetFLFunctions_Local05();
                _functionlist2005S = iF_FUNCTIONLIST.GetFLFunctions_Server05();
                _functionlist2005P = iF_FUNCTIONLIST.GetFLFunctions_Project05();
                // The BW catalogs use the same F_List_2005 element type as the plain 2005
                // catalogs, yet they are gathered into their own list and written to their own
                // sheet with extra columns.
                _functionlist2005BWL = iF_FUNCTIONLIST.GetFLFunctions_Local05BW();
                _functionlist2005BWS = iF_FUNCTIONLIST.GetFLFunctions_Server05BW();
                _functionlist2005BWP = iF_FUNCTIONLIST.GetFLFunctions_Project05BW();
                // The 2021 catalogs use a different element type, F_List_2021, whose field set
                // differs from the 2005 type and is written to a different column layout.
                _functionlist2021L = iF_FUNCTIONLIST.GetFLFunctions_Local21();
                _functionlist2021S = iF_FUNCTIONLIST.GetFLFunctions_Server21();
                _functionlist2021P = iF_FUNCTIONLIST.GetFLFunctions_Project21();

                // These three lists collect the rows for the FL2005, FL2005BW and FL2021 sheets.
                // Their order is the order of output rows: first datapoint matches in the order
                // datapoints are met, then all Project entries.
                List<IF_FUNCTIONLIST.F_List_2005> _FL2005 = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2005> _FL2005BW = new List<IF_FUNCTIONLIST.F_List_2005>();
                List<IF_FUNCTIONLIST.F_List_2021> _FL2021 = new List<IF_FUNCTIONLIST.F_List_2021>();


                // For each datapoint, looks up its function name in all three catalogs of the
                // matching source. One datapoint can therefore add up to three rows, one to each
                // output list, when the name exists in every catalog.
                foreach (Datapoint datapoint in _datapoints)
                {
                    // Skips datapoints with an empty function name, so they add nothing. A null
                    // Function_Name would throw here, and that exception would end the whole
                    // export through the catch below.
                    if (datapoint.Function_Name.Length > 0)
                    {
                        // The source comparison is exact and case-sensitive. A datapoint whose
                        // source is "server", "Project" or anything other than the two literals is
                        // ignored even when its name matches a catalog entry.
                        if (datapoint.Function_Source == "Server")
                        {
                            // Adds the first Server 2005 entry whose Name equals the datapoint's
                            // function name, but only if that entry is not already in _FL2005. For
                            // example, if three datapoints all name function X, the first adds the
                            // entry and the next two find it through Contains, so X gets one row.
                            // Contains uses the element type's equality, so a Local and a Server
                            // entry with the same name are both added unless that equality treats
                            // them as equal.
                            if (_functionlist2005S.Where(x => x.Name == datapoint.Function_Name).Count() > 0 && !_FL2005.Contains(_functionlist2005S.Where(x => x.Name == datapoint.Function_Name).First()))
                                _FL2005.Add(_functionlist2005S.Where(x => x.Name == datapoint.Function_Name).First());
                            // Same first-match-and-skip-duplicates rule, applied to the Server BW
                            // catalog and the _FL2005BW list. A name missing from this catalog
                            // adds nothing here, even if it was found in the plain 2005 catalog.
                            if (_functionlist2005BWS.Where(x => x.Name == datapoint.Function_Name).Count() > 0 && !_FL2005BW.Contains(_functionlist2005BWS.Where(x => x.Name == datapoint.Function_Name).First()))
                                _FL2005BW.Add(_functionlist2005BWS.Where(x => x.Name == datapoint.Function_Name).First());
                            // Same rule for the Server 2021 catalog and the _FL2021 list. Each of
                            // the three lookups is independent, so one name can land in any subset
                            // of the three output lists.
                            if (_functionlist2021S.Where(x => x.Name == datapoint.Function_Name).Count() > 0 && !_FL2021.Contains(_functionlist2021S.Where(x => x.Name == datapoint.Function_Name).First()))
                                _FL2021.Add(_functionlist2021S.Where(x => x.Name == datapoint.Function_Name).First());
                        }
                        // A separate if rather than an else. This branch runs only when the source
                        // is exactly "Local", and it mirrors the Server branch against the Local
                        // catalogs.
                        if (datapoint.Function_Source == "Local")
                        {
                            // Looks up the first Local 2005 entry with the same Name and adds it
                            // to _FL2005 unless that list already contains it. Matches from either
                            // source share one output list, in the order they were found.
                            if (_functionlist2005L.Where(x => x.Name == datapoint.Function_Name).Count() > 0 && !_FL2005.Contains(_functionlist2005L.Where(x => x.Name == datapoint.Function_Name).First()))
                                _FL2005.Add(_functionlist2005L.Where(x => x.Name == datapoint.Function_Name).First());
                            // Local BW match goes into the shared _FL2005BW list under the same
                            // duplicate check.
                            if (_functionlist2005BWL.Where(x => x.Name == datapoint.Function_Name).Count() > 0 && !_FL2005BW.Contains(_functionlist2005BWL.Where(x => x.Name == datapoint.Function_Name).First()))
                                _FL2005BW.Add(_functionlist2005BWL.Where(x => x.Name == datapoint.Function_Name).First());
                            // Local 2021 match goes into the shared _FL2021 list under the same
                            // duplicate check.
                            if (_functionlist2021L.Where(x => x.Name == datapoint.Function_Name).Count() > 0 && !_FL2021.Contains(_functionlist2021L.Where(x => x.Name == datapoint.Function_Name).First()))
                                _FL2021.Add(_functionlist2021L.Where(x => x.Name == datapoint.Function_Name).First());
                        }

                    }
                }
                // Project entries are appended after all datapoint matches, with no name match and
                // no duplicate check. They always appear, below the matched rows, even when no
                // datapoint refers to them.
                _FL2005.AddRange(_functionlist2005P);
                // Appends every Project BW entry after the matched BW rows in the same
                // unconditional way.
                _FL2005BW.AddRange(_functionlist2005BWP);
                // Appends every Project 2021 entry after the matched 2021 rows in the same
                // unconditional way.
                _FL2021.AddRange(_functionlist2021P);
                // When the copy above succeeded, this check holds. If the file is absent, nothing
                // is written and no message is shown.
                if (System.IO.File.Exists(_pathtempFL))
                {
                    // One Spire.Xls workbook object is opened on the copied file and holds all
                    // three sheets, which are filled in turn. The file is written only once, by
                    // the save at the end.
                    Spire.Xls.Workbook workbook = new Spire.Xls.Workbook();
                    // Loads the fresh template copy, so the sheets start with the template's own
                    // content.
                    workbook.LoadFromFile(_pathtempFL);
                    // Worksheets are looked up by name, so the template must contain sheets named
                    // exactly FL2005, FL2005BW and FL2021.
                    Spire.Xls.Worksheet worksheet = workbook.Worksheets["FL2005"];
                    // Data rows start at worksheet row 6. List index i is written to row i + 6, so
                    // the first entry goes to row 6 and the fourth (i = 3) to row 9.
                    int Ri = 6;
                    // One worksheet row per collected entry. An empty _FL2005 writes nothing and
                    // leaves the sheet as the template has it.
                    for (int i = 0; i < _FL2005.Count; i++)
                    {
                        // Each cell address is built from a column letter and the row number; for
                        // i = 0 this gives "A6". The cell's RichText object is fetched first and
                        // its Text is set further down.
                        Spire.Xls.RichText RtxtName = worksheet.Range[("A" + (i + Ri)).ToString()].RichText;
                        // Columns B through AY, which are 50 columns (column numbers 2 to 51),
                        // each hold one VDI field. The groups run in order: 1_1 to 1_5, then 2_1
                        // to 2_5, and so on.
                        Spire.Xls.RichText RtxtVDI_1_1 = worksheet.Range[("B" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_2 = worksheet.Range[("C" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_3 = worksheet.Range[("D" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_4 = worksheet.Range[("E" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_5 = worksheet.Range[("F" + (i + Ri)).ToString()].RichText;
                        // Group 2 fields occupy G to K, columns 7 to 11.
                        Spire.Xls.RichText RtxtVDI_2_1 = worksheet.Range[("G" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2 = worksheet.Range[("H" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3 = worksheet.Range[("I" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_4 = worksheet.Range[("J" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_5 = worksheet.Range[("K" + (i + Ri)).ToString()].RichText;
                        // Group 3 has six fields, L to Q, so group 4 starts one column later at R.
                        Spire.Xls.RichText RtxtVDI_3_1 = worksheet.Range[("L" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_2 = worksheet.Range[("M" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_3 = worksheet.Range[("N" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_4 = worksheet.Range[("O" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_5 = worksheet.Range[("P" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_6 = worksheet.Range[("Q" + (i + Ri)).ToString()].RichText;
                        // Group 4 occupies R to V, columns 18 to 22.
                        Spire.Xls.RichText RtxtVDI_4_1 = worksheet.Range[("R" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_2 = worksheet.Range[("S" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_3 = worksheet.Range[("T" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_4 = worksheet.Range[("U" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_5 = worksheet.Range[("V" + (i + Ri)).ToString()].RichText;
                        // Group 5 has eight fields, W to AD, crossing from single to double column
                        // letters after Z.
                        Spire.Xls.RichText RtxtVDI_5_1 = worksheet.Range[("W" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_2 = worksheet.Range[("X" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_3 = worksheet.Range[("Y" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_4 = worksheet.Range[("Z" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_5 = worksheet.Range[("AA" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_6 = worksheet.Range[("AB" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_7 = worksheet.Range[("AC" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_8 = worksheet.Range[("AD" + (i + Ri)).ToString()].RichText;
                        // Group 6 is the widest, with thirteen fields running AE to AQ, columns 31
                        // to 43.
                        Spire.Xls.RichText RtxtVDI_6_1 = worksheet.Range[("AE" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_2 = worksheet.Range[("AF" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_3 = worksheet.Range[("AG" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_4 = worksheet.Range[("AH" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_5 = worksheet.Range[("AI" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_6 = worksheet.Range[("AJ" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_7 = worksheet.Range[("AK" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_8 = worksheet.Range[("AL" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_9 = worksheet.Range[("AM" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_10 = worksheet.Range[("AN" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_11 = worksheet.Range[("AO" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_12 = worksheet.Range[("AP" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_13 = worksheet.Range[("AQ" + (i + Ri)).ToString()].RichText;
                        // Group 7 occupies AR to AU, columns 44 to 47.
                        Spire.Xls.RichText RtxtVDI_7_1 = worksheet.Range[("AR" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_2 = worksheet.Range[("AS" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_3 = worksheet.Range[("AT" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_4 = worksheet.Range[("AU" + (i + Ri)).ToString()].RichText;
                        // Group 8 occupies AV to AY, columns 48 to 51, which ends the VDI block.
                        Spire.Xls.RichText RtxtVDI_8_1 = worksheet.Range[("AV" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_8_2 = worksheet.Range[("AW" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_8_3 = worksheet.Range[("AX" + (i + Ri)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_8_4 = worksheet.Range[("AY" + (i + Ri)).ToString()].RichText;
                        // AZ, column 52, is the last column of this sheet and receives the entry's
                        // Description, not a VDI field.
                        Spire.Xls.RichText RtxtVDI4 = worksheet.Range[("AZ" + (i + Ri)).ToString()].RichText;
                        // The column letters and the field assignments must stay in step. Moving a
                        // column in the template means changing its letter in both the fetch above
                        // and in this sequence.
                        RtxtName.Text = _FL2005[i].Name;
                        // Each field is written as the cell's rich text. Whatever value the entry
                        // holds is placed in the cell as it stands.
                        RtxtVDI_1_1.Text = _FL2005[i].VDI_1_1;
                        RtxtVDI_1_2.Text = _FL2005[i].VDI_1_2;
                        RtxtVDI_1_3.Text = _FL2005[i].VDI_1_3;
                        RtxtVDI_1_4.Text = _FL2005[i].VDI_1_4;
                        RtxtVDI_1_5.Text = _FL2005[i].VDI_1_5;
                        RtxtVDI_2_1.Text = _FL2005[i].VDI_2_1;
                        RtxtVDI_2_2.Text = _FL2005[i].VDI_2_2;
                        RtxtVDI_2_3.Text = _FL2005[i].VDI_2_3;
                        RtxtVDI_2_4.Text = _FL2005[i].VDI_2_4;
                        RtxtVDI_2_5.Text = _FL2005[i].VDI_2_5;
                        RtxtVDI_3_1.Text = _FL2005[i].VDI_3_1;
                        RtxtVDI_3_2.Text = _FL2005[i].VDI_3_2;
                        RtxtVDI_3_3.Text = _FL2005[i].VDI_3_3;
                        RtxtVDI_3_4.Text = _FL2005[i].VDI_3_4;
                        RtxtVDI_3_5.Text = _FL2005[i].VDI_3_5;
                        RtxtVDI_3_6.Text = _FL2005[i].VDI_3_6;
                        RtxtVDI_4_1.Text = _FL2005[i].VDI_4_1;
                        RtxtVDI_4_2.Text = _FL2005[i].VDI_4_2;
                        RtxtVDI_4_3.Text = _FL2005[i].VDI_4_3;
                        RtxtVDI_4_4.Text = _FL2005[i].VDI_4_4;
                        RtxtVDI_4_5.Text = _FL2005[i].VDI_4_5;
                        RtxtVDI_5_1.Text = _FL2005[i].VDI_5_1;
                        RtxtVDI_5_2.Text = _FL2005[i].VDI_5_2;
                        RtxtVDI_5_3.Text = _FL2005[i].VDI_5_3;
                        RtxtVDI_5_4.Text = _FL2005[i].VDI_5_4;
                        RtxtVDI_5_5.Text = _FL2005[i].VDI_5_5;
                        RtxtVDI_5_6.Text = _FL2005[i].VDI_5_6;
                        RtxtVDI_5_7.Text = _FL2005[i].VDI_5_7;
                        RtxtVDI_5_8.Text = _FL2005[i].VDI_5_8;
                        RtxtVDI_6_1.Text = _FL2005[i].VDI_6_1;
                        RtxtVDI_6_2.Text = _FL2005[i].VDI_6_2;
                        RtxtVDI_6_3.Text = _FL2005[i].VDI_6_3;
                        RtxtVDI_6_4.Text = _FL2005[i].VDI_6_4;
                        RtxtVDI_6_5.Text = _FL2005[i].VDI_6_5;
                        RtxtVDI_6_6.Text = _FL2005[i].VDI_6_6;
                        RtxtVDI_6_7.Text = _FL2005[i].VDI_6_7;
                        RtxtVDI_6_8.Text = _FL2005[i].VDI_6_8;
                        RtxtVDI_6_9.Text = _FL2005[i].VDI_6_9;
                        RtxtVDI_6_10.Text = _FL2005[i].VDI_6_10;
                        RtxtVDI_6_11.Text = _FL2005[i].VDI_6_11;
                        RtxtVDI_6_12.Text = _FL2005[i].VDI_6_12;
                        RtxtVDI_6_13.Text = _FL2005[i].VDI_6_13;
                        RtxtVDI_7_1.Text = _FL2005[i].VDI_7_1;
                        RtxtVDI_7_2.Text = _FL2005[i].VDI_7_2;
                        RtxtVDI_7_3.Text = _FL2005[i].VDI_7_3;
                        RtxtVDI_7_4.Text = _FL2005[i].VDI_7_4;
                        RtxtVDI_8_1.Text = _FL2005[i].VDI_8_1;
                        RtxtVDI_8_2.Text = _FL2005[i].VDI_8_2;
                        RtxtVDI_8_3.Text = _FL2005[i].VDI_8_3;
                        RtxtVDI_8_4.Text = _FL2005[i].VDI_8_4;
                        // Description fills AZ, the last column written on the FL2005 sheet.
                        RtxtVDI4.Text = _FL2005[i].Description;
                    }
                    // The BW sheet repeats the FL2005 layout in columns A to AZ and adds 48 more
                    // VDI columns after the Description.
                    Spire.Xls.Worksheet worksheet2 = workbook.Worksheets["FL2005BW"];
                    // The BW sheet also starts at row 6, so its entry i lands on row i + 6, the
                    // same as on FL2005.
                    int RiBW = 6;
                    // Iterates the BW rows. The same entry object can appear on both 2005 sheets
                    // when a name matched both catalogs, but each sheet has its own row numbering.
                    for (int i = 0; i < _FL2005BW.Count; i++)
                    {
                        // Columns A to AZ here use the same letters and fields as the FL2005
                        // sheet, so a change to that shared part of the layout must be made in
                        // both loops.
                        Spire.Xls.RichText RtxtName = worksheet2.Range[("A" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_1 = worksheet2.Range[("B" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_2 = worksheet2.Range[("C" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_3 = worksheet2.Range[("D" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_4 = worksheet2.Range[("E" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_5 = worksheet2.Range[("F" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_1 = worksheet2.Range[("G" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2 = worksheet2.Range[("H" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3 = worksheet2.Range[("I" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_4 = worksheet2.Range[("J" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_5 = worksheet2.Range[("K" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_1 = worksheet2.Range[("L" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_2 = worksheet2.Range[("M" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_3 = worksheet2.Range[("N" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_4 = worksheet2.Range[("O" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_5 = worksheet2.Range[("P" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_6 = worksheet2.Range[("Q" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_1 = worksheet2.Range[("R" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_2 = worksheet2.Range[("S" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_3 = worksheet2.Range[("T" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_4 = worksheet2.Range[("U" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_4_5 = worksheet2.Range[("V" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_1 = worksheet2.Range[("W" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_2 = worksheet2.Range[("X" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_3 = worksheet2.Range[("Y" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_4 = worksheet2.Range[("Z" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_5 = worksheet2.Range[("AA" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_6 = worksheet2.Range[("AB" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_7 = worksheet2.Range[("AC" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_5_8 = worksheet2.Range[("AD" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_1 = worksheet2.Range[("AE" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_2 = worksheet2.Range[("AF" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_3 = worksheet2.Range[("AG" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_4 = worksheet2.Range[("AH" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_5 = worksheet2.Range[("AI" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_6 = worksheet2.Range[("AJ" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_7 = worksheet2.Range[("AK" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_8 = worksheet2.Range[("AL" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_9 = worksheet2.Range[("AM" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_10 = worksheet2.Range[("AN" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_11 = worksheet2.Range[("AO" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_12 = worksheet2.Range[("AP" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_13 = worksheet2.Range[("AQ" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_1 = worksheet2.Range[("AR" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_2 = worksheet2.Range[("AS" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_3 = worksheet2.Range[("AT" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_4 = worksheet2.Range[("AU" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_8_1 = worksheet2.Range[("AV" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_8_2 = worksheet2.Range[("AW" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_8_3 = worksheet2.Range[("AX" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_8_4 = worksheet2.Range[("AY" + (i + RiBW)).ToString()].RichText;
                        // As on FL2005, Description sits in AZ, column 52. It sits between the
                        // shared block and the extra BW fields rather than at the end of the row.
                        Spire.Xls.RichText RtxtVDI4 = worksheet2.Range[("AZ" + (i + RiBW)).ToString()].RichText;
                        // The extra BW fields start at BA, column 53. Group 1 continues here with
                        // 1_6 to 1_11 in BA to BF.
                        Spire.Xls.RichText RtxtVDI_1_6 = worksheet2.Range[("BA" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_7 = worksheet2.Range[("BB" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_8 = worksheet2.Range[("BC" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_9 = worksheet2.Range[("BD" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_10 = worksheet2.Range[("BE" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_11 = worksheet2.Range[("BF" + (i + RiBW)).ToString()].RichText;
                        // Group 3 continues with 3_7 to 3_12 in BG to BL, columns 59 to 64.
                        Spire.Xls.RichText RtxtVDI_3_7 = worksheet2.Range[("BG" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_8 = worksheet2.Range[("BH" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_9 = worksheet2.Range[("BI" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_10 = worksheet2.Range[("BJ" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_11 = worksheet2.Range[("BK" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_12 = worksheet2.Range[("BL" + (i + RiBW)).ToString()].RichText;
                        // Group 6 continues with 6_14 to 6_18 in BM to BQ, columns 65 to 69.
                        Spire.Xls.RichText RtxtVDI_6_14 = worksheet2.Range[("BM" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_15 = worksheet2.Range[("BN" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_16 = worksheet2.Range[("BO" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_17 = worksheet2.Range[("BP" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_6_18 = worksheet2.Range[("BQ" + (i + RiBW)).ToString()].RichText;
                        // Group 7 continues with 7_5 to 7_35, 31 fields from BR to CV, columns 70
                        // to 100.
                        Spire.Xls.RichText RtxtVDI_7_5 = worksheet2.Range[("BR" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_6 = worksheet2.Range[("BS" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_7 = worksheet2.Range[("BT" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_8 = worksheet2.Range[("BU" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_9 = worksheet2.Range[("BV" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_10 = worksheet2.Range[("BW" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_11 = worksheet2.Range[("BX" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_12 = worksheet2.Range[("BY" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_13 = worksheet2.Range[("BZ" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_14 = worksheet2.Range[("CA" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_15 = worksheet2.Range[("CB" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_16 = worksheet2.Range[("CC" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_17 = worksheet2.Range[("CD" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_18 = worksheet2.Range[("CE" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_19 = worksheet2.Range[("CF" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_20 = worksheet2.Range[("CG" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_21 = worksheet2.Range[("CH" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_22 = worksheet2.Range[("CI" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_23 = worksheet2.Range[("CJ" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_24 = worksheet2.Range[("CK" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_25 = worksheet2.Range[("CL" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_26 = worksheet2.Range[("CM" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_27 = worksheet2.Range[("CN" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_28 = worksheet2.Range[("CO" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_29 = worksheet2.Range[("CP" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_30 = worksheet2.Range[("CQ" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_31 = worksheet2.Range[("CR" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_32 = worksheet2.Range[("CS" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_33 = worksheet2.Range[("CT" + (i + RiBW)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_7_34 = worksheet2.Range[("CU" + (i + RiBW)).ToString()].RichText;
                        // CV, column 100, is the last column written on the BW sheet.
                        Spire.Xls.RichText RtxtVDI_7_35 = worksheet2.Range[("CV" + (i + RiBW)).ToString()].RichText;





                        // The first 51 writes match the FL2005 loop field for field. The extra BW
                        // fields follow after the Description.
                        RtxtName.Text = _FL2005BW[i].Name;
                        RtxtVDI_1_1.Text = _FL2005BW[i].VDI_1_1;
                        RtxtVDI_1_2.Text = _FL2005BW[i].VDI_1_2;
                        RtxtVDI_1_3.Text = _FL2005BW[i].VDI_1_3;
                        RtxtVDI_1_4.Text = _FL2005BW[i].VDI_1_4;
                        RtxtVDI_1_5.Text = _FL2005BW[i].VDI_1_5;
                        RtxtVDI_2_1.Text = _FL2005BW[i].VDI_2_1;
                        RtxtVDI_2_2.Text = _FL2005BW[i].VDI_2_2;
                        RtxtVDI_2_3.Text = _FL2005BW[i].VDI_2_3;
                        RtxtVDI_2_4.Text = _FL2005BW[i].VDI_2_4;
                        RtxtVDI_2_5.Text = _FL2005BW[i].VDI_2_5;
                        RtxtVDI_3_1.Text = _FL2005BW[i].VDI_3_1;
                        RtxtVDI_3_2.Text = _FL2005BW[i].VDI_3_2;
                        RtxtVDI_3_3.Text = _FL2005BW[i].VDI_3_3;
                        RtxtVDI_3_4.Text = _FL2005BW[i].VDI_3_4;
                        RtxtVDI_3_5.Text = _FL2005BW[i].VDI_3_5;
                        RtxtVDI_3_6.Text = _FL2005BW[i].VDI_3_6;
                        RtxtVDI_4_1.Text = _FL2005BW[i].VDI_4_1;
                        RtxtVDI_4_2.Text = _FL2005BW[i].VDI_4_2;
                        RtxtVDI_4_3.Text = _FL2005BW[i].VDI_4_3;
                        RtxtVDI_4_4.Text = _FL2005BW[i].VDI_4_4;
                        RtxtVDI_4_5.Text = _FL2005BW[i].VDI_4_5;
                        RtxtVDI_5_1.Text = _FL2005BW[i].VDI_5_1;
                        RtxtVDI_5_2.Text = _FL2005BW[i].VDI_5_2;
                        RtxtVDI_5_3.Text = _FL2005BW[i].VDI_5_3;
                        RtxtVDI_5_4.Text = _FL2005BW[i].VDI_5_4;
                        RtxtVDI_5_5.Text = _FL2005BW[i].VDI_5_5;
                        RtxtVDI_5_6.Text = _FL2005BW[i].VDI_5_6;
                        RtxtVDI_5_7.Text = _FL2005BW[i].VDI_5_7;
                        RtxtVDI_5_8.Text = _FL2005BW[i].VDI_5_8;
                        RtxtVDI_6_1.Text = _FL2005BW[i].VDI_6_1;
                        RtxtVDI_6_2.Text = _FL2005BW[i].VDI_6_2;
                        RtxtVDI_6_3.Text = _FL2005BW[i].VDI_6_3;
                        RtxtVDI_6_4.Text = _FL2005BW[i].VDI_6_4;
                        RtxtVDI_6_5.Text = _FL2005BW[i].VDI_6_5;
                        RtxtVDI_6_6.Text = _FL2005BW[i].VDI_6_6;
                        RtxtVDI_6_7.Text = _FL2005BW[i].VDI_6_7;
                        RtxtVDI_6_8.Text = _FL2005BW[i].VDI_6_8;
                        RtxtVDI_6_9.Text = _FL2005BW[i].VDI_6_9;
                        RtxtVDI_6_10.Text = _FL2005BW[i].VDI_6_10;
                        RtxtVDI_6_11.Text = _FL2005BW[i].VDI_6_11;
                        RtxtVDI_6_12.Text = _FL2005BW[i].VDI_6_12;
                        RtxtVDI_6_13.Text = _FL2005BW[i].VDI_6_13;
                        RtxtVDI_7_1.Text = _FL2005BW[i].VDI_7_1;
                        RtxtVDI_7_2.Text = _FL2005BW[i].VDI_7_2;
                        RtxtVDI_7_3.Text = _FL2005BW[i].VDI_7_3;
                        RtxtVDI_7_4.Text = _FL2005BW[i].VDI_7_4;
                        RtxtVDI_8_1.Text = _FL2005BW[i].VDI_8_1;
                        RtxtVDI_8_2.Text = _FL2005BW[i].VDI_8_2;
                        RtxtVDI_8_3.Text = _FL2005BW[i].VDI_8_3;
                        RtxtVDI_8_4.Text = _FL2005BW[i].VDI_8_4;
                        // Description goes to AZ before the extra fields are written. The order of
                        // the writes does not matter, because each targets its own cell.
                        RtxtVDI4.Text = _FL2005BW[i].Description;
                        // The extra group 1 fields fill BA to BF.
                        RtxtVDI_1_6.Text = _FL2005BW[i].VDI_1_6;
                        RtxtVDI_1_7.Text = _FL2005BW[i].VDI_1_7;
                        RtxtVDI_1_8.Text = _FL2005BW[i].VDI_1_8;
                        RtxtVDI_1_9.Text = _FL2005BW[i].VDI_1_9;
                        RtxtVDI_1_10.Text = _FL2005BW[i].VDI_1_10;
                        RtxtVDI_1_11.Text = _FL2005BW[i].VDI_1_11;
                        RtxtVDI_3_7.Text = _FL2005BW[i].VDI_3_7;
                        RtxtVDI_3_8.Text = _FL2005BW[i].VDI_3_8;
                        RtxtVDI_3_9.Text = _FL2005BW[i].VDI_3_9;
                        RtxtVDI_3_10.Text = _FL2005BW[i].VDI_3_10;
                        RtxtVDI_3_11.Text = _FL2005BW[i].VDI_3_11;
                        RtxtVDI_3_12.Text = _FL2005BW[i].VDI_3_12;
                        RtxtVDI_6_14.Text = _FL2005BW[i].VDI_6_14;
                        RtxtVDI_6_15.Text = _FL2005BW[i].VDI_6_15;
                        RtxtVDI_6_16.Text = _FL2005BW[i].VDI_6_16;
                        RtxtVDI_6_17.Text = _FL2005BW[i].VDI_6_17;
                        RtxtVDI_6_18.Text = _FL2005BW[i].VDI_6_18;
                        RtxtVDI_7_5.Text = _FL2005BW[i].VDI_7_5;
                        RtxtVDI_7_6.Text = _FL2005BW[i].VDI_7_6;
                        RtxtVDI_7_7.Text = _FL2005BW[i].VDI_7_7;
                        RtxtVDI_7_8.Text = _FL2005BW[i].VDI_7_8;
                        RtxtVDI_7_9.Text = _FL2005BW[i].VDI_7_9;
                        RtxtVDI_7_10.Text = _FL2005BW[i].VDI_7_10;
                        RtxtVDI_7_11.Text = _FL2005BW[i].VDI_7_11;
                        RtxtVDI_7_12.Text = _FL2005BW[i].VDI_7_12;
                        RtxtVDI_7_13.Text = _FL2005BW[i].VDI_7_13;
                        RtxtVDI_7_14.Text = _FL2005BW[i].VDI_7_14;
                        RtxtVDI_7_15.Text = _FL2005BW[i].VDI_7_15;
                        RtxtVDI_7_16.Text = _FL2005BW[i].VDI_7_16;
                        RtxtVDI_7_17.Text = _FL2005BW[i].VDI_7_17;
                        RtxtVDI_7_18.Text = _FL2005BW[i].VDI_7_18;
                        RtxtVDI_7_19.Text = _FL2005BW[i].VDI_7_19;
                        RtxtVDI_7_20.Text = _FL2005BW[i].VDI_7_20;
                        RtxtVDI_7_21.Text = _FL2005BW[i].VDI_7_21;
                        RtxtVDI_7_22.Text = _FL2005BW[i].VDI_7_22;
                        RtxtVDI_7_23.Text = _FL2005BW[i].VDI_7_23;
                        RtxtVDI_7_24.Text = _FL2005BW[i].VDI_7_24;
                        RtxtVDI_7_25.Text = _FL2005BW[i].VDI_7_25;
                        RtxtVDI_7_26.Text = _FL2005BW[i].VDI_7_26;
                        RtxtVDI_7_27.Text = _FL2005BW[i].VDI_7_27;
                        RtxtVDI_7_28.Text = _FL2005BW[i].VDI_7_28;
                        RtxtVDI_7_29.Text = _FL2005BW[i].VDI_7_29;
                        RtxtVDI_7_30.Text = _FL2005BW[i].VDI_7_30;
                        RtxtVDI_7_31.Text = _FL2005BW[i].VDI_7_31;
                        RtxtVDI_7_32.Text = _FL2005BW[i].VDI_7_32;
                        RtxtVDI_7_33.Text = _FL2005BW[i].VDI_7_33;
                        RtxtVDI_7_34.Text = _FL2005BW[i].VDI_7_34;
                        // The last write of the BW row fills CV with field 7_35.
                        RtxtVDI_7_35.Text = _FL2005BW[i].VDI_7_35;

                    }
                    // The 2021 sheet has its own layout: three-part field names, with Description
                    // at BF.
                    Spire.Xls.Worksheet worksheet3 = workbook.Worksheets["FL2021"];
                    // Rows again start at 6, so 2021 entry i goes to row i + 6.
                    int RiB = 6;
                    // One row per 2021 entry, matched ones first and Project ones after.
                    for (int i = 0; i < _FL2021.Count; i++)
                    {
                        // Column A holds the entry's Name, as on the other two sheets.
                        Spire.Xls.RichText RtxtName = worksheet3.Range[("A" + (i + RiB)).ToString()].RichText;
                        // Column B gets a cell handle but no field from the entry. It is given an
                        // empty string below, so the field columns start at C.
                        Spire.Xls.RichText RtxtVDI_1_1 = worksheet3.Range[("B" + (i + RiB)).ToString()].RichText;
                        // Fields 1_1_1 to 1_1_4 occupy C to F. Column letters advance by one for
                        // each field through BE, column 57, which covers 55 fields in all.
                        Spire.Xls.RichText RtxtVDI_1_1_1 = worksheet3.Range[("C" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_1_2 = worksheet3.Range[("D" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_1_3 = worksheet3.Range[("E" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_1_4 = worksheet3.Range[("F" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_2_1 = worksheet3.Range[("G" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_2_2 = worksheet3.Range[("H" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_3_1 = worksheet3.Range[("I" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_3_2 = worksheet3.Range[("J" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_3_3 = worksheet3.Range[("K" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_3_4 = worksheet3.Range[("L" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_1_3_5 = worksheet3.Range[("M" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_1_1 = worksheet3.Range[("N" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_1_2 = worksheet3.Range[("O" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_1 = worksheet3.Range[("P" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_2 = worksheet3.Range[("Q" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_3 = worksheet3.Range[("R" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_4 = worksheet3.Range[("S" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_5 = worksheet3.Range[("T" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_6 = worksheet3.Range[("U" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_7 = worksheet3.Range[("V" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_8 = worksheet3.Range[("W" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_9 = worksheet3.Range[("X" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_10 = worksheet3.Range[("Y" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_11 = worksheet3.Range[("Z" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_2_12 = worksheet3.Range[("AA" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_1 = worksheet3.Range[("AB" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_2 = worksheet3.Range[("AC" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_3 = worksheet3.Range[("AD" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_4 = worksheet3.Range[("AE" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_5 = worksheet3.Range[("AF" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_6 = worksheet3.Range[("AG" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_7 = worksheet3.Range[("AH" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_8 = worksheet3.Range[("AI" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_3_9 = worksheet3.Range[("AJ" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_4_1 = worksheet3.Range[("AK" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_4_2 = worksheet3.Range[("AL" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_4_3 = worksheet3.Range[("AM" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_4_4 = worksheet3.Range[("AN" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_4_5 = worksheet3.Range[("AO" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_5_1 = worksheet3.Range[("AP" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_5_2 = worksheet3.Range[("AQ" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_5_3 = worksheet3.Range[("AR" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_5_4 = worksheet3.Range[("AS" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_6_1 = worksheet3.Range[("AT" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_6_2 = worksheet3.Range[("AU" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_6_3 = worksheet3.Range[("AV" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_6_4 = worksheet3.Range[("AW" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_6_5 = worksheet3.Range[("AX" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_2_7_1 = worksheet3.Range[("AY" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_1_1 = worksheet3.Range[("AZ" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_1_2 = worksheet3.Range[("BA" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_1_3 = worksheet3.Range[("BB" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_1_4 = worksheet3.Range[("BC" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_1_5 = worksheet3.Range[("BD" + (i + RiB)).ToString()].RichText;
                        Spire.Xls.RichText RtxtVDI_3_1_6 = worksheet3.Range[("BE" + (i + RiB)).ToString()].RichText;
                        // BF, column 58, receives the Description and is the last column of the
                        // 2021 sheet.
                        Spire.Xls.RichText RtxtVDI4 = worksheet3.Range[("BF" + (i + RiB)).ToString()].RichText;

                        // Name goes in A and each three-part field goes to its own column, in the
                        // same order as the fetches above.
                        RtxtName.Text = _FL2021[i].Name;
                        // Column B is written with an empty string on every 2021 row, not with a
                        // value from the entry.
                        RtxtVDI_1_1.Text = "";
                        // Field writes start at column C with 1_1_1.
                        RtxtVDI_1_1_1.Text = _FL2021[i].VDI_1_1_1;
                        RtxtVDI_1_1_2.Text = _FL2021[i].VDI_1_1_2;
                        RtxtVDI_1_1_3.Text = _FL2021[i].VDI_1_1_3;
                        RtxtVDI_1_1_4.Text = _FL2021[i].VDI_1_1_4;
                        RtxtVDI_1_2_1.Text = _FL2021[i].VDI_1_2_1;
                        RtxtVDI_1_2_2.Text = _FL2021[i].VDI_1_2_2;
                        RtxtVDI_1_3_1.Text = _FL2021[i].VDI_1_3_1;
                        RtxtVDI_1_3_2.Text = _FL2021[i].VDI_1_3_2;
                        RtxtVDI_1_3_3.Text = _FL2021[i].VDI_1_3_3;
                        RtxtVDI_1_3_4.Text = _FL2021[i].VDI_1_3_4;
                        RtxtVDI_1_3_5.Text = _FL2021[i].VDI_1_3_5;
                        RtxtVDI_2_1_1.Text = _FL2021[i].VDI_2_1_1;
                        RtxtVDI_2_1_2.Text = _FL2021[i].VDI_2_1_2;
                        RtxtVDI_2_2_1.Text = _FL2021[i].VDI_2_2_1;
                        RtxtVDI_2_2_2.Text = _FL2021[i].VDI_2_2_2;
                        RtxtVDI_2_2_3.Text = _FL2021[i].VDI_2_2_3;
                        RtxtVDI_2_2_4.Text = _FL2021[i].VDI_2_2_4;
                        RtxtVDI_2_2_5.Text = _FL2021[i].VDI_2_2_5;
                        RtxtVDI_2_2_6.Text = _FL2021[i].VDI_2_2_6;
                        RtxtVDI_2_2_7.Text = _FL2021[i].VDI_2_2_7;
                        RtxtVDI_2_2_8.Text = _FL2021[i].VDI_2_2_8;
                        RtxtVDI_2_2_9.Text = _FL2021[i].VDI_2_2_9;
                        RtxtVDI_2_2_10.Text = _FL2021[i].VDI_2_2_10;
                        RtxtVDI_2_2_11.Text = _FL2021[i].VDI_2_2_11;
                        RtxtVDI_2_2_12.Text = _FL2021[i].VDI_2_2_12;
                        RtxtVDI_2_3_1.Text = _FL2021[i].VDI_2_3_1;
                        RtxtVDI_2_3_2.Text = _FL2021[i].VDI_2_3_2;
                        RtxtVDI_2_3_3.Text = _FL2021[i].VDI_2_3_3;
                        RtxtVDI_2_3_4.Text = _FL2021[i].VDI_2_3_4;
                        RtxtVDI_2_3_5.Text = _FL2021[i].VDI_2_3_5;
                        RtxtVDI_2_3_6.Text = _FL2021[i].VDI_2_3_6;
                        RtxtVDI_2_3_7.Text = _FL2021[i].VDI_2_3_7;
                        RtxtVDI_2_3_8.Text = _FL2021[i].VDI_2_3_8;
                        RtxtVDI_2_3_9.Text = _FL2021[i].VDI_2_3_9;
                        RtxtVDI_2_4_1.Text = _FL2021[i].VDI_2_4_1;
                        RtxtVDI_2_4_2.Text = _FL2021[i].VDI_2_4_2;
                        RtxtVDI_2_4_3.Text = _FL2021[i].VDI_2_4_3;
                        RtxtVDI_2_4_4.Text = _FL2021[i].VDI_2_4_4;
                        RtxtVDI_2_4_5.Text = _FL2021[i].VDI_2_4_5;
                        RtxtVDI_2_5_1.Text = _FL2021[i].VDI_2_5_1;
                        RtxtVDI_2_5_2.Text = _FL2021[i].VDI_2_5_2;
                        RtxtVDI_2_5_3.Text = _FL2021[i].VDI_2_5_3;
                        RtxtVDI_2_5_4.Text = _FL2021[i].VDI_2_5_4;
                        RtxtVDI_2_6_1.Text = _FL2021[i].VDI_2_6_1;
                        RtxtVDI_2_6_2.Text = _FL2021[i].VDI_2_6_2;
                        RtxtVDI_2_6_3.Text = _FL2021[i].VDI_2_6_3;
                        RtxtVDI_2_6_4.Text = _FL2021[i].VDI_2_6_4;
                        RtxtVDI_2_6_5.Text = _FL2021[i].VDI_2_6_5;
                        RtxtVDI_2_7_1.Text = _FL2021[i].VDI_2_7_1;
                        RtxtVDI_3_1_1.Text = _FL2021[i].VDI_3_1_1;
                        RtxtVDI_3_1_2.Text = _FL2021[i].VDI_3_1_2;
                        RtxtVDI_3_1_3.Text = _FL2021[i].VDI_3_1_3;
                        RtxtVDI_3_1_4.Text = _FL2021[i].VDI_3_1_4;
                        RtxtVDI_3_1_5.Text = _FL2021[i].VDI_3_1_5;
                        RtxtVDI_3_1_6.Text = _FL2021[i].VDI_3_1_6;
                        // Description fills BF last on each 2021 row.
                        RtxtVDI4.Text = _FL2021[i].Description;
                    }
                    // Recalculates every formula in the workbook after all three sheets are
                    // filled, so formulas in the template that use the written cells are saved
                    // with values based on the new data.
                    workbook.CalculateAllValue();
                    // Saves over the same copied file, so the output path holds the filled
                    // template when the method returns. If an exception occurs before this line,
                    // the file keeps the unfilled template copy, or is absent when the copy itself
                    // failed.
                    workbook.SaveToFile(_pathtempFL);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the file operations, catalog reads or workbook calls lands
                // here. It is shown with a translated title and the exception's full text,
                // including the stack trace. The exception is not rethrown, so the caller
                // continues as if the method had succeeded.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
            // Cursor reset runs after the catch, so it happens whether the export finished or
            // failed, once the error box has been dealt with.
            Mouse.OverrideCursor = null;
        }
    }
}
