/*
 * Collects every wire of the given projects and writes them row by row into copies of an XML
 * template, each copy added under node as a new evaluation project. Module I/Os are first linked
 * to component datapoints. Each component's articles and I/O datapoints are then summarised onto
 * its first wire, and mark styles are applied to all its wires. The wire list may then be filtered
 * by values from the template's Cells children, sorted, and split by blank separator rows. A
 * template copy holds Get_Template_Rows wires and is saved when full. The same Cells children also
 * map template textbox names to wire fields.
 */
using BELDANOR.StyleMessageBox;
using Spire.Doc.Documents;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// The steps must run in this order: datapoints get module data before the summaries read
        /// it, and summaries sit on wires[0] before rendering. The page counter works on the final
        /// sorted and separated list. Marks, start points and Special_ fields are assigned to the
        /// wire and datapoint objects reached through _project, so the caller sees those changes
        /// after the call.
        /// </summary>
        public void Export_EvaluationWire(TemplateEvaluation _template, List<ExcelASP> _project)
        {
            // Any exception from the steps below ends the export in the catch block instead of
            // propagating. This includes a template without a "Cells" child and a failed file
            // copy.
            try
            {
                string FilterComponentType = _template.filter;

                // _IOs accumulates module I/Os across projects and is never cleared, so components
                // of a later project are also matched against the I/Os of every earlier project in
                // the list.
                List<ExcelModulIOs> _IOs = new List<ExcelModulIOs>();

                // Both project passes walk this list, so the order of _project sets the order in
                // which wires are collected before sorting.
                List<ExcelASP> _projectCache = new List<ExcelASP>();
                _projectCache.AddRange(_project);

                foreach (var Project in _projectCache)
                {
                    // All I/Os of this project's modules are added before its components are
                    // scanned, so a datapoint can match an I/O of any module in the same project.
                    foreach (var Modul in Project.moduls)
                    {
                        _IOs.AddRange(Modul.IOs);
                    }
                    foreach (var _component in Project.components)
                    {
                        foreach (var _datapoint in _component.datapoints)
                        {
                            // A datapoint links to an I/O only when page, component and datapoint
                            // IDs all match. When several I/Os match, First takes the one added
                            // earliest, from the earliest project and module in list order.
                            // Datapoints without a match keep whatever module values they already
                            // had.
                            if (_IOs.Where(x => x.Link_PageID == _component.PageID && x.Link_ComponentID == _component.ComponentID && x.Link_DatapointID == _datapoint.DatapointID).Any())
                            {
                                // The same predicate is evaluated a second time to fetch the
                                // match, so _IOs is scanned twice for every linked datapoint.
                                ExcelModulIOs _IO = _IOs.Where(x => x.Link_PageID == _component.PageID && x.Link_ComponentID == _component.ComponentID && x.Link_DatapointID == _datapoint.DatapointID).First();
                                // These four fields are what the summary pass below joins into the
                                // Special_Modul_ values, so they must be filled before that pass
                                // runs.
                                _datapoint.modul_IO = _IO.Modul_Desc_IO;
                                _datapoint.modul_Key = _IO.Modul_Desc_KeyCounter;
                                _datapoint.modul_Typ = _IO.Modul_Desc_Type;
                                _datapoint.modul_CPU = _IO.Modul_Desc_CPU;
                            }
                        }
                    }
                }

                // _wires receives every wire of every component, in project and component order,
                // before filtering and sorting.
                List<ExcelWire> _wires = new List<ExcelWire>();
                foreach (var Project in _projectCache)
                {
                    foreach (var _component in Project.components)
                    {
                        // The component's mark is looked up by name in the shared mark-style
                        // cache. FirstOrDefault yields null when no style has that name, and the
                        // component mark then changes nothing.
                        DropMarkStyleCache mark = G_DropCache.G.Mark_Style.Where(x => x.Name == _component.Mark).FirstOrDefault();

                        // Summaries are built only for components with at least one wire, because
                        // they are stored on wires[0]. A component without wires contributes
                        // nothing to the export.
                        if (_component.wires.Count() > 0)
                        {
                            // Every accumulator starts empty and every count starts at zero. A
                            // count stays zero if no I/O datapoint has that type.
                            string ARTICLE_MAIN = "";
                            string ARTICLE_ADDITIONAL = "";
                            string DATAPOINT_KEY = "";
                            string DATAPOINT_LABEL = "";
                            string DATAPOINT_FUNCTION = "";
                            string DATAPOINT_COMMUNICATION = "";
                            string DATAPOINT_COMMUNICATIONALL = "";
                            string DATAPOINT_SIGNAL = "";
                            string DATAPOINT_COMMENT = "";
                            string DATAPOINT_MARK = "";
                            string MODUL_CPU = "";
                            string MODUL_IOKEY = "";
                            string MODUL_IO = "";
                            string MODUL_TYPE = "";
                            int DATAPOINT_BI = 0;
                            int DATAPOINT_BO = 0;
                            int DATAPOINT_AI = 0;
                            int DATAPOINT_AO = 0;

                            // Main article names are joined with " | " and empty names are
                            // skipped, e.g. names "A", "", "B" give "A | B".
                            foreach (var article in _component.harticles)
                            {
                                if (article.Name.Length > 0)
                                {
                                    if (ARTICLE_MAIN.Length > 0)
                                    {
                                        ARTICLE_MAIN = ARTICLE_MAIN + " | " + article.Name;
                                    }
                                    else
                                    {
                                        ARTICLE_MAIN = article.Name;
                                    }
                                }
                            }

                            // Additional articles follow the same rule into a separate string. The
                            // rendering step offers main, additional, or both combined.
                            foreach (var article in _component.zarticles)
                            {
                                if (article.Name.Length > 0)
                                {
                                    if (ARTICLE_ADDITIONAL.Length > 0)
                                    {
                                        ARTICLE_ADDITIONAL = ARTICLE_ADDITIONAL + " | " + article.Name;
                                    }
                                    else
                                    {
                                        ARTICLE_ADDITIONAL = article.Name;
                                    }
                                }
                            }

                            // Every datapoint adds its Communication value to the " | " list,
                            // whatever its kind. All other columns take only datapoints whose
                            // Communication is exactly "IO" or "physikalisch".
                            foreach (var _datapoint in _component.datapoints)
                            {
                                // The separator choice looks at the accumulated text, not at the
                                // item index. If the first value is empty the string stays empty
                                // and the next value is added without a separator, e.g. "" then
                                // "BUS" gives "BUS".
                                if (DATAPOINT_COMMUNICATIONALL.Length > 0)
                                {
                                    DATAPOINT_COMMUNICATIONALL = DATAPOINT_COMMUNICATIONALL + " | " + _datapoint.Communication;
                                }
                                else
                                {
                                    DATAPOINT_COMMUNICATIONALL = _datapoint.Communication;
                                }

                                // The comparison is case-sensitive, so "io" does not qualify.
                                // Inside this branch each column joins one value per qualifying
                                // datapoint with newlines, so three I/O datapoints give cells of
                                // up to three lines.
                                if (_datapoint.Communication == "IO" || _datapoint.Communication == "physikalisch")
                                {
                                    if (DATAPOINT_KEY.Length > 0)
                                    {
                                        DATAPOINT_KEY = DATAPOINT_KEY + "\n" + _datapoint.key_datapoint;
                                    }
                                    else
                                    {
                                        DATAPOINT_KEY = _datapoint.key_datapoint;
                                    }

                                    if (DATAPOINT_LABEL.Length > 0)
                                    {
                                        DATAPOINT_LABEL = DATAPOINT_LABEL + "\n" + _datapoint.key_datapoint_label;
                                    }
                                    else
                                    {
                                        DATAPOINT_LABEL = _datapoint.key_datapoint_label;
                                    }

                                    if (DATAPOINT_FUNCTION.Length > 0)
                                    {
                                        DATAPOINT_FUNCTION = DATAPOINT_FUNCTION + "\n" + _datapoint.Function;
                                    }
                                    else
                                    {
                                        DATAPOINT_FUNCTION = _datapoint.Function;
                                    }

                                    if (DATAPOINT_SIGNAL.Length > 0)
                                    {
                                        DATAPOINT_SIGNAL = DATAPOINT_SIGNAL + "\n" + _datapoint.Signal;
                                    }
                                    else
                                    {
                                        DATAPOINT_SIGNAL = _datapoint.Signal;
                                    }

                                    if (DATAPOINT_COMMENT.Length > 0)
                                    {
                                        DATAPOINT_COMMENT = DATAPOINT_COMMENT + "\n" + _datapoint.Comment;
                                    }
                                    else
                                    {
                                        DATAPOINT_COMMENT = _datapoint.Comment;
                                    }

                                    if (DATAPOINT_MARK.Length > 0)
                                    {
                                        DATAPOINT_MARK = DATAPOINT_MARK + "\n" + _datapoint.Mark;
                                    }
                                    else
                                    {
                                        DATAPOINT_MARK = _datapoint.Mark;
                                    }

                                    if (DATAPOINT_COMMUNICATION.Length > 0)
                                    {
                                        DATAPOINT_COMMUNICATION = DATAPOINT_COMMUNICATION + "\n" + _datapoint.Communication;
                                    }
                                    else
                                    {
                                        DATAPOINT_COMMUNICATION = _datapoint.Communication;
                                    }

                                    // The module values copied onto the datapoint in the first
                                    // pass appear here. A datapoint that matched no I/O
                                    // contributes whatever its own module fields held.
                                    if (MODUL_CPU.Length > 0)
                                    {
                                        MODUL_CPU = MODUL_CPU + "\n" + _datapoint.modul_CPU;
                                    }
                                    else
                                    {
                                        MODUL_CPU = _datapoint.modul_CPU;
                                    }

                                    if (MODUL_TYPE.Length > 0)
                                    {
                                        MODUL_TYPE = MODUL_TYPE + "\n" + _datapoint.modul_Typ;
                                    }
                                    else
                                    {
                                        MODUL_TYPE = _datapoint.modul_Typ;
                                    }

                                    if (MODUL_IOKEY.Length > 0)
                                    {
                                        MODUL_IOKEY = MODUL_IOKEY + "\n" + _datapoint.modul_Key;
                                    }
                                    else
                                    {
                                        MODUL_IOKEY = _datapoint.modul_Key;
                                    }

                                    if (MODUL_IO.Length > 0)
                                    {
                                        MODUL_IO = MODUL_IO + "\n" + _datapoint.modul_IO;
                                    }
                                    else
                                    {
                                        MODUL_IO = _datapoint.modul_IO;
                                    }

                                    // Type is compared exactly against the four codes; any other
                                    // type is listed in the text columns but not counted. E.g.
                                    // types BI, BI, AO give BI=2, BO=0, AI=0, AO=1.
                                    if (_datapoint.Type == "BI")
                                    {
                                        DATAPOINT_BI = DATAPOINT_BI + 1;
                                    }
                                    if (_datapoint.Type == "BO")
                                    {
                                        DATAPOINT_BO = DATAPOINT_BO + 1;
                                    }
                                    if (_datapoint.Type == "AI")
                                    {
                                        DATAPOINT_AI = DATAPOINT_AI + 1;
                                    }
                                    if (_datapoint.Type == "AO")
                                    {
                                        DATAPOINT_AO = DATAPOINT_AO + 1;
                                    }
                                }
                            }
                            // Only the first wire of the component receives the summaries. Its
                            // other wires keep their earlier Special_ values, so a template cell
                            // showing a summary is filled from this wire's row only.
                            _component.wires[0].Special_Article = ARTICLE_MAIN;
                            _component.wires[0].Special_Article_Additional = ARTICLE_ADDITIONAL;
                            _component.wires[0].Special_Datapoint_Key = DATAPOINT_KEY;
                            _component.wires[0].Special_Datapoint_Label = DATAPOINT_LABEL;
                            _component.wires[0].Special_Datapoint_Function = DATAPOINT_FUNCTION;
                            _component.wires[0].Special_Datapoint_Communication = DATAPOINT_COMMUNICATION;
                            _component.wires[0].Special_Datapoint_Communication_All = DATAPOINT_COMMUNICATIONALL;
                            _component.wires[0].Special_Datapoint_Signal = DATAPOINT_SIGNAL;
                            _component.wires[0].Special_Datapoint_Comment = DATAPOINT_COMMENT;
                            _component.wires[0].Special_Datapoint_Mark = DATAPOINT_MARK;
                            // The counts are stored as text because every value written into the
                            // template ends up in a string Text attribute.
                            _component.wires[0].Special_Datapoint_BI = DATAPOINT_BI.ToString();
                            _component.wires[0].Special_Datapoint_BO = DATAPOINT_BO.ToString();
                            _component.wires[0].Special_Datapoint_AI = DATAPOINT_AI.ToString();
                            _component.wires[0].Special_Datapoint_AO = DATAPOINT_AO.ToString();
                            _component.wires[0].Special_Modul_CPU = MODUL_CPU;
                            _component.wires[0].Special_Modul_IO = MODUL_IO;
                            _component.wires[0].Special_Modul_Key = MODUL_IOKEY;
                            _component.wires[0].Special_Modul_Type = MODUL_TYPE;
                        }


                        // Every wire of the component passes through here and is added to _wires,
                        // whether or not the component has a mark.
                        foreach (var _wire in _component.wires)
                        {
                            // The component's style is applied first, and a style named by the
                            // wire's own Mark then overwrites it. When neither name is found, the
                            // five mark fields are left as they were.
                            if (mark != null)
                            {
                                _wire.mark_excel_fill = mark.Excel_Fill;
                                _wire.mark_excel_stroke = mark.Excel_Stroke;
                                _wire.mark_fill = mark.Fill;
                                _wire.mark_stroke = mark.Stroke;
                                _wire.mark_style = mark.Style;
                            }

                            // The wire's Mark is looked up in the same cache. A match replaces all
                            // five values taken from the component style.
                            DropMarkStyleCache markwire = G_DropCache.G.Mark_Style.Where(x => x.Name == _wire.Mark).FirstOrDefault();
                            if (markwire != null)
                            {
                                _wire.mark_excel_fill = markwire.Excel_Fill;
                                _wire.mark_excel_stroke = markwire.Excel_Stroke;
                                _wire.mark_fill = markwire.Fill;
                                _wire.mark_stroke = markwire.Stroke;
                                _wire.mark_style = markwire.Style;
                            }

                            // _wireCache refers to the same wire as _wire, so the start point
                            // replacement below is made on the wire itself.
                            ExcelWire _wireCache = _wire;
                            // Only the exact text "?" is replaced by the project's StartpointWire;
                            // empty or other start points pass through unchanged.
                            if (_wireCache.Startpoint == "?")
                            {
                                _wireCache.Startpoint = Project.StartpointWire;
                            }

                            _wires.Add(_wireCache);
                        }
                    }
                }


                // For filtering, each child of the template's Cells element names a wire field,
                // and its own children carry the values to match in their cell text.
                List<ExcelWire> FilteredList = new List<ExcelWire>();
                bool isFiltered = false;
                // FirstOrDefault returns null when the template has no child named "Cells".
                // Reading .children then throws, which ends the export in the catch block.
                foreach (TemplateElementsEvaluation FilterCells in _template.children.Where(x => x.name == "Cells").FirstOrDefault().children)
                {
                    foreach (TemplateElementsEvaluation Filter in FilterCells.children)
                    {
                        // Only a filter entry with a non-empty cell switches to the filtered list.
                        if (Filter.cell.Length > 0)
                        {
                            // One non-empty entry is enough to switch to FilteredList. This holds
                            // even if the entry matches nothing or names a field the switch does
                            // not handle, in which case that entry adds no wires.
                            isFiltered = true;
                            // Entries combine as a union: each entry appends its matches, so a
                            // wire matching any entry is kept. Matching is whole-value and
                            // case-insensitive through ToLower. E.g. cell "w1" keeps a wire whose
                            // Key is "W1" but not one whose Key is "W10".
                            switch (FilterCells.name)
                            {
                                case "KEY_SYSTEM_NAME":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "KEY_ASSEMBLY":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "KEY_SYSTEM":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "KEY_TYP":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_TYP.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    // KEY_SYSTEM_GENERATED compares against the wire's own
                                    // key_system rather than a keyValues field, matching what the
                                    // rendering step shows for that name.
                                    FilteredList.AddRange(_wires.Where(x => { return x.key_system.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_KEY":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_FUNCTION":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_SYMBOL":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_LEVEL":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_ROOM":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_SEGMENT":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "COMPONENT_MARK":
                                    FilteredList.AddRange(_wires.Where(x => { return x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_KEY":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Key.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_FUNCTION":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Function.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_TYPE":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Type.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_GAUGE":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Gauge.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_STARTPOINT":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Startpoint.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_CONSUMER":
                                    // Consumer is a bool, so only the exact texts "TRUE" and
                                    // "FALSE" select wires. "true" or any other text still marks
                                    // the export as filtered but adds no wire.
                                    if (Filter.cell == "TRUE")
                                    {
                                        FilteredList.AddRange(_wires.Where(x => { return x.Consumer; }));
                                    }
                                    if (Filter.cell == "FALSE")
                                    {
                                        FilteredList.AddRange(_wires.Where(x => { return !x.Consumer; }));
                                    }
                                    break;
                                case "WIRE_VOLTAGE":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Voltage.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_CURRENT":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Current.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_POWER":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Power.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_DISTANCE":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Distance.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_MARK":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Mark.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_CONNECTIONPOINTS":
                                    FilteredList.AddRange(_wires.Where(x => { return x.ConnectionPoints.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_NOTE":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Note.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                                case "WIRE_COMMENT":
                                    FilteredList.AddRange(_wires.Where(x => { return x.Comment.ToLower().Equals(Filter.cell.ToLower()); }));
                                    break;
                            }
                        }
                    }
                }
                // A wire matched by several entries was appended once per entry, and Distinct
                // reduces such repeats to one before sorting. Without any non-empty entry, the
                // full unfiltered list is kept.
                if (isFiltered)
                {
                    _wires = FilteredList.Distinct().ToList();
                }

                // Sort_Wires sets the final row order, and both the separator pass and the page
                // breaks below depend on that order.
                _wires = Sort_Wires(_wires);

                // Seeding with the first wire's key_system keeps a separator from being placed
                // before the first row. With no wires it stays empty and the next loop does
                // nothing.
                string _keySystem = "";

                if (_wires.Count() > 0)
                {
                    _keySystem = _wires[0].key_system;
                }


                // An unfiltered export gets a blank wire wherever key_system changes between
                // neighbours, e.g. key systems A, A, B, C become A, A, blank, B, blank, C.
                // Filtered exports get no separators. A blank wire takes a template row like any
                // other wire.
                List<ExcelWire> newWires = new List<ExcelWire>();
                for (int i = 0; i < _wires.Count(); i = i + 1)
                {
                    // key_system is compared with != as an exact, case-sensitive string match.
                    if (_wires[i].key_system != _keySystem && !isFiltered)
                    {
                        _keySystem = _wires[i].key_system;
                        // Only Startpoint, Key and Counter are set to empty strings. The
                        // separator's other fields keep what the ExcelWire constructor gives them.
                        ExcelWire newWire = new ExcelWire();
                        newWire.Startpoint = "";
                        newWire.Key = "";
                        newWire.Counter = "";
                        newWires.Add(newWire);
                    }
                    newWires.Add(_wires[i]);
                }


                // TemplateIteration counts the wires already written into the current template
                // copy. TemplateIteratonMax is the number of rows one copy holds, as read from the
                // template file.
                int TemplateIteration = 0;
                int TemplateIteratonMax = 0;
                TemplateIteratonMax = Get_Template_Rows(pathsource + _template.file);

                // newFilePath, rootXML and elements describe the template copy currently being
                // filled, and are replaced each time a new copy starts.
                string newFilePath = "";
                XElement rootXML = null;
                List<XElement> elements = new List<XElement>();

                // With an empty newWires this loop does not run, so no project node and no
                // template copy are created.
                for (int i = 0; i < newWires.Count(); i++)
                {
                    // A counter of 0 means no copy exists yet or the previous one is full, so a
                    // new project and template copy are made before this wire is written. E.g.
                    // with 20 rows per copy and 45 wires, copies start at wires 0, 20 and 40 and
                    // hold 20, 20 and 5 rows.
                    if (TemplateIteration == 0)
                    {
                        // Each copy becomes its own project with a fresh GUID, and that GUID also
                        // names its XML file. ID_P is the empty GUID and Level is "0".
                        Project _newProject = new Project() { ID = Guid.NewGuid().ToString(), ID_P = Guid.Empty.ToString(), isExpanded = false, Level = "0" };
                        // The name is RoundUP applied to the number of children node will have
                        // once this project is added.
                        _newProject.Name = RoundUP(node.Children.Count() + 1, "2").ToString();
                        _newProject.Description = "";
                        _newProject.Type = "Evaluation";
                        _newProject.Format = "";
                        _newProject.Function = "Evaluation";
                        _newProject.Mark = "";
                        _newProject.Version = "";
                        // Creation time and user are taken when each copy is made, so copies from
                        // one export can carry different times.
                        _newProject.CreatorDate = DateTime.Now.ToString();
                        _newProject.Creator = G_Settings.G.Lic_User;
                        _newProject.EditorDate = "";
                        _newProject.Editor = "";
                        _newProject.Image1 = "";
                        _newProject.Image2 = "";
                        _newProject.NoPrint = false;
                        _newProject.StartpointWire = "";
                        _newProject.KEY1 = "";
                        _newProject.KEY2 = "";
                        _newProject.KEY3 = "";
                        _newProject.KEY4 = "";
                        _newProject.KEY5 = "";
                        _newProject.R1 = "";
                        _newProject.R2 = "";
                        _newProject.R3 = "";
                        _newProject.R4 = "";
                        _newProject.R5 = "";
                        _newProject.R6 = "";
                        _newProject.R7 = "";
                        _newProject.R8 = "";
                        _newProject.R9 = "";
                        _newProject.R10 = "";
                        _newProject.R11 = "";
                        _newProject.R12 = "";
                        _newProject.R13 = "";
                        _newProject.R14 = "";
                        _newProject.R15 = "";
                        _newProject.R16 = "";
                        _newProject.R17 = "";
                        _newProject.R18 = "";
                        _newProject.R19 = "";
                        _newProject.R20 = "";
                        _newProject.R21 = "";
                        _newProject.R22 = "";
                        _newProject.R23 = "";
                        _newProject.R24 = "";
                        _newProject.R25 = "";
                        _newProject.R26 = "";
                        _newProject.R27 = "";
                        _newProject.R28 = "";
                        _newProject.R29 = "";
                        _newProject.R30 = "";
                        _newProject.RC1 = "";
                        _newProject.RC2 = "";
                        _newProject.RC3 = "";
                        _newProject.RC4 = "";
                        _newProject.RC5 = "";
                        _newProject.RC6 = "";
                        _newProject.RC7 = "";
                        _newProject.RC8 = "";
                        _newProject.RC9 = "";
                        _newProject.RC10 = "";
                        _newProject.RC11 = "";
                        _newProject.RC12 = "";
                        _newProject.RC13 = "";
                        _newProject.RC14 = "";
                        _newProject.RC15 = "";
                        _newProject.RC16 = "";
                        _newProject.RC17 = "";
                        _newProject.RC18 = "";
                        _newProject.RC19 = "";
                        _newProject.RC20 = "";
                        _newProject.RC21 = "";
                        _newProject.RC22 = "";
                        _newProject.RC23 = "";
                        _newProject.RC24 = "";
                        _newProject.RC25 = "";
                        _newProject.RC26 = "";
                        _newProject.RC27 = "";
                        _newProject.RC28 = "";
                        _newProject.RC29 = "";
                        _newProject.RC30 = "";

                        // File.Copy without the overwrite flag throws if the target exists. The
                        // new GUID in the file name gives each copy its own path.
                        File.Copy(pathsource + _template.file, G_ProjectCache.G.Path + "\\XFilesProject\\" + _newProject.ID + ".xml");

                        // The node is added right after the copy, so the next copy's name is
                        // computed from a child count that includes it.
                        node.Children.Add(new TreeNodeProject(_newProject, node));
                        _newProject.Format = "";

                        newFilePath = G_ProjectCache.G.Path + "\\XFilesProject\\" + _newProject.ID + ".xml";
                        // The copy is loaded from disk and edited in memory through rootXML. It is
                        // written back only when its page is finished.
                        rootXML = XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + _newProject.ID + ".xml");
                        // Only Textbox elements whose Description contains "Evaluation" become
                        // fill targets. Direct children are cached first, then those inside
                        // Combined groups, and this order decides which textbox a repeated name
                        // matches first.
                        foreach (XElement element in rootXML.Elements("Textbox"))
                        {
                            var att = element.Attribute("Description");
                            if (att != null && att.Value.Contains("Evaluation"))
                            {
                                elements.Add(element); //Cachehinzufügen
                            }
                        }
                        foreach (XElement combined in rootXML.Elements("Combined"))
                        {
                            foreach (XElement element in combined.Elements("Textbox"))
                            {
                                var att = element.Attribute("Description");
                                if (att != null && att.Value.Contains("Evaluation"))
                                {
                                    elements.Add(element); //Cachehinzufügen
                                }
                            }
                        }
                    }


                    // Each child of Cells maps a field: its name picks the wire value and its cell
                    // text is the Name of the textbox that receives it. Children with an empty
                    // cell are skipped.
                    foreach (TemplateElementsEvaluation TemplateCell in _template.children.Where(x => x.name == "Cells").FirstOrDefault().children)
                    {
                        string NameCell = TemplateCell.cell;

                        string Content = TemplateCell.name;
                        string Temp = "";

                        if (NameCell.Length > 0)
                        {
                            // newWires[i] may be a blank separator wire, whose fields other than
                            // Startpoint, Key and Counter hold their defaults.
                            ExcelWire _wire_it = newWires[i];
                            // Some keys join several fields. COMPONENT_KEYCOUNTER and
                            // WIRE_KEYCOUNTER concatenate without a gap, e.g. Key "W" and Counter
                            // "12" give "W12". KEY_COMPONENT_++ puts the label on a second line.
                            // SPECIAL_ARTICLE joins main and additional with " | " even when
                            // either is empty.
                            switch (Content)
                            {
                                case "KEY_SYSTEM_NAME":
                                    Temp = _wire_it.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    Temp = _wire_it.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "KEY_ASSEMBLY":
                                    Temp = _wire_it.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_SYSTEM":
                                    Temp = _wire_it.keyValues.KEY_SYSTEM;
                                    break;
                                case "KEY_TYP":
                                    Temp = _wire_it.keyValues.KEY_TYP;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    Temp = _wire_it.key_system;
                                    break;
                                case "KEY_PAGE_NAME":
                                    Temp = _wire_it.keyValues.KEY_PAGE_NAME;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    Temp = _wire_it.keyValues.KEY_PAGE_DESCRIPTION;
                                    break;
                                case "COMPONENT_KEYCOUNTER":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_SIGN + _wire_it.keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "COMPONENT_KEY":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "COMPONENT_LEVEL":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "COMPONENT_ROOM":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_SEGMENT":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "COMPONENT_MARK":
                                    Temp = _wire_it.keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "KEY_COMPONENT":
                                    Temp = _wire_it.key_component;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    Temp = _wire_it.key_component_label;
                                    break;
                                case "KEY_COMPONENT_++":
                                    Temp = _wire_it.key_component + "\n" + _wire_it.key_component_label;
                                    break;
                                case "WIRE_KEYCOUNTER":
                                    Temp = _wire_it.Key + _wire_it.Counter;
                                    break;
                                case "WIRE_KEY":
                                    Temp = _wire_it.Key;
                                    break;
                                case "WIRE_FUNCTION":
                                    Temp = _wire_it.Function;
                                    break;
                                case "WIRE_TYPE":
                                    Temp = _wire_it.Type;
                                    break;
                                case "WIRE_GAUGE":
                                    Temp = _wire_it.Gauge;
                                    break;
                                case "WIRE_STARTPOINT":
                                    Temp = _wire_it.Startpoint;
                                    break;
                                case "WIRE_CONSUMER":
                                    Temp = _wire_it.Consumer ? "TRUE" : "FALSE";
                                    break;
                                case "WIRE_VOLTAGE":
                                    Temp = _wire_it.Voltage;
                                    break;
                                case "WIRE_CURRENT":
                                    Temp = _wire_it.Current;
                                    break;
                                case "WIRE_POWER":
                                    Temp = _wire_it.Power;
                                    break;
                                case "WIRE_DISTANCE":
                                    Temp = _wire_it.Distance;
                                    break;
                                case "WIRE_MARK":
                                    Temp = _wire_it.Mark;
                                    break;
                                case "WIRE_CONNECTIONPOINTS":
                                    Temp = _wire_it.ConnectionPoints;
                                    break;
                                case "WIRE_NOTE":
                                    Temp = _wire_it.Note;
                                    break;
                                case "WIRE_COMMENT":
                                    Temp = _wire_it.Comment;
                                    break;
                                case "KEY_WIRE":
                                    Temp = _wire_it.key_wire;
                                    break;
                                case "WIRE_TYPE_GAUGE":
                                    Temp = _wire_it.Type + " " + _wire_it.Gauge;
                                    break;
                                case "SPECIAL_ARTICLE":
                                    Temp = _wire_it.Special_Article + " | " + _wire_it.Special_Article_Additional;
                                    break;
                                case "SPECIAL_ARTICLE_MAIN":
                                    Temp = _wire_it.Special_Article;
                                    break;
                                case "SPECIAL_ARTICLE_ADDITIONAL":
                                    Temp = _wire_it.Special_Article_Additional;
                                    break;
                                case "SPECIAL_DATAPOINT_BI":
                                    Temp = _wire_it.Special_Datapoint_BI;
                                    break;
                                case "SPECIAL_DATAPOINT_KEY":
                                    Temp = _wire_it.Special_Datapoint_Key;
                                    break;
                                case "SPECIAL_DATAPOINT_LABEL":
                                    Temp = _wire_it.Special_Datapoint_Label;
                                    break;
                                case "SPECIAL_DATAPOINT_BO":
                                    Temp = _wire_it.Special_Datapoint_BO;
                                    break;
                                case "SPECIAL_DATAPOINT_AI":
                                    Temp = _wire_it.Special_Datapoint_AI;
                                    break;
                                case "SPECIAL_DATAPOINT_AO":
                                    Temp = _wire_it.Special_Datapoint_AO;
                                    break;
                                case "SPECIAL_DATAPOINT_KOMMUNICATION":
                                    Temp = _wire_it.Special_Datapoint_Communication;
                                    break;
                                case "SPECIAL_DATAPOINT_KOMMUNICATION_ALL":
                                    Temp = _wire_it.Special_Datapoint_Communication_All;
                                    break;
                                case "SPECIAL_DATAPOINT_FUNCTION":
                                    Temp = _wire_it.Special_Datapoint_Function;
                                    break;
                                case "SPECIAL_DATAPOINT_SIGNAL":
                                    Temp = _wire_it.Special_Datapoint_Signal;
                                    break;
                                case "SPECIAL_DATAPOINT_COMMENT":
                                    Temp = _wire_it.Special_Datapoint_Comment;
                                    break;
                                case "SPECIAL_DATAPOINT_MARK":
                                    Temp = _wire_it.Special_Datapoint_Mark;
                                    break;
                                case "SPECIAL_MODUL_CPU":
                                    Temp = _wire_it.Special_Modul_CPU;
                                    break;
                                case "SPECIAL_MODUL_KEY":
                                    Temp = _wire_it.Special_Modul_Key;
                                    break;
                                case "SPECIAL_MODUL_IO":
                                    Temp = _wire_it.Special_Modul_IO;
                                    break;
                                case "SPECIAL_MODUL_TYPE":
                                    Temp = _wire_it.Special_Modul_Type;
                                    break;
                                // A field name the switch does not handle writes the text "nD"
                                // into the textbox instead of leaving it unchanged.
                                default:
                                    Temp = "nD";
                                    break;
                            }

                            // The template holds one textbox per row for each name. Taking the
                            // first cached match and then clearing its Name uses it up, so the
                            // next wire on the same copy lands in the next textbox with that name.
                            // Once all are used, element is null and the value is not written.
                            XElement element = elements.FirstOrDefault(x => x.Attribute("Name").Value == NameCell);

                            if (element != null)
                            {
                                element.Attribute("Name").Value = "";
                                element.Attribute("Text").Value = Temp;

                                // Styling uses the mark fields set earlier. Only the exact style
                                // "strikethrough" changes the font decoration. Colors are written
                                // only when a fill or stroke value is present, so otherwise the
                                // template's own formatting stays.
                                if (_wire_it.mark_style == "strikethrough")
                                {
                                    element.Attribute("FontDecoration").Value = "Strikethrough";
                                }
                                if (_wire_it.mark_excel_fill != null)
                                {
                                    element.Attribute("FillColor").Value = _wire_it.mark_excel_fill.ToString();
                                }
                                if (_wire_it.mark_excel_stroke != null)
                                {
                                    element.Attribute("StrokeColor").Value = _wire_it.mark_excel_stroke.ToString();
                                }
                            }
                        }
                    }

                    // The counter advances once per wire, whether or not any textbox was found for
                    // it.
                    TemplateIteration = TemplateIteration + 1;


                    // A copy is closed when it holds TemplateIteratonMax wires or when the last
                    // wire has been written. If Get_Template_Rows returns 0, the counter, at least
                    // 1 here, never equals it, so all wires go into one copy saved after the last
                    // wire.
                    if ((TemplateIteration == TemplateIteratonMax) || (i == (newWires.Count() - 1)))
                    {
                        TemplateIteration = 0;

                        // The new empty cache is filled from the next copy when the next wire
                        // starts a page. The save below writes rootXML back to the file that copy
                        // was loaded from.
                        elements = new List<XElement>();
                        if (rootXML != null)
                        {
                            rootXML.Save(newFilePath);
                        }
                    }
                }
                // A full garbage collection is forced once all copies are saved. It runs only on
                // success, since an exception jumps straight to the catch.
                GC.Collect();
            }
            catch (Exception ex)
            {
                // The message shows the localized LANG.IC.Error title and the full exception text.
                // Copies saved before the failure stay on disk and their project nodes stay under
                // node. A copy created but not yet saved remains as an unfilled template.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
