/*
 * Builds one summary row per system key for the given project pages. In the first pass, each
 * component on each page becomes a working row, and that row's VDI counters, held as decimal
 * strings, total its datapoints. Each datapoint adds to the counters from two sources. Its
 * communication entry in G_DropCache adds one to a hardware or software column chosen by datapoint
 * type. A named entry in the Local, Server or Project function list adds its own column values. A
 * second pass merges working rows that share S_KEY_SYSTEM and returns only the merged rows.
 * GetFLFunctions runs first, and the FL_Pages field is replaced on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using BELDANOR.Classes;

namespace BELDANOR.Classes
{
    //  Feldliste für VDI 2005

    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns one DatapointFL05 per distinct S_KEY_SYSTEM found among the components of
        /// ProjectPages, in the order those keys first appear. The work runs in two passes. The
        /// first turns each component returned for each page into a row whose VDI counters total
        /// its datapoints. The second groups those rows by system key and adds their counters field
        /// by field. SelectedNode supplies only the PageID of the returned rows. Pages without
        /// components give an empty list, not an exception.
        /// </summary>
        public List<DatapointFL05> GetFLASPISP05(TreeNodeProject SelectedNode, List<ProjectPage> ProjectPages)
        {
            // Called before FL_Pages is set and before any search of G_Local_F_List_2005,
            // G_Server_F_List_2005 or G_Project_F_List_2005 in the switch below, so whatever it
            // leaves in the class's state is in place for the whole call. It sits outside the try,
            // so an exception it raises reaches the caller directly rather than through the
            // rethrow.
            GetFLFunctions();

            // Result list. The grouping pass adds one merged row per distinct system key here, and
            // this list is what the method returns. It stays empty when the first pass produces no
            // component rows, for example when ProjectPages is empty.
            List<DatapointFL05> _DatapointFL05_UniqeASP = new List<DatapointFL05>();

            // Working list of per-component rows built by the first pass. It is read only by the
            // grouping pass and is not returned, so callers see system totals from this method but
            // never the component totals behind them.
            List<DatapointFL05> _DatapointFL05ASPWithSystems = new List<DatapointFL05>();

            // Any exception inside the try ends the whole run and is passed on to the caller,
            // which then gets no rows at all.
            try
            {
                // FL_Pages is a class field, not a local, so each call drops the page list left by
                // the previous call. The new list holds the same ProjectPage references as
                // ProjectPages. Adding to or removing from the caller's list afterwards does not
                // change the loop below, but changes made to the page objects themselves would
                // still be seen.
                FL_Pages = new List<ProjectPage>();
                // A null ProjectPages throws here, and the catch passes the exception on.
                FL_Pages.AddRange(ProjectPages);

                // Pages are processed in list order, and components in the order the database call
                // returns them. That order decides which component row comes first for a given
                // system key. The grouping pass copies the merged row's key values from that first
                // row, so reordering pages can change the names and descriptions in the result.
                foreach (ProjectPage _page in FL_Pages)
                {
                    List<Datapoint> _datapoints = new List<Datapoint>();


                    // Components of the page are loaded from G_Database.G by PAGE_ID. Each one
                    // returned yields a working row, whether or not any datapoint refers to it, so
                    // a component without datapoints still contributes a system key to the result.
                    List<Component> _AllComponents = G_Database.G.GetDefaultComponentsPage(_page.PAGE_ID);
                    // Datapoints are fetched once per page and filtered per component in memory,
                    // so the database is asked twice per page however many components it holds.
                    // The empty list created just above is simply replaced by this result.
                    _datapoints = G_Database.G.GetDefaultDatapointsPage(_page.PAGE_ID);

                    foreach (Component _component in _AllComponents)
                    {
                        List<Datapoint> _datapointForDevice = new List<Datapoint>();
                        // Links datapoints to the component by comparing the datapoint's
                        // ComponentID string with the component's ComponentID turned into a
                        // string, using ordinal, case-sensitive equality. A datapoint whose
                        // ComponentID matches no component on this page is counted nowhere. One
                        // that differs only by padding, such as " 12" against "12", is not matched
                        // either.
                        _datapointForDevice = _datapoints.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();

                        // Accumulator for this component. The datapoint loop below adds into its
                        // VDI fields, so it must exist before that loop and is added to the
                        // working list only after the loop has finished.
                        DatapointFL05 tempDPStd = new DatapointFL05();


                        // The datapoint identifier is empty because the row stands for a whole
                        // component. ComponentID and PageID tie it back to the component and page
                        // it came from.
                        tempDPStd.DatapointID = "";
                        tempDPStd.ComponentID = _component.ComponentID;
                        tempDPStd.PageID = _component.PageID;

                        // Text fields that describe a single datapoint are set to empty strings,
                        // so the component row carries no datapoint text whatever DatapointFL05
                        // starts them as.
                        tempDPStd.Type = "";
                        tempDPStd.Communication = "";
                        tempDPStd.Key = "";
                        tempDPStd.Counter = "";
                        tempDPStd.Signal = "";
                        tempDPStd.LVB = "";
                        tempDPStd.Function = "";
                        tempDPStd.FunctionShort = "";
                        tempDPStd.FunctionLong = "";
                        tempDPStd.Note = "";
                        tempDPStd.Comment = "";
                        tempDPStd.Function_Source = "";
                        tempDPStd.Function_Name = "";
                        tempDPStd.Function_Note = "";
                        tempDPStd.MakroID = "";
                        tempDPStd.Mark = "";

                        // A fresh KeyValues per row keeps rows from sharing key state, so the
                        // SchemaRoom override below changes only this component's values. It is
                        // filled in three layers: page values first, then component values, then
                        // blank datapoint values.
                        tempDPStd.keyValues = new KeyValues();
                        // Page-level keys are copied unchanged from the page, so all components of
                        // one page carry identical values in these fields. Components on one page
                        // can still end up under different system keys, because the local system
                        // values and the "%" rule below depend on the component.
                        tempDPStd.keyValues.KEY_ASP_NAME = _page.KEY_ASP_NAME;
                        tempDPStd.keyValues.KEY_ASP_DESCRIPTION = _page.KEY_ASP_DESCRIPTION;
                        tempDPStd.keyValues.KEY_PROPERTY = _page.KEY_PROPERTY;
                        tempDPStd.keyValues.KEY_BUILDING = _page.KEY_BUILDING;
                        tempDPStd.keyValues.KEY_ASP = _page.KEY_ASP;
                        tempDPStd.keyValues.KEY_CPU = _page.KEY_CPU;
                        tempDPStd.keyValues.KEY_INSTALLATION = _page.KEY_INSTALLATION;
                        tempDPStd.keyValues.KEY_ASSEMBLY = _page.KEY_ASSEMBLY;
                        tempDPStd.keyValues.KEY_SYSTEM_NAME = _page.KEY_SYSTEM_NAME;
                        tempDPStd.keyValues.KEY_SYSTEM_DESCRIPTION = _page.KEY_SYSTEM_DESCRIPTION;
                        tempDPStd.keyValues.KEY_SYSTEM = _page.KEY_SYSTEM;
                        tempDPStd.keyValues.KEY_TYP = _page.KEY_TYP;

                        // Component-level keys come from the component record. Level and room set
                        // here can still be replaced by the page's values in the SchemaRoom branch
                        // further down.
                        tempDPStd.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                        tempDPStd.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                        tempDPStd.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                        tempDPStd.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                        tempDPStd.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                        tempDPStd.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                        tempDPStd.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                        tempDPStd.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                        tempDPStd.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                        tempDPStd.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                        tempDPStd.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                        tempDPStd.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                        // Datapoint keys are blanked because no single datapoint describes the
                        // row. The key builders called below therefore see empty datapoint parts.
                        tempDPStd.keyValues.KEY_DATAPOINT_SIGN = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_COUNTER = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_TYPE = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_LVB = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_SIGNAL = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_FUNCTION = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                        tempDPStd.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                        // The component's own system name, description and key are stored next to
                        // the page's system values. S_KEY_SYSTEM_NAME and S_KEY_SYSTEM_DESCRIPTION
                        // are taken from these when the page's KEY_SYSTEM is "%".
                        tempDPStd.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                        tempDPStd.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                        tempDPStd.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                        // On pages whose KEY_SYSTEM_TYP is exactly "SchemaRoom", level and room
                        // come from the page, and a page value of "%" falls back to the component.
                        // For example, page KEY_LEVEL "2" with component Level "1" gives "2",
                        // while page KEY_LEVEL "%" gives "1". Any other KEY_SYSTEM_TYP keeps the
                        // component values, including the same word in another letter case.
                        if (_page.KEY_SYSTEM_TYP == "SchemaRoom")
                        {
                            tempDPStd.keyValues.KEY_COMPONENT_LEVEL = _page.KEY_LEVEL == "%" ? _component.Level : _page.KEY_LEVEL;
                            // The room follows the same rule independently of the level. A page
                            // can fix the room with a concrete value while leaving the level to
                            // each component with "%".
                            tempDPStd.keyValues.KEY_COMPONENT_ROOM = _page.KEY_ROOM == "%" ? _component.Room : _page.KEY_ROOM;
                        }
                        // A component row has no datapoint key or label, so both are left empty.
                        tempDPStd.S_KEY_DATAPOINT = "";
                        tempDPStd.S_KEY_DATAPOINT_LABEL = "";
                        // Built after the SchemaRoom override, so on such pages the component key
                        // and label use the page's level and room. Moving these calls above that
                        // branch would build them from the component's own level and room instead.
                        tempDPStd.S_KEY_COMPONENT = if_key.Create_Component_Key(tempDPStd.keyValues);
                        tempDPStd.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(tempDPStd.keyValues);

                        // The ASP key is derived from the filled keyValues. The ASP name and
                        // description are copied straight from the page values already stored
                        // there.
                        tempDPStd.S_KEY_ASP = if_key.Create_ASPISP_Key(tempDPStd.keyValues);
                        tempDPStd.S_KEY_ASP_NAME = tempDPStd.keyValues.KEY_ASP_NAME;
                        tempDPStd.S_KEY_ASP_DESCRIPTION = tempDPStd.keyValues.KEY_ASP_DESCRIPTION;
                        
                        // Both branches compute S_KEY_SYSTEM with the same call on the same
                        // keyValues; they differ only in where the name and description come from.
                        // With KEY_SYSTEM "%", these come from the component's local system
                        // values, otherwise from the page's system values. The test is exact
                        // string equality, so " %" takes the else branch.
                        if (tempDPStd.keyValues.KEY_SYSTEM == "%")
                        {
                            tempDPStd.S_KEY_SYSTEM = if_key.Create_System_Key(tempDPStd.keyValues);
                            tempDPStd.S_KEY_SYSTEM_NAME = tempDPStd.keyValues.KEY_LOCAL_SYSTEM_NAME;
                            tempDPStd.S_KEY_SYSTEM_DESCRIPTION = tempDPStd.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                        }
                        else
                        {
                            tempDPStd.S_KEY_SYSTEM = if_key.Create_System_Key(tempDPStd.keyValues);
                            tempDPStd.S_KEY_SYSTEM_NAME = tempDPStd.keyValues.KEY_SYSTEM_NAME;
                            tempDPStd.S_KEY_SYSTEM_DESCRIPTION = tempDPStd.keyValues.KEY_SYSTEM_DESCRIPTION;
                        }
              



                        // VDI_Key comes from the same Create_System_Key call on the same keyValues
                        // as S_KEY_SYSTEM. VDI_Label repeats whichever system description the
                        // branch above chose.
                        tempDPStd.VDI_Key = if_key.Create_System_Key(tempDPStd.keyValues);
                        tempDPStd.VDI_Label = tempDPStd.S_KEY_SYSTEM_DESCRIPTION;




                        // Each datapoint of the component is folded into tempDPStd in two
                        // independent steps: a communication count, then a function-list sum. Both
                        // steps add into the same string fields. A component with no datapoints
                        // skips the loop, and its VDI fields stay as they were when the row was
                        // created.
                        foreach (Datapoint _datapoint in _datapointForDevice)
                        {
                            // Scratch integers for parsing. TryParse overwrites both before each
                            // use, so no value carries over from one field to the next.
                            int temp;
                            int temp2;


                            // The communication value is looked up by Name in
                            // G_DropCache.G.Datapoint_Communication. When no entry matches, the
                            // datapoint adds no hardware or software count but still goes through
                            // the function-list switch. If Communication is null, the ToString
                            // call throws, and the exception reaches the caller through the
                            // rethrow.
                            if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == _datapoint.Communication.ToString()))
                            {

                                // Any and First use the same predicate, so First cannot throw
                                // here. When several cache entries share a Name, the first one in
                                // the cache decides the group.
                                DropCommunicationCache _temp = G_DropCache.G.Datapoint_Communication.First(x => x.Name == _datapoint.Communication.ToString());


                                // Datapoints of type "VDI", and those whose communication is "??",
                                // are kept out of the hardware and software counts even when "??"
                                // has a cache entry. They still reach the function-list switch
                                // below.
                                if (_datapoint.Type != "VDI" && _datapoint.Communication!="??")
                                {
                                    // The cache entry's Function picks the column group:
                                    // "hardware" counts in VDI_1_x, "software" in VDI_2_x, and any
                                    // other value counts nowhere. The two tests are separate ifs,
                                    // but one string cannot equal both, so a datapoint is counted
                                    // in at most one group.
                                    if(_temp.Function == "hardware")
                                    {
                                        // Types BI and MI share VDI_1_3. The field is read as an
                                        // integer, with null or unparsable text read as 0, and
                                        // written back one higher. Example: VDI_1_3 null becomes
                                        // "1", and a second BI datapoint on the same component
                                        // turns "1" into "2".
                                        if (_datapoint.Type == "BI" || _datapoint.Type == "MI")
                                        {
                                            _  = int.TryParse(tempDPStd.VDI_1_3, out temp);
                                            tempDPStd.VDI_1_3 = (1 + temp).ToString();

                                        }
                                        // BO and MO share VDI_1_1 in the hardware group. Each
                                        // datapoint adds exactly one, whatever function it names.
                                        if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_1_1, out temp);
                                            tempDPStd.VDI_1_1 = (1 + temp).ToString();

                                        }

                                        // ZE datapoints count in VDI_1_4. Type comparisons are
                                        // ordinal and case-sensitive, so a type of "ze" adds
                                        // nothing.
                                        if (_datapoint.Type == "ZE")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_1_4, out temp);
                                            tempDPStd.VDI_1_4 = (1 + temp).ToString();

                                        }
                                        // AI counts in VDI_1_5 and AO, below, in VDI_1_2. Types
                                        // other than BI, MI, BO, MO, ZE, AI and AO add nothing to
                                        // either group.
                                        if (_datapoint.Type == "AI")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_1_5, out temp);
                                            tempDPStd.VDI_1_5 = (1 + temp).ToString();

                                        }
                                        if (_datapoint.Type == "AO")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_1_2, out temp);
                                            tempDPStd.VDI_1_2 = (1 + temp).ToString();

                                        }

                                    }

                                    // Software entries use the same type-to-column mapping as
                                    // hardware, moved to VDI_2_x: BI and MI to VDI_2_3, BO and MO
                                    // to VDI_2_1, ZE to VDI_2_4, AI to VDI_2_5 and AO to VDI_2_2.
                                    if (_temp.Function == "software")
                                    {
                                        if (_datapoint.Type == "BI" || _datapoint.Type == "MI")
                                        {
                                            // Starts from whatever VDI_2_3 already holds, which
                                            // may include a function-list sum from an earlier
                                            // datapoint of this component. Because both steps only
                                            // add, the order in which datapoints arrive does not
                                            // change the final totals.
                                            _ = int.TryParse(tempDPStd.VDI_2_3, out temp);
                                            tempDPStd.VDI_2_3 = (1 + temp).ToString();

                                        }
                                        if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_2_1, out temp);
                                            tempDPStd.VDI_2_1 = (1 + temp).ToString();

                                        }
                                        if (_datapoint.Type == "ZE")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_2_4, out temp);
                                            tempDPStd.VDI_2_4 = (1 + temp).ToString();

                                        }
                                        if (_datapoint.Type == "AI")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_2_5, out temp);
                                            tempDPStd.VDI_2_5 = (1 + temp).ToString();

                                        }
                                        if (_datapoint.Type == "AO")
                                        {
                                            _ = int.TryParse(tempDPStd.VDI_2_2, out temp);
                                            tempDPStd.VDI_2_2 = (1 + temp).ToString();

                                        }


                                    }
                                }

                            }




                            // Chooses the function list by Function_Source, with exact,
                            // case-sensitive matches on "Local", "Server" and "Project". A null or
                            // any other value reaches default, and the row is marked "!!".
                            switch (_datapoint.Function_Source)
                            {
                                // Local functions are looked up in G_Local_F_List_2005 by
                                // Function_Name.
                                case "Local":

                                    // Count scans the whole list. When Function_Name occurs more
                                    // than once, First takes the earliest entry and later
                                    // duplicates are ignored. A null Function_Name matches only
                                    // entries whose Name is also null.
                                    if (G_Local_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {

                                        // tempDoku holds the per-function counts. The steps below
                                        // add each of its VDI fields into the component row.
                                        F_List_2005 tempDoku = G_Local_F_List_2005.First(x => x.Name == _datapoint.Function_Name);

                                        // Resetting temp and temp2 does not affect the result,
                                        // because int.TryParse always assigns its out parameter,
                                        // with 0 when parsing fails.
                                        temp = new int();
                                        temp2 = new int();
                                        // Each field is parsed from both rows and the sum is
                                        // stored back. Example: tempDPStd.VDI_1_1 "1" from a
                                        // hardware count plus tempDoku.VDI_1_1 "2" gives "3". An
                                        // empty, null, "1.5" or out-of-range string counts as 0. A
                                        // signed value such as "-1" parses and lowers the total.
                                        _ = int.TryParse(tempDPStd.VDI_1_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_1, out temp2);
                                        tempDPStd.VDI_1_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_2, out temp2);
                                        tempDPStd.VDI_1_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_3, out temp2);
                                        tempDPStd.VDI_1_3 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_4, out temp2);
                                        tempDPStd.VDI_1_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_5, out temp2);
                                        tempDPStd.VDI_1_5 = (temp + temp2).ToString();



                                        // The function-list values for VDI_2_x are added on top of
                                        // any software count the communication step made for this
                                        // datapoint or an earlier one on the component.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_1, out temp2);
                                        tempDPStd.VDI_2_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_2, out temp2);
                                        tempDPStd.VDI_2_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_3, out temp2);
                                        tempDPStd.VDI_2_3 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_4, out temp2);
                                        tempDPStd.VDI_2_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_5, out temp2);
                                        tempDPStd.VDI_2_5 = (temp + temp2).ToString();

                                        // The communication step never writes VDI_3_1 to VDI_3_6.
                                        // On a component row these fields are pure sums over the
                                        // datapoints whose function was found.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_1, out temp2);
                                        tempDPStd.VDI_3_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_2, out temp2);
                                        tempDPStd.VDI_3_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_3, out temp2);
                                        tempDPStd.VDI_3_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_4, out temp2);
                                        tempDPStd.VDI_3_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_5, out temp2);
                                        tempDPStd.VDI_3_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_6, out temp2);
                                        tempDPStd.VDI_3_6 = (temp + temp2).ToString();

                                        // VDI_4_x follows the same sum rule. A datapoint whose
                                        // function has no match contributes nothing here, because
                                        // the whole block is skipped for it.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_1, out temp2);
                                        tempDPStd.VDI_4_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_2, out temp2);
                                        tempDPStd.VDI_4_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_3, out temp2);
                                        tempDPStd.VDI_4_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_4, out temp2);
                                        tempDPStd.VDI_4_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_5, out temp2);
                                        tempDPStd.VDI_4_5 = (temp + temp2).ToString();

                                        // Example for VDI_5_2 with two matched datapoints whose
                                        // entries hold "4" and "": the row is unset before the
                                        // first, so it reads 0 + 4 = "4". After the second it
                                        // reads 4 + 0 = "4".
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_1, out temp2);
                                        tempDPStd.VDI_5_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_2, out temp2);
                                        tempDPStd.VDI_5_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_3, out temp2);
                                        tempDPStd.VDI_5_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_4, out temp2);
                                        tempDPStd.VDI_5_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_5, out temp2);
                                        tempDPStd.VDI_5_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_6, out temp2);
                                        tempDPStd.VDI_5_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_7, out temp2);
                                        tempDPStd.VDI_5_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_8, out temp2);
                                        tempDPStd.VDI_5_8 = (temp + temp2).ToString();

                                        // VDI_6_1 to VDI_6_13 are summed here, while VDI_6_14 to
                                        // VDI_6_18 follow further down, after the VDI_8 block. The
                                        // order of statements within the block does not affect the
                                        // sums, since each field is read and written on its own.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_1, out temp2);
                                        tempDPStd.VDI_6_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_2, out temp2);
                                        tempDPStd.VDI_6_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_3, out temp2);
                                        tempDPStd.VDI_6_3 = (temp + temp2).ToString();

                                        // No reset comes before this pair, yet values from VDI_6_3
                                        // cannot leak in: both TryParse calls overwrite temp and
                                        // temp2, with 0 when parsing fails.
                                        _ = int.TryParse(tempDPStd.VDI_6_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_4, out temp2);
                                        tempDPStd.VDI_6_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_5, out temp2);
                                        tempDPStd.VDI_6_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_6, out temp2);
                                        tempDPStd.VDI_6_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_7, out temp2);
                                        tempDPStd.VDI_6_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_8, out temp2);
                                        tempDPStd.VDI_6_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_9, out temp2);
                                        tempDPStd.VDI_6_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_10, out temp2);
                                        tempDPStd.VDI_6_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_11, out temp2);
                                        tempDPStd.VDI_6_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_12, out temp2);
                                        tempDPStd.VDI_6_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_13, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_13, out temp2);
                                        tempDPStd.VDI_6_13 = (temp + temp2).ToString();

                                        // Only VDI_7_1 to VDI_7_4 are summed at this point. The
                                        // rest of the VDI_7 range is handled after VDI_6_18.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_1, out temp2);
                                        tempDPStd.VDI_7_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_2, out temp2);
                                        tempDPStd.VDI_7_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_3, out temp2);
                                        tempDPStd.VDI_7_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_4, out temp2);
                                        tempDPStd.VDI_7_4 = (temp + temp2).ToString();

                                        // VDI_8_1 to VDI_8_4 are also written only by the function
                                        // lists, so on a component row each holds the total of
                                        // those entries over the matched datapoints.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_1, out temp2);
                                        tempDPStd.VDI_8_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_2, out temp2);
                                        tempDPStd.VDI_8_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_3, out temp2);
                                        tempDPStd.VDI_8_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_4, out temp2);
                                        tempDPStd.VDI_8_4 = (temp + temp2).ToString();

                                        // The later ranges, VDI_1_6 to VDI_1_11 and VDI_3_7 to
                                        // VDI_3_12, come after VDI_8. The communication step stops
                                        // at VDI_1_5, so on component rows VDI_1_6 onward holds
                                        // function-list sums only.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_6, out temp2);
                                        tempDPStd.VDI_1_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_7, out temp2);
                                        tempDPStd.VDI_1_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_8, out temp2);
                                        tempDPStd.VDI_1_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_9, out temp2);
                                        tempDPStd.VDI_1_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_10, out temp2);
                                        tempDPStd.VDI_1_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_11, out temp2);
                                        tempDPStd.VDI_1_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_7, out temp2);
                                        tempDPStd.VDI_3_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_8, out temp2);
                                        tempDPStd.VDI_3_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_9, out temp2);
                                        tempDPStd.VDI_3_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_10, out temp2);
                                        tempDPStd.VDI_3_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_11, out temp2);
                                        tempDPStd.VDI_3_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_12, out temp2);
                                        tempDPStd.VDI_3_12 = (temp + temp2).ToString();

                                        // VDI_6_14 to VDI_6_18 continue the VDI_6 range that
                                        // stopped at VDI_6_13 above. They are added with the same
                                        // parse-and-sum rule.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_14, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_14, out temp2);
                                        tempDPStd.VDI_6_14 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_15, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_15, out temp2);
                                        tempDPStd.VDI_6_15 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_16, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_16, out temp2);
                                        tempDPStd.VDI_6_16 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_17, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_17, out temp2);
                                        tempDPStd.VDI_6_17 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_18, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_18, out temp2);
                                        tempDPStd.VDI_6_18 = (temp + temp2).ToString();

                                        // VDI_7_5 to VDI_7_35 close the block. A field of
                                        // F_List_2005 is counted only if it has a step here, a
                                        // matching step in the Server and Project cases and a step
                                        // in the grouping pass. Adding a field in only one place
                                        // makes the totals disagree.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_5, out temp2);
                                        tempDPStd.VDI_7_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_6, out temp2);
                                        tempDPStd.VDI_7_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_7, out temp2);
                                        tempDPStd.VDI_7_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_8, out temp2);
                                        tempDPStd.VDI_7_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_9, out temp2);
                                        tempDPStd.VDI_7_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_10, out temp2);
                                        tempDPStd.VDI_7_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_11, out temp2);
                                        tempDPStd.VDI_7_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_12, out temp2);
                                        tempDPStd.VDI_7_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_13, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_13, out temp2);
                                        tempDPStd.VDI_7_13 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_14, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_14, out temp2);
                                        tempDPStd.VDI_7_14 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_15, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_15, out temp2);
                                        tempDPStd.VDI_7_15 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_16, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_16, out temp2);
                                        tempDPStd.VDI_7_16 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_17, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_17, out temp2);
                                        tempDPStd.VDI_7_17 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_18, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_18, out temp2);
                                        tempDPStd.VDI_7_18 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_19, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_19, out temp2);
                                        tempDPStd.VDI_7_19 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_20, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_20, out temp2);
                                        tempDPStd.VDI_7_20 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_21, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_21, out temp2);
                                        tempDPStd.VDI_7_21 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_22, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_22, out temp2);
                                        tempDPStd.VDI_7_22 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_23, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_23, out temp2);
                                        tempDPStd.VDI_7_23 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_24, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_24, out temp2);
                                        tempDPStd.VDI_7_24 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_25, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_25, out temp2);
                                        tempDPStd.VDI_7_25 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_26, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_26, out temp2);
                                        tempDPStd.VDI_7_26 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_27, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_27, out temp2);
                                        tempDPStd.VDI_7_27 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_28, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_28, out temp2);
                                        tempDPStd.VDI_7_28 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_29, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_29, out temp2);
                                        tempDPStd.VDI_7_29 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_30, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_30, out temp2);
                                        tempDPStd.VDI_7_30 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_31, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_31, out temp2);
                                        tempDPStd.VDI_7_31 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_32, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_32, out temp2);
                                        tempDPStd.VDI_7_32 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_33, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_33, out temp2);
                                        tempDPStd.VDI_7_33 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_34, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_34, out temp2);
                                        tempDPStd.VDI_7_34 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_35, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_35, out temp2);
                                        tempDPStd.VDI_7_35 = (temp + temp2).ToString();

                                        // After a match, VDI_Note is set to empty. VDI_Warning is
                                        // not reset, so a "!!" left by an earlier unmatched
                                        // datapoint of the same component stays on the row.
                                        tempDPStd.VDI_Note = "";
                                        // This break leaves the switch from inside the if, so the
                                        // warning below is written only when no function of that
                                        // name exists in the Local list.
                                        break;
                                    }
                                    // Reached when Function_Name has no entry in the Local list.
                                    // No function counts are added for this datapoint, its
                                    // communication count from above stays, and the row is flagged
                                    // "!!".
                                    tempDPStd.VDI_Warning = "!!";
                                    break;

                                // Server functions go through the same steps as the Local case,
                                // against G_Server_F_List_2005, summing the same fields in the
                                // same order.
                                case "Server":
                                    // An empty G_Server_F_List_2005 makes this test false for
                                    // every name, so every Server datapoint flags its row. A null
                                    // list makes Where throw ArgumentNullException, which reaches
                                    // the caller through the rethrow.
                                    if (G_Server_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {

                                        // A datapoint may name a function that exists in several
                                        // lists, but only the list chosen by Function_Source is
                                        // searched.
                                        F_List_2005 tempDoku = G_Server_F_List_2005.First(x => x.Name == _datapoint.Function_Name);

                                        temp = new int();
                                        temp2 = new int();
                                        // Example: one BO datapoint on a hardware communication,
                                        // whose Server entry has VDI_1_1 "2", ends with VDI_1_1
                                        // "3". The communication step adds 1 and this step adds 2.
                                        _ = int.TryParse(tempDPStd.VDI_1_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_1, out temp2);
                                        tempDPStd.VDI_1_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_2, out temp2);
                                        tempDPStd.VDI_1_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_3, out temp2);
                                        tempDPStd.VDI_1_3 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_4, out temp2);
                                        tempDPStd.VDI_1_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_5, out temp2);
                                        tempDPStd.VDI_1_5 = (temp + temp2).ToString();



                                        // Server sums for VDI_2_x land in the same fields as Local
                                        // and Project sums, so the row cannot show afterwards
                                        // which list a total came from.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_1, out temp2);
                                        tempDPStd.VDI_2_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_2, out temp2);
                                        tempDPStd.VDI_2_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_3, out temp2);
                                        tempDPStd.VDI_2_3 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_4, out temp2);
                                        tempDPStd.VDI_2_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_5, out temp2);
                                        tempDPStd.VDI_2_5 = (temp + temp2).ToString();

                                        // Example: a component with a Local datapoint whose entry
                                        // has VDI_3_1 "1", and a Server datapoint whose entry has
                                        // VDI_3_1 "4". Its row reads "1" after the first datapoint
                                        // and "5" after the second.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_1, out temp2);
                                        tempDPStd.VDI_3_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_2, out temp2);
                                        tempDPStd.VDI_3_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_3, out temp2);
                                        tempDPStd.VDI_3_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_4, out temp2);
                                        tempDPStd.VDI_3_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_5, out temp2);
                                        tempDPStd.VDI_3_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_6, out temp2);
                                        tempDPStd.VDI_3_6 = (temp + temp2).ToString();

                                        // int.TryParse accepts leading and trailing spaces, so an
                                        // entry of " 2 " adds 2. An entry of "2,0" does not parse
                                        // and adds 0.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_1, out temp2);
                                        tempDPStd.VDI_4_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_2, out temp2);
                                        tempDPStd.VDI_4_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_3, out temp2);
                                        tempDPStd.VDI_4_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_4, out temp2);
                                        tempDPStd.VDI_4_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_5, out temp2);
                                        tempDPStd.VDI_4_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_1, out temp2);
                                        tempDPStd.VDI_5_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_2, out temp2);
                                        tempDPStd.VDI_5_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_3, out temp2);
                                        tempDPStd.VDI_5_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_4, out temp2);
                                        tempDPStd.VDI_5_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_5, out temp2);
                                        tempDPStd.VDI_5_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_6, out temp2);
                                        tempDPStd.VDI_5_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_7, out temp2);
                                        tempDPStd.VDI_5_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_8, out temp2);
                                        tempDPStd.VDI_5_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_1, out temp2);
                                        tempDPStd.VDI_6_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_2, out temp2);
                                        tempDPStd.VDI_6_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_3, out temp2);
                                        tempDPStd.VDI_6_3 = (temp + temp2).ToString();

                                        // As in the Local case, this pair runs without a reset;
                                        // the values parsed for VDI_6_3 are overwritten before the
                                        // sum.
                                        _ = int.TryParse(tempDPStd.VDI_6_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_4, out temp2);
                                        tempDPStd.VDI_6_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_5, out temp2);
                                        tempDPStd.VDI_6_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_6, out temp2);
                                        tempDPStd.VDI_6_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_7, out temp2);
                                        tempDPStd.VDI_6_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_8, out temp2);
                                        tempDPStd.VDI_6_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_9, out temp2);
                                        tempDPStd.VDI_6_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_10, out temp2);
                                        tempDPStd.VDI_6_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_11, out temp2);
                                        tempDPStd.VDI_6_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_12, out temp2);
                                        tempDPStd.VDI_6_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_13, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_13, out temp2);
                                        tempDPStd.VDI_6_13 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_1, out temp2);
                                        tempDPStd.VDI_7_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_2, out temp2);
                                        tempDPStd.VDI_7_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_3, out temp2);
                                        tempDPStd.VDI_7_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_4, out temp2);
                                        tempDPStd.VDI_7_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_1, out temp2);
                                        tempDPStd.VDI_8_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_2, out temp2);
                                        tempDPStd.VDI_8_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_3, out temp2);
                                        tempDPStd.VDI_8_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_4, out temp2);
                                        tempDPStd.VDI_8_4 = (temp + temp2).ToString();

                                        // For VDI_1_6 onward, the function lists are the only
                                        // source of values on a component row, since the
                                        // communication step writes nothing past VDI_1_5 and
                                        // VDI_2_5.
                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_6, out temp2);
                                        tempDPStd.VDI_1_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_7, out temp2);
                                        tempDPStd.VDI_1_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_8, out temp2);
                                        tempDPStd.VDI_1_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_9, out temp2);
                                        tempDPStd.VDI_1_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_10, out temp2);
                                        tempDPStd.VDI_1_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_11, out temp2);
                                        tempDPStd.VDI_1_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_7, out temp2);
                                        tempDPStd.VDI_3_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_8, out temp2);
                                        tempDPStd.VDI_3_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_9, out temp2);
                                        tempDPStd.VDI_3_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_10, out temp2);
                                        tempDPStd.VDI_3_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_11, out temp2);
                                        tempDPStd.VDI_3_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_12, out temp2);
                                        tempDPStd.VDI_3_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_14, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_14, out temp2);
                                        tempDPStd.VDI_6_14 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_15, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_15, out temp2);
                                        tempDPStd.VDI_6_15 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_16, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_16, out temp2);
                                        tempDPStd.VDI_6_16 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_17, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_17, out temp2);
                                        tempDPStd.VDI_6_17 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_18, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_18, out temp2);
                                        tempDPStd.VDI_6_18 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_5, out temp2);
                                        tempDPStd.VDI_7_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_6, out temp2);
                                        tempDPStd.VDI_7_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_7, out temp2);
                                        tempDPStd.VDI_7_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_8, out temp2);
                                        tempDPStd.VDI_7_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_9, out temp2);
                                        tempDPStd.VDI_7_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_10, out temp2);
                                        tempDPStd.VDI_7_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_11, out temp2);
                                        tempDPStd.VDI_7_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_12, out temp2);
                                        tempDPStd.VDI_7_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_13, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_13, out temp2);
                                        tempDPStd.VDI_7_13 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_14, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_14, out temp2);
                                        tempDPStd.VDI_7_14 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_15, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_15, out temp2);
                                        tempDPStd.VDI_7_15 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_16, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_16, out temp2);
                                        tempDPStd.VDI_7_16 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_17, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_17, out temp2);
                                        tempDPStd.VDI_7_17 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_18, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_18, out temp2);
                                        tempDPStd.VDI_7_18 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_19, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_19, out temp2);
                                        tempDPStd.VDI_7_19 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_20, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_20, out temp2);
                                        tempDPStd.VDI_7_20 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_21, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_21, out temp2);
                                        tempDPStd.VDI_7_21 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_22, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_22, out temp2);
                                        tempDPStd.VDI_7_22 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_23, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_23, out temp2);
                                        tempDPStd.VDI_7_23 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_24, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_24, out temp2);
                                        tempDPStd.VDI_7_24 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_25, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_25, out temp2);
                                        tempDPStd.VDI_7_25 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_26, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_26, out temp2);
                                        tempDPStd.VDI_7_26 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_27, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_27, out temp2);
                                        tempDPStd.VDI_7_27 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_28, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_28, out temp2);
                                        tempDPStd.VDI_7_28 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_29, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_29, out temp2);
                                        tempDPStd.VDI_7_29 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_30, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_30, out temp2);
                                        tempDPStd.VDI_7_30 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_31, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_31, out temp2);
                                        tempDPStd.VDI_7_31 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_32, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_32, out temp2);
                                        tempDPStd.VDI_7_32 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_33, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_33, out temp2);
                                        tempDPStd.VDI_7_33 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_34, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_34, out temp2);
                                        tempDPStd.VDI_7_34 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_35, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_35, out temp2);
                                        tempDPStd.VDI_7_35 = (temp + temp2).ToString();

                                        // A matched Server function clears the note but leaves any
                                        // earlier warning, the same as the Local case.
                                        tempDPStd.VDI_Note = "";
                                        break;
                                    }
                                    // An unknown Server function name flags the row. The
                                    // datapoint's hardware or software count, if any, is kept.
                                    tempDPStd.VDI_Warning = "!!";
                                    break;

                                // Project functions are taken from G_Project_F_List_2005 with the
                                // same lookup and the same sums as the other two cases.
                                case "Project":
                                    // Names are compared with ==, which is ordinal and
                                    // case-sensitive, so "Pump" and "pump" count as different
                                    // functions.
                                    if (G_Project_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {

                                        // The first Project entry with this name supplies the
                                        // values. Editing a later duplicate in the list has no
                                        // effect on the totals.
                                        F_List_2005 tempDoku = G_Project_F_List_2005.First(x => x.Name == _datapoint.Function_Name);

                                        temp = new int();
                                        temp2 = new int();
                                        // Example: a Project entry with VDI_1_1 empty and VDI_1_2
                                        // "3" leaves VDI_1_1 at its previous total, or "0" if it
                                        // had none, and raises VDI_1_2 by 3.
                                        _ = int.TryParse(tempDPStd.VDI_1_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_1, out temp2);
                                        tempDPStd.VDI_1_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_2, out temp2);
                                        tempDPStd.VDI_1_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_3, out temp2);
                                        tempDPStd.VDI_1_3 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_4, out temp2);
                                        tempDPStd.VDI_1_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_5, out temp2);
                                        tempDPStd.VDI_1_5 = (temp + temp2).ToString();



                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_1, out temp2);
                                        tempDPStd.VDI_2_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_2, out temp2);
                                        tempDPStd.VDI_2_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_3, out temp2);
                                        tempDPStd.VDI_2_3 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_4, out temp2);
                                        tempDPStd.VDI_2_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_2_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_2_5, out temp2);
                                        tempDPStd.VDI_2_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_1, out temp2);
                                        tempDPStd.VDI_3_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_2, out temp2);
                                        tempDPStd.VDI_3_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_3, out temp2);
                                        tempDPStd.VDI_3_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_4, out temp2);
                                        tempDPStd.VDI_3_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_5, out temp2);
                                        tempDPStd.VDI_3_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_6, out temp2);
                                        tempDPStd.VDI_3_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_1, out temp2);
                                        tempDPStd.VDI_4_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_2, out temp2);
                                        tempDPStd.VDI_4_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_3, out temp2);
                                        tempDPStd.VDI_4_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_4, out temp2);
                                        tempDPStd.VDI_4_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_4_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_4_5, out temp2);
                                        tempDPStd.VDI_4_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_1, out temp2);
                                        tempDPStd.VDI_5_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_2, out temp2);
                                        tempDPStd.VDI_5_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_3, out temp2);
                                        tempDPStd.VDI_5_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_4, out temp2);
                                        tempDPStd.VDI_5_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_5, out temp2);
                                        tempDPStd.VDI_5_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_6, out temp2);
                                        tempDPStd.VDI_5_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_7, out temp2);
                                        tempDPStd.VDI_5_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_5_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_5_8, out temp2);
                                        tempDPStd.VDI_5_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_1, out temp2);
                                        tempDPStd.VDI_6_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_2, out temp2);
                                        tempDPStd.VDI_6_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_3, out temp2);
                                        tempDPStd.VDI_6_3 = (temp + temp2).ToString();

                                        _ = int.TryParse(tempDPStd.VDI_6_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_4, out temp2);
                                        tempDPStd.VDI_6_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_5, out temp2);
                                        tempDPStd.VDI_6_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_6, out temp2);
                                        tempDPStd.VDI_6_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_7, out temp2);
                                        tempDPStd.VDI_6_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_8, out temp2);
                                        tempDPStd.VDI_6_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_9, out temp2);
                                        tempDPStd.VDI_6_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_10, out temp2);
                                        tempDPStd.VDI_6_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_11, out temp2);
                                        tempDPStd.VDI_6_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_12, out temp2);
                                        tempDPStd.VDI_6_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_13, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_13, out temp2);
                                        tempDPStd.VDI_6_13 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_1, out temp2);
                                        tempDPStd.VDI_7_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_2, out temp2);
                                        tempDPStd.VDI_7_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_3, out temp2);
                                        tempDPStd.VDI_7_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_4, out temp2);
                                        tempDPStd.VDI_7_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_1, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_1, out temp2);
                                        tempDPStd.VDI_8_1 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_2, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_2, out temp2);
                                        tempDPStd.VDI_8_2 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_3, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_3, out temp2);
                                        tempDPStd.VDI_8_3 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_8_4, out temp);
                                        _ = int.TryParse(tempDoku.VDI_8_4, out temp2);
                                        tempDPStd.VDI_8_4 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_6, out temp2);
                                        tempDPStd.VDI_1_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_7, out temp2);
                                        tempDPStd.VDI_1_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_8, out temp2);
                                        tempDPStd.VDI_1_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_9, out temp2);
                                        tempDPStd.VDI_1_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_10, out temp2);
                                        tempDPStd.VDI_1_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_1_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_1_11, out temp2);
                                        tempDPStd.VDI_1_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_7, out temp2);
                                        tempDPStd.VDI_3_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_8, out temp2);
                                        tempDPStd.VDI_3_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_9, out temp2);
                                        tempDPStd.VDI_3_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_10, out temp2);
                                        tempDPStd.VDI_3_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_11, out temp2);
                                        tempDPStd.VDI_3_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_3_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_3_12, out temp2);
                                        tempDPStd.VDI_3_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_14, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_14, out temp2);
                                        tempDPStd.VDI_6_14 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_15, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_15, out temp2);
                                        tempDPStd.VDI_6_15 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_16, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_16, out temp2);
                                        tempDPStd.VDI_6_16 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_17, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_17, out temp2);
                                        tempDPStd.VDI_6_17 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_6_18, out temp);
                                        _ = int.TryParse(tempDoku.VDI_6_18, out temp2);
                                        tempDPStd.VDI_6_18 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_5, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_5, out temp2);
                                        tempDPStd.VDI_7_5 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_6, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_6, out temp2);
                                        tempDPStd.VDI_7_6 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_7, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_7, out temp2);
                                        tempDPStd.VDI_7_7 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_8, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_8, out temp2);
                                        tempDPStd.VDI_7_8 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_9, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_9, out temp2);
                                        tempDPStd.VDI_7_9 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_10, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_10, out temp2);
                                        tempDPStd.VDI_7_10 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_11, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_11, out temp2);
                                        tempDPStd.VDI_7_11 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_12, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_12, out temp2);
                                        tempDPStd.VDI_7_12 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_13, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_13, out temp2);
                                        tempDPStd.VDI_7_13 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_14, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_14, out temp2);
                                        tempDPStd.VDI_7_14 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_15, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_15, out temp2);
                                        tempDPStd.VDI_7_15 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_16, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_16, out temp2);
                                        tempDPStd.VDI_7_16 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_17, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_17, out temp2);
                                        tempDPStd.VDI_7_17 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_18, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_18, out temp2);
                                        tempDPStd.VDI_7_18 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_19, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_19, out temp2);
                                        tempDPStd.VDI_7_19 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_20, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_20, out temp2);
                                        tempDPStd.VDI_7_20 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_21, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_21, out temp2);
                                        tempDPStd.VDI_7_21 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_22, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_22, out temp2);
                                        tempDPStd.VDI_7_22 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_23, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_23, out temp2);
                                        tempDPStd.VDI_7_23 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_24, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_24, out temp2);
                                        tempDPStd.VDI_7_24 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_25, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_25, out temp2);
                                        tempDPStd.VDI_7_25 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_26, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_26, out temp2);
                                        tempDPStd.VDI_7_26 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_27, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_27, out temp2);
                                        tempDPStd.VDI_7_27 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_28, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_28, out temp2);
                                        tempDPStd.VDI_7_28 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_29, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_29, out temp2);
                                        tempDPStd.VDI_7_29 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_30, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_30, out temp2);
                                        tempDPStd.VDI_7_30 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_31, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_31, out temp2);
                                        tempDPStd.VDI_7_31 = (temp + temp2).ToString();

                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_32, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_32, out temp2);
                                        tempDPStd.VDI_7_32 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_33, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_33, out temp2);
                                        tempDPStd.VDI_7_33 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_34, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_34, out temp2);
                                        tempDPStd.VDI_7_34 = (temp + temp2).ToString();


                                        temp = new int();
                                        temp2 = new int();
                                        _ = int.TryParse(tempDPStd.VDI_7_35, out temp);
                                        _ = int.TryParse(tempDoku.VDI_7_35, out temp2);
                                        tempDPStd.VDI_7_35 = (temp + temp2).ToString();

                                        // The note is cleared on a match. A "!!" already on the
                                        // row from another datapoint stays.
                                        tempDPStd.VDI_Note = "";
                                        break;
                                    }
                                    // Reached when the Project list has no entry with this
                                    // Function_Name. The row is flagged, and only this datapoint's
                                    // communication count counts toward it.
                                    tempDPStd.VDI_Warning = "!!";
                                    break;

                                // Handles a null Function_Source and any value other than the
                                // three names, including "local" in lower case. The datapoint adds
                                // no function counts, but its communication count stays.
                                default:
                                    tempDPStd.VDI_Warning = "!!";
                                    break;
                                    
                            }
                        }
                        // The row joins the working list only after all its datapoints have been
                        // folded in. Its system key is already fixed from the page and component
                        // keys.
                        _DatapointFL05ASPWithSystems.Add(tempDPStd);
                    }
                }

                // Collects the distinct S_KEY_SYSTEM values, compared as ordinal strings, in the
                // order they first appear. Null keys form one group of their own.
                List<string> _systems = new List<string>();

                foreach (DatapointFL05 dp in _DatapointFL05ASPWithSystems)
                {
                    // Contains scans the collected keys once per row, so the cost grows with rows
                    // times distinct systems. The order of _systems, and so of the result, follows
                    // the working list.
                    if (!_systems.Contains(dp.S_KEY_SYSTEM))
                    {
                        _systems.Add(dp.S_KEY_SYSTEM);
                    }

                }

                // One merged row per system key. Its key values come from the first component row
                // with that key, and its counters are the sums over all such rows.
                foreach (string system in _systems)
                {
                    

                    // A new row rather than a copy of a component row, so component-level fields
                    // can be cleared without touching the working list.
                    DatapointFL05 tempDP = new DatapointFL05();
                    // The merged row belongs to no single datapoint.
                    tempDP.DatapointID = "";

                    // The merged row belongs to no single component either, so the component
                    // identifier is empty.
                    tempDP.ComponentID = "";
                    // A system row's PageID is the selected node's ID, since the row may span
                    // several pages. A null SelectedNode throws here, and the catch passes the
                    // exception on to the caller.
                    // With no components this loop never runs and SelectedNode is not touched.
                    tempDP.PageID = SelectedNode.ID.ToString();

                    tempDP.Type = "";
                    tempDP.Communication = "";
                    tempDP.Key = "";
                    tempDP.Counter = "";
                    tempDP.Signal = "";
                    tempDP.LVB = "";
                    tempDP.Function = "";
                    tempDP.FunctionShort = "";
                    tempDP.FunctionLong = "";
                    tempDP.Note = "";
                    tempDP.Comment = "";
                    tempDP.Function_Source = "";
                    tempDP.Function_Name = "";
                    tempDP.MakroID = "";
                    tempDP.Mark = "";

                    // A separate KeyValues for the merged row, so clearing its component and
                    // datapoint parts below leaves the working rows' key values intact.
                    tempDP.keyValues = new KeyValues();

                    // Each page-level key is copied from the first working row whose S_KEY_SYSTEM
                    // equals this key. First cannot throw, because the key came from that same
                    // list. Rows that share a system key but differ in, say, KEY_BUILDING are
                    // merged under the first row's building. Each line repeats the search, so it
                    // runs once per copied field.
                    tempDP.keyValues.KEY_ASP_NAME = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_ASP_NAME;
                    tempDP.keyValues.KEY_ASP_DESCRIPTION = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_ASP_DESCRIPTION;
                    tempDP.keyValues.KEY_PROPERTY = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_PROPERTY;
                    tempDP.keyValues.KEY_BUILDING = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_BUILDING;
                    tempDP.keyValues.KEY_ASP = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_ASP;
                    tempDP.keyValues.KEY_CPU = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_CPU;
                    tempDP.keyValues.KEY_INSTALLATION = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_INSTALLATION;
                    tempDP.keyValues.KEY_ASSEMBLY = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_ASSEMBLY;
                    tempDP.keyValues.KEY_SYSTEM_NAME = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_SYSTEM_NAME;
                    tempDP.keyValues.KEY_SYSTEM_DESCRIPTION = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_SYSTEM_DESCRIPTION;
                    tempDP.keyValues.KEY_SYSTEM = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_SYSTEM;
                    tempDP.keyValues.KEY_TYP = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_TYP;

                    // Component keys are cleared, so the key builders below see only page and
                    // local system parts for the merged row.
                    tempDP.keyValues.KEY_COMPONENT_SIGN = "";
                    tempDP.keyValues.KEY_COMPONENT_COUNT = "";
                    tempDP.keyValues.KEY_COMPONENT_FUNCTION = "";
                    tempDP.keyValues.KEY_COMPONENT_ENGRAVED = "";
                    tempDP.keyValues.KEY_COMPONENT_INSTALLATION = "";
                    tempDP.keyValues.KEY_COMPONENT_TECHNICAL = "";
                    tempDP.keyValues.KEY_COMPONENT_LEVEL = "";
                    tempDP.keyValues.KEY_COMPONENT_ROOM = "";
                    tempDP.keyValues.KEY_COMPONENT_SEGMENT = "";
                    tempDP.keyValues.KEY_COMPONENT_MARK = "";

                    // Datapoint keys are cleared like the component keys; the merged row describes
                    // a system, not a datapoint.
                    tempDP.keyValues.KEY_DATAPOINT_SIGN = "";
                    tempDP.keyValues.KEY_DATAPOINT_COUNTER = "";
                    tempDP.keyValues.KEY_DATAPOINT_TYPE = "";
                    tempDP.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                    tempDP.keyValues.KEY_COMPONENT_SYMBOL = "";
                    tempDP.keyValues.KEY_DATAPOINT_LVB = "";
                    tempDP.keyValues.KEY_DATAPOINT_SIGNAL = "";
                    tempDP.keyValues.KEY_DATAPOINT_FUNCTION = "";
                    tempDP.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                    tempDP.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                    // The local system values are copied from the same first row. They are needed
                    // when KEY_SYSTEM is "%", since the name and description are then taken from
                    // them.
                    tempDP.keyValues.KEY_LOCAL_SYSTEM_NAME = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_LOCAL_SYSTEM_NAME;
                    tempDP.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    tempDP.keyValues.KEY_LOCAL_SYSTEM = _DatapointFL05ASPWithSystems.First(x => x.S_KEY_SYSTEM == system).keyValues.KEY_LOCAL_SYSTEM;


                    // Datapoint and component keys and labels stay empty on a system row.
                    tempDP.S_KEY_DATAPOINT = "";
                    tempDP.S_KEY_DATAPOINT_LABEL = "";
                    tempDP.S_KEY_COMPONENT = "";
                    tempDP.S_KEY_COMPONENT_LABEL = "";
                    

                    // The ASP and system keys are rebuilt with if_key from the copied values, with
                    // component parts blank, instead of being taken from the grouping key.
                    tempDP.S_KEY_ASP = if_key.Create_ASPISP_Key(tempDP.keyValues);
                    tempDP.S_KEY_ASP_NAME = tempDP.keyValues.KEY_ASP_NAME;
                    tempDP.S_KEY_ASP_DESCRIPTION = tempDP.keyValues.KEY_ASP_DESCRIPTION;

                    // Follows the component-row rule: "%" in KEY_SYSTEM takes the local name and
                    // description; any other value takes the page's.
                    if (tempDP.keyValues.KEY_SYSTEM == "%")
                    {
                        tempDP.S_KEY_SYSTEM = if_key.Create_System_Key(tempDP.keyValues);
                        tempDP.S_KEY_SYSTEM_NAME = tempDP.keyValues.KEY_LOCAL_SYSTEM_NAME;
                        tempDP.S_KEY_SYSTEM_DESCRIPTION = tempDP.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        tempDP.S_KEY_SYSTEM = if_key.Create_System_Key(tempDP.keyValues);
                        tempDP.S_KEY_SYSTEM_NAME = tempDP.keyValues.KEY_SYSTEM_NAME;
                        tempDP.S_KEY_SYSTEM_DESCRIPTION = tempDP.keyValues.KEY_SYSTEM_DESCRIPTION;
                    }


                    // VDI_Key uses the same Create_System_Key call on the same key values as
                    // S_KEY_SYSTEM. VDI_Label repeats the description chosen just above.
                    tempDP.VDI_Key = if_key.Create_System_Key(tempDP.keyValues);
                    tempDP.VDI_Label = tempDP.S_KEY_SYSTEM_DESCRIPTION;



                    // Scratch integers for the sums. TryParse sets both before each use.
                    int temp;
                    int temp2;

                    // Walks every working row with this system key, including rows from different
                    // pages, and adds its counters into tempDP. At least one row matches, so each
                    // field written in this loop ends as a decimal string, "0" when all inputs are
                    // empty or unparsable.
                    foreach (DatapointFL05 _system in _DatapointFL05ASPWithSystems.Where(x => x.S_KEY_SYSTEM == system))
                    {
                        temp = new int();
                        temp2 = new int();
                        // Example: two rows with VDI_1_1 "3" and "2". tempDP starts unset and is
                        // read as 0, so it becomes "3" and then "5".
                        _ = int.TryParse(tempDP.VDI_1_1, out temp);
                        _ = int.TryParse(_system.VDI_1_1, out temp2);
                        tempDP.VDI_1_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_2, out temp);
                        _ = int.TryParse(_system.VDI_1_2, out temp2);
                        tempDP.VDI_1_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_3, out temp);
                        _ = int.TryParse(_system.VDI_1_3, out temp2);
                        tempDP.VDI_1_3 = (temp + temp2).ToString();


                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_4, out temp);
                        _ = int.TryParse(_system.VDI_1_4, out temp2);
                        tempDP.VDI_1_4 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_5, out temp);
                        _ = int.TryParse(_system.VDI_1_5, out temp2);
                        tempDP.VDI_1_5 = (temp + temp2).ToString();



                        // Hardware and software totals stay in separate fields here as well:
                        // VDI_1_x and VDI_2_x are summed apart, never into each other.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_2_1, out temp);
                        _ = int.TryParse(_system.VDI_2_1, out temp2);
                        tempDP.VDI_2_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_2_2, out temp);
                        _ = int.TryParse(_system.VDI_2_2, out temp2);
                        tempDP.VDI_2_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_2_3, out temp);
                        _ = int.TryParse(_system.VDI_2_3, out temp2);
                        tempDP.VDI_2_3 = (temp + temp2).ToString();


                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_2_4, out temp);
                        _ = int.TryParse(_system.VDI_2_4, out temp2);
                        tempDP.VDI_2_4 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_2_5, out temp);
                        _ = int.TryParse(_system.VDI_2_5, out temp2);
                        tempDP.VDI_2_5 = (temp + temp2).ToString();

                        // A row flagged "!!" is summed like any other. Only its VDI fields are
                        // read, and this loop copies no VDI_Warning to the merged row.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_1, out temp);
                        _ = int.TryParse(_system.VDI_3_1, out temp2);
                        tempDP.VDI_3_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_2, out temp);
                        _ = int.TryParse(_system.VDI_3_2, out temp2);
                        tempDP.VDI_3_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_3, out temp);
                        _ = int.TryParse(_system.VDI_3_3, out temp2);
                        tempDP.VDI_3_3 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_4, out temp);
                        _ = int.TryParse(_system.VDI_3_4, out temp2);
                        tempDP.VDI_3_4 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_5, out temp);
                        _ = int.TryParse(_system.VDI_3_5, out temp2);
                        tempDP.VDI_3_5 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_6, out temp);
                        _ = int.TryParse(_system.VDI_3_6, out temp2);
                        tempDP.VDI_3_6 = (temp + temp2).ToString();

                        // A component row whose fields are still unset, because it had no
                        // datapoints, adds 0 to each sum here, since a null string fails to parse.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_4_1, out temp);
                        _ = int.TryParse(_system.VDI_4_1, out temp2);
                        tempDP.VDI_4_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_4_2, out temp);
                        _ = int.TryParse(_system.VDI_4_2, out temp2);
                        tempDP.VDI_4_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_4_3, out temp);
                        _ = int.TryParse(_system.VDI_4_3, out temp2);
                        tempDP.VDI_4_3 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_4_4, out temp);
                        _ = int.TryParse(_system.VDI_4_4, out temp2);
                        tempDP.VDI_4_4 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_4_5, out temp);
                        _ = int.TryParse(_system.VDI_4_5, out temp2);
                        tempDP.VDI_4_5 = (temp + temp2).ToString();

                        // The sum for VDI_5_x equals the total over all datapoints of all
                        // components with this system key, because each component row already
                        // holds its datapoints' totals.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_1, out temp);
                        _ = int.TryParse(_system.VDI_5_1, out temp2);
                        tempDP.VDI_5_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_2, out temp);
                        _ = int.TryParse(_system.VDI_5_2, out temp2);
                        tempDP.VDI_5_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_3, out temp);
                        _ = int.TryParse(_system.VDI_5_3, out temp2);
                        tempDP.VDI_5_3 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_4, out temp);
                        _ = int.TryParse(_system.VDI_5_4, out temp2);
                        tempDP.VDI_5_4 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_5, out temp);
                        _ = int.TryParse(_system.VDI_5_5, out temp2);
                        tempDP.VDI_5_5 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_6, out temp);
                        _ = int.TryParse(_system.VDI_5_6, out temp2);
                        tempDP.VDI_5_6 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_7, out temp);
                        _ = int.TryParse(_system.VDI_5_7, out temp2);
                        tempDP.VDI_5_7 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_5_8, out temp);
                        _ = int.TryParse(_system.VDI_5_8, out temp2);
                        tempDP.VDI_5_8 = (temp + temp2).ToString();

                        // VDI_6_1 to VDI_6_13 are merged here, and VDI_6_14 to VDI_6_18 after the
                        // VDI_8 block, in the same order as the first pass.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_1, out temp);
                        _ = int.TryParse(_system.VDI_6_1, out temp2);
                        tempDP.VDI_6_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_2, out temp);
                        _ = int.TryParse(_system.VDI_6_2, out temp2);
                        tempDP.VDI_6_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_3, out temp);
                        _ = int.TryParse(_system.VDI_6_3, out temp2);
                        tempDP.VDI_6_3 = (temp + temp2).ToString();

                        // No reset comes before this pair, but TryParse overwrites temp and temp2,
                        // so the VDI_6_3 values do not carry into this sum.
                        _ = int.TryParse(tempDP.VDI_6_4, out temp);
                        _ = int.TryParse(_system.VDI_6_4, out temp2);
                        tempDP.VDI_6_4 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_5, out temp);
                        _ = int.TryParse(_system.VDI_6_5, out temp2);
                        tempDP.VDI_6_5 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_6, out temp);
                        _ = int.TryParse(_system.VDI_6_6, out temp2);
                        tempDP.VDI_6_6 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_7, out temp);
                        _ = int.TryParse(_system.VDI_6_7, out temp2);
                        tempDP.VDI_6_7 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_8, out temp);
                        _ = int.TryParse(_system.VDI_6_8, out temp2);
                        tempDP.VDI_6_8 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_9, out temp);
                        _ = int.TryParse(_system.VDI_6_9, out temp2);
                        tempDP.VDI_6_9 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_10, out temp);
                        _ = int.TryParse(_system.VDI_6_10, out temp2);
                        tempDP.VDI_6_10 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_11, out temp);
                        _ = int.TryParse(_system.VDI_6_11, out temp2);
                        tempDP.VDI_6_11 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_12, out temp);
                        _ = int.TryParse(_system.VDI_6_12, out temp2);
                        tempDP.VDI_6_12 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_13, out temp);
                        _ = int.TryParse(_system.VDI_6_13, out temp2);
                        tempDP.VDI_6_13 = (temp + temp2).ToString();

                        // VDI_7_1 to VDI_7_4 are merged here, and the rest of the VDI_7 range
                        // after VDI_6_18.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_1, out temp);
                        _ = int.TryParse(_system.VDI_7_1, out temp2);
                        tempDP.VDI_7_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_2, out temp);
                        _ = int.TryParse(_system.VDI_7_2, out temp2);
                        tempDP.VDI_7_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_3, out temp);
                        _ = int.TryParse(_system.VDI_7_3, out temp2);
                        tempDP.VDI_7_3 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_4, out temp);
                        _ = int.TryParse(_system.VDI_7_4, out temp2);
                        tempDP.VDI_7_4 = (temp + temp2).ToString();

                        // VDI_8_1 to VDI_8_4 sum the function-list totals of the matching
                        // component rows.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_8_1, out temp);
                        _ = int.TryParse(_system.VDI_8_1, out temp2);
                        tempDP.VDI_8_1 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_8_2, out temp);
                        _ = int.TryParse(_system.VDI_8_2, out temp2);
                        tempDP.VDI_8_2 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_8_3, out temp);
                        _ = int.TryParse(_system.VDI_8_3, out temp2);
                        tempDP.VDI_8_3 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_8_4, out temp);
                        _ = int.TryParse(_system.VDI_8_4, out temp2);
                        tempDP.VDI_8_4 = (temp + temp2).ToString();

                        // VDI_1_6 to VDI_1_11 are summed separately from VDI_1_1 to VDI_1_5, in
                        // the same place in the sequence as in the first pass.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_6, out temp);
                        _ = int.TryParse(_system.VDI_1_6, out temp2);
                        tempDP.VDI_1_6 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_7, out temp);
                        _ = int.TryParse(_system.VDI_1_7, out temp2);
                        tempDP.VDI_1_7 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_8, out temp);
                        _ = int.TryParse(_system.VDI_1_8, out temp2);
                        tempDP.VDI_1_8 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_9, out temp);
                        _ = int.TryParse(_system.VDI_1_9, out temp2);
                        tempDP.VDI_1_9 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_10, out temp);
                        _ = int.TryParse(_system.VDI_1_10, out temp2);
                        tempDP.VDI_1_10 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_1_11, out temp);
                        _ = int.TryParse(_system.VDI_1_11, out temp2);
                        tempDP.VDI_1_11 = (temp + temp2).ToString();

                        // VDI_3_7 to VDI_3_12 continue the VDI_3 range that stopped at VDI_3_6
                        // above.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_7, out temp);
                        _ = int.TryParse(_system.VDI_3_7, out temp2);
                        tempDP.VDI_3_7 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_8, out temp);
                        _ = int.TryParse(_system.VDI_3_8, out temp2);
                        tempDP.VDI_3_8 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_9, out temp);
                        _ = int.TryParse(_system.VDI_3_9, out temp2);
                        tempDP.VDI_3_9 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_10, out temp);
                        _ = int.TryParse(_system.VDI_3_10, out temp2);
                        tempDP.VDI_3_10 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_11, out temp);
                        _ = int.TryParse(_system.VDI_3_11, out temp2);
                        tempDP.VDI_3_11 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_3_12, out temp);
                        _ = int.TryParse(_system.VDI_3_12, out temp2);
                        tempDP.VDI_3_12 = (temp + temp2).ToString();

                        // VDI_6_14 to VDI_6_18 complete the VDI_6 range for the merged row.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_14, out temp);
                        _ = int.TryParse(_system.VDI_6_14, out temp2);
                        tempDP.VDI_6_14 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_15, out temp);
                        _ = int.TryParse(_system.VDI_6_15, out temp2);
                        tempDP.VDI_6_15 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_16, out temp);
                        _ = int.TryParse(_system.VDI_6_16, out temp2);
                        tempDP.VDI_6_16 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_17, out temp);
                        _ = int.TryParse(_system.VDI_6_17, out temp2);
                        tempDP.VDI_6_17 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_6_18, out temp);
                        _ = int.TryParse(_system.VDI_6_18, out temp2);
                        tempDP.VDI_6_18 = (temp + temp2).ToString();

                        // VDI_7_5 onward to VDI_7_35 is the longest run of fields. A field left
                        // out here would appear on component rows but not in the result.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_5, out temp);
                        _ = int.TryParse(_system.VDI_7_5, out temp2);
                        tempDP.VDI_7_5 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_6, out temp);
                        _ = int.TryParse(_system.VDI_7_6, out temp2);
                        tempDP.VDI_7_6 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_7, out temp);
                        _ = int.TryParse(_system.VDI_7_7, out temp2);
                        tempDP.VDI_7_7 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_8, out temp);
                        _ = int.TryParse(_system.VDI_7_8, out temp2);
                        tempDP.VDI_7_8 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_9, out temp);
                        _ = int.TryParse(_system.VDI_7_9, out temp2);
                        tempDP.VDI_7_9 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_10, out temp);
                        _ = int.TryParse(_system.VDI_7_10, out temp2);
                        tempDP.VDI_7_10 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_11, out temp);
                        _ = int.TryParse(_system.VDI_7_11, out temp2);
                        tempDP.VDI_7_11 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_12, out temp);
                        _ = int.TryParse(_system.VDI_7_12, out temp2);
                        tempDP.VDI_7_12 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_13, out temp);
                        _ = int.TryParse(_system.VDI_7_13, out temp2);
                        tempDP.VDI_7_13 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_14, out temp);
                        _ = int.TryParse(_system.VDI_7_14, out temp2);
                        tempDP.VDI_7_14 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_15, out temp);
                        _ = int.TryParse(_system.VDI_7_15, out temp2);
                        tempDP.VDI_7_15 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_16, out temp);
                        _ = int.TryParse(_system.VDI_7_16, out temp2);
                        tempDP.VDI_7_16 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_17, out temp);
                        _ = int.TryParse(_system.VDI_7_17, out temp2);
                        tempDP.VDI_7_17 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_18, out temp);
                        _ = int.TryParse(_system.VDI_7_18, out temp2);
                        tempDP.VDI_7_18 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_19, out temp);
                        _ = int.TryParse(_system.VDI_7_19, out temp2);
                        tempDP.VDI_7_19 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_20, out temp);
                        _ = int.TryParse(_system.VDI_7_20, out temp2);
                        tempDP.VDI_7_20 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_21, out temp);
                        _ = int.TryParse(_system.VDI_7_21, out temp2);
                        tempDP.VDI_7_21 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_22, out temp);
                        _ = int.TryParse(_system.VDI_7_22, out temp2);
                        tempDP.VDI_7_22 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_23, out temp);
                        _ = int.TryParse(_system.VDI_7_23, out temp2);
                        tempDP.VDI_7_23 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_24, out temp);
                        _ = int.TryParse(_system.VDI_7_24, out temp2);
                        tempDP.VDI_7_24 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_25, out temp);
                        _ = int.TryParse(_system.VDI_7_25, out temp2);
                        tempDP.VDI_7_25 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_26, out temp);
                        _ = int.TryParse(_system.VDI_7_26, out temp2);
                        tempDP.VDI_7_26 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_27, out temp);
                        _ = int.TryParse(_system.VDI_7_27, out temp2);
                        tempDP.VDI_7_27 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_28, out temp);
                        _ = int.TryParse(_system.VDI_7_28, out temp2);
                        tempDP.VDI_7_28 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_29, out temp);
                        _ = int.TryParse(_system.VDI_7_29, out temp2);
                        tempDP.VDI_7_29 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_30, out temp);
                        _ = int.TryParse(_system.VDI_7_30, out temp2);
                        tempDP.VDI_7_30 = (temp + temp2).ToString();


                        // VDI_7_31 to VDI_7_35 are summed like the rest of the range; the blank
                        // lines between them do not change anything.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_31, out temp);
                        _ = int.TryParse(_system.VDI_7_31, out temp2);
                        tempDP.VDI_7_31 = (temp + temp2).ToString();

                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_32, out temp);
                        _ = int.TryParse(_system.VDI_7_32, out temp2);
                        tempDP.VDI_7_32 = (temp + temp2).ToString();


                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_33, out temp);
                        _ = int.TryParse(_system.VDI_7_33, out temp2);
                        tempDP.VDI_7_33 = (temp + temp2).ToString();


                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_34, out temp);
                        _ = int.TryParse(_system.VDI_7_34, out temp2);
                        tempDP.VDI_7_34 = (temp + temp2).ToString();


                        // The last field of the merged sequence. After this step, each field
                        // written by the first pass has its system total.
                        temp = new int();
                        temp2 = new int();
                        _ = int.TryParse(tempDP.VDI_7_35, out temp);
                        _ = int.TryParse(_system.VDI_7_35, out temp2);
                        tempDP.VDI_7_35 = (temp + temp2).ToString();

                        // VDI_Note is reset on every pass of the inner loop, so after the loop the
                        // merged row's note is empty whatever the component rows held.
                        tempDP.VDI_Note = "";
                    }
                    // The merged row is added once, after all rows with this system key have been
                    // summed into it.
                    _DatapointFL05_UniqeASP.Add(tempDP);
                }
            }
            catch (Exception)
            {
                // throw without an operand keeps the original stack trace for the caller.
                throw;
            }
            // Returns only the merged system rows. When no page yields a component, the list is
            // empty.
            return _DatapointFL05_UniqeASP;
        }
    }
}
