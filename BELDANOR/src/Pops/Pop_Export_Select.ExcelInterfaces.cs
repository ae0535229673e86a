/*
 * Builds one filled Excel workbook from an Excel template for a single asset or for the whole
 * project, driven by the template's XML settings. The method reads the template workbook path and
 * sheet name from the XML and copies the workbook to the export path, asking before it replaces an
 * existing file. It then gathers every interface from the chosen assets' components and moduls,
 * stamping mark colours from G_DropCache onto them. Next it narrows that list with any CellFilter
 * values, sorts it with Sort_Interfaces and inserts blank separator rows between system groups.
 * Finally it writes asset-level System cells and one spreadsheet row per interface through
 * Spire.Xls, recalculates, saves and can open the result. It relies on the class's pathsource,
 * project and if_languageConverter members, and any exception ends in an error message box.
 */
using BELDANOR;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Colors = System.Drawing.Color;
using Path = System.IO.Path;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// _template supplies the XML settings and namegenerated, and _asp selects the data. _path
        /// is joined to the file name by plain concatenation, so a directory path must already end
        /// in a separator. _openFile decides whether the saved workbook is opened afterwards.
        /// </summary>
        public void Export_ExcelInterfaces(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            try
            {
                string ExcelFile = "";
                // Registers an ExcelInterface entry named after the template's Name attribute.
                // XElement.Attribute returns null when the attribute is missing, so a template
                // without Name fails at .Value and lands in the outer catch.
                new TreeNodeExport("ExcelInterface", _template.xelement.Attribute("Name").Value, "ExcelInterface", null, false);

                // Each File element overwrites the path, so when several File elements exist only
                // the last one is used.
                foreach (XElement elem in _template.xelement.Elements("File"))
                {
                    ExcelFile = pathsource + elem.Attribute("Val").Value;
                }
                // A template workbook that cannot be found ends the export silently, with no
                // message and no file written.
                if (!File.Exists(ExcelFile))
                {
                    return;
                }

                string SheetName = "";
                string extension = Path.GetExtension(ExcelFile);
                // The export name is the output folder plus the generated template name plus the
                // source extension. For example, folder "Export\", name "IF_A1" and source
                // extension ".xlsx" give "Export\IF_A1.xlsx".
                string ExportFile = _path + _template.namegenerated + extension;
                if (File.Exists(ExportFile))
                {
                    // The prompt shows the full target path. Any answer other than Yes returns
                    // before the old file is touched.
                    MessageBoxResult result5 = XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + ExportFile, XMessageBoxType.ConfirmationWithYesNo);
                    if (result5 != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }
                // As with File, the last Sheet element wins. The name is used later to pick the
                // worksheet by name, so it must match a sheet in the template workbook.
                foreach (XElement elem in _template.xelement.Elements("Sheet"))
                {
                    SheetName = elem.Attribute("Val").Value;
                }

                // Reading each Filter Val still throws when a Filter element lacks the Val
                // attribute. That exception is caught by the outer handler.
                foreach (XElement elem in _template.xelement.Elements("Filter"))
                {
                    _ = elem.Attribute("Val").Value;
                }

                // The old export is deleted first because File.Copy without the overwrite flag
                // throws when the target already exists. The user has already confirmed the
                // replacement above.
                if (File.Exists(ExportFile))
                {
                    File.Delete(ExportFile);
                }
                // The template is copied unchanged, so every sheet, format and formula of the
                // template ends up in the export before any cell is written.
                File.Copy(ExcelFile, ExportFile);
                // tempList first holds every interface of the selected assets. Filtering, sorting
                // and blank-row insertion later replace or extend it.
                List<ExcelInterface> tempList = new List<ExcelInterface>();
                List<ExcelASP> asps = new List<ExcelASP>();

                // An asset of type "Project" expands to all assets in the project list, giving one
                // combined export. Any other type exports only the given asset. The System cells
                // further down still read from _asp itself in both cases.
                if (_asp.Type == "Project")
                {
                    asps.AddRange(project);
                }
                else
                {
                    asps.Add(_asp);
                }
                foreach (ExcelASP excelasp in asps)
                {
                    // The same interface objects held by the asset lists are updated in place, so
                    // the mark values set here stay on them after the export.
                    foreach (ExcelComponent _component in excelasp.components)
                    {
                        // The component's mark style is looked up once per component by comparing
                        // the style Name with the component Mark as a string. FirstOrDefault
                        // returns null when no style matches, and then no colours are applied at
                        // this level.
                        DropMarkStyleCache markcolor = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == Convert.ToString(_component.Mark));
                        foreach (ExcelInterface _interface in _component.interfaces)
                        {
                            // Component-level colours go on first, so every interface of a marked
                            // component inherits them.
                            if (markcolor != null)
                            {
                                _interface.mark_excel_fill = markcolor.Excel_Fill;
                                _interface.mark_excel_stroke = markcolor.Excel_Stroke;
                                _interface.mark_fill = markcolor.Fill;
                                _interface.mark_stroke = markcolor.Stroke;
                                _interface.mark_style = markcolor.Style;
                            }

                            // The interface's own mark is applied after the component's, so it
                            // wins when both match. For example, component mark "A" and interface
                            // mark "B", both cached, leave B's colours. If only "A" is cached, A's
                            // colours stay.
                            DropMarkStyleCache markcolorinterface = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == Convert.ToString(_interface.Mark));
                            {
                                if (markcolorinterface != null)
                                {
                                    _interface.mark_excel_fill = markcolorinterface.Excel_Fill;
                                    _interface.mark_excel_stroke = markcolorinterface.Excel_Stroke;
                                    _interface.mark_fill = markcolorinterface.Fill;
                                    _interface.mark_stroke = markcolorinterface.Stroke;
                                    _interface.mark_style = markcolorinterface.Style;
                                }
                            }

                            tempList.Add(_interface);
                        }
                    }
                    // Modul interfaces take mark colours only from their own Mark, because a modul
                    // has no component-level lookup here.
                    foreach (ExcelModul modul in excelasp.moduls)
                    {
                        foreach (ExcelInterface _interface in modul.interfaces)
                        {
                            DropMarkStyleCache markcolor = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == Convert.ToString(_interface.Mark));
                            if (markcolor != null)
                            {
                                _interface.mark_excel_fill = markcolor.Excel_Fill;
                                _interface.mark_excel_stroke = markcolor.Excel_Stroke;
                                _interface.mark_fill = markcolor.Fill;
                                _interface.mark_stroke = markcolor.Stroke;
                                _interface.mark_style = markcolor.Style;
                            }

                            // Modul interfaces get a component key built from CPU, a dash, Key and
                            // Counter. For example, CPU "1", Key "K" and Counter "3" give "1-K3".
                            // The label is the modul Type, and both values feed the KEY_COMPONENT
                            // columns below.
                            _interface.key_component = modul.CPU + "-" + modul.Key + modul.Counter;
                            _interface.key_component_label = modul.Type;
                            tempList.Add(_interface);
                        }
                    }
                }

                // Filters are combined as a union. Each matching filter appends its hits, and an
                // interface that matches two filters is kept once in the output.
                List<ExcelInterface> filteredInterfaces = new List<ExcelInterface>();
                // The flag records whether any filter was active. It also suppresses the blank
                // separator rows inserted further down.
                bool filter = false;
                // Filters live inside the same Row and CellValue elements that define the output
                // columns. A CellValue can carry CellFilter children, and each of them is handled
                // on its own.
                foreach (XElement elem in _template.xelement.Elements("Row"))
                {
                    foreach (XElement cell in elem.Elements("CellValue"))
                    {
                        foreach (XElement filter_cell in cell.Elements("CellFilter"))
                        {
                            // The flag is set only for a CellFilter element with a non-empty
                            // value; an empty value means no filtering.
                            if (filter_cell.Attribute("Val").Value.Length > 0)
                            {
                                filter = true;
                                // The cell's Name decides which field is compared. Both sides are
                                // lowercased and must be equal as whole values, so "ab" matches
                                // "AB" but not "abc".
                                switch (cell.Attribute("Name").Value)
                                {
                                    case "KEY_SYSTEM_NAME":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_LEVEL":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    // Names whose case only breaks still set the flag but add no
                                    // interfaces. If such names are the only filters, the filtered
                                    // list stays empty and no data rows are written.
                                    case "WIRE_KEYCOUNTER":
                                        break;

                                    case "INTERFACE_ALIAS":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Alias.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_GROUP":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Group.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_PORTS":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Ports.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_LOGIN":
                                        break;

                                    case "KEY_SYSTEM_DESCRIPTION":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_INSTALLATION":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "KEY_SYSTEM_GENERATED":
                                        // Filtering on KEY_SYSTEM_GENERATED compares against
                                        // key_system, which is the value written for this name in
                                        // the row output.
                                        filteredInterfaces.AddRange(tempList.Where(x => x.key_system.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_KEYCOUNTER":
                                        break;

                                    case "INTERFACE_KEYCOUNTER":
                                        break;

                                    case "COMPONENT_KEY":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    // KEY_COMPONENT is written as a column below but selects
                                    // nothing as a filter.
                                    case "KEY_COMPONENT":
                                        break;

                                    case "INTERFACE_KEY":
                                        // INTERFACE_KEY compares only the Key field, without the
                                        // Counter that the INTERFACE_KEYCOUNTER column appends.
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Key.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_TAG":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Tag.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "KEY_INTERFACE":
                                        break;

                                    case "COMPONENT_FUNCTION":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_ENGRAVED":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;


                                    case "INTERFACE_PROTOCOL":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Protocol.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_TECHNICAL":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "KEY_COMPONENT_LABEL":
                                        break;


                                    case "COMPONENT_SYMBOL":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "KEY_COMPONENT_++":
                                        break;

                                    case "COMPONENT_ROOM":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_MARK":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "INTERFACE_MARK":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Mark.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_TYPE":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Type.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "INTERFACE_NOTE":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Note.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_SEGMENT":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_ADDRESS":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Address.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;


                                    case "INTERFACE_OPTIONS":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Options.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_COMMENT":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.Comment.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "KEY_ASSEMBLY":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "KEY_SYSTEM":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "KEY_TYP":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "COMPONENT_FUNCTIONPLACE":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "INTERFACE_HARDWAREADDRESS":
                                        filteredInterfaces.AddRange(tempList.Where(x => x.HardwareAddress.ToLower().Equals(filter_cell.Attribute("Val").Value.ToLower())));
                                        break;

                                    // A filter on a name not listed here also sets the flag
                                    // without adding anything.
                                    default: break;
                                }
                            }
                        }
                    }
                }

                // The filtered set replaces the full list only when at least one non-empty filter
                // was found. Otherwise every collected interface is exported.
                if (filter)
                {
                    tempList = filteredInterfaces.Distinct().ToList();
                }
                // The order returned by Sort_Interfaces matters for the grouping step. Interfaces
                // with equal key_system values form one block only when they are adjacent.
                tempList = Sort_Interfaces(tempList);

                string systemBaseGenerated = "";
                if (tempList.Count() > 0)
                {
                    // Seeding with the first interface's system means no blank row is placed
                    // before the first block. An empty list leaves the seed empty, and the loop
                    // below does nothing.
                    systemBaseGenerated = tempList[0].key_system;
                }
                List<ExcelInterface> tempListAddEmptyRow = new List<ExcelInterface>();

                // Each change of key_system between neighbours inserts one blank interface before
                // the new block. For example, systems A, A, B, C become A, A, blank, B, blank, C.
                // When filtering is active the list is copied unchanged.
                for (int i = 0; i < tempList.Count(); i++)
                {
                    if (tempList[i].key_system != systemBaseGenerated && filter == false)
                    {
                        systemBaseGenerated = tempList[i].key_system;
                        // The separator is a fresh ExcelInterface. Key and Counter are set to
                        // empty so the INTERFACE_KEYCOUNTER column prints nothing on that row.
                        ExcelInterface tempInterface = new ExcelInterface();
                        tempInterface.Key = "";
                        tempInterface.Counter = "";
                        tempListAddEmptyRow.Add(tempInterface);
                    }
                    tempListAddEmptyRow.Add(tempList[i]);
                }

                Workbook Excel = new Workbook();
                // The workbook is loaded from the copy just made, so the source template itself is
                // never modified.
                Excel.LoadFromFile(ExportFile);
                // The worksheet is selected by the name taken from the Sheet element.
                Worksheet worksheet = Excel.Worksheets[SheetName];

                // System elements hold asset-level fields that are written once, not per row.
                // Their Val attribute lists complete cell references.
                foreach (XElement elem in _template.xelement.Elements("System"))
                {
                    foreach (XElement subelem in elem.Elements("CellSystem"))
                    {
                        string subelemIndex = subelem.Attribute("Val").Value;
                        string rowCellText = "";
                        string customname = subelem.Attribute("Name").Value;
                        subelemIndex = subelem.Attribute("Val").Value;
                        // Values always come from the passed _asp, even when a Project export
                        // combined several assets.
                        switch (customname)
                        {
                            case "KEY_ASP_NAME":
                                rowCellText = _asp.KEY_ASP_NAME;
                                break;
                            case "KEY_PROPERTY":
                                rowCellText = _asp.KEY_PROPERTY;
                                break;
                            case "KEY_BUILDING":
                                rowCellText = _asp.KEY_BUILDING;
                                break;
                            case "KEY_ASP":
                                rowCellText = _asp.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                rowCellText = _asp.KEY_CPU;
                                break;
                            case "R1":
                                rowCellText = _asp.R1;
                                break;
                            case "R2":
                                rowCellText = _asp.R2;
                                break;
                            case "R3":
                                rowCellText = _asp.R3;
                                break;
                            case "R4":
                                rowCellText = _asp.R4;
                                break;
                            case "R5":
                                rowCellText = _asp.R5;
                                break;
                            case "R6":
                                rowCellText = _asp.R6;
                                break;
                            case "R7":
                                rowCellText = _asp.R7;
                                break;
                            case "R8":
                                rowCellText = _asp.R8;
                                break;
                            case "R9":
                                rowCellText = _asp.R9;
                                break;
                            case "R10":
                                rowCellText = _asp.R10;
                                break;
                            case "R11":
                                rowCellText = _asp.R11;
                                break;
                            case "R12":
                                rowCellText = _asp.R12;
                                break;
                            case "R13":
                                rowCellText = _asp.R13;
                                break;
                            case "R14":
                                rowCellText = _asp.R14;
                                break;
                            case "R15":
                                rowCellText = _asp.R15;
                                break;
                            case "R16":
                                rowCellText = _asp.R16;
                                break;
                            case "R17":
                                rowCellText = _asp.R17;
                                break;
                            case "R18":
                                rowCellText = _asp.R18;
                                break;
                            case "R19":
                                rowCellText = _asp.R19;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                rowCellText = _asp.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_INSTALLATION":
                                rowCellText = _asp.KEY_INSTALLATION;
                                break;
                            case "KEY_ASPISP_GENERATED":
                                rowCellText = _asp.key_asp_generated;
                                break;
                            default:
                                // An unknown System name writes the literal "nD" into its cells,
                                // so template names without a case here show up as "nD".
                                rowCellText = "nD";
                                break;
                        }

                        // System references must be longer than one character, as a full cell
                        // reference such as "B2" is. Row columns below accept a single letter.
                        if (subelemIndex.Length > 1)
                        {
                            //Trennzeichen Entfernen.
                            subelemIndex = subelemIndex.Replace(" ", string.Empty);

                            //Subelement wird durch Komma geteilt.
                            List<string> historyInterfaces = subelemIndex.Split(',').Reverse().ToList();

                            for (int i = 0; i < historyInterfaces.Count(); i++)
                            {
                                // Each reference is used directly as a Range address. The same
                                // text goes into every listed cell, so the reversed order does not
                                // change the result.
                                worksheet.Range[historyInterfaces[i]].RichText.Text = rowCellText;
                            }
                        }
                    }
                }

                // Each Row element writes the whole interface list again. Its Val attribute is the
                // sheet row of the first interface and must parse as an integer, or the conversion
                // throws into the outer catch.
                foreach (XElement elem in _template.xelement.Elements("Row"))
                {
                    int subelemstartRowIndex = Convert.ToInt32(elem.Attribute("Val").Value);

                    // Interface i goes to sheet row start plus i. For example, with Val "5" the
                    // first interface lands on row 5 and the third on row 7, and blank separators
                    // take a row each.
                    for (int i = 0; i < tempListAddEmptyRow.Count(); i++)
                    {
                        foreach (XElement subelem in elem.Elements("CellValue"))
                        {
                            string subelemIndex = subelem.Attribute("Val").Value;
                            int tempvalue = i + subelemstartRowIndex;
                            string subelemRowIndex = tempvalue.ToString();
                            string rowCellText = "";
                            string customname = subelem.Attribute("Name").Value;
                            // The separators inserted above reach this switch like any other
                            // interface. The cases that read keyValues depend on what a new
                            // ExcelInterface holds there.
                            ExcelInterface _interface = tempListAddEmptyRow[i];
                            switch (customname)
                            {
                                case "KEY_ASP_NAME":
                                    rowCellText = _interface.keyValues.KEY_ASP_NAME;
                                    break;
                                case "KEY_PROPERTY":
                                    rowCellText = _interface.keyValues.KEY_PROPERTY;
                                    break;
                                case "KEY_BUILDING":
                                    rowCellText = _interface.keyValues.KEY_BUILDING;
                                    break;
                                case "KEY_ASSEMBLY":
                                    rowCellText = _interface.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_ASP_DESCRIPTION":
                                    rowCellText = _interface.keyValues.KEY_ASP_DESCRIPTION;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;

                                case "KEY_COMPONENT_LABEL":
                                    // For modul interfaces this is the modul Type set during
                                    // collection. Component interfaces keep whatever label they
                                    // already carried.
                                    rowCellText = _interface.key_component_label;
                                    break;
                                case "KEY_ASP":
                                    rowCellText = _interface.keyValues.KEY_ASP;
                                    break;
                                case "KEY_CPU":
                                    rowCellText = _interface.keyValues.KEY_CPU;
                                    break;
                                case "KEY_TYP":
                                    rowCellText = _interface.keyValues.KEY_TYP;
                                    break;
                                case "KEY_INSTALLATION":
                                    rowCellText = _interface.keyValues.KEY_INSTALLATION;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "KEY_COMPONENT_++":
                                    // Key and label share one cell separated by a line break. For
                                    // example, "1-K3" and "CPU" become "1-K3", a new line, then
                                    // "CPU".
                                    rowCellText = _interface.key_component + "\n" + _interface.key_component_label;
                                    break;
                                case "KEY_ASPISP_GENERATED":
                                    rowCellText = _interface.key_asp;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    // This column writes key_system, the same field the
                                    // KEY_SYSTEM_GENERATED filter compares and the field that
                                    // decides where separator rows go.
                                    rowCellText = _interface.key_system;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    rowCellText = _interface.keyValues.KEY_PAGE_DESCRIPTION;
                                    break;

                                case "COMPONENT_KEYCOUNTER":
                                    // The component sign and count are concatenated without a
                                    // separator. For example, "K" and "12" give "K12".
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_SIGN + _interface.keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "INTERFACE_KEYCOUNTER":
                                    // For a blank separator row both parts were set empty, so this
                                    // column stays empty there.
                                    rowCellText = _interface.Key + _interface.Counter;
                                    break;
                                case "INTERFACE_SUBNETMASK":
                                    rowCellText = _interface.Subnetmask;
                                    break;
                                case "KEY_SYSTEM_NAME":
                                    rowCellText = _interface.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "COMPONENT_LEVEL":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "INTERFACE_ALIAS":
                                    rowCellText = _interface.Alias;
                                    break;
                                case "INTERFACE_GROUP":
                                    rowCellText = _interface.Group;
                                    break;
                                case "INTERFACE_PORTS":
                                    rowCellText = _interface.Ports;
                                    break;
                                case "INTERFACE_LOGIN":
                                    rowCellText = _interface.Login;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    rowCellText = _interface.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "KEY_PAGE_NAME":
                                    rowCellText = _interface.keyValues.KEY_PAGE_NAME;
                                    break;
                                case "COMPONENT_KEY":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "KEY_COMPONENT":
                                    rowCellText = _interface.key_component;
                                    break;
                                case "INTERFACE_KEY":
                                    rowCellText = _interface.Key;
                                    break;
                                case "INTERFACE_TAG":
                                    rowCellText = _interface.Tag;
                                    break;
                                case "KEY_INTERFACE":
                                    rowCellText = _interface.key_interface;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_FUNCTION;
                                    break;

                                case "COMPONENT_ENGRAVED":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;


                                case "INTERFACE_PROTOCOL":
                                    rowCellText = _interface.Protocol;
                                    break;

                                case "COMPONENT_ROOM":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_ROOM;
                                    break;

                                case "COMPONENT_MARK":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "INTERFACE_MARK":
                                    rowCellText = _interface.Mark;
                                    break;

                                case "INTERFACE_TYPE":
                                    rowCellText = _interface.Type;
                                    break;
                                case "INTERFACE_NOTE":
                                    rowCellText = _interface.Note;
                                    break;

                                case "COMPONENT_SEGMENT":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_SEGMENT;
                                    break;

                                case "INTERFACE_ADDRESS":
                                    rowCellText = _interface.Address;
                                    break;

                                case "INTERFACE_GATEWAY":
                                    rowCellText = _interface.Gateway;
                                    break;
                                case "INTERFACE_OPTIONS":
                                    rowCellText = _interface.Options;
                                    break;

                                case "INTERFACE_COMMENT":
                                    rowCellText = _interface.Comment;
                                    break;

                                case "KEY_SYSTEM":
                                    rowCellText = _interface.keyValues.KEY_SYSTEM;
                                    break;

                                case "COMPONENT_FUNCTIONPLACE":
                                    rowCellText = _interface.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;

                                case "INTERFACE_HARDWAREADDRESS":
                                    rowCellText = _interface.HardwareAddress;
                                    break;

                                case "INTERFACE_DOMAINNAMESYSTEM_1":
                                    rowCellText = _interface.Domainnamesystem_1;
                                    break;
                                case "INTERFACE_DOMAINNAMESYSTEM_2":
                                    rowCellText = _interface.Domainnamesystem_2;
                                    break;

                                default:
                                    // As in the System block, an unknown column name writes "nD"
                                    // into each of its cells on every row.
                                    rowCellText = "nD";
                                    break;
                            }

                            // Row Val lists column letters only, because the row number is
                            // appended from the interface index.
                            if (subelemIndex.Length > 0)
                            {
                                //Trennzeichen Entfernen.
                                subelemIndex = subelemIndex.Replace(" ", string.Empty);

                                //Subelement wird durch Komma geteilt.
                                List<string> historyInterfaces = subelemIndex.Split(',').Reverse().ToList();

                                for (int ii = 0; ii < historyInterfaces.Count(); ii++)
                                {
                                    // Only parts containing an uppercase letter are written. A
                                    // part such as "5" or "b" is skipped, while "AB" on row 7
                                    // becomes the address "AB7".
                                    if (Regex.IsMatch(historyInterfaces[ii], @"[A-Z]"))
                                    {
                                        worksheet.Range[historyInterfaces[ii] + subelemRowIndex].RichText.Text = rowCellText;

                                        // Strikethrough is switched on only for the exact style
                                        // value "strikethrough". Other style values leave the font
                                        // as the template had it.
                                        if (_interface.mark_style == "strikethrough")
                                        {
                                            worksheet.Range[historyInterfaces[ii] + subelemRowIndex].Style.Font.IsStrikethrough = true;
                                        }

                                        // The fill and font colours are nullable. They are set
                                        // only when a mark style matched during collection, and
                                        // their ARGB parts are copied into a System.Drawing colour
                                        // for Spire.Xls.
                                        if (_interface.mark_excel_fill != null)
                                        {
                                            worksheet.Range[historyInterfaces[ii] + subelemRowIndex].Style.Color = Colors.FromArgb(_interface.mark_excel_fill.Value.A, _interface.mark_excel_fill.Value.R, _interface.mark_excel_fill.Value.G, _interface.mark_excel_fill.Value.B);
                                        }
                                        if (_interface.mark_excel_stroke != null)
                                        {
                                            worksheet.Range[historyInterfaces[ii] + subelemRowIndex].Style.Font.Color = Colors.FromArgb(_interface.mark_excel_stroke.Value.A, _interface.mark_excel_stroke.Value.R, _interface.mark_excel_stroke.Value.G, _interface.mark_excel_stroke.Value.B);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Recalculating before saving makes template formulas that refer to the written
                // cells store current results in the saved file.
                Excel.CalculateAllValue();
                // The workbook is saved over the copied export file, which now holds both the
                // template content and the written values.
                Excel.SaveToFile(ExportFile);

                if (_openFile)
                {
                    try
                    {
                        // Shell execution opens the file with the application registered for its
                        // extension. A Win32Exception, such as one raised when no application is
                        // registered, is ignored, so the export still counts as finished.
                        Process.Start(new ProcessStartInfo(ExportFile) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
                // A garbage collection is forced once the export is written and the workbook
                // object is no longer used.
                GC.Collect();
            }
            catch (Exception e)
            {
                // Any failure in the steps above, such as a missing XML attribute or an unknown
                // sheet name, ends here. The override cursor is reset and the full exception text
                // is shown. A file copied before the failure stays on disk.
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), e.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
