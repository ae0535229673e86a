/*
 * Reads the rows of the sheet FL2021 in the workbook FL_Data.xlsx, under the System folder of the
 * configured server resource path, and turns each row into an F_List_2021 object.
 * Get_Server_Data_2021 opens the file with Spire.Xls and recalculates its formulas. It then walks
 * down from row 6, taking column A as the name, columns C to BE as the 55 VDI values in order, and
 * column BF as the description. Rows with an empty name are skipped, and five such rows in a row
 * end the scan. A missing file or any exception gives an empty or partial list rather than an
 * error.
 */
using Spire.Xls;
using System;
using System.Collections.Generic;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns one F_List_2021 for each row with a name, in sheet order. The list is never
        /// null, and every string property it sets is at least an empty string, because each local
        /// starts as "" and is overwritten only with a non-null DisplayedText. Callers cannot tell
        /// a missing file from an empty sheet. A failure part way through returns the rows read up
        /// to that point.
        /// </summary>
        public List<F_List_2021> Get_Server_Data_2021()
        {
            // Created before the try so that the catch path still returns it. Whatever was added
            // before an exception is kept.
            List<F_List_2021> f_LIST = new List<F_List_2021>();
            // Everything from the file check to the last row sits in one try. Any exception from
            // loading, recalculating or reading cells stops the scan at once and falls through to
            // the return below.
            try
            {
                // Without the file, no workbook is opened and the empty list is returned. The path
                // is built by string concatenation with backslashes, and the same expression is
                // repeated in LoadFromFile below, so a change to the location must be made in both
                // places.
                if(System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\FL_Data.xlsx"))
                {
                    // The workbook is a local object and is not stored anywhere, so each call
                    // loads the file again and picks up edits made since the last call.
                    Workbook script_Workbook = new Workbook();
                    // If loading throws, the catch below takes over and the still empty list is
                    // returned.
                    script_Workbook.LoadFromFile(G_Settings.G.Pfad_ResourcenXServer + @"\System\FL_Data.xlsx");
                    // Recalculates every formula before any cell is read. DisplayedText returns
                    // the formatted text of a cell, so without this step, formula cells would show
                    // whatever value was saved in the file rather than a fresh result.
                    script_Workbook.CalculateAllValue();
                    // The sheet is chosen by its name FL2021, not by index. Reordering sheets in
                    // the workbook does not matter, but renaming this one does.
                    Worksheet script_Worksheet = script_Workbook.Worksheets["FL2021"];

                    // i is the offset from the first data row. The sheet row read in each pass is
                    // beginn + i, so i = 0 reads row 6 and i = 3 reads row 9.
                    int i = 0;
                    int beginn = 6; // hier wird die erste Zeile definiert in der Excel Datei werden nur die Titel erfasst
                    // r counts consecutive rows whose name cell is empty. Any row that yields an
                    // entry resets it to 0, and each blank one increases it by one.
                    int r = 0;
                    // The scan ends after five blank names in a row, which lets up to four blank
                    // rows sit between entries. Example: names in rows 6 and 7, rows 8 to 12
                    // empty; r climbs to 5 at row 12 and the loop stops. Had row 12 held a name, r
                    // would drop back to 0 and scanning would go on. A sheet with no names at all
                    // is read for rows 6 to 10 only.
                    while (r < 5)
                    {
                        // All values start empty for each row. A cell whose DisplayedText is null
                        // therefore leaves its field as an empty string instead of null, and no
                        // value carries over from the previous row.
                        string Name = "";
                        string Description = "";
                        string VDI_1_1_1 = "";
                        string VDI_1_1_2 = "";
                        string VDI_1_1_3 = "";
                        string VDI_1_1_4 = "";
                        string VDI_1_2_1 = "";
                        string VDI_1_2_2 = "";
                        string VDI_1_3_1 = "";
                        string VDI_1_3_2 = "";
                        string VDI_1_3_3 = "";
                        string VDI_1_3_4 = "";
                        string VDI_1_3_5 = "";
                        string VDI_2_1_1 = "";
                        string VDI_2_1_2 = "";
                        string VDI_2_2_1 = "";
                        string VDI_2_2_2 = "";
                        string VDI_2_2_3 = "";
                        string VDI_2_2_4 = "";
                        string VDI_2_2_5 = "";
                        string VDI_2_2_6 = "";
                        string VDI_2_2_7 = "";
                        string VDI_2_2_8 = "";
                        string VDI_2_2_9 = "";
                        string VDI_2_2_10 = "";
                        string VDI_2_2_11 = "";
                        string VDI_2_2_12 = "";
                        string VDI_2_3_1 = "";
                        string VDI_2_3_2 = "";
                        string VDI_2_3_3 = "";
                        string VDI_2_3_4 = "";
                        string VDI_2_3_5 = "";
                        string VDI_2_3_6 = "";
                        string VDI_2_3_7 = "";
                        string VDI_2_3_8 = "";
                        string VDI_2_3_9 = "";
                        string VDI_2_4_1 = "";
                        string VDI_2_4_2 = "";
                        string VDI_2_4_3 = "";
                        string VDI_2_4_4 = "";
                        string VDI_2_4_5 = "";
                        string VDI_2_5_1 = "";
                        string VDI_2_5_2 = "";
                        string VDI_2_5_3 = "";
                        string VDI_2_5_4 = "";
                        string VDI_2_6_1 = "";
                        string VDI_2_6_2 = "";
                        string VDI_2_6_3 = "";
                        string VDI_2_6_4 = "";
                        string VDI_2_6_5 = "";
                        string VDI_2_7_1 = "";
                        string VDI_3_1_1 = "";
                        string VDI_3_1_2 = "";
                        string VDI_3_1_3 = "";
                        string VDI_3_1_4 = "";
                        string VDI_3_1_5 = "";
                        string VDI_3_1_6 = "";

                        // Column A decides whether the row is an entry. It is read first, and
                        // alone, before any other column.
                        if (script_Worksheet.Range["A" + (beginn + i).ToString()].DisplayedText != null)
                        {
                            // The name is the cell text as displayed, so a number formatted in the
                            // sheet comes back in that format rather than as the raw value.
                            Name = script_Worksheet.Range["A" + (beginn + i).ToString()].DisplayedText;
                        }
                        // A row with an empty name is skipped entirely, even if its other columns
                        // hold data, and it counts toward the five-row stop. A name made only of
                        // spaces has a length above zero and is kept as an entry.
                        if (Name.Length > 0)
                        {
                            // Column B is not read. The VDI values follow in strict column order
                            // from C to BE, one column per field, so inserting or moving a column
                            // in the sheet shifts every later field.
                            if (script_Worksheet.Range["C" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                // Each block here follows the same pattern. The cell in the
                                // current row is read by its A1-style address, for example C8 when
                                // beginn + i is 8, and its text is copied only when it is not
                                // null.
                                VDI_1_1_1 = script_Worksheet.Range["C" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["D" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_1_2 = script_Worksheet.Range["D" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["E" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_1_3 = script_Worksheet.Range["E" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["F" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_1_4 = script_Worksheet.Range["F" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["G" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_2_1 = script_Worksheet.Range["G" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["H" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_2_2 = script_Worksheet.Range["H" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["I" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_3_1 = script_Worksheet.Range["I" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["J" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_3_2 = script_Worksheet.Range["J" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["K" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_3_3 = script_Worksheet.Range["K" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["L" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_3_4 = script_Worksheet.Range["L" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["M" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_1_3_5 = script_Worksheet.Range["M" + (beginn + i).ToString()].DisplayedText;
                            }
                            // The fields named VDI_2_ run from column N to column AY, 38 columns
                            // in all.
                            if (script_Worksheet.Range["N" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_1_1 = script_Worksheet.Range["N" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["O" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_1_2 = script_Worksheet.Range["O" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["P" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_1 = script_Worksheet.Range["P" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["Q" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_2 = script_Worksheet.Range["Q" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["R" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_3 = script_Worksheet.Range["R" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["S" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_4 = script_Worksheet.Range["S" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["T" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_5 = script_Worksheet.Range["T" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["U" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_6 = script_Worksheet.Range["U" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["V" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_7 = script_Worksheet.Range["V" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["W" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_8 = script_Worksheet.Range["W" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["X" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_9 = script_Worksheet.Range["X" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["Y" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_10 = script_Worksheet.Range["Y" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["Z" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_11 = script_Worksheet.Range["Z" + (beginn + i).ToString()].DisplayedText;
                            }
                            // After Z, the column letters continue as AA, AB and so on, matching
                            // the sheet's own column names.
                            if (script_Worksheet.Range["AA" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_2_12 = script_Worksheet.Range["AA" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AB" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_1 = script_Worksheet.Range["AB" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AC" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_2 = script_Worksheet.Range["AC" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AD" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_3 = script_Worksheet.Range["AD" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AE" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_4 = script_Worksheet.Range["AE" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AF" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_5 = script_Worksheet.Range["AF" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AG" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_6 = script_Worksheet.Range["AG" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AH" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_7 = script_Worksheet.Range["AH" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AI" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_8 = script_Worksheet.Range["AI" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AJ" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_3_9 = script_Worksheet.Range["AJ" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AK" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_4_1 = script_Worksheet.Range["AK" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AL" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_4_2 = script_Worksheet.Range["AL" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AM" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_4_3 = script_Worksheet.Range["AM" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AN" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_4_4 = script_Worksheet.Range["AN" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AO" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_4_5 = script_Worksheet.Range["AO" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AP" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_5_1 = script_Worksheet.Range["AP" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AQ" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_5_2 = script_Worksheet.Range["AQ" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AR" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_5_3 = script_Worksheet.Range["AR" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AS" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_5_4 = script_Worksheet.Range["AS" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AT" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_6_1 = script_Worksheet.Range["AT" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AU" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_6_2 = script_Worksheet.Range["AU" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AV" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_6_3 = script_Worksheet.Range["AV" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AW" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_6_4 = script_Worksheet.Range["AW" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AX" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_6_5 = script_Worksheet.Range["AX" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AY" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_2_7_1 = script_Worksheet.Range["AY" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["AZ" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                // The last six fields, VDI_3_1_1 to VDI_3_1_6, come from columns
                                // AZ to BE.
                                VDI_3_1_1 = script_Worksheet.Range["AZ" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["BA" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_3_1_2 = script_Worksheet.Range["BA" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["BB" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_3_1_3 = script_Worksheet.Range["BB" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["BC" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_3_1_4 = script_Worksheet.Range["BC" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["BD" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                VDI_3_1_5 = script_Worksheet.Range["BD" + (beginn + i).ToString()].DisplayedText;
                            }
                            if (script_Worksheet.Range["BE" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                // BE is the last VDI column. Columns C to BE give 55 values, which
                                // matches the 55 VDI properties set on F_List_2021 below.
                                VDI_3_1_6 = script_Worksheet.Range["BE" + (beginn + i).ToString()].DisplayedText;
                            }
                            // The description comes from BF, the column right after the last VDI
                            // value, even though it is the second property set on the new object.
                            if (script_Worksheet.Range["BF" + (beginn + i).ToString()].DisplayedText != null)
                            {
                                Description = script_Worksheet.Range["BF" + (beginn + i).ToString()].DisplayedText;
                            }

                            // The object is built only for rows with a name, and the list keeps
                            // the order of the rows in the sheet.
                            f_LIST.Add(new F_List_2021
                            {
                                Name = Name,
                                Description = Description,
                                VDI_1_1_1 = VDI_1_1_1,
                                VDI_1_1_2 = VDI_1_1_2,
                                VDI_1_1_3 = VDI_1_1_3,
                                VDI_1_1_4 = VDI_1_1_4,
                                VDI_1_2_1 = VDI_1_2_1,
                                VDI_1_2_2 = VDI_1_2_2,
                                VDI_1_3_1 = VDI_1_3_1,
                                VDI_1_3_2 = VDI_1_3_2,
                                VDI_1_3_3 = VDI_1_3_3,
                                VDI_1_3_4 = VDI_1_3_4,
                                VDI_1_3_5 = VDI_1_3_5,
                                VDI_2_1_1 = VDI_2_1_1,
                                VDI_2_1_2 = VDI_2_1_2,
                                VDI_2_2_1 = VDI_2_2_1,
                                VDI_2_2_2 = VDI_2_2_2,
                                VDI_2_2_3 = VDI_2_2_3,
                                VDI_2_2_4 = VDI_2_2_4,
                                VDI_2_2_5 = VDI_2_2_5,
                                VDI_2_2_6 = VDI_2_2_6,
                                VDI_2_2_7 = VDI_2_2_7,
                                VDI_2_2_8 = VDI_2_2_8,
                                VDI_2_2_9 = VDI_2_2_9,
                                VDI_2_2_10 = VDI_2_2_10,
                                VDI_2_2_11 = VDI_2_2_11,
                                VDI_2_2_12 = VDI_2_2_12,
                                VDI_2_3_1 = VDI_2_3_1,
                                VDI_2_3_2 = VDI_2_3_2,
                                VDI_2_3_3 = VDI_2_3_3,
                                VDI_2_3_4 = VDI_2_3_4,
                                VDI_2_3_5 = VDI_2_3_5,
                                VDI_2_3_6 = VDI_2_3_6,
                                VDI_2_3_7 = VDI_2_3_7,
                                VDI_2_3_8 = VDI_2_3_8,
                                VDI_2_3_9 = VDI_2_3_9,
                                VDI_2_4_1 = VDI_2_4_1,
                                VDI_2_4_2 = VDI_2_4_2,
                                VDI_2_4_3 = VDI_2_4_3,
                                VDI_2_4_4 = VDI_2_4_4,
                                VDI_2_4_5 = VDI_2_4_5,
                                VDI_2_5_1 = VDI_2_5_1,
                                VDI_2_5_2 = VDI_2_5_2,
                                VDI_2_5_3 = VDI_2_5_3,
                                VDI_2_5_4 = VDI_2_5_4,
                                VDI_2_6_1 = VDI_2_6_1,
                                VDI_2_6_2 = VDI_2_6_2,
                                VDI_2_6_3 = VDI_2_6_3,
                                VDI_2_6_4 = VDI_2_6_4,
                                VDI_2_6_5 = VDI_2_6_5,
                                VDI_2_7_1 = VDI_2_7_1,
                                VDI_3_1_1 = VDI_3_1_1,
                                VDI_3_1_2 = VDI_3_1_2,
                                VDI_3_1_3 = VDI_3_1_3,
                                VDI_3_1_4 = VDI_3_1_4,
                                VDI_3_1_5 = VDI_3_1_5,
                                VDI_3_1_6 = VDI_3_1_6

                            });

                            // A row with an entry clears the blank count, so only an unbroken run
                            // of five empty names ends the loop.
                            r = 0;
                        }
                        else
                        {
                            // Increased only for blank names. When it reaches 5, the loop
                            // condition fails.
                            r = r + 1;
                        }
                        // Moves to the next row in both branches, so every pass reads a new row
                        // and the loop cannot stall on one row.
                        i = i + 1;
                    }
                }

            }
            catch (System.Exception)
            {

            }
            
            // Reached after a normal end of the scan, a missing file or a caught exception. In
            // each case the list holds the rows read before that point.
            return f_LIST;
        }
    }
}
