/*
 * Builds a list of F_List_2005 records from the "FL2005" sheet of a workbook kept in the local
 * resource folder that G_Settings.G points to. The workbook is loaded and its formulas are
 * recalculated before any cell is read. Rows are then scanned from row 6 downward: column A gives
 * Name, AZ gives Description, and B through AY fill the VDI_x_y properties in order. A row with
 * empty column A adds no record, and five such rows in a row end the scan. A missing file returns
 * an empty list; any exception stops reading and returns whatever records were collected up to
 * that point.
 */
using System.Collections.Generic;
using System.IO;
using Spire.Xls;
using Spire.Xls.Core.Spreadsheet;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns a new list on every call and never returns null. Callers cannot tell a missing
        /// file, a failed read and a sheet with no rows apart, since all three can come back as an
        /// empty list.
        /// </summary>
        public List<F_List_2005> Get_Local_Data_2005()
        {
            // Declared outside the try so that records added before an exception are still
            // returned by the final return statement.
            List<F_List_2005> table = [];
            // The empty catch at the end turns every failure inside this block into a normal
            // return of the partial list. That covers a missing "FL2005" sheet, a locked or
            // corrupt file, and a property that rejects a value. No error is reported to the
            // caller.
            try
            {
                // The path is built by plain concatenation with a backslash separator.
                // Pfad_ResourcenXLocal must therefore not end in a separator, or the path contains
                // a doubled backslash. If the file does not exist, nothing is read and the empty
                // list is returned.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx"))
                {
                    // Only this method uses the workbook, and it is not kept after the method
                    // returns.
                    Workbook workbook = new();
                    // The same path expression is built again here, so a change to the file
                    // location must be made both here and in the File.Exists check above.
                    workbook.LoadFromFile(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx");
                    // Recalculates all formulas before reading. The DisplayedText reads below then
                    // give the computed results of formula cells instead of values that may be
                    // stale.
                    workbook.CalculateAllValue();

                    // The sheet is looked up by name, so renaming the sheet in the workbook breaks
                    // the import. Any exception that follows from a missing sheet ends in the
                    // catch and returns an empty list.
                    Worksheet worksheet = workbook.Worksheets["FL2005"];

                    // iZS is the zero-based offset from iStartRow. The sheet row read in each pass
                    // is iStartRow + iZS.
                    int iZS = 0;
                    // Rows 1 to 5 are never read. The first data row is row 6, so with iZS = 0 the
                    // cells read are "A6", "B6" and so on.
                    int iStartRow = 6;
                    // Counts the rows with empty column A seen one after another since the last
                    // row that produced a record. The loop stops when this count reaches 5.
                    int iRe_Durchgang = 0;


                    // The loop has no condition of its own. It ends only through the break after
                    // five empty rows in a row, or through an exception that jumps to the catch.
                    while (1 == 1)
                    {
                        // Every cell variable starts as an empty string in each pass. A cell that
                        // is skipped or has null text therefore gives "" in the record, never null
                        // and never a value left over from the previous row.
                        string str_A = "";
                        // str_Z holds column AZ, which becomes Description. It does not hold
                        // column Z, whose text goes into str_Za.
                        string str_Z = "";
                        string str_B = "";
                        string str_C = "";
                        string str_D = "";
                        string str_E = "";
                        string str_F = "";
                        string str_G = "";
                        string str_H = "";
                        string str_I = "";
                        string str_J = "";
                        string str_K = "";
                        string str_L = "";
                        string str_M = "";
                        string str_N = "";
                        string str_O = "";
                        string str_P = "";
                        string str_Q = "";
                        string str_R = "";
                        string str_S = "";
                        string str_T = "";
                        string str_U = "";
                        string str_V = "";
                        string str_W = "";
                        string str_X = "";
                        string str_Y = "";
                        // str_Za is the variable for column Z, which is assigned to VDI_5_4. The
                        // mismatch with str_Z matters when columns are added or moved.
                        string str_Za = "";
                        string str_AA = "";
                        string str_AB = "";
                        string str_AC = "";
                        string str_AD = "";
                        string str_AE = "";
                        string str_AF = "";
                        string str_AG = "";
                        string str_AH = "";
                        string str_AI = "";
                        string str_AJ = "";
                        string str_AK = "";
                        string str_AL = "";
                        string str_AM = "";
                        string str_AN = "";
                        string str_AO = "";
                        string str_AP = "";
                        string str_AQ = "";
                        string str_AR = "";
                        string str_AS = "";
                        string str_AT = "";
                        string str_AU = "";
                        string str_AV = "";
                        string str_AW = "";
                        string str_AX = "";
                        string str_AY = "";
                        // Every cell access builds its address from a column letter plus the row
                        // number. For example, iZS = 2 gives "A" + (6 + 2) = "A8". Each cell is
                        // looked up twice, once for the null test and once for the read.
                        if (((XlsRange)worksheet.Range["A" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                        {
                            str_A = ((XlsRange)worksheet.Range["A" + (iStartRow + iZS).ToString()]).DisplayedText;
                        }

                        // Only column A decides whether a row counts. A row with text in other
                        // columns but an empty A is treated as blank, adds no record, and counts
                        // toward the five-row stop.
                        if (str_A.Length > 0)
                        {
                            // Columns B to F feed VDI_1_1 to VDI_1_5, and G to K feed VDI_2_1 to
                            // VDI_2_5. The mapping is purely positional, so inserting a column in
                            // the sheet shifts every later property.
                            if (((XlsRange)worksheet.Range["B" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_B = ((XlsRange)worksheet.Range["B" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            if (((XlsRange)worksheet.Range["C" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_C = ((XlsRange)worksheet.Range["C" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            if (((XlsRange)worksheet.Range["D" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_D = ((XlsRange)worksheet.Range["D" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            if (((XlsRange)worksheet.Range["E" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_E = ((XlsRange)worksheet.Range["E" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            if (((XlsRange)worksheet.Range["F" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_F = ((XlsRange)worksheet.Range["F" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["G" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_G = ((XlsRange)worksheet.Range["G" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["H" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_H = ((XlsRange)worksheet.Range["H" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["I" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_I = ((XlsRange)worksheet.Range["I" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["J" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_J = ((XlsRange)worksheet.Range["J" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["K" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_K = ((XlsRange)worksheet.Range["K" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["L" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_L = ((XlsRange)worksheet.Range["L" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["M" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_M = ((XlsRange)worksheet.Range["M" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["N" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_N = ((XlsRange)worksheet.Range["N" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["O" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_O = ((XlsRange)worksheet.Range["O" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            // Columns L to Q are six columns and feed VDI_3_1 to VDI_3_6. R to V
                            // then feed VDI_4_1 to VDI_4_5.
                            if (((XlsRange)worksheet.Range["P" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_P = ((XlsRange)worksheet.Range["P" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["Q" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_Q = ((XlsRange)worksheet.Range["Q" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["R" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_R = ((XlsRange)worksheet.Range["R" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["S" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_S = ((XlsRange)worksheet.Range["S" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["T" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_T = ((XlsRange)worksheet.Range["T" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["U" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_U = ((XlsRange)worksheet.Range["U" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            if (((XlsRange)worksheet.Range["V" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_V = ((XlsRange)worksheet.Range["V" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            // Columns W to AD are eight columns and feed VDI_5_1 to VDI_5_8. This
                            // range crosses from single-letter to double-letter column names at Z
                            // and AA.
                            if (((XlsRange)worksheet.Range["W" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_W = ((XlsRange)worksheet.Range["W" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["X" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_X = ((XlsRange)worksheet.Range["X" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["Y" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_Y = ((XlsRange)worksheet.Range["Y" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            // Column Z is stored in str_Za because str_Z is already used for
                            // column AZ.
                            if (((XlsRange)worksheet.Range["Z" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_Za = ((XlsRange)worksheet.Range["Z" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AA" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AA = ((XlsRange)worksheet.Range["AA" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AB" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AB = ((XlsRange)worksheet.Range["AB" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AC" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AC = ((XlsRange)worksheet.Range["AC" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AD" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AD = ((XlsRange)worksheet.Range["AD" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            // Columns AE to AQ are thirteen columns and feed VDI_6_1 to VDI_6_13.
                            if (((XlsRange)worksheet.Range["AE" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AE = ((XlsRange)worksheet.Range["AE" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AF" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AF = ((XlsRange)worksheet.Range["AF" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AG" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AG = ((XlsRange)worksheet.Range["AG" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AH" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AH = ((XlsRange)worksheet.Range["AH" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AI" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AI = ((XlsRange)worksheet.Range["AI" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AJ" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AJ = ((XlsRange)worksheet.Range["AJ" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AK" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AK = ((XlsRange)worksheet.Range["AK" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AL" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AL = ((XlsRange)worksheet.Range["AL" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            if (((XlsRange)worksheet.Range["AM" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AM = ((XlsRange)worksheet.Range["AM" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AN" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AN = ((XlsRange)worksheet.Range["AN" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AO" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AO = ((XlsRange)worksheet.Range["AO" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AP" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AP = ((XlsRange)worksheet.Range["AP" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AQ" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AQ = ((XlsRange)worksheet.Range["AQ" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            // Columns AR to AU feed VDI_7_1 to VDI_7_4, and AV to AY feed VDI_8_1
                            // to VDI_8_4. In total, B to AY gives fifty VDI values per row.
                            if (((XlsRange)worksheet.Range["AR" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AR = ((XlsRange)worksheet.Range["AR" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            if (((XlsRange)worksheet.Range["AS" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AS = ((XlsRange)worksheet.Range["AS" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AT" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AT = ((XlsRange)worksheet.Range["AT" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AU" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AU = ((XlsRange)worksheet.Range["AU" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AV" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AV = ((XlsRange)worksheet.Range["AV" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AW" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AW = ((XlsRange)worksheet.Range["AW" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AX" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AX = ((XlsRange)worksheet.Range["AX" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            if (((XlsRange)worksheet.Range["AY" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_AY = ((XlsRange)worksheet.Range["AY" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }


                            // Column AZ is the last column read. It goes into Description through
                            // str_Z, after all the VDI columns.
                            if (((XlsRange)worksheet.Range["AZ" + (iStartRow + iZS).ToString()]).DisplayedText != null)
                            {
                                str_Z = ((XlsRange)worksheet.Range["AZ" + (iStartRow + iZS).ToString()]).DisplayedText;
                            }

                            // One record is added per row with non-empty column A, in sheet order.
                            // Rows with the same Name are not merged or filtered, so duplicate
                            // names produce duplicate records.
                            table.Add(new F_List_2005()
                            {
                                Name = str_A,
                                Description = str_Z,
                                VDI_1_1 = str_B,
                                VDI_1_2 = str_C,
                                VDI_1_3 = str_D,
                                VDI_1_4 = str_E,
                                VDI_1_5 = str_F,
                                VDI_2_1 = str_G,
                                VDI_2_2 = str_H,
                                VDI_2_3 = str_I,
                                VDI_2_4 = str_J,
                                VDI_2_5 = str_K,
                                VDI_3_1 = str_L,
                                VDI_3_2 = str_M,
                                VDI_3_3 = str_N,
                                VDI_3_4 = str_O,
                                VDI_3_5 = str_P,
                                VDI_3_6 = str_Q,
                                VDI_4_1 = str_R,
                                VDI_4_2 = str_S,
                                VDI_4_3 = str_T,
                                VDI_4_4 = str_U,
                                VDI_4_5 = str_V,
                                VDI_5_1 = str_W,
                                VDI_5_2 = str_X,
                                VDI_5_3 = str_Y,
                                VDI_5_4 = str_Za,
                                VDI_5_5 = str_AA,
                                VDI_5_6 = str_AB,
                                VDI_5_7 = str_AC,
                                VDI_5_8 = str_AD,
                                VDI_6_1 = str_AE,
                                VDI_6_2 = str_AF,
                                VDI_6_3 = str_AG,
                                VDI_6_4 = str_AH,
                                VDI_6_5 = str_AI,
                                VDI_6_6 = str_AJ,
                                VDI_6_7 = str_AK,
                                VDI_6_8 = str_AL,
                                VDI_6_9 = str_AM,
                                VDI_6_10 = str_AN,
                                VDI_6_11 = str_AO,
                                VDI_6_12 = str_AP,
                                VDI_6_13 = str_AQ,
                                VDI_7_1 = str_AR,
                                VDI_7_2 = str_AS,
                                VDI_7_3 = str_AT,
                                VDI_7_4 = str_AU,
                                VDI_8_1 = str_AV,
                                VDI_8_2 = str_AW,
                                VDI_8_3 = str_AX,
                                VDI_8_4 = str_AY
                            });
                            // Resetting the counter means only consecutive empty rows end the
                            // scan. Example: data in rows 6–10, row 11 empty, row 12 data, rows
                            // 13–17 empty. The count becomes 1 at row 11, resets at 12, and
                            // reaches 5 at row 17, where the loop breaks. The records come from
                            // rows 6–10 and 12.
                            iRe_Durchgang = 0;
                        }
                        else
                        {
                            // Gaps of up to four empty rows between data rows are tolerated, and
                            // the rows after such a gap are still imported.
                            iRe_Durchgang += 1;
                            // The break happens at the fifth consecutive empty row. A gap of
                            // exactly five rows therefore hides every row after it, and a sheet
                            // whose rows 6 to 10 are all empty returns an empty list.
                            if (iRe_Durchgang == 5)
                            {
                                break;
                            }
                        }
                        // The offset advances after both a data row and an empty row, so every row
                        // is visited once, in order, and none is read twice.
                        iZS += 1;
                    }
                }
            }
            catch (System.Exception)
            {

            }
            // A missing file, an exception at the first read, or a sheet whose first five scanned
            // rows are empty all reach this point with an empty list. An exception part way
            // through returns only the rows read before it.
            return table;
        }



    }
}
