/*
 * Moves AMEV object data between in-memory reference lists and Excel workbooks through Spire.Xls.
 * ExportToExcel copies the bundled AmevObjects.xlsx template to a path the user picks and fills
 * one worksheet per object type from row 4. ImportFromExcel reads the same sheets and column
 * letters back and turns each row into a SqlItem10 through the reference's GetSql.
 * ExportTemplatesToExcel fills the Templates and BACtwin sheets of a second template from one
 * list. ImportConvertFromExcel merges continuation rows of a Templates sheet and writes the result
 * back into the same file. Every entry point asks for a file with a Windows Forms dialog, shows a
 * wait cursor while working and reports any exception in a CustomMessageBox rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Application = System.Windows.Application;
using Cursors = System.Windows.Input.Cursors;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;

using System.Windows.Forms;
using System.Windows.Threading;
using System.ComponentModel;
using Spire.Xls;
using Syncfusion.Windows.Controls.Input;
using BELDANOR.Helper;
using System.Windows.Controls;
using Syncfusion.Windows.Shared;
using BELDANOR.References.AmevBacTwin;
using BELDANOR.References.AmevBacTwin.AmevBacTwin;
using BELDANOR.Converters;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Static helper with no fields. Each public method opens its own workbook and shares only the
    /// private GetCellValue reader with the others, so the methods can be called in any order and
    /// keep no state between calls. All of them set the WPF Mouse.OverrideCursor and open modal
    /// dialogs, so they belong on the UI thread.
    /// </summary>
    public static class AmevHelper
    {
        #region AmevTwin

        /// <summary>
        /// Writes each list to its own worksheet of a copy of Templates/AmevObjects.xlsx. Element i
        /// of a list becomes sheet row 4 + i, and every property goes into a fixed column through
        /// RichText.Text, so values are stored as the strings the properties hold. The lists are
        /// only read, never changed. A null list for any sheet written below throws on Count, and
        /// that exception ends in the error box like any other failure. The method returns nothing,
        /// and cancelling the dialog or a missing template simply ends it.
        /// </summary>
        public static void ExportToExcel(List<AmevTemplateReference> _shareReferenceAmevTemplate, List<AmevAiReference> _shareReferenceAmevAi, List<AmevAoAvReference> _shareReferenceAmevAoAv, List<AmevBiReference> _shareReferenceAmevBi, List<AmevBoBvReference> _shareReferenceAmevBoBv, List<AmevCalReference> _shareReferenceAmevCal, List<AmevDevReference> _shareReferenceAmevDev, List<AmevEeReference> _shareReferenceAmevEe, List<AmevLpReference> _shareReferenceAmevLp, List<AmevMiReference> _shareReferenceAmevMi, List<AmevMoMvReference> _shareReferenceAmevMoMv, List<AmevNcReference> _shareReferenceAmevNc, List<AmevSchReference> _shareReferenceAmevSch, List<AmevSvReference> _shareReferenceAmevSv, List<AmevTlReference> _shareReferenceAmevTl, List<AmevXxReference> _shareReferenceAmevXx) 
        {
            // The whole sequence of copy, fill, save and shell open sits inside this try. A locked
            // target file, a failed copy or a failed save therefore ends in the error message box
            // with the cursor reset, instead of reaching the caller.
            try
            {
                // The template path is built from the application's base directory rather than the
                // current working directory, so it resolves to a Templates folder beside the
                // executable no matter where the process was started.
                var templatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "AmevObjects.xlsx");
                var extension = Path.GetExtension(templatePath);

                // This stays empty unless the save dialog returns OK. The cancel path returns
                // before the variable is used.
                var exportPath = "";

                // Without the template there is nothing to copy, so the method ends silently: no
                // dialog, no message and no file is created.
                if (!File.Exists(templatePath))
                {
                    return;
                }

                // The dialog suggests AmevObjects.xlsx. DefaultExt appends .xlsx to a name typed
                // without an extension. RestoreDirectory puts the process's current directory back
                // after the dialog closes, so later relative paths in the program are not moved to
                // the folder the user browsed to.
                var fileDialog = new SaveFileDialog
                {
                    Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx",
                    Title = "Export",
                    FilterIndex = 1,
                    DefaultExt = ".xlsx",
                    FileName = "AmevObjects",
                    RestoreDirectory = true
                };

                // Any result other than OK, such as Cancel or closing the dialog, leaves the
                // method here. This happens before the wait cursor is set, so no cursor reset is
                // needed on this path.
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    exportPath = fileDialog.FileName;
                }
                else
                {
                    return;
                }
                // The wait cursor is shown only once a target is known. Both the normal end of the
                // try and the catch block set it back to null.
                Mouse.OverrideCursor = Cursors.Wait;
                // File.Copy without its overwrite flag throws when the target exists, so a file
                // the user chose to replace is deleted first. If that file is open in another
                // program, the delete throws and the user sees the error box.
                if (File.Exists(exportPath))
                {
                    File.Delete(exportPath);
                }

                // All writes go to a copy, so the bundled template is never changed. The copy
                // carries the template's header rows, formatting and formulas, and only the data
                // cells are filled afterwards.
                File.Copy(templatePath, exportPath);
                // Rows 1 to 3 are left for the template's headers, and data starts at row 4. The
                // same value is assigned again before every sheet block below, so each sheet
                // starts at row 4 independently of how many rows the previous sheet used.
                int startRow = 4;

                // One workbook object is loaded from the copied file, and all sheets are filled in
                // memory. Nothing reaches disk until SaveToFile near the end, so an exception
                // midway leaves the copy on disk as the unfilled template.
                var xlsWorkbook = new Workbook();
                xlsWorkbook.LoadFromFile(exportPath);
                // Sheets are fetched by name. Each block therefore depends on the template holding
                // a worksheet with exactly that name, here Templates.
                Worksheet sheet = xlsWorkbook.Worksheets["Templates"];

                #region Templates

                // Element i goes to row 4 + i. For example, the third element (i = 2) fills A6 to
                // G6. Columns A to G receive number, function, uid, trade, name, description and
                // links, the same letters ImportFromExcel reads back.
                for (int i = 0; i < _shareReferenceAmevTemplate.Count; i++)
                {
                    // nextRow is computed once per element and turned into text for each cell
                    // address, such as "A4", "B4" and so on for i = 0.
                    int nextRow = startRow + i;
                    // Setting RichText.Text replaces any text the template copy had in that cell.
                    // Rows beyond the list's length are not touched and keep whatever the template
                    // contains.
                    sheet.Range[ "A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectNumber;
                    sheet.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectFunction;
                    sheet.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectUid;
                    sheet.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectTrade;
                    sheet.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectName;
                    sheet.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectDescription;
                    sheet.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectLinks;
                }

                #endregion

                #region AmevAi

                // The AI sheet keeps the four identifying columns A to D first, the five
                // ObjectBacs_ values in E to I, and the object properties from J to AK.
                Worksheet sheet_Ai = xlsWorkbook.Worksheets["AI"];
                startRow = 4;

                // Rows are written in list order without gaps, so a list of n items fills rows 4
                // to n + 3. An empty list leaves the sheet exactly as the template has it.
                for (int i = 0; i < _shareReferenceAmevAi.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Ai.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectNumber;
                    sheet_Ai.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectUid;
                    sheet_Ai.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectTemplate;
                    sheet_Ai.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectComment;

                    sheet_Ai.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectName;
                    sheet_Ai.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectDescription;
                    sheet_Ai.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectApplication;
                    sheet_Ai.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectStatusFlags;
                    sheet_Ai.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventState;
                    sheet_Ai.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectReliability;
                    sheet_Ai.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectOutOfService;
                    sheet_Ai.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectUnits;
                    sheet_Ai.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectMinPresValue;
                    sheet_Ai.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectMaxPresValue;
                    sheet_Ai.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectResolution;
                    // The event-related columns from V to AK come in the same relative order on
                    // most object sheets, although the starting letter differs per sheet.
                    sheet_Ai.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectCOVIncrement;
                    sheet_Ai.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectTimeDelay;
                    sheet_Ai.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectNotificationClass;
                    sheet_Ai.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectLowLimit;
                    sheet_Ai.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectHighLimit;
                    sheet_Ai.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectDeadband;
                    sheet_Ai.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectLimitEnable;
                    sheet_Ai.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventEnable;
                    sheet_Ai.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectNotifyType;
                    sheet_Ai.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventTimeStamps;
                    sheet_Ai.Range["AE" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventMessageTexts;
                    sheet_Ai.Range["AF" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventMessageTextsConfig;
                    sheet_Ai.Range["AG" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventDetectionEnable;
                    sheet_Ai.Range["AH" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventAlgorithmInhibit;
                    sheet_Ai.Range["AI" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Ai.Range["AJ" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectTimeDelayNormal;
                    sheet_Ai.Range["AK" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectReliabilityEvaluationInhibit;

                    // These ObjectBacs_ cells are assigned after the properties but sit to their
                    // left on the sheet. Every assignment targets a different cell, so the order
                    // of the statements has no effect on the result.
                    sheet_Ai.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectBacs_1_1_1;
                    sheet_Ai.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectBacs_2_2_1;
                    sheet_Ai.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectBacs_3_1_1;
                    sheet_Ai.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectBacs_3_1_3;
                    sheet_Ai.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAi[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevAo_Av

                // AO_AV has eight ObjectBacs_ columns, E to L, so its property block starts later,
                // at M, and runs to AP. Compared with AI it adds ObjectRelinquishDefault at X and
                // ObjectCurrentCommandPriority at AP.
                Worksheet sheet_Av = xlsWorkbook.Worksheets["AO_AV"];
                startRow = 4;

                // Same row rule as the other sheets: element i lands on row 4 + i, so a list of
                // three items fills rows 4, 5 and 6.
                for (int i = 0; i < _shareReferenceAmevAoAv.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Av.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectNumber;
                    sheet_Av.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectUid;
                    sheet_Av.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectTemplate;
                    sheet_Av.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectComment;

                    // Because E to L hold the eight ObjectBacs_ values, name and description begin
                    // at M and N on this sheet, three columns further right than on AI.
                    sheet_Av.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectName;
                    sheet_Av.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectDescription;
                    sheet_Av.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectApplication;
                    sheet_Av.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectStatusFlags;
                    sheet_Av.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventState;
                    sheet_Av.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectReliability;
                    sheet_Av.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectOutOfService;
                    sheet_Av.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectUnits;
                    sheet_Av.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectMinPresValue;
                    sheet_Av.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectMaxPresValue;
                    sheet_Av.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectResolution;
                    // ObjectRelinquishDefault is placed between resolution and COV increment,
                    // which shifts every later column by one compared with the AI layout.
                    sheet_Av.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectRelinquishDefault;
                    sheet_Av.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectCOVIncrement;
                    sheet_Av.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectTimeDelay;
                    sheet_Av.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectNotificationClass;
                    sheet_Av.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectLowLimit;
                    sheet_Av.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectHighLimit;
                    sheet_Av.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectDeadband;
                    sheet_Av.Range["AE" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectLimitEnable;
                    sheet_Av.Range["AF" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventEnable;
                    sheet_Av.Range["AG" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectNotifyType;
                    sheet_Av.Range["AH" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventTimeStamps;
                    sheet_Av.Range["AI" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventMessageTexts;
                    sheet_Av.Range["AJ" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventMessageTextsConfig;
                    sheet_Av.Range["AK" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventDetectionEnable;
                    sheet_Av.Range["AL" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventAlgorithmInhibit;
                    sheet_Av.Range["AM" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Av.Range["AN" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectTimeDelayNormal;
                    sheet_Av.Range["AO" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectReliabilityEvaluationInhibit;
                    sheet_Av.Range["AP" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectCurrentCommandPriority;

                    // Eight ObjectBacs_ values fill E to L. Adding or removing one would shift the
                    // whole property block starting at M, and ImportFromExcel reads these exact
                    // letters.
                    sheet_Av.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_1_1_3;
                    sheet_Av.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_1_2_1;
                    sheet_Av.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_2_2_1;
                    sheet_Av.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_2_2_2;
                    sheet_Av.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_2_2_3;
                    sheet_Av.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_3_1_1;
                    sheet_Av.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_3_1_3;
                    sheet_Av.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevAoAv[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevBi

                // BI uses the same E to I ObjectBacs_ layout as AI. In place of units, limits and
                // deadband it stores polarity, inactive and active texts, change-of-state count,
                // elapsed active time and alarm value, and it ends at AH.
                Worksheet sheet_Bi = xlsWorkbook.Worksheets["BI"];
                startRow = 4;

                // One row per element from row 4. The loop stops at the list's Count, so no
                // trailing rows are cleared.
                for (int i = 0; i < _shareReferenceAmevBi.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Bi.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectNumber;
                    sheet_Bi.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectUid;
                    sheet_Bi.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectTemplate;
                    sheet_Bi.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectComment;

                    sheet_Bi.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectName;
                    sheet_Bi.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectDescription;
                    sheet_Bi.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectApplication;
                    sheet_Bi.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectStatusFlags;
                    sheet_Bi.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventState;
                    sheet_Bi.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectReliability;
                    sheet_Bi.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectOutOfService;
                    // Polarity and the two state texts occupy Q to S, the place that units and
                    // present-value limits take on the AI sheet.
                    sheet_Bi.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectPolarity;
                    sheet_Bi.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectInactiveText;
                    sheet_Bi.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectActiveText;
                    sheet_Bi.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectChangeOfStateCount;
                    sheet_Bi.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectElapsedActiveTime;
                    sheet_Bi.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectTimeDelay;
                    sheet_Bi.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectNotificationClass;
                    sheet_Bi.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectAlarmValue;
                    sheet_Bi.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventEnable;
                    sheet_Bi.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectNotifyType;
                    sheet_Bi.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventTimeStamps;
                    sheet_Bi.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventMessageTexts;
                    sheet_Bi.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventMessageTextsConfig;
                    sheet_Bi.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventDetectionEnable;
                    sheet_Bi.Range["AE" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventAlgorithmInhibit;
                    sheet_Bi.Range["AF" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Bi.Range["AG" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectTimeDelayNormal;
                    sheet_Bi.Range["AH" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectReliabilityEvaluationInhibit;

                    sheet_Bi.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectBacs_1_1_2;
                    sheet_Bi.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectBacs_2_2_1;
                    sheet_Bi.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectBacs_3_1_1;
                    sheet_Bi.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectBacs_3_1_3;
                    sheet_Bi.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBi[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevBo_Bv

                // BO_BV has seven ObjectBacs_ columns, E to K, so its properties start at L and
                // end at AO. Compared with BI it adds ObjectMininumOffTime, ObjectMininumOnTime,
                // ObjectRelinquishDefault, ObjectFeedbackValue and ObjectCurrentCommandPriority.
                Worksheet sheet_Bv = xlsWorkbook.Worksheets["BO_BV"];
                startRow = 4;

                // Element i again goes to row 4 + i. For example, an eleven-item list fills rows 4
                // to 14.
                for (int i = 0; i < _shareReferenceAmevBoBv.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Bv.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectNumber;
                    sheet_Bv.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectUid;
                    sheet_Bv.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectTemplate;
                    sheet_Bv.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectComment;

                    sheet_Bv.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectName;
                    sheet_Bv.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectDescription;
                    sheet_Bv.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectApplication;
                    sheet_Bv.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectStatusFlags;
                    sheet_Bv.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventState;
                    sheet_Bv.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectReliability;
                    sheet_Bv.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectOutOfService;
                    sheet_Bv.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectPolarity;
                    sheet_Bv.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectInactiveText;
                    sheet_Bv.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectActiveText;
                    sheet_Bv.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectChangeOfStateCount;
                    sheet_Bv.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectElapsedActiveTime;
                    // The two minimum-time properties at X and Y keep their spelling as declared
                    // on the reference type, and ImportFromExcel uses the same property names.
                    sheet_Bv.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectMininumOffTime;
                    sheet_Bv.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectMininumOnTime;
                    sheet_Bv.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectRelinquishDefault;
                    sheet_Bv.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectTimeDelay;
                    sheet_Bv.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectNotificationClass;
                    sheet_Bv.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectAlarmValue;
                    sheet_Bv.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectFeedbackValue;
                    sheet_Bv.Range["AE" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventEnable;
                    sheet_Bv.Range["AF" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectNotifyType;
                    sheet_Bv.Range["AG" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventTimeStamps;
                    sheet_Bv.Range["AH" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventMessageTexts;
                    sheet_Bv.Range["AI" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventMessageTextsConfig;
                    sheet_Bv.Range["AJ" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventDetectionEnable;
                    sheet_Bv.Range["AK" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventAlgorithmInhibit;
                    sheet_Bv.Range["AL" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Bv.Range["AM" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectTimeDelayNormal;
                    sheet_Bv.Range["AN" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectReliabilityEvaluationInhibit;
                    sheet_Bv.Range["AO" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectCurrentCommandPriority;

                    // Seven ObjectBacs_ values in E to K. The layout matches MO_MV, which uses the
                    // same seven columns with ObjectBacs_1_1_2 in place of ObjectBacs_1_1_4.
                    sheet_Bv.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectBacs_1_1_4;
                    sheet_Bv.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectBacs_1_2_2;
                    sheet_Bv.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectBacs_2_2_1;
                    sheet_Bv.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectBacs_2_2_4;
                    sheet_Bv.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectBacs_3_1_1;
                    sheet_Bv.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectBacs_3_1_3;
                    sheet_Bv.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevBoBv[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevCal

                Worksheet sheet_Cal = xlsWorkbook.Worksheets["CAL"];
                startRow = 4;

                // Each calendar entry takes one row from row 4. With its twelve written columns,
                // every row spans only A to L.
                for (int i = 0; i < _shareReferenceAmevCal.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Cal.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectNumber;
                    sheet_Cal.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectUid;
                    sheet_Cal.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectTemplate;
                    sheet_Cal.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectComment;

                    sheet_Cal.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectName;
                    sheet_Cal.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectDescription;
                    sheet_Cal.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectApplication;
                    sheet_Cal.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectDateList;

                    sheet_Cal.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectBacs_1_3_2;
                    sheet_Cal.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectBacs_3_1_1;
                    sheet_Cal.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectBacs_3_1_3;
                    sheet_Cal.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevCal[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevDev

                // DEV has five ObjectBacs_ columns in E to I, including ObjectBacs_Remarks. Its
                // device-level properties run from J to Z and, unlike most sheets, include no
                // application, status flags or reliability columns.
                Worksheet sheet_Dev = xlsWorkbook.Worksheets["DEV"];
                startRow = 4;

                // Rows follow the list order from row 4, as on every other sheet.
                for (int i = 0; i < _shareReferenceAmevDev.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Dev.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectNumber;
                    sheet_Dev.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectUid;
                    sheet_Dev.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectTemplate;
                    sheet_Dev.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectComment;

                    sheet_Dev.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectName;
                    sheet_Dev.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectDescription;
                    // L to Z hold location, protocol version and revision, supported services and
                    // object types, local time and date, UTC offset, synchronisation recipients
                    // and intervals, and the frame limits.
                    sheet_Dev.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectLocation;
                    sheet_Dev.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectProtocolVersion;
                    sheet_Dev.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectProtocolRevision;
                    sheet_Dev.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectProtocolServicesSupported;
                    sheet_Dev.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectProtocolObjectTypesSupported;
                    sheet_Dev.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectLocalTime;
                    sheet_Dev.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectLocalDate;
                    sheet_Dev.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectUTCOffset;
                    sheet_Dev.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectTimeSynchronizationRecipients;
                    sheet_Dev.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectMaxMaster;
                    sheet_Dev.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectMaxInfoFrames;
                    sheet_Dev.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectUTCTimeSynchronizationRecipients;
                    sheet_Dev.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectTimeSynchronizationInterval;
                    sheet_Dev.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectAlignIntervals;
                    sheet_Dev.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectIntervalOffset;

                    sheet_Dev.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectBacs_1_3_5;
                    sheet_Dev.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectBacs_3_1_1;
                    sheet_Dev.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectBacs_3_1_3;
                    // DEV is one of the sheets that carries an ObjectBacs_Remarks column, at H,
                    // between ObjectBacs_3_1_3 and ObjectBacs_Entries.
                    sheet_Dev.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectBacs_Remarks;
                    sheet_Dev.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevDev[i].ObjectBacs_Entries;
                }

                #endregion
                #region AmevEe

                // EE puts seven ObjectBacs_ columns in E to K and its properties in L to AD. Event
                // type, notify type, event parameters and property reference sit in O to R, while
                // status flags and reliability come late, at AB and AC.
                Worksheet sheet_Ee = xlsWorkbook.Worksheets["EE"];
                startRow = 4;

                // Element i fills row 4 + i.
                for (int i = 0; i < _shareReferenceAmevEe.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Ee.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectNumber;
                    sheet_Ee.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectUid;
                    sheet_Ee.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectTemplate;
                    sheet_Ee.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectComment;

                    sheet_Ee.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectName;
                    sheet_Ee.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectDescription;
                    sheet_Ee.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectApplication;
                    // The EE property order differs from the input and output sheets: event
                    // settings come before status flags, so the letters cannot be copied between
                    // these blocks.
                    sheet_Ee.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventType;
                    sheet_Ee.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectNotifyType;
                    sheet_Ee.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventParameters;
                    sheet_Ee.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectPropertyReference;
                    sheet_Ee.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventState;
                    sheet_Ee.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventEnable;
                    sheet_Ee.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectNotificationClass;
                    sheet_Ee.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventTimeStamps;
                    sheet_Ee.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventMessageTexts;
                    sheet_Ee.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventMessageTextsConfig;
                    sheet_Ee.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventDetectionEnable;
                    sheet_Ee.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Ee.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectTimeDelayNormal;
                    sheet_Ee.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectStatusFlags;
                    sheet_Ee.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectReliability;
                    sheet_Ee.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectReliabilityEvaluationInhibit;

                    // ObjectBacs_Remarks sits at J and ObjectBacs_Entries at K, the two rightmost
                    // cells of the seven-column ObjectBacs_ group.
                    sheet_Ee.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectBacs_1_3_5;
                    sheet_Ee.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectBacs_2_2_1;
                    sheet_Ee.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectBacs_2_2_4;
                    sheet_Ee.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectBacs_3_1_1;
                    sheet_Ee.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectBacs_3_1_3;
                    sheet_Ee.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectBacs_Remarks;
                    sheet_Ee.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevEe[i].ObjectBacs_Entries;
                }

                #endregion
                #region AmevLp

                // LP is the widest object sheet, ending at AR. Four ObjectBacs_ columns in E to H
                // are followed by properties from I: references, the action, constants with their
                // units, output limits, writing priority and event settings.
                Worksheet sheet_Lp = xlsWorkbook.Worksheets["LP"];
                startRow = 4;

                // One loop row per element from row 4, so n elements occupy rows 4 to n + 3.
                for (int i = 0; i < _shareReferenceAmevLp.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Lp.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectNumber;
                    sheet_Lp.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectUid;
                    sheet_Lp.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectTemplate;
                    sheet_Lp.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectComment;

                    sheet_Lp.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectName;
                    sheet_Lp.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectDescription;
                    sheet_Lp.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectApplication;
                    sheet_Lp.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectStatusFlags;
                    sheet_Lp.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectEventState;
                    sheet_Lp.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectReliability;
                    sheet_Lp.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectOutOfService;
                    sheet_Lp.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectOutputUnits;
                    sheet_Lp.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectManipulatedVariableReference;
                    sheet_Lp.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectControlledVariableReference;
                    sheet_Lp.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectControlledVariableUnits;
                    sheet_Lp.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectSetpointReference;
                    sheet_Lp.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectAction;
                    // Each constant is directly followed by its units column: V and W, X and Y, Z
                    // and AA. The pairs have to move together if the layout changes.
                    sheet_Lp.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectProportionalConstant;
                    sheet_Lp.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectProportionalConstantUnits;
                    sheet_Lp.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectIntegralConstant;
                    sheet_Lp.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectIntegralConstantUnits;
                    sheet_Lp.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectDerivativeConstant;
                    sheet_Lp.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectDerivativeConstantUnits;
                    sheet_Lp.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectMaximumOutput;
                    sheet_Lp.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectMinimumOutput;
                    sheet_Lp.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectPriorityForWriting;
                    sheet_Lp.Range["AE" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectCOVIncrement;
                    sheet_Lp.Range["AF" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectTimeDelay;
                    sheet_Lp.Range["AG" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectNotificationClass;
                    sheet_Lp.Range["AH" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectTimeDelayNormal;
                    sheet_Lp.Range["AI" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectErrorLimit;
                    sheet_Lp.Range["AJ" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectDeadband;
                    sheet_Lp.Range["AK" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectLowDiffLimit;
                    sheet_Lp.Range["AL" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectNotifyType;
                    sheet_Lp.Range["AM" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectEventTimeStamps;
                    sheet_Lp.Range["AN" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectEventMessageTexts;
                    sheet_Lp.Range["AO" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectEventMessageTextsConfig;
                    sheet_Lp.Range["AP" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectEventDetectionEnable;
                    sheet_Lp.Range["AQ" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Lp.Range["AR" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectReliabilityEvaluationInhibit;

                    // LP has no ObjectBacs_3_1_3 column. Its four ObjectBacs_ cells are 1_3_5,
                    // 3_1_1, Remarks and Entries.
                    sheet_Lp.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectBacs_1_3_5;
                    sheet_Lp.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectBacs_3_1_1;
                    sheet_Lp.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectBacs_Remarks;
                    sheet_Lp.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevLp[i].ObjectBacs_Entries;
                }

                #endregion
                #region AmevMi

                // MI matches the BI layout from E to P. After that it stores number of states,
                // state text, alarm values and fault values in Q to V, and it ends at AE.
                Worksheet sheet_Mi = xlsWorkbook.Worksheets["MI"];
                startRow = 4;

                // Element i goes to row 4 + i.
                for (int i = 0; i < _shareReferenceAmevMi.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Mi.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectNumber;
                    sheet_Mi.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectUid;
                    sheet_Mi.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectTemplate;
                    sheet_Mi.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectComment;

                    sheet_Mi.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectName;
                    sheet_Mi.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectDescription;
                    sheet_Mi.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectApplication;
                    sheet_Mi.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectStatusFlags;
                    sheet_Mi.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectEventState;
                    sheet_Mi.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectReliability;
                    sheet_Mi.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectOutOfService;
                    // ObjectNumberOfStates and ObjectStateText take Q and R, the place that
                    // polarity and the state texts take on BI.
                    sheet_Mi.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectNumberOfStates;
                    sheet_Mi.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectStateText;
                    sheet_Mi.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectTimeDelay;
                    sheet_Mi.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectNotificationClass;
                    sheet_Mi.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectAlarmValues;
                    sheet_Mi.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectFaultValues;
                    sheet_Mi.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectEventEnable;
                    sheet_Mi.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectNotifyType;
                    sheet_Mi.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectEventTimeStamps;
                    sheet_Mi.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectEventMessageTexts;
                    sheet_Mi.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectEventMessageTextsConfig;
                    sheet_Mi.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectEventDetectionEnable;
                    sheet_Mi.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Mi.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectTimeDelayNormal;
                    sheet_Mi.Range["AE" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectReliabilityEvaluationInhibit;

                    sheet_Mi.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectBacs_1_1_2;
                    sheet_Mi.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectBacs_2_2_1;
                    sheet_Mi.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectBacs_3_1_1;
                    sheet_Mi.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectBacs_3_1_3;
                    sheet_Mi.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMi[i].ObjectBacs_Entries;
                }
                #endregion

                #region AmevMo_Mv

                // MO_MV uses seven ObjectBacs_ columns, E to K, and properties from L to AJ. It
                // extends the MI set with ObjectRelinquishDefault, ObjectFeedbackValue and
                // ObjectCurrentCommandPriority.
                Worksheet sheet_Mv = xlsWorkbook.Worksheets["MO_MV"];
                startRow = 4;

                // Rows are filled from row 4 in list order.
                for (int i = 0; i < _shareReferenceAmevMoMv.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Mv.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectNumber;
                    sheet_Mv.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectUid;
                    sheet_Mv.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectTemplate;
                    sheet_Mv.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectComment;

                    sheet_Mv.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectName;
                    sheet_Mv.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectDescription;
                    sheet_Mv.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectApplication;
                    sheet_Mv.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectStatusFlags;
                    sheet_Mv.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectEventState;
                    sheet_Mv.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectReliability;
                    sheet_Mv.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectOutOfService;
                    sheet_Mv.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectNumberOfStates;
                    sheet_Mv.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectStateText;
                    // Relinquish default at U and feedback value at X sit between the state and
                    // alarm columns, so alarm values move to Y and fault values to Z compared with
                    // MI.
                    sheet_Mv.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectRelinquishDefault;
                    sheet_Mv.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectTimeDelay;
                    sheet_Mv.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectNotificationClass;
                    sheet_Mv.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectFeedbackValue;
                    sheet_Mv.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectAlarmValues;
                    sheet_Mv.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectFaultValues;
                    sheet_Mv.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectEventEnable;
                    sheet_Mv.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectNotifyType;
                    sheet_Mv.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectEventTimeStamps;
                    sheet_Mv.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectEventMessageTexts;
                    sheet_Mv.Range["AE" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectEventMessageTextsConfig;
                    sheet_Mv.Range["AF" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectEventDetectionEnable;
                    sheet_Mv.Range["AG" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectEventAlgorithmInhibitRef;
                    sheet_Mv.Range["AH" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectTimeDelayNormal;
                    sheet_Mv.Range["AI" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectReliabilityEvaluationInhibit;
                    sheet_Mv.Range["AJ" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectCurrentCommandPriority;

                    sheet_Mv.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectBacs_1_1_2;
                    sheet_Mv.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectBacs_1_2_2;
                    sheet_Mv.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectBacs_2_2_1;
                    sheet_Mv.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectBacs_2_2_4;
                    sheet_Mv.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectBacs_3_1_1;
                    sheet_Mv.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectBacs_3_1_3;
                    sheet_Mv.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevMoMv[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevNc

                // Here startRow is reset before the sheet lookup instead of after it. The two
                // statements are independent, so the order makes no difference.
                startRow = 4;
                // NC has only three ObjectBacs_ columns, E to G, and six properties from H to M.
                // ObjectIdentifier sits at I, between name and description.
                Worksheet sheet_Nc = xlsWorkbook.Worksheets["NC"];

                // Element i fills row 4 + i.
                for (int i = 0; i < _shareReferenceAmevNc.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Nc.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectNumber;
                    sheet_Nc.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectUid;
                    sheet_Nc.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectTemplate;
                    sheet_Nc.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectComment;

                    sheet_Nc.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectName;
                    sheet_Nc.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectIdentifier;
                    sheet_Nc.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectDescription;
                    // Priority, acknowledgement requirement and recipient list fill K to M, the
                    // last columns this sheet uses.
                    sheet_Nc.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectPriority;
                    sheet_Nc.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectAckRequired;
                    sheet_Nc.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectRecipientList;

                    sheet_Nc.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectBacs_3_1_1;
                    sheet_Nc.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectBacs_3_1_3;
                    sheet_Nc.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevNc[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevSch

                Worksheet sheet_Sch = xlsWorkbook.Worksheets["SCH"];
                startRow = 4;

                // One row per schedule element from row 4.
                for (int i = 0; i < _shareReferenceAmevSch.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Sch.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectNumber;
                    sheet_Sch.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectUid;
                    sheet_Sch.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectTemplate;
                    sheet_Sch.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectComment;

                    sheet_Sch.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectName;
                    sheet_Sch.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectDescription;
                    sheet_Sch.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectApplication;
                    sheet_Sch.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectEffectivePeriod;
                    sheet_Sch.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectWeeklySchedule;
                    sheet_Sch.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectExceptionSchedule;
                    sheet_Sch.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectScheduleDefault;
                    sheet_Sch.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectListOfObjectPropertyReferences;
                    sheet_Sch.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectPriorityForWriting;
                    sheet_Sch.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectStatusFlags;
                    sheet_Sch.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectReliability;
                    sheet_Sch.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectOutOfService;
                    sheet_Sch.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectNotificationClass;
                    sheet_Sch.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectEventEnable;
                    sheet_Sch.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectEventState;
                    sheet_Sch.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectNotifyType;
                    sheet_Sch.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectEventTimeStamps;
                    sheet_Sch.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectEventMessageTexts;
                    sheet_Sch.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectEventMessageTextsConfig;
                    sheet_Sch.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectEventDetectionEnable;
                    sheet_Sch.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectReliabilityEvaluationInhibit;

                    // ObjectBacs_1_3_1 takes E, followed by 3_1_1, 3_1_3 and Entries in F to H.
                    sheet_Sch.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectBacs_1_3_1;
                    sheet_Sch.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectBacs_3_1_1;
                    sheet_Sch.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectBacs_3_1_3;
                    sheet_Sch.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSch[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevSv

                // SV has five ObjectBacs_ columns, E to I, including Remarks. Its properties in J
                // to O end with node type, node subtype and subordinate list.
                Worksheet sheet_Sv = xlsWorkbook.Worksheets["SV"];
                startRow = 4;

                // Element i fills row 4 + i.
                for (int i = 0; i < _shareReferenceAmevSv.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Sv.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectNumber;
                    sheet_Sv.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectUid;
                    sheet_Sv.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectTemplate;
                    sheet_Sv.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectComment;

                    sheet_Sv.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectName;
                    sheet_Sv.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectDescription;
                    sheet_Sv.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectApplication;
                    sheet_Sv.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectNodeType;
                    sheet_Sv.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectNodeSubtype;
                    sheet_Sv.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectSubordinateList;

                    sheet_Sv.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectBacs_1_3_5;
                    sheet_Sv.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectBacs_3_1_1;
                    sheet_Sv.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectBacs_3_1_3;
                    sheet_Sv.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectBacs_Remarks;
                    sheet_Sv.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevSv[i].ObjectBacs_Entries;
                }

                #endregion

                #region AmevTl

                Worksheet sheet_Tl = xlsWorkbook.Worksheets["TL"];
                startRow = 4;

                // One row per element from row 4, as on every other sheet.
                for (int i = 0; i < _shareReferenceAmevTl.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheet_Tl.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectNumber;
                    sheet_Tl.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectUid;
                    sheet_Tl.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectTemplate;
                    sheet_Tl.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectComment;

                    sheet_Tl.Range["I" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectName;
                    sheet_Tl.Range["J" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectDescription;
                    sheet_Tl.Range["K" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectApplication;
                    sheet_Tl.Range["L" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectEnable;
                    // The log-specific settings (log property, interval, COV resubscription and
                    // increment, stop-when-full, buffer size, logging type and trigger) fill M to
                    // T.
                    sheet_Tl.Range["M" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectLogDeviceObjectProperty;
                    sheet_Tl.Range["N" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectLogInterval;
                    sheet_Tl.Range["O" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectCOVResubscriptionInterval;
                    sheet_Tl.Range["P" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectClientCOVIncrement;
                    sheet_Tl.Range["Q" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectStopWhenFull;
                    sheet_Tl.Range["R" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectBufferSize;
                    sheet_Tl.Range["S" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectLoggingType;
                    sheet_Tl.Range["T" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectTrigger;
                    sheet_Tl.Range["U" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectStatusFlags;
                    sheet_Tl.Range["V" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectReliability;
                    sheet_Tl.Range["W" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectNotificationThreshold;
                    sheet_Tl.Range["X" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectEventState;
                    sheet_Tl.Range["Y" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectNotificationClass;
                    sheet_Tl.Range["Z" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectEventEnable;
                    sheet_Tl.Range["AA" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectNotifyType;
                    sheet_Tl.Range["AB" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectEventTimeStamps;
                    sheet_Tl.Range["AC" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectEventMessageTextsConfig;
                    sheet_Tl.Range["AD" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectEventDetectionEnable;

                    // The four ObjectBacs_ values are 1_3_4, 3_1_1, 3_1_3 and Remarks.
                    // ImportFromExcel reads the same four cells.
                    sheet_Tl.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectBacs_1_3_4;
                    sheet_Tl.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectBacs_3_1_1;
                    sheet_Tl.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectBacs_3_1_3;
                    sheet_Tl.Range["H" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTl[i].ObjectBacs_Remarks;
                }

                #endregion


                // Recalculation runs after all cells are written, so any template formulas that
                // refer to the data store results that match the new contents in the saved file.
                xlsWorkbook.CalculateAllValue();
                // Saving to exportPath writes the filled workbook over the unfilled template copy
                // made earlier.
                xlsWorkbook.SaveToFile(exportPath);
                // The open-file question appears only after a successful save. Its texts come from
                // LanguageConverter keys, so the wording follows the active language.
                if (CustomMessageBox.Show(
                        LanguageConverter.ConvertInCode("Message.Question"),
                        LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), MessageBoxButton.YesNo,
                        MessageBoxStyle.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // UseShellExecute hands the path to the Windows shell, which opens the
                        // .xlsx with the program registered for that type. A Win32Exception, for
                        // example when no program is associated, is swallowed, so the export still
                        // ends normally.
                        Process.Start(new ProcessStartInfo(exportPath) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }

                // Requests a full garbage collection once the workbook is no longer needed, so the
                // large object graph is reclaimed now rather than at some later collection.
                GC.Collect();
                // Resetting to null gives control of the cursor back to the WPF elements.
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                // The cursor is reset before the error box opens, so the message is not shown
                // under a wait cursor. ex.ToString() includes the exception type, message and
                // stack trace.
                Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// Reads a workbook in the ExportToExcel layout and returns one SqlItem10 per data row. It
        /// covers the Templates sheet and then the fourteen object sheets in a fixed order. Each
        /// sheet is read from row 4 down to the first row whose column A is empty, and each block
        /// uses the same column letters as the matching export block, so an exported file imports
        /// back field for field. Cancelling the dialog or any exception gives an empty list, never
        /// null, and on failure nothing read before the exception is returned.
        /// </summary>
        public static List<SqlItem10> ImportFromExcel()
        {
            // One flat list collects the rows of every sheet. Items from Templates come first,
            // then AI, AO_AV and so on, in the order of the blocks below.
            var listSql = new List<SqlItem10>();

            try
            {
                string fileToOpen = "";
                // FileName only fills in the name box; the user can pick any .xlsx. Because sheets
                // are then fetched by name, a workbook that lacks one of them fails during reading
                // and ends in the catch block.
                var fileDialog = new OpenFileDialog
                {
                    Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx",
                    Title = "Import",
                    FilterIndex = 1,
                    DefaultExt = ".xlsx",
                    FileName = "AmevObjects",
                    RestoreDirectory = true
                };

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    fileToOpen = fileDialog.FileName;
                }
                else
                {
                    // Cancelling returns a new empty list before the wait cursor is set, so the
                    // caller gets the same kind of result as after an error.
                    listSql = new List<SqlItem10>();
                    return listSql;
                }
                Mouse.OverrideCursor = Cursors.Wait;

                // The workbook is only read here and never saved, so the chosen file on disk is
                // left unchanged.
                var wb = new Workbook();
                wb.LoadFromFile(fileToOpen);
                // Recalculating first makes formula cells show current results, since GetCellValue
                // reads the displayed text rather than the formula.
                wb.CalculateAllValue();

                Worksheet sheet = wb.Worksheets["Templates"];
                // startRow moves down one row per imported item. value is seeded with a non-empty
                // marker only so that the while condition passes on the first pass; the real exit
                // is the break below.
                int startRow = 4;
                string value = "start";

                // Reading stops at the first row with a blank column A, and rows after that gap
                // are never read. For example, if rows 4, 5 and 7 are filled and row 6 is empty,
                // two items are imported.
                while (!string.IsNullOrEmpty(value))
                {
                    // Column A is read once here as the stop test and once more for ObjectNumber.
                    // Both reads return the same text.
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // The Templates sheet maps columns A to G onto number, function, uid, trade,
                    // name, description and links, the same letters the export writes.
                    var nv4 = new AmevTemplateReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectFunction = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectTrade = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectLinks = GetCellValue(sheet, "G" + startRow.ToString()),
                    };

                    // GetSql turns the filled reference into the SqlItem10 that is kept. The
                    // reference object itself is discarded after this line.
                    listSql.Add(nv4.GetSql());

                    // Stepping by exactly one row means each sheet is read as one contiguous
                    // block, from row 4 to the row before the first blank A cell.
                    startRow += 1;
                }

                #region Ai

                // The same sheet variable is reused for each worksheet. startRow and value have to
                // be reset here: otherwise value would still hold the empty string that ended the
                // previous loop, and this loop would not run at all.
                sheet = wb.Worksheets["AI"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    // The stop test uses column A of the AI sheet, which holds ObjectNumber, so a
                    // row with data only in other columns ends the import of this sheet.
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // Each initializer line reads a different cell, so the order of the
                    // assignments does not matter. The properties come from J to AK and the five
                    // ObjectBacs_ values from E to I, as written by the export.
                    var nv4 = new AmevAiReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectUnits = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectMinPresValue = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectMaxPresValue = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectResolution = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectCOVIncrement = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectTimeDelay = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectLowLimit = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectHighLimit = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectDeadband = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectLimitEnable = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "AE" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AF" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AG" + startRow.ToString()),
                        ObjectEventAlgorithmInhibit = GetCellValue(sheet, "AH" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "AI" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AJ" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AK" + startRow.ToString()),
                        ObjectBacs_1_1_1 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_2_2_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "I" + startRow.ToString()),

                    };

                    // One SqlItem10 per AI row is appended after those from the Templates sheet.
                    listSql.Add(nv4.GetSql());

                    startRow += 1;
                }

                #endregion

                #region AmevAo_Av

                // AO_AV is read next, again from row 4, with the guard value reopened.
                sheet = wb.Worksheets["AO_AV"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // The properties come from M to AP and the eight ObjectBacs_ values from E to
                    // L, three columns further right than on AI because of the longer ObjectBacs_
                    // group.
                    var nv4 = new AmevAoAvReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectUnits = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectMinPresValue = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectMaxPresValue = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectResolution = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectRelinquishDefault = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectCOVIncrement = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectTimeDelay = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectLowLimit = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectHighLimit = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectDeadband = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectLimitEnable = GetCellValue(sheet, "AE" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "AF" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "AG" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "AH" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "AI" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AJ" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AK" + startRow.ToString()),
                        ObjectEventAlgorithmInhibit = GetCellValue(sheet, "AL" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "AM" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AN" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AO" + startRow.ToString()),
                        ObjectCurrentCommandPriority = GetCellValue(sheet, "AP" + startRow.ToString()),
                        ObjectBacs_1_1_3 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_1_2_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_2_2_1 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_2_2_2 = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_2_2_3 = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "L" + startRow.ToString()),

                    };

                    // The AO_AV items follow the AI items in the result list.
                    listSql.Add(nv4.GetSql());

                    startRow += 1;
                }

                #endregion

                #region AmevBi

                // BI follows with the same reset of sheet, start row and guard value.
                sheet = wb.Worksheets["BI"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // The BI layout mirrors the export: properties in J to AH, including polarity,
                    // state texts and alarm value, and ObjectBacs_ values in E to I.
                    var nv4 = new AmevBiReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectPolarity = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectInactiveText = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectActiveText = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectChangeOfStateCount = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectElapsedActiveTime = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectTimeDelay = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectAlarmValue = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectEventAlgorithmInhibit = GetCellValue(sheet, "AE" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "AF" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AG" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AH" + startRow.ToString()),
                        ObjectBacs_1_1_2 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_2_2_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "I" + startRow.ToString()),

                    };

                    // Each BI row adds one item. The sheet ends at the first row with an empty
                    // column A.
                    listSql.Add(nv4.GetSql());

                    startRow += 1;
                }

                #endregion

                #region AmevBo_Bv

                // BO_BV is read from row 4 onwards.
                sheet = wb.Worksheets["BO_BV"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // The properties come from L to AO and the seven ObjectBacs_ values from E to
                    // K. The two minimum-time properties at X and Y keep the names declared on the
                    // reference type.
                    var nv4 = new AmevBoBvReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectPolarity = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectInactiveText = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectActiveText = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectChangeOfStateCount = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectElapsedActiveTime = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectMininumOffTime = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectMininumOnTime = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectRelinquishDefault = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectTimeDelay = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectAlarmValue = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectFeedbackValue = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "AE" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "AF" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "AG" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "AH" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AI" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AJ" + startRow.ToString()),
                        ObjectEventAlgorithmInhibit = GetCellValue(sheet, "AK" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "AL" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AM" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AN" + startRow.ToString()),
                        ObjectCurrentCommandPriority = GetCellValue(sheet, "AO" + startRow.ToString()),
                        ObjectBacs_1_1_4 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_1_2_2 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_2_2_1 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_2_2_4 = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "K" + startRow.ToString()),

                    };

                    // GetSql is called once per BO_BV row, in sheet order.
                    listSql.Add(nv4.GetSql());

                    startRow += 1;
                }

                #endregion

                #region AmevCal

                // CAL, the shortest sheet, is read next.
                sheet = wb.Worksheets["CAL"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    var nv4 = new AmevCalReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectDateList = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectBacs_1_3_2 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "H" + startRow.ToString()),
                    };
                    // The CAL items are appended after the BO_BV items.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion

                #region AmevDev

                // DEV is read with fresh row and guard values.
                sheet = wb.Worksheets["DEV"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // DEV rows fill location, protocol, time and synchronisation properties from J
                    // to Z, plus five ObjectBacs_ values including Remarks from E to I. There is
                    // no application column on this sheet.
                    var nv4 = new AmevDevReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectLocation = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectProtocolVersion = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectProtocolRevision = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectProtocolServicesSupported = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectProtocolObjectTypesSupported = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectLocalTime = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectLocalDate = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectUTCOffset = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectTimeSynchronizationRecipients = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectMaxMaster = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectMaxInfoFrames = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectUTCTimeSynchronizationRecipients = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectTimeSynchronizationInterval = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectAlignIntervals = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectIntervalOffset = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectBacs_1_3_5 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_Remarks = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "I" + startRow.ToString()),
                    };
                    // Each DEV row yields one item.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion

                #region AmevEe

                // EE follows from row 4.
                sheet = wb.Worksheets["EE"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // EE reads its event settings before status flags, so ObjectStatusFlags comes
                    // from AB and ObjectReliability from AC. The seven ObjectBacs_ values come
                    // from E to K.
                    var nv4 = new AmevEeReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectEventType = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectEventParameters = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectPropertyReference = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectBacs_1_3_5 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_2_2_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_2_2_4 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectBacs_Remarks = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "K" + startRow.ToString()),

                    };

                    // EE rows are appended in sheet order.
                    listSql.Add(nv4.GetSql());

                    startRow += 1;
                }

                #endregion

                #region AmevLp

                // LP, the widest sheet, is read next.
                sheet = wb.Worksheets["LP"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // LP reads up to column AR. Each constant is paired with its units column, and
                    // the four ObjectBacs_ values (1_3_5, 3_1_1, Remarks and Entries) come from E
                    // to H.
                    var nv4 = new AmevLpReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectOutputUnits = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectManipulatedVariableReference = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectControlledVariableReference = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectControlledVariableUnits = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectSetpointReference = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectAction = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectProportionalConstant = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectProportionalConstantUnits = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectIntegralConstant = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectIntegralConstantUnits = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectDerivativeConstant = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectDerivativeConstantUnits = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectMaximumOutput = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectMinimumOutput = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectPriorityForWriting = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectCOVIncrement = GetCellValue(sheet, "AE" + startRow.ToString()),
                        ObjectTimeDelay = GetCellValue(sheet, "AF" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "AG" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AH" + startRow.ToString()),
                        ObjectErrorLimit = GetCellValue(sheet, "AI" + startRow.ToString()),
                        ObjectDeadband = GetCellValue(sheet, "AJ" + startRow.ToString()),
                        ObjectLowDiffLimit = GetCellValue(sheet, "AK" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "AL" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "AM" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "AN" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AO" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AP" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "AQ" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AR" + startRow.ToString()),
                        ObjectBacs_1_3_5 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_Remarks = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "H" + startRow.ToString()),
                    };
                    // One item per LP row.
                    listSql.Add(nv4.GetSql());

                    startRow += 1;
                }

                #endregion

                #region AmevMi

                // MI is read from row 4.
                sheet = wb.Worksheets["MI"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // The MI properties come from J to AE, with number of states, state text,
                    // alarm and fault values in Q to V, and the ObjectBacs_ values from E to I.
                    var nv4 = new AmevMiReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectNumberOfStates = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectStateText = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectTimeDelay = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectAlarmValues = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectFaultValues = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AE" + startRow.ToString()),
                        ObjectBacs_1_1_2 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_2_2_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "I" + startRow.ToString()),
                    };
                    // The MI items follow the LP items.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion

                #region AmevMo_Mv

                // MO_MV is read next.
                sheet = wb.Worksheets["MO_MV"];
                startRow = 4;
                value = "start";

                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // MO_MV reads properties from L to AJ, with ObjectRelinquishDefault at U and
                    // ObjectFeedbackValue at X, and seven ObjectBacs_ values from E to K.
                    var nv4 = new AmevMoMvReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectNumberOfStates = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectStateText = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectRelinquishDefault = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectTimeDelay = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectFeedbackValue= GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectAlarmValues = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectFaultValues = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AE" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AF" + startRow.ToString()),
                        ObjectEventAlgorithmInhibitRef = GetCellValue(sheet, "AG" + startRow.ToString()),
                        ObjectTimeDelayNormal = GetCellValue(sheet, "AH" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AI" + startRow.ToString()),
                        ObjectCurrentCommandPriority = GetCellValue(sheet, "AJ" + startRow.ToString()),
                        ObjectBacs_1_1_2 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_1_2_2 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_2_2_1 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_2_2_4 = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "K" + startRow.ToString()),
                    };
                    // One item per MO_MV row.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion

                #region AmevNc

                // NC is read with fresh row and guard values.
                sheet = wb.Worksheets["NC"];
                startRow = 4;
                value = "start";
                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // NC reads only thirteen cells per row: A to D, three ObjectBacs_ values in E
                    // to G, and name, identifier, description, priority, acknowledgement and
                    // recipient list in H to M.
                    var nv4 = new AmevNcReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectIdentifier = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectPriority = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectAckRequired = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectRecipientList = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "G" + startRow.ToString()),
                    };
                    // The NC items are appended.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion

                #region AmevSch

                // SCH follows from row 4.
                sheet = wb.Worksheets["SCH"];
                startRow = 4;
                value = "start";
                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // The schedule properties come from L to Q, status and event settings from R
                    // to AC, and four ObjectBacs_ values from E to H.
                    var nv4 = new AmevSchReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectEffectivePeriod = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectWeeklySchedule = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectExceptionSchedule = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectScheduleDefault = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectListOfObjectPropertyReferences = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectPriorityForWriting = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectOutOfService = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectEventMessageTexts = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectReliabilityEvaluationInhibit = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectBacs_1_3_1 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "H" + startRow.ToString()),
                    };
                    // One item per SCH row.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion

                #region AmevSv

                // SV is read next.
                sheet = wb.Worksheets["SV"];
                startRow = 4;
                value = "start";
                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    // SV reads name, description, application, node type, node subtype and
                    // subordinate list from J to O, and five ObjectBacs_ values including Remarks
                    // from E to I.
                    var nv4 = new AmevSvReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectNodeType= GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectNodeSubtype = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectSubordinateList = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectBacs_1_3_5 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_Remarks = GetCellValue(sheet, "H" + startRow.ToString()),
                        ObjectBacs_Entries = GetCellValue(sheet, "I" + startRow.ToString()),

                    };
                    // The SV items are appended.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion

                #region AmevTl

                // TL is the last sheet read.
                sheet = wb.Worksheets["TL"];
                startRow = 4;
                value = "start";
                while (!string.IsNullOrEmpty(value))
                {
                    value = GetCellValue(sheet, "A" + startRow.ToString());
                    if (string.IsNullOrEmpty(value)) { break; }

                    var nv4 = new AmevTlReference
                    {
                        ObjectNumber = GetCellValue(sheet, "A" + startRow.ToString()),
                        ObjectUid = GetCellValue(sheet, "B" + startRow.ToString()),
                        ObjectTemplate = GetCellValue(sheet, "C" + startRow.ToString()),
                        ObjectComment = GetCellValue(sheet, "D" + startRow.ToString()),
                        ObjectName = GetCellValue(sheet, "I" + startRow.ToString()),
                        ObjectDescription = GetCellValue(sheet, "J" + startRow.ToString()),
                        ObjectApplication = GetCellValue(sheet, "K" + startRow.ToString()),
                        ObjectEnable = GetCellValue(sheet, "L" + startRow.ToString()),
                        ObjectLogDeviceObjectProperty = GetCellValue(sheet, "M" + startRow.ToString()),
                        ObjectLogInterval = GetCellValue(sheet, "N" + startRow.ToString()),
                        ObjectCOVResubscriptionInterval = GetCellValue(sheet, "O" + startRow.ToString()),
                        ObjectClientCOVIncrement = GetCellValue(sheet, "P" + startRow.ToString()),
                        ObjectStopWhenFull = GetCellValue(sheet, "Q" + startRow.ToString()),
                        ObjectBufferSize = GetCellValue(sheet, "R" + startRow.ToString()),
                        ObjectLoggingType = GetCellValue(sheet, "S" + startRow.ToString()),
                        ObjectTrigger = GetCellValue(sheet, "T" + startRow.ToString()),
                        ObjectStatusFlags = GetCellValue(sheet, "U" + startRow.ToString()),
                        ObjectReliability = GetCellValue(sheet, "V" + startRow.ToString()),
                        ObjectNotificationThreshold = GetCellValue(sheet, "W" + startRow.ToString()),
                        ObjectEventState = GetCellValue(sheet, "X" + startRow.ToString()),
                        ObjectNotificationClass = GetCellValue(sheet, "Y" + startRow.ToString()),
                        ObjectEventEnable = GetCellValue(sheet, "Z" + startRow.ToString()),
                        ObjectNotifyType = GetCellValue(sheet, "AA" + startRow.ToString()),
                        ObjectEventTimeStamps = GetCellValue(sheet, "AB" + startRow.ToString()),
                        ObjectEventMessageTextsConfig = GetCellValue(sheet, "AC" + startRow.ToString()),
                        ObjectEventDetectionEnable = GetCellValue(sheet, "AD" + startRow.ToString()),
                        ObjectBacs_1_3_4 = GetCellValue(sheet, "E" + startRow.ToString()),
                        ObjectBacs_3_1_1 = GetCellValue(sheet, "F" + startRow.ToString()),
                        ObjectBacs_3_1_3 = GetCellValue(sheet, "G" + startRow.ToString()),
                        ObjectBacs_Remarks = GetCellValue(sheet, "H" + startRow.ToString()),
                    };
                    // After this loop the list holds every row of all fifteen sheets.
                    listSql.Add(nv4.GetSql());
                    startRow += 1;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown inside GetSql, discards everything read so
                // far. The cursor is reset, the full exception text is shown and a new empty list
                // is returned.
                Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);

                listSql = new List<SqlItem10>();
                return listSql;
            }

            // This point is reached only after every sheet is read. The cursor reset here covers
            // the success path, which the catch block does not run on.
            Mouse.OverrideCursor = null;
            return listSql;
        }

        /// <summary>
        /// Returns the text the addressed cell displays, or an empty string when DisplayedText is
        /// null. Callers therefore never receive null, and string.IsNullOrEmpty is enough as the
        /// end-of-data test. cell is an A1-style address such as "AB12", built from a column letter
        /// and a row number.
        /// </summary>
        private static string GetCellValue(Worksheet sheet, string cell)
        {
            // The empty string is the fallback result when the cell has no displayed text.
            string result = "";
            // Range[cell] is looked up twice, once for the null test and once for the value; both
            // address the same cell.
            if (sheet.Range[cell].DisplayedText != null)
            {
                result = sheet.Range[cell].DisplayedText;
            }
            return result;
        }
        #endregion

        #region Templates


        /// <summary>
        /// Fills the Templates and BACtwin sheets of a copy of Templates/AmevTemplates.xlsx from
        /// one list of AmevXxReference items. It follows the same template-copy, save dialog,
        /// recalculate, save and open-file sequence as ExportToExcel. On Templates, each item's
        /// ObjectName is also split at underscores into cells H to S. On BACtwin, each item fills
        /// one row across columns A to CO.
        /// </summary>
        public static void ExportTemplatesToExcel(List<AmevXxReference> _shareReferenceAmevXx)
        {
            try
            {
                // This uses its own template file, separate from the object export. If the file is
                // missing, the method returns without any message.
                var templatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "AmevTemplates.xlsx");
                var extension = Path.GetExtension(templatePath);

                var exportPath = "";

                // No template means nothing to copy, so the method simply returns.
                if (!File.Exists(templatePath))
                {
                    return;
                }

                // The dialog suggests Amev.xlsx. The other options behave as in ExportToExcel,
                // including restoring the current directory afterwards.
                var fileDialog = new SaveFileDialog
                {
                    Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx",
                    Title = "Export",
                    FilterIndex = 1,
                    DefaultExt = ".xlsx",
                    FileName = "Amev",
                    RestoreDirectory = true
                };

                // Only OK continues. Any other result returns before the cursor changes.
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    exportPath = fileDialog.FileName;
                }
                else
                {
                    return;
                }
                Mouse.OverrideCursor = Cursors.Wait;
                // An existing target is deleted so that the copy without overwrite can succeed. A
                // file locked by another program makes this throw, which leads to the error box.
                if (File.Exists(exportPath))
                {
                    File.Delete(exportPath);
                }

                // The copy keeps the template's layout, and only the cells written below change.
                File.Copy(templatePath, exportPath);
                // The Templates sheet starts at row 4. The BACtwin loop below adds one more row to
                // this same base.
                int startRow = 4;

                var xlsWorkbook = new Workbook();
                xlsWorkbook.LoadFromFile(exportPath);
                // The Templates sheet of this workbook has columns A to E plus the split-name area
                // H to S.
                Worksheet sheet = xlsWorkbook.Worksheets["Templates"];

                #region Templates

                // Item i fills row 4 + i, with uid, template, type, name and description in A to
                // E.
                for (int i = 0; i < _shareReferenceAmevXx.Count; i++)
                {
                    int nextRow = startRow + i;

                    sheet.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevXx[i].ObjectUid;
                    sheet.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevXx[i].ObjectTemplate;
                    sheet.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevXx[i].ObjectType;
                    sheet.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevXx[i].ObjectName;
                    sheet.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevXx[i].ObjectDescription;

                    // Only a non-empty name is split. A null or empty name leaves H to S as the
                    // template has them.
                    if (!string.IsNullOrEmpty(_shareReferenceAmevXx[i].ObjectName))
                    {
                        // Split on '_' keeps empty parts. A name like "A__B" gives three words,
                        // and an empty string is written to the middle cell. A name without
                        // underscores gives one word, placed in H.
                        var words = _shareReferenceAmevXx[i].ObjectName.Split('_');

                        // Column letters come from character codes: 72 is 'H' and 83 is 'S', which
                        // gives twelve single-letter columns. This scheme only holds while the
                        // range stays inside A to Z, because a two-letter column cannot come from
                        // one char.
                        int firstColumn = 72; // H
                        int lastColumn = 83;  // S

                        for (int j = 0; j < words.Length; j++)
                        {
                            int columnIndex = firstColumn + j;
                            // The thirteenth word would need column 84, past S, so the loop stops
                            // there.
                            if (columnIndex > lastColumn)
                                break;

                            // Casting the code to char turns it directly into the letter, for
                            // example 74 into "J", which is then joined with the row number like
                            // the other cell addresses.
                            string columnLetter = ((char)columnIndex).ToString();
                            sheet.Range[columnLetter + nextRow.ToString()].RichText.Text = words[j];
                        }
                    }
                }

                #endregion

                #region BACtwin

                // BACtwin is filled from the same list in the same order, one row per item, across
                // columns A to CO.
                Worksheet sheetTwin = xlsWorkbook.Worksheets["BACtwin"];

                for (int j = 0; j < _shareReferenceAmevXx.Count; j++)
                {
                    // The extra + 1 puts the first item on row 5, one row lower than on the
                    // Templates sheet: j = 0 gives row 5 and j = 2 gives row 7. Row 4 of BACtwin
                    // stays as the template has it.
                    int next = startRow + j +1;
                    // The column order is fixed for every item, whatever its ObjectType.
                    // Properties that belong to other object types are written with whatever value
                    // the item holds for them.
                    sheetTwin.Range["A" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectUid;
                    sheetTwin.Range["B" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectTemplate;
                    sheetTwin.Range["C" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNumber;
                    sheetTwin.Range["D" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectName;
                    sheetTwin.Range["E" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectDescription;
                    sheetTwin.Range["F" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectType;
                    sheetTwin.Range["G" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectIdentifier;
                    sheetTwin.Range["H" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNumber;
                    sheetTwin.Range["I" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectUnits;
                    sheetTwin.Range["J" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectPolarity;
                    sheetTwin.Range["K" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectInactiveText;
                    sheetTwin.Range["L" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectActiveText;
                    sheetTwin.Range["M" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectStateText;
                    sheetTwin.Range["N" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectRelinquishDefault;
                    sheetTwin.Range["O" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectCOVIncrement;
                    sheetTwin.Range["P" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectPriorityForWriting;
                    sheetTwin.Range["Q" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectResolution;
                    sheetTwin.Range["R" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNumberOfStates;
                    sheetTwin.Range["S" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMininumOffTime;
                    sheetTwin.Range["T" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMininumOnTime;
                    sheetTwin.Range["U" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNotificationClass;
                    sheetTwin.Range["V" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEventEnable;
                    sheetTwin.Range["W" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNotifyType;
                    sheetTwin.Range["X" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEventMessageTextsConfig;
                    sheetTwin.Range["Y" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEventDetectionEnable;
                    sheetTwin.Range["Z" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectAlarmValue;
                    // Z holds the single alarm value, and AA and AB hold the alarm and fault value
                    // lists, so one sheet can carry both the binary and the multi-state forms.
                    sheetTwin.Range["AA" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectAlarmValues;
                    sheetTwin.Range["AB" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectFaultValues;
                    sheetTwin.Range["AC" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectFeedbackValue;
                    sheetTwin.Range["AD" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectPriority;
                    sheetTwin.Range["AE" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectAckRequired;
                    sheetTwin.Range["AF" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectRecipientList;
                    sheetTwin.Range["AG" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEventType;
                    sheetTwin.Range["AH" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEventParameters;
                    sheetTwin.Range["AI" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEventAlgorithmInhibit;
                    sheetTwin.Range["AJ" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEventAlgorithmInhibitRef;
                    sheetTwin.Range["AK" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectTimeDelay;
                    sheetTwin.Range["AL" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectTimeDelayNormal;
                    sheetTwin.Range["AM" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMinPresValue;
                    sheetTwin.Range["AN" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMaxPresValue;
                    sheetTwin.Range["AO" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectLowLimit;
                    sheetTwin.Range["AP" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectHighLimit;
                    sheetTwin.Range["AQ" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectLimitEnable;
                    sheetTwin.Range["AR" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectDeadband;
                    sheetTwin.Range["AS" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectPropertyReference;
                    sheetTwin.Range["AT" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNumber;
                    sheetTwin.Range["AU" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNumber;
                    // AV to BE carry the log settings, BF to BK the calendar and schedule
                    // settings, BL to BY the loop settings, BZ to CB the node settings and CC to
                    // CO the device settings.
                    sheetTwin.Range["AV" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEnable;
                    sheetTwin.Range["AW" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectLogDeviceObjectProperty;
                    sheetTwin.Range["AX" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectLogInterval;
                    sheetTwin.Range["AY" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectCOVResubscriptionInterval;
                    sheetTwin.Range["AZ" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectClientCOVIncrement;
                    sheetTwin.Range["BA" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectStopWhenFull;
                    sheetTwin.Range["BB" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectBufferSize;
                    sheetTwin.Range["BC" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectLoggingType;
                    sheetTwin.Range["BD" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectTrigger;
                    sheetTwin.Range["BE" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNotificationThreshold;
                    sheetTwin.Range["BF" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectDateList;
                    sheetTwin.Range["BG" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectEffectivePeriod;
                    sheetTwin.Range["BH" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectWeeklySchedule;
                    sheetTwin.Range["BI" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectExceptionSchedule;
                    sheetTwin.Range["BJ" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectScheduleDefault;
                    sheetTwin.Range["BK" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectListOfObjectPropertyReferences;
                    sheetTwin.Range["BL" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectSetpointReference;
                    sheetTwin.Range["BM" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectAction;
                    sheetTwin.Range["BN" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectControlledVariableReference;
                    sheetTwin.Range["BO" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectControlledVariableUnits;
                    sheetTwin.Range["BP" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMinimumOutput;
                    sheetTwin.Range["BQ" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMaximumOutput;
                    sheetTwin.Range["BR" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectManipulatedVariableReference;
                    sheetTwin.Range["BS" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectOutputUnits;
                    sheetTwin.Range["BT" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectProportionalConstant;
                    sheetTwin.Range["BU" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectProportionalConstantUnits;
                    sheetTwin.Range["BV" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectDerivativeConstant;
                    sheetTwin.Range["BW" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectDerivativeConstantUnits;
                    sheetTwin.Range["BX" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectIntegralConstant;
                    sheetTwin.Range["BY" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectIntegralConstantUnits;
                    sheetTwin.Range["BZ" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNodeType;
                    sheetTwin.Range["CA" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectNodeSubtype;
                    sheetTwin.Range["CB" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectSubordinateList;
                    sheetTwin.Range["CC" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectLocation;
                    sheetTwin.Range["CD" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectProtocolVersion;
                    sheetTwin.Range["CE" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectProtocolRevision;
                    sheetTwin.Range["CF" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectProtocolServicesSupported;
                    sheetTwin.Range["CG" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectProtocolObjectTypesSupported;
                    sheetTwin.Range["CH" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectUTCOffset;
                    sheetTwin.Range["CI" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectUTCTimeSynchronizationRecipients;
                    sheetTwin.Range["CJ" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectTimeSynchronizationRecipients;
                    sheetTwin.Range["CK" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectTimeSynchronizationInterval;
                    sheetTwin.Range["CL" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectAlignIntervals;
                    sheetTwin.Range["CM" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectIntervalOffset;
                    sheetTwin.Range["CN" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMaxMaster;
                    sheetTwin.Range["CO" + next.ToString()].RichText.Text = _shareReferenceAmevXx[j].ObjectMaxInfoFrames;
                }
                #endregion


                // Formulas in the template are recalculated against the written data before
                // saving, so the stored results match the new cells.
                xlsWorkbook.CalculateAllValue();
                // The filled workbook replaces the unfilled template copy at exportPath.
                xlsWorkbook.SaveToFile(exportPath);
                // As in ExportToExcel, the localized question appears only after the save has
                // succeeded.
                if (CustomMessageBox.Show(
                        LanguageConverter.ConvertInCode("Message.Question"),
                        LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), MessageBoxButton.YesNo,
                        MessageBoxStyle.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // The shell opens the file with the program registered for .xlsx. A
                        // Win32Exception, for example when no program is associated, is ignored.
                        Process.Start(new ProcessStartInfo(exportPath) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }

                // Requests a collection once the workbook is out of use, so its memory is
                // reclaimed now.
                GC.Collect();
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                // The cursor is reset before the full exception text is shown.
                Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// Rewrites a workbook's template list in compact form. Rows of the Templates sheet from
        /// row 3 are grouped into AmevTemplateReference items: a row with a uid in column C opens a
        /// new item, and following rows without a uid only add their column G text to that item's
        /// links. The merged items are written to the sheet named XXX from row 4, and the workbook
        /// is saved back over the file that was opened. Nothing is returned, and the collected list
        /// is dropped when the method ends.
        /// </summary>
        public static void ImportConvertFromExcel()
        {

            // The list lives only for this call and gathers the merged items in sheet order.
            List<AmevTemplateReference> _shareReferenceAmevTemplate;
            _shareReferenceAmevTemplate = new List<AmevTemplateReference>();

            try
            {
                string fileToOpen = "";
                // The same file filter as the other readers. The title differs, and FileName only
                // pre-fills the name box.
                var fileDialog = new OpenFileDialog
                {
                    Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx",
                    Title = "ImportXX",
                    FilterIndex = 1,
                    DefaultExt = ".xlsx",
                    FileName = "AmevObjects",
                    RestoreDirectory = true
                };

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    fileToOpen = fileDialog.FileName;
                }
                else
                {
                    // Cancelling returns before the wait cursor is set, so nothing needs
                    // resetting.
                    return;
                }
                Mouse.OverrideCursor = Cursors.Wait;

                // Unlike ImportFromExcel, this workbook is changed and saved back to the same
                // path, so the chosen file is overwritten.
                var wb = new Workbook();
                wb.LoadFromFile(fileToOpen);
                // Recalculation makes formula cells display current results before GetCellValue
                // reads them.
                wb.CalculateAllValue();

                Worksheet sheet = wb.Worksheets["Templates"];
                // Reading starts at row 3, one row earlier than the other readers, so this sheet
                // is read as having only two header rows.
                int startRow = 3;

                // current holds the item being built. It is added to the list only when the next
                // uid row starts or the scan ends, so continuation rows can still extend it.
                AmevTemplateReference current = null;

                // The only exit is the break on an empty column A, so continuation rows also need
                // some text in A or they end the scan early.
                while (true)
                {
                    // Column A decides whether the scan goes on; column C, read next, decides
                    // whether the row starts a new item.
                    string cellA = GetCellValue(sheet, "A" + startRow);

                    if (string.IsNullOrEmpty(cellA))
                        break;

                    // Neuer Hauptkey
                    if (!string.IsNullOrEmpty(GetCellValue(sheet, "C" + startRow)))
                    {
                        // A non-empty column C marks a new item, so the previous one is finished
                        // and stored first. On the first uid row current is still null and nothing
                        // is added.
                        if (current != null)
                            _shareReferenceAmevTemplate.Add(current);

                        // All seven fields come from this row. ObjectLinks starts as this row's
                        // column G text, which may be empty, and later rows can extend it.
                        current = new AmevTemplateReference
                        {
                            ObjectNumber = GetCellValue(sheet, "A" + startRow),
                            ObjectFunction = GetCellValue(sheet, "B" + startRow),
                            ObjectUid = GetCellValue(sheet, "C" + startRow),
                            ObjectTrade = GetCellValue(sheet, "D" + startRow),
                            ObjectName = GetCellValue(sheet, "E" + startRow),
                            ObjectDescription = GetCellValue(sheet, "F" + startRow),
                            ObjectLinks = GetCellValue(sheet, "G" + startRow) ?? ""
                        };
                    }
                    else
                    {
                        // Links-Fortsetzung
                        if (current != null)
                        {
                            // Only column G of a continuation row is used, and its A to F cells
                            // are ignored. Continuation rows that appear before any uid row are
                            // skipped, because current is still null.
                            string links = GetCellValue(sheet, "G" + startRow);
                            // Blank or whitespace-only link cells add nothing, so they never
                            // create empty entries between commas.
                            if (!string.IsNullOrWhiteSpace(links))
                            {
                                // A comma is added only when links already exist. For example, G
                                // texts "L1", " L2 " and "L3" on a uid row and two continuation
                                // rows give "L1,L2,L3". With an empty G on the uid row, the result
                                // is "L2,L3".
                                if (!string.IsNullOrEmpty(current.ObjectLinks))
                                    current.ObjectLinks += ",";

                                // Trimming removes spaces around each appended entry. The uid
                                // row's own G text is kept exactly as read.
                                current.ObjectLinks += links.Trim();
                            }
                        }
                    }

                    // Every row, whether it opens an item or continues one, advances the scan by
                    // one.
                    startRow++;
                }

                // The last item has no following uid row to store it, so it is added here after
                // the loop.
                if (current != null)
                    _shareReferenceAmevTemplate.Add(current);


                // The merged list goes to the sheet named XXX of the same workbook, from row 4,
                // with the same A to G layout as the Templates sheet. For example, three merged
                // items fill rows 4 to 6. Rows past the list's length keep their previous
                // contents.
                Worksheet sheetXX = wb.Worksheets["XXX"];
                startRow = 4;

                // Item i goes to row 4 + i, so the compact list fills consecutive rows without the
                // continuation rows of the source.
                for (int i = 0; i < _shareReferenceAmevTemplate.Count; i++)
                {
                    int nextRow = startRow + i;
                    sheetXX.Range["A" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectNumber;
                    sheetXX.Range["B" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectFunction;
                    sheetXX.Range["C" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectUid;
                    sheetXX.Range["D" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectTrade;
                    sheetXX.Range["E" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectName;
                    sheetXX.Range["F" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectDescription;
                    // G receives the comma-joined links built above.
                    sheetXX.Range["G" + nextRow.ToString()].RichText.Text = _shareReferenceAmevTemplate[i].ObjectLinks;
                }


                // Formulas are recalculated after writing, so the saved file holds results that
                // match the new XXX cells.
                wb.CalculateAllValue();
                // SaveToFile writes over fileToOpen, the file the user picked. The Templates sheet
                // is saved as it was read, and only the XXX cells written above change.
                wb.SaveToFile(fileToOpen);
                // The cursor is reset only on success here; the catch block resets it on failure.
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                // On failure the cursor is reset and the full exception text is shown. Because
                // SaveToFile is the last step inside the try, an exception raised before it leaves
                // the file as it was.
                Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }


        #endregion
    }
}
