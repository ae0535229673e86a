/*
 * Fills a copy of an Excel template with datapoint rows for one ASP or for a whole project,
 * following the template's XML description. Export_ExcelDatapoint copies the template file to the
 * target folder and writes article lists and mark styles onto the datapoints in memory. It can
 * filter them by CellFilter values, sorts them and, when no filter is set, adds a blank row
 * wherever the system changes. It then uses Spire.Xls to write ASP-level values into fixed cells
 * from System elements, and one worksheet row per datapoint from Row elements. Finally it
 * recalculates, saves and may open the result; any exception is caught and shown in an error
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using Spire.Xls;

namespace BELDANOR.Pops
{
    /// <summary>
    /// 匯出列接點表 - 用ASP裡面的COMPONENT來匯出的
    /// </summary>
    public partial class Pop_Export_Select : MetroWindow, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Reads the template file, target sheet, cell layout and filters from _template.xelement.
        /// Writes the workbook to _path plus _template.namegenerated plus the template's extension,
        /// and opens it afterwards when _openFile is true. Returns without any message when the
        /// template file is missing or when the user declines to replace an existing target.
        /// </summary>
        public void Export_ExcelDatapoint(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            // Declared outside the try block and starts empty. It stays empty when the template
            // has no File element, and File.Exists on an empty path returns false, so the method
            // then returns early.
            string pathlocal = "";
            try
            {
                string pathlocalname = "ExcelDatapoint";
                // If the template root lacks a Name attribute, reading Value throws a
                // NullReferenceException, which goes to the catch block and shows the error
                // dialog.
                string fileName = _template.xelement.Attribute("Name").Value;
                TreeNodeExport nodesource = new TreeNodeExport(pathlocalname, fileName, pathlocalname, null, false);

                // Only the last File element counts: each pass overwrites pathlocal, so the
                // template path is pathsource followed by the final Val.
                foreach (var item in _template.xelement.Elements("File"))
                {
                    pathlocal = pathsource + item.Attribute("Val").Value;
                }

                // A missing template ends the export silently, before anything is created or
                // deleted at the target.
                if (!System.IO.File.Exists(pathlocal))
                {
                    return;
                }

                string sheetname = "";
                // GetExtension keeps the leading dot, for example ".xlsm". The target keeps the
                // template's format, and the save step later compares against this exact string.
                string filenametype = System.IO.Path.GetExtension(pathlocal);

                // The parts are joined with no separator, so the directory separator has to be
                // part of _path. For example, _path ending in a separator, then "Plan" and
                // ".xlsx", gives a file named Plan.xlsx in that folder.
                string pathtarget = _path + _template.namegenerated + filenametype;

                // The user is asked only when a file already exists at the target path; a new
                // target is written without a prompt.
                if (System.IO.File.Exists(pathtarget))
                {
                    // Any result other than Yes leaves the existing file untouched and ends the
                    // export.
                    if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + pathtarget, XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                        return;
                }

                // As with File, the last Sheet element wins. With no Sheet element the name stays
                // empty, and the worksheet lookup later is done with an empty name.
                foreach (var item in _template.xelement.Elements("Sheet"))
                {
                    sheetname = item.Attribute("Val").Value;
                }

                foreach (var item in _template.xelement.Elements("Filter"))
                {
                    string value = item.Attribute("Val").Value;
                }


                // The old target is deleted first because File.Copy without the overwrite flag
                // throws when the destination already exists.
                if (System.IO.File.Exists(pathtarget))
                    System.IO.File.Delete(pathtarget);

                // From here on the target holds an unfilled copy of the template. If a later step
                // throws, that copy stays in place and only the error dialog is shown.
                System.IO.File.Copy(pathlocal, pathtarget);


                // A Project-type ASP stands for every ASP in this.project, so articles, mark
                // styles, filters and rows cover the whole project. Any other type exports only
                // the given ASP.
                List<ExcelASP> AllSourceASP = new List<ExcelASP>();

                if (_asp.Type == "Project") { AllSourceASP.AddRange(this.project); }
                else { AllSourceASP.Add(_asp); }


                // For each component, joins the names of its harticles and of its zarticles with "
                // | " and writes both strings onto each of its datapoints, for the CellSpecial
                // columns later. The writes go to the datapoint objects themselves, so the values
                // remain on them after the export.
                foreach (ExcelASP source in AllSourceASP)
                {
                    foreach (ExcelComponent sourcecomponent in source.components)
                    {
                        // Components without datapoints are skipped, since no datapoint would
                        // receive the joined strings.
                        if (sourcecomponent.datapoints.Count() > 0)
                        {
                            // Both strings start empty, so a component with no named articles
                            // gives its datapoints empty article texts.
                            string strHartiklist = "";
                            string strZartiklist = "";

                            // Empty names are dropped and the separator goes only between names.
                            // For example, names "A", "" and "B" give "A | B".
                            foreach (ExcelArticle harticle in sourcecomponent.harticles)
                                if (harticle.Name.Length > 0)
                                    if (strHartiklist.Length > 0) { strHartiklist = strHartiklist + " | " + harticle.Name; }
                                    else { strHartiklist = harticle.Name; }

                            foreach (ExcelArticle zarticle in sourcecomponent.zarticles)
                                if (zarticle.Name.Length > 0)
                                    if (strZartiklist.Length > 0) { strZartiklist = strZartiklist + " | " + zarticle.Name; }
                                    else { strZartiklist = zarticle.Name; }


                            // Every datapoint of the component gets the same two strings,
                            // replacing what an earlier export wrote there.
                            foreach (ExcelDatapoint sourcedatapoint in sourcecomponent.datapoints)
                            {
                                sourcedatapoint.Special_Article = strHartiklist;
                                sourcedatapoint.Special_Article_Additional = strZartiklist;
                            }
                        }
                    }
                }


                // Flattens all datapoints of the chosen ASPs into one list in ASP, component and
                // datapoint order, applying mark styles along the way.
                List<ExcelDatapoint> sourceList = new List<ExcelDatapoint>();
                foreach (ExcelASP source in AllSourceASP)
                {
                    foreach (ExcelComponent _component in source.components)
                    {
                        // The component's Mark is looked up once per component in the cached
                        // Mark_Style list. FirstOrDefault takes the first entry with that exact,
                        // case-sensitive name, or null when none matches.
                        DropMarkStyleCache cacheMark = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                        foreach (ExcelDatapoint _datapoint in _component.datapoints)
                        {
                            // A matching component style sets the datapoint's fill, stroke and
                            // style fields first, so every datapoint of that component shares its
                            // look.
                            if (cacheMark != null)
                            {
                                _datapoint.mark_excel_fill = cacheMark.Excel_Fill;
                                _datapoint.mark_excel_stroke = cacheMark.Excel_Stroke;
                                _datapoint.mark_fill = cacheMark.Fill;
                                _datapoint.mark_stroke = cacheMark.Stroke;
                                _datapoint.mark_style = cacheMark.Style;
                            }

                            // The datapoint's own Mark is applied second, so when both names
                            // match, the datapoint's style overrides the component's. When neither
                            // matches, the mark fields keep whatever values they already held.
                            DropMarkStyleCache cacheMarkByDatapoint = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);
                            if (cacheMarkByDatapoint != null)
                            {
                                _datapoint.mark_excel_fill = cacheMarkByDatapoint.Excel_Fill;
                                _datapoint.mark_excel_stroke = cacheMarkByDatapoint.Excel_Stroke;
                                _datapoint.mark_fill = cacheMarkByDatapoint.Fill;
                                _datapoint.mark_stroke = cacheMarkByDatapoint.Stroke;
                                _datapoint.mark_style = cacheMarkByDatapoint.Style;
                            }

                            // This is the same object, not a copy, so sourceList and the filter
                            // results hold references to the model's datapoints.
                            ExcelDatapoint changeDatapoints = _datapoint;

                            sourceList.Add(changeDatapoints);
                        }
                    }
                }

                // Collects the matches of all filters. It replaces sourceList only when FilterUsed
                // ends up true.
                List<ExcelDatapoint> Datapoints = new List<ExcelDatapoint>();

                // True as soon as a CellFilter element with a non-empty Val exists; an empty Val
                // means no filtering.
                bool FilterUsed = false;

                // Each non-empty filter adds its matches to `Datapoints`, so several filters
                // combine as a union, not an intersection. A datapoint matching two filters
                // is kept once. Matching ignores case through `ToLower` on both sides. A null
                // field on any datapoint throws here and ends up in the catch block.
                foreach (var item in _template.xelement.Elements("Row"))
                {
                    foreach (var cellitem in item.Elements("CellValue"))
                    {
                        foreach (var Filter in cellitem.Elements("CellFilter"))
                        {
                            if (Filter.Attribute("Val").Value.Length > 0)
                            {
                                FilterUsed = true;
                                // The CellValue's Name picks the field to compare. A Name not
                                // listed here still sets FilterUsed but adds nothing, so if it is
                                // the only filter the export has no data rows.
                                switch (cellitem.Attribute("Name").Value)
                                {
                                    case "KEY_SYSTEM_NAME":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_LEVEL":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "KEY_SYSTEM_DESCRIPTION":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_INSTALLATION":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_FUNCTIONLONG":
                                        Datapoints.AddRange(from x in sourceList where x.FunctionLong.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    // This case matches on the generated system key, the same
                                    // value the KEY_SYSTEM_GENERATED column exports.
                                    case "KEY_SYSTEM_GENERATED":
                                        Datapoints.AddRange(from x in sourceList where x.key_system.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_KEY":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_KEY":
                                        Datapoints.AddRange(from x in sourceList where x.Key.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_LVB":
                                        Datapoints.AddRange(from x in sourceList where x.LVB.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_FUNCTION":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_ENGRAVED":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_FUNCTION":
                                        Datapoints.AddRange(from x in sourceList where x.Function.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_FUNCTIONPLACE":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_COMMUNICATION":
                                        Datapoints.AddRange(from x in sourceList where x.Communication.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_FUNCTIONSHORT":
                                        Datapoints.AddRange(from x in sourceList where x.FunctionShort.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_FUNCTION_NAME":
                                        Datapoints.AddRange(from x in sourceList where x.Function_Name.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_FUNCTION_NOTE":
                                        Datapoints.AddRange(from x in sourceList where x.Function_Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_TECHNICAL":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_SYMBOL":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_SIGNAL":
                                        Datapoints.AddRange(from x in sourceList where x.Signal.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_ROOM":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_MARK":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_MARK":
                                        Datapoints.AddRange(from x in sourceList where x.Mark.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_TYPE":
                                        Datapoints.AddRange(from x in sourceList where x.Type.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_NOTE":
                                        Datapoints.AddRange(from x in sourceList where x.Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "COMPONENT_SEGMENT":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_COMMENT":
                                        Datapoints.AddRange(from x in sourceList where x.Comment.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "KEY_ASSEMBLY":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "KEY_SYSTEM":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "KEY_TYP":
                                        Datapoints.AddRange(from x in sourceList where x.keyValues.KEY_TYP.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                    case "DATAPOINT_FUNCTION_SOURCE":
                                        Datapoints.AddRange(from x in sourceList where x.Function_Source.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()) select x);
                                        break;
                                }
                            }
                        }
                    }
                }

                // Once a filter with a value exists, only the filtered datapoints are exported,
                // including when that list is empty.
                if (FilterUsed) sourceList = Datapoints.Distinct().ToList();

                // Sorting by key_component and then Type keeps each component's datapoints
                // together. OrderBy and ThenBy are stable, so rows with equal keys keep the ASP,
                // component and datapoint order built above.
                sourceList = sourceList.OrderBy(s => s.key_component).ThenBy(s => s.Type).ToList();

                // Starting from the first row's system means no separator is placed before the
                // first row; with an empty list the loop below does nothing.
                string currentsystem = "";
                if (sourceList.Count() > 0) currentsystem = sourceList[0].key_system;
                List<ExcelDatapoint> Datapointslist = new List<ExcelDatapoint>();
                // Without a filter, a blank row is inserted each time key_system differs from the
                // previous row. The list is sorted by key_component, not by system, so a system
                // that shows up again later gets another separator: systems A, A, B, A give A, A,
                // blank, B, blank, A.
                for (int i = 0; i < sourceList.Count(); i++)
                {
                    if (sourceList[i].key_system != currentsystem && !FilterUsed)
                    {
                        currentsystem = sourceList[i].key_system;
                        // The separator row sets only Key, Counter, Communication and Type to
                        // empty; every other field keeps the ExcelDatapoint default. No mark style
                        // is assigned to it here.
                        ExcelDatapoint holder = new ExcelDatapoint();
                        holder.Key = "";
                        holder.Counter = "";
                        holder.Communication = "";
                        holder.Type = "";
                        Datapointslist.Add(holder);
                    }
                    // Each real row is added after any separator it triggers, so Datapointslist
                    // has sourceList's rows plus one per system change.
                    Datapointslist.Add(sourceList[i]);
                }



                // open Excel file
                Workbook wb = new Workbook();
                // Loads the copied target, not the template, so all writes go into the copy. The
                // sheet is then chosen by the name read from the last Sheet element.
                wb.LoadFromFile(pathtarget);
                Worksheet ws = wb.Worksheets[sheetname];


                // System elements place ASP-level values into fixed cells. These always come from
                // _asp itself, so in Project mode they describe the ASP passed in, not each
                // exported ASP.
                foreach (var root in _template.xelement.Elements("System"))
                {
                    foreach (var item in root.Elements("CellSystem"))
                    {
                        // Val holds one or more complete cell addresses separated by commas.
                        string pathlocation = item.Attribute("Val").Value;
                        string _value = "";
                        // Each Name copies the same-named value of _asp, except
                        // KEY_ASPISP_GENERATED, which reads key_asp_generated.
                        switch (item.Attribute("Name").Value)
                        {
                            case "KEY_ASP_NAME":
                                _value = _asp.KEY_ASP_NAME;
                                break;
                            case "KEY_PROPERTY":
                                _value = _asp.KEY_PROPERTY;
                                break;
                            case "KEY_BUILDING":
                                _value = _asp.KEY_BUILDING;
                                break;
                            case "KEY_ASP":
                                _value = _asp.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                _value = _asp.KEY_CPU;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                _value = _asp.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_INSTALLATION":
                                _value = _asp.KEY_INSTALLATION;
                                break;
                            case "KEY_ASPISP_GENERATED":
                                _value = _asp.key_asp_generated;
                                break;
                            case "R1":
                                _value = _asp.R1;
                                break;
                            case "R2":
                                _value = _asp.R2;
                                break;
                            case "R3":
                                _value = _asp.R3;
                                break;
                            case "R4":
                                _value = _asp.R4;
                                break;
                            case "R5":
                                _value = _asp.R5;
                                break;

                            case "R6":
                                _value = _asp.R6;
                                break;
                            case "R7":
                                _value = _asp.R7;
                                break;
                            case "R8":
                                _value = _asp.R8;
                                break;
                            case "R9":
                                _value = _asp.R9;
                                break;
                            case "R10":
                                _value = _asp.R10;
                                break;
                            case "R11":
                                _value = _asp.R11;
                                break;
                            case "R12":
                                _value = _asp.R12;
                                break;
                            case "R13":
                                _value = _asp.R13;
                                break;
                            case "R14":
                                _value = _asp.R14;
                                break;
                            case "R15":
                                _value = _asp.R15;
                                break;
                            case "R16":
                                _value = _asp.R16;
                                break;
                            case "R17":
                                _value = _asp.R17;
                                break;
                            case "R18":
                                _value = _asp.R18;
                                break;
                            case "R19":
                                _value = _asp.R19;
                                break;
                            // An unknown Name is not treated as an error: its cells receive the
                            // literal text "nD", which shows up in the sheet.
                            default: _value = "nD"; break;
                        }

                        // A System cell list must be at least two characters long, the length of
                        // the shortest full address such as "B3". Single-character or empty values
                        // write nothing.
                        if (pathlocation.Length > 1)
                        {
                            pathlocation = pathlocation.Replace(" ", string.Empty);
                            // Spaces are removed and the list is split on commas, so "B3, D3"
                            // writes the same value to B3 and to D3. Reversing the order does not
                            // change the result, because every entry gets the same value.
                            List<string> LocationList = pathlocation.Split(',').Reverse().ToList();

                            for (int i = 0; i < LocationList.Count(); i++)
                            {
                                // Each entry is used as a complete address, unlike Row cells,
                                // where a column letter is joined with a row number.
                                ws.Range[LocationList[i]].RichText.Text = _value;
                            }
                        }
                    }
                }


                // Each Row element writes the whole datapoint list downward from its own start
                // row, so two Row elements produce two full copies of the table at different rows.
                foreach (var Row in _template.xelement.Elements("Row"))
                {
                    // A missing or non-numeric Val throws here. The export then ends in the catch
                    // block after some cells may have been written, but before saving, so the
                    // target keeps the unfilled copy.
                    int RowNumber = Convert.ToInt32(Row.Attribute("Val").Value);

                    // Datapoint d goes to worksheet row RowNumber + d. With RowNumber 5, the first
                    // entry lands in row 5 and the third in row 7. Separator rows use up a row
                    // like any datapoint.
                    for (int d = 0; d < Datapointslist.Count(); d++)
                    {
                        // A CellValue's Val lists column letters, not full addresses, and its Name
                        // selects the datapoint field written there.
                        foreach (var item in Row.Elements("CellValue"))
                        {
                            string pathlocation = item.Attribute("Val").Value;
                            string _value = "";
                            string SumNumber = (d + RowNumber).ToString();
                            ExcelDatapoint ZeroOrEnd = Datapointslist[d];


                            // Most Names read a field of the datapoint or of its keyValues, and
                            // similar names can read different fields. For example, COMPONENT_KEY
                            // reads KEY_COMPONENT_SIGN while KEY_COMPONENT reads key_component.
                            switch (item.Attribute("Name").Value)
                            {
                                case "KEY_ASP_NAME":
                                    _value = ZeroOrEnd.keyValues.KEY_ASP_NAME;
                                    break;
                                case "KEY_PROPERTY":
                                    _value = ZeroOrEnd.keyValues.KEY_PROPERTY;
                                    break;
                                case "KEY_BUILDING":
                                    _value = ZeroOrEnd.keyValues.KEY_BUILDING;
                                    break;
                                case "KEY_ASSEMBLY":
                                    _value = ZeroOrEnd.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_ASP_DESCRIPTION":
                                    _value = ZeroOrEnd.keyValues.KEY_ASP_DESCRIPTION;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    _value = ZeroOrEnd.key_component_label;
                                    break;
                                case "KEY_DATAPOINT_LABEL":
                                    _value = ZeroOrEnd.key_datapoint_label;
                                    break;
                                case "KEY_ASP":
                                    _value = ZeroOrEnd.keyValues.KEY_ASP;
                                    break;
                                case "KEY_CPU":
                                    _value = ZeroOrEnd.keyValues.KEY_CPU;
                                    break;
                                case "KEY_TYP":
                                    _value = ZeroOrEnd.keyValues.KEY_TYP;
                                    break;
                                case "KEY_INSTALLATION":
                                    _value = ZeroOrEnd.keyValues.KEY_INSTALLATION;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                // The ++ variants put the key and its label on two lines of one
                                // cell, joined by a line feed.
                                case "KEY_COMPONENT_++":
                                    _value = ZeroOrEnd.key_component + "\n" + ZeroOrEnd.key_component_label;
                                    break;
                                case "DATAPOINT_SIGNAL":
                                    _value = ZeroOrEnd.Signal;
                                    break;
                                case "KEY_DATAPOINT_++":
                                    _value = ZeroOrEnd.key_datapoint + "\n" + ZeroOrEnd.key_datapoint_label;
                                    break;
                                case "KEY_ASPISP_GENERATED":
                                    _value = ZeroOrEnd.key_asp;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    _value = ZeroOrEnd.key_system;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    _value = ZeroOrEnd.keyValues.KEY_PAGE_DESCRIPTION;
                                    break;
                                // The counter variants join sign or key and counter with no
                                // separator: key "M" and counter "01" give "M01".
                                case "COMPONENT_KEYCOUNTER":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_SIGN + ZeroOrEnd.keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "DATAPOINT_KEYCOUNTER":
                                    _value = ZeroOrEnd.Key + ZeroOrEnd.Counter;
                                    break;
                                case "KEY_SYSTEM_NAME":
                                    _value = ZeroOrEnd.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "COMPONENT_LEVEL":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    _value = ZeroOrEnd.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "DATAPOINT_FUNCTIONLONG":
                                    _value = ZeroOrEnd.FunctionLong;
                                    break;
                                case "KEY_PAGE_NAME":
                                    _value = ZeroOrEnd.keyValues.KEY_PAGE_NAME;
                                    break;
                                case "COMPONENT_KEY":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "KEY_COMPONENT":
                                    _value = ZeroOrEnd.key_component;
                                    break;
                                case "DATAPOINT_KEY":
                                    _value = ZeroOrEnd.Key;
                                    break;
                                case "DATAPOINT_LVB":
                                    _value = ZeroOrEnd.LVB;
                                    break;
                                case "KEY_DATAPOINT":
                                    _value = ZeroOrEnd.key_datapoint;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "DATAPOINT_FUNCTION":
                                    _value = ZeroOrEnd.Function;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "DATAPOINT_COMMUNICATION":
                                    _value = ZeroOrEnd.Communication;
                                    break;
                                case "DATAPOINT_FUNCTIONSHORT":
                                    _value = ZeroOrEnd.FunctionShort;
                                    break;
                                case "DATAPOINT_FUNCTION_NAME":
                                    _value = ZeroOrEnd.Function_Name;
                                    break;
                                case "DATAPOINT_FUNCTION_NOTE":
                                    _value = ZeroOrEnd.Function_Note;
                                    break;
                                case "COMPONENT_ROOM":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_MARK":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "DATAPOINT_MARK":
                                    _value = ZeroOrEnd.Mark;
                                    break;
                                case "DATAPOINT_TYPE":
                                    _value = ZeroOrEnd.Type;
                                    break;
                                case "DATAPOINT_NOTE":
                                    _value = ZeroOrEnd.Note;
                                    break;
                                case "COMPONENT_SEGMENT":
                                    _value = ZeroOrEnd.keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "DATAPOINT_COMMENT":
                                    _value = ZeroOrEnd.Comment;
                                    break;
                                case "KEY_SYSTEM":
                                    _value = ZeroOrEnd.keyValues.KEY_SYSTEM;
                                    break;
                                case "DATAPOINT_FUNCTION_SOURCE":
                                    _value = ZeroOrEnd.Function_Source;
                                    break;
                                // As with System cells, an unknown Name writes "nD".
                                default: _value = "nD"; break;
                            }

                            // Unlike System cells, one character is enough here, because a single
                            // column letter is a valid entry.
                            if (pathlocation.Length > 0)
                            {
                                pathlocation = pathlocation.Replace(" ", string.Empty);
                                List<string> LocationList = pathlocation.Split(',').Reverse().ToList();

                                for (int i = 0; i < LocationList.Count(); i++)
                                {
                                    // Entries without an uppercase A to Z letter are skipped, so a
                                    // lowercase column such as "b", or the empty part left by a
                                    // trailing comma, writes nothing. A matching entry is joined
                                    // with SumNumber, so "C" in row 7 becomes C7.
                                    if (Regex.IsMatch(LocationList[i], "[A-Z]"))
                                    {
                                        ws.Range[LocationList[i] + SumNumber].RichText.Text = _value;
                                        // Strikethrough is applied only for the exact lowercase
                                        // style "strikethrough", and is set but never cleared, so
                                        // other rows keep the template's font setting.
                                        if (ZeroOrEnd.mark_style == "strikethrough")
                                            ws.Range[LocationList[i] + SumNumber].Style.Font.IsStrikethrough = true;
                                        // mark_excel_fill and mark_excel_stroke are nullable
                                        // values with A, R, G and B parts. When one is set, it
                                        // becomes the cell background or the font colour through
                                        // System.Drawing.Color.FromArgb; a null leaves the
                                        // template's formatting in place.
                                        if (ZeroOrEnd.mark_excel_fill != null)
                                            ws.Range[LocationList[i] + SumNumber].Style.Color = System.Drawing.Color.FromArgb(ZeroOrEnd.mark_excel_fill.Value.A, ZeroOrEnd.mark_excel_fill.Value.R, ZeroOrEnd.mark_excel_fill.Value.G, ZeroOrEnd.mark_excel_fill.Value.B);
                                        if (ZeroOrEnd.mark_excel_stroke != null)
                                            ws.Range[LocationList[i] + SumNumber].Style.Font.Color = System.Drawing.Color.FromArgb(ZeroOrEnd.mark_excel_stroke.Value.A, ZeroOrEnd.mark_excel_stroke.Value.R, ZeroOrEnd.mark_excel_stroke.Value.G, ZeroOrEnd.mark_excel_stroke.Value.B);
                                    }
                                }
                            }
                        }



                        // CellSpecial entries write the article strings joined earlier, using the
                        // same row, column and formatting rules as CellValue.
                        foreach (var item in Row.Elements("CellSpecial"))
                        {
                            string pathlocation = item.Attribute("Val").Value;
                            string _value = "";
                            string SumNumber = (d + RowNumber).ToString();
                            ExcelDatapoint ZeroOrEnd = Datapointslist[d];


                            switch (item.Attribute("Name").Value)
                            {
                                // SPECIAL_ARTICLE always inserts the separator, so main articles
                                // "A | B" with no additional articles give "A | B | ".
                                case "SPECIAL_ARTICLE": _value = ZeroOrEnd.Special_Article + " | " + ZeroOrEnd.Special_Article_Additional; break;
                                case "SPECIAL_ARTICLE_MAIN": _value = ZeroOrEnd.Special_Article; break;
                                case "SPECIAL_ARTICLE_ADDITIONAL": _value = ZeroOrEnd.Special_Article_Additional; break;
                                // Any other Name writes "nD", the same as for CellValue and System
                                // cells.
                                default: _value = "nD"; break;
                            }


                            if (pathlocation.Length > 0)
                            {
                                pathlocation = pathlocation.Replace(" ", string.Empty);
                                List<string> LocationList = pathlocation.Split(',').Reverse().ToList();

                                for (int i = 0; i < LocationList.Count(); i++)
                                {
                                    if (Regex.IsMatch(LocationList[i], "[A-Z]"))
                                    {
                                        ws.Range[LocationList[i] + SumNumber].RichText.Text = _value;
                                        if (ZeroOrEnd.mark_style == "strikethrough")
                                            ws.Range[LocationList[i] + SumNumber].Style.Font.IsStrikethrough = true;
                                        if (ZeroOrEnd.mark_excel_fill != null)
                                            ws.Range[LocationList[i] + SumNumber].Style.Color = System.Drawing.Color.FromArgb(ZeroOrEnd.mark_excel_fill.Value.A, ZeroOrEnd.mark_excel_fill.Value.R, ZeroOrEnd.mark_excel_fill.Value.G, ZeroOrEnd.mark_excel_fill.Value.B);
                                        if (ZeroOrEnd.mark_excel_stroke != null)
                                            ws.Range[LocationList[i] + SumNumber].Style.Font.Color = System.Drawing.Color.FromArgb(ZeroOrEnd.mark_excel_stroke.Value.A, ZeroOrEnd.mark_excel_stroke.Value.R, ZeroOrEnd.mark_excel_stroke.Value.G, ZeroOrEnd.mark_excel_stroke.Value.B);
                                    }
                                }
                            }
                        }

                    }
                }

                // Recalculates every formula in the workbook, so cells that depend on the written
                // values hold current results in the saved file.
                wb.CalculateAllValue();
                // The comparison is case-sensitive. A ".xlsm" target is saved with
                // FileFormat.Version2010; any other extension uses SaveToFile's default format.
                if (filenametype == ".xlsm")
                {
                    wb.SaveToFile(pathtarget, FileFormat.Version2010);
                }
                else
                {
                    wb.SaveToFile(pathtarget);
                }

                // Opens the saved file in its associated application through the shell. A
                // Win32Exception, for example when no application is associated, is ignored, so a
                // finished export is not reported as failed.
                if (_openFile)
                    try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(pathtarget) { UseShellExecute = true }); }
                    catch (System.ComponentModel.Win32Exception) { }
                // Forces a garbage collection once the workbook is no longer used.
                GC.Collect();

            }
            catch (Exception exception)
            {
                // Any exception from the steps above ends up here. Clearing Mouse.OverrideCursor
                // restores the default pointer before the dialog shows the full exception text.
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), exception.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
