/*
 * Loads the rows of the FL2005BW sheet of a local FL_Data.xlsx workbook into a list of F_List_2005
 * objects, one object for each row whose column A is not empty. The single method opens the
 * workbook with Spire.Xls and recalculates its formulas. It then walks down the sheet from row 6,
 * copying the displayed text of columns A through CV into the object's Name, Description and VDI_
 * properties. Reading stops after five rows in a row with an empty column A. Any exception ends
 * the read and returns the objects collected so far. The method depends on the shared path
 * G_Settings.G.Pfad_ResourcenXLocal and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Newtonsoft.Json;
using Spire.Xls;
using static BELDANOR.G_Settings;




namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {



        /// <summary>
        /// Builds a new list on each call and does not throw for failures inside its try block. A
        /// missing file gives an empty list, the same result as a sheet with no named rows, so a
        /// caller cannot tell the two apart from the return value. The list follows the sheet's row
        /// order with empty-name rows left out, so index 0 holds the first named row at or below
        /// row 6.
        /// </summary>
        public List<F_List_2005> Get_Local_Data_2005BW()
        {
            // Declared outside the try block so the return statement can hand back whatever rows
            // were added, even when reading fails partway through the sheet.
            List<F_List_2005> resultall = new List<F_List_2005>();

            // The whole read, from the existence check to the last cell, runs inside this one try.
            // A failure anywhere ends the loop at once rather than skipping a single row or
            // column.
            try
            {
                // The path is built twice by the same concatenation, here and in LoadFromFile. If
                // one copy is changed, the other must match, or the check would test a different
                // file than the one that is loaded. When the file is absent, nothing is read and
                // the empty list is returned.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx"))
                {
                    // Spire.Xls workbook object. It is empty until LoadFromFile fills it with the
                    // whole file's contents.
                    Workbook workbook2 = new Workbook();
                    // If loading throws, control jumps straight to the catch and the still-empty
                    // list is returned.
                    workbook2.LoadFromFile(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx");
                    // Recalculation must come before any cell is read, because the loop reads
                    // DisplayedText. Without it, formula cells could show the values last cached
                    // in the file instead of results computed from the current cell contents.
                    workbook2.CalculateAllValue();

                    // The sheet is picked by its tab name, so the tab must be named exactly
                    // FL2005BW for any rows to be read.
                    Worksheet worksheet_FL = workbook2.Worksheets["FL2005BW"];


                    // Added to i to give the sheet row read on each pass. It starts at 0 and grows
                    // by one per pass, whether or not the row is stored.
                    int offset = 0;
                    // First data row. i never changes, so the first pass reads row 6, the second
                    // row 7 and the fourth row 9. Rows 1 to 5 are never read.
                    int i = 6;
                    // Counts consecutive rows whose column A is empty. It is reset to 0 whenever a
                    // named row is stored, and the loop ends when it reaches 5.
                    int zaehler = 0;

                    // Has no row limit. The only ways out are the break after five empty rows in a
                    // row and an exception, so the number of rows read depends on where the gaps
                    // in column A fall.
                    while (true)
                    {
                        // Every per-row variable is declared again and set to an empty string at
                        // the start of each pass. A cell that yields no text therefore leaves an
                        // empty string in the object, never the previous row's value.
                        string name = "";
                        string description = "";

                        // The vdi_ variables are grouped by the first number in their names, but
                        // the sheet's column order does not follow that grouping. vdi_1_1 to
                        // vdi_1_5 come from B to F, while vdi_1_6 to vdi_1_11 are declared further
                        // down and come from BA to BF.
                        string vdi_1_1 = "";
                        string vdi_1_2 = "";
                        string vdi_1_3 = "";
                        string vdi_1_4 = "";
                        string vdi_1_5 = "";

                        string vdi_2_1 = "";
                        string vdi_2_2 = "";
                        string vdi_2_3 = "";
                        string vdi_2_4 = "";
                        string vdi_2_5 = "";

                        string vdi_3_1 = "";
                        string vdi_3_2 = "";
                        string vdi_3_3 = "";
                        string vdi_3_4 = "";
                        string vdi_3_5 = "";
                        string vdi_3_6 = "";

                        string vdi_4_1 = "";
                        string vdi_4_2 = "";
                        string vdi_4_3 = "";
                        string vdi_4_4 = "";
                        string vdi_4_5 = "";

                        string vdi_5_1 = "";
                        string vdi_5_2 = "";
                        string vdi_5_3 = "";
                        string vdi_5_4 = "";
                        string vdi_5_5 = "";
                        string vdi_5_6 = "";
                        string vdi_5_7 = "";
                        string vdi_5_8 = "";

                        string vdi_6_1 = "";
                        string vdi_6_2 = "";
                        string vdi_6_3 = "";
                        string vdi_6_4 = "";
                        string vdi_6_5 = "";
                        string vdi_6_6 = "";
                        string vdi_6_7 = "";
                        string vdi_6_8 = "";
                        string vdi_6_9 = "";
                        string vdi_6_10 = "";
                        string vdi_6_11 = "";
                        string vdi_6_12 = "";
                        string vdi_6_13 = "";

                        string vdi_7_1 = "";
                        string vdi_7_2 = "";
                        string vdi_7_3 = "";
                        string vdi_7_4 = "";

                        string vdi_8_1 = "";
                        string vdi_8_2 = "";
                        string vdi_8_3 = "";
                        string vdi_8_4 = "";

                        // These higher-numbered fields belong to groups 1, 3, 6 and 7. They are
                        // read from the columns after the description in AZ, starting at BA.
                        string vdi_1_6 = "";
                        string vdi_1_7 = "";
                        string vdi_1_8 = "";
                        string vdi_1_9 = "";
                        string vdi_1_10 = "";
                        string vdi_1_11 = "";

                        string vdi_3_7 = "";
                        string vdi_3_8 = "";
                        string vdi_3_9 = "";
                        string vdi_3_10 = "";
                        string vdi_3_11 = "";
                        string vdi_3_12 = "";

                        string vdi_6_14 = "";
                        string vdi_6_15 = "";
                        string vdi_6_16 = "";
                        string vdi_6_17 = "";
                        string vdi_6_18 = "";

                        string vdi_7_5 = "";
                        string vdi_7_6 = "";
                        string vdi_7_7 = "";
                        string vdi_7_8 = "";
                        string vdi_7_9 = "";
                        string vdi_7_10 = "";
                        string vdi_7_11 = "";
                        string vdi_7_12 = "";
                        string vdi_7_13 = "";
                        string vdi_7_14 = "";
                        string vdi_7_15 = "";
                        string vdi_7_16 = "";
                        string vdi_7_17 = "";
                        string vdi_7_18 = "";
                        string vdi_7_19 = "";
                        string vdi_7_20 = "";
                        string vdi_7_21 = "";
                        string vdi_7_22 = "";
                        string vdi_7_23 = "";
                        string vdi_7_24 = "";
                        string vdi_7_25 = "";
                        string vdi_7_26 = "";
                        string vdi_7_27 = "";
                        string vdi_7_28 = "";
                        string vdi_7_29 = "";
                        string vdi_7_30 = "";
                        string vdi_7_31 = "";
                        string vdi_7_32 = "";
                        string vdi_7_33 = "";
                        string vdi_7_34 = "";
                        string vdi_7_35 = "";







                        // DisplayedText is the cell's text as shown in the sheet, so numbers and
                        // dates arrive as strings in the cell's number format, not as raw values.
                        // The null check keeps name as an empty string when the cell yields no
                        // text.
                        if (worksheet_FL.Range["A" + (i + offset)].DisplayedText != null)
                        {
                            name = worksheet_FL.Range["A" + (i + offset)].DisplayedText;
                        }


                        // Column A alone decides whether the row is stored. Length > 0 means a
                        // cell holding only spaces still counts as a named row and resets the gap
                        // counter. An empty cell sends the row to the else branch without reading
                        // any other column, so values in B to CV of such a row are ignored.
                        if (name.Length > 0)
                        {
                            // Each read below copies one column of the current row into one
                            // variable behind the same null guard. The column letters in these
                            // lines fix which property each column fills. Inserting or removing a
                            // column in the sheet shifts every later mapping, so such a change
                            // must be repeated here letter by letter.
                            if (worksheet_FL.Range["B" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_1 = worksheet_FL.Range["B" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["C" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_2 = worksheet_FL.Range["C" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["D" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_3 = worksheet_FL.Range["D" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["E" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_4 = worksheet_FL.Range["E" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["F" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_5 = worksheet_FL.Range["F" + (i + offset)].DisplayedText;
                            }
                            // Columns G to K fill vdi_2_1 to vdi_2_5, which is all of group 2.
                            if (worksheet_FL.Range["G" + (i + offset)].DisplayedText != null)
                            {
                                vdi_2_1 = worksheet_FL.Range["G" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["H" + (i + offset)].DisplayedText != null)
                            {
                                vdi_2_2 = worksheet_FL.Range["H" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["I" + (i + offset)].DisplayedText != null)
                            {
                                vdi_2_3 = worksheet_FL.Range["I" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["J" + (i + offset)].DisplayedText != null)
                            {
                                vdi_2_4 = worksheet_FL.Range["J" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["K" + (i + offset)].DisplayedText != null)
                            {
                                vdi_2_5 = worksheet_FL.Range["K" + (i + offset)].DisplayedText;
                            }
                            // Columns L to Q fill vdi_3_1 to vdi_3_6; the group continues at BG.
                            if (worksheet_FL.Range["L" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_1 = worksheet_FL.Range["L" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["M" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_2 = worksheet_FL.Range["M" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["N" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_3 = worksheet_FL.Range["N" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["O" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_4 = worksheet_FL.Range["O" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["P" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_5 = worksheet_FL.Range["P" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["Q" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_6 = worksheet_FL.Range["Q" + (i + offset)].DisplayedText;
                            }
                            // Columns R to V fill vdi_4_1 to vdi_4_5, which is all of group 4.
                            if (worksheet_FL.Range["R" + (i + offset)].DisplayedText != null)
                            {
                                vdi_4_1 = worksheet_FL.Range["R" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["S" + (i + offset)].DisplayedText != null)
                            {
                                vdi_4_2 = worksheet_FL.Range["S" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["T" + (i + offset)].DisplayedText != null)
                            {
                                vdi_4_3 = worksheet_FL.Range["T" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["U" + (i + offset)].DisplayedText != null)
                            {
                                vdi_4_4 = worksheet_FL.Range["U" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["V" + (i + offset)].DisplayedText != null)
                            {
                                vdi_4_5 = worksheet_FL.Range["V" + (i + offset)].DisplayedText;
                            }




                            // Columns W to AD, eight columns, fill vdi_5_1 to vdi_5_8, which is
                            // all of group 5.
                            if (worksheet_FL.Range["W" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_1 = worksheet_FL.Range["W" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["X" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_2 = worksheet_FL.Range["X" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["Y" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_3 = worksheet_FL.Range["Y" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["Z" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_4 = worksheet_FL.Range["Z" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AA" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_5 = worksheet_FL.Range["AA" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AB" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_6 = worksheet_FL.Range["AB" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AC" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_7 = worksheet_FL.Range["AC" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AD" + (i + offset)].DisplayedText != null)
                            {
                                vdi_5_8 = worksheet_FL.Range["AD" + (i + offset)].DisplayedText;
                            }



                            // Columns AE to AQ, thirteen columns, fill vdi_6_1 to vdi_6_13; the
                            // group continues at BM.
                            if (worksheet_FL.Range["AE" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_1 = worksheet_FL.Range["AE" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AF" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_2 = worksheet_FL.Range["AF" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AG" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_3 = worksheet_FL.Range["AG" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AH" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_4 = worksheet_FL.Range["AH" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AI" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_5 = worksheet_FL.Range["AI" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AJ" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_6 = worksheet_FL.Range["AJ" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AK" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_7 = worksheet_FL.Range["AK" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AL" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_8 = worksheet_FL.Range["AL" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AM" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_9 = worksheet_FL.Range["AM" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AN" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_10 = worksheet_FL.Range["AN" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AO" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_11 = worksheet_FL.Range["AO" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AP" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_12 = worksheet_FL.Range["AP" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AQ" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_13 = worksheet_FL.Range["AQ" + (i + offset)].DisplayedText;
                            }


                            // Only AR to AU, four columns, are read for group 7 here; vdi_7_5
                            // onward comes from BR.
                            if (worksheet_FL.Range["AR" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_1 = worksheet_FL.Range["AR" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AS" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_2 = worksheet_FL.Range["AS" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AT" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_3 = worksheet_FL.Range["AT" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AU" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_4 = worksheet_FL.Range["AU" + (i + offset)].DisplayedText;
                            }
                            // Columns AV to AY fill vdi_8_1 to vdi_8_4, which is all of group 8.
                            if (worksheet_FL.Range["AV" + (i + offset)].DisplayedText != null)
                            {
                                vdi_8_1 = worksheet_FL.Range["AV" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AW" + (i + offset)].DisplayedText != null)
                            {
                                vdi_8_2 = worksheet_FL.Range["AW" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AX" + (i + offset)].DisplayedText != null)
                            {
                                vdi_8_3 = worksheet_FL.Range["AX" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["AY" + (i + offset)].DisplayedText != null)
                            {
                                vdi_8_4 = worksheet_FL.Range["AY" + (i + offset)].DisplayedText;
                            }
                            // Description sits in AZ, between the two blocks of vdi_ columns. Like
                            // every column after A, it is read only for rows whose name is not
                            // empty.
                            if (worksheet_FL.Range["AZ" + (i + offset)].DisplayedText != null)
                            {
                                description = worksheet_FL.Range["AZ" + (i + offset)].DisplayedText;
                            }
                            // BA to BF continue group 1 with vdi_1_6 to vdi_1_11.
                            if (worksheet_FL.Range["BA" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_6 = worksheet_FL.Range["BA" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BB" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_7 = worksheet_FL.Range["BB" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BC" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_8 = worksheet_FL.Range["BC" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BD" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_9 = worksheet_FL.Range["BD" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BE" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_10 = worksheet_FL.Range["BE" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BF" + (i + offset)].DisplayedText != null)
                            {
                                vdi_1_11 = worksheet_FL.Range["BF" + (i + offset)].DisplayedText;
                            }
                            // BG to BL continue group 3 with vdi_3_7 to vdi_3_12.
                            if (worksheet_FL.Range["BG" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_7 = worksheet_FL.Range["BG" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BH" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_8 = worksheet_FL.Range["BH" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BI" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_9 = worksheet_FL.Range["BI" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BJ" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_10 = worksheet_FL.Range["BJ" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BK" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_11 = worksheet_FL.Range["BK" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BL" + (i + offset)].DisplayedText != null)
                            {
                                vdi_3_12 = worksheet_FL.Range["BL" + (i + offset)].DisplayedText;
                            }
                            // BM to BQ continue group 6 with vdi_6_14 to vdi_6_18.
                            if (worksheet_FL.Range["BM" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_14 = worksheet_FL.Range["BM" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BN" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_15 = worksheet_FL.Range["BN" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BO" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_16 = worksheet_FL.Range["BO" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BP" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_17 = worksheet_FL.Range["BP" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BQ" + (i + offset)].DisplayedText != null)
                            {
                                vdi_6_18 = worksheet_FL.Range["BQ" + (i + offset)].DisplayedText;
                            }
                            // BR to CV, thirty-one columns, fill vdi_7_5 to vdi_7_35. BR to BZ
                            // give nine of them and CA to CV give twenty-two.
                            if (worksheet_FL.Range["BR" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_5 = worksheet_FL.Range["BR" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BS" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_6 = worksheet_FL.Range["BS" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BT" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_7 = worksheet_FL.Range["BT" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BU" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_8 = worksheet_FL.Range["BU" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BV" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_9 = worksheet_FL.Range["BV" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BW" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_10 = worksheet_FL.Range["BW" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BX" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_11 = worksheet_FL.Range["BX" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BY" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_12 = worksheet_FL.Range["BY" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["BZ" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_13 = worksheet_FL.Range["BZ" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CA" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_14 = worksheet_FL.Range["CA" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CB" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_15 = worksheet_FL.Range["CB" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CC" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_16 = worksheet_FL.Range["CC" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CD" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_17 = worksheet_FL.Range["CD" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CE" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_18 = worksheet_FL.Range["CE" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CF" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_19 = worksheet_FL.Range["CF" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CG" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_20 = worksheet_FL.Range["CG" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CH" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_21 = worksheet_FL.Range["CH" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CI" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_22 = worksheet_FL.Range["CI" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CJ" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_23 = worksheet_FL.Range["CJ" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CK" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_24 = worksheet_FL.Range["CK" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CL" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_25 = worksheet_FL.Range["CL" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CM" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_26 = worksheet_FL.Range["CM" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CN" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_27 = worksheet_FL.Range["CN" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CO" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_28 = worksheet_FL.Range["CO" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CP" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_29 = worksheet_FL.Range["CP" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CQ" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_30 = worksheet_FL.Range["CQ" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CR" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_31 = worksheet_FL.Range["CR" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CS" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_32 = worksheet_FL.Range["CS" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CT" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_33 = worksheet_FL.Range["CT" + (i + offset)].DisplayedText;
                            }
                            if (worksheet_FL.Range["CU" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_34 = worksheet_FL.Range["CU" + (i + offset)].DisplayedText;
                            }
                            // CV is the last column read. With A for the name and AZ for the
                            // description, each stored row draws on one hundred columns, A through
                            // CV, and ninety-eight of them are vdi_ fields.
                            if (worksheet_FL.Range["CV" + (i + offset)].DisplayedText != null)
                            {
                                vdi_7_35 = worksheet_FL.Range["CV" + (i + offset)].DisplayedText;
                            }


                            // The object is added only after every column of the row has been
                            // read. An exception in any cell read therefore drops the current row,
                            // while rows added before it stay in the list. Each property takes the
                            // variable of the matching name, and the initializer lists them in
                            // sheet column order, not in numeric order.
                            resultall.Add(new F_List_2005
                            {
                                Name = name,
                                Description = description,
                                VDI_1_1 = vdi_1_1,
                                VDI_1_2 = vdi_1_2,
                                VDI_1_3 = vdi_1_3,
                                VDI_1_4 = vdi_1_4,
                                VDI_1_5 = vdi_1_5,
                                VDI_2_1 = vdi_2_1,
                                VDI_2_2 = vdi_2_2,
                                VDI_2_3 = vdi_2_3,
                                VDI_2_4 = vdi_2_4,
                                VDI_2_5 = vdi_2_5,
                                VDI_3_1 = vdi_3_1,
                                VDI_3_2 = vdi_3_2,
                                VDI_3_3 = vdi_3_3,
                                VDI_3_4 = vdi_3_4,
                                VDI_3_5 = vdi_3_5,
                                VDI_3_6 = vdi_3_6,
                                VDI_4_1 = vdi_4_1,
                                VDI_4_2 = vdi_4_2,
                                VDI_4_3 = vdi_4_3,
                                VDI_4_4 = vdi_4_4,
                                VDI_4_5 = vdi_4_5,
                                VDI_5_1 = vdi_5_1,
                                VDI_5_2 = vdi_5_2,
                                VDI_5_3 = vdi_5_3,
                                VDI_5_4 = vdi_5_4,
                                VDI_5_5 = vdi_5_5,
                                VDI_5_6 = vdi_5_6,
                                VDI_5_7 = vdi_5_7,
                                VDI_5_8 = vdi_5_8,
                                VDI_6_1 = vdi_6_1,
                                VDI_6_2 = vdi_6_2,
                                VDI_6_3 = vdi_6_3,
                                VDI_6_4 = vdi_6_4,
                                VDI_6_5 = vdi_6_5,
                                VDI_6_6 = vdi_6_6,
                                VDI_6_7 = vdi_6_7,
                                VDI_6_8 = vdi_6_8,
                                VDI_6_9 = vdi_6_9,
                                VDI_6_10 = vdi_6_10,
                                VDI_6_11 = vdi_6_11,
                                VDI_6_12 = vdi_6_12,
                                VDI_6_13 = vdi_6_13,
                                VDI_7_1 = vdi_7_1,
                                VDI_7_2 = vdi_7_2,
                                VDI_7_3 = vdi_7_3,
                                VDI_7_4 = vdi_7_4,
                                VDI_8_1 = vdi_8_1,
                                VDI_8_2 = vdi_8_2,
                                VDI_8_3 = vdi_8_3,
                                VDI_8_4 = vdi_8_4,
                                VDI_1_6 = vdi_1_6,
                                VDI_1_7 = vdi_1_7,
                                VDI_1_8 = vdi_1_8,
                                VDI_1_9 = vdi_1_9,
                                VDI_1_10 = vdi_1_10,
                                VDI_1_11 = vdi_1_11,
                                VDI_3_7 = vdi_3_7,
                                VDI_3_8 = vdi_3_8,
                                VDI_3_9 = vdi_3_9,
                                VDI_3_10 = vdi_3_10,
                                VDI_3_11 = vdi_3_11,
                                VDI_3_12 = vdi_3_12,
                                VDI_6_14 = vdi_6_14,
                                VDI_6_15 = vdi_6_15,
                                VDI_6_16 = vdi_6_16,
                                VDI_6_17 = vdi_6_17,
                                VDI_6_18 = vdi_6_18,
                                VDI_7_5 = vdi_7_5,
                                VDI_7_6 = vdi_7_6,
                                VDI_7_7 = vdi_7_7,
                                VDI_7_8 = vdi_7_8,
                                VDI_7_9 = vdi_7_9,
                                VDI_7_10 = vdi_7_10,
                                VDI_7_11 = vdi_7_11,
                                VDI_7_12 = vdi_7_12,
                                VDI_7_13 = vdi_7_13,
                                VDI_7_14 = vdi_7_14,
                                VDI_7_15 = vdi_7_15,
                                VDI_7_16 = vdi_7_16,
                                VDI_7_17 = vdi_7_17,
                                VDI_7_18 = vdi_7_18,
                                VDI_7_19 = vdi_7_19,
                                VDI_7_20 = vdi_7_20,
                                VDI_7_21 = vdi_7_21,
                                VDI_7_22 = vdi_7_22,
                                VDI_7_23 = vdi_7_23,
                                VDI_7_24 = vdi_7_24,
                                VDI_7_25 = vdi_7_25,
                                VDI_7_26 = vdi_7_26,
                                VDI_7_27 = vdi_7_27,
                                VDI_7_28 = vdi_7_28,
                                VDI_7_29 = vdi_7_29,
                                VDI_7_30 = vdi_7_30,
                                VDI_7_31 = vdi_7_31,
                                VDI_7_32 = vdi_7_32,
                                VDI_7_33 = vdi_7_33,
                                VDI_7_34 = vdi_7_34,
                                VDI_7_35 = vdi_7_35

                            });

                            // A stored row resets the gap counter, so only unbroken runs of empty
                            // rows count toward the stop. For example, with rows 6 and 7 named,
                            // row 8 empty (counter 1), row 9 named (counter 0 again) and rows 10
                            // to 14 empty, the counter reaches 5 at row 14 and the list holds
                            // three objects.
                            zaehler = 0;


                        }
                        else
                        {
                            // Empty-name rows are skipped, not stored, so the list can be shorter
                            // than the span of rows walked.
                            zaehler++;
                            // An exact comparison is enough because the counter rises by one from
                            // 0 and the loop ends the moment it reaches 5. Gaps of up to four
                            // empty rows inside the data are tolerated; a fifth in a row ends
                            // reading.
                            if (zaehler == 5)
                            {
                                // Leaving here skips the offset increment, which has no effect
                                // because offset is not used after the loop.
                                break;
                            }
                        }

                        // Moves to the next row for both stored and skipped rows. This is the only
                        // place the row number changes.
                        offset++;
                    }




                }



            }
            catch (System.Exception)
            {
            }




            // Because the catch above is empty, load and read failures give the caller no message
            // and no exception. The returned list holds only the rows stored before the failure,
            // possibly none.
            return resultall;


        }




    }






}
