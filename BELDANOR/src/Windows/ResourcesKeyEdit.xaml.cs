/*
 * Lets the user build ordered lists of part names, such as key and label patterns, for the asp,
 * system, component, datapoint, wire, interface, modul and loop lists. The user drags parts from
 * two palettes into the target lists, reorders them there, and discards them on two delete lists.
 * Stored settings arrive as SqlItem10 rows, where X00 names a target list and X01 holds its part
 * names joined by ", ". Load rebuilds the lists from those rows when the window opens, and Save
 * rewrites the same list object when the window closes, so the caller sees the edits afterwards.
 * Preset buttons refill the lists with fixed sequences, and the IDropTarget members decide how
 * each drop moves, copies or discards parts.
 */
using BELDANOR.DragDrop;
using BELDANOR.DragDrop.Utilities;
using BELDANOR.References;
using BELDANOR.Sql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Windows
{
    public partial class ResourcesKeyEdit : ChromelessWindow, IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Palette of every part name offered for the non-loop lists, each tagged with the same
        /// group string that DetermineIconType derives from that name. Drop never removes items
        /// from this collection, so dragging from it leaves the palette intact. Save does not store
        /// it.
        /// </summary>
        public ObservableCollection<KeyPartReference> KeyTemplates { get; set; }
        /// <summary>
        /// Drop target for discarding parts from the key lists. Drop clears it, together with
        /// LoopDeletes, at the end of every drop, so it is empty between drags.
        /// </summary>
        public ObservableCollection<KeyPartReference> KeyDeletes { get; set; }
        /// <summary>
        /// Smaller palette for the loop lists. It holds the system-group names without the two Cpu
        /// entries, the three loop names, and the first eighteen char names of KeyTemplates. Like
        /// KeyTemplates, Drop never takes items out of it and Save does not store it.
        /// </summary>
        public ObservableCollection<KeyPartReference> LoopTemplates { get; set; }
        /// <summary>
        /// Discard target for the loop lists, emptied at the end of every Drop just like
        /// KeyDeletes.
        /// </summary>
        public ObservableCollection<KeyPartReference> LoopDeletes { get; set; }
        /// <summary>
        /// The editable target lists from here through LoopPinKey are the ones Save stores, each
        /// under a type string equal to its property name. Load may replace any of them with a new
        /// instance rather than refilling the existing one.
        /// </summary>
        public ObservableCollection<KeyPartReference> AspKey { get; set; }
        public ObservableCollection<KeyPartReference> AspLabel { get; set; }
        public ObservableCollection<KeyPartReference> AspKeyPage { get; set; }
        public ObservableCollection<KeyPartReference> SystemKey { get; set; }
        public ObservableCollection<KeyPartReference> SystemLabel { get; set; }
        public ObservableCollection<KeyPartReference> SystemKeyPage { get; set; }
        public ObservableCollection<KeyPartReference> SystemLabelPage { get; set; }
        public ObservableCollection<KeyPartReference> ComponentKey { get; set; }
        public ObservableCollection<KeyPartReference> ComponentLabel { get; set; }
        public ObservableCollection<KeyPartReference> ComponentKeySymbol { get; set; }
        /// <summary>
        /// Saved, loaded and cleared like the others, but no preset button adds parts to it, so it
        /// only ever holds what the user drops into it.
        /// </summary>
        public ObservableCollection<KeyPartReference> ComponentLabelSymbol { get; set; }
        public ObservableCollection<KeyPartReference> ComponentKeyDock { get; set; }
        public ObservableCollection<KeyPartReference> DatapointKey { get; set; }
        public ObservableCollection<KeyPartReference> DatapointLabel { get; set; }
        public ObservableCollection<KeyPartReference> DatapointKeyDock { get; set; }
        public ObservableCollection<KeyPartReference> WireKey { get; set; }
        /// <summary>
        /// Same as ComponentLabelSymbol: every preset clears it and none fills it.
        /// </summary>
        public ObservableCollection<KeyPartReference> InterfaceKey { get; set; }
        public ObservableCollection<KeyPartReference> ModulKey { get; set; }
        /// <summary>
        /// The five loop lists are cleared and filled only by the Loop_ buttons. Clear_Click and
        /// the three preset buttons leave them as they are.
        /// </summary>
        public ObservableCollection<KeyPartReference> LoopModulKey { get; set; }
        public ObservableCollection<KeyPartReference> LoopDeviceKey { get; set; }
        public ObservableCollection<KeyPartReference> LoopComponentKey { get; set; }
        public ObservableCollection<KeyPartReference> LoopCableKey { get; set; }
        public ObservableCollection<KeyPartReference> LoopPinKey { get; set; }
        /// <summary>
        /// Same List object the caller passed in. Load reads the stored rows from it, and Save
        /// clears and refills it in place, which is how the edited patterns reach the caller after
        /// the window has closed.
        /// </summary>
        public List<SqlItem10> shareSqlItems { get; set; }
        public ResourcesKeyEdit(ref List<SqlItem10> sqlItems)
        {
            // Keeps a reference, not a copy, so the rows read now are the ones overwritten on
            // close.
            shareSqlItems = sqlItems;
            // Creates all 27 collections and fills both palettes. Any list without a stored row
            // keeps the empty collection created here.
            Initialize();
            InitializeComponent();
            // Must follow Initialize: it only swaps in collections for rows it recognises, and
            // every other list stays as Initialize made it.
            Load();
            // Clears any application-wide cursor override so the normal cursor shows while this
            // window is open.
            Mouse.OverrideCursor = null;
            // Assigned last because the list properties raise no change notification. If
            // DataContext were set before Load, the bindings would have read the empty collections
            // that Load then replaced.
            DataContext = this;
        }
        /// <summary>
        /// Every way of closing the window passes through here, including Escape through
        /// ChromelessWindow_KeyDown, so edits are always written back. The close is never
        /// cancelled.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        { 
            Save(); 
        }
        /// <summary>
        /// Escape closes the window, which raises Closing and therefore saves. Other keys are
        /// ignored here.
        /// </summary>
        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close(); 
            }
        }
        /// <summary>
        /// Builds the empty collections and the two palettes. Each palette entry pairs a part name
        /// with a group string, and the order of the Add calls is the order in which the palettes
        /// list them.
        /// </summary>
        private void Initialize()
        {
            KeyTemplates = new ObservableCollection<KeyPartReference>();
            KeyDeletes = new ObservableCollection<KeyPartReference>();
            LoopTemplates = new ObservableCollection<KeyPartReference>();
            LoopDeletes = new ObservableCollection<KeyPartReference>();
            AspKey = new ObservableCollection<KeyPartReference>();
            AspLabel = new ObservableCollection<KeyPartReference>();
            AspKeyPage = new ObservableCollection<KeyPartReference>();
            SystemKey = new ObservableCollection<KeyPartReference>();
            SystemLabel = new ObservableCollection<KeyPartReference>();
            SystemKeyPage = new ObservableCollection<KeyPartReference>();
            SystemLabelPage = new ObservableCollection<KeyPartReference>();
            ComponentKey = new ObservableCollection<KeyPartReference>();
            ComponentLabel = new ObservableCollection<KeyPartReference>();
            ComponentKeySymbol = new ObservableCollection<KeyPartReference>();
            ComponentLabelSymbol = new ObservableCollection<KeyPartReference>();
            ComponentKeyDock = new ObservableCollection<KeyPartReference>();
            DatapointKey = new ObservableCollection<KeyPartReference>();
            DatapointLabel = new ObservableCollection<KeyPartReference>();
            DatapointKeyDock = new ObservableCollection<KeyPartReference>();
            WireKey = new ObservableCollection<KeyPartReference>();
            InterfaceKey = new ObservableCollection<KeyPartReference>();
            ModulKey = new ObservableCollection<KeyPartReference>();
            LoopModulKey = new ObservableCollection<KeyPartReference>();
            LoopDeviceKey = new ObservableCollection<KeyPartReference>();
            LoopComponentKey = new ObservableCollection<KeyPartReference>();
            LoopCableKey = new ObservableCollection<KeyPartReference>();
            LoopPinKey = new ObservableCollection<KeyPartReference>();
            // Key palette grouped by prefix: asp, system, component, datapoint, wire and interface
            // names, then the char entries.
            KeyTemplates.Add(new KeyPartReference("AspKey", "asp"));
            KeyTemplates.Add(new KeyPartReference("AspDescription", "asp"));
            KeyTemplates.Add(new KeyPartReference("AspName", "asp"));
            KeyTemplates.Add(new KeyPartReference("PropertyKey", "asp"));
            KeyTemplates.Add(new KeyPartReference("PropertyDescription", "asp"));
            KeyTemplates.Add(new KeyPartReference("BuildingKey", "asp"));
            KeyTemplates.Add(new KeyPartReference("BuildingDescription", "asp"));
            KeyTemplates.Add(new KeyPartReference("LocationKey", "asp"));
            KeyTemplates.Add(new KeyPartReference("LocationDescription", "asp"));
            KeyTemplates.Add(new KeyPartReference("CpuKey", "system"));
            KeyTemplates.Add(new KeyPartReference("CpuDescription", "system"));
            KeyTemplates.Add(new KeyPartReference("SystemKey", "system"));
            KeyTemplates.Add(new KeyPartReference("SystemDescription", "system"));
            KeyTemplates.Add(new KeyPartReference("SystemName", "system"));
            KeyTemplates.Add(new KeyPartReference("SystemMacro", "system"));
            KeyTemplates.Add(new KeyPartReference("InstallationKey", "system"));
            KeyTemplates.Add(new KeyPartReference("InstallationDescription", "system"));
            KeyTemplates.Add(new KeyPartReference("TradeKey", "system"));
            KeyTemplates.Add(new KeyPartReference("TradeDescription", "system"));
            KeyTemplates.Add(new KeyPartReference("TypeKey", "system"));
            KeyTemplates.Add(new KeyPartReference("TypeDescription", "system"));
            KeyTemplates.Add(new KeyPartReference("FunctionGroup", "system"));
            KeyTemplates.Add(new KeyPartReference("ComponentKey", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentCounter", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentUnique", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentType", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentFunction", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentInstallation", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentTechnical", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentLevel", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentRoom", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentSegment", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentEngraved", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentGroupKey", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentGroupName", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentMediumKey", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentMediumName", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentSymbol", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentMacro", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentFx1", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentFx2", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentFx3", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentFx4", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentFx5", "component"));
            KeyTemplates.Add(new KeyPartReference("ComponentModulCpu", "component"));
            KeyTemplates.Add(new KeyPartReference("DatapointProtocol", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointKey", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointCounter", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointUnique", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointType", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointSignal", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointScale", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointUnit", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointLvb", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointExtra", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFunction", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFunctionS", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFunctionL", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointAmev", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointAmevComment", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointVdi", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointVdiComment", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointNote", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointComment", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointOption", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFx1", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFx2", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFx3", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFx4", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("DatapointFx5", "datapoint"));
            KeyTemplates.Add(new KeyPartReference("WireKey", "wire"));
            KeyTemplates.Add(new KeyPartReference("WireCounter", "wire"));
            KeyTemplates.Add(new KeyPartReference("WireFunction", "wire"));
            KeyTemplates.Add(new KeyPartReference("WireTrade", "wire"));
            KeyTemplates.Add(new KeyPartReference("WireType", "wire"));
            KeyTemplates.Add(new KeyPartReference("WireGauge", "wire"));
            KeyTemplates.Add(new KeyPartReference("WireNote", "wire"));
            KeyTemplates.Add(new KeyPartReference("WireComment", "wire"));
            KeyTemplates.Add(new KeyPartReference("InterfaceKey", "interface"));
            KeyTemplates.Add(new KeyPartReference("InterfaceCounter", "interface"));
            KeyTemplates.Add(new KeyPartReference("InterfaceType", "interface"));
            KeyTemplates.Add(new KeyPartReference("InterfaceProtocol", "interface"));
            KeyTemplates.Add(new KeyPartReference("InterfaceAlias", "interface"));
            KeyTemplates.Add(new KeyPartReference("InterfaceNote", "interface"));
            KeyTemplates.Add(new KeyPartReference("InterfaceComment", "interface"));
            // Char entries are the parts the presets place between other parts, for example
            // CharLine, CharUnderline and CharSpace.
            KeyTemplates.Add(new KeyPartReference("CharLine", "char"));
            KeyTemplates.Add(new KeyPartReference("CharUnderline", "char"));
            KeyTemplates.Add(new KeyPartReference("CharSlash", "char"));
            KeyTemplates.Add(new KeyPartReference("CharPrecent", "char"));
            KeyTemplates.Add(new KeyPartReference("CharSpace", "char"));
            KeyTemplates.Add(new KeyPartReference("CharPipe", "char"));
            KeyTemplates.Add(new KeyPartReference("CharEqual", "char"));
            KeyTemplates.Add(new KeyPartReference("CharPlus", "char"));
            KeyTemplates.Add(new KeyPartReference("CharHastag", "char"));
            KeyTemplates.Add(new KeyPartReference("CharStar", "char"));
            KeyTemplates.Add(new KeyPartReference("CharAnd", "char"));
            KeyTemplates.Add(new KeyPartReference("CharPoint", "char"));
            KeyTemplates.Add(new KeyPartReference("CharWave", "char"));
            KeyTemplates.Add(new KeyPartReference("CharSingleQuote", "char"));
            KeyTemplates.Add(new KeyPartReference("CharColon", "char"));
            KeyTemplates.Add(new KeyPartReference("CharDegree", "char"));
            KeyTemplates.Add(new KeyPartReference("CharMoreThan", "char"));
            KeyTemplates.Add(new KeyPartReference("CharLessThan", "char"));
            KeyTemplates.Add(new KeyPartReference("CharRoundBracketOpen", "char"));
            KeyTemplates.Add(new KeyPartReference("CharRoundBracketClose", "char"));
            KeyTemplates.Add(new KeyPartReference("CharSquareBracketOpen", "char"));
            KeyTemplates.Add(new KeyPartReference("CharSquareBracketClose", "char"));
            KeyTemplates.Add(new KeyPartReference("CharCurlyBracketOpen", "char"));
            KeyTemplates.Add(new KeyPartReference("CharCurlyBracketClose", "char"));
            // Loop palette: the system names without the Cpu pair, then the loop names, then the
            // same first eighteen char entries as the key palette, leaving out the bracket
            // entries.
            LoopTemplates.Add(new KeyPartReference("SystemKey", "system"));
            LoopTemplates.Add(new KeyPartReference("SystemDescription", "system"));
            LoopTemplates.Add(new KeyPartReference("SystemName", "system"));
            LoopTemplates.Add(new KeyPartReference("SystemMacro", "system"));
            LoopTemplates.Add(new KeyPartReference("InstallationKey", "system"));
            LoopTemplates.Add(new KeyPartReference("InstallationDescription", "system"));
            LoopTemplates.Add(new KeyPartReference("TradeKey", "system"));
            LoopTemplates.Add(new KeyPartReference("TradeDescription", "system"));
            LoopTemplates.Add(new KeyPartReference("TypeKey", "system"));
            LoopTemplates.Add(new KeyPartReference("TypeDescription", "system"));
            LoopTemplates.Add(new KeyPartReference("FunctionGroup", "system"));
            LoopTemplates.Add(new KeyPartReference("LoopKey", "loop"));
            LoopTemplates.Add(new KeyPartReference("LoopCounter", "loop"));
            LoopTemplates.Add(new KeyPartReference("LoopSymbol", "loop"));
            LoopTemplates.Add(new KeyPartReference("CharLine", "char"));
            LoopTemplates.Add(new KeyPartReference("CharUnderline", "char"));
            LoopTemplates.Add(new KeyPartReference("CharSlash", "char"));
            LoopTemplates.Add(new KeyPartReference("CharPrecent", "char"));
            LoopTemplates.Add(new KeyPartReference("CharSpace", "char"));
            LoopTemplates.Add(new KeyPartReference("CharPipe", "char"));
            LoopTemplates.Add(new KeyPartReference("CharEqual", "char"));
            LoopTemplates.Add(new KeyPartReference("CharPlus", "char"));
            LoopTemplates.Add(new KeyPartReference("CharHastag", "char"));
            LoopTemplates.Add(new KeyPartReference("CharStar", "char"));
            LoopTemplates.Add(new KeyPartReference("CharAnd", "char"));
            LoopTemplates.Add(new KeyPartReference("CharPoint", "char"));
            LoopTemplates.Add(new KeyPartReference("CharWave", "char"));
            LoopTemplates.Add(new KeyPartReference("CharSingleQuote", "char"));
            LoopTemplates.Add(new KeyPartReference("CharColon", "char"));
            LoopTemplates.Add(new KeyPartReference("CharDegree", "char"));
            LoopTemplates.Add(new KeyPartReference("CharMoreThan", "char"));
            LoopTemplates.Add(new KeyPartReference("CharLessThan", "char"));
        }
        /// <summary>
        /// Rewrites the shared list from scratch. Every earlier row is dropped, including any whose
        /// X00 Load did not recognise, and exactly 23 rows are added, one per editable list, in a
        /// fixed order. An empty list still produces a row with an empty X01, so reopening restores
        /// that list as empty rather than keeping an older value.
        /// </summary>
        private void Save()
        {
            // Clearing before adding means repeated saves never pile up duplicate rows.
            shareSqlItems.Clear();
            // Each type string must match the corresponding case in Load exactly. If one is
            // renamed without the other, that list comes back empty on the next load.
            AddSqlValues(AspKey, "AspKey", shareSqlItems);
            AddSqlValues(AspLabel, "AspLabel", shareSqlItems);
            AddSqlValues(AspKeyPage, "AspKeyPage", shareSqlItems);
            AddSqlValues(SystemKey, "SystemKey", shareSqlItems);
            AddSqlValues(SystemLabel, "SystemLabel", shareSqlItems);
            AddSqlValues(SystemKeyPage, "SystemKeyPage", shareSqlItems);
            AddSqlValues(SystemLabelPage, "SystemLabelPage", shareSqlItems);
            AddSqlValues(ComponentKey, "ComponentKey", shareSqlItems);
            AddSqlValues(ComponentLabel, "ComponentLabel", shareSqlItems);
            AddSqlValues(ComponentKeySymbol, "ComponentKeySymbol", shareSqlItems);
            AddSqlValues(ComponentLabelSymbol, "ComponentLabelSymbol", shareSqlItems);
            AddSqlValues(ComponentKeyDock, "ComponentKeyDock", shareSqlItems);
            AddSqlValues(DatapointKey, "DatapointKey", shareSqlItems);
            AddSqlValues(DatapointLabel, "DatapointLabel", shareSqlItems);
            AddSqlValues(DatapointKeyDock, "DatapointKeyDock", shareSqlItems);
            AddSqlValues(WireKey, "WireKey", shareSqlItems);
            AddSqlValues(InterfaceKey, "InterfaceKey", shareSqlItems);
            AddSqlValues(ModulKey, "ModulKey", shareSqlItems);
            AddSqlValues(LoopModulKey, "LoopModulKey", shareSqlItems);
            AddSqlValues(LoopDeviceKey, "LoopDeviceKey", shareSqlItems);
            AddSqlValues(LoopComponentKey, "LoopComponentKey", shareSqlItems);
            AddSqlValues(LoopCableKey, "LoopCableKey", shareSqlItems);
            AddSqlValues(LoopPinKey, "LoopPinKey", shareSqlItems);
        }
        /// <summary>
        /// Turns one list into a single row: X00 is the type string and X01 is the part names
        /// joined with ", ". For example, a SystemKey list holding AspKey, CharLine and SystemKey
        /// gives X00 = "SystemKey" and X01 = "AspKey, CharLine, SystemKey". Only Name is stored;
        /// the group string is rebuilt from the name on load. Part names must not contain ", ",
        /// since that sequence separates them when read back.
        /// </summary>
        private void AddSqlValues(ObservableCollection<KeyPartReference> sourceList, string type, List<SqlItem10> targetList)
        {
            var item = new SqlItem10();
            item.X00 = type;
            // An empty list joins to an empty string, which RestoreTemplates later reads back as
            // an empty list.
            item.X01 = string.Join(", ", sourceList.Select(item => item.Name));
            targetList.Add(item);
        }
        /// <summary>
        /// Walks the stored rows in order and swaps in a freshly built collection for each
        /// recognised X00. Unknown X00 values are skipped, and when two rows share an X00 the later
        /// one wins. Lists with no row keep the empty collection from Initialize, and the palettes
        /// and delete lists are never restored.
        /// </summary>
        private void Load()
        {
            foreach (var item in shareSqlItems)
            {
                // Matching is exact and case-sensitive, as with any C# string switch.
                switch (item.X00)
                {
                    case "AspKey": 
                        // Assigns a new collection instead of filling the existing one. This only
                        // reaches the bindings because Load runs before DataContext is set.
                        AspKey = RestoreTemplates(item.X01);
                        break;
                    case "AspLabel":
                        AspLabel = RestoreTemplates(item.X01);
                        break;
                    case "AspKeyPage":
                        AspKeyPage = RestoreTemplates(item.X01);
                        break;
                    case "SystemKey":
                        SystemKey = RestoreTemplates(item.X01);
                        break;
                    case "SystemLabel":
                        SystemLabel = RestoreTemplates(item.X01);
                        break;
                    case "SystemKeyPage":
                        SystemKeyPage = RestoreTemplates(item.X01);
                        break;
                    case "SystemLabelPage":
                        SystemLabelPage = RestoreTemplates(item.X01);
                        break;
                    case "ComponentKey":
                        ComponentKey = RestoreTemplates(item.X01);
                        break;
                    case "ComponentLabel":
                        ComponentLabel = RestoreTemplates(item.X01);
                        break;
                    case "ComponentKeySymbol":
                        ComponentKeySymbol = RestoreTemplates(item.X01);
                        break;
                    case "ComponentLabelSymbol":
                        ComponentLabelSymbol = RestoreTemplates(item.X01);
                        break;
                    case "ComponentKeyDock":
                        ComponentKeyDock = RestoreTemplates(item.X01);
                        break;
                    case "DatapointKey":
                        DatapointKey = RestoreTemplates(item.X01);
                        break;
                    case "DatapointLabel":
                        DatapointLabel = RestoreTemplates(item.X01);
                        break;
                    case "DatapointKeyDock":
                        DatapointKeyDock = RestoreTemplates(item.X01);
                        break;
                    case "WireKey":
                        WireKey = RestoreTemplates(item.X01);
                        break;
                    case "InterfaceKey":
                        InterfaceKey = RestoreTemplates(item.X01);
                        break;
                    case "ModulKey":
                        ModulKey = RestoreTemplates(item.X01);
                        break;
                    case "LoopModulKey":
                        LoopModulKey = RestoreTemplates(item.X01);
                        break;
                    case "LoopDeviceKey":
                        LoopDeviceKey = RestoreTemplates(item.X01);
                        break;
                    case "LoopComponentKey":
                        LoopComponentKey = RestoreTemplates(item.X01);
                        break;
                    case "LoopCableKey":
                        LoopCableKey = RestoreTemplates(item.X01);
                        break;
                    case "LoopPinKey":
                        LoopPinKey = RestoreTemplates(item.X01);
                        break;
                }
            }
        }
        /// <summary>
        /// Turns a stored X01 string back into parts. It splits on ", ", drops empty pieces, and
        /// gives each name the group that DetermineIconType derives from its prefix. For "TradeKey,
        /// CharUnderline, SystemDescription" it yields three parts typed system, char and system.
        /// The group a preset button passed is not stored, so SystemDescription, which
        /// TemplateAmev_Click tags "asp", comes back typed system.
        /// </summary>
        private ObservableCollection<KeyPartReference> RestoreTemplates(string savedNames)
        {
            // RemoveEmptyEntries also drops the empty piece between two consecutive separators, so
            // "A, , B" gives just A and B.
            var names = savedNames.Split(new[] { ", " }, System.StringSplitOptions.RemoveEmptyEntries);
            var result = new ObservableCollection<KeyPartReference>();
            foreach (var name in names)
            {
                var type = DetermineIconType(name); 
                result.Add(new KeyPartReference(name, type));
            }
            return result;
        }
        /// <summary>
        /// Maps a part name to its group by prefix. The prefixes are tested from top to bottom, the
        /// first match returns, and "asp" is the result for any name that matches none of them.
        /// Examples: FunctionGroup matches "Function" and gives system; ComponentFunction does not
        /// start with "Function" and reaches "Component", giving component; LoopCounter gives loop.
        /// </summary>
        private string DetermineIconType(string name)
        {
            // Asp 
            if (name.StartsWith("Asp")) { return "asp"; }
            // Property, Building and Location names belong to the asp group as well.
            if (name.StartsWith("Property")) { return "asp"; }
            if (name.StartsWith("Building")) { return "asp"; }
            if (name.StartsWith("Location")) { return "asp"; }
            // System
            if (name.StartsWith("Cpu")) { return "system"; }
            // System, Installation, Trade, Type and Function prefixes also map to system, which
            // covers SystemMacro, TypeKey and FunctionGroup.
            if (name.StartsWith("System")) { return "system"; }
            if (name.StartsWith("Installation")) { return "system"; }
            if (name.StartsWith("Trade")) { return "system"; }
            if (name.StartsWith("Type")) { return "system"; }
            if (name.StartsWith("Function")) { return "system"; }
            // Component
            if (name.StartsWith("Component")) { return "component"; }
            // Datapoint
            if (name.StartsWith("Datapoint")) { return "datapoint"; }
            // Wire
            if (name.StartsWith("Wire")) { return "wire"; }
            // Interface
            if (name.StartsWith("Interface")) { return "interface"; }
            // Loop
            if (name.StartsWith("Loop")) { return "loop"; }
            // Char
            if (name.StartsWith("Char")) { return "char"; }
            // Fallback for any name that matches none of the prefixes above.
            return "asp";
        }
        /// <summary>
        /// Empties the 18 non-loop lists in place; the instances stay, so the bound views simply
        /// show empty lists. The loop lists, palettes and delete lists are untouched. On close, the
        /// emptied lists are written as rows with an empty X01.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            AspKey.Clear();
            AspLabel.Clear();
            AspKeyPage.Clear();
            SystemKey.Clear();
            SystemLabel.Clear();
            SystemKeyPage.Clear();
            SystemLabelPage.Clear();
            ComponentKey.Clear();
            ComponentLabel.Clear();
            ComponentKeySymbol.Clear();
            ComponentLabelSymbol.Clear();
            ComponentKeyDock.Clear();
            DatapointKey.Clear();
            DatapointLabel.Clear();
            DatapointKeyDock.Clear();
            WireKey.Clear();
            InterfaceKey.Clear();
            ModulKey.Clear();
        }
        /// <summary>
        /// Replaces the 18 non-loop lists with the default preset. InterfaceKey and
        /// ComponentLabelSymbol are only cleared, and the loop lists are untouched. The lists are
        /// cleared and refilled in place, so the bound views update through the collections' own
        /// change events, and a second click gives the same result rather than doubled entries.
        /// </summary>
        private void TemplateDefault_Click(object sender, RoutedEventArgs e)
        {
            AspKey.Clear();
            AspLabel.Clear();
            AspKeyPage.Clear();
            SystemKey.Clear();
            SystemLabel.Clear();
            SystemKeyPage.Clear();
            SystemLabelPage.Clear();
            ComponentKey.Clear();
            ComponentLabel.Clear();
            ComponentKeySymbol.Clear();
            ComponentLabelSymbol.Clear();
            ComponentKeyDock.Clear();
            DatapointKey.Clear();
            DatapointLabel.Clear();
            DatapointKeyDock.Clear();
            WireKey.Clear();
            InterfaceKey.Clear();
            ModulKey.Clear();

            // Each asp list gets a single part.
            AspKey.Add(new KeyPartReference("AspKey", "asp"));
            AspLabel.Add(new KeyPartReference("AspDescription", "asp"));
            AspKeyPage.Add(new KeyPartReference("AspName", "asp"));

            // Keys join parts with CharLine and labels with CharSpace. SystemKey here is AspKey,
            // CharLine, SystemKey and is saved as "AspKey, CharLine, SystemKey".
            SystemKey.Add(new KeyPartReference("AspKey", "asp"));
            SystemKey.Add(new KeyPartReference("CharLine", "char"));
            SystemKey.Add(new KeyPartReference("SystemKey", "system"));
            SystemLabel.Add(new KeyPartReference("AspDescription", "asp"));
            SystemLabel.Add(new KeyPartReference("CharSpace", "char"));
            SystemLabel.Add(new KeyPartReference("SystemDescription", "system"));
            SystemKeyPage.Add(new KeyPartReference("SystemKey", "system"));
            SystemLabelPage.Add(new KeyPartReference("SystemDescription", "system"));

            // ComponentKey and ComponentKeyDock get the same six parts: the system key chain,
            // another CharLine, then ComponentKey directly followed by ComponentCounter with no
            // separator between them.
            ComponentKey.Add(new KeyPartReference("AspKey", "asp"));
            ComponentKey.Add(new KeyPartReference("CharLine", "char"));
            ComponentKey.Add(new KeyPartReference("SystemKey", "system"));
            ComponentKey.Add(new KeyPartReference("CharLine", "char"));
            ComponentKey.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKey.Add(new KeyPartReference("ComponentCounter", "component"));
            ComponentLabel.Add(new KeyPartReference("SystemDescription", "system"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("ComponentFunction", "component"));
            // In this preset the symbol key starts with a CharLine and leaves out the asp and
            // system parts.
            ComponentKeySymbol.Add(new KeyPartReference("CharLine", "char"));
            ComponentKeySymbol.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKeySymbol.Add(new KeyPartReference("ComponentCounter", "component"));
            ComponentKeyDock.Add(new KeyPartReference("AspKey", "asp"));
            ComponentKeyDock.Add(new KeyPartReference("CharLine", "char"));
            ComponentKeyDock.Add(new KeyPartReference("SystemKey", "system"));
            ComponentKeyDock.Add(new KeyPartReference("CharLine", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentCounter", "component"));

            // DatapointKey extends the component key with CharLine, DatapointKey and
            // DatapointCounter. DatapointKeyDock below repeats the same nine parts.
            DatapointKey.Add(new KeyPartReference("AspKey", "asp"));
            DatapointKey.Add(new KeyPartReference("CharLine", "char"));
            DatapointKey.Add(new KeyPartReference("SystemKey", "system"));
            DatapointKey.Add(new KeyPartReference("CharLine", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentKey", "component"));
            DatapointKey.Add(new KeyPartReference("ComponentCounter", "component"));
            DatapointKey.Add(new KeyPartReference("CharLine", "char"));
            DatapointKey.Add(new KeyPartReference("DatapointKey", "datapoint"));
            DatapointKey.Add(new KeyPartReference("DatapointCounter", "datapoint"));
            // The datapoint label chains the system, component and datapoint descriptions with
            // CharSpace between them.
            DatapointLabel.Add(new KeyPartReference("SystemDescription", "system"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("ComponentFunction", "component"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("DatapointFunction", "datapoint"));
            DatapointKeyDock.Add(new KeyPartReference("AspKey", "asp"));
            DatapointKeyDock.Add(new KeyPartReference("CharLine", "char"));
            DatapointKeyDock.Add(new KeyPartReference("SystemKey", "system"));
            DatapointKeyDock.Add(new KeyPartReference("CharLine", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentKey", "component"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentCounter", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharLine", "char"));
            DatapointKeyDock.Add(new KeyPartReference("DatapointKey", "datapoint"));
            DatapointKeyDock.Add(new KeyPartReference("DatapointCounter", "datapoint"));

            // WireKey and ModulKey get the same two parts in all three presets.
            WireKey.Add(new KeyPartReference("WireKey", "wire"));
            WireKey.Add(new KeyPartReference("WireCounter", "wire"));
            ModulKey.Add(new KeyPartReference("ComponentKey", "component")); 
            ModulKey.Add(new KeyPartReference("ComponentCounter", "component"));
        }
        /// <summary>
        /// Same structure as TemplateDefault_Click, with the same 18 lists cleared and the same two
        /// left empty. This preset uses CharUnderline as the key separator, starts with trade
        /// parts, and adds the component group and medium parts. Some label parts are tagged "asp"
        /// here, but that tag lasts only until the window is reopened, because Load derives each
        /// group from the name.
        /// </summary>
        private void TemplateAmev_Click(object sender, RoutedEventArgs e)
        {
            AspKey.Clear();
            AspLabel.Clear();
            AspKeyPage.Clear();
            SystemKey.Clear();
            SystemLabel.Clear();
            SystemKeyPage.Clear();
            SystemLabelPage.Clear();
            ComponentKey.Clear();
            ComponentLabel.Clear();
            ComponentKeySymbol.Clear();
            ComponentLabelSymbol.Clear();
            ComponentKeyDock.Clear();
            DatapointKey.Clear();
            DatapointLabel.Clear();
            DatapointKeyDock.Clear();
            WireKey.Clear();
            InterfaceKey.Clear();
            ModulKey.Clear();

            AspKey.Add(new KeyPartReference("AspKey", "asp"));
            AspLabel.Add(new KeyPartReference("AspDescription", "asp"));
            AspKeyPage.Add(new KeyPartReference("AspName", "asp"));
            
            // The system key is TradeKey, CharUnderline, SystemKey, and SystemKeyPage gets the
            // same three parts.
            SystemKey.Add(new KeyPartReference("TradeKey", "system"));
            SystemKey.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKey.Add(new KeyPartReference("SystemKey", "system"));
            SystemLabel.Add(new KeyPartReference("TradeDescription", "system"));
            SystemLabel.Add(new KeyPartReference("CharSpace", "char"));
            SystemLabel.Add(new KeyPartReference("SystemDescription", "asp"));
            SystemKeyPage.Add(new KeyPartReference("TradeKey", "system"));
            SystemKeyPage.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKeyPage.Add(new KeyPartReference("SystemKey", "system"));
            SystemLabelPage.Add(new KeyPartReference("SystemDescription", "system"));

            // Component key chain: trade, system, group and medium, each followed by
            // CharUnderline, then ComponentKey and ComponentCounter with nothing between them.
            // ComponentKeyDock repeats the same ten parts.
            ComponentKey.Add(new KeyPartReference("TradeKey", "system"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("SystemKey", "system"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("ComponentGroupKey", "component"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("ComponentMediumKey", "component"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKey.Add(new KeyPartReference("ComponentCounter", "component"));
            // Labels use the matching description and name parts in the same order, separated by
            // CharSpace.
            ComponentLabel.Add(new KeyPartReference("TradeDescription", "system"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("SystemDescription", "asp"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("ComponentGroupName", "asp"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("ComponentMediumName", "asp"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("ComponentFunction", "asp"));
            // Unlike the default preset, the symbol key here has no leading CharLine.
            ComponentKeySymbol.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKeySymbol.Add(new KeyPartReference("ComponentCounter", "component"));
            ComponentKeyDock.Add(new KeyPartReference("TradeKey", "system"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("SystemKey", "system"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentGroupKey", "component"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentMediumKey", "component"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentCounter", "component"));

            // DatapointKey appends CharUnderline and DatapointKey to the component chain, without
            // a datapoint counter. DatapointKeyDock matches it part for part.
            DatapointKey.Add(new KeyPartReference("TradeKey", "system"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("SystemKey", "system"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentGroupKey", "component"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentMediumKey", "component"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentKey", "component"));
            DatapointKey.Add(new KeyPartReference("ComponentCounter", "component"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("DatapointKey", "datapoint"));
            DatapointLabel.Add(new KeyPartReference("TradeDescription", "system"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("SystemDescription", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("ComponentGroupName", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("ComponentMediumName", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("ComponentFunction", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("DatapointFunction", "asp"));
            DatapointKeyDock.Add(new KeyPartReference("TradeKey", "system"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("SystemKey", "system"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentGroupKey", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentMediumKey", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentKey", "component"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentCounter", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("DatapointKey", "datapoint"));

            WireKey.Add(new KeyPartReference("WireKey", "wire"));
            WireKey.Add(new KeyPartReference("WireCounter", "wire"));
            ModulKey.Add(new KeyPartReference("ComponentKey", "component"));
            ModulKey.Add(new KeyPartReference("ComponentCounter", "component"));
        }
        /// <summary>
        /// Builds every key from PropertyKey, BuildingKey and AspKey joined by CharUnderline, then
        /// adds trade and system parts. Component keys then add level, installation and room, and
        /// datapoint keys end with DatapointOption. Like the other presets it leaves InterfaceKey
        /// and ComponentLabelSymbol empty and does not touch the loop lists.
        /// </summary>
        private void TemplateVdi_Click(object sender, RoutedEventArgs e)
        {
            AspKey.Clear();
            AspLabel.Clear();
            AspKeyPage.Clear();
            SystemKey.Clear();
            SystemLabel.Clear();
            SystemKeyPage.Clear();
            SystemLabelPage.Clear();
            ComponentKey.Clear();
            ComponentLabel.Clear();
            ComponentKeySymbol.Clear();
            ComponentLabelSymbol.Clear();
            ComponentKeyDock.Clear();
            DatapointKey.Clear();
            DatapointLabel.Clear();
            DatapointKeyDock.Clear();
            WireKey.Clear();
            InterfaceKey.Clear();
            ModulKey.Clear();

            // Here even the asp lists get the three-part property, building and asp key.
            AspKey.Add(new KeyPartReference("PropertyKey", "asp"));
            AspKey.Add(new KeyPartReference("CharUnderline", "char"));
            AspKey.Add(new KeyPartReference("BuildingKey", "asp"));
            AspKey.Add(new KeyPartReference("CharUnderline", "char"));
            AspKey.Add(new KeyPartReference("AspKey", "asp"));
            AspLabel.Add(new KeyPartReference("PropertyDescription", "asp"));
            AspLabel.Add(new KeyPartReference("CharSpace", "char"));
            AspLabel.Add(new KeyPartReference("BuildingDescription", "asp"));
            AspLabel.Add(new KeyPartReference("CharSpace", "char"));
            AspLabel.Add(new KeyPartReference("AspDescription", "asp"));
            AspKeyPage.Add(new KeyPartReference("PropertyKey", "asp"));
            AspKeyPage.Add(new KeyPartReference("CharUnderline", "char"));
            AspKeyPage.Add(new KeyPartReference("BuildingKey", "asp"));
            AspKeyPage.Add(new KeyPartReference("CharUnderline", "char"));
            AspKeyPage.Add(new KeyPartReference("AspKey", "asp"));
            
            SystemKey.Add(new KeyPartReference("PropertyKey", "asp"));
            SystemKey.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKey.Add(new KeyPartReference("BuildingKey", "asp"));
            SystemKey.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKey.Add(new KeyPartReference("AspKey", "asp"));
            SystemKey.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKey.Add(new KeyPartReference("TradeKey", "system"));
            SystemKey.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKey.Add(new KeyPartReference("SystemKey", "system"));
            SystemLabel.Add(new KeyPartReference("PropertyDescription", "asp"));
            SystemLabel.Add(new KeyPartReference("CharSpace", "char"));
            SystemLabel.Add(new KeyPartReference("BuildingDescription", "asp"));
            SystemLabel.Add(new KeyPartReference("CharSpace", "char"));
            SystemLabel.Add(new KeyPartReference("AspDescription", "asp"));
            SystemLabel.Add(new KeyPartReference("CharSpace", "char"));
            SystemLabel.Add(new KeyPartReference("TradeDescription", "system"));
            SystemLabel.Add(new KeyPartReference("CharSpace", "char"));
            SystemLabel.Add(new KeyPartReference("SystemDescription", "asp"));
            SystemKeyPage.Add(new KeyPartReference("PropertyKey", "asp"));
            SystemKeyPage.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKeyPage.Add(new KeyPartReference("BuildingKey", "asp"));
            SystemKeyPage.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKeyPage.Add(new KeyPartReference("AspKey", "asp"));
            SystemKeyPage.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKeyPage.Add(new KeyPartReference("TradeKey", "system"));
            SystemKeyPage.Add(new KeyPartReference("CharUnderline", "char"));
            SystemKeyPage.Add(new KeyPartReference("SystemKey", "system"));
            // SystemLabelPage starts at the trade description, without the property, building and
            // asp descriptions that SystemLabel carries.
            SystemLabelPage.Add(new KeyPartReference("TradeDescription", "system"));
            SystemLabelPage.Add(new KeyPartReference("CharSpace", "char"));
            SystemLabelPage.Add(new KeyPartReference("SystemDescription", "asp"));

            ComponentKey.Add(new KeyPartReference("PropertyKey", "asp"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("BuildingKey", "asp"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("AspKey", "asp"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("TradeKey", "system"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("SystemKey", "system"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            // Level, installation and room come before ComponentKey and ComponentCounter, each
            // separated by CharUnderline.
            ComponentKey.Add(new KeyPartReference("ComponentLevel", "component"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("ComponentInstallation", "component"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("ComponentRoom", "component"));
            ComponentKey.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKey.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKey.Add(new KeyPartReference("ComponentCounter", "component"));
            ComponentLabel.Add(new KeyPartReference("PropertyDescription", "asp"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("BuildingDescription", "asp"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("AspDescription", "asp"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("TradeDescription", "system"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("SystemDescription", "asp"));
            ComponentLabel.Add(new KeyPartReference("CharSpace", "char"));
            ComponentLabel.Add(new KeyPartReference("ComponentFunction", "asp"));
            ComponentKeySymbol.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKeySymbol.Add(new KeyPartReference("ComponentCounter", "component"));
            ComponentKeyDock.Add(new KeyPartReference("PropertyKey", "asp"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("BuildingKey", "asp"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("AspKey", "asp"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("TradeKey", "system"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("SystemKey", "system"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentLevel", "component"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentInstallation", "component"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentRoom", "component"));
            ComponentKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentKey", "component"));
            ComponentKeyDock.Add(new KeyPartReference("ComponentCounter", "component"));

            DatapointKey.Add(new KeyPartReference("PropertyKey", "asp"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("BuildingKey", "asp"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("AspKey", "asp"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("TradeKey", "system"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("SystemKey", "system"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentLevel", "component"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentInstallation", "component"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentRoom", "component"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("ComponentKey", "component"));
            DatapointKey.Add(new KeyPartReference("ComponentCounter", "component"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            // The datapoint key ends with DatapointKey, DatapointCounter, CharUnderline and
            // DatapointOption, which makes the full DatapointKey list 23 parts long.
            DatapointKey.Add(new KeyPartReference("DatapointKey", "datapoint"));
            DatapointKey.Add(new KeyPartReference("DatapointCounter", "datapoint"));
            DatapointKey.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKey.Add(new KeyPartReference("DatapointOption", "datapoint"));
            DatapointLabel.Add(new KeyPartReference("PropertyDescription", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("BuildingDescription", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("AspDescription", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("TradeDescription", "system"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("SystemDescription", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("ComponentFunction", "asp"));
            DatapointLabel.Add(new KeyPartReference("CharSpace", "char"));
            DatapointLabel.Add(new KeyPartReference("DatapointFunction", "asp"));
            DatapointKeyDock.Add(new KeyPartReference("PropertyKey", "asp"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("BuildingKey", "asp"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("AspKey", "asp"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("TradeKey", "system"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("SystemKey", "system"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentLevel", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentInstallation", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentRoom", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentKey", "component"));
            DatapointKeyDock.Add(new KeyPartReference("ComponentCounter", "component"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("DatapointKey", "datapoint"));
            DatapointKeyDock.Add(new KeyPartReference("DatapointCounter", "datapoint"));
            DatapointKeyDock.Add(new KeyPartReference("CharUnderline", "char"));
            DatapointKeyDock.Add(new KeyPartReference("DatapointOption", "datapoint"));

            WireKey.Add(new KeyPartReference("WireKey", "wire"));
            WireKey.Add(new KeyPartReference("WireCounter", "wire"));
            ModulKey.Add(new KeyPartReference("ComponentKey", "component"));
            ModulKey.Add(new KeyPartReference("ComponentCounter", "component"));
        }
        /// <summary>
        /// Empties only the five loop lists and leaves the non-loop lists alone.
        /// </summary>
        private void Loop_Clear_Click(object sender, RoutedEventArgs e)
        {
            LoopModulKey.Clear();
            LoopDeviceKey.Clear();
            LoopComponentKey.Clear();
            LoopCableKey.Clear();
            LoopPinKey.Clear();
        }
        /// <summary>
        /// Refills the five loop lists with the loop preset after clearing them, so repeated clicks
        /// do not duplicate parts.
        /// </summary>
        private void Loop_Template_Click(object sender, RoutedEventArgs e)
        {
            LoopModulKey.Clear();
            LoopDeviceKey.Clear();
            LoopComponentKey.Clear();
            LoopCableKey.Clear();
            LoopPinKey.Clear();

            // The cable, module and device keys are FunctionGroup, a separator, and then LoopKey
            // directly followed by LoopCounter. Only the module key uses CharWave instead of
            // CharLine.
            LoopCableKey.Add(new KeyPartReference("FunctionGroup", "system"));
            LoopCableKey.Add(new KeyPartReference("CharLine", "char"));
            LoopCableKey.Add(new KeyPartReference("LoopKey", "loop"));
            LoopCableKey.Add(new KeyPartReference("LoopCounter", "loop"));
            LoopModulKey.Add(new KeyPartReference("FunctionGroup", "system"));
            LoopModulKey.Add(new KeyPartReference("CharWave", "char"));
            LoopModulKey.Add(new KeyPartReference("LoopKey", "loop"));
            LoopModulKey.Add(new KeyPartReference("LoopCounter", "loop"));
            LoopDeviceKey.Add(new KeyPartReference("FunctionGroup", "system"));
            LoopDeviceKey.Add(new KeyPartReference("CharLine", "char"));
            LoopDeviceKey.Add(new KeyPartReference("LoopKey", "loop"));
            LoopDeviceKey.Add(new KeyPartReference("LoopCounter", "loop"));
            // The component key is LoopKey alone, and the pin key is CharLine plus LoopKey;
            // neither has a counter.
            LoopComponentKey.Add(new KeyPartReference("LoopKey", "loop")); 
            LoopPinKey.Add(new KeyPartReference("CharLine", "char"));
            LoopPinKey.Add(new KeyPartReference("LoopKey", "loop"));
        }
        /// <summary>
        /// Called repeatedly while a drag hovers over a drop target of this window. It only sets
        /// visual feedback and never changes a collection. Every accepted position reports a Move
        /// effect, even for palette drags, which Drop handles without removing anything from the
        /// palette.
        /// </summary>
        void IDropTarget.DragOver(IDropInfo dropInfo)
        {
            var sourceItem = dropInfo.Data;
            var targetItem = dropInfo.TargetItem;

            // Returns without setting Effects or an adorner when there is no drag info.
            if (dropInfo == null || dropInfo.DragInfo == null)
                return;
            dropInfo.Effects = System.Windows.DragDropEffects.Move;

            // The item itself is highlighted only when hovering over the centre of a TreeViewItem.
            // In every other case, including any non-tree item, an insertion marker is drawn
            // instead.
            var shouldAppendToItem =
                dropInfo.InsertPosition.HasFlag(RelativeInsertPosition.TargetItemCenter) &&
                dropInfo.VisualTargetItem is TreeViewItem;
            dropInfo.DropTargetAdorner = shouldAppendToItem
                ? DropTargetAdorners.Highlight
                : DropTargetAdorners.Insert;
        }
        /// <summary>
        /// Normalises drag data into a sequence. A collection is passed through as it is, while a
        /// single object is wrapped in a one-element sequence. A string is also wrapped, since it
        /// would otherwise enumerate as characters. This way a multi-selection that arrives as a
        /// list is handled whole, and a single part becomes a sequence of one.
        /// </summary>
        public static IEnumerable ExtractData(object data)
        {
            if (data is IEnumerable && !(data is string))
            {
                return (IEnumerable)data;
            }
            else
            {
                return Enumerable.Repeat(data, 1);
            }
        }
        /// <summary>
        /// Handles a drop onto any drop target of this window. Drops on the two delete lists go to
        /// DefaultDropHandler; all others are inserted here, which moves parts within or between
        /// the editable lists and copies them from the palettes. Afterwards both delete lists are
        /// emptied, so anything dropped on them is discarded.
        /// </summary>
        void IDropTarget.Drop(IDropInfo dropInfo)
        {
            // The target is recognised by the element's Name from the XAML. If KeyListViewDeletes
            // or LoopListViewDeletes is renamed there, drops on that list take the insert path
            // instead.
            if ((dropInfo.VisualTarget as FrameworkElement).Name == "KeyListViewDeletes")
            {
                // The drop onto a delete list is left to DefaultDropHandler, and whatever it
                // places there is wiped at the end of this method.
                BELDANOR.DragDrop.DragDrop.DefaultDropHandler.Drop(dropInfo);
            }
            else if ((dropInfo.VisualTarget as FrameworkElement).Name == "LoopListViewDeletes")
            {
                BELDANOR.DragDrop.DragDrop.DefaultDropHandler.Drop(dropInfo);
            }
            else
            {
                // Both branches come out as UnfilteredInsertIndex, because when the two indexes
                // are equal either one is that number.
                int insertIndex = dropInfo.InsertIndex != dropInfo.UnfilteredInsertIndex ? dropInfo.UnfilteredInsertIndex : dropInfo.InsertIndex;
                // TryGetList resolves the bound target collection to an IList that the insert loop
                // below writes into.
                IList destinationList = TypeUtilities.TryGetList(dropInfo.TargetCollection);
                // ExtractData lets a single part and a multi-selection go through the same loops
                // below.
                var data = ExtractData(dropInfo.Data);
                // Items are taken out of the source list only when the source is not one of the
                // two palettes and the dragged item is not itself a container control.
                if (!Equals(dropInfo.DragInfo.SourceCollection, KeyTemplates) && !Equals(dropInfo.DragInfo.SourceCollection, LoopTemplates) && !(dropInfo.DragInfo.SourceItem is HeaderedContentControl) && !(dropInfo.DragInfo.SourceItem is HeaderedItemsControl) && !(dropInfo.DragInfo.SourceItem is ListBoxItem))
                {
                    // Removing first and inserting afterwards turns a drag within one list into a
                    // reorder.
                    var sourceList = TypeUtilities.TryGetList(dropInfo.DragInfo.SourceCollection);
                    foreach (var o in data)
                    {
                        // Items not found in the source list give index -1 and are skipped.
                        var index = sourceList.IndexOf(o);
                        if (index != -1)
                        {
                            sourceList.RemoveAt(index);
                            // Removing an item that sat before the insert point shifts the later
                            // items left by one, so the target index follows them. Example: in A,
                            // B, C, D, dragging A to insert index 3 (before D) removes A to give
                            // B, C, D, the index becomes 2, and the result is B, C, A, D. Items
                            // after the insert point need no adjustment.
                            if (Equals(sourceList, destinationList) && index < insertIndex)
                                --insertIndex;
                        }
                    }
                }
                // Null when the visual target is not a TabControl, in which case the tab handling
                // below is skipped.
                var tabControl = dropInfo.VisualTarget as TabControl;
                // ObservableCollection does not override Equals, so this compares references. It
                // is true for palette drags and for moves between two different lists, and false
                // for a reorder within one list.
                var fromOtherCollection = !Equals(dropInfo.DragInfo.SourceCollection, dropInfo.TargetCollection);
                foreach (var o in data)
                {
                    var toInsert = o;
                    if (fromOtherCollection)
                    {
                        // Parts coming from another collection are copied when they implement
                        // ICloneable. Otherwise the same instance is inserted, which for a palette
                        // drag means the palette and the target list hold the same object.
                        if (o is ICloneable cloneable)
                        {
                            toInsert = cloneable.Clone();
                        }
                    }
                    // The post-increment keeps several dragged items in their original order: with
                    // insert index 2, items X and Y land at positions 2 and 3.
                    destinationList.Insert(insertIndex++, toInsert);
                    if (tabControl != null)
                    {
                        // Applies the new tab's template right away, then passes the inserted item
                        // to SetSelectedItem.
                        var tabItem = tabControl.ItemContainerGenerator.ContainerFromItem(toInsert) as TabItem;
                        if (tabItem != null)
                            tabItem.ApplyTemplate();
                        tabControl.SetSelectedItem(toInsert);
                    }
                }
            }
            // Runs after both branches, so items dropped on either delete list disappear
            // immediately; Save does not store the delete lists either.
            KeyDeletes.Clear();
            LoopDeletes.Clear();
        }
        /// <summary>
        /// Declared for INotifyPropertyChanged. None of the collection setters raise it, which is
        /// why the constructor assigns DataContext only after Load.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name. The null-conditional call does
        /// nothing while there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
