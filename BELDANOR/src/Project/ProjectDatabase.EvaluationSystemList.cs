/*
 * Turns the components found under a project item into a flat list of evaluation rows.
 * GetSystemList collects the components and makes one parent row per distinct SystemGeneratedKey.
 * When the template asks for datapoints, it also hangs one child row per datapoint protocol under
 * each parent and tallies datapoint types on that child. It then flattens parents and children
 * parent-first and hands the list to Evaluation_SpaceSystemList. That method inserts empty
 * separator rows where keys change and calls InputClear on every row whose system key was already
 * seen; the rows are passed by reference, so this changes the same instances GetSystemList built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using BELDANOR.DragDrop;
using BELDANOR.Project.Items;
using BELDANOR.Project.Items.Evaluations;
using BELDANOR.References;


namespace BELDANOR.Project
{
    /// <summary>
    /// Interaktionslogik für ProjectDatabase.xaml
    /// </summary>
    public partial class ProjectDatabase : Page, IDropTarget,
        INotifyPropertyChanged
    {

        /// <summary>
        /// Returns the rows for ItemToSearch; Template is read only for its Datapoints flag.
        /// Without that flag the result holds just one row per distinct system key, in the order
        /// the keys first appear in the components, and no spacing pass runs.
        /// </summary>
        private List<EvaluationSystemList> GetSystemList(IItem ItemToSearch,
            EvaluationSystemList Template)
        {
            ObservableCollection<RefComponent> ReportData =
                new ObservableCollection<RefComponent>();
            // GetComponents fills this collection from ItemToSearch, and SetKeys runs over it
            // before any SystemGeneratedKey is compared below.
            GetComponents(ItemToSearch, ReportData);
            SetKeys(ReportData);

            List<EvaluationSystemList> result = new List<EvaluationSystemList>();
            foreach (var component in ReportData)
            {
                // Linear search for a parent with the same key. The first component with a given
                // key supplies the parent's data; later components with that key add no new parent
                // row.
                EvaluationSystemList?
                    system = result.Where(system =>
                        system.SystemGeneratedKey ==
                        component.SystemGeneratedKey).FirstOrDefault();
                if (system == null)
                {
                    EvaluationSystemList newSystem =
                        new EvaluationSystemList();
                    newSystem.InputRefComponent(component);
                    result.Add(newSystem);
                }


            }

            // Each parent gets child rows that tally datapoint types per protocol, built from
            // every component in its group.
            if (Template.Datapoints)
            {
                foreach (var system in result)
                {
                    // Re-scans all components for each parent and keeps those in its group, so
                    // across all parents every datapoint of every component is visited once.
                    foreach (var component in ReportData.Where(x => 
                                 x.SystemGeneratedKey == system.SystemGeneratedKey))
                    {
                        foreach (var datapoint in
                                 component.ComponentDatapoints)
                        {
                            // Upper-casing makes the match case-insensitive, so "bi" and "BI"
                            // count toward the same tally.
                            string datapointType =
                                datapoint.DatapointType.ToUpper();
                            // Count() counts characters here, so only an empty type string is
                            // skipped; a type not listed in the switches still reaches them.
                            if(datapointType.Count() <= 0)
                            {
                                continue;
                            }
                            // Children are matched by DatapointProtocol within one parent only.
                            // Two datapoints of one system with the same protocol share a child
                            // row, while the same protocol under another parent gets its own
                            // child.
                            EvaluationSystemList? datapointSystem =
                                system.Children
                                    .Where(x =>  x.DatapointProtocol == datapoint.DatapointProtocol)
                                    .FirstOrDefault();
                            if (datapointSystem != null)
                            {
                                // Updates the tally for this type by passing SumValuesWithFaktor
                                // the child's current string value, the literal "1" and the
                                // component's ComponentFaktor, then stores the result back as a
                                // string. A type that matches no case leaves the child unchanged.
                                switch (datapointType)
                                {
                                    case "BI":
                                        datapointSystem.DatapointBI = ($"{SumValuesWithFaktor(datapointSystem.DatapointBI, "1", component.ComponentFaktor)}");
                                        break;
                                    case "BO":
                                        datapointSystem.DatapointBO = ($"{SumValuesWithFaktor(datapointSystem.DatapointBO, "1", component.ComponentFaktor)}");
                                        break;
                                    case "BV":
                                        datapointSystem.DatapointBV = ($"{SumValuesWithFaktor(datapointSystem.DatapointBV, "1", component.ComponentFaktor)}");
                                        break;
                                    case "AI":
                                        datapointSystem.DatapointAI = ($"{SumValuesWithFaktor(datapointSystem.DatapointAI, "1", component.ComponentFaktor)}");
                                        break;
                                    case "AO":
                                        datapointSystem.DatapointAO = ($"{SumValuesWithFaktor(datapointSystem.DatapointAO, "1", component.ComponentFaktor)}");
                                        break;
                                    case "AV":
                                        datapointSystem.DatapointAV = ($"{SumValuesWithFaktor(datapointSystem.DatapointAV, "1", component.ComponentFaktor)}");
                                        break;
                                    case "EE":
                                        datapointSystem.DatapointEE = ($"{SumValuesWithFaktor(datapointSystem.DatapointEE, "1", component.ComponentFaktor)}");
                                        break;
                                    case "KO":
                                        datapointSystem.DatapointKO = ($"{SumValuesWithFaktor(datapointSystem.DatapointKO, "1", component.ComponentFaktor)}");
                                        break;
                                    case "LP":
                                        datapointSystem.DatapointLP = ($"{SumValuesWithFaktor(datapointSystem.DatapointLP, "1", component.ComponentFaktor)}");
                                        break;
                                    case "MI":
                                        datapointSystem.DatapointMI = ($"{SumValuesWithFaktor(datapointSystem.DatapointMI, "1", component.ComponentFaktor)}");
                                        break;
                                    case "MO":
                                        datapointSystem.DatapointMO = ($"{SumValuesWithFaktor(datapointSystem.DatapointMO, "1", component.ComponentFaktor)}");
                                        break;
                                    case "MV":
                                        datapointSystem.DatapointMV = ($"{SumValuesWithFaktor(datapointSystem.DatapointMV, "1", component.ComponentFaktor)}");
                                        break;
                                    case "NC":
                                        datapointSystem.DatapointNC = ($"{SumValuesWithFaktor(datapointSystem.DatapointNC, "1", component.ComponentFaktor)}");
                                        break;
                                    case "SV":
                                        datapointSystem.DatapointSV = ($"{SumValuesWithFaktor(datapointSystem.DatapointSV, "1", component.ComponentFaktor)}");
                                        break;
                                    case "ZE":
                                        datapointSystem.DatapointZE = ($"{SumValuesWithFaktor(datapointSystem.DatapointZE, "1", component.ComponentFaktor)}");
                                        break;
                                    case "CAL":
                                        datapointSystem.DatapointCAL = ($"{SumValuesWithFaktor(datapointSystem.DatapointCAL, "1", component.ComponentFaktor)}");
                                        break;
                                    case "DEV":
                                        datapointSystem.DatapointDEV = ($"{SumValuesWithFaktor(datapointSystem.DatapointDEV, "1", component.ComponentFaktor)}");
                                        break;
                                    case "VDI":
                                        datapointSystem.DatapointVDI = ($"{SumValuesWithFaktor(datapointSystem.DatapointVDI, "1", component.ComponentFaktor)}");
                                        break;
                                    case "SCHED":
                                        datapointSystem.DatapointSCHED = ($"{SumValuesWithFaktor(datapointSystem.DatapointSCHED, "1", component.ComponentFaktor)}");
                                        break;
                                    case "TLOG":
                                        datapointSystem.DatapointTLOG = ($"{SumValuesWithFaktor(datapointSystem.DatapointTLOG, "1", component.ComponentFaktor)}");
                                        break;
                                }
                            }
                            else
                            {
                                // First datapoint of this protocol in the group. The child is
                                // filled from the component whose datapoint opened it, so its base
                                // data comes from that component even when later components of the
                                // group add to its tallies.
                                EvaluationSystemList newDatapointSystem =
                                    new EvaluationSystemList();
                                newDatapointSystem.InputRefComponent(component);
                                newDatapointSystem.DatapointProtocol =
                                    datapoint.DatapointProtocol;
                                // Same mapping as above, but starting from "0" instead of an
                                // existing value. A type outside the cases still creates the child
                                // row, with only its base data and protocol set.
                                switch (datapointType)
                                {
                                    case "BI":
                                        newDatapointSystem.DatapointBI = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "BO":
                                        newDatapointSystem.DatapointBO = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "BV":
                                        newDatapointSystem.DatapointBV = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "AI":
                                        newDatapointSystem.DatapointAI = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "AO":
                                        newDatapointSystem.DatapointAO = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "AV":
                                        newDatapointSystem.DatapointAV = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "EE":
                                        newDatapointSystem.DatapointEE = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "KO":
                                        newDatapointSystem.DatapointKO = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "LP":
                                        newDatapointSystem.DatapointLP = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "MI":
                                        newDatapointSystem.DatapointMI = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "MO":
                                        newDatapointSystem.DatapointMO = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "MV":
                                        newDatapointSystem.DatapointMV = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "NC":
                                        newDatapointSystem.DatapointNC = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "SV":
                                        newDatapointSystem.DatapointSV = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "ZE":
                                        newDatapointSystem.DatapointZE = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "CAL":
                                        newDatapointSystem.DatapointCAL = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "DEV":
                                        newDatapointSystem.DatapointDEV = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "VDI":
                                        newDatapointSystem.DatapointVDI = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "SCHED":
                                        newDatapointSystem.DatapointSCHED = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                    case "TLOG":
                                        newDatapointSystem.DatapointTLOG = ($"{SumValuesWithFaktor("0", "1", component.ComponentFaktor)}");
                                        break;
                                }
                                // Children keep insertion order, which is the order in which each
                                // protocol is first met in ReportData for this group.
                                system.Children.Add(newDatapointSystem);
                            }
                        }
                    }

                }
                // Flattens the tree one level, putting each parent directly before its children.
                // For example, parents P1 (children X, Y) and P2 (child Z) give P1, X, Y, P2, Z.
                List<EvaluationSystemList> sortedList = new List<EvaluationSystemList>();

                // Iterates a snapshot copy of result; result is only replaced after the loop.
                foreach (var item in result.ToList())
                {
                    sortedList.Add(item);
                    foreach (var child in item.Children)
                    {
                        sortedList.Add(child);
                    }

                }

                result = sortedList;
                // Spacing and clearing run only on this datapoint path, and only on the flattened
                // list.
                result = Evaluation_SpaceSystemList(result);
            }
            return result;
        }
        /// <summary>
        /// Returns a new list with separator rows added. The input list itself is not modified, but
        /// rows in it may be changed by InputClear in the second pass.
        /// </summary>
        public List<EvaluationSystemList>
            Evaluation_SpaceSystemList(List<EvaluationSystemList> systems)
        {

            List<EvaluationSystemList> spacedRows =
                new List<EvaluationSystemList>();
            List<EvaluationSystemList> result =
                new List<EvaluationSystemList>();
            // First pass compares each row with the one before it, so no separator is ever placed
            // in front of the first row.
            for (int i = 0; i < systems.Count; ++i)
            {
                // A change of AspGeneratedKey adds one empty row and a change of
                // SystemGeneratedKey adds another, so a row where both change is preceded by two
                // empty rows. Example: A(asp 1, sys 1), B(asp 1, sys 1), C(asp 2, sys 2) becomes
                // A, B, empty, empty, C.
                if (i > 0 &&
                    systems[i].AspGeneratedKey !=
                    systems[i - 1].AspGeneratedKey)
                {
                    EvaluationSystemList newSpace =
                        new EvaluationSystemList();
                    spacedRows.Add(newSpace);
                }

                if (i > 0 &&
                    systems[i].SystemGeneratedKey !=
                    systems[i - 1].SystemGeneratedKey)
                {
                    EvaluationSystemList newSystem =
                        new EvaluationSystemList();
                    spacedRows.Add(newSystem);
                }

                // The original row always follows any separators inserted for it, so the relative
                // order of the input rows is preserved.
                spacedRows.Add(systems[i]);
            }

            // Second pass records each SystemGeneratedKey the first time it is seen; List.Contains
            // makes this a linear search per row.
            List<string> checkedSystems = new List<string>();


            for (int i = 0; i < spacedRows.Count; ++i)
            {
                // Separator rows take part in this check with whatever key a fresh
                // EvaluationSystemList holds. The first separator records that key, and later
                // separators holding the same key are also passed to InputClear.
                if (!checkedSystems.Contains(spacedRows[i].SystemGeneratedKey))
                {
                    checkedSystems.Add(spacedRows[i].SystemGeneratedKey);
                }
                else
                {
                    // Every later row whose key was already seen goes through InputClear before
                    // being added. In the flattened datapoint list this hits child rows whenever
                    // they carry their parent's key, since the parent comes first.
                    spacedRows[i].InputClear();
                }
                result.Add(spacedRows[i]);
            }




            // The result has the same rows in the same order as the spaced list; only the state of
            // repeated-key rows differs.
            return result;
        }




    }
}
