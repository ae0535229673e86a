/*
 * Builds an Excel export for one ASP or for a whole project, as part of the Pop_Export_Select
 * window. The template's XElement supplies the source workbook path, the sheet name, header cells
 * and row layouts. The source workbook is copied to the export path and opened there with
 * Spire.Xls. Header cells are filled from the passed ASP, and then each row layout writes one line
 * per distinct system component. The workbook is recalculated and saved, and it can optionally be
 * opened. Any exception is reported in an error message box instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using BELDANOR.StyleMessageBox;
using System.Text.Json;
using System.Diagnostics;
using BELDANOR.Converters;
using MahApps.Metro.Controls;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows.Documents;
using MahApps.Metro.Controls.Dialogs;
using BELDANOR.Classes;
using Spire.Xls;
using System.Text.RegularExpressions;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// _path is joined directly with the generated name, so it must already end with a
        /// directory separator; _asp supplies header values and chooses between project scope and
        /// single-ASP scope.
        /// </summary>
        public void Export_ExcelSystem(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            try
            {
                // The source path is the concatenation of every File element's Val in document
                // order, e.g. "C:\tpl\" then "sys.xlsx" gives "C:\tpl\sys.xlsx".
                String pathSource = "";
                foreach (XElement el in _template.xelement.Elements("File"))
                {
                    pathSource = pathSource + el.Attribute("Val").Value;
                }
                // A missing template file ends the export silently, with no message and no output
                // file.
                if (!File.Exists(pathSource))
                {
                    return;
                }
                String shName = "";
                String ext = Path.GetExtension(pathSource);
                // The export keeps the template's extension, e.g. "D:\out\" + "Sys01" + ".xlsx"
                // gives "D:\out\Sys01.xlsx".
                String pathExport = _path + _template.namegenerated + ext;

                // Answering anything but Yes aborts before the existing file is touched; with no
                // existing file the dialog is not shown.
                if (File.Exists(pathExport) && XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + pathExport, XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
                // If several Sheet elements exist, the last one's Val is the sheet that gets
                // written.
                foreach (XElement el in _template.xelement.Elements("Sheet"))
                {
                    shName = el.Attribute("Val").Value;
                }

                foreach (XElement el in _template.xelement.Elements("Filter"))
                {
                    String fil = el.Attribute("Val").Value;
                }

                // File.Copy without an overwrite flag throws when the target exists, so the
                // confirmed old export is removed first.
                if (File.Exists(pathExport))
                {
                    File.Delete(pathExport);
                }
                File.Copy(pathSource, pathExport);

                List<ExcelComponent> components = new List<ExcelComponent>();
                List<ExcelASP> listASP = new List<ExcelASP>();

                // With type "Project" the components of every ASP in the window's project list are
                // exported; otherwise only those of the passed ASP are exported.
                if (_asp.Type == "Project")
                {
                    listASP.AddRange(project);
                }
                else
                {
                    listASP.Add(_asp);
                }
                foreach (ExcelASP excelASP in listASP)
                {
                    foreach (ExcelComponent excelComponent in excelASP.components)
                    {
                        components.Add(excelComponent);
                    }
                }
                // Components are de-duplicated by key_system, keeping the first occurrence and
                // preserving order, e.g. keys A, B, A, C give rows for A, B, C.
                List<string> SystemCode = new List<string>();
                List<ExcelComponent> excelComponents = new List<ExcelComponent>();

                for (int i = 0; i < components.Count(); i++)
                {
                    if (!SystemCode.Contains(components[i].key_system))
                    {
                        SystemCode.Add(components[i].key_system);
                        excelComponents.Add(components[i]);
                    }
                }
                // The copy is loaded rather than the source, so the template file itself is never
                // modified.
                Workbook workbook = new Workbook();
                workbook.LoadFromFile(pathExport);
                Worksheet sheet = workbook.Worksheets[shName];
                // Header cells always take their values from the passed _asp, even in project
                // mode, so a project export shows that one ASP's header data.
                foreach (XElement elem in _template.xelement.Elements("System"))
                {
                    foreach (XElement el in elem.Elements("CellSystem"))
                    {
                        string col = el.Attribute("Val").Value;
                        string val = "";
                        // Name selects which ASP field to write and Val holds comma-separated cell
                        // addresses, such as "B2, D2".
                        string key = el.Attribute("Name").Value;
                        col = el.Attribute("Val").Value;
                        // Any name not listed below writes the marker "nD" instead of leaving the
                        // cell empty.
                        switch (key)
                        {
                            case "KEY_ASP_NAME":
                                val = _asp.KEY_ASP_NAME;
                                break;
                            case "KEY_PROPERTY":
                                val = _asp.KEY_PROPERTY;
                                break;
                            case "KEY_BUILDING":
                                val = _asp.KEY_BUILDING;
                                break;
                            case "KEY_ASP":
                                val = _asp.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                val = _asp.KEY_CPU;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                val = _asp.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_INSTALLATION":
                                val = _asp.KEY_INSTALLATION;
                                break;
                            case "KEY_ASPISP_GENERATED":
                                val = _asp.key_asp_generated;
                                break;
                            case "R1":
                                val = _asp.R1;
                                break;
                            case "R2":
                                val = _asp.R2;
                                break;
                            case "R3":
                                val = _asp.R3;
                                break;
                            case "R4":
                                val = _asp.R4;
                                break;
                            case "R5":
                                val = _asp.R5;
                                break;
                            case "R6":
                                val = _asp.R6;
                                break;
                            case "R7":
                                val = _asp.R7;
                                break;
                            case "R8":
                                val = _asp.R8;
                                break;
                            case "R9":
                                val = _asp.R9;
                                break;
                            case "R10":
                                val = _asp.R10;
                                break;
                            case "R11":
                                val = _asp.R11;
                                break;
                            case "R12":
                                val = _asp.R12;
                                break;
                            case "R13":
                                val = _asp.R13;
                                break;
                            case "R14":
                                val = _asp.R14;
                                break;
                            case "R15":
                                val = _asp.R15;
                                break;
                            case "R16":
                                val = _asp.R16;
                                break;
                            case "R17":
                                val = _asp.R17;
                                break;
                            case "R18":
                                val = _asp.R18;
                                break;
                            case "R19":
                                val = _asp.R19;
                                break;
                            default:
                                val = "nD";
                                break;
                        }
                        // Only a Val longer than one character is written, so a bare
                        // single-character entry produces no header output.
                        if (col.Length > 1)
                        {
                            // Spaces are stripped before splitting, e.g. "B2, D2" becomes ["D2",
                            // "B2"] after the reverse, and every listed address receives the same
                            // value.
                            col = col.Replace(" ", String.Empty);
                            List<String> leters = col.Split(',').Reverse().ToList();
                            for (int i = 0; i < leters.Count(); i++)
                            {
                                sheet.Range[leters[i]].RichText.Text = val;
                            }
                        }
                    }
                }

                // Each Row element is a block whose Val is the first row number; component j goes
                // to row Val + j, e.g. Val 5 with three components fills rows 5, 6 and 7.
                foreach (XElement rowElem in _template.xelement.Elements("Row"))
                {
                    // A non-numeric Val throws a FormatException here, which the outer catch
                    // reports.
                    int row = Convert.ToInt32(rowElem.Attribute("Val").Value);
                    for (int j = 0; j < excelComponents.Count; j++)
                    {
                        // CellValue elements map a field name to comma-separated column letters,
                        // with no row number.
                        foreach (XElement el in rowElem.Elements("CellValue"))
                        {
                            String col = el.Attribute("Val").Value;
                            int cell = j + row;
                            String cellC = cell.ToString();
                            string val = "";
                            string key = el.Attribute("Name").Value;
                            ExcelComponent excel = excelComponents[j];

                            // Unlike the header switch, this one adds KEY_ASSEMBLY, KEY_TYP and
                            // the system keys, and it drops R1 to R19.
                            switch (key)
                            {
                                case "KEY_ASP_NAME":
                                    val = excel.keyValues.KEY_ASP_NAME;
                                    break;
                                case "KEY_PROPERTY":
                                    val = excel.keyValues.KEY_PROPERTY;
                                    break;
                                case "KEY_BUILDING":
                                    val = excel.keyValues.KEY_BUILDING;
                                    break;
                                case "KEY_ASSEMBLY":
                                    val = excel.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_ASP":
                                    val = excel.keyValues.KEY_ASP;
                                    break;
                                case "KEY_CPU":
                                    val = excel.keyValues.KEY_CPU;
                                    break;
                                case "KEY_TYP":
                                    val = excel.keyValues.KEY_TYP;
                                    break;
                                case "KEY_ASP_DESCRIPTION":
                                    val = excel.keyValues.KEY_ASP_DESCRIPTION;
                                    break;
                                case "KEY_INSTALLATION":
                                    val = excel.keyValues.KEY_INSTALLATION;
                                    break;
                                case "KEY_ASPISP_GENERATED":
                                    // The generated ASP key comes from the component's own
                                    // key_asp, not from its keyValues.
                                    val = excel.key_asp;
                                    break;
                                case "KEY_SYSTEM_NAME":
                                    val = excel.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    val = excel.key_system;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    val = excel.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "KEY_SYSTEM":
                                    val = excel.keyValues.KEY_SYSTEM;
                                    break;
                                default:
                                    val = "nD";
                                    break;
                            }
                            // A single column letter is accepted here, unlike the header cells,
                            // which need more than one character.
                            if (col.Length > 0)
                            {

                                col = col.Replace(" ", String.Empty);
                                List<String> leters = col.Split(',').Reverse().ToList();
                                for (int x = 0; x < leters.Count(); x++)
                                {
                                    // The check passes if any uppercase letter appears anywhere in
                                    // the entry, so lowercase or empty entries are skipped; a
                                    // passing entry gets the row appended, e.g. "C" + "7"
                                    // addresses C7.
                                    if (Regex.IsMatch(leters[x], "[A-Z]"))
                                    {
                                        sheet.Range[leters[x] + cellC].RichText.Text = val;
                                    }
                                }
                            }
                        }
                    }
                }

                //UPDATE DEPENDENCIES
                workbook.CalculateAllValue();
                // Saving overwrites the copy made above, in place.
                workbook.SaveToFile(pathExport);

                if (_openFile)
                {
                    try
                    {
                        // UseShellExecute lets the shell open the file with its associated
                        // application.
                        Process.Start(new ProcessStartInfo(pathExport) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
                // Forces a full garbage collection once the workbook is no longer used.
                GC.Collect();
            }
            catch (Exception exc)
            {
                // The override cursor is cleared only on this error path; on success this method
                // leaves it unchanged.
                Mouse.OverrideCursor = null;
                // The full exception text, including the stack trace, is shown to the user.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), exc.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
