/*
 * Exports a list of RefComponent objects into an Excel workbook built from a template, using
 * Spire.Xls. Export_Component_Executed picks a template, asks for a target path and copies the
 * template there. It then fills seven named worksheets in a fixed order: the components first,
 * then their datapoints, wires, interfaces, ports, articles and additional articles, each
 * flattened from the components' child collections. Each sheet gets header labels in row 1,
 * written directly, and one record per row from row 2, written through the local WriteSafeCell
 * helper. The workbook is recalculated, saved over the copy and can then be opened in its
 * associated application.
 */
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.References;
using BELDANOR.Windows;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Article
{
    /// <summary>
    /// Interaktionslogik für ArticleDatabase.xaml
    /// </summary>
    public partial class ArticleDatabase : Page, IDropTarget
    {
        /// <summary>
        /// Runs on the calling thread from start to finish, and the wait cursor is the only
        /// feedback while the sheets fill. The first sheet has one row per component and the others
        /// one row per child record. An empty list still produces a saved workbook with header rows
        /// only. A null list fails at the first Count access inside the try and ends in the error
        /// message box, after the template has already been copied.
        /// </summary>
        private void Export_Component_Executed(List<RefComponent> components)
        {
            // Writes one value into the cell at column plus row. Header rows do not go through
            // this helper, only data rows.
            void WriteSafeCell(Worksheet sheet, string column, int rowIndex, string fieldName, object value)
            {
                // Any failure is absorbed here. A single bad cell keeps whatever the template had
                // in it, and the export carries on with the next call.
                try
                {
                    // The address is built by plain concatenation, so column must be letters only
                    // and rowIndex the 1-based sheet row: for example "AB" and 7 give "AB7".
                    var cell = sheet.Range[column + rowIndex.ToString()];
                    // Both the range and its RichText are checked, so a lookup that yields no rich
                    // text object is skipped instead of throwing.
                    if (cell != null && cell.RichText != null)
                    {
                        // A null value becomes an empty string, so a null property clears the cell
                        // instead of keeping template content. Every other value is written as its
                        // ToString result, for example an integer 42 as "42".
                        cell.RichText.Text = value?.ToString() ?? "";
                    }
                }
                catch (Exception)
                {

                }
            }

            // One try spans the whole export, including dialogs and file operations. Any exception
            // not absorbed by WriteSafeCell or by the inner Win32Exception catch jumps to the
            // catch at the end, which restores the cursor and shows the exception text.
            try
            {
                // Fallback template in the Templates folder under the application's base
                // directory. It stays in use only when neither of the two resource-folder files
                // below exists.
                string templatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates\\Components.xlsx");
                // Stays empty until the user confirms the save dialog. The early returns before
                // that point never read it.
                string filePath = "";

                // Both candidate templates sit in a Components subfolder of
                // G_CacheSettings.G.FolderResources and share the base name Articles.
                string templateFolder = Path.Combine(G_CacheSettings.G.FolderResources, "Components");
                string xlsmPath = Path.Combine(templateFolder, "Articles.xlsm");
                string xlsxPath = Path.Combine(templateFolder, "Articles.xlsx");

                // Precedence comes from the order of these checks. The .xlsm file replaces the
                // fallback, and the .xlsx check runs after it, so when both exist the .xlsx wins.
                // For example, only Articles.xlsm present gives a macro export, and both present
                // give a plain .xlsx export.
                if (File.Exists(xlsmPath))
                {
                    templatePath = xlsmPath;
                }
                if (File.Exists(xlsxPath))
                {
                    templatePath = xlsxPath;
                }

                // Macro mode is a substring test on the whole lower-cased path, so "ARTICLES.XLSM"
                // counts as well. The flag drives the dialog filter, the default extension and the
                // save format at the end.
                bool isMacroFile = templatePath.ToLower().Contains(".xlsm");
                // Covers the case where even the fallback file is missing. The method returns
                // without a message, and because this happens before the wait cursor is set,
                // nothing needs resetting.
                if (!File.Exists(templatePath)) return;

                // The filter offers only the one extension that matches the template, so the saved
                // file keeps the template's kind. FilterIndex is 1-based in Windows Forms and
                // selects that single entry. RestoreDirectory puts the process's current directory
                // back after the dialog closes.
                var saveDialog = new System.Windows.Forms.SaveFileDialog { Filter = isMacroFile ? "Microsoft Excel-Macro-Enabled Worksheet (.xlsm)|*.xlsm" : "Microsoft Excel-Worksheet (.xlsx)|*.xlsx", Title = "Export", FilterIndex = 1, DefaultExt = isMacroFile ? ".xlsm" : ".xlsx", FileName = "Components", RestoreDirectory = true };
                // Any result other than OK, such as Cancel, ends the export before any file is
                // touched.
                if (saveDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                filePath = saveDialog.FileName;
                // From here on the cursor has to be reset on every path out of the method. The
                // catch block and the final lines below both do so.
                Mouse.OverrideCursor = Cursors.Wait;

                // File.Copy without the overwrite flag throws when the target exists, so any file
                // already at the chosen path is deleted first. If that file is locked, Delete
                // throws and the export lands in the outer catch.
                if (File.Exists(filePath)) { File.Delete(filePath); }
                // Copying first makes the output a full duplicate of the template, so formatting,
                // extra sheets and every cell this method never writes come from the template. If
                // a later step throws, this copy stays at the chosen path.
                File.Copy(templatePath, filePath);

                // All writes below go to this in-memory Workbook; nothing reaches disk again until
                // SaveToFile.
                Workbook workbook = new Workbook();
                // The copy is loaded, not the template, so the template file itself is only read.
                workbook.LoadFromFile(filePath);
                // sheet and row are shared by every region below, and each region reassigns both
                // before writing.
                Worksheet sheet;
                int row;

                #region Component
                // Sheets are looked up by name, so the template must contain worksheets named
                // exactly as in each region. The header writes go straight through sheet.Range
                // without the WriteSafeCell guard, so any exception there aborts the whole export
                // into the outer catch.
                sheet = workbook.Worksheets["Components"];
                // Row 1 holds the headers and data starts at row 2. Every loop adds its index to
                // this value.
                row = 2;

                // A1 is blanked rather than labelled, matching the data loop, which writes an
                // empty string into column A of every row.
                sheet.Range["A1"].RichText.Text = "";
                // Each header is the text LanguageConverter.ConvertInCode returns for the property
                // name. It overwrites whatever label the template had in that cell.
                sheet.Range["B1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentUid");
                sheet.Range["C1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentKey");
                sheet.Range["D1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentCounter");
                sheet.Range["E1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentUnique");
                sheet.Range["F1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentType");
                sheet.Range["G1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentFunction");
                sheet.Range["H1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentInstallation");
                sheet.Range["I1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentTechnical");
                sheet.Range["J1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentLevel");
                sheet.Range["K1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentRoom");
                sheet.Range["L1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentSegment");
                sheet.Range["M1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentEngraved");
                // Columns N, O and P are skipped here and in the data loop, so their header and
                // data cells keep the template's content.
                sheet.Range["Q1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentGroupKey");
                sheet.Range["R1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentGroupName");
                // Column S is skipped in the same way, between R and T.
                sheet.Range["T1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentMediumKey");
                sheet.Range["U1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentMediumName");
                sheet.Range["V1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentSymbol");
                sheet.Range["W1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentMark");
                sheet.Range["X1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentModul");
                sheet.Range["Y1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentModulCpu");
                sheet.Range["Z1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentModulPower");
                sheet.Range["AA1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentBusDevice");
                sheet.Range["AB1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentBusAddress");
                sheet.Range["AC1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentBusPower");
                sheet.Range["AD1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentFx1");
                sheet.Range["AE1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentFx2");
                sheet.Range["AF1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentFx3");
                sheet.Range["AG1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentFx4");
                sheet.Range["AH1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentFx5");
                sheet.Range["AI1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentFaktor");
                sheet.Range["AJ1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentTemplate");
                sheet.Range["AK1"].RichText.Text = LanguageConverter.ConvertInCode("ComponentMacro");
                // AL gets an empty header and is not written in data rows. AM through AX then hold
                // the CPU, system, installation, trade and type fields carried on each component.
                sheet.Range["AL1"].RichText.Text = "";
                sheet.Range["AM1"].RichText.Text = LanguageConverter.ConvertInCode("CpuKey");
                sheet.Range["AN1"].RichText.Text = LanguageConverter.ConvertInCode("CpuDescription");
                sheet.Range["AO1"].RichText.Text = LanguageConverter.ConvertInCode("SystemName");
                sheet.Range["AP1"].RichText.Text = LanguageConverter.ConvertInCode("SystemDescription");
                sheet.Range["AQ1"].RichText.Text = LanguageConverter.ConvertInCode("SystemKey");
                sheet.Range["AR1"].RichText.Text = LanguageConverter.ConvertInCode("SystemMacro");
                sheet.Range["AS1"].RichText.Text = LanguageConverter.ConvertInCode("InstallationKey");
                sheet.Range["AT1"].RichText.Text = LanguageConverter.ConvertInCode("InstallationDescription");
                sheet.Range["AU1"].RichText.Text = LanguageConverter.ConvertInCode("TradeKey");
                sheet.Range["AV1"].RichText.Text = LanguageConverter.ConvertInCode("TradeDescription");
                sheet.Range["AW1"].RichText.Text = LanguageConverter.ConvertInCode("TypeKey");
                sheet.Range["AX1"].RichText.Text = LanguageConverter.ConvertInCode("TypeDescription");

                // One row per component, in list order. For example, the component at index 0
                // lands in row 2 and the one at index 4 in row 6.
                for (int rw = 0; rw < components.Count; rw++)
                {
                    // Sheet row for this record: index plus the start row of 2.
                    int loop = rw + row;

                    // Column A is cleared on each data row, which overwrites any template content
                    // in that column down to the last component row.
                    WriteSafeCell(sheet, "A", loop, "", "");
                    // Column B carries ComponentUid. Every child sheet below repeats this value in
                    // its column A, which is how a child row relates back to its component row.
                    WriteSafeCell(sheet, "B", loop, "ComponentUid", components[rw].ComponentUid);
                    WriteSafeCell(sheet, "C", loop, "ComponentKey", components[rw].ComponentKey);
                    WriteSafeCell(sheet, "D", loop, "ComponentCounter", components[rw].ComponentCounter);
                    WriteSafeCell(sheet, "E", loop, "ComponentUnique", components[rw].ComponentUnique);
                    WriteSafeCell(sheet, "F", loop, "ComponentType", components[rw].ComponentType);
                    WriteSafeCell(sheet, "G", loop, "ComponentFunction", components[rw].ComponentFunction);
                    WriteSafeCell(sheet, "H", loop, "ComponentInstallation", components[rw].ComponentInstallation);
                    WriteSafeCell(sheet, "I", loop, "ComponentTechnical", components[rw].ComponentTechnical);
                    WriteSafeCell(sheet, "J", loop, "ComponentLevel", components[rw].ComponentLevel);
                    WriteSafeCell(sheet, "K", loop, "ComponentRoom", components[rw].ComponentRoom);
                    WriteSafeCell(sheet, "L", loop, "ComponentSegment", components[rw].ComponentSegment);
                    WriteSafeCell(sheet, "M", loop, "ComponentEngraved", components[rw].ComponentEngraved);
                    WriteSafeCell(sheet, "Q", loop, "ComponentGroupKey", components[rw].ComponentGroupKey);
                    WriteSafeCell(sheet, "R", loop, "ComponentGroupName", components[rw].ComponentGroupName);
                    WriteSafeCell(sheet, "T", loop, "ComponentMediumKey", components[rw].ComponentMediumKey);
                    WriteSafeCell(sheet, "U", loop, "ComponentMediumName", components[rw].ComponentMediumName);
                    WriteSafeCell(sheet, "V", loop, "ComponentSymbol", components[rw].ComponentSymbol);
                    WriteSafeCell(sheet, "W", loop, "ComponentMark", components[rw].ComponentMark);
                    // Boolean properties become "1" when true and an empty string when false,
                    // never "True" or "False". The same rule applies to every bool column in this
                    // method.
                    WriteSafeCell(sheet, "X", loop, "ComponentModul", components[rw].ComponentModul ? "1" : "");
                    WriteSafeCell(sheet, "Y", loop, "ComponentModulCpu", components[rw].ComponentModulCpu);
                    WriteSafeCell(sheet, "Z", loop, "ComponentModulPower", components[rw].ComponentModulPower);
                    WriteSafeCell(sheet, "AA", loop, "ComponentBusDevice", components[rw].ComponentBusDevice ? "1" : "");
                    WriteSafeCell(sheet, "AB", loop, "ComponentBusAddress", components[rw].ComponentBusAddress);
                    WriteSafeCell(sheet, "AC", loop, "ComponentBusPower", components[rw].ComponentBusPower);
                    WriteSafeCell(sheet, "AD", loop, "ComponentFx1", components[rw].ComponentFx1);
                    WriteSafeCell(sheet, "AE", loop, "ComponentFx2", components[rw].ComponentFx2);
                    WriteSafeCell(sheet, "AF", loop, "ComponentFx3", components[rw].ComponentFx3);
                    WriteSafeCell(sheet, "AG", loop, "ComponentFx4", components[rw].ComponentFx4);
                    WriteSafeCell(sheet, "AH", loop, "ComponentFx5", components[rw].ComponentFx5);
                    WriteSafeCell(sheet, "AI", loop, "ComponentFaktor", components[rw].ComponentFaktor);
                    WriteSafeCell(sheet, "AJ", loop, "ComponentTemplate", components[rw].ComponentTemplate);
                    WriteSafeCell(sheet, "AK", loop, "ComponentMacro", components[rw].ComponentMacro);
                    // The component's CPU, system, installation, trade and type fields continue
                    // after the unwritten AL column, mirroring the header block.
                    WriteSafeCell(sheet, "AM", loop, "CpuKey", components[rw].CpuKey);
                    WriteSafeCell(sheet, "AN", loop, "CpuDescription", components[rw].CpuDescription);
                    WriteSafeCell(sheet, "AO", loop, "SystemName", components[rw].SystemName);
                    WriteSafeCell(sheet, "AP", loop, "SystemDescription", components[rw].SystemDescription);
                    WriteSafeCell(sheet, "AQ", loop, "SystemKey", components[rw].SystemKey);
                    WriteSafeCell(sheet, "AR", loop, "SystemMacro", components[rw].SystemMacro);
                    WriteSafeCell(sheet, "AS", loop, "InstallationKey", components[rw].InstallationKey);
                    WriteSafeCell(sheet, "AT", loop, "InstallationDescription", components[rw].InstallationDescription);
                    WriteSafeCell(sheet, "AU", loop, "TradeKey", components[rw].TradeKey);
                    WriteSafeCell(sheet, "AV", loop, "TradeDescription", components[rw].TradeDescription);
                    WriteSafeCell(sheet, "AW", loop, "TypeKey", components[rw].TypeKey);
                    WriteSafeCell(sheet, "AX", loop, "TypeDescription", components[rw].TypeDescription);
                }
                #endregion

                #region Datapoint
                // Second sheet. row is reset to 2 so datapoint rows start just below their own
                // header, however many components were written.
                sheet = workbook.Worksheets["Datapoints"];
                row = 2;

                // All datapoints of all components are flattened into one list. AsParallel without
                // AsOrdered does not guarantee component order, so datapoints of different
                // components can interleave, and column A identifies the owner of each row. Every
                // ComponentDatapoints collection must be non-null, otherwise the flattening throws
                // and the export ends in the outer catch.
                List<RefDatapoint> Datapoints = components.AsParallel().SelectMany(x => x.ComponentDatapoints).ToList();

                // The two identifier headers are fixed text rather than converted labels, so they
                // read ComponentUid and DatapointUid under every language setting. The same holds
                // for columns A and B on the sheets that follow.
                sheet.Range["A1"].RichText.Text = "ComponentUid";
                sheet.Range["B1"].RichText.Text = "DatapointUid";
                sheet.Range["C1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointKey");
                sheet.Range["D1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointCounter");
                sheet.Range["E1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointUnique");
                sheet.Range["F1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointType");
                sheet.Range["G1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointProtocol");
                sheet.Range["H1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointSignal");
                sheet.Range["I1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointScale");
                sheet.Range["J1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointUnit");
                sheet.Range["K1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointLvb");
                sheet.Range["L1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointExtra");
                sheet.Range["M1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFunction");
                sheet.Range["N1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFunctionS");
                sheet.Range["O1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFunctionL");
                sheet.Range["P1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointMacro");
                // Q gets an empty header, and the data loop writes an empty string into it on
                // every row.
                sheet.Range["Q1"].RichText.Text = "";
                sheet.Range["R1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointVdi");
                sheet.Range["S1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointVdiComment");
                sheet.Range["T1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFx1");
                sheet.Range["U1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFx2");
                sheet.Range["V1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFx3");
                sheet.Range["W1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFx4");
                sheet.Range["X1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointFx5");
                sheet.Range["Y1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointNote");
                sheet.Range["Z1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointComment");
                sheet.Range["AA1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointOption");
                sheet.Range["AB1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointHidden");
                sheet.Range["AC1"].RichText.Text = LanguageConverter.ConvertInCode("DatapointMark");

                // One row per flattened datapoint: index 0 goes to row 2, index 9 to row 11.
                for (int dp = 0; dp < Datapoints.Count; dp++)
                {
                    int loop = dp + row;

                    // The owner id is read from the datapoint's own ComponentUid property. The
                    // component it was collected from is not consulted.
                    WriteSafeCell(sheet, "A", loop, "ComponentUid", Datapoints[dp].ComponentUid);
                    WriteSafeCell(sheet, "B", loop, "DatapointUid", Datapoints[dp].DatapointUid);
                    WriteSafeCell(sheet, "C", loop, "DatapointKey", Datapoints[dp].DatapointKey);
                    WriteSafeCell(sheet, "D", loop, "DatapointCounter", Datapoints[dp].DatapointCounter);
                    WriteSafeCell(sheet, "E", loop, "DatapointUnique", Datapoints[dp].DatapointUnique);
                    WriteSafeCell(sheet, "F", loop, "DatapointType", Datapoints[dp].DatapointType);
                    WriteSafeCell(sheet, "G", loop, "DatapointProtocol", Datapoints[dp].DatapointProtocol);
                    WriteSafeCell(sheet, "H", loop, "DatapointSignal", Datapoints[dp].DatapointSignal);
                    WriteSafeCell(sheet, "I", loop, "DatapointScale", Datapoints[dp].DatapointScale);
                    WriteSafeCell(sheet, "J", loop, "DatapointUnit", Datapoints[dp].DatapointUnit);
                    WriteSafeCell(sheet, "K", loop, "DatapointLvb", Datapoints[dp].DatapointLvb);
                    WriteSafeCell(sheet, "L", loop, "DatapointExtra", Datapoints[dp].DatapointExtra);
                    WriteSafeCell(sheet, "M", loop, "DatapointFunction", Datapoints[dp].DatapointFunction);
                    WriteSafeCell(sheet, "N", loop, "DatapointFunctionS", Datapoints[dp].DatapointFunctionS);
                    WriteSafeCell(sheet, "O", loop, "DatapointFunctionL", Datapoints[dp].DatapointFunctionL);
                    WriteSafeCell(sheet, "P", loop, "DatapointMacro", Datapoints[dp].DatapointMacro);
                    // Keeps column Q empty in each data row, matching its blank header.
                    WriteSafeCell(sheet, "Q", loop, "", "");
                    WriteSafeCell(sheet, "R", loop, "DatapointVdi", Datapoints[dp].DatapointVdi);
                    WriteSafeCell(sheet, "S", loop, "DatapointVdiComment", Datapoints[dp].DatapointVdiComment);
                    WriteSafeCell(sheet, "T", loop, "DatapointFx1", Datapoints[dp].DatapointFx1);
                    WriteSafeCell(sheet, "U", loop, "DatapointFx2", Datapoints[dp].DatapointFx2);
                    WriteSafeCell(sheet, "V", loop, "DatapointFx3", Datapoints[dp].DatapointFx3);
                    WriteSafeCell(sheet, "W", loop, "DatapointFx4", Datapoints[dp].DatapointFx4);
                    WriteSafeCell(sheet, "X", loop, "DatapointFx5", Datapoints[dp].DatapointFx5);
                    WriteSafeCell(sheet, "Y", loop, "DatapointNote", Datapoints[dp].DatapointNote);
                    WriteSafeCell(sheet, "Z", loop, "DatapointComment", Datapoints[dp].DatapointComment);
                    WriteSafeCell(sheet, "AA", loop, "DatapointOption", Datapoints[dp].DatapointOption);
                    // DatapointHidden follows the "1" or empty-string flag rule.
                    WriteSafeCell(sheet, "AB", loop, "DatapointHidden", Datapoints[dp].DatapointHidden ? "1" : "");
                    WriteSafeCell(sheet, "AC", loop, "DatapointMark", Datapoints[dp].DatapointMark);
                }
                #endregion

                #region Wire
                // The Wires sheet follows the same pattern: reset the row, flatten, write the
                // header, then one row per record.
                sheet = workbook.Worksheets["Wires"];
                row = 2;

                // Same unordered flattening as for datapoints. Each component's ComponentWires
                // collection must be non-null.
                List<RefWire> Wires = components.AsParallel().SelectMany(x => x.ComponentWires).ToList();

                // Wire headers run without gaps from A to R, and the loop writes exactly these
                // columns.
                sheet.Range["A1"].RichText.Text = "ComponentUid";
                sheet.Range["B1"].RichText.Text = "WireUid";
                sheet.Range["C1"].RichText.Text = LanguageConverter.ConvertInCode("WireKey");
                sheet.Range["D1"].RichText.Text = LanguageConverter.ConvertInCode("WireCounter");
                sheet.Range["E1"].RichText.Text = LanguageConverter.ConvertInCode("WireFunction");
                sheet.Range["F1"].RichText.Text = LanguageConverter.ConvertInCode("WireTrade");
                sheet.Range["G1"].RichText.Text = LanguageConverter.ConvertInCode("WireType");
                sheet.Range["H1"].RichText.Text = LanguageConverter.ConvertInCode("WireGauge");
                sheet.Range["I1"].RichText.Text = LanguageConverter.ConvertInCode("WireStart");
                sheet.Range["J1"].RichText.Text = LanguageConverter.ConvertInCode("WireConsumer");
                sheet.Range["K1"].RichText.Text = LanguageConverter.ConvertInCode("WireVoltage");
                sheet.Range["L1"].RichText.Text = LanguageConverter.ConvertInCode("WireCurrent");
                sheet.Range["M1"].RichText.Text = LanguageConverter.ConvertInCode("WirePower");
                sheet.Range["N1"].RichText.Text = LanguageConverter.ConvertInCode("WireDistance");
                sheet.Range["O1"].RichText.Text = LanguageConverter.ConvertInCode("WireCore");
                sheet.Range["P1"].RichText.Text = LanguageConverter.ConvertInCode("WireNote");
                sheet.Range["Q1"].RichText.Text = LanguageConverter.ConvertInCode("WireComment");
                sheet.Range["R1"].RichText.Text = LanguageConverter.ConvertInCode("WireMark");

                // The index is named dp in this and the following loops too. It only counts
                // records, so the sheet row is again the index plus 2.
                for (int dp = 0; dp < Wires.Count; dp++)
                {
                    int loop = dp + row;

                    // Column A takes the wire's own ComponentUid to link the row to its component.
                    WriteSafeCell(sheet, "A", loop, "ComponentUid", Wires[dp].ComponentUid);
                    WriteSafeCell(sheet, "B", loop, "WireUid", Wires[dp].WireUid);
                    WriteSafeCell(sheet, "C", loop, "WireKey", Wires[dp].WireKey);
                    WriteSafeCell(sheet, "D", loop, "WireCounter", Wires[dp].WireCounter);
                    WriteSafeCell(sheet, "E", loop, "WireFunction", Wires[dp].WireFunction);
                    WriteSafeCell(sheet, "F", loop, "WireTrade", Wires[dp].WireTrade);
                    WriteSafeCell(sheet, "G", loop, "WireType", Wires[dp].WireType);
                    WriteSafeCell(sheet, "H", loop, "WireGauge", Wires[dp].WireGauge);
                    WriteSafeCell(sheet, "I", loop, "WireStart", Wires[dp].WireStart);
                    // WireConsumer is the only bool on this sheet and becomes "1" or an empty
                    // string.
                    WriteSafeCell(sheet, "J", loop, "WireConsumer", Wires[dp].WireConsumer ? "1" : "");
                    WriteSafeCell(sheet, "K", loop, "WireVoltage", Wires[dp].WireVoltage);
                    WriteSafeCell(sheet, "L", loop, "WireCurrent", Wires[dp].WireCurrent);
                    WriteSafeCell(sheet, "M", loop, "WirePower", Wires[dp].WirePower);
                    WriteSafeCell(sheet, "N", loop, "WireDistance", Wires[dp].WireDistance);
                    WriteSafeCell(sheet, "O", loop, "WireCore", Wires[dp].WireCore);
                    WriteSafeCell(sheet, "P", loop, "WireNote", Wires[dp].WireNote);
                    WriteSafeCell(sheet, "Q", loop, "WireComment", Wires[dp].WireComment);
                    WriteSafeCell(sheet, "R", loop, "WireMark", Wires[dp].WireMark);
                }
                #endregion

                #region Interface
                // Interfaces sheet, filled the same way across columns A through T with no gaps.
                sheet = workbook.Worksheets["Interfaces"];
                row = 2;

                // Unordered flattening of ComponentInterfaces. A null collection on any component
                // throws here.
                List<RefInterface> Interfaces = components.AsParallel().SelectMany(x => x.ComponentInterfaces).ToList();

                sheet.Range["A1"].RichText.Text = "ComponentUid";
                sheet.Range["B1"].RichText.Text = "InterfaceUid";
                sheet.Range["C1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceKey");
                sheet.Range["D1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceCounter");
                sheet.Range["E1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceType");
                sheet.Range["F1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceProtocol");
                sheet.Range["G1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceAlias");
                sheet.Range["H1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceIp");
                sheet.Range["I1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceMac");
                sheet.Range["J1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceGw");
                sheet.Range["K1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceSub");
                sheet.Range["L1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceDns1");
                sheet.Range["M1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceDns2");
                sheet.Range["N1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceGroup");
                sheet.Range["O1"].RichText.Text = LanguageConverter.ConvertInCode("InterfacePort");
                sheet.Range["P1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceOption");
                sheet.Range["Q1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceLogin");
                sheet.Range["R1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceNote");
                sheet.Range["S1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceComment");
                sheet.Range["T1"].RichText.Text = LanguageConverter.ConvertInCode("InterfaceMark");

                // With three interfaces in total, they land on rows 2, 3 and 4.
                for (int dp = 0; dp < Interfaces.Count; dp++)
                {
                    int loop = dp + row;

                    WriteSafeCell(sheet, "A", loop, "ComponentUid", Interfaces[dp].ComponentUid);
                    WriteSafeCell(sheet, "B", loop, "InterfaceUid", Interfaces[dp].InterfaceUid);
                    WriteSafeCell(sheet, "C", loop, "InterfaceKey", Interfaces[dp].InterfaceKey);
                    WriteSafeCell(sheet, "D", loop, "InterfaceCounter", Interfaces[dp].InterfaceCounter);
                    WriteSafeCell(sheet, "E", loop, "InterfaceType", Interfaces[dp].InterfaceType);
                    WriteSafeCell(sheet, "F", loop, "InterfaceProtocol", Interfaces[dp].InterfaceProtocol);
                    WriteSafeCell(sheet, "G", loop, "InterfaceAlias", Interfaces[dp].InterfaceAlias);
                    WriteSafeCell(sheet, "H", loop, "InterfaceIp", Interfaces[dp].InterfaceIp);
                    WriteSafeCell(sheet, "I", loop, "InterfaceMac", Interfaces[dp].InterfaceMac);
                    WriteSafeCell(sheet, "J", loop, "InterfaceGw", Interfaces[dp].InterfaceGw);
                    WriteSafeCell(sheet, "K", loop, "InterfaceSub", Interfaces[dp].InterfaceSub);
                    WriteSafeCell(sheet, "L", loop, "InterfaceDns1", Interfaces[dp].InterfaceDns1);
                    WriteSafeCell(sheet, "M", loop, "InterfaceDns2", Interfaces[dp].InterfaceDns2);
                    WriteSafeCell(sheet, "N", loop, "InterfaceGroup", Interfaces[dp].InterfaceGroup);
                    WriteSafeCell(sheet, "O", loop, "InterfacePort", Interfaces[dp].InterfacePort);
                    WriteSafeCell(sheet, "P", loop, "InterfaceOption", Interfaces[dp].InterfaceOption);
                    WriteSafeCell(sheet, "Q", loop, "InterfaceLogin", Interfaces[dp].InterfaceLogin);
                    WriteSafeCell(sheet, "R", loop, "InterfaceNote", Interfaces[dp].InterfaceNote);
                    WriteSafeCell(sheet, "S", loop, "InterfaceComment", Interfaces[dp].InterfaceComment);
                    WriteSafeCell(sheet, "T", loop, "InterfaceMark", Interfaces[dp].InterfaceMark);
                }
                #endregion

                #region Port
                // Ports sheet, filled across columns A through P with no gaps.
                sheet = workbook.Worksheets["Ports"];
                row = 2;

                // Unordered flattening of ComponentPorts.
                List<RefPort> Ports = components.AsParallel().SelectMany(x => x.ComponentPorts).ToList();

                sheet.Range["A1"].RichText.Text = "ComponentUid";
                sheet.Range["B1"].RichText.Text = "PortUid";
                // PortUids in column C is a separate property from PortUid in column B. C gets a
                // converted label, while B keeps fixed text.
                sheet.Range["C1"].RichText.Text = LanguageConverter.ConvertInCode("PortUids");
                sheet.Range["D1"].RichText.Text = LanguageConverter.ConvertInCode("PortName");
                sheet.Range["E1"].RichText.Text = LanguageConverter.ConvertInCode("PortDescription");
                sheet.Range["F1"].RichText.Text = LanguageConverter.ConvertInCode("PortFilter");
                sheet.Range["G1"].RichText.Text = LanguageConverter.ConvertInCode("PortProtocol");
                sheet.Range["H1"].RichText.Text = LanguageConverter.ConvertInCode("PortMaxDevices");
                sheet.Range["I1"].RichText.Text = LanguageConverter.ConvertInCode("PortMaxPoints");
                sheet.Range["J1"].RichText.Text = LanguageConverter.ConvertInCode("PortMaxPower");
                sheet.Range["K1"].RichText.Text = LanguageConverter.ConvertInCode("PortBi");
                sheet.Range["L1"].RichText.Text = LanguageConverter.ConvertInCode("PortBo");
                sheet.Range["M1"].RichText.Text = LanguageConverter.ConvertInCode("PortAi");
                sheet.Range["N1"].RichText.Text = LanguageConverter.ConvertInCode("PortAo");
                sheet.Range["O1"].RichText.Text = LanguageConverter.ConvertInCode("PortBus");
                sheet.Range["P1"].RichText.Text = LanguageConverter.ConvertInCode("PortOption");

                // Row for each port is its index in the flattened list plus 2.
                for (int dp = 0; dp < Ports.Count; dp++)
                {
                    int loop = dp + row;

                    WriteSafeCell(sheet, "A", loop, "ComponentUid", Ports[dp].ComponentUid);
                    WriteSafeCell(sheet, "B", loop, "PortUid", Ports[dp].PortUid);
                    WriteSafeCell(sheet, "C", loop, "PortUids", Ports[dp].PortUids);
                    WriteSafeCell(sheet, "D", loop, "PortName", Ports[dp].PortName);
                    WriteSafeCell(sheet, "E", loop, "PortDescription", Ports[dp].PortDescription);
                    WriteSafeCell(sheet, "F", loop, "PortFilter", Ports[dp].PortFilter);
                    WriteSafeCell(sheet, "G", loop, "PortProtocol", Ports[dp].PortProtocol);
                    WriteSafeCell(sheet, "H", loop, "PortMaxDevices", Ports[dp].PortMaxDevices);
                    WriteSafeCell(sheet, "I", loop, "PortMaxPoints", Ports[dp].PortMaxPoints);
                    WriteSafeCell(sheet, "J", loop, "PortMaxPower", Ports[dp].PortMaxPower);
                    // The five bool columns K through O each follow the "1" or empty-string rule.
                    WriteSafeCell(sheet, "K", loop, "PortBi", Ports[dp].PortBi ? "1" : "");
                    WriteSafeCell(sheet, "L", loop, "PortBo", Ports[dp].PortBo ? "1" : "");
                    WriteSafeCell(sheet, "M", loop, "PortAi", Ports[dp].PortAi ? "1" : "");
                    WriteSafeCell(sheet, "N", loop, "PortAo", Ports[dp].PortAo ? "1" : "");
                    WriteSafeCell(sheet, "O", loop, "PortBus", Ports[dp].PortBus ? "1" : "");
                    WriteSafeCell(sheet, "P", loop, "PortOption", Ports[dp].PortOption);
                }
                #endregion

                #region Article
                // Articles sheet. Columns A to W, AA to AH and AL to BB are written. X to Z and AI
                // to AK keep the template's content, both in the header and in every data row.
                sheet = workbook.Worksheets["Articles"];
                row = 2;

                // Unordered flattening of each component's ComponentArticles.
                List<RefArticle> Articles = components.AsParallel().SelectMany(component => component.ComponentArticles).ToList();

                sheet.Range["A1"].RichText.Text = "ComponentUid";
                sheet.Range["B1"].RichText.Text = "ArticleUid";
                sheet.Range["C1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleMacro");
                sheet.Range["D1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleName");
                sheet.Range["E1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleDescription");
                sheet.Range["F1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleManufacturerL");
                sheet.Range["G1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleManufacturerS");
                sheet.Range["H1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleSupplier");
                sheet.Range["I1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleGroup");
                sheet.Range["J1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleOnSite");
                sheet.Range["K1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleEan");
                sheet.Range["L1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleOrder");
                sheet.Range["M1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleQuantity");
                sheet.Range["N1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleUnit");
                sheet.Range["O1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderGroup");
                sheet.Range["P1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderType");
                sheet.Range["Q1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderShort");
                sheet.Range["R1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderLong");
                sheet.Range["S1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleEditor");
                sheet.Range["T1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleEditorDate");
                sheet.Range["U1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleCreator");
                sheet.Range["V1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleCreatorDate");
                sheet.Range["W1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleMark");
                // The header jumps from W to AA, leaving X, Y and Z untouched.
                sheet.Range["AA1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction1");
                sheet.Range["AB1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath1");
                sheet.Range["AC1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction2");
                sheet.Range["AD1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath2");
                sheet.Range["AE1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction3");
                sheet.Range["AF1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath3");
                sheet.Range["AG1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction4");
                sheet.Range["AH1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath4");
                // The header jumps from AH to AL, leaving AI, AJ and AK untouched.
                sheet.Range["AL1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX1");
                sheet.Range["AM1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX2");
                sheet.Range["AN1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX3");
                sheet.Range["AO1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX4");
                sheet.Range["AP1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX5");
                sheet.Range["AQ1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX6");
                sheet.Range["AR1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX7");
                sheet.Range["AS1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX8");
                sheet.Range["AT1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX9");
                sheet.Range["AU1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX10");
                sheet.Range["AV1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX11");
                sheet.Range["AW1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX12");
                sheet.Range["AX1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX13");
                sheet.Range["AY1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX14");
                sheet.Range["AZ1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX15");
                sheet.Range["BA1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleComment");
                sheet.Range["BB1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleNote");

                // One row per flattened article, starting at row 2.
                for (int dp = 0; dp < Articles.Count; dp++)
                {
                    int loop = dp + row;

                    WriteSafeCell(sheet, "A", loop, "ComponentUid", Articles[dp].ComponentUid);
                    WriteSafeCell(sheet, "B", loop, "ArticleUid", Articles[dp].ArticleUid);
                    WriteSafeCell(sheet, "C", loop, "ArticleMacro", Articles[dp].ArticleMacro);
                    WriteSafeCell(sheet, "D", loop, "ArticleName", Articles[dp].ArticleName);
                    WriteSafeCell(sheet, "E", loop, "ArticleDescription", Articles[dp].ArticleDescription);
                    WriteSafeCell(sheet, "F", loop, "ArticleManufacturerL", Articles[dp].ArticleManufacturerL);
                    WriteSafeCell(sheet, "G", loop, "ArticleManufacturerS", Articles[dp].ArticleManufacturerS);
                    WriteSafeCell(sheet, "H", loop, "ArticleSupplier", Articles[dp].ArticleSupplier);
                    WriteSafeCell(sheet, "I", loop, "ArticleGroup", Articles[dp].ArticleGroup);
                    // ArticleOnSite is the only bool on this sheet and follows the "1" or
                    // empty-string rule.
                    WriteSafeCell(sheet, "J", loop, "ArticleOnSite", Articles[dp].ArticleOnSite ? "1" : "");
                    WriteSafeCell(sheet, "K", loop, "ArticleEan", Articles[dp].ArticleEan);
                    WriteSafeCell(sheet, "L", loop, "ArticleOrder", Articles[dp].ArticleOrder);
                    WriteSafeCell(sheet, "M", loop, "ArticleQuantity", Articles[dp].ArticleQuantity);
                    WriteSafeCell(sheet, "N", loop, "ArticleUnit", Articles[dp].ArticleUnit);
                    WriteSafeCell(sheet, "O", loop, "ArticleTenderGroup", Articles[dp].ArticleTenderGroup);
                    WriteSafeCell(sheet, "P", loop, "ArticleTenderType", Articles[dp].ArticleTenderType);
                    WriteSafeCell(sheet, "Q", loop, "ArticleTenderShort", Articles[dp].ArticleTenderShort);
                    WriteSafeCell(sheet, "R", loop, "ArticleTenderLong", Articles[dp].ArticleTenderLong);
                    WriteSafeCell(sheet, "S", loop, "ArticleEditor", Articles[dp].ArticleEditor);
                    // Date properties go through ToString like every other value, so the cell text
                    // is whatever that call returns for the property's type.
                    WriteSafeCell(sheet, "T", loop, "ArticleEditorDate", Articles[dp].ArticleEditorDate);
                    WriteSafeCell(sheet, "U", loop, "ArticleCreator", Articles[dp].ArticleCreator);
                    WriteSafeCell(sheet, "V", loop, "ArticleCreatorDate", Articles[dp].ArticleCreatorDate);
                    WriteSafeCell(sheet, "W", loop, "ArticleMark", Articles[dp].ArticleMark);
                    WriteSafeCell(sheet, "AA", loop, "ArticleFileFunction1", Articles[dp].ArticleFileFunction1);
                    WriteSafeCell(sheet, "AB", loop, "ArticleFilePath1", Articles[dp].ArticleFilePath1);
                    WriteSafeCell(sheet, "AC", loop, "ArticleFileFunction2", Articles[dp].ArticleFileFunction2);
                    WriteSafeCell(sheet, "AD", loop, "ArticleFilePath2", Articles[dp].ArticleFilePath2);
                    WriteSafeCell(sheet, "AE", loop, "ArticleFileFunction3", Articles[dp].ArticleFileFunction3);
                    WriteSafeCell(sheet, "AF", loop, "ArticleFilePath3", Articles[dp].ArticleFilePath3);
                    WriteSafeCell(sheet, "AG", loop, "ArticleFileFunction4", Articles[dp].ArticleFileFunction4);
                    WriteSafeCell(sheet, "AH", loop, "ArticleFilePath4", Articles[dp].ArticleFilePath4);
                    WriteSafeCell(sheet, "AL", loop, "ArticleFX1", Articles[dp].ArticleFX1);
                    WriteSafeCell(sheet, "AM", loop, "ArticleFX2", Articles[dp].ArticleFX2);
                    WriteSafeCell(sheet, "AN", loop, "ArticleFX3", Articles[dp].ArticleFX3);
                    WriteSafeCell(sheet, "AO", loop, "ArticleFX4", Articles[dp].ArticleFX4);
                    WriteSafeCell(sheet, "AP", loop, "ArticleFX5", Articles[dp].ArticleFX5);
                    WriteSafeCell(sheet, "AQ", loop, "ArticleFX6", Articles[dp].ArticleFX6);
                    WriteSafeCell(sheet, "AR", loop, "ArticleFX7", Articles[dp].ArticleFX7);
                    WriteSafeCell(sheet, "AS", loop, "ArticleFX8", Articles[dp].ArticleFX8);
                    WriteSafeCell(sheet, "AT", loop, "ArticleFX9", Articles[dp].ArticleFX9);
                    WriteSafeCell(sheet, "AU", loop, "ArticleFX10", Articles[dp].ArticleFX10);
                    WriteSafeCell(sheet, "AV", loop, "ArticleFX11", Articles[dp].ArticleFX11);
                    WriteSafeCell(sheet, "AW", loop, "ArticleFX12", Articles[dp].ArticleFX12);
                    WriteSafeCell(sheet, "AX", loop, "ArticleFX13", Articles[dp].ArticleFX13);
                    WriteSafeCell(sheet, "AY", loop, "ArticleFX14", Articles[dp].ArticleFX14);
                    WriteSafeCell(sheet, "AZ", loop, "ArticleFX15", Articles[dp].ArticleFX15);
                    WriteSafeCell(sheet, "BA", loop, "ArticleComment", Articles[dp].ArticleComment);
                    WriteSafeCell(sheet, "BB", loop, "ArticleNote", Articles[dp].ArticleNote);
                }
                #endregion

                #region Additional
                // Additional articles use the same RefArticle type and the same column layout as
                // the Articles sheet, but go to their own Additionals sheet.
                sheet = workbook.Worksheets["Additionals"];
                row = 2;

                // Flattens ComponentAdditionalArticles, which is a separate collection from
                // ComponentArticles. An article present in both collections is exported on both
                // sheets.
                List<RefArticle> Additionals = components.AsParallel().SelectMany(component => component.ComponentAdditionalArticles).ToList();

                // This header block repeats the Articles header cell for cell. A change to one
                // layout has to be mirrored in the other and in both data loops.
                sheet.Range["A1"].RichText.Text = "ComponentUid";
                sheet.Range["B1"].RichText.Text = "ArticleUid";
                sheet.Range["C1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleMacro");
                sheet.Range["D1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleName");
                sheet.Range["E1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleDescription");
                sheet.Range["F1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleManufacturerL");
                sheet.Range["G1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleManufacturerS");
                sheet.Range["H1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleSupplier");
                sheet.Range["I1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleGroup");
                sheet.Range["J1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleOnSite");
                sheet.Range["K1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleEan");
                sheet.Range["L1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleOrder");
                sheet.Range["M1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleQuantity");
                sheet.Range["N1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleUnit");
                sheet.Range["O1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderGroup");
                sheet.Range["P1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderType");
                sheet.Range["Q1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderShort");
                sheet.Range["R1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleTenderLong");
                sheet.Range["S1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleEditor");
                sheet.Range["T1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleEditorDate");
                sheet.Range["U1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleCreator");
                sheet.Range["V1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleCreatorDate");
                sheet.Range["W1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleMark");
                sheet.Range["AA1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction1");
                sheet.Range["AB1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath1");
                sheet.Range["AC1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction2");
                sheet.Range["AD1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath2");
                sheet.Range["AE1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction3");
                sheet.Range["AF1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath3");
                sheet.Range["AG1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFileFunction4");
                sheet.Range["AH1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFilePath4");
                sheet.Range["AL1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX1");
                sheet.Range["AM1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX2");
                sheet.Range["AN1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX3");
                sheet.Range["AO1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX4");
                sheet.Range["AP1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX5");
                sheet.Range["AQ1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX6");
                sheet.Range["AR1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX7");
                sheet.Range["AS1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX8");
                sheet.Range["AT1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX9");
                sheet.Range["AU1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX10");
                sheet.Range["AV1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX11");
                sheet.Range["AW1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX12");
                sheet.Range["AX1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX13");
                sheet.Range["AY1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX14");
                sheet.Range["AZ1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleFX15");
                sheet.Range["BA1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleComment");
                sheet.Range["BB1"].RichText.Text = LanguageConverter.ConvertInCode("ArticleNote");

                // Rows start again at 2, independent of how many ordinary articles were written.
                for (int dp = 0; dp < Additionals.Count; dp++)
                {
                    int loop = dp + row;

                    WriteSafeCell(sheet, "A", loop, "ComponentUid", Additionals[dp].ComponentUid);
                    WriteSafeCell(sheet, "B", loop, "ArticleUid", Additionals[dp].ArticleUid);
                    WriteSafeCell(sheet, "C", loop, "ArticleMacro", Additionals[dp].ArticleMacro);
                    WriteSafeCell(sheet, "D", loop, "ArticleName", Additionals[dp].ArticleName);
                    WriteSafeCell(sheet, "E", loop, "ArticleDescription", Additionals[dp].ArticleDescription);
                    WriteSafeCell(sheet, "F", loop, "ArticleManufacturerL", Additionals[dp].ArticleManufacturerL);
                    WriteSafeCell(sheet, "G", loop, "ArticleManufacturerS", Additionals[dp].ArticleManufacturerS);
                    WriteSafeCell(sheet, "H", loop, "ArticleSupplier", Additionals[dp].ArticleSupplier);
                    WriteSafeCell(sheet, "I", loop, "ArticleGroup", Additionals[dp].ArticleGroup);
                    // ArticleOnSite is again the only bool and becomes "1" or an empty string.
                    WriteSafeCell(sheet, "J", loop, "ArticleOnSite", Additionals[dp].ArticleOnSite ? "1" : "");
                    WriteSafeCell(sheet, "K", loop, "ArticleEan", Additionals[dp].ArticleEan);
                    WriteSafeCell(sheet, "L", loop, "ArticleOrder", Additionals[dp].ArticleOrder);
                    WriteSafeCell(sheet, "M", loop, "ArticleQuantity", Additionals[dp].ArticleQuantity);
                    WriteSafeCell(sheet, "N", loop, "ArticleUnit", Additionals[dp].ArticleUnit);
                    WriteSafeCell(sheet, "O", loop, "ArticleTenderGroup", Additionals[dp].ArticleTenderGroup);
                    WriteSafeCell(sheet, "P", loop, "ArticleTenderType", Additionals[dp].ArticleTenderType);
                    WriteSafeCell(sheet, "Q", loop, "ArticleTenderShort", Additionals[dp].ArticleTenderShort);
                    WriteSafeCell(sheet, "R", loop, "ArticleTenderLong", Additionals[dp].ArticleTenderLong);
                    WriteSafeCell(sheet, "S", loop, "ArticleEditor", Additionals[dp].ArticleEditor);
                    WriteSafeCell(sheet, "T", loop, "ArticleEditorDate", Additionals[dp].ArticleEditorDate);
                    WriteSafeCell(sheet, "U", loop, "ArticleCreator", Additionals[dp].ArticleCreator);
                    WriteSafeCell(sheet, "V", loop, "ArticleCreatorDate", Additionals[dp].ArticleCreatorDate);
                    WriteSafeCell(sheet, "W", loop, "ArticleMark", Additionals[dp].ArticleMark);
                    WriteSafeCell(sheet, "AA", loop, "ArticleFileFunction1", Additionals[dp].ArticleFileFunction1);
                    WriteSafeCell(sheet, "AB", loop, "ArticleFilePath1", Additionals[dp].ArticleFilePath1);
                    WriteSafeCell(sheet, "AC", loop, "ArticleFileFunction2", Additionals[dp].ArticleFileFunction2);
                    WriteSafeCell(sheet, "AD", loop, "ArticleFilePath2", Additionals[dp].ArticleFilePath2);
                    WriteSafeCell(sheet, "AE", loop, "ArticleFileFunction3", Additionals[dp].ArticleFileFunction3);
                    WriteSafeCell(sheet, "AF", loop, "ArticleFilePath3", Additionals[dp].ArticleFilePath3);
                    WriteSafeCell(sheet, "AG", loop, "ArticleFileFunction4", Additionals[dp].ArticleFileFunction4);
                    WriteSafeCell(sheet, "AH", loop, "ArticleFilePath4", Additionals[dp].ArticleFilePath4);
                    WriteSafeCell(sheet, "AL", loop, "ArticleFX1", Additionals[dp].ArticleFX1);
                    WriteSafeCell(sheet, "AM", loop, "ArticleFX2", Additionals[dp].ArticleFX2);
                    WriteSafeCell(sheet, "AN", loop, "ArticleFX3", Additionals[dp].ArticleFX3);
                    WriteSafeCell(sheet, "AO", loop, "ArticleFX4", Additionals[dp].ArticleFX4);
                    WriteSafeCell(sheet, "AP", loop, "ArticleFX5", Additionals[dp].ArticleFX5);
                    WriteSafeCell(sheet, "AQ", loop, "ArticleFX6", Additionals[dp].ArticleFX6);
                    WriteSafeCell(sheet, "AR", loop, "ArticleFX7", Additionals[dp].ArticleFX7);
                    WriteSafeCell(sheet, "AS", loop, "ArticleFX8", Additionals[dp].ArticleFX8);
                    WriteSafeCell(sheet, "AT", loop, "ArticleFX9", Additionals[dp].ArticleFX9);
                    WriteSafeCell(sheet, "AU", loop, "ArticleFX10", Additionals[dp].ArticleFX10);
                    WriteSafeCell(sheet, "AV", loop, "ArticleFX11", Additionals[dp].ArticleFX11);
                    WriteSafeCell(sheet, "AW", loop, "ArticleFX12", Additionals[dp].ArticleFX12);
                    WriteSafeCell(sheet, "AX", loop, "ArticleFX13", Additionals[dp].ArticleFX13);
                    WriteSafeCell(sheet, "AY", loop, "ArticleFX14", Additionals[dp].ArticleFX14);
                    WriteSafeCell(sheet, "AZ", loop, "ArticleFX15", Additionals[dp].ArticleFX15);
                    WriteSafeCell(sheet, "BA", loop, "ArticleComment", Additionals[dp].ArticleComment);
                    WriteSafeCell(sheet, "BB", loop, "ArticleNote", Additionals[dp].ArticleNote);
                }
                #endregion

                // Recalculates every formula in the workbook after all values are in place, so
                // template formulas that refer to the exported cells hold current results in the
                // saved file. It has to run after the last region and before saving.
                workbook.CalculateAllValue();
                // A macro template is saved with the explicit Xlsm2013 format. Any other
                // template is saved with the library's default format for the file name.
                if (isMacroFile)
                {
                    // saveDialog.FileName is the same path as filePath, so the save overwrites the
                    // copy that was loaded above.
                    workbook.SaveToFile(saveDialog.FileName, FileFormat.Xlsm2013);
                }
                else
                {
                    workbook.SaveToFile(saveDialog.FileName);
                }

                // Reached only after a successful save. Any answer other than Yes leaves the file
                // unopened.
                var rlt = CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Question"), LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), MessageBoxButton.YesNo, MessageBoxStyle.Question);
                if (rlt == MessageBoxResult.Yes)
                {
                    // A Win32Exception from the launch, such as when no application is associated
                    // with the extension, is ignored because the file is already saved. Other
                    // exceptions still reach the outer catch.
                    try
                    {
                        // UseShellExecute hands the path to the shell, which opens it with the
                        // application associated with its extension rather than treating the
                        // workbook as a program.
                        Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
                    }
                    catch (Win32Exception) { }
                }
            }
            catch (Exception exp)
            {
                // The cursor is reset before the message box so the error is not shown under a
                // wait cursor.
                Mouse.OverrideCursor = null;
                // exp.ToString() shows the exception type, message and stack trace, not only the
                // message.
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), exp.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            // Requests a full garbage collection after the workbook is no longer used. It runs
            // after both success and a handled error, but not after the two early returns.
            GC.Collect();
            // Final reset for the success path. On the error path it repeats the reset already
            // done in the catch, which has no further effect.
            Mouse.OverrideCursor = null;
        }
    }
}
