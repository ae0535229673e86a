/*
 * Reads the rows of the FL2005BW sheet in an Excel workbook stored under the folder given by
 * G_ProjectCache.G.Path, and turns each row that has text in column A into an F_List_2005 object.
 * Get_Project_Data_2005BW loads the workbook and recalculates its formulas. It then walks down
 * from row 6, copying the displayed text of columns A to CV into the object's string properties.
 * Reading stops after five blank rows in a row, so shorter gaps inside the table are passed over.
 * A missing file gives an empty list, and an exception ends the read quietly with the rows already
 * collected.
 */
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.IO;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns the entries in sheet order, top row first, with one entry for each row whose
        /// column A shows text. Each call builds a new list, and the list is not null on any path
        /// because it is created before the try and returned after the catch. Callers cannot tell
        /// an absent file, an empty sheet and a read stopped by an exception apart. Each of these
        /// gives a list that is empty or shorter than the sheet.
        /// </summary>
        public List<F_List_2005> Get_Project_Data_2005BW()
        {
            // Created outside the try, so that after a failure the catch block falls through to
            // the return with the entries added so far still in the list.
            List<F_List_2005> list = new List<F_List_2005>();
            // The try covers loading, recalculation and every cell read. The catch below is empty,
            // so an error such as an unreadable file or a failed cell access is not reported; it
            // only stops the loop. For example, if reading row 9 throws, the entries for rows 6 to
            // 8 are returned, and row 9 and later rows are not.
            try
            {
                // The full path is the value of G_ProjectCache.G.Path, then the XFilesProject
                // folder, then the file name, joined with backslashes. When the file is absent,
                // the whole reading block is skipped and the empty list is returned without any
                // exception. The same path string is built again on the next load call, so a
                // change to the folder or file name has to be made in both places.
                if (File.Exists(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx"))
                {
                    // A new Workbook is created and loaded on every call. The method therefore
                    // reads the file as it is on disk at that moment and keeps nothing between
                    // calls.
                    Workbook workbook = new Workbook();
                    // Loads from the path just checked. If the file is removed or cannot be opened
                    // between the check and this call, the exception lands in the catch and an
                    // empty list comes back.
                    workbook.LoadFromFile(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx");
                    // Recalculates formula cells before any read, so that DisplayedText on a
                    // formula cell gives the value computed from the loaded data. Every read below
                    // depends on this step having run first.
                    workbook.CalculateAllValue();
                    // Only the sheet with this exact name is read, and other sheets in the
                    // workbook are ignored. If no usable sheet is found under that name, the
                    // exception from the lookup or from the first Range access ends in the catch
                    // with an empty list.
                    Worksheet worksheet = workbook.Worksheets["FL2005BW"];
                    // Kept apart from startRow, so the loop only ever adds to this counter.
                    // Changing startRow alone moves the first row read; for example, a startRow of
                    // 8 makes the first read row 8.
                    int rowOffset = 0;
                    // Data starts at row 6. The row read on each pass is startRow + rowOffset, so rowOffset is the
                    // offset from row 6, and blankRows counts blank rows since the last named one.
                    int startRow = 6;
                    int blankRows = 0;
                    // Example of the stop rule: with names in rows 6, 7 and 9 and nothing in
                    // column A below them, blankRows goes 0, 0, 1, 0 for rows 6 to 9, then 1 to 5
                    // for rows 10 to 14. The loop ends after row 14 with three entries. A gap of
                    // up to four empty rows between named rows is bridged, but a gap of five ends
                    // the read and rows below it are never read. If rows 6 to 10 all have an empty
                    // column A, the list comes back empty.
                    while (blankRows < 5)
                    {
                        // Every field is declared inside the loop and starts as an empty string. A
                        // value from one row therefore cannot carry into the next row's entry, and
                        // a cell that reports null text leaves an empty string in the entry.
                        string Name = "";
                        string Description = "";
                        // This first run of VDI fields, VDI_1_1 through VDI_8_4, matches columns B
                        // to AY in the order they are read below. Which field goes with which
                        // column is set only by the reads further down, not by anything in the
                        // names.
                        string VDI_1_1 = "";
                        string VDI_1_2 = "";
                        string VDI_1_3 = "";
                        string VDI_1_4 = "";
                        string VDI_1_5 = "";
                        string VDI_2_1 = "";
                        string VDI_2_2 = "";
                        string VDI_2_3 = "";
                        string VDI_2_4 = "";
                        string VDI_2_5 = "";
                        string VDI_3_1 = "";
                        string VDI_3_2 = "";
                        string VDI_3_3 = "";
                        string VDI_3_4 = "";
                        string VDI_3_5 = "";
                        string VDI_3_6 = "";
                        string VDI_4_1 = "";
                        string VDI_4_2 = "";
                        string VDI_4_3 = "";
                        string VDI_4_4 = "";
                        string VDI_4_5 = "";
                        string VDI_5_1 = "";
                        string VDI_5_2 = "";
                        string VDI_5_3 = "";
                        string VDI_5_4 = "";
                        string VDI_5_5 = "";
                        string VDI_5_6 = "";
                        string VDI_5_7 = "";
                        string VDI_5_8 = "";
                        string VDI_6_1 = "";
                        string VDI_6_2 = "";
                        string VDI_6_3 = "";
                        string VDI_6_4 = "";
                        string VDI_6_5 = "";
                        string VDI_6_6 = "";
                        string VDI_6_7 = "";
                        string VDI_6_8 = "";
                        string VDI_6_9 = "";
                        string VDI_6_10 = "";
                        string VDI_6_11 = "";
                        string VDI_6_12 = "";
                        string VDI_6_13 = "";
                        string VDI_7_1 = "";
                        string VDI_7_2 = "";
                        string VDI_7_3 = "";
                        string VDI_7_4 = "";
                        string VDI_8_1 = "";
                        string VDI_8_2 = "";
                        string VDI_8_3 = "";
                        string VDI_8_4 = "";
                        // The second run, VDI_1_6 through VDI_7_35, continues the numbering of the
                        // VDI_1, VDI_3, VDI_6 and VDI_7 names. These fields are filled from
                        // columns BA to CV, which lie to the right of the Description column AZ.
                        string VDI_1_6 = "";
                        string VDI_1_7 = "";
                        string VDI_1_8 = "";
                        string VDI_1_9 = "";
                        string VDI_1_10 = "";
                        string VDI_1_11 = "";
                        string VDI_3_7 = "";
                        string VDI_3_8 = "";
                        string VDI_3_9 = "";
                        string VDI_3_10 = "";
                        string VDI_3_11 = "";
                        string VDI_3_12 = "";
                        string VDI_6_14 = "";
                        string VDI_6_15 = "";
                        string VDI_6_16 = "";
                        string VDI_6_17 = "";
                        string VDI_6_18 = "";
                        string VDI_7_5 = "";
                        string VDI_7_6 = "";
                        string VDI_7_7 = "";
                        string VDI_7_8 = "";
                        string VDI_7_9 = "";
                        string VDI_7_10 = "";
                        string VDI_7_11 = "";
                        string VDI_7_12 = "";
                        string VDI_7_13 = "";
                        string VDI_7_14 = "";
                        string VDI_7_15 = "";
                        string VDI_7_16 = "";
                        string VDI_7_17 = "";
                        string VDI_7_18 = "";
                        string VDI_7_19 = "";
                        string VDI_7_20 = "";
                        string VDI_7_21 = "";
                        string VDI_7_22 = "";
                        string VDI_7_23 = "";
                        string VDI_7_24 = "";
                        string VDI_7_25 = "";
                        string VDI_7_26 = "";
                        string VDI_7_27 = "";
                        string VDI_7_28 = "";
                        string VDI_7_29 = "";
                        string VDI_7_30 = "";
                        string VDI_7_31 = "";
                        string VDI_7_32 = "";
                        string VDI_7_33 = "";
                        string VDI_7_34 = "";
                        string VDI_7_35 = "";
                        // Column A of the current row decides whether the row holds data. Each
                        // cell address is the column letters followed by the row number, so with a
                        // rowOffset of 3 this reads cell A9.
                        if (worksheet.Range["A" + (startRow + rowOffset)].DisplayedText != null)
                        {
                            // Name keeps the text exactly as shown, including any leading or
                            // trailing spaces, because nothing here trims it.
                            Name = worksheet.Range["A" + (startRow + rowOffset)].DisplayedText;
                        }
                        // A row counts as blank only when column A shows no text, and the other
                        // columns are not checked. A row with values in B to CV but nothing in A
                        // is therefore skipped and raises blankRows. A cell that shows only spaces
                        // has a length above zero and counts as a named row.
                        if (Name.Length > 0)
                        {
                            // Every column below follows the same pattern: read DisplayedText,
                            // which is the text as the cell's format shows it, and copy it only
                            // when it is not null so that the empty default stays otherwise.
                            // Values arrive as strings exactly as displayed, so numbers and dates
                            // keep their sheet formatting and are not parsed here. Columns B to F
                            // fill VDI_1_1 to VDI_1_5.
                            if (worksheet.Range["B" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_1 = worksheet.Range["B" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["C" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_2 = worksheet.Range["C" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["D" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_3 = worksheet.Range["D" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["E" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_4 = worksheet.Range["E" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["F" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_5 = worksheet.Range["F" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns G to K fill VDI_2_1 to VDI_2_5, the only VDI_2 values a row
                            // has.
                            if (worksheet.Range["G" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_2_1 = worksheet.Range["G" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["H" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_2_2 = worksheet.Range["H" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["I" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_2_3 = worksheet.Range["I" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["J" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_2_4 = worksheet.Range["J" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["K" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_2_5 = worksheet.Range["K" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns L to Q fill VDI_3_1 to VDI_3_6. The remaining VDI_3 values
                            // come from BG to BL, further to the right.
                            if (worksheet.Range["L" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_1 = worksheet.Range["L" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["M" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_2 = worksheet.Range["M" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["N" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_3 = worksheet.Range["N" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["O" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_4 = worksheet.Range["O" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["P" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_5 = worksheet.Range["P" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["Q" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_6 = worksheet.Range["Q" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns R to V fill VDI_4_1 to VDI_4_5, the only VDI_4 values a row
                            // has.
                            if (worksheet.Range["R" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_4_1 = worksheet.Range["R" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["S" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_4_2 = worksheet.Range["S" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["T" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_4_3 = worksheet.Range["T" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["U" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_4_4 = worksheet.Range["U" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["V" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_4_5 = worksheet.Range["V" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns W to AD fill VDI_5_1 to VDI_5_8. This run crosses from
                            // single-letter to two-letter column names at Z.
                            if (worksheet.Range["W" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_1 = worksheet.Range["W" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["X" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_2 = worksheet.Range["X" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["Y" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_3 = worksheet.Range["Y" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["Z" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_4 = worksheet.Range["Z" + (startRow + rowOffset)].DisplayedText;
                            }
                            // AA comes right after Z as column 27, so on the first pass this
                            // address is AA6 and VDI_5_5 is read from it.
                            if (worksheet.Range["AA" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_5 = worksheet.Range["AA" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AB" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_6 = worksheet.Range["AB" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AC" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_7 = worksheet.Range["AC" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AD" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_5_8 = worksheet.Range["AD" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns AE to AQ fill VDI_6_1 to VDI_6_13. VDI_6_14 onward are read
                            // from BM to BQ.
                            if (worksheet.Range["AE" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_1 = worksheet.Range["AE" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AF" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_2 = worksheet.Range["AF" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AG" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_3 = worksheet.Range["AG" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AH" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_4 = worksheet.Range["AH" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AI" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_5 = worksheet.Range["AI" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AJ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_6 = worksheet.Range["AJ" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AK" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_7 = worksheet.Range["AK" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AL" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_8 = worksheet.Range["AL" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AM" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_9 = worksheet.Range["AM" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AN" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_10 = worksheet.Range["AN" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AO" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_11 = worksheet.Range["AO" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AP" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_12 = worksheet.Range["AP" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AQ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_13 = worksheet.Range["AQ" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns AR to AU fill VDI_7_1 to VDI_7_4. The VDI_7 numbering
                            // resumes at column BR.
                            if (worksheet.Range["AR" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_1 = worksheet.Range["AR" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AS" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_2 = worksheet.Range["AS" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AT" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_3 = worksheet.Range["AT" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AU" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_4 = worksheet.Range["AU" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns AV to AY fill VDI_8_1 to VDI_8_4, which closes the first run
                            // of VDI columns.
                            if (worksheet.Range["AV" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_8_1 = worksheet.Range["AV" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AW" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_8_2 = worksheet.Range["AW" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AX" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_8_3 = worksheet.Range["AX" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["AY" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_8_4 = worksheet.Range["AY" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Description sits in column AZ, between the two runs of VDI columns.
                            // Inserting or removing a sheet column anywhere from B to AY shifts
                            // this read and every read after it by one column.
                            if (worksheet.Range["AZ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                Description = worksheet.Range["AZ" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns BA to BF fill VDI_1_6 to VDI_1_11, continuing from VDI_1_5
                            // in column F.
                            if (worksheet.Range["BA" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_6 = worksheet.Range["BA" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BB" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_7 = worksheet.Range["BB" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BC" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_8 = worksheet.Range["BC" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BD" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_9 = worksheet.Range["BD" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BE" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_10 = worksheet.Range["BE" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BF" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_1_11 = worksheet.Range["BF" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns BG to BL fill VDI_3_7 to VDI_3_12, continuing from VDI_3_6
                            // in column Q.
                            if (worksheet.Range["BG" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_7 = worksheet.Range["BG" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BH" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_8 = worksheet.Range["BH" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BI" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_9 = worksheet.Range["BI" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BJ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_10 = worksheet.Range["BJ" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BK" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_11 = worksheet.Range["BK" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BL" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_3_12 = worksheet.Range["BL" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns BM to BQ fill VDI_6_14 to VDI_6_18, continuing from VDI_6_13
                            // in column AQ.
                            if (worksheet.Range["BM" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_14 = worksheet.Range["BM" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BN" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_15 = worksheet.Range["BN" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BO" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_16 = worksheet.Range["BO" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BP" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_17 = worksheet.Range["BP" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BQ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_6_18 = worksheet.Range["BQ" + (startRow + rowOffset)].DisplayedText;
                            }
                            // Columns BR to CV fill VDI_7_5 to VDI_7_35, continuing from VDI_7_4
                            // in column AU. This is the longest run, with 31 columns from BR
                            // (column 70) to CV (column 100).
                            if (worksheet.Range["BR" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_5 = worksheet.Range["BR" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BS" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_6 = worksheet.Range["BS" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BT" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_7 = worksheet.Range["BT" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BU" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_8 = worksheet.Range["BU" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BV" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_9 = worksheet.Range["BV" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BW" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_10 = worksheet.Range["BW" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BX" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_11 = worksheet.Range["BX" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BY" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_12 = worksheet.Range["BY" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["BZ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_13 = worksheet.Range["BZ" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CA" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_14 = worksheet.Range["CA" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CB" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_15 = worksheet.Range["CB" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CC" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_16 = worksheet.Range["CC" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CD" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_17 = worksheet.Range["CD" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CE" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_18 = worksheet.Range["CE" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CF" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_19 = worksheet.Range["CF" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CG" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_20 = worksheet.Range["CG" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CH" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_21 = worksheet.Range["CH" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CI" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_22 = worksheet.Range["CI" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CJ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_23 = worksheet.Range["CJ" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CK" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_24 = worksheet.Range["CK" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CL" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_25 = worksheet.Range["CL" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CM" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_26 = worksheet.Range["CM" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CN" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_27 = worksheet.Range["CN" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CO" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_28 = worksheet.Range["CO" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CP" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_29 = worksheet.Range["CP" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CQ" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_30 = worksheet.Range["CQ" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CR" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_31 = worksheet.Range["CR" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CS" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_32 = worksheet.Range["CS" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CT" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_33 = worksheet.Range["CT" + (startRow + rowOffset)].DisplayedText;
                            }
                            if (worksheet.Range["CU" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_34 = worksheet.Range["CU" + (startRow + rowOffset)].DisplayedText;
                            }
                            // CV is the last column read. Counting A as 1, CV is 3 × 26 + 22 =
                            // 100, so each row is read across exactly 100 columns, and anything
                            // further right is ignored.
                            if (worksheet.Range["CV" + (startRow + rowOffset)].DisplayedText != null)
                            {
                                VDI_7_35 = worksheet.Range["CV" + (startRow + rowOffset)].DisplayedText;
                            }
                            // The entry is built only after every column of the row has been read,
                            // so an exception partway through a row leaves no half-filled entry in
                            // the list. Each property takes the local of the same name: Name,
                            // Description and 98 VDI values.
                            F_List_2005 entry = new F_List_2005
                            {
                                Name = Name,
                                Description = Description,
                                VDI_1_1 = VDI_1_1,
                                VDI_1_2 = VDI_1_2,
                                VDI_1_3 = VDI_1_3,
                                VDI_1_4 = VDI_1_4,
                                VDI_1_5 = VDI_1_5,
                                VDI_2_1 = VDI_2_1,
                                VDI_2_2 = VDI_2_2,
                                VDI_2_3 = VDI_2_3,
                                VDI_2_4 = VDI_2_4,
                                VDI_2_5 = VDI_2_5,
                                VDI_3_1 = VDI_3_1,
                                VDI_3_2 = VDI_3_2,
                                VDI_3_3 = VDI_3_3,
                                VDI_3_4 = VDI_3_4,
                                VDI_3_5 = VDI_3_5,
                                VDI_3_6 = VDI_3_6,
                                VDI_4_1 = VDI_4_1,
                                VDI_4_2 = VDI_4_2,
                                VDI_4_3 = VDI_4_3,
                                VDI_4_4 = VDI_4_4,
                                VDI_4_5 = VDI_4_5,
                                VDI_5_1 = VDI_5_1,
                                VDI_5_2 = VDI_5_2,
                                VDI_5_3 = VDI_5_3,
                                VDI_5_4 = VDI_5_4,
                                VDI_5_5 = VDI_5_5,
                                VDI_5_6 = VDI_5_6,
                                VDI_5_7 = VDI_5_7,
                                VDI_5_8 = VDI_5_8,
                                VDI_6_1 = VDI_6_1,
                                VDI_6_2 = VDI_6_2,
                                VDI_6_3 = VDI_6_3,
                                VDI_6_4 = VDI_6_4,
                                VDI_6_5 = VDI_6_5,
                                VDI_6_6 = VDI_6_6,
                                VDI_6_7 = VDI_6_7,
                                VDI_6_8 = VDI_6_8,
                                VDI_6_9 = VDI_6_9,
                                VDI_6_10 = VDI_6_10,
                                VDI_6_11 = VDI_6_11,
                                VDI_6_12 = VDI_6_12,
                                VDI_6_13 = VDI_6_13,
                                VDI_7_1 = VDI_7_1,
                                VDI_7_2 = VDI_7_2,
                                VDI_7_3 = VDI_7_3,
                                VDI_7_4 = VDI_7_4,
                                VDI_8_1 = VDI_8_1,
                                VDI_8_2 = VDI_8_2,
                                VDI_8_3 = VDI_8_3,
                                VDI_8_4 = VDI_8_4,
                                VDI_1_6 = VDI_1_6,
                                VDI_1_7 = VDI_1_7,
                                VDI_1_8 = VDI_1_8,
                                VDI_1_9 = VDI_1_9,
                                VDI_1_10 = VDI_1_10,
                                VDI_1_11 = VDI_1_11,
                                VDI_3_7 = VDI_3_7,
                                VDI_3_8 = VDI_3_8,
                                VDI_3_9 = VDI_3_9,
                                VDI_3_10 = VDI_3_10,
                                VDI_3_11 = VDI_3_11,
                                VDI_3_12 = VDI_3_12,
                                VDI_6_14 = VDI_6_14,
                                VDI_6_15 = VDI_6_15,
                                VDI_6_16 = VDI_6_16,
                                VDI_6_17 = VDI_6_17,
                                VDI_6_18 = VDI_6_18,
                                VDI_7_5 = VDI_7_5,
                                VDI_7_6 = VDI_7_6,
                                VDI_7_7 = VDI_7_7,
                                VDI_7_8 = VDI_7_8,
                                VDI_7_9 = VDI_7_9,
                                VDI_7_10 = VDI_7_10,
                                VDI_7_11 = VDI_7_11,
                                VDI_7_12 = VDI_7_12,
                                VDI_7_13 = VDI_7_13,
                                VDI_7_14 = VDI_7_14,
                                VDI_7_15 = VDI_7_15,
                                VDI_7_16 = VDI_7_16,
                                VDI_7_17 = VDI_7_17,
                                VDI_7_18 = VDI_7_18,
                                VDI_7_19 = VDI_7_19,
                                VDI_7_20 = VDI_7_20,
                                VDI_7_21 = VDI_7_21,
                                VDI_7_22 = VDI_7_22,
                                VDI_7_23 = VDI_7_23,
                                VDI_7_24 = VDI_7_24,
                                VDI_7_25 = VDI_7_25,
                                VDI_7_26 = VDI_7_26,
                                VDI_7_27 = VDI_7_27,
                                VDI_7_28 = VDI_7_28,
                                VDI_7_29 = VDI_7_29,
                                VDI_7_30 = VDI_7_30,
                                VDI_7_31 = VDI_7_31,
                                VDI_7_32 = VDI_7_32,
                                VDI_7_33 = VDI_7_33,
                                VDI_7_34 = VDI_7_34,
                                VDI_7_35 = VDI_7_35
                            };
                            // Entries are appended in row order, so a list index does not equal
                            // rowOffset once blank rows have been skipped. For named rows 6, 7 and
                            // 9, the entry for row 9 is at index 2.
                            list.Add(entry);
                            // This reset is what makes the stop rule count consecutive blank rows
                            // rather than all blank rows seen. Without it, five scattered gaps
                            // anywhere in the table would end the read early.
                            blankRows = 0;
                        }
                        else
                        {
                            // Counts this row toward the five consecutive rows with an empty
                            // column A that end the loop.
                            blankRows++;
                        }
                        // Advanced on both branches, so every pass moves down exactly one row. If
                        // it were left out of the named branch, the same named row would be read
                        // again without end, because blankRows would be reset to zero each time.
                        rowOffset++;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached on all three paths: file missing, loop finished, or exception caught. The
            // list is returned as built, without sorting or removing duplicates, so two rows with
            // the same Name give two entries.
            return list;
        }
    }
}
