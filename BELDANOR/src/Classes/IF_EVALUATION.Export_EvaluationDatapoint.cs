/*
 * Builds evaluation page files from the datapoints of the given projects, using a template that
 * says which datapoint property goes into which named text box. The datapoints first take their
 * colours and style from the mark style cache, and the template's filter values can narrow the
 * set. The rows are then sorted, and blank separator rows are added between system keys when no
 * filter is active. Each page is a copy of the template XML file, filled row by row, saved, and
 * added under node as a new tree entry. The page size comes from Get_Template_Rows, so each page
 * holds at most that many rows. Any exception stops the run and is shown in an error box.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// Takes a template whose "Cells" child lists property names, target cell names and filter
        /// values, and the projects whose datapoints are listed. It writes XML page files and tree
        /// nodes as side effects and returns nothing. Work done before a failure stays in place:
        /// copied files, added tree nodes and changed mark fields. If no datapoint is left after
        /// filtering, no page is created.
        /// </summary>
        public void Export_EvaluationDatapoint(TemplateEvaluation _template, List<ExcelASP> _project)
        {
            try
            {
                string NameFilter = _template.filter;

                // Gathers the datapoints of every project in one list. This list is later replaced
                // by the filtered and sorted versions.
                List<ExcelDatapoint> list = new List<ExcelDatapoint>();

                List<ExcelASP> tmp = new List<ExcelASP>();

                // The copy holds the same datapoint objects as the caller's projects. The mark
                // assignments below therefore change the caller's datapoints in place.
                tmp.AddRange(_project);

                foreach (ExcelASP ExcelProject in tmp)
                {
                    foreach (ExcelComponent _component in ExcelProject.components)
                    {
                        // The component's mark style is looked up once per component, by exact
                        // name. When the cache holds several entries with the same name, the first
                        // one wins.
                        DropMarkStyleCache cm_component = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);
                        foreach (ExcelDatapoint _datapoint in _component.datapoints)
                        {
                            // The component style is applied first and the datapoint's own style
                            // second, so a style found for the datapoint mark overrides the
                            // component one. When neither name is found, the five mark fields keep
                            // whatever values they already had.
                            if (cm_component != null)
                            {
                                _datapoint.mark_excel_fill = cm_component.Excel_Fill;
                                _datapoint.mark_excel_stroke = cm_component.Excel_Stroke;
                                _datapoint.mark_fill = cm_component.Fill;
                                _datapoint.mark_stroke = cm_component.Stroke;
                                _datapoint.mark_style = cm_component.Style;
                            }
                            DropMarkStyleCache cm_datapoint = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);
                            if (cm_datapoint != null)
                            {
                                _datapoint.mark_excel_fill = cm_datapoint.Excel_Fill;
                                _datapoint.mark_excel_stroke = cm_datapoint.Excel_Stroke;
                                _datapoint.mark_fill = cm_datapoint.Fill;
                                _datapoint.mark_stroke = cm_datapoint.Stroke;
                                _datapoint.mark_style = cm_datapoint.Style;
                            }
                            // Adds the same object, not a copy, so every later step works on the
                            // caller's datapoints.
                            ExcelDatapoint dp = _datapoint;
                            list.Add(dp);
                        }
                    }
                }

                // list2 gathers the filter matches. findstring records whether any filter value
                // was given at all.
                List<ExcelDatapoint> list2 = new List<ExcelDatapoint>();
                bool findstring = false;

                // Each child of "Cells" names a property, and its own children hold the filter
                // values for that property. If the template has no "Cells" child, the lookup
                // yields null and the access throws, which ends in the error box below.
                foreach (TemplateElementsEvaluation childtemp in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                {
                    foreach (TemplateElementsEvaluation Filter in childtemp.children)
                    {
                        // This flag is set only for a filter child with a non-empty cell. Then
                        // the list is replaced by the matches alone, and that list may be empty,
                        // which gives no pages at all.
                        if (Filter.cell.Length > 0)
                        {
                            findstring = true;
                            // A filter value under a name not listed here, such as KEY_PAGE_NAME
                            // or DATAPOINT_KEYCOUNTER, still sets findstring but matches nothing.
                            // Case folding in these comparisons uses ToLower with the current
                            // culture.
                            switch (childtemp.name)
                            {
                                case "KEY_SYSTEM_NAME":
                                    // Filters are ORed and matched case-insensitively. A datapoint
                                    // that matches several filters is added once for each match
                                    // and kept once below. A null field makes ToLower
                                    // throw, and that lands in the outer catch.
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_ASSEMBLY":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_TYP":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    // This case compares the datapoint's own key_system field, not
                                    // a field of keyValues, which matches the cell text written
                                    // for KEY_SYSTEM_GENERATED below.
                                    list2.AddRange(list.Where(x => x.key_system.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_KEY":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_FUNCTION":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_SYMBOL":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_LEVEL":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_ROOM":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_SEGMENT":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_MARK":
                                    list2.AddRange(list.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_KEY":
                                    list2.AddRange(list.Where(x => x.Key.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_TYPE":
                                    list2.AddRange(list.Where(x => x.Type.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_COMMUNICATION":
                                    list2.AddRange(list.Where(x => x.Communication.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_FUNCTION":
                                    list2.AddRange(list.Where(x => x.Function.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_FUNCTIONSHORT":
                                    list2.AddRange(list.Where(x => x.FunctionShort.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_FUNCTIONLONG":
                                    list2.AddRange(list.Where(x => x.FunctionLong.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_LVB":
                                    list2.AddRange(list.Where(x => x.LVB.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_SIGNAL":
                                    list2.AddRange(list.Where(x => x.Signal.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_FUNCTION_SOURCE":
                                    list2.AddRange(list.Where(x => x.Function_Source.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_FUNCTION_NAME":
                                    list2.AddRange(list.Where(x => x.Function_Name.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_FUNCTION_NOTE":
                                    list2.AddRange(list.Where(x => x.Function_Note.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_NOTE":
                                    list2.AddRange(list.Where(x => x.Note.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_COMMENT":
                                    list2.AddRange(list.Where(x => x.Comment.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "DATAPOINT_MARK":
                                    list2.AddRange(list.Where(x => x.Mark.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                            }

                        }
                    }
                }

                // Distinct removes the repeats that the ORed filters added. Which items count as
                // repeats depends on the equality ExcelDatapoint defines.
                if (findstring)
                {
                    list = list2.Distinct().ToList();
                }

                // Rows are ordered by key_component and then by Type, both with the default string
                // comparer. For example, components "B1" and "A2" with types "y" and "x" come out
                // as A2/x, A2/y, B1/x, B1/y.
                list = list.OrderBy(s => s.key_component).ThenBy(s => s.Type).ToList();

                // The first row's system key seeds the comparison, so no separator is placed
                // before the first row.
                string Key_system = "";

                if (list.Count() > 0)
                {
                    Key_system = list[0].key_system;
                }

                List<ExcelDatapoint> btemp = new List<ExcelDatapoint>();

                // Without a filter, a blank row is added each time key_system differs from the row
                // before. The rows are sorted by component, not by system, so a key can come back.
                // For example, systems A, A, B, A give A, A, blank, B, blank, A. With a filter,
                // btemp is just a copy of list.
                for (int i = 0; i < list.Count(); i++)
                {
                    if (list[i].key_system != Key_system && !findstring)
                    {
                        Key_system = list[i].key_system;
                        // The separator sets only Key, Counter, Communication and Type. All its
                        // other fields keep their defaults and are written to the cells as they
                        // are.
                        ExcelDatapoint add = new ExcelDatapoint()
                        {
                            Key = "",
                            Counter = "",
                            Communication = "",
                            Type = ""
                        };
                        btemp.Add(add);
                    }
                    btemp.Add(list[i]);
                }

                // page counts the rows already written to the current page file. 0 means the next
                // row must open a new file.
                int page = 0;
                int cells = 0;

                // The count returned for the template file is used as the number of rows per page.
                // If it is 0 or less, page never equals it after page++, so all rows go into one
                // file, which is saved only after the last row.
                cells = Get_Template_Rows(pathsource + _template.file);

                // dir, root and ce_root live outside the row loop because one page file is filled
                // over several iterations and saved only when the page is complete.
                string dir = "";
                System.Xml.Linq.XElement root = null;
                var ce_root = new List<System.Xml.Linq.XElement>();

                for (int i = 0; i < btemp.Count(); i++)
                {
                    // The new file is created lazily, when the first row of a page arrives, so an
                    // empty btemp creates no file and no tree node.
                    if (page == 0)
                    {
                        // Each page is a top-level "Evaluation" entry: a fresh Guid, the empty
                        // Guid as parent id, and a name produced by RoundUP from the number of
                        // entries already under node plus one. The name therefore depends on how
                        // many pages came before. The creation date uses DateTime.Now formatted by
                        // the current culture.
                        Project p = new Project
                        {
                            ID = Guid.NewGuid().ToString(),
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",
                            Name = RoundUP(node.Children.Count() + 1, "2").ToString(),
                            Description = "",
                            Type = "Evaluation",
                            Format = "",
                            Function = "Evaluation",
                            Mark = "",
                            Version = "",
                            CreatorDate = DateTime.Now.ToString(),
                            Creator = G_Settings.G.Lic_User,
                            EditorDate = "",
                            Editor = "",
                            Image1 = "",
                            Image2 = "",
                            NoPrint = false,
                            StartpointWire = "",
                            KEY1 = "",
                            KEY2 = "",
                            KEY3 = "",
                            KEY4 = "",
                            KEY5 = "",
                            R1 = "",
                            R2 = "",
                            R3 = "",
                            R4 = "",
                            R5 = "",
                            R6 = "",
                            R7 = "",
                            R8 = "",
                            R9 = "",
                            R10 = "",
                            R11 = "",
                            R12 = "",
                            R13 = "",
                            R14 = "",
                            R15 = "",
                            R16 = "",
                            R17 = "",
                            R18 = "",
                            R19 = "",
                            R20 = "",
                            R21 = "",
                            R22 = "",
                            R23 = "",
                            R24 = "",
                            R25 = "",
                            R26 = "",
                            R27 = "",
                            R28 = "",
                            R29 = "",
                            R30 = "",
                            RC1 = "",
                            RC2 = "",
                            RC3 = "",
                            RC4 = "",
                            RC5 = "",
                            RC6 = "",
                            RC7 = "",
                            RC8 = "",
                            RC9 = "",
                            RC10 = "",
                            RC11 = "",
                            RC12 = "",
                            RC13 = "",
                            RC14 = "",
                            RC15 = "",
                            RC16 = "",
                            RC17 = "",
                            RC18 = "",
                            RC19 = "",
                            RC20 = "",
                            RC21 = "",
                            RC22 = "",
                            RC23 = "",
                            RC24 = "",
                            RC25 = "",
                            RC26 = "",
                            RC27 = "",
                            RC28 = "",
                            RC29 = "",
                            RC30 = ""
                        };
                        // The template is copied under the new id. File.Copy without overwrite
                        // throws if that file already exists.
                        System.IO.File.Copy(pathsource + _template.file, G_ProjectCache.G.Path + "\\XFilesProject\\" + p.ID + ".xml");

                        // The tree entry is added before the file is filled. If a later step
                        // throws, the entry stays and points at an unfilled copy of the template.
                        node.Children.Add(new TreeNodeProject(p, node));
                        p.Format = "";

                        // The path is kept so that the loaded tree can be saved back over the copy
                        // when the page is complete.
                        dir = G_ProjectCache.G.Path + "\\XFilesProject\\" + p.ID + ".xml";

                        // root holds the page's whole XML tree, and the boxes gathered below are
                        // elements of that tree. Changing them changes what root.Save writes.
                        root = System.Xml.Linq.XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + p.ID + ".xml");

                        // Only Textbox elements directly under the root are taken here. A box is
                        // used only if its Description attribute contains "Evaluation", and that
                        // check is case-sensitive.
                        foreach (System.Xml.Linq.XElement el in root.Elements("Textbox"))
                        {

                            System.Xml.Linq.XAttribute attribute_desc = el.Attribute("Description");
                            if (attribute_desc != null)
                            {
                                if (attribute_desc.Value.Contains("Evaluation"))
                                {
                                    ce_root.Add(el);
                                }
                            }
                        }

                        // Text boxes nested one level down in Combined elements are added after
                        // the top-level ones, so top-level boxes come first when names are
                        // searched.
                        foreach (System.Xml.Linq.XElement el1 in root.Elements("Combined"))
                        {
                            foreach (System.Xml.Linq.XElement el in el1.Elements("Textbox"))
                            {

                                System.Xml.Linq.XAttribute attribute_desc = el.Attribute("Description");
                                if (attribute_desc != null)
                                {
                                    if (attribute_desc.Value.Contains("Evaluation"))
                                    {
                                        ce_root.Add(el);
                                    }
                                }
                            }
                        }
                    }

                    // The same "Cells" list is read again for output. Here each child's own cell
                    // value names the target box, while the filter loop above read the cell values
                    // of its children.
                    foreach (TemplateElementsEvaluation te in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                    {
                        string NameCell = te.cell;
                        string NameProperty = te.name;
                        string Text = "";
                        // Entries with an empty cell name are skipped, so a property can be used
                        // only for filtering without being printed.
                        if (NameCell.Length > 0)
                        {
                            switch (NameProperty)
                            {

                                case "KEY_SYSTEM_NAME":
                                    Text = btemp[i].keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    Text = btemp[i].keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "KEY_ASSEMBLY":
                                    Text = btemp[i].keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_SYSTEM":
                                    Text = btemp[i].keyValues.KEY_SYSTEM;
                                    break;
                                case "KEY_TYP":
                                    Text = btemp[i].keyValues.KEY_TYP;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    Text = btemp[i].key_system;
                                    break;

                                //Page
                                case "KEY_PAGE_NAME":
                                    Text = btemp[i].keyValues.KEY_PAGE_NAME;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    Text = btemp[i].keyValues.KEY_PAGE_DESCRIPTION;
                                    break;

                                //Component
                                case "COMPONENT_KEYCOUNTER":
                                    // Sign and count are joined with no separator between them.
                                    Text = btemp[i].keyValues.KEY_COMPONENT_SIGN + btemp[i].keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "COMPONENT_KEY":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "COMPONENT_LEVEL":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "COMPONENT_ROOM":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_SEGMENT":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "COMPONENT_MARK":
                                    Text = btemp[i].keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "KEY_COMPONENT":
                                    Text = btemp[i].key_component;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    Text = btemp[i].key_component_label;
                                    break;
                                case "KEY_COMPONENT_++":
                                    // The key and its label are written on two lines in one box.
                                    Text = btemp[i].key_component + "\n" + btemp[i].key_component_label;
                                    break;

                                //Datapoint
                                case "DATAPOINT_KEYCOUNTER":
                                    Text = btemp[i].Key + btemp[i].Counter;
                                    break;
                                case "DATAPOINT_KEY":
                                    Text = btemp[i].Key;
                                    break;
                                case "DATAPOINT_TYPE":
                                    Text = btemp[i].Type;
                                    break;
                                case "DATAPOINT_COMMUNICATION":
                                    Text = btemp[i].Communication;
                                    break;
                                case "DATAPOINT_FUNCTION":
                                    Text = btemp[i].Function;
                                    break;
                                case "DATAPOINT_FUNCTIONSHORT":
                                    Text = btemp[i].FunctionShort;
                                    break;
                                case "DATAPOINT_FUNCTIONLONG":
                                    Text = btemp[i].FunctionLong;
                                    break;
                                case "DATAPOINT_LVB":
                                    Text = btemp[i].LVB;
                                    break;
                                case "DATAPOINT_SIGNAL":
                                    Text = btemp[i].Signal;
                                    break;
                                case "DATAPOINT_FUNCTION_SOURCE":
                                    Text = btemp[i].Function_Source;
                                    break;
                                case "DATAPOINT_FUNCTION_NAME":
                                    Text = btemp[i].Function_Name;
                                    break;
                                case "DATAPOINT_FUNCTION_NOTE":
                                    Text = btemp[i].Function_Note;
                                    break;
                                case "DATAPOINT_NOTE":
                                    Text = btemp[i].Note;
                                    break;
                                case "DATAPOINT_COMMENT":
                                    Text = btemp[i].Comment;
                                    break;
                                case "DATAPOINT_MARK":
                                    Text = btemp[i].Mark;
                                    break;
                                case "KEY_DATAPOINT":
                                    Text = btemp[i].key_datapoint;
                                    break;
                                case "KEY_DATAPOINT_LABEL":
                                    Text = btemp[i].key_datapoint_label;
                                    break;
                                case "KEY_DATAPOINT_++":
                                    Text = btemp[i].key_datapoint + "\n" + btemp[i].key_datapoint_label;
                                    break;
                                default:
                                    // A property name not handled above writes the text "nD" into
                                    // the cell.
                                    Text = "nD";
                                    break;

                            }
                            // Takes the first not yet used box whose Name equals the cell name,
                            // searching top-level boxes before Combined ones. Every gathered box
                            // must have a Name attribute, or this lambda throws. If no box is
                            // left, the row's value for this cell is dropped.
                            var box = ce_root.FirstOrDefault(x => x.Attribute("Name").Value == NameCell);
                            if (box != null)
                            {
                                // Clearing the name marks the box as used. The next row then finds
                                // the next box with the same name. For example, a page with three
                                // boxes named "A1" takes rows 1, 2 and 3 into them in document
                                // order. This clearing is what lets one cell name stand for a
                                // whole column.
                                box.Attribute("Name").Value = "";
                                box.Attribute("Text").Value = Text;

                                // The comparison is exact and case-sensitive. For any other style
                                // the box keeps the template's FontDecoration. The attribute must
                                // exist on the box, or this assignment throws. The same holds for
                                // FillColor and StrokeColor below.
                                if (btemp[i].mark_style == "strikethrough")
                                {
                                    box.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                // The colours are written only when a mark style supplied them.
                                // Otherwise the template's colour stays.
                                if (btemp[i].mark_excel_fill != null)
                                {
                                    box.Attribute("FillColor").Value = btemp[i].mark_excel_fill.ToString();
                                }

                                if (btemp[i].mark_excel_stroke != null)
                                {
                                    box.Attribute("StrokeColor").Value = btemp[i].mark_excel_stroke.ToString();
                                }
                            }
                        }
                    }

                    page++;

                    // A page is closed after the configured number of rows or after the last row.
                    // For example, 45 rows with 20 per page give files holding rows 0–19, 20–39
                    // and 40–44, the last one saved when i is 44.
                    if (page == cells || i == btemp.Count() - 1)
                    {
                        page = 0;
                        // The gathered boxes belong to the file just saved. Clearing the list
                        // makes the next page gather its boxes from its own new copy.
                        ce_root = new List<System.Xml.Linq.XElement>();
                        if (root != null)
                        {
                            root.Save(dir);
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Every failure, including a missing "Cells" entry, a missing attribute or a file
                // error, ends here. The run stops and the exception text is shown with the
                // localized error title.
                BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), BELDANOR.StyleMessageBox.XMessageBoxType.Error);
            }
        }
    }
}
