/*
 * Reads the FL2005BW sheet of a workbook with Spire.Xls and turns each row into one
 * Functionlist05BWReference whose Name, Note and numbered VDI_x_y properties hold that row's
 * displayed cell texts. Get_QUAVOLIA_Data_2005BW loads the file, evaluates its formulas, then
 * walks down from row 6, reading the hundred columns A to CV of every row whose column A has text.
 * A row with an empty column A adds nothing, and five such rows in a row end the scan, so gaps of
 * up to four empty rows inside the table are passed over. Values are kept as the text each cell
 * shows, and a cell with no text becomes an empty string; nothing is parsed or converted.
 */
using BELDANOR.QUAVOLIA.References;
using System;
using System.Collections.Generic;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns the records in sheet order, one per row with a non-empty column A. Any exception
        /// ends the read and is passed on to the caller.
        /// </summary>
        public static List<Functionlist05BWReference> Get_QUAVOLIA_Data_2005BW(string path)
        {
            // The list collects records as rows are found and is handed back whole at the end. If
            // the first five rows scanned, rows 6 to 10, all have an empty column A, the loop
            // stops with nothing added and an empty list comes back.
            List<Functionlist05BWReference> functionlist05BWReferences = new List<Functionlist05BWReference>();
            // The try spans loading, formula evaluation and the whole row scan, so a failure at
            // any of these steps ends the method the same way.
            try
            {
                // The workbook is built empty and filled by the next call. It is held only in this
                // local variable and is not kept after the method returns.
                Spire.Xls.Workbook wo = new Spire.Xls.Workbook();
                // Reads the file at path into memory. A path that cannot be opened or read as a
                // workbook makes this call throw, and the scan never starts.
                wo.LoadFromFile(path);
                // Evaluates the formulas in the loaded workbook before any cell is read. The reads
                // below use DisplayedText, so this step is what lets a formula cell give its
                // computed result as text. It has to stay before the first DisplayedText read.
                wo.CalculateAllValue();
                // The sheet is picked by name, so renaming it in the workbook breaks the read. Any
                // error that follows is passed on to the caller by the catch below.
                Spire.Xls.Worksheet worksheet = wo.Worksheets["FL2005BW"];

                // Offset from startrow of the row being examined. It goes up by one on every pass,
                // filled or empty, so the sheet row is always startrow + count: pass 0 reads row
                // 6, pass 4 reads row 10.
                int count = 0;
                // First sheet row examined. Rows 1 to 5 are never read, whatever they contain.
                int startrow = 6;
                // Number of empty column-A rows seen in a row since the last filled one. A filled
                // row sets it back to 0, and five in a row end the loop.
                int row_count = 0;
                // Worked case: row 6 is filled and rows 7 to 11 are empty. row_count reaches 1 at
                // row 7 and 5 at row 11, so the loop ends after row 11 and one record is returned.
                // If row 11 had text instead, it would be read and the run would start again from
                // 0.
                while (row_count < 5)
                {
                    // All of these are declared inside the loop, so every row starts from empty
                    // strings. A cell with no text in one row can never keep the value of the row
                    // above. fc0002 holds column A, which decides whether the row is used at all.
                    string fc0002 = "";
                    string fc0003 = "";
                    string fc0004 = "";
                    string fc0005 = "";
                    string fc0006 = "";
                    string fc0007 = "";
                    string fc0008 = "";
                    string fc0009 = "";
                    string fc0010 = "";
                    string fc0011 = "";
                    string fc0012 = "";
                    string fc0013 = "";
                    string fc0014 = "";
                    string fc0015 = "";
                    string fc0016 = "";
                    string fc0017 = "";
                    string fc0018 = "";
                    string fc0019 = "";
                    string fc0020 = "";
                    string fc0021 = "";
                    string fc0022 = "";
                    string fc0023 = "";
                    string fc0024 = "";
                    string fc0025 = "";
                    string fc0026 = "";
                    string fc0027 = "";
                    string fc0028 = "";
                    string fc0029 = "";
                    string fc0030 = "";
                    string fc0031 = "";
                    string fc0032 = "";
                    string fc0033 = "";
                    string fc0034 = "";
                    string fc0035 = "";
                    string fc0036 = "";
                    string fc0037 = "";
                    string fc0038 = "";
                    string fc0039 = "";
                    string fc0040 = "";
                    // The numbering goes from fc0040 to fc0042. Which cell lands in which variable
                    // is set only by the reads below (AM into fc0040, AN into fc0042), not by the
                    // numbers.
                    string fc0042 = "";
                    string fc0043 = "";
                    string fc0044 = "";
                    string fc0045 = "";
                    string fc0046 = "";
                    string fc0047 = "";
                    string fc0048 = "";
                    string fc0049 = "";
                    string fc0050 = "";
                    string fc0051 = "";
                    string fc0052 = "";
                    string fc0053 = "";
                    string fc0054 = "";
                    string fc0055 = "";
                    string fc0056 = "";
                    string fc0057 = "";
                    string fc0058 = "";
                    string fc0059 = "";
                    string fc0060 = "";
                    string fc0061 = "";
                    string fc0062 = "";
                    string fc0063 = "";
                    string fc0064 = "";
                    string fc0065 = "";
                    string fc0066 = "";
                    string fc0067 = "";
                    string fc0068 = "";
                    string fc0069 = "";
                    string fc0070 = "";
                    string fc0071 = "";
                    string fc0072 = "";
                    string fc0073 = "";
                    string fc0074 = "";
                    string fc0075 = "";
                    string fc0076 = "";
                    string fc0077 = "";
                    string fc0078 = "";
                    string fc0079 = "";
                    string fc0080 = "";
                    string fc0081 = "";
                    string fc0082 = "";
                    string fc0083 = "";
                    string fc0084 = "";
                    string fc0085 = "";
                    string fc0086 = "";
                    string fc0087 = "";
                    string fc0088 = "";
                    string fc0089 = "";
                    string fc0090 = "";
                    string fc0091 = "";
                    string fc0092 = "";
                    string fc0093 = "";
                    string fc0094 = "";
                    string fc0095 = "";
                    string fc0096 = "";
                    string fc0097 = "";
                    string fc0098 = "";
                    string fc0099 = "";
                    string fc0100 = "";
                    string fc0101 = "";
                    string fc0102 = "";


                    // The cell address is built as column letters plus the row number. For
                    // example, count 3 gives "A" + 9, which is "A9". When DisplayedText is null,
                    // fc0002 stays empty and the row counts as empty.
                    if (worksheet.Range["A" + (startrow + count)].DisplayedText != null) { fc0002 = worksheet.Range["A" + (startrow + count)].DisplayedText; }
                    // Only an empty string counts as an empty row. A cell showing just a space has
                    // length 1, so that row is read and added. When column A is empty, no other
                    // cell in the row is read, even if columns B to CV hold data.
                    if (fc0002.Length > 0)
                    {
                        // From here on, the reads go left to right from B to CV, one cell per
                        // variable. Each read uses the same null check as column A, so a null
                        // DisplayedText leaves the variable at its empty default.
                        if (worksheet.Range["B" + (startrow + count)].DisplayedText != null) { fc0003 = worksheet.Range["B" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["C" + (startrow + count)].DisplayedText != null) { fc0004 = worksheet.Range["C" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["D" + (startrow + count)].DisplayedText != null) { fc0005 = worksheet.Range["D" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["E" + (startrow + count)].DisplayedText != null) { fc0006 = worksheet.Range["E" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["F" + (startrow + count)].DisplayedText != null) { fc0007 = worksheet.Range["F" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["G" + (startrow + count)].DisplayedText != null) { fc0008 = worksheet.Range["G" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["H" + (startrow + count)].DisplayedText != null) { fc0009 = worksheet.Range["H" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["I" + (startrow + count)].DisplayedText != null) { fc0010 = worksheet.Range["I" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["J" + (startrow + count)].DisplayedText != null) { fc0011 = worksheet.Range["J" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["K" + (startrow + count)].DisplayedText != null) { fc0012 = worksheet.Range["K" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["L" + (startrow + count)].DisplayedText != null) { fc0013 = worksheet.Range["L" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["M" + (startrow + count)].DisplayedText != null) { fc0014 = worksheet.Range["M" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["N" + (startrow + count)].DisplayedText != null) { fc0015 = worksheet.Range["N" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["O" + (startrow + count)].DisplayedText != null) { fc0016 = worksheet.Range["O" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["P" + (startrow + count)].DisplayedText != null) { fc0017 = worksheet.Range["P" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["Q" + (startrow + count)].DisplayedText != null) { fc0018 = worksheet.Range["Q" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["R" + (startrow + count)].DisplayedText != null) { fc0019 = worksheet.Range["R" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["S" + (startrow + count)].DisplayedText != null) { fc0020 = worksheet.Range["S" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["T" + (startrow + count)].DisplayedText != null) { fc0021 = worksheet.Range["T" + (startrow + count)].DisplayedText; }
                        // Columns B to AY fill the VDI groups in order. B–F go to group 1, G–K to
                        // group 2, L–Q to group 3, R–V to group 4 and W–AD to group 5. The pairing
                        // is made in the initializer below.
                        if (worksheet.Range["U" + (startrow + count)].DisplayedText != null) { fc0022 = worksheet.Range["U" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["V" + (startrow + count)].DisplayedText != null) { fc0023 = worksheet.Range["V" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["W" + (startrow + count)].DisplayedText != null) { fc0024 = worksheet.Range["W" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["X" + (startrow + count)].DisplayedText != null) { fc0025 = worksheet.Range["X" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["Y" + (startrow + count)].DisplayedText != null) { fc0026 = worksheet.Range["Y" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["Z" + (startrow + count)].DisplayedText != null) { fc0027 = worksheet.Range["Z" + (startrow + count)].DisplayedText; }
                        // The two-letter columns start here. The address still works by plain
                        // string joining, so "AA" with row 6 gives "AA6". Adding a column only
                        // needs its letters in the same pattern.
                        if (worksheet.Range["AA" + (startrow + count)].DisplayedText != null) { fc0028 = worksheet.Range["AA" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AB" + (startrow + count)].DisplayedText != null) { fc0029 = worksheet.Range["AB" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AC" + (startrow + count)].DisplayedText != null) { fc0030 = worksheet.Range["AC" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AD" + (startrow + count)].DisplayedText != null) { fc0031 = worksheet.Range["AD" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AE" + (startrow + count)].DisplayedText != null) { fc0032 = worksheet.Range["AE" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AF" + (startrow + count)].DisplayedText != null) { fc0033 = worksheet.Range["AF" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AG" + (startrow + count)].DisplayedText != null) { fc0034 = worksheet.Range["AG" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AH" + (startrow + count)].DisplayedText != null) { fc0035 = worksheet.Range["AH" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AI" + (startrow + count)].DisplayedText != null) { fc0036 = worksheet.Range["AI" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AJ" + (startrow + count)].DisplayedText != null) { fc0037 = worksheet.Range["AJ" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AK" + (startrow + count)].DisplayedText != null) { fc0038 = worksheet.Range["AK" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AL" + (startrow + count)].DisplayedText != null) { fc0039 = worksheet.Range["AL" + (startrow + count)].DisplayedText; }
                        // AM is the ninth cell of group 6 (AE to AM go to VDI_6_1 to VDI_6_9).
                        if (worksheet.Range["AM" + (startrow + count)].DisplayedText != null) { fc0040 = worksheet.Range["AM" + (startrow + count)].DisplayedText; }
                        // AN fills fc0042, which becomes VDI_6_10. AO to AQ continue group 6 up to
                        // VDI_6_13.
                        if (worksheet.Range["AN" + (startrow + count)].DisplayedText != null) { fc0042 = worksheet.Range["AN" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AO" + (startrow + count)].DisplayedText != null) { fc0043 = worksheet.Range["AO" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AP" + (startrow + count)].DisplayedText != null) { fc0044 = worksheet.Range["AP" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AQ" + (startrow + count)].DisplayedText != null) { fc0045 = worksheet.Range["AQ" + (startrow + count)].DisplayedText; }
                        // AR to AU make up VDI_7_1 to VDI_7_4, and AV to AY (read just below) make
                        // up VDI_8_1 to VDI_8_4.
                        if (worksheet.Range["AR" + (startrow + count)].DisplayedText != null) { fc0046 = worksheet.Range["AR" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AS" + (startrow + count)].DisplayedText != null) { fc0047 = worksheet.Range["AS" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AT" + (startrow + count)].DisplayedText != null) { fc0048 = worksheet.Range["AT" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AU" + (startrow + count)].DisplayedText != null) { fc0049 = worksheet.Range["AU" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AV" + (startrow + count)].DisplayedText != null) { fc0050 = worksheet.Range["AV" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AW" + (startrow + count)].DisplayedText != null) { fc0051 = worksheet.Range["AW" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AX" + (startrow + count)].DisplayedText != null) { fc0052 = worksheet.Range["AX" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["AY" + (startrow + count)].DisplayedText != null) { fc0053 = worksheet.Range["AY" + (startrow + count)].DisplayedText; }
                        // AZ is the only column between B and CV that does not feed a VDI
                        // property. It goes into Note.
                        if (worksheet.Range["AZ" + (startrow + count)].DisplayedText != null) { fc0054 = worksheet.Range["AZ" + (startrow + count)].DisplayedText; }
                        // From BA on, the columns add higher-numbered entries to earlier groups
                        // instead of new groups. BA–BF become VDI_1_6 to VDI_1_11, BG–BL become
                        // VDI_3_7 to VDI_3_12, BM–BQ become VDI_6_14 to VDI_6_18, and BR–CV become
                        // VDI_7_5 to VDI_7_35.
                        if (worksheet.Range["BA" + (startrow + count)].DisplayedText != null) { fc0055 = worksheet.Range["BA" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BB" + (startrow + count)].DisplayedText != null) { fc0056 = worksheet.Range["BB" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BC" + (startrow + count)].DisplayedText != null) { fc0057 = worksheet.Range["BC" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BD" + (startrow + count)].DisplayedText != null) { fc0058 = worksheet.Range["BD" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BE" + (startrow + count)].DisplayedText != null) { fc0059 = worksheet.Range["BE" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BF" + (startrow + count)].DisplayedText != null) { fc0060 = worksheet.Range["BF" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BG" + (startrow + count)].DisplayedText != null) { fc0061 = worksheet.Range["BG" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BH" + (startrow + count)].DisplayedText != null) { fc0062 = worksheet.Range["BH" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BI" + (startrow + count)].DisplayedText != null) { fc0063 = worksheet.Range["BI" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BJ" + (startrow + count)].DisplayedText != null) { fc0064 = worksheet.Range["BJ" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BK" + (startrow + count)].DisplayedText != null) { fc0065 = worksheet.Range["BK" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BL" + (startrow + count)].DisplayedText != null) { fc0066 = worksheet.Range["BL" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BM" + (startrow + count)].DisplayedText != null) { fc0067 = worksheet.Range["BM" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BN" + (startrow + count)].DisplayedText != null) { fc0068 = worksheet.Range["BN" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BO" + (startrow + count)].DisplayedText != null) { fc0069 = worksheet.Range["BO" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BP" + (startrow + count)].DisplayedText != null) { fc0070 = worksheet.Range["BP" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BQ" + (startrow + count)].DisplayedText != null) { fc0071 = worksheet.Range["BQ" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BR" + (startrow + count)].DisplayedText != null) { fc0072 = worksheet.Range["BR" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BS" + (startrow + count)].DisplayedText != null) { fc0073 = worksheet.Range["BS" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BT" + (startrow + count)].DisplayedText != null) { fc0074 = worksheet.Range["BT" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BU" + (startrow + count)].DisplayedText != null) { fc0075 = worksheet.Range["BU" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BV" + (startrow + count)].DisplayedText != null) { fc0076 = worksheet.Range["BV" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BW" + (startrow + count)].DisplayedText != null) { fc0077 = worksheet.Range["BW" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BX" + (startrow + count)].DisplayedText != null) { fc0078 = worksheet.Range["BX" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BY" + (startrow + count)].DisplayedText != null) { fc0079 = worksheet.Range["BY" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["BZ" + (startrow + count)].DisplayedText != null) { fc0080 = worksheet.Range["BZ" + (startrow + count)].DisplayedText; }
                        // CA to CV continue the run of group-7 entries that started at BR. Their
                        // variables fc0081 to fc0102 map in order to VDI_7_14 to VDI_7_35.
                        if (worksheet.Range["CA" + (startrow + count)].DisplayedText != null) { fc0081 = worksheet.Range["CA" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CB" + (startrow + count)].DisplayedText != null) { fc0082 = worksheet.Range["CB" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CC" + (startrow + count)].DisplayedText != null) { fc0083 = worksheet.Range["CC" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CD" + (startrow + count)].DisplayedText != null) { fc0084 = worksheet.Range["CD" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CE" + (startrow + count)].DisplayedText != null) { fc0085 = worksheet.Range["CE" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CF" + (startrow + count)].DisplayedText != null) { fc0086 = worksheet.Range["CF" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CG" + (startrow + count)].DisplayedText != null) { fc0087 = worksheet.Range["CG" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CH" + (startrow + count)].DisplayedText != null) { fc0088 = worksheet.Range["CH" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CI" + (startrow + count)].DisplayedText != null) { fc0089 = worksheet.Range["CI" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CJ" + (startrow + count)].DisplayedText != null) { fc0090 = worksheet.Range["CJ" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CK" + (startrow + count)].DisplayedText != null) { fc0091 = worksheet.Range["CK" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CL" + (startrow + count)].DisplayedText != null) { fc0092 = worksheet.Range["CL" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CM" + (startrow + count)].DisplayedText != null) { fc0093 = worksheet.Range["CM" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CN" + (startrow + count)].DisplayedText != null) { fc0094 = worksheet.Range["CN" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CO" + (startrow + count)].DisplayedText != null) { fc0095 = worksheet.Range["CO" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CP" + (startrow + count)].DisplayedText != null) { fc0096 = worksheet.Range["CP" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CQ" + (startrow + count)].DisplayedText != null) { fc0097 = worksheet.Range["CQ" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CR" + (startrow + count)].DisplayedText != null) { fc0098 = worksheet.Range["CR" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CS" + (startrow + count)].DisplayedText != null) { fc0099 = worksheet.Range["CS" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CT" + (startrow + count)].DisplayedText != null) { fc0100 = worksheet.Range["CT" + (startrow + count)].DisplayedText; }
                        if (worksheet.Range["CU" + (startrow + count)].DisplayedText != null) { fc0101 = worksheet.Range["CU" + (startrow + count)].DisplayedText; }
                        // CV is the last column read. Anything to the right of it in the sheet is
                        // ignored.
                        if (worksheet.Range["CV" + (startrow + count)].DisplayedText != null) { fc0102 = worksheet.Range["CV" + (startrow + count)].DisplayedText; }

                        // One record is added per filled row, in the order the rows appear. Name
                        // comes from column A and Note from AZ; every other property takes the
                        // variable read from the column named in the comments above. The
                        // properties are listed by source column, not by group, so the group-1,
                        // -3, -6 and -7 extensions come after the group-8 entries.
                        functionlist05BWReferences.Add(new Functionlist05BWReference
                        {
                            Name = fc0002,
                            Note = fc0054,
                            VDI_1_1 = fc0003,
                            VDI_1_2 = fc0004,
                            VDI_1_3 = fc0005,
                            VDI_1_4 = fc0006,
                            VDI_1_5 = fc0007,
                            VDI_2_1 = fc0008,
                            VDI_2_2 = fc0009,
                            VDI_2_3 = fc0010,
                            VDI_2_4 = fc0011,
                            VDI_2_5 = fc0012,
                            VDI_3_1 = fc0013,
                            VDI_3_2 = fc0014,
                            VDI_3_3 = fc0015,
                            VDI_3_4 = fc0016,
                            VDI_3_5 = fc0017,
                            VDI_3_6 = fc0018,
                            VDI_4_1 = fc0019,
                            VDI_4_2 = fc0020,
                            VDI_4_3 = fc0021,
                            VDI_4_4 = fc0022,
                            VDI_4_5 = fc0023,
                            VDI_5_1 = fc0024,
                            VDI_5_2 = fc0025,
                            VDI_5_3 = fc0026,
                            VDI_5_4 = fc0027,
                            VDI_5_5 = fc0028,
                            VDI_5_6 = fc0029,
                            VDI_5_7 = fc0030,
                            VDI_5_8 = fc0031,
                            VDI_6_1 = fc0032,
                            VDI_6_2 = fc0033,
                            VDI_6_3 = fc0034,
                            VDI_6_4 = fc0035,
                            VDI_6_5 = fc0036,
                            VDI_6_6 = fc0037,
                            VDI_6_7 = fc0038,
                            VDI_6_8 = fc0039,
                            VDI_6_9 = fc0040,
                            VDI_6_10 = fc0042,
                            VDI_6_11 = fc0043,
                            VDI_6_12 = fc0044,
                            VDI_6_13 = fc0045,
                            VDI_7_1 = fc0046,
                            VDI_7_2 = fc0047,
                            VDI_7_3 = fc0048,
                            VDI_7_4 = fc0049,
                            VDI_8_1 = fc0050,
                            VDI_8_2 = fc0051,
                            VDI_8_3 = fc0052,
                            VDI_8_4 = fc0053,
                            VDI_1_6 = fc0055,
                            VDI_1_7 = fc0056,
                            VDI_1_8 = fc0057,
                            VDI_1_9 = fc0058,
                            VDI_1_10 = fc0059,
                            VDI_1_11 = fc0060,
                            VDI_3_7 = fc0061,
                            VDI_3_8 = fc0062,
                            VDI_3_9 = fc0063,
                            VDI_3_10 = fc0064,
                            VDI_3_11 = fc0065,
                            VDI_3_12 = fc0066,
                            VDI_6_14 = fc0067,
                            VDI_6_15 = fc0068,
                            VDI_6_16 = fc0069,
                            VDI_6_17 = fc0070,
                            VDI_6_18 = fc0071,
                            VDI_7_5 = fc0072,
                            VDI_7_6 = fc0073,
                            VDI_7_7 = fc0074,
                            VDI_7_8 = fc0075,
                            VDI_7_9 = fc0076,
                            VDI_7_10 = fc0077,
                            VDI_7_11 = fc0078,
                            VDI_7_12 = fc0079,
                            VDI_7_13 = fc0080,
                            VDI_7_14 = fc0081,
                            VDI_7_15 = fc0082,
                            VDI_7_16 = fc0083,
                            VDI_7_17 = fc0084,
                            VDI_7_18 = fc0085,
                            VDI_7_19 = fc0086,
                            VDI_7_20 = fc0087,
                            VDI_7_21 = fc0088,
                            VDI_7_22 = fc0089,
                            VDI_7_23 = fc0090,
                            VDI_7_24 = fc0091,
                            VDI_7_25 = fc0092,
                            VDI_7_26 = fc0093,
                            VDI_7_27 = fc0094,
                            VDI_7_28 = fc0095,
                            VDI_7_29 = fc0096,
                            VDI_7_30 = fc0097,
                            VDI_7_31 = fc0098,
                            VDI_7_32 = fc0099,
                            VDI_7_33 = fc0100,
                            VDI_7_34 = fc0101,
                            VDI_7_35 = fc0102,

                        });
                        // A filled row clears the run of empty rows. This is why five empty rows
                        // have to be consecutive to stop the scan; empty rows split up by data
                        // never add up.
                        row_count = 0;
                    }
                    else
                    {
                        // Counts this row toward the stop condition. It does not move to the next
                        // row; the count++ below does that for both branches.
                        row_count++;
                    };
                    // Moves to the next sheet row whether or not this one was used. Without this
                    // step the same row would be read on every pass.
                    count++;
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows the caught exception with its original stack trace.
                // Records already gathered in the list are dropped with it, and the caller gets no
                // partial result.
                throw;
            }
            // The list is returned only after a normal stop; an error reaches the caller instead.
            return functionlist05BWReferences;
        }
    }
}
