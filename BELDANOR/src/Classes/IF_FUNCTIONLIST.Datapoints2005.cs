/*
 * Builds the flat function-list rows (DatapointFL05) for a set of project pages. For every page it
 * loads the page's default components and datapoints, pairs each datapoint with the component
 * whose ComponentID it carries, and copies page, component and datapoint values into one row. Each
 * row then gets a mark colour and style from the drop cache, hardware or software count flags from
 * its type and communication, and composed key strings built by if_key from its keyValues. The
 * row's function name is looked up in one of three function lists chosen by Function_Source: count
 * columns are added to the row's flags, other columns are copied over, and an unknown name or
 * source sets a "!!" warning instead. GetFLFunctions runs first, FL_Pages is replaced on every
 * call, and the finished list goes through SortFL05byComponent before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns one DatapointFL05 for every datapoint-component pair found on the given pages. A
        /// page with no components, or whose datapoints carry no matching ComponentID, adds no
        /// rows. An empty ProjectPages list gives an empty list, never null. A null ProjectPages
        /// makes AddRange throw, and that exception reaches the caller through the rethrow at the
        /// end, so no partial list is ever returned.
        /// </summary>
        public List<DatapointFL05> GetFLDatapoints05(TreeNodeProject SelectedNode, List<ProjectPage> ProjectPages)
        {
            // Called once per call, before any page is read. It sits outside the try block, but
            // the catch there only rethrows, so an exception from either place reaches the caller
            // the same way.
            GetFLFunctions();
            // Declared before the try because the return statement after the try/catch must be
            // able to see it. It collects rows across all pages, not per page.
            List<DatapointFL05> _componentDatapoints = new List<DatapointFL05>();
            try
            {
                // FL_Pages is a class field, not a local. Each call discards the previous list and
                // stores a new list holding the same page objects, so other members reading
                // FL_Pages see the pages of the latest call. The loop walks this new list, so
                // adding to or removing from the caller's list later does not change which pages
                // were processed, although the page objects themselves are shared.
                FL_Pages = new List<ProjectPage>();
                FL_Pages.AddRange(ProjectPages);
                // Pages are handled in the caller's list order, which sets the row order until the
                // final sort.
                foreach (ProjectPage page in FL_Pages)
                {
                    List<Component> _pageComponents = new List<Component>();
                    List<Datapoint> _pageDatapoints = new List<Datapoint>();
                    // Both lookups are keyed by the page's PAGE_ID and run once per page. All
                    // datapoints of the page are loaded in one call and split among components in
                    // memory below, rather than queried per component.
                    List<Component> I_Components_Page = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
                    // _pageDatapoints holds every default datapoint of this page only. A datapoint
                    // can therefore be paired only with a component from its own page, never with
                    // a component on another page, even if the IDs match.
                    _pageDatapoints = G_Database.G.GetDefaultDatapointsPage(page.PAGE_ID);
                    // Components are visited in the order the page lookup returns them, and each
                    // component's datapoints are emitted together in that order.
                    foreach (Component _component in I_Components_Page)
                    {
                        List<Datapoint> _componentDatapoints_Temp = new List<Datapoint>();
                        // Datapoints are linked to the component by comparing their ComponentID
                        // with the component's ComponentID turned into text, an exact,
                        // case-sensitive string match. A datapoint whose ComponentID matches no
                        // component on the page is never visited and yields no row. If two
                        // components on the page share an ID, the same datapoint is emitted once
                        // for each of them.
                        _componentDatapoints_Temp = _pageDatapoints.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();
                        // The component's mark style is looked up once per component, outside the
                        // datapoint loop, by matching its Mark against the cached style names.
                        // FirstOrDefault yields null when no style has that name. When names
                        // repeat, the first cached entry wins.
                        DropMarkStyleCache _DropMarkStyleCache_component = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);
                        foreach (Datapoint _datapoint in _componentDatapoints_Temp)
                        {
                            #region Functionlist
                            // Everything inside this region fills one new row. The plain fields
                            // below are copied one-to-one from the datapoint, so the row keeps the
                            // datapoint's own IDs and text values exactly as loaded.
                            DatapointFL05 _FL05_DatapointFL05 = new DatapointFL05();
                            _FL05_DatapointFL05.DatapointID = _datapoint.DatapointID;
                            _FL05_DatapointFL05.ComponentID = _datapoint.ComponentID;
                            _FL05_DatapointFL05.PageID = _datapoint.PageID;
                            _FL05_DatapointFL05.Type = _datapoint.Type;
                            _FL05_DatapointFL05.Communication = _datapoint.Communication;
                            _FL05_DatapointFL05.Key = _datapoint.Key;
                            _FL05_DatapointFL05.Counter = _datapoint.Counter;
                            _FL05_DatapointFL05.Signal = _datapoint.Signal;
                            _FL05_DatapointFL05.LVB = _datapoint.LVB;
                            _FL05_DatapointFL05.Function = _datapoint.Function;
                            _FL05_DatapointFL05.FunctionShort = _datapoint.FunctionShort;
                            _FL05_DatapointFL05.FunctionLong = _datapoint.FunctionLong;
                            _FL05_DatapointFL05.Note = _datapoint.Note;
                            _FL05_DatapointFL05.Comment = _datapoint.Comment;
                            _FL05_DatapointFL05.Function_Source = _datapoint.Function_Source;
                            _FL05_DatapointFL05.Function_Name = _datapoint.Function_Name;
                            _FL05_DatapointFL05.Function_Note = _datapoint.Function_Note;
                            _FL05_DatapointFL05.MakroID = _datapoint.MakroID;
                            _FL05_DatapointFL05.Mark = _datapoint.Mark;

                            // keyValues gathers page, component and datapoint values into one
                            // object because every key builder below takes only this object. Page
                            // values come first, then component values, then datapoint values,
                            // with the local-system fields taken from the component.
                            _FL05_DatapointFL05.keyValues = new KeyValues();
                            _FL05_DatapointFL05.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
                            _FL05_DatapointFL05.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;

                            // These are location hierarchy values from the page. KEY_SYSTEM is
                            // tested later for the "%" placeholder to decide where the system name
                            // and description come from.
                            _FL05_DatapointFL05.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
                            _FL05_DatapointFL05.keyValues.KEY_BUILDING = page.KEY_BUILDING;
                            _FL05_DatapointFL05.keyValues.KEY_ASP = page.KEY_ASP;
                            _FL05_DatapointFL05.keyValues.KEY_CPU = page.KEY_CPU;
                            _FL05_DatapointFL05.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
                            _FL05_DatapointFL05.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
                            _FL05_DatapointFL05.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
                            _FL05_DatapointFL05.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
                            _FL05_DatapointFL05.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
                            _FL05_DatapointFL05.keyValues.KEY_TYP = page.KEY_TYP;

                            // Component identity and placement values. Level and room set here are
                            // only provisional, because a SchemaRoom page can overwrite them a few
                            // lines below.
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                            _FL05_DatapointFL05.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                            // Datapoint values are stored twice, once on the row itself and again
                            // here, because the key builders read only keyValues and never the
                            // row's own fields.
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_SIGN = _datapoint.Key;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_COUNTER = _datapoint.Counter;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_TYPE = _datapoint.Type;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_COMMUNICATION = _datapoint.Communication;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_LVB = _datapoint.LVB;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_SIGNAL = _datapoint.Signal;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_FUNCTION = _datapoint.Function;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = _datapoint.FunctionShort;
                            _FL05_DatapointFL05.keyValues.KEY_DATAPOINT_FUNCTION_LONG = _datapoint.FunctionLong;
                            // Local system values come from the component, not the page. They end
                            // up in the row's system name and description only when the page's
                            // KEY_SYSTEM is exactly "%".
                            _FL05_DatapointFL05.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                            _FL05_DatapointFL05.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                            _FL05_DatapointFL05.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                            //Local SchemaRoom
                            if (page.KEY_SYSTEM_TYP == "SchemaRoom")
                            {
                                // On a page whose KEY_SYSTEM_TYP is exactly "SchemaRoom", the
                                // page's level and room replace the component's, except where the
                                // page holds "%", which keeps the component value. Example: page
                                // KEY_LEVEL "02" and KEY_ROOM "%", with component Level "01" and
                                // Room "R12", give level "02" and room "R12". On every other page
                                // type the component values stay. This must run before the keys
                                // are built, since they are computed from keyValues.
                                _FL05_DatapointFL05.keyValues.KEY_COMPONENT_LEVEL = page.KEY_LEVEL == @"%" ? _component.Level : page.KEY_LEVEL;
                                _FL05_DatapointFL05.keyValues.KEY_COMPONENT_ROOM = page.KEY_ROOM == @"%" ? _component.Room : page.KEY_ROOM;
                            }

                            // The datapoint's style is looked up per datapoint by its own Mark. It
                            // behaves like the component lookup: null when no cached name matches,
                            // and the first entry when names repeat.
                            DropMarkStyleCache _DropMarkStyleCache_datapoint = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);

                            // These are the defaults kept when neither mark has a cached style:
                            // transparent fill, black stroke and an empty style string.
                            _FL05_DatapointFL05.mark_fill = Colors.Transparent;
                            _FL05_DatapointFL05.mark_stroke = Colors.Black;
                            _FL05_DatapointFL05.mark_style = "";

                            // The component style is applied first and the datapoint style second,
                            // so the datapoint style wins whenever both exist. Example: if the
                            // component Mark is found and the datapoint Mark is not, the row shows
                            // the component's fill, stroke and style; if both are found, it shows
                            // the datapoint's.
                            if (_DropMarkStyleCache_component != null)
                            {
                                _FL05_DatapointFL05.mark_fill = _DropMarkStyleCache_component.Fill;
                                _FL05_DatapointFL05.mark_stroke = _DropMarkStyleCache_component.Stroke;
                                _FL05_DatapointFL05.mark_style = _DropMarkStyleCache_component.Style;
                            }
                            // All three values are overwritten together. Fill, stroke and style
                            // therefore always come from one cache entry, never mixed between
                            // component and datapoint.
                            if (_DropMarkStyleCache_datapoint != null)
                            {
                                _FL05_DatapointFL05.mark_fill = _DropMarkStyleCache_datapoint.Fill;
                                _FL05_DatapointFL05.mark_stroke = _DropMarkStyleCache_datapoint.Stroke;
                                _FL05_DatapointFL05.mark_style = _DropMarkStyleCache_datapoint.Style;
                            }

                            //VDI Functionlist
                            if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == _FL05_DatapointFL05.Communication.ToString()))
                            {
                                // Reached only when at least one communication cache entry has the
                                // row's Communication as its Name, so First cannot fail here. If
                                // several entries share that name, the first one decides the
                                // Function.
                                DropCommunicationCache _DropCommunicationCache = G_DropCache.G.Datapoint_Communication.First(x => x.Name == _FL05_DatapointFL05.Communication.ToString());
                                // No count flag is set for rows whose Type is "VDI" or whose
                                // Communication is "??". For those rows the count columns keep
                                // whatever the new row started with, and only the function list
                                // values below are added to them.
                                if (_FL05_DatapointFL05.Type != "VDI" && _FL05_DatapointFL05.Communication != "??")
                                {
                                    // Function "hardware" writes into the first count group,
                                    // VDI_1_1 to VDI_1_5; "software" writes the matching VDI_2_1
                                    // to VDI_2_5. Any other Function value sets no flag. One cache
                                    // entry has a single Function, so at most one of the two
                                    // groups is touched.
                                    if (_DropCommunicationCache.Function == "hardware")
                                    {
                                        // Maps the datapoint type to one column: BO or MO to
                                        // VDI_1_1, AO to VDI_1_2, BI or MI to VDI_1_3, ZE to
                                        // VDI_1_4, AI to VDI_1_5. The five ifs on this line are
                                        // separate statements, but Type holds one value, so at
                                        // most one fires and sets "1". Example: Type "AI" on a
                                        // hardware channel sets VDI_1_5 to "1" and leaves the
                                        // other four untouched; an unlisted type sets nothing.
                                        if (_datapoint.Type == "BI" || _datapoint.Type == "MI") _FL05_DatapointFL05.VDI_1_3 = "1"; if (_datapoint.Type == "BO" || _datapoint.Type == "MO") _FL05_DatapointFL05.VDI_1_1 = "1"; if (_datapoint.Type == "ZE") _FL05_DatapointFL05.VDI_1_4 = "1"; if (_datapoint.Type == "AI") _FL05_DatapointFL05.VDI_1_5 = "1"; if (_datapoint.Type == "AO") _FL05_DatapointFL05.VDI_1_2 = "1";
                                    }
                                    if (_DropCommunicationCache.Function == "software")
                                    {
                                        // Uses the same type-to-column mapping as the hardware
                                        // line, written to the second group: BO or MO to VDI_2_1,
                                        // AO to VDI_2_2, BI or MI to VDI_2_3, ZE to VDI_2_4, AI to
                                        // VDI_2_5.
                                        if (_datapoint.Type == "BI" || _datapoint.Type == "MI") _FL05_DatapointFL05.VDI_2_3 = "1"; if (_datapoint.Type == "BO" || _datapoint.Type == "MO") _FL05_DatapointFL05.VDI_2_1 = "1"; if (_datapoint.Type == "ZE") _FL05_DatapointFL05.VDI_2_4 = "1"; if (_datapoint.Type == "AI") _FL05_DatapointFL05.VDI_2_5 = "1"; if (_datapoint.Type == "AO") _FL05_DatapointFL05.VDI_2_2 = "1";
                                    }
                                }
                            }

                            //Keys
                            _FL05_DatapointFL05.S_KEY_DATAPOINT = if_key.Create_Datapoint_Key(_FL05_DatapointFL05.keyValues);
                            // This and the neighbouring if_key calls each compose a string from
                            // the finished keyValues, and the result is stored as text. Later
                            // edits to keyValues would not change these stored keys, so they are
                            // built only after every keyValues field, including the SchemaRoom
                            // overrides, has been set.
                            _FL05_DatapointFL05.S_KEY_DATAPOINT_LABEL = if_key.Create_Datapoint_Label_Key(_FL05_DatapointFL05.keyValues);
                            _FL05_DatapointFL05.S_KEY_COMPONENT = if_key.Create_Component_Key(_FL05_DatapointFL05.keyValues);
                            _FL05_DatapointFL05.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(_FL05_DatapointFL05.keyValues);
                            _FL05_DatapointFL05.S_KEY_ASP = if_key.Create_ASPISP_Key(_FL05_DatapointFL05.keyValues);
                            _FL05_DatapointFL05.S_KEY_ASP_NAME = _FL05_DatapointFL05.keyValues.KEY_ASP_NAME;
                            _FL05_DatapointFL05.S_KEY_ASP_DESCRIPTION = _FL05_DatapointFL05.keyValues.KEY_ASP_DESCRIPTION;

                            // A page KEY_SYSTEM of exactly "%" means the system name and
                            // description come from the component's local system fields; any other
                            // value uses the page's own. The system key is built by the same call
                            // in both branches. Example: page KEY_SYSTEM "%" with component
                            // Local_System_Name "AHU1" gives S_KEY_SYSTEM_NAME "AHU1"; page
                            // KEY_SYSTEM "L01" with KEY_SYSTEM_NAME "Supply" gives "Supply".
                            if (_FL05_DatapointFL05.keyValues.KEY_SYSTEM == "%")
                            {
                                // In the placeholder case, only the name and description switch to
                                // the component's local values; the key still comes from the
                                // builder reading keyValues.
                                _FL05_DatapointFL05.S_KEY_SYSTEM = if_key.Create_System_Key(_FL05_DatapointFL05.keyValues);
                                _FL05_DatapointFL05.S_KEY_SYSTEM_NAME = _FL05_DatapointFL05.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                _FL05_DatapointFL05.S_KEY_SYSTEM_DESCRIPTION = _FL05_DatapointFL05.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                            }
                            else
                            {
                                // For a page-level system, the name and description are taken
                                // straight from the page values copied into keyValues above.
                                _FL05_DatapointFL05.S_KEY_SYSTEM = if_key.Create_System_Key(_FL05_DatapointFL05.keyValues);
                                _FL05_DatapointFL05.S_KEY_SYSTEM_NAME = _FL05_DatapointFL05.keyValues.KEY_SYSTEM_NAME;
                                _FL05_DatapointFL05.S_KEY_SYSTEM_DESCRIPTION = _FL05_DatapointFL05.keyValues.KEY_SYSTEM_DESCRIPTION;
                            }

                            // VDI_Key and VDI_Label are plain copies of the datapoint key and
                            // label strings just built. They must therefore be assigned after
                            // those keys and always carry the same text.
                            _FL05_DatapointFL05.VDI_Key = _FL05_DatapointFL05.S_KEY_DATAPOINT;
                            _FL05_DatapointFL05.VDI_Label = _FL05_DatapointFL05.S_KEY_DATAPOINT_LABEL;

                            // These are scratch integers for the counter additions in the switch.
                            // Each addition resets both to zero before parsing.
                            int valueDatapoint = 0;
                            int valueFunction = 0;
                            // Functionlist
                            switch (_datapoint.Function_Source)
                            {
                                // Function_Source picks which function list supplies the function
                                // row. "Local", "Server" and "Project" are matched exactly and
                                // case-sensitively. Any other text, including null, falls to
                                // default and only sets the warning.
                                case "Local":
                                    {
                                        // The function name match is exact. With no match, the row
                                        // keeps the hardware or software flags set above, gets no
                                        // other function columns, and is marked with VDI_Warning
                                        // "!!", but it is still added to the result.
                                        if (G_Local_F_List_2005.Where(x => x.Name == _FL05_DatapointFL05.Function_Name).Count() > 0)
                                        {
                                            // First returns the earliest entry with this name, so
                                            // when the local list holds the name twice, later
                                            // entries are ignored. The Where/Count test just above
                                            // guarantees that First finds one.
                                            IF_FUNCTIONLIST.F_List_2005 _F_List_2005 = G_Local_F_List_2005.First(x => x.Name == _FL05_DatapointFL05.Function_Name);
                                            valueDatapoint = 0; valueFunction = 0;
                                            // Each of the ten count columns is merged by addition,
                                            // not replaced: the row's flag and the function's
                                            // value are parsed as integers and the sum is written
                                            // back as text. int.TryParse stores 0 in the out
                                            // variable when the text is null, empty or not a whole
                                            // number, so an absent side counts as zero. Example:
                                            // row VDI_1_1 "1" from a BO hardware flag and function
                                            // VDI_1_1 "2" give "3"; an unset row with function
                                            // text "x" gives "0".
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_1, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_1, out valueFunction);
                                            // Every one of the ten count columns is rewritten even
                                            // when both sides are empty. After a successful
                                            // lookup, all of VDI_1_1 to VDI_1_5 and VDI_2_1 to
                                            // VDI_2_5 hold a number, at least "0".
                                            _FL05_DatapointFL05.VDI_1_1 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_2, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_2, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_2 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_3, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_3, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_3 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_4, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_4, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_4 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_5, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_5, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_5 = (valueDatapoint + valueFunction).ToString();

                                            // The second count group, VDI_2_1 to VDI_2_5, is
                                            // merged the same way as the first, so a software flag
                                            // and the function's value add up.
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_1, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_1, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_1 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_2, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_2, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_2 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_3, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_3, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_3 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_4, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_4, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_4 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_5, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_5, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_5 = (valueDatapoint + valueFunction).ToString();

                                            // All other function columns are copied from the
                                            // function row as they are, replacing whatever the row
                                            // held. No parsing or summing is done, so these keep
                                            // the function list's text exactly, null included.
                                            _FL05_DatapointFL05.VDI_3_1 = _F_List_2005.VDI_3_1;
                                            _FL05_DatapointFL05.VDI_3_2 = _F_List_2005.VDI_3_2;
                                            _FL05_DatapointFL05.VDI_3_3 = _F_List_2005.VDI_3_3;
                                            _FL05_DatapointFL05.VDI_3_4 = _F_List_2005.VDI_3_4;
                                            _FL05_DatapointFL05.VDI_3_5 = _F_List_2005.VDI_3_5;
                                            _FL05_DatapointFL05.VDI_3_6 = _F_List_2005.VDI_3_6;

                                            _FL05_DatapointFL05.VDI_4_1 = _F_List_2005.VDI_4_1;
                                            _FL05_DatapointFL05.VDI_4_2 = _F_List_2005.VDI_4_2;
                                            _FL05_DatapointFL05.VDI_4_3 = _F_List_2005.VDI_4_3;
                                            _FL05_DatapointFL05.VDI_4_4 = _F_List_2005.VDI_4_4;
                                            _FL05_DatapointFL05.VDI_4_5 = _F_List_2005.VDI_4_5;

                                            _FL05_DatapointFL05.VDI_5_1 = _F_List_2005.VDI_5_1;
                                            _FL05_DatapointFL05.VDI_5_2 = _F_List_2005.VDI_5_2;
                                            _FL05_DatapointFL05.VDI_5_3 = _F_List_2005.VDI_5_3;
                                            _FL05_DatapointFL05.VDI_5_4 = _F_List_2005.VDI_5_4;
                                            _FL05_DatapointFL05.VDI_5_5 = _F_List_2005.VDI_5_5;
                                            _FL05_DatapointFL05.VDI_5_6 = _F_List_2005.VDI_5_6;
                                            _FL05_DatapointFL05.VDI_5_7 = _F_List_2005.VDI_5_7;
                                            _FL05_DatapointFL05.VDI_5_8 = _F_List_2005.VDI_5_8;

                                            _FL05_DatapointFL05.VDI_6_1 = _F_List_2005.VDI_6_1;
                                            _FL05_DatapointFL05.VDI_6_2 = _F_List_2005.VDI_6_2;
                                            _FL05_DatapointFL05.VDI_6_3 = _F_List_2005.VDI_6_3;
                                            _FL05_DatapointFL05.VDI_6_4 = _F_List_2005.VDI_6_4;
                                            _FL05_DatapointFL05.VDI_6_5 = _F_List_2005.VDI_6_5;
                                            _FL05_DatapointFL05.VDI_6_6 = _F_List_2005.VDI_6_6;
                                            _FL05_DatapointFL05.VDI_6_7 = _F_List_2005.VDI_6_7;
                                            _FL05_DatapointFL05.VDI_6_8 = _F_List_2005.VDI_6_8;
                                            _FL05_DatapointFL05.VDI_6_9 = _F_List_2005.VDI_6_9;
                                            _FL05_DatapointFL05.VDI_6_10 = _F_List_2005.VDI_6_10;
                                            _FL05_DatapointFL05.VDI_6_11 = _F_List_2005.VDI_6_11;
                                            _FL05_DatapointFL05.VDI_6_12 = _F_List_2005.VDI_6_12;
                                            _FL05_DatapointFL05.VDI_6_13 = _F_List_2005.VDI_6_13;

                                            _FL05_DatapointFL05.VDI_7_1 = _F_List_2005.VDI_7_1;
                                            _FL05_DatapointFL05.VDI_7_2 = _F_List_2005.VDI_7_2;
                                            _FL05_DatapointFL05.VDI_7_3 = _F_List_2005.VDI_7_3;
                                            _FL05_DatapointFL05.VDI_7_4 = _F_List_2005.VDI_7_4;

                                            _FL05_DatapointFL05.VDI_8_1 = _F_List_2005.VDI_8_1;
                                            _FL05_DatapointFL05.VDI_8_2 = _F_List_2005.VDI_8_2;
                                            _FL05_DatapointFL05.VDI_8_3 = _F_List_2005.VDI_8_3;
                                            _FL05_DatapointFL05.VDI_8_4 = _F_List_2005.VDI_8_4;

                                            // The extra columns of the first group, VDI_1_6 to
                                            // VDI_1_11, are copied rather than summed. Only
                                            // VDI_1_1 to VDI_1_5 combine with the datapoint's own
                                            // flag.
                                            _FL05_DatapointFL05.VDI_1_6 = _F_List_2005.VDI_1_6;
                                            _FL05_DatapointFL05.VDI_1_7 = _F_List_2005.VDI_1_7;
                                            _FL05_DatapointFL05.VDI_1_8 = _F_List_2005.VDI_1_8;
                                            _FL05_DatapointFL05.VDI_1_9 = _F_List_2005.VDI_1_9;
                                            _FL05_DatapointFL05.VDI_1_10 = _F_List_2005.VDI_1_10;
                                            _FL05_DatapointFL05.VDI_1_11 = _F_List_2005.VDI_1_11;

                                            // The extended columns of groups 3, 6 and 7 follow,
                                            // copied in the same way as the base columns above.
                                            _FL05_DatapointFL05.VDI_3_7 = _F_List_2005.VDI_3_7;
                                            _FL05_DatapointFL05.VDI_3_8 = _F_List_2005.VDI_3_8;
                                            _FL05_DatapointFL05.VDI_3_9 = _F_List_2005.VDI_3_9;
                                            _FL05_DatapointFL05.VDI_3_10 = _F_List_2005.VDI_3_10;
                                            _FL05_DatapointFL05.VDI_3_11 = _F_List_2005.VDI_3_11;
                                            _FL05_DatapointFL05.VDI_3_12 = _F_List_2005.VDI_3_12;

                                            _FL05_DatapointFL05.VDI_6_14 = _F_List_2005.VDI_6_14;
                                            _FL05_DatapointFL05.VDI_6_15 = _F_List_2005.VDI_6_15;
                                            _FL05_DatapointFL05.VDI_6_16 = _F_List_2005.VDI_6_16;
                                            _FL05_DatapointFL05.VDI_6_17 = _F_List_2005.VDI_6_17;
                                            _FL05_DatapointFL05.VDI_6_18 = _F_List_2005.VDI_6_18;

                                            _FL05_DatapointFL05.VDI_7_5 = _F_List_2005.VDI_7_5;
                                            _FL05_DatapointFL05.VDI_7_6 = _F_List_2005.VDI_7_6;
                                            _FL05_DatapointFL05.VDI_7_7 = _F_List_2005.VDI_7_7;
                                            _FL05_DatapointFL05.VDI_7_8 = _F_List_2005.VDI_7_8;
                                            _FL05_DatapointFL05.VDI_7_9 = _F_List_2005.VDI_7_9;
                                            _FL05_DatapointFL05.VDI_7_10 = _F_List_2005.VDI_7_10;
                                            _FL05_DatapointFL05.VDI_7_11 = _F_List_2005.VDI_7_11;
                                            _FL05_DatapointFL05.VDI_7_12 = _F_List_2005.VDI_7_12;
                                            _FL05_DatapointFL05.VDI_7_13 = _F_List_2005.VDI_7_13;
                                            _FL05_DatapointFL05.VDI_7_14 = _F_List_2005.VDI_7_14;
                                            _FL05_DatapointFL05.VDI_7_15 = _F_List_2005.VDI_7_15;
                                            _FL05_DatapointFL05.VDI_7_16 = _F_List_2005.VDI_7_16;
                                            _FL05_DatapointFL05.VDI_7_17 = _F_List_2005.VDI_7_17;
                                            _FL05_DatapointFL05.VDI_7_18 = _F_List_2005.VDI_7_18;
                                            _FL05_DatapointFL05.VDI_7_19 = _F_List_2005.VDI_7_19;
                                            _FL05_DatapointFL05.VDI_7_20 = _F_List_2005.VDI_7_20;
                                            _FL05_DatapointFL05.VDI_7_21 = _F_List_2005.VDI_7_21;
                                            _FL05_DatapointFL05.VDI_7_22 = _F_List_2005.VDI_7_22;
                                            _FL05_DatapointFL05.VDI_7_23 = _F_List_2005.VDI_7_23;
                                            _FL05_DatapointFL05.VDI_7_24 = _F_List_2005.VDI_7_24;
                                            _FL05_DatapointFL05.VDI_7_25 = _F_List_2005.VDI_7_25;
                                            _FL05_DatapointFL05.VDI_7_26 = _F_List_2005.VDI_7_26;
                                            _FL05_DatapointFL05.VDI_7_27 = _F_List_2005.VDI_7_27;
                                            _FL05_DatapointFL05.VDI_7_28 = _F_List_2005.VDI_7_28;
                                            _FL05_DatapointFL05.VDI_7_29 = _F_List_2005.VDI_7_29;
                                            _FL05_DatapointFL05.VDI_7_30 = _F_List_2005.VDI_7_30;
                                            _FL05_DatapointFL05.VDI_7_31 = _F_List_2005.VDI_7_31;
                                            _FL05_DatapointFL05.VDI_7_32 = _F_List_2005.VDI_7_32;
                                            _FL05_DatapointFL05.VDI_7_33 = _F_List_2005.VDI_7_33;
                                            _FL05_DatapointFL05.VDI_7_34 = _F_List_2005.VDI_7_34;
                                            _FL05_DatapointFL05.VDI_7_35 = _F_List_2005.VDI_7_35;
                                            // The note joins the datapoint's Function_Note and the
                                            // function's Description with one space. String
                                            // concatenation treats a null part as empty, so a null
                                            // note gives a leading space: null and "Pump" give "
                                            // Pump".
                                            _FL05_DatapointFL05.VDI_Note = _FL05_DatapointFL05.Function_Note + " " + _F_List_2005.Description;
                                        }
                                        else
                                        {
                                            // Warning marker for a function name not found in the
                                            // local list. The row is still added, with its
                                            // communication flags and without function columns.
                                            _FL05_DatapointFL05.VDI_Warning = "!!";
                                        }
                                    }
                                    break;
                                // The Server case repeats the Local steps, reading
                                // G_Server_F_List_2005 instead. A change to the merge rules has to
                                // be made in all three cases to keep the three sources behaving
                                // alike.
                                case "Server":
                                    {
                                        // Exact-name test against the server list. When the name
                                        // is not found here, no fallback to the local or project
                                        // list is tried.
                                        if (G_Server_F_List_2005.Where(x => x.Name == _FL05_DatapointFL05.Function_Name).Count() > 0)
                                        {
                                            // The earliest server entry with this name is used.
                                            IF_FUNCTIONLIST.F_List_2005 _F_List_2005 = G_Server_F_List_2005.First(x => x.Name == _FL05_DatapointFL05.Function_Name);
                                            // Counts are summed as in the Local case: text that
                                            // does not parse counts as zero, and all ten count
                                            // columns end up numeric.
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_1, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_1, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_1 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_2, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_2, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_2 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_3, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_3, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_3 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_4, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_4, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_4 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_5, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_1_5, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_5 = (valueDatapoint + valueFunction).ToString();

                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_1, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_1, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_1 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_2, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_2, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_2 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_3, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_3, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_3 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_4, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_4, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_4 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_5, out valueDatapoint);
                                            int.TryParse(_F_List_2005.VDI_2_5, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_5 = (valueDatapoint + valueFunction).ToString();

                                            // The remaining columns are copied unchanged from the
                                            // server function row.
                                            _FL05_DatapointFL05.VDI_3_1 = _F_List_2005.VDI_3_1;
                                            _FL05_DatapointFL05.VDI_3_2 = _F_List_2005.VDI_3_2;
                                            _FL05_DatapointFL05.VDI_3_3 = _F_List_2005.VDI_3_3;
                                            _FL05_DatapointFL05.VDI_3_4 = _F_List_2005.VDI_3_4;
                                            _FL05_DatapointFL05.VDI_3_5 = _F_List_2005.VDI_3_5;
                                            _FL05_DatapointFL05.VDI_3_6 = _F_List_2005.VDI_3_6;

                                            _FL05_DatapointFL05.VDI_4_1 = _F_List_2005.VDI_4_1;
                                            _FL05_DatapointFL05.VDI_4_2 = _F_List_2005.VDI_4_2;
                                            _FL05_DatapointFL05.VDI_4_3 = _F_List_2005.VDI_4_3;
                                            _FL05_DatapointFL05.VDI_4_4 = _F_List_2005.VDI_4_4;
                                            _FL05_DatapointFL05.VDI_4_5 = _F_List_2005.VDI_4_5;

                                            _FL05_DatapointFL05.VDI_5_1 = _F_List_2005.VDI_5_1;
                                            _FL05_DatapointFL05.VDI_5_2 = _F_List_2005.VDI_5_2;
                                            _FL05_DatapointFL05.VDI_5_3 = _F_List_2005.VDI_5_3;
                                            _FL05_DatapointFL05.VDI_5_4 = _F_List_2005.VDI_5_4;
                                            _FL05_DatapointFL05.VDI_5_5 = _F_List_2005.VDI_5_5;
                                            _FL05_DatapointFL05.VDI_5_6 = _F_List_2005.VDI_5_6;
                                            _FL05_DatapointFL05.VDI_5_7 = _F_List_2005.VDI_5_7;
                                            _FL05_DatapointFL05.VDI_5_8 = _F_List_2005.VDI_5_8;

                                            _FL05_DatapointFL05.VDI_6_1 = _F_List_2005.VDI_6_1;
                                            _FL05_DatapointFL05.VDI_6_2 = _F_List_2005.VDI_6_2;
                                            _FL05_DatapointFL05.VDI_6_3 = _F_List_2005.VDI_6_3;
                                            _FL05_DatapointFL05.VDI_6_4 = _F_List_2005.VDI_6_4;
                                            _FL05_DatapointFL05.VDI_6_5 = _F_List_2005.VDI_6_5;
                                            _FL05_DatapointFL05.VDI_6_6 = _F_List_2005.VDI_6_6;
                                            _FL05_DatapointFL05.VDI_6_7 = _F_List_2005.VDI_6_7;
                                            _FL05_DatapointFL05.VDI_6_8 = _F_List_2005.VDI_6_8;
                                            _FL05_DatapointFL05.VDI_6_9 = _F_List_2005.VDI_6_9;
                                            _FL05_DatapointFL05.VDI_6_10 = _F_List_2005.VDI_6_10;
                                            _FL05_DatapointFL05.VDI_6_11 = _F_List_2005.VDI_6_11;
                                            _FL05_DatapointFL05.VDI_6_12 = _F_List_2005.VDI_6_12;
                                            _FL05_DatapointFL05.VDI_6_13 = _F_List_2005.VDI_6_13;

                                            _FL05_DatapointFL05.VDI_7_1 = _F_List_2005.VDI_7_1;
                                            _FL05_DatapointFL05.VDI_7_2 = _F_List_2005.VDI_7_2;
                                            _FL05_DatapointFL05.VDI_7_3 = _F_List_2005.VDI_7_3;
                                            _FL05_DatapointFL05.VDI_7_4 = _F_List_2005.VDI_7_4;

                                            _FL05_DatapointFL05.VDI_8_1 = _F_List_2005.VDI_8_1;
                                            _FL05_DatapointFL05.VDI_8_2 = _F_List_2005.VDI_8_2;
                                            _FL05_DatapointFL05.VDI_8_3 = _F_List_2005.VDI_8_3;
                                            _FL05_DatapointFL05.VDI_8_4 = _F_List_2005.VDI_8_4;

                                            _FL05_DatapointFL05.VDI_1_6 = _F_List_2005.VDI_1_6;
                                            _FL05_DatapointFL05.VDI_1_7 = _F_List_2005.VDI_1_7;
                                            _FL05_DatapointFL05.VDI_1_8 = _F_List_2005.VDI_1_8;
                                            _FL05_DatapointFL05.VDI_1_9 = _F_List_2005.VDI_1_9;
                                            _FL05_DatapointFL05.VDI_1_10 = _F_List_2005.VDI_1_10;
                                            _FL05_DatapointFL05.VDI_1_11 = _F_List_2005.VDI_1_11;

                                            _FL05_DatapointFL05.VDI_3_7 = _F_List_2005.VDI_3_7;
                                            _FL05_DatapointFL05.VDI_3_8 = _F_List_2005.VDI_3_8;
                                            _FL05_DatapointFL05.VDI_3_9 = _F_List_2005.VDI_3_9;
                                            _FL05_DatapointFL05.VDI_3_10 = _F_List_2005.VDI_3_10;
                                            _FL05_DatapointFL05.VDI_3_11 = _F_List_2005.VDI_3_11;
                                            _FL05_DatapointFL05.VDI_3_12 = _F_List_2005.VDI_3_12;

                                            _FL05_DatapointFL05.VDI_6_14 = _F_List_2005.VDI_6_14;
                                            _FL05_DatapointFL05.VDI_6_15 = _F_List_2005.VDI_6_15;
                                            _FL05_DatapointFL05.VDI_6_16 = _F_List_2005.VDI_6_16;
                                            _FL05_DatapointFL05.VDI_6_17 = _F_List_2005.VDI_6_17;
                                            _FL05_DatapointFL05.VDI_6_18 = _F_List_2005.VDI_6_18;

                                            _FL05_DatapointFL05.VDI_7_5 = _F_List_2005.VDI_7_5;
                                            _FL05_DatapointFL05.VDI_7_6 = _F_List_2005.VDI_7_6;
                                            _FL05_DatapointFL05.VDI_7_7 = _F_List_2005.VDI_7_7;
                                            _FL05_DatapointFL05.VDI_7_8 = _F_List_2005.VDI_7_8;
                                            _FL05_DatapointFL05.VDI_7_9 = _F_List_2005.VDI_7_9;
                                            _FL05_DatapointFL05.VDI_7_10 = _F_List_2005.VDI_7_10;
                                            _FL05_DatapointFL05.VDI_7_11 = _F_List_2005.VDI_7_11;
                                            _FL05_DatapointFL05.VDI_7_12 = _F_List_2005.VDI_7_12;
                                            _FL05_DatapointFL05.VDI_7_13 = _F_List_2005.VDI_7_13;
                                            _FL05_DatapointFL05.VDI_7_14 = _F_List_2005.VDI_7_14;
                                            _FL05_DatapointFL05.VDI_7_15 = _F_List_2005.VDI_7_15;
                                            _FL05_DatapointFL05.VDI_7_16 = _F_List_2005.VDI_7_16;
                                            _FL05_DatapointFL05.VDI_7_17 = _F_List_2005.VDI_7_17;
                                            _FL05_DatapointFL05.VDI_7_18 = _F_List_2005.VDI_7_18;
                                            _FL05_DatapointFL05.VDI_7_19 = _F_List_2005.VDI_7_19;
                                            _FL05_DatapointFL05.VDI_7_20 = _F_List_2005.VDI_7_20;
                                            _FL05_DatapointFL05.VDI_7_21 = _F_List_2005.VDI_7_21;
                                            _FL05_DatapointFL05.VDI_7_22 = _F_List_2005.VDI_7_22;
                                            _FL05_DatapointFL05.VDI_7_23 = _F_List_2005.VDI_7_23;
                                            _FL05_DatapointFL05.VDI_7_24 = _F_List_2005.VDI_7_24;
                                            _FL05_DatapointFL05.VDI_7_25 = _F_List_2005.VDI_7_25;
                                            _FL05_DatapointFL05.VDI_7_26 = _F_List_2005.VDI_7_26;
                                            _FL05_DatapointFL05.VDI_7_27 = _F_List_2005.VDI_7_27;
                                            _FL05_DatapointFL05.VDI_7_28 = _F_List_2005.VDI_7_28;
                                            _FL05_DatapointFL05.VDI_7_29 = _F_List_2005.VDI_7_29;
                                            _FL05_DatapointFL05.VDI_7_30 = _F_List_2005.VDI_7_30;
                                            _FL05_DatapointFL05.VDI_7_31 = _F_List_2005.VDI_7_31;
                                            _FL05_DatapointFL05.VDI_7_32 = _F_List_2005.VDI_7_32;
                                            _FL05_DatapointFL05.VDI_7_33 = _F_List_2005.VDI_7_33;
                                            _FL05_DatapointFL05.VDI_7_34 = _F_List_2005.VDI_7_34;
                                            _FL05_DatapointFL05.VDI_7_35 = _F_List_2005.VDI_7_35;
                                            // The note has the same format as in the Local case:
                                            // Function_Note, one space, then the server function's
                                            // Description.
                                            _FL05_DatapointFL05.VDI_Note = _FL05_DatapointFL05.Function_Note + " " + _F_List_2005.Description;
                                        }
                                        else
                                        {
                                            // Server function not found: the warning is set and
                                            // the row is kept.
                                            _FL05_DatapointFL05.VDI_Warning = "!!";
                                        }
                                    }
                                    break;
                                // The Project case repeats the same steps again, against
                                // G_Project_F_List_2005.
                                case "Project":
                                    {
                                        // Exact-name test against the project list; a miss marks
                                        // the row with the warning.
                                        if (G_Project_F_List_2005.Where(x => x.Name == _FL05_DatapointFL05.Function_Name).Count() > 0)
                                        {
                                            // The local variable is named _F_List here but plays
                                            // the same role as _F_List_2005 in the other two
                                            // cases.
                                            IF_FUNCTIONLIST.F_List_2005 _F_List = G_Project_F_List_2005.First(x => x.Name == _FL05_DatapointFL05.Function_Name);
                                            // Counts are merged as before: row flag plus project
                                            // function value, with zero for text that does not
                                            // parse.
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_1, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_1_1, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_1 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_2, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_1_2, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_2 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_3, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_1_3, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_3 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_4, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_1_4, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_4 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_1_5, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_1_5, out valueFunction);
                                            _FL05_DatapointFL05.VDI_1_5 = (valueDatapoint + valueFunction).ToString();

                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_1, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_2_1, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_1 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_2, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_2_2, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_2 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_3, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_2_3, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_3 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_4, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_2_4, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_4 = (valueDatapoint + valueFunction).ToString();
                                            valueDatapoint = 0; valueFunction = 0;
                                            int.TryParse(_FL05_DatapointFL05.VDI_2_5, out valueDatapoint);
                                            int.TryParse(_F_List.VDI_2_5, out valueFunction);
                                            _FL05_DatapointFL05.VDI_2_5 = (valueDatapoint + valueFunction).ToString();

                                            // These columns are copied unchanged from the project
                                            // function row.
                                            _FL05_DatapointFL05.VDI_3_1 = _F_List.VDI_3_1;
                                            _FL05_DatapointFL05.VDI_3_2 = _F_List.VDI_3_2;
                                            _FL05_DatapointFL05.VDI_3_3 = _F_List.VDI_3_3;
                                            _FL05_DatapointFL05.VDI_3_4 = _F_List.VDI_3_4;
                                            _FL05_DatapointFL05.VDI_3_5 = _F_List.VDI_3_5;
                                            _FL05_DatapointFL05.VDI_3_6 = _F_List.VDI_3_6;

                                            _FL05_DatapointFL05.VDI_4_1 = _F_List.VDI_4_1;
                                            _FL05_DatapointFL05.VDI_4_2 = _F_List.VDI_4_2;
                                            _FL05_DatapointFL05.VDI_4_3 = _F_List.VDI_4_3;
                                            _FL05_DatapointFL05.VDI_4_4 = _F_List.VDI_4_4;
                                            _FL05_DatapointFL05.VDI_4_5 = _F_List.VDI_4_5;

                                            _FL05_DatapointFL05.VDI_5_1 = _F_List.VDI_5_1;
                                            _FL05_DatapointFL05.VDI_5_2 = _F_List.VDI_5_2;
                                            _FL05_DatapointFL05.VDI_5_3 = _F_List.VDI_5_3;
                                            _FL05_DatapointFL05.VDI_5_4 = _F_List.VDI_5_4;
                                            _FL05_DatapointFL05.VDI_5_5 = _F_List.VDI_5_5;
                                            _FL05_DatapointFL05.VDI_5_6 = _F_List.VDI_5_6;
                                            _FL05_DatapointFL05.VDI_5_7 = _F_List.VDI_5_7;
                                            _FL05_DatapointFL05.VDI_5_8 = _F_List.VDI_5_8;

                                            _FL05_DatapointFL05.VDI_6_1 = _F_List.VDI_6_1;
                                            _FL05_DatapointFL05.VDI_6_2 = _F_List.VDI_6_2;
                                            _FL05_DatapointFL05.VDI_6_3 = _F_List.VDI_6_3;
                                            _FL05_DatapointFL05.VDI_6_4 = _F_List.VDI_6_4;
                                            _FL05_DatapointFL05.VDI_6_5 = _F_List.VDI_6_5;
                                            _FL05_DatapointFL05.VDI_6_6 = _F_List.VDI_6_6;
                                            _FL05_DatapointFL05.VDI_6_7 = _F_List.VDI_6_7;
                                            _FL05_DatapointFL05.VDI_6_8 = _F_List.VDI_6_8;
                                            _FL05_DatapointFL05.VDI_6_9 = _F_List.VDI_6_9;
                                            _FL05_DatapointFL05.VDI_6_10 = _F_List.VDI_6_10;
                                            _FL05_DatapointFL05.VDI_6_11 = _F_List.VDI_6_11;
                                            _FL05_DatapointFL05.VDI_6_12 = _F_List.VDI_6_12;
                                            _FL05_DatapointFL05.VDI_6_13 = _F_List.VDI_6_13;

                                            _FL05_DatapointFL05.VDI_7_1 = _F_List.VDI_7_1;
                                            _FL05_DatapointFL05.VDI_7_2 = _F_List.VDI_7_2;
                                            _FL05_DatapointFL05.VDI_7_3 = _F_List.VDI_7_3;
                                            _FL05_DatapointFL05.VDI_7_4 = _F_List.VDI_7_4;

                                            _FL05_DatapointFL05.VDI_8_1 = _F_List.VDI_8_1;
                                            _FL05_DatapointFL05.VDI_8_2 = _F_List.VDI_8_2;
                                            _FL05_DatapointFL05.VDI_8_3 = _F_List.VDI_8_3;
                                            _FL05_DatapointFL05.VDI_8_4 = _F_List.VDI_8_4;

                                            _FL05_DatapointFL05.VDI_1_6 = _F_List.VDI_1_6;
                                            _FL05_DatapointFL05.VDI_1_7 = _F_List.VDI_1_7;
                                            _FL05_DatapointFL05.VDI_1_8 = _F_List.VDI_1_8;
                                            _FL05_DatapointFL05.VDI_1_9 = _F_List.VDI_1_9;
                                            _FL05_DatapointFL05.VDI_1_10 = _F_List.VDI_1_10;
                                            _FL05_DatapointFL05.VDI_1_11 = _F_List.VDI_1_11;

                                            _FL05_DatapointFL05.VDI_3_7 = _F_List.VDI_3_7;
                                            _FL05_DatapointFL05.VDI_3_8 = _F_List.VDI_3_8;
                                            _FL05_DatapointFL05.VDI_3_9 = _F_List.VDI_3_9;
                                            _FL05_DatapointFL05.VDI_3_10 = _F_List.VDI_3_10;
                                            _FL05_DatapointFL05.VDI_3_11 = _F_List.VDI_3_11;
                                            _FL05_DatapointFL05.VDI_3_12 = _F_List.VDI_3_12;

                                            _FL05_DatapointFL05.VDI_6_14 = _F_List.VDI_6_14;
                                            _FL05_DatapointFL05.VDI_6_15 = _F_List.VDI_6_15;
                                            _FL05_DatapointFL05.VDI_6_16 = _F_List.VDI_6_16;
                                            _FL05_DatapointFL05.VDI_6_17 = _F_List.VDI_6_17;
                                            _FL05_DatapointFL05.VDI_6_18 = _F_List.VDI_6_18;

                                            _FL05_DatapointFL05.VDI_7_5 = _F_List.VDI_7_5;
                                            _FL05_DatapointFL05.VDI_7_6 = _F_List.VDI_7_6;
                                            _FL05_DatapointFL05.VDI_7_7 = _F_List.VDI_7_7;
                                            _FL05_DatapointFL05.VDI_7_8 = _F_List.VDI_7_8;
                                            _FL05_DatapointFL05.VDI_7_9 = _F_List.VDI_7_9;
                                            _FL05_DatapointFL05.VDI_7_10 = _F_List.VDI_7_10;
                                            _FL05_DatapointFL05.VDI_7_11 = _F_List.VDI_7_11;
                                            _FL05_DatapointFL05.VDI_7_12 = _F_List.VDI_7_12;
                                            _FL05_DatapointFL05.VDI_7_13 = _F_List.VDI_7_13;
                                            _FL05_DatapointFL05.VDI_7_14 = _F_List.VDI_7_14;
                                            _FL05_DatapointFL05.VDI_7_15 = _F_List.VDI_7_15;
                                            _FL05_DatapointFL05.VDI_7_16 = _F_List.VDI_7_16;
                                            _FL05_DatapointFL05.VDI_7_17 = _F_List.VDI_7_17;
                                            _FL05_DatapointFL05.VDI_7_18 = _F_List.VDI_7_18;
                                            _FL05_DatapointFL05.VDI_7_19 = _F_List.VDI_7_19;
                                            _FL05_DatapointFL05.VDI_7_20 = _F_List.VDI_7_20;
                                            _FL05_DatapointFL05.VDI_7_21 = _F_List.VDI_7_21;
                                            _FL05_DatapointFL05.VDI_7_22 = _F_List.VDI_7_22;
                                            _FL05_DatapointFL05.VDI_7_23 = _F_List.VDI_7_23;
                                            _FL05_DatapointFL05.VDI_7_24 = _F_List.VDI_7_24;
                                            _FL05_DatapointFL05.VDI_7_25 = _F_List.VDI_7_25;
                                            _FL05_DatapointFL05.VDI_7_26 = _F_List.VDI_7_26;
                                            _FL05_DatapointFL05.VDI_7_27 = _F_List.VDI_7_27;
                                            _FL05_DatapointFL05.VDI_7_28 = _F_List.VDI_7_28;
                                            _FL05_DatapointFL05.VDI_7_29 = _F_List.VDI_7_29;
                                            _FL05_DatapointFL05.VDI_7_30 = _F_List.VDI_7_30;
                                            _FL05_DatapointFL05.VDI_7_31 = _F_List.VDI_7_31;
                                            _FL05_DatapointFL05.VDI_7_32 = _F_List.VDI_7_32;
                                            _FL05_DatapointFL05.VDI_7_33 = _F_List.VDI_7_33;
                                            _FL05_DatapointFL05.VDI_7_34 = _F_List.VDI_7_34;
                                            _FL05_DatapointFL05.VDI_7_35 = _F_List.VDI_7_35;
                                            // The note is built from Function_Note and the project
                                            // function's Description.
                                            _FL05_DatapointFL05.VDI_Note = _FL05_DatapointFL05.Function_Note + " " + _F_List.Description;
                                        }
                                        else
                                        {
                                            // Project function not found: only the warning is set.
                                            _FL05_DatapointFL05.VDI_Warning = "!!";
                                        }
                                    }
                                    break;
                                // Any Function_Source other than the three names ends here,
                                // including null or a differently cased name such as "local".
                                default:
                                    // Only the warning is set. The count flags from the
                                    // communication step stay as they were, and no function
                                    // columns are filled.
                                    _FL05_DatapointFL05.VDI_Warning = "!!";
                                    break;
                            }
                            #endregion
                            // Every visited pair is added, with or without a warning. The result
                            // count therefore equals the number of datapoint-component pairs found
                            // on the given pages.
                            _componentDatapoints.Add(_FL05_DatapointFL05);
                        }
                    }
                }
                // Sorting is skipped for an empty list, which is then returned as it is.
                if (_componentDatapoints.Count() > 0)
                {
                    // The list returned by SortFL05byComponent replaces the unsorted one. Before
                    // this point, rows are in page, component and datapoint read order.
                    _componentDatapoints = SortFL05byComponent(_componentDatapoints);
                }
            }
            catch (Exception)
            {
                // Rethrowing keeps the original exception and its stack trace. Nothing is logged
                // or undone, and FL_Pages keeps the pages assigned at the start of this call.
                throw;
            }
            // If an exception is thrown, it is passed on to the caller and no list is returned.
            return _componentDatapoints;
        }
    }
}
