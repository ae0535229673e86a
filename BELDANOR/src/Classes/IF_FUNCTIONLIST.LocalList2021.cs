/*
 * Reads function-list rows from a local Excel workbook into a list of F_List_2021 objects, one for
 * each row that has text in column A. The method opens the workbook at a fixed path under
 * G_Settings.G.Pfad_ResourcenXLocal, recalculates its formulas, and walks the worksheet FL2021
 * downward from row 6. For each row with a name, columns C through BE are copied as displayed text
 * into fifty-five VDI properties in fixed column order, and column BF becomes the description.
 * Scanning stops after five blank names in a row. Any exception ends the scan silently, so callers
 * get the rows read before the failure, or an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Spire.Xls;
using Spire.Xls.Core.Spreadsheet;

namespace BELDANOR.Classes;

public partial class IF_FUNCTIONLIST
{
    /// <summary>
    /// Returns one F_List_2021 for each non-empty name row in the FL2021 sheet, in sheet order from
    /// top to bottom. Errors never reach the caller: a missing file gives an empty list, and a
    /// failure part-way gives the entries collected so far. An empty or short result therefore does
    /// not tell the caller which of these happened.
    /// </summary>
    public List<F_List_2021> Get_Local_Data_2021()
    {
        // Created before the try block so the return statement can hand back whatever was added,
        // even after an exception has been caught and discarded.
        List<F_List_2021> ret = new List<F_List_2021>();
        // Wraps the whole read, including loading the file. The catch below discards every
        // exception, so any failure while loading or reading shows up only as a shorter or empty
        // list.
        try
        {
            // The same path string is built again for the load call below, so a change to the
            // location must be made in both places. When the file is absent nothing is read and
            // the empty list is returned.
            if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx"))
            {
                // The workbook exists only inside this method and is loaded from disk on every
                // call, so changes to the file are picked up the next time the method runs.
                Workbook localFL = new Workbook();
                localFL.LoadFromFile(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx");
                // Evaluates formulas before any cell is read, so cells driven by formulas show
                // computed results in DisplayedText.
                localFL.CalculateAllValue();
                // Only the sheet named FL2021 is read; other sheets in the workbook are ignored.
                // If this sheet cannot be found or used, the resulting exception is swallowed
                // below and the list comes back empty.
                var EXSH = localFL.Worksheets["FL2021"];
                // Offset from the start row. It grows by one on every pass, whether or not the row
                // had a name, so pass n reads row 6 + n.
                var hochzahl = 0;
                // First data row. Rows 1 to 5 are never read, so anything above row 6 does not
                // become an entry.
                var zeile = 6;
                // Counts consecutive rows whose name is empty. It resets to zero after every row
                // that has a name.
                var zeileNachOben = 0;
                // The scan ends once five empty names follow each other, and there is no other
                // upper bound on rows. Trace: with names in rows 6 and 7 and rows 8 to 12 empty,
                // the count reaches 1 through 5 on rows 8 to 12, and the loop exits after reading
                // row 12. A gap of four blank rows is bridged, so a name in row 12 after blanks in
                // rows 8 to 11 is still read.
                while (zeileNachOben < 5)
                {
                    // Every field starts as an empty string, and each one is overwritten only with
                    // a non-null DisplayedText. A cell without text therefore leaves its property
                    // as an empty string, and no property on the returned objects is null.
                    string name = "";
                    string description = "";
                    // The fifty-five VDI variables map one-to-one, in declaration order, onto
                    // columns C through BE. The assignments below keep that order column by
                    // column.
                    string vdi_1_1_1 = "";
                    string vdi_1_1_2 = "";
                    string vdi_1_1_3 = "";
                    string vdi_1_1_4 = "";
                    string vdi_1_2_1 = "";
                    string vdi_1_2_2 = "";
                    string vdi_1_3_1 = "";
                    string vdi_1_3_2 = "";
                    string vdi_1_3_3 = "";
                    string vdi_1_3_4 = "";
                    string vdi_1_3_5 = "";
                    string vdi_2_1_1 = "";
                    string vdi_2_1_2 = "";
                    string vdi_2_2_1 = "";
                    string vdi_2_2_2 = "";
                    string vdi_2_2_3 = "";
                    string vdi_2_2_4 = "";
                    string vdi_2_2_5 = "";
                    string vdi_2_2_6 = "";
                    string vdi_2_2_7 = "";
                    string vdi_2_2_8 = "";
                    string vdi_2_2_9 = "";
                    string vdi_2_2_10 = "";
                    string vdi_2_2_11 = "";
                    string vdi_2_2_12 = "";
                    string vdi_2_3_1 = "";
                    string vdi_2_3_2 = "";
                    string vdi_2_3_3 = "";
                    string vdi_2_3_4 = "";
                    string vdi_2_3_5 = "";
                    string vdi_2_3_6 = "";
                    string vdi_2_3_7 = "";
                    string vdi_2_3_8 = "";
                    string vdi_2_3_9 = "";
                    string vdi_2_4_1 = "";
                    string vdi_2_4_2 = "";
                    string vdi_2_4_3 = "";
                    string vdi_2_4_4 = "";
                    string vdi_2_4_5 = "";
                    string vdi_2_5_1 = "";
                    string vdi_2_5_2 = "";
                    string vdi_2_5_3 = "";
                    string vdi_2_5_4 = "";
                    string vdi_2_6_1 = "";
                    string vdi_2_6_2 = "";
                    string vdi_2_6_3 = "";
                    string vdi_2_6_4 = "";
                    string vdi_2_6_5 = "";
                    string vdi_2_7_1 = "";
                    string vdi_3_1_1 = "";
                    string vdi_3_1_2 = "";
                    string vdi_3_1_3 = "";
                    string vdi_3_1_4 = "";
                    string vdi_3_1_5 = "";
                    string vdi_3_1_6 = "";
                    
                    
                    // Column A holds the name, and it is the only cell read in every row. The
                    // other columns are read only when this name is non-empty. DisplayedText gives
                    // the cell's text as formatted for display, so a number comes back as its
                    // formatted string rather than as a raw value.
                    if (((XlsRange) EXSH.Range["A" + (zeile + hochzahl)]).DisplayedText != null)
                    {
                        name = ((XlsRange) EXSH.Range["A" + (zeile + hochzahl)]).DisplayedText;
                    }

                    // A row becomes an entry when its name has at least one character. A name made
                    // only of spaces still has a length above zero and is accepted. A row with
                    // data in other columns but nothing in column A is skipped and counted as
                    // blank.
                    if (name.Length > 0)
                    {
                        
                        
                        // Column B is not read; the VDI values begin in column C.
                        if (((XlsRange) EXSH.Range["C" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_1_1 = ((XlsRange) EXSH.Range["C" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["D" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_1_2 = ((XlsRange) EXSH.Range["D" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["E" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_1_3 = ((XlsRange) EXSH.Range["E" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["F" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_1_4 = ((XlsRange) EXSH.Range["F" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["G" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_2_1 = ((XlsRange) EXSH.Range["G" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["H" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_2_2 = ((XlsRange) EXSH.Range["H" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["I" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_3_1 = ((XlsRange) EXSH.Range["I" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["J" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_3_2 = ((XlsRange) EXSH.Range["J" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["K" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_3_3 = ((XlsRange) EXSH.Range["K" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["L" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_3_4 = ((XlsRange) EXSH.Range["L" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["M" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_1_3_5 = ((XlsRange) EXSH.Range["M" + (zeile + hochzahl)]).DisplayedText;
                        }

                        // From column N the values go to the 2_x_x variables. The mapping
                        // continues letter by letter without gaps.
                        if (((XlsRange) EXSH.Range["N" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_1_1 = ((XlsRange) EXSH.Range["N" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["O" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_1_2 = ((XlsRange) EXSH.Range["O" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["P" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_1 = ((XlsRange) EXSH.Range["P" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["Q" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_2 = ((XlsRange) EXSH.Range["Q" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["R" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_3 = ((XlsRange) EXSH.Range["R" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["S" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_4 = ((XlsRange) EXSH.Range["S" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["T" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_5 = ((XlsRange) EXSH.Range["T" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["U" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_6 = ((XlsRange) EXSH.Range["U" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["V" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_7 = ((XlsRange) EXSH.Range["V" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["W" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_8 = ((XlsRange) EXSH.Range["W" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["X" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_9 = ((XlsRange) EXSH.Range["X" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["Y" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_10 = ((XlsRange) EXSH.Range["Y" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["Z" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_11 = ((XlsRange) EXSH.Range["Z" + (zeile + hochzahl)]).DisplayedText;
                        }

                        // After Z the column names continue as AA, AB and so on. Inserting or
                        // removing a column in the sheet shifts every later mapping, so all
                        // letters from that point on would have to move together.
                        if (((XlsRange) EXSH.Range["AA" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_2_12 = ((XlsRange) EXSH.Range["AA" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AB" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_1 = ((XlsRange) EXSH.Range["AB" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AC" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_2 = ((XlsRange) EXSH.Range["AC" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AD" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_3 = ((XlsRange) EXSH.Range["AD" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AE" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_4 = ((XlsRange) EXSH.Range["AE" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AF" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_5 = ((XlsRange) EXSH.Range["AF" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AG" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_6 = ((XlsRange) EXSH.Range["AG" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AH" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_7 = ((XlsRange) EXSH.Range["AH" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AI" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_8 = ((XlsRange) EXSH.Range["AI" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AJ" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_3_9 = ((XlsRange) EXSH.Range["AJ" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AK" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_4_1 = ((XlsRange) EXSH.Range["AK" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AL" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_4_2 = ((XlsRange) EXSH.Range["AL" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AM" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_4_3 = ((XlsRange) EXSH.Range["AM" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AN" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_4_4 = ((XlsRange) EXSH.Range["AN" + (zeile + hochzahl)]).DisplayedText;
                        }
                        
                        if (((XlsRange) EXSH.Range["AO" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_4_5 = ((XlsRange) EXSH.Range["AO" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AP" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_5_1 = ((XlsRange) EXSH.Range["AP" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AQ" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_5_2 = ((XlsRange) EXSH.Range["AQ" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AR" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_5_3 = ((XlsRange) EXSH.Range["AR" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AS" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_5_4 = ((XlsRange) EXSH.Range["AS" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AT" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_6_1 = ((XlsRange) EXSH.Range["AT" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AU" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_6_2 = ((XlsRange) EXSH.Range["AU" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AV" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_6_3 = ((XlsRange) EXSH.Range["AV" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AW" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_6_4 = ((XlsRange) EXSH.Range["AW" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AX" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_6_5 = ((XlsRange) EXSH.Range["AX" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["AY" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_2_7_1 = ((XlsRange) EXSH.Range["AY" + (zeile + hochzahl)]).DisplayedText;
                        }

                        // Column AZ starts the 3_1_x variables. BE, six columns on, is the last
                        // VDI column.
                        if (((XlsRange) EXSH.Range["AZ" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_3_1_1 = ((XlsRange) EXSH.Range["AZ" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["BA" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_3_1_2 = ((XlsRange) EXSH.Range["BA" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["BB" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_3_1_3 = ((XlsRange) EXSH.Range["BB" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["BC" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_3_1_4 = ((XlsRange) EXSH.Range["BC" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["BD" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_3_1_5 = ((XlsRange) EXSH.Range["BD" + (zeile + hochzahl)]).DisplayedText;
                        }

                        if (((XlsRange) EXSH.Range["BE" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            vdi_3_1_6 = ((XlsRange) EXSH.Range["BE" + (zeile + hochzahl)]).DisplayedText;
                        }

                        // Column BF, directly after the last VDI column, supplies the description,
                        // although description is declared second among the variables. A row with
                        // a name but no text here gets an empty description.
                        if (((XlsRange) EXSH.Range["BF" + (zeile + hochzahl)]).DisplayedText != null)
                        {
                            description = ((XlsRange) EXSH.Range["BF" + (zeile + hochzahl)]).DisplayedText;
                        }

                        // The entry is added only after every column for the row has been read. An
                        // exception while reading a row leaves that row out but keeps the rows
                        // added before it.
                        ret.Add(new F_List_2021()
                        {
                            Name = name,
                            Description = description,
                            VDI_1_1_1 = vdi_1_1_1,
                            VDI_1_1_2 = vdi_1_1_2,
                            VDI_1_1_3 = vdi_1_1_3,
                            VDI_1_1_4 = vdi_1_1_4,
                            VDI_1_2_1 = vdi_1_2_1,
                            VDI_1_2_2 = vdi_1_2_2,
                            VDI_1_3_1 = vdi_1_3_1,
                            VDI_1_3_2 = vdi_1_3_2,
                            VDI_1_3_3 = vdi_1_3_3,
                            VDI_1_3_4 = vdi_1_3_4,
                            VDI_1_3_5 = vdi_1_3_5,
                            VDI_2_1_1 = vdi_2_1_1,
                            VDI_2_1_2 = vdi_2_1_2,
                            VDI_2_2_1 = vdi_2_2_1,
                            VDI_2_2_2 = vdi_2_2_2,
                            VDI_2_2_3 = vdi_2_2_3,
                            VDI_2_2_4 = vdi_2_2_4,
                            VDI_2_2_5 = vdi_2_2_5,
                            VDI_2_2_6 = vdi_2_2_6,
                            VDI_2_2_7 = vdi_2_2_7,
                            VDI_2_2_8 = vdi_2_2_8,
                            VDI_2_2_9 = vdi_2_2_9,
                            VDI_2_2_10 = vdi_2_2_10,
                            VDI_2_2_11 = vdi_2_2_11,
                            VDI_2_2_12 = vdi_2_2_12,
                            VDI_2_3_1 = vdi_2_3_1,
                            VDI_2_3_2 = vdi_2_3_2,
                            VDI_2_3_3 = vdi_2_3_3,
                            VDI_2_3_4 = vdi_2_3_4,
                            VDI_2_3_5 = vdi_2_3_5,
                            VDI_2_3_6 = vdi_2_3_6,
                            VDI_2_3_7 = vdi_2_3_7,
                            VDI_2_3_8 = vdi_2_3_8,
                            VDI_2_3_9 = vdi_2_3_9,
                            VDI_2_4_1 = vdi_2_4_1,
                            VDI_2_4_2 = vdi_2_4_2,
                            VDI_2_4_3 = vdi_2_4_3,
                            VDI_2_4_4 = vdi_2_4_4,
                            VDI_2_4_5 = vdi_2_4_5,
                            VDI_2_5_1 = vdi_2_5_1,
                            VDI_2_5_2 = vdi_2_5_2,
                            VDI_2_5_3 = vdi_2_5_3,
                            VDI_2_5_4 = vdi_2_5_4,
                            VDI_2_6_1 = vdi_2_6_1,
                            VDI_2_6_2 = vdi_2_6_2,
                            VDI_2_6_3 = vdi_2_6_3,
                            VDI_2_6_4 = vdi_2_6_4,
                            VDI_2_6_5 = vdi_2_6_5,
                            VDI_2_7_1 = vdi_2_7_1,
                            VDI_3_1_1 = vdi_3_1_1,
                            VDI_3_1_2 = vdi_3_1_2,
                            VDI_3_1_3 = vdi_3_1_3,
                            VDI_3_1_4 = vdi_3_1_4,
                            VDI_3_1_5 = vdi_3_1_5,
                            VDI_3_1_6 = vdi_3_1_6
                            
                            
                        });
                        // Resetting here means only an unbroken run of five blank rows ends the
                        // scan.
                        zeileNachOben = 0;
                    }
                    else
                    {
                        // Counts this blank row toward the five that end the loop. The while
                        // condition checks it at the start of the next pass.
                        zeileNachOben++;
                    }
                    // Advances to the next row on every pass, blank or not, so each row is read
                    // once and never reread.
                    hochzahl++;
                }

            }

        }
        catch (Exception)
        {
            
        }

        // Reached both after a normal scan and after the empty catch above, so the caller cannot
        // tell a complete list from one cut short by an error.
        return ret;

    }
    
}
