/*
 * Sorts lists of DatapointFL21 and builds a list of F_List_2005 records from rows of a
 * spreadsheet. Each sorter stands alone and returns a newly built list ordered by one key, leaving
 * the caller's list as it was. The loader opens FL_Data.xlsx under the folder in
 * G_Settings.G.Pfad_ResourcenXServer, recalculates its formulas and walks sheet FL2005 downward
 * from row 6. Each row whose column A has text becomes one record: a name, fifty VDI text fields
 * from columns B to AY and a description from AZ. Reading stops after five blank rows in a row,
 * and any exception ends the read quietly with the records gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {

        /// <summary>
        /// Orders the entries by VDI_Key, ascending, with LINQ OrderBy. That sort is stable, so
        /// entries with equal keys keep their input order. Assigning to the parameter only rebinds
        /// the local name: the caller's list is not reordered, and callers must use the returned
        /// list. A null list makes OrderBy throw ArgumentNullException, and a null element throws
        /// when its key is read.
        /// </summary>
        public List<DatapointFL21> SortFL21(List<DatapointFL21> List)
        {
            // OrderBy is deferred, so the first ToList runs the sort into a new List and the
            // second ToList copies that list again. The result shares no list instance with the
            // input, although the elements are the same objects.
            List = List.OrderBy(x => x.VDI_Key).ToList().ToList();
            return List;
        }
        /// <summary>
        /// Works like SortFL21 but is keyed on S_KEY_COMPONENT, and entries that share a component
        /// value keep their relative input order. Example: entries p, q, r with components B, A, B
        /// come back as q, p, r, with p still ahead of r.
        /// </summary>
        public List<DatapointFL21> SortFL21byComponent(List<DatapointFL21> List)
        {
            List = List.OrderBy(x => x.S_KEY_COMPONENT).ToList().ToList();
            return List;
        }

        /// <summary>
        /// Returns one F_List_2005 per filled row of sheet FL2005, in sheet order from top to
        /// bottom. It never throws. A missing file gives an empty list. An exception anywhere
        /// during loading or reading is swallowed, and the records added before the failure are
        /// returned.
        /// </summary>
        public List<F_List_2005> Get_Server_Data_2005()
        {
            // Declared outside the try block so the catch path can still return it, which is why a
            // failure part way through yields a partial list rather than nothing.
            List<F_List_2005> FL2005_daten = new List<F_List_2005>();
            try
            {
                // The path is the server resource folder plus System\FL_Data.xlsx. If the file is
                // absent, the whole read is skipped and the empty list is returned with no error
                // reported.
                if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\FL_Data.xlsx"))
                {
                    Spire.Xls.Workbook workbook = new Spire.Xls.Workbook();
                    // Loads the whole workbook into memory. If the file cannot be opened or
                    // parsed, the call throws here, the exception lands in the empty catch, and
                    // the result is an empty list.
                    workbook.LoadFromFile(G_Settings.G.Pfad_ResourcenXServer + "\\System\\FL_Data.xlsx");
                    // Recalculates every formula before any cell is read, so that formula cells
                    // report values computed from the current workbook contents when DisplayedText
                    // is taken below.
                    workbook.CalculateAllValue();
                    // The sheet is looked up by the exact name FL2005. If that lookup fails, the
                    // failure surfaces at the latest on the first cell access below, and the catch
                    // then returns an empty list.
                    Spire.Xls.Worksheet worksheetaenderung = workbook.Worksheets["FL2005"];
                    // Offset from the first data row. It advances once per pass whether or not the
                    // row held data, so the row being read is always i2FuerFunktionsende + iAnz.
                    int iAnz = 0;
                    // First data row on the sheet: reading begins at row 6, so rows 1 to 5 are
                    // never read.
                    int i2FuerFunktionsende = 6;
                    // Counts consecutive rows whose name cell is empty. The loop ends when it
                    // reaches 5, so the table may contain gaps of up to four blank rows.
                    var iBreaker = 0;

                    // Example: rows 6 and 7 are filled, row 8 is blank, row 9 is filled, then rows
                    // 10 to 14 are blank. iBreaker takes the values 0, 0, 1, 0, 1, 2, 3, 4, 5, so
                    // the loop stops after row 14 with three records, from rows 6, 7 and 9. Any
                    // row below a gap of five blank rows is never reached.
                    while (iBreaker < 5)
                    {
                        // All fields are declared inside the loop and start as empty strings. A
                        // cell that yields null leaves its field as "", and no value carries over
                        // from the previous row.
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
                        // Column A holds the name and decides whether the row counts as data.
                        // DisplayedText is the cell's formatted text, so numbers and dates arrive
                        // as they are shown in the sheet rather than as raw values.
                        if (worksheetaenderung.Range["A" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                        {
                            Name = worksheetaenderung.Range["A" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                        }
                        // A row counts as filled when its name text is non-empty. A cell holding
                        // only spaces has a length above zero, so it still produces a record and
                        // resets the blank-row counter. Every other column of a row with an empty
                        // name is ignored, even if it holds data.
                        if (Name.Length > 0)
                        {
                            // Columns B to F fill the five VDI_1 fields, and each cell keeps ""
                            // when DisplayedText is null. Columns and fields are matched only by
                            // their position in this sequence, so inserting a column in the sheet
                            // shifts every later field.
                            if (worksheetaenderung.Range["B" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_1_1 = worksheetaenderung.Range["B" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["C" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_1_2 = worksheetaenderung.Range["C" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["D" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_1_3 = worksheetaenderung.Range["D" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["E" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_1_4 = worksheetaenderung.Range["E" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["F" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_1_5 = worksheetaenderung.Range["F" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // Columns G to K fill the five VDI_2 fields.
                            if (worksheetaenderung.Range["G" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_2_1 = worksheetaenderung.Range["G" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["H" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_2_2 = worksheetaenderung.Range["H" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["I" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_2_3 = worksheetaenderung.Range["I" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["J" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_2_4 = worksheetaenderung.Range["J" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["K" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_2_5 = worksheetaenderung.Range["K" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // Columns L to Q fill six VDI_3 fields, one more than each of the
                            // first two groups.
                            if (worksheetaenderung.Range["L" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_3_1 = worksheetaenderung.Range["L" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["M" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_3_2 = worksheetaenderung.Range["M" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["N" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_3_3 = worksheetaenderung.Range["N" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["O" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_3_4 = worksheetaenderung.Range["O" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["P" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_3_5 = worksheetaenderung.Range["P" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["Q" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_3_6 = worksheetaenderung.Range["Q" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // Columns R to V fill the five VDI_4 fields.
                            if (worksheetaenderung.Range["R" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_4_1 = worksheetaenderung.Range["R" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["S" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_4_2 = worksheetaenderung.Range["S" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["T" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_4_3 = worksheetaenderung.Range["T" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["U" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_4_4 = worksheetaenderung.Range["U" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["V" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_4_5 = worksheetaenderung.Range["V" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // Columns W to AD fill eight VDI_5 fields. From AA on, the column
                            // names have two letters, and Range accepts them in the same A1-style
                            // address.
                            if (worksheetaenderung.Range["W" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_1 = worksheetaenderung.Range["W" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["X" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_2 = worksheetaenderung.Range["X" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["Y" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_3 = worksheetaenderung.Range["Y" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["Z" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_4 = worksheetaenderung.Range["Z" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AA" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_5 = worksheetaenderung.Range["AA" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AB" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_6 = worksheetaenderung.Range["AB" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AC" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_7 = worksheetaenderung.Range["AC" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AD" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_5_8 = worksheetaenderung.Range["AD" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // Columns AE to AQ fill thirteen VDI_6 fields, the largest group.
                            if (worksheetaenderung.Range["AE" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_1 = worksheetaenderung.Range["AE" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AF" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_2 = worksheetaenderung.Range["AF" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AG" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_3 = worksheetaenderung.Range["AG" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AH" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_4 = worksheetaenderung.Range["AH" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AI" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_5 = worksheetaenderung.Range["AI" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AJ" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_6 = worksheetaenderung.Range["AJ" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AK" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_7 = worksheetaenderung.Range["AK" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AL" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_8 = worksheetaenderung.Range["AL" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AM" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_9 = worksheetaenderung.Range["AM" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AN" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_10 = worksheetaenderung.Range["AN" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AO" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_11 = worksheetaenderung.Range["AO" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AP" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_12 = worksheetaenderung.Range["AP" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AQ" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_6_13 = worksheetaenderung.Range["AQ" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // Columns AR to AU fill four VDI_7 fields.
                            if (worksheetaenderung.Range["AR" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_7_1 = worksheetaenderung.Range["AR" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AS" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_7_2 = worksheetaenderung.Range["AS" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AT" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_7_3 = worksheetaenderung.Range["AT" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AU" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_7_4 = worksheetaenderung.Range["AU" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // Columns AV to AY fill four VDI_8 fields, completing the fifty VDI
                            // columns counted from B.
                            if (worksheetaenderung.Range["AV" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_8_1 = worksheetaenderung.Range["AV" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AW" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_8_2 = worksheetaenderung.Range["AW" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AX" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_8_3 = worksheetaenderung.Range["AX" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            if (worksheetaenderung.Range["AY" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                VDI_8_4 = worksheetaenderung.Range["AY" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }
                            // The description comes from column AZ, right after the last VDI
                            // column, even though it is the second property of the record.
                            if (worksheetaenderung.Range["AZ" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText != null)
                            {
                                Description = worksheetaenderung.Range["AZ" + (i2FuerFunktionsende + iAnz).ToString()].DisplayedText;
                            }

                            // Every property is assigned, so each record holds non-null strings
                            // throughout, and blank cells appear as empty strings rather than
                            // null.
                            FL2005_daten.Add(new F_List_2005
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
                                VDI_8_4 = VDI_8_4
                            });
                            // A filled row resets the blank-row count, so only an unbroken run of
                            // five empty names stops the loop.
                            iBreaker = 0;
                        }
                        else
                        {
                            // An empty name adds nothing to the list but counts toward the
                            // five-row stop.
                            iBreaker += 1;
                        }

                        // Moves to the next sheet row after both filled and blank rows. Without
                        // this step, a filled row would be read again endlessly.
                        iAnz += 1;
                    }

                }
            }
            catch (Exception)
            {
            }
            // Returns the records in sheet order. Callers cannot tell whether an empty result came
            // from a missing file, a swallowed exception or a sheet with no names from row 6 on.
            return FL2005_daten;

        }

    }
}
