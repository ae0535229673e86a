/*
 * Fills a copy of an Excel template workbook with datapoint data and saves it under the chosen
 * export path. The template XML names the source workbook, the worksheet, header cells that are
 * filled from one ExcelASP, and row cells that are filled once per datapoint. The export gathers
 * datapoints either from the given ASP or, for a Project, from every entry in the class's project
 * list. It then applies mark colours and styles from the global mark-style cache, may narrow the
 * datapoints with cell filters, sorts them and inserts blank separator rows between systems. Next
 * it writes the header cells and the data rows with their mark formatting, recalculates formulas,
 * saves the workbook and can open it in its associated application. Any exception in this flow
 * ends in an error message box and does not propagate to the caller.
 */
using MahApps.Metro.Controls;
using Spire.Doc.Documents;
using Spire.Doc;
using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Packaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Classes;
using System.Runtime.InteropServices.ComTypes;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Transactions;
using BELDANOR.StyleMessageBox;
using System.Drawing;
using Table = Spire.Doc.Table;
using Spire.Xls.Core.Spreadsheet.Collections;
using Color = System.Windows.Media.Color;
using DataTable = System.Data.DataTable;


namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Export_Select.xaml
    /// </summary>
    public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
    {

        /// <summary>
        /// Runs the whole export for one template. It returns without output when the source
        /// workbook named in the template does not exist or when the user declines to overwrite an
        /// existing target. _path is joined to the generated name by plain string concatenation, so
        /// it must already end with a directory separator if a folder is meant.
        /// </summary>
        public void Export_ExcelDatapointFL21(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            // Every step runs inside this try, including copying files, reading XML attributes and
            // accessing the workbook, so any failure reaches the error box below instead of the
            // caller.
            try
            {
                string woPath2 = "";
                TreeNodeExport Line = new TreeNodeExport(
                    "ExcelFL21",
                    _template.xelement.Attribute("Name").Value,
                    "ExcelFL21", null, false);

                // If there are several File elements, the last one wins, because each pass
                // overwrites woPath2. Its Val is appended to pathsource by plain concatenation.
                foreach (XElement woLoadSheetA in _template.xelement.Elements("File"))
                {

                    woPath2 = pathsource + woLoadSheetA.Attribute("Val").Value;

                }

                // A missing source workbook skips the whole export silently: no message is shown
                // and no file is written.
                if (System.IO.File.Exists(woPath2))
                {



                    string woSheetName2 = "";
                    string woSheetFormat2 = System.IO.Path.GetExtension(woPath2);
                    // The output keeps the source workbook's extension. For example, a source
                    // ending in .xlsm with namegenerated "Plant1" and _path "Exports\" gives
                    // "Exports\Plant1.xlsm".
                    string woSheetFile2 = _path + _template.namegenerated + woSheetFormat2;

                    if (File.Exists(woSheetFile2))
                    {
                        // The question is asked before any file is touched, so any answer other
                        // than Yes, including closing the dialog, cancels and leaves the existing
                        // file as it is.
                        if (XMessageBox.Show(
                            if_languageConverter.ConvertInCode("LANG.IC.Warning"),
                            if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + woSheetFile2,
                            XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes) return;
                    }


                    // As with File, the Val of the last Sheet element wins. That name later
                    // selects the worksheet that is filled in the copied workbook.
                    foreach (XElement woLoadSheetA in _template.xelement.Elements("Sheet"))
                    {
                        woSheetName2 = woLoadSheetA.Attribute("Val").Value;
                    }

                    foreach (XElement ell in _template.xelement.Elements("Filter"))
                    {
                        string xc = ell.Attribute("Val").Value;

                    }

                    // The delete is needed because File.Copy without an overwrite flag throws when
                    // the target exists. If another program locks the file, one of these two calls
                    // throws and the error box appears.
                    if (File.Exists(woSheetFile2)) File.Delete(woSheetFile2);
                    // The template workbook itself is never written to. All cell writes go to this
                    // copy, which is loaded from its path further down.
                    File.Copy(woPath2, woSheetFile2);

                    // ******************************  datapoints
                    List<Classes.DatapointFL21> datapoints = new List<Classes.DatapointFL21>();
                    // Holds the ASPs whose components supply the datapoints.
                    List<ExcelASP> projects = new List<ExcelASP>();

                    // A Project-type ASP exports all entries of the class's project list. Any
                    // other type exports only the ASP that was passed in.
                    if (_asp.Type == "Project")
                    {
                        projects.AddRange(project);
                    }
                    else
                    {
                        projects.Add(_asp);
                    }

                    // Datapoints are collected in ASP order, then component order, then their
                    // order on the component. The stable sort further down keeps this order among
                    // ties.
                    foreach (ExcelASP item in projects)
                    {
                        foreach (ExcelComponent _component in item.components)
                        {
                            // The component's mark style is looked up by name once per component
                            // and becomes the base style for each of its datapoints. The lookup
                            // yields null when no cached style has that name.
                            DropMarkStyleCache mark = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                            foreach (Classes.DatapointFL21 _datapoint in _component.datapoints21)
                            {
                                // Every export first resets the mark fields to transparent fill,
                                // black stroke and style "none". The fields live on the datapoint
                                // objects themselves, so without the reset they could keep values
                                // from an earlier export.
                                _datapoint.mark_excel_fill = System.Windows.Media.Colors.Transparent;
                                _datapoint.mark_excel_stroke = System.Windows.Media.Colors.Black;

                                _datapoint.mark_fill = System.Windows.Media.Colors.Transparent;
                                _datapoint.mark_stroke = System.Windows.Media.Colors.Black;

                                _datapoint.mark_style = "none";

                                // The component's mark, when found, replaces all five defaults.
                                if (mark != null)
                                {
                                    _datapoint.mark_excel_fill = mark.Excel_Fill;
                                    _datapoint.mark_excel_stroke = mark.Excel_Stroke;

                                    _datapoint.mark_fill = mark.Fill;
                                    _datapoint.mark_stroke = mark.Stroke;

                                    _datapoint.mark_style = mark.Style;
                                }
                                // A mark set on the datapoint itself is applied after the
                                // component mark and overrides all five fields. For example, a
                                // component mark with a red fill and a datapoint mark with a blue
                                // fill exports blue.
                                DropMarkStyleCache mark2 = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);
                                if (mark2 != null)
                                {
                                    _datapoint.mark_excel_fill = mark2.Excel_Fill;
                                    _datapoint.mark_excel_stroke = mark2.Excel_Stroke;

                                    _datapoint.mark_fill = mark2.Fill;
                                    _datapoint.mark_stroke = mark2.Stroke;

                                    _datapoint.mark_style = mark2.Style;
                                }


                                // This adds a reference to the same object, not a copy, so the
                                // mark fields set above remain on the component's datapoints after
                                // the export.
                                Classes.DatapointFL21 newdatapoint = _datapoint;
                                datapoints.Add(newdatapoint);
                            }
                        }
                    }

                    // ******************************  filter
                    List<Classes.DatapointFL21> filtered = new List<Classes.DatapointFL21>();
                    // Stays false when no CellFilter in the template has a value, in which case
                    // every gathered datapoint is exported.
                    bool hasFilter = false;

                    foreach (XElement ell in _template.xelement.Elements("Row"))
                    {
                        foreach (XElement e2 in ell.Elements("CellValue"))
                        {
                            foreach (XElement Filter in e2.Elements("CellFilter"))
                            {
                                // A CellFilter element with a non-empty Val switches filtering on;
                                // an empty Val means no filtering. If no filter then matches, the
                                // export has no data rows.
                                if (Filter.Attribute("Val").Value.Length > 0)
                                {
                                    // The flag is set before the cell name is resolved. A filter
                                    // on a cell name the switch below does not know therefore
                                    // switches filtering on while matching nothing, and if all
                                    // filters are like that, the export has no data rows.
                                    hasFilter = true;
                                    string cellname = e2.Attribute("Name").Value;
                                    Func<Classes.DatapointFL21, string> selector = null;

                                    // Only the key, component and datapoint fields listed here can
                                    // be filtered on. Cells such as KEY_ASP, the page keys and the
                                    // VDI fields fall through to the default and contribute
                                    // nothing.
                                    switch (cellname)
                                    {
                                        case "KEY_SYSTEM_NAME": selector = x => x.keyValues.KEY_SYSTEM_NAME; break;
                                        case "KEY_SYSTEM_DESCRIPTION": selector = x => x.keyValues.KEY_SYSTEM_DESCRIPTION; break;
                                        case "KEY_SYSTEM_GENERATED": selector = x => x.key_system; break;
                                        case "KEY_ASSEMBLY": selector = x => x.keyValues.KEY_ASSEMBLY; break;
                                        case "KEY_SYSTEM": selector = x => x.keyValues.KEY_SYSTEM; break;
                                        case "KEY_TYP": selector = x => x.keyValues.KEY_TYP; break;

                                        case "COMPONENT_KEY": selector = x => x.keyValues.KEY_COMPONENT_SIGN; break;
                                        case "COMPONENT_FUNCTION": selector = x => x.keyValues.KEY_COMPONENT_FUNCTION; break;
                                        case "COMPONENT_INSTALLATION": selector = x => x.keyValues.KEY_COMPONENT_INSTALLATION; break;
                                        case "COMPONENT_FUNCTIONPLACE": selector = x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE; break;
                                        case "COMPONENT_TECHNICAL": selector = x => x.keyValues.KEY_COMPONENT_TECHNICAL; break;
                                        case "COMPONENT_ENGRAVED": selector = x => x.keyValues.KEY_COMPONENT_ENGRAVED; break;
                                        case "COMPONENT_SYMBOL": selector = x => x.keyValues.KEY_COMPONENT_SYMBOL; break;
                                        case "COMPONENT_LEVEL": selector = x => x.keyValues.KEY_COMPONENT_LEVEL; break;
                                        case "COMPONENT_ROOM": selector = x => x.keyValues.KEY_COMPONENT_ROOM; break;
                                        case "COMPONENT_SEGMENT": selector = x => x.keyValues.KEY_COMPONENT_SEGMENT; break;
                                        case "COMPONENT_MARK": selector = x => x.keyValues.KEY_COMPONENT_MARK; break;

                                        case "DATAPOINT_KEY": selector = x => x.Key; break;
                                        case "DATAPOINT_TYPE": selector = x => x.Type; break;
                                        case "DATAPOINT_COMMUNICATION": selector = x => x.Communication; break;
                                        case "DATAPOINT_FUNCTION": selector = x => x.Function; break;
                                        case "DATAPOINT_FUNCTIONSHORT": selector = x => x.FunctionShort; break;
                                        case "DATAPOINT_FUNCTIONLONG": selector = x => x.FunctionLong; break;
                                        case "DATAPOINT_LVB": selector = x => x.LVB; break;
                                        case "DATAPOINT_SIGNAL": selector = x => x.Signal; break;
                                        case "DATAPOINT_FUNCTION_SOURCE": selector = x => x.Function_Source; break;
                                        case "DATAPOINT_FUNCTION_NAME": selector = x => x.Function_Name; break;
                                        case "DATAPOINT_FUNCTION_NOTE": selector = x => x.Function_Note; break;
                                        case "DATAPOINT_NOTE": selector = x => x.Note; break;
                                        case "DATAPOINT_COMMENT": selector = x => x.Comment; break;
                                        case "DATAPOINT_MARK": selector = x => x.Mark; break;

                                        default: selector = null; break;
                                    }

                                    if (selector != null)
                                    {
                                        // The filter compares values case-insensitively and
                                        // whole-value only. Filters on different cells are
                                        // combined as a union, and a datapoint that matches two
                                        // filters is added once. A null value in the selected
                                        // field throws on ToLower and ends in the error box.
                                        filtered.AddRange(datapoints.Where(x => !filtered.Contains(x) && selector(x).ToLower().Equals(Filter.Attribute("Val").Value.ToLower())).ToList());
                                    }
                                }
                            }
                        }
                    }

                    if (hasFilter)
                    {
                        // With filtering on, only the union collected above is exported, even when
                        // it is empty.
                        datapoints = filtered;
                    }

                    // Sorting happens after filtering, so filtered results are also ordered by
                    // component key and then by datapoint type. OrderBy and ThenBy are stable, so
                    // ties keep their gathered order.
                    datapoints = datapoints.OrderBy(s => s.key_component).ThenBy(s => s.Type).ToList();

                    string curSys = "";
                    // Starting curSys with the first datapoint's system keeps a separator from
                    // being placed above the very first row. An empty list leaves nlist empty, and
                    // no data rows are written.
                    if (datapoints.Count() > 0)
                    {
                        curSys = datapoints[0].key_system;
                    }
                    List<Classes.DatapointFL21> nlist = new List<Classes.DatapointFL21>();

                    for (int woPos = 0; woPos <= datapoints.Count() - 1; woPos++)
                    {
                        // Separators are only inserted for unfiltered exports. The list is sorted
                        // by component, not by system, so a system can come back later: systems A,
                        // A, B, A become A, A, blank, B, blank, A.
                        if (datapoints[woPos].key_system != curSys && !hasFilter)
                        {
                            curSys = datapoints[woPos].key_system;
                            // The separator is a new datapoint with an empty Key and Counter. It
                            // takes one sheet row like any other entry, and its remaining fields
                            // keep whatever the DatapointFL21 constructor sets.
                            Classes.DatapointFL21 separator = new Classes.DatapointFL21();
                            separator.Key = "";
                            separator.Counter = "";
                            nlist.Add(separator);
                        }

                        nlist.Add(datapoints[woPos]);

                    }

                    //******************************** END DATA SAMMELN*

                    Workbook wb = new Workbook();
                    // The workbook is loaded from the copied file only after all data is gathered.
                    // It therefore carries the template's existing content and formulas into the
                    // export.
                    wb.LoadFromFile(woSheetFile2);
                    // The worksheet is selected by the Sheet name from the template, and every
                    // cell write below goes to this one sheet.
                    Spire.Xls.Worksheet woSheet2 = wb.Worksheets[woSheetName2];

                    // *** FULL
                    foreach (XElement Line2 in _template.xelement.Elements("System"))
                    {
                        foreach (XElement e in Line2.Elements("CellSystem"))
                        {
                            // Val holds a comma-separated list of full cell addresses such as "B2,
                            // D2", and each listed cell receives the same header value.
                            string range = e.Attribute("Val").Value;
                            string s3 = "";
                            string cellname = e.Attribute("Name").Value;
                            range = e.Attribute("Val").Value;

                            // Header values always come from the ASP passed in, even in a Project
                            // export where the rows come from several ASPs.
                            switch (cellname)
                            {
                                case "KEY_ASP_NAME": s3 = _asp.KEY_ASP_NAME; break;
                                case "KEY_ASP_DESCRIPTION": s3 = _asp.KEY_ASP_DESCRIPTION; break;
                                case "KEY_PROPERTY": s3 = _asp.KEY_PROPERTY; break;
                                case "KEY_BUILDING": s3 = _asp.KEY_BUILDING; break;
                                case "KEY_ASP": s3 = _asp.KEY_ASP; break;
                                case "KEY_CPU": s3 = _asp.KEY_CPU; break;

                                case "R1": s3 = _asp.R1; break;
                                case "R2": s3 = _asp.R2; break;
                                case "R3": s3 = _asp.R3; break;
                                case "R4": s3 = _asp.R4; break;
                                case "R5": s3 = _asp.R5; break;
                                case "R6": s3 = _asp.R6; break;
                                case "R7": s3 = _asp.R7; break;
                                case "R8": s3 = _asp.R8; break;
                                case "R9": s3 = _asp.R9; break;
                                case "R10": s3 = _asp.R10; break;
                                case "R11": s3 = _asp.R11; break;
                                case "R12": s3 = _asp.R12; break;
                                case "R13": s3 = _asp.R13; break;
                                case "R14": s3 = _asp.R14; break;
                                case "R15": s3 = _asp.R15; break;
                                case "R16": s3 = _asp.R16; break;
                                case "R17": s3 = _asp.R17; break;
                                case "R18": s3 = _asp.R18; break;
                                case "R19": s3 = _asp.R19; break;

                                case "KEY_INSTALLATION": s3 = _asp.KEY_INSTALLATION; break;
                                case "KEY_ASPISP_GENERATED": s3 = _asp.key_asp_generated; break;
                                // Any name not listed here writes the literal text "nD" into its
                                // cells.
                                default: s3 = "nD"; break;
                            }
                            // Header ranges need more than one character, so an empty or
                            // single-character Val is skipped. Spaces are removed, so "B2, D2"
                            // splits into "B2" and "D2".
                            if (range.Length > 1)
                            {
                                range = range.Replace(" ", string.Empty);
                                // Reversing the list only changes the order of the writes; every
                                // listed cell ends up with the same text.
                                List<string> cells = (range.Split(',')).Reverse().ToList();
                                for (int zz = 0; zz < cells.Count; zz++)
                                {
                                    woSheet2.Range[cells[zz]].RichText.Text = s3;
                                }
                            }
                        }
                    }
                    // *** END FULL

                    foreach (XElement ell in _template.xelement.Elements("Row"))
                    {
                        // Val is the sheet row of the first list entry, and a non-numeric value
                        // throws here and ends in the error box. Each Row element writes the whole
                        // list again, starting at its own row.
                        int rowpos = Convert.ToInt32(ell.Attribute("Val").Value.ToString());

                        for (int woPos = 0; woPos <= nlist.Count - 1; woPos++)
                        {



                            Classes.DatapointFL21 itemdatapoint = nlist[woPos];
                            // Rows are consecutive, separators included. With start row 5, the
                            // first entry goes to row 5, a separator at index 2 takes row 7, and
                            // the next datapoint takes row 8.
                            int rowpos2 = woPos + rowpos;
                            string tar1 = rowpos2.ToString();


                            foreach (XElement e2 in ell.Elements("CellValue"))
                            {
                                // Here Val lists column letters only, such as "A, C". The row
                                // number is appended for each datapoint.
                                string range = e2.Attribute("Val").Value;
                                string targetcell = tar1;
                                string s3 = "";
                                string cellname = e2.Attribute("Name").Value;


                                switch (cellname)
                                {
                                    case "KEY_ASP_NAME": s3 = itemdatapoint.keyValues.KEY_ASP_NAME; break;
                                    case "KEY_ASP_DESCRIPTION": s3 = itemdatapoint.keyValues.KEY_ASP_DESCRIPTION; break;
                                    case "KEY_PROPERTY": s3 = itemdatapoint.keyValues.KEY_PROPERTY; break;
                                    case "KEY_BUILDING": s3 = itemdatapoint.keyValues.KEY_BUILDING; break;
                                    case "KEY_ASP": s3 = itemdatapoint.keyValues.KEY_ASP; break;
                                    case "KEY_CPU": s3 = itemdatapoint.keyValues.KEY_CPU; break;

                                    case "KEY_INSTALLATION": s3 = itemdatapoint.keyValues.KEY_INSTALLATION; break;

                                    case "KEY_ASPISP_GENERATED": s3 = itemdatapoint.key_asp; break;
                                    case "KEY_SYSTEM_NAME": s3 = itemdatapoint.system_name; break;
                                    case "KEY_SYSTEM_DESCRIPTION": s3 = itemdatapoint.system_description; break;
                                    case "KEY_ASSEMBLY": s3 = itemdatapoint.keyValues.KEY_ASSEMBLY; break;
                                    case "KEY_SYSTEM": s3 = itemdatapoint.keyValues.KEY_SYSTEM; break;
                                    case "KEY_TYP": s3 = itemdatapoint.keyValues.KEY_TYP; break;

                                    case "KEY_SYSTEM_GENERATED": s3 = itemdatapoint.key_system; break;

                                    case "KEY_PAGE_NAME": s3 = itemdatapoint.keyValues.KEY_PAGE_NAME; break;
                                    case "KEY_PAGE_DESCRIPTION": s3 = itemdatapoint.keyValues.KEY_PAGE_DESCRIPTION; break;

                                    // Sign and count are joined with no separator in between, and
                                    // a null part becomes empty in the string concatenation.
                                    case "COMPONENT_KEYCOUNTER": s3 = itemdatapoint.keyValues.KEY_COMPONENT_SIGN + itemdatapoint.keyValues.KEY_COMPONENT_COUNT; break;
                                    case "COMPONENT_KEY": s3 = itemdatapoint.keyValues.KEY_COMPONENT_SIGN; break;
                                    case "COMPONENT_FUNCTION": s3 = itemdatapoint.keyValues.KEY_COMPONENT_FUNCTION; break;
                                    case "COMPONENT_INSTALLATION": s3 = itemdatapoint.keyValues.KEY_COMPONENT_INSTALLATION; break;
                                    case "COMPONENT_FUNCTIONPLACE": s3 = itemdatapoint.keyValues.KEY_COMPONENT_FUNCTIONPLACE; break;
                                    case "COMPONENT_TECHNICAL": s3 = itemdatapoint.keyValues.KEY_COMPONENT_TECHNICAL; break;
                                    case "COMPONENT_ENGRAVED": s3 = itemdatapoint.keyValues.KEY_COMPONENT_ENGRAVED; break;
                                    case "COMPONENT_SYMBOL": s3 = itemdatapoint.keyValues.KEY_COMPONENT_SYMBOL; break;
                                    case "COMPONENT_LEVEL": s3 = itemdatapoint.keyValues.KEY_COMPONENT_LEVEL; break;
                                    case "COMPONENT_ROOM": s3 = itemdatapoint.keyValues.KEY_COMPONENT_ROOM; break;
                                    case "COMPONENT_SEGMENT": s3 = itemdatapoint.keyValues.KEY_COMPONENT_SEGMENT; break;
                                    case "COMPONENT_MARK": s3 = itemdatapoint.keyValues.KEY_COMPONENT_MARK; break;
                                    case "KEY_COMPONENT": s3 = itemdatapoint.key_component; break;
                                    case "KEY_COMPONENT_LABEL": s3 = itemdatapoint.key_component_label; break;
                                    // The ++ variants put the key and its label into one cell on
                                    // two lines, joined by a newline.
                                    case "KEY_COMPONENT_++": s3 = itemdatapoint.key_component + "\n" + itemdatapoint.key_component_label; break;

                                    case "DATAPOINT_KEYCOUNTER": s3 = itemdatapoint.Key + itemdatapoint.Counter; break;
                                    case "DATAPOINT_KEY": s3 = itemdatapoint.Key; break;
                                    case "DATAPOINT_TYPE": s3 = itemdatapoint.Type; break;
                                    case "DATAPOINT_COMMUNICATION": s3 = itemdatapoint.Communication; break;
                                    case "DATAPOINT_FUNCTION": s3 = itemdatapoint.Function; break;
                                    case "DATAPOINT_FUNCTIONSHORT": s3 = itemdatapoint.FunctionShort; break;
                                    case "DATAPOINT_FUNCTIONLONG": s3 = itemdatapoint.FunctionLong; break;
                                    case "DATAPOINT_LVB": s3 = itemdatapoint.LVB; break;
                                    case "DATAPOINT_SIGNAL": s3 = itemdatapoint.Signal; break;
                                    case "DATAPOINT_FUNCTION_SOURCE": s3 = itemdatapoint.Function_Source; break;
                                    case "DATAPOINT_FUNCTION_NAME": s3 = itemdatapoint.Function_Name; break;
                                    case "DATAPOINT_FUNCTION_NOTE": s3 = itemdatapoint.Function_Note; break;
                                    case "DATAPOINT_NOTE": s3 = itemdatapoint.Note; break;

                                    case "DATAPOINT_COMMENT": s3 = itemdatapoint.Comment; break;
                                    case "DATAPOINT_MARK": s3 = itemdatapoint.Mark; break;

                                    case "KEY_DATAPOINT": s3 = itemdatapoint.key_datapoint; break;
                                    case "KEY_DATAPOINT_LABEL": s3 = itemdatapoint.key_datapoint_label; break;
                                    case "KEY_DATAPOINT_++": s3 = itemdatapoint.key_datapoint + "\n" + itemdatapoint.key_datapoint_label; break;

                                    //vdi 3814
                                    case "DATAPOINT_VDI_0_0_1": s3 = itemdatapoint.VDI_Communication; break;

                                    case "DATAPOINT_VDI_1_1_1": s3 = itemdatapoint.VDI_1_1_1; break;
                                    case "DATAPOINT_VDI_1_1_2": s3 = itemdatapoint.VDI_1_1_2; break;
                                    case "DATAPOINT_VDI_1_1_3": s3 = itemdatapoint.VDI_1_1_3; break;
                                    case "DATAPOINT_VDI_1_1_4": s3 = itemdatapoint.VDI_1_1_4; break;

                                    case "DATAPOINT_VDI_1_2_1": s3 = itemdatapoint.VDI_1_2_1; break;
                                    case "DATAPOINT_VDI_1_2_2": s3 = itemdatapoint.VDI_1_2_2; break;

                                    case "DATAPOINT_VDI_1_3_1": s3 = itemdatapoint.VDI_1_3_1; break;
                                    case "DATAPOINT_VDI_1_3_2": s3 = itemdatapoint.VDI_1_3_2; break;
                                    case "DATAPOINT_VDI_1_3_3": s3 = itemdatapoint.VDI_1_3_3; break;
                                    case "DATAPOINT_VDI_1_3_4": s3 = itemdatapoint.VDI_1_3_4; break;
                                    case "DATAPOINT_VDI_1_3_5": s3 = itemdatapoint.VDI_1_3_5; break;

                                    case "DATAPOINT_VDI_2_1_1": s3 = itemdatapoint.VDI_2_1_1; break;
                                    case "DATAPOINT_VDI_2_1_2": s3 = itemdatapoint.VDI_2_1_2; break;

                                    case "DATAPOINT_VDI_2_2_1": s3 = itemdatapoint.VDI_2_2_1; break;
                                    case "DATAPOINT_VDI_2_2_2": s3 = itemdatapoint.VDI_2_2_2; break;
                                    case "DATAPOINT_VDI_2_2_3": s3 = itemdatapoint.VDI_2_2_3; break;
                                    case "DATAPOINT_VDI_2_2_4": s3 = itemdatapoint.VDI_2_2_4; break;
                                    case "DATAPOINT_VDI_2_2_5": s3 = itemdatapoint.VDI_2_2_5; break;
                                    case "DATAPOINT_VDI_2_2_6": s3 = itemdatapoint.VDI_2_2_6; break;
                                    case "DATAPOINT_VDI_2_2_7": s3 = itemdatapoint.VDI_2_2_7; break;
                                    case "DATAPOINT_VDI_2_2_8": s3 = itemdatapoint.VDI_2_2_8; break;
                                    case "DATAPOINT_VDI_2_2_9": s3 = itemdatapoint.VDI_2_2_9; break;
                                    case "DATAPOINT_VDI_2_2_10": s3 = itemdatapoint.VDI_2_2_10; break;
                                    case "DATAPOINT_VDI_2_2_11": s3 = itemdatapoint.VDI_2_2_11; break;
                                    case "DATAPOINT_VDI_2_2_12": s3 = itemdatapoint.VDI_2_2_12; break;

                                    case "DATAPOINT_VDI_2_3_1": s3 = itemdatapoint.VDI_2_3_1; break;
                                    case "DATAPOINT_VDI_2_3_2": s3 = itemdatapoint.VDI_2_3_2; break;
                                    case "DATAPOINT_VDI_2_3_3": s3 = itemdatapoint.VDI_2_3_3; break;
                                    case "DATAPOINT_VDI_2_3_4": s3 = itemdatapoint.VDI_2_3_4; break;
                                    case "DATAPOINT_VDI_2_3_5": s3 = itemdatapoint.VDI_2_3_5; break;
                                    case "DATAPOINT_VDI_2_3_6": s3 = itemdatapoint.VDI_2_3_6; break;
                                    case "DATAPOINT_VDI_2_3_7": s3 = itemdatapoint.VDI_2_3_7; break;
                                    case "DATAPOINT_VDI_2_3_8": s3 = itemdatapoint.VDI_2_3_8; break;
                                    case "DATAPOINT_VDI_2_3_9": s3 = itemdatapoint.VDI_2_3_9; break;

                                    case "DATAPOINT_VDI_2_4_1": s3 = itemdatapoint.VDI_2_4_1; break;
                                    case "DATAPOINT_VDI_2_4_2": s3 = itemdatapoint.VDI_2_4_2; break;
                                    case "DATAPOINT_VDI_2_4_3": s3 = itemdatapoint.VDI_2_4_3; break;
                                    case "DATAPOINT_VDI_2_4_4": s3 = itemdatapoint.VDI_2_4_4; break;
                                    case "DATAPOINT_VDI_2_4_5": s3 = itemdatapoint.VDI_2_4_5; break;

                                    case "DATAPOINT_VDI_2_5_1": s3 = itemdatapoint.VDI_2_5_1; break;
                                    case "DATAPOINT_VDI_2_5_2": s3 = itemdatapoint.VDI_2_5_2; break;
                                    case "DATAPOINT_VDI_2_5_3": s3 = itemdatapoint.VDI_2_5_3; break;
                                    case "DATAPOINT_VDI_2_5_4": s3 = itemdatapoint.VDI_2_5_4; break;

                                    case "DATAPOINT_VDI_2_6_1": s3 = itemdatapoint.VDI_2_6_1; break;
                                    case "DATAPOINT_VDI_2_6_2": s3 = itemdatapoint.VDI_2_6_2; break;
                                    case "DATAPOINT_VDI_2_6_3": s3 = itemdatapoint.VDI_2_6_3; break;
                                    case "DATAPOINT_VDI_2_6_4": s3 = itemdatapoint.VDI_2_6_4; break;
                                    case "DATAPOINT_VDI_2_6_5": s3 = itemdatapoint.VDI_2_6_5; break;

                                    case "DATAPOINT_VDI_2_7_1": s3 = itemdatapoint.VDI_2_7_1; break;

                                    case "DATAPOINT_VDI_3_1_1": s3 = itemdatapoint.VDI_3_1_1; break;
                                    case "DATAPOINT_VDI_3_1_2": s3 = itemdatapoint.VDI_3_1_2; break;
                                    case "DATAPOINT_VDI_3_1_3": s3 = itemdatapoint.VDI_3_1_3; break;
                                    case "DATAPOINT_VDI_3_1_4": s3 = itemdatapoint.VDI_3_1_4; break;
                                    case "DATAPOINT_VDI_3_1_5": s3 = itemdatapoint.VDI_3_1_5; break;
                                    case "DATAPOINT_VDI_3_1_6": s3 = itemdatapoint.VDI_3_1_6; break;

                                    case "DATAPOINT_VDI_NOTE": s3 = itemdatapoint.VDI_Note; break;

                                    case "DATAPOINT_VDI_WARNING": s3 = itemdatapoint.VDI_Warning; break;

                                    // An unrecognised name writes the literal "nD" into its cells,
                                    // which makes a mistyped template name visible in the output.
                                    default: s3 = "nD"; break;
                                }

                                // Unlike the header cells, a single-character Val is accepted
                                // here, because one column letter is a complete entry.
                                if (range.Length > 0)
                                {
                                    range = range.Replace(" ", string.Empty);
                                    // For example, "A, C" with row 6 writes C6 and then A6; the
                                    // order has no effect on the result.
                                    List<string> cells = (range.Split(',')).Reverse().ToList();
                                    for (int zz = 0; zz < cells.Count; zz++)
                                    {

                                        // Parts without an uppercase letter are skipped. This
                                        // covers the empty piece left by a trailing comma and also
                                        // lowercase column letters, because the match is
                                        // case-sensitive.
                                        if (Regex.IsMatch(cells[zz], "[A-Z]"))
                                        {

                                            // The address is the column letter followed by the row
                                            // number, so "C" and "6" give "C6". The text replaces
                                            // whatever text the template cell held.
                                            woSheet2.Range[cells[zz] + targetcell].RichText.Text = s3;

                                            // Formatting is applied per cell to every row,
                                            // separators included. Only the exact style
                                            // "strikethrough" sets the flag, and this code never
                                            // clears it.
                                            if (itemdatapoint.mark_style == "strikethrough")
                                            {
                                                woSheet2.Range[cells[zz] + targetcell].Style.Font.IsStrikethrough = true;
                                            }

                                            // The WPF colour is copied channel by channel, alpha
                                            // included, into a System.Drawing colour for the
                                            // spreadsheet library. The default Transparent is
                                            // passed on with alpha 0.
                                            if (itemdatapoint.mark_excel_fill.HasValue)
                                            {
                                                woSheet2.Range[cells[zz] + targetcell].Style.Color = System.Drawing.Color.FromArgb(itemdatapoint.mark_excel_fill.Value.A, itemdatapoint.mark_excel_fill.Value.R, itemdatapoint.mark_excel_fill.Value.G, itemdatapoint.mark_excel_fill.Value.B);
                                            }
                                            // The stroke colour becomes the font colour. It is
                                            // black unless a mark supplies another colour.
                                            if (itemdatapoint.mark_excel_stroke.HasValue)
                                            {
                                                woSheet2.Range[cells[zz] + targetcell].Style.Font.Color = System.Drawing.Color.FromArgb(itemdatapoint.mark_excel_stroke.Value.A, itemdatapoint.mark_excel_stroke.Value.R, itemdatapoint.mark_excel_stroke.Value.G, itemdatapoint.mark_excel_stroke.Value.B);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Formulas in the workbook are recalculated, so cells that depend on the
                    // written values hold up-to-date results in the saved file.
                    wb.CalculateAllValue();
                    // Macro-enabled .xlsm files are saved with an explicit 2013 file format. All
                    // other extensions use the single-argument save to the same output path.
                    if (woSheetFormat2 == ".xlsm")
                    {
                        wb.SaveToFile(woSheetFile2, Spire.Xls.FileFormat.Version2013);
                    }
                    else
                    {
                        wb.SaveToFile(woSheetFile2);
                    }

                    if (_openFile)
                    {
                        try
                        {
                            // Opens the result with the application the shell associates with the
                            // extension. A Win32Exception, for example when no application is
                            // associated, is swallowed, and no message appears.
                            System.Diagnostics.Process.Start(new ProcessStartInfo(woSheetFile2) { UseShellExecute = true });
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {

                        }

                    }

                    // Forces a full garbage collection after each completed export, once the
                    // workbook is no longer used.
                    GC.Collect();
                }





            }
            catch (Exception ex)
            {
                // Any cursor override is cleared so the normal pointer returns after a failure.
                // The box shows ex.ToString(), which includes the exception type and stack trace.
                Mouse.OverrideCursor = null;
                XMessageBox.Show(
                     if_languageConverter.ConvertInCode("LANG.IC.Error"),
                     ex.ToString(), XMessageBoxType.Error);
                return;

            }
        }
    } 
}
