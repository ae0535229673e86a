/*
 * Fills an Excel template with datapoint rows and writes the result to a new workbook file. The
 * template's XElement names the source workbook, the target sheet, system-level cells and row
 * columns, and the row columns can also carry filter values. Datapoints come from one ExcelASP or
 * from every entry in the form's project list. Each datapoint gets mark colours from G_DropCache,
 * and the list is filtered and sorted, then split by system with blank rows when no filter is
 * active. The copied workbook is then filled through Spire.Xls, recalculated, saved and opened on
 * request. The form's own state is read along the way: pathsource, project and
 * if_languageConverter.
 */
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
using BELDANOR;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using Workbook = Spire.Xls.Workbook;
using Worksheet = Spire.Xls.Worksheet;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaction logic for Pop_Export_Select.xaml
    /// </summary>
    public partial class Pop_Export_Select: MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
    {

        /// <summary>
        /// Builds one export for _template, which supplies the XML settings and the generated file
        /// name. _path is the output prefix, _asp chooses the datapoints and fills the system
        /// cells, and _openFile opens the saved file. Nothing is returned and no exception escapes:
        /// the method returns silently when the source file is missing or the user declines to
        /// overwrite, and any exception ends in an error message box.
        /// </summary>
        public void Export_ExcelDatapointFL05(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            // Any failure in the steps below, such as a missing attribute, a null property read
            // with ToLower, a bad row number or a Spire error, jumps to the catch block at the
            // end. By then the template may already have been copied to the destination.
            try
            {
                // Stays empty when the template has no File element; File.Exists("") is false, so
                // the method then returns without a message.
                string sourcePath = "";
                TreeNodeExport treeNode = new TreeNodeExport("ExcelFL05", _template.xelement.Attribute("Name").Value, "ExcelFL05", null, false);
                #region File
                // Each pass overwrites sourcePath, so only the last File element counts. For
                // example, pathsource "tpl/" and Val "list.xlsx" give "tpl/list.xlsx".
                foreach (XElement item_File in _template.xelement.Elements("File"))
                {
                    sourcePath = pathsource + item_File.Attribute("Val").Value;
                }
                // A missing source file ends the export quietly, before any prompt or write.
                if (!File.Exists(sourcePath))
                    return;
                string sheetname = "";
                string extension = Path.GetExtension(sourcePath);
                // Plain concatenation, so _path must already end with a separator. For example,
                // _path "exports/", namegenerated "Plant1" and source "list.xlsm" give
                // "exports/Plant1.xlsm". The output keeps the template's extension, which later
                // picks the save format.
                string destinationPath = _path + _template.namegenerated + extension;
                // An existing output file needs an explicit Yes. Any other answer returns before
                // the file is deleted or copied, so the old file is left as it was.
                if (File.Exists(destinationPath) && XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"),
                        if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + destinationPath,
                        XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    return;
                #endregion
                #region Sheet
                // As with File, only the last Sheet element's Val survives, and with none
                // sheetname stays empty.
                foreach (XElement item_Sheet in _template.xelement.Elements("Sheet"))
                {
                    sheetname = item_Sheet.Attribute("Val").Value;
                }
                #endregion
                #region Filter
                string relativeName = "";
                // Only the last Filter element's Val is kept in relativeName. The row filtering
                // below reads CellFilter elements under Row instead.
                foreach (XElement item_Filter in _template.xelement.Elements("Filter"))
                {
                    relativeName = item_Filter.Attribute("Val").Value;
                }
                #endregion
                // The overwrite was already confirmed above, so any old output is removed before
                // the template is copied. The new copy is what the workbook later loads and
                // overwrites in place.
                if (File.Exists(destinationPath))
                    File.Delete(destinationPath);
                // The template file itself is never opened for writing; all later edits go to this
                // copy.
                File.Copy(sourcePath, destinationPath);
                // Flat list of every datapoint from every component of the chosen ASPs, in
                // component order, before filtering and sorting.
                List<DatapointFL05> _datapoints = new List<DatapointFL05>();
                List<ExcelASP> _listCheckASP = new List<ExcelASP>();
                // The type "Project" means the whole project list is exported. Any other type
                // exports only the given ASP, yet the system cells are always filled from _asp.
                if (_asp.Type == "Project")
                    _listCheckASP.AddRange(project);
                else
                    _listCheckASP.Add(_asp);
                #region LoadCompFormat
                // Sets the mark fields on the datapoint objects held by the components themselves,
                // not on copies. The styling therefore stays on those objects after the export
                // ends.
                foreach (var item1 in _listCheckASP)
                {
                    foreach (var _component in item1.components)
                    {
                        // The component's mark style is looked up once per component by name. If
                        // nothing matches, the result is null and the defaults below stay.
                        var dfsC = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);
                        foreach (var _datapoint in _component.datapoints05)
                        {
                            // Defaults for a datapoint with no matching style: transparent fill,
                            // black stroke and style "none". They are reset on every export, so
                            // styling from an earlier run cannot linger.
                            _datapoint.mark_excel_fill = System.Windows.Media.Colors.Transparent;
                            _datapoint.mark_excel_stroke = System.Windows.Media.Colors.Black;
                            _datapoint.mark_fill = System.Windows.Media.Colors.Transparent;
                            _datapoint.mark_stroke = System.Windows.Media.Colors.Black;
                            _datapoint.mark_style = "none";
                            // The component's style is applied first, so its datapoints inherit
                            // it.
                            if (dfsC != null) {
                                _datapoint.mark_excel_fill = dfsC.Excel_Fill;
                                _datapoint.mark_excel_stroke = dfsC.Excel_Stroke;
                                _datapoint.mark_fill = dfsC.Fill;
                                _datapoint.mark_stroke = dfsC.Stroke;
                                _datapoint.mark_style = dfsC.Style;
                            }
                            // A style found for the datapoint's own Mark overrides the component's
                            // style in all five fields. For example, a component marked with a
                            // red-fill style and a datapoint marked with a strikethrough style end
                            // up with the datapoint's colours and "strikethrough". A datapoint
                            // Mark that has no style keeps the component's values.
                            var dfsD = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);
                            if (dfsD != null) {
                                _datapoint.mark_excel_fill = dfsD.Excel_Fill;
                                _datapoint.mark_excel_stroke = dfsD.Excel_Stroke;
                                _datapoint.mark_fill = dfsD.Fill;
                                _datapoint.mark_stroke = dfsD.Stroke;
                                _datapoint.mark_style = dfsD.Style;
                            }
                            // Datapoints are added whether or not a style was found.
                            _datapoints.Add(_datapoint);
                        }
                    }
                }
                #endregion
                #region Filter
                // Collects matches from all filters. It may hold the same datapoint more than once
                // until Distinct runs.
                List<DatapointFL05> _datapointsFiltered = new List<DatapointFL05>();
                bool hasFilter = false;
                // Filters are collected from every CellValue of every Row element. Each non-empty
                // CellFilter adds its case-insensitive matches to the result, so filters combine
                // as a union rather than an intersection. A datapoint matching two filters is
                // kept once.
                foreach (XElement item_Filter_Row in _template.xelement.Elements("Row"))
                {
                    // The same CellValue elements that define output columns below are read here
                    // for their CellFilter children. A column's Name therefore decides which
                    // datapoint property its filter value is compared with.
                    foreach (var item_filter_CellValue in item_Filter_Row.Elements("CellValue"))
                    {
                        foreach (var Filter in item_filter_CellValue.Elements("CellFilter"))
                        {
                            // hasFilter is set only for a CellFilter element with a non-empty
                            // Val; an empty Val means no filtering.
                            hasFilter |= Filter.Attribute("Val").Value.Length > 0;
                            // Both sides are lowered with the current culture, so "HEAT" matches
                            // "heat", and only the whole value matches, not a part of it. For
                            // example, Filter Val "ai" on DATAPOINT_TYPE adds every datapoint
                            // whose Type is "AI", "ai" or "Ai".
                            if (Filter.Attribute("Val").Value.Length > 0)
                                switch (item_filter_CellValue.Attribute("Name").Value)
                                {
                                    // If the compared property is null on any datapoint, ToLower
                                    // throws and the outer catch reports the error.
                                    case "KEY_SYSTEM_NAME":
                                         _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        // Each branch ends with break or continue. Nothing follows
                                        // the switch inside the CellFilter loop, so both simply
                                        // move on to the next CellFilter element.
                                        break; case "COMPONENT_LEVEL":
                                         _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_SYSTEM_DESCRIPTION":
                                         _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "COMPONENT_INSTALLATION":
                                         _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_FUNCTIONLONG":
                                         _datapointsFiltered.AddRange(_datapoints.Where(x => x.FunctionLong.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_SYSTEM_GENERATED":
                                         _datapointsFiltered.AddRange(_datapoints.Where(x => x.key_system.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        // These names, and KEY_COMPONENT, KEY_COMPONENT_LABEL,
                                        // KEY_DATAPOINT_LABEL, KEY_COMPONENT_++ and
                                        // KEY_DATAPOINT_++ below, add no datapoints. So does any
                                        // Name the switch does not list. A non-empty filter on
                                        // them still sets hasFilter, so if it is the only filter
                                        // the export gets no datapoint rows.
                                        continue; case "COMPONENT_KEYCOUNTER":
                                        continue; case "DATAPOINT_KEYCOUNTER":
                                        continue;
                                    // Compares with KEY_COMPONENT_SIGN, the same value the
                                    // COMPONENT_KEY output column writes.
                                    case "COMPONENT_KEY":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue;
                                    // Two filters on different columns combine as a union. For
                                    // example, KEY_SYSTEM_NAME "Heat" plus DATAPOINT_TYPE "AI"
                                    // keeps every Heat datapoint and every AI datapoint from any
                                    // system.
                                    case "KEY_COMPONENT":
                                        continue; case "DATAPOINT_KEY":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Key.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_LVB":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.LVB.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "COMPONENT_FUNCTION":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "COMPONENT_ENGRAVED":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_FUNCTION":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Function.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "COMPONENT_FUNCTIONPLACE":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_COMMUNICATION":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Communication.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_FUNCTIONSHORT":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.FunctionShort.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_FUNCTION_NAME":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Function_Name.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_FUNCTION_NOTE":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Function_Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "COMPONENT_TECHNICAL":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_COMPONENT_LABEL":
                                        continue; case "KEY_DATAPOINT_LABEL":
                                        continue; case "COMPONENT_SYMBOL":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_COMPONENT_++":
                                        continue; case "DATAPOINT_SIGNAL":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Signal.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_DATAPOINT_++":
                                        continue; case "COMPONENT_ROOM":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "COMPONENT_MARK":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_MARK":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Mark.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_TYPE":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Type.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_NOTE":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "COMPONENT_SEGMENT":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "DATAPOINT_COMMENT":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Comment.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_ASSEMBLY":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_SYSTEM":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue; case "KEY_TYP":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue;
                                    // Matches on Function_Source, the value written by the
                                    // DATAPOINT_FUNCTION_SOURCE column.
                                    case "DATAPOINT_FUNCTION_SOURCE":
                                        _datapointsFiltered.AddRange(_datapoints.Where(x => x.Function_Source.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        continue;
                                }
                        }
                    }
                }
                // As soon as any CellFilter element with a non-empty Val exists, the filtered list
                // replaces the full list, even when it is empty.
                if (hasFilter)
                    _datapoints = _datapointsFiltered.Distinct().ToList();//cheak Filter
                // Sorted by key_component and then by Type. OrderBy is stable, so datapoints with
                // equal keys keep their collection order. Filtered and unfiltered lists are sorted
                // the same way.
                _datapoints = _datapoints.OrderBy(s => s.key_component).ThenBy(s => s.Type).ToList();
                #endregion
                #region Format Filter for Autof
                // Starts from the first datapoint's key_system, so no separator is put in front of
                // the first row. With an empty list the loop below does nothing and no rows are
                // written.
                string loopkeysystem = "";
                if (_datapoints.Count() > 0)
                    loopkeysystem = _datapoints[0].key_system;
                // The final row list. Each datapoint appears once, plus blank separator entries
                // when no filter is active.
                var groupedDPFL05 = new List<DatapointFL05>();
                for (int i = 0; i < _datapoints.Count(); i++)
                {
                    // A separator is put wherever key_system changes between neighbouring rows of
                    // the sorted list. For example, systems A, A, B, A give A, A, blank, B, blank,
                    // A. Because sorting is by component, one system can come up more than once.
                    // When a filter is active, no separators are added.
                    if (_datapoints[i].key_system != loopkeysystem && !hasFilter)
                    {
                        loopkeysystem = _datapoints[i].key_system;
                        // The separator has an empty Key and Counter. It takes up one worksheet
                        // row and is written like any other datapoint, so all its other cells hold
                        // whatever its default field values are.
                        DatapointFL05 _datapoint = new DatapointFL05();
                        _datapoint.Key = "";
                        _datapoint.Counter = "";
                        groupedDPFL05.Add(_datapoint);
                    }
                    // Each real datapoint follows any separator, so the row offsets below count
                    // separators too.
                    groupedDPFL05.Add(_datapoints[i]);
                }
                #endregion
                #region CellSystem
                // Loads the copied file, not the template, so the template stays unchanged.
                Workbook workbook = new Workbook();
                workbook.LoadFromFile(destinationPath);
                // Looks up the sheet by the name from the last Sheet element. Every write below
                // goes to this sheet.
                Worksheet worksheet = workbook.Worksheets[sheetname];
                // System cells get one value each from _asp, even when _asp stands for the whole
                // project. They are written before the datapoint rows.
                foreach (XElement item_System in _template.xelement.Elements("System"))
                {
                    //Loop CellSystem
                    foreach (XElement item_CellSystem in item_System.Elements("CellSystem"))
                    {
                        // Val holds full cell addresses, comma separated, such as "B2, D2". Each
                        // one receives the same value.
                        string valKeys = item_CellSystem.Attribute("Val").Value;
                        string valCell = "";
                        // The Name decides which _asp property fills the cells.
                        switch (item_CellSystem.Attribute("Name").Value)
                        {
                            case "KEY_ASP_NAME":
                                valCell = _asp.KEY_ASP_NAME;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                valCell = _asp.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_PROPERTY":
                                valCell = _asp.KEY_PROPERTY;
                                break;
                            case "KEY_BUILDING":
                                valCell = _asp.KEY_BUILDING;
                                break;
                            case "KEY_ASP":
                                valCell = _asp.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                valCell = _asp.KEY_CPU;
                                break;
                            case "R1":
                                valCell = _asp.R1;
                                break;
                            case "R2":
                                valCell = _asp.R2;
                                break;
                            case "R3":
                                valCell = _asp.R3;
                                break;
                            case "R4":
                                valCell = _asp.R4;
                                break;
                            case "R5":
                                valCell = _asp.R5;
                                break;
                            case "R6":
                                valCell = _asp.R6;
                                break;
                            case "R7":
                                valCell = _asp.R7;
                                break;
                            case "R8":
                                valCell = _asp.R8;
                                break;
                            case "R9":
                                valCell = _asp.R9;
                                break;
                            case "R10":
                                valCell = _asp.R10;
                                break;
                            case "R11":
                                valCell = _asp.R11;
                                break;
                            case "R12":
                                valCell = _asp.R12;
                                break;
                            case "R13":
                                valCell = _asp.R13;
                                break;
                            case "R14":
                                valCell = _asp.R14;
                                break;
                            case "R15":
                                valCell = _asp.R15;
                                break;
                            case "R16":
                                valCell = _asp.R16;
                                break;
                            case "R17":
                                valCell = _asp.R17;
                                break;
                            case "R18":
                                valCell = _asp.R18;
                                break;
                            case "R19":
                                valCell = _asp.R19;
                                break;
                            case "KEY_INSTALLATION":
                                valCell = _asp.KEY_INSTALLATION;
                                break;
                            case "KEY_ASPISP_GENERATED":
                                valCell = _asp.key_asp_generated;
                                break;
                            // An unknown Name writes the text "nD" into the cells instead of
                            // leaving them empty.
                            default:
                                valCell = "nD";
                                break;
                        }
                        // A Val of zero or one character writes nothing. A full address such as
                        // "B2" needs at least two characters.
                        if (valKeys.Length > 1)//0 == error
                        {
                            // Spaces are removed before splitting. For example, "B2, D2" becomes
                            // "B2,D2", which splits into "D2" and "B2" after Reverse. The reversed
                            // order only changes which cell is written first, since all get the
                            // same text.
                            valKeys = valKeys.Replace(" ", string.Empty);
                            List<string> key = valKeys.Split(',').Reverse().ToList();
                            for (int i_Key = 0; i_Key < key.Count(); i_Key++)
                            {
                                // Replaces the cell's content with plain text, so a number also
                                // ends up stored as a string.
                                worksheet.Range[key[i_Key]].RichText.Text = valCell;
                            }
                        }

                    }
                }
                #endregion
                #region CellRow
                // Each Row element is one block of columns, written from its own start row for all
                // entries in the row list. Two Row elements give two such blocks.
                foreach (XElement item_Row in _template.xelement.Elements("Row"))
                {
                    // Val must be an integer. Otherwise Convert throws and the outer catch shows
                    // the error.
                    var startRow = Convert.ToInt32(item_Row.Attribute("Val").Value);
                    // One worksheet row per entry in groupedDPFL05, including separators, so row
                    // i_Row lands at startRow + i_Row.
                    for (int i_Row = 0; i_Row < groupedDPFL05.Count; i_Row++)
                    {
                        //Loop CellValue
                        foreach (XElement item_CellValue in item_Row.Elements("CellValue"))
                        {
                            // Val lists column letters only, such as "C, E". The row number is
                            // appended per datapoint.
                            string valKeys = item_CellValue.Attribute("Val").Value;
                            // For example, startRow 5 and i_Row 2 give "7", so column C writes to
                            // C7.
                            string valrows = (i_Row + startRow).ToString();
                            string valCell = "";
                            string valStyle = "";
                            string nameKey = item_CellValue.Attribute("Name").Value;
                            // The separator entries come through here as well, so their fields are
                            // read like those of any datapoint.
                            var dftDatapoint = groupedDPFL05[i_Row];
                            switch (nameKey)
                            {
                                case "KEY_ASP_NAME":
                                    valCell = dftDatapoint.keyValues.KEY_ASP_NAME;
                                    break;
                                case "KEY_ASP_DESCRIPTION":
                                    valCell = dftDatapoint.keyValues.KEY_ASP_DESCRIPTION;
                                    break;
                                case "KEY_PROPERTY":
                                    valCell = dftDatapoint.keyValues.KEY_PROPERTY;
                                    break;
                                case "KEY_BUILDING":
                                    valCell = dftDatapoint.keyValues.KEY_BUILDING;
                                    break;
                                case "KEY_ASP":
                                    valCell = dftDatapoint.keyValues.KEY_ASP;
                                    break;
                                case "KEY_CPU":
                                    valCell = dftDatapoint.keyValues.KEY_CPU;
                                    break;
                                case "KEY_INSTALLATION":
                                    valCell = dftDatapoint.keyValues.KEY_INSTALLATION;
                                    break;
                                case "KEY_ASPISP_GENERATED":
                                    valCell = dftDatapoint.key_asp;
                                    break;
                                case "KEY_SYSTEM_NAME":
                                    valCell = dftDatapoint.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    valCell = dftDatapoint.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "KEY_ASSEMBLY":
                                    valCell = dftDatapoint.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_SYSTEM":
                                    valCell = dftDatapoint.keyValues.KEY_SYSTEM;
                                    break;
                                case "KEY_TYP":
                                    valCell = dftDatapoint.keyValues.KEY_TYP;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    valCell = dftDatapoint.key_system;
                                    break;
                                case "KEY_PAGE_NAME":
                                    valCell = dftDatapoint.keyValues.KEY_PAGE_NAME;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    valCell = dftDatapoint.keyValues.KEY_PAGE_DESCRIPTION;
                                    break;
                                // Writes the component sign directly followed by its count, with
                                // no separator. For example, "M" and "3" give "M3".
                                // DATAPOINT_KEYCOUNTER below joins Key and Counter the same way.
                                case "COMPONENT_KEYCOUNTER":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_SIGN + dftDatapoint.keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "COMPONENT_KEY":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "COMPONENT_LEVEL":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "COMPONENT_ROOM":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_SEGMENT":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "COMPONENT_MARK":
                                    valCell = dftDatapoint.keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "KEY_COMPONENT":
                                    valCell = dftDatapoint.key_component;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    valCell = dftDatapoint.key_component_label;
                                    break;
                                case "KEY_COMPONENT_++":
                                    // The "++" columns put the key and its label on two lines of
                                    // one cell, joined by a newline.
                                    valCell = dftDatapoint.key_component + "\n" + dftDatapoint.key_component_label;
                                    break;
                                case "DATAPOINT_KEYCOUNTER":
                                    valCell = dftDatapoint.Key + dftDatapoint.Counter;
                                    break;
                                case "DATAPOINT_KEY":
                                    valCell = dftDatapoint.Key;
                                    break;
                                case "DATAPOINT_TYPE":
                                    valCell = dftDatapoint.Type;
                                    break;
                                case "DATAPOINT_COMMUNICATION":
                                    valCell = dftDatapoint.Communication;
                                    break;
                                case "DATAPOINT_FUNCTION":
                                    valCell = dftDatapoint.Function;
                                    break;
                                case "DATAPOINT_FUNCTIONSHORT":
                                    valCell = dftDatapoint.FunctionShort;
                                    break;
                                case "DATAPOINT_FUNCTIONLONG":
                                    valCell = dftDatapoint.FunctionLong;
                                    break;
                                case "DATAPOINT_LVB":
                                    valCell = dftDatapoint.LVB;
                                    break;
                                case "DATAPOINT_SIGNAL":
                                    valCell = dftDatapoint.Signal;
                                    break;
                                case "DATAPOINT_FUNCTION_SOURCE":
                                    valCell = dftDatapoint.Function_Source;
                                    break;
                                case "DATAPOINT_FUNCTION_NAME":
                                    valCell = dftDatapoint.Function_Name;
                                    break;
                                case "DATAPOINT_FUNCTION_NOTE":
                                    valCell = dftDatapoint.Function_Note;
                                    break;
                                case "DATAPOINT_NOTE":
                                    valCell = dftDatapoint.Note;
                                    break;
                                case "DATAPOINT_COMMENT":
                                    valCell = dftDatapoint.Comment;
                                    break;
                                case "DATAPOINT_MARK":
                                    valCell = dftDatapoint.Mark;
                                    break;
                                case "KEY_DATAPOINT":
                                    valCell = dftDatapoint.key_datapoint;
                                    break;
                                case "KEY_DATAPOINT_LABEL":
                                    valCell = dftDatapoint.key_datapoint_label;
                                    break;
                                case "KEY_DATAPOINT_++":
                                    valCell = dftDatapoint.key_datapoint + "\n" + dftDatapoint.key_datapoint_label;
                                    break;
                                case "DATAPOINT_VDI_1_1":
                                    valCell = dftDatapoint.VDI_1_1;
                                    break;
                                case "DATAPOINT_VDI_1_2":
                                    valCell = dftDatapoint.VDI_1_2;
                                    break;
                                case "DATAPOINT_VDI_1_3":
                                    valCell = dftDatapoint.VDI_1_3;
                                    break;
                                case "DATAPOINT_VDI_1_4":
                                    valCell = dftDatapoint.VDI_1_4;
                                    break;
                                case "DATAPOINT_VDI_1_5":
                                    valCell = dftDatapoint.VDI_1_5;
                                    break;
                                case "DATAPOINT_VDI_2_1":
                                    valCell = dftDatapoint.VDI_2_1;
                                    break;
                                case "DATAPOINT_VDI_2_2":
                                    valCell = dftDatapoint.VDI_2_2;
                                    break;
                                case "DATAPOINT_VDI_2_3":
                                    valCell = dftDatapoint.VDI_2_3;
                                    break;
                                case "DATAPOINT_VDI_2_4":
                                    valCell = dftDatapoint.VDI_2_4;
                                    break;
                                case "DATAPOINT_VDI_2_5":
                                    valCell = dftDatapoint.VDI_2_5;
                                    break;
                                case "DATAPOINT_VDI_3_1":
                                    valCell = dftDatapoint.VDI_3_1;
                                    break;
                                case "DATAPOINT_VDI_3_2":
                                    valCell = dftDatapoint.VDI_3_2;
                                    break;
                                case "DATAPOINT_VDI_3_3":
                                    valCell = dftDatapoint.VDI_3_3;
                                    break;
                                case "DATAPOINT_VDI_3_4":
                                    valCell = dftDatapoint.VDI_3_4;
                                    break;
                                case "DATAPOINT_VDI_3_5":
                                    valCell = dftDatapoint.VDI_3_5;
                                    break;
                                case "DATAPOINT_VDI_3_6":
                                    valCell = dftDatapoint.VDI_3_6;
                                    break;
                                case "DATAPOINT_VDI_4_1":
                                    valCell = dftDatapoint.VDI_4_1;
                                    break;
                                case "DATAPOINT_VDI_4_2":
                                    valCell = dftDatapoint.VDI_4_2;
                                    break;
                                case "DATAPOINT_VDI_4_3":
                                    valCell = dftDatapoint.VDI_4_3;
                                    break;
                                case "DATAPOINT_VDI_4_4":
                                    valCell = dftDatapoint.VDI_4_4;
                                    break;
                                case "DATAPOINT_VDI_4_5":
                                    valCell = dftDatapoint.VDI_4_5;
                                    break;
                                case "DATAPOINT_VDI_5_1":
                                    valCell = dftDatapoint.VDI_5_1;
                                    break;
                                case "DATAPOINT_VDI_5_2":
                                    valCell = dftDatapoint.VDI_5_2;
                                    break;
                                case "DATAPOINT_VDI_5_3":
                                    valCell = dftDatapoint.VDI_5_3;
                                    break;
                                case "DATAPOINT_VDI_5_4":
                                    valCell = dftDatapoint.VDI_5_4;
                                    break;
                                case "DATAPOINT_VDI_5_5":
                                    valCell = dftDatapoint.VDI_5_5;
                                    break;
                                case "DATAPOINT_VDI_5_6":
                                    valCell = dftDatapoint.VDI_5_6;
                                    break;
                                case "DATAPOINT_VDI_5_7":
                                    valCell = dftDatapoint.VDI_5_7;
                                    break;
                                case "DATAPOINT_VDI_5_8":
                                    valCell = dftDatapoint.VDI_5_8;
                                    break;
                                case "DATAPOINT_VDI_6_1":
                                    valCell = dftDatapoint.VDI_6_1;
                                    break;
                                case "DATAPOINT_VDI_6_2":
                                    valCell = dftDatapoint.VDI_6_2;
                                    break;
                                case "DATAPOINT_VDI_6_3":
                                    valCell = dftDatapoint.VDI_6_3;
                                    break;
                                case "DATAPOINT_VDI_6_4":
                                    valCell = dftDatapoint.VDI_6_4;
                                    break;
                                case "DATAPOINT_VDI_6_5":
                                    valCell = dftDatapoint.VDI_6_5;
                                    break;
                                case "DATAPOINT_VDI_6_6":
                                    valCell = dftDatapoint.VDI_6_6;
                                    break;
                                case "DATAPOINT_VDI_6_7":
                                    valCell = dftDatapoint.VDI_6_7;
                                    break;
                                case "DATAPOINT_VDI_6_8":
                                    valCell = dftDatapoint.VDI_6_8;
                                    break;
                                case "DATAPOINT_VDI_6_9":
                                    valCell = dftDatapoint.VDI_6_9;
                                    break;
                                case "DATAPOINT_VDI_6_10":
                                    valCell = dftDatapoint.VDI_6_10;
                                    break;
                                case "DATAPOINT_VDI_6_11":
                                    valCell = dftDatapoint.VDI_6_11;
                                    break;
                                case "DATAPOINT_VDI_6_12":
                                    valCell = dftDatapoint.VDI_6_12;
                                    break;
                                case "DATAPOINT_VDI_6_13":
                                    valCell = dftDatapoint.VDI_6_13;
                                    break;
                                case "DATAPOINT_VDI_7_1":
                                    valCell = dftDatapoint.VDI_7_1;
                                    break;
                                case "DATAPOINT_VDI_7_2":
                                    valCell = dftDatapoint.VDI_7_2;
                                    break;
                                case "DATAPOINT_VDI_7_3":
                                    valCell = dftDatapoint.VDI_7_3;
                                    break;
                                case "DATAPOINT_VDI_7_4":
                                    valCell = dftDatapoint.VDI_7_4;
                                    break;
                                case "DATAPOINT_VDI_8_1":
                                    valCell = dftDatapoint.VDI_8_1;
                                    break;
                                case "DATAPOINT_VDI_8_2":
                                    valCell = dftDatapoint.VDI_8_2;
                                    break;
                                case "DATAPOINT_VDI_8_3":
                                    valCell = dftDatapoint.VDI_8_3;
                                    break;
                                case "DATAPOINT_VDI_8_4":
                                    valCell = dftDatapoint.VDI_8_4;
                                    break;
                                case "DATAPOINT_VDI_WARNING":
                                    valCell = dftDatapoint.VDI_Warning;
                                    break;
                                case "DATAPOINT_VDI_NOTE":
                                    valCell = dftDatapoint.VDI_Note;
                                    break;
                                // As with the system cells, an unknown column Name writes "nD"
                                // into every data row.
                                default:
                                    valCell = "nD";
                                    break;
                            }
                            // An empty Val skips the column. A one-letter column such as "C" is
                            // valid here, unlike in the system cells, which need at least two
                            // characters.
                            if (valKeys.Length > 0)//0 == error
                            {
                                valKeys = valKeys.Replace(" ", string.Empty);
                                // Spaces are removed and the columns are reversed. For example,
                                // Val "C, AB" with startRow 4 at i_Row 0 writes AB4 first and then
                                // C4, both with the same text and styling.
                                List<string> loop_keys = valKeys.Split(',').Reverse().ToList();
                                for (int i_keys = 0; i_keys < loop_keys.Count(); i_keys++)
                                {
                                    // The regex only requires one uppercase letter anywhere in the
                                    // entry. Lowercase-only entries such as "c" are skipped
                                    // without a message, while "C" and "AB" pass.
                                    if (Regex.IsMatch(loop_keys[i_keys], "[A-Z]"))
                                    {
                                        // The cell text is replaced first, then the mark styling
                                        // is applied to the same cell.
                                        worksheet.Range[loop_keys[i_keys] + valrows].RichText.Text = valCell;
                                        // Strikethrough is only switched on, never off. Any other
                                        // style leaves the template's font setting as it was.
                                        if (dftDatapoint.mark_style == "strikethrough") {
                                            worksheet.Range[loop_keys[i_keys] + valrows].Style.Font.IsStrikethrough = true;
                                        }
                                        // Datapoints that went through the mark loop always have a
                                        // fill, transparent by default, so the cell fill is set
                                        // from its alpha, red, green and blue values. The default
                                        // therefore gives alpha 0. Separators get a fill only if
                                        // their default field holds a value.
                                        if (dftDatapoint.mark_excel_fill != null) {
                                            worksheet.Range[loop_keys[i_keys] + valrows].Style.Color =
                                                System.Drawing.Color.FromArgb(dftDatapoint.mark_excel_fill.Value.A,
                                                                                dftDatapoint.mark_excel_fill.Value.R,
                                                                                dftDatapoint.mark_excel_fill.Value.G,dftDatapoint.mark_excel_fill.Value.B);
                                        }
                                        // The text colour is taken from the Excel stroke. Unstyled
                                        // datapoints have black text because of the defaults set
                                        // in the mark loop.
                                        if (dftDatapoint.mark_excel_stroke != null) {
                                            worksheet.Range[loop_keys[i_keys] + valrows].Style.Font.Color =
                                                System.Drawing.Color.FromArgb(dftDatapoint.mark_excel_stroke.Value.A,
                                                                                dftDatapoint.mark_excel_stroke.Value.R,
                                                                                dftDatapoint.mark_excel_stroke.Value.G,dftDatapoint.mark_excel_stroke.Value.B);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                #region export
                // Recalculates every formula in the workbook, so formulas that use the written
                // cells hold up-to-date results in the saved file.
                workbook.CalculateAllValue();
                // .xlsm files are saved with an explicit 2013 file format. Other extensions use
                // Spire's single-argument overload. Both write over the copied file at
                // destinationPath.
                if (extension == ".xlsm")
                {
                    workbook.SaveToFile(destinationPath, FileFormat.Version2013);
                }
                else
                {
                    workbook.SaveToFile(destinationPath);
                }
                // Opening happens only after the save, so the shell gets the finished file.
                if (_openFile)
                {
                    try
                    {
                        // UseShellExecute lets the operating system pick the program registered
                        // for the file's extension.
                        Process.Start(new ProcessStartInfo(destinationPath)
                        {
                            UseShellExecute = true
                        });
                    }
                    catch (Win32Exception)//User did not select an application
                    { }
                }
                #endregion
                // Forces a full garbage collection once the workbook and the row lists are no
                // longer needed.
                GC.Collect();
            }
            catch (Exception e)
            {
                // Clears any cursor override still set on the mouse, so the error box is not shown
                // with it. The error text is the full exception, stack trace included.
                System.Windows.Input.Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), e.ToString(),
                    XMessageBoxType.Error);
                return;
            }
        }
    }
}
