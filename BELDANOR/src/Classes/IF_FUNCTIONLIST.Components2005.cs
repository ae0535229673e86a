/*
 * Turns a set of project pages into a list of DatapointFL05 rows, one for each component, for a
 * form that may span several sheets. For each page the components and datapoints are read from
 * G_Database.G. Each component gets a row whose keys come from page and component values and whose
 * mark colours come from G_DropCache.G. The component's datapoints then feed the row's VDI_*
 * counters, which are stored as text and parsed, added and written back. Hardware and software
 * datapoints raise counters in groups 1 and 2 by type, and each datapoint's function entry from
 * the Local, Server or Project list adds its own counters and description. The finished list
 * passes through SortFL05 before it is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        //Функция для custom-вывода формуляра, постранично в случае паджинации (нескольких листов).
        public List<DatapointFL05> GetFLComponents05(TreeNodeProject SelectedNode, List<ProjectPage> ProjectPages)
        {
            // GetFLFunctions runs before any page is read, so anything it prepares is in place
            // before G_Local_F_List_2005, G_Server_F_List_2005 and G_Project_F_List_2005 are read
            // inside the datapoint loop. It sits outside the try block, so an exception it raises
            // reaches the caller directly instead of going through the catch below.
            GetFLFunctions();
    
            // Declared before the try and returned once the build completes.
            var FL05 = new List<DatapointFL05>();
            try
            {    
                // A new list is built on every call, so pages from an earlier call never carry
                // over into the loop. Passing null makes AddRange throw ArgumentNullException, and
                // the catch passes it on to the caller.
                FL_Pages = new List<ProjectPage>();
                FL_Pages.AddRange(ProjectPages);

                // Pages are handled in the order ProjectPages gives them, and rows are appended in
                // that order until SortFL05 reorders them at the end. Nothing here removes
                // duplicates, so a page listed twice is read twice and yields a second set of rows
                // for the same components. An empty ProjectPages leaves FL05 empty, and the sort
                // is then skipped.
                foreach (var page in FL_Pages)
                {
                    List<Datapoint> datapoints = new List<Datapoint>();

                    // Every component returned for this page becomes exactly one row below, even
                    // when it has no datapoints, and a page with no components adds no rows. Only
                    // page.PAGE_ID is passed, so the choice of which components belong to the page
                    // is made inside GetDefaultComponentsPage.
                    var components_page = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
                    // Datapoints are read once per page and filtered per component, so the
                    // database is queried twice per page rather than once per component. A null
                    // list here makes Where throw ArgumentNullException, which the catch passes
                    // on to the caller.
                    datapoints = G_Database.G.GetDefaultDatapointsPage(page.PAGE_ID);

                    // Each pass builds one DatapointFL05 and adds it to FL05 at the end of the
                    // pass, so before sorting the list has one row for each component across all
                    // pages. The row is a component summary. Fields that would describe a single
                    // datapoint stay empty, and the datapoints only feed the VDI counters,
                    // VDI_Note and VDI_Warning.
                    foreach (var _component in components_page)
                    {
                        List<Datapoint> components_datapoints = new List<Datapoint>();
                        // The component's ComponentID is turned into text with ToString and
                        // compared with each datapoint's ComponentID as text. A datapoint whose
                        // stored ID has a different written form, such as "042" against a
                        // component ID that prints as "42", is not counted for this component. A
                        // datapoint that matches no component on the page contributes to no row.
                        components_datapoints = datapoints.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();

                        // A fresh row for each component keeps the counters of one component out
                        // of the next. The VDI_* counters start at whatever a new DatapointFL05
                        // holds. The TryParse steps below read any start value that is not a
                        // number as 0.
                        var fl01 = new DatapointFL05();
                        // The datapoint-level fields are set to empty strings because this row
                        // stands for a whole component, not for one datapoint. In the loop below
                        // the datapoint values are read from _datapoint and are never copied into
                        // these fields.
                        fl01.DatapointID = "";
                        fl01.ComponentID = _component.ComponentID;
                        fl01.PageID = _component.PageID;
                        fl01.Type = "";
                        fl01.Communication = "";
                        fl01.Key = "";
                        fl01.Counter = "";
                        fl01.Signal = "";
                        fl01.LVB = "";
                        fl01.Function = "";
                        fl01.FunctionShort = "";
                        fl01.FunctionLong = "";
                        fl01.Note = "";
                        fl01.Comment = "";
                        fl01.Function_Source = "";
                        fl01.Function_Name  = "";
                        fl01.Function_Note = "";
                        fl01.MakroID = "";
                        // Mark is copied here and again into keyValues.KEY_COMPONENT_MARK. The
                        // same _component.Mark is also the name used later to look up the mark
                        // style in G_DropCache.G.Mark_Style.
                        fl01.Mark = _component.Mark;

                        // keyValues is the input for every if_key call below, so all of its fields
                        // are filled before any key is built. The ASP, property, building, CPU,
                        // installation, assembly, system and type parts come from the page. Two
                        // components on the same page therefore share them and differ only in the
                        // component fields that follow.
                        fl01.keyValues = new KeyValues();
                        fl01.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
                        fl01.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
                        fl01.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
                        fl01.keyValues.KEY_BUILDING = page.KEY_BUILDING;
                        fl01.keyValues.KEY_ASP = page.KEY_ASP;
                        fl01.keyValues.KEY_CPU = page.KEY_CPU;
                        fl01.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
                        fl01.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
                        fl01.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
                        fl01.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
                        fl01.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
                        fl01.keyValues.KEY_TYP = page.KEY_TYP;

                        // The component-level key parts come from _component. On SchemaRoom pages,
                        // KEY_COMPONENT_LEVEL and KEY_COMPONENT_ROOM set here can still be
                        // replaced by the page's values further down, which is why the keys are
                        // built only after that check.
                        fl01.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                        fl01.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                        fl01.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                        fl01.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                        fl01.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                        fl01.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                        fl01.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                        fl01.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                        fl01.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                        fl01.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                        fl01.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                        fl01.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                        // The datapoint key parts stay empty strings, matching the blank datapoint
                        // fields on the row, so keys built from keyValues carry no datapoint part.
                        fl01.keyValues.KEY_DATAPOINT_SIGN = "";
                        fl01.keyValues.KEY_DATAPOINT_COUNTER = "";
                        fl01.keyValues.KEY_DATAPOINT_TYPE = "";
                        fl01.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                        fl01.keyValues.KEY_DATAPOINT_LVB = "";
                        fl01.keyValues.KEY_DATAPOINT_SIGNAL = "";
                        fl01.keyValues.KEY_DATAPOINT_FUNCTION = "";
                        fl01.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                        fl01.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                        // The component's own local system name, description and key are kept next
                        // to the page's system values. The KEY_SYSTEM test below decides which
                        // pair ends up in S_KEY_SYSTEM_NAME and S_KEY_SYSTEM_DESCRIPTION.
                        fl01.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                        fl01.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                        fl01.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;

                        // Only pages whose KEY_SYSTEM_TYP is exactly "SchemaRoom" take level and
                        // room from the page. For every other page, the component's Level and Room
                        // copied above stay as they are. A different spelling or casing is
                        // compared as a different string and falls through to the component
                        // values.
                        if (page.KEY_SYSTEM_TYP == "SchemaRoom")
                        {
                            // "%" in the page's KEY_LEVEL keeps the component's own level, and any
                            // other page value replaces it. For example, a page with KEY_LEVEL
                            // "OG1" and a component on level "EG" gives "OG1", while a page with
                            // KEY_LEVEL "%" leaves "EG".
                            fl01.keyValues.KEY_COMPONENT_LEVEL = page.KEY_LEVEL == "%" ? _component.Level : page.KEY_LEVEL;
                            // Room follows the same rule as level, but separately, so a page can
                            // fix the room and leave the level to each component, or the other way
                            // round. With KEY_LEVEL "%" and KEY_ROOM "R12", every component keeps
                            // its own level but gets room "R12".
                            fl01.keyValues.KEY_COMPONENT_ROOM = page.KEY_ROOM == "%" ? _component.Room : page.KEY_ROOM;
                        }
                   
                        // The datapoint key and label stay empty for the same reason as the
                        // datapoint fields above: the row sums up a component.
                        fl01.S_KEY_DATAPOINT = "";
                        fl01.S_KEY_DATAPOINT_LABEL = "";
                        // The component key and label are built only now, after the SchemaRoom
                        // override. On such pages, if Create_Component_Key or
                        // Create_Component_Label_Key reads level or room, it sees the page's
                        // values. Moving these calls above the override would build them from the
                        // component's own level and room instead.
                        fl01.S_KEY_COMPONENT = if_key.Create_Component_Key(fl01.keyValues);
                        fl01.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(fl01.keyValues);
                        // The ASP key also comes from if_key, while the ASP name and description
                        // on the next lines are copied straight from keyValues, which holds the
                        // page's values.
                        fl01.S_KEY_ASP = if_key.Create_ASPISP_Key(fl01.keyValues);
                        fl01.S_KEY_ASP_NAME = fl01.keyValues.KEY_ASP_NAME;
                        fl01.S_KEY_ASP_DESCRIPTION = fl01.keyValues.KEY_ASP_DESCRIPTION;
                        // The page's KEY_SYSTEM decides where the system name and description come
                        // from. When it is "%", the row shows the component's local system name
                        // and description; otherwise it shows the page's own system name and
                        // description. For example, KEY_SYSTEM "%" with a component whose local
                        // system name is "Heating" gives S_KEY_SYSTEM_NAME "Heating".
                        if(fl01.keyValues.KEY_SYSTEM == "%")
                        {
                            // In this branch S_KEY_SYSTEM is still built by Create_System_Key from
                            // the whole keyValues, which also carries KEY_LOCAL_SYSTEM. Only the
                            // name and description are switched to the local ones.
                            fl01.S_KEY_SYSTEM = if_key.Create_System_Key(fl01.keyValues);
                            fl01.S_KEY_SYSTEM_NAME = fl01.keyValues.KEY_LOCAL_SYSTEM_NAME;
                            fl01.S_KEY_SYSTEM_DESCRIPTION = fl01.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;

                        }
                        else
                        {
                            // For any KEY_SYSTEM other than "%", every component on the page gets
                            // the same S_KEY_SYSTEM_NAME and S_KEY_SYSTEM_DESCRIPTION, whatever
                            // its local system fields hold.
                            fl01.S_KEY_SYSTEM = if_key.Create_System_Key(fl01.keyValues);
                            fl01.S_KEY_SYSTEM_NAME = fl01.keyValues.KEY_SYSTEM_NAME;
                            fl01.S_KEY_SYSTEM_DESCRIPTION = fl01.keyValues.KEY_SYSTEM_DESCRIPTION;
                        }

                        // VDI_Key and VDI_Label copy the component key and label, so they also
                        // reflect the SchemaRoom override. They must be set after the
                        // S_KEY_COMPONENT lines, or they would copy values that have not been set
                        // yet.
                        fl01.VDI_Key = fl01.S_KEY_COMPONENT;
                        fl01.VDI_Label = fl01.S_KEY_COMPONENT_LABEL;
                        // The mark style is found by matching _component.Mark against the Name of
                        // each entry in G_DropCache.G.Mark_Style. FirstOrDefault returns the first
                        // entry with that name, so any later entries with the same name are
                        // ignored. It returns null when no name matches.
                        var strokeStyle = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                        // The defaults are set first, so a component with no matching style still
                        // gets a transparent fill, a black stroke and an empty style name.
                        fl01.mark_fill = System.Windows.Media.Colors.Transparent;
                        fl01.mark_stroke = System.Windows.Media.Colors.Black;
                        fl01.mark_style = "";

                        // A found style replaces all three defaults together, so fill, stroke and
                        // style never mix values from the defaults and from the style entry.
                        if (strokeStyle != null)
                        {
                            fl01.mark_fill = strokeStyle.Fill;
                            fl01.mark_stroke = strokeStyle.Stroke;
                            fl01.mark_style = strokeStyle.Style;
                        }

                            // Every datapoint of the component feeds the same fl01, so counts and
                            // sums grow across the loop. Each pass has two separate parts. The
                            // count by communication type touches only VDI_1_1 to VDI_1_5 or
                            // VDI_2_1 to VDI_2_5. The lookup by Function_Source adds the function
                            // entry's values into all 98 VDI counters. A datapoint can be counted
                            // and summed, only summed, or leave a warning with or without being
                            // counted. A component with no datapoints keeps its starting counters,
                            // note and warning.
                            foreach (Datapoint _datapoint in components_datapoints)
                        {
                            // check_2 receives the parsed counter each time. TryParse always
                            // writes its out value and sets it to 0 when the text is not a number,
                            // so the starting value here never reaches a result.
                            int check_2 = 0;
               

                            // The datapoint's Communication text is looked up by Name in
                            // G_DropCache.G.Datapoint_Communication. When no entry matches, the
                            // datapoint is not counted into group 1 or group 2, but it still goes
                            // on to the function lookup after this block.
                            if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == _datapoint.Communication.ToString()))
                            {
                                // Any and First use the same test, so First always finds an entry
                                // here. If several entries share the name, the first one decides
                                // whether the datapoint counts as hardware or software.
                                var communication = G_DropCache.G.Datapoint_Communication.First(x => x.Name == _datapoint.Communication.ToString());
                                // Datapoints of type "VDI" and datapoints whose Communication is
                                // "??" are not counted, even when "??" is an entry in
                                // Datapoint_Communication. Their Function_Source is still handled
                                // below, so their function entry still adds to the counters. An
                                // entry whose Function is neither "hardware" nor "software" passes
                                // this test but changes no counter.
                                if (_datapoint.Type != "VDI" && _datapoint.Communication != "??")
                                {
                                    // Hardware datapoints go to group 1: BO and MO to VDI_1_1, AO
                                    // to VDI_1_2, BI and MI to VDI_1_3, ZE to VDI_1_4, AI to
                                    // VDI_1_5. Any other type matches none of the tests and adds
                                    // nothing. The comparisons are exact, so "bi" is not counted.
                                    if (communication.Function == "hardware")
                                    {
                                        if (_datapoint.Type == "BI" || _datapoint.Type == "MI")
                                        {
                                            // Each count is stored as text: the current value is
                                            // parsed, raised by one and written back. When the
                                            // field holds no number yet, such as null or an empty
                                            // string, TryParse gives 0. So the first BI on a
                                            // component sets VDI_1_3 to "1", and a following MI
                                            // makes it "2".
                                            Int32.TryParse(fl01.VDI_1_3, out check_2);
                                            fl01.VDI_1_3 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                                        {
                                            // BO and MO share VDI_1_1. A component with two BO and
                                            // one MO hardware datapoints ends with "3" here, plus
                                            // whatever the function entries add later.
                                            Int32.TryParse(fl01.VDI_1_1, out check_2);                                                                  
                                            fl01.VDI_1_1 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "ZE")
                                        {
                                            Int32.TryParse(fl01.VDI_1_4, out check_2);                                    
                                            fl01.VDI_1_4 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "AI")
                                        {
                                            Int32.TryParse(fl01.VDI_1_5, out check_2);                                    
                                            // A stored value outside the Int32 range makes
                                            // TryParse fail and read as 0, so the count would
                                            // start again at "1". Within the range the step simply
                                            // adds one.
                                            fl01.VDI_1_5 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "AO")
                                        {
                                            Int32.TryParse(fl01.VDI_1_2, out check_2);                                        
                                            fl01.VDI_1_2 = (1 + check_2).ToString();
                                        }

                                    }

                                    // Software datapoints go to group 2: BO and MO to VDI_2_1, AO
                                    // to VDI_2_2, BI and MI to VDI_2_3, ZE to VDI_2_4, AI to
                                    // VDI_2_5. This matches the hardware table above, but the two
                                    // tables have to be edited separately.
                                    if (communication.Function == "software")
                                    {
                                        if (_datapoint.Type == "BI" || _datapoint.Type == "MI")
                                        {
                                            // The software counters follow the same parse, add and
                                            // write pattern. A datapoint is counted in group 1 or
                                            // group 2 but never both, because
                                            // communication.Function cannot equal both "hardware"
                                            // and "software".
                                            Int32.TryParse(fl01.VDI_2_3, out check_2);                                    
                                            fl01.VDI_2_3 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                                        {
                                            Int32.TryParse(fl01.VDI_2_1, out check_2);                                    
                                            fl01.VDI_2_1 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "ZE")
                                        {
                                            Int32.TryParse(fl01.VDI_2_4, out check_2);                                       
                                            fl01.VDI_2_4 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "AI")
                                        {
                                            Int32.TryParse(fl01.VDI_2_5, out check_2);                                     
                                            fl01.VDI_2_5 = (1 + check_2).ToString();
                                        }

                                        if (_datapoint.Type == "AO")
                                        {
                                            Int32.TryParse(fl01.VDI_2_2, out check_2);
                                            fl01.VDI_2_2 = (1 + check_2).ToString();
                                        }
                                    }
                                }

                            }

                            // The function lookup runs for every datapoint, whatever happened in
                            // the counting above. Function_Source picks one of three function
                            // lists by exact, case-sensitive match: "Local", "Server" or
                            // "Project". Any other value, null included, falls to the default case
                            // and sets VDI_Warning to "!!".
                            switch (_datapoint.Function_Source)
                            {
                                // In the Local case the datapoint's Function_Name is looked up in
                                // G_Local_F_List_2005. The Server and Project cases below repeat
                                // the same steps against their own lists.
                                case "Local":
                                    // Where with Count checks whether any entry has the name. When
                                    // none has, the else sets VDI_Warning to "!!", and the
                                    // datapoint adds nothing to the counters or the note. Nothing
                                    // in this method clears the warning, so one datapoint with an
                                    // unknown function name marks its whole component row, even if
                                    // every other datapoint is found.
                                    if (G_Local_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // First picks the first entry with the name. If the local
                                        // list holds two functions with the same Name, the later
                                        // one's values are never added.
                                        var F_List_2005 = G_Local_F_List_2005.First(x => x.Name == _datapoint.Function_Name);
                                        // tmp1 holds the row's current value and tmp2 the function
                                        // entry's value for the field being added. TryParse
                                        // overwrites both before every use, so the zeroing between
                                        // pairs does not change any sum.
                                        int tmp1 = 0;
                                        int tmp2 = 0;
                                        // Every VDI field from here to VDI_7_35 follows the same
                                        // pattern: parse the row's text, parse the function
                                        // entry's text, and write the sum back as text. Text that
                                        // is not a whole number counts as 0 on either side. For
                                        // example, a row holding "1" in VDI_1_1 from one BO
                                        // hardware datapoint and an entry with "2" there gives
                                        // "3". An entry with no number there leaves it at "1".
                                        Int32.TryParse(fl01.VDI_1_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_1, out tmp2);
                                        fl01.VDI_1_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_2, out tmp2);
                                        fl01.VDI_1_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_3, out tmp2);
                                        fl01.VDI_1_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_4, out tmp2);
                                        fl01.VDI_1_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_5, out tmp2);
                                        fl01.VDI_1_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        // Group 2 is summed the same way, so a software count from
                                        // the communication step and the function entry's own
                                        // value end up in one number. A row that already holds "2"
                                        // in VDI_2_5 and an entry with "1" there ends at "3".
                                        Int32.TryParse(fl01.VDI_2_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_1, out tmp2);
                                        fl01.VDI_2_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_2, out tmp2);
                                        fl01.VDI_2_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_3, out tmp2);
                                        fl01.VDI_2_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_4, out tmp2);
                                        fl01.VDI_2_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_5, out tmp2);
                                        fl01.VDI_2_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The communication counting never writes groups 3 to 8.
                                        // In these fields the row total is the sum of the function
                                        // entries of the component's found datapoints only. Three
                                        // datapoints whose functions hold "1", "0" and "2" in
                                        // VDI_3_1 leave "3".
                                        Int32.TryParse(fl01.VDI_3_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_1, out tmp2);
                                        fl01.VDI_3_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_2, out tmp2);
                                        fl01.VDI_3_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_3, out tmp2);
                                        fl01.VDI_3_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_4, out tmp2);
                                        fl01.VDI_3_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_5, out tmp2);
                                        fl01.VDI_3_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_6, out tmp2);
                                        fl01.VDI_3_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        // Group 4 runs from VDI_4_1 to VDI_4_5. Each field is
                                        // summed on its own, so a value in the entry's VDI_4_2
                                        // never spills into VDI_4_1 or VDI_4_3.
                                        Int32.TryParse(fl01.VDI_4_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_1, out tmp2);
                                        fl01.VDI_4_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_2, out tmp2);
                                        fl01.VDI_4_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_3, out tmp2);
                                        fl01.VDI_4_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_4, out tmp2);
                                        fl01.VDI_4_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_5, out tmp2);
                                        fl01.VDI_4_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        // Group 5 covers VDI_5_1 to VDI_5_8. A negative number in
                                        // an entry, such as "-1", parses normally and lowers the
                                        // total, so "2" plus "-1" gives "1".
                                        Int32.TryParse(fl01.VDI_5_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_1, out tmp2);
                                        fl01.VDI_5_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_2, out tmp2);
                                        fl01.VDI_5_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_3, out tmp2);
                                        fl01.VDI_5_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_4, out tmp2);
                                        fl01.VDI_5_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_5, out tmp2);
                                        fl01.VDI_5_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_6, out tmp2);
                                        fl01.VDI_5_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_7, out tmp2);
                                        fl01.VDI_5_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_8, out tmp2);
                                        fl01.VDI_5_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // Group 6 is added in two stretches: VDI_6_1 to VDI_6_13
                                        // here and VDI_6_14 to VDI_6_18 further down. All 18
                                        // fields have to stay listed in each of the three cases,
                                        // or a field stops growing for that source.
                                        Int32.TryParse(fl01.VDI_6_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_1, out tmp2);
                                        fl01.VDI_6_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_2, out tmp2);
                                        fl01.VDI_6_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_3, out tmp2);
                                        fl01.VDI_6_3 = (tmp1 + tmp2).ToString();
                                        // No reset comes before this pair, but TryParse writes
                                        // tmp1 and tmp2 anyway, so VDI_6_4 is summed only from its
                                        // own two values.
                                        Int32.TryParse(fl01.VDI_6_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_4, out tmp2);
                                        fl01.VDI_6_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_5, out tmp2);
                                        fl01.VDI_6_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_6, out tmp2);
                                        fl01.VDI_6_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_7, out tmp2);
                                        fl01.VDI_6_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_8, out tmp2);
                                        fl01.VDI_6_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_9, out tmp2);
                                        fl01.VDI_6_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_10, out tmp2);
                                        fl01.VDI_6_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_11, out tmp2);
                                        fl01.VDI_6_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_12, out tmp2);
                                        fl01.VDI_6_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_13, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_13, out tmp2);
                                        fl01.VDI_6_13 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // Group 7 is also split: VDI_7_1 to VDI_7_4 here and
                                        // VDI_7_5 to VDI_7_35 after the end of group 6, 35 fields
                                        // in all.
                                        Int32.TryParse(fl01.VDI_7_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_1, out tmp2);
                                        fl01.VDI_7_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_2, out tmp2);
                                        fl01.VDI_7_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_3, out tmp2);
                                        fl01.VDI_7_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_4, out tmp2);
                                        fl01.VDI_7_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // Group 8 has four fields, VDI_8_1 to VDI_8_4, summed here
                                        // in one run. The Server case sums VDI_8_4 separately,
                                        // later on. That gives the same result, because each
                                        // addition stands alone and their order does not matter.
                                        Int32.TryParse(fl01.VDI_8_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_1, out tmp2);
                                        fl01.VDI_8_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_2, out tmp2);
                                        fl01.VDI_8_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_3, out tmp2);
                                        fl01.VDI_8_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_4, out tmp2);
                                        fl01.VDI_8_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                 
                                        // VDI_1_6 to VDI_1_11 are the part of group 1 that the
                                        // hardware count never reaches, since it stops at VDI_1_5.
                                        // Only function entries add to these fields.
                                        Int32.TryParse(fl01.VDI_1_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_6, out tmp2);
                                        fl01.VDI_1_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_7, out tmp2);
                                        fl01.VDI_1_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_8, out tmp2);
                                        fl01.VDI_1_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_9, out tmp2);
                                        fl01.VDI_1_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_10, out tmp2);
                                        fl01.VDI_1_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_11, out tmp2);
                                        fl01.VDI_1_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;


                                        // VDI_3_7 to VDI_3_12 complete group 3. Together with
                                        // VDI_3_1 to VDI_3_6 above, each found function adds
                                        // twelve fields to this group.
                                        Int32.TryParse(fl01.VDI_3_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_7, out tmp2);
                                        fl01.VDI_3_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_8, out tmp2);
                                        fl01.VDI_3_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_9, out tmp2);
                                        fl01.VDI_3_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_10, out tmp2);
                                        fl01.VDI_3_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_11, out tmp2);
                                        fl01.VDI_3_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_12, out tmp2);
                                        fl01.VDI_3_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                    
                                        // VDI_6_14 to VDI_6_18 complete group 6. Together with the
                                        // 13 fields above, each found function adds all 18.
                                        Int32.TryParse(fl01.VDI_6_14, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_14, out tmp2);
                                        fl01.VDI_6_14 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_15, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_15, out tmp2);
                                        fl01.VDI_6_15 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_16, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_16, out tmp2);
                                        fl01.VDI_6_16 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_17, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_17, out tmp2);
                                        fl01.VDI_6_17 = (tmp1 + tmp2).ToString();
                                        // As with VDI_6_4, no reset comes before this pair.
                                        // TryParse assigns both values before the addition, so the
                                        // sum uses only VDI_6_18's own fields.
                                        Int32.TryParse(fl01.VDI_6_18, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_18, out tmp2);
                                        fl01.VDI_6_18 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // VDI_7_5 to VDI_7_35 are the largest stretch, 31 fields,
                                        // and the last counters added before the note. Once this
                                        // block has run, each of the 98 VDI fields on the row
                                        // holds a number as text, at least "0", even where neither
                                        // side held a value.
                                        Int32.TryParse(fl01.VDI_7_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_5, out tmp2);
                                        fl01.VDI_7_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_6, out tmp2);
                                        fl01.VDI_7_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_7, out tmp2);
                                        fl01.VDI_7_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_8, out tmp2);
                                        fl01.VDI_7_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_9, out tmp2);
                                        fl01.VDI_7_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_10, out tmp2);
                                        fl01.VDI_7_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_11, out tmp2);
                                        fl01.VDI_7_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_12, out tmp2);
                                        fl01.VDI_7_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_13, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_13, out tmp2);
                                        fl01.VDI_7_13 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_14, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_14, out tmp2);
                                        fl01.VDI_7_14 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_15, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_15, out tmp2);
                                        fl01.VDI_7_15 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_16, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_16, out tmp2);
                                        fl01.VDI_7_16 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_17, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_17, out tmp2);
                                        fl01.VDI_7_17 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_18, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_18, out tmp2);
                                        fl01.VDI_7_18 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_19, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_19, out tmp2);
                                        fl01.VDI_7_19 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_20, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_20, out tmp2);
                                        fl01.VDI_7_20 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_21, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_21, out tmp2);
                                        fl01.VDI_7_21 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_22, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_22, out tmp2);
                                        fl01.VDI_7_22 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_23, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_23, out tmp2);
                                        fl01.VDI_7_23 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_24, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_24, out tmp2);
                                        fl01.VDI_7_24 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_25, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_25, out tmp2);
                                        fl01.VDI_7_25 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_26, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_26, out tmp2);
                                        fl01.VDI_7_26 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_27, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_27, out tmp2);
                                        fl01.VDI_7_27 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_28, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_28, out tmp2);
                                        fl01.VDI_7_28 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_29, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_29, out tmp2);
                                        fl01.VDI_7_29 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_30, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_30, out tmp2);
                                        fl01.VDI_7_30 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_31, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_31, out tmp2);
                                        fl01.VDI_7_31 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_32, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_32, out tmp2);
                                        fl01.VDI_7_32 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_33, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_33, out tmp2);
                                        fl01.VDI_7_33 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_34, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_34, out tmp2);
                                        fl01.VDI_7_34 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_35, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_35, out tmp2);
                                        fl01.VDI_7_35 = (tmp1 + tmp2).ToString();


                                        // VDI_Note gathers the function descriptions of every
                                        // found datapoint of the component, in datapoint order,
                                        // separated by single spaces. A datapoint's Function_Note,
                                        // when it is not empty, is placed before its function's
                                        // Description. The first part starts the note without a
                                        // leading space.
                                        if (fl01.VDI_Note.Length > 0)
                                        {
                                            if (_datapoint.Function_Note.Length > 0)
                                            {
                                                // Example: a note "Pump on", followed by a datapoint
                                                // with Function_Note "spare" and a function
                                                // described as "Alarm", becomes "Pump on spare
                                                // Alarm".
                                                fl01.VDI_Note = fl01.VDI_Note + " " + _datapoint.Function_Note + " " + F_List_2005.Description;
                                            }
                                            else
                                                fl01.VDI_Note = fl01.VDI_Note + " " + F_List_2005.Description;
                                        }
                                        else
                                        {
                                            // For the first part of the note, a datapoint note
                                            // "spare" and the description "Alarm" give "spare
                                            // Alarm". With no datapoint note, only "Alarm" is
                                            // stored.
                                            if (_datapoint.Function_Note.Length > 0)
                                            {
                                                fl01.VDI_Note = _datapoint.Function_Note + " " + F_List_2005.Description;
                                            }
                                            else
                                                fl01.VDI_Note = F_List_2005.Description;




                                        }
                                       
                                    }
                                    else
                                        fl01.VDI_Warning = "!!";
                                    // Only the else branch of the lookup writes the warning. A
                                    // datapoint whose function is found leaves VDI_Warning as it
                                    // was, so a warning set by an earlier datapoint stays.
                                    break;
                                // The Server case takes the same steps as the Local case, but
                                // looks in G_Server_F_List_2005. Each datapoint is searched in one
                                // list only, chosen by its Function_Source. A name that exists
                                // only in the server list still gives "!!" for a datapoint whose
                                // source is "Local".
                                case "Server":
                                    // Names are compared as exact strings here, as in the other
                                    // cases. A Function_Name with a different spelling from the
                                    // list entry counts as missing and sets the warning.
                                    if (G_Server_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // As in the Local case, First takes the earliest server
                                        // entry with the name, and later duplicates never
                                        // contribute.
                                        var F_List_2005 = G_Server_F_List_2005.First(x => x.Name == _datapoint.Function_Name);
                                        int tmp1 = 0;
                                        int tmp2 = 0;
                                        // The server entry's counters are added to the row in the
                                        // same way. For instance, a row with "0" in VDI_1_1 and an
                                        // entry with "4" ends with "4". A row with "1" from a
                                        // hardware BO count ends with "5".
                                        Int32.TryParse(fl01.VDI_1_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_1, out tmp2);
                                        fl01.VDI_1_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_2, out tmp2);
                                        fl01.VDI_1_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_3, out tmp2);
                                        fl01.VDI_1_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_4, out tmp2);
                                        fl01.VDI_1_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_5, out tmp2);
                                        fl01.VDI_1_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_1, out tmp2);
                                        fl01.VDI_2_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_2, out tmp2);
                                        fl01.VDI_2_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_3, out tmp2);
                                        fl01.VDI_2_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_4, out tmp2);
                                        fl01.VDI_2_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_5, out tmp2);
                                        fl01.VDI_2_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // In groups 3 to 5 the server entry adds only to what
                                        // earlier found functions put there, since the
                                        // communication counting never writes these fields.
                                        Int32.TryParse(fl01.VDI_3_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_1, out tmp2);
                                        fl01.VDI_3_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_2, out tmp2);
                                        fl01.VDI_3_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_3, out tmp2);
                                        fl01.VDI_3_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_4, out tmp2);
                                        fl01.VDI_3_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_5, out tmp2);
                                        fl01.VDI_3_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_6, out tmp2);
                                        fl01.VDI_3_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_1, out tmp2);
                                        fl01.VDI_4_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_2, out tmp2);
                                        fl01.VDI_4_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_3, out tmp2);
                                        fl01.VDI_4_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_4, out tmp2);
                                        fl01.VDI_4_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_5, out tmp2);
                                        fl01.VDI_4_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_1, out tmp2);
                                        fl01.VDI_5_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_2, out tmp2);
                                        fl01.VDI_5_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_3, out tmp2);
                                        fl01.VDI_5_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_4, out tmp2);
                                        fl01.VDI_5_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_5, out tmp2);
                                        fl01.VDI_5_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_6, out tmp2);
                                        fl01.VDI_5_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_7, out tmp2);
                                        fl01.VDI_5_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_8, out tmp2);
                                        fl01.VDI_5_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // Group 6 from the server entry is added in the same two
                                        // stretches as in the Local case, VDI_6_1 to VDI_6_13 here
                                        // and VDI_6_14 to VDI_6_18 later.
                                        Int32.TryParse(fl01.VDI_6_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_1, out tmp2);
                                        fl01.VDI_6_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_2, out tmp2);
                                        fl01.VDI_6_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_3, out tmp2);
                                        fl01.VDI_6_3 = (tmp1 + tmp2).ToString();
                                        // TryParse sets both tmp1 and tmp2 before this addition,
                                        // so the missing reset does not carry VDI_6_3's values
                                        // into VDI_6_4.
                                        Int32.TryParse(fl01.VDI_6_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_4, out tmp2);
                                        fl01.VDI_6_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_5, out tmp2);
                                        fl01.VDI_6_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_6, out tmp2);
                                        fl01.VDI_6_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_7, out tmp2);
                                        fl01.VDI_6_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_8, out tmp2);
                                        fl01.VDI_6_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_9, out tmp2);
                                        fl01.VDI_6_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_10, out tmp2);
                                        fl01.VDI_6_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_11, out tmp2);
                                        fl01.VDI_6_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_12, out tmp2);
                                        fl01.VDI_6_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_13, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_13, out tmp2);
                                        fl01.VDI_6_13 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The first four fields of group 7 come from the server
                                        // entry here. The remaining 31 follow after the group 6
                                        // tail.
                                        Int32.TryParse(fl01.VDI_7_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_1, out tmp2);
                                        fl01.VDI_7_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_2, out tmp2);
                                        fl01.VDI_7_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_3, out tmp2);
                                        fl01.VDI_7_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_4, out tmp2);
                                        fl01.VDI_7_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // In this case VDI_8_1 to VDI_8_3 are summed here and
                                        // VDI_8_4 comes after the VDI_1_6 to VDI_1_11 block. Each
                                        // field is added on its own, so this order leaves the
                                        // totals the same as in the Local and Project cases.
                                        Int32.TryParse(fl01.VDI_8_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_1, out tmp2);
                                        fl01.VDI_8_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_2, out tmp2);
                                        fl01.VDI_8_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_3, out tmp2);
                                        fl01.VDI_8_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        
                                        // As in the Local case, only function entries add to
                                        // VDI_1_6 to VDI_1_11, because the hardware count stops at
                                        // VDI_1_5.
                                        Int32.TryParse(fl01.VDI_1_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_6, out tmp2);
                                        fl01.VDI_1_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_7, out tmp2);
                                        fl01.VDI_1_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_8, out tmp2);
                                        fl01.VDI_1_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_9, out tmp2);
                                        fl01.VDI_1_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_10, out tmp2);
                                        fl01.VDI_1_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_11, out tmp2);
                                        fl01.VDI_1_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // This is the fourth group 8 field for server functions.
                                        // With it, each of the three cases adds the same 98
                                        // fields.
                                        Int32.TryParse(fl01.VDI_8_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_4, out tmp2);
                                        fl01.VDI_8_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The second half of group 3 from the server entry,
                                        // VDI_3_7 to VDI_3_12, is summed in the same way.
                                        Int32.TryParse(fl01.VDI_3_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_7, out tmp2);
                                        fl01.VDI_3_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_8, out tmp2);
                                        fl01.VDI_3_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_9, out tmp2);
                                        fl01.VDI_3_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_10, out tmp2);
                                        fl01.VDI_3_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_11, out tmp2);
                                        fl01.VDI_3_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_12, out tmp2);
                                        fl01.VDI_3_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The group 6 tail from the server entry, VDI_6_14 to
                                        // VDI_6_18. Its last pair again relies on TryParse writing
                                        // both temporaries.
                                        Int32.TryParse(fl01.VDI_6_14, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_14, out tmp2);
                                        fl01.VDI_6_14 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_15, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_15, out tmp2);
                                        fl01.VDI_6_15 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_16, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_16, out tmp2);
                                        fl01.VDI_6_16 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_17, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_17, out tmp2);
                                        fl01.VDI_6_17 = (tmp1 + tmp2).ToString();
                                        Int32.TryParse(fl01.VDI_6_18, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_18, out tmp2);
                                        fl01.VDI_6_18 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The rest of group 7 from the server entry, VDI_7_5 to
                                        // VDI_7_35. After it, every one of the 98 counters holds a
                                        // number as text.
                                        Int32.TryParse(fl01.VDI_7_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_5, out tmp2);
                                        fl01.VDI_7_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_6, out tmp2);
                                        fl01.VDI_7_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_7, out tmp2);
                                        fl01.VDI_7_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_8, out tmp2);
                                        fl01.VDI_7_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_9, out tmp2);
                                        fl01.VDI_7_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_10, out tmp2);
                                        fl01.VDI_7_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_11, out tmp2);
                                        fl01.VDI_7_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_12, out tmp2);
                                        fl01.VDI_7_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_13, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_13, out tmp2);
                                        fl01.VDI_7_13 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_14, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_14, out tmp2);
                                        fl01.VDI_7_14 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_15, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_15, out tmp2);
                                        fl01.VDI_7_15 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_16, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_16, out tmp2);
                                        fl01.VDI_7_16 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_17, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_17, out tmp2);
                                        fl01.VDI_7_17 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_18, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_18, out tmp2);
                                        fl01.VDI_7_18 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_19, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_19, out tmp2);
                                        fl01.VDI_7_19 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_20, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_20, out tmp2);
                                        fl01.VDI_7_20 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_21, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_21, out tmp2);
                                        fl01.VDI_7_21 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_22, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_22, out tmp2);
                                        fl01.VDI_7_22 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_23, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_23, out tmp2);
                                        fl01.VDI_7_23 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_24, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_24, out tmp2);
                                        fl01.VDI_7_24 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_25, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_25, out tmp2);
                                        fl01.VDI_7_25 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_26, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_26, out tmp2);
                                        fl01.VDI_7_26 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_27, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_27, out tmp2);
                                        fl01.VDI_7_27 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_28, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_28, out tmp2);
                                        fl01.VDI_7_28 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_29, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_29, out tmp2);
                                        fl01.VDI_7_29 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_30, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_30, out tmp2);
                                        fl01.VDI_7_30 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_31, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_31, out tmp2);
                                        fl01.VDI_7_31 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_32, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_32, out tmp2);
                                        fl01.VDI_7_32 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_33, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_33, out tmp2);
                                        fl01.VDI_7_33 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_34, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_34, out tmp2);
                                        fl01.VDI_7_34 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_35, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_35, out tmp2);
                                        fl01.VDI_7_35 = (tmp1 + tmp2).ToString();

                                        // The Server case builds VDI_Note by the same rules as the
                                        // Local case. Descriptions from local, server and project
                                        // functions end up in one note in datapoint order, with
                                        // nothing to show which list each came from.
                                        if (fl01.VDI_Note.Length > 0)
                                        {
                                            if (_datapoint.Function_Note.Length > 0)
                                            {
                                                fl01.VDI_Note = fl01.VDI_Note + " " + _datapoint.Function_Note + " " + F_List_2005.Description;
                                            } 
                                            else
                                                fl01.VDI_Note = fl01.VDI_Note + " " + F_List_2005.Description;
                                        
                                        }
                                        else
                                        {
                                            if (_datapoint.Function_Note.Length > 0)
                                            {
                                                fl01.VDI_Note = _datapoint.Function_Note + " " + F_List_2005.Description;
                                            }
                                            else
                                            fl01.VDI_Note = F_List_2005.Description;
                                        }
                                    
                                            
                                    }
                                    else
                                        fl01.VDI_Warning = "!!";
                                    // A datapoint whose source is "Server" but whose name is
                                    // missing from the server list leaves the warning just set
                                    // above and adds nothing. The loop then moves on to the next
                                    // datapoint of the same component.
                                    break;

                                // The Project case takes the same steps against
                                // G_Project_F_List_2005. Its field order matches the Local case,
                                // with VDI_8_4 summed together with the other group 8 fields.
                                case "Project":
                                    // A datapoint whose source is "Project" is looked up only in
                                    // the project list, so a name missing there gives "!!" even if
                                    // the local or server list has it.
                                    if (G_Project_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // First again takes the earliest project entry with that
                                        // name, and later duplicates are ignored.
                                        var F_List_2005 = G_Project_F_List_2005.First(x => x.Name == _datapoint.Function_Name);
                                        int tmp1 = 0;
                                        int tmp2 = 0;
                                        // The project entry's counters add to the row like the
                                        // other sources. A component with one local and one
                                        // project function gets the sum of both entries in each
                                        // field: "1" plus "2" in VDI_1_1 gives "3".
                                        Int32.TryParse(fl01.VDI_1_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_1, out tmp2);
                                        fl01.VDI_1_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_2, out tmp2);
                                        fl01.VDI_1_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_3, out tmp2);
                                        fl01.VDI_1_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_4, out tmp2);
                                        fl01.VDI_1_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_5, out tmp2);
                                        fl01.VDI_1_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_1, out tmp2);
                                        fl01.VDI_2_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_2, out tmp2);
                                        fl01.VDI_2_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_3, out tmp2);
                                        fl01.VDI_2_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_4, out tmp2);
                                        fl01.VDI_2_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_2_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_2_5, out tmp2);
                                        fl01.VDI_2_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // Groups 3 to 5 from the project entry are summed in the
                                        // same order as in the Local case: VDI_3_1 to VDI_3_6,
                                        // then group 4, then group 5.
                                        Int32.TryParse(fl01.VDI_3_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_1, out tmp2);
                                        fl01.VDI_3_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_2, out tmp2);
                                        fl01.VDI_3_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_3, out tmp2);
                                        fl01.VDI_3_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_4, out tmp2);
                                        fl01.VDI_3_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_5, out tmp2);
                                        fl01.VDI_3_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_6, out tmp2);
                                        fl01.VDI_3_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_1, out tmp2);
                                        fl01.VDI_4_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_2, out tmp2);
                                        fl01.VDI_4_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_3, out tmp2);
                                        fl01.VDI_4_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_4, out tmp2);
                                        fl01.VDI_4_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_4_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_4_5, out tmp2);
                                        fl01.VDI_4_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_1, out tmp2);
                                        fl01.VDI_5_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_2, out tmp2);
                                        fl01.VDI_5_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_3, out tmp2);
                                        fl01.VDI_5_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_4, out tmp2);
                                        fl01.VDI_5_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_5, out tmp2);
                                        fl01.VDI_5_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_6, out tmp2);
                                        fl01.VDI_5_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_7, out tmp2);
                                        fl01.VDI_5_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_5_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_5_8, out tmp2);
                                        fl01.VDI_5_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The project entry's group 6 head, VDI_6_1 to VDI_6_13.
                                        // The tail follows after the VDI_3_7 to VDI_3_12 block.
                                        Int32.TryParse(fl01.VDI_6_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_1, out tmp2);
                                        fl01.VDI_6_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_2, out tmp2);
                                        fl01.VDI_6_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_3, out tmp2);
                                        fl01.VDI_6_3 = (tmp1 + tmp2).ToString();
                                        // As in the other cases, both temporaries are set by
                                        // TryParse before this sum, so the missing reset does not
                                        // affect VDI_6_4.
                                        Int32.TryParse(fl01.VDI_6_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_4, out tmp2);
                                        fl01.VDI_6_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_5, out tmp2);
                                        fl01.VDI_6_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_6, out tmp2);
                                        fl01.VDI_6_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_7, out tmp2);
                                        fl01.VDI_6_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_8, out tmp2);
                                        fl01.VDI_6_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_9, out tmp2);
                                        fl01.VDI_6_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_10, out tmp2);
                                        fl01.VDI_6_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_11, out tmp2);
                                        fl01.VDI_6_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_12, out tmp2);
                                        fl01.VDI_6_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_13, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_13, out tmp2);
                                        fl01.VDI_6_13 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The first four fields of group 7 from the project entry;
                                        // the other 31 follow after the group 6 tail.
                                        Int32.TryParse(fl01.VDI_7_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_1, out tmp2);
                                        fl01.VDI_7_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_2, out tmp2);
                                        fl01.VDI_7_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_3, out tmp2);
                                        fl01.VDI_7_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_4, out tmp2);
                                        fl01.VDI_7_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // All four group 8 fields are summed together here, as in
                                        // the Local case.
                                        Int32.TryParse(fl01.VDI_8_1, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_1, out tmp2);
                                        fl01.VDI_8_1 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_2, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_2, out tmp2);
                                        fl01.VDI_8_2 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_3, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_3, out tmp2);
                                        fl01.VDI_8_3 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_8_4, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_8_4, out tmp2);
                                        fl01.VDI_8_4 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // VDI_1_6 to VDI_1_11 from the project entry. The
                                        // communication counting never writes these fields.
                                        Int32.TryParse(fl01.VDI_1_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_6, out tmp2);
                                        fl01.VDI_1_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_7, out tmp2);
                                        fl01.VDI_1_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_8, out tmp2);
                                        fl01.VDI_1_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_9, out tmp2);
                                        fl01.VDI_1_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_10, out tmp2);
                                        fl01.VDI_1_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_1_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_1_11, out tmp2);
                                        fl01.VDI_1_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The second half of group 3 from the project entry.
                                        Int32.TryParse(fl01.VDI_3_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_7, out tmp2);
                                        fl01.VDI_3_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_8, out tmp2);
                                        fl01.VDI_3_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_9, out tmp2);
                                        fl01.VDI_3_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_10, out tmp2);
                                        fl01.VDI_3_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_11, out tmp2);
                                        fl01.VDI_3_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_3_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_3_12, out tmp2);
                                        fl01.VDI_3_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The group 6 tail from the project entry. As in the other
                                        // cases, VDI_6_18 follows VDI_6_17 without a reset.
                                        Int32.TryParse(fl01.VDI_6_14, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_14, out tmp2);
                                        fl01.VDI_6_14 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_15, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_15, out tmp2);
                                        fl01.VDI_6_15 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_16, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_16, out tmp2);
                                        fl01.VDI_6_16 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_6_17, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_17, out tmp2);
                                        fl01.VDI_6_17 = (tmp1 + tmp2).ToString();
                                        Int32.TryParse(fl01.VDI_6_18, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_6_18, out tmp2);
                                        fl01.VDI_6_18 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;

                                        // The rest of group 7 from the project entry, VDI_7_5 to
                                        // VDI_7_35, which completes the 98 fields added for a
                                        // found function.
                                        Int32.TryParse(fl01.VDI_7_5, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_5, out tmp2);
                                        fl01.VDI_7_5 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_6, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_6, out tmp2);
                                        fl01.VDI_7_6 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_7, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_7, out tmp2);
                                        fl01.VDI_7_7 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_8, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_8, out tmp2);
                                        fl01.VDI_7_8 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_9, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_9, out tmp2);
                                        fl01.VDI_7_9 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_10, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_10, out tmp2);
                                        fl01.VDI_7_10 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_11, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_11, out tmp2);
                                        fl01.VDI_7_11 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_12, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_12, out tmp2);
                                        fl01.VDI_7_12 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_13, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_13, out tmp2);
                                        fl01.VDI_7_13 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_14, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_14, out tmp2);
                                        fl01.VDI_7_14 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_15, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_15, out tmp2);
                                        fl01.VDI_7_15 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_16, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_16, out tmp2);
                                        fl01.VDI_7_16 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_17, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_17, out tmp2);
                                        fl01.VDI_7_17 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_18, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_18, out tmp2);
                                        fl01.VDI_7_18 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_19, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_19, out tmp2);
                                        fl01.VDI_7_19 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_20, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_20, out tmp2);
                                        fl01.VDI_7_20 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_21, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_21, out tmp2);
                                        fl01.VDI_7_21 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_22, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_22, out tmp2);
                                        fl01.VDI_7_22 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_23, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_23, out tmp2);
                                        fl01.VDI_7_23 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_24, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_24, out tmp2);
                                        fl01.VDI_7_24 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_25, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_25, out tmp2);
                                        fl01.VDI_7_25 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_26, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_26, out tmp2);
                                        fl01.VDI_7_26 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_27, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_27, out tmp2);
                                        fl01.VDI_7_27 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_28, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_28, out tmp2);
                                        fl01.VDI_7_28 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_29, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_29, out tmp2);
                                        fl01.VDI_7_29 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_30, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_30, out tmp2);
                                        fl01.VDI_7_30 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_31, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_31, out tmp2);
                                        fl01.VDI_7_31 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_32, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_32, out tmp2);
                                        fl01.VDI_7_32 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_33, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_33, out tmp2);
                                        fl01.VDI_7_33 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_34, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_34, out tmp2);
                                        fl01.VDI_7_34 = (tmp1 + tmp2).ToString();
                                        tmp1 = 0;
                                        tmp2 = 0;
                                        Int32.TryParse(fl01.VDI_7_35, out tmp1);
                                        Int32.TryParse(F_List_2005.VDI_7_35, out tmp2);
                                        fl01.VDI_7_35 = (tmp1 + tmp2).ToString();

                                        // The note rules are the same as in the Local and Server
                                        // cases. For a component whose first found datapoint has
                                        // the description "Pump" and whose second has
                                        // Function_Note "reserve" and description "Valve", the
                                        // result is "Pump reserve Valve".
                                        if (fl01.VDI_Note.Length > 0)
                                        {
                                            if (_datapoint.Function_Note.Length > 0)
                                            {
                                                fl01.VDI_Note = fl01.VDI_Note + " " + _datapoint.Function_Note + " " + F_List_2005.Description;
                                            }
                                            else
                                                fl01.VDI_Note = fl01.VDI_Note + " " + F_List_2005.Description;
                                        }
                                        else
                                        {
                                            if (_datapoint.Function_Note.Length > 0)
                                            {
                                                fl01.VDI_Note = _datapoint.Function_Note + " " + F_List_2005.Description;
                                            }
                                            else
                                                fl01.VDI_Note = F_List_2005.Description;
                                        }

                                    }
                                    else
                                        fl01.VDI_Warning = "!!";
                                    // As in the other named cases, a missing project name leaves
                                    // only the warning, and the counters and note are not touched.
                                    break;
                                // A Function_Source other than the three exact names reaches this
                                // case. It sets the warning and adds no function values, but any
                                // hardware or software count already made for the datapoint stays
                                // on the row.
                                default:
                                    fl01.VDI_Warning = "!!";
                                    break;

                            }

                        }

                        // The row is added once every datapoint has been handled. Its counters,
                        // note and warning therefore reflect all of the component's datapoints,
                        // and a component without datapoints is still added with its key and mark
                        // data.
                        FL05.Add(fl01);
                    }
                   
                }

                // The sort is skipped for an empty list, so when no page has components, the new
                // empty FL05 is returned without calling SortFL05.
                if (FL05.Count() > 0)
                {
                    // SortFL05 returns the list used from here on, and FL05 is replaced by it.
                    // Rows reach the caller in the order SortFL05 gives, not in page and component
                    // order.
                    FL05 = SortFL05(FL05);
                }
            }
            catch (Exception)
            {
                // Any exception ends the whole run and is passed on to the caller, so no partial
                // list is returned.
                throw;
            }

            // The list returned holds one row for each component on the given pages, sorted when
            // it is not empty. When any step throws, the catch above rethrows and nothing is
            // returned.
            return FL05;
        }

    }
}
