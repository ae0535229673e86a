/*
 * Reads a 2021-format function list from a spreadsheet, and declares the record types and
 * per-instance lists for 2005- and 2021-format lists. The static reader opens a workbook with
 * Spire.Xls and walks the FL2021 sheet row by row from row 6. Each row with text in column A
 * becomes a Functionlist21Reference filled from columns C through BF. Reading stops once five rows
 * in a row have an empty column A. The reader shares no state with the instance: it does not touch
 * the converter, key or page fields, and does not fill the six F_List properties, which start out
 * as empty lists.
 */
using Forms = System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Windows;
using Spire.Doc;
using Spire.Xls;
using BELDANOR.Converters;
using System.ComponentModel;
using System.Windows.Controls;
using Document = Spire.Doc.Document;
using Worksheet = Spire.Xls.Worksheet;
using Newtonsoft.Json;
using System.Xml.Linq;
using BELDANOR.QUAVOLIA.References;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        #region Evaluate ===========================================================================


        #endregion
        #region Load =============================================================================================
        /// <summary>
        /// These fields are created along with the object, so every instance has its own
        /// converter, key object and page list.
        /// </summary>
        private BELDANOR.Converters.LanguageConverter if_languageConverter = new BELDANOR.Converters.LanguageConverter();
        /// <summary>
        /// The key object is created here with its parameterless constructor and is not replaced
        /// anywhere in this code.
        /// </summary>
        private IF_KEY if_key = new IF_KEY();
        /// <summary>
        /// The page list starts empty; nothing in this code adds to it or reads from it.
        /// </summary>
        private List<ProjectPage> FL_Pages = new List<ProjectPage>();
        #endregion
        #region Get Local Liste des positions =============================================================================
        /// <summary>
        /// Six list properties are split by source (local, server, project) and by format. The 2005
        /// lists hold F_List_2005 records and the 2021 lists hold F_List_2021 records. Each starts
        /// as an empty list, so a fresh instance never exposes null here unless a caller assigns
        /// null through the public setter. Get_QUAVOLIA_Data_2021 returns Functionlist21Reference
        /// objects rather than F_List_2021, so its result cannot be stored in these lists without
        /// conversion.
        /// </summary>
        public List<F_List_2005> G_Local_F_List_2005 { get; set; } = new List<F_List_2005>();
        public List<F_List_2021> G_Local_F_List_2021 { get; set; } = new List<F_List_2021>();
        /// <summary>
        /// The server lists mirror the local ones in type, one for each format.
        /// </summary>
        public List<F_List_2005> G_Server_F_List_2005 { get; set; } = new List<F_List_2005>();
        public List<F_List_2021> G_Server_F_List_2021 { get; set; } = new List<F_List_2021>();
        /// <summary>
        /// The project lists follow the same pairing as the local and server lists.
        /// </summary>
        public List<F_List_2005> G_Project_F_List_2005 { get; set; } = new List<F_List_2005>();
        public List<F_List_2021> G_Project_F_List_2021 { get; set; } = new List<F_List_2021>();

        /// <summary>
        /// Returns one record per named row of the FL2021 sheet, in sheet order. The row number is
        /// i + j, where i fixes the first data row at 6 and j advances one row per pass. Rows above
        /// 6 are never read. The method is static and needs no instance, so it can be called before
        /// any of the lists or fields are set up.
        /// </summary>
        public static List<Functionlist21Reference> Get_QUAVOLIA_Data_2021(string path)
        {
            // The result list is built up row by row and returned as is. It is empty when the
            // first five rows from row 6 all have a blank column A.
            var datanow = new List<Functionlist21Reference>();
            try
            {
                // The workbook is loaded from the path as given. A missing or unreadable file is
                // passed on to the caller by the catch below.
                Workbook wb = new Workbook();
                // The path is passed straight to Spire.Xls with no checks or normalisation here,
                // so a relative path resolves against the process working directory.
                wb.LoadFromFile(path);
                // Formulas are calculated before any cell is read, so DisplayedText of a formula
                // cell gives its computed result as formatted text rather than a stale or empty
                // value.
                wb.CalculateAllValue();
                // The sheet is looked up by the fixed name FL2021. If it is not found, or the file
                // cannot be loaded, the failure is passed on to the caller by the catch below.
                Worksheet sheet = wb.Worksheets["FL2021"];
               
                // j is the offset from the first data row, so the cell address for a pass is the
                // column letter followed by 6 + j, giving "A6", "A7" and so on.
                int j = 0;
                int i = 6;
                // l counts consecutive rows with an empty column A and ends the loop at 5. For
                // example, with names in rows 6 and 7 and rows 8 to 12 blank, l goes 0, 0, 1, 2,
                // 3, 4, 5. Row 12 is the last one read and the method returns two records. A gap
                // of up to four blank rows between named rows is skipped without ending the read.
                int l = 0;
                while (l < 5)
                {
                    // Name is reset to empty on every pass, so a row whose column A has null text
                    // counts as empty rather than reusing the previous row's name.
                    String Name = "";
                   
                        // Every field starts as an empty string and is overwritten only when its
                        // cell's DisplayedText is non-null. The record therefore never carries
                        // null in Name, Note or any VDI field.
                        String VDI_1_1_1 = "";
                        String VDI_1_1_2 = "";
                        String VDI_1_1_3 = "";
                        String VDI_1_1_4 = "";
                        String VDI_1_2_1 = "";
                        String VDI_1_2_2 = "";
                        String VDI_1_3_1 = "";
                        String VDI_1_3_2 = "";
                        String VDI_1_3_3 = "";
                        String VDI_1_3_4 = "";
                        String VDI_1_3_5 = "";
                        String VDI_2_1_1 = "";
                        String VDI_2_1_2 = "";
                        String VDI_2_2_1 = "";
                        String VDI_2_2_2 = "";
                        String VDI_2_2_3 = "";
                        String VDI_2_2_4 = "";
                        String VDI_2_2_5 = "";
                        String VDI_2_2_6 = "";
                        String VDI_2_2_7 = "";
                        String VDI_2_2_8 = "";
                        String VDI_2_2_9 = "";
                        String VDI_2_2_10 = "";
                        String VDI_2_2_11 = "";
                        String VDI_2_2_12 = "";
                        String VDI_2_3_1 = "";
                        String VDI_2_3_2 = "";
                        String VDI_2_3_3 = "";
                        String VDI_2_3_4 = "";
                        String VDI_2_3_5 = "";
                        String VDI_2_3_6 = "";
                        String VDI_2_3_7 = "";
                        String VDI_2_3_8 = "";
                        String VDI_2_3_9 = "";
                        String VDI_2_4_1 = "";
                        String VDI_2_4_2 = "";
                        String VDI_2_4_3 = "";
                        String VDI_2_4_4 = "";
                        String VDI_2_4_5 = "";
                        String VDI_2_5_1 = "";
                        String VDI_2_5_2 = "";
                        String VDI_2_5_3 = "";
                        String VDI_2_5_4 = "";
                        String VDI_2_6_1 = "";
                        String VDI_2_6_2 = "";
                        String VDI_2_6_3 = "";
                        String VDI_2_6_4 = "";
                        String VDI_2_6_5 = "";
                        String VDI_2_7_1 = "";
                        String VDI_3_1_1 = "";
                        String VDI_3_1_2 = "";
                        String VDI_3_1_3 = "";
                        String VDI_3_1_4 = "";
                        String VDI_3_1_5 = "";
                    // VDI_3_1_6 and Note complete the 56 values read per row, from column C to
                    // column BF.
                    String VDI_3_1_6 = "";
                    String Note = "";
                    // Column A holds the row's name and decides whether the row is a record at
                    // all. The address is rebuilt from i + j for each cell read, the same as in
                    // every later column read.
                    if (sheet.Range["A" + (i+j).ToString()].DisplayedText != null) { Name = sheet.Range["A" + (i + j).ToString()].DisplayedText; }
                        // Any non-empty text counts as a name, including whitespace alone, since
                        // only the length is tested. A row with text in other columns but nothing
                        // in column A is treated as blank and counts toward the five-row stop.
                        if (Name.Length > 0)
                        {


                        // Column B is not read. Columns C through M fill the eleven VDI_1 fields
                        // in order: four for 1_1, two for 1_2 and five for 1_3.
                        if (sheet.Range["C" + (i + j).ToString()].DisplayedText != null) { VDI_1_1_1 = sheet.Range["C" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["D" + (i + j).ToString()].DisplayedText != null) { VDI_1_1_2 = sheet.Range["D" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["E" + (i + j).ToString()].DisplayedText != null) { VDI_1_1_3 = sheet.Range["E" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["F" + (i + j).ToString()].DisplayedText != null) { VDI_1_1_4 = sheet.Range["F" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["G" + (i + j).ToString()].DisplayedText != null) { VDI_1_2_1 = sheet.Range["G" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["H" + (i + j).ToString()].DisplayedText != null) { VDI_1_2_2 = sheet.Range["H" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["I" + (i + j).ToString()].DisplayedText != null) { VDI_1_3_1 = sheet.Range["I" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["J" + (i + j).ToString()].DisplayedText != null) { VDI_1_3_2 = sheet.Range["J" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["K" + (i + j).ToString()].DisplayedText != null) { VDI_1_3_3 = sheet.Range["K" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["L" + (i + j).ToString()].DisplayedText != null) { VDI_1_3_4 = sheet.Range["L" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["M" + (i + j).ToString()].DisplayedText != null) { VDI_1_3_5 = sheet.Range["M" + (i + j).ToString()].DisplayedText; }
                        // Columns N through AY fill the 38 VDI_2 fields in order. Groups 2_1 to
                        // 2_7 take 2, 12, 9, 5, 4, 5 and 1 columns. Inserting or removing a sheet
                        // column shifts every mapping after it, because the letters are fixed
                        // here.
                        if (sheet.Range["N" + (i + j).ToString()].DisplayedText != null) { VDI_2_1_1 = sheet.Range["N" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["O" + (i + j).ToString()].DisplayedText != null) { VDI_2_1_2 = sheet.Range["O" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["P" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_1 = sheet.Range["P" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["Q" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_2 = sheet.Range["Q" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["R" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_3 = sheet.Range["R" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["S" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_4 = sheet.Range["S" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["T" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_5 = sheet.Range["T" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["U" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_6 = sheet.Range["U" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["V" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_7 = sheet.Range["V" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["W" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_8 = sheet.Range["W" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["X" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_9 = sheet.Range["X" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["Y" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_10 = sheet.Range["Y" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["Z" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_11 = sheet.Range["Z" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AA" + (i + j).ToString()].DisplayedText != null) { VDI_2_2_12 = sheet.Range["AA" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AB" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_1 = sheet.Range["AB" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AC" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_2 = sheet.Range["AC" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AD" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_3 = sheet.Range["AD" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AE" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_4 = sheet.Range["AE" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AF" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_5 = sheet.Range["AF" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AG" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_6 = sheet.Range["AG" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AH" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_7 = sheet.Range["AH" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AI" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_8 = sheet.Range["AI" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AJ" + (i + j).ToString()].DisplayedText != null) { VDI_2_3_9 = sheet.Range["AJ" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AK" + (i + j).ToString()].DisplayedText != null) { VDI_2_4_1 = sheet.Range["AK" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AL" + (i + j).ToString()].DisplayedText != null) { VDI_2_4_2 = sheet.Range["AL" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AM" + (i + j).ToString()].DisplayedText != null) { VDI_2_4_3 = sheet.Range["AM" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AN" + (i + j).ToString()].DisplayedText != null) { VDI_2_4_4 = sheet.Range["AN" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AO" + (i + j).ToString()].DisplayedText != null) { VDI_2_4_5 = sheet.Range["AO" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AP" + (i + j).ToString()].DisplayedText != null) { VDI_2_5_1 = sheet.Range["AP" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AQ" + (i + j).ToString()].DisplayedText != null) { VDI_2_5_2 = sheet.Range["AQ" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AR" + (i + j).ToString()].DisplayedText != null) { VDI_2_5_3 = sheet.Range["AR" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AS" + (i + j).ToString()].DisplayedText != null) { VDI_2_5_4 = sheet.Range["AS" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AT" + (i + j).ToString()].DisplayedText != null) { VDI_2_6_1 = sheet.Range["AT" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AU" + (i + j).ToString()].DisplayedText != null) { VDI_2_6_2 = sheet.Range["AU" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AV" + (i + j).ToString()].DisplayedText != null) { VDI_2_6_3 = sheet.Range["AV" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AW" + (i + j).ToString()].DisplayedText != null) { VDI_2_6_4 = sheet.Range["AW" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AX" + (i + j).ToString()].DisplayedText != null) { VDI_2_6_5 = sheet.Range["AX" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["AY" + (i + j).ToString()].DisplayedText != null) { VDI_2_7_1 = sheet.Range["AY" + (i + j).ToString()].DisplayedText; }
                        // Columns AZ through BE fill the six VDI_3_1 fields.
                        if (sheet.Range["AZ" + (i + j).ToString()].DisplayedText != null) { VDI_3_1_1 = sheet.Range["AZ" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["BA" + (i + j).ToString()].DisplayedText != null) { VDI_3_1_2 = sheet.Range["BA" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["BB" + (i + j).ToString()].DisplayedText != null) { VDI_3_1_3 = sheet.Range["BB" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["BC" + (i + j).ToString()].DisplayedText != null) { VDI_3_1_4 = sheet.Range["BC" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["BD" + (i + j).ToString()].DisplayedText != null) { VDI_3_1_5 = sheet.Range["BD" + (i + j).ToString()].DisplayedText; }
                        if (sheet.Range["BE" + (i + j).ToString()].DisplayedText != null) { VDI_3_1_6 = sheet.Range["BE" + (i + j).ToString()].DisplayedText;}
                        // Column BF, the column right after the last VDI field, holds the row's
                        // free-text note.
                        if (sheet.Range["BF" + (i + j).ToString()].DisplayedText != null) { Note = sheet.Range["BF" + (i + j).ToString()].DisplayedText; }


                        // The record is built with a target-typed new, so its type comes from the
                        // list element, Functionlist21Reference. Each property takes the string
                        // read above, or an empty string for a blank cell.
                        datanow.Add(new(){  

                            Name = Name,
                            Note = Note,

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
                            VDI_3_1_6 = VDI_3_1_6,
                        });


                        // A named row resets the blank-row count, so the five-row stop only
                        // applies to blank rows that come one after another.
                        l = 0;


                    }
                    else { l++; }
                    // The row offset advances on every pass, named or blank, so each row is
                    // visited exactly once and the loop always moves down the sheet.
                    j++;
                }

            }
            catch (System.Exception) { 
                // A bare throw passes the original exception to the caller with its stack trace,
                // so a load or sheet-lookup failure surfaces there unchanged and no partial list
                // is returned.
                throw;
            }
            // Reached only when the loop ends normally, after five consecutive blank rows.
            return datanow;
        }

        #endregion
        /// <summary>
        /// Record for a 2005-format function list row. It has a name, a description, and string
        /// fields keyed by two-part VDI numbers. All properties are plain auto-properties with no
        /// defaults, so an instance built with new holds null in every field until it is assigned.
        /// </summary>
        public class F_List_2005
        {
            /// <summary>
            /// Name and Description are declared on both record types, while the sheet reader above
            /// fills Name and Note on its own record type.
            /// </summary>
            public String Name { get; set; }
            public String Description { get; set; }

            /// <summary>
            /// Fields of groups 1 to 8 with their first members: 1_1 to 1_5, 2_1 to 2_5, 3_1 to
            /// 3_6, 4_1 to 4_5, 5_1 to 5_8, 6_1 to 6_13, 7_1 to 7_4 and 8_1 to 8_4.
            /// </summary>
            public String VDI_1_1 { get; set; }
            public String VDI_1_2 { get; set; }
            public String VDI_1_3 { get; set; }
            public String VDI_1_4 { get; set; }
            public String VDI_1_5 { get; set; }
            public String VDI_2_1 { get; set; }
            public String VDI_2_2 { get; set; }
            public String VDI_2_3 { get; set; }
            public String VDI_2_4 { get; set; }
            public String VDI_2_5 { get; set; }
            public String VDI_3_1 { get; set; }
            public String VDI_3_2 { get; set; }
            public String VDI_3_3 { get; set; }
            public String VDI_3_4 { get; set; }
            public String VDI_3_5 { get; set; }
            public String VDI_3_6 { get; set; }
            public String VDI_4_1 { get; set; }
            public String VDI_4_2 { get; set; }
            public String VDI_4_3 { get; set; }
            public String VDI_4_4 { get; set; }
            public String VDI_4_5 { get; set; }
            public String VDI_5_1 { get; set; }
            public String VDI_5_2 { get; set; }
            public String VDI_5_3 { get; set; }
            public String VDI_5_4 { get; set; }
            public String VDI_5_5 { get; set; }
            public String VDI_5_6 { get; set; }
            public String VDI_5_7 { get; set; }
            public String VDI_5_8 { get; set; }
            public String VDI_6_1 { get; set; }
            public String VDI_6_2 { get; set; }
            public String VDI_6_3 { get; set; }
            public String VDI_6_4 { get; set; }
            public String VDI_6_5 { get; set; }
            public String VDI_6_6 { get; set; }
            public String VDI_6_7 { get; set; }
            public String VDI_6_8 { get; set; }
            public String VDI_6_9 { get; set; }
            public String VDI_6_10 { get; set; }
            public String VDI_6_11 { get; set; }
            public String VDI_6_12 { get; set; }
            public String VDI_6_13 { get; set; }
            public String VDI_7_1 { get; set; }
            public String VDI_7_2 { get; set; }
            public String VDI_7_3 { get; set; }
            public String VDI_7_4 { get; set; }
            public String VDI_8_1 { get; set; }
            public String VDI_8_2 { get; set; }
            public String VDI_8_3 { get; set; }
            public String VDI_8_4 { get; set; }

			/// <summary>
			/// Further members of groups 1, 3, 6 and 7 come after group 8, so declaration order is
			/// not numeric order. Any code that walks these properties by reflection sees them in
			/// this order.
			/// </summary>
			public String VDI_1_6 { get; set; }
			public String VDI_1_7 { get; set; }
			public String VDI_1_8 { get; set; }
			public String VDI_1_9 { get; set; }
			public String VDI_1_10 { get; set; }
			public String VDI_1_11 { get; set; }

			/// <summary>
			/// VDI_3_7 to VDI_3_12 continue group 3 after VDI_3_6.
			/// </summary>
			public String VDI_3_7 { get; set; }
			public String VDI_3_8 { get; set; }
			public String VDI_3_9 { get; set; }
			public String VDI_3_10 { get; set; }
			public String VDI_3_11 { get; set; }
			public String VDI_3_12 { get; set; }

			/// <summary>
			/// VDI_6_14 to VDI_6_18 continue group 6 after VDI_6_13.
			/// </summary>
			public String VDI_6_14 { get; set; }
			public String VDI_6_15 { get; set; }
			public String VDI_6_16 { get; set; }
			public String VDI_6_17 { get; set; }
			public String VDI_6_18 { get; set; }

			/// <summary>
			/// VDI_7_5 to VDI_7_35 continue group 7 after VDI_7_4 and make it the largest group on
			/// this type.
			/// </summary>
			public String VDI_7_5 { get; set; }
			public String VDI_7_6 { get; set; }
			public String VDI_7_7 { get; set; }
			public String VDI_7_8 { get; set; }
			public String VDI_7_9 { get; set; }
			public String VDI_7_10 { get; set; }
			public String VDI_7_11 { get; set; }
			public String VDI_7_12 { get; set; }
			public String VDI_7_13 { get; set; }
			public String VDI_7_14 { get; set; }
			public String VDI_7_15 { get; set; }
			public String VDI_7_16 { get; set; }
			public String VDI_7_17 { get; set; }
			public String VDI_7_18 { get; set; }
			public String VDI_7_19 { get; set; }
			public String VDI_7_20 { get; set; }
			public String VDI_7_21 { get; set; }
			public String VDI_7_22 { get; set; }
			public String VDI_7_23 { get; set; }
			public String VDI_7_24 { get; set; }
			public String VDI_7_25 { get; set; }
			public String VDI_7_26 { get; set; }
			public String VDI_7_27 { get; set; }
			public String VDI_7_28 { get; set; }
			public String VDI_7_29 { get; set; }
			public String VDI_7_30 { get; set; }
			public String VDI_7_31 { get; set; }
			public String VDI_7_32 { get; set; }
			public String VDI_7_33 { get; set; }
			public String VDI_7_34 { get; set; }
			public String VDI_7_35 { get; set; }




		}
        public partial class F_List_2021
        {
            /// <summary>
            /// Record for a 2021-format row, declared partial so further members can be added in
            /// another declaration of the same class. Like the 2005 record, it has no defaults, so
            /// unassigned fields are null.
            /// </summary>
            public String Name { get; set; }
            public String Description { get; set; }

            /// <summary>
            /// The field names use three-part VDI keys and match the names the sheet reader fills
            /// on Functionlist21Reference, in the same order.
            /// </summary>
            public String VDI_1_1_1 { get; set; }
            public String VDI_1_1_2 { get; set; }
            public String VDI_1_1_3 { get; set; }
            public String VDI_1_1_4 { get; set; }
            public String VDI_1_2_1 { get; set; }
            public String VDI_1_2_2 { get; set; }
            public String VDI_1_3_1 { get; set; }
            public String VDI_1_3_2 { get; set; }
            public String VDI_1_3_3 { get; set; }
            public String VDI_1_3_4 { get; set; }
            public String VDI_1_3_5 { get; set; }
            public String VDI_2_1_1 { get; set; }
            public String VDI_2_1_2 { get; set; }
            public String VDI_2_2_1 { get; set; }
            public String VDI_2_2_2 { get; set; }
            public String VDI_2_2_3 { get; set; }
            public String VDI_2_2_4 { get; set; }
            public String VDI_2_2_5 { get; set; }
            public String VDI_2_2_6 { get; set; }
            public String VDI_2_2_7 { get; set; }
            public String VDI_2_2_8 { get; set; }
            public String VDI_2_2_9 { get; set; }
            public String VDI_2_2_10 { get; set; }
            public String VDI_2_2_11 { get; set; }
            public String VDI_2_2_12 { get; set; }
            public String VDI_2_3_1 { get; set; }
            public String VDI_2_3_2 { get; set; }
            public String VDI_2_3_3 { get; set; }
            public String VDI_2_3_4 { get; set; }
            public String VDI_2_3_5 { get; set; }
            public String VDI_2_3_6 { get; set; }
            public String VDI_2_3_7 { get; set; }
            public String VDI_2_3_8 { get; set; }
            public String VDI_2_3_9 { get; set; }
            public String VDI_2_4_1 { get; set; }
            public String VDI_2_4_2 { get; set; }
            public String VDI_2_4_3 { get; set; }
            public String VDI_2_4_4 { get; set; }
            public String VDI_2_4_5 { get; set; }
            public String VDI_2_5_1 { get; set; }
            public String VDI_2_5_2 { get; set; }
            public String VDI_2_5_3 { get; set; }
            public String VDI_2_5_4 { get; set; }
            public String VDI_2_6_1 { get; set; }
            public String VDI_2_6_2 { get; set; }
            public String VDI_2_6_3 { get; set; }
            public String VDI_2_6_4 { get; set; }
            public String VDI_2_6_5 { get; set; }
            public String VDI_2_7_1 { get; set; }
            /// <summary>
            /// Group 3 here has only VDI_3_1_1, and there is no Note property, while the sheet
            /// reader fills VDI_3_1_1 to VDI_3_1_6 and Note on its own record type.
            /// </summary>
            public String VDI_3_1_1 { get; set; }


        }

    }
}
