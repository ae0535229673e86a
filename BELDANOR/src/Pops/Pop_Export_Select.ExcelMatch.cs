/*
 * Fills a copy of an Excel template workbook with data from an ExcelASP. The template's XElement
 * drives the work: File, Sheet, System/CellSystem and Row/CellValue children name the source
 * workbook, the target sheet and the mapping from value names to cells. The method copies the
 * source file to the output path and flattens the modules and their datapoints into one list. It
 * writes the plant-wide values into fixed cells and then one sheet row per list entry into mapped
 * columns. Finally it recalculates, saves and can open the result, and any exception inside ends
 * in one error dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using MahApps.Metro.Controls;
using System.Xml.Linq;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using BELDANOR.Converters;
using System.IO;
using System;
using System.Diagnostics.Metrics;
using Spire.Xls;
using System.Windows.Interop;
using System.Drawing;
using Color = System.Drawing.Color;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Export_Select.xaml
    /// </summary>
    public partial class Pop_Export_Select : MetroWindow
    {
        /// <summary>
        /// The caller supplies the template, an output folder prefix, the data to export and
        /// whether to open the finished file. The method returns nothing, and each early exit
        /// (missing source, declined overwrite, error) simply leaves without a result value.
        /// </summary>
        public void Export_ExcelMatch(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            // Everything runs inside this try, so a missing XML attribute, an unknown sheet name,
            // a bad cell address or an IO failure all end in the catch block's error dialog
            // instead of propagating to the caller.
            try
            {
                // Stays empty when the template has no File element, and the File.Exists check
                // below then treats it as a missing source.
                string pathsource = "";
                TreeNodeExport tn = new TreeNodeExport("ExcelMatch", _template.xelement.Attribute("Name").Value, "ExcelMatch", null);

                foreach (XElement xReport in _template.xelement.Elements("File"))
                {
                    // Each File element overwrites the previous result, so only the last one
                    // counts; its Val is appended to the class-level pathsource prefix, not
                    // combined with Path.Combine.
                    pathsource = this.pathsource + xReport.Attribute("Val").Value;
                }

                // A missing source workbook ends the export silently, with no message and no file
                // written.
                if (!File.Exists(pathsource))
                {
                    return;
                }

                // Holds the worksheet name taken from the Sheet elements below; if there are none
                // it stays empty for the Worksheets lookup.
                string std = "";

                // The extension is carried over to the output name and later decides whether the
                // workbook is saved as a macro-enabled file.
                string filetype = System.IO.Path.GetExtension(pathsource);

                // Plain concatenation, so _path must already end with a directory separator; for
                // example a prefix ending in "Out\" plus namegenerated "A1" and ".xlsx" gives
                // "Out\A1.xlsx".
                string path_excel = _path + _template.
                    namegenerated + filetype;

                // The user is asked before an existing output file is replaced, and any answer
                // other than Yes aborts before anything is deleted or copied.
                if (File.Exists(path_excel))
                {
                    // Title and question text come from language keys, and the full target path is
                    // shown on its own line under the question.
                    MessageBoxResult fileerlaubnis = StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + path_excel, XMessageBoxType.ConfirmationWithYesNo);
                    if (fileerlaubnis != MessageBoxResult.Yes)
                        return;
                }
                // As with File, only the last Sheet element's Val survives the loop and selects
                // the worksheet.
                foreach (XElement iReport in _template.xelement.Elements("Sheet"))
                {
                    std = iReport.Attribute("Val").Value;
                }

                foreach (XElement iReport in _template.xelement.Elements("Filter"))
                {
                    string filter = iReport.Attribute("Val").Value;
                }

                // File.Copy without the overwrite flag throws when the target exists, so the
                // confirmed old file is removed first.
                if (File.Exists(path_excel))
                    File.Delete(path_excel);

                // The template is duplicated rather than edited, so the source workbook on disk is
                // never changed by the export.
                File.Copy(pathsource, path_excel);

                // Builds the flat sequence that maps one-to-one onto sheet rows: each module
                // contributes a header entry followed by all of its datapoints, in module order.
                List<ExcelDatapoint> datapointlist = new List<ExcelDatapoint>();
                foreach (ExcelModul _modul in _asp.moduls)
                {
                    // The header entry carries only module data (key counter, CPU, type, power)
                    // and empty strings for the datapoint text fields it sets; any field not
                    // assigned here keeps whatever ExcelDatapoint gives it by default.
                    ExcelDatapoint emp = new ExcelDatapoint();
                    emp.Key = "";
                    emp.Counter = "";
                    emp.modul_IO = "";
                    emp.modul_Key = _modul.KeyCounter;
                    emp.modul_CPU = _modul.CPU;
                    emp.modul_Typ = _modul.Type;
                    emp.modul_Power = _modul.Power;
                    emp.Function_Source = "";
                    emp.Type = "";
                    emp.Communication = "";
                    datapointlist.Add(emp);
                    // The module's datapoint objects themselves are added, not copies, so the row
                    // loop below reads them as they are.
                    foreach (ExcelDatapoint _dp in _modul.datapoints)
                    {
                        datapointlist.Add(_dp);
                    }
                }

                
                // The copied file is loaded, so all writes go to the output workbook and only
                // reach disk when it is saved further down.
                Workbook workbook = new Workbook();
                workbook.LoadFromFile(path_excel);
                // The sheet is looked up by name; a name that does not match an existing sheet
                // makes later Range calls fail and lands in the catch block.
                Worksheet worksheet = workbook.Worksheets[std];


                // With no modules the list is empty and no cells are written at all, yet the copy
                // is still recalculated, saved and possibly opened.
                if (datapointlist.Count() > 0)
                {
                    //Cells anlegen
                    foreach (XElement iReport in _template.xelement.Elements("System"))
                    {
                        foreach (XElement report_CellSystem in iReport.Elements("CellSystem"))
                        {
                             
                            // Val may hold one address or several separated by commas, each being
                            // a complete cell reference such as B3.
                            string cellReference = report_CellSystem.Attribute("Val").Value;
                            string transfer = "";
                            string nameReference = report_CellSystem.Attribute("Name").Value;
                            string cellReference_String = report_CellSystem.Attribute("Val").Value;
                            // The Name attribute selects which plant-wide value goes into the
                            // cells; the values are read from asp, and a name not listed here
                            // writes the text nD so an unmapped entry shows up in the sheet.
                            switch (nameReference)
                            {
                               

                                case "KEY_ASP_NAME":
                                    transfer = asp.KEY_ASP_NAME;
                                    break;
                                case "KEY_ASP_DESCRIPTION":
                                    transfer = asp.KEY_ASP_DESCRIPTION;
                                    break;
                                case "KEY_PROPERTY":
                                    transfer = asp.KEY_PROPERTY;
                                    break;
                                case "KEY_BUILDING":
                                    transfer = asp.KEY_BUILDING;
                                    break;
                                case "KEY_ASP":
                                    transfer = asp.KEY_ASP;
                                    break;
                                case "KEY_CPU":
                                    transfer = asp.KEY_CPU;
                                    break;
                                case "KEY_INSTALLATION":
                                    transfer = asp.KEY_INSTALLATION;
                                    break;
                                case "KEY_ASPISP_GENERATED":
                                    transfer = asp.key_asp_generated;
                                    break;                              
                                    
                                case "R1":
                                    transfer = asp.R1;
                                    break;
                                case "R2":
                                    transfer = asp.R2;
                                    break;
                                case "R3":
                                    transfer = asp.R3;
                                    break;
                                case "R4":
                                    transfer = asp.R4;
                                    break;
                                case "R5":
                                    transfer = asp.R5;
                                    break;
                                case "R6":
                                    transfer = asp.R6;
                                    break;
                                case "R7":
                                    transfer = asp.R7;
                                    break;
                                case "R8":
                                    transfer = asp.R8;
                                    break;
                                case "R9":
                                    transfer = asp.R9;
                                    break;
                                case "R10":
                                    transfer = asp.R10;
                                    break;
                                case "R11":
                                    transfer = asp.R11;
                                    break;
                                case "R12":
                                    transfer = asp.R12;
                                    break;
                                case "R13":
                                    transfer = asp.R13;
                                    break;
                                case "R14":
                                    transfer = asp.R14;
                                    break;
                                case "R15":
                                    transfer = asp.R15;
                                    break;
                                case "R16":
                                    transfer = asp.R16;
                                    break;
                                case "R17":
                                    transfer = asp.R17;
                                    break;
                                case "R18":
                                    transfer = asp.R18;
                                    break;
                                case "R19":
                                    transfer = asp.R19;
                                    break;
                                default:
                                    transfer = "nD";
                                    break;
                            }
                            // Only references longer than one character are written, so a
                            // single-character Val, or an empty one, leaves the cell untouched.
                            if (cellReference_String.Length > 1)
                            {
                                // Spaces are removed before splitting, so "B3, D5" becomes "B3,D5"
                                // and yields D5 then B3 after the reversal; both cells receive the
                                // same text, so the order does not change the result.
                                cellReference_String = cellReference_String.Replace(" ", string.Empty);
                                List<string> temp123 = cellReference_String.Split(',').Reverse().ToList();

                                for (int i = 0; i < temp123.Count(); i++)
                                {
                                    // The value is written as rich text, replacing the cell's
                                    // content with the plain string.
                                    worksheet.Range[temp123[i]].RichText.Text = transfer;
                                }
                                
                            }

                        }
                    }

                    ////Rows
                    foreach (XElement iReport in _template.xelement.Elements("Row"))
                    {
                        // Val is the first sheet row of the table; a non-numeric value throws here
                        // and is reported through the catch block.
                        int index = Convert.ToInt32(iReport.Attribute("Val").Value);
                        

                        // Entry i of the flattened list goes to sheet row index + i, so with Val 5
                        // the first module header lands in row 5 and its third datapoint in row 8.
                        for (int i = 0; i < datapointlist.Count(); i++)
                        {
                            foreach (XElement report_CellValue in iReport.Elements("CellValue"))
                            {
                                string cellReference = report_CellValue.Attribute("Val").Value;
                                int row_index = i + index;
                                string row_index_string = row_index.ToString();
                                string transfer = "";
                                string nameReference = report_CellValue.Attribute("Name").Value;
                                // For a module header entry most datapoint fields are the empty
                                // strings set above, so datapoint columns stay blank on that row
                                // while the module columns are filled.
                                ExcelDatapoint edm = datapointlist[i];


                                // Maps the CellValue name to a field of the current entry; several
                                // names read from keyValues and some combine two fields, and any
                                // unlisted name writes nD.
                                switch (nameReference)
                                {
                                    case "DATAPOINT_KEYCOUNTER":
                                        // Key and counter are joined with no separator, for
                                        // example key "T" and counter "01" give "T01".
                                        transfer = edm.Key + edm.Counter;
                                        break;
                                    case "COMPONENT_KEYCOUNTER":
                                        transfer = edm.keyValues.KEY_COMPONENT_SIGN + edm.keyValues.KEY_COMPONENT_COUNT;
                                        break;
                                    case "KEY_SYSTEM_NAME":
                                        transfer = edm.keyValues.KEY_SYSTEM_NAME;
                                        break;
                                    case "KEY_SYSTEM_DESCRIPTION":
                                        transfer = edm.keyValues.KEY_SYSTEM_DESCRIPTION;
                                        break;
                                    case "KEY_SYSTEM":
                                        transfer = edm.keyValues.KEY_SYSTEM;
                                        break;
                                    case "KEY_SYSTEM_GENERATED":
                                        transfer = edm.key_system;
                                        break;
                                    case "KEY_COMPONENT":
                                        transfer = edm.key_component;
                                        break;
                                    case "KEY_COMPONENT_LABEL":
                                        transfer = edm.key_component_label;
                                        break;
                                    case "KEY_COMPONENT_++":
                                        // The newline puts key and label on two lines inside the
                                        // same cell.
                                        transfer = edm.key_component + "\n" + edm.key_component_label;
                                        break;
                                    case "KEY_DATAPOINT":
                                        transfer = edm.key_datapoint;
                                        break;
                                    case "KEY_DATAPOINT_LABEL":
                                        transfer = edm.key_datapoint_label;
                                        break;
                                    case "KEY_DATAPOINT_++":
                                        // Same two-line layout as the component variant, using the
                                        // datapoint key and label.
                                        transfer = edm.key_datapoint + "\n" + edm.key_datapoint_label;
                                        break;
                                    case "KEY_TYP":
                                        transfer = edm.keyValues.KEY_TYP;
                                        break;
                                    case "KEY_ASSEMBLY":
                                        transfer = edm.keyValues.KEY_ASSEMBLY;
                                        break;

                                    case "COMPONENT_ROOM":
                                        transfer = edm.keyValues.KEY_COMPONENT_ROOM;
                                        break;
                                    case "COMPONENT_SEGMENT":
                                        transfer = edm.keyValues.KEY_COMPONENT_SEGMENT;
                                        break;
                                    case "COMPONENT_FUNCTION":
                                        transfer = edm.keyValues.KEY_COMPONENT_FUNCTION;
                                        break;
                                    case "COMPONENT_FUNCTIONPLACE":
                                        transfer = edm.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                        break;
                                    case "COMPONENT_TECHNICAL":
                                        transfer = edm.keyValues.KEY_COMPONENT_TECHNICAL;
                                        break;
                                    case "COMPONENT_SYMBOL":
                                        transfer = edm.keyValues.KEY_COMPONENT_SYMBOL;
                                        break;
                                    case "COMPONENT_ENGRAVED":
                                        transfer = edm.keyValues.KEY_COMPONENT_ENGRAVED;
                                        break;
                                    case "COMPONENT_INSTALLATION":
                                        transfer = edm.keyValues.KEY_COMPONENT_INSTALLATION;
                                        break;
                                    case "COMPONENT_LEVEL":
                                        transfer = edm.keyValues.KEY_COMPONENT_LEVEL;
                                        break;
                                    case "COMPONENT_MARK":
                                        transfer = edm.keyValues.KEY_COMPONENT_MARK;
                                        break;
                                    case "COMPONENT_KEY":
                                        transfer = edm.keyValues.KEY_COMPONENT_SIGN;
                                        break;

                                    case "DATAPOINT_KEY":
                                        transfer = edm.Key;
                                        break;
                                    case "DATAPOINT_FUNCTION":
                                        transfer = edm.Function;
                                        break;
                                    case "DATAPOINT_FUNCTIONLONG":
                                        transfer = edm.FunctionLong;
                                        break;
                                    case "DATAPOINT_FUNCTIONSHORT":
                                        transfer = edm.FunctionShort;
                                        break;
                                    case "DATAPOINT_FUNCTION_NAME":
                                        transfer = edm.Function_Name;
                                        break;
                                    case "DATAPOINT_FUNCTION_SOURCE":
                                        transfer = edm.Function_Source;
                                        break;
                                    case "DATAPOINT_SIGNAL":
                                        transfer = edm.Signal;
                                        break;
                                    case "DATAPOINT_TYPE":
                                        transfer = edm.Type;
                                        break;
                                    case "DATAPOINT_MARK":
                                        transfer = edm.Mark;
                                        break;
                                    case "DATAPOINT_NOTE":
                                        transfer = edm.Note;
                                        break;
                                    case "DATAPOINT_COMMENT":
                                        transfer = edm.Comment;
                                        break;
                                    case "DATAPOINT_LVB":
                                        transfer = edm.LVB;
                                        break;
                                    case "DATAPOINT_COMMUNICATION":
                                        transfer = edm.Communication;
                                        break;
                                    case "MODUL_KEY":
                                        transfer = edm.modul_Key;
                                        break;
                                    case "MODUL_TYPE":
                                        transfer = edm.modul_Typ;
                                        break;
                                    case "MODUL_CPU":
                                        transfer = edm.modul_CPU;
                                        break;
                                    case "MODUL_IO":
                                        transfer = edm.modul_IO;
                                        break;
                                    case "MODUL_IO_DESCRIPTION":
                                        transfer = edm.modul_IO_Description;
                                        break;
                                    case "MODUL_POWER":
                                        transfer = edm.modul_Power;
                                        break;


                                    default:
                                        transfer = "nD";
                                        break;
                                }

                                // Unlike the System block, a single-character reference is
                                // accepted here, because each entry is only a column letter.
                                if (cellReference.Length > 0)
                                {
                                    cellReference = cellReference.Replace(" ", string.Empty);
                                    // After removing spaces and splitting, each entry is a column
                                    // such as C; the row number is appended below, so C with row 7
                                    // addresses C7.
                                    List<string> temp123 = cellReference.Split(',').Reverse().ToList();

                                    for (int ii = 0; ii < temp123.Count(); ii++)
                                    {
                                        // Entries without any uppercase letter, such as a bare
                                        // number or a lowercase column, are skipped and nothing is
                                        // written for them.
                                        if (Regex.IsMatch(temp123[ii], "[A-Z]") == true)
                                        {
                                                                                                                                 
                                            // Text first, then formatting, so style changes apply
                                            // to a cell that already holds the entry's value.
                                            worksheet.Range[temp123[ii] + row_index_string].RichText.Text = transfer;
                                            // Only the exact string strikethrough switches the
                                            // font on; formatting is never cleared, so template
                                            // styling stays for entries without marks.
                                            if (edm.mark_style == "strikethrough")
                                            {
                                                worksheet.Range[temp123[ii] + row_index_string].Style.Font.IsStrikethrough = true;
                                            }
                                            if (edm.mark_excel_fill != null)
                                            {
                                                // The optional fill is a nullable value with ARGB
                                                // parts, converted to System.Drawing.Color as
                                                // Spire's style expects; the alpha part is passed
                                                // through as well.
                                                worksheet.Range[temp123[ii] + row_index_string].Style.Color = Color.FromArgb(edm.mark_excel_fill.Value.A, edm.mark_excel_fill.Value.R, edm.mark_excel_fill.Value.G, edm.mark_excel_fill.Value.B);
                                            }
                                            if (edm.mark_excel_stroke != null)
                                            {
                                                // The stroke colour becomes the font colour of the
                                                // cell, set independently of the fill.
                                                worksheet.Range[temp123[ii] + row_index_string].Style.Font.Color = Color.FromArgb(edm.mark_excel_stroke.Value.A, edm.mark_excel_stroke.Value.R, edm.mark_excel_stroke.Value.G, edm.mark_excel_stroke.Value.B);
                                            }
                                        }

                                    }

                                }
                            }
                        }

                    }

                }
                   

                   

              

                ////////
                ///Always Calculate all
                ////////
                workbook.CalculateAllValue();

                // Files with the .xlsm extension are saved in the macro-enabled Xlsm2013 format,
                // while every other extension goes through the overload without an explicit
                // format.
                if (filetype == ".xlsm")
                    workbook.SaveToFile(path_excel, FileFormat.Xlsm2013);
                else
                    workbook.SaveToFile(path_excel);

                // Opening happens only after the save, so the default application sees the
                // finished workbook.
                if (_openFile)
                {
                    try
                    {
                        // UseShellExecute hands the path to the shell, which opens it with the
                        // application registered for the extension.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path_excel) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {//default application
                    }
                }

                // Forces a collection once the workbook is no longer needed at the end of the
                // export.
                GC.Collect();
            }
            catch (Exception ex)
            {
                // Any override cursor is cleared first, so the error dialog is not shown under a
                // changed pointer.
                System.Windows.Input.Mouse.OverrideCursor = null;

                // The full exception text, including the stack trace, goes into the localised
                // error dialog, and the method then returns without rethrowing.
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
               
                return;
            }

           
        }


    }
}
