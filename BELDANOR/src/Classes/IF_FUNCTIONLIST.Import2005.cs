/*
 * Reads a function list from the worksheet "FL2005" of an Excel workbook through Spire.Xls and
 * turns each named row into a Functionlist05Reference. The single static method loads the file and
 * calculates its formulas. It then walks down the sheet from row 6, reading column A as the name,
 * columns B through AY into fifty VDI fields and column AZ into the note. Rows with an empty name
 * are skipped, and reading stops once five empty names have come in a row. The list is built in
 * sheet order and returned whole, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using XLS = Spire.Xls;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// This method reads the 2005-style function list from the given workbook path and returns
        /// one entry for each row that has a name in column A, starting at row 6. Any error ends
        /// reading and is passed on to the caller.
        /// </summary>
        public static List<QUAVOLIA.References.Functionlist05Reference> Get_QUAVOLIA_Data_2005(string path)
        {
            // Entries are appended as their rows are read, so the list index follows sheet order
            // with the skipped empty rows left out.
            List<QUAVOLIA.References.Functionlist05Reference> functionlists = new List<QUAVOLIA.References.Functionlist05Reference>();
            // Every failure, including a missing file, an unreadable workbook or a missing sheet,
            // is passed on to the caller by the catch below.
            try
            {
                // A new workbook object is created on every call, so nothing from an earlier
                // import is carried into this one.
                XLS.Workbook workbook = new();
                // The whole workbook at path is loaded here before any cell is read. A missing or
                // unreadable file throws at this point, before the sheet lookup, and the catch
                // below rethrows it.
                workbook.LoadFromFile(path);
                // Formulas are calculated before any text is read, so DisplayedText on a formula
                // cell gives the calculated result.
                workbook.CalculateAllValue();
                // The sheet is looked up by the fixed name "FL2005". If the workbook has no such
                // sheet, the first cell access throws, and the catch below passes it on.
                XLS.Worksheet worksheet = workbook.Worksheets["FL2005"];
                // A single range variable is reused for every cell read, and each read assigns it
                // a new address before using it.
                XLS.Core.Spreadsheet.XlsRange cell;
                // Offset of the current row from the first data row. It grows by one on every
                // pass, whether or not the row held a name.
                int row = 0;
                // First data row of the sheet, so rows 1 to 5 are never read. The sheet row is
                // check + row: an offset of 0 reads row 6 and an offset of 3 reads row 9.
                int check = 6;
                // Counts consecutive rows whose name is empty. It is reset to zero by every named
                // row, so only an unbroken run of empty names raises it.
                int counter = 0;
                // The loop ends on the fifth consecutive empty name. For example, with names in
                // rows 6, 7 and 9 and nothing from row 10 on, row 8 raises counter to 1 and row 9
                // resets it to 0. Rows 10 to 14 then raise it to 5, and the loop stops after row
                // 14 with three entries. If rows 6 to 10 are all empty, an empty list is returned.
                // Gaps of up to four empty rows inside the list are passed over.
                while (counter < 5)
                {
                    // Every field starts again as an empty string on each pass, so a blank cell
                    // never inherits the value read from the row above. A cell whose DisplayedText
                    // is null leaves that empty string in place.
                    string name = "";
                    string descr = "";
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
                    // The address is the column letter followed by the absolute row number. With
                    // row at 2 this reads "A8".
                    cell = worksheet.Range["A" + (check + row)];
                    // DisplayedText is the cell's formatted text, so numbers and dates arrive as
                    // strings in their display format. The null check keeps name at "" so the
                    // Length test below cannot fail on null.
                    if (cell.DisplayedText != null)
                    {
                        name = cell.DisplayedText;
                    }
                    // This test decides both whether the row yields an entry and how counter
                    // moves. Text made only of spaces has a length above zero, so it counts as a
                    // name.
                    if (name.Length > 0)
                    {
                        // Columns B to AY map to the VDI fields in a fixed order: B to F group 1
                        // (five), G to K group 2 (five), L to Q group 3 (six), R to V group 4
                        // (five), W to AD group 5 (eight), AE to AQ group 6 (thirteen), AR to AU
                        // group 7 (four) and AV to AY group 8 (four). That is fifty columns in
                        // all. A column inserted into the sheet shifts every later field, so the
                        // letters below have to move together.
                        cell = worksheet.Range["B" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_1_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["C" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_1_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["D" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_1_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["E" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_1_4 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["F" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_1_5 = cell.DisplayedText;
                        }
                        // Group 2 begins at G, directly after group 1's last column F, and no
                        // column is left between groups.
                        cell = worksheet.Range["G" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_2_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["H" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_2_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["I" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_2_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["J" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_2_4 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["K" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_2_5 = cell.DisplayedText;
                        }
                        // Group 3 has six members, one more than groups 1 and 2, and runs from L
                        // to Q.
                        cell = worksheet.Range["L" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_3_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["M" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_3_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["N" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_3_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["O" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_3_4 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["P" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_3_5 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["Q" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_3_6 = cell.DisplayedText;
                        }
                        // Group 4 returns to five members, columns R to V, and ends just before
                        // group 5 starts at W.
                        cell = worksheet.Range["R" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_4_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["S" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_4_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["T" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_4_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["U" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_4_4 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["V" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_4_5 = cell.DisplayedText;
                        }
                        // Group 5 spans W, X, Y and Z and then continues into the two-letter
                        // columns AA to AD, which give its fifth to eighth members.
                        cell = worksheet.Range["W" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["X" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["Y" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["Z" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_4 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AA" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_5 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AB" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_6 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AC" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_7 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AD" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_5_8 = cell.DisplayedText;
                        }
                        // Group 6 is the widest block, thirteen columns from AE to AQ, filling
                        // VDI_6_1 through VDI_6_13 in order.
                        cell = worksheet.Range["AE" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AF" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AG" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AH" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_4 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AI" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_5 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AJ" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_6 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AK" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_7 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AL" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_8 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AM" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_9 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AN" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_10 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AO" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_11 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AP" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_12 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AQ" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_6_13 = cell.DisplayedText;
                        }
                        // Groups 7 and 8 have four columns each, AR to AU and then AV to AY, which
                        // brings the VDI block to an end at AY.
                        cell = worksheet.Range["AR" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_7_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AS" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_7_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AT" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_7_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AU" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_7_4 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AV" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_8_1 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AW" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_8_2 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AX" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_8_3 = cell.DisplayedText;
                        }
                        cell = worksheet.Range["AY" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            vdi_8_4 = cell.DisplayedText;
                        }
                        // Column AZ comes directly after the last VDI column and fills the entry's
                        // Note, not a VDI field. It is read last, although Note is set second in
                        // the object below.
                        cell = worksheet.Range["AZ" + (check + row)];
                        if (cell.DisplayedText != null)
                        {
                            descr = cell.DisplayedText;
                        }
                        // An entry is added only for a named row. None of its string properties is
                        // null, because each local starts as "" and is overwritten only by
                        // non-null DisplayedText.
                        functionlists.Add(new()
                        {
                            Name = name,
                            Note = descr,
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
                            VDI_8_4 = vdi_8_4
                        });
                        // Resetting here means only an unbroken run of five empty names can end
                        // the loop, whatever number of empty rows came earlier.
                        counter = 0;
                    }
                    else
                    {
                        // An empty name adds no entry, but the row still counts toward the stop
                        // condition and is still passed by the step below.
                        counter++;
                    }
                    // The row advances on both kinds of pass, so the next pass always reads the
                    // row directly below this one.
                    row++;
                }
            }
            catch (Exception)
            {
                // A throw with no operand rethrows the same exception object with its original
                // stack trace. The entries collected so far are lost, because the return below is
                // never reached.
                throw;
            }
            // The list is never null. It is empty when nothing was read.
            return functionlists;
        }
    }
}
