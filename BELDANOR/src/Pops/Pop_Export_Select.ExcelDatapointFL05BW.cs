/*
 * Exports the datapoints of one ASP, or of every ASP in `project` when the given ASP's Type is
 * "Project", into a copy of an Excel template described by a Template's XML element. The template
 * file and target sheet come from the File and Sheet elements, and the template is copied to the
 * output path. Each datapoint then gets mark colours and a mark style, is optionally filtered by
 * CellFilter values and is sorted; when no filter is active, a blank entry is inserted at each
 * change of key_system. Spire.Xls writes ASP values into the cells named by System/CellSystem
 * elements, and one sheet row per entry into the columns named by Row/CellValue elements. The
 * workbook is then recalculated, saved over the copy and optionally opened with the shell, and any
 * exception is reported in an error message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BELDANOR.Classes;


namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
    {     

      
        #region Export_ExcelDatapointFL05BW
        /// <summary>
        /// Generiert eine Excel-DatapointFL05-Datei basierend auf einem angegebenen Template.
        /// </summary>
        public void Export_ExcelDatapointFL05BW(
            Template _template,
            string _path,
            Classes.ExcelASP _asp,
            bool _openFile
        )
        {
            // Every step below runs inside this try, so a missing attribute, a bad row number or a
            // Spire.Xls error ends the export in the catch block at the bottom. Once the template
            // has been copied, a failure leaves that partly written copy at the output path.
            try
            {
                // Stays empty when the template has no File element. File.Exists("") is false, so
                // that case ends in the silent return further down.
                string fileTemplate_inclPath = "";

                TreeNodeExport node = new TreeNodeExport(
                    name: "ExcelFL05BW",
                    path: _template.xelement.Attribute("Name").Value,
                    type: "ExcelFL05BW",
                    element: null,
                    isEnabled: false);

                // Suche Template
                foreach (var item in _template.xelement.Elements("File"))
                {
                    // Each File element overwrites the previous value, so only the last one
                    // counts. Its Val is appended directly to pathsource with no separator added,
                    // so pathsource must already end with one, or Val must start with one.
                    fileTemplate_inclPath = pathsource + item.Attribute("Val").Value;
                }

                // Returns without any message when the template file cannot be found, so the
                // caller gets no sign that nothing was written.
                if (!File.Exists(fileTemplate_inclPath))
                    return;

                var sheet = "";
                // The extension is taken from the template, so the output keeps the template's
                // format. It also chooses the save format at the end: ".xlsm" is handled
                // separately there.
                var extension = Path.GetExtension(fileTemplate_inclPath);

                // Plain string concatenation: with _path "C:\Out\", namegenerated "Plant1" and
                // extension ".xlsx" the result is "C:\Out\Plant1.xlsx". _path therefore needs its
                // trailing separator. If a file with this name already exists, the user is asked
                // to confirm, and any answer other than Yes ends the export before anything is
                // touched.
                string outputFilePath = _path + _template.namegenerated + extension;

                // Überschreiben?
                if (File.Exists(outputFilePath) && StyleMessageBox.XMessageBox.Show(
                    caption: if_languageConverter.ConvertInCode("LANG.IC.Warning"),
                    text: $"{if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ")}\n{outputFilePath}",
                    type: StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    return;

                // This point is reached only when the output file does not exist or the user
                // agreed to replace it. As with File, only the last Sheet element's Val is kept,
                // and that value is the name used later to select the worksheet.
                foreach (var item in _template.xelement.Elements("Sheet"))
                {
                    sheet = item.Attribute("Val").Value;
                }

                foreach (var item in _template.xelement.Elements("Filter"))
                {
                    var elementFilter = item.Attribute("Val").Value;
                }

                // File.Copy without an overwrite flag throws when the target exists. The confirmed
                // old file is therefore deleted first.
                if (File.Exists(outputFilePath))
                    File.Delete(outputFilePath);

                // The output starts as an exact copy of the template. Spire.Xls later loads this
                // copy, fills it and saves it back to the same path, so formatting, formulas and
                // other sheets of the template are carried over.
                File.Copy(fileTemplate_inclPath, outputFilePath);

                // Flat list of every datapoint from every selected ASP. Filtering, sorting and
                // separator insertion all work on this list.
                var tmp_listDatapoint = new List<DatapointFL05>();

                var tmp_lExcelASP = new List<ExcelASP>();

                // With Type "Project" the datapoints of all ASPs in the `project` collection are
                // exported. Any other Type exports only the ASP that was passed in. The header
                // cells written further down still read from _asp alone in both cases.
                if (_asp.Type == "Project")
                {
                    tmp_lExcelASP.AddRange(project);
                }
                else
                {
                    tmp_lExcelASP.Add(_asp);
                }


                // Datapoints are collected in collection order (ASP, then component, then
                // datapoint), which decides the order among equal sort keys after the stable
                // OrderBy below.
                foreach (var tmp_excelAPS in tmp_lExcelASP)
                {
                    foreach (var _component in tmp_excelAPS.components)
                    {

                        // The component's mark style is looked up once per component by exact Name
                        // match. If several styles share a name, FirstOrDefault picks the first. A
                        // null result means the component has no known mark.
                        var tmp_mark = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                        foreach (var _datapoint in _component.datapoints05BW)
                        {
                            // Every datapoint is first reset to transparent fill, black stroke and
                            // style "none". A datapoint with neither a matching component mark nor
                            // its own mark therefore ends up with these defaults, not with
                            // whatever its fields held before.
                            _datapoint.mark_excel_fill = System.Windows.Media.Colors.Transparent;
                            _datapoint.mark_excel_stroke = System.Windows.Media.Colors.Black;

                            _datapoint.mark_fill = System.Windows.Media.Colors.Transparent;
                            _datapoint.mark_stroke = System.Windows.Media.Colors.Black;

                            _datapoint.mark_style = "none";

                            // The component's mark replaces the defaults for all of that
                            // component's datapoints.
                            if (tmp_mark != null)
                            {
                                _datapoint.mark_excel_fill = tmp_mark.Excel_Fill;
                                _datapoint.mark_excel_stroke = tmp_mark.Excel_Stroke;

                                _datapoint.mark_fill = tmp_mark.Fill;
                                _datapoint.mark_stroke = tmp_mark.Stroke;

                                _datapoint.mark_style = tmp_mark.Style;
                            }

                            // The datapoint's own mark is applied after the component's, so it
                            // wins. For example, if the component mark is "A" and the datapoint
                            // mark is "B", all five values come from style "B". If only the
                            // component has a known mark, that mark's values stay.
                            var tmp_markdp = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);

                            if (tmp_markdp != null)
                            {
                                _datapoint.mark_excel_fill = tmp_markdp.Excel_Fill;
                                _datapoint.mark_excel_stroke = tmp_markdp.Excel_Stroke;

                                _datapoint.mark_fill = tmp_markdp.Fill;
                                _datapoint.mark_stroke = tmp_markdp.Stroke;

                                _datapoint.mark_style = tmp_markdp.Style;
                            }


                            // Every datapoint of every selected component is collected here,
                            // whatever its mark. Marks affect only how a datapoint looks, not
                            // whether it is exported.
                            tmp_listDatapoint.Add(_datapoint);
                        }
                    }
                }

                // Collects the datapoints matched by CellFilter elements. It replaces the
                // collected list only if at least one filter was active.
                var TemplateSortedList = new List<DatapointFL05>();
                // Filter
                bool isFilterApplied = false;

                // Filters are stored on the same Row/CellValue elements that later define the
                // output columns. The CellValue Name decides which datapoint field a filter
                // compares against.
                foreach (var item in _template.xelement.Elements("Row"))
                {


                    // Durchsuche alle Zellen
                    foreach (var CellValueItem in item.Elements("CellValue"))
                    {
                        // A CellValue may carry several CellFilter elements. Each is handled on
                        // its own, so two filters on the same column match datapoints having
                        // either value.
                        foreach (var Filter in CellValueItem.Elements("CellFilter"))
                        {
                            // A CellFilter element with a non-empty Val switches the export to
                            // filtered mode; an empty Val means no filtering.
                            if (Filter.Attribute("Val").Value.Length > 0)
                            {
                                // This is set for any non-empty filter, including one whose column
                                // Name has no matching case below or whose case adds nothing. Such
                                // a filter turns off the "export everything" default but
                                // contributes no matches.
                                isFilterApplied = true;


                                // Each filter adds its matches to the result, so several filters
                                // form a union. A datapoint that matches two filters is written
                                // once.
                                switch (CellValueItem.Attribute("Name").Value)
                                {
                                    // Both sides are lowered with ToLower, so the match ignores
                                    // case but must otherwise be exact: filter "ahu" matches "AHU"
                                    // but not "AHU1". If a compared field is null, ToLower throws,
                                    // and the export ends in the catch block.
                                    case "KEY_SYSTEM_NAME":
                                        // The Val attribute is read again for every datapoint
                                        // inside the lambda. This gives the same result as the
                                        // outer check, because the element does not change during
                                        // the query.
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_LEVEL":
                                        // COMPONENT_LEVEL, like most COMPONENT_ and KEY_ names, is
                                        // compared with the matching field inside keyValues, not
                                        // with a property on the datapoint itself.
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_SYSTEM_DESCRIPTION":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_INSTALLATION":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_FUNCTIONLONG":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.FunctionLong.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_SYSTEM_GENERATED":
                                        // KEY_SYSTEM_GENERATED compares key_system, the same
                                        // property later used to place separators. A filter on it
                                        // therefore keeps only the named generated system.
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.key_system.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    // For COMPONENT_KEYCOUNTER, DATAPOINT_KEYCOUNTER,
                                    // KEY_COMPONENT, KEY_DATAPOINT, the _LABEL names and the "++"
                                    // names, a filter adds no datapoints. If such filters are the
                                    // only active ones, the filtered list is empty and no data
                                    // rows are written.
                                    case "COMPONENT_KEYCOUNTER":
                                        break;
                                    case "DATAPOINT_KEYCOUNTER":
                                        break;
                                    case "COMPONENT_KEY":
                                        // COMPONENT_KEY is compared with KEY_COMPONENT_SIGN, the
                                        // same field the row writer uses for this column name.
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_COMPONENT":
                                        break;
                                    case "DATAPOINT_KEY":
                                        // DATAPOINT_ names compare properties of the datapoint
                                        // itself, for example Key here, rather than its keyValues.
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Key.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_LVB":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.LVB.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_DATAPOINT":
                                        break;
                                    case "COMPONENT_FUNCTION":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_ENGRAVED":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_FUNCTION":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Function.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_FUNCTIONPLACE":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_COMMUNICATION":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Communication.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_FUNCTIONSHORT":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.FunctionShort.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_FUNCTION_NAME":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Function_Name.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_FUNCTION_NOTE":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Function_Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_TECHNICAL":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_COMPONENT_LABEL":
                                        break;
                                    case "KEY_DATAPOINT_LABEL":
                                        break;
                                    case "COMPONENT_SYMBOL":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_COMPONENT_++":
                                        break;
                                    case "DATAPOINT_SIGNAL":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Signal.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_DATAPOINT_++":
                                        break;
                                    case "COMPONENT_ROOM":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_MARK":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_TYPE":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Type.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_NOTE":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_SEGMENT":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_COMMENT":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Comment.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_ASSEMBLY":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_SYSTEM":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_TYP":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_FUNCTION_SOURCE":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Function_Source.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "DATAPOINT_MARK":
                                        TemplateSortedList.AddRange(tmp_listDatapoint.Where(x => x.Mark.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    // An unknown column name matches nothing, but isFilterApplied
                                    // has already been set for it above.
                                    default:
                                        break;
                                }
                            }
                        }
                    }


                }

                // Without any non-empty CellFilter element, every collected datapoint is exported.
                if (isFilterApplied == true)
                    tmp_listDatapoint = TemplateSortedList.Distinct().ToList();

                // The final order is by key_component, then by Type. OrderBy and ThenBy are
                // stable, so entries equal on both keys keep their collection order. This order is
                // the order of the rows in the sheet.
                tmp_listDatapoint = tmp_listDatapoint.OrderBy(s => s.key_component).ThenBy(s => s.Type).ToList();


                // Starts with the first entry's key_system, so no separator appears before the
                // first data row. For an empty list it stays "", and the loop below adds nothing.
                string system = "";

                if (tmp_listDatapoint.Count() > 0)
                {
                    system = tmp_listDatapoint[0].key_system;
                }

                List<DatapointFL05> tmp_listDatapointEnd = new List<DatapointFL05>();

                // Builds the list that is actually written. Each entry becomes one sheet row,
                // including any blank separator entries.
                for (int i = 0; i < tmp_listDatapoint.Count(); i++)
                {
                    // Separators are added only when no filter is active. Because the list is
                    // sorted by key_component, not key_system, a separator marks each change
                    // between neighbouring entries. For example, systems S1, S1, S2, S1 give S1,
                    // S1, blank, S2, blank, S1.
                    if (tmp_listDatapoint[i].key_system != system && isFilterApplied == false)
                    {
                        system = tmp_listDatapoint[i].key_system;

                        // The separator is a new DatapointFL05 with only Key and Counter set to
                        // "". It takes up one sheet row, and all its other fields keep the
                        // defaults of its constructor when the row writer reads them.
                        tmp_listDatapointEnd.Add(new DatapointFL05() { Key = "", Counter = "" });
                    }
                    // Every datapoint is added exactly once, in sorted order, whether or not a
                    // separator was placed before it.
                    tmp_listDatapointEnd.Add(tmp_listDatapoint[i]);
                }

                Spire.Xls.Workbook workbook = new Spire.Xls.Workbook();

                // Loads the copy made above, not the template, so the template file itself is
                // never modified.
                workbook.LoadFromFile(outputFilePath);

                // The worksheet is selected by the name from the last Sheet element. All cell
                // writes below go to this one sheet.
                Spire.Xls.Worksheet worksheet = workbook.Worksheets[sheet];

                // System elements describe header cells that hold ASP-level values. They are
                // filled once, from _asp, before any data rows are written.
                foreach (var System in _template.xelement.Elements("System"))
                {
                    // Durchsuche alle Zellen
                    foreach (var CellValueItem in System.Elements("CellSystem"))
                    {
                        // Val holds one or more absolute cell addresses separated by commas, such
                        // as "B2, F2". Every listed cell gets the same value.
                        var newText = CellValueItem.Attribute("Val").Value;
                        var value = "";


                        // The CellSystem Name selects which property of the passed ASP is written.
                        switch (CellValueItem.Attribute("Name").Value)
                        {
                            case "KEY_ASP_NAME":
                                value = _asp.KEY_ASP_NAME;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                value = _asp.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_PROPERTY":
                                value = _asp.KEY_PROPERTY;
                                break;
                            case "KEY_BUILDING":
                                value = _asp.KEY_BUILDING;
                                break;
                            case "KEY_ASP":
                                value = _asp.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                value = _asp.KEY_CPU;
                                break;
                            case "KEY_INSTALLATION":
                                value = _asp.KEY_INSTALLATION;
                                break;
                            // KEY_ASPISP_GENERATED maps to key_asp_generated on the ASP, while the
                            // same name in the row writer reads key_asp from the datapoint.
                            case "KEY_ASPISP_GENERATED":
                                value = _asp.key_asp_generated;
                                break;
                            // R1 to R19 are copied from the ASP property of the same name without
                            // any conversion.
                            case "R1":
                                value = _asp.R1;
                                break;
                            case "R2":
                                value = _asp.R2;
                                break;
                            case "R3":
                                value = _asp.R3;
                                break;
                            case "R4":
                                value = _asp.R4;
                                break;
                            case "R5":
                                value = _asp.R5;
                                break;
                            case "R6":
                                value = _asp.R6;
                                break;
                            case "R7":
                                value = _asp.R7;
                                break;
                            case "R8":
                                value = _asp.R8;
                                break;
                            case "R9":
                                value = _asp.R9;
                                break;
                            case "R10":
                                value = _asp.R10;
                                break;
                            case "R11":
                                value = _asp.R11;
                                break;
                            case "R12":
                                value = _asp.R12;
                                break;
                            case "R13":
                                value = _asp.R13;
                                break;
                            case "R14":
                                value = _asp.R14;
                                break;
                            case "R15":
                                value = _asp.R15;
                                break;
                            case "R16":
                                value = _asp.R16;
                                break;
                            case "R17":
                                value = _asp.R17;
                                break;
                            case "R18":
                                value = _asp.R18;
                                break;
                            case "R19":
                                value = _asp.R19;
                                break;
                            default:
                                // An unknown Name writes the literal text "nD" into the listed
                                // cells, which makes a misspelled name visible in the output.
                                value = "nD";
                                break;
                        }

                        // Requires at least two characters, so an empty Val or a one-character Val
                        // writes nothing. The row writer below accepts one character.
                        if (newText.Length > 1)
                        {
                            // Spaces are removed before splitting, so "B2, F2" and "B2,F2" give
                            // the same addresses.
                            newText = newText.Replace(" ", string.Empty);

                            // For example, "B2,F2" becomes ["F2", "B2"]. The reversal only changes
                            // the order in which the cells are written, and all of them receive
                            // the same value.
                            List<string> EmptyCells = newText.Split(',').ToList().AsEnumerable().Reverse().ToList<string>();

                            for (int i = 0; i < EmptyCells.Count(); i++)
                            {

                                // Each address is used as a Spire.Xls range, and its rich-text
                                // content is replaced with the value. No mark colours or styles
                                // are applied to header cells.
                                worksheet.Range[EmptyCells[i]].RichText.Text = value;
                            }
                        }


                    }
                }

                // Durchsuche alle Reihen im Template
                foreach (var item in _template.xelement.Elements("Row"))
                {
                    // Val is the sheet row that receives the first entry. Convert.ToInt32 throws
                    // on a non-numeric value, which ends the export in the catch block.
                    int Row = Convert.ToInt32(item.Attribute("Val").Value);
                    // Each Row element writes the whole entry list again from its own start row.
                    // Two Row elements therefore produce two blocks of data, each with its own
                    // columns.
                    for (int row = 0; row < tmp_listDatapointEnd.Count; row++)
                    {
                        // Durchsuche alle Zellen
                        foreach (var CellValueItem in item.Elements("CellValue"))
                        {
                            var newText = CellValueItem.Attribute("Val").Value;

                            // Sheet row of the current entry. With Val "5", the entry at index 2
                            // lands on row 7. Separator entries occupy rows in this count too.
                            int currRow = row + Row;

                            string CurrentRow = currRow.ToString();



                            var value = "";

                            // The CellValue Name selects which datapoint field is written into the
                            // columns listed in Val.
                            switch (CellValueItem.Attribute("Name").Value)
                            {
                                case "KEY_ASP_NAME":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_ASP_NAME;
                                    break;
                                case "KEY_ASP_DESCRIPTION":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_ASP_DESCRIPTION;
                                    break;
                                case "KEY_PROPERTY":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_PROPERTY;
                                    break;
                                case "KEY_BUILDING":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_BUILDING;
                                    break;
                                case "KEY_ASP":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_ASP;
                                    break;
                                case "KEY_CPU":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_CPU;
                                    break;
                                case "KEY_INSTALLATION":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_INSTALLATION;
                                    break;
                                case "KEY_ASPISP_GENERATED":
                                    // Unlike the header cells, which read key_asp_generated from
                                    // the ASP, this column reads key_asp from each datapoint.
                                    value = tmp_listDatapointEnd[row].key_asp;
                                    break;
                                case "KEY_SYSTEM_NAME":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "KEY_ASSEMBLY":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_SYSTEM":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_SYSTEM;
                                    break;
                                case "KEY_TYP":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_TYP;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    value = tmp_listDatapointEnd[row].key_system;
                                    break;
                                case "KEY_PAGE_NAME":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_PAGE_NAME;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_PAGE_DESCRIPTION;
                                    break;
                                case "COMPONENT_KEYCOUNTER":
                                    // Sign and count are joined with no separator, so sign "M" and
                                    // count "01" give "M01".
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_SIGN + tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "COMPONENT_KEY":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "COMPONENT_LEVEL":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "COMPONENT_ROOM":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_SEGMENT":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "COMPONENT_MARK":
                                    value = tmp_listDatapointEnd[row].keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "KEY_COMPONENT":
                                    value = tmp_listDatapointEnd[row].key_component;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    value = tmp_listDatapointEnd[row].key_component_label;
                                    break;
                                case "KEY_COMPONENT_++":
                                    // The "++" variants put the key and its label in one cell,
                                    // separated by a newline, so the cell shows two lines.
                                    value = tmp_listDatapointEnd[row].key_component + "\n" + tmp_listDatapointEnd[row].key_component_label;
                                    break;
                                case "DATAPOINT_KEYCOUNTER":
                                    // Key and Counter are joined directly. For a separator entry
                                    // both are "", so this column stays empty on that row.
                                    value = tmp_listDatapointEnd[row].Key + tmp_listDatapointEnd[row].Counter;
                                    break;
                                case "DATAPOINT_KEY":
                                    value = tmp_listDatapointEnd[row].Key;
                                    break;
                                case "DATAPOINT_TYPE":
                                    value = tmp_listDatapointEnd[row].Type;
                                    break;
                                case "DATAPOINT_COMMUNICATION":
                                    value = tmp_listDatapointEnd[row].Communication;
                                    break;
                                case "DATAPOINT_FUNCTION":
                                    value = tmp_listDatapointEnd[row].Function;
                                    break;
                                case "DATAPOINT_FUNCTIONSHORT":
                                    value = tmp_listDatapointEnd[row].FunctionShort;
                                    break;
                                case "DATAPOINT_FUNCTIONLONG":
                                    value = tmp_listDatapointEnd[row].FunctionLong;
                                    break;
                                case "DATAPOINT_LVB":
                                    value = tmp_listDatapointEnd[row].LVB;
                                    break;
                                case "DATAPOINT_SIGNAL":
                                    value = tmp_listDatapointEnd[row].Signal;
                                    break;
                                case "DATAPOINT_FUNCTION_SOURCE":
                                    value = tmp_listDatapointEnd[row].Function_Source;
                                    break;
                                case "DATAPOINT_FUNCTION_NAME":
                                    value = tmp_listDatapointEnd[row].Function_Name;
                                    break;
                                case "DATAPOINT_FUNCTION_NOTE":
                                    value = tmp_listDatapointEnd[row].Function_Note;
                                    break;
                                case "DATAPOINT_NOTE":
                                    value = tmp_listDatapointEnd[row].Note;
                                    break;
                                case "DATAPOINT_COMMENT":
                                    value = tmp_listDatapointEnd[row].Comment;
                                    break;
                                case "DATAPOINT_MARK":
                                    value = tmp_listDatapointEnd[row].Mark;
                                    break;
                                case "KEY_DATAPOINT":
                                    value = tmp_listDatapointEnd[row].key_datapoint;
                                    break;
                                case "KEY_DATAPOINT_LABEL":
                                    value = tmp_listDatapointEnd[row].key_datapoint_label;
                                    break;
                                case "KEY_DATAPOINT_++":
                                    value = tmp_listDatapointEnd[row].key_datapoint + "\n" + tmp_listDatapointEnd[row].key_datapoint_label;
                                    break;
                                case "DATAPOINT_VDI_1_1":
                                    // The DATAPOINT_VDI_ names copy the VDI property of the same
                                    // number straight into the cell. The case list is not in
                                    // numeric order, but each name maps only to its own property.
                                    value = tmp_listDatapointEnd[row].VDI_1_1;
                                    break;
                                case "DATAPOINT_VDI_1_2":
                                    value = tmp_listDatapointEnd[row].VDI_1_2;
                                    break;
                                case "DATAPOINT_VDI_1_3":
                                    value = tmp_listDatapointEnd[row].VDI_1_3;
                                    break;
                                case "DATAPOINT_VDI_1_4":
                                    value = tmp_listDatapointEnd[row].VDI_1_4;
                                    break;
                                case "DATAPOINT_VDI_1_5":
                                    value = tmp_listDatapointEnd[row].VDI_1_5;
                                    break;
                                case "DATAPOINT_VDI_2_1":
                                    value = tmp_listDatapointEnd[row].VDI_2_1;
                                    break;
                                case "DATAPOINT_VDI_2_2":
                                    value = tmp_listDatapointEnd[row].VDI_2_2;
                                    break;
                                case "DATAPOINT_VDI_2_3":
                                    value = tmp_listDatapointEnd[row].VDI_2_3;
                                    break;
                                case "DATAPOINT_VDI_2_4":
                                    value = tmp_listDatapointEnd[row].VDI_2_4;
                                    break;
                                case "DATAPOINT_VDI_2_5":
                                    value = tmp_listDatapointEnd[row].VDI_2_5;
                                    break;
                                case "DATAPOINT_VDI_3_1":
                                    value = tmp_listDatapointEnd[row].VDI_3_1;
                                    break;
                                case "DATAPOINT_VDI_3_2":
                                    value = tmp_listDatapointEnd[row].VDI_3_2;
                                    break;
                                case "DATAPOINT_VDI_3_3":
                                    value = tmp_listDatapointEnd[row].VDI_3_3;
                                    break;
                                case "DATAPOINT_VDI_3_4":
                                    value = tmp_listDatapointEnd[row].VDI_3_4;
                                    break;
                                case "DATAPOINT_VDI_3_5":
                                    value = tmp_listDatapointEnd[row].VDI_3_5;
                                    break;
                                case "DATAPOINT_VDI_3_6":
                                    value = tmp_listDatapointEnd[row].VDI_3_6;
                                    break;
                                case "DATAPOINT_VDI_4_1":
                                    value = tmp_listDatapointEnd[row].VDI_4_1;
                                    break;
                                case "DATAPOINT_VDI_4_2":
                                    value = tmp_listDatapointEnd[row].VDI_4_2;
                                    break;
                                case "DATAPOINT_VDI_4_3":
                                    value = tmp_listDatapointEnd[row].VDI_4_3;
                                    break;
                                case "DATAPOINT_VDI_4_4":
                                    value = tmp_listDatapointEnd[row].VDI_4_4;
                                    break;
                                case "DATAPOINT_VDI_4_5":
                                    value = tmp_listDatapointEnd[row].VDI_4_5;
                                    break;
                                case "DATAPOINT_VDI_5_1":
                                    value = tmp_listDatapointEnd[row].VDI_5_1;
                                    break;
                                case "DATAPOINT_VDI_5_2":
                                    value = tmp_listDatapointEnd[row].VDI_5_2;
                                    break;
                                case "DATAPOINT_VDI_5_3":
                                    value = tmp_listDatapointEnd[row].VDI_5_3;
                                    break;
                                case "DATAPOINT_VDI_5_4":
                                    value = tmp_listDatapointEnd[row].VDI_5_4;
                                    break;
                                case "DATAPOINT_VDI_5_5":
                                    value = tmp_listDatapointEnd[row].VDI_5_5;
                                    break;
                                case "DATAPOINT_VDI_5_6":
                                    value = tmp_listDatapointEnd[row].VDI_5_6;
                                    break;
                                case "DATAPOINT_VDI_5_7":
                                    value = tmp_listDatapointEnd[row].VDI_5_7;
                                    break;
                                case "DATAPOINT_VDI_5_8":
                                    value = tmp_listDatapointEnd[row].VDI_5_8;
                                    break;
                                case "DATAPOINT_VDI_6_1":
                                    value = tmp_listDatapointEnd[row].VDI_6_1;
                                    break;
                                case "DATAPOINT_VDI_6_2":
                                    value = tmp_listDatapointEnd[row].VDI_6_2;
                                    break;
                                case "DATAPOINT_VDI_6_3":
                                    value = tmp_listDatapointEnd[row].VDI_6_3;
                                    break;
                                case "DATAPOINT_VDI_6_4":
                                    value = tmp_listDatapointEnd[row].VDI_6_4;
                                    break;
                                case "DATAPOINT_VDI_6_5":
                                    value = tmp_listDatapointEnd[row].VDI_6_5;
                                    break;
                                case "DATAPOINT_VDI_6_6":
                                    value = tmp_listDatapointEnd[row].VDI_6_6;
                                    break;
                                case "DATAPOINT_VDI_6_7":
                                    value = tmp_listDatapointEnd[row].VDI_6_7;
                                    break;
                                case "DATAPOINT_VDI_6_8":
                                    value = tmp_listDatapointEnd[row].VDI_6_8;
                                    break;
                                case "DATAPOINT_VDI_6_9":
                                    value = tmp_listDatapointEnd[row].VDI_6_9;
                                    break;
                                case "DATAPOINT_VDI_6_10":
                                    value = tmp_listDatapointEnd[row].VDI_6_10;
                                    break;
                                case "DATAPOINT_VDI_6_11":
                                    value = tmp_listDatapointEnd[row].VDI_6_11;
                                    break;
                                case "DATAPOINT_VDI_6_12":
                                    value = tmp_listDatapointEnd[row].VDI_6_12;
                                    break;
                                case "DATAPOINT_VDI_6_13":
                                    value = tmp_listDatapointEnd[row].VDI_6_13;
                                    break;
                                case "DATAPOINT_VDI_7_1":
                                    value = tmp_listDatapointEnd[row].VDI_7_1;
                                    break;
                                case "DATAPOINT_VDI_7_2":
                                    value = tmp_listDatapointEnd[row].VDI_7_2;
                                    break;
                                case "DATAPOINT_VDI_7_3":
                                    value = tmp_listDatapointEnd[row].VDI_7_3;
                                    break;
                                case "DATAPOINT_VDI_7_4":
                                    value = tmp_listDatapointEnd[row].VDI_7_4;
                                    break;
                                case "DATAPOINT_VDI_8_1":
                                    value = tmp_listDatapointEnd[row].VDI_8_1;
                                    break;
                                case "DATAPOINT_VDI_8_2":
                                    value = tmp_listDatapointEnd[row].VDI_8_2;
                                    break;
                                case "DATAPOINT_VDI_8_3":
                                    value = tmp_listDatapointEnd[row].VDI_8_3;
                                    break;
                                case "DATAPOINT_VDI_8_4":
                                    value = tmp_listDatapointEnd[row].VDI_8_4;
                                    break;
                                case "DATAPOINT_VDI_1_6":
                                    value = tmp_listDatapointEnd[row].VDI_1_6;
                                    break;
                                case "DATAPOINT_VDI_1_7":
                                    value = tmp_listDatapointEnd[row].VDI_1_7;
                                    break;
                                case "DATAPOINT_VDI_1_8":
                                    value = tmp_listDatapointEnd[row].VDI_1_8;
                                    break;
                                case "DATAPOINT_VDI_1_9":
                                    value = tmp_listDatapointEnd[row].VDI_1_9;
                                    break;
                                case "DATAPOINT_VDI_1_10":
                                    value = tmp_listDatapointEnd[row].VDI_1_10;
                                    break;
                                case "DATAPOINT_VDI_1_11":
                                    value = tmp_listDatapointEnd[row].VDI_1_11;
                                    break;
                                case "DATAPOINT_VDI_3_7":
                                    value = tmp_listDatapointEnd[row].VDI_3_7;
                                    break;
                                case "DATAPOINT_VDI_3_8":
                                    value = tmp_listDatapointEnd[row].VDI_3_8;
                                    break;
                                case "DATAPOINT_VDI_3_9":
                                    value = tmp_listDatapointEnd[row].VDI_3_9;
                                    break;
                                case "DATAPOINT_VDI_3_10":
                                    value = tmp_listDatapointEnd[row].VDI_3_10;
                                    break;
                                case "DATAPOINT_VDI_3_11":
                                    value = tmp_listDatapointEnd[row].VDI_3_11;
                                    break;
                                case "DATAPOINT_VDI_3_12":
                                    value = tmp_listDatapointEnd[row].VDI_3_12;
                                    break;
                                case "DATAPOINT_VDI_6_14":
                                    value = tmp_listDatapointEnd[row].VDI_6_14;
                                    break;
                                case "DATAPOINT_VDI_6_15":
                                    value = tmp_listDatapointEnd[row].VDI_6_15;
                                    break;
                                case "DATAPOINT_VDI_6_16":
                                    value = tmp_listDatapointEnd[row].VDI_6_16;
                                    break;
                                case "DATAPOINT_VDI_6_17":
                                    value = tmp_listDatapointEnd[row].VDI_6_17;
                                    break;
                                case "DATAPOINT_VDI_6_18":
                                    value = tmp_listDatapointEnd[row].VDI_6_18;
                                    break;
                                case "DATAPOINT_VDI_7_5":
                                    value = tmp_listDatapointEnd[row].VDI_7_5;
                                    break;
                                case "DATAPOINT_VDI_7_6":
                                    value = tmp_listDatapointEnd[row].VDI_7_6;
                                    break;
                                case "DATAPOINT_VDI_7_7":
                                    value = tmp_listDatapointEnd[row].VDI_7_7;
                                    break;
                                case "DATAPOINT_VDI_7_8":
                                    value = tmp_listDatapointEnd[row].VDI_7_8;
                                    break;
                                case "DATAPOINT_VDI_7_9":
                                    value = tmp_listDatapointEnd[row].VDI_7_9;
                                    break;
                                case "DATAPOINT_VDI_7_10":
                                    value = tmp_listDatapointEnd[row].VDI_7_10;
                                    break;
                                case "DATAPOINT_VDI_7_11":
                                    value = tmp_listDatapointEnd[row].VDI_7_11;
                                    break;
                                case "DATAPOINT_VDI_7_12":
                                    value = tmp_listDatapointEnd[row].VDI_7_12;
                                    break;
                                case "DATAPOINT_VDI_7_13":
                                    value = tmp_listDatapointEnd[row].VDI_7_13;
                                    break;
                                case "DATAPOINT_VDI_7_14":
                                    value = tmp_listDatapointEnd[row].VDI_7_14;
                                    break;
                                case "DATAPOINT_VDI_7_15":
                                    value = tmp_listDatapointEnd[row].VDI_7_15;
                                    break;
                                case "DATAPOINT_VDI_7_16":
                                    value = tmp_listDatapointEnd[row].VDI_7_16;
                                    break;
                                case "DATAPOINT_VDI_7_17":
                                    value = tmp_listDatapointEnd[row].VDI_7_17;
                                    break;
                                case "DATAPOINT_VDI_7_18":
                                    value = tmp_listDatapointEnd[row].VDI_7_18;
                                    break;
                                case "DATAPOINT_VDI_7_19":
                                    value = tmp_listDatapointEnd[row].VDI_7_19;
                                    break;
                                case "DATAPOINT_VDI_7_20":
                                    value = tmp_listDatapointEnd[row].VDI_7_20;
                                    break;
                                case "DATAPOINT_VDI_7_21":
                                    value = tmp_listDatapointEnd[row].VDI_7_21;
                                    break;
                                case "DATAPOINT_VDI_7_22":
                                    value = tmp_listDatapointEnd[row].VDI_7_22;
                                    break;
                                case "DATAPOINT_VDI_7_23":
                                    value = tmp_listDatapointEnd[row].VDI_7_23;
                                    break;
                                case "DATAPOINT_VDI_7_24":
                                    value = tmp_listDatapointEnd[row].VDI_7_24;
                                    break;
                                case "DATAPOINT_VDI_7_25":
                                    value = tmp_listDatapointEnd[row].VDI_7_25;
                                    break;
                                case "DATAPOINT_VDI_7_26":
                                    value = tmp_listDatapointEnd[row].VDI_7_26;
                                    break;
                                case "DATAPOINT_VDI_7_27":
                                    value = tmp_listDatapointEnd[row].VDI_7_27;
                                    break;
                                case "DATAPOINT_VDI_7_28":
                                    value = tmp_listDatapointEnd[row].VDI_7_28;
                                    break;
                                case "DATAPOINT_VDI_7_29":
                                    value = tmp_listDatapointEnd[row].VDI_7_29;
                                    break;
                                case "DATAPOINT_VDI_7_30":
                                    value = tmp_listDatapointEnd[row].VDI_7_30;
                                    break;
                                case "DATAPOINT_VDI_7_31":
                                    value = tmp_listDatapointEnd[row].VDI_7_31;
                                    break;
                                case "DATAPOINT_VDI_7_32":
                                    value = tmp_listDatapointEnd[row].VDI_7_32;
                                    break;
                                case "DATAPOINT_VDI_7_33":
                                    value = tmp_listDatapointEnd[row].VDI_7_33;
                                    break;
                                case "DATAPOINT_VDI_7_34":
                                    value = tmp_listDatapointEnd[row].VDI_7_34;
                                    break;
                                case "DATAPOINT_VDI_7_35":
                                    value = tmp_listDatapointEnd[row].VDI_7_35;
                                    break;
                                case "DATAPOINT_VDI_WARNING":
                                    value = tmp_listDatapointEnd[row].VDI_Warning;
                                    break;
                                case "DATAPOINT_VDI_NOTE":
                                    value = tmp_listDatapointEnd[row].VDI_Note;
                                    break;
                                default:
                                    // As for the header cells, an unknown Name writes "nD" into
                                    // every listed column of every row.
                                    value = "nD";
                                    break;
                            }

                            // Here a single character is enough, so a one-letter column such as
                            // "C" is accepted. The header check above requires more.
                            if (newText.Length > 0)
                            {
                                newText = newText.Replace(" ", string.Empty);

                                // Val lists column letters, such as "A, C", which becomes ["C",
                                // "A"]. The row number is appended to each entry when it is
                                // written.
                                List<string> EmptyCells = newText.Split(',').ToList().AsEnumerable().Reverse().ToList<string>();
                                for (int i = 0; i < EmptyCells.Count(); i++)
                                {
                                    // Only entries containing at least one uppercase letter are
                                    // written. "c" is skipped, while "C" is used. An entry that
                                    // already contains digits, such as "C5", still passes, and
                                    // with row 7 the target becomes "C57".
                                    if (System.Text.RegularExpressions.Regex.IsMatch(EmptyCells[i], "[A-Z]") == true)
                                    {
                                        // The address is column plus row number, for example "C"
                                        // and "7" give "C7". Value text, strikethrough, fill and
                                        // font colour all go to this same cell.
                                        worksheet.Range[EmptyCells[i] + CurrentRow].RichText.Text = value;

                                        // Strikethrough is set only for the exact, case-sensitive
                                        // style string "strikethrough". Other styles change only
                                        // the colours.
                                        if (tmp_listDatapointEnd[row].mark_style == "strikethrough")
                                            worksheet.Range[EmptyCells[i] + CurrentRow].Style.Font.IsStrikethrough = true;

                                        // The fill colour is a WPF colour and is rebuilt as a
                                        // System.Drawing colour from its A, R, G and B channels,
                                        // keeping transparency. The null check skips the fill when
                                        // a mark style supplied no Excel fill.
                                        if (tmp_listDatapointEnd[row].mark_excel_fill != null)
                                            worksheet.Range[EmptyCells[i] + CurrentRow].Style.Color = System.Drawing.Color.FromArgb(
                                                tmp_listDatapointEnd[row].mark_excel_fill.Value.A,
                                                tmp_listDatapointEnd[row].mark_excel_fill.Value.R,
                                                tmp_listDatapointEnd[row].mark_excel_fill.Value.G,
                                                tmp_listDatapointEnd[row].mark_excel_fill.Value.B
                                            );


                                        // The stroke colour becomes the cell's font colour by the
                                        // same channel-by-channel conversion. For collected
                                        // datapoints it is black unless a mark style set another
                                        // colour.
                                        if (tmp_listDatapointEnd[row].mark_excel_stroke != null)
                                            worksheet.Range[EmptyCells[i] + CurrentRow].Style.Font.Color = System.Drawing.Color.FromArgb(
                                                tmp_listDatapointEnd[row].mark_excel_stroke.Value.A,
                                                tmp_listDatapointEnd[row].mark_excel_stroke.Value.R,
                                                tmp_listDatapointEnd[row].mark_excel_stroke.Value.G,
                                                tmp_listDatapointEnd[row].mark_excel_stroke.Value.B
                                            );

                                    }
                                }
                            }


                        }
                    }



                }

                // Recalculates every formula in the workbook so that cells computed from the
                // written values hold current results in the saved file.
                workbook.CalculateAllValue();
                // A macro-enabled template is saved with an explicit Spire.Xls format. Every other
                // extension uses the single-argument SaveToFile, and in both cases the copy at
                // outputFilePath is overwritten.
                if (extension == ".xlsm")
                {
                    workbook.SaveToFile(outputFilePath, Spire.Xls.FileFormat.Version2013);
                }

                else
                {
                    workbook.SaveToFile(outputFilePath);
                }

                // Opening is optional and happens only after the file has been saved.
                if (_openFile == true)
                {
                    try
                    {
                        // UseShellExecute hands the path to the operating system shell, which
                        // opens the file with the program registered for its extension.
                        var tmp_p = new System.Diagnostics.Process();
                        tmp_p.StartInfo = new System.Diagnostics.ProcessStartInfo(outputFilePath)
                        { UseShellExecute = true };

                        // A Win32Exception from starting the process, for example when no program
                        // is registered for the extension, is ignored because the export itself
                        // already succeeded. Any other exception still reaches the outer catch.
                        tmp_p.Start();
                    }
                    catch (System.ComponentModel.Win32Exception Err2)
                    { }
                }
                // Forces a garbage collection once the workbook has been saved and, if requested,
                // opened.
                GC.Collect();

                
            }
            catch (Exception ex)
            {
                // Clears any cursor override before the dialog is shown, so the error dialog does
                // not appear under an overridden cursor.
                Mouse.OverrideCursor = null;
                // Shows the full exception text, including the stack trace, in an error dialog.
                // The method then returns normally, so the caller cannot tell from a return value
                // that the export failed.
                StyleMessageBox.XMessageBox.Show(caption: if_languageConverter.ConvertInCode("LANG.IC.Error"), text: ex.ToString(), type: StyleMessageBox.XMessageBoxType.Error);
            }
        }
        #endregion Export_ExcelDatapointFL05BW
    }

}
