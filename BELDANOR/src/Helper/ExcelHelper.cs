/*
 * Moves a project between the in-memory model and a fixed multi-sheet Excel layout using
 * Spire.Xls. The export copies a template workbook to a path the user picks. It writes headers
 * into row 2 of each named sheet, then writes rows from row 3 down: room pages from the SQL item
 * list, and components together with their datapoints, wires, interfaces, ports, articles and
 * additional articles. The import reads the same column letters back, stops scanning each sheet
 * after three rows in a row without a usable Guid, and reattaches child rows to components by
 * matching ComponentUid. Both run on the UI thread with modal dialogs and a wait cursor, and show
 * any exception in a message box instead of throwing it.
 */
using netDxf;
using netDxf.Entities;
using org.matheval;
using BELDANOR.Converters;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using Spire.Doc;
using Spire.Doc.Documents;
using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Xls;
using Spire.Xls.Core.Spreadsheet;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Media;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Numerics;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Holds only static methods and no fields. Each export or import call works only on its
    /// arguments, the file the user picks and, for the export, the resource folder from the global
    /// cache settings. The column letters used by ExportProjectToExcel and ImportProjectFromExcel
    /// form a shared contract: a column moved in one method must be moved in the other, or
    /// reimported values land in the wrong properties.
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// FileName is used only to build the suggested file name, so "Plant A" is offered as
        /// "Export Plant A". From sqlItems only the room-page items are exported; each RefComponent
        /// is exported together with all of its child collections. The method returns nothing. A
        /// missing template, a cancelled dialog or an exception all end the method without an
        /// exported file being reported to the caller; exceptions are only shown to the user.
        /// </summary>
        public static void ExportProjectToExcel(string FileName, List<SqlItem> sqlItems, ObservableCollection<RefComponent> refComponents)
        {
            // Writes the string form of value into the rich text of one cell, with an empty string
            // for null. Every exception is caught and dropped, so a failing cell keeps its
            // template content and the room loop continues with the next cell. Only the Rooms
            // sheet goes through this helper. The other sheets assign RichText.Text directly, so a
            // failure there leaves the loop and ends in the outer catch.
            void WriteSafeCell(Worksheet sheet, string column, int rowIndex, string fieldName, object value)
            {
                try
                {
                    // The address is built by plain concatenation, so column "AA" and row 5 give
                    // "AA5". The column must therefore be given in letter form and the row as an
                    // absolute sheet row, not as an index into the item list.
                    CellRange targetCell = sheet.Range[$"{column}{rowIndex}"];
                    // With the null-conditional access, a range or rich-text object that is
                    // missing skips the write instead of throwing.
                    if (targetCell?.RichText != null)
                    {
                        // Zuvor sicherstellen, dass value nicht null ist -> falls null, '' nehmen
                        var finalValue = value?.ToString() ?? string.Empty;
                        // A non-string value such as an enum or a Guid ends up as its ToString
                        // text. Null has already become "" above, so the cell is cleared rather
                        // than left unchanged.
                        targetCell.RichText.Text = finalValue;
                    }
                }
                catch (Exception)
                {
                }
            }
            try
            {
                // This is the fallback template next to the executable. The two resource-folder
                // candidates below replace it when they exist.
                string exTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Export.xlsx");
                // extension starts with the fallback's extension and is replaced together with the
                // path whenever a resource template wins.
                string extension = Path.GetExtension(exTemplatePath); // => ".xls", ".xlsx", ".xlsm", ".xltm", ".xltx", ...

                string exFilePath = string.Empty;

                // Both candidate files sit under the Templates folder of the configured resource
                // folder, so a project-specific template there takes priority over the file
                // shipped with the program.
                string dumpFilePathM = Path.Combine(G_CacheSettings.G.FolderResources, "Templates", "Export.xlsm");
                string dumpFilePathX = Path.Combine(G_CacheSettings.G.FolderResources, "Templates", "Export.xlsx");

                // The order of these two checks matters. Because the .xlsx check runs second, it
                // overwrites the choice whenever both files exist. With Export.xlsm and
                // Export.xlsx both present, the .xlsx is used and macro mode stays off.
                if (File.Exists(dumpFilePathM)) { exTemplatePath = dumpFilePathM; extension = Path.GetExtension(dumpFilePathM); }
                if (File.Exists(dumpFilePathX)) { exTemplatePath = dumpFilePathX; extension = Path.GetExtension(dumpFilePathX); }

                bool isMacroTemplate;
                // Macro mode depends only on the chosen path containing ".xlsm", in any letter
                // case. It decides both the dialog filter and the save format used at the end.
                isMacroTemplate = exTemplatePath.ToLower().Contains(".xlsm");

                // If no template is found, the method returns without a message. The cursor has
                // not been changed yet, so nothing has to be reset.
                if (!File.Exists(exTemplatePath))
                {
                    return;
                }

                // The WinForms dialog is set up for .xlsx first. The macro branch below replaces
                // only the filter and the default extension, because title, filter index, file
                // name and RestoreDirectory get the same values again.
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx";
                sfd.Title = "Export";
                sfd.FilterIndex = 1;
                sfd.DefaultExt = ".xlsx";
                sfd.FileName = "Export " + FileName;
                sfd.RestoreDirectory = true;

                if (isMacroTemplate)
                {
                    sfd.Filter = "Macro-Enabled Excel Worksheet (.xlsm)|*.xlsm";
                    sfd.Title = "Export";
                    sfd.FilterIndex = 1;
                    sfd.DefaultExt = ".xlsm";
                    sfd.FileName = "Export " + FileName;
                    sfd.RestoreDirectory = true;
                }

                // A cancel returns here, before the wait cursor is set and before any file is
                // touched.
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    exFilePath = sfd.FileName;
                }
                else
                {
                    return;
                }

                // The wait cursor set here is cleared at the end of the normal path and in the
                // outer catch. Any new early return after this point has to clear it as well.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // The dialog confirms the overwrite by default, so the existing target is deleted
                // here. File.Copy with two arguments refuses to overwrite an existing file.
                if (File.Exists(exFilePath))
                {
                    File.Delete(exFilePath);
                }

                // The template is copied to the target and the workbook is loaded from that copy.
                // The template file itself is never written, and its formatting, extra sheets and
                // any macros are kept in the export.
                File.Copy(exTemplatePath, exFilePath);

                Workbook wbk = new Workbook();
                wbk.LoadFromFile(exFilePath);

                // Row 2 receives the column headers, and data starts at row 3. Row 1 and
                // everything the template already holds outside the written cells are left
                // unchanged.
                int rwR = 3;
                // RWP01
                Worksheet w1 = wbk.Worksheets[$"Rooms"];

                // This empty list is replaced right away by the query result below.
                List<SqlItem> rooms = new List<SqlItem>();

                // Only items of type xRoomPage are kept. PLINQ without AsOrdered does not promise
                // to keep source order, so the room rows may come out in a different order than in
                // sqlItems.
                rooms = sqlItems.AsParallel().Where(x => x.Type == xItem.xRoomPage).ToList();

                // Headers go through LanguageConverter so they appear in the UI language. The
                // importer finds every field by column letter and never by header text, so these
                // strings can change freely but their columns cannot.
                w1.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Type");
                // Columns B, S and T get an empty header, matching the empty data the loop writes
                // into them.
                w1.Range["B" + 2].RichText.Text = "";
                w1.Range["C" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Uid");
                w1.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Name");
                w1.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Description");
                w1.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Key");
                w1.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Mark");
                w1.Range["H" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Printing");
                w1.Range["I" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Sheet");
                w1.Range["J" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Version");
                w1.Range["K" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Macro");
                w1.Range["L" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Installationkey");
                w1.Range["M" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Installationdescription");
                w1.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Tradekey");
                w1.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Tradedescription");
                w1.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Typekey");
                w1.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Typedescription");
                w1.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"FunctionGroup");
                w1.Range["S" + 2].RichText.Text = "";
                w1.Range["T" + 2].RichText.Text = "";
                w1.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Level");
                w1.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Room");
                w1.Range["W" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Wirestart");
                // The thirty columns X through BA carry fixed labels Rc01 to Rc30, which are not
                // translated. They line up with fields X30 to X59 in the loop, so Rc01 is X30 and
                // Rc30 is X59.
                w1.Range["X" + 2].RichText.Text = $"Rc01";
                w1.Range["Y" + 2].RichText.Text = $"Rc02";
                w1.Range["Z" + 2].RichText.Text = $"Rc03";
                w1.Range["AA" + 2].RichText.Text = $"Rc04";
                w1.Range["AB" + 2].RichText.Text = $"Rc05";
                w1.Range["AC" + 2].RichText.Text = $"Rc06";
                w1.Range["AD" + 2].RichText.Text = $"Rc07";
                w1.Range["AE" + 2].RichText.Text = $"Rc08";
                w1.Range["AF" + 2].RichText.Text = $"Rc09";
                w1.Range["AG" + 2].RichText.Text = $"Rc10";
                w1.Range["AH" + 2].RichText.Text = $"Rc11";
                w1.Range["AI" + 2].RichText.Text = $"Rc12";
                w1.Range["AJ" + 2].RichText.Text = $"Rc13";
                w1.Range["AK" + 2].RichText.Text = $"Rc14";
                w1.Range["AL" + 2].RichText.Text = $"Rc15";
                w1.Range["AM" + 2].RichText.Text = $"Rc16";
                w1.Range["AN" + 2].RichText.Text = $"Rc17";
                w1.Range["AO" + 2].RichText.Text = $"Rc18";
                w1.Range["AP" + 2].RichText.Text = $"Rc19";
                w1.Range["AQ" + 2].RichText.Text = $"Rc20";
                w1.Range["AR" + 2].RichText.Text = $"Rc21";
                w1.Range["AS" + 2].RichText.Text = $"Rc22";
                w1.Range["AT" + 2].RichText.Text = $"Rc23";
                w1.Range["AU" + 2].RichText.Text = $"Rc24";
                w1.Range["AV" + 2].RichText.Text = $"Rc25";
                w1.Range["AW" + 2].RichText.Text = $"Rc26";
                w1.Range["AX" + 2].RichText.Text = $"Rc27";
                w1.Range["AY" + 2].RichText.Text = $"Rc28";
                w1.Range["AZ" + 2].RichText.Text = $"Rc29";
                w1.Range["BA" + 2].RichText.Text = $"Rc30";

                // Each room gets its own row at i + 3: the first room goes to row 3 and the tenth
                // to row 12. No counter is written here, unlike on the component sheets.
                for (int i = 0; i < rooms.Count; i++)
                {
                    int rw = i + rwR;

                    // Column A receives the item's Type as text. The importer does not read it
                    // back and sets every reimported row to xRoomPage.
                    WriteSafeCell(w1, $"A", rw, $"Type", rooms[i].Type);
                    WriteSafeCell(w1, $"B", rw, $"ReservedB", "");
                    WriteSafeCell(w1, $"C", rw, $"Uid", rooms[i].Uid);
                    WriteSafeCell(w1, $"D", rw, $"Name", rooms[i].Name);
                    WriteSafeCell(w1, $"E", rw, $"Description", rooms[i].Description);
                    // Columns F to R take a set of X fields with gaps: X00, X01, X02, X08, X09,
                    // X16, and then X18 through X24. The importer reads exactly these letters back
                    // into the same properties.
                    WriteSafeCell(w1, $"F", rw, $"X00", rooms[i].X00);
                    WriteSafeCell(w1, $"G", rw, $"X01", rooms[i].X01);
                    WriteSafeCell(w1, $"H", rw, $"X02", rooms[i].X02);
                    WriteSafeCell(w1, $"I", rw, $"X08", rooms[i].X08);
                    WriteSafeCell(w1, $"J", rw, $"X09", rooms[i].X09);
                    WriteSafeCell(w1, $"K", rw, $"X16", rooms[i].X16);
                    WriteSafeCell(w1, $"L", rw, $"X18", rooms[i].X18);
                    WriteSafeCell(w1, $"M", rw, $"X19", rooms[i].X19);
                    WriteSafeCell(w1, $"N", rw, $"X20", rooms[i].X20);
                    WriteSafeCell(w1, $"O", rw, $"X21", rooms[i].X21);
                    WriteSafeCell(w1, $"P", rw, $"X22", rooms[i].X22);
                    WriteSafeCell(w1, $"Q", rw, $"X23", rooms[i].X23);
                    // Column R holds X24. The importer reads R back into X24.
                    WriteSafeCell(w1, $"R", rw, $"X23", rooms[i].X24);
                    // S and T stay empty. On import, X25 and X26 are set to "" instead of being
                    // read.
                    WriteSafeCell(w1, $"S", rw, $"ReservedS", "");
                    WriteSafeCell(w1, $"T", rw, $"ReservedT", "");
                    WriteSafeCell(w1, $"U", rw, $"X27", rooms[i].X27);
                    WriteSafeCell(w1, $"V", rw, $"X28", rooms[i].X28);
                    WriteSafeCell(w1, $"W", rw, $"X29", rooms[i].X29);
                    // From X onward the mapping has no gaps, one field per column: X30 in X up to
                    // X59 in BA.
                    WriteSafeCell(w1, $"X", rw, $"X30", rooms[i].X30);
                    WriteSafeCell(w1, $"Y", rw, $"X31", rooms[i].X31);
                    WriteSafeCell(w1, $"Z", rw, $"X32", rooms[i].X32);
                    WriteSafeCell(w1, $"AA", rw, $"X33", rooms[i].X33);
                    WriteSafeCell(w1, $"AB", rw, $"X34", rooms[i].X34);
                    WriteSafeCell(w1, $"AC", rw, $"X35", rooms[i].X35);
                    WriteSafeCell(w1, $"AD", rw, $"X36", rooms[i].X36);
                    WriteSafeCell(w1, $"AE", rw, $"X37", rooms[i].X37);
                    WriteSafeCell(w1, $"AF", rw, $"X38", rooms[i].X38);
                    WriteSafeCell(w1, $"AG", rw, $"X39", rooms[i].X39);
                    WriteSafeCell(w1, $"AH", rw, $"X40", rooms[i].X40);
                    WriteSafeCell(w1, $"AI", rw, $"X41", rooms[i].X41);
                    WriteSafeCell(w1, $"AJ", rw, $"X42", rooms[i].X42);
                    WriteSafeCell(w1, $"AK", rw, $"X43", rooms[i].X43);
                    WriteSafeCell(w1, $"AL", rw, $"X44", rooms[i].X44);
                    WriteSafeCell(w1, $"AM", rw, $"X45", rooms[i].X45);
                    WriteSafeCell(w1, $"AN", rw, $"X46", rooms[i].X46);
                    WriteSafeCell(w1, $"AO", rw, $"X47", rooms[i].X47);
                    WriteSafeCell(w1, $"AP", rw, $"X48", rooms[i].X48);
                    WriteSafeCell(w1, $"AQ", rw, $"X49", rooms[i].X49);
                    WriteSafeCell(w1, $"AR", rw, $"X50", rooms[i].X50);
                    WriteSafeCell(w1, $"AS", rw, $"X51", rooms[i].X51);
                    WriteSafeCell(w1, $"AT", rw, $"X52", rooms[i].X52);
                    WriteSafeCell(w1, $"AU", rw, $"X53", rooms[i].X53);
                    WriteSafeCell(w1, $"AV", rw, $"X54", rooms[i].X54);
                    WriteSafeCell(w1, $"AW", rw, $"X55", rooms[i].X55);
                    WriteSafeCell(w1, $"AX", rw, $"X56", rooms[i].X56);
                    WriteSafeCell(w1, $"AY", rw, $"X57", rooms[i].X57);
                    WriteSafeCell(w1, $"AZ", rw, $"X58", rooms[i].X58);
                    WriteSafeCell(w1, $"BA", rw, $"X59", rooms[i].X59);
                }

                // Worksheets
                Worksheet w2 = wbk.Worksheets[$"Components"];
                // Each of these sheets is looked up by name and must exist in the template,
                // because the header writes below use the results directly.
                Worksheet w3 = wbk.Worksheets[$"Datapoints"];
                Worksheet w4 = wbk.Worksheets[$"Wires"];
                Worksheet w5 = wbk.Worksheets[$"Interfaces"];
                Worksheet w6 = wbk.Worksheets[$"Ports"];
                Worksheet w7 = wbk.Worksheets[$"Articles"];
                Worksheet w8 = wbk.Worksheets[$"Additionals"];

                // These running counters each start at zero and are written to column A of their
                // sheet with post-increment, so the first row of every sheet shows "0". mi0
                // numbers the interfaces and mw0 the ports. ma0 and ma1 keep Articles and
                // Additionals counting separately.
                int mc0 = 0;
                int mp0 = 0;
                int mx0 = 0;
                int mw0 = 0;
                int mi0 = 0;
                int ma0 = 0;
                int ma1 = 0;

                // Each sheet has its own row cursor starting at 3. Each cursor moves only when its
                // own sheet gets a row, so the sheets grow independently of one another.
                int rwC = 3;
                int rwP = 3;
                int rwX = 3;
                int rwI = 3;
                int rwO = 3;
                int rwA = 3;
                int rwD = 3;

                // RWC03
                w2.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Counter");
                // The Uid header stays untranslated. Column B of every component-related sheet
                // holds the component Uid, which the importer uses both to accept a row and to
                // link children to their component.
                w2.Range["B" + 2].RichText.Text = $"ComponentUid";
                // Column C holds the sequence number here, whereas on the child sheets column C
                // holds the child's own Uid. On import, this column is parsed back as an int into
                // ComponentSequence.
                w2.Range["C" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentSequence");
                w2.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedKey");
                w2.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedLabel");
                w2.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedKey");
                w2.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedLabel");
                // Some letters are skipped on purpose, such as H, K, W, Z, AC, AF, AM, AS, AX and
                // BA. These columns are left for the template to use, and the import skips them as
                // well.
                w2.Range["I" + 2].RichText.Text = LanguageConverter.ConvertInCode($"AspName");
                w2.Range["J" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w2.Range["L" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentKey");
                w2.Range["M" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentCounter");
                w2.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentUnique");
                w2.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentType");
                w2.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentFunction");
                w2.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentInstallation");
                w2.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentTechnical");
                w2.Range["S" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentLevel");
                w2.Range["T" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentRoom");
                w2.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentSegment");
                w2.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentEngraved");
                w2.Range["X" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentGroupKey");
                w2.Range["Y" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentGroupName");
                w2.Range["AA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentMediumKey");
                w2.Range["AB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentMediumName");
                w2.Range["AD" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentSymbol");
                w2.Range["AE" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentMark");
                w2.Range["AG" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentModul");
                w2.Range["AH" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentModulCpu");
                w2.Range["AI" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentModulPower");
                w2.Range["AJ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentBusDevice");
                w2.Range["AK" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentBusAddress");
                w2.Range["AL" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentBusPower");
                w2.Range["AN" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentFx1");
                w2.Range["AO" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentFx2");
                w2.Range["AP" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentFx3");
                w2.Range["AQ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentFx4");
                w2.Range["AR" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentFx5");
                w2.Range["AT" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentFaktor");
                w2.Range["AU" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentPosition");
                w2.Range["AV" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentTemplate");
                w2.Range["AW" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentMacro");
                w2.Range["AY" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentBimUid");
                w2.Range["AZ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentBimRef");

                // The block from BB to BN holds CPU, system, installation, trade and type data of
                // the component. It is exported and read back like the other component columns.
                w2.Range["BB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"CpuKey");
                w2.Range["BC" + 2].RichText.Text = LanguageConverter.ConvertInCode($"CpuDescription");
                w2.Range["BD" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w2.Range["BE" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemDescription");
                w2.Range["BF" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemKey");
                w2.Range["BG" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemMacro");
                w2.Range["BH" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InstallationKey");
                w2.Range["BI" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InstallationDescription");
                w2.Range["BJ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"TradeKey");
                w2.Range["BK" + 2].RichText.Text = LanguageConverter.ConvertInCode($"TradeDescription");
                w2.Range["BL" + 2].RichText.Text = LanguageConverter.ConvertInCode($"TypeKey");
                w2.Range["BM" + 2].RichText.Text = LanguageConverter.ConvertInCode($"TypeDescription");
                w2.Range["BN" + 2].RichText.Text = LanguageConverter.ConvertInCode($"FunctionGroup");

                // RWP03
                w3.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Counter");
                // Columns B and C carry the owning component's Uid and the datapoint's own Uid. On
                // import, B must parse as a Guid for the row to count, and C keeps the datapoint's
                // identity.
                w3.Range["B" + 2].RichText.Text = $"ComponentUid";
                w3.Range["C" + 2].RichText.Text = $"DatapointUid";
                w3.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedKey");
                w3.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedLabel");
                w3.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedKey");
                w3.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedLabel");
                w3.Range["H" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointDatapointGeneratedKey");
                w3.Range["I" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointDatapointGeneratedLabel");

                w3.Range["K" + 2].RichText.Text = LanguageConverter.ConvertInCode($"AspName");
                w3.Range["L" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w3.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointKey");
                w3.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointCounter");
                w3.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointUnique");
                w3.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointType");
                w3.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointProtocol");
                w3.Range["S" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointSignal");
                w3.Range["T" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointScale");
                w3.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointUnit");
                w3.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointLvb");
                w3.Range["W" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointExtra");
                w3.Range["X" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFunction");
                w3.Range["Y" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFunctionS");
                w3.Range["Z" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFunctionL");
                w3.Range["AA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointMacro");
                // AB is left empty both in the header and in the data rows, and the importer skips
                // it.
                w3.Range["AB" + 2].RichText.Text = "";
                w3.Range["AC" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointVdi");
                w3.Range["AD" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointVdiComment");

                w3.Range["AF" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFx1");
                w3.Range["AG" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFx2");
                w3.Range["AH" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFx3");
                w3.Range["AI" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFx4");
                w3.Range["AJ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointFx5");
                w3.Range["AL" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointNote");
                w3.Range["AM" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointComment");
                w3.Range["AN" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointOption");
                w3.Range["AO" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointHidden");
                w3.Range["AP" + 2].RichText.Text = LanguageConverter.ConvertInCode($"DatapointMark");

                // RWW03
                w4.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Counter");
                // The Wires sheet uses the same first three columns as the other child sheets:
                // running counter, owning component Uid and the wire's own Uid.
                w4.Range["B" + 2].RichText.Text = $"ComponentUid";
                w4.Range["C" + 2].RichText.Text = $"WireUid";
                w4.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedKey");
                w4.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedLabel");
                w4.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedKey");
                w4.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedLabel");
                w4.Range["H" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireGeneratedKey");

                w4.Range["J" + 2].RichText.Text = LanguageConverter.ConvertInCode($"AspName");
                w4.Range["K" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w4.Range["M" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireKey");
                w4.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireCounter");
                w4.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireFunction");
                w4.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireTrade");
                w4.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireType");
                w4.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireGauge");
                w4.Range["S" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireStart");
                w4.Range["T" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireConsumer");
                w4.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireVoltage");
                w4.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireCurrent");
                w4.Range["W" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WirePower");
                w4.Range["X" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireDistance");
                w4.Range["Y" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireCore");
                w4.Range["Z" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireNote");
                w4.Range["AA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireComment");
                w4.Range["AB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"WireMark");

                // RWI03
                w5.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Counter");
                // The Interfaces sheet puts its own fields from L to AC, after the shared columns
                // A to J.
                w5.Range["B" + 2].RichText.Text = $"ComponentUid";
                w5.Range["C" + 2].RichText.Text = $"InterfaceUid";
                w5.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedKey");
                w5.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedLabel");
                w5.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedKey");
                w5.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedLabel");

                w5.Range["I" + 2].RichText.Text = LanguageConverter.ConvertInCode($"AspName");
                w5.Range["J" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w5.Range["L" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceKey");
                w5.Range["M" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceCounter");
                w5.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceType");
                w5.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceProtocol");
                w5.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceAlias");
                w5.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceIp");
                w5.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceMac");
                w5.Range["S" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceGw");
                w5.Range["T" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceSub");
                w5.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceDns1");
                w5.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceDns2");
                w5.Range["W" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceGroup");
                w5.Range["X" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfacePort");
                w5.Range["Y" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceOption");
                w5.Range["Z" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceLogin");
                w5.Range["AA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceNote");
                w5.Range["AB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceComment");
                w5.Range["AC" + 2].RichText.Text = LanguageConverter.ConvertInCode($"InterfaceMark");

                // RWO03
                w6.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Counter");
                // On the Ports sheet, column L holds the PortUids text field, which is a separate
                // value from the port's own Uid in column C.
                w6.Range["B" + 2].RichText.Text = $"ComponentUid";
                w6.Range["C" + 2].RichText.Text = $"PortUid";
                w6.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedKey");
                w6.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedLabel");
                w6.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedKey");
                w6.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedLabel");

                w6.Range["I" + 2].RichText.Text = LanguageConverter.ConvertInCode($"AspName");
                w6.Range["J" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w6.Range["L" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortUids");
                w6.Range["M" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortName");
                w6.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortDescription");
                w6.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortFilter");
                w6.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortProtocol");
                w6.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortMaxDevices");
                w6.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortMaxPoints");
                w6.Range["S" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortMaxPower");
                w6.Range["T" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortBi");
                w6.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortBo");
                w6.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortAi");
                w6.Range["W" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortAo");
                w6.Range["X" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortBus");
                w6.Range["Y" + 2].RichText.Text = LanguageConverter.ConvertInCode($"PortOption");

                // RWA03
                w7.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Counter");
                // The Articles and Additionals sheets share one column layout, and both are
                // imported into RefArticle objects. A change to the layout has to be made on both
                // sheets and in both import loops.
                w7.Range["B" + 2].RichText.Text = $"ComponentUid";
                w7.Range["C" + 2].RichText.Text = $"ArticleUid";
                w7.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedKey");
                w7.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedLabel");
                w7.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedKey");
                w7.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedLabel");

                w7.Range["I" + 2].RichText.Text = LanguageConverter.ConvertInCode($"AspName");
                w7.Range["J" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w7.Range["L" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleMacro");
                w7.Range["M" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleName");
                w7.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleDescription");
                w7.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleManufacturerL");
                w7.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleManufacturerS");
                w7.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleSupplier");
                w7.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleGroup");
                w7.Range["S" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleOnSite");
                w7.Range["T" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleEan");
                w7.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleOrder");
                w7.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleQuantity");
                w7.Range["W" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleUnit");
                w7.Range["X" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderGroup");
                w7.Range["Y" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderType");
                w7.Range["Z" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderShort");
                w7.Range["AA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderLong");
                w7.Range["AB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleEditor");
                w7.Range["AC" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleEditorDate");
                w7.Range["AD" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleCreator");
                w7.Range["AE" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleCreatorDate");
                w7.Range["AF" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleMark");

                w7.Range["AH" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction1");
                w7.Range["AI" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath1");
                w7.Range["AJ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction2");
                w7.Range["AK" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath2");
                w7.Range["AL" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction3");
                w7.Range["AM" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath3");
                w7.Range["AN" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction4");
                w7.Range["AO" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath4");

                w7.Range["AP" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX1");
                w7.Range["AQ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX2");
                w7.Range["AR" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX3");
                w7.Range["AS" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX4");
                w7.Range["AT" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX5");
                w7.Range["AU" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX6");
                w7.Range["AV" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX7");
                w7.Range["AW" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX8");
                w7.Range["AX" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX9");
                w7.Range["AY" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX10");
                w7.Range["AZ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX11");
                w7.Range["BA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX12");
                w7.Range["BB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX13");
                w7.Range["BC" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX14");
                w7.Range["BD" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX15");

                w7.Range["BF" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleComment");
                w7.Range["BG" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleNote");

                // RWAD03
                w8.Range["A" + 2].RichText.Text = LanguageConverter.ConvertInCode($"Counter");
                // The Additionals headers repeat the article headers column for column, so both
                // sheets can be filled and read by identical code.
                w8.Range["B" + 2].RichText.Text = $"ComponentUid";
                w8.Range["C" + 2].RichText.Text = $"AdditionalUid";
                w8.Range["D" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedKey");
                w8.Range["E" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemGeneratedLabel");
                w8.Range["F" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedKey");
                w8.Range["G" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ComponentComponentGeneratedLabel");

                w8.Range["I" + 2].RichText.Text = LanguageConverter.ConvertInCode($"AspName");
                w8.Range["J" + 2].RichText.Text = LanguageConverter.ConvertInCode($"SystemName");
                w8.Range["L" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleMacro");
                w8.Range["M" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleName");
                w8.Range["N" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleDescription");
                w8.Range["O" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleManufacturerL");
                w8.Range["P" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleManufacturerS");
                w8.Range["Q" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleSupplier");
                w8.Range["R" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleGroup");
                w8.Range["S" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleOnSite");
                w8.Range["T" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleEan");
                w8.Range["U" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleOrder");
                w8.Range["V" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleQuantity");
                w8.Range["W" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleUnit");
                w8.Range["X" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderGroup");
                w8.Range["Y" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderType");
                w8.Range["Z" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderShort");
                w8.Range["AA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleTenderLong");
                w8.Range["AB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleEditor");
                w8.Range["AC" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleEditorDate");
                w8.Range["AD" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleCreator");
                w8.Range["AE" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleCreatorDate");
                w8.Range["AF" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleMark");

                w8.Range["AH" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction1");
                w8.Range["AI" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath1");
                w8.Range["AJ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction2");
                w8.Range["AK" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath2");
                w8.Range["AL" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction3");
                w8.Range["AM" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath3");
                w8.Range["AN" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFileFunction4");
                w8.Range["AO" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFilePath4");

                w8.Range["AP" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX1");
                w8.Range["AQ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX2");
                w8.Range["AR" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX3");
                w8.Range["AS" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX4");
                w8.Range["AT" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX5");
                w8.Range["AU" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX6");
                w8.Range["AV" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX7");
                w8.Range["AW" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX8");
                w8.Range["AX" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX9");
                w8.Range["AY" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX10");
                w8.Range["AZ" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX11");
                w8.Range["BA" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX12");
                w8.Range["BB" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX13");
                w8.Range["BC" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX14");
                w8.Range["BD" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleFX15");

                w8.Range["BF" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleComment");
                w8.Range["BG" + 2].RichText.Text = LanguageConverter.ConvertInCode($"ArticleNote");

                // Each component first writes its own row on Components, then appends its children
                // to each child sheet in turn. As a result, the rows of each child sheet are
                // grouped by component, in the order of refComponents.
                foreach (RefComponent component in refComponents)
                {
                    // With post-increment, the counter value is written before it is raised: the
                    // first component gets "0", the second "1".
                    w2.Range["A" + rwC].RichText.Text = mc0++.ToString();
                    // This Uid is the key for reimport. Child rows repeat it in their column B,
                    // and the importer links them back to the component by this value.
                    w2.Range["B" + rwC].RichText.Text = component.ComponentUid.ToString();
                    w2.Range["C" + rwC].RichText.Text = component.ComponentSequence.ToString();

                    // Generated keys and labels are written for reading only. The importer does
                    // not read columns D to G, so any change to them in the sheet is lost.
                    w2.Range["D" + rwC].RichText.Text = component.SystemGeneratedKey;
                    w2.Range["E" + rwC].RichText.Text = component.SystemGeneratedLabel;
                    w2.Range["F" + rwC].RichText.Text = component.ComponentGeneratedKey;
                    w2.Range["G" + rwC].RichText.Text = component.ComponentGeneratedLabel;

                    // Zusatzinformationen zum Raum
                    w2.Range["I" + rwC].RichText.Text = component.pageReference.AspName;
                    // AspName and SystemName come from the component's page reference and are
                    // repeated on every child sheet. The import does not read them back.
                    w2.Range["J" + rwC].RichText.Text = component.pageReference.SystemName;

                    w2.Range["L" + rwC].RichText.Text = component.ComponentKey;
                    w2.Range["M" + rwC].RichText.Text = component.ComponentCounter;
                    w2.Range["N" + rwC].RichText.Text = component.ComponentUnique;
                    w2.Range["O" + rwC].RichText.Text = component.ComponentType;
                    w2.Range["P" + rwC].RichText.Text = component.ComponentFunction;
                    w2.Range["Q" + rwC].RichText.Text = component.ComponentInstallation;
                    w2.Range["R" + rwC].RichText.Text = component.ComponentTechnical;
                    w2.Range["S" + rwC].RichText.Text = component.ComponentLevel;
                    w2.Range["T" + rwC].RichText.Text = component.ComponentRoom;
                    w2.Range["U" + rwC].RichText.Text = component.ComponentSegment;
                    w2.Range["V" + rwC].RichText.Text = component.ComponentEngraved;
                    w2.Range["X" + rwC].RichText.Text = component.ComponentGroupKey;
                    w2.Range["Y" + rwC].RichText.Text = component.ComponentGroupName;
                    w2.Range["AA" + rwC].RichText.Text = component.ComponentMediumKey;
                    w2.Range["AB" + rwC].RichText.Text = component.ComponentMediumName;
                    w2.Range["AD" + rwC].RichText.Text = component.ComponentSymbol;
                    w2.Range["AE" + rwC].RichText.Text = component.ComponentMark;
                    // Flags are written as "1" for true and as an empty cell for false. On import,
                    // only the exact text "1" counts as true, so a cell edited to "TRUE" or "x"
                    // reads back as false.
                    w2.Range["AG" + rwC].RichText.Text = component.ComponentModul ? "1" : "";
                    w2.Range["AH" + rwC].RichText.Text = component.ComponentModulCpu;
                    // Numbers are written with ToString in the current culture and read back with
                    // TryParse in the current culture, falling back to 0. A workbook written under
                    // one culture and read under another may therefore not round-trip.
                    w2.Range["AI" + rwC].RichText.Text = component.ComponentModulPower.ToString();
                    w2.Range["AJ" + rwC].RichText.Text = component.ComponentBusDevice ? "1" : "";
                    w2.Range["AK" + rwC].RichText.Text = component.ComponentBusAddress;
                    w2.Range["AL" + rwC].RichText.Text = component.ComponentBusPower.ToString();
                    w2.Range["AN" + rwC].RichText.Text = component.ComponentFx1;
                    w2.Range["AO" + rwC].RichText.Text = component.ComponentFx2;
                    w2.Range["AP" + rwC].RichText.Text = component.ComponentFx3;
                    w2.Range["AQ" + rwC].RichText.Text = component.ComponentFx4;
                    w2.Range["AR" + rwC].RichText.Text = component.ComponentFx5;
                    w2.Range["AT" + rwC].RichText.Text = component.ComponentFaktor.ToString();
                    // The position becomes text through PointSerializer. The import turns it back
                    // with PointSerializer.DeserializeSingle from the same column AU.
                    w2.Range["AU" + rwC].RichText.Text = PointSerializer.SerializeSingle(component.ComponentPosition);
                    w2.Range["AV" + rwC].RichText.Text = component.ComponentTemplate;
                    w2.Range["AW" + rwC].RichText.Text = component.ComponentMacro;
                    w2.Range["AY" + rwC].RichText.Text = component.ComponentBimUid;
                    w2.Range["AZ" + rwC].RichText.Text = component.ComponentBimRef;

                    w2.Range["BB" + rwC].RichText.Text = component.CpuKey;
                    w2.Range["BC" + rwC].RichText.Text = component.CpuDescription;
                    w2.Range["BD" + rwC].RichText.Text = component.SystemName;
                    w2.Range["BE" + rwC].RichText.Text = component.SystemDescription;
                    w2.Range["BF" + rwC].RichText.Text = component.SystemKey;
                    w2.Range["BG" + rwC].RichText.Text = component.SystemMacro;
                    w2.Range["BH" + rwC].RichText.Text = component.InstallationKey;
                    w2.Range["BI" + rwC].RichText.Text = component.InstallationDescription;
                    w2.Range["BJ" + rwC].RichText.Text = component.TradeKey;
                    w2.Range["BK" + rwC].RichText.Text = component.TradeDescription;
                    w2.Range["BL" + rwC].RichText.Text = component.TypeKey;
                    w2.Range["BM" + rwC].RichText.Text = component.TypeDescription;
                    w2.Range["BN" + rwC].RichText.Text = component.FunctionGroup;

                    // The component row is advanced before the children are written, so the child
                    // loops only move their own sheet cursors and never this one.
                    rwC++;

                    // Datapoint rows take the next free rows on the Datapoints sheet. A component
                    // without datapoints adds no rows there.
                    foreach (RefDatapoint datapoint in component.ComponentDatapoints)
                    {
                        // The datapoint counter runs across all components, not per component, so
                        // the fifth datapoint in the whole project gets "4".
                        w3.Range["A" + rwP].RichText.Text = mp0++.ToString();
                        w3.Range["B" + rwP].RichText.Text = component.ComponentUid.ToString();
                        w3.Range["C" + rwP].RichText.Text = datapoint.DatapointUid.ToString();

                        w3.Range["D" + rwP].RichText.Text = component.SystemGeneratedKey;
                        w3.Range["E" + rwP].RichText.Text = component.SystemGeneratedLabel;
                        w3.Range["F" + rwP].RichText.Text = component.ComponentGeneratedKey;
                        w3.Range["G" + rwP].RichText.Text = component.ComponentGeneratedLabel;
                        w3.Range["H" + rwP].RichText.Text = datapoint.DatapointGeneratedKey;
                        w3.Range["I" + rwP].RichText.Text = datapoint.DatapointGeneratedLabel;

                        w3.Range["K" + rwP].RichText.Text = component.pageReference.AspName;
                        w3.Range["L" + rwP].RichText.Text = component.pageReference.SystemName;
                        w3.Range["N" + rwP].RichText.Text = datapoint.DatapointKey;
                        w3.Range["O" + rwP].RichText.Text = datapoint.DatapointCounter;
                        w3.Range["P" + rwP].RichText.Text = datapoint.DatapointUnique;
                        w3.Range["Q" + rwP].RichText.Text = datapoint.DatapointType;
                        w3.Range["R" + rwP].RichText.Text = datapoint.DatapointProtocol;
                        w3.Range["S" + rwP].RichText.Text = datapoint.DatapointSignal;
                        w3.Range["T" + rwP].RichText.Text = datapoint.DatapointScale;
                        w3.Range["U" + rwP].RichText.Text = datapoint.DatapointUnit;
                        w3.Range["V" + rwP].RichText.Text = datapoint.DatapointLvb;
                        w3.Range["W" + rwP].RichText.Text = datapoint.DatapointExtra;
                        w3.Range["X" + rwP].RichText.Text = datapoint.DatapointFunction;
                        w3.Range["Y" + rwP].RichText.Text = datapoint.DatapointFunctionS;
                        w3.Range["Z" + rwP].RichText.Text = datapoint.DatapointFunctionL;
                        w3.Range["AA" + rwP].RichText.Text = datapoint.DatapointMacro;
                        w3.Range["AB" + rwP].RichText.Text = "";
                        w3.Range["AC" + rwP].RichText.Text = datapoint.DatapointVdi;
                        w3.Range["AD" + rwP].RichText.Text = datapoint.DatapointVdiComment;

                        w3.Range["AF" + rwP].RichText.Text = datapoint.DatapointFx1;
                        w3.Range["AG" + rwP].RichText.Text = datapoint.DatapointFx2;
                        w3.Range["AH" + rwP].RichText.Text = datapoint.DatapointFx3;
                        w3.Range["AI" + rwP].RichText.Text = datapoint.DatapointFx4;
                        w3.Range["AJ" + rwP].RichText.Text = datapoint.DatapointFx5;
                        w3.Range["AL" + rwP].RichText.Text = datapoint.DatapointNote;
                        w3.Range["AM" + rwP].RichText.Text = datapoint.DatapointComment;
                        w3.Range["AN" + rwP].RichText.Text = datapoint.DatapointOption;
                        // The hidden flag follows the same rule as all other flags: "1" or empty.
                        w3.Range["AO" + rwP].RichText.Text = datapoint.DatapointHidden ? "1" : "";
                        w3.Range["AP" + rwP].RichText.Text = datapoint.DatapointMark;

                        rwP++;
                    }

                    foreach (RefWire wire in component.ComponentWires)
                    {
                        // Wire rows repeat the component's identifying columns and then write the
                        // wire fields from M onward.
                        w4.Range["A" + rwX].RichText.Text = mx0++.ToString();
                        w4.Range["B" + rwX].RichText.Text = component.ComponentUid.ToString();
                        w4.Range["C" + rwX].RichText.Text = wire.WireUid.ToString();

                        w4.Range["D" + rwX].RichText.Text = component.SystemGeneratedKey;
                        w4.Range["E" + rwX].RichText.Text = component.SystemGeneratedLabel;
                        w4.Range["F" + rwX].RichText.Text = component.ComponentGeneratedKey;
                        w4.Range["G" + rwX].RichText.Text = component.ComponentGeneratedLabel;
                        w4.Range["H" + rwX].RichText.Text = wire.WireGeneratedKey;

                        w4.Range["J" + rwX].RichText.Text = component.pageReference.AspName;
                        w4.Range["K" + rwX].RichText.Text = component.pageReference.SystemName;
                        w4.Range["M" + rwX].RichText.Text = wire.WireKey;
                        w4.Range["N" + rwX].RichText.Text = wire.WireCounter.ToString();
                        w4.Range["O" + rwX].RichText.Text = wire.WireFunction;
                        w4.Range["P" + rwX].RichText.Text = wire.WireTrade;
                        w4.Range["Q" + rwX].RichText.Text = wire.WireType;
                        w4.Range["R" + rwX].RichText.Text = wire.WireGauge;
                        w4.Range["S" + rwX].RichText.Text = wire.WireStart;
                        // WireConsumer uses the "1" or empty flag rule. Current, power, distance
                        // and core count below go through ToString, so they follow the culture
                        // rule given for the component numbers.
                        w4.Range["T" + rwX].RichText.Text = wire.WireConsumer ? "1" : "";
                        w4.Range["U" + rwX].RichText.Text = wire.WireVoltage;
                        w4.Range["V" + rwX].RichText.Text = wire.WireCurrent.ToString();
                        w4.Range["W" + rwX].RichText.Text = wire.WirePower.ToString();
                        w4.Range["X" + rwX].RichText.Text = wire.WireDistance.ToString();
                        w4.Range["Y" + rwX].RichText.Text = wire.WireCore.ToString();
                        w4.Range["Z" + rwX].RichText.Text = wire.WireNote;
                        w4.Range["AA" + rwX].RichText.Text = wire.WireComment;
                        w4.Range["AB" + rwX].RichText.Text = wire.WireMark;

                        rwX++;
                    }

                    // Interface rows count with mi0 and advance rwI. Only column B and the columns
                    // from L onward matter to the importer.
                    foreach (RefInterface interfaces in component.ComponentInterfaces)
                    {
                        w5.Range["A" + rwI].RichText.Text = mi0++.ToString();
                        w5.Range["B" + rwI].RichText.Text = component.ComponentUid.ToString();
                        w5.Range["C" + rwI].RichText.Text = interfaces.InterfaceUid.ToString();

                        w5.Range["D" + rwI].RichText.Text = component.SystemGeneratedKey;
                        w5.Range["E" + rwI].RichText.Text = component.SystemGeneratedLabel;
                        w5.Range["F" + rwI].RichText.Text = component.ComponentGeneratedKey;
                        w5.Range["G" + rwI].RichText.Text = component.ComponentGeneratedLabel;

                        w5.Range["I" + rwI].RichText.Text = component.pageReference.AspName;
                        w5.Range["J" + rwI].RichText.Text = component.pageReference.SystemName;
                        w5.Range["L" + rwI].RichText.Text = interfaces.InterfaceKey;
                        w5.Range["M" + rwI].RichText.Text = interfaces.InterfaceCounter.ToString();
                        w5.Range["N" + rwI].RichText.Text = interfaces.InterfaceType;
                        w5.Range["O" + rwI].RichText.Text = interfaces.InterfaceProtocol;
                        w5.Range["P" + rwI].RichText.Text = interfaces.InterfaceAlias;
                        w5.Range["Q" + rwI].RichText.Text = interfaces.InterfaceIp;
                        w5.Range["R" + rwI].RichText.Text = interfaces.InterfaceMac;
                        w5.Range["S" + rwI].RichText.Text = interfaces.InterfaceGw;
                        w5.Range["T" + rwI].RichText.Text = interfaces.InterfaceSub;
                        w5.Range["U" + rwI].RichText.Text = interfaces.InterfaceDns1;
                        w5.Range["V" + rwI].RichText.Text = interfaces.InterfaceDns2;
                        w5.Range["W" + rwI].RichText.Text = interfaces.InterfaceGroup;
                        w5.Range["X" + rwI].RichText.Text = interfaces.InterfacePort;
                        w5.Range["Y" + rwI].RichText.Text = interfaces.InterfaceOption;
                        w5.Range["Z" + rwI].RichText.Text = interfaces.InterfaceLogin;
                        w5.Range["AA" + rwI].RichText.Text = interfaces.InterfaceNote;
                        w5.Range["AB" + rwI].RichText.Text = interfaces.InterfaceComment;
                        w5.Range["AC" + rwI].RichText.Text = interfaces.InterfaceMark;

                        rwI++;
                    }

                    // Ports count with mw0. The five flag columns T to X use the "1" or empty
                    // rule, and the three limit columns Q to S are numbers written as text.
                    foreach (RefPort ports in component.ComponentPorts)
                    {
                        w6.Range["A" + rwO].RichText.Text = mw0++.ToString();
                        w6.Range["B" + rwO].RichText.Text = component.ComponentUid.ToString();
                        w6.Range["C" + rwO].RichText.Text = ports.PortUid.ToString();

                        w6.Range["D" + rwO].RichText.Text = component.SystemGeneratedKey;
                        w6.Range["E" + rwO].RichText.Text = component.SystemGeneratedLabel;
                        w6.Range["F" + rwO].RichText.Text = component.ComponentGeneratedKey;
                        w6.Range["G" + rwO].RichText.Text = component.ComponentGeneratedLabel;

                        w6.Range["I" + rwO].RichText.Text = component.pageReference.AspName;
                        w6.Range["J" + rwO].RichText.Text = component.pageReference.SystemName;
                        w6.Range["L" + rwO].RichText.Text = ports.PortUids;
                        w6.Range["M" + rwO].RichText.Text = ports.PortName;
                        w6.Range["N" + rwO].RichText.Text = ports.PortDescription;
                        w6.Range["O" + rwO].RichText.Text = ports.PortFilter;
                        w6.Range["P" + rwO].RichText.Text = ports.PortProtocol;
                        w6.Range["Q" + rwO].RichText.Text = ports.PortMaxDevices.ToString();
                        w6.Range["R" + rwO].RichText.Text = ports.PortMaxPoints.ToString();
                        w6.Range["S" + rwO].RichText.Text = ports.PortMaxPower.ToString();
                        w6.Range["T" + rwO].RichText.Text = ports.PortBi ? "1" : "";
                        w6.Range["U" + rwO].RichText.Text = ports.PortBo ? "1" : "";
                        w6.Range["V" + rwO].RichText.Text = ports.PortAi ? "1" : "";
                        w6.Range["W" + rwO].RichText.Text = ports.PortAo ? "1" : "";
                        w6.Range["X" + rwO].RichText.Text = ports.PortBus ? "1" : "";
                        w6.Range["Y" + rwO].RichText.Text = ports.PortOption;

                        rwO++;
                    }

                    // Every article of the component takes one row on Articles. The same article
                    // fields go to the same letters as on the Additionals sheet further down.
                    foreach (RefArticle article in component.ComponentArticles)
                    {
                        w7.Range["A" + rwA].RichText.Text = ma0++.ToString();
                        w7.Range["B" + rwA].RichText.Text = component.ComponentUid.ToString();
                        w7.Range["C" + rwA].RichText.Text = article.ArticleUid.ToString();

                        w7.Range["D" + rwA].RichText.Text = component.SystemGeneratedKey;
                        w7.Range["E" + rwA].RichText.Text = component.SystemGeneratedLabel;
                        w7.Range["F" + rwA].RichText.Text = component.ComponentGeneratedKey;
                        w7.Range["G" + rwA].RichText.Text = component.ComponentGeneratedLabel;

                        w7.Range["I" + rwA].RichText.Text = component.pageReference.AspName;
                        w7.Range["J" + rwA].RichText.Text = component.pageReference.SystemName;
                        w7.Range["L" + rwA].RichText.Text = article.ArticleMacro;
                        w7.Range["M" + rwA].RichText.Text = article.ArticleName;
                        w7.Range["N" + rwA].RichText.Text = article.ArticleDescription;
                        w7.Range["O" + rwA].RichText.Text = article.ArticleManufacturerL;
                        w7.Range["P" + rwA].RichText.Text = article.ArticleManufacturerS;
                        w7.Range["Q" + rwA].RichText.Text = article.ArticleSupplier;
                        w7.Range["R" + rwA].RichText.Text = article.ArticleGroup;
                        w7.Range["S" + rwA].RichText.Text = article.ArticleOnSite ? "1" : "";
                        w7.Range["T" + rwA].RichText.Text = article.ArticleEan;
                        w7.Range["U" + rwA].RichText.Text = article.ArticleOrder.ToString();
                        w7.Range["V" + rwA].RichText.Text = article.ArticleQuantity.ToString();
                        w7.Range["W" + rwA].RichText.Text = article.ArticleUnit;
                        w7.Range["X" + rwA].RichText.Text = article.ArticleTenderGroup;
                        w7.Range["Y" + rwA].RichText.Text = article.ArticleTenderType;
                        w7.Range["Z" + rwA].RichText.Text = article.ArticleTenderShort;
                        w7.Range["AA" + rwA].RichText.Text = article.ArticleTenderLong;
                        w7.Range["AB" + rwA].RichText.Text = article.ArticleEditor;
                        // Editor and creator dates are written with ToString. The import stores
                        // the displayed text as it is, without parsing it.
                        w7.Range["AC" + rwA].RichText.Text = article.ArticleEditorDate.ToString();
                        w7.Range["AD" + rwA].RichText.Text = article.ArticleCreator;
                        w7.Range["AE" + rwA].RichText.Text = article.ArticleCreatorDate.ToString();
                        w7.Range["AF" + rwA].RichText.Text = article.ArticleMark;

                        w7.Range["AH" + rwA].RichText.Text = article.ArticleFileFunction1;
                        w7.Range["AI" + rwA].RichText.Text = article.ArticleFilePath1;
                        w7.Range["AJ" + rwA].RichText.Text = article.ArticleFileFunction2;
                        w7.Range["AK" + rwA].RichText.Text = article.ArticleFilePath2;
                        w7.Range["AL" + rwA].RichText.Text = article.ArticleFileFunction3;
                        w7.Range["AM" + rwA].RichText.Text = article.ArticleFilePath3;
                        w7.Range["AN" + rwA].RichText.Text = article.ArticleFileFunction4;
                        w7.Range["AO" + rwA].RichText.Text = article.ArticleFilePath4;

                        w7.Range["AP" + rwA].RichText.Text = article.ArticleFX1;
                        w7.Range["AQ" + rwA].RichText.Text = article.ArticleFX2;
                        w7.Range["AR" + rwA].RichText.Text = article.ArticleFX3;
                        w7.Range["AS" + rwA].RichText.Text = article.ArticleFX4;
                        w7.Range["AT" + rwA].RichText.Text = article.ArticleFX5;
                        w7.Range["AU" + rwA].RichText.Text = article.ArticleFX6;
                        w7.Range["AV" + rwA].RichText.Text = article.ArticleFX7;
                        w7.Range["AW" + rwA].RichText.Text = article.ArticleFX8;
                        w7.Range["AX" + rwA].RichText.Text = article.ArticleFX9;
                        w7.Range["AY" + rwA].RichText.Text = article.ArticleFX10;
                        w7.Range["AZ" + rwA].RichText.Text = article.ArticleFX11;
                        w7.Range["BA" + rwA].RichText.Text = article.ArticleFX12;
                        w7.Range["BB" + rwA].RichText.Text = article.ArticleFX13;
                        w7.Range["BC" + rwA].RichText.Text = article.ArticleFX14;
                        w7.Range["BD" + rwA].RichText.Text = article.ArticleFX15;

                        w7.Range["BF" + rwA].RichText.Text = article.ArticleComment;
                        w7.Range["BG" + rwA].RichText.Text = article.ArticleNote;

                        rwA++;
                    }

                    // Additional articles go to their own sheet with their own counter ma1 and row
                    // cursor rwD, so their numbering does not continue from the main article list.
                    foreach (RefArticle article in component.ComponentAdditionalArticles)
                    {
                        w8.Range["A" + rwD].RichText.Text = ma1++.ToString();
                        w8.Range["B" + rwD].RichText.Text = component.ComponentUid.ToString();
                        w8.Range["C" + rwD].RichText.Text = article.ArticleUid.ToString();

                        w8.Range["D" + rwD].RichText.Text = component.SystemGeneratedKey;
                        w8.Range["E" + rwD].RichText.Text = component.SystemGeneratedLabel;
                        w8.Range["F" + rwD].RichText.Text = component.ComponentGeneratedKey;
                        w8.Range["G" + rwD].RichText.Text = component.ComponentGeneratedLabel;

                        w8.Range["I" + rwD].RichText.Text = component.pageReference.AspName;
                        w8.Range["J" + rwD].RichText.Text = component.pageReference.SystemName;
                        w8.Range["L" + rwD].RichText.Text = article.ArticleMacro;
                        w8.Range["M" + rwD].RichText.Text = article.ArticleName;
                        w8.Range["N" + rwD].RichText.Text = article.ArticleDescription;
                        w8.Range["O" + rwD].RichText.Text = article.ArticleManufacturerL;
                        w8.Range["P" + rwD].RichText.Text = article.ArticleManufacturerS;
                        w8.Range["Q" + rwD].RichText.Text = article.ArticleSupplier;
                        w8.Range["R" + rwD].RichText.Text = article.ArticleGroup;
                        w8.Range["S" + rwD].RichText.Text = article.ArticleOnSite ? "1" : "";
                        w8.Range["T" + rwD].RichText.Text = article.ArticleEan;
                        w8.Range["U" + rwD].RichText.Text = article.ArticleOrder.ToString();
                        w8.Range["V" + rwD].RichText.Text = article.ArticleQuantity.ToString();
                        w8.Range["W" + rwD].RichText.Text = article.ArticleUnit;
                        w8.Range["X" + rwD].RichText.Text = article.ArticleTenderGroup;
                        w8.Range["Y" + rwD].RichText.Text = article.ArticleTenderType;
                        w8.Range["Z" + rwD].RichText.Text = article.ArticleTenderShort;
                        w8.Range["AA" + rwD].RichText.Text = article.ArticleTenderLong;
                        w8.Range["AB" + rwD].RichText.Text = article.ArticleEditor;
                        w8.Range["AC" + rwD].RichText.Text = article.ArticleEditorDate.ToString();
                        w8.Range["AD" + rwD].RichText.Text = article.ArticleCreator;
                        w8.Range["AE" + rwD].RichText.Text = article.ArticleCreatorDate.ToString();
                        w8.Range["AF" + rwD].RichText.Text = article.ArticleMark;

                        w8.Range["AH" + rwD].RichText.Text = article.ArticleFileFunction1;
                        w8.Range["AI" + rwD].RichText.Text = article.ArticleFilePath1;
                        w8.Range["AJ" + rwD].RichText.Text = article.ArticleFileFunction2;
                        w8.Range["AK" + rwD].RichText.Text = article.ArticleFilePath2;
                        w8.Range["AL" + rwD].RichText.Text = article.ArticleFileFunction3;
                        w8.Range["AM" + rwD].RichText.Text = article.ArticleFilePath3;
                        w8.Range["AN" + rwD].RichText.Text = article.ArticleFileFunction4;
                        w8.Range["AO" + rwD].RichText.Text = article.ArticleFilePath4;

                        w8.Range["AP" + rwD].RichText.Text = article.ArticleFX1;
                        w8.Range["AQ" + rwD].RichText.Text = article.ArticleFX2;
                        w8.Range["AR" + rwD].RichText.Text = article.ArticleFX3;
                        w8.Range["AS" + rwD].RichText.Text = article.ArticleFX4;
                        w8.Range["AT" + rwD].RichText.Text = article.ArticleFX5;
                        w8.Range["AU" + rwD].RichText.Text = article.ArticleFX6;
                        w8.Range["AV" + rwD].RichText.Text = article.ArticleFX7;
                        w8.Range["AW" + rwD].RichText.Text = article.ArticleFX8;
                        w8.Range["AX" + rwD].RichText.Text = article.ArticleFX9;
                        w8.Range["AY" + rwD].RichText.Text = article.ArticleFX10;
                        w8.Range["AZ" + rwD].RichText.Text = article.ArticleFX11;
                        w8.Range["BA" + rwD].RichText.Text = article.ArticleFX12;
                        w8.Range["BB" + rwD].RichText.Text = article.ArticleFX13;
                        w8.Range["BC" + rwD].RichText.Text = article.ArticleFX14;
                        w8.Range["BD" + rwD].RichText.Text = article.ArticleFX15;

                        w8.Range["BF" + rwD].RichText.Text = article.ArticleComment;
                        w8.Range["BG" + rwD].RichText.Text = article.ArticleNote;

                        rwD++;
                    }
                }

                // The output format follows the template type chosen at the start. The macro case
                // passes an explicit FileFormat value made from an integer, and the other case
                // uses the SaveToFile overload that takes only a file name.
                if (isMacroTemplate)
                {
                    // sfd.FileName is the same path as exFilePath, so the workbook is written over
                    // the copied template at that path.
                    wbk.SaveToFile(sfd.FileName, (Spire.Xls.FileFormat)17);
                }
                else
                {
                    wbk.SaveToFile(sfd.FileName);
                }

                // Opening the file is offered only after the save has finished. Any answer other
                // than Yes skips it.
                if (CustomMessageBox.Show(LanguageConverter.ConvertInCode($"Message.Question"), LanguageConverter.ConvertInCode($"Message.QuestionOpenFile"), MessageBoxButton.YesNo, style: MessageBoxStyle.Question) == MessageBoxResult.Yes)
                {
                    // Öffnen
                    try
                    {
                        // UseShellExecute lets the operating system open the file with its
                        // associated program. On .NET Core its default is false, and starting a
                        // document path then fails.
                        var psi = new System.Diagnostics.ProcessStartInfo(exFilePath)
                        {
                            UseShellExecute = true
                        };
                        // Only Win32Exception is swallowed here, for example when no program is
                        // associated with the file type. Any other exception goes to the outer
                        // catch and is shown as an error, although the file has already been
                        // saved.
                        System.Diagnostics.Process.Start(psi);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }

                // Forces a full garbage collection after the large workbook object graph has been
                // built and saved.
                GC.Collect();

                // The cursor is cleared only on this successful path. The catch below clears it
                // for every failure after the wait cursor was set.
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            catch (Exception dEX)
            {
                // The cursor is cleared before the modal box opens, so the error is not shown
                // under a wait cursor. If the failure happens after File.Copy, the copied or
                // partly written file stays at the chosen path.
                System.Windows.Input.Mouse.OverrideCursor = null;
                // The full exception text, including the stack trace, is shown to the user.
                CustomMessageBox.Show(LanguageConverter.ConvertInCode($"Message.Error"), dEX.ToString(), MessageBoxButton.OK, style: MessageBoxStyle.Error);
            }
        }
        /// <summary>
        /// Returns the rooms as room-page SqlItems with an empty Pid, and the components with their
        /// children already attached. A declined warning, a cancelled dialog and an empty workbook
        /// all return empty lists, so the caller cannot tell these cases apart. Errors are shown in
        /// a message box and never thrown to the caller.
        /// </summary>
        public static void ImportProjectFromExcel(out List<SqlItem> rooms, out List<RefComponent> components)
        {
            // Both out parameters are assigned before the try block. Every exit path, including
            // the catch, therefore hands the caller these same list objects, filled with whatever
            // was added before the exit.
            components = new List<RefComponent>();
            rooms = new List<SqlItem>();

            // Child records are collected here, apart from the components, because the child
            // sheets are read only after the Components sheet. They are attached at the end by
            // matching ComponentUid.
            List<RefDatapoint> datapoints = new List<RefDatapoint>();
            List<RefWire> wires = new List<RefWire>();
            List<RefInterface> interfaces = new List<RefInterface>();
            List<RefPort> ports = new List<RefPort>();
            List<RefArticle> articles = new List<RefArticle>();
            List<RefArticle> additionals = new List<RefArticle>();

            try
            {
                // Any answer other than Yes to the warning ends the import before a dialog or a
                // file is opened.
                if (CustomMessageBox.Show(LanguageConverter.ConvertInCode($"Message.Warning"), LanguageConverter.ConvertInCode($"Message.QuestionImportDatabase"), MessageBoxButton.YesNo, style: MessageBoxStyle.Warning) != MessageBoxResult.Yes)
                {
                    return;
                }

                string exFilePath = string.Empty;

                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                // The first filter entry accepts both .xlsx and .xlsm, and FilterIndex 1 selects
                // it. The other two entries narrow the list to one type.
                ofd.Filter = "Microsoft Excel Files (.xlsx, .xlsm)|*.xlsx;*.xlsm|Microsoft Excel-Worksheet (.xlsx)|*.xlsx|Macro-Enabled Excel Worksheet (.xlsm)|*.xlsm";
                ofd.Title = "Import";
                ofd.FilterIndex = 1;
                ofd.DefaultExt = ".xlsx";
                // Offers "Export" as the starting file name, which is the base name the export
                // also suggests.
                ofd.FileName = "Export";
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    exFilePath = ofd.FileName;
                }
                else
                {
                    return;
                }

                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;


                Workbook wbk = new Workbook();
                // The chosen file is opened in place and is never written back.
                wbk.LoadFromFile(ofd.FileName);
                // Recalculates all formulas, so that formula cells show computed values when
                // DisplayedText is read below.
                wbk.CalculateAllValue();

                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Worksheets
                Worksheet w0 = wbk.Worksheets[$"Project"];

                // The sheets are looked up by the same names the export uses, and each loop below
                // reads from its sheet directly.
                Worksheet w1 = wbk.Worksheets[$"Rooms"];
                Worksheet w2 = wbk.Worksheets[$"Components"];
                Worksheet w3 = wbk.Worksheets[$"Datapoints"];
                Worksheet w4 = wbk.Worksheets[$"Wires"];
                Worksheet w5 = wbk.Worksheets[$"Interfaces"];
                Worksheet w6 = wbk.Worksheets[$"Ports"];
                Worksheet w7 = wbk.Worksheets[$"Articles"];
                Worksheet w8 = wbk.Worksheets[$"Additionals"];

                // RWR03
                int rwR = 3;
                // Counts consecutive rows that are rejected and is reset by every accepted row, so
                // the scan ends after three rejected rows in a row. With valid rows at 3 and 4, a
                // blank row 5, a valid row 6 and blank rows 7 to 9, the loop stops with rwR at 10
                // and keeps three rooms.
                int errC1 = 0;

                while (errC1 < 3)
                {
                    // DisplayedText returns the cell's text as it is formatted on screen, so every
                    // field arrives as a string in that form.
                    string checkValue = w1.Range[$"B{rwR}"].DisplayedText;
                    string reference = w1.Range[$"C{rwR}"].DisplayedText;

                    var isValueGuid = !IsGuid(checkValue);
                    var isRefGuid = IsGuid(reference);

                    // Only column C decides whether a room row is accepted, and its Guid becomes
                    // the room Uid. A room row with a blank or malformed C counts toward the stop
                    // limit and is dropped.
                    if (isRefGuid)
                    {
                        // Datensatz hinzufügen
                        SqlItem addItem = new SqlItem()
                        {
                            Type = xItem.xRoomPage,
                            Pid = Guid.Empty,
                            Uid = new Guid(reference),

                            Name = w1.Range[$"D{rwR}"].DisplayedText,
                            Description = w1.Range[$"E{rwR}"].DisplayedText,
                            X00 = w1.Range[$"F{rwR}"].DisplayedText,
                            X01 = w1.Range[$"G{rwR}"].DisplayedText,
                            X02 = w1.Range[$"H{rwR}"].DisplayedText,
                            X08 = w1.Range[$"I{rwR}"].DisplayedText,
                            X09 = w1.Range[$"J{rwR}"].DisplayedText,
                            X16 = w1.Range[$"K{rwR}"].DisplayedText,
                            X18 = w1.Range[$"L{rwR}"].DisplayedText,
                            X19 = w1.Range[$"M{rwR}"].DisplayedText,
                            X20 = w1.Range[$"N{rwR}"].DisplayedText,
                            X21 = w1.Range[$"O{rwR}"].DisplayedText,
                            X22 = w1.Range[$"P{rwR}"].DisplayedText,
                            X23 = w1.Range[$"Q{rwR}"].DisplayedText,
                            X24 = w1.Range[$"R{rwR}"].DisplayedText,
                            X25 = "",
                            X26 = "",
                            X27 = w1.Range[$"U{rwR}"].DisplayedText,
                            X28 = w1.Range[$"V{rwR}"].DisplayedText,
                            X29 = w1.Range[$"W{rwR}"].DisplayedText,
                            X30 = w1.Range[$"X{rwR}"].DisplayedText,
                            X31 = w1.Range[$"Y{rwR}"].DisplayedText,
                            X32 = w1.Range[$"Z{rwR}"].DisplayedText,
                            X33 = w1.Range[$"AA{rwR}"].DisplayedText,
                            X34 = w1.Range[$"AB{rwR}"].DisplayedText,
                            X35 = w1.Range[$"AC{rwR}"].DisplayedText,
                            X36 = w1.Range[$"AD{rwR}"].DisplayedText,
                            X37 = w1.Range[$"AE{rwR}"].DisplayedText,
                            X38 = w1.Range[$"AF{rwR}"].DisplayedText,
                            X39 = w1.Range[$"AG{rwR}"].DisplayedText,
                            X40 = w1.Range[$"AH{rwR}"].DisplayedText,
                            X41 = w1.Range[$"AI{rwR}"].DisplayedText,
                            X42 = w1.Range[$"AJ{rwR}"].DisplayedText,
                            X43 = w1.Range[$"AK{rwR}"].DisplayedText,
                            X44 = w1.Range[$"AL{rwR}"].DisplayedText,
                            X45 = w1.Range[$"AM{rwR}"].DisplayedText,
                            X46 = w1.Range[$"AN{rwR}"].DisplayedText,
                            X47 = w1.Range[$"AO{rwR}"].DisplayedText,
                            X48 = w1.Range[$"AP{rwR}"].DisplayedText,
                            X49 = w1.Range[$"AQ{rwR}"].DisplayedText,
                            X50 = w1.Range[$"AR{rwR}"].DisplayedText,
                            X51 = w1.Range[$"AS{rwR}"].DisplayedText,
                            X52 = w1.Range[$"AT{rwR}"].DisplayedText,
                            X53 = w1.Range[$"AU{rwR}"].DisplayedText,
                            X54 = w1.Range[$"AV{rwR}"].DisplayedText,
                            X55 = w1.Range[$"AW{rwR}"].DisplayedText,
                            X56 = w1.Range[$"AX{rwR}"].DisplayedText,
                            X57 = w1.Range[$"AY{rwR}"].DisplayedText,
                            X58 = w1.Range[$"AZ{rwR}"].DisplayedText,
                            X59 = w1.Range[$"BA{rwR}"].DisplayedText,
                        };

                        // Rooms are added in sheet order from top to bottom.
                        rooms.Add(addItem);

                        // An accepted row clears the miss count, so up to two blank rows between
                        // rooms are skipped without ending the scan.
                        rwR++;
                        errC1 = 0;
                    }
                    else
                    {
                        // A rejected row still moves to the next row. The third rejected row in a
                        // row ends the loop.
                        errC1++;
                        rwR++;
                    }
                }

                // On the Components sheet, the row test uses column B, the component Uid. Child
                // rows link to components through this value, so it must survive the round trip
                // unchanged.
                int rwC = 3;
                int errC = 0;
                while (errC < 3)
                {
                    string autoKey = w2.Range[$"A{rwC}"].DisplayedText;
                    string checkValue = w2.Range[$"B{rwC}"].DisplayedText; // ComponentUid
                    string reference = w2.Range[$"C{rwC}"].DisplayedText;

                    bool isValueGuid = IsGuid(checkValue);

                    if (isValueGuid)
                    {
                        // The Uid is parsed from column B. Reimported components therefore keep
                        // exactly the Uids that the child sheets carry in their own column B.
                        var uid = (isValueGuid) ? new Guid(checkValue) : Guid.NewGuid();

                        // Datensatz hinzufügen
                        RefComponent addComponent = new RefComponent()
                        {
                            ComponentPid = Guid.Empty,
                            ComponentUid = uid,
                            ComponentSequence = int.TryParse(w2.Range[$"C{rwC}"].DisplayedText, out var _i) ? _i : 0,
                            ComponentKey = w2.Range[$"L{rwC}"].DisplayedText,
                            ComponentCounter = w2.Range[$"M{rwC}"].DisplayedText,
                            ComponentUnique = w2.Range[$"N{rwC}"].DisplayedText,
                            ComponentType = w2.Range[$"O{rwC}"].DisplayedText,
                            ComponentFunction = w2.Range[$"P{rwC}"].DisplayedText,
                            ComponentInstallation = w2.Range[$"Q{rwC}"].DisplayedText,
                            ComponentTechnical = w2.Range[$"R{rwC}"].DisplayedText,
                            ComponentLevel = w2.Range[$"S{rwC}"].DisplayedText,
                            ComponentRoom = w2.Range[$"T{rwC}"].DisplayedText,
                            ComponentSegment = w2.Range[$"U{rwC}"].DisplayedText,
                            ComponentEngraved = w2.Range[$"V{rwC}"].DisplayedText,
                            ComponentGroupKey = w2.Range[$"X{rwC}"].DisplayedText,
                            ComponentGroupName = w2.Range[$"Y{rwC}"].DisplayedText,
                            ComponentMediumKey = w2.Range[$"AA{rwC}"].DisplayedText,
                            ComponentMediumName = w2.Range[$"AB{rwC}"].DisplayedText,
                            ComponentSymbol = w2.Range[$"AD{rwC}"].DisplayedText,
                            ComponentMark = w2.Range[$"AE{rwC}"].DisplayedText,
                            ComponentModul = w2.Range[$"AG{rwC}"].DisplayedText == "1",
                            ComponentModulCpu = w2.Range[$"AH{rwC}"].DisplayedText,
                            ComponentModulPower = double.TryParse(w2.Range[$"AI{rwC}"].DisplayedText, out var _d) ? _d : 0,
                            ComponentBusDevice = w2.Range[$"AJ{rwC}"].DisplayedText == "1",
                            ComponentBusAddress = w2.Range[$"AK{rwC}"].DisplayedText,
                            ComponentBusPower = double.TryParse(w2.Range[$"AL{rwC}"].DisplayedText, out var _p) ? _p : 0,
                            ComponentFx1 = w2.Range[$"AN{rwC}"].DisplayedText,
                            ComponentFx2 = w2.Range[$"AO{rwC}"].DisplayedText,
                            ComponentFx3 = w2.Range[$"AP{rwC}"].DisplayedText,
                            ComponentFx4 = w2.Range[$"AQ{rwC}"].DisplayedText,
                            ComponentFx5 = w2.Range[$"AR{rwC}"].DisplayedText,
                            ComponentFaktor = int.TryParse(w2.Range[$"AT{rwC}"].DisplayedText, out var _f) ? _f : 0,
                            ComponentPosition = PointSerializer.DeserializeSingle((w2.Range[$"AU{rwC}"].DisplayedText)),
                            ComponentTemplate = w2.Range[$"AV{rwC}"].DisplayedText,
                            ComponentMacro = w2.Range[$"AW{rwC}"].DisplayedText,
                            ComponentBimUid = w2.Range[$"AY{rwC}"].DisplayedText,
                            ComponentBimRef = w2.Range[$"AZ{rwC}"].DisplayedText,

                            CpuKey = w2.Range[$"BB{rwC}"].DisplayedText,
                            CpuDescription = w2.Range[$"BC{rwC}"].DisplayedText,
                            SystemName = w2.Range[$"BD{rwC}"].DisplayedText,
                            SystemDescription = w2.Range[$"BE{rwC}"].DisplayedText,
                            SystemKey = w2.Range[$"BF{rwC}"].DisplayedText,
                            SystemMacro = w2.Range[$"BG{rwC}"].DisplayedText,
                            InstallationKey = w2.Range[$"BH{rwC}"].DisplayedText,
                            InstallationDescription = w2.Range[$"BI{rwC}"].DisplayedText,
                            TradeKey = w2.Range[$"BJ{rwC}"].DisplayedText,
                            TradeDescription = w2.Range[$"BK{rwC}"].DisplayedText,
                            TypeKey = w2.Range[$"BL{rwC}"].DisplayedText,
                            TypeDescription = w2.Range[$"BM{rwC}"].DisplayedText,
                            FunctionGroup = w2.Range[$"BN{rwC}"].DisplayedText,
                        };

                        // Components are added in sheet order. Their child collections stay empty
                        // until the linking pass at the end.
                        components.Add(addComponent);

                        // Same stop rule as for rooms: three rows in a row without a Guid in
                        // column B end the scan.
                        rwC++;
                        errC = 0;
                    }
                    else
                    {
                        errC++;
                        rwC++;
                    }
                }

                // RWP03
                int rwP = 3;
                // A datapoint row is accepted when column B holds a component Guid. Column C only
                // decides the datapoint's own identity.
                int errP = 0;

                while (errP < 3)
                {
                    string autoKey = w3.Range[$"A{rwP}"].DisplayedText;
                    string compUid = w3.Range[$"B{rwP}"].DisplayedText;
                    string reference = w3.Range[$"C{rwP}"].DisplayedText;

                    var isValueGuid = IsGuid(compUid);
                    var isRefGuid = IsGuid(reference);

                    if (isValueGuid)
                    {
                        // If column C holds no Guid, a fresh one is generated. A datapoint row
                        // added by hand with C left blank is accepted, but gets a new Uid on every
                        // import.
                        var uid = (isRefGuid) ? new Guid(reference) : Guid.NewGuid();

                        // Datensatz hinzufügen
                        RefDatapoint addDatapoint = new RefDatapoint()
                        {
                            DatapointUid = uid,
                            ComponentUid = new Guid(compUid),
                            DatapointKey = w3.Range[$"N{rwP}"].DisplayedText,
                            DatapointCounter = w3.Range[$"O{rwP}"].DisplayedText,
                            DatapointUnique = w3.Range[$"P{rwP}"].DisplayedText,
                            DatapointType = w3.Range[$"Q{rwP}"].DisplayedText,
                            DatapointProtocol = w3.Range[$"R{rwP}"].DisplayedText,
                            DatapointSignal = w3.Range[$"S{rwP}"].DisplayedText,
                            DatapointScale = w3.Range[$"T{rwP}"].DisplayedText,
                            DatapointUnit = w3.Range[$"U{rwP}"].DisplayedText,
                            DatapointLvb = w3.Range[$"V{rwP}"].DisplayedText,
                            DatapointExtra = w3.Range[$"W{rwP}"].DisplayedText,
                            DatapointFunction = w3.Range[$"X{rwP}"].DisplayedText,
                            DatapointFunctionS = w3.Range[$"Y{rwP}"].DisplayedText,
                            DatapointFunctionL = w3.Range[$"Z{rwP}"].DisplayedText,
                            DatapointMacro = w3.Range[$"AA{rwP}"].DisplayedText,
                            DatapointVdi = w3.Range[$"AC{rwP}"].DisplayedText,
                            DatapointVdiComment = w3.Range[$"AD{rwP}"].DisplayedText,
                            DatapointFx1 = w3.Range[$"AF{rwP}"].DisplayedText,
                            DatapointFx2 = w3.Range[$"AG{rwP}"].DisplayedText,
                            DatapointFx3 = w3.Range[$"AH{rwP}"].DisplayedText,
                            DatapointFx4 = w3.Range[$"AI{rwP}"].DisplayedText,
                            DatapointFx5 = w3.Range[$"AJ{rwP}"].DisplayedText,
                            DatapointNote = w3.Range[$"AL{rwP}"].DisplayedText,
                            DatapointComment = w3.Range[$"AM{rwP}"].DisplayedText,
                            DatapointOption = w3.Range[$"AN{rwP}"].DisplayedText,
                            DatapointHidden = w3.Range[$"AO{rwP}"].DisplayedText == "1",
                            DatapointMark = w3.Range[$"AP{rwP}"].DisplayedText,
                        };

                        // The datapoint is only stored here. It is linked to its component in the
                        // final pass, and only if a component with that Uid was read.
                        datapoints.Add(addDatapoint);

                        rwP++;
                        errP = 0;
                    }
                    else
                    {
                        errP++;
                        rwP++;
                    }
                }

                // RWW03
                int rwX = 3;
                // Wires follow the same rules: column B must hold a Guid, and column C supplies
                // the wire's Uid or a new one is generated.
                int errX = 0;

                while (errX < 3)
                {
                    string autoKey = w4.Range[$"A{rwX}"].DisplayedText;
                    string compUid = w4.Range[$"B{rwX}"].DisplayedText;
                    string reference = w4.Range[$"C{rwX}"].DisplayedText;

                    var isValueGuid = IsGuid(compUid);
                    var isRefGuid = IsGuid(reference);

                    if (isValueGuid)
                    {
                        // Generates a new Guid when column C is blank or malformed, so such a wire
                        // is kept but gets a different identity each time.
                        var uid = (isRefGuid) ? new Guid(reference) : Guid.NewGuid();

                        // Datensatz hinzufügen
                        RefWire addWire = new RefWire()
                        {
                            WireUid = uid,
                            ComponentUid = new Guid(compUid),
                            WireKey = w4.Range[$"M{rwX}"].DisplayedText,
                            WireCounter = w4.Range[$"N{rwX}"].DisplayedText,
                            WireFunction = w4.Range[$"O{rwX}"].DisplayedText,
                            WireTrade = w4.Range[$"p{rwX}"].DisplayedText,
                            WireType = w4.Range[$"Q{rwX}"].DisplayedText,
                            WireGauge = w4.Range[$"R{rwX}"].DisplayedText,
                            WireStart = w4.Range[$"S{rwX}"].DisplayedText,
                            WireConsumer = w4.Range[$"T{rwX}"].DisplayedText == "1",
                            WireVoltage = w4.Range[$"U{rwX}"].DisplayedText,
                            WireCurrent = double.TryParse(w4.Range[$"V{rwX}"].DisplayedText, out var _c) ? _c : 0,
                            WirePower = double.TryParse(w4.Range[$"W{rwX}"].DisplayedText, out var _w) ? _w : 0,
                            WireDistance = double.TryParse(w4.Range[$"X{rwX}"].DisplayedText, out var _d) ? _d : 0,
                            WireCore = int.TryParse(w4.Range[$"Y{rwX}"].DisplayedText, out var _k) ? _k : 0,
                            WireNote = w4.Range[$"Z{rwX}"].DisplayedText,
                            WireComment = w4.Range[$"AA{rwX}"].DisplayedText,
                            WireMark = w4.Range[$"AB{rwX}"].DisplayedText,
                        };

                        // Stored until the linking pass attaches the wire to its component.
                        wires.Add(addWire);

                        rwX++;
                        errX = 0;
                    }
                    else
                    {
                        errX++;
                        rwX++;
                    }
                }

                // RWI03
                int rwI = 3;
                // Interfaces are read with the same B and C rules and the same three-miss stop
                // rule as the other child sheets.
                int errI = 0;

                while (errI < 3)
                {
                    string autoKey = w5.Range[$"A{rwI}"].DisplayedText;
                    string compUid = w5.Range[$"B{rwI}"].DisplayedText;
                    string reference = w5.Range[$"C{rwI}"].DisplayedText;

                    var isValueGuid = IsGuid(compUid);
                    var isRefGuid = IsGuid(reference);

                    if (isValueGuid)
                    {
                        // Column C supplies the interface Uid if it parses as a Guid; otherwise a
                        // new one is generated.
                        var uid = (isRefGuid) ? new Guid(reference) : Guid.NewGuid();

                        // Datensatz hinzufügen
                        RefInterface addInterface = new RefInterface()
                        {
                            InterfaceUid = uid,
                            ComponentUid = new Guid(compUid),
                            InterfaceKey = w5.Range[$"L{rwI}"].DisplayedText,
                            InterfaceCounter = w5.Range[$"M{rwI}"].DisplayedText,
                            InterfaceType = w5.Range[$"N{rwI}"].DisplayedText,
                            InterfaceProtocol = w5.Range[$"O{rwI}"].DisplayedText,
                            InterfaceAlias = w5.Range[$"P{rwI}"].DisplayedText,
                            InterfaceIp = w5.Range[$"Q{rwI}"].DisplayedText,
                            InterfaceMac = w5.Range[$"R{rwI}"].DisplayedText,
                            InterfaceGw = w5.Range[$"S{rwI}"].DisplayedText,
                            InterfaceSub = w5.Range[$"T{rwI}"].DisplayedText,
                            InterfaceDns1 = w5.Range[$"U{rwI}"].DisplayedText,
                            InterfaceDns2 = w5.Range[$"V{rwI}"].DisplayedText,
                            InterfaceGroup = w5.Range[$"W{rwI}"].DisplayedText,
                            InterfacePort = w5.Range[$"X{rwI}"].DisplayedText,
                            InterfaceOption = w5.Range[$"Y{rwI}"].DisplayedText,
                            InterfaceLogin = w5.Range[$"Z{rwI}"].DisplayedText,
                            InterfaceNote = w5.Range[$"AA{rwI}"].DisplayedText,
                            InterfaceComment = w5.Range[$"AB{rwI}"].DisplayedText,
                            InterfaceMark = w5.Range[$"AC{rwI}"].DisplayedText,
                        };

                        interfaces.Add(addInterface);

                        rwI++;
                        errI = 0;
                    }
                    else
                    {
                        errI++;
                        rwI++;
                    }
                }

                // RWO03
                int rwO = 3;
                // Ports are read with the same B and C rules. Missing or non-numeric limits in Q
                // to S become 0, and only "1" sets a flag.
                int errO = 0;

                while (errO < 3)
                {
                    string autoKey = w6.Range[$"A{rwO}"].DisplayedText;
                    string compUid = w6.Range[$"B{rwO}"].DisplayedText;
                    string reference = w6.Range[$"C{rwO}"].DisplayedText;

                    var isValueGuid = IsGuid(compUid);
                    var isRefGuid = IsGuid(reference);

                    if (isValueGuid)
                    {
                        // Column C supplies the port Uid if it parses as a Guid; otherwise a new
                        // one is generated.
                        var uid = (isRefGuid) ? new Guid(reference) : Guid.NewGuid();

                        // Datensatz hinzufügen
                        RefPort addPort = new RefPort()
                        {
                            PortUid = uid,
                            ComponentUid = new Guid(compUid),
                            PortUids = w6.Range[$"L{rwO}"].DisplayedText,
                            PortName = w6.Range[$"M{rwO}"].DisplayedText,
                            PortDescription = w6.Range[$"N{rwO}"].DisplayedText,
                            PortFilter = w6.Range[$"O{rwO}"].DisplayedText,
                            PortProtocol = w6.Range[$"P{rwO}"].DisplayedText,
                            PortMaxDevices = int.TryParse(w6.Range[$"Q{rwO}"].DisplayedText, out var _md) ? _md : 0,
                            PortMaxPoints = int.TryParse(w6.Range[$"R{rwO}"].DisplayedText, out var _mp) ? _mp : 0,
                            PortMaxPower = double.TryParse(w6.Range[$"S{rwO}"].DisplayedText, out var _mpp) ? _mpp : 0,
                            PortBi = w6.Range[$"T{rwO}"].DisplayedText == "1",
                            PortBo = w6.Range[$"U{rwO}"].DisplayedText == "1",
                            PortAi = w6.Range[$"V{rwO}"].DisplayedText == "1",
                            PortAo = w6.Range[$"W{rwO}"].DisplayedText == "1",
                            PortBus = w6.Range[$"X{rwO}"].DisplayedText == "1",
                            PortOption = w6.Range[$"Y{rwO}"].DisplayedText,
                        };

                        ports.Add(addPort);

                        rwO++;
                        errO = 0;
                    }
                    else
                    {
                        errO++;
                        rwO++;
                    }
                }

                // RWA03
                int rwA = 3;
                // Article rows are read from the Articles sheet into RefArticle objects.
                // ArticleType and ArticleLid are not part of the sheet and are set to empty
                // strings.
                int errA = 0;

                while (errA < 3)
                {
                    string autoKey = w7.Range[$"A{rwA}"].DisplayedText;
                    string compUid = w7.Range[$"B{rwA}"].DisplayedText;
                    string reference = w7.Range[$"C{rwA}"].DisplayedText;

                    var isValueGuid = IsGuid(compUid);
                    var isRefGuid = IsGuid(reference);

                    if (isValueGuid)
                    {
                        // Column C supplies the article Uid if it parses as a Guid; otherwise a
                        // new one is generated.
                        var uid = (isRefGuid) ? new Guid(reference) : Guid.NewGuid();

                        // Datensatz hinzufügen
                        RefArticle addArticle = new RefArticle()
                        {
                            ArticleUid = uid,
                            ComponentUid = new Guid(compUid),
                            ArticleMacro = w7.Range[$"L{rwA}"].DisplayedText,
                            ArticleType = "",
                            ArticleName = w7.Range[$"M{rwA}"].DisplayedText,
                            ArticleDescription = w7.Range[$"N{rwA}"].DisplayedText,
                            ArticleManufacturerL = w7.Range[$"O{rwA}"].DisplayedText,
                            ArticleManufacturerS = w7.Range[$"P{rwA}"].DisplayedText,
                            ArticleSupplier = w7.Range[$"Q{rwA}"].DisplayedText,
                            ArticleGroup = w7.Range[$"R{rwA}"].DisplayedText,
                            ArticleOnSite = w7.Range[$"S{rwA}"].DisplayedText == "1",
                            ArticleEan = w7.Range[$"T{rwA}"].DisplayedText,
                            ArticleOrder = w7.Range[$"U{rwA}"].DisplayedText,
                            ArticleQuantity = double.TryParse(w7.Range[$"V{rwA}"].DisplayedText, out var _d) ? _d : 0,
                            ArticleUnit = w7.Range[$"W{rwA}"].DisplayedText,
                            ArticleTenderGroup = w7.Range[$"X{rwA}"].DisplayedText,
                            ArticleTenderType = w7.Range[$"Y{rwA}"].DisplayedText,
                            ArticleTenderShort = w7.Range[$"Z{rwA}"].DisplayedText,
                            ArticleTenderLong = w7.Range[$"AA{rwA}"].DisplayedText,
                            ArticleEditor = w7.Range[$"AB{rwA}"].DisplayedText,
                            ArticleEditorDate = w7.Range[$"AC{rwA}"].DisplayedText,
                            ArticleCreator = w7.Range[$"AD{rwA}"].DisplayedText,
                            ArticleCreatorDate = w7.Range[$"AE{rwA}"].DisplayedText,
                            ArticleMark = w7.Range[$"AF{rwA}"].DisplayedText,
                            ArticleFileFunction1 = w7.Range[$"AH{rwA}"].DisplayedText,
                            ArticleFilePath1 = w7.Range[$"AI{rwA}"].DisplayedText,
                            ArticleFileFunction2 = w7.Range[$"AJ{rwA}"].DisplayedText,
                            ArticleFilePath2 = w7.Range[$"AK{rwA}"].DisplayedText,
                            ArticleFileFunction3 = w7.Range[$"AL{rwA}"].DisplayedText,
                            ArticleFilePath3 = w7.Range[$"AM{rwA}"].DisplayedText,
                            ArticleFileFunction4 = w7.Range[$"AN{rwA}"].DisplayedText,
                            ArticleFilePath4 = w7.Range[$"AO{rwA}"].DisplayedText,
                            ArticleFX1 = w7.Range[$"AP{rwA}"].DisplayedText,
                            ArticleFX2 = w7.Range[$"AQ{rwA}"].DisplayedText,
                            ArticleFX3 = w7.Range[$"AR{rwA}"].DisplayedText,
                            ArticleFX4 = w7.Range[$"AS{rwA}"].DisplayedText,
                            ArticleFX5 = w7.Range[$"AT{rwA}"].DisplayedText,
                            ArticleFX6 = w7.Range[$"AU{rwA}"].DisplayedText,
                            ArticleFX7 = w7.Range[$"AV{rwA}"].DisplayedText,
                            ArticleFX8 = w7.Range[$"AW{rwA}"].DisplayedText,
                            ArticleFX9 = w7.Range[$"AX{rwA}"].DisplayedText,
                            ArticleFX10 = w7.Range[$"AY{rwA}"].DisplayedText,
                            ArticleFX11 = w7.Range[$"AZ{rwA}"].DisplayedText,
                            ArticleFX12 = w7.Range[$"BA{rwA}"].DisplayedText,
                            ArticleFX13 = w7.Range[$"BB{rwA}"].DisplayedText,
                            ArticleFX14 = w7.Range[$"BC{rwA}"].DisplayedText,
                            ArticleFX15 = w7.Range[$"BD{rwA}"].DisplayedText,
                            ArticleComment = w7.Range[$"BF{rwA}"].DisplayedText,
                            ArticleNote = w7.Range[$"BG{rwA}"].DisplayedText,
                            ArticleLid = "",
                        };

                        // Stored until the linking pass attaches the article to its component.
                        articles.Add(addArticle);

                        rwA++;
                        errA = 0;
                    }
                    else
                    {
                        errA++;
                        rwA++;
                    }
                }

                // RWAD03
                int rwD = 3;
                // Additional articles are read exactly like articles, but from the Additionals
                // sheet and into a separate list, so they end up in ComponentAdditionalArticles
                // and not in ComponentArticles.
                int errD = 0;

                while (errD < 3)
                {
                    string autoKey = w8.Range[$"A{rwD}"].DisplayedText;
                    string compUid = w8.Range[$"B{rwD}"].DisplayedText;
                    string reference = w8.Range[$"C{rwD}"].DisplayedText;

                    var isValueGuid = IsGuid(compUid);
                    var isRefGuid = IsGuid(reference);

                    if (isValueGuid)
                    {
                        // Column C supplies the Uid if it parses as a Guid; otherwise a new one is
                        // generated.
                        var uid = (isRefGuid) ? new Guid(reference) : Guid.NewGuid();

                        // Datensatz hinzufügen
                        RefArticle addArticle = new RefArticle()
                        {
                            ArticleUid = uid,
                            ComponentUid = new Guid(compUid),
                            ArticleMacro = w8.Range[$"L{rwD}"].DisplayedText,
                            ArticleType = "",
                            ArticleName = w8.Range[$"M{rwD}"].DisplayedText,
                            ArticleDescription = w8.Range[$"N{rwD}"].DisplayedText,
                            ArticleManufacturerL = w8.Range[$"O{rwD}"].DisplayedText,
                            ArticleManufacturerS = w8.Range[$"P{rwD}"].DisplayedText,
                            ArticleSupplier = w8.Range[$"Q{rwD}"].DisplayedText,
                            ArticleGroup = w8.Range[$"R{rwD}"].DisplayedText,
                            ArticleOnSite = w8.Range[$"S{rwD}"].DisplayedText == "1",
                            ArticleEan = w8.Range[$"T{rwD}"].DisplayedText,
                            ArticleOrder = w8.Range[$"U{rwD}"].DisplayedText,
                            ArticleQuantity = double.TryParse(w8.Range[$"V{rwD}"].DisplayedText, out var _d) ? _d : 0,
                            ArticleUnit = w8.Range[$"W{rwD}"].DisplayedText,
                            ArticleTenderGroup = w8.Range[$"X{rwD}"].DisplayedText,
                            ArticleTenderType = w8.Range[$"Y{rwD}"].DisplayedText,
                            ArticleTenderShort = w8.Range[$"Z{rwD}"].DisplayedText,
                            ArticleTenderLong = w8.Range[$"AA{rwD}"].DisplayedText,
                            ArticleEditor = w8.Range[$"AB{rwD}"].DisplayedText,
                            ArticleEditorDate = w8.Range[$"AC{rwD}"].DisplayedText,
                            ArticleCreator = w8.Range[$"AD{rwD}"].DisplayedText,
                            ArticleCreatorDate = w8.Range[$"AE{rwD}"].DisplayedText,
                            ArticleMark = w8.Range[$"AF{rwD}"].DisplayedText,
                            ArticleFileFunction1 = w8.Range[$"AH{rwD}"].DisplayedText,
                            ArticleFilePath1 = w8.Range[$"AI{rwD}"].DisplayedText,
                            ArticleFileFunction2 = w8.Range[$"AJ{rwD}"].DisplayedText,
                            ArticleFilePath2 = w8.Range[$"AK{rwD}"].DisplayedText,
                            ArticleFileFunction3 = w8.Range[$"AL{rwD}"].DisplayedText,
                            ArticleFilePath3 = w8.Range[$"AM{rwD}"].DisplayedText,
                            ArticleFileFunction4 = w8.Range[$"AN{rwD}"].DisplayedText,
                            ArticleFilePath4 = w8.Range[$"AO{rwD}"].DisplayedText,
                            ArticleFX1 = w8.Range[$"AP{rwD}"].DisplayedText,
                            ArticleFX2 = w8.Range[$"AQ{rwD}"].DisplayedText,
                            ArticleFX3 = w8.Range[$"AR{rwD}"].DisplayedText,
                            ArticleFX4 = w8.Range[$"AS{rwD}"].DisplayedText,
                            ArticleFX5 = w8.Range[$"AT{rwD}"].DisplayedText,
                            ArticleFX6 = w8.Range[$"AU{rwD}"].DisplayedText,
                            ArticleFX7 = w8.Range[$"AV{rwD}"].DisplayedText,
                            ArticleFX8 = w8.Range[$"AW{rwD}"].DisplayedText,
                            ArticleFX9 = w8.Range[$"AX{rwD}"].DisplayedText,
                            ArticleFX10 = w8.Range[$"AY{rwD}"].DisplayedText,
                            ArticleFX11 = w8.Range[$"AZ{rwD}"].DisplayedText,
                            ArticleFX12 = w8.Range[$"BA{rwD}"].DisplayedText,
                            ArticleFX13 = w8.Range[$"BB{rwD}"].DisplayedText,
                            ArticleFX14 = w8.Range[$"BC{rwD}"].DisplayedText,
                            ArticleFX15 = w8.Range[$"BD{rwD}"].DisplayedText,
                            ArticleComment = w8.Range[$"BF{rwD}"].DisplayedText,
                            ArticleNote = w8.Range[$"BG{rwD}"].DisplayedText,
                            ArticleLid = "",
                        };

                        // Stored until the linking pass attaches it to its component.
                        additionals.Add(addArticle);

                        rwD++;
                        errD = 0;
                    }
                    else
                    {
                        errD++;
                        rwD++;
                    }
                }


                // Each component scans every child list once, so the work grows with the number of
                // components times the number of child rows. A child whose ComponentUid matches no
                // component is not attached to anything and is not returned.
                foreach (var component in components)
                {
                    // If two component rows share one Uid, each of them receives the same
                    // datapoint objects. Children are attached in the order their rows appeared on
                    // the sheet.
                    foreach (var datapoint in datapoints.Where(d => d.ComponentUid == component.ComponentUid))
                    {
                        component.ComponentDatapoints.Add(datapoint);
                    }

                    // Wires are matched by ComponentUid in the same way and keep their sheet
                    // order.
                    foreach (var wire in wires.Where(w => w.ComponentUid == component.ComponentUid))
                    {
                        component.ComponentWires.Add(wire);
                    }

                    // Interfaces are matched by ComponentUid and added to the component's
                    // interface collection.
                    foreach (var componentInterface in interfaces.Where(i => i.ComponentUid == component.ComponentUid))
                    {
                        component.ComponentInterfaces.Add(componentInterface);
                    }
                    
                    // Ports are matched by ComponentUid and added to the component's port
                    // collection.
                    foreach (var port in ports.Where(p => p.ComponentUid == component.ComponentUid))
                    {
                        component.ComponentPorts.Add(port);
                    }

                    // Articles from the Articles sheet go only into ComponentArticles.
                    foreach (var article in articles.Where(a => a.ComponentUid == component.ComponentUid))
                    {
                        component.ComponentArticles.Add(article);
                    }

                    // Rows from the Additionals sheet go only into ComponentAdditionalArticles,
                    // even though they use the same RefArticle type as the main articles.
                    foreach (var additional in additionals.Where(aa => aa.ComponentUid == component.ComponentUid))
                    {
                        component.ComponentAdditionalArticles.Add(additional);
                    }
                }

                // Forces a full garbage collection after the workbook and the temporary child
                // lists have been used.
                GC.Collect();

                // The cursor is cleared only on the successful path. The catch below clears it for
                // failures.
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            catch (Exception dEX)
            {
                // On failure, the out lists keep whatever was read before the exception, and the
                // linking pass may not have run, so components can come back without children. The
                // exception text is shown and not thrown again.
                System.Windows.Input.Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode($"Message.Error"), dEX.ToString(), MessageBoxButton.OK, style: MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// Copies alpha, red, green and blue one to one from the WPF brush color into a
        /// System.Drawing color. For example, a brush color of A 128, R 255, G 0, B 0 gives
        /// Color.FromArgb(128, 255, 0, 0). The brush must not be null, because its Color is read
        /// without a check.
        /// </summary>
        public static System.Drawing.Color ConvertBrushToDrawingColor(System.Windows.Media.SolidColorBrush brush)
        {
            System.Windows.Media.Color wpfColor = brush.Color;
            return System.Drawing.Color.FromArgb(wpfColor.A, wpfColor.R, wpfColor.G, wpfColor.B);
        }

        /// <summary>
        /// Guid.TryParse accepts the standard Guid text forms, such as with or without hyphens and
        /// with braces or parentheses. It returns false for null, empty and malformed input and
        /// never throws. Every import loop uses this check to decide whether a row counts.
        /// </summary>
        public static bool IsGuid(string input)
        {
            return Guid.TryParse(input, out _);
        }

    }
}
