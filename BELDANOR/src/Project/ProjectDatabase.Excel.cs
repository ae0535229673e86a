/*
 * Builds the rows for a system list exported to Excel from the components found under one item.
 * GetSystemList fills a shared component collection with GetComponents, calls SetKeys, and then
 * keeps one row per distinct SystemGeneratedKey. When the template asks for datapoints, each
 * system row gets child rows, one per datapoint protocol, that accumulate a count per datapoint
 * type through SumValuesWithFaktor. The rows are then flattened so each system is followed by its
 * children. Excel_SpaceSystemList then inserts blank rows where the ASP or system key changes, and
 * calls InputClear on rows whose system key already appeared earlier.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Syncfusion.Windows.Controls.Input;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.Controls.RichTextBoxAdv;
using Syncfusion.UI.Xaml.Grid;
using BELDANOR.DragDrop;
using Spire.Doc;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Xls;
using BELDANOR.Project.Excel;
using netDxf;
using netDxf.Tables;
using netDxf.Entities;
using netDxf.Header;
using BELDANOR.References;

namespace BELDANOR.Project
{
    public partial class ProjectDatabase
    {
        #region ExcelHandling

        /// <summary>
        /// Returns the rows for ItemToSearch, shaped by Template. Only Template.AddDatapoints is
        /// read here: when it is not true, the result is just one row per system key, in first-seen
        /// order, with no child rows, flattening or spacing. When it is true, the result is the
        /// flattened and spaced list. Template must not be null, because its flag is read
        /// unconditionally.
        /// </summary>
        private List<ExcelSystemList> GetSystemList(IItem ItemToSearch, ExcelSystemList Template)
        {
            // The collection starts empty and is filled in place by GetComponents, so everything
            // below works only on components reachable from ItemToSearch.
            ObservableCollection<RefComponent> components = new ObservableCollection<RefComponent>();
            GetComponents(ItemToSearch, components);
            // SetKeys runs before any grouping because every later step compares
            // SystemGeneratedKey values, both between components and between rows.
            SetKeys(components);
            List<ExcelSystemList> systems = new List<ExcelSystemList>();
            // Components are visited in collection order, so system rows appear in the order in
            // which each key is first met. For keys S1, S2, S1, S3 the rows come out as S1, S2,
            // S3.
            foreach (RefComponent component in components)
            {
                // The first component carrying a given SystemGeneratedKey supplies the row for
                // that key. Later components with the same key add no row and only feed the
                // datapoint counting below. This lookup scans the whole list, so the cost grows
                // with the number of systems.
                if (systems.Where(system => system.SystemGeneratedKey == component.SystemGeneratedKey).FirstOrDefault() == null)
                {//System not found
                    ExcelSystemList system = new ExcelSystemList();
                    // The row is populated from this one component. Which fields it takes is up to
                    // InputRefComponent.
                    system.InputRefComponent(component);
                    //Add to list
                    systems.Add(system);
                }
            }
            // Everything from here to the spacing call runs only for datapoint lists. A plain
            // system list skips child rows and blank separators entirely.
            if (Template.AddDatapoints == true)
            {
                // For each system row, every component sharing its key is revisited, including the
                // one that created the row, so that component's datapoints are counted too.
                foreach (ExcelSystemList system in systems)
                {
                    foreach (RefComponent component in components.Where(x => x.SystemGeneratedKey == system.SystemGeneratedKey))
                    {
                        // A component with no datapoints adds nothing to the children. It also
                        // creates no protocol row, so a system can end up with no children at all.
                        foreach (RefDatapoint datapoint in component.ComponentDatapoints)
                        {
                            // Codes are matched after ToUpper, so "bi" and "BI" count the same.
                            // DatapointType must not be null here, since ToUpper is called on it
                            // directly.
                            switch (datapoint.DatapointType.ToUpper())
                            {
                                // Every named case below follows the same find-or-create pattern
                                // on system.Children, keyed only by DatapointProtocol. Only the
                                // counter field written differs from case to case.
                                case "BI":
                                    // Children are matched by protocol alone, not by type. A child
                                    // created by an AI datapoint is also the row that a later BI
                                    // datapoint with the same protocol increments, so one child
                                    // carries the counts of every type for that protocol.
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        // The existing DatapointBI string is passed back into
                                        // SumValuesWithFaktor together with "1" and the
                                        // component's factor. The result is turned back into a
                                        // string, so the count is re-read from its string form on
                                        // each hit.
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointBI = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointBI, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        // The new child is seeded from the component that first
                                        // uses this protocol within the system. Components that
                                        // come later only change counters on it.
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        // The protocol is set after InputRefComponent, so it is
                                        // the value later lookups match on, whatever
                                        // InputRefComponent assigned.
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        // A new child starts from "0", so its first BI count is
                                        // whatever SumValuesWithFaktor gives for "0", "1" and this
                                        // component's factor. The other counters of this child are
                                        // left as InputRefComponent set them.
                                        child.DatapointBI = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // AI accumulates into DatapointAI on the same protocol child that
                                // the other types use.
                                case "AI":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointAI = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointAI, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointAI = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // EE follows the BI pattern, writing DatapointEE.
                                case "EE":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointEE = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointEE, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointEE = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // KO counts go to DatapointKO. Every component's ComponentFaktor
                                // is applied on each hit, so components of one system can weight
                                // the same protocol row differently.
                                case "KO":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointKO = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointKO, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointKO = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // LP counts go to DatapointLP on the shared protocol child.
                                case "LP":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointLP = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointLP, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointLP = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // MI counts go to DatapointMI.
                                case "MI":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointMI = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointMI, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointMI = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // NC counts go to DatapointNC.
                                case "NC":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointNC = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointNC, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointNC = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // ZE counts go to DatapointZE.
                                case "ZE":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointZE = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointZE, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointZE = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // BO counts go to DatapointBO.
                                case "BO":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointBO = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointBO, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointBO = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // AO counts go to DatapointAO.
                                case "AO":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointAO = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointAO, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointAO = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // MO counts go to DatapointMO.
                                case "MO":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointMO = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointMO, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointMO = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // SV counts go to DatapointSV.
                                case "SV":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointSV = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointSV, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointSV = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // BV counts go to DatapointBV.
                                case "BV":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointBV = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointBV, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointBV = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // AV counts go to DatapointAV.
                                case "AV":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointAV = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointAV, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointAV = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // MV counts go to DatapointMV.
                                case "MV":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointMV = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointMV, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointMV = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // CAL counts go to DatapointCAL. This is the first code matched
                                // here that is longer than two letters; matching is exact after
                                // ToUpper, so a type with extra characters falls to the default
                                // case.
                                case "CAL":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointCAL = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointCAL, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointCAL = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // DEV counts go to DatapointDEV.
                                case "DEV":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointDEV = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointDEV, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointDEV = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // VDI counts go to DatapointVDI.
                                case "VDI":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointVDI = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointVDI, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointVDI = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // SCHED counts go to DatapointSCHED.
                                case "SCHED":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointSCHED = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointSCHED, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointSCHED = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // TLOG is the last named code and accumulates into DatapointTLOG.
                                // Any code not listed above goes to the default case.
                                case "TLOG":
                                    if (system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() != null)
                                    {//Protocol found
                                        system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointTLOG = SumValuesWithFaktor(system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault().DatapointTLOG, "1", component.ComponentFaktor).ToString();
                                    }
                                    else
                                    {//Protocol not found
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        child.DatapointTLOG = SumValuesWithFaktor("0", "1", component.ComponentFaktor).ToString();
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                                // For an unlisted type, no counter is changed. The datapoint can
                                // still make its protocol appear as a child row, with whatever
                                // counter values InputRefComponent leaves.
                                default:
                                    // An empty type string is ignored completely: it neither
                                    // counts nor creates a row. A non-empty unknown type only adds
                                    // a protocol row when none exists yet, so repeats of it change
                                    // nothing.
                                    if (datapoint.DatapointType.Length > 0 && system.Children.Where(x => x.DatapointProtocol == datapoint.DatapointProtocol).FirstOrDefault() == null)
                                    {//Protocol not found: add row without counting
                                        ExcelSystemList child = new ExcelSystemList();
                                        child.InputRefComponent(component);
                                        // As in the named cases, the protocol is set last, so a
                                        // later known-type datapoint with the same protocol finds
                                        // this row and starts counting on it.
                                        child.DatapointProtocol = datapoint.DatapointProtocol;
                                        //Add to list
                                        system.Children.Add(child);
                                    }
                                    break;
                            }
                        }
                    }
                }

                // The tree is flattened into the order used for the sheet. Each system row is
                // followed directly by all its children in insertion order. For S1 with children
                // P1 and P2, and S2 with child P3, the result is S1, P1, P2, S2, P3.
                List<ExcelSystemList> systemsMod = new List<ExcelSystemList>();
                foreach (ExcelSystemList system in systems.ToList())
                {
                    // The parent goes in before its children, so the spacing step below sees each
                    // system's own row first. That row is also the first one whose system key gets
                    // recorded there.
                    systemsMod.Add(system);
                    foreach (ExcelSystemList child in system.Children)
                    {
                        systemsMod.Add(child);
                    }
                }

                // The flattened list replaces the grouped one. The child rows stay the same
                // objects as in system.Children, so later changes to them show in both places.
                systems = systemsMod;
                // Spacing and clearing run on the flattened list only. The plain list returned
                // when AddDatapoints is off never gets blank rows.
                systems = Excel_SpaceSystemList(systems);
            }
            return systems;
        }

        /// <summary>
        /// Inserts blank separator rows and then calls InputClear on repeated system rows. The
        /// result is a new list, but InputClear changes the row objects themselves, which are the
        /// same objects as in the input list. The input is expected to be ordered so rows of one
        /// system and one ASP are adjacent, since only neighbours are compared.
        /// </summary>
        public List<ExcelSystemList> Excel_SpaceSystemList(List<ExcelSystemList> systems)
        {
            // Holds the input rows plus new blank ExcelSystemList rows placed between groups.
            List<ExcelSystemList> systemsSpaced = new List<ExcelSystemList>();
            // Receives every row of the spaced list in the same order. It differs from
            // systemsSpaced only through the InputClear calls made on its elements.
            List<ExcelSystemList> systemsFixedFaktor = new List<ExcelSystemList>();

            // Each row is compared with the one before it in the input list, not with the last row
            // added to systemsSpaced. A blank row just inserted therefore never affects the next
            // comparison.
            for (int i = 0; i < systems.Count; i++)
            {
                // The first row never gets a blank in front. A change of ASP key between
                // neighbours adds one blank row.
                if (i > 0 && systems[i].AspGeneratedKey != systems[i - 1].AspGeneratedKey)
                {//ASP changed: add space
                    ExcelSystemList emptySystem = new ExcelSystemList();
                    systemsSpaced.Add(emptySystem);
                }

                // This check is independent of the ASP check, so a row that changes both keys gets
                // two blank rows. For keys (A1,S1), (A1,S1), (A1,S2), (A2,S3) the output is row0,
                // row1, blank, row2, blank, blank, row3.
                if (i > 0 && systems[i].SystemGeneratedKey != systems[i - 1].SystemGeneratedKey)
                {//System changed: add space
                    ExcelSystemList emptySystem = new ExcelSystemList();
                    systemsSpaced.Add(emptySystem);
                }

                // The original row always follows any blanks added for it, so no input row is
                // dropped. An empty input returns an empty list.
                systemsSpaced.Add(systems[i]);
            }

            // Records each SystemGeneratedKey the first time it is met, in spaced order. Separator
            // rows are checked too, so their key is recorded the same way as any other row's.
            List<string> writtenSg = new List<string>();
            for (int i = 0; i < systemsSpaced.Count; i++)
            {
                // Only the first row with a given key keeps its content. In the flattened system
                // list that is the system's own row, since it comes before its children.
                if (!writtenSg.Contains(systemsSpaced[i].SystemGeneratedKey))
                {
                    writtenSg.Add(systemsSpaced[i].SystemGeneratedKey);
                }
                else
                {//SystemGK already fully written: clear everything
                    // Any later row with a key already seen has InputClear called on it. This
                    // includes child rows that carry their parent's key and separator rows that
                    // share a key with an earlier row. The row keeps its position, so the row
                    // count is unchanged.
                    systemsSpaced[i].InputClear();
                }
                // Cleared and untouched rows are added alike, so the returned list has the same
                // length and order as systemsSpaced.
                systemsFixedFaktor.Add(systemsSpaced[i]);
            }
            return systemsFixedFaktor;
        }

        #endregion
    }
}
