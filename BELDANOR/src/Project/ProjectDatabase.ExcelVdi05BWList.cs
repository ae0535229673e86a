/*
 * Turns the components found under an item into a flat list of ExcelVdi05BWList rows. Each
 * datapoint is matched by name against the cached reference05BW entries. The Configuration string
 * picks the shape of the result: one row per datapoint, one merged row per component, or rows
 * merged by system or ASP key. Rows whose reference is not found are still emitted but carry
 * VdiError "!!". After collection, rows are grouped by their generated keys and numbered through
 * VdiCounter, and the SubList of each group header is flattened into the returned list.
 */
using BELDANOR.Cache;
using BELDANOR.DragDrop;
using System.Windows;
using BELDANOR.Enums;
using BELDANOR.Project.Excel;
using BELDANOR.References;
using BELDANOR.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Syncfusion.Windows.PropertyGridInternal;
using static System.Net.Mime.MediaTypeNames;

namespace BELDANOR.Project
{
    /// <summary>
    /// Interaktionslogik für ProjectDatabase.xaml
    /// </summary>
    public partial class ProjectDatabase : Page, IDropTarget, INotifyPropertyChanged
    {
        //UserObject Database Virtueller Aufbau VDI

        private List<ExcelVdi05BWList> GetVdi05BWList(IItem ItemToSearch, ExcelVdi05BWList Template, string Configuration, FunctionListLvb IncludeLvb)
        {
            // Get List of RefComponent
            ObservableCollection<RefComponent> components = new ObservableCollection<RefComponent>();
            // GetComponents fills the collection passed in, and what it adds is the only input to
            // every later step. An item with no components yields an empty result, except in
            // System and Asp mode, which still append a closing row.
            GetComponents(ItemToSearch, components);

            // Get List of Datapoints and create Excel-List (ExcelVdi05BWList)
            List<ExcelVdi05BWList> vdi05BWLists = new List<ExcelVdi05BWList>();
            // A Configuration value other than the five strings tested below adds nothing here and
            // leaves every later list empty, so the method returns an empty list.
            foreach (var component in components)
            {
                // Every datapoint becomes its own base row, followed directly by its LVB row when
                // one is requested. The base row comes before its LVB row until the regrouping by
                // system key below.
                if (Configuration == "Datapoint" || Configuration == "")
                {
                    foreach (var datapoint in component.ComponentDatapoints)
                    {
                        // Base System
                        ExcelVdi05BWList VdiEntryBase = new ExcelVdi05BWList();
                        VdiEntryBase.InputRefComponent(component);
                        VdiEntryBase.InputRefDatapoint(datapoint);
                        // The lookup is an exact Name match against DatapointVdi. If names are
                        // duplicated, the first cached reference wins, and an unmatched name gives
                        // null.
                        Functionlist05BWReference? functionlistReferenceBase =  G_CacheResources.G.xItemResourceVdi.reference05BW.FirstOrDefault(x => x.Name == datapoint.DatapointVdi);
                        if (functionlistReferenceBase != null)
                        {
                            // Only a found reference fills the VDI datapoint fields and the
                            // component factor. InputRefComponent and InputRefDatapoint above run
                            // in both cases, so an error row still carries component and datapoint
                            // data.
                            VdiEntryBase.InputFunctionlistReference(functionlistReferenceBase);
                            VdiEntryBase.InputRefDatapointVdi(datapoint);
                            VdiEntryBase.InputRefComponentFactor(component.ComponentFaktor);
                        }
                        else
                        {
                            VdiEntryBase.VdiError = "!!";
                        }
                            // The row is added whether or not the lookup succeeded, so a missing
                            // reference shows up in the list as a "!!" row instead of being
                            // dropped.
                            vdi05BWLists.Add(VdiEntryBase);

                        // LVB
                        if (IncludeLvb != FunctionListLvb.none && !string.IsNullOrWhiteSpace(datapoint.DatapointLvb))
                        {
                            ExcelVdi05BWList VdiEntryLvb = new ExcelVdi05BWList();
                            VdiEntryLvb.InputRefComponent(component);
                            VdiEntryLvb.InputRefDatapointLvb(datapoint);
                            // The reference name is a prefix plus DatapointLvb: for example,
                            // hardware with DatapointLvb "X" looks up "LVB - Hardware - X". An
                            // IncludeLvb value other than hardware or software leaves this null,
                            // so the row gets "!!".
                            Functionlist05BWReference? functionlistReferenceLvb = null;  
                            if (IncludeLvb == FunctionListLvb.hardware)
                                functionlistReferenceLvb = G_CacheResources.G.xItemResourceVdi.reference05BW.FirstOrDefault(x => x.Name == "LVB - Hardware - " + datapoint.DatapointLvb);
                            else if (IncludeLvb == FunctionListLvb.software)
                                functionlistReferenceLvb = G_CacheResources.G.xItemResourceVdi.reference05BW.FirstOrDefault(x => x.Name == "LVB - Software - " + datapoint.DatapointLvb);
                            
                            // Unlike the base row, no InputRefDatapointVdi call is made here; the
                            // LVB row's datapoint data comes from InputRefDatapointLvb above.
                            if (functionlistReferenceLvb != null)
                            {
                                VdiEntryLvb.InputFunctionlistReference(functionlistReferenceLvb);
                                VdiEntryLvb.InputRefComponentFactor(component.ComponentFaktor);
                            }
                            else
                            {
                                VdiEntryLvb.VdiError = "!!";
                            }
                            vdi05BWLists.Add(VdiEntryLvb);
                        }
                    }
                }
                else if (Configuration == "Component" || Configuration == "System" || Configuration == "Asp")
                {
                    // Create Datalist
                    List<ExcelVdi05BWList> datalist = new List<ExcelVdi05BWList>();

                    // A component without datapoints contributes no row in these modes, and
                    // datalist holds at most one row per component.
                    if (component.ComponentDatapoints.Count > 0)
                    {
                        foreach (var datapoint in component.ComponentDatapoints)
                        {

                            //Base System
                            ExcelVdi05BWList? entry = datalist.FirstOrDefault();
                            if (entry != null) {
                                ExcelVdi05BWList VdiEntryBase = new ExcelVdi05BWList();
                                VdiEntryBase.InputRefComponent(component);
                                Functionlist05BWReference? functionlistReferenceBase =  G_CacheResources.G.xItemResourceVdi.reference05BW.FirstOrDefault(x => x.Name == datapoint.DatapointVdi);
                                if (functionlistReferenceBase != null) {
                                    VdiEntryBase.InputFunctionlistReference(functionlistReferenceBase);
                                    VdiEntryBase.InputRefDatapointVdi(datapoint);
                                    VdiEntryBase.InputRefComponentFactor(component.ComponentFaktor);
                                    // The temporary row gets the same component, reference and
                                    // factor inputs as a detail row. Only what MergeLists takes
                                    // over from it reaches the output, and the temporary object
                                    // itself is discarded.
                                    entry.MergeLists(VdiEntryBase);
                                }
                                else
                                {
                                    // A missing reference for a later datapoint marks the whole
                                    // component row with "!!" and merges nothing from that
                                    // datapoint, even if earlier datapoints matched.
                                    entry.VdiError = "!!";
                                }
                            }
                            else
                            {
                                // No InputRefDatapoint call is made for the first datapoint
                                // either. Merged rows therefore carry component and VDI reference
                                // data, but not the fields InputRefDatapoint fills in detail mode.
                                ExcelVdi05BWList VdiEntryBase = new ExcelVdi05BWList();
                                VdiEntryBase.InputRefComponent(component);
                                Functionlist05BWReference? functionlistReferenceBase =  G_CacheResources.G.xItemResourceVdi.reference05BW.FirstOrDefault(x => x.Name == datapoint.DatapointVdi);
                                if (functionlistReferenceBase != null) {
                                    VdiEntryBase.InputFunctionlistReference(functionlistReferenceBase);
                                    VdiEntryBase.InputRefDatapointVdi(datapoint);
                                    VdiEntryBase.InputRefComponentFactor(component.ComponentFaktor);
                                }
                                else
                                {
                                 // The first row is still added when the lookup fails, so later
                                 // datapoints have a row to merge into.
                                 VdiEntryBase.VdiError = "!!";
                                }
                                datalist.Add(VdiEntryBase);
                            }

                            // LVB
                            if (IncludeLvb != FunctionListLvb.none && !string.IsNullOrWhiteSpace(datapoint.DatapointLvb)) {
                                // The base step just above always leaves one row in datalist, so
                                // entryLvb is found here. LVB data is merged into that same
                                // component row rather than added as a row of its own.
                                ExcelVdi05BWList? entryLvb = datalist.FirstOrDefault();
                                if (entryLvb != null) {
                                    ExcelVdi05BWList VdiEntryLvb = new ExcelVdi05BWList();
                                    VdiEntryLvb.InputRefComponent(component);
                                    Functionlist05BWReference? functionlistReferenceLvb = null;  
                                    if (IncludeLvb == FunctionListLvb.hardware)
                                        functionlistReferenceLvb = G_CacheResources.G.xItemResourceVdi.reference05BW.FirstOrDefault(x => x.Name == "LVB - Hardware - " + datapoint.DatapointLvb);
                                    else if (IncludeLvb == FunctionListLvb.software)
                                        functionlistReferenceLvb = G_CacheResources.G.xItemResourceVdi.reference05BW.FirstOrDefault(x => x.Name == "LVB - Software - " + datapoint.DatapointLvb);
                                
                                    if (functionlistReferenceLvb != null)
                                    {
                                        VdiEntryLvb.InputFunctionlistReference(functionlistReferenceLvb);
                                        VdiEntryLvb.InputRefComponentFactor(component.ComponentFaktor);
                                        entryLvb.MergeLists(VdiEntryLvb);
                                    }
                                    else
                                    {
                                        // As with the base part, an unmatched LVB name flags the
                                        // shared component row instead of creating a separate
                                        // error row.
                                        entryLvb.VdiError = "!!";
                                    }
                                }
                            }
                        }
                        // Add Datalist to List
                        vdi05BWLists.AddRange(datalist);
                    }
                }    
            }

            // Counter and List of Unique System und ASP
            List<string> listOfAsp = new List<string>();
            // Both key lists keep first-seen order and hold each key once, and that order decides
            // the order of groups and of counter numbers below. Because of the Contains check,
            // this step is quadratic in the number of rows.
            List<string> listOfSystem = new List<string>();

            foreach (var dp in vdi05BWLists) {
                if (!listOfAsp.Contains(dp.AspGeneratedKey)) {
                    listOfAsp.Add(dp.AspGeneratedKey);
                }
                if (!listOfSystem.Contains(dp.SystemGeneratedKey)) {
                    listOfSystem.Add(dp.SystemGeneratedKey);
                }
            }

            // Create Return Lists (Base system) --------------------------------------------------
            List<ExcelVdi05BWList> vdi05BWListsReturn = new List<ExcelVdi05BWList>();
            // Detail and component modes regroup rows by SystemGeneratedKey. Rows with the same
            // key become contiguous, groups follow the order in which their key first appeared,
            // and rows keep their relative order within a key.
            if (Configuration == "Datapoint" || Configuration == "Component" || Configuration == "")
            {
                // The counter is not reset per group. For example, system A with two rows and
                // system B with three gives A's rows 1 and 2 and B's rows 3, 4 and 5.
                int counter = 1;
                foreach (var system in listOfSystem)
                {
                    ExcelVdi05BWList listReturn = new ExcelVdi05BWList();
                    listReturn.SubList.AddRange(vdi05BWLists.Where(x => x.SystemGeneratedKey == system).ToList());
                    foreach (var entry in listReturn.SubList) {
                        entry.VdiCounter = counter.ToString();
                        counter++;
                    }
                    // SubList[0] always exists, because each key in listOfSystem was taken from at
                    // least one row. These header fields are never returned, since only SubList
                    // entries reach the final list.
                    listReturn.AspGeneratedKey = listReturn.SubList[0].AspGeneratedKey;
                    listReturn.AspGeneratedLabel = listReturn.SubList[0].AspGeneratedLabel;
                    listReturn.SystemGeneratedKey = listReturn.SubList[0].SystemGeneratedKey;
                    listReturn.SystemGeneratedLabel = listReturn.SubList[0].SystemGeneratedLabel;
                    vdi05BWListsReturn.Add(listReturn);
                }
            }
            else if (Configuration == "System")
            {
                // Create Return Lists (By System)
                ExcelVdi05BWList listReturn = new ExcelVdi05BWList();
                // Here the counter numbers systems, not rows: the first system's merged row gets
                // "1", the second "2", and so on.
                int counter = 1;
                foreach (var system in listOfSystem)
                {
                    List<ExcelVdi05BWList> tmpList = new List<ExcelVdi05BWList>();
                    tmpList.AddRange(vdi05BWLists.Where(x => x.SystemGeneratedKey == system).ToList());

                    // All rows of one system are folded into one mergeList. The key and label
                    // assignments repeat for every row, so the label fields end up taken from the
                    // last row of that system.
                    ExcelVdi05BWList mergeList = new ExcelVdi05BWList();
                    foreach (var t in tmpList)
                    {
                        mergeList.MergeLists(t);
                        mergeList.AspGeneratedKey = t.AspGeneratedKey;
                        mergeList.AspGeneratedLabel = t.AspGeneratedLabel;
                        mergeList.SystemGeneratedKey = t.SystemGeneratedKey;
                        mergeList.SystemGeneratedLabel = t.SystemGeneratedLabel;
                        mergeList.VdiName = t.SystemGeneratedKey;
                        mergeList.VdiDescription = t.SystemGeneratedLabel;
                        mergeList.VdiNote = "";
                        mergeList.VdiCounter = counter.ToString();

                        // These header values are set inside the loop but never change. They only
                        // land on listReturn, which is not itself part of the output.
                        listReturn.SystemGeneratedKey = "System";
                        listReturn.SystemGeneratedLabel = "";
                        listReturn.AspGeneratedKey = "System";
                        listReturn.AspGeneratedLabel = "";
                    }

                    counter++;

                    listReturn.SubList.Add(mergeList);
                }

                // Create Empty-Rows
                ExcelVdi05BWList row = new ExcelVdi05BWList();
                foreach (var c in listReturn.SubList) {
                    row.MergeLists(c);
                    row.VdiName = "======";
                    row.VdiDescription = "======";
                    row.VdiNote = "";
                    // A new MarkReference is created on each pass and only the last assignment
                    // stays. It gives the row a black stroke and transparent fill in both the
                    // Excel and display brushes.
                    MarkReference mark = new MarkReference
                    {
                        Decoration = DecorationCustom.None,
                        ExcelStroke = Brushes.Black,
                        ExcelFill = Brushes.Transparent,
                        Stroke = Brushes.Black,
                        Fill = Brushes.Transparent,
                    };
                    row.Mark = mark;
                }
                // Return List
                listReturn.SubList.Add(row);
                // vdi05BWListsReturn holds only this one header, so the flattened result is the
                // per-system rows followed by the "======" row.
                vdi05BWListsReturn.Add(listReturn);
            }
            else if (Configuration == "Asp")
            {
                // Create Return Lists (By Asp)
                ExcelVdi05BWList listReturn = new ExcelVdi05BWList();
                // This uses the same scheme as System mode but groups by AspGeneratedKey: one
                // merged row per ASP, numbered from 1 in first-seen order.
                int counter = 1;
                foreach (var asp in listOfAsp)
                {
                    List<ExcelVdi05BWList> tmpList = new List<ExcelVdi05BWList>();
                    tmpList.AddRange(vdi05BWLists.Where(x => x.AspGeneratedKey == asp).ToList());

                    ExcelVdi05BWList mergeList = new ExcelVdi05BWList();
                    foreach (var t in tmpList)
                    {
                        mergeList.MergeLists(t);
                        mergeList.AspGeneratedKey = t.AspGeneratedKey;
                        mergeList.AspGeneratedLabel = t.AspGeneratedLabel;
                        // The system fields are overwritten with the ASP key and label, so the
                        // merged row carries the ASP grouping in both its ASP and system fields.
                        mergeList.SystemGeneratedKey = t.AspGeneratedKey;
                        mergeList.SystemGeneratedLabel = t.AspGeneratedLabel;
                        mergeList.VdiName = t.AspGeneratedKey;
                        mergeList.VdiDescription = t.AspGeneratedLabel;
                        mergeList.VdiNote = "";
                        mergeList.VdiCounter = counter.ToString();

                        // The header uses "Project" where System mode uses "System", and it too is
                        // left out of the flattened result.
                        listReturn.SystemGeneratedKey = "Project";
                        listReturn.SystemGeneratedLabel = "";
                        listReturn.AspGeneratedKey = "Project";
                        listReturn.AspGeneratedLabel = "";
                    }

                    counter++;

                    listReturn.SubList.Add(mergeList);
                }

                // Create Empty-Rows
                ExcelVdi05BWList row = new ExcelVdi05BWList();
                foreach (var c in listReturn.SubList) {
                    row.MergeLists(c);
                    row.VdiName = "======";
                    row.VdiDescription = "======";
                    row.VdiNote = "";
                    MarkReference mark = new MarkReference {
                        Decoration = DecorationCustom.None,
                        ExcelStroke = Brushes.Black,
                        ExcelFill = Brushes.Transparent,
                        Stroke = Brushes.Black,
                        Fill = Brushes.Transparent,
                    };
                    row.Mark = mark;
                }
                // Return List
                listReturn.SubList.Add(row);
                vdi05BWListsReturn.Add(listReturn);
            }

            
            List<ExcelVdi05BWList> vdi05BWListsReturnFinal = new List<ExcelVdi05BWList>();
            // Only the SubList entries are taken and the group header objects are dropped. Detail
            // and component modes thus return their rows regrouped by system, while System and Asp
            // modes return merged rows plus the closing row.
            foreach (var vv in vdi05BWListsReturn) {
                foreach (var vvv in vv.SubList) {
                    vdi05BWListsReturnFinal.Add(vvv);
                }
            }

            // Return Statment -----------------------------------------------------------
            return vdi05BWListsReturnFinal;
        }
    }
}
