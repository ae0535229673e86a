/*
 * Builds evaluation pages from an XML template out of the components of the given ASP entries. It
 * first gathers all components and copies matching mark styles onto them. It then optionally
 * narrows them by the template's filter values, sorts them and, when unfiltered, puts a blank
 * separator between key_system groups. It then walks the list one component per row, copying the
 * template file into a new evaluation project page whenever a page starts and writing values into
 * that page's "Evaluation" textboxes. Each "Cells" entry of the template names a textbox in its
 * own cell and holds filter values in its children's cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR.Classes;

public partial class IF_EVALUATION
{
    /// <summary>
    /// Relies on the shared pathsource (template folder) and node (parent tree node that receives
    /// one child per page). Pages are written to the project's XFilesProject folder as files named
    /// by the page's project ID.
    /// </summary>
    public void Export_EvaluationComponent(TemplateEvaluation _template, List<ExcelASP> _project)
    {
        // Any exception ends the export with an error box, and nothing is rolled back. Pages
        // already copied and added to the tree stay, while the page in progress is left unsaved.
        try
        {
            // Filter is read but the filtering below uses the "Cells" entries instead.
            string Filter = _template.filter;
            // Flat list of every component from every ASP entry, in input order.
            List<ExcelComponent> All_components = new List<ExcelComponent>();
            List<ExcelASP> All_ASP = new List<ExcelASP>();
            // Shallow copy of the list: the component objects are the caller's own, so the mark
            // fields set below stay on them after the export.
            All_ASP.AddRange(_project);
            foreach (var item in All_ASP)
            {
                foreach (var _component in item.components)
                {
                    // First mark style whose Name equals the component's Mark, case-sensitive.
                    // With no match, the component keeps whatever mark fields it already had.
                    var MarkCache1 = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);
                    if (MarkCache1 != null)
                    {
                        _component.mark_excel_fill = MarkCache1.Excel_Fill;
                        _component.mark_excel_stroke = MarkCache1.Excel_Stroke;
                        _component.mark_fill = MarkCache1.Fill;
                        _component.mark_stroke = MarkCache1.Stroke;
                        _component.mark_style = MarkCache1.Style;
                    }
                    All_components.Add(_component);
                }
            }

            // Collects filter matches; it replaces All_components only when change is set.
            List<ExcelComponent> finish_comp = new List<ExcelComponent>();
            // Set when any filter entry holds a value. It also disables the group separators
            // further down.
            bool change = false;
            // Filter the components according to the template
            foreach (var Filter1 in _template.children.FirstOrDefault(x => x.name == "Cells").children)
            {
                // Each child of a Cells entry is one filter value for that entry's field. An entry
                // with no children adds nothing and does not set change.
                foreach (var Filter2 in Filter1.children)
                {
                    // The change flag is set only for filter entries with a non-empty cell, so an
                    // entry with no value does not switch to filtered mode.
                    if (Filter2.cell.Length > 0)
                    {
                        // Set before the switch, so a value under a field name the switch does not
                        // handle, such as KEY_PAGE_NAME, still turns on filtered mode while adding
                        // no matches.
                        change = true;
                        // Matches from several filter entries are concatenated, not intersected; a
                        // component matching two entries is kept once below.
                        switch (Filter1.name)
                        {
                            case "KEY_SYSTEM_NAME":
                                // The text cases compare case-insensitively via ToLower on both
                                // sides. For example, a cell "hvac" matches a KEY_SYSTEM_NAME of
                                // "HVAC".
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "KEY_SYSTEM_DESCRIPTION":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "KEY_ASSEMBLY":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "KEY_SYSTEM":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "KEY_TYP":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            // This filter compares against key_system, the same value the row
                            // shows for this key.
                            case "KEY_SYSTEM_GENERATED":
                                finish_comp.AddRange(All_components.Where(x => x.key_system.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_KEY":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_FUNCTION":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_INSTALLATION":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_FUNCTIONPLACE":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_TECHNICAL":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_ENGRAVED":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_SYMBOL":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_LEVEL":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_ROOM":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_SEGMENT":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_MARK":
                                finish_comp.AddRange(All_components.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter2.cell.ToLower())));
                                break;
                            case "COMPONENT_BUSDEVICE":
                                // Unlike the text filters, this one is case-sensitive. Only "TRUE"
                                // or "FALSE" select anything, so "true" sets change yet matches
                                // nothing.
                                if (Filter2.cell == "TRUE")
                                {
                                    finish_comp.AddRange(All_components.Where(x => x.BusDevice == true));
                                }
                                if (Filter2.cell == "FALSE")
                                {
                                    finish_comp.AddRange(All_components.Where(x => x.BusDevice == false));
                                }
                                break;
                        }
                    }
                }
            }

            // Once any filter entry has a value, only the filtered components are kept, even when
            // nothing matched, which leaves an empty list and creates no pages.
            if (change) { All_components = finish_comp.Distinct().ToList(); }

            // Endast för säkerhet
            All_components = New_Sort_Components(All_components);

            // pnID starts at the first component's key_system, so no separator is put before the
            // first group.
            string pnID = "";
            if (All_components.Count() > 0)
            {
                pnID = All_components[0].key_system;
            }

            List<ExcelComponent> _components_s = new List<ExcelComponent>();
            // When unfiltered, a blank ExcelComponent (empty Key and Counter) is put each time
            // key_system changes. For example, key_systems A, A, B, C become A, A, blank, B,
            // blank, C, so each blank takes a template row of its own.
            for (int i = 0; i < All_components.Count(); i++)
            {
                if (All_components[i].key_system != pnID && change == false)
                {
                    pnID = All_components[i].key_system;
                    var temp = new ExcelComponent();
                    temp.Key = "";
                    temp.Counter = "";
                    _components_s.Add(temp);
                }
                _components_s.Add(All_components[i]);
            }

            // ROW
            int roow = 0;
            // Number of component rows a single page holds. Each page is saved once roow reaches
            // this count.
            int rows = 0;
            rows = Get_Template_Rows(pathsource + _template.file);

            // SKAPA PROJEKTET
            string new_path = "";
            // xml_ and list_text belong to the page being filled. They are replaced whenever roow
            // returns to 0.
            XElement xml_ = null;
            List<XElement> list_text = new List<XElement>();
            for (int i = 0; i < _components_s.Count(); i++)
            {
                // roow is 0 for the first component and again after each full page, so a new page
                // starts here.
                if (roow == 0)
                {
                    // A top-level evaluation project with a fresh GUID, so each page gets its own
                    // file name below.
                    Project project = new Project
                    {
                        ID = Guid.NewGuid().ToString(),
                        ID_P = Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = 0.ToString(),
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

                    // KOPIERAR FILEN
                    string path = pathsource + _template.file;
                    // The template file is copied unchanged; only the copy is edited and saved
                    // below.
                    System.IO.File.Copy(path, G_ProjectCache.G.Path + "\\XFilesProject\\" + project.ID + ".xml");
                    // The page joins the tree before its rows are written. The Name above was
                    // taken from the child count before this add, plus one.
                    node.Children.Add(new TreeNodeProject(project, node));
                    project.Format = "";

                    // LETA EFTER ALLA RUTOR
                    new_path = G_ProjectCache.G.Path + "\\XFilesProject\\" + project.ID + ".xml";
                    // Loaded from the copy; the edits are written back to new_path when the page
                    // is full.
                    xml_ = XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + project.ID + ".xml");
                    // Elements returns direct children only, so Textboxes are found at the top
                    // level and one level down inside Combined, not deeper.
                    foreach (var item in xml_.Elements("Textbox"))
                    {
                        var T = item.Attribute("Description");
                        if (T != null)
                        {
                            // list_text keeps document order: top-level textboxes first, then
                            // those inside Combined elements. Rows are filled in that order.
                            if (T.Value.Contains("Evaluation")) { list_text.Add(item); }
                        }
                    }
                    foreach (var item in xml_.Elements("Combined"))
                    {
                        foreach (var item2 in item.Elements("Textbox"))
                        {
                            var T = item2.Attribute("Description");
                            if (T != null)
                            {
                                if (T.Value.Contains("Evaluation")) { list_text.Add(item2); }
                            }
                        }
                    }
                }

                //Row Info
                foreach (var Filter37 in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                {
                    // Name of the template textbox to fill. An entry with an empty cell writes
                    // nothing for this field.
                    string NameCell = Filter37.cell;
                    string type = Filter37.name;

                    string value = "";
                    if (NameCell.Length > 0)
                    {
                        ExcelComponent Current_Component = _components_s[i];

                        switch (type)
                        {
                            case "KEY_SYSTEM_NAME": value = Current_Component.keyValues.KEY_SYSTEM_NAME; break;
                            case "KEY_SYSTEM_DESCRIPTION": value = Current_Component.keyValues.KEY_SYSTEM_DESCRIPTION; break;
                            case "KEY_ASSEMBLY": value = Current_Component.keyValues.KEY_ASSEMBLY; break;
                            case "KEY_SYSTEM": value = Current_Component.keyValues.KEY_SYSTEM; break;
                            case "KEY_TYP": value = Current_Component.keyValues.KEY_TYP; break;
                            case "KEY_SYSTEM_GENERATED": value = Current_Component.key_system; break;
                            case "KEY_PAGE_NAME": value = Current_Component.keyValues.KEY_PAGE_NAME; break;
                            case "KEY_PAGE_DESCRIPTION": value = Current_Component.keyValues.KEY_PAGE_DESCRIPTION; break;
                            // Sign and counter are joined with no separator; for example "K" and
                            // "12" give "K12".
                            case "COMPONENT_KEYCOUNTER": value = Current_Component.keyValues.KEY_COMPONENT_SIGN + Current_Component.keyValues.KEY_COMPONENT_COUNT; break;
                            case "COMPONENT_KEY": value = Current_Component.keyValues.KEY_COMPONENT_SIGN; break;
                            case "COMPONENT_FUNCTION": value = Current_Component.keyValues.KEY_COMPONENT_FUNCTION; break;
                            case "COMPONENT_INSTALLATION": value = Current_Component.keyValues.KEY_COMPONENT_INSTALLATION; break;
                            case "COMPONENT_FUNCTIONPLACE": value = Current_Component.keyValues.KEY_COMPONENT_FUNCTIONPLACE; break;
                            case "COMPONENT_TECHNICAL": value = Current_Component.keyValues.KEY_COMPONENT_TECHNICAL; break;
                            case "COMPONENT_ENGRAVED": value = Current_Component.keyValues.KEY_COMPONENT_ENGRAVED; break;
                            case "COMPONENT_SYMBOL": value = Current_Component.keyValues.KEY_COMPONENT_SYMBOL; break;
                            case "COMPONENT_LEVEL": value = Current_Component.keyValues.KEY_COMPONENT_LEVEL; break;
                            case "COMPONENT_ROOM": value = Current_Component.keyValues.KEY_COMPONENT_ROOM; break;
                            case "COMPONENT_SEGMENT": value = Current_Component.keyValues.KEY_COMPONENT_SEGMENT; break;
                            case "COMPONENT_MARK": value = Current_Component.keyValues.KEY_COMPONENT_MARK; break;
                            case "KEY_COMPONENT": value = Current_Component.key_component; break;
                            case "KEY_COMPONENT_LABEL": value = Current_Component.key_component_label; break;
                            // Puts the label on a second line under the component key, inside the
                            // same textbox.
                            case "KEY_COMPONENT_++": value = Current_Component.key_component + "\n" + Current_Component.key_component_label; break;
                            case "KEY_COMPONENT_BUSDEVICE": value = Current_Component.BusDevice == true ? "TRUE" : "FALSE"; break;
                            case "KEY_COMPONENT_BUSADDRESS": value = Current_Component.BusAddress; break;
                            // Any field name not listed writes the text "nD".
                            default: value = "nD"; break;
                        }
                        // Picks the first not yet used textbox with this name. If the page has no
                        // such textbox left, the value is dropped without notice.
                        var found = list_text.FirstOrDefault(x => x.Attribute("Name").Value == NameCell);
                        if (found != null)
                        {
                            // Clearing the Name marks this textbox as used, so the next row's
                            // lookup with the same name finds the next textbox down. The template
                            // therefore needs one textbox per row for each field.
                            found.Attribute("Name").Value = "";
                            found.Attribute("Text").Value = value;

                            // Only the exact style name "strikethrough" changes the font
                            // decoration; other styles leave the template's setting.
                            if (Current_Component.mark_style == "strikethrough") { found.Attribute("FontDecoration").Value = "Strikethrough"; }

                            if (Current_Component.mark_excel_fill.HasValue)
                            {
                                // ToString of a nullable with a value gives the underlying value's
                                // text. Without a value, the template's colour stays.
                                found.Attribute("FillColor").Value = Current_Component.mark_excel_fill.ToString();
                            }
                            if (Current_Component.mark_excel_stroke.HasValue)
                            {
                                found.Attribute("StrokeColor").Value = Current_Component.mark_excel_stroke.ToString();
                            }
                        }
                    }
                }
                roow += 1;
                // Saves when the page is full or the list ends. For example, with rows = 3 and 5
                // entries, the first page takes entries 0 to 2 and is saved at i = 2. The second
                // takes entries 3 and 4 and is saved at i = 4. If rows is 0 or less, the count is
                // never reached and all entries go onto one page.
                if (roow == rows || i == _components_s.Count() - 1)
                {
                    roow = 0;
                    list_text = new List<XElement>();
                    xml_?.Save(new_path);
                }
            }
        }
        catch (Exception ex)
        {
            // Shows the full exception text, stack trace included, under a translated error title.
            BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), BELDANOR.StyleMessageBox.XMessageBoxType.Error);
        }
    }
}
