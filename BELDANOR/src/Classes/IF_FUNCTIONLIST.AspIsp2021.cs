/*
 * Builds a per-system summary of datapoint counts for the FL.21 table from a set of project pages.
 * It works in two phases. First, each component on each page becomes a row. The row's key values
 * come from its page and component, and its VDI counters are tallied from the component's
 * datapoints, both by datapoint type and from the counters of a matched function-list entry.
 * Second, rows that share a system key are merged into one summary row by adding their counters
 * field by field. The page list is kept in the FL_Pages field, and GetFLFunctions runs before any
 * function list is read.
 */
using BELDANOR.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace BELDANOR.Classes
{
    //Funkcionalnosti listu funkčných zostáv
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns one summary row per system key, built from the given pages; the SelectedNode ID
        /// becomes the PageID of every summary row. Any exception ends the run and is passed on to
        /// the caller.
        /// </summary>
        public List<DatapointFL21> GetFLASPISP21(TreeNodeProject SelectedNode, List<ProjectPage> ProjectPages)
        {
            //točíme celými stránkami
            GetFLFunctions();
            // Holds one intermediate row per component across all pages. It only feeds the
            // grouping phase and is never returned. GetFLFunctions has already been called at this
            // point, before any of the three function lists is read further down.
            List<DatapointFL21> list = new List<DatapointFL21>();
            // The returned list: one row per distinct S_KEY_SYSTEM found in list, in the order in
            // which those keys first appear among the component rows.
            List<DatapointFL21> result21 = new List<DatapointFL21>();
            // Any exception from the database calls, the key builders or the list lookups leaves
            // this block through the bare rethrow at the end. The caller therefore gets either the
            // complete result21 or an exception, never a partial list.
            try
            {
                // FL_Pages gets a fresh list on every call, so pages from an earlier call never
                // carry over into this run.
                FL_Pages = new List<ProjectPage>();
                // If ProjectPages is null, AddRange throws ArgumentNullException, which reaches
                // the caller. An empty ProjectPages gives no pages, no rows and an empty result.
                FL_Pages.AddRange(ProjectPages);

                // Iterates the copy held in FL_Pages rather than ProjectPages itself. Each page
                // contributes exactly one row per component it holds, however many datapoints
                // those components have.
                foreach (ProjectPage page in FL_Pages) // main cyklus Pages
                {
                    // ze stránky je potřeba dostat komponenty a datové body
                    List<Component> _components = new List<Component>();
                    List<Datapoint> _datapoints = new List<Datapoint>();

                    // Components and datapoints are both fetched by the same PAGE_ID. The
                    // datapoints matched below can therefore only belong to components of the
                    // current page, never to a component on another page.
                    _components = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
                    _datapoints = G_Database.G.GetDefaultDatapointsPage(page.PAGE_ID);

                    // Every component yields one row in list, including a component with no
                    // datapoints. Such a row keeps its keys and system values, but the datapoint
                    // loop below never runs for it, so it gets no type counts and no function
                    // counts.
                    foreach (Component _component in _components)
                    {
                        // The list created here is discarded at once and replaced by the filtered
                        // result on the next line.
                        List<Datapoint> _add = new List<Datapoint>();
                        // A datapoint belongs to the component when its ComponentID text equals
                        // the component's ComponentID after ToString. The comparison is exact and
                        // case-sensitive. For example, a datapoint ComponentID of "12" matches
                        // component 12, but " 12" with a leading space does not and is counted
                        // nowhere.
                        _add = _datapoints.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();

                        // A new DatapointFL21 is created per component. Counters, notes and
                        // warnings therefore never pass from one component's row to the next.
                        DatapointFL21 newDp = new DatapointFL21();

                        //datapointy nepotřebuju, nepoužívají se v první objasňovací tabulce pro FL.21
                        newDp.DatapointID = "";
                        //potřebuju identifikaci komponency kvůli klíčům
                        newDp.ComponentID = _component.ComponentID;
                        //page je tam pro identifikaci stránky (názvu), na které je komponenta
                        newDp.PageID = _component.PageID;
                        //datapoint mi v komponentně nepomohou, nepoužívají se
                        newDp.Type = "";
                        // Datapoint-level descriptive fields stay empty on a component row. Only
                        // the key values, the derived keys and the VDI counters are used further
                        // on.
                        newDp.Communication = "";
                        newDp.Key = "";
                        newDp.Counter = "";
                        newDp.Signal = "";
                        newDp.LVB = "";
                        newDp.Function = "";
                        newDp.FunctionShort = "";
                        newDp.FunctionLong = "";
                        newDp.Note = "";
                        newDp.Comment = "";
                        //nepředávám název, protože datové body reprezentují funkce, a my je potřebujeme teď sčítat označením funkcie, takže nepotřebuju ani app, ani created, Databázi, z tohoto důvodu jsou funkce E,R,S,B,A,?
                        newDp.Function_Source = "";
                        // The function name is blanked on the row itself. The name used for the
                        // lookups below is read from each datapoint, not from this row.
                        newDp.Function_Name = "";
                        newDp.Function_Note = "";
                        newDp.MakroID = "";
                        newDp.Mark = "";


                        //postupně se z databáze dostává _Level a _room tak, aby bol vyplnený _LevelObject a RoomObject
                        newDp.keyValues = new KeyValues();
                        // Page-level key values (ASP name and description, property, building,
                        // ASP, CPU, installation, assembly, system name, description and key,
                        // type) come from the page. They are identical for every component row
                        // built from that page.
                        newDp.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
                        newDp.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
                        newDp.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
                        newDp.keyValues.KEY_BUILDING = page.KEY_BUILDING;
                        newDp.keyValues.KEY_ASP = page.KEY_ASP;
                        newDp.keyValues.KEY_CPU = page.KEY_CPU;
                        newDp.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
                        newDp.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
                        // KEY_SYSTEM_NAME and KEY_SYSTEM_DESCRIPTION from the page are what the
                        // row shows as system name and description, unless the page's KEY_SYSTEM
                        // is the wildcard "%".
                        newDp.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
                        newDp.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
                        // KEY_SYSTEM is tested against "%" further down. That test decides whether
                        // the page or the component's local system supplies the displayed system
                        // name and description.
                        newDp.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
                        newDp.keyValues.KEY_TYP = page.KEY_TYP;

                        // Component-level key values come from the component itself. The level and
                        // room written here can still be replaced below when the page is a
                        // SchemaRoom page.
                        newDp.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                        newDp.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                        newDp.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                        newDp.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                        newDp.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                        newDp.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                        newDp.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                        newDp.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                        // This component level is kept on ordinary pages. On SchemaRoom pages it
                        // survives only when the page's own level is "%".
                        newDp.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                        newDp.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                        newDp.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                        newDp.keyValues.KEY_COMPONENT_MARK = _component.Mark;



                        // Datapoint key values are blanked because each row stands for a whole
                        // component rather than for one datapoint.
                        newDp.keyValues.KEY_DATAPOINT_SIGN = "";
                        newDp.keyValues.KEY_DATAPOINT_COUNTER = "";
                        newDp.keyValues.KEY_DATAPOINT_TYPE = "";
                        newDp.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                        newDp.keyValues.KEY_DATAPOINT_LVB = "";
                        newDp.keyValues.KEY_DATAPOINT_SIGNAL = "";
                        newDp.keyValues.KEY_DATAPOINT_FUNCTION = "";
                        newDp.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                        newDp.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                        // Local system values come from the component. They supply the row's
                        // system name and description when the page's KEY_SYSTEM is "%".
                        newDp.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                        newDp.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                        newDp.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                        // _Level_Object a _Room_OBject
                        if (page.KEY_SYSTEM_TYP == "SchemaRoom")
                        {
                            // On SchemaRoom pages the page's level wins over the component's,
                            // unless the page holds exactly "%". Page level "%" with component
                            // level "2" gives "2". Page level "3" gives "3", whatever the
                            // component holds. Any text other than "%", including an empty string,
                            // overrides the component.
                            newDp.keyValues.KEY_COMPONENT_LEVEL = (page.KEY_LEVEL == "%") ? _component.Level : page.KEY_LEVEL;
                            // The room follows the same rule, independently of the level. A page
                            // can therefore fix the level and still leave the room to each
                            // component, or the other way round.
                            newDp.keyValues.KEY_COMPONENT_ROOM = (page.KEY_ROOM == "%") ? _component.Room : page.KEY_ROOM;
                        }

                        // No datapoint key or label is built for a component row.
                        newDp.S_KEY_DATAPOINT = "";
                        newDp.S_KEY_DATAPOINT_LABEL = "";

                        // The component key and label are built from keyValues only after the
                        // SchemaRoom override. Whatever level and room values they draw on are
                        // therefore the final ones for this row.
                        newDp.S_KEY_COMPONENT = if_key.Create_Component_Key(newDp.keyValues);
                        newDp.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(newDp.keyValues);

                        //vyberáme hlavičku modelu FL dle  KEY_SYSTEM

                        newDp.S_KEY_ASP = if_key.Create_ASPISP_Key(newDp.keyValues);
                        // The ASP name and description are copied straight from the key values
                        // that came from the page; they are not derived.
                        newDp.S_KEY_ASP_NAME = newDp.keyValues.KEY_ASP_NAME;
                        newDp.S_KEY_ASP_DESCRIPTION = newDp.keyValues.KEY_ASP_DESCRIPTION;

                        //může se stát, že obsluha zadal _localSystem nebo _system totiž % a následně je potřeba najít  klíče  _SystemName a _SystemDescription
                        if (newDp.keyValues.KEY_SYSTEM == "%")
                        {
                            // When KEY_SYSTEM is "%", the key is still built by the same
                            // Create_System_Key call as in the other branch. Only the displayed
                            // name and description switch to the component's local system values,
                            // so two components on a "%" page can show different system names.
                            newDp.S_KEY_SYSTEM = if_key.Create_System_Key(newDp.keyValues);
                            newDp.S_KEY_SYSTEM_NAME = newDp.keyValues.KEY_LOCAL_SYSTEM_NAME;
                            newDp.S_KEY_SYSTEM_DESCRIPTION = newDp.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                        }
                        else
                        {
                            // With a concrete KEY_SYSTEM, the page's own system name and
                            // description are shown. Every component of that page therefore shares
                            // them.
                            newDp.S_KEY_SYSTEM = if_key.Create_System_Key(newDp.keyValues);
                            newDp.S_KEY_SYSTEM_NAME = newDp.keyValues.KEY_SYSTEM_NAME;
                            newDp.S_KEY_SYSTEM_DESCRIPTION = newDp.keyValues.KEY_SYSTEM_DESCRIPTION;
                        }

                        // VDI_Key comes from one more Create_System_Key call over the same
                        // keyValues that produced S_KEY_SYSTEM just above.
                        newDp.VDI_Key = if_key.Create_System_Key(newDp.keyValues);
                        // VDI_Label copies S_KEY_SYSTEM_DESCRIPTION, so it must stay after the
                        // branch above. It is the local system description for a "%" system,
                        // otherwise the page's system description.
                        newDp.VDI_Label = newDp.S_KEY_SYSTEM_DESCRIPTION;

                        // Each datapoint adds to the row's counters in two ways: once by its Type,
                        // and then with all counters of the function-list entry named by its
                        // Function_Source and Function_Name. Counters are kept as strings, so
                        // every step parses, adds and writes the text back.
                        foreach (Datapoint _datapoint in _add)
                        {
                            // int.TryParse always writes its out argument, and writes 0 when the
                            // text is null, empty, not an integer or outside the int range. A
                            // counter that was never set therefore counts as 0, and its first
                            // increment writes "1".
                            int i = 0;
                            int j = 0;

                            // VDI_Communication is reset to empty for every datapoint. After the
                            // loop it is empty on any component row that had at least one
                            // datapoint.
                            newDp.VDI_Communication = "";

                            // Type checks are exact, case-sensitive comparisons, and no code
                            // appears in two blocks, so a datapoint raises at most one type
                            // counter. A type listed nowhere, or null, raises none and can only be
                            // counted through the function lookup. AI datapoints count into
                            // VDI_1_1_1.
                            if (_datapoint.Type == "AI")
                            {
                                i = 0;
                                j = 0;
                                // Trace: an unset VDI_1_1_1 parses as 0 and becomes "1". A second
                                // AI datapoint on the same component then turns "1" into "2".
                                int.TryParse(newDp.VDI_1_1_1, out j);
                                newDp.VDI_1_1_1 = (1 + j).ToString();
                            }
                            // BI, ZE and MI share the VDI_1_1_2 counter. Three BI and one MI
                            // datapoint on one component give "4", with no split by type.
                            if (_datapoint.Type == "BI" || _datapoint.Type == "ZE" || _datapoint.Type == "MI")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_1_2, out j);
                                newDp.VDI_1_1_2 = (1 + j).ToString();
                            }
                            // AO datapoints count into VDI_1_1_3.
                            if (_datapoint.Type == "AO")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_1_3, out j);
                                newDp.VDI_1_1_3 = (1 + j).ToString();
                            }
                            // BO and MO share the VDI_1_1_4 counter.
                            if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_1_4, out j);
                                newDp.VDI_1_1_4 = (1 + j).ToString();
                            }
                            // AV datapoints count into VDI_1_2_1.
                            if (_datapoint.Type == "AV")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_2_1, out j);
                                newDp.VDI_1_2_1 = (1 + j).ToString();
                            }
                            // BV and MV share the VDI_1_2_2 counter.
                            if (_datapoint.Type == "BV" || _datapoint.Type == "MV")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_2_2, out j);
                                newDp.VDI_1_2_2 = (1 + j).ToString();
                            }
                            // SCHED, CAL, NC and TLOG each have their own counter in the VDI_1_3
                            // group, VDI_1_3_1 to VDI_1_3_4 in that order.
                            if (_datapoint.Type == "SCHED")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_3_1, out j);
                                newDp.VDI_1_3_1 = (1 + j).ToString();
                            }
                            if (_datapoint.Type == "CAL")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_3_2, out j);
                                newDp.VDI_1_3_2 = (1 + j).ToString();
                            }
                            if (_datapoint.Type == "NC")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_3_3, out j);
                                newDp.VDI_1_3_3 = (1 + j).ToString();
                            }
                            if (_datapoint.Type == "TLOG")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_3_4, out j);
                                newDp.VDI_1_3_4 = (1 + j).ToString();
                            }
                            // KO, DEV, LP, EE and SV all count into VDI_1_3_5. That counter cannot
                            // tell these five types apart.
                            if (_datapoint.Type == "KO"||_datapoint.Type=="DEV"
                                || _datapoint.Type == "LP" || _datapoint.Type == "EE" || _datapoint.Type == "SV")
                            {
                                i = 0; j = 0;
                                int.TryParse(newDp.VDI_1_3_5, out j);
                                newDp.VDI_1_3_5 = (1 + j).ToString();
                            }

                            // Function_Source chooses which of the three function lists the
                            // datapoint's Function_Name is looked up in. The match is exact and
                            // case-sensitive, so "local", an empty source or a null source all
                            // fall to default and mark the row with "!!".
                            switch (_datapoint.Function_Source)
                            {
                                case "Local":
                                    // Names are matched exactly. Count and First each scan the
                                    // Local list separately, and when several entries share a
                                    // name, only the first one in list order is used.
                                    if (G_Local_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // F_item supplies a whole set of counters. Each one is
                                        // added to the row's counter of the same name, so the row
                                        // accumulates every matched entry of every datapoint of
                                        // the component.
                                        IF_FUNCTIONLIST.F_List_2021 F_item = G_Local_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).First();
                                        i = 0; j = 0;
                                        // Trace: for an AI datapoint, the type step has already
                                        // raised VDI_1_1_1, say from "0" to "1". An entry holding
                                        // VDI_1_1_1 "2" then brings it to "3", because type and
                                        // function counts add into the same counter.
                                        int.TryParse(newDp.VDI_1_1_1, out i);
                                        int.TryParse(F_item.VDI_1_1_1, out j);
                                        newDp.VDI_1_1_1 = (i + j).ToString();

                                        // The same parse, add and write step repeats for every
                                        // counter from VDI_1_1_2 through VDI_3_1_6. An empty or
                                        // non-numeric entry counter adds 0, but still turns an
                                        // unset row counter into "0".
                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_2, out i);
                                        int.TryParse(F_item.VDI_1_1_2, out j);
                                        newDp.VDI_1_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_3, out i);
                                        int.TryParse(F_item.VDI_1_1_3, out j);
                                        newDp.VDI_1_1_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_4, out i);
                                        int.TryParse(F_item.VDI_1_1_4, out j);
                                        newDp.VDI_1_1_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_2_1, out i);
                                        int.TryParse(F_item.VDI_1_2_1, out j);
                                        newDp.VDI_1_2_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_2_2, out i);
                                        int.TryParse(F_item.VDI_1_2_2, out j);
                                        newDp.VDI_1_2_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_1, out i);
                                        int.TryParse(F_item.VDI_1_3_1, out j);
                                        newDp.VDI_1_3_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_2, out i);
                                        int.TryParse(F_item.VDI_1_3_2, out j);
                                        newDp.VDI_1_3_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_3, out i);
                                        int.TryParse(F_item.VDI_1_3_3, out j);
                                        newDp.VDI_1_3_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_4, out i);
                                        int.TryParse(F_item.VDI_1_3_4, out j);
                                        newDp.VDI_1_3_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_5, out i);
                                        int.TryParse(F_item.VDI_1_3_5, out j);
                                        newDp.VDI_1_3_5 = (i + j).ToString();

                                        // The counters of groups 2 and 3 get values only from
                                        // function entries. None of the Type checks above touches
                                        // them.
                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_1_1, out i);
                                        int.TryParse(F_item.VDI_2_1_1, out j);
                                        newDp.VDI_2_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_1_2, out i);
                                        int.TryParse(F_item.VDI_2_1_2, out j);
                                        newDp.VDI_2_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_1, out i);
                                        int.TryParse(F_item.VDI_2_2_1, out j);
                                        newDp.VDI_2_2_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_2, out i);
                                        int.TryParse(F_item.VDI_2_2_2, out j);
                                        newDp.VDI_2_2_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_3, out i);
                                        int.TryParse(F_item.VDI_2_2_3, out j);
                                        newDp.VDI_2_2_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_4, out i);
                                        int.TryParse(F_item.VDI_2_2_4, out j);
                                        newDp.VDI_2_2_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_5, out i);
                                        int.TryParse(F_item.VDI_2_2_5, out j);
                                        newDp.VDI_2_2_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_6, out i);
                                        int.TryParse(F_item.VDI_2_2_6, out j);
                                        newDp.VDI_2_2_6 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_7, out i);
                                        int.TryParse(F_item.VDI_2_2_7, out j);
                                        newDp.VDI_2_2_7 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_8, out i);
                                        int.TryParse(F_item.VDI_2_2_8, out j);
                                        newDp.VDI_2_2_8 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_9, out i);
                                        int.TryParse(F_item.VDI_2_2_9, out j);
                                        newDp.VDI_2_2_9 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_10, out i);
                                        int.TryParse(F_item.VDI_2_2_10, out j);
                                        newDp.VDI_2_2_10 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_11, out i);
                                        int.TryParse(F_item.VDI_2_2_11, out j);
                                        newDp.VDI_2_2_11 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_12, out i);
                                        int.TryParse(F_item.VDI_2_2_12, out j);
                                        newDp.VDI_2_2_12 = (i + j).ToString();

                                        // Trace for the VDI_2_3 group: a component with two
                                        // datapoints naming the same Local entry, whose VDI_2_3_1
                                        // is "1", ends with VDI_2_3_1 "2", because the entry is
                                        // added once per datapoint.
                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_1, out i);
                                        int.TryParse(F_item.VDI_2_3_1, out j);
                                        newDp.VDI_2_3_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_2, out i);
                                        int.TryParse(F_item.VDI_2_3_2, out j);
                                        newDp.VDI_2_3_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_3, out i);
                                        int.TryParse(F_item.VDI_2_3_3, out j);
                                        newDp.VDI_2_3_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_4, out i);
                                        int.TryParse(F_item.VDI_2_3_4, out j);
                                        newDp.VDI_2_3_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_5, out i);
                                        int.TryParse(F_item.VDI_2_3_5, out j);
                                        newDp.VDI_2_3_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_6, out i);
                                        int.TryParse(F_item.VDI_2_3_6, out j);
                                        newDp.VDI_2_3_6 = (i + j).ToString();

                                        int.TryParse(newDp.VDI_2_3_7, out i);
                                        int.TryParse(F_item.VDI_2_3_7, out j);
                                        newDp.VDI_2_3_7 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_8, out i);
                                        int.TryParse(F_item.VDI_2_3_8, out j);
                                        newDp.VDI_2_3_8 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_9, out i);
                                        int.TryParse(F_item.VDI_2_3_9, out j);
                                        newDp.VDI_2_3_9 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_1, out i);
                                        int.TryParse(F_item.VDI_2_4_1, out j);
                                        newDp.VDI_2_4_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_2, out i);
                                        int.TryParse(F_item.VDI_2_4_2, out j);
                                        newDp.VDI_2_4_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_3, out i);
                                        int.TryParse(F_item.VDI_2_4_3, out j);
                                        newDp.VDI_2_4_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_4, out i);
                                        int.TryParse(F_item.VDI_2_4_4, out j);
                                        newDp.VDI_2_4_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_5, out i);
                                        int.TryParse(F_item.VDI_2_4_5, out j);
                                        newDp.VDI_2_4_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_1, out i);
                                        int.TryParse(F_item.VDI_2_5_1, out j);
                                        newDp.VDI_2_5_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_2, out i);
                                        int.TryParse(F_item.VDI_2_5_2, out j);
                                        newDp.VDI_2_5_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_3, out i);
                                        int.TryParse(F_item.VDI_2_5_3, out j);
                                        newDp.VDI_2_5_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_4, out i);
                                        int.TryParse(F_item.VDI_2_5_4, out j);
                                        newDp.VDI_2_5_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_1, out i);
                                        int.TryParse(F_item.VDI_2_6_1, out j);
                                        newDp.VDI_2_6_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_2, out i);
                                        int.TryParse(F_item.VDI_2_6_2, out j);
                                        newDp.VDI_2_6_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_3, out i);
                                        int.TryParse(F_item.VDI_2_6_3, out j);
                                        newDp.VDI_2_6_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_4, out i);
                                        int.TryParse(F_item.VDI_2_6_4, out j);
                                        newDp.VDI_2_6_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_5, out i);
                                        int.TryParse(F_item.VDI_2_6_5, out j);
                                        newDp.VDI_2_6_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_7_1, out i);
                                        int.TryParse(F_item.VDI_2_7_1, out j);
                                        newDp.VDI_2_7_1 = (i + j).ToString();

                                        // The VDI_3_1 counters, VDI_3_1_1 to VDI_3_1_6, are the
                                        // last ones summed from the entry.
                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_1, out i);
                                        int.TryParse(F_item.VDI_3_1_1, out j);
                                        newDp.VDI_3_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_2, out i);
                                        int.TryParse(F_item.VDI_3_1_2, out j);
                                        newDp.VDI_3_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_3, out i);
                                        int.TryParse(F_item.VDI_3_1_3, out j);
                                        newDp.VDI_3_1_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_4, out i);
                                        int.TryParse(F_item.VDI_3_1_4, out j);
                                        newDp.VDI_3_1_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_5, out i);
                                        int.TryParse(F_item.VDI_3_1_5, out j);
                                        newDp.VDI_3_1_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_6, out i);
                                        int.TryParse(F_item.VDI_3_1_6, out j);
                                        newDp.VDI_3_1_6 = (i + j).ToString();
                                        // VDI_Note is cleared on a match. VDI_Warning is not, so a
                                        // "!!" set by an earlier unmatched datapoint of the same
                                        // component stays on the row.
                                        newDp.VDI_Note = "";
                                    }
                                    else
                                    {
                                        // A name missing from the Local list marks the row with
                                        // "!!" and adds nothing beyond the type count already
                                        // made. The loop carries on with the next datapoint.
                                        newDp.VDI_Warning = "!!";
                                    }
                                    break;
                                // Server sources are looked up in G_Server_F_List_2021 by the same
                                // exact-name rule. Their counters are summed field by field just
                                // as for Local.
                                case "Server":
                                    if (G_Server_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // When several Server entries share the name, the first
                                        // one in list order is used.
                                        IF_FUNCTIONLIST.F_List_2021 F_item = G_Server_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).First();
                                        i = 0; j = 0;
                                        // Trace: a row VDI_1_1_1 of "1" from the type step and a
                                        // Server entry with "4" give "5".
                                        int.TryParse(newDp.VDI_1_1_1, out i);
                                        int.TryParse(F_item.VDI_1_1_1, out j);
                                        newDp.VDI_1_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_2, out i);
                                        int.TryParse(F_item.VDI_1_1_2, out j);
                                        newDp.VDI_1_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_3, out i);
                                        int.TryParse(F_item.VDI_1_1_3, out j);
                                        newDp.VDI_1_1_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_4, out i);
                                        int.TryParse(F_item.VDI_1_1_4, out j);
                                        newDp.VDI_1_1_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_2_1, out i);
                                        int.TryParse(F_item.VDI_1_2_1, out j);
                                        newDp.VDI_1_2_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_2_2, out i);
                                        int.TryParse(F_item.VDI_1_2_2, out j);
                                        newDp.VDI_1_2_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_1, out i);
                                        int.TryParse(F_item.VDI_1_3_1, out j);
                                        newDp.VDI_1_3_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_2, out i);
                                        int.TryParse(F_item.VDI_1_3_2, out j);
                                        newDp.VDI_1_3_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_3, out i);
                                        int.TryParse(F_item.VDI_1_3_3, out j);
                                        newDp.VDI_1_3_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_4, out i);
                                        int.TryParse(F_item.VDI_1_3_4, out j);
                                        newDp.VDI_1_3_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_5, out i);
                                        int.TryParse(F_item.VDI_1_3_5, out j);
                                        newDp.VDI_1_3_5 = (i + j).ToString();

                                        // As in the Local case, the group 2 and group 3 counters
                                        // grow here only from the matched entry's values.
                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_1_1, out i);
                                        int.TryParse(F_item.VDI_2_1_1, out j);
                                        newDp.VDI_2_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_1_2, out i);
                                        int.TryParse(F_item.VDI_2_1_2, out j);
                                        newDp.VDI_2_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_1, out i);
                                        int.TryParse(F_item.VDI_2_2_1, out j);
                                        newDp.VDI_2_2_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_2, out i);
                                        int.TryParse(F_item.VDI_2_2_2, out j);
                                        newDp.VDI_2_2_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_3, out i);
                                        int.TryParse(F_item.VDI_2_2_3, out j);
                                        newDp.VDI_2_2_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_4, out i);
                                        int.TryParse(F_item.VDI_2_2_4, out j);
                                        newDp.VDI_2_2_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_5, out i);
                                        int.TryParse(F_item.VDI_2_2_5, out j);
                                        newDp.VDI_2_2_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_6, out i);
                                        int.TryParse(F_item.VDI_2_2_6, out j);
                                        newDp.VDI_2_2_6 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_7, out i);
                                        int.TryParse(F_item.VDI_2_2_7, out j);
                                        newDp.VDI_2_2_7 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_8, out i);
                                        int.TryParse(F_item.VDI_2_2_8, out j);
                                        newDp.VDI_2_2_8 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_9, out i);
                                        int.TryParse(F_item.VDI_2_2_9, out j);
                                        newDp.VDI_2_2_9 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_10, out i);
                                        int.TryParse(F_item.VDI_2_2_10, out j);
                                        newDp.VDI_2_2_10 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_11, out i);
                                        int.TryParse(F_item.VDI_2_2_11, out j);
                                        newDp.VDI_2_2_11 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_12, out i);
                                        int.TryParse(F_item.VDI_2_2_12, out j);
                                        newDp.VDI_2_2_12 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_1, out i);
                                        int.TryParse(F_item.VDI_2_3_1, out j);
                                        newDp.VDI_2_3_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_2, out i);
                                        int.TryParse(F_item.VDI_2_3_2, out j);
                                        newDp.VDI_2_3_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_3, out i);
                                        int.TryParse(F_item.VDI_2_3_3, out j);
                                        newDp.VDI_2_3_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_4, out i);
                                        int.TryParse(F_item.VDI_2_3_4, out j);
                                        newDp.VDI_2_3_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_5, out i);
                                        int.TryParse(F_item.VDI_2_3_5, out j);
                                        newDp.VDI_2_3_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_6, out i);
                                        int.TryParse(F_item.VDI_2_3_6, out j);
                                        newDp.VDI_2_3_6 = (i + j).ToString();

                                        int.TryParse(newDp.VDI_2_3_7, out i);
                                        int.TryParse(F_item.VDI_2_3_7, out j);
                                        newDp.VDI_2_3_7 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_8, out i);
                                        int.TryParse(F_item.VDI_2_3_8, out j);
                                        newDp.VDI_2_3_8 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_9, out i);
                                        int.TryParse(F_item.VDI_2_3_9, out j);
                                        newDp.VDI_2_3_9 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_1, out i);
                                        int.TryParse(F_item.VDI_2_4_1, out j);
                                        newDp.VDI_2_4_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_2, out i);
                                        int.TryParse(F_item.VDI_2_4_2, out j);
                                        newDp.VDI_2_4_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_3, out i);
                                        int.TryParse(F_item.VDI_2_4_3, out j);
                                        newDp.VDI_2_4_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_4, out i);
                                        int.TryParse(F_item.VDI_2_4_4, out j);
                                        newDp.VDI_2_4_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_5, out i);
                                        int.TryParse(F_item.VDI_2_4_5, out j);
                                        newDp.VDI_2_4_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_1, out i);
                                        int.TryParse(F_item.VDI_2_5_1, out j);
                                        newDp.VDI_2_5_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_2, out i);
                                        int.TryParse(F_item.VDI_2_5_2, out j);
                                        newDp.VDI_2_5_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_3, out i);
                                        int.TryParse(F_item.VDI_2_5_3, out j);
                                        newDp.VDI_2_5_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_4, out i);
                                        int.TryParse(F_item.VDI_2_5_4, out j);
                                        newDp.VDI_2_5_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_1, out i);
                                        int.TryParse(F_item.VDI_2_6_1, out j);
                                        newDp.VDI_2_6_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_2, out i);
                                        int.TryParse(F_item.VDI_2_6_2, out j);
                                        newDp.VDI_2_6_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_3, out i);
                                        int.TryParse(F_item.VDI_2_6_3, out j);
                                        newDp.VDI_2_6_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_4, out i);
                                        int.TryParse(F_item.VDI_2_6_4, out j);
                                        newDp.VDI_2_6_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_5, out i);
                                        int.TryParse(F_item.VDI_2_6_5, out j);
                                        newDp.VDI_2_6_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_7_1, out i);
                                        int.TryParse(F_item.VDI_2_7_1, out j);
                                        newDp.VDI_2_7_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        // The VDI_3_1 group closes the Server summing, as it does
                                        // for the other sources.
                                        int.TryParse(newDp.VDI_3_1_1, out i);
                                        int.TryParse(F_item.VDI_3_1_1, out j);
                                        newDp.VDI_3_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_2, out i);
                                        int.TryParse(F_item.VDI_3_1_2, out j);
                                        newDp.VDI_3_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_3, out i);
                                        int.TryParse(F_item.VDI_3_1_3, out j);
                                        newDp.VDI_3_1_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_4, out i);
                                        int.TryParse(F_item.VDI_3_1_4, out j);
                                        newDp.VDI_3_1_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_5, out i);
                                        int.TryParse(F_item.VDI_3_1_5, out j);
                                        newDp.VDI_3_1_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_6, out i);
                                        int.TryParse(F_item.VDI_3_1_6, out j);
                                        newDp.VDI_3_1_6 = (i + j).ToString();
                                        // A matched Server entry clears VDI_Note but leaves any
                                        // earlier "!!" warning in place.
                                        newDp.VDI_Note = "";
                                    }
                                    else
                                    {
                                        // An unknown Server function name marks the row with "!!".
                                        // Any type count already made for this datapoint stays.
                                        newDp.VDI_Warning = "!!";
                                    }
                                    break;
                                // Project sources use G_Project_F_List_2021, with the same
                                // exact-name lookup, first-match rule and field-by-field summing.
                                case "Project":
                                    if (G_Project_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        IF_FUNCTIONLIST.F_List_2021 F_item = G_Project_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).First();
                                        i = 0; j = 0;
                                        // Trace: an unset row VDI_1_1_1 (0) plus a Project entry
                                        // value "2" writes "2". For an AI datapoint, the earlier
                                        // type step would make it "3" instead.
                                        int.TryParse(newDp.VDI_1_1_1, out i);
                                        int.TryParse(F_item.VDI_1_1_1, out j);
                                        newDp.VDI_1_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_2, out i);
                                        int.TryParse(F_item.VDI_1_1_2, out j);
                                        newDp.VDI_1_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_3, out i);
                                        int.TryParse(F_item.VDI_1_1_3, out j);
                                        newDp.VDI_1_1_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_1_4, out i);
                                        int.TryParse(F_item.VDI_1_1_4, out j);
                                        newDp.VDI_1_1_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_2_1, out i);
                                        int.TryParse(F_item.VDI_1_2_1, out j);
                                        newDp.VDI_1_2_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_2_2, out i);
                                        int.TryParse(F_item.VDI_1_2_2, out j);
                                        newDp.VDI_1_2_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_1, out i);
                                        int.TryParse(F_item.VDI_1_3_1, out j);
                                        newDp.VDI_1_3_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_2, out i);
                                        int.TryParse(F_item.VDI_1_3_2, out j);
                                        newDp.VDI_1_3_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_3, out i);
                                        int.TryParse(F_item.VDI_1_3_3, out j);
                                        newDp.VDI_1_3_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_4, out i);
                                        int.TryParse(F_item.VDI_1_3_4, out j);
                                        newDp.VDI_1_3_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_1_3_5, out i);
                                        int.TryParse(F_item.VDI_1_3_5, out j);
                                        newDp.VDI_1_3_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_1_1, out i);
                                        int.TryParse(F_item.VDI_2_1_1, out j);
                                        newDp.VDI_2_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_1_2, out i);
                                        int.TryParse(F_item.VDI_2_1_2, out j);
                                        newDp.VDI_2_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_1, out i);
                                        int.TryParse(F_item.VDI_2_2_1, out j);
                                        newDp.VDI_2_2_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_2, out i);
                                        int.TryParse(F_item.VDI_2_2_2, out j);
                                        newDp.VDI_2_2_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_3, out i);
                                        int.TryParse(F_item.VDI_2_2_3, out j);
                                        newDp.VDI_2_2_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_4, out i);
                                        int.TryParse(F_item.VDI_2_2_4, out j);
                                        newDp.VDI_2_2_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_5, out i);
                                        int.TryParse(F_item.VDI_2_2_5, out j);
                                        newDp.VDI_2_2_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_6, out i);
                                        int.TryParse(F_item.VDI_2_2_6, out j);
                                        newDp.VDI_2_2_6 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_7, out i);
                                        int.TryParse(F_item.VDI_2_2_7, out j);
                                        newDp.VDI_2_2_7 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_8, out i);
                                        int.TryParse(F_item.VDI_2_2_8, out j);
                                        newDp.VDI_2_2_8 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_9, out i);
                                        int.TryParse(F_item.VDI_2_2_9, out j);
                                        newDp.VDI_2_2_9 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_10, out i);
                                        int.TryParse(F_item.VDI_2_2_10, out j);
                                        newDp.VDI_2_2_10 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_11, out i);
                                        int.TryParse(F_item.VDI_2_2_11, out j);
                                        newDp.VDI_2_2_11 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_2_12, out i);
                                        int.TryParse(F_item.VDI_2_2_12, out j);
                                        newDp.VDI_2_2_12 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_1, out i);
                                        int.TryParse(F_item.VDI_2_3_1, out j);
                                        newDp.VDI_2_3_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_2, out i);
                                        int.TryParse(F_item.VDI_2_3_2, out j);
                                        newDp.VDI_2_3_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_3, out i);
                                        int.TryParse(F_item.VDI_2_3_3, out j);
                                        newDp.VDI_2_3_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_4, out i);
                                        int.TryParse(F_item.VDI_2_3_4, out j);
                                        newDp.VDI_2_3_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_5, out i);
                                        int.TryParse(F_item.VDI_2_3_5, out j);
                                        newDp.VDI_2_3_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_6, out i);
                                        int.TryParse(F_item.VDI_2_3_6, out j);
                                        newDp.VDI_2_3_6 = (i + j).ToString();

                                        int.TryParse(newDp.VDI_2_3_7, out i);
                                        int.TryParse(F_item.VDI_2_3_7, out j);
                                        newDp.VDI_2_3_7 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_8, out i);
                                        int.TryParse(F_item.VDI_2_3_8, out j);
                                        newDp.VDI_2_3_8 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_3_9, out i);
                                        int.TryParse(F_item.VDI_2_3_9, out j);
                                        newDp.VDI_2_3_9 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_1, out i);
                                        int.TryParse(F_item.VDI_2_4_1, out j);
                                        newDp.VDI_2_4_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_2, out i);
                                        int.TryParse(F_item.VDI_2_4_2, out j);
                                        newDp.VDI_2_4_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_3, out i);
                                        int.TryParse(F_item.VDI_2_4_3, out j);
                                        newDp.VDI_2_4_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_4, out i);
                                        int.TryParse(F_item.VDI_2_4_4, out j);
                                        newDp.VDI_2_4_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_4_5, out i);
                                        int.TryParse(F_item.VDI_2_4_5, out j);
                                        newDp.VDI_2_4_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_1, out i);
                                        int.TryParse(F_item.VDI_2_5_1, out j);
                                        newDp.VDI_2_5_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_2, out i);
                                        int.TryParse(F_item.VDI_2_5_2, out j);
                                        newDp.VDI_2_5_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_3, out i);
                                        int.TryParse(F_item.VDI_2_5_3, out j);
                                        newDp.VDI_2_5_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_5_4, out i);
                                        int.TryParse(F_item.VDI_2_5_4, out j);
                                        newDp.VDI_2_5_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_1, out i);
                                        int.TryParse(F_item.VDI_2_6_1, out j);
                                        newDp.VDI_2_6_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_2, out i);
                                        int.TryParse(F_item.VDI_2_6_2, out j);
                                        newDp.VDI_2_6_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_3, out i);
                                        int.TryParse(F_item.VDI_2_6_3, out j);
                                        newDp.VDI_2_6_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_4, out i);
                                        int.TryParse(F_item.VDI_2_6_4, out j);
                                        newDp.VDI_2_6_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_6_5, out i);
                                        int.TryParse(F_item.VDI_2_6_5, out j);
                                        newDp.VDI_2_6_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_2_7_1, out i);
                                        int.TryParse(F_item.VDI_2_7_1, out j);
                                        newDp.VDI_2_7_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        // The VDI_3_1 group is again the last part summed from a
                                        // Project entry.
                                        int.TryParse(newDp.VDI_3_1_1, out i);
                                        int.TryParse(F_item.VDI_3_1_1, out j);
                                        newDp.VDI_3_1_1 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_2, out i);
                                        int.TryParse(F_item.VDI_3_1_2, out j);
                                        newDp.VDI_3_1_2 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_3, out i);
                                        int.TryParse(F_item.VDI_3_1_3, out j);
                                        newDp.VDI_3_1_3 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_4, out i);
                                        int.TryParse(F_item.VDI_3_1_4, out j);
                                        newDp.VDI_3_1_4 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_5, out i);
                                        int.TryParse(F_item.VDI_3_1_5, out j);
                                        newDp.VDI_3_1_5 = (i + j).ToString();

                                        i = 0; j = 0;
                                        int.TryParse(newDp.VDI_3_1_6, out i);
                                        int.TryParse(F_item.VDI_3_1_6, out j);
                                        newDp.VDI_3_1_6 = (i + j).ToString();
                                        // A matched Project entry clears VDI_Note, leaving any
                                        // warning from earlier datapoints untouched.
                                        newDp.VDI_Note = "";
                                    }
                                    else
                                    {
                                        // An unknown Project function name marks the row with
                                        // "!!".
                                        newDp.VDI_Warning = "!!";
                                    }
                                    break;
                                // Any other source text, including empty or null, counts as
                                // unrecognised. The row gets "!!", and only the type count made
                                // above, if any, stays for this datapoint.
                                default:
                                    newDp.VDI_Warning = "!!";
                                    break;
                            }


                        }
                        // The row is added only after all its datapoints are processed. Rows
                        // follow page order, then component order within each page, and that order
                        // decides which row comes first in each group below.
                        list.Add(newDp);
                    }

                }

                // teď přijde čas na to, že STEJNÉ funkce se opakují tak, že zvgeneruju seznam systémů SYSTEM_KEY
                List<string> _list = new List<string>();
                foreach (DatapointFL21 datapoint in list)
                {
                    // Two rows fall into one group only when their system keys are equal strings.
                    // Components from different pages are merged if their keys match: two pages
                    // that both produce key K yield a single summary row.
                    if (_list.Contains(datapoint.S_KEY_SYSTEM) == false)
                        _list.Add(datapoint.S_KEY_SYSTEM);
                }

                // a teď proiteruju seznam a budu mít certifikované datapointy

                foreach (string system in _list)
                {
                    // One summary row is built per system key. It carries no component or
                    // datapoint identity, only system-level keys and summed counters.
                    DatapointFL21 newDp = new DatapointFL21();
                    newDp.DatapointID = "";
                    newDp.ComponentID = "";
                    // Every summary row takes the selected node's ID as its PageID, whatever pages
                    // its components came from. When there is at least one system, a null
                    // SelectedNode throws here and the exception reaches the caller.
                    newDp.PageID = SelectedNode.ID.ToString();
                    newDp.Type = "";
                    newDp.Communication = "";
                    newDp.Key = "";
                    newDp.Counter = "";
                    newDp.Signal = "";
                    newDp.LVB = "";
                    newDp.Function = "";
                    newDp.FunctionShort = "";
                    newDp.FunctionLong = "";
                    newDp.Note = "";
                    newDp.Comment = "";
                    newDp.Function_Source = "";
                    newDp.Function_Name = "";
                    newDp.MakroID = "";
                    newDp.Mark = "";

                    newDp.keyValues = new KeyValues();
                    // Page-level key values are copied from the group's first component row. Only
                    // that row's values are used, even if later rows of the group hold other ones.
                    // Each of these lines scans list again to find that first row.
                    newDp.keyValues.KEY_ASP_NAME = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_ASP_NAME;
                    newDp.keyValues.KEY_ASP_DESCRIPTION = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_ASP_DESCRIPTION;
                    newDp.keyValues.KEY_PROPERTY = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_PROPERTY;
                    newDp.keyValues.KEY_BUILDING = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_BUILDING;
                    newDp.keyValues.KEY_ASP = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_ASP;
                    newDp.keyValues.KEY_CPU = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_CPU;
                    newDp.keyValues.KEY_INSTALLATION = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_INSTALLATION;
                    newDp.keyValues.KEY_ASSEMBLY = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_ASSEMBLY;
                    newDp.keyValues.KEY_SYSTEM_NAME = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_SYSTEM_NAME;
                    newDp.keyValues.KEY_SYSTEM_DESCRIPTION = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_SYSTEM_DESCRIPTION;
                    // KEY_SYSTEM is also taken from the first row. It decides the wildcard branch
                    // below, exactly as it did for the component rows.
                    newDp.keyValues.KEY_SYSTEM = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_SYSTEM;
                    newDp.keyValues.KEY_TYP = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_TYP;

                    // Component key values are blanked, so the summary row describes the system as
                    // a whole rather than one of its components.
                    newDp.keyValues.KEY_COMPONENT_SIGN = "";
                    newDp.keyValues.KEY_COMPONENT_COUNT = "";
                    newDp.keyValues.KEY_COMPONENT_FUNCTION = "";
                    newDp.keyValues.KEY_COMPONENT_ENGRAVED = "";
                    newDp.keyValues.KEY_COMPONENT_INSTALLATION = "";
                    newDp.keyValues.KEY_COMPONENT_TECHNICAL = "";
                    newDp.keyValues.KEY_COMPONENT_SYMBOL = "";
                    newDp.keyValues.KEY_COMPONENT_LEVEL = "";
                    newDp.keyValues.KEY_COMPONENT_ROOM = "";
                    newDp.keyValues.KEY_COMPONENT_SEGMENT = "";
                    newDp.keyValues.KEY_COMPONENT_MARK = "";

                    // Datapoint key values are blanked as on the component rows.
                    newDp.keyValues.KEY_DATAPOINT_SIGN = "";
                    newDp.keyValues.KEY_DATAPOINT_COUNTER = "";
                    newDp.keyValues.KEY_DATAPOINT_TYPE = "";
                    newDp.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                    newDp.keyValues.KEY_DATAPOINT_LVB = "";
                    newDp.keyValues.KEY_DATAPOINT_SIGNAL = "";
                    newDp.keyValues.KEY_DATAPOINT_FUNCTION = "";
                    newDp.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                    newDp.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                    // Local system values also come from the group's first row. For a "%" system,
                    // the summary therefore shows that row's local system name and description.
                    newDp.keyValues.KEY_LOCAL_SYSTEM_NAME = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_LOCAL_SYSTEM_NAME;
                    newDp.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    newDp.keyValues.KEY_LOCAL_SYSTEM = list.Where(x => x.S_KEY_SYSTEM == system).First().keyValues.KEY_LOCAL_SYSTEM;

                    // No datapoint key or label is kept on the summary row.
                    newDp.S_KEY_DATAPOINT = "";
                    newDp.S_KEY_DATAPOINT_LABEL = "";

                    // No component key or label is kept either. The summary row is identified by
                    // its system and ASP keys.
                    newDp.S_KEY_COMPONENT = "";
                    newDp.S_KEY_COMPONENT_LABEL = "";

                    // The ASP key is rebuilt from the copied keyValues instead of being copied
                    // from the first row's S_KEY_ASP.
                    newDp.S_KEY_ASP = if_key.Create_ASPISP_Key(newDp.keyValues);
                    newDp.S_KEY_ASP_NAME = newDp.keyValues.KEY_ASP_NAME;
                    newDp.S_KEY_ASP_DESCRIPTION = newDp.keyValues.KEY_ASP_DESCRIPTION;

                    // The same wildcard rule as for component rows chooses between the local and
                    // the page system name and description.
                    if (newDp.keyValues.KEY_SYSTEM == "%")
                    {
                        // S_KEY_SYSTEM is rebuilt from the summary row's own keyValues, whose
                        // component values are now blank; it is not taken from the group key in
                        // system.
                        newDp.S_KEY_SYSTEM = if_key.Create_System_Key(newDp.keyValues);
                        newDp.S_KEY_SYSTEM_NAME = newDp.keyValues.KEY_LOCAL_SYSTEM_NAME;
                        newDp.S_KEY_SYSTEM_DESCRIPTION = newDp.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        // With a concrete system key, the name and description come from the page
                        // values copied from the first row.
                        newDp.S_KEY_SYSTEM = if_key.Create_System_Key(newDp.keyValues);
                        newDp.S_KEY_SYSTEM_NAME = newDp.keyValues.KEY_SYSTEM_NAME;
                        newDp.S_KEY_SYSTEM_DESCRIPTION = newDp.keyValues.KEY_SYSTEM_DESCRIPTION;
                    }

                    // VDI_Key and VDI_Label are derived the same way as on the component rows, but
                    // from the summary row's own values.
                    newDp.VDI_Key = if_key.Create_System_Key(newDp.keyValues);
                    newDp.VDI_Label = newDp.S_KEY_SYSTEM_DESCRIPTION;

                    // nachystaný na zapsání certifikovaných funkcií

                    int i = 0;
                    int j = 0;
                    // Walks every component row of this system in list order, adding each counter
                    // to the summary counter of the same name. Each group has at least one row, so
                    // every summed counter ends as number text, "0" when no row held a value.
                    foreach (DatapointFL21 _add in list.Where(x => x.S_KEY_SYSTEM == system))
                    {
                        // VDI_Communication is simply reset to empty on every pass and carries no
                        // summed value.
                        newDp.VDI_Communication = "";
                        i = 0;
                        j = 0;
                        // Trace: components A and B of one system hold VDI_1_1_1 "3" and "2". The
                        // unset summary counter parses as 0, A makes it "3", and B makes it "5".
                        int.TryParse(newDp.VDI_1_1_1, out i);
                        int.TryParse(_add.VDI_1_1_1, out j);
                        newDp.VDI_1_1_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        // Type-based counts such as VDI_1_1_2 add up across components the same
                        // way. Three BI datapoints on one component and one ZE datapoint on
                        // another give "4".
                        int.TryParse(newDp.VDI_1_1_2, out i);
                        int.TryParse(_add.VDI_1_1_2, out j);
                        newDp.VDI_1_1_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_1_3, out i);
                        int.TryParse(_add.VDI_1_1_3, out j);
                        newDp.VDI_1_1_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_1_4, out i);
                        int.TryParse(_add.VDI_1_1_4, out j);
                        newDp.VDI_1_1_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_2_1, out i);
                        int.TryParse(_add.VDI_1_2_1, out j);
                        newDp.VDI_1_2_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_2_2, out i);
                        int.TryParse(_add.VDI_1_2_2, out j);
                        newDp.VDI_1_2_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_3_1, out i);
                        int.TryParse(_add.VDI_1_3_1, out j);
                        newDp.VDI_1_3_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_3_2, out i);
                        int.TryParse(_add.VDI_1_3_2, out j);
                        newDp.VDI_1_3_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_3_3, out i);
                        int.TryParse(_add.VDI_1_3_3, out j);
                        newDp.VDI_1_3_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_3_4, out i);
                        int.TryParse(_add.VDI_1_3_4, out j);
                        newDp.VDI_1_3_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_1_3_5, out i);
                        int.TryParse(_add.VDI_1_3_5, out j);
                        newDp.VDI_1_3_5 = (i + j).ToString();

                        // Groups 2 and 3 are summed the same way. On the component rows they were
                        // filled only from matched function entries.
                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_1_1, out i);
                        int.TryParse(_add.VDI_2_1_1, out j);
                        newDp.VDI_2_1_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_1_2, out i);
                        int.TryParse(_add.VDI_2_1_2, out j);
                        newDp.VDI_2_1_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_1, out i);
                        int.TryParse(_add.VDI_2_2_1, out j);
                        newDp.VDI_2_2_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_2, out i);
                        int.TryParse(_add.VDI_2_2_2, out j);
                        newDp.VDI_2_2_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_3, out i);
                        int.TryParse(_add.VDI_2_2_3, out j);
                        newDp.VDI_2_2_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_4, out i);
                        int.TryParse(_add.VDI_2_2_4, out j);
                        newDp.VDI_2_2_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_5, out i);
                        int.TryParse(_add.VDI_2_2_5, out j);
                        newDp.VDI_2_2_5 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_6, out i);
                        int.TryParse(_add.VDI_2_2_6, out j);
                        newDp.VDI_2_2_6 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_7, out i);
                        int.TryParse(_add.VDI_2_2_7, out j);
                        newDp.VDI_2_2_7 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_8, out i);
                        int.TryParse(_add.VDI_2_2_8, out j);
                        newDp.VDI_2_2_8 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_9, out i);
                        int.TryParse(_add.VDI_2_2_9, out j);
                        newDp.VDI_2_2_9 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_10, out i);
                        int.TryParse(_add.VDI_2_2_10, out j);
                        newDp.VDI_2_2_10 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_11, out i);
                        int.TryParse(_add.VDI_2_2_11, out j);
                        newDp.VDI_2_2_11 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_2_12, out i);
                        int.TryParse(_add.VDI_2_2_12, out j);
                        newDp.VDI_2_2_12 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_1, out i);
                        int.TryParse(_add.VDI_2_3_1, out j);
                        newDp.VDI_2_3_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_2, out i);
                        int.TryParse(_add.VDI_2_3_2, out j);
                        newDp.VDI_2_3_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_3, out i);
                        int.TryParse(_add.VDI_2_3_3, out j);
                        newDp.VDI_2_3_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_4, out i);
                        int.TryParse(_add.VDI_2_3_4, out j);
                        newDp.VDI_2_3_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_5, out i);
                        int.TryParse(_add.VDI_2_3_5, out j);
                        newDp.VDI_2_3_5 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_6, out i);
                        int.TryParse(_add.VDI_2_3_6, out j);
                        newDp.VDI_2_3_6 = (i + j).ToString();

                        int.TryParse(newDp.VDI_2_3_7, out i);
                        int.TryParse(_add.VDI_2_3_7, out j);
                        newDp.VDI_2_3_7 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_8, out i);
                        int.TryParse(_add.VDI_2_3_8, out j);
                        newDp.VDI_2_3_8 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_3_9, out i);
                        int.TryParse(_add.VDI_2_3_9, out j);
                        newDp.VDI_2_3_9 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_4_1, out i);
                        int.TryParse(_add.VDI_2_4_1, out j);
                        newDp.VDI_2_4_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_4_2, out i);
                        int.TryParse(_add.VDI_2_4_2, out j);
                        newDp.VDI_2_4_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_4_3, out i);
                        int.TryParse(_add.VDI_2_4_3, out j);
                        newDp.VDI_2_4_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_4_4, out i);
                        int.TryParse(_add.VDI_2_4_4, out j);
                        newDp.VDI_2_4_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_4_5, out i);
                        int.TryParse(_add.VDI_2_4_5, out j);
                        newDp.VDI_2_4_5 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_5_1, out i);
                        int.TryParse(_add.VDI_2_5_1, out j);
                        newDp.VDI_2_5_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_5_2, out i);
                        int.TryParse(_add.VDI_2_5_2, out j);
                        newDp.VDI_2_5_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_5_3, out i);
                        int.TryParse(_add.VDI_2_5_3, out j);
                        newDp.VDI_2_5_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_5_4, out i);
                        int.TryParse(_add.VDI_2_5_4, out j);
                        newDp.VDI_2_5_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_6_1, out i);
                        int.TryParse(_add.VDI_2_6_1, out j);
                        newDp.VDI_2_6_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_6_2, out i);
                        int.TryParse(_add.VDI_2_6_2, out j);
                        newDp.VDI_2_6_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_6_3, out i);
                        int.TryParse(_add.VDI_2_6_3, out j);
                        newDp.VDI_2_6_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_6_4, out i);
                        int.TryParse(_add.VDI_2_6_4, out j);
                        newDp.VDI_2_6_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_6_5, out i);
                        int.TryParse(_add.VDI_2_6_5, out j);
                        newDp.VDI_2_6_5 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_2_7_1, out i);
                        int.TryParse(_add.VDI_2_7_1, out j);
                        newDp.VDI_2_7_1 = (i + j).ToString();

                        // The VDI_3_1 counters are the last summed for each system.
                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_3_1_1, out i);
                        int.TryParse(_add.VDI_3_1_1, out j);
                        newDp.VDI_3_1_1 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_3_1_2, out i);
                        int.TryParse(_add.VDI_3_1_2, out j);
                        newDp.VDI_3_1_2 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_3_1_3, out i);
                        int.TryParse(_add.VDI_3_1_3, out j);
                        newDp.VDI_3_1_3 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_3_1_4, out i);
                        int.TryParse(_add.VDI_3_1_4, out j);
                        newDp.VDI_3_1_4 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_3_1_5, out i);
                        int.TryParse(_add.VDI_3_1_5, out j);
                        newDp.VDI_3_1_5 = (i + j).ToString();

                        i = 0;
                        j = 0;
                        int.TryParse(newDp.VDI_3_1_6, out i);
                        int.TryParse(_add.VDI_3_1_6, out j);
                        newDp.VDI_3_1_6 = (i + j).ToString();

                        // VDI_Note is cleared. This code never copies VDI_Warning from the
                        // component rows, so a "!!" on a component row does not pass into the
                        // summary row.
                        newDp.VDI_Note = "";
                    }

                    // Added once per system, after all of that system's rows are summed, so
                    // result21 keeps the first-seen order of system keys.
                    result21.Add(newDp);

                }
            }
            catch (Exception)
            {
                // The bare throw passes on the original exception with its stack trace. Nothing is
                // logged or undone here, and FL_Pages keeps the pages copied at the start.
                throw;
            }
            // Reached only when no exception occurred. An empty ProjectPages, or pages without any
            // components, gives an empty list.
            return result21;
        }
    }
}
