/*
 * Fills a copy of an Excel template with the components of one ASP or of the whole project, as the
 * template's XML layout describes. The export resolves the source and target files, asks before
 * overwriting, and copies the template. It then gathers components, adds linked module I/O data to
 * their datapoints and mark colours to the components, applies the optional column filters, sorts
 * them and puts blank separator rows between systems. Next it writes the fixed system cells and
 * then one row per component, with wire, datapoint, interface and article sub-rows that push the
 * following components down. Finally it recalculates the formulas, saves the file and can open it,
 * and any exception is shown in an error box instead of being thrown.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Text.RegularExpressions;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Threading;
using System.Linq.Expressions;
using System.Security.Cryptography;
using BELDANOR.StyleMessageBox;
using System.Windows.Forms.Design.Behavior;
using System.Xml.Linq;
using MahApps.Metro.IconPacks;
using System.Windows.Input;
using System.Windows.Controls;
using Spire.Pdf.Graphics;
using Spire.Xls.Core.Spreadsheet.Charts;
using BELDANOR.Propertygrid;
using System.Drawing.Drawing2D;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace BELDANOR.Pops;

public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
{
    /// <summary>
    /// Exports into a file named from _path and the template's generated name. _template carries
    /// the XML that says where each value goes. _asp sets the scope: its Type decides between one
    /// ASP and the whole project, and its own fields fill the System cells. _openFile opens the
    /// saved workbook afterwards. Nothing is returned, so the only results are the saved file, an
    /// early silent return or an error message.
    /// </summary>
    public void Export_ExcelComponent(
        Pop_Export_Select.Template _template,
        string _path,
        BELDANOR.Classes.ExcelASP _asp,
        bool _openFile)
    {
        // The whole export runs inside this try. A template element that lacks an attribute the
        // code reads makes Attribute(...) return null, and the .Value access then throws
        // NullReferenceException. That exception lands in the catch at the end like any other.
        try
        {
            // Stays empty when the template has no File element. The existence check below then
            // fails and the export ends before anything is written.
            string sourcePath = "";
            // This reads the template's Name attribute. A template without that attribute throws
            // here, before any file is touched.
            new TreeNodeExport("ExcelComponent", _template.xelement.Attribute("Name").Value, "ExcelComponent", null, false);
            // Assigned later to either the filtered list or the full component list, then replaced
            // by the sorted result.
            List<BELDANOR.Classes.ExcelComponent> _components;

            //Get Source path from Template
            foreach (XElement element in _template.xelement.Elements("File"))
            {
                // When several File elements exist, each one overwrites the previous value, so
                // only the last one counts. The Val is appended to pathsource with no separator
                // inserted, so the separator must already be in one of the two parts.
                sourcePath = pathsource + element.Attribute("Val").Value;
            }

            //Test, if source file is present. Otherwise cancel
            if (!File.Exists(sourcePath))
            {
                // Returns without a message, so a missing template file only shows up as no
                // output.
                return;
            }

            //Get Tep sheet name from Template
            string sheetName = "";
            // Taking the extension from the source keeps the copy in the template's own format.
            // The same value picks the save format at the end.
            string extension = System.IO.Path.GetExtension(sourcePath);
            // Plain concatenation with no Path.Combine, so _path must already end with a directory
            // separator. For example, "out/" + "List" + ".xlsx" gives "out/List.xlsx", while "out"
            // would give "outList.xlsx".
            string targetPath = _path + _template.namegenerated + extension;

            if (File.Exists(targetPath))
            {
                // The prompt shows the warning title and the target path on its own line. Any
                // answer other than Yes returns here. This happens before the delete and copy
                // below, so declining leaves the existing file untouched.
                if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), $"{if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ")}\n{targetPath}", XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            foreach (XElement element in _template.xelement.Elements("Sheet"))
            {
                // As with File, only the last Sheet element counts. The name selects the worksheet
                // after the copied workbook is loaded, so it must match a sheet in the template
                // file.
                sheetName = element.Attribute("Val").Value;
            }

            string filterValue = "";
            foreach (XElement element in _template.xelement.Elements("Filter"))
            {
                filterValue = element.Attribute("Val").Value;
            }

            //copy source file to target path and delete old file
            if (File.Exists(targetPath))
            {
                // The two-argument File.Copy throws IOException when the destination exists, so
                // the old file has to go first. The user already agreed to replace it at the
                // prompt above.
                File.Delete(targetPath);
            }
            // The copy is made before any data is gathered. If a later step throws, this unfilled
            // copy of the template stays at targetPath, because saving only happens at the end.
            File.Copy(sourcePath, targetPath);

            //load excel-list and apply source and value filter
            List<BELDANOR.Classes.ExcelComponent> allComponents = new List<BELDANOR.Classes.ExcelComponent>();
            List<BELDANOR.Classes.ExcelASP> excelAspList = new List<BELDANOR.Classes.ExcelASP>();

            // The comparison is exact and case-sensitive. Only "Project" exports all entries of
            // project, and any other type exports just the ASP that was passed in.
            if (_asp.Type == "Project")
            {
                excelAspList.AddRange(project);
            }
            else
            {
                excelAspList.Add(_asp);
            }

            // Declared outside the ASP loop, so it grows with each ASP. A datapoint can therefore
            // be matched to module I/Os of its own ASP or of any ASP earlier in the list, but not
            // of a later one.
            List<BELDANOR.Classes.ExcelModulIOs> excelModulIosList = new List<BELDANOR.Classes.ExcelModulIOs>();

            foreach (BELDANOR.Classes.ExcelASP excelAsp in excelAspList)
            {
                // All module I/Os of the current ASP are added before its components are checked.
                // A datapoint can therefore link to any module of its own ASP, whatever the order
                // of modules and components.
                foreach (BELDANOR.Classes.ExcelModul excelModul in excelAsp.moduls)
                {
                    excelModulIosList.AddRange(excelModul.IOs);
                }

                foreach (BELDANOR.Classes.ExcelComponent component in excelAsp.components)
                {
                    foreach (BELDANOR.Classes.ExcelDatapoint datapoint in component.datapoints)
                    {
                        // A link needs all three IDs to match: page, component and datapoint. When
                        // several I/Os match, First takes the one added earliest, which comes from
                        // an earlier ASP or an earlier module.
                        if (excelModulIosList.Where(x => x.Link_PageID == component.PageID && x.Link_ComponentID == component.ComponentID && x.Link_DatapointID == datapoint.DatapointID).Any())
                        {
                            BELDANOR.Classes.ExcelModulIOs excelModulIos = excelModulIosList.Where(x => x.Link_PageID == component.PageID && x.Link_ComponentID == component.ComponentID && x.Link_DatapointID == datapoint.DatapointID).First();
                            // The four module values are written onto the datapoint itself, which
                            // is how they reach the MODUL_IO, MODUL_KEY, MODUL_TYPE and MODUL_CPU
                            // columns of the Datapoints sub-rows. A datapoint without a matching
                            // I/O keeps whatever module values it already held.
                            datapoint.modul_IO = excelModulIos.Modul_Desc_IO;
                            datapoint.modul_Key = excelModulIos.Modul_Desc_KeyCounter;
                            datapoint.modul_Typ = excelModulIos.Modul_Desc_Type;
                            datapoint.modul_CPU = excelModulIos.Modul_Desc_CPU;
                        }
                    }
                }
            }

            //Get Mark marks and color infos and apply to export
            foreach (BELDANOR.Classes.ExcelASP excelAsp in excelAspList)
            {
                foreach (BELDANOR.Classes.ExcelComponent _component in excelAsp.components)
                {
                    // The style is looked up by exact, case-sensitive name equality with the
                    // component's Mark. The first cached style with that name wins.
                    DropMarkStyleCache dropCacheMarkStyle =
                        G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);
                    // A component whose Mark has no cached style keeps its current mark fields and
                    // is still exported.
                    if (dropCacheMarkStyle != null)
                    {
                        // The Excel fill and stroke are what the cell writing below reads: fill
                        // becomes the cell background and stroke the font colour. Of the other
                        // three values, only mark_style is used later, for the strikethrough
                        // check.
                        _component.mark_excel_fill = dropCacheMarkStyle.Excel_Fill;
                        _component.mark_excel_stroke = dropCacheMarkStyle.Excel_Stroke;
                        _component.mark_fill = dropCacheMarkStyle.Fill;
                        _component.mark_stroke = dropCacheMarkStyle.Stroke;
                        _component.mark_style = dropCacheMarkStyle.Style;
                    }

                    // Added whether or not a style was found, so allComponents holds every
                    // component of the selected ASPs.
                    allComponents.Add(_component);
                }
            }

            //Get Filter parameter and execute to excel filter
            List<BELDANOR.Classes.ExcelComponent> filteredComponents = new List<BELDANOR.Classes.ExcelComponent>();
            // Besides choosing between the filtered and the full list, this flag also turns off
            // the blank separator rows between systems further down.
            bool hasFilter = false;


            // Only a CellFilter element with a non-empty Val sets hasFilter; an empty Val means no
            // filtering.
            foreach (XElement rowElement in _template.xelement.Elements("Row"))
            {
                // Filters sit inside the same CellValue entries that define the output columns, so
                // a column's filter value lives next to its cell address.
                foreach (XElement cellElement in rowElement.Elements("CellValue"))
                {
                    foreach (XElement filterElement in cellElement.Elements("CellFilter"))
                    {
                        // Each non-empty filter adds its own matches to the result. Filters
                        // therefore combine as a union, and a component that matches several
                        // filters is kept once.
                        if (filterElement.Attribute("Val").Value.Length > 0)
                        {
                            hasFilter = true;
                            // The cell's Name decides which component property the filter value is
                            // compared with. It is the same key that later selects the text
                            // written to that column.
                            string cellName = cellElement.Attribute("Name").Value;
                            switch (cellName)
                            {
                                case "KEY_SYSTEM_NAME":
                                    // Both sides are lowered with ToLower, which uses the current
                                    // culture, so the match is case-insensitive but otherwise
                                    // exact. For example, a filter "ahu1" matches "AHU1" but not
                                    // "AHU10".
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_LEVEL":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    // This key compares key_system rather than a keyValues entry.
                                    // It is the same value written for this column and used to
                                    // place the system separators.
                                    filteredComponents.AddRange(allComponents.Where(x => x.key_system.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                // These three names add nothing to the result. hasFilter was
                                // already set above, so when one of them is the only non-empty
                                // filter, no component is exported.
                                case "COMPONENT_KEYCOUNTER":
                                case "COMPONENT_BUSADDRESS":
                                case "KEY_COMPONENT":
                                    break;
                                case "COMPONENT_KEY":
                                    // COMPONENT_KEY compares the component sign, the same value
                                    // that is written for this column.
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_FUNCTION":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                // These two labels add nothing to the result either. A non-empty
                                // filter on them still counts as a filter, as described for the
                                // keys above.
                                case "KEY_COMPONENT_LABEL":
                                case "KEY_COMPONENT_++":
                                    break;
                                case "COMPONENT_BUSDEVICE":
                                    // Unlike the text filters, this test is exact and
                                    // case-sensitive. Only "TRUE" or "FALSE" selects components; a
                                    // value such as "true" sets hasFilter and adds nothing.
                                    if (filterElement.Attribute("Val").Value == "TRUE")
                                    {
                                        // These are the same TRUE/FALSE strings that the
                                        // COMPONENT_BUSDEVICE column writes, so a filter value
                                        // copied from an exported sheet works here.
                                        filteredComponents.AddRange(allComponents.Where(x => x.BusDevice));
                                    }

                                    if (filterElement.Attribute("Val").Value == "FALSE")
                                    {
                                        filteredComponents.AddRange(allComponents.Where(x => !x.BusDevice));
                                    }
                                    break;
                                case "COMPONENT_SYMBOL":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_ROOM":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_MARK":
                                    // Compares the component's mark text from keyValues. The style
                                    // lookup above used the Mark property instead.
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "KEY_ASSEMBLY":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "KEY_SYSTEM":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "KEY_TYP":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    break;
                                case "COMPONENT_SEGMENT":
                                    filteredComponents.AddRange(allComponents.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(filterElement.Attribute("Val").Value.ToLower())));
                                    // A cell name that matches none of these cases falls out of
                                    // the switch with nothing added, although hasFilter is already
                                    // true.
                                    break;
                            }
                        }
                    }
                }
            }

            if (hasFilter)
            {
                // filteredComponents can hold the same component several times. For example, two
                // filters matching three and two components with one in common give five entries,
                // and Distinct, using the type's default equality, leaves four.
                _components = filteredComponents.Distinct().ToList();
            }
            else
            {
                // With no non-empty filter, the full list is used unchanged, separators are added
                // below, and no component is dropped.
                _components = allComponents;
            }

            //sort collected Components
            _components = New_Sort_Components(_components);

            //Calculate empty lines by ASP/ISP
            string currentSystem = "";
            // Starting from the first component's system means no blank row goes before the first
            // component. An empty list leaves the value empty and the loop below does not run.
            if (_components.Count <= 0)
            {
                currentSystem = "";
            }
            else
            {
                currentSystem = _components[0].key_system;
            }

            List<BELDANOR.Classes.ExcelComponent> exportComponents = new List<BELDANOR.Classes.ExcelComponent>();
            // Example without a filter: systems A, A, B, C give A, A, blank, B, blank, C, which is
            // six entries for four components. With a filter, the same four components are written
            // with no blanks.
            for (int _ = 0; _ < _components.Count; ++_)
            {
                // string.Equals is ordinal and case-sensitive, so systems that differ only in case
                // are treated as different systems and get a separator.
                if (!string.Equals(_components[_].key_system, currentSystem) && !hasFilter)
                {
                    currentSystem = _components[_].key_system;
                    // The placeholder has only Key and Counter set. It goes through the same
                    // writing path as a real component, taking up one row in each Row block, and
                    // its cells get whatever its other fields hold by default.
                    exportComponents.Add(new BELDANOR.Classes.ExcelComponent()
                    {
                        Key = "",
                        Counter = ""
                    });
                }
                // Each real component is added after any separator that belongs in front of it, so
                // a blank row always sits between the last component of one system and the first
                // of the next.
                exportComponents.Add(_components[_]);
            }

            //Export System Values and Components Values and Connections
            Spire.Xls.Workbook workbook = new Spire.Xls.Workbook();
            workbook.LoadFromFile(targetPath);
            // The worksheet is picked by the Sheet name read earlier. All System, Row and SubRow
            // cells are written to this one sheet.
            Spire.Xls.Worksheet worksheet = workbook.Worksheets[sheetName];

            //write components and connections to excel-template

            //write asp values to excel
            foreach (XElement systemElement in _template.xelement.Elements("System"))
            {
                foreach (XElement cellElement in systemElement.Elements("CellSystem"))
                {
                    // Val holds complete cell addresses, such as "B2" or "B2, D2". Here no row
                    // number is added.
                    string cellAddresses = cellElement.Attribute("Val").Value;
                    string cellText = "";

                    string key = cellElement.Attribute("Name").Value;
                    cellAddresses = cellElement.Attribute("Val").Value;


                    // The values always come from the _asp that was passed in. In a Project
                    // export, the System cells therefore show that one entry's fields, not those
                    // of each exported ASP.
                    switch (key)
                    {
                        case "KEY_ASP_NAME":
                            cellText = _asp.KEY_ASP_NAME;
                            break;
                        case "KEY_PROPERTY":
                            cellText = _asp.KEY_PROPERTY;
                            break;
                        case "KEY_BUILDING":
                            cellText = _asp.KEY_BUILDING;
                            break;
                        case "KEY_ASP":
                            cellText = _asp.KEY_ASP;
                            break;
                        case "KEY_CPU":
                            cellText = _asp.KEY_CPU;
                            break;
                        case "R1":
                            cellText = _asp.R1;
                            break;
                        case "R2":
                            cellText = _asp.R2;
                            break;
                        case "R3":
                            cellText = _asp.R3;
                            break;
                        case "R4":
                            cellText = _asp.R4;
                            break;
                        case "R5":
                            cellText = _asp.R5;
                            break;
                        case "R6":
                            cellText = _asp.R6;
                            break;
                        case "R7":
                            cellText = _asp.R7;
                            break;
                        case "R8":
                            cellText = _asp.R8;
                            break;
                        case "R9":
                            cellText = _asp.R9;
                            break;
                        case "R10":
                            cellText = _asp.R10;
                            break;
                        case "R11":
                            cellText = _asp.R11;
                            break;
                        case "R12":
                            cellText = _asp.R12;
                            break;
                        case "R13":
                            cellText = _asp.R13;
                            break;
                        case "R14":
                            cellText = _asp.R14;
                            break;
                        case "R15":
                            cellText = _asp.R15;
                            break;
                        case "R16":
                            cellText = _asp.R16;
                            break;
                        case "R17":
                            cellText = _asp.R17;
                            break;
                        case "R18":
                            cellText = _asp.R18;
                            break;
                        case "R19":
                            cellText = _asp.R19;
                            break;
                        case "KEY_ASP_DESCRIPTION":
                            cellText = _asp.KEY_ASP_DESCRIPTION;
                            break;
                        case "KEY_INSTALLATION":
                            cellText = _asp.KEY_INSTALLATION;
                            break;
                        case "KEY_ASPISP_GENERATED":
                            cellText = _asp.key_asp_generated;
                            break;
                        default:
                            // Keys unknown to this switch write "nD" into the sheet instead of
                            // raising an error, so a misspelt key stays visible in the output.
                            cellText = "nD";
                            break;
                    }

                    // Only a Val longer than one character is written. An empty Val or a single
                    // character skips this cell, while the component cells below accept any
                    // non-empty Val.
                    if (cellAddresses.Length > 1)
                    {
                        cellAddresses = cellAddresses.Replace(" ", string.Empty);
                        // Example: "B2, D2" becomes "B2,D2" and then ["D2", "B2"]. Reversing only
                        // changes the order of writes, because every address gets the same text.
                        List<string> stringList = ((IEnumerable<string>)cellAddresses.Split(',')).Reverse().ToList<string>();
                        for (int index = 0; index < stringList.Count; ++index)
                        {
                            // RichText.Text replaces the cell's text. The address is used as
                            // written, with no row number added and no letter check, unlike the
                            // component cells.
                            worksheet.Range[stringList[index]].RichText.Text = cellText;
                        }
                    }
                }
            }

            //write components values to excel
            List<BELDANOR.Classes.ExcelComponent> values = exportComponents;
            // Each Row element is its own block with its own start row. Every block lists all
            // export entries again, and its rowOffset starts from zero.
            foreach (XElement rowElement in _template.xelement.Elements("Row"))
            {
                // Val must parse as a whole number. Otherwise Convert.ToInt32 throws
                // FormatException, which ends the export in the catch below and leaves the
                // unfilled copy behind.
                int startRow = Convert.ToInt32(rowElement.Attribute("Val").Value);
                // Counts the extra sheet rows that earlier components' sub-rows took beyond their
                // own row. This pushes each later component further down.
                int rowOffset = 0;
                for (int componentIndex = 0; componentIndex < values.Count; ++componentIndex)
                {
                    foreach (XElement cellElement in rowElement.Elements("CellValue"))
                    {
                        string cellAddresses = cellElement.Attribute("Val").Value;
                        // Row of entry i = startRow + i + rowOffset. Example: startRow 5, entry 0
                        // with 3 wires gives row 5 and offset 2. Entry 1 then lands on 1 + 5 + 2 =
                        // 8.
                        string rowNumber = (componentIndex + startRow + rowOffset).ToString();
                        string cellText = "";

                        string key = cellElement.Attribute("Name").Value;
                        BELDANOR.Classes.ExcelComponent excelComponent = values[componentIndex];

                        switch (key)
                        {
                            case "KEY_ASP_NAME":
                                cellText = excelComponent.keyValues.KEY_ASP_NAME;
                                break;
                            case "KEY_SYSTEM_NAME":
                                cellText = excelComponent.keyValues.KEY_SYSTEM_NAME;
                                break;
                            case "KEY_PROPERTY":
                                cellText = excelComponent.keyValues.KEY_PROPERTY;
                                break;
                            case "KEY_BUILDING":
                                cellText = excelComponent.keyValues.KEY_BUILDING;
                                break;
                            case "KEY_ASSEMBLY":
                                cellText = excelComponent.keyValues.KEY_ASSEMBLY;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                cellText = excelComponent.keyValues.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_SYSTEM_DESCRIPTION":
                                cellText = excelComponent.keyValues.KEY_SYSTEM_DESCRIPTION;
                                break;
                            case "COMPONENT_TECHNICAL":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_TECHNICAL;
                                break;
                            case "COMPONENT_BUSDEVICE":
                                // The boolean becomes the literal text "TRUE" or "FALSE", the same
                                // strings the COMPONENT_BUSDEVICE filter accepts.
                                cellText = excelComponent.BusDevice ? "TRUE" : "FALSE";
                                break;

                            case "KEY_COMPONENT_LABEL":
                                cellText = excelComponent.key_component_label;
                                break;
                            case "KEY_ASP":
                                cellText = excelComponent.keyValues.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                cellText = excelComponent.keyValues.KEY_CPU;
                                break;
                            case "KEY_TYP":
                                cellText = excelComponent.keyValues.KEY_TYP;
                                break;
                            case "KEY_INSTALLATION":
                                cellText = excelComponent.keyValues.KEY_INSTALLATION;
                                break;
                            case "COMPONENT_SYMBOL":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_SYMBOL;
                                break;
                            case "KEY_COMPONENT_++":
                                // The newline puts the component key and its label on two lines
                                // within one cell.
                                cellText = excelComponent.key_component + "\n" + excelComponent.key_component_label;
                                break;
                            case "KEY_ASPISP_GENERATED":
                                // In component rows this key reads the component's key_asp. The
                                // System cells fill the same key name from _asp.key_asp_generated.
                                cellText = excelComponent.key_asp;
                                break;
                            case "KEY_SYSTEM_GENERATED":
                                cellText = excelComponent.key_system;
                                break;
                            case "KEY_PAGE_DESCRIPTION":
                                cellText = excelComponent.keyValues.KEY_PAGE_DESCRIPTION;
                                break;
                            case "COMPONENT_KEYCOUNTER":
                                // Sign and count are joined with no separator. For example, sign
                                // "M" and count "12" give "M12".
                                cellText = excelComponent.keyValues.KEY_COMPONENT_SIGN + excelComponent.keyValues.KEY_COMPONENT_COUNT;
                                break;
                            case "COMPONENT_BUSADDRESS":
                                cellText = excelComponent.BusAddress;
                                break;
                            case "COMPONENT_LEVEL":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_LEVEL;
                                break;
                            case "COMPONENT_INSTALLATION":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_INSTALLATION;
                                break;
                            case "KEY_PAGE_NAME":
                                cellText = excelComponent.keyValues.KEY_PAGE_NAME;
                                break;
                            case "COMPONENT_KEY":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_SIGN;
                                break;
                            case "KEY_COMPONENT":
                                cellText = excelComponent.key_component;
                                break;
                            case "COMPONENT_FUNCTION":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_FUNCTION;
                                break;
                            case "COMPONENT_ENGRAVED":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_ENGRAVED;
                                break;
                            case "COMPONENT_ROOM":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_ROOM;
                                break;
                            case "COMPONENT_MARK":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_MARK;
                                break;
                            case "KEY_SYSTEM":
                                cellText = excelComponent.keyValues.KEY_SYSTEM;
                                break;
                            case "COMPONENT_FUNCTIONPLACE":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                break;
                            case "COMPONENT_SEGMENT":
                                cellText = excelComponent.keyValues.KEY_COMPONENT_SEGMENT;
                                break;
                            default:
                                cellText = "nD";
                                break;
                        }

                        // Any non-empty Val is accepted here, including a single column letter.
                        if (cellAddresses.Length > 0)
                        {
                            cellAddresses = cellAddresses.Replace(" ", string.Empty);
                            // In Row cells, Val holds column letters only, such as "A, C". The row
                            // number is appended to each one below.
                            List<string> stringList = ((IEnumerable<string>)cellAddresses.Split(',')).Reverse().ToList<string>();
                            for (int addressIndex = 0; addressIndex < stringList.Count; ++addressIndex)
                            {
                                // The pattern matches if the entry contains at least one capital
                                // letter anywhere. Example: "C" plus row "7" gives "C7", while "c"
                                // or "3" is skipped and gets no text.
                                if (Regex.IsMatch(stringList[addressIndex], "[A-Z]"))
                                {
                                    worksheet.Range[stringList[addressIndex] + rowNumber].RichText.Text = cellText;

                                    // Only the exact, lower-case value "strikethrough" strikes the
                                    // text through. Any other style leaves the font as the
                                    // template has it.
                                    if (excelComponent.mark_style == "strikethrough")
                                    {
                                        worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.IsStrikethrough = true;
                                    }

                                    // The fill becomes the cell background and, below, the stroke
                                    // becomes the font colour. Alpha, red, green and blue are
                                    // copied one by one into a System.Drawing.Color. Cells of
                                    // unmarked components keep the template's own colours.
                                    if (excelComponent.mark_excel_fill.HasValue)
                                    {
                                        worksheet.Range[stringList[addressIndex] + rowNumber].Style.Color = System.Drawing.Color.FromArgb(excelComponent.mark_excel_fill.Value.A, excelComponent.mark_excel_fill.Value.R, excelComponent.mark_excel_fill.Value.G, excelComponent.mark_excel_fill.Value.B);
                                    }

                                    if (excelComponent.mark_excel_stroke.HasValue)
                                    {
                                        worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.Color = System.Drawing.Color.FromArgb(excelComponent.mark_excel_stroke.Value.A, excelComponent.mark_excel_stroke.Value.R, excelComponent.mark_excel_stroke.Value.G, excelComponent.mark_excel_stroke.Value.B);
                                    }
                                }
                            }
                        }
                    }

                    // These flags only record whether a section is configured at all. Only a
                    // flagged section is written or counts toward the row offset.
                    bool hasWires = false;
                    bool hasDatapoints = false;
                    bool hasInterfaces = false;
                    bool hasArticles = false;
                    bool hasAdditionalArticles = false;
                    // The flags depend only on the template, so each component gets the same
                    // result. A section whose CellValue entries all have an empty Val is skipped
                    // entirely, even when the component has items for it.
                    foreach (XElement subRowElement in rowElement.Elements("SubRow"))
                    {
                        if (subRowElement.Attribute("Name").Value == "Wires")
                        {
                            foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                            {
                                if (subCellElement.Attribute("Val").Value.Length > 0)
                                {
                                    hasWires = true;
                                }
                            }
                        }
                        if (subRowElement.Attribute("Name").Value == "Datapoints")
                        {
                            foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                            {
                                if (subCellElement.Attribute("Val").Value.Length > 0)
                                {
                                    hasDatapoints = true;
                                }
                            }
                        }
                        if (subRowElement.Attribute("Name").Value == "Interfaces")
                        {
                            foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                            {
                                if (subCellElement.Attribute("Val").Value.Length > 0)
                                {
                                    hasInterfaces = true;
                                }
                            }
                        }
                        if (subRowElement.Attribute("Name").Value == "Articles")
                        {
                            foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                            {
                                if (subCellElement.Attribute("Val").Value.Length > 0)
                                {
                                    hasArticles = true;
                                }
                            }
                        }
                        if (subRowElement.Attribute("Name").Value == "AdditionalArticles")
                        {
                            foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                            {
                                if (subCellElement.Attribute("Val").Value.Length > 0)
                                {
                                    hasAdditionalArticles = true;
                                }
                            }
                        }
                    }

                    // Sub-rows start on the component's own row, so the first wire, datapoint,
                    // interface or article shares that row with the component's cells.
                    int subStartRow = componentIndex + startRow + rowOffset;
                    // Ends up as the largest item count among the written sections, because the
                    // sections sit side by side in columns rather than being stacked.
                    int subRowCount = 0;
                    foreach (XElement subRowElement in rowElement.Elements("SubRow"))
                    {
                        //Wires
                        if (subRowElement.Attribute("Name").Value == "Wires" && hasWires)
                        {
                            BELDANOR.Classes.ExcelComponent excelComponent = values[componentIndex];
                            // Example: 3 wires and 2 datapoints take rows n to n+2 and n to n+1.
                            // The block therefore needs 3 rows, counting the component's own row.
                            subRowCount = Math.Max(subRowCount, excelComponent.wires.Count);
                            for (int index = 0; index < excelComponent.wires.Count; ++index)
                            {
                                foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                                {
                                    string cellAddresses = subCellElement.Attribute("Val").Value;
                                    // Item index plus the component's row, so wire 0 sits on the
                                    // component row and wire 2 sits two rows below it.
                                    string rowNumber = (index + subStartRow).ToString();
                                    string cellText = "";

                                    string key = subCellElement.Attribute("Name").Value;


                                    BELDANOR.Classes.ExcelWire excelWire = excelComponent.wires[index];

                                    switch (key)
                                    {
                                        case "WIRE_KEYCOUNTER":
                                            // Key and counter are joined with no separator, as in
                                            // the component key-counter column.
                                            cellText = excelWire.Key + excelWire.Counter;
                                            break;
                                        case "WIRE_KEY":
                                            cellText = excelWire.Key;
                                            break;
                                        case "KEY_WIRE":
                                            cellText = excelWire.key_wire;
                                            break;
                                        case "WIRE_STARTPOINT":
                                            cellText = excelWire.Startpoint;
                                            break;
                                        case "WIRE_TYPE_GAUGE":
                                            // Type and gauge share one cell, separated by a single
                                            // space.
                                            cellText = excelWire.Type + " " + excelWire.Gauge;
                                            break;
                                        case "WIRE_FUNCTION":
                                            cellText = excelWire.Function;
                                            break;
                                        case "WIRE_CONSUMER":
                                            // The boolean becomes the text "TRUE" or "FALSE", in
                                            // the same form as the bus-device column.
                                            cellText = excelWire.Consumer ? "TRUE" : "FALSE";
                                            break;
                                        case "WIRE_DISTANCE":
                                            cellText = excelWire.Distance;
                                            break;
                                        case "WIRE_TYPE":
                                            cellText = excelWire.Type;
                                            break;
                                        case "WIRE_MARK":
                                            cellText = excelWire.Mark;
                                            break;
                                        case "WIRE_NOTE":
                                            cellText = excelWire.Note;
                                            break;
                                        case "WIRE_GAUGE":
                                            cellText = excelWire.Gauge;
                                            break;
                                        case "WIRE_POWER":
                                            cellText = excelWire.Power;
                                            break;
                                        case "WIRE_VOLTAGE":
                                            cellText = excelWire.Voltage;
                                            break;
                                        case "WIRE_CURRENT":
                                            cellText = excelWire.Current;
                                            break;
                                        case "WIRE_COMMENT":
                                            cellText = excelWire.Comment;
                                            break;
                                        case "WIRE_CONNECTIONPOINTS":
                                            cellText = excelWire.ConnectionPoints;
                                            break;
                                        default:
                                            cellText = "nD";
                                            break;
                                    }

                                    if (cellAddresses.Length > 0)
                                    {
                                        cellAddresses = cellAddresses.Replace(" ", string.Empty);
                                        List<string> stringList = ((IEnumerable<string>)cellAddresses.Split(',')).Reverse().ToList<string>();
                                        for (int addressIndex = 0; addressIndex < stringList.Count; ++addressIndex)
                                        {
                                            // Wire cells follow the same rules as component cells:
                                            // column letters plus the computed row, skipping
                                            // entries without a capital letter, with styling only
                                            // when a mark value is present.
                                            if (Regex.IsMatch(stringList[addressIndex], "[A-Z]"))
                                            {
                                                worksheet.Range[stringList[addressIndex] + rowNumber].RichText.Text = cellText;

                                                if (excelWire.mark_style == "strikethrough")
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.IsStrikethrough = true;
                                                }

                                                // For a nullable value, comparing with null is the
                                                // same test as HasValue in the other sections.
                                                if (excelWire.mark_excel_fill != null)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Color = System.Drawing.Color.FromArgb(excelWire.mark_excel_fill.Value.A, excelWire.mark_excel_fill.Value.R, excelWire.mark_excel_fill.Value.G, excelWire.mark_excel_fill.Value.B);
                                                }

                                                if (excelWire.mark_excel_stroke != null)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.Color = System.Drawing.Color.FromArgb(excelWire.mark_excel_stroke.Value.A, excelWire.mark_excel_stroke.Value.R, excelWire.mark_excel_stroke.Value.G, excelWire.mark_excel_stroke.Value.B);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //Datapoints
                        if (subRowElement.Attribute("Name").Value == "Datapoints" && hasDatapoints)
                        {
                            BELDANOR.Classes.ExcelComponent excelComponent = values[componentIndex];
                            // Datapoints take part in the same maximum as wires, so the taller of
                            // the two sections sets how far the next component moves down.
                            subRowCount = Math.Max(subRowCount, excelComponent.datapoints.Count);
                            for (int index = 0; index < excelComponent.datapoints.Count; ++index)
                            {
                                foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                                {
                                    string cellAddresses = subCellElement.Attribute("Val").Value;
                                    string rowNumber = (index + subStartRow).ToString();
                                    string cellText = "";

                                    string key = subCellElement.Attribute("Name").Value;
                                    BELDANOR.Classes.ExcelDatapoint excelDatapoint = excelComponent.datapoints[index];

                                    switch (key)
                                    {
                                        case "DATAPOINT_KEYCOUNTER":
                                            cellText = excelDatapoint.Key + excelDatapoint.Counter;
                                            break;
                                        case "MODUL_IO_DESCRIPTION":
                                            // This value is read as the datapoint holds it. The
                                            // linking step above fills only the I/O, key, type and
                                            // CPU fields.
                                            cellText = excelDatapoint.modul_IO_Description;
                                            break;
                                        case "DATAPOINT_KEY":
                                            cellText = excelDatapoint.Key;
                                            break;
                                        case "KEY_DATAPOINT":
                                            cellText = excelDatapoint.key_datapoint;
                                            break;
                                        case "DATAPOINT_LVB":
                                            cellText = excelDatapoint.LVB;
                                            break;
                                        case "DATAPOINT_TYPE":
                                            cellText = excelDatapoint.Type;
                                            break;
                                        case "DATAPOINT_NOTE":
                                            cellText = excelDatapoint.Note;
                                            break;
                                        case "DATAPOINT_MARK":
                                            cellText = excelDatapoint.Mark;
                                            break;
                                        case "DATAPOINT_COMMUNICATION":
                                            cellText = excelDatapoint.Communication;
                                            break;
                                        case "DATAPOINT_FUNCTIONSHORT":
                                            cellText = excelDatapoint.FunctionShort;
                                            break;
                                        case "DATAPOINT_FUNCTION_NAME":
                                            cellText = excelDatapoint.Function_Name;
                                            break;
                                        case "DATAPOINT_FUNCTION_NOTE":
                                            cellText = excelDatapoint.Function_Note;
                                            break;
                                        case "DATAPOINT_FUNCTION":
                                            cellText = excelDatapoint.Function;
                                            break;
                                        case "DATAPOINT_SIGNAL":
                                            cellText = excelDatapoint.Signal;
                                            break;
                                        case "DATAPOINT_FUNCTIONLONG":
                                            cellText = excelDatapoint.FunctionLong;
                                            break;
                                        case "KEY_DATAPOINT_++":
                                            // Datapoint key and label go on two lines within the
                                            // cell, in the same form as the component's
                                            // KEY_COMPONENT_++ column.
                                            cellText = excelDatapoint.key_datapoint + "\n" + excelDatapoint.key_datapoint_label;
                                            break;
                                        case "MODUL_CPU":
                                            // The CPU, key, I/O and type values come from the
                                            // module link made at the start. A datapoint without a
                                            // matching I/O shows whatever values it already held.
                                            cellText = excelDatapoint.modul_CPU;
                                            break;
                                        case "MODUL_KEY":
                                            cellText = excelDatapoint.modul_Key;
                                            break;
                                        case "DATAPOINT_FUNCTION_SOURCE":
                                            cellText = excelDatapoint.Function_Source;
                                            break;
                                        case "DATAPOINT_COMMENT":
                                            cellText = excelDatapoint.Comment;
                                            break;
                                        case "KEY_DATAPOINT_LABEL":
                                            cellText = excelDatapoint.key_datapoint_label;
                                            break;
                                        case "MODUL_IO":
                                            cellText = excelDatapoint.modul_IO;
                                            break;
                                        case "MODUL_TYPE":
                                            cellText = excelDatapoint.modul_Typ;
                                            break;
                                        default:
                                            cellText = "nD";
                                            break;
                                    }



                                    if (cellAddresses.Length > 0)
                                    {
                                        cellAddresses = cellAddresses.Replace(" ", string.Empty);
                                        List<string> stringList = ((IEnumerable<string>)cellAddresses.Split(',')).Reverse().ToList<string>();
                                        for (int addressIndex = 0; addressIndex < stringList.Count; ++addressIndex)
                                        {
                                            if (Regex.IsMatch(stringList[addressIndex], "[A-Z]"))
                                            {
                                                worksheet.Range[stringList[addressIndex] + rowNumber].RichText.Text = cellText;

                                                if (excelDatapoint.mark_style == "strikethrough")
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.IsStrikethrough = true;
                                                }

                                                if (excelDatapoint.mark_excel_fill.HasValue)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Color = System.Drawing.Color.FromArgb(excelDatapoint.mark_excel_fill.Value.A, excelDatapoint.mark_excel_fill.Value.R, excelDatapoint.mark_excel_fill.Value.G, excelDatapoint.mark_excel_fill.Value.B);
                                                }

                                                if (excelDatapoint.mark_excel_stroke.HasValue)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.Color = System.Drawing.Color.FromArgb(excelDatapoint.mark_excel_stroke.Value.A, excelDatapoint.mark_excel_stroke.Value.R, excelDatapoint.mark_excel_stroke.Value.G, excelDatapoint.mark_excel_stroke.Value.B);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //Interfaces
                        if (subRowElement.Attribute("Name").Value == "Interfaces" && hasInterfaces)
                        {
                            BELDANOR.Classes.ExcelComponent excelComponent = values[componentIndex];
                            // Interfaces add their count to the same maximum, side by side with
                            // wires and datapoints.
                            subRowCount = Math.Max(subRowCount, excelComponent.interfaces.Count);
                            for (int index = 0; index < excelComponent.interfaces.Count; ++index)
                            {
                                foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                                {
                                    string cellAddresses = subCellElement.Attribute("Val").Value;
                                    string rowNumber = (index + subStartRow).ToString();
                                    string cellText = "";

                                    string key = subCellElement.Attribute("Name").Value;
                                    BELDANOR.Classes.ExcelInterface excelInterface = excelComponent.interfaces[index];

                                    switch (key)
                                    {
                                        case "INTERFACE_KEYCOUNTER":
                                            // Key and counter are concatenated with no separator,
                                            // as for wires and datapoints.
                                            cellText = excelInterface.Key + excelInterface.Counter;
                                            break;
                                        case "INTERFACE_KEY":
                                            cellText = excelInterface.Key;
                                            break;
                                        case "KEY_INTERFACE":
                                            cellText = excelInterface.key_interface;
                                            break;
                                        case "INTERFACE_TAG":
                                            cellText = excelInterface.Tag;
                                            break;
                                        case "INTERFACE_TYPE":
                                            cellText = excelInterface.Type;
                                            break;
                                        case "INTERFACE_MARK":
                                            cellText = excelInterface.Mark;
                                            break;
                                        case "INTERFACE_NOTE":
                                            cellText = excelInterface.Note;
                                            break;
                                        case "INTERFACE_PROTOCOL":
                                            cellText = excelInterface.Protocol;
                                            break;
                                        case "INTERFACE_ALIAS":
                                            cellText = excelInterface.Alias;
                                            break;
                                        case "INTERFACE_GROUP":
                                            cellText = excelInterface.Group;
                                            break;
                                        case "INTERFACE_PORTS":
                                            cellText = excelInterface.Ports;
                                            break;
                                        case "INTERFACE_LOGIN":
                                            cellText = excelInterface.Login;
                                            break;
                                        case "INTERFACE_ADDRESS":
                                            cellText = excelInterface.Address;
                                            break;
                                        case "INTERFACE_HARDWAREADDRESS":
                                            cellText = excelInterface.HardwareAddress;
                                            break;
                                        case "INTERFACE_OPTIONS":
                                            cellText = excelInterface.Options;
                                            break;
                                        case "INTERFACE_COMMENT":
                                            cellText = excelInterface.Comment;
                                            break;
                                        default:
                                            cellText = "nD";
                                            break;
                                    }

                                    if (cellAddresses.Length > 0)
                                    {
                                        cellAddresses = cellAddresses.Replace(" ", string.Empty);
                                        List<string> stringList = ((IEnumerable<string>)cellAddresses.Split(',')).Reverse().ToList<string>();
                                        for (int addressIndex = 0; addressIndex < stringList.Count; ++addressIndex)
                                        {
                                            if (Regex.IsMatch(stringList[addressIndex], "[A-Z]"))
                                            {
                                                worksheet.Range[stringList[addressIndex] + rowNumber].RichText.Text = cellText;

                                                if (excelInterface.mark_style == "strikethrough")
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.IsStrikethrough = true;
                                                }

                                                // A null check on a nullable value, equivalent to
                                                // HasValue.
                                                if (excelInterface.mark_excel_fill != null)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Color = System.Drawing.Color.FromArgb(excelInterface.mark_excel_fill.Value.A, excelInterface.mark_excel_fill.Value.R, excelInterface.mark_excel_fill.Value.G, excelInterface.mark_excel_fill.Value.B);
                                                }

                                                if (excelInterface.mark_excel_stroke != null)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.Color = System.Drawing.Color.FromArgb(excelInterface.mark_excel_stroke.Value.A, excelInterface.mark_excel_stroke.Value.R, excelInterface.mark_excel_stroke.Value.G, excelInterface.mark_excel_stroke.Value.B);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //Articles
                        if (subRowElement.Attribute("Name").Value == "Articles" && hasArticles)
                        {
                            BELDANOR.Classes.ExcelComponent excelComponent = values[componentIndex];
                            // Articles read from harticles. The additional-articles section below
                            // reads zarticles with the same key set, so both lists can be laid out
                            // with the same template keys.
                            subRowCount = Math.Max(subRowCount, excelComponent.harticles.Count);
                            for (int index = 0; index < excelComponent.harticles.Count; ++index)
                            {
                                foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                                {
                                    string cellAddresses = subCellElement.Attribute("Val").Value;
                                    string rowNumber = (index + subStartRow).ToString();
                                    string cellText = "";

                                    string key = subCellElement.Attribute("Name").Value;
                                    BELDANOR.Classes.ExcelArticle excelArticle = excelComponent.harticles[index];

                                    switch (key)
                                    {
                                        case "ARTICLE_NAME":
                                            cellText = excelArticle.Name;
                                            break;
                                        case "ARTICLE_UNIT":
                                            cellText = excelArticle.Unit;
                                            break;
                                        case "ARTICLE_DESCRIPTION":
                                            cellText = excelArticle.Description;
                                            break;
                                        case "ARTICLE_MARK":
                                            cellText = excelArticle.Mark;
                                            break;
                                        case "ARTICLE_ORDERNUMBER":
                                            cellText = excelArticle.OrderNumber;
                                            break;
                                        case "ARTICLE_NOTE":
                                            cellText = excelArticle.Note;
                                            break;
                                        case "ARTICLE_TENDER_TYPE":
                                            cellText = excelArticle.Tender_Type;
                                            break;
                                        case "ARTICLE_TENDER_LONG":
                                            cellText = excelArticle.Tender_Long;
                                            break;
                                        case "ARTICLE_ONSITE":
                                            // OnSite is written as "X" when true and as an empty
                                            // cell otherwise, rather than as TRUE or FALSE.
                                            cellText = excelArticle.OnSite ? "X" : "";
                                            break;
                                        case "ARTICLE_SOURCE":
                                            cellText = excelArticle.Source;
                                            break;
                                        case "ARTICLE_QUANTITY":
                                            cellText = excelArticle.Quantity;
                                            break;
                                        case "ARTICLE_SUPPLIER":
                                            cellText = excelArticle.Supplier;
                                            break;
                                        case "ARTICLE_EAN":
                                            cellText = excelArticle.EAN;
                                            break;
                                        case "ARTICLE_FX1":
                                            cellText = excelArticle.FX1;
                                            break;
                                        case "ARTICLE_FX2":
                                            cellText = excelArticle.FX2;
                                            break;
                                        case "ARTICLE_FX3":
                                            cellText = excelArticle.FX3;
                                            break;
                                        case "ARTICLE_FX4":
                                            cellText = excelArticle.FX4;
                                            break;
                                        case "ARTICLE_FX5":
                                            cellText = excelArticle.FX5;
                                            break;
                                        case "ARTICLE_FX6":
                                            cellText = excelArticle.FX6;
                                            break;
                                        case "ARTICLE_FX7":
                                            cellText = excelArticle.FX7;
                                            break;
                                        case "ARTICLE_FX8":
                                            cellText = excelArticle.FX8;
                                            break;
                                        case "ARTICLE_FX9":
                                            cellText = excelArticle.FX9;
                                            break;
                                        case "ARTICLE_FX10":
                                            cellText = excelArticle.FX10;
                                            break;
                                        case "ARTICLE_FX11":
                                            cellText = excelArticle.FX11;
                                            break;
                                        case "ARTICLE_FX12":
                                            cellText = excelArticle.FX12;
                                            break;
                                        case "ARTICLE_FX13":
                                            cellText = excelArticle.FX13;
                                            break;
                                        case "ARTICLE_FX14":
                                            cellText = excelArticle.FX14;
                                            break;
                                        case "ARTICLE_FX15":
                                            cellText = excelArticle.FX15;
                                            break;
                                        case "ARTICLE_GROUP":
                                            cellText = excelArticle.Group;
                                            break;
                                        case "ARTICLE_TENDER_GROUP":
                                            cellText = excelArticle.Tender_Group;
                                            break;
                                        case "ARTICLE_TENDER_SHORT":
                                            cellText = excelArticle.Tender_Short;
                                            break;
                                        case "ARTICLE_MANUFACTURER_LONG":
                                            cellText = excelArticle.Manufacturer_Long;
                                            break;
                                        case "ARTICLE_MANUFACTURER_SHORT":
                                            cellText = excelArticle.Manufacturer_Short;
                                            break;
                                        case "ARTICLE_COMMENT":
                                            cellText = excelArticle.Comment;
                                            break;
                                        default:
                                            cellText = "nD";
                                            break;
                                    }

                                    if (cellAddresses.Length > 0)
                                    {
                                        cellAddresses = cellAddresses.Replace(" ", string.Empty);
                                        List<string> stringList = ((IEnumerable<string>)cellAddresses.Split(',')).Reverse().ToList<string>();
                                        for (int addressIndex = 0; addressIndex < stringList.Count; ++addressIndex)
                                        {
                                            if (Regex.IsMatch(stringList[addressIndex], "[A-Z]"))
                                            {
                                                worksheet.Range[stringList[addressIndex] + rowNumber].RichText.Text = cellText;

                                                if (excelArticle.mark_style == "strikethrough")
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.IsStrikethrough = true;
                                                }

                                                if (excelArticle.mark_excel_fill.HasValue)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Color = System.Drawing.Color.FromArgb(excelArticle.mark_excel_fill.Value.A, excelArticle.mark_excel_fill.Value.R, excelArticle.mark_excel_fill.Value.G, excelArticle.mark_excel_fill.Value.B);
                                                }

                                                if (excelArticle.mark_excel_stroke.HasValue)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.Color = System.Drawing.Color.FromArgb(excelArticle.mark_excel_stroke.Value.A, excelArticle.mark_excel_stroke.Value.R, excelArticle.mark_excel_stroke.Value.G, excelArticle.mark_excel_stroke.Value.B);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //Additional Articles
                        if (subRowElement.Attribute("Name").Value == "AdditionalArticles" && hasAdditionalArticles)
                        {
                            BELDANOR.Classes.ExcelComponent excelComponent = values[componentIndex];
                            // The second article list joins the same maximum, so whichever section
                            // is tallest decides the row offset.
                            subRowCount = Math.Max(subRowCount, excelComponent.zarticles.Count);
                            for (int index = 0; index < excelComponent.zarticles.Count; ++index)
                            {
                                foreach (XElement subCellElement in subRowElement.Elements("CellValue"))
                                {
                                    string cellAddresses = subCellElement.Attribute("Val").Value;
                                    string rowNumber = (index + subStartRow).ToString();
                                    string cellText = "";

                                    string key = subCellElement.Attribute("Name").Value;
                                    BELDANOR.Classes.ExcelArticle excelArticle = excelComponent.zarticles[index];

                                    switch (key)
                                    {
                                        case "ARTICLE_NAME":
                                            cellText = excelArticle.Name;
                                            break;
                                        case "ARTICLE_UNIT":
                                            cellText = excelArticle.Unit;
                                            break;
                                        case "ARTICLE_DESCRIPTION":
                                            cellText = excelArticle.Description;
                                            break;
                                        case "ARTICLE_MARK":
                                            cellText = excelArticle.Mark;
                                            break;
                                        case "ARTICLE_ORDERNUMBER":
                                            cellText = excelArticle.OrderNumber;
                                            break;
                                        case "ARTICLE_NOTE":
                                            cellText = excelArticle.Note;
                                            break;
                                        case "ARTICLE_TENDER_TYPE":
                                            cellText = excelArticle.Tender_Type;
                                            break;
                                        case "ARTICLE_TENDER_LONG":
                                            cellText = excelArticle.Tender_Long;
                                            break;
                                        case "ARTICLE_ONSITE":
                                            // The same "X" or empty text as in the Articles
                                            // section.
                                            cellText = excelArticle.OnSite ? "X" : "";
                                            break;
                                        case "ARTICLE_SOURCE":
                                            cellText = excelArticle.Source;
                                            break;
                                        case "ARTICLE_QUANTITY":
                                            cellText = excelArticle.Quantity;
                                            break;
                                        case "ARTICLE_SUPPLIER":
                                            cellText = excelArticle.Supplier;
                                            break;
                                        case "ARTICLE_EAN":
                                            cellText = excelArticle.EAN;
                                            break;
                                        case "ARTICLE_FX1":
                                            cellText = excelArticle.FX1;
                                            break;
                                        case "ARTICLE_FX2":
                                            cellText = excelArticle.FX2;
                                            break;
                                        case "ARTICLE_FX3":
                                            cellText = excelArticle.FX3;
                                            break;
                                        case "ARTICLE_FX4":
                                            cellText = excelArticle.FX4;
                                            break;
                                        case "ARTICLE_FX5":
                                            cellText = excelArticle.FX5;
                                            break;
                                        case "ARTICLE_FX6":
                                            cellText = excelArticle.FX6;
                                            break;
                                        case "ARTICLE_FX7":
                                            cellText = excelArticle.FX7;
                                            break;
                                        case "ARTICLE_FX8":
                                            cellText = excelArticle.FX8;
                                            break;
                                        case "ARTICLE_FX9":
                                            cellText = excelArticle.FX9;
                                            break;
                                        case "ARTICLE_FX10":
                                            cellText = excelArticle.FX10;
                                            break;
                                        case "ARTICLE_FX11":
                                            cellText = excelArticle.FX11;
                                            break;
                                        case "ARTICLE_FX12":
                                            cellText = excelArticle.FX12;
                                            break;
                                        case "ARTICLE_FX13":
                                            cellText = excelArticle.FX13;
                                            break;
                                        case "ARTICLE_FX14":
                                            cellText = excelArticle.FX14;
                                            break;
                                        case "ARTICLE_FX15":
                                            cellText = excelArticle.FX15;
                                            break;
                                        case "ARTICLE_GROUP":
                                            cellText = excelArticle.Group;
                                            break;
                                        case "ARTICLE_TENDER_GROUP":
                                            cellText = excelArticle.Tender_Group;
                                            break;
                                        case "ARTICLE_TENDER_SHORT":
                                            cellText = excelArticle.Tender_Short;
                                            break;
                                        case "ARTICLE_MANUFACTURER_LONG":
                                            cellText = excelArticle.Manufacturer_Long;
                                            break;
                                        case "ARTICLE_MANUFACTURER_SHORT":
                                            cellText = excelArticle.Manufacturer_Short;
                                            break;
                                        case "ARTICLE_COMMENT":
                                            cellText = excelArticle.Comment;
                                            break;
                                        default:
                                            cellText = "nD";
                                            break;
                                    }

                                    if (cellAddresses.Length > 0)
                                    {
                                        cellAddresses = cellAddresses.Replace(" ", string.Empty);
                                        List<string> stringList = ((IEnumerable<string>)cellAddresses.Split(',')).Reverse().ToList<string>();
                                        for (int addressIndex = 0; addressIndex < stringList.Count; ++addressIndex)
                                        {
                                            if (Regex.IsMatch(stringList[addressIndex], "[A-Z]"))
                                            {
                                                worksheet.Range[stringList[addressIndex] + rowNumber].RichText.Text = cellText;

                                                if (excelArticle.mark_style == "strikethrough")
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.IsStrikethrough = true;
                                                }

                                                if (excelArticle.mark_excel_fill.HasValue)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Color = System.Drawing.Color.FromArgb(excelArticle.mark_excel_fill.Value.A, excelArticle.mark_excel_fill.Value.R, excelArticle.mark_excel_fill.Value.G, excelArticle.mark_excel_fill.Value.B);
                                                }

                                                if (excelArticle.mark_excel_stroke.HasValue)
                                                {
                                                    worksheet.Range[stringList[addressIndex] + rowNumber].Style.Font.Color = System.Drawing.Color.FromArgb(excelArticle.mark_excel_stroke.Value.A, excelArticle.mark_excel_stroke.Value.R, excelArticle.mark_excel_stroke.Value.G, excelArticle.mark_excel_stroke.Value.B);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The first sub-row shares the component's row, so only the rows beyond it
                    // move later components. Example: 3 items add 2, 1 item adds 0, and 0 items
                    // also add 0.
                    if (subRowCount > 0)
                    {
                        --subRowCount;
                    }
                    // The offset grows across the whole Row block and is never reset between
                    // components, so each later component lands below all sub-rows of the earlier
                    // ones.
                    rowOffset += subRowCount;
                }
            }

                // Spire.Xls recalculates all formulas, so the cached formula results saved in the
                // file match the values just written.
                workbook.CalculateAllValue();


            // The comparison is exact and case-sensitive: ".xlsm" is saved in the macro-enabled
            // Xlsm2013 format, while ".XLSM" or any other extension uses the overload that takes
            // only the path.
            if (extension == ".xlsm")
            {
                workbook.SaveToFile(targetPath, Spire.Xls.FileFormat.Xlsm2013);
            }
            else
            {
                workbook.SaveToFile(targetPath);
            }

            if (_openFile)
            {
                try
                {
                    // With shell execution, the workbook opens in the program registered for its
                    // extension instead of being started as an executable.
                    Process.Start(new ProcessStartInfo(targetPath) { UseShellExecute = true });
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                   /*This is here to catch the Win32 exception 
                     occurred when a file can't be opened anymore.
                   */
                }
            }



            // Runs only when the export succeeds. An exception jumps straight to the catch and
            // skips this collection.
            GC.Collect();
        }
        catch (Exception ex)
        {
            // Setting OverrideCursor to null removes any application-wide cursor override, so the
            // normal cursor is shown while the error box is open.
            Mouse.OverrideCursor = (System.Windows.Input.Cursor)null;
            // The message shows ex.ToString(), which includes the exception type and stack trace.
            // A failure after the copy leaves the unfilled template copy at the target path.
            StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
    }
}
