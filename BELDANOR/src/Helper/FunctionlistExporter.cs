/*
 * Writes three lists of function-list references into a copy of an Excel template and reads such a
 * workbook back as SQL items. ExportToExcel copies Templates\Functionlist.xlsx from the
 * application folder to a path the user picks. It fills the sheets FL2005, FL2005BW and FL2021
 * from row 6 down, one item per row at fixed column letters, then recalculates, saves and offers
 * to open the file. ImportFromExcel walks the same three sheets from row 6, reads each cell's
 * displayed text through GetCellValue and turns every named row into a reference and then, via
 * GetSql, into an SqlItem10. Both methods hard-code the same column map per sheet, so a column
 * change in one must be repeated in the other or a round trip shifts fields.
 */
using BELDANOR.Sql;
using BELDANOR.Windows;
using System.ComponentModel;
using BELDANOR.Converters;   
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Holds no fields or state, so each call is independent. Both public methods show modal
    /// dialogs and set the WPF Mouse.OverrideCursor, so they must run on the UI thread.
    /// </summary>
    public static class FunctionlistExporter
    {
        #region Write Excel
        /// <summary>
        /// Each list fills its own sheet, in list order, starting at row 6. An empty list writes
        /// nothing to its sheet, so that sheet keeps whatever rows the template already has.
        /// Nothing is returned. Success ends with an optional open-file question, and any exception
        /// ends in an error message box instead of reaching the caller.
        /// </summary>
        public static void ExportToExcel(List<References.Functionlist05Reference> references05, List<References.Functionlist05BWReference> references05BW, List<References.Functionlist21Reference> references21)
        {
            // This try covers the whole export: template copy, Spire loading, sheet lookups and
            // saving. A failure at any step is caught below, which also clears the wait cursor.
            try
            {
                // The template is found relative to the application's base directory, not the
                // current working directory. A working directory changed by earlier file dialogs
                // therefore does not affect the lookup.
                string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Templates\Functionlist.xlsx");
                string extName = Path.GetExtension(strPath);

                // A WinForms save dialog is used even though the cursor and message box calls are
                // WPF. The filter restricts the choice to .xlsx, matching the template's format.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx";
                saveFileDialog.Title = "Export";
                // WinForms filter indexes are 1-based, so 1 selects the only xlsx entry in the
                // filter string.
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.DefaultExt = ".xlsx";
                // Pre-fills the name "Functionlist"; with DefaultExt set, a name typed without an
                // extension ends up as .xlsx.
                saveFileDialog.FileName = "Functionlist";
                // Makes the dialog restore the process's current directory after it closes, so
                // later relative paths are not redirected to the folder the user browsed to.
                saveFileDialog.RestoreDirectory = true;

                string strFilePath = "";

                // When the template file is absent, the whole export body is skipped: no dialog
                // opens, no file is written and no message is shown.
                if (File.Exists(strPath))
                {
                    // Only an OK result continues. Any other result returns before the cursor is
                    // changed, so there is nothing to reset on that path.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        strFilePath = saveFileDialog.FileName;
                    }
                    else
                    {
                        return;
                    }

                    // The wait cursor is set only after the dialog closes, so the user browses
                    // with a normal pointer. It is cleared at the end of this block or in the
                    // catch handler.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    // File.Copy without its overwrite argument throws an IOException when the
                    // target exists, so an existing file at the chosen path is deleted first. The
                    // save dialog has already let the user confirm replacing it.
                    if (File.Exists(strFilePath))
                    {
                        File.Delete(strFilePath);
                    }

                    // Copying the template keeps its headers, formatting and formulas in the
                    // output. The copy is loaded, edited and saved, and the template itself is
                    // never opened for writing.
                    File.Copy(strPath, strFilePath);

                    // The Spire.Xls workbook is loaded from the copy, and the later save writes
                    // back to that same path.
                    Workbook workbook = new Workbook();
                    workbook.LoadFromFile(strFilePath);

                    // FL2005
                    var worksheet = workbook.Worksheets["FL2005"];

                    // Rows 1 to 5 are left to the template's header; data starts at row 6. Item i
                    // goes to row 6 + i, so the third item (i = 2) lands in row 8.
                    int row = 6;

                    // Items are written as text through RichText.Text, so each value appears in
                    // the cell exactly as the property string holds it. Template rows below the
                    // last written row are not cleared.
                    for (int i = 0; i < references05.Count; i++)
                    {
                        // The cell address is the column letters joined to this number. For
                        // example, "AB" + "8" gives AB8.
                        int currentRow = row + i;

                        // FL2005 layout: the name is in A, the numbered groups fill B through AY
                        // in order, and the note is in AZ. ImportFromExcel reads exactly these
                        // letters back for this sheet.
                        worksheet.Range["A" + currentRow.ToString()].RichText.Text = references05[i].Name;
                        worksheet.Range["B" + currentRow.ToString()].RichText.Text = references05[i].VDI_1_1;
                        worksheet.Range["C" + currentRow.ToString()].RichText.Text = references05[i].VDI_1_2;
                        worksheet.Range["D" + currentRow.ToString()].RichText.Text = references05[i].VDI_1_3;
                        worksheet.Range["E" + currentRow.ToString()].RichText.Text = references05[i].VDI_1_4;
                        worksheet.Range["F" + currentRow.ToString()].RichText.Text = references05[i].VDI_1_5;

                        worksheet.Range["G" + currentRow.ToString()].RichText.Text = references05[i].VDI_2_1;
                        worksheet.Range["H" + currentRow.ToString()].RichText.Text = references05[i].VDI_2_2;
                        worksheet.Range["I" + currentRow.ToString()].RichText.Text = references05[i].VDI_2_3;
                        worksheet.Range["J" + currentRow.ToString()].RichText.Text = references05[i].VDI_2_4;
                        worksheet.Range["K" + currentRow.ToString()].RichText.Text = references05[i].VDI_2_5;

                        worksheet.Range["L" + currentRow.ToString()].RichText.Text = references05[i].VDI_3_1;
                        worksheet.Range["M" + currentRow.ToString()].RichText.Text = references05[i].VDI_3_2;
                        worksheet.Range["N" + currentRow.ToString()].RichText.Text = references05[i].VDI_3_3;
                        worksheet.Range["O" + currentRow.ToString()].RichText.Text = references05[i].VDI_3_4;
                        worksheet.Range["P" + currentRow.ToString()].RichText.Text = references05[i].VDI_3_5;
                        worksheet.Range["Q" + currentRow.ToString()].RichText.Text = references05[i].VDI_3_6;

                        worksheet.Range["R" + currentRow.ToString()].RichText.Text = references05[i].VDI_4_1;
                        worksheet.Range["S" + currentRow.ToString()].RichText.Text = references05[i].VDI_4_2;
                        worksheet.Range["T" + currentRow.ToString()].RichText.Text = references05[i].VDI_4_3;
                        worksheet.Range["U" + currentRow.ToString()].RichText.Text = references05[i].VDI_4_4;
                        worksheet.Range["V" + currentRow.ToString()].RichText.Text = references05[i].VDI_4_5;

                        worksheet.Range["W" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_1;
                        worksheet.Range["X" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_2;
                        worksheet.Range["Y" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_3;
                        worksheet.Range["Z" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_4;
                        // After Z the addresses continue with two-letter columns (AA, AB, ...),
                        // which is why the prefixes grow to two characters from here on.
                        worksheet.Range["AA" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_5;
                        worksheet.Range["AB" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_6;
                        worksheet.Range["AC" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_7;
                        worksheet.Range["AD" + currentRow.ToString()].RichText.Text = references05[i].VDI_5_8;

                        worksheet.Range["AE" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_1;
                        worksheet.Range["AF" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_2;
                        worksheet.Range["AG" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_3;
                        worksheet.Range["AH" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_4;
                        worksheet.Range["AI" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_5;
                        worksheet.Range["AJ" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_6;
                        worksheet.Range["AK" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_7;
                        worksheet.Range["AL" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_8;
                        worksheet.Range["AM" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_9;
                        worksheet.Range["AN" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_10;
                        worksheet.Range["AO" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_11;
                        worksheet.Range["AP" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_12;
                        worksheet.Range["AQ" + currentRow.ToString()].RichText.Text = references05[i].VDI_6_13;

                        // Group 7 has four fields here, AR to AU. The FL2005BW sheet keeps these
                        // same four columns and places its further group 7 fields far to the
                        // right.
                        worksheet.Range["AR" + currentRow.ToString()].RichText.Text = references05[i].VDI_7_1;
                        worksheet.Range["AS" + currentRow.ToString()].RichText.Text = references05[i].VDI_7_2;
                        worksheet.Range["AT" + currentRow.ToString()].RichText.Text = references05[i].VDI_7_3;
                        worksheet.Range["AU" + currentRow.ToString()].RichText.Text = references05[i].VDI_7_4;

                        worksheet.Range["AV" + currentRow.ToString()].RichText.Text = references05[i].VDI_8_1;
                        worksheet.Range["AW" + currentRow.ToString()].RichText.Text = references05[i].VDI_8_2;
                        worksheet.Range["AX" + currentRow.ToString()].RichText.Text = references05[i].VDI_8_3;
                        worksheet.Range["AY" + currentRow.ToString()].RichText.Text = references05[i].VDI_8_4;

                        // The note sits directly after the last field column AY. On this sheet it
                        // is the final column written.
                        worksheet.Range["AZ" + currentRow.ToString()].RichText.Text = references05[i].Note;
                    }

                    // FL2005BW
                    worksheet = workbook.Worksheets["FL2005BW"];

                    // The row counter restarts at 6 because every sheet has the same header height
                    // in the template.
                    row = 6;

                    // FL2005BW repeats the FL2005 layout exactly in columns A to AZ, including the
                    // note in AZ. It then appends 48 more fields in BA to CV.
                    for (int i = 0; i < references05BW.Count; i++)
                    {
                        // Same row formula as the first sheet, so item i of this list shares its
                        // row number with item i of the other lists but sits on a different sheet.
                        int currentRow = row + i;

                        worksheet.Range["A" + currentRow.ToString()].RichText.Text = references05BW[i].Name;
                        worksheet.Range["B" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_1;
                        worksheet.Range["C" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_2;
                        worksheet.Range["D" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_3;
                        worksheet.Range["E" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_4;
                        worksheet.Range["F" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_5;

                        worksheet.Range["G" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_2_1;
                        worksheet.Range["H" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_2_2;
                        worksheet.Range["I" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_2_3;
                        worksheet.Range["J" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_2_4;
                        worksheet.Range["K" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_2_5;

                        worksheet.Range["L" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_1;
                        worksheet.Range["M" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_2;
                        worksheet.Range["N" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_3;
                        worksheet.Range["O" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_4;
                        worksheet.Range["P" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_5;
                        worksheet.Range["Q" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_6;

                        worksheet.Range["R" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_4_1;
                        worksheet.Range["S" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_4_2;
                        worksheet.Range["T" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_4_3;
                        worksheet.Range["U" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_4_4;
                        worksheet.Range["V" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_4_5;

                        worksheet.Range["W" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_1;
                        worksheet.Range["X" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_2;
                        worksheet.Range["Y" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_3;
                        worksheet.Range["Z" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_4;
                        worksheet.Range["AA" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_5;
                        worksheet.Range["AB" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_6;
                        worksheet.Range["AC" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_7;
                        worksheet.Range["AD" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_5_8;

                        worksheet.Range["AE" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_1;
                        worksheet.Range["AF" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_2;
                        worksheet.Range["AG" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_3;
                        worksheet.Range["AH" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_4;
                        worksheet.Range["AI" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_5;
                        worksheet.Range["AJ" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_6;
                        worksheet.Range["AK" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_7;
                        worksheet.Range["AL" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_8;
                        worksheet.Range["AM" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_9;
                        worksheet.Range["AN" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_10;
                        worksheet.Range["AO" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_11;
                        worksheet.Range["AP" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_12;
                        worksheet.Range["AQ" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_13;

                        worksheet.Range["AR" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_1;
                        worksheet.Range["AS" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_2;
                        worksheet.Range["AT" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_3;
                        worksheet.Range["AU" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_4;

                        worksheet.Range["AV" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_8_1;
                        worksheet.Range["AW" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_8_2;
                        worksheet.Range["AX" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_8_3;
                        worksheet.Range["AY" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_8_4;

                        worksheet.Range["AZ" + currentRow.ToString()].RichText.Text = references05BW[i].Note;

                        // The extra fields come after the note instead of beside their own groups.
                        // For example, VDI_1_6 goes to BA, not next to VDI_1_5 in F, which keeps
                        // columns A to AZ identical to FL2005.
                        worksheet.Range["BA" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_6;
                        worksheet.Range["BB" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_7;
                        worksheet.Range["BC" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_8;
                        worksheet.Range["BD" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_9;
                        worksheet.Range["BE" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_10;
                        worksheet.Range["BF" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_1_11;

                        // Group 3's additional fields 7 to 12 take BG to BL, and group 6's fields
                        // 14 to 18 follow in BM to BQ.
                        worksheet.Range["BG" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_7;
                        worksheet.Range["BH" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_8;
                        worksheet.Range["BI" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_9;
                        worksheet.Range["BJ" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_10;
                        worksheet.Range["BK" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_11;
                        worksheet.Range["BL" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_3_12;

                        worksheet.Range["BM" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_14;
                        worksheet.Range["BN" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_15;
                        worksheet.Range["BO" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_16;
                        worksheet.Range["BP" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_17;
                        worksheet.Range["BQ" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_6_18;

                        // Group 7's fields 5 to 35 take 31 columns, BR through CV. CV is the last
                        // column written on this sheet, and the import's column list ends at the
                        // same letter.
                        worksheet.Range["BR" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_5;
                        worksheet.Range["BS" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_6;
                        worksheet.Range["BT" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_7;
                        worksheet.Range["BU" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_8;
                        worksheet.Range["BV" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_9;
                        worksheet.Range["BW" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_10;
                        worksheet.Range["BX" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_11;
                        worksheet.Range["BY" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_12;
                        worksheet.Range["BZ" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_13;
                        worksheet.Range["CA" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_14;
                        worksheet.Range["CB" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_15;
                        worksheet.Range["CC" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_16;
                        worksheet.Range["CD" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_17;
                        worksheet.Range["CE" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_18;
                        worksheet.Range["CF" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_19;
                        worksheet.Range["CG" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_20;
                        worksheet.Range["CH" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_21;
                        worksheet.Range["CI" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_22;
                        worksheet.Range["CJ" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_23;
                        worksheet.Range["CK" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_24;
                        worksheet.Range["CL" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_25;
                        worksheet.Range["CM" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_26;
                        worksheet.Range["CN" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_27;
                        worksheet.Range["CO" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_28;
                        worksheet.Range["CP" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_29;
                        worksheet.Range["CQ" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_30;
                        worksheet.Range["CR" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_31;
                        worksheet.Range["CS" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_32;
                        worksheet.Range["CT" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_33;
                        worksheet.Range["CU" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_34;
                        worksheet.Range["CV" + currentRow.ToString()].RichText.Text = references05BW[i].VDI_7_35;
                    }

                    // FL2021
                    worksheet = workbook.Worksheets["FL2021"];

                    // The row counter is reset to 6 for the third sheet.
                    row = 6;

                    // FL2021 uses its own layout: fields are numbered in three levels, column B is
                    // never written, and the note moves to BF.
                    for (int i = 0; i < references21.Count; i++)
                    {
                        int currentRow = row + i;

                        // Only column A holds the name. Column B is skipped in both export and
                        // import, so whatever the template has there is kept.
                        worksheet.Range["A" + currentRow.ToString()].RichText.Text = references21[i].Name;

                        // Fields start at C. Each group's columns follow directly after the
                        // previous group, with no gap between groups.
                        worksheet.Range["C" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_1_1;
                        worksheet.Range["D" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_1_2;
                        worksheet.Range["E" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_1_3;
                        worksheet.Range["F" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_1_4;

                        worksheet.Range["G" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_2_1;
                        worksheet.Range["H" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_2_2;

                        worksheet.Range["I" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_3_1;
                        worksheet.Range["J" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_3_2;
                        worksheet.Range["K" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_3_3;
                        worksheet.Range["L" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_3_4;
                        worksheet.Range["M" + currentRow.ToString()].RichText.Text = references21[i].VDI_1_3_5;

                        worksheet.Range["N" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_1_1;
                        worksheet.Range["O" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_1_2;

                        worksheet.Range["P" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_1;
                        worksheet.Range["Q" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_2;
                        worksheet.Range["R" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_3;
                        worksheet.Range["S" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_4;
                        worksheet.Range["T" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_5;
                        worksheet.Range["U" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_6;
                        worksheet.Range["V" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_7;
                        worksheet.Range["W" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_8;
                        worksheet.Range["X" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_9;
                        worksheet.Range["Y" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_10;
                        worksheet.Range["Z" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_11;
                        worksheet.Range["AA" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_2_12;

                        worksheet.Range["AB" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_1;
                        worksheet.Range["AC" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_2;
                        worksheet.Range["AD" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_3;
                        worksheet.Range["AE" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_4;
                        worksheet.Range["AF" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_5;
                        worksheet.Range["AG" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_6;
                        worksheet.Range["AH" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_7;
                        worksheet.Range["AI" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_8;
                        worksheet.Range["AJ" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_3_9;

                        worksheet.Range["AK" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_4_1;
                        worksheet.Range["AL" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_4_2;
                        worksheet.Range["AM" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_4_3;
                        worksheet.Range["AN" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_4_4;
                        worksheet.Range["AO" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_4_5;

                        worksheet.Range["AP" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_5_1;
                        worksheet.Range["AQ" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_5_2;
                        worksheet.Range["AR" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_5_3;
                        worksheet.Range["AS" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_5_4;

                        worksheet.Range["AT" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_6_1;
                        worksheet.Range["AU" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_6_2;
                        worksheet.Range["AV" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_6_3;
                        worksheet.Range["AW" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_6_4;
                        worksheet.Range["AX" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_6_5;

                        // Group 2_7 has a single field, AY.
                        worksheet.Range["AY" + currentRow.ToString()].RichText.Text = references21[i].VDI_2_7_1;

                        // On this sheet AZ holds the first group 3 field, whereas on the two 2005
                        // sheets AZ holds the note. Each sheet's column map stands on its own.
                        worksheet.Range["AZ" + currentRow.ToString()].RichText.Text = references21[i].VDI_3_1_1;
                        worksheet.Range["BA" + currentRow.ToString()].RichText.Text = references21[i].VDI_3_1_2;
                        worksheet.Range["BB" + currentRow.ToString()].RichText.Text = references21[i].VDI_3_1_3;
                        worksheet.Range["BC" + currentRow.ToString()].RichText.Text = references21[i].VDI_3_1_4;
                        worksheet.Range["BD" + currentRow.ToString()].RichText.Text = references21[i].VDI_3_1_5;
                        worksheet.Range["BE" + currentRow.ToString()].RichText.Text = references21[i].VDI_3_1_6;

                        // The note is the last column, BF, directly after group 3's six fields in
                        // AZ to BE.
                        worksheet.Range["BF" + currentRow.ToString()].RichText.Text = references21[i].Note;
                    }

                    // Recomputes every formula in the workbook, so formula cells in the template
                    // reflect the newly written text in the saved file.
                    workbook.CalculateAllValue();
                    // Overwrites the copy created above at the user's chosen path. Until this call
                    // the filled data exists only in memory.
                    workbook.SaveToFile(strFilePath);

                    // The title and question text are looked up by key through LanguageConverter.
                    // Only a Yes answer leads to opening the file. The wait cursor is still set
                    // while this question is shown.
                    if (CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Question"), LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), System.Windows.MessageBoxButton.YesNo, MessageBoxStyle.Question) == System.Windows.MessageBoxResult.Yes)
                    {
                        // Only a Win32Exception from starting the file is swallowed, for example
                        // when no program is registered for .xlsx. The export is already saved at
                        // that point, so nothing else is reported. Any other exception goes to the
                        // outer catch.
                        try
                        {
                            // UseShellExecute = true lets the operating system open the document
                            // with its associated program. Without it, Process.Start would try to
                            // run the .xlsx path as an executable.
                            var psi = new ProcessStartInfo(strFilePath)
                            {
                                UseShellExecute = true
                            };
                            Process.Start(psi);
                        }
                        catch (Win32Exception) { }
                    }
                    // Forces a garbage collection after the workbook work is done and before
                    // control returns to the UI.
                    GC.Collect();
                    // Clearing the override gives the cursor back to the controls. This is the
                    // normal-path counterpart of the reset in the catch block.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
            }
            catch (System.Exception e)
            {
                // The cursor is reset before the error box opens, so the box is not shown under a
                // wait cursor. This covers failures anywhere after the cursor was set.
                System.Windows.Input.Mouse.OverrideCursor = null;
                // e.ToString() shows the exception type, message and stack trace, not just the
                // message. The title comes from the localized "Message.Error" key.
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), e.ToString(), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }
        #endregion

        #region Read Excel
        /// <summary>
        /// Returns one list combining all three sheets, in the order FL2005, FL2005BW, FL2021 and
        /// top to bottom within each sheet. It never returns null: a cancelled dialog or any
        /// exception both yield an empty list, and only the exception case also shows an error box.
        /// </summary>
        public static List<SqlItem10> ImportFromExcel()
        {
            // A single list collects items from all three sheets. Each sheet section appends to it
            // without clearing it.
            List <SqlItem10> list = new List<SqlItem10>();

            try
            {
                string strFilePath = "";

                // The open dialog uses the same xlsx filter and suggested name as the export
                // dialog, so the file that was just exported is the natural default.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx";
                openFileDialog.Title = "Import";
                openFileDialog.FilterIndex = 1;
                openFileDialog.DefaultExt = ".xlsx";
                openFileDialog.FileName = "Functionlist";
                openFileDialog.RestoreDirectory = true;

                // Anything but OK ends the import with an empty list before the cursor is touched
                // or any file is read.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    strFilePath = openFileDialog.FileName;
                }
                else
                {
                    // Assigns a fresh empty list instead of returning the existing one, which at
                    // this point is also empty.
                    list = new List<SqlItem10>();
                    return list;
                }

                // The wait cursor covers loading and reading. It is cleared before the normal
                // return and in the catch block.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Unlike the export, the chosen file is loaded directly without making a copy, and
                // nothing is saved back, so the source workbook is only read.
                Workbook workbook = new Workbook();
                workbook.LoadFromFile(strFilePath);
                // Formulas are calculated before reading because GetCellValue takes each cell's
                // displayed text, and a formula cell's text depends on its computed value.
                workbook.CalculateAllValue();

                // FL2005
                var worksheet = workbook.Worksheets["FL2005"];

                // Reading starts at row 6, the same first data row the export writes to.
                int row = 6;
                // emptyRow counts consecutive rows whose column A is blank, and reading a sheet
                // stops once it reaches 6. Example: names in rows 6, 7 and 10 with nothing below.
                // Rows 8 and 9 raise the count to 2, row 10 resets it to 0, rows 11 to 16 raise it
                // to 6, and rows 6, 7 and 10 are imported. A gap of six or more blank names hides
                // every row after it.
                int emptyRow = 0;

                while (emptyRow < 6)
                {
                    // Only the name column decides whether a row counts. A row with field values
                    // but an empty A cell is treated as blank and skipped. GetCellValue never
                    // returns null, so this effectively tests for "".
                    if (string.IsNullOrEmpty(GetCellValue(worksheet, "A" + row.ToString())))
                    {
                        emptyRow++;
                    }
                    else
                    {
                        // A new reference is created for each non-empty row, and properties not
                        // set below keep whatever defaults the type gives them.
                        References.Functionlist05Reference reference = new References.Functionlist05Reference();

                        reference.Name = GetCellValue(worksheet, "A" + row.ToString());
                        // Note is read from AZ, the same column the export writes it to on this
                        // sheet.
                        reference.Note = GetCellValue(worksheet, "AZ" + row.ToString());

                        // The columns mirror the export map for FL2005. Values come back as the
                        // text Excel would display, so number and date cells arrive in their
                        // formatted form.
                        reference.VDI_1_1 = GetCellValue(worksheet, "B" + row.ToString());
                        reference.VDI_1_2 = GetCellValue(worksheet, "C" + row.ToString());
                        reference.VDI_1_3 = GetCellValue(worksheet, "D" + row.ToString());
                        reference.VDI_1_4 = GetCellValue(worksheet, "E" + row.ToString());
                        reference.VDI_1_5 = GetCellValue(worksheet, "F" + row.ToString());

                        reference.VDI_2_1 = GetCellValue(worksheet, "G" + row.ToString());
                        reference.VDI_2_2 = GetCellValue(worksheet, "H" + row.ToString());
                        reference.VDI_2_3 = GetCellValue(worksheet, "I" + row.ToString());
                        reference.VDI_2_4 = GetCellValue(worksheet, "J" + row.ToString());
                        reference.VDI_2_5 = GetCellValue(worksheet, "K" + row.ToString());

                        reference.VDI_3_1 = GetCellValue(worksheet, "L" + row.ToString());
                        reference.VDI_3_2 = GetCellValue(worksheet, "M" + row.ToString());
                        reference.VDI_3_3 = GetCellValue(worksheet, "N" + row.ToString());
                        reference.VDI_3_4 = GetCellValue(worksheet, "O" + row.ToString());
                        reference.VDI_3_5 = GetCellValue(worksheet, "P" + row.ToString());
                        reference.VDI_3_6 = GetCellValue(worksheet, "Q" + row.ToString());

                        reference.VDI_4_1 = GetCellValue(worksheet, "R" + row.ToString());
                        reference.VDI_4_2 = GetCellValue(worksheet, "S" + row.ToString());
                        reference.VDI_4_3 = GetCellValue(worksheet, "T" + row.ToString());
                        reference.VDI_4_4 = GetCellValue(worksheet, "U" + row.ToString());
                        reference.VDI_4_5 = GetCellValue(worksheet, "V" + row.ToString());

                        reference.VDI_5_1 = GetCellValue(worksheet, "W" + row.ToString());
                        reference.VDI_5_2 = GetCellValue(worksheet, "X" + row.ToString());
                        reference.VDI_5_3 = GetCellValue(worksheet, "Y" + row.ToString());
                        reference.VDI_5_4 = GetCellValue(worksheet, "Z" + row.ToString());
                        reference.VDI_5_5 = GetCellValue(worksheet, "AA" + row.ToString());
                        reference.VDI_5_6 = GetCellValue(worksheet, "AB" + row.ToString());
                        reference.VDI_5_7 = GetCellValue(worksheet, "AC" + row.ToString());
                        reference.VDI_5_8 = GetCellValue(worksheet, "AD" + row.ToString());

                        reference.VDI_6_1 = GetCellValue(worksheet, "AE" + row.ToString());
                        reference.VDI_6_2 = GetCellValue(worksheet, "AF" + row.ToString());
                        reference.VDI_6_3 = GetCellValue(worksheet, "AG" + row.ToString());
                        reference.VDI_6_4 = GetCellValue(worksheet, "AH" + row.ToString());
                        reference.VDI_6_5 = GetCellValue(worksheet, "AI" + row.ToString());
                        reference.VDI_6_6 = GetCellValue(worksheet, "AJ" + row.ToString());
                        reference.VDI_6_7 = GetCellValue(worksheet, "AK" + row.ToString());
                        reference.VDI_6_8 = GetCellValue(worksheet, "AL" + row.ToString());
                        reference.VDI_6_9 = GetCellValue(worksheet, "AM" + row.ToString());
                        reference.VDI_6_10 = GetCellValue(worksheet, "AN" + row.ToString());
                        reference.VDI_6_11 = GetCellValue(worksheet, "AO" + row.ToString());
                        reference.VDI_6_12 = GetCellValue(worksheet, "AP" + row.ToString());
                        reference.VDI_6_13 = GetCellValue(worksheet, "AQ" + row.ToString());

                        reference.VDI_7_1 = GetCellValue(worksheet, "AR" + row.ToString());
                        reference.VDI_7_2 = GetCellValue(worksheet, "AS" + row.ToString());
                        reference.VDI_7_3 = GetCellValue(worksheet, "AT" + row.ToString());
                        reference.VDI_7_4 = GetCellValue(worksheet, "AU" + row.ToString());

                        reference.VDI_8_1 = GetCellValue(worksheet, "AV" + row.ToString());
                        reference.VDI_8_2 = GetCellValue(worksheet, "AW" + row.ToString());
                        reference.VDI_8_3 = GetCellValue(worksheet, "AX" + row.ToString());
                        reference.VDI_8_4 = GetCellValue(worksheet, "AY" + row.ToString());

                        // The list stores the SqlItem10 returned by GetSql, not the reference
                        // itself. The reference object is dropped after this line.
                        list.Add(reference.GetSql());
                        // Resetting on every named row means the stop rule counts only consecutive
                        // blank rows.
                        emptyRow = 0;
                    }

                    // The row advances in both branches, so every row from 6 downward is checked
                    // once until the blank limit is reached.
                    row++;
                }

                // FL2005BW
                worksheet = workbook.Worksheets["FL2005BW"];

                // Both counters are reset before the next sheet. Without resetting emptyRow, it
                // would still be 6 from the previous loop and this sheet would not be read at all.
                row = 6;
                emptyRow = 0;

                // Same six-blank-row stop rule as for FL2005.
                while (emptyRow < 6)
                {
                    if (string.IsNullOrEmpty(GetCellValue(worksheet, "A" + row.ToString())))
                    {
                        emptyRow++;
                    }
                    else
                    {
                        // FL2005BW rows become a different reference type with the additional
                        // fields, but they still end up as SqlItem10 in the same list.
                        References.Functionlist05BWReference reference = new References.Functionlist05BWReference();

                        reference.Name = GetCellValue(worksheet, "A" + row.ToString());
                        // As on FL2005, the note is read from AZ. The extra fields beyond it are
                        // read further down.
                        reference.Note = GetCellValue(worksheet, "AZ" + row.ToString());

                        // Columns B to AY use the same map as FL2005, matching the first part of
                        // the export for this sheet.
                        reference.VDI_1_1 = GetCellValue(worksheet, "B" + row.ToString());
                        reference.VDI_1_2 = GetCellValue(worksheet, "C" + row.ToString());
                        reference.VDI_1_3 = GetCellValue(worksheet, "D" + row.ToString());
                        reference.VDI_1_4 = GetCellValue(worksheet, "E" + row.ToString());
                        reference.VDI_1_5 = GetCellValue(worksheet, "F" + row.ToString());

                        reference.VDI_2_1 = GetCellValue(worksheet, "G" + row.ToString());
                        reference.VDI_2_2 = GetCellValue(worksheet, "H" + row.ToString());
                        reference.VDI_2_3 = GetCellValue(worksheet, "I" + row.ToString());
                        reference.VDI_2_4 = GetCellValue(worksheet, "J" + row.ToString());
                        reference.VDI_2_5 = GetCellValue(worksheet, "K" + row.ToString());

                        reference.VDI_3_1 = GetCellValue(worksheet, "L" + row.ToString());
                        reference.VDI_3_2 = GetCellValue(worksheet, "M" + row.ToString());
                        reference.VDI_3_3 = GetCellValue(worksheet, "N" + row.ToString());
                        reference.VDI_3_4 = GetCellValue(worksheet, "O" + row.ToString());
                        reference.VDI_3_5 = GetCellValue(worksheet, "P" + row.ToString());
                        reference.VDI_3_6 = GetCellValue(worksheet, "Q" + row.ToString());

                        reference.VDI_4_1 = GetCellValue(worksheet, "R" + row.ToString());
                        reference.VDI_4_2 = GetCellValue(worksheet, "S" + row.ToString());
                        reference.VDI_4_3 = GetCellValue(worksheet, "T" + row.ToString());
                        reference.VDI_4_4 = GetCellValue(worksheet, "U" + row.ToString());
                        reference.VDI_4_5 = GetCellValue(worksheet, "V" + row.ToString());

                        reference.VDI_5_1 = GetCellValue(worksheet, "W" + row.ToString());
                        reference.VDI_5_2 = GetCellValue(worksheet, "X" + row.ToString());
                        reference.VDI_5_3 = GetCellValue(worksheet, "Y" + row.ToString());
                        reference.VDI_5_4 = GetCellValue(worksheet, "Z" + row.ToString());
                        reference.VDI_5_5 = GetCellValue(worksheet, "AA" + row.ToString());
                        reference.VDI_5_6 = GetCellValue(worksheet, "AB" + row.ToString());
                        reference.VDI_5_7 = GetCellValue(worksheet, "AC" + row.ToString());
                        reference.VDI_5_8 = GetCellValue(worksheet, "AD" + row.ToString());

                        reference.VDI_6_1 = GetCellValue(worksheet, "AE" + row.ToString());
                        reference.VDI_6_2 = GetCellValue(worksheet, "AF" + row.ToString());
                        reference.VDI_6_3 = GetCellValue(worksheet, "AG" + row.ToString());
                        reference.VDI_6_4 = GetCellValue(worksheet, "AH" + row.ToString());
                        reference.VDI_6_5 = GetCellValue(worksheet, "AI" + row.ToString());
                        reference.VDI_6_6 = GetCellValue(worksheet, "AJ" + row.ToString());
                        reference.VDI_6_7 = GetCellValue(worksheet, "AK" + row.ToString());
                        reference.VDI_6_8 = GetCellValue(worksheet, "AL" + row.ToString());
                        reference.VDI_6_9 = GetCellValue(worksheet, "AM" + row.ToString());
                        reference.VDI_6_10 = GetCellValue(worksheet, "AN" + row.ToString());
                        reference.VDI_6_11 = GetCellValue(worksheet, "AO" + row.ToString());
                        reference.VDI_6_12 = GetCellValue(worksheet, "AP" + row.ToString());
                        reference.VDI_6_13 = GetCellValue(worksheet, "AQ" + row.ToString());

                        reference.VDI_7_1 = GetCellValue(worksheet, "AR" + row.ToString());
                        reference.VDI_7_2 = GetCellValue(worksheet, "AS" + row.ToString());
                        reference.VDI_7_3 = GetCellValue(worksheet, "AT" + row.ToString());
                        reference.VDI_7_4 = GetCellValue(worksheet, "AU" + row.ToString());

                        reference.VDI_8_1 = GetCellValue(worksheet, "AV" + row.ToString());
                        reference.VDI_8_2 = GetCellValue(worksheet, "AW" + row.ToString());
                        reference.VDI_8_3 = GetCellValue(worksheet, "AX" + row.ToString());
                        reference.VDI_8_4 = GetCellValue(worksheet, "AY" + row.ToString());

                        // The additional group fields are read from BA to BF, BG to BL and BM to
                        // BQ, matching where the export places them after the note.
                        reference.VDI_1_6 = GetCellValue(worksheet, "BA" + row.ToString());
                        reference.VDI_1_7 = GetCellValue(worksheet, "BB" + row.ToString());
                        reference.VDI_1_8 = GetCellValue(worksheet, "BC" + row.ToString());
                        reference.VDI_1_9 = GetCellValue(worksheet, "BD" + row.ToString());
                        reference.VDI_1_10 = GetCellValue(worksheet, "BE" + row.ToString());
                        reference.VDI_1_11 = GetCellValue(worksheet, "BF" + row.ToString());

                        reference.VDI_3_7 = GetCellValue(worksheet, "BG" + row.ToString());
                        reference.VDI_3_8 = GetCellValue(worksheet, "BH" + row.ToString());
                        reference.VDI_3_9 = GetCellValue(worksheet, "BI" + row.ToString());
                        reference.VDI_3_10 = GetCellValue(worksheet, "BJ" + row.ToString());
                        reference.VDI_3_11 = GetCellValue(worksheet, "BK" + row.ToString());
                        reference.VDI_3_12 = GetCellValue(worksheet, "BL" + row.ToString());

                        reference.VDI_6_14 = GetCellValue(worksheet, "BM" + row.ToString());
                        reference.VDI_6_15 = GetCellValue(worksheet, "BN" + row.ToString());
                        reference.VDI_6_16 = GetCellValue(worksheet, "BO" + row.ToString());
                        reference.VDI_6_17 = GetCellValue(worksheet, "BP" + row.ToString());
                        reference.VDI_6_18 = GetCellValue(worksheet, "BQ" + row.ToString());

                        // Group 7's fields 5 to 35 are read from BR to CV, the same 31 columns the
                        // export writes.
                        reference.VDI_7_5 = GetCellValue(worksheet, "BR" + row.ToString());
                        reference.VDI_7_6 = GetCellValue(worksheet, "BS" + row.ToString());
                        reference.VDI_7_7 = GetCellValue(worksheet, "BT" + row.ToString());
                        reference.VDI_7_8 = GetCellValue(worksheet, "BU" + row.ToString());
                        reference.VDI_7_9 = GetCellValue(worksheet, "BV" + row.ToString());
                        reference.VDI_7_10 = GetCellValue(worksheet, "BW" + row.ToString());
                        reference.VDI_7_11 = GetCellValue(worksheet, "BX" + row.ToString());
                        reference.VDI_7_12 = GetCellValue(worksheet, "BY" + row.ToString());
                        reference.VDI_7_13 = GetCellValue(worksheet, "BZ" + row.ToString());
                        reference.VDI_7_14 = GetCellValue(worksheet, "CA" + row.ToString());
                        reference.VDI_7_15 = GetCellValue(worksheet, "CB" + row.ToString());
                        reference.VDI_7_16 = GetCellValue(worksheet, "CC" + row.ToString());
                        reference.VDI_7_17 = GetCellValue(worksheet, "CD" + row.ToString());
                        reference.VDI_7_18 = GetCellValue(worksheet, "CE" + row.ToString());
                        reference.VDI_7_19 = GetCellValue(worksheet, "CF" + row.ToString());
                        reference.VDI_7_20 = GetCellValue(worksheet, "CG" + row.ToString());
                        reference.VDI_7_21 = GetCellValue(worksheet, "CH" + row.ToString());
                        reference.VDI_7_22 = GetCellValue(worksheet, "CI" + row.ToString());
                        reference.VDI_7_23 = GetCellValue(worksheet, "CJ" + row.ToString());
                        reference.VDI_7_24 = GetCellValue(worksheet, "CK" + row.ToString());
                        reference.VDI_7_25 = GetCellValue(worksheet, "CL" + row.ToString());
                        reference.VDI_7_26 = GetCellValue(worksheet, "CM" + row.ToString());
                        reference.VDI_7_27 = GetCellValue(worksheet, "CN" + row.ToString());
                        reference.VDI_7_28 = GetCellValue(worksheet, "CO" + row.ToString());
                        reference.VDI_7_29 = GetCellValue(worksheet, "CP" + row.ToString());
                        reference.VDI_7_30 = GetCellValue(worksheet, "CQ" + row.ToString());
                        reference.VDI_7_31 = GetCellValue(worksheet, "CR" + row.ToString());
                        reference.VDI_7_32 = GetCellValue(worksheet, "CS" + row.ToString());
                        reference.VDI_7_33 = GetCellValue(worksheet, "CT" + row.ToString());
                        reference.VDI_7_34 = GetCellValue(worksheet, "CU" + row.ToString());
                        reference.VDI_7_35 = GetCellValue(worksheet, "CV" + row.ToString());

                        // Converted and added exactly like FL2005 rows, so the caller cannot tell
                        // from list position alone which sheet an item came from without counting.
                        list.Add(reference.GetSql());
                        emptyRow = 0;
                    }

                    // Row advance for the second sheet, in both branches as before.
                    row++;
                }

                // FL2021
                worksheet = workbook.Worksheets["FL2021"];

                // Row and blank counter are reset again for the third sheet, for the same reason
                // as before the second.
                row = 6;
                emptyRow = 0;

                while (emptyRow < 6)
                {
                    // Again only column A decides whether a row exists.
                    if (string.IsNullOrEmpty(GetCellValue(worksheet, "A" + row.ToString())))
                    {
                        emptyRow++;
                    }
                    else
                    {
                        // FL2021 rows use the three-level reference type that matches this sheet's
                        // layout.
                        References.Functionlist21Reference reference = new References.Functionlist21Reference();

                        reference.Name = GetCellValue(worksheet, "A" + row.ToString());
                        // On this sheet the note is in BF, not AZ. AZ holds VDI_3_1_1 here.
                        reference.Note = GetCellValue(worksheet, "BF" + row.ToString());

                        // Reading starts at C and column B is ignored, mirroring the export, which
                        // never writes B.
                        reference.VDI_1_1_1 = GetCellValue(worksheet, "C" + row.ToString());
                        reference.VDI_1_1_2 = GetCellValue(worksheet, "D" + row.ToString());
                        reference.VDI_1_1_3 = GetCellValue(worksheet, "E" + row.ToString());
                        reference.VDI_1_1_4 = GetCellValue(worksheet, "F" + row.ToString());

                        reference.VDI_1_2_1 = GetCellValue(worksheet, "G" + row.ToString());
                        reference.VDI_1_2_2 = GetCellValue(worksheet, "H" + row.ToString());

                        reference.VDI_1_3_1 = GetCellValue(worksheet, "I" + row.ToString());
                        reference.VDI_1_3_2 = GetCellValue(worksheet, "J" + row.ToString());
                        reference.VDI_1_3_3 = GetCellValue(worksheet, "K" + row.ToString());
                        reference.VDI_1_3_4 = GetCellValue(worksheet, "L" + row.ToString());
                        reference.VDI_1_3_5 = GetCellValue(worksheet, "M" + row.ToString());

                        reference.VDI_2_1_1 = GetCellValue(worksheet, "N" + row.ToString());
                        reference.VDI_2_1_2 = GetCellValue(worksheet, "O" + row.ToString());

                        reference.VDI_2_2_1 = GetCellValue(worksheet, "P" + row.ToString());
                        reference.VDI_2_2_2 = GetCellValue(worksheet, "Q" + row.ToString());
                        reference.VDI_2_2_3 = GetCellValue(worksheet, "R" + row.ToString());
                        reference.VDI_2_2_4 = GetCellValue(worksheet, "S" + row.ToString());
                        reference.VDI_2_2_5 = GetCellValue(worksheet, "T" + row.ToString());
                        reference.VDI_2_2_6 = GetCellValue(worksheet, "U" + row.ToString());
                        reference.VDI_2_2_7 = GetCellValue(worksheet, "V" + row.ToString());
                        reference.VDI_2_2_8 = GetCellValue(worksheet, "W" + row.ToString());
                        reference.VDI_2_2_9 = GetCellValue(worksheet, "X" + row.ToString());
                        reference.VDI_2_2_10 = GetCellValue(worksheet, "Y" + row.ToString());
                        reference.VDI_2_2_11 = GetCellValue(worksheet, "Z" + row.ToString());
                        reference.VDI_2_2_12 = GetCellValue(worksheet, "AA" + row.ToString());

                        reference.VDI_2_3_1 = GetCellValue(worksheet, "AB" + row.ToString());
                        reference.VDI_2_3_2 = GetCellValue(worksheet, "AC" + row.ToString());
                        reference.VDI_2_3_3 = GetCellValue(worksheet, "AD" + row.ToString());
                        reference.VDI_2_3_4 = GetCellValue(worksheet, "AE" + row.ToString());
                        reference.VDI_2_3_5 = GetCellValue(worksheet, "AF" + row.ToString());
                        reference.VDI_2_3_6 = GetCellValue(worksheet, "AG" + row.ToString());
                        reference.VDI_2_3_7 = GetCellValue(worksheet, "AH" + row.ToString());
                        reference.VDI_2_3_8 = GetCellValue(worksheet, "AI" + row.ToString());
                        reference.VDI_2_3_9 = GetCellValue(worksheet, "AJ" + row.ToString());

                        reference.VDI_2_4_1 = GetCellValue(worksheet, "AK" + row.ToString());
                        reference.VDI_2_4_2 = GetCellValue(worksheet, "AL" + row.ToString());
                        reference.VDI_2_4_3 = GetCellValue(worksheet, "AM" + row.ToString());
                        reference.VDI_2_4_4 = GetCellValue(worksheet, "AN" + row.ToString());
                        reference.VDI_2_4_5 = GetCellValue(worksheet, "AO" + row.ToString());

                        reference.VDI_2_5_1 = GetCellValue(worksheet, "AP" + row.ToString());
                        reference.VDI_2_5_2 = GetCellValue(worksheet, "AQ" + row.ToString());
                        reference.VDI_2_5_3 = GetCellValue(worksheet, "AR" + row.ToString());
                        reference.VDI_2_5_4 = GetCellValue(worksheet, "AS" + row.ToString());

                        reference.VDI_2_6_1 = GetCellValue(worksheet, "AT" + row.ToString());
                        reference.VDI_2_6_2 = GetCellValue(worksheet, "AU" + row.ToString());
                        reference.VDI_2_6_3 = GetCellValue(worksheet, "AV" + row.ToString());
                        reference.VDI_2_6_4 = GetCellValue(worksheet, "AW" + row.ToString());
                        reference.VDI_2_6_5 = GetCellValue(worksheet, "AX" + row.ToString());

                        // The single 2_7 field is at AY, as in the export.
                        reference.VDI_2_7_1 = GetCellValue(worksheet, "AY" + row.ToString());

                        // Group 3's six fields are read from AZ to BE, just before the note
                        // column.
                        reference.VDI_3_1_1 = GetCellValue(worksheet, "AZ" + row.ToString());
                        reference.VDI_3_1_2 = GetCellValue(worksheet, "BA" + row.ToString());
                        reference.VDI_3_1_3 = GetCellValue(worksheet, "BB" + row.ToString());
                        reference.VDI_3_1_4 = GetCellValue(worksheet, "BC" + row.ToString());
                        reference.VDI_3_1_5 = GetCellValue(worksheet, "BD" + row.ToString());
                        reference.VDI_3_1_6 = GetCellValue(worksheet, "BE" + row.ToString());

                        // Added after the items of both 2005 sheets, so FL2021 items always come
                        // last in the returned list.
                        list.Add(reference.GetSql());
                        emptyRow = 0;
                    }

                    // Row advance for the third sheet, in both branches as before.
                    row++;
                }

                // Forces a garbage collection after reading, in the same way the export does after
                // saving.
                GC.Collect();
                // The cursor is reset before the list is handed back, so callers see a normal
                // cursor even if their own processing takes time.
                System.Windows.Input.Mouse.OverrideCursor = null;

                // Returns every item gathered from the three sheets, which may be empty if all
                // sheets had blank names from row 6 onward.
                return list;
            }
            catch (System.Exception e)
            {
                // Any exception during loading, sheet lookup or reading lands here. The cursor is
                // reset before the error box is shown.
                System.Windows.Input.Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), e.ToString(), System.Windows.MessageBoxButton.OK, MessageBoxStyle.Error);
                // Items already collected before the failure are discarded. The caller gets either
                // a complete import or an empty list, never a partial one.
                list = new List<SqlItem10>();
                return list;
            }
        }

        /// <summary>
        /// Returns the cell's displayed text, or "" when the cell has none, so callers can compare
        /// and assign without null checks. The cell argument is an A1-style address such as "AZ12"
        /// built by the callers.
        /// </summary>
        private static string GetCellValue(Worksheet sheet, string cell)
        {
            string value = "";

            // DisplayedText is read twice, once for the null test and once for the value. A null
            // text leaves the "" default in place.
            if (sheet.Range[cell].DisplayedText != null)
            {
                value = sheet.Range[cell].DisplayedText;
            }

            return value;
        }

        #endregion
    }
}
