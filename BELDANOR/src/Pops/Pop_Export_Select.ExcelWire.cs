/*
 * Fills a copy of an Excel template with wire data for one ASP or for every ASP in the project
 * list, then saves it and can open it. Export_ExcelWire reads the template file, sheet, row and
 * cell layout from the template's XElement and copies the template file to the output path. It
 * links component datapoints to module IOs and builds a per-component summary on each component's
 * first wire. It then applies mark styles, filters and sorts the wires, and inserts blank
 * separator rows between key_system groups when no filter is set. Finally it writes the cells
 * through Spire.Xls, recalculates and saves the workbook. Any exception is shown to the user in a
 * message box instead of being thrown to the caller.
 */
using MahApps.Metro.Controls;
using M=MahApps.Metro.Controls;
using BELDANOR.Classes;
using Spire.Doc;
using Spire.Pdf;
using Spire.Xls;
using Spire.Xls.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using System.Windows.Shapes;
using System.Windows.Documents;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Windows.Threading;
using Spire.Pdf.Exporting.XPS.Schema;
using System.Windows.Controls;
using Path = System.IO.Path;
using System.IO.Packaging;
using BELDANOR.StyleMessageBox;
using System.Windows.Controls.Primitives;
using Task = System.Threading.Tasks.Task;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select : MetroWindow, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// _template.xelement supplies File, Sheet, Row and System child elements. _path is joined
        /// to namegenerated by plain concatenation, so it must already end with a separator if one
        /// is wanted. When _asp.Type is "Project", wires of every entry in the project list are
        /// exported; otherwise only _asp's wires are. _asp alone still feeds the System cells in
        /// both cases. _openFile decides whether the saved file is launched afterwards.
        /// </summary>
        public void Export_ExcelWire(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            // Every step below runs inside this try, so a failure at any point ends the export
            // with an error box and the method returns normally. If the failure comes after the
            // copy step, the output file stays on disk as an unfilled template copy.
            try
            {
                // Stays empty when the template has no File element, and then the existence check
                // below fails and the method returns without any message.
                string pathsourcetemp = "";
                TreeNodeExport Temp = new TreeNodeExport("ExcelWire", _template.xelement.Attribute("Name").Value, "ExcelWire", null, false);
                // Pfad Vorlage auslesen
                foreach (XElement item in _template.xelement.Elements("File"))
                {
                    // pathsource is joined by plain concatenation, and with several File elements
                    // only the last one's Val is kept.
                    pathsourcetemp = pathsource + item.Attribute("Val").Value;
                }
                // A missing template file ends the export silently: nothing is copied, written or
                // shown.
                if (!File.Exists(pathsourcetemp))
                {
                    return;
                }
                else
                {
                    // Holds the Val of the last Sheet element. It is used later to pick the
                    // worksheet by name and stays empty if the template has none.
                    string sheet = "";
                    // The output keeps the template's extension. For example, template
                    // "Wire.xlsx", _path "Exports\\" and namegenerated "A1" give
                    // "Exports\\A1.xlsx".
                    string ext = Path.GetExtension(pathsourcetemp);
                    string patho = _path + _template.namegenerated + ext;
                    // The overwrite question comes before any file is changed, so cancelling
                    // leaves an existing output untouched.
                    if (File.Exists(patho))
                    {
                        var result = XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + patho, XMessageBoxType.ConfirmationWithYesNo);
                        // Any answer other than Yes aborts the whole export.
                        if (result != MessageBoxResult.Yes)
                        {
                            return;
                        }
                    }
                    foreach (XElement item in _template.xelement.Elements("Sheet")) { sheet = item.Attribute("Val").Value; }
                    foreach (XElement item in _template.xelement.Elements("Filter"))
                    {
                        string filter = item.Attribute("Val").Value;
                    }
                    // The old output is deleted first because File.Copy without the overwrite flag
                    // throws when the target already exists.
                    if (File.Exists(patho))
                    {
                        File.Delete(patho);
                    }
                    // All later writes go to this copy, so the template file itself is never
                    // modified.
                    File.Copy(pathsourcetemp, patho);
                    // The list of ASPs whose components and wires are exported.
                    List<ExcelASP> projekte = new List<ExcelASP>();
                    // Only the exact string "Project" selects the whole project list; any other
                    // Type exports just the given ASP.
                    if (_asp.Type == "Project")
                    {
                        projekte.AddRange(project);
                    }
                    else
                    {
                        projekte.Add(_asp);
                    }
                    // IOs keeps the module IOs of every ASP processed so far. A component's
                    // datapoints are therefore matched against its own ASP's IOs and those of
                    // earlier ASPs in the list.
                    List<ExcelModulIOs> IOs = new List<ExcelModulIOs>();
                    foreach (ExcelASP item in projekte)
                    {
                        foreach (ExcelModul item2 in item.moduls)
                        {
                            IOs.AddRange(item2.IOs);
                        }
                        foreach (var _component in item.components)
                        {
                            foreach (var _datapoint in _component.datapoints)
                            {
                                // A module IO belongs to a datapoint when all three links match:
                                // page ID, component ID and datapoint ID.
                                if (IOs.Where(x => x.Link_PageID == _component.PageID && x.Link_ComponentID == _component.ComponentID && x.Link_DatapointID == _datapoint.DatapointID).Any())
                                {

                                    // When several IOs carry the same link, the first one added
                                    // wins. Datapoints without a match keep whatever module values
                                    // they already had.
                                    var modul = IOs.Where(x => x.Link_PageID == _component.PageID && x.Link_ComponentID == _component.ComponentID && x.Link_DatapointID == _datapoint.DatapointID).First();
                                    // The module data is written onto the datapoint objects
                                    // themselves, so the summary step below can read it while
                                    // joining datapoint values.
                                    _datapoint.modul_IO = modul.Modul_Desc_IO;
                                    _datapoint.modul_Key = modul.Modul_Desc_KeyCounter;
                                    _datapoint.modul_Typ = modul.Modul_Desc_Type;
                                    _datapoint.modul_CPU = modul.Modul_Desc_CPU;
                                }
                            }
                        }
                    }
                    // A flat list of all wires from all selected ASPs, in ASP, component and wire
                    // order before filtering and sorting.
                    List<ExcelWire> wire = new List<ExcelWire>();
                    foreach (ExcelASP item in projekte)
                    {
                        foreach (ExcelComponent _component in item.components)
                        {
                            // The style named by the component's own Mark. It is null when no
                            // cached style has that name and is applied to every wire of the
                            // component below.
                            DropMarkStyleCache drop_mark_style_b = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);
                            // The summary is built only for components that have wires, and it is
                            // stored on the first wire alone. The component's other wires keep
                            // their existing Special values, so Special columns are filled once
                            // per component.
                            if (_component.wires.Count() > 0)
                            {
                                // Each accumulator below is one joined text that becomes a single
                                // cell value.
                                string dropsearchadd = "";
                                string dropsearchand = "";
                                string cpu = "";
                                string doc = "";
                                string end = "";
                                string keyc = "";
                                string komm = "";
                                string signal = "";
                                string comment = "";
                                string mark = "";
                                // The four counters hold the number of qualifying datapoints of
                                // types AI, AO, BI and BO.
                                int ai = 0;
                                int ao = 0;
                                int bi = 0;
                                int bo = 0;
                                string modul_cpu = "";
                                string modul_IO = "";
                                string modul_key = "";
                                string modul_type = "";
                                // Main article names are joined with " | " and empty names are
                                // skipped. For example, names "A", "" and "B" give "A | B".
                                foreach (ExcelArticle _hart in _component.harticles)
                                {
                                    if (_hart.Name.Length > 0)
                                    {
                                        if (dropsearchadd.Length > 0)
                                        {
                                            dropsearchadd = dropsearchadd + " | " + _hart.Name;
                                        }
                                        else
                                        {
                                            dropsearchadd = _hart.Name;
                                        }
                                    }
                                }
                                // Additional articles are joined the same way into their own text,
                                // kept apart from the main ones.
                                foreach (ExcelArticle _zart in _component.zarticles)
                                {
                                    if (_zart.Name.Length > 0)
                                    {
                                        if (dropsearchand.Length > 0)
                                        {
                                            dropsearchand = dropsearchand + " | " + _zart.Name;
                                        }
                                        else
                                        {
                                            dropsearchand = _zart.Name;
                                        }
                                    }
                                }
                                // komm takes the Communication of every datapoint, whatever its
                                // kind. The length check drops empty values at the start, so "",
                                // "IO", "Bus" gives "IO | Bus", while a later empty value leaves a
                                // trailing " | ".
                                foreach (ExcelDatapoint _datapoint in _component.datapoints)
                                {
                                    if (komm.Length > 0)
                                    {
                                        komm = komm + " | " + _datapoint.Communication;
                                    }
                                    else
                                    {
                                        komm = _datapoint.Communication;
                                    }
                                    // Only datapoints whose Communication is exactly "IO" or
                                    // "physikalisch" feed the newline-joined lists and the type
                                    // counts.
                                    if (_datapoint.Communication == "IO" || _datapoint.Communication == "physikalisch")
                                    {
                                        // Each list gets one line per qualifying datapoint, so the
                                        // cells written from them line up row by row. An empty
                                        // first value is dropped by the length check, while later
                                        // empty values leave blank lines.
                                        if (cpu.Length > 0)
                                        {
                                            cpu = cpu + "\n" + _datapoint.key_datapoint;
                                        }
                                        else
                                        {
                                            cpu = _datapoint.key_datapoint;
                                        }
                                        if (doc.Length > 0)
                                        {
                                            doc = doc + "\n" + _datapoint.key_datapoint_label;
                                        }
                                        else
                                        {
                                            doc = _datapoint.key_datapoint_label;
                                        }
                                        if (end.Length > 0)
                                        {
                                            end = end + "\n" + _datapoint.Function;
                                        }
                                        else
                                        {
                                            end = _datapoint.Function;
                                        }
                                        if (signal.Length > 0)
                                        {
                                            signal = signal + "\n" + _datapoint.Signal;
                                        }
                                        else
                                        {
                                            signal = _datapoint.Signal;
                                        }
                                        if (comment.Length > 0)
                                        {
                                            comment = comment + "\n" + _datapoint.Comment;
                                        }
                                        else
                                        {
                                            comment = _datapoint.Comment;
                                        }
                                        if (mark.Length > 0)
                                        {
                                            mark = mark + "\n" + _datapoint.Mark;
                                        }
                                        else
                                        {
                                            mark = _datapoint.Mark;
                                        }
                                        // keyc repeats the Communication text but only for
                                        // qualifying datapoints, one per line. komm covers all
                                        // datapoints and uses " | " instead.
                                        if (keyc.Length > 0)
                                        {
                                            keyc = keyc + "\n" + _datapoint.Communication;
                                        }
                                        else
                                        {
                                            keyc = _datapoint.Communication;
                                        }
                                        // The module fields copied from the matched IOs above are
                                        // joined here, one line per qualifying datapoint.
                                        if (modul_cpu.Length > 0)
                                        {
                                            modul_cpu = modul_cpu + "\n" + _datapoint.modul_CPU;
                                        }
                                        else
                                        {
                                            modul_cpu = _datapoint.modul_CPU;
                                        }
                                        if (modul_type.Length > 0)
                                        {
                                            modul_type = modul_type + "\n" + _datapoint.modul_Typ;
                                        }
                                        else
                                        {
                                            modul_type = _datapoint.modul_Typ;
                                        }
                                        if (modul_key.Length > 0)
                                        {
                                            modul_key = modul_key + "\n" + _datapoint.modul_Key;
                                        }
                                        else
                                        {
                                            modul_key = _datapoint.modul_Key;
                                        }
                                        if (modul_IO.Length > 0)
                                        {
                                            modul_IO = modul_IO + "\n" + _datapoint.modul_IO;
                                        }
                                        else
                                        {
                                            modul_IO = _datapoint.modul_IO;
                                        }
                                        // Only the exact type strings count. For example, two BI
                                        // datapoints and one AO datapoint give BI "2", BO "0", AI
                                        // "0" and AO "1".
                                        if (_datapoint.Type == "BI") { bi++; }
                                        if (_datapoint.Type == "BO") { bo++; }
                                        if (_datapoint.Type == "AI") { ai++; }
                                        if (_datapoint.Type == "AO") { ao++; }
                                    }
                                }
                                // Stores the summary on the first wire. The Special cells are
                                // written from these fields for each exported wire, so only this
                                // wire shows them.
                                _component.wires[0].Special_Article = dropsearchadd;
                                _component.wires[0].Special_Article_Additional = dropsearchand;
                                _component.wires[0].Special_Datapoint_Key = cpu;
                                _component.wires[0].Special_Datapoint_Label = doc;
                                _component.wires[0].Special_Datapoint_Function = end;
                                _component.wires[0].Special_Datapoint_Communication = keyc;
                                _component.wires[0].Special_Datapoint_Communication_All = komm;
                                _component.wires[0].Special_Datapoint_Signal = signal;
                                _component.wires[0].Special_Datapoint_Comment = comment;
                                _component.wires[0].Special_Datapoint_Mark = mark;
                                _component.wires[0].Special_Datapoint_BI = bi.ToString();
                                _component.wires[0].Special_Datapoint_BO = bo.ToString();
                                _component.wires[0].Special_Datapoint_AI = ai.ToString();
                                _component.wires[0].Special_Datapoint_AO = ao.ToString();
                                _component.wires[0].Special_Modul_CPU = modul_cpu;
                                _component.wires[0].Special_Modul_IO = modul_IO;
                                _component.wires[0].Special_Modul_Key = modul_key;
                                _component.wires[0].Special_Modul_Type = modul_type;
                            }
                            // Styles are applied in two passes: first the component's mark style,
                            // then the wire's own mark style. A match on the wire's own Mark
                            // therefore overrides the component's style.
                            foreach (ExcelWire item2 in _component.wires)
                            {
                                // A wire with no matching style keeps the mark fields it already
                                // had.
                                if (drop_mark_style_b != null)
                                {
                                    item2.mark_excel_fill = drop_mark_style_b.Excel_Fill;
                                    item2.mark_excel_stroke = drop_mark_style_b.Excel_Stroke;
                                    item2.mark_fill = drop_mark_style_b.Fill;
                                    item2.mark_stroke = drop_mark_style_b.Stroke;
                                    item2.mark_style = drop_mark_style_b.Style;
                                }
                                // Looked up by the wire's own Mark in the same style cache as the
                                // component's style.
                                DropMarkStyleCache drop_mark_style = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == item2.Mark);
                                if (drop_mark_style != null)
                                {
                                    item2.mark_excel_fill = drop_mark_style.Excel_Fill;
                                    item2.mark_excel_stroke = drop_mark_style.Excel_Stroke;
                                    item2.mark_fill = drop_mark_style.Fill;
                                    item2.mark_stroke = drop_mark_style.Stroke;
                                    item2.mark_style = drop_mark_style.Style;
                                }
                                ExcelWire temp = item2;
                                // A start point of "?" is replaced with the start point of the
                                // ASP that the wire belongs to.
                                if(temp.Startpoint == "?")
                                {
                                    // item is the ASP from the outer loop, so the substitution
                                    // uses the start point of the ASP the component came from.
                                    temp.Startpoint = item.StartpointWire;
                                }
                                wire.Add(temp);
                            }
                        }

                    }
                    // Filtering works as a union. Each CellFilter appends every wire matching it,
                    // and a wire that matches two filters is kept once. The order follows the
                    // filters, not the wire list.
                    List<ExcelWire> wire_filtered = new List<ExcelWire>();
                    // Set by any CellFilter with a non-empty Val, even under a column whose case
                    // adds nothing. If only such filters are set, the filtered list stays empty
                    // and no wire rows are written.
                    bool FilterApplied = false;
                    // Filters sit inside the same Row and CellValue elements that describe the
                    // columns, so a column's Name also picks the wire field to filter on.
                    foreach (XElement item2 in _template.xelement.Elements("Row"))
                    {
                        foreach (var item3 in item2.Elements("CellValue"))
                        {
                            foreach (var Filter in item3.Elements("CellFilter"))
                            {
                                // A CellFilter element with a non-empty Val switches the export to
                                // the filtered list; an empty Val means no filtering.
                                if (Filter.Attribute("Val").Value.Length > 0)
                                {
                                    FilterApplied = true;
                                    // Each case compares the whole value case-insensitively
                                    // through ToLower. For example, Val "ahu" keeps wires whose
                                    // field is "AHU" but not "AHU-1".
                                    switch (item3.Attribute("Name").Value)
                                    {
                                        case "KEY_SYSTEM_NAME": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_LEVEL": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_STARTPOINT": wire_filtered.AddRange(wire.Where(x => x.Startpoint.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "KEY_SYSTEM_DESCRIPTION": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_INSTALLATION": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "KEY_ASSEMBLY": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_VOLTAGE": wire_filtered.AddRange(wire.Where(x => x.Voltage.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_CURRENT": wire_filtered.AddRange(wire.Where(x => x.Current.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_COMMENT": wire_filtered.AddRange(wire.Where(x => x.Comment.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "KEY_SYSTEM": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_GAUGE": wire_filtered.AddRange(wire.Where(x => x.Gauge.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_POWER": wire_filtered.AddRange(wire.Where(x => x.Power.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        // KEY_SYSTEM_GENERATED filters on key_system, the same
                                        // field that its column writes.
                                        case "KEY_SYSTEM_GENERATED": wire_filtered.AddRange(wire.Where(x => x.key_system.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_KEY": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_FUNCTION": wire_filtered.AddRange(wire.Where(x => x.Function.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        // Only the exact upper-case strings "TRUE" and "FALSE"
                                        // select consumers or non-consumers. These are the same
                                        // strings that the WIRE_CONSUMER column writes.
                                        case "WIRE_CONSUMER":
                                            // Any other Val adds no wires here, but FilterApplied
                                            // is already set.
                                            if (Filter.Attribute("Val").Value == "TRUE")
                                            {
                                                wire_filtered.AddRange(wire.Where(x => x.Consumer));
                                            }
                                            if (Filter.Attribute("Val").Value == "FALSE")
                                            {
                                                wire_filtered.AddRange(wire.Where(x => !x.Consumer));
                                            }
                                            break;
                                        case "WIRE_DISTANCE": wire_filtered.AddRange(wire.Where(x => x.Distance.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_FUNCTION": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_ENGRAVED": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_TECHNICAL": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_SYMBOL": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_ROOM": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_MARK": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_KEY": wire_filtered.AddRange(wire.Where(x => x.Key.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_TYPE": wire_filtered.AddRange(wire.Where(x => x.Type.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_MARK": wire_filtered.AddRange(wire.Where(x => x.Mark.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_NOTE": wire_filtered.AddRange(wire.Where(x => x.Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "KEY_TYP": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_FUNCTIONPLACE": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_FUNCTIONPLACE.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "COMPONENT_SEGMENT": wire_filtered.AddRange(wire.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        case "WIRE_CONNECTIONPOINTS": wire_filtered.AddRange(wire.Where(x => x.ConnectionPoints.ToLower().Equals(Filter.Attribute("Val").Value.ToLower()))); break;
                                        // These columns are built from joined or derived values,
                                        // and no filter is applied for them; a non-empty Val still
                                        // switches to the filtered list.
                                        case "WIRE_KEYCOUNTER": break;
                                        case "WIRE_TYPE_GAUGE": break;
                                        case "COMPONENT_KEYCOUNTER": break;
                                        case "KEY_COMPONENT": break;
                                        case "KEY_COMPONENT_LABEL": break;
                                        case "KEY_COMPONENT_++": break;
                                        case "KEY_WIRE": break;
                                        // Unknown column names add nothing to the filtered list.
                                        default: break;
                                    }
                                }
                            }
                        }
                    }
                    // With no filter set, the full wire list is kept unchanged.
                    if (FilterApplied)
                    {
                        // Distinct removes the repeats that appear when one wire matches several
                        // filters, and the sort below then replaces the filter order.
                        wire = wire_filtered.Distinct().ToList();
                    }
                    // The row order written to the sheet is the order returned by Sort_Wires. The
                    // grouping below depends on wires with equal key_system lying next to each
                    // other.
                    wire = Sort_Wires(wire);
                    // Starts as the first wire's key_system, so no separator is placed above the
                    // first group.
                    string startpoint = "";
                    if (wire.Count() > 0)
                    {
                        startpoint = wire[0].key_system;
                    }
                    List<ExcelWire> wire2 = new List<ExcelWire>();
                    // Builds the list of rows to write. When the key_system changes, a blank wire
                    // with empty Startpoint, Key and Counter is inserted before the new group. For
                    // example, keys A, A, B give rows A, A, blank, B.
                    for (int i = 0; i < wire.Count(); i++)
                    {

                        if (wire[i].key_system != startpoint)
                        {
                            // With a filter set, startpoint is never updated and no separator rows
                            // are added, so filtered output is written as one continuous block.
                            if (!FilterApplied)
                            {
                                startpoint = wire[i].key_system;
                                wire2.Add(new ExcelWire { Startpoint = "", Key = "", Counter = "" });
                            }
                        }
                        wire2.Add(wire[i]);
                    }
                    // The copied file is loaded, not the template, so values written below land in
                    // the output.
                    Workbook workbook = new Workbook();
                    workbook.LoadFromFile(patho);
                    // The worksheet is picked by the name from the last Sheet element.
                    Worksheet ws = workbook.Worksheets[sheet];
                    // Excel ASP

                    foreach (XElement item in _template.xelement.Elements("System"))
                    {
                        foreach (XElement cellsystem in item.Elements("CellSystem"))
                        {
                            string cell_templates_getvalue = cellsystem.Attribute("Val").Value;
                            string systemtemp = "";
                            switch (cellsystem.Attribute("Name").Value)
                            {
                                case "KEY_ASP_NAME": systemtemp = _asp.KEY_ASP_NAME; break;
                                case "KEY_PROPERTY": systemtemp = _asp.KEY_PROPERTY; break;
                                case "KEY_BUILDING": systemtemp = _asp.KEY_BUILDING; break;
                                case "KEY_ASP": systemtemp = _asp.KEY_ASP; break;
                                case "KEY_CPU": systemtemp = _asp.KEY_CPU; break;
                                case "R1": systemtemp = _asp.R1; break;
                                case "R2": systemtemp = _asp.R2; break;
                                case "R3": systemtemp = _asp.R3; break;
                                case "R4": systemtemp = _asp.R4; break;
                                case "R5": systemtemp = _asp.R5; break;
                                case "R6": systemtemp = _asp.R6; break;
                                case "R7": systemtemp = _asp.R7; break;
                                case "R8": systemtemp = _asp.R8; break;
                                case "R9": systemtemp = _asp.R9; break;
                                case "R10": systemtemp = _asp.R10; break;
                                case "R11": systemtemp = _asp.R11; break;
                                case "R12": systemtemp = _asp.R12; break;
                                case "R13": systemtemp = _asp.R13; break;
                                case "R14": systemtemp = _asp.R14; break;
                                case "R15": systemtemp = _asp.R15; break;
                                case "R16": systemtemp = _asp.R16; break;
                                case "R17": systemtemp = _asp.R17; break;
                                case "R18": systemtemp = _asp.R18; break;
                                case "R19": systemtemp = _asp.R19; break;
                                case "KEY_ASP_DESCRIPTION": systemtemp = _asp.KEY_ASP_DESCRIPTION; break;
                                case "KEY_INSTALLATION": systemtemp = _asp.KEY_INSTALLATION; break;
                                case "KEY_ASPISP_GENERATED": systemtemp = _asp.key_asp_generated; break;

                                // An unknown Name writes the literal "nD" into its cells.
                                default: systemtemp = "nD"; break;
                            }
                            // A Val of a single character is skipped. Otherwise spaces are removed
                            // and the comma list is reversed. For example, "B2, D2" writes D2 and
                            // then B2 with the same value.
                            if (cell_templates_getvalue.Length > 1)
                            {
                                cell_templates_getvalue = cell_templates_getvalue.Replace(" ", string.Empty);
                                List<string> grb = cell_templates_getvalue.Split(',').Reverse().ToList();
                                for (int i = 0; i < grb.Count(); i++)
                                {
                                    ws.Range[grb[i]].RichText.Text = systemtemp;
                                }
                            }
                        }
                    }
                    // Each Row element describes one table. Its Val is the first sheet row, and
                    // each entry of wire2, separators included, takes the next row down.
                    foreach (XElement _row in _template.xelement.Elements("Row"))
                    {
                        int rowstartpoint = Convert.ToInt32(_row.Attribute("Val").Value);
                        for (int cellwire = 0; cellwire < wire2.Count(); cellwire++)
                        {
                            foreach (XElement cellvalue in _row.Elements("CellValue"))
                            {
                                string cell_templates_getvalue = cellvalue.Attribute("Val").Value;
                                // Sheet row number equals the start row plus the wire's index. For
                                // example, a Val of "5" puts the third entry on row "7".
                                string row = (cellwire + rowstartpoint).ToString();
                                string val = "";
                                string cellname = cellvalue.Attribute("Name").Value;
                                ExcelWire currentWire = wire2[cellwire];
                                // The CellValue Name picks the wire field to write. Names here
                                // must match the filter cases above for a filtered column to show
                                // the same field it filters on.
                                switch (cellname)
                                {
                                    case "KEY_ASP_NAME": val = currentWire.keyValues.KEY_ASP_NAME; break;
                                    case "KEY_PROPERTY": val = currentWire.keyValues.KEY_PROPERTY; break;
                                    case "KEY_BUILDING": val = currentWire.keyValues.KEY_BUILDING; break;
                                    case "KEY_ASSEMBLY": val = currentWire.keyValues.KEY_ASSEMBLY; break;
                                    case "WIRE_CURRENT": val = currentWire.Current; break;
                                    case "WIRE_VOLTAGE": val = currentWire.Voltage; break;
                                    case "WIRE_COMMENT": val = currentWire.Comment; break;
                                    case "KEY_ASP_DESCRIPTION": val = currentWire.keyValues.KEY_ASP_DESCRIPTION; break;
                                    case "COMPONENT_TECHNICAL": val = currentWire.keyValues.KEY_COMPONENT_TECHNICAL; break;
                                    case "KEY_COMPONENT_LABEL": val = currentWire.key_component_label; break;
                                    case "KEY_CPU": val = currentWire.keyValues.KEY_CPU; break;
                                    case "KEY_ASP": val = currentWire.keyValues.KEY_ASP; break;
                                    case "KEY_INSTALLATION": val = currentWire.keyValues.KEY_INSTALLATION; break;
                                    case "KEY_TYP": val = currentWire.keyValues.KEY_TYP; break;
                                    case "COMPONENT_SYMBOL": val = currentWire.keyValues.KEY_COMPONENT_SYMBOL; break;
                                    // Writes the component key and its label as two lines in one
                                    // cell.
                                    case "KEY_COMPONENT_++": val = currentWire.key_component + "\n" + currentWire.key_component_label; break;
                                    case "KEY_ASPISP_GENERATED": val = currentWire.key_asp; break;
                                    case "KEY_SYSTEM_GENERATED": val = currentWire.key_system; break;
                                    case "KEY_PAGE_DESCRIPTION": val = currentWire.keyValues.KEY_PAGE_DESCRIPTION; break;
                                    // Component sign and count are joined without a separator. For
                                    // example, "M" and "3" give "M3".
                                    case "COMPONENT_KEYCOUNTER": val = currentWire.keyValues.KEY_COMPONENT_SIGN + currentWire.keyValues.KEY_COMPONENT_COUNT; break;
                                    case "KEY_SYSTEM_NAME": val = currentWire.keyValues.KEY_SYSTEM_NAME; break;
                                    case "COMPONENT_LEVEL": val = currentWire.keyValues.KEY_COMPONENT_LEVEL; break;
                                    // Key and Counter are joined without a separator. For example,
                                    // "W" and "12" give "W12"; a separator row gives an empty
                                    // text.
                                    case "WIRE_KEYCOUNTER": val = currentWire.Key + currentWire.Counter; break;
                                    case "WIRE_STARTPOINT": val = currentWire.Startpoint; break;
                                    // Type and gauge are joined with one space, such as "NYM
                                    // 3x1.5".
                                    case "WIRE_TYPE_GAUGE": val = currentWire.Type + " " + currentWire.Gauge; break;
                                    case "KEY_SYSTEM_DESCRIPTION": val = currentWire.keyValues.KEY_SYSTEM_DESCRIPTION; break;
                                    case "COMPONENT_INSTALLATION": val = currentWire.keyValues.KEY_COMPONENT_INSTALLATION; break;
                                    case "KEY_SYSTEM": val = currentWire.keyValues.KEY_SYSTEM; break;
                                    case "WIRE_GAUGE": val = currentWire.Gauge; break;
                                    case "WIRE_POWER": val = currentWire.Power; break;
                                    case "KEY_PAGE_NAME": val = currentWire.keyValues.KEY_PAGE_NAME; break;
                                    case "COMPONENT_KEY": val = currentWire.keyValues.KEY_COMPONENT_SIGN; break;
                                    case "KEY_COMPONENT": val = currentWire.key_component; break;
                                    case "WIRE_FUNCTION": val = currentWire.Function; break;
                                    // Writes "TRUE" or "FALSE", the same strings that the
                                    // WIRE_CONSUMER filter accepts.
                                    case "WIRE_CONSUMER": val = currentWire.Consumer == true ? "TRUE" : "FALSE"; break;
                                    case "WIRE_DISTANCE": val = currentWire.Distance; break;
                                    case "COMPONENT_FUNCTION": val = currentWire.keyValues.KEY_COMPONENT_FUNCTION; break;
                                    case "COMPONENT_ENGRAVED": val = currentWire.keyValues.KEY_COMPONENT_ENGRAVED; break;
                                    case "COMPONENT_ROOM": val = currentWire.keyValues.KEY_COMPONENT_ROOM; break;
                                    case "COMPONENT_MARK": val = currentWire.keyValues.KEY_COMPONENT_MARK; break;
                                    case "WIRE_KEY": val = currentWire.Key; break;
                                    case "KEY_WIRE": val = currentWire.key_wire; break;
                                    case "WIRE_TYPE": val = currentWire.Type; break;
                                    case "WIRE_MARK": val = currentWire.Mark; break;
                                    case "WIRE_NOTE": val = currentWire.Note; break;
                                    case "COMPONENT_FUNCTIONPLACE": val = currentWire.keyValues.KEY_COMPONENT_FUNCTIONPLACE; break;
                                    case "COMPONENT_SEGMENT": val = currentWire.keyValues.KEY_COMPONENT_SEGMENT; break;
                                    case "WIRE_CONNECTIONPOINTS": val = currentWire.ConnectionPoints; break;
                                    // Unknown column names write the literal "nD".
                                    default: val = "nD"; break;
                                }
                                // For CellValue, Val holds column letters, not full addresses.
                                // Spaces are removed and the comma list is reversed, so "A, C"
                                // writes column C first and then column A on this row.
                                if (cell_templates_getvalue.Length > 0)
                                {
                                    cell_templates_getvalue = cell_templates_getvalue.Replace(" ", string.Empty);
                                    List<string> letter_cell = cell_templates_getvalue.Split(',').Reverse().ToList();
                                    for (int i = 0; i < letter_cell.Count(); i++)
                                    {
                                        // Only entries that contain an upper-case letter are used.
                                        // Empty entries from a trailing comma and lower-case
                                        // letters are skipped.
                                        if (Regex.IsMatch(letter_cell[i], @"[A-Z]"))
                                        {
                                            // Column letter plus row number form the address. For
                                            // example, "C" and "7" give "C7".
                                            ws.Range[letter_cell[i] + row].RichText.Text = val;
                                            // Mark formatting is added only when set:
                                            // strikethrough for the "strikethrough" style, cell
                                            // fill from mark_excel_fill and font colour from
                                            // mark_excel_stroke. Cells without a mark keep the
                                            // template's formatting.
                                            if (currentWire.mark_style == "strikethrough") { ws.Range[letter_cell[i] + row].Style.Font.IsStrikethrough = true; }
                                            if (currentWire.mark_excel_fill != null) { ws.Range[letter_cell[i] + row].Style.Color = (System.Drawing.Color.FromArgb(currentWire.mark_excel_fill.Value.A, currentWire.mark_excel_fill.Value.R, currentWire.mark_excel_fill.Value.G, currentWire.mark_excel_fill.Value.B)); }
                                            if (currentWire.mark_excel_stroke != null) { ws.Range[letter_cell[i] + row].Style.Font.Color = System.Drawing.Color.FromArgb(currentWire.mark_excel_stroke.Value.A, currentWire.mark_excel_stroke.Value.R, currentWire.mark_excel_stroke.Value.G, currentWire.mark_excel_stroke.Value.B); }
                                        }
                                    }
                                }
                            }
                            // Special cells use the same column-letter and row layout as
                            // CellValue, but they read the per-component summary fields stored on
                            // each component's first wire.
                            foreach (XElement cellspecial in _row.Elements("CellSpecial"))
                            {
                                string cell_templates_getvalue = cellspecial.Attribute("Val").Value;
                                string row = (cellwire + rowstartpoint).ToString();
                                string val = "";
                                string cellname = cellspecial.Attribute("Name").Value;
                                ExcelWire currentWire = wire2[cellwire];
                                switch (cellname)
                                {
                                    // Both article lists are always joined with " | ", so an empty
                                    // additional list gives "A | ".
                                    case "SPECIAL_ARTICLE": val = currentWire.Special_Article + " | " + currentWire.Special_Article_Additional; break;
                                    case "SPECIAL_ARTICLE_MAIN": val = currentWire.Special_Article; break;
                                    case "SPECIAL_ARTICLE_ADDITIONAL": val = currentWire.Special_Article_Additional; break;
                                    case "SPECIAL_DATAPOINT_KEY": val = currentWire.Special_Datapoint_Key; break;
                                    case "SPECIAL_DATAPOINT_LABEL": val = currentWire.Special_Datapoint_Label; break;
                                    case "SPECIAL_DATAPOINT_FUNCTION": val = currentWire.Special_Datapoint_Function; break;
                                    case "SPECIAL_DATAPOINT_KOMMUNICATION": val = currentWire.Special_Datapoint_Communication; break;
                                    case "SPECIAL_DATAPOINT_KOMMUNICATION_ALL": val = currentWire.Special_Datapoint_Communication_All; break;
                                    case "SPECIAL_DATAPOINT_SIGNAL": val = currentWire.Special_Datapoint_Signal; break;
                                    case "SPECIAL_DATAPOINT_COMMENT": val = currentWire.Special_Datapoint_Comment; break;
                                    case "SPECIAL_DATAPOINT_MARK": val = currentWire.Special_Datapoint_Mark; break;
                                    case "SPECIAL_DATAPOINT_BI": val = currentWire.Special_Datapoint_BI; break;
                                    case "SPECIAL_DATAPOINT_BO": val = currentWire.Special_Datapoint_BO; break;
                                    case "SPECIAL_DATAPOINT_AI": val = currentWire.Special_Datapoint_AI; break;
                                    case "SPECIAL_DATAPOINT_AO": val = currentWire.Special_Datapoint_AO; break;
                                    case "SPECIAL_MODUL_CPU": val = currentWire.Special_Modul_CPU; break;
                                    case "SPECIAL_MODUL_IO": val = currentWire.Special_Modul_IO; break;
                                    case "SPECIAL_MODUL_KEY": val = currentWire.Special_Modul_Key; break;
                                    case "SPECIAL_MODUL_TYPE": val = currentWire.Special_Modul_Type; break;
                                    // Unknown special names write the literal "nD", as for the
                                    // other cell kinds.
                                    default: val = "nD"; break;
                                }
                                // Same address handling as the CellValue columns: spaces removed,
                                // list reversed, and entries without an upper-case letter skipped.
                                if (cell_templates_getvalue.Length > 0)
                                {
                                    cell_templates_getvalue = cell_templates_getvalue.Replace(" ", string.Empty);
                                    List<string> letter_cell = cell_templates_getvalue.Split(',').Reverse().ToList();
                                    for (int i = 0; i < letter_cell.Count(); i++)
                                    {
                                        if (Regex.IsMatch(letter_cell[i], @"[A-Z]"))
                                        {
                                            // Each special cell gets the same mark formatting as
                                            // the wire's other cells, so a marked wire is styled
                                            // the same way across its whole row.
                                            ws.Range[letter_cell[i] + row].RichText.Text = val;
                                            if (currentWire.mark_style == "strikethrough") { ws.Range[letter_cell[i] + row].Style.Font.IsStrikethrough = true; }
                                            if (currentWire.mark_excel_fill != null) { ws.Range[letter_cell[i] + row].Style.Color = (System.Drawing.Color.FromArgb(currentWire.mark_excel_fill.Value.A, currentWire.mark_excel_fill.Value.R, currentWire.mark_excel_fill.Value.G, currentWire.mark_excel_fill.Value.B)); }
                                            if (currentWire.mark_excel_stroke != null) { ws.Range[letter_cell[i] + row].Style.Font.Color = System.Drawing.Color.FromArgb(currentWire.mark_excel_stroke.Value.A, currentWire.mark_excel_stroke.Value.R, currentWire.mark_excel_stroke.Value.G, currentWire.mark_excel_stroke.Value.B); }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Recalculates formulas in the template so that cells derived from the written
                    // values are up to date in the saved file.
                    workbook.CalculateAllValue();
                    // Saves over the copy at patho; the template file stays as it was.
                    workbook.SaveToFile(patho);
                    if (_openFile)
                    {
                        try
                        {
                            // UseShellExecute lets the shell open the file with its associated
                            // program.
                            Process.Start(new ProcessStartInfo(patho) { UseShellExecute = true }); //open linked excel file
                        }
                        catch (System.ComponentModel.Win32Exception noAssociation)
                        {
                        }

                    }
                    GC.Collect();
                }
            }
            catch (Exception E)
            {
                // Clears any cursor override before the error box appears, so the pointer does not
                // stay in a busy state.
                Mouse.OverrideCursor = null;
                // Shows the full exception text, including its stack trace, under a localized
                // title.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), E.ToString(), XMessageBoxType.Error);
            }
        }
    }



}
