using Spire.Xls;
using System;
using System.Collections.Generic;
using System.IO;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Reads function entries from sheet "FL2005BW" of XFilesProject\BA-Fl.xlsx under the
        /// project path. Returns one F_List_2005 per row whose column A has text. Returns an empty
        /// list when the file is missing, and only the rows read so far when any step throws.
        /// </summary>
        public List<F_List_2005> Get_Project_Data_2005BW()
        {
            // Created before the try block so that both the normal path and the catch path return
            // the same list.
            List<F_List_2005> list = new List<F_List_2005>();
            try
            {
                // The path is built by joining strings with a backslash separator. When the file
                // does not exist, no workbook is opened and the empty list is returned.
                if (File.Exists(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx"))
                {
                    // A new workbook is loaded on every call. Changes saved to the file show up on
                    // the next call without any cache to clear.
                    Workbook workbook = new Workbook();
                    workbook.LoadFromFile(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx");
                    // Formulas are evaluated before any cell is read. This makes DisplayedText on
                    // formula cells show computed results rather than stale or empty values.
                    workbook.CalculateAllValue();
                    // Lookup is by sheet name. A workbook without this sheet fails on the first
                    // cell read and ends in the catch block with no entries.
                    Worksheet worksheet = workbook.Worksheets["FL2005BW"];
                    int num = 0;
                    // Data starts at row 6. The row read on each pass is num2 + num, so num is the
                    // offset from row 6, and num3 counts blank rows since the last named one.
                    int num2 = 6;
                    int num3 = 0;
                    // The loop stops after five rows in a row with an empty column A. A named row
                    // resets the count, so shorter gaps are skipped and reading goes on. For
                    // example, names in rows 6 to 10, row 11 blank, a name in row 12, then rows 13
                    // to 17 blank: entries come from rows 6 to 10 and 12, and the loop ends after
                    // row 17. A sheet whose row 6 onward is empty ends after rows 6 to 10 with no
                    // entries.
                    while (num3 < 5)
                    {
                        // All fields are reset to "" for each row. An empty cell therefore gives
                        // "" and never carries a value over from the previous row.
                        string Name = "";
                        string Description = "";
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
                        // The null check leaves Name as "" for a cell with no displayed text. The
                        // Length test below then treats that row as blank.
                        if (worksheet.Range["A" + (num2 + num)].DisplayedText != null)
                        {
                            Name = worksheet.Range["A" + (num2 + num)].DisplayedText;
                        }
                        // Only column A decides whether a row is an entry or a blank row. A row
                        // with data in other columns but nothing in A is skipped and counts toward
                        // the stop limit. Text of spaces only has a length above zero, so it
                        // counts as a name.
                        if (Name.Length > 0)
                        {
                            if (worksheet.Range["B" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns B to F map to VDI_1_1 through VDI_1_5.
                                VDI_1_1 = worksheet.Range["B" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["C" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_2 = worksheet.Range["C" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["D" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_3 = worksheet.Range["D" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["E" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_4 = worksheet.Range["E" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["F" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_5 = worksheet.Range["F" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["G" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns G to K map to VDI_2_1 through VDI_2_5.
                                VDI_2_1 = worksheet.Range["G" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["H" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_2_2 = worksheet.Range["H" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["I" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_2_3 = worksheet.Range["I" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["J" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_2_4 = worksheet.Range["J" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["K" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_2_5 = worksheet.Range["K" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["L" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns L to Q map to VDI_3_1 through VDI_3_6, which is six
                                // columns for this group.
                                VDI_3_1 = worksheet.Range["L" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["M" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_2 = worksheet.Range["M" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["N" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_3 = worksheet.Range["N" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["O" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_4 = worksheet.Range["O" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["P" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_5 = worksheet.Range["P" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["Q" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_6 = worksheet.Range["Q" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["R" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns R to V map to VDI_4_1 through VDI_4_5.
                                VDI_4_1 = worksheet.Range["R" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["S" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_4_2 = worksheet.Range["S" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["T" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_4_3 = worksheet.Range["T" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["U" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_4_4 = worksheet.Range["U" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["V" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_4_5 = worksheet.Range["V" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["W" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns W to AD map to VDI_5_1 through VDI_5_8.
                                VDI_5_1 = worksheet.Range["W" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["X" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_5_2 = worksheet.Range["X" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["Y" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_5_3 = worksheet.Range["Y" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["Z" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_5_4 = worksheet.Range["Z" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AA" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_5_5 = worksheet.Range["AA" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AB" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_5_6 = worksheet.Range["AB" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AC" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_5_7 = worksheet.Range["AC" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AD" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_5_8 = worksheet.Range["AD" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AE" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns AE to AQ map to VDI_6_1 through VDI_6_13.
                                VDI_6_1 = worksheet.Range["AE" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AF" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_2 = worksheet.Range["AF" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AG" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_3 = worksheet.Range["AG" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AH" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_4 = worksheet.Range["AH" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AI" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_5 = worksheet.Range["AI" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AJ" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_6 = worksheet.Range["AJ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AK" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_7 = worksheet.Range["AK" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AL" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_8 = worksheet.Range["AL" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AM" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_9 = worksheet.Range["AM" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AN" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_10 = worksheet.Range["AN" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AO" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_11 = worksheet.Range["AO" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AP" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_12 = worksheet.Range["AP" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AQ" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_13 = worksheet.Range["AQ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AR" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns AR to AU map to VDI_7_1 through VDI_7_4.
                                VDI_7_1 = worksheet.Range["AR" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AS" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_2 = worksheet.Range["AS" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AT" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_3 = worksheet.Range["AT" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AU" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_4 = worksheet.Range["AU" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AV" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns AV to AY map to VDI_8_1 through VDI_8_4. The last of
                                // these is the final column before the description in AZ.
                                VDI_8_1 = worksheet.Range["AV" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AW" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_8_2 = worksheet.Range["AW" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AX" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_8_3 = worksheet.Range["AX" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["AY" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_8_4 = worksheet.Range["AY" + (num2 + num)].DisplayedText;
                            }
                            // Column AZ holds the description. It sits between VDI_8_4 in AY and
                            // VDI_1_6 in BA, so the columns do not follow the VDI group order.
                            // Inserting or moving a sheet column shifts every mapping after it.
                            if (worksheet.Range["AZ" + (num2 + num)].DisplayedText != null)
                            {
                                Description = worksheet.Range["AZ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BA" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns BA to BF continue group 1 with VDI_1_6 through VDI_1_11,
                                // after the description column.
                                VDI_1_6 = worksheet.Range["BA" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BB" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_7 = worksheet.Range["BB" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BC" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_8 = worksheet.Range["BC" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BD" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_9 = worksheet.Range["BD" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BE" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_10 = worksheet.Range["BE" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BF" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_1_11 = worksheet.Range["BF" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BG" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns BG to BL continue group 3 with VDI_3_7 through VDI_3_12.
                                VDI_3_7 = worksheet.Range["BG" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BH" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_8 = worksheet.Range["BH" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BI" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_9 = worksheet.Range["BI" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BJ" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_10 = worksheet.Range["BJ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BK" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_11 = worksheet.Range["BK" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BL" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_3_12 = worksheet.Range["BL" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BM" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns BM to BQ continue group 6 with VDI_6_14 through
                                // VDI_6_18.
                                VDI_6_14 = worksheet.Range["BM" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BN" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_15 = worksheet.Range["BN" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BO" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_16 = worksheet.Range["BO" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BP" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_17 = worksheet.Range["BP" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BQ" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_6_18 = worksheet.Range["BQ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BR" + (num2 + num)].DisplayedText != null)
                            {
                                // Columns BR to CV continue group 7 with VDI_7_5 through VDI_7_35.
                                // That is 31 columns: nine from BR to BZ and 22 from CA to CV. CV
                                // is the last column read.
                                VDI_7_5 = worksheet.Range["BR" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BS" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_6 = worksheet.Range["BS" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BT" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_7 = worksheet.Range["BT" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BU" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_8 = worksheet.Range["BU" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BV" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_9 = worksheet.Range["BV" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BW" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_10 = worksheet.Range["BW" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BX" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_11 = worksheet.Range["BX" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BY" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_12 = worksheet.Range["BY" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["BZ" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_13 = worksheet.Range["BZ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CA" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_14 = worksheet.Range["CA" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CB" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_15 = worksheet.Range["CB" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CC" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_16 = worksheet.Range["CC" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CD" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_17 = worksheet.Range["CD" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CE" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_18 = worksheet.Range["CE" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CF" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_19 = worksheet.Range["CF" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CG" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_20 = worksheet.Range["CG" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CH" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_21 = worksheet.Range["CH" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CI" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_22 = worksheet.Range["CI" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CJ" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_23 = worksheet.Range["CJ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CK" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_24 = worksheet.Range["CK" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CL" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_25 = worksheet.Range["CL" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CM" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_26 = worksheet.Range["CM" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CN" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_27 = worksheet.Range["CN" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CO" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_28 = worksheet.Range["CO" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CP" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_29 = worksheet.Range["CP" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CQ" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_30 = worksheet.Range["CQ" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CR" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_31 = worksheet.Range["CR" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CS" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_32 = worksheet.Range["CS" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CT" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_33 = worksheet.Range["CT" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CU" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_34 = worksheet.Range["CU" + (num2 + num)].DisplayedText;
                            }
                            if (worksheet.Range["CV" + (num2 + num)].DisplayedText != null)
                            {
                                VDI_7_35 = worksheet.Range["CV" + (num2 + num)].DisplayedText;
                            }
                            // list2 refers to the same list as list, so adding through it adds to
                            // the returned result.
                            List<F_List_2005> list2 = list;
                            // Every field is set even when its cell was empty. Callers always get
                            // non-null strings, with "" standing for an empty cell.
                            F_List_2005 obj = new F_List_2005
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
                            list2.Add(obj);
                            // Resetting here is what makes the stop rule need five consecutive
                            // blanks, not five blanks in total.
                            num3 = 0;
                        }
                        else
                        {
                            // Counts this blank row toward the limit of five checked by the loop
                            // condition.
                            num3++;
                        }
                        // The offset grows on every pass, named or blank, so each row is read
                        // exactly once and in sheet order.
                        num++;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Entries are added one by one as rows are read. After an exception, the list still
            // holds every row completed before the failure, in sheet order.
            return list;
        }
    }
}
