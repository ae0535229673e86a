/*
 * Turns the components and datapoints of a set of project pages into one flat list of
 * DatapointFL21 rows. For each page it loads components and datapoints from G_Database.G and pairs
 * each datapoint with its component by ID. Each row gets merged page, component and datapoint key
 * values, mark colours from G_DropCache.G and VDI counter fields derived from the datapoint type.
 * It then gets keys composed by if_key and merges in a function template picked by
 * Function_Source. The method overwrites the shared FL_Pages list, calls GetFLFunctions before
 * anything else, and sorts with SortFL21byComponent only at the end.
 */
using Newtonsoft.Json;
using Spire.Xls;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Builds one DatapointFL21 for each datapoint of each component on the given pages. Each
        /// entry carries its page and component key values, mark colours, VDI type counters and
        /// merged function template data. The list is sorted by component when it is not empty. Any
        /// exception ends the build and is passed on to the caller.
        /// </summary>
        public List<DatapointFL21> GetFLDatapoints21(TreeNodeProject? SelectedNode, List<ProjectPage> ProjectPages)
        {
            // Runs first, before the try block, so any exception it throws goes straight to the
            // caller. The template lookups further down read G_Local_F_List_2021,
            // G_Server_F_List_2021 and G_Project_F_List_2021, and they only happen after this
            // call.
            GetFLFunctions();

            // Collects the rows from every page in page, component and datapoint order. That order
            // only lasts until the final sort.
            List<DatapointFL21> returnList = [];

            // The whole build runs inside one try block. A failure on any page or datapoint
            // discards every row collected so far, because the list is never returned when an
            // exception leaves this block.
            try
            {
                // FL_Pages is replaced with a fresh copy of the given pages on every call, so
                // pages from an earlier run are not carried over. A null ProjectPages makes
                // AddRange throw, and the catch passes the exception on. SelectedNode is not
                // read in this method.
                FL_Pages = [];
                FL_Pages.AddRange(ProjectPages);

                // Iterates the FL_Pages copy rather than the ProjectPages argument, so the pages
                // used here are exactly those stored in the shared field for this run.
                foreach (ProjectPage projectPage in FL_Pages)
                {
                    // These empty lists are replaced at once by the database results below. The
                    // initial values only matter as declarations.
                    List<Component> dbComponents = [];
                    List<Datapoint> dbDatapoints = [];

                    // Two queries run per page, keyed by PAGE_ID: one for components and one for
                    // datapoints. The datapoints for the whole page are fetched once and then
                    // split per component in memory, rather than queried per component.
                    dbComponents = G_Database.G.GetDefaultComponentsPage(projectPage.PAGE_ID);

                    // Datapoints on this page whose ComponentID matches no component in
                    // dbComponents are never picked up by the per-component filter below. They
                    // never appear in the result.
                    dbDatapoints = G_Database.G.GetDefaultDatapointsPage(projectPage.PAGE_ID);

                    // A component with no datapoints produces no rows, so components alone never
                    // show up in the list.
                    foreach (Component _component in dbComponents)
                    {
                        List<Datapoint> dbDatapointsComp = [];
                        // Datapoint.ComponentID is compared as text against the component's
                        // ComponentID converted with ToString(). For example, a component with ID
                        // 7 collects every datapoint whose ComponentID is exactly "7". The
                        // comparison is ordinal, so "07" or " 7" would not match.
                        dbDatapointsComp = dbDatapoints.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();

                        // The component's mark style is looked up once and reused for all of its
                        // datapoints. FirstOrDefault yields null when no style has that name, and
                        // when several share a name the first one in the cache wins.
                        DropMarkStyleCache dropCacheComponent = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                        // Each datapoint of the current component becomes exactly one
                        // DatapointFL21 row. The extra brace block below only opens a scope.
                        foreach (Datapoint _datapoint in dbDatapointsComp)
                        {
                            {
                                // Plain datapoint fields are copied one to one. keyValues gathers
                                // three levels into one object: page keys (ASP, property,
                                // building, system, type), component keys (sign, counter, level,
                                // room and so on) and datapoint keys, plus the component's local
                                // system fields. The key builders below read only this object.
                                DatapointFL21 dp = new DatapointFL21
                                {
                                    DatapointID = _datapoint.DatapointID,
                                    ComponentID = _datapoint.ComponentID,
                                    PageID = _datapoint.PageID,
                                    Type = _datapoint.Type,
                                    Communication = _datapoint.Communication,
                                    Key = _datapoint.Key,
                                    Counter = _datapoint.Counter,
                                    Signal = _datapoint.Signal,
                                    LVB = _datapoint.LVB,
                                    Function = _datapoint.Function,
                                    FunctionShort = _datapoint.FunctionShort,
                                    FunctionLong = _datapoint.FunctionLong,
                                    Note = _datapoint.Note,
                                    Comment = _datapoint.Comment,
                                    Function_Source = _datapoint.Function_Source,
                                    Function_Name = _datapoint.Function_Name,
                                    Function_Note = _datapoint.Function_Note,
                                    MakroID = _datapoint.MakroID,
                                    Mark = _datapoint.Mark,

                                    keyValues = new KeyValues
                                    {
                                        KEY_ASP_NAME = projectPage.KEY_ASP_NAME,
                                        KEY_ASP_DESCRIPTION = projectPage.KEY_ASP_DESCRIPTION,
                                        KEY_PROPERTY = projectPage.KEY_PROPERTY,
                                        KEY_BUILDING = projectPage.KEY_BUILDING,
                                        KEY_ASP = projectPage.KEY_ASP,
                                        KEY_CPU = projectPage.KEY_CPU,
                                        KEY_INSTALLATION = projectPage.KEY_INSTALLATION,
                                        KEY_ASSEMBLY = projectPage.KEY_ASSEMBLY,
                                        KEY_SYSTEM_NAME = projectPage.KEY_SYSTEM_NAME,
                                        KEY_SYSTEM_DESCRIPTION = projectPage.KEY_SYSTEM_DESCRIPTION,
                                        KEY_SYSTEM = projectPage.KEY_SYSTEM,
                                        KEY_TYP = projectPage.KEY_TYP,

                                        KEY_COMPONENT_SIGN = _component.Key,
                                        KEY_COMPONENT_COUNT = _component.Counter,
                                        KEY_COMPONENT_FUNCTION = _component.Function,
                                        KEY_COMPONENT_ENGRAVED = _component.Engraved,
                                        KEY_COMPONENT_INSTALLATION = _component.Installation,
                                        KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace,
                                        KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification,
                                        KEY_COMPONENT_SYMBOL = _component.Symbol,
                                        KEY_COMPONENT_LEVEL = _component.Level,
                                        KEY_COMPONENT_ROOM = _component.Room,
                                        KEY_COMPONENT_SEGMENT = _component.Segment,
                                        KEY_COMPONENT_MARK = _component.Mark,

                                        KEY_DATAPOINT_SIGN = _datapoint.Key,
                                        KEY_DATAPOINT_COUNTER = _datapoint.Counter,
                                        KEY_DATAPOINT_TYPE = _datapoint.Type,
                                        KEY_DATAPOINT_COMMUNICATION = _datapoint.Communication,
                                        KEY_DATAPOINT_LVB = _datapoint.LVB,
                                        KEY_DATAPOINT_SIGNAL = _datapoint.Signal,
                                        KEY_DATAPOINT_FUNCTION = _datapoint.Function,
                                        KEY_DATAPOINT_FUNCTION_SHORT = _datapoint.FunctionShort,
                                        KEY_DATAPOINT_FUNCTION_LONG = _datapoint.FunctionLong,

                                        KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name,
                                        KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description,
                                        KEY_LOCAL_SYSTEM = _component.Local_System_Key,
                                    }
                                };

                                // On pages of system type "SchemaRoom", the page's level and room
                                // override the component's, unless the page holds "%". In that
                                // case the component's own value is kept. The string checks are
                                // exact and case-sensitive.
                                if (projectPage.KEY_SYSTEM_TYP == "SchemaRoom")
                                {
                                    // Example: page KEY_LEVEL "%" with component Level "EG" gives
                                    // "EG", while page KEY_LEVEL "OG1" gives "OG1" whatever the
                                    // component says. This must happen before the keys are
                                    // composed below, or the composed keys would carry the
                                    // component's values.
                                    dp.keyValues.KEY_COMPONENT_LEVEL = projectPage.KEY_LEVEL == "%" ? _component.Level : projectPage.KEY_LEVEL;
                                    dp.keyValues.KEY_COMPONENT_ROOM = projectPage.KEY_ROOM == "%" ? _component.Room : projectPage.KEY_ROOM;
                                }

                                // Starts as the datapoint's own communication text. The drop-cache
                                // check below may blank it.
                                dp.VDI_Communication = _datapoint.Communication;

                                // Looked up per datapoint, unlike the component style which is
                                // looked up once per component. A null result means no mark style
                                // has that name.
                                DropMarkStyleCache dropCacheDatapoint = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);

                                // Defaults for when neither the component mark nor the datapoint
                                // mark is found in the cache: transparent fill, black stroke and
                                // an empty style name.
                                dp.mark_fill = Colors.Transparent;
                                dp.mark_stroke = Colors.Black;
                                dp.mark_style = "";

                                // A found component style replaces the defaults.
                                if (dropCacheComponent != null)
                                {
                                    dp.mark_fill = dropCacheComponent.Fill;
                                    dp.mark_stroke = dropCacheComponent.Stroke;
                                    dp.mark_style = dropCacheComponent.Style;
                                }

                                // Applied after the component style, so a found datapoint style
                                // wins over it. Example: component mark found and datapoint mark
                                // not found gives the component's colours; both found gives the
                                // datapoint's colours. All three values always come from the same
                                // source.
                                if (dropCacheDatapoint != null)
                                {
                                    dp.mark_fill = dropCacheDatapoint.Fill;
                                    dp.mark_stroke = dropCacheDatapoint.Stroke;
                                    dp.mark_style = dropCacheDatapoint.Style;
                                }



                                // The communication value is matched against the drop cache by
                                // name through ToString(). If Communication is null this call
                                // throws, and the catch then ends the whole build and passes the
                                // exception on.
                                if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == dp.Communication.ToString()))
                                {
                                    // Any has already confirmed that a matching entry exists, so
                                    // First finds one. If several cache entries share the name,
                                    // the first is used.
                                    DropCommunicationCache dropCacheCommunication = G_DropCache.G.Datapoint_Communication.First(x => x.Name == dp.Communication.ToString());

                                    // VDI_Communication is cleared when the datapoint type is
                                    // "VDI" or the communication's cache entry has Function
                                    // "function hidden" or "function". The type check is only
                                    // reached when the communication name exists in the cache. A
                                    // "VDI" datapoint with an unknown communication therefore
                                    // keeps its text.
                                    if (dp.Type == "VDI" || dropCacheCommunication.Function == "function hidden" || dropCacheCommunication.Function == "function")
                                    {
                                        dp.VDI_Communication = "";
                                    }
                                }

                                // Each type string sets at most one counter field to "1". The
                                // checks compare against distinct values, so no datapoint gets
                                // two. Types that match none of the checks, including other
                                // casings such as "ai", set no counter here.
                                if (_datapoint.Type == "AI")
                                {
                                    dp.VDI_1_1_1 = "1";
                                }

                                // Binary, counter and multistate inputs ("BI", "ZE", "MI") all
                                // count in the same field.
                                if (_datapoint.Type == "BI" || _datapoint.Type == "ZE" || _datapoint.Type == "MI")
                                {
                                    dp.VDI_1_1_2 = "1";
                                }

                                // Analog outputs ("AO") count in VDI_1_1_3.
                                if (_datapoint.Type == "AO")
                                {
                                    dp.VDI_1_1_3 = "1";
                                }

                                // Binary and multistate outputs ("BO", "MO") share VDI_1_1_4.
                                if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                                {
                                    dp.VDI_1_1_4 = "1";
                                }

                                // Analog values ("AV") count in VDI_1_2_1.
                                if (_datapoint.Type == "AV")
                                {
                                    dp.VDI_1_2_1 = "1";
                                }

                                // Binary and multistate values ("BV", "MV") share VDI_1_2_2.
                                if (_datapoint.Type == "BV" || _datapoint.Type == "MV")
                                {
                                    dp.VDI_1_2_2 = "1";
                                }

                                // Each of "SCHED", "CAL", "NC" and "TLOG" has its own field in the
                                // VDI_1_3 group.
                                if (_datapoint.Type == "SCHED")
                                {
                                    dp.VDI_1_3_1 = "1";
                                }

                                if (_datapoint.Type == "CAL")
                                {
                                    dp.VDI_1_3_2 = "1";
                                }

                                if (_datapoint.Type == "NC")
                                {
                                    dp.VDI_1_3_3 = "1";
                                }

                                if (_datapoint.Type == "TLOG")
                                {
                                    dp.VDI_1_3_4 = "1";
                                }

                                // Five type strings ("KO", "DEV", "LP", "EE", "SV") are counted
                                // together in VDI_1_3_5.
                                if (_datapoint.Type == "KO" || _datapoint.Type == "DEV" || _datapoint.Type == "LP" || _datapoint.Type == "EE" || _datapoint.Type == "SV")
                                {
                                    dp.VDI_1_3_5 = "1";
                                }

                                // All composed keys are built from dp.keyValues after the
                                // SchemaRoom override, so level and room changes made above show
                                // up in them.
                                dp.S_KEY_DATAPOINT = if_key.Create_Datapoint_Key(dp.keyValues);

                                dp.S_KEY_DATAPOINT_LABEL = if_key.Create_Datapoint_Label_Key(dp.keyValues);

                                dp.S_KEY_COMPONENT = if_key.Create_Component_Key(dp.keyValues);

                                dp.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(dp.keyValues);

                                // The ASP key is composed by if_key, while the ASP name and
                                // description below are copied straight from the page values.
                                dp.S_KEY_ASP = if_key.Create_ASPISP_Key(dp.keyValues);

                                // The name and description are taken unchanged from the page, with
                                // no fallback when they are empty.
                                dp.S_KEY_ASP_NAME = dp.keyValues.KEY_ASP_NAME;
                                dp.S_KEY_ASP_DESCRIPTION = dp.keyValues.KEY_ASP_DESCRIPTION;

                                // The "%" check only decides where the system name and description
                                // come from. With "%" they come from the component's local system;
                                // otherwise they come from the page. S_KEY_SYSTEM is produced by
                                // the same call in both branches, from the same keyValues.
                                if (dp.keyValues.KEY_SYSTEM == "%")
                                {
                                    dp.S_KEY_SYSTEM = if_key.Create_System_Key(dp.keyValues);
                                    dp.S_KEY_SYSTEM_NAME = dp.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                    dp.S_KEY_SYSTEM_DESCRIPTION = dp.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                }
                                else
                                {
                                    // Same key call as in the "%" branch. Only the name and
                                    // description sources differ.
                                    dp.S_KEY_SYSTEM = if_key.Create_System_Key(dp.keyValues);
                                    dp.S_KEY_SYSTEM_NAME = dp.keyValues.KEY_SYSTEM_NAME;
                                    dp.S_KEY_SYSTEM_DESCRIPTION = dp.keyValues.KEY_SYSTEM_DESCRIPTION;
                                }

                                // The VDI key and label simply mirror the datapoint key and label
                                // composed above.
                                dp.VDI_Key = dp.S_KEY_DATAPOINT;
                                dp.VDI_Label = dp.S_KEY_DATAPOINT_LABEL;

                                // step holds the row's own count for a field and counter the
                                // template's count. Both are reset to 0 before each pair.
                                // int.TryParse sets its out value to 0 when parsing fails, so
                                // null, empty or non-numeric text counts as 0.
                                int step = 0;
                                int counter = 0;

                                // Function_Source chooses which template list supplies the
                                // function data: "Local", "Server" or "Project". The check is
                                // exact and case-sensitive. Any other value, null included, falls
                                // to default and only marks the row with a warning.
                                switch (dp.Function_Source)
                                {
                                    // Each of the three cases runs the same merge. Only the list
                                    // they search differs.
                                    case "Local":
                                        // A template is found by exact match of its Name against
                                        // Function_Name. The list is filtered twice, once to count
                                        // and once to take the first match. When names repeat,
                                        // only the first entry counts.
                                        if (G_Local_F_List_2021.Where(x => x.Name == dp.Function_Name).Count() > 0)
                                        {
                                            // The first template with this name supplies every
                                            // merged value below.
                                            F_List_2021 f_List = G_Local_F_List_2021.Where(x => x.Name == dp.Function_Name).First();
                                            step = 0;
                                            counter = 0;
                                            // Example: an "AI" datapoint has VDI_1_1_1 = "1" and a
                                            // template VDI_1_1_1 of "2", which gives "3". A
                                            // template value of "" with an unset row field gives
                                            // "0". After this block every VDI_1_x_y field holds a
                                            // plain number string.
                                            int.TryParse(dp.VDI_1_1_1, out step);
                                            int.TryParse(f_List.VDI_1_1_1, out counter);
                                            // The type-derived count and the template count are
                                            // added, not replaced. The same step-and-counter
                                            // pattern repeats for all eleven VDI_1 fields below.
                                            dp.VDI_1_1_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_2, out step);
                                            int.TryParse(f_List.VDI_1_1_2, out counter);
                                            dp.VDI_1_1_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_3, out step);
                                            int.TryParse(f_List.VDI_1_1_3, out counter);
                                            dp.VDI_1_1_3 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_4, out step);
                                            int.TryParse(f_List.VDI_1_1_4, out counter);
                                            dp.VDI_1_1_4 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_2_1, out step);
                                            int.TryParse(f_List.VDI_1_2_1, out counter);
                                            dp.VDI_1_2_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_2_2, out step);
                                            int.TryParse(f_List.VDI_1_2_2, out counter);
                                            dp.VDI_1_2_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_1, out step);
                                            int.TryParse(f_List.VDI_1_3_1, out counter);
                                            dp.VDI_1_3_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_2, out step);
                                            int.TryParse(f_List.VDI_1_3_2, out counter);
                                            dp.VDI_1_3_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_3, out step);
                                            int.TryParse(f_List.VDI_1_3_3, out counter);
                                            dp.VDI_1_3_3 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_4, out step);
                                            int.TryParse(f_List.VDI_1_3_4, out counter);
                                            dp.VDI_1_3_4 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_5, out step);
                                            int.TryParse(f_List.VDI_1_3_5, out counter);
                                            dp.VDI_1_3_5 = (step + counter).ToString();

                                            // From here on the template values are copied as they
                                            // are, with no parsing or adding. They overwrite
                                            // whatever the row held and can be null if the
                                            // template field is null.
                                            dp.VDI_2_1_1 = f_List.VDI_2_1_1;
                                            dp.VDI_2_1_2 = f_List.VDI_2_1_2;
                                            dp.VDI_2_2_1 = f_List.VDI_2_2_1;
                                            dp.VDI_2_2_2 = f_List.VDI_2_2_2;
                                            dp.VDI_2_2_3 = f_List.VDI_2_2_3;
                                            dp.VDI_2_2_4 = f_List.VDI_2_2_4;
                                            dp.VDI_2_2_5 = f_List.VDI_2_2_5;
                                            dp.VDI_2_2_6 = f_List.VDI_2_2_6;
                                            dp.VDI_2_2_7 = f_List.VDI_2_2_7;
                                            dp.VDI_2_2_8 = f_List.VDI_2_2_8;
                                            dp.VDI_2_2_9 = f_List.VDI_2_2_9;
                                            dp.VDI_2_2_10 = f_List.VDI_2_2_10;
                                            dp.VDI_2_2_11 = f_List.VDI_2_2_11;
                                            dp.VDI_2_2_12 = f_List.VDI_2_2_12;
                                            dp.VDI_2_3_1 = f_List.VDI_2_3_1;
                                            dp.VDI_2_3_2 = f_List.VDI_2_3_2;
                                            dp.VDI_2_3_3 = f_List.VDI_2_3_3;
                                            dp.VDI_2_3_4 = f_List.VDI_2_3_4;
                                            dp.VDI_2_3_5 = f_List.VDI_2_3_5;
                                            dp.VDI_2_3_6 = f_List.VDI_2_3_6;
                                            dp.VDI_2_3_7 = f_List.VDI_2_3_7;
                                            dp.VDI_2_3_8 = f_List.VDI_2_3_8;
                                            dp.VDI_2_3_9 = f_List.VDI_2_3_9;
                                            dp.VDI_2_4_1 = f_List.VDI_2_4_1;
                                            dp.VDI_2_4_2 = f_List.VDI_2_4_2;
                                            dp.VDI_2_4_3 = f_List.VDI_2_4_3;
                                            dp.VDI_2_4_4 = f_List.VDI_2_4_4;
                                            dp.VDI_2_4_5 = f_List.VDI_2_4_5;
                                            dp.VDI_2_5_1 = f_List.VDI_2_5_1;
                                            dp.VDI_2_5_2 = f_List.VDI_2_5_2;
                                            dp.VDI_2_5_3 = f_List.VDI_2_5_3;
                                            dp.VDI_2_5_4 = f_List.VDI_2_5_4;
                                            dp.VDI_2_6_1 = f_List.VDI_2_6_1;
                                            dp.VDI_2_6_2 = f_List.VDI_2_6_2;
                                            dp.VDI_2_6_3 = f_List.VDI_2_6_3;
                                            dp.VDI_2_6_4 = f_List.VDI_2_6_4;
                                            dp.VDI_2_6_5 = f_List.VDI_2_6_5;
                                            dp.VDI_2_7_1 = f_List.VDI_2_7_1;
                                            dp.VDI_3_1_1 = f_List.VDI_3_1_1;
                                            dp.VDI_3_1_2 = f_List.VDI_3_1_2;
                                            dp.VDI_3_1_3 = f_List.VDI_3_1_3;
                                            dp.VDI_3_1_4 = f_List.VDI_3_1_4;
                                            dp.VDI_3_1_5 = f_List.VDI_3_1_5;
                                            dp.VDI_3_1_6 = f_List.VDI_3_1_6;
                                            // String concatenation treats null as empty, so a
                                            // missing note or description still gives text. For
                                            // example, "Pump" and "Speed control" give "Pump Speed
                                            // control", while two empty values give a single
                                            // space.
                                            dp.VDI_Note = dp.Function_Note + " " + f_List.Description;
                                        }
                                        else
                                        {
                                            // When no template matches, the row is kept but marked
                                            // "!!". Its VDI_1 fields keep only the type-derived
                                            // "1" values and its VDI_2 and VDI_3 fields are not
                                            // set here.
                                            dp.VDI_Warning = "!!";
                                        }
                                        break;
                                    // Same merge as the "Local" case, searching
                                    // G_Server_F_List_2021 instead.
                                    case "Server":
                                        // Same first-match-by-name rule as the "Local" case,
                                        // applied to the server list.
                                        if (G_Server_F_List_2021.Where(x => x.Name == dp.Function_Name).Count() > 0)
                                        {
                                            F_List_2021 f_List = G_Server_F_List_2021.Where(x => x.Name == dp.Function_Name).First();
                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_1, out step);
                                            int.TryParse(f_List.VDI_1_1_1, out counter);
                                            dp.VDI_1_1_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_2, out step);
                                            int.TryParse(f_List.VDI_1_1_2, out counter);
                                            dp.VDI_1_1_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_3, out step);
                                            int.TryParse(f_List.VDI_1_1_3, out counter);
                                            dp.VDI_1_1_3 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_4, out step);
                                            int.TryParse(f_List.VDI_1_1_4, out counter);
                                            dp.VDI_1_1_4 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_2_1, out step);
                                            int.TryParse(f_List.VDI_1_2_1, out counter);
                                            dp.VDI_1_2_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_2_2, out step);
                                            int.TryParse(f_List.VDI_1_2_2, out counter);
                                            dp.VDI_1_2_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_1, out step);
                                            int.TryParse(f_List.VDI_1_3_1, out counter);
                                            dp.VDI_1_3_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_2, out step);
                                            int.TryParse(f_List.VDI_1_3_2, out counter);
                                            dp.VDI_1_3_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_3, out step);
                                            int.TryParse(f_List.VDI_1_3_3, out counter);
                                            dp.VDI_1_3_3 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_4, out step);
                                            int.TryParse(f_List.VDI_1_3_4, out counter);
                                            dp.VDI_1_3_4 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_5, out step);
                                            int.TryParse(f_List.VDI_1_3_5, out counter);
                                            dp.VDI_1_3_5 = (step + counter).ToString();

                                            dp.VDI_2_1_1 = f_List.VDI_2_1_1;
                                            dp.VDI_2_1_2 = f_List.VDI_2_1_2;
                                            dp.VDI_2_2_1 = f_List.VDI_2_2_1;
                                            dp.VDI_2_2_2 = f_List.VDI_2_2_2;
                                            dp.VDI_2_2_3 = f_List.VDI_2_2_3;
                                            dp.VDI_2_2_4 = f_List.VDI_2_2_4;
                                            dp.VDI_2_2_5 = f_List.VDI_2_2_5;
                                            dp.VDI_2_2_6 = f_List.VDI_2_2_6;
                                            dp.VDI_2_2_7 = f_List.VDI_2_2_7;
                                            dp.VDI_2_2_8 = f_List.VDI_2_2_8;
                                            dp.VDI_2_2_9 = f_List.VDI_2_2_9;
                                            dp.VDI_2_2_10 = f_List.VDI_2_2_10;
                                            dp.VDI_2_2_11 = f_List.VDI_2_2_11;
                                            dp.VDI_2_2_12 = f_List.VDI_2_2_12;
                                            dp.VDI_2_3_1 = f_List.VDI_2_3_1;
                                            dp.VDI_2_3_2 = f_List.VDI_2_3_2;
                                            dp.VDI_2_3_3 = f_List.VDI_2_3_3;
                                            dp.VDI_2_3_4 = f_List.VDI_2_3_4;
                                            dp.VDI_2_3_5 = f_List.VDI_2_3_5;
                                            dp.VDI_2_3_6 = f_List.VDI_2_3_6;
                                            dp.VDI_2_3_7 = f_List.VDI_2_3_7;
                                            dp.VDI_2_3_8 = f_List.VDI_2_3_8;
                                            dp.VDI_2_3_9 = f_List.VDI_2_3_9;
                                            dp.VDI_2_4_1 = f_List.VDI_2_4_1;
                                            dp.VDI_2_4_2 = f_List.VDI_2_4_2;
                                            dp.VDI_2_4_3 = f_List.VDI_2_4_3;
                                            dp.VDI_2_4_4 = f_List.VDI_2_4_4;
                                            dp.VDI_2_4_5 = f_List.VDI_2_4_5;
                                            dp.VDI_2_5_1 = f_List.VDI_2_5_1;
                                            dp.VDI_2_5_2 = f_List.VDI_2_5_2;
                                            dp.VDI_2_5_3 = f_List.VDI_2_5_3;
                                            dp.VDI_2_5_4 = f_List.VDI_2_5_4;
                                            dp.VDI_2_6_1 = f_List.VDI_2_6_1;
                                            dp.VDI_2_6_2 = f_List.VDI_2_6_2;
                                            dp.VDI_2_6_3 = f_List.VDI_2_6_3;
                                            dp.VDI_2_6_4 = f_List.VDI_2_6_4;
                                            dp.VDI_2_6_5 = f_List.VDI_2_6_5;
                                            dp.VDI_2_7_1 = f_List.VDI_2_7_1;
                                            dp.VDI_3_1_1 = f_List.VDI_3_1_1;
                                            dp.VDI_3_1_2 = f_List.VDI_3_1_2;
                                            dp.VDI_3_1_3 = f_List.VDI_3_1_3;
                                            dp.VDI_3_1_4 = f_List.VDI_3_1_4;
                                            dp.VDI_3_1_5 = f_List.VDI_3_1_5;
                                            dp.VDI_3_1_6 = f_List.VDI_3_1_6;
                                            dp.VDI_Note = dp.Function_Note + " " + f_List.Description;
                                        }
                                        else
                                        {
                                            // A missing server template is marked the same way as
                                            // a missing local one.
                                            dp.VDI_Warning = "!!";
                                        }
                                        break;
                                    // Same merge as the "Local" case, searching
                                    // G_Project_F_List_2021 instead.
                                    case "Project":
                                        // Same first-match-by-name rule, applied to the project
                                        // list.
                                        if (G_Project_F_List_2021.Where(x => x.Name == dp.Function_Name).Count() > 0)
                                        {
                                            F_List_2021 f_List = G_Project_F_List_2021.Where(x => x.Name == dp.Function_Name).First();
                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_1, out step);
                                            int.TryParse(f_List.VDI_1_1_1, out counter);
                                            dp.VDI_1_1_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_2, out step);
                                            int.TryParse(f_List.VDI_1_1_2, out counter);
                                            dp.VDI_1_1_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_3, out step);
                                            int.TryParse(f_List.VDI_1_1_3, out counter);
                                            dp.VDI_1_1_3 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_1_4, out step);
                                            int.TryParse(f_List.VDI_1_1_4, out counter);
                                            dp.VDI_1_1_4 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_2_1, out step);
                                            int.TryParse(f_List.VDI_1_2_1, out counter);
                                            dp.VDI_1_2_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_2_2, out step);
                                            int.TryParse(f_List.VDI_1_2_2, out counter);
                                            dp.VDI_1_2_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_1, out step);
                                            int.TryParse(f_List.VDI_1_3_1, out counter);
                                            dp.VDI_1_3_1 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_2, out step);
                                            int.TryParse(f_List.VDI_1_3_2, out counter);
                                            dp.VDI_1_3_2 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_3, out step);
                                            int.TryParse(f_List.VDI_1_3_3, out counter);
                                            dp.VDI_1_3_3 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_4, out step);
                                            int.TryParse(f_List.VDI_1_3_4, out counter);
                                            dp.VDI_1_3_4 = (step + counter).ToString();

                                            step = 0;
                                            counter = 0;
                                            int.TryParse(dp.VDI_1_3_5, out step);
                                            int.TryParse(f_List.VDI_1_3_5, out counter);
                                            dp.VDI_1_3_5 = (step + counter).ToString();

                                            dp.VDI_2_1_1 = f_List.VDI_2_1_1;
                                            dp.VDI_2_1_2 = f_List.VDI_2_1_2;
                                            dp.VDI_2_2_1 = f_List.VDI_2_2_1;
                                            dp.VDI_2_2_2 = f_List.VDI_2_2_2;
                                            dp.VDI_2_2_3 = f_List.VDI_2_2_3;
                                            dp.VDI_2_2_4 = f_List.VDI_2_2_4;
                                            dp.VDI_2_2_5 = f_List.VDI_2_2_5;
                                            dp.VDI_2_2_6 = f_List.VDI_2_2_6;
                                            dp.VDI_2_2_7 = f_List.VDI_2_2_7;
                                            dp.VDI_2_2_8 = f_List.VDI_2_2_8;
                                            dp.VDI_2_2_9 = f_List.VDI_2_2_9;
                                            dp.VDI_2_2_10 = f_List.VDI_2_2_10;
                                            dp.VDI_2_2_11 = f_List.VDI_2_2_11;
                                            dp.VDI_2_2_12 = f_List.VDI_2_2_12;
                                            dp.VDI_2_3_1 = f_List.VDI_2_3_1;
                                            dp.VDI_2_3_2 = f_List.VDI_2_3_2;
                                            dp.VDI_2_3_3 = f_List.VDI_2_3_3;
                                            dp.VDI_2_3_4 = f_List.VDI_2_3_4;
                                            dp.VDI_2_3_5 = f_List.VDI_2_3_5;
                                            dp.VDI_2_3_6 = f_List.VDI_2_3_6;
                                            dp.VDI_2_3_7 = f_List.VDI_2_3_7;
                                            dp.VDI_2_3_8 = f_List.VDI_2_3_8;
                                            dp.VDI_2_3_9 = f_List.VDI_2_3_9;
                                            dp.VDI_2_4_1 = f_List.VDI_2_4_1;
                                            dp.VDI_2_4_2 = f_List.VDI_2_4_2;
                                            dp.VDI_2_4_3 = f_List.VDI_2_4_3;
                                            dp.VDI_2_4_4 = f_List.VDI_2_4_4;
                                            dp.VDI_2_4_5 = f_List.VDI_2_4_5;
                                            dp.VDI_2_5_1 = f_List.VDI_2_5_1;
                                            dp.VDI_2_5_2 = f_List.VDI_2_5_2;
                                            dp.VDI_2_5_3 = f_List.VDI_2_5_3;
                                            dp.VDI_2_5_4 = f_List.VDI_2_5_4;
                                            dp.VDI_2_6_1 = f_List.VDI_2_6_1;
                                            dp.VDI_2_6_2 = f_List.VDI_2_6_2;
                                            dp.VDI_2_6_3 = f_List.VDI_2_6_3;
                                            dp.VDI_2_6_4 = f_List.VDI_2_6_4;
                                            dp.VDI_2_6_5 = f_List.VDI_2_6_5;
                                            dp.VDI_2_7_1 = f_List.VDI_2_7_1;
                                            dp.VDI_3_1_1 = f_List.VDI_3_1_1;
                                            dp.VDI_3_1_2 = f_List.VDI_3_1_2;
                                            dp.VDI_3_1_3 = f_List.VDI_3_1_3;
                                            dp.VDI_3_1_4 = f_List.VDI_3_1_4;
                                            dp.VDI_3_1_5 = f_List.VDI_3_1_5;
                                            dp.VDI_3_1_6 = f_List.VDI_3_1_6;
                                            dp.VDI_Note = dp.Function_Note + " " + f_List.Description;
                                        }
                                        else
                                        {
                                            // A missing project template is marked the same way as
                                            // the other sources.
                                            dp.VDI_Warning = "!!";
                                        }
                                        break;
                                    // An unknown or null Function_Source gets the same "!!" marker
                                    // as a template that is not found, so the two cases cannot be
                                    // told apart by the warning alone.
                                    default:
                                        dp.VDI_Warning = "!!";
                                        break;
                                }

                                // Every row is added, whether or not it carries a warning. Rows
                                // with "!!" stay in the list next to the complete ones.
                                returnList.Add(dp);
                            }
                        }
                    }
                }

                // Sorting runs only when at least one datapoint was collected. An empty list is
                // returned unchanged. The catch block below passes every error on to the caller.
                if (returnList.Count() > 0)
                {
                    // The sorted result from SortFL21byComponent replaces the collected list, so
                    // the caller receives the sorted order, not page order.
                    returnList = SortFL21byComponent(returnList);
                }

            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace kept. No
                // partial list is returned.
                throw;
            }

            // The list is empty when none of the pages have components with matching datapoints.
            return returnList;
        }
    }
}
