/*
 * Builds evaluation sheets from interfaces. It first gathers every interface of the given
 * projects' components and modules and copies mark colours and styles onto them. It then filters
 * them with the template's filter entries, sorts them, and, when no filter is active, puts a blank
 * row wherever the generated system key changes. Last, it copies the template file once per page
 * of rows and fills the page's tagged textboxes in order. It adds each copy to the project tree
 * and saves it when the page is full or the list ends. Any exception stops the run and shows an
 * error box. Pages saved before the exception stay on disk and in the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// Writes one or more evaluation pages for _project using _template. The interface objects
        /// in _project are changed in place: their mark fields are set, and module interfaces also
        /// get their component key and label. The method needs the template to contain a child
        /// named "Cells". If it is missing, the lookup in the filter loop dereferences null, and
        /// the catch block reports the error.
        /// </summary>
        public void Export_EvaluationInterface(TemplateEvaluation _template, List<ExcelASP> _project)
        {
            try
            {
                // Read here but not used further in this method; filtering is driven by the
                // "Cells" entries below.
                string filter = _template.filter;                
                List<ExcelInterface> ListExcel = new List<ExcelInterface>();
                // Only the list is copied here; AddRange copies references. The projects,
                // components and interfaces are the caller's objects, so every assignment below is
                // visible to the caller.
                List<ExcelASP> TProject = new List<ExcelASP>();
                TProject.AddRange(_project);
                foreach (ExcelASP Project in TProject)
                {
                    foreach (ExcelComponent Component in Project.components)
                    {
                        // The component's mark style is looked up once per component, and only its
                        // interfaces use it. Matching is exact on Name.
                        var result = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == Component.Mark);
                        foreach (ExcelInterface Interface in Component.interfaces)
                        {
                            // The component's mark is applied first so that an interface's own
                            // mark can override it below. If the interface mark has no style
                            // entry, the component's style stays. If neither matches, the
                            // interface keeps whatever mark values it already had.
                            if (result != null)
                            {
                                Interface.mark_excel_fill = result.Excel_Fill;
                                Interface.mark_excel_stroke = result.Excel_Stroke;
                                Interface.mark_fill = result.Fill;
                                Interface.mark_stroke = result.Stroke;
                                Interface.mark_style = result.Style;
                            }

                            DropMarkStyleCache result_i = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == Interface.Mark);
                            if (result_i != null)
                            {
                                Interface.mark_excel_fill = result_i.Excel_Fill;
                                Interface.mark_excel_stroke = result_i.Excel_Stroke;
                                Interface.mark_fill = result_i.Fill;
                                Interface.mark_stroke = result_i.Stroke;
                                Interface.mark_style = result_i.Style;
                            }

                            // Interface1 is the same object as Interface, not a copy, so ListExcel
                            // holds the caller's instances.
                            ExcelInterface Interface1 = Interface;
                            ListExcel.Add(Interface1);
                        }
                    }
                    foreach (ExcelModul Modul in Project.moduls)
                    {
                        foreach (ExcelInterface Interface in Modul.interfaces)
                        {
                            // Module interfaces take only their own mark style; there is no
                            // module-level style lookup as there is for components.
                            var result = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == Interface.Mark);
                            if (result != null)
                            {
                                Interface.mark_excel_fill = result.Excel_Fill;
                                Interface.mark_excel_stroke = result.Excel_Stroke;
                                Interface.mark_fill = result.Fill;
                                Interface.mark_stroke = result.Stroke;
                                Interface.mark_style = result.Style;
                            }
                            ExcelInterface Interface1 = Interface;
                            // The component key is built from module fields, for example CPU "A1",
                            // Key "K" and Counter "3" give "A1-K3". It is written onto the shared
                            // interface object. Component interfaces do not get this assignment,
                            // so their key_component and key_component_label keep their earlier
                            // values.
                            Interface1.key_component = Modul.CPU + "-" + Modul.Key + Modul.Counter;
                            Interface1.key_component_label = Modul.Type;
                            ListExcel.Add(Interface1);
                        }
                    }

                }

                List<ExcelInterface> Filterlist = new List<ExcelInterface>();
                // Becomes true as soon as any filter entry has a value, even if that entry matches
                // nothing. In that case the output can be empty.
                bool Use_Filter = false;
                // Each child of "Cells" names one field (Cells.name). Its children are filter
                // values for that field. The same element's own cell value is reused later as the
                // textbox name to fill.
                foreach (TemplateElementsEvaluation Cells in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                {
                    // Filters are OR-combined. Each matching entry appends its hits; an
                    // interface that matches two filter entries is kept once below.
                    foreach (TemplateElementsEvaluation Filter in Cells.children)
                    {
                        // Only a filter entry with a non-empty cell turns filtering on. Then only
                        // matched interfaces remain.
                        if (Filter.cell.Length > 0)
                        {
                            Use_Filter = true;
                            // A non-empty filter under a field name not listed here, such as
                            // KEY_PAGE_NAME, still sets Use_Filter and adds nothing. If no other
                            // filter matches, every interface is dropped.
                            switch (Cells.name)
                            {
                                case "KEY_SYSTEM_NAME":
                                    // Matching ignores case and compares the whole value, not a
                                    // substring. A filter "ETH" matches "eth" but not "Ethernet".
                                    // Each case calls ToLower on the field, so the field must be
                                    // non-null.
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_ASSEMBLY":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_TYP":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    // Compares the interface's key_system itself rather than a
                                    // value from keyValues, the same field that drives the
                                    // blank-row grouping below.
                                    Filterlist.AddRange(ListExcel.Where(x => x.key_system.ToLower().Equals(Filter.cell.ToLower())));
                                    break;

                                //COMPONENT

                                case "COMPONENT_KEY":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_FUNCTION":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_SYMBOL":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_LEVEL":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_ROOM":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_SEGMENT":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "COMPONENT_MARK":
                                    Filterlist.AddRange(ListExcel.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.cell.ToLower())));
                                    break;

                                //INTERFACE
                                case "INTERFACE_KEY":
                                    // Interface filters compare the interface's own properties
                                    // directly instead of its keyValues.
                                    Filterlist.AddRange(ListExcel.Where(x => x.Key.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_TYPE":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Type.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_ALIAS":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Alias.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_GROUP":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Group.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_PROTOCOL":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Protocol.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_ADDRESS":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Address.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_HARDWAREADDRESS":
                                    Filterlist.AddRange(ListExcel.Where(x => x.HardwareAddress.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_PORTS":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Ports.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_TAG":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Tag.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_OPTIONS":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Options.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_MARK":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Mark.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_NOTE":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Note.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                                case "INTERFACE_COMMENT":
                                    Filterlist.AddRange(ListExcel.Where(x => x.Comment.ToLower().Equals(Filter.cell.ToLower())));
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }

                // Without any filter entry with a value, every collected interface is kept.
                if (Use_Filter)
                {
                    ListExcel = Filterlist.Distinct().ToList();
                }

                // Sorting happens after filtering. The blank-row pass below compares each item
                // only with the item before it. Items with equal key_system get one blank row
                // between groups only where this order keeps them next to each other.
                ListExcel = Sort_Interfaces(ListExcel);
                // Seeded with the first item's value so that no blank row is put before the first
                // group.
                string key_system = "";
                // Guards the index access when the list is empty. With an empty list, no page is
                // created at all, because the page loop below never runs.
                if (ListExcel.Count() > 0)
                {
                    key_system = ListExcel[0].key_system;
                }

                List<ExcelInterface>  NewListExcel = new List<ExcelInterface>();
                for (int i = 0; i < ListExcel.Count(); i++)
                {
                    // Blank rows are inserted only when no filter is active. Example: the sorted
                    // systems A, A, B, C become A, A, blank, B, blank, C. A blank row takes a full
                    // template row, like a real interface.
                    if (ListExcel[i].key_system != key_system && !Use_Filter)
                    {
                        key_system = ListExcel[i].key_system;
                        // The blank row is a new ExcelInterface with only Key and Counter set to
                        // empty. Its other fields keep their default values when its cells are
                        // written.
                        ExcelInterface Interface1 = new ExcelInterface();
                        Interface1.Key = "";
                        Interface1.Counter = "";
                        NewListExcel.Add(Interface1);
                    }

                    NewListExcel.Add(ListExcel[i]);

                }


                // Counts the rows already filled on the current page. When it is 0, the next item
                // starts a new page.
                int zaehler = 0;
                int rows = 0;
                // The number of interface rows that fit on one copy of the template. Example: rows
                // 20 with 45 items gives pages that start at items 0, 20 and 40, saved after items
                // 19, 39 and 44. If rows is 0 or less, zaehler never equals it after the
                // increment, so all items go onto a single copy, which is saved at the end.
                rows = Get_Template_Rows(pathsource + _template.file);

                string path_to_file = "";

                // Holds the XML of the page being filled. It stays set until the next page
                // replaces it.
                XElement _xml_project = null;
                // The textboxes of the current page that can still take a value. A textbox is used
                // up once it is filled, by clearing its Name below.
                List<XElement> _cells_node = new List<XElement>();
                for (int i = 0; i < NewListExcel.Count; i++)
                {
                    if (zaehler == 0)
                    {
                        Project _Project = new Project();
                        _Project.ID = Guid.NewGuid().ToString();
                        _Project.ID_P = Guid.Empty.ToString();
                        _Project.isExpanded = false;
                        _Project.Level = "0";
                        // The name comes from the tree node's current child count plus one. It is
                        // computed before the new child is added further down.
                        _Project.Name = RoundUP(node.Children.Count() +1, "2").ToString();

                        _Project.Description = "";
                        _Project.Type = "Evaluation";
                        _Project.Format = "";
                        _Project.Function = "Evaluation";
                        _Project.Mark = "";
                        _Project.Version = "";
                        // Uses the current culture's default date and time format.
                        _Project.CreatorDate = DateTime.Now.ToString();
                        _Project.Creator = G_Settings.G.Lic_User;
                        _Project.EditorDate = "";
                        _Project.Editor = "";
                        _Project.Image1 = "";
                        _Project.Image2 = "";
                        _Project.NoPrint = false;
                        _Project.StartpointWire = "";

                        _Project.KEY1 = "";
                        _Project.KEY2 = "";
                        _Project.KEY3 = "";
                        _Project.KEY4 = "";
                        _Project.KEY5 = "";

                        _Project.R1 = "";
                        _Project.R2 = "";
                        _Project.R3 = "";
                        _Project.R4 = "";
                        _Project.R5 = "";
                        _Project.R6 = "";
                        _Project.R7 = "";
                        _Project.R8 = "";
                        _Project.R9 = "";
                        _Project.R10 = "";
                        _Project.R11 = "";
                        _Project.R12 = "";
                        _Project.R13 = "";
                        _Project.R14 = "";
                        _Project.R15 = "";
                        _Project.R16 = "";
                        _Project.R17 = "";
                        _Project.R18 = "";
                        _Project.R19 = "";
                        _Project.R20 = "";
                        _Project.R21 = "";
                        _Project.R22 = "";
                        _Project.R23 = "";
                        _Project.R24 = "";
                        _Project.R25 = "";
                        _Project.R26 = "";
                        _Project.R27 = "";
                        _Project.R28 = "";
                        _Project.R29 = "";
                        _Project.R30 = "";

                        _Project.RC1 = "";
                        _Project.RC2 = "";
                        _Project.RC3 = "";
                        _Project.RC4 = "";
                        _Project.RC5 = "";
                        _Project.RC6 = "";
                        _Project.RC7 = "";
                        _Project.RC8 = "";
                        _Project.RC9 = "";
                        _Project.RC10 = "";
                        _Project.RC11 = "";
                        _Project.RC12 = "";
                        _Project.RC13 = "";
                        _Project.RC14 = "";
                        _Project.RC15 = "";
                        _Project.RC16 = "";
                        _Project.RC17 = "";
                        _Project.RC18 = "";
                        _Project.RC19 = "";
                        _Project.RC20 = "";
                        _Project.RC21 = "";
                        _Project.RC22 = "";
                        _Project.RC23 = "";
                        _Project.RC24 = "";
                        _Project.RC25 = "";
                        _Project.RC26 = "";
                        _Project.RC27 = "";
                        _Project.RC28 = "";
                        _Project.RC29 = "";
                        _Project.RC30 = "";

                        // Each page starts as a fresh copy of the template file, named by the new
                        // project's GUID. File.Copy without overwrite throws if that file already
                        // exists, and the catch block reports it.
                        System.IO.File.Copy(pathsource + _template.file, G_ProjectCache.G.Path + "\\XFilesProject\\" + _Project.ID + ".xml");

                        // The new page enters the tree before its cells are filled. It stays there
                        // even if a later step throws.
                        node.Children.Add(new TreeNodeProject(_Project, node));

                        _Project.Format = "";
                        path_to_file = G_ProjectCache.G.Path + "\\XFilesProject\\" + _Project.ID + ".xml";

                        // The copy is loaded from disk. All later edits go to this in-memory tree
                        // until it is saved.
                        _xml_project = XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + _Project.ID + ".xml");
                        // Only direct Textbox children of the root are scanned, then Textboxes one
                        // level inside Combined elements. The order in which they are added
                        // decides which textbox a cell name takes first.
                        foreach (XElement el in _xml_project.Elements("Textbox"))
                        {
                            XAttribute attr = el.Attribute("Description");
                            // The Description test is a case-sensitive substring check. A textbox
                            // without a Description attribute is ignored.
                            if (attr != null && attr.Value.Contains("Evaluation"))
                            {
                                _cells_node.Add(el);
                                
                            }
                        }

                        foreach (XElement el in _xml_project.Elements("Combined"))
                        {
                            foreach(XElement _combind in el.Elements("Textbox"))
                            {
                                XAttribute attr = _combind.Attribute("Description");
                                if (attr != null && attr.Value.Contains("Evaluation"))
                                {
                                    _cells_node.Add(_combind);
                                }
                            }
                        }
                        
                    }

                    // Runs once for every item, blank rows included, and writes one template row
                    // per interface.
                    foreach (TemplateElementsEvaluation Cells in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                    {

                        string NameCell = Cells.cell;
                        string str_cell = Cells.name;
                        string Value = "";
                        // Entries with an empty cell name only act as filters and write nothing.
                        if (NameCell.Length > 0)
                        {
                            ExcelInterface Interface = NewListExcel[i];
                            switch (str_cell)
                            {
                                case "KEY_SYSTEM_NAME":
                                    Value = Interface.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    Value = Interface.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "KEY_ASSEMBLY":
                                    Value = Interface.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_SYSTEM":
                                    Value = Interface.keyValues.KEY_SYSTEM;
                                    break;
                                case "KEY_TYP":
                                    Value = Interface.keyValues.KEY_TYP;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    Value = Interface.key_system;
                                    break;
                                case "KEY_PAGE_NAME":
                                    Value = Interface.keyValues.KEY_PAGE_NAME;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    Value = Interface.keyValues.KEY_PAGE_DESCRIPTION;
                                    break;

                                //COMPONENT

                                case "COMPONENT_KEYCOUNTER":
                                    // The sign and count are joined with no separator.
                                    Value = Interface.keyValues.KEY_COMPONENT_SIGN + Interface.keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "COMPONENT_KEY":
                                    Value = Interface.keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    Value = Interface.keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    Value = Interface.keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    Value = Interface.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    Value = Interface.keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    Value = Interface.keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    Value = Interface.keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "COMPONENT_LEVEL":
                                    Value = Interface.keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "COMPONENT_ROOM":
                                    Value = Interface.keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_SEGMENT":
                                    Value = Interface.keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "COMPONENT_MARK":
                                    Value = Interface.keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "KEY_COMPONENT":
                                    Value = Interface.key_component;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    Value = Interface.key_component_label;
                                    break;
                                case "KEY_COMPONENT_++":
                                    // The key and label go into one textbox on two lines.
                                    Value = Interface.key_component + "\n" + Interface.key_component_label;
                                    break;

                                //INTERFACE

                                case "INTERFACE_KEYCOUNTER":
                                    Value = Interface.Key + Interface.Counter;
                                    break;
                                case "INTERFACE_KEY":
                                    Value = Interface.Key;
                                    break;
                                case "INTERFACE_TYPE":
                                    Value = Interface.Type;
                                    break;
                                case "INTERFACE_ALIAS":
                                    Value = Interface.Alias;
                                    break;
                                case "INTERFACE_GROUP":
                                    Value = Interface.Group;
                                    break;
                                case "INTERFACE_PROTOCOL":
                                    Value = Interface.Protocol;
                                    break;
                                case "INTERFACE_ADDRESS":
                                    Value = Interface.Address;
                                    break;
                                case "INTERFACE_HARDWAREADDRESS":
                                    Value = Interface.HardwareAddress;
                                    break;
                                case "INTERFACE_GATEWAY":
                                    Value = Interface.Gateway;
                                    break;
                                case "INTERFACE_DOMAINNAMESYSTEM_1":
                                    Value = Interface.Domainnamesystem_1;
                                    break;
                                case "INTERFACE_DOMAINNAMESYSTEM_2":
                                    Value = Interface.Domainnamesystem_2;
                                    break;
                                case "INTERFACE_SUBNETMASK":
                                    Value = Interface.Subnetmask;
                                    break;
                                case "INTERFACE_PORTS":
                                    Value = Interface.Ports;
                                    break;
                                case "INTERFACE_TAG":
                                    Value = Interface.Tag;
                                    break;
                                case "INTERFACE_OPTIONS":
                                    Value = Interface.Options;
                                    break;
                                case "INTERFACE_LOGIN":
                                    Value = Interface.Login;
                                    break;
                                case "INTERFACE_MARK":
                                    Value = Interface.Mark;
                                    break;
                                case "INTERFACE_NOTE":
                                    Value = Interface.Note;
                                    break;
                                case "INTERFACE_COMMENT":
                                    Value = Interface.Comment;
                                    break;
                                case "KEY_INTERFACE":
                                    Value = Interface.key_interface;
                                    break;
                                default:
                                    // Any field name not listed above writes this placeholder, so
                                    // a misspelt name in the template shows up in the sheet.
                                    Value = "nD"; //Nicht Definiert
                                    break;
                            }

                            // Picks the first unused textbox on this page whose Name equals the
                            // template's cell name. A textbox without a Name attribute would throw
                            // here.
                            XElement _element = _cells_node.FirstOrDefault(x => x.Attribute("Name").Value == NameCell);
                            if (_element != null)
                            {
                                // Clearing the Name uses up this textbox. The next interface with
                                // the same cell name then gets the next matching textbox on the
                                // page, which is how successive rows are filled. If the page has
                                // fewer matching textboxes than rows, the extra values are
                                // skipped.
                                _element.Attribute("Name").Value = "";
                                _element.Attribute("Text").Value = Value;

                                // Only the exact lowercase value "strikethrough" turns on
                                // strikethrough. Other styles leave the template's font decoration
                                // unchanged.
                                if (Interface.mark_style == "strikethrough")
                                {
                                    _element.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                // Colours are written only when a mark style was found and set
                                // them. Otherwise the textbox keeps its colours from the template.
                                if (Interface.mark_excel_fill != null)
                                {
                                    _element.Attribute("FillColor").Value = Interface.mark_excel_fill.ToString();
                                }
                                if (Interface.mark_excel_stroke != null)
                                {
                                    _element.Attribute("StrokeColor").Value = Interface.mark_excel_stroke.ToString();
                                }
                            }
                        }
                    }

                    zaehler++;
                    // The page is saved when it is full or when the last item has been written, so
                    // a partial last page is still saved.
                    if (zaehler == rows || i == NewListExcel.Count - 1)
                    {
                        zaehler = 0;
                        // The list is reset so the next page fills only its own textboxes. It is
                        // refilled when zaehler being 0 starts the next copy.
                        _cells_node = new List<XElement>();
                        // Saves to the file of the page just filled. The null check covers the
                        // case where no page was loaded.
                        _xml_project?.Save(path_to_file);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than passed on to the caller. Pages already
                // saved are kept.
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
