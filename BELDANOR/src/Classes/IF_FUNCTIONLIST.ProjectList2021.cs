/*
 * Reads the "FL2021" sheet of a workbook file stored under XFilesProject and turns each named row
 * into an F_List_2021 entry with a name, a description and 55 text values. A single method does
 * the whole pass. It checks that the file exists, loads it with Spire.Xls and evaluates formulas,
 * then walks down from row 6 copying each cell's displayed text. A counter of consecutive rows
 * with an empty column A decides when the walk stops. No state is kept between calls, and each
 * call loads the file from disk again.
 */
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using BELDANOR.Classes;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using static BELDANOR.Classes.IF_FUNCTIONLIST;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {


        /// <summary>
        /// Returns one entry per row of sheet "FL2021" whose column A shows text, in sheet order,
        /// starting at row 6. If the file is absent the list is empty; any exception ends the read
        /// and is passed on to the caller, so no partial list is returned.
        /// </summary>
        public List<F_List_2021> Get_Project_Data_2021()
        {
            // Created before the try and returned once the read completes.
            List<F_List_2021> result = new List<F_List_2021>();

            // The catch passes every failure on to the caller, including a missing "FL2021" sheet, a load
            // error or a bad cell read; no partial result is returned.
            try
            {
                // The path is G_ProjectCache.G.Path joined to XFilesProject\BA-Fl with literal
                // backslashes, and the file name has no extension, so that exact name must exist.
                // File.Exists also returns false when the path cannot be checked, for example
                // without permission. In every such case the block is skipped and the empty list
                // is returned without error.
                if (System.IO.File.Exists(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl"))
                {

                    // A new workbook object is created and filled on every call, so changes to the
                    // file on disk show up on the next call.
                    Spire.Xls.Workbook workbook_source = new Workbook();
                    workbook_source.LoadFromFile(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl");
                    // Evaluates all formulas in the workbook before any cell is read, so the
                    // DisplayedText taken below reflects calculated values for formula cells.
                    workbook_source.CalculateAllValue();

                    // If no sheet is named "FL2021", worksheet_source is null and the first Range
                    // access throws, which the catch passes on to the caller.
                    Spire.Xls.Worksheet worksheet_source = workbook_source.Worksheets["FL2021"];

                    // Offset from the first data row. The sheet row read on each pass is FL_Row +
                    // FL_Row_GAP, so pass 0 reads row 6, pass 1 reads row 7, and so on. The offset
                    // grows on every pass, whether or not the row produced an entry.
                    int FL_Row_GAP = 0;
                    // Fixed start row. Rows 1 to 5 are never read, so anything above row 6 has no
                    // effect on the result.
                    int FL_Row = 6;
                    // Counts consecutive rows whose column A is empty. Every row that has a name
                    // resets it to 0.
                    int BrakeInt = 0;
                    // Example: names are in rows 6, 7 and 9, and rows 10 to 14 are empty. Row 8
                    // raises the count to 1 and row 9 resets it. Rows 10 to 14 raise it to 5, and
                    // the loop ends after row 14 with three entries. Up to four blank rows inside
                    // the list are stepped over, but five in a row end the read, and names below
                    // such a gap are never seen. A sheet that is empty from row 6 on costs five
                    // reads and gives an empty list.
                    while (BrakeInt < 5)
                    {

                        // All values are declared inside the loop with "" as default. A cell that
                        // yields no text therefore gives an empty string in the entry, never null
                        // and never the previous row's value.
                        string Name = "";
                        string Description = "";

                        // The 55 VDI_ values are filled from columns C to BE, left to right, in
                        // the same order as their names. Column B is not read at all.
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

                        // The address is built as a column letter plus the row number, for example
                        // "A6" on the first pass. The null check keeps Name as "" when the cell
                        // gives no displayed text, so the Length test below cannot fail on null.
                        if (worksheet_source.Range["A" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                        { Name = worksheet_source.Range["A" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                        // Only column A decides whether a row is a data row. A row with values in
                        // other columns but an empty A is treated as blank and adds to BrakeInt. A
                        // name made only of spaces has a length above zero and is taken as a data
                        // row.
                        if (Name.Length > 0)
                        {

                            // Each block below follows the same pattern as column A: test
                            // DisplayedText for null, then copy it, keeping "" otherwise. Columns
                            // C to M fill the 11 VDI_1 values in groups of 4, 2 and 5.
                            if (worksheet_source.Range["C" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_1_1 = worksheet_source.Range["C" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["D" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_1_2 = worksheet_source.Range["D" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["E" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_1_3 = worksheet_source.Range["E" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["F" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_1_4 = worksheet_source.Range["F" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["G" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_2_1 = worksheet_source.Range["G" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["H" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_2_2 = worksheet_source.Range["H" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["I" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_3_1 = worksheet_source.Range["I" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["J" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_3_2 = worksheet_source.Range["J" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["K" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_3_3 = worksheet_source.Range["K" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["L" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_3_4 = worksheet_source.Range["L" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["M" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_1_3_5 = worksheet_source.Range["M" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            // Columns N to AY fill the 38 VDI_2 values. In order, the group sizes
                            // are 2, 12, 9, 5, 4, 5 and 1 columns.
                            if (worksheet_source.Range["N" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_1_1 = worksheet_source.Range["N" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["O" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_1_2 = worksheet_source.Range["O" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["P" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_1 = worksheet_source.Range["P" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["Q" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_2 = worksheet_source.Range["Q" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["R" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_3 = worksheet_source.Range["R" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["S" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_4 = worksheet_source.Range["S" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["T" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_5 = worksheet_source.Range["T" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["U" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_6 = worksheet_source.Range["U" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["V" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_7 = worksheet_source.Range["V" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["W" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_8 = worksheet_source.Range["W" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["X" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_9 = worksheet_source.Range["X" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["Y" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_10 = worksheet_source.Range["Y" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["Z" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_11 = worksheet_source.Range["Z" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            // After Z the column names run to two letters. AA is the 27th column
                            // and holds the last value of the VDI_2_2 group.
                            if (worksheet_source.Range["AA" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_2_12 = worksheet_source.Range["AA" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AB" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_1 = worksheet_source.Range["AB" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AC" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_2 = worksheet_source.Range["AC" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AD" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_3 = worksheet_source.Range["AD" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AE" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_4 = worksheet_source.Range["AE" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AF" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_5 = worksheet_source.Range["AF" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AG" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_6 = worksheet_source.Range["AG" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AH" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_7 = worksheet_source.Range["AH" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AI" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_8 = worksheet_source.Range["AI" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AJ" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_3_9 = worksheet_source.Range["AJ" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AK" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_4_1 = worksheet_source.Range["AK" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AL" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_4_2 = worksheet_source.Range["AL" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AM" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_4_3 = worksheet_source.Range["AM" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AN" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_4_4 = worksheet_source.Range["AN" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AO" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_4_5 = worksheet_source.Range["AO" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AP" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_5_1 = worksheet_source.Range["AP" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AQ" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_5_2 = worksheet_source.Range["AQ" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AR" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_5_3 = worksheet_source.Range["AR" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AS" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_5_4 = worksheet_source.Range["AS" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AT" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_6_1 = worksheet_source.Range["AT" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AU" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_6_2 = worksheet_source.Range["AU" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AV" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_6_3 = worksheet_source.Range["AV" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AW" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_6_4 = worksheet_source.Range["AW" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AX" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_6_5 = worksheet_source.Range["AX" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["AY" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_2_7_1 = worksheet_source.Range["AY" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            // Columns AZ to BE fill the six VDI_3_1 values, which close the VDI
                            // block.
                            if (worksheet_source.Range["AZ" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_3_1_1 = worksheet_source.Range["AZ" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["BA" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_3_1_2 = worksheet_source.Range["BA" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["BB" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_3_1_3 = worksheet_source.Range["BB" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["BC" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_3_1_4 = worksheet_source.Range["BC" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["BD" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_3_1_5 = worksheet_source.Range["BD" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            if (worksheet_source.Range["BE" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { VDI_3_1_6 = worksheet_source.Range["BE" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            // The description is read from column BF, the first column after the
                            // VDI block, although it sits right after Name in the entry. The
                            // letters here and above must match the sheet's column layout one for
                            // one, because a shifted column moves every following value into the
                            // wrong field.
                            if (worksheet_source.Range["BF" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText != null)
                            { Description = worksheet_source.Range["BF" + (FL_Row + FL_Row_GAP).ToString()].DisplayedText; }

                            // One entry is added per data row, in sheet order, only after all of
                            // its cells are read. An exception in any read above leaves this row
                            // out and, through the catch, ends the whole call.
                            result.Add(new F_List_2021()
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

                            // A data row clears the empty-row count, so only blank rows that
                            // follow one another can end the loop.
                            BrakeInt = 0;
                        }
                        else
                        {
                            // The count rises only on empty rows, and the fifth consecutive one
                            // makes the while test false.
                            BrakeInt = BrakeInt + 1;
                        }

                        // Advances to the next sheet row on both branches. Without this, a named
                        // row would be read and added again forever.
                        FL_Row_GAP = FL_Row_GAP + 1;
                    }
                }

            }
            catch (Exception)
            {
                // A bare throw rethrows the caught exception with its original stack trace, so the
                // caller sees where the read failed.
                throw;
            }

            // Reached on success and on a missing file.
            return result;
        }

    }
}
