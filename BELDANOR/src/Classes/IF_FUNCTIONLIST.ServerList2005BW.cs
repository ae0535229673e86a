/*
 * Reads the worksheet FL2005BW of System\FL_Data.xlsx under the server resource path and turns
 * each row that has text in column A into one F_List_2005 entry. Spire.Xls loads the workbook and
 * evaluates its formulas first, so every cell is taken as its displayed, formatted text rather
 * than its raw value or formula. Rows are scanned downward from row 6. Five consecutive rows with
 * an empty column A end the scan, while shorter gaps are skipped. A missing file yields an empty
 * list, and any exception stops reading and returns the entries collected up to that point.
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
        /// The returned list is never null: it is created before the try block and returned after
        /// it, so callers only need to check Count. The method keeps no state between calls. The
        /// workbook is opened and read within one call, so each call reads the file from disk again
        /// and picks up any edits made to it since the last call.
        /// </summary>
        public List<F_List_2005> Get_Server_Data_2005BW()
        {
            // Entries are appended in sheet order, top to bottom, so an entry's list index follows
            // its row position minus any skipped empty rows. For example, data in rows 6, 7 and 9
            // gives indices 0, 1 and 2.
            List<F_List_2005> Server = new List<F_List_2005>();

            // The empty catch below turns every failure in this block, from loading the file to
            // reading a cell, into an early return of whatever Server holds at that moment. A
            // failure partway through therefore yields a partial list, and the caller gets no
            // error.
            try
            {
                // The path is built by plain concatenation with a leading backslash, and the same
                // expression appears again in LoadFromFile below. If the file is absent, nothing
                // is read and the empty list is returned.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\FL_Data.xlsx"))
                {
                    // Spire XLS Objekt!!!
                    Workbook workbook = new Workbook();
                    // This rebuilds the path expression from the existence check above. If only
                    // one of the two copies is changed, the check and the load can refer to
                    // different files.
                    workbook.LoadFromFile(G_Settings.G.Pfad_ResourcenXServer + "\\System\\FL_Data.xlsx");

                    // Formulas are evaluated before any cell is read, so formula cells show values
                    // computed from the loaded workbook when DisplayedText is taken below. That
                    // includes column A, which decides whether a row counts as an entry or as
                    // blank.
                    workbook.CalculateAllValue();

                    // Auf das Sheet "FL2005BW" zugreifen
                    Worksheet ws = workbook.Worksheets["FL2005BW"];

                    // a_row is the offset from the first data row. It advances on every pass,
                    // filled or empty, so the sheet row read is always a_startrow + a_row.
                    int a_row = 0;
                    // Data starts at sheet row 6 in the 1-based numbering of A1 notation, so rows
                    // 1 to 5 are never read. Every cell address in the loop is built from
                    // a_startrow + a_row, so changing this value shifts all of them together.
                    int a_startrow = 6;
                    // leerzeile counts consecutive rows whose column A text is empty. Every row
                    // that produces an entry resets it to 0.
                    int leerzeile = 0;

                    // The scan ends once five empty rows in a row have been seen, so gaps of up to
                    // four blank rows between entries are bridged. Example: with rows 6 to 8
                    // filled and rows 9 to 13 empty, leerzeile runs 1 to 5 over rows 9 to 13 and
                    // the loop stops, so row 14 is never read even if it holds data. With only
                    // rows 9 to 12 empty, row 13 is read and leerzeile returns to 0. This counter
                    // is the loop's only exit apart from an exception.
                    while (leerzeile < 5)
                    {
                        // All fields are declared inside the loop, so each row starts from empty
                        // strings. A cell whose DisplayedText is null therefore leaves its field
                        // empty for this row instead of carrying over the previous row's value.
                        // Moving these declarations out of the loop would break that per-row
                        // reset.
                        string General_P1_1_Name_long = "";
                        string General_P1_2_Description = "";
                        string General_P1_3_VDI_1_1 = "";
                        string General_P1_3_VDI_1_2 = "";
                        string General_P1_3_VDI_1_3 = "";
                        string General_P1_3_VDI_1_4 = "";
                        string General_P1_3_VDI_1_5 = "";
                        string General_P1_3_VDI_2_1 = "";
                        string General_P1_3_VDI_2_2 = "";
                        string General_P1_3_VDI_2_3 = "";
                        string General_P1_3_VDI_2_4 = "";
                        string General_P1_3_VDI_2_5 = "";
                        string General_P1_3_VDI_3_1 = "";
                        string General_P1_3_VDI_3_2 = "";
                        string General_P1_3_VDI_3_3 = "";
                        string General_P1_3_VDI_3_4 = "";
                        string General_P1_3_VDI_3_5 = "";
                        string General_P1_3_VDI_3_6 = "";
                        string General_P1_3_VDI_4_1 = "";
                        string General_P1_3_VDI_4_2 = "";
                        string General_P1_3_VDI_4_3 = "";
                        string General_P1_3_VDI_4_4 = "";
                        string General_P1_3_VDI_4_5 = "";
                        string General_P1_3_VDI_5_1 = "";
                        string General_P1_3_VDI_5_2 = "";
                        string General_P1_3_VDI_5_3 = "";
                        string General_P1_3_VDI_5_4 = "";
                        string General_P1_3_VDI_5_5 = "";
                        string General_P1_3_VDI_5_6 = "";
                        string General_P1_3_VDI_5_7 = "";
                        string General_P1_3_VDI_5_8 = "";
                        string General_P1_3_VDI_6_1 = "";
                        string General_P1_3_VDI_6_2 = "";
                        string General_P1_3_VDI_6_3 = "";
                        string General_P1_3_VDI_6_4 = "";
                        string General_P1_3_VDI_6_5 = "";
                        string General_P1_3_VDI_6_6 = "";
                        string General_P1_3_VDI_6_7 = "";
                        string General_P1_3_VDI_6_8 = "";
                        string General_P1_3_VDI_6_9 = "";
                        string General_P1_3_VDI_6_10 = "";
                        string General_P1_3_VDI_6_11 = "";
                        string General_P1_3_VDI_6_12 = "";
                        string General_P1_3_VDI_6_13 = "";
                        string General_P1_3_VDI_7_1 = "";
                        string General_P1_3_VDI_7_2 = "";
                        string General_P1_3_VDI_7_3 = "";
                        string General_P1_3_VDI_7_4 = "";
                        string General_P1_3_VDI_8_1 = "";
                        string General_P1_3_VDI_8_2 = "";
                        string General_P1_3_VDI_8_3 = "";
                        string General_P1_3_VDI_8_4 = "";
                        // The members of group 1 from 6 onward are filled from columns BA to BF,
                        // not from the columns beside members 1 to 5. Declaration order here has
                        // no effect: only the column letters in the reads below decide the
                        // mapping.
                        string General_P1_3_VDI_1_6 = "";
                        string General_P1_3_VDI_1_7 = "";
                        string General_P1_3_VDI_1_8 = "";
                        string General_P1_3_VDI_1_9 = "";
                        string General_P1_3_VDI_1_10 = "";
                        string General_P1_3_VDI_1_11 = "";
                        // Group 3 members 7 to 12 are likewise read from a later block, BG to BL,
                        // rather than after column Q.
                        string General_P1_3_VDI_3_7 = "";
                        string General_P1_3_VDI_3_8 = "";
                        string General_P1_3_VDI_3_9 = "";
                        string General_P1_3_VDI_3_10 = "";
                        string General_P1_3_VDI_3_11 = "";
                        string General_P1_3_VDI_3_12 = "";
                        // Group 6 members 14 to 18 come from BM to BQ, separate from members 1 to
                        // 13 in AE to AQ.
                        string General_P1_3_VDI_6_14 = "";
                        string General_P1_3_VDI_6_15 = "";
                        string General_P1_3_VDI_6_16 = "";
                        string General_P1_3_VDI_6_17 = "";
                        string General_P1_3_VDI_6_18 = "";
                        // Group 7 members 5 to 35 are the largest later block, 31 fields read from
                        // BR to CV.
                        string General_P1_3_VDI_7_5 = "";
                        string General_P1_3_VDI_7_6 = "";
                        string General_P1_3_VDI_7_7 = "";
                        string General_P1_3_VDI_7_8 = "";
                        string General_P1_3_VDI_7_9 = "";
                        string General_P1_3_VDI_7_10 = "";
                        string General_P1_3_VDI_7_11 = "";
                        string General_P1_3_VDI_7_12 = "";
                        string General_P1_3_VDI_7_13 = "";
                        string General_P1_3_VDI_7_14 = "";
                        string General_P1_3_VDI_7_15 = "";
                        string General_P1_3_VDI_7_16 = "";
                        string General_P1_3_VDI_7_17 = "";
                        string General_P1_3_VDI_7_18 = "";
                        string General_P1_3_VDI_7_19 = "";
                        string General_P1_3_VDI_7_20 = "";
                        string General_P1_3_VDI_7_21 = "";
                        string General_P1_3_VDI_7_22 = "";
                        string General_P1_3_VDI_7_23 = "";
                        string General_P1_3_VDI_7_24 = "";
                        string General_P1_3_VDI_7_25 = "";
                        string General_P1_3_VDI_7_26 = "";
                        string General_P1_3_VDI_7_27 = "";
                        string General_P1_3_VDI_7_28 = "";
                        string General_P1_3_VDI_7_29 = "";
                        string General_P1_3_VDI_7_30 = "";
                        string General_P1_3_VDI_7_31 = "";
                        string General_P1_3_VDI_7_32 = "";
                        string General_P1_3_VDI_7_33 = "";
                        string General_P1_3_VDI_7_34 = "";
                        string General_P1_3_VDI_7_35 = "";

                        // Column A is read first and on its own because it decides whether the row
                        // becomes an entry at all. The other 99 columns are read only for rows
                        // with a name. The parentheses around a_startrow + a_row are required:
                        // without them the concatenation runs left to right, and offset 0 would
                        // give "A60" instead of "A6".
                        if (ws.Range["A" + (a_startrow + a_row)].DisplayedText != null) { General_P1_1_Name_long = ws.Range["A" + (a_startrow + a_row)].DisplayedText; };

                        // Only the length is tested. A cell showing just spaces still counts as a
                        // name and produces an entry. A row whose column A shows nothing counts
                        // toward the five-row stop even if its other columns hold data.
                        if (General_P1_1_Name_long.Length > 0)
                        {
                            // Columns B to AY, 50 in all, fill groups 1 to 8 in order of their
                            // numbering. Each read falls back to the empty default when
                            // DisplayedText is null. Group 1 members 1 to 5 take B to F.
                            if (ws.Range["B" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_1 = ws.Range["B" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["C" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_2 = ws.Range["C" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["D" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_3 = ws.Range["D" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["E" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_4 = ws.Range["E" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["F" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_5 = ws.Range["F" + (a_startrow + a_row)].DisplayedText; };
                            // Group 2 takes the five columns G to K and has no later continuation.
                            if (ws.Range["G" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_2_1 = ws.Range["G" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["H" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_2_2 = ws.Range["H" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["I" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_2_3 = ws.Range["I" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["J" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_2_4 = ws.Range["J" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["K" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_2_5 = ws.Range["K" + (a_startrow + a_row)].DisplayedText; };
                            // Group 3 starts here with six columns, L to Q. Its members 7 to 12
                            // are read later from BG to BL.
                            if (ws.Range["L" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_1 = ws.Range["L" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["M" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_2 = ws.Range["M" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["N" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_3 = ws.Range["N" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["O" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_4 = ws.Range["O" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["P" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_5 = ws.Range["P" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["Q" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_6 = ws.Range["Q" + (a_startrow + a_row)].DisplayedText; };
                            // Group 4 uses R to V, five columns, and is not continued after AZ.
                            if (ws.Range["R" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_4_1 = ws.Range["R" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["S" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_4_2 = ws.Range["S" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["T" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_4_3 = ws.Range["T" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["U" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_4_4 = ws.Range["U" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["V" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_4_5 = ws.Range["V" + (a_startrow + a_row)].DisplayedText; };
                            // Group 5 spans W to AD, eight columns, crossing from single to double
                            // letters at AA. Like group 4, it has no later columns.
                            if (ws.Range["W" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_1 = ws.Range["W" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["X" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_2 = ws.Range["X" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["Y" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_3 = ws.Range["Y" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["Z" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_4 = ws.Range["Z" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AA" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_5 = ws.Range["AA" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AB" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_6 = ws.Range["AB" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AC" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_7 = ws.Range["AC" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AD" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_5_8 = ws.Range["AD" + (a_startrow + a_row)].DisplayedText; };
                            // Group 6 spans AE to AQ for members 1 to 13. Members 14 to 18 follow
                            // in BM to BQ.
                            if (ws.Range["AE" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_1 = ws.Range["AE" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AF" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_2 = ws.Range["AF" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AG" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_3 = ws.Range["AG" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AH" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_4 = ws.Range["AH" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AI" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_5 = ws.Range["AI" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AJ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_6 = ws.Range["AJ" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AK" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_7 = ws.Range["AK" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AL" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_8 = ws.Range["AL" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AM" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_9 = ws.Range["AM" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AN" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_10 = ws.Range["AN" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AO" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_11 = ws.Range["AO" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AP" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_12 = ws.Range["AP" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AQ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_13 = ws.Range["AQ" + (a_startrow + a_row)].DisplayedText; };
                            // Only group 7 members 1 to 4 sit here, in AR to AU. The remaining 31
                            // members are read from BR to CV.
                            if (ws.Range["AR" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_1 = ws.Range["AR" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AS" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_2 = ws.Range["AS" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AT" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_3 = ws.Range["AT" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AU" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_4 = ws.Range["AU" + (a_startrow + a_row)].DisplayedText; };
                            // Group 8 is the last block before the description, AV to AY, and is
                            // not continued later.
                            if (ws.Range["AV" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_8_1 = ws.Range["AV" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AW" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_8_2 = ws.Range["AW" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AX" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_8_3 = ws.Range["AX" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["AY" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_8_4 = ws.Range["AY" + (a_startrow + a_row)].DisplayedText; };
                            // Column AZ holds the description and sits between the two VDI blocks.
                            // A column inserted before it in the sheet would shift the description
                            // and every later field by one.
                            if (ws.Range["AZ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_2_Description = ws.Range["AZ" + (a_startrow + a_row)].DisplayedText; };
                            // The continuation block starts right after the description column:
                            // group 1 members 6 to 11 take BA to BF.
                            if (ws.Range["BA" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_6 = ws.Range["BA" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BB" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_7 = ws.Range["BB" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BC" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_8 = ws.Range["BC" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BD" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_9 = ws.Range["BD" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BE" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_10 = ws.Range["BE" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BF" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_1_11 = ws.Range["BF" + (a_startrow + a_row)].DisplayedText; };
                            // Group 3 members 7 to 12 take BG to BL.
                            if (ws.Range["BG" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_7 = ws.Range["BG" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BH" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_8 = ws.Range["BH" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BI" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_9 = ws.Range["BI" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BJ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_10 = ws.Range["BJ" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BK" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_11 = ws.Range["BK" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BL" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_3_12 = ws.Range["BL" + (a_startrow + a_row)].DisplayedText; };
                            // Group 6 members 14 to 18 take BM to BQ.
                            if (ws.Range["BM" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_14 = ws.Range["BM" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BN" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_15 = ws.Range["BN" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BO" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_16 = ws.Range["BO" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BP" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_17 = ws.Range["BP" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BQ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_6_18 = ws.Range["BQ" + (a_startrow + a_row)].DisplayedText; };
                            // Group 7 members 5 to 35 take the last 31 columns, BR to CV. CV is
                            // column 100 and the rightmost column read, so anything beyond it in
                            // the sheet is ignored.
                            if (ws.Range["BR" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_5 = ws.Range["BR" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BS" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_6 = ws.Range["BS" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BT" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_7 = ws.Range["BT" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BU" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_8 = ws.Range["BU" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BV" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_9 = ws.Range["BV" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BW" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_10 = ws.Range["BW" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BX" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_11 = ws.Range["BX" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BY" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_12 = ws.Range["BY" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["BZ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_13 = ws.Range["BZ" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CA" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_14 = ws.Range["CA" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CB" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_15 = ws.Range["CB" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CC" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_16 = ws.Range["CC" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CD" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_17 = ws.Range["CD" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CE" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_18 = ws.Range["CE" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CF" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_19 = ws.Range["CF" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CG" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_20 = ws.Range["CG" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CH" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_21 = ws.Range["CH" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CI" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_22 = ws.Range["CI" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CJ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_23 = ws.Range["CJ" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CK" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_24 = ws.Range["CK" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CL" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_25 = ws.Range["CL" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CM" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_26 = ws.Range["CM" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CN" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_27 = ws.Range["CN" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CO" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_28 = ws.Range["CO" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CP" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_29 = ws.Range["CP" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CQ" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_30 = ws.Range["CQ" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CR" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_31 = ws.Range["CR" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CS" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_32 = ws.Range["CS" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CT" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_33 = ws.Range["CT" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CU" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_34 = ws.Range["CU" + (a_startrow + a_row)].DisplayedText; };
                            if (ws.Range["CV" + (a_startrow + a_row)].DisplayedText != null) { General_P1_3_VDI_7_35 = ws.Range["CV" + (a_startrow + a_row)].DisplayedText; };

                            // The entry is built only after all columns of the row have been read.
                            // A read that throws partway through a row therefore leaves that row
                            // out entirely while keeping earlier rows. Each property takes the
                            // value from its own column as mapped above, with Name from column A
                            // and Description from column AZ.
                            Server.Add(new F_List_2005
                            {
                                Name = General_P1_1_Name_long,
                                Description = General_P1_2_Description,
                                VDI_1_1 = General_P1_3_VDI_1_1,
                                VDI_1_2 = General_P1_3_VDI_1_2,
                                VDI_1_3 = General_P1_3_VDI_1_3,
                                VDI_1_4 = General_P1_3_VDI_1_4,
                                VDI_1_5 = General_P1_3_VDI_1_5,
                                VDI_2_1 = General_P1_3_VDI_2_1,
                                VDI_2_2 = General_P1_3_VDI_2_2,
                                VDI_2_3 = General_P1_3_VDI_2_3,
                                VDI_2_4 = General_P1_3_VDI_2_4,
                                VDI_2_5 = General_P1_3_VDI_2_5,
                                VDI_3_1 = General_P1_3_VDI_3_1,
                                VDI_3_2 = General_P1_3_VDI_3_2,
                                VDI_3_3 = General_P1_3_VDI_3_3,
                                VDI_3_4 = General_P1_3_VDI_3_4,
                                VDI_3_5 = General_P1_3_VDI_3_5,
                                VDI_3_6 = General_P1_3_VDI_3_6,
                                VDI_4_1 = General_P1_3_VDI_4_1,
                                VDI_4_2 = General_P1_3_VDI_4_2,
                                VDI_4_3 = General_P1_3_VDI_4_3,
                                VDI_4_4 = General_P1_3_VDI_4_4,
                                VDI_4_5 = General_P1_3_VDI_4_5,
                                VDI_5_1 = General_P1_3_VDI_5_1,
                                VDI_5_2 = General_P1_3_VDI_5_2,
                                VDI_5_3 = General_P1_3_VDI_5_3,
                                VDI_5_4 = General_P1_3_VDI_5_4,
                                VDI_5_5 = General_P1_3_VDI_5_5,
                                VDI_5_6 = General_P1_3_VDI_5_6,
                                VDI_5_7 = General_P1_3_VDI_5_7,
                                VDI_5_8 = General_P1_3_VDI_5_8,
                                VDI_6_1 = General_P1_3_VDI_6_1,
                                VDI_6_2 = General_P1_3_VDI_6_2,
                                VDI_6_3 = General_P1_3_VDI_6_3,
                                VDI_6_4 = General_P1_3_VDI_6_4,
                                VDI_6_5 = General_P1_3_VDI_6_5,
                                VDI_6_6 = General_P1_3_VDI_6_6,
                                VDI_6_7 = General_P1_3_VDI_6_7,
                                VDI_6_8 = General_P1_3_VDI_6_8,
                                VDI_6_9 = General_P1_3_VDI_6_9,
                                VDI_6_10 = General_P1_3_VDI_6_10,
                                VDI_6_11 = General_P1_3_VDI_6_11,
                                VDI_6_12 = General_P1_3_VDI_6_12,
                                VDI_6_13 = General_P1_3_VDI_6_13,
                                VDI_7_1 = General_P1_3_VDI_7_1,
                                VDI_7_2 = General_P1_3_VDI_7_2,
                                VDI_7_3 = General_P1_3_VDI_7_3,
                                VDI_7_4 = General_P1_3_VDI_7_4,
                                VDI_8_1 = General_P1_3_VDI_8_1,
                                VDI_8_2 = General_P1_3_VDI_8_2,
                                VDI_8_3 = General_P1_3_VDI_8_3,
                                VDI_8_4 = General_P1_3_VDI_8_4,
                                VDI_1_6 = General_P1_3_VDI_1_6,
                                VDI_1_7 = General_P1_3_VDI_1_7,
                                VDI_1_8 = General_P1_3_VDI_1_8,
                                VDI_1_9 = General_P1_3_VDI_1_9,
                                VDI_1_10 = General_P1_3_VDI_1_10,
                                VDI_1_11 = General_P1_3_VDI_1_11,
                                VDI_3_7 = General_P1_3_VDI_3_7,
                                VDI_3_8 = General_P1_3_VDI_3_8,
                                VDI_3_9 = General_P1_3_VDI_3_9,
                                VDI_3_10 = General_P1_3_VDI_3_10,
                                VDI_3_11 = General_P1_3_VDI_3_11,
                                VDI_3_12 = General_P1_3_VDI_3_12,
                                VDI_6_14 = General_P1_3_VDI_6_14,
                                VDI_6_15 = General_P1_3_VDI_6_15,
                                VDI_6_16 = General_P1_3_VDI_6_16,
                                VDI_6_17 = General_P1_3_VDI_6_17,
                                VDI_6_18 = General_P1_3_VDI_6_18,
                                VDI_7_5 = General_P1_3_VDI_7_5,
                                VDI_7_6 = General_P1_3_VDI_7_6,
                                VDI_7_7 = General_P1_3_VDI_7_7,
                                VDI_7_8 = General_P1_3_VDI_7_8,
                                VDI_7_9 = General_P1_3_VDI_7_9,
                                VDI_7_10 = General_P1_3_VDI_7_10,
                                VDI_7_11 = General_P1_3_VDI_7_11,
                                VDI_7_12 = General_P1_3_VDI_7_12,
                                VDI_7_13 = General_P1_3_VDI_7_13,
                                VDI_7_14 = General_P1_3_VDI_7_14,
                                VDI_7_15 = General_P1_3_VDI_7_15,
                                VDI_7_16 = General_P1_3_VDI_7_16,
                                VDI_7_17 = General_P1_3_VDI_7_17,
                                VDI_7_18 = General_P1_3_VDI_7_18,
                                VDI_7_19 = General_P1_3_VDI_7_19,
                                VDI_7_20 = General_P1_3_VDI_7_20,
                                VDI_7_21 = General_P1_3_VDI_7_21,
                                VDI_7_22 = General_P1_3_VDI_7_22,
                                VDI_7_23 = General_P1_3_VDI_7_23,
                                VDI_7_24 = General_P1_3_VDI_7_24,
                                VDI_7_25 = General_P1_3_VDI_7_25,
                                VDI_7_26 = General_P1_3_VDI_7_26,
                                VDI_7_27 = General_P1_3_VDI_7_27,
                                VDI_7_28 = General_P1_3_VDI_7_28,
                                VDI_7_29 = General_P1_3_VDI_7_29,
                                VDI_7_30 = General_P1_3_VDI_7_30,
                                VDI_7_31 = General_P1_3_VDI_7_31,
                                VDI_7_32 = General_P1_3_VDI_7_32,
                                VDI_7_33 = General_P1_3_VDI_7_33,
                                VDI_7_34 = General_P1_3_VDI_7_34,
                                VDI_7_35 = General_P1_3_VDI_7_35
                            });



                            // A row with a name clears the empty-row count, so the five-row stop
                            // counts only the blank rows that follow the last entry without a
                            // break.
                            leerzeile = 0;
                        }
                        else { 
                            // Empty rows add no entry and only move the stop counter forward.
                            leerzeile += 1; 
                        }
                        // The row offset advances on both branches, so every pass reads the next
                        // sheet row and the loop cannot stay on one row.
                        a_row += 1;
                    }
                }
            }
            catch (Exception)
            {
            }

            // This line is reached after a normal finish, after a missing file and after any
            // swallowed exception. In each case the list is returned as built so far.
            return Server;
        }
    }
}
