/*
 * Reads project rows from the "FL2005" worksheet of the BA-Fl.xlsx workbook in the project's
 * XFilesProject folder and turns each row into an F_List_2005 object. Get_Project_Data_2005
 * recalculates the workbook, then walks down the sheet from row 6. For each row whose column A
 * shows text, it reads the displayed text of columns B through AZ into fixed properties. It stops
 * after five blank rows in a row. A missing file gives an empty list, and any exception gives back
 * whatever rows were already collected.
 */
using Spire.Xls;
using Spire.Xls.Core.Spreadsheet;
using System;
using System.Collections.Generic;
using System.IO;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {


        
         /// <summary>
         /// Returns one F_List_2005 per filled row, in sheet order. It needs only
         /// G_ProjectCache.G.Path to be set to the project folder; nothing else has to be called
         /// first. Every property of every returned object is a non-null string, because each field
         /// starts as an empty string and is only overwritten by non-null cell text.
         /// </summary>
         public  List<F_List_2005> Get_Project_Data_2005()
        {
            // The list is created before the try block, so rows added before a failure still reach
            // the caller through the final return.
            List<F_List_2005> List2005 = new List<F_List_2005>();
            // Every exception inside this block is swallowed by the empty catch below, including a
            // failed load, a missing sheet or a failed cell read. The caller cannot tell a failed
            // read from a short or empty sheet; both simply yield fewer rows.
            try
            {

                //IF FILE EXISTS

                if (File.Exists(G_ProjectCache.G.Path + @"\XFilesProject\BA-Fl.xlsx"))
                {

                    // The workbook is only created when the file exists; when it does not, the
                    // method skips straight to returning the empty list.
                    Workbook WB = new Workbook();
                    // The path is the project folder plus a fixed relative path, joined with a
                    // backslash, so G_ProjectCache.G.Path is expected to have no trailing
                    // separator.
                    WB.LoadFromFile(G_ProjectCache.G.Path + @"\XFilesProject\BA-Fl.xlsx");
                    // Formulas are recalculated before any reading, so cells holding formulas show
                    // their computed results when DisplayedText is read below rather than values
                    // stored in the file.
                    WB.CalculateAllValue();
                    // The sheet is picked by its name "FL2005". If the workbook has no sheet of
                    // that name, the first cell access fails inside the try and the method returns
                    // the empty list.
                    Worksheet KS = WB.Worksheets["FL2005"];
                    // ik is the offset from startRow, so the row being read is always startRow +
                    // ik; it grows by one on every pass, whether or not the row held data.
                    int ik;
                    // Data starts at row 6, so rows 1 to 5 are never read.
                    int startRow = 6;
                    ik = 0;
                    // index counts blank rows in a row, where blank means column A shows no text.
                    // It is reset to 0 by every filled row.
                    int index = 0;
                    // The loop ends once five blank rows follow one another. Example: rows 6 and 7
                    // filled and rows 8 to 12 blank means index reaches 5 after row 12 and reading
                    // stops. If row 11 were filled instead, index would go back to 0 there and
                    // reading would go on, so gaps of up to four blank rows are skipped over.
                    while (index < 5)
                    {
                        // All fields are declared inside the loop and reset to empty strings, so a
                        // cell missing in one row never carries over a value from the row before.
                        string C_Name = "";
                        // Description is filled from column AZ, the last column read.
                        string C_Description = "";



                        // Group 1 takes five columns, B to F, into VDI_1_1 to VDI_1_5.
                        string C_v11 = "";
                        string C_v12 = "";
                        string C_v13 = "";
                        string C_v14 = "";
                        string C_v15 = "";

                        // Group 2 takes five columns, G to K, into VDI_2_1 to VDI_2_5.
                        string C_v21 = "";
                        string C_v22 = "";
                        string C_v23 = "";
                        string C_v24 = "";
                        string C_v25 = "";

                        // Group 3 takes six columns, L to Q, into VDI_3_1 to VDI_3_6.
                        string C_v31 = "";
                        string C_v32 = "";
                        string C_v33 = "";
                        string C_v34 = "";
                        string C_v35 = "";
                        string C_v36 = "";

                        // Group 4 takes five columns, R to V, into VDI_4_1 to VDI_4_5.
                        string C_v41 = "";
                        string C_v42 = "";
                        string C_v43 = "";
                        string C_v44 = "";
                        string C_v45 = "";

                        // Group 5 takes eight columns, W to AD, into VDI_5_1 to VDI_5_8.
                        string C_v51 = "";
                        string C_v52 = "";
                        string C_v53 = "";
                        string C_v54 = "";
                        string C_v55 = "";
                        string C_v56 = "";
                        string C_v57 = "";
                        string C_v58 = "";

                        // Group 6 takes thirteen columns, AE to AQ, into VDI_6_1 to VDI_6_13.
                        string C_v61 = "";
                        string C_v62 = "";
                        string C_v63 = "";
                        string C_v64 = "";
                        string C_v65 = "";
                        string C_v66 = "";
                        string C_v67 = "";
                        string C_v68 = "";
                        string C_v69 = "";
                        string C_v610 = "";
                        string C_v611 = "";
                        string C_v612 = "";
                        string C_v613 = "";

                        // Group 7 takes four columns, AR to AU, into VDI_7_1 to VDI_7_4.
                        string C_v71 = "";
                        string C_v72 = "";
                        string C_v73 = "";
                        string C_v74 = "";

                        // Group 8 takes four columns, AV to AY, into VDI_8_1 to VDI_8_4. The
                        // groups sit side by side with no gaps, so adding or removing a sheet
                        // column shifts every mapping after it.
                        string C_v81 = "";
                        string C_v82 = "";
                        string C_v83 = "";
                        string C_v84 = "";

                        #region Lesen

                        // Column A is read first, because it alone decides whether the row counts
                        // as data. DisplayedText gives the cell as formatted for display, not its
                        // raw value. A null leaves C_Name as the empty string, so the Length test
                        // below is always safe.
                        if (((XlsRange)KS.Range["A" + (startRow + ik).ToString()]).DisplayedText != null)
                        {
                            C_Name = ((XlsRange)KS.Range["A" + (startRow + ik).ToString()]).DisplayedText;
                        }

                        // Any text at all counts as a filled row, even a cell that shows only
                        // spaces. Rows with an empty column A are neither read further nor added;
                        // they only count toward the stop rule.
                        if (C_Name.Length > 0)
                        {


                            // Each cell below follows the same pattern: read the displayed text
                            // once to test for null, then again to store it. A null cell keeps the
                            // field's empty-string default.
                            if (((XlsRange)KS.Range["B" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v11 = ((XlsRange)KS.Range["B" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["C" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v12 = ((XlsRange)KS.Range["C" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["D" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v13 = ((XlsRange)KS.Range["D" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["E" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v14 = ((XlsRange)KS.Range["E" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["F" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v15 = ((XlsRange)KS.Range["F" + (startRow + ik).ToString()]).DisplayedText;
                            }

                            // Columns G to K fill group 2.
                            if (((XlsRange)KS.Range["G" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v21 = ((XlsRange)KS.Range["G" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["H" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v22 = ((XlsRange)KS.Range["H" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["I" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v23 = ((XlsRange)KS.Range["I" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["J" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v24 = ((XlsRange)KS.Range["J" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["K" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v25 = ((XlsRange)KS.Range["K" + (startRow + ik).ToString()]).DisplayedText;
                            }

                            // Columns L to Q fill group 3, the first group of six.
                            if (((XlsRange)KS.Range["L" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v31 = ((XlsRange)KS.Range["L" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["M" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v32 = ((XlsRange)KS.Range["M" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["N" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v33 = ((XlsRange)KS.Range["N" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["O" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v34 = ((XlsRange)KS.Range["O" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["P" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v35 = ((XlsRange)KS.Range["P" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["Q" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v36 = ((XlsRange)KS.Range["Q" + (startRow + ik).ToString()]).DisplayedText;
                            }
                           
                            // Columns R to V fill group 4.
                            if (((XlsRange)KS.Range["R" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v41 = ((XlsRange)KS.Range["R" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["S" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v42 = ((XlsRange)KS.Range["S" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["T" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v43 = ((XlsRange)KS.Range["T" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["U" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v44 = ((XlsRange)KS.Range["U" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["V" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v45 = ((XlsRange)KS.Range["V" + (startRow + ik).ToString()]).DisplayedText;
                            }

                            // Columns W to AD fill group 5. From Z on, the cell addresses use two
                            // letters, starting with AA.
                            if (((XlsRange)KS.Range["W" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v51 = ((XlsRange)KS.Range["W" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["X" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v52 = ((XlsRange)KS.Range["X" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["Y" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v53 = ((XlsRange)KS.Range["Y" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["Z" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v54 = ((XlsRange)KS.Range["Z" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AA" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v55 = ((XlsRange)KS.Range["AA" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AB" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v56 = ((XlsRange)KS.Range["AB" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AC" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v57 = ((XlsRange)KS.Range["AC" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AD" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v58 = ((XlsRange)KS.Range["AD" + (startRow + ik).ToString()]).DisplayedText;
                            }
                           
                            // Columns AE to AQ fill group 6. Its fields run from C_v61 to C_v69
                            // and then go on as C_v610 to C_v613.
                            if (((XlsRange)KS.Range["AE" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v61 = ((XlsRange)KS.Range["AE" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AF" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v62 = ((XlsRange)KS.Range["AF" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AG" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v63 = ((XlsRange)KS.Range["AG" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AH" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v64 = ((XlsRange)KS.Range["AH" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AI" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v65 = ((XlsRange)KS.Range["AI" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AJ" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v66 = ((XlsRange)KS.Range["AJ" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AK" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v67 = ((XlsRange)KS.Range["AK" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AL" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v68 = ((XlsRange)KS.Range["AL" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AM" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v69 = ((XlsRange)KS.Range["AM" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AN" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v610 = ((XlsRange)KS.Range["AN" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AO" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v611 = ((XlsRange)KS.Range["AO" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AP" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v612 = ((XlsRange)KS.Range["AP" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AQ" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v613 = ((XlsRange)KS.Range["AQ" + (startRow + ik).ToString()]).DisplayedText;
                            }

                            // Columns AR to AU fill group 7.
                            if (((XlsRange)KS.Range["AR" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v71 = ((XlsRange)KS.Range["AR" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AS" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v72 = ((XlsRange)KS.Range["AS" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AT" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v73 = ((XlsRange)KS.Range["AT" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AU" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v74 = ((XlsRange)KS.Range["AU" + (startRow + ik).ToString()]).DisplayedText;
                            }
                           
                            // Columns AV to AY fill group 8, the last of the numbered groups.
                            if (((XlsRange)KS.Range["AV" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v81 = ((XlsRange)KS.Range["AV" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AW" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v82 = ((XlsRange)KS.Range["AW" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AX" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v83 = ((XlsRange)KS.Range["AX" + (startRow + ik).ToString()]).DisplayedText;
                            }
                            if (((XlsRange)KS.Range["AY" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_v84 = ((XlsRange)KS.Range["AY" + (startRow + ik).ToString()]).DisplayedText;
                            }





                            // The description sits in column AZ, directly after the last group
                            // column AY, and is read last.
                            if (((XlsRange)KS.Range["AZ" + (startRow + ik).ToString()]).DisplayedText != null)
                            {
                                C_Description = ((XlsRange)KS.Range["AZ" + (startRow + ik).ToString()]).DisplayedText;
                            }

                            




                            // One object is added per filled row, in sheet order from top to
                            // bottom. Each property takes the local read from its column, so the
                            // property-to-column mapping follows the declarations above.
                            List2005.Add(new F_List_2005
                            {
                                Name = C_Name,
                                Description = C_Description,

                                VDI_1_1 = C_v11,
                                VDI_1_2 = C_v12,
                                VDI_1_3 = C_v13,
                                VDI_1_4 = C_v14,
                                VDI_1_5 = C_v15,
                                
                                VDI_2_1 = C_v21,
                                VDI_2_2 = C_v22,
                                VDI_2_3 = C_v23,
                                VDI_2_4 = C_v24,
                                VDI_2_5 = C_v25,

                                VDI_3_1 = C_v31,
                                VDI_3_2 = C_v32,
                                VDI_3_3 = C_v33,
                                VDI_3_4 = C_v34,
                                VDI_3_5 = C_v35,
                                VDI_3_6 = C_v36,


                                VDI_4_1 = C_v41,
                                VDI_4_2 = C_v42,
                                VDI_4_3 = C_v43,
                                VDI_4_4 = C_v44,
                                VDI_4_5 = C_v45,

                                VDI_5_1 = C_v51,
                                VDI_5_2 = C_v52,
                                VDI_5_3 = C_v53,
                                VDI_5_4 = C_v54,
                                VDI_5_5 = C_v55,
                                VDI_5_6 = C_v56,
                                VDI_5_7 = C_v57,
                                VDI_5_8 = C_v58,


                                VDI_6_1 = C_v61,
                                VDI_6_2 = C_v62,
                                VDI_6_3 = C_v63,
                                VDI_6_4 = C_v64,
                                VDI_6_5 = C_v65,
                                VDI_6_6 = C_v66,
                                VDI_6_7 = C_v67,
                                VDI_6_8 = C_v68,
                                VDI_6_9 = C_v69,
                                VDI_6_10 = C_v610,
                                VDI_6_11 = C_v611,
                                VDI_6_12 = C_v612,
                                VDI_6_13 = C_v613,

                                VDI_7_1 = C_v71,
                                VDI_7_2 = C_v72,
                                VDI_7_3 = C_v73,
                                VDI_7_4 = C_v74,


                                VDI_8_1 = C_v81,
                                VDI_8_2 = C_v82,
                                VDI_8_3 = C_v83,
                                VDI_8_4 = C_v84,
                                


                            });


                            // A filled row resets the blank counter, so the five-blank stop rule
                            // always counts from the last filled row.
                            index = 0;
                        }
                        else
                        {
                            // A blank row adds one to the blank counter; the fifth blank row in a
                            // row ends the loop.
                            index = index + 1;
                        }
                        #endregion
                        // The row offset moves on after every row, filled or blank, so each sheet
                        // row is visited exactly once.
                        ik = ik + 1;
                    }
                }

            }
            catch (Exception)
            {

            }
            // Returns the collected rows. The list is empty when the file is missing, when row 6
            // and the four rows after it are blank, or when an exception happened before any row
            // was added.
            return List2005;
        }

       
    }
}
