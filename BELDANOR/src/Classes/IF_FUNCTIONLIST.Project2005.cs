/*
 * Builds the function list in its summary form: one DatapointFL05 row per distinct KEY_ASP value,
 * holding summed VDI_x_y counts. GetFLProject05 first calls GetFLFunctions and copies the given
 * pages into the FL_Pages field. For each page it loads the components and datapoints and turns
 * each component into an intermediate row that carries the page and component keys plus counts
 * built from that component's datapoints. Each datapoint adds one to a counter chosen by the
 * hardware or software Function of its communication cache entry and by its Type. It also adds
 * every VDI value of the entry named by Function_Name in the local, server or project function
 * list chosen by Function_Source, or marks the row "!!" when no entry matches. The intermediate
 * rows are then grouped by KEY_ASP in first-seen order, their VDI fields are summed into new rows
 * whose keys come from each group's first row, and the ASP name fields are blanked before the
 * summary rows are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        // Erstellen der Funktionsliste|05
        public List<DatapointFL05> GetFLProject05(TreeNodeProject SelectedNode, List<ProjectPage> ProjectPages)
        {
            // Called once per build, before any page is read and before the try block. The three
            // function lists searched in the switch further down are only read after this call has
            // returned. Because it sits outside the try, an exception from it reaches the caller
            // directly, without passing the rethrow at the end.
            GetFLFunctions();




            // Datapointbasiers ergebnis
            List<DatapointFL05> FL_Datapoints = new List<DatapointFL05>();
            // FL_Datapoints gathers one intermediate row per component across every page and is
            // never returned. FL_Datapoints_Final receives one summary row per distinct KEY_ASP
            // value and is the only list handed back, so a caller never sees per-component rows.
            // With no pages, or with pages that have no components, both lists stay empty, and an
            // empty list is returned rather than null.
            List<DatapointFL05> FL_Datapoints_Final = new List<DatapointFL05>();


            // Any exception inside stops all further work and is passed on to the caller, which
            // then gets no rows at all.
            try
            {
                // FL_Pages is a field, not a local. Each call replaces it with a new list, so
                // pages from an earlier call are dropped, and anything that reads FL_Pages
                // afterwards sees the pages of the latest call. Because the loop works on this new
                // list, it does not enumerate the caller's list itself. A null ProjectPages makes
                // AddRange throw ArgumentNullException, which the catch passes on.
                FL_Pages = new List<ProjectPage>();
                FL_Pages.AddRange(ProjectPages);

                // Page order sets the order of the intermediate rows. Through that it sets the
                // first-seen order of the KEY_ASP blocks in the result, and which row each summary
                // row takes its keys from. Reordering ProjectPages can therefore change the order
                // and the key values of the returned rows, but not their summed counts, because
                // addition does not depend on order.
                foreach (ProjectPage page in FL_Pages)
                {

                    List<Component> components = new List<Component>();
                    List<Datapoint> datapoints = new List<Datapoint>();

                    // The page's components, looked up by PAGE_ID, drive the rows: each component
                    // yields exactly one row in FL_Datapoints, whether or not any datapoint
                    // belongs to it. A page that returns no components adds nothing, and its
                    // datapoints are not counted anywhere.
                    List<Component> FL_Page_components = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
                    // Datapoints are fetched once per page and split per component in memory
                    // below, instead of one query per component. A datapoint of this page whose
                    // ComponentID matches none of the page's components is skipped: it adds no
                    // counter and raises no warning.
                    datapoints = G_Database.G.GetDefaultDatapointsPage(page.PAGE_ID);

                    foreach (var _component in FL_Page_components)
                    {

                        // Matching compares strings. The component id is turned into text with
                        // ToString and compared by ordinary string equality, which is exact and
                        // case-sensitive. For example, a component id 17 matches a datapoint
                        // ComponentID "17" but not " 17" or "017". A datapoint whose ComponentID
                        // is null never matches. ToList fixes the subset, so the loop below works
                        // on a stable list.
                        List<Datapoint> c_dps = datapoints.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();

                        // Despite the type name, one such object stands for a whole component.
                        // Every matching datapoint below adds its counts into this same object,
                        // and it is added to FL_Datapoints once, after the datapoint loop has
                        // finished.
                        DatapointFL05 datapoint_list = new DatapointFL05();

                        // INi Component Values
                        datapoint_list.DatapointID = "";
                        // Only ComponentID and PageID carry data from the component. DatapointID
                        // and the other datapoint-level text fields are set to empty strings,
                        // because a row that sums several datapoints has no single value for them.
                        datapoint_list.ComponentID = _component.ComponentID;
                        datapoint_list.PageID = _component.PageID;
                        datapoint_list.Type = "";
                        datapoint_list.Communication = "";
                        datapoint_list.Key = "";
                        datapoint_list.Counter = "";
                        datapoint_list.Signal = "";
                        datapoint_list.LVB = "";
                        datapoint_list.Function = "";
                        datapoint_list.FunctionShort = "";
                        datapoint_list.FunctionLong = "";
                        datapoint_list.Note = "";
                        datapoint_list.Comment = "";
                        datapoint_list.Function_Source = "";
                        datapoint_list.Function_Name = "";
                        datapoint_list.Function_Note = "";
                        datapoint_list.MakroID = "";
                        datapoint_list.Mark = "";

                        // Inis
                        datapoint_list.keyValues = new KeyValues();
                        // The page-level keys are copied unchanged, so every row built from the
                        // same page shares them. A fresh KeyValues was created just before, so
                        // these writes never touch the keyValues of an earlier row.
                        datapoint_list.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
                        datapoint_list.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
                        datapoint_list.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
                        datapoint_list.keyValues.KEY_BUILDING = page.KEY_BUILDING;
                        // KEY_ASP is the grouping key for the second phase. Rows whose KEY_ASP
                        // strings are equal end up in one summary row, even when they come from
                        // different pages.
                        datapoint_list.keyValues.KEY_ASP = page.KEY_ASP;
                        datapoint_list.keyValues.KEY_CPU = page.KEY_CPU;
                        datapoint_list.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
                        datapoint_list.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
                        datapoint_list.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
                        datapoint_list.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
                        datapoint_list.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
                        datapoint_list.keyValues.KEY_TYP = page.KEY_TYP;
                        // Ini Component Values
                        datapoint_list.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                        // Component-level keys come straight from the component. The Level and
                        // Room written here may be replaced a few lines further down when the page
                        // type is SchemaRoom.
                        datapoint_list.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                        datapoint_list.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                        datapoint_list.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                        datapoint_list.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                        datapoint_list.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                        datapoint_list.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                        datapoint_list.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                        datapoint_list.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                        datapoint_list.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                        datapoint_list.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                        datapoint_list.keyValues.KEY_COMPONENT_MARK = _component.Mark;
                        // Ini Datapoint Values
                        datapoint_list.keyValues.KEY_DATAPOINT_SIGN = "";
                        // Datapoint-level keys are blanked for the same reason as the datapoint
                        // fields above: the row covers all datapoints of the component, so no
                        // single datapoint's sign, type or function applies. Every key built from
                        // keyValues below sees these parts empty.
                        datapoint_list.keyValues.KEY_DATAPOINT_COUNTER = "";
                        datapoint_list.keyValues.KEY_DATAPOINT_TYPE = "";
                        datapoint_list.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                        datapoint_list.keyValues.KEY_DATAPOINT_LVB = "";
                        datapoint_list.keyValues.KEY_DATAPOINT_SIGNAL = "";
                        datapoint_list.keyValues.KEY_DATAPOINT_FUNCTION = "";
                        datapoint_list.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                        datapoint_list.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                        // Start Local System Settings
                        datapoint_list.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                        // The local system values come from the component, not the page. They only
                        // become the displayed system name and description when the page's
                        // KEY_SYSTEM is the wildcard "%".
                        datapoint_list.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                        datapoint_list.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                        // For pages whose KEY_SYSTEM_TYP is exactly "SchemaRoom", the page's level
                        // and room take precedence over the component's, and "%" on the page means
                        // keep the component's own value. Example: page KEY_LEVEL "02" and
                        // component Level "01" give "02", while page KEY_LEVEL "%" keeps "01". The
                        // room follows the same rule independently. Any other page type, including
                        // other casings of the same word, keeps the component values.
                        if (page.KEY_SYSTEM_TYP == "SchemaRoom")
                        {
                            datapoint_list.keyValues.KEY_COMPONENT_LEVEL = page.KEY_LEVEL == "%" ? _component.Level : page.KEY_LEVEL;
                            datapoint_list.keyValues.KEY_COMPONENT_ROOM = page.KEY_ROOM == "%" ? _component.Room : page.KEY_ROOM;
                        }

                        // CreateKeys
                        datapoint_list.S_KEY_DATAPOINT = "";
                        // The key builders read keyValues as it stands, so they must run after
                        // every field above has been set, the SchemaRoom override included. Moved
                        // earlier, they would build keys from values that are incomplete or not
                        // yet adjusted.
                        datapoint_list.S_KEY_DATAPOINT_LABEL = "";
                        datapoint_list.S_KEY_COMPONENT = if_key.Create_Component_Key(datapoint_list.keyValues);
                        datapoint_list.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(datapoint_list.keyValues);
                        // S_KEY_ASP is built from the complete keyValues of this row, and the ASP
                        // name and description are copied beside it as plain text. These
                        // per-component values stay inside FL_Datapoints and are not returned;
                        // only the summary rows built later reach the caller.
                        datapoint_list.S_KEY_ASP = if_key.Create_ASPISP_Key(datapoint_list.keyValues);
                        datapoint_list.S_KEY_ASP_NAME = datapoint_list.keyValues.KEY_ASP_NAME;
                        datapoint_list.S_KEY_ASP_DESCRIPTION = datapoint_list.keyValues.KEY_ASP_DESCRIPTION;
                        // Both branches build S_KEY_SYSTEM with the same call on the same
                        // keyValues; they differ only in which name and description are shown.
                        // Example: page KEY_SYSTEM "%" with component Local_System_Name "L1" gives
                        // S_KEY_SYSTEM_NAME "L1". Page KEY_SYSTEM "S3" with KEY_SYSTEM_NAME "N3"
                        // gives "N3", whatever the component holds.
                        if (datapoint_list.keyValues.KEY_SYSTEM == "%")
                        {
                            datapoint_list.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_list.keyValues);
                            datapoint_list.S_KEY_SYSTEM_NAME = datapoint_list.keyValues.KEY_LOCAL_SYSTEM_NAME;
                            datapoint_list.S_KEY_SYSTEM_DESCRIPTION = datapoint_list.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                        }
                        else
                        {
                            datapoint_list.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_list.keyValues);
                            datapoint_list.S_KEY_SYSTEM_NAME = datapoint_list.keyValues.KEY_SYSTEM_NAME;
                            datapoint_list.S_KEY_SYSTEM_DESCRIPTION = datapoint_list.keyValues.KEY_SYSTEM_DESCRIPTION;
                        }


                        // VDI_Key comes from the same call on the same keyValues as S_KEY_ASP
                        // above, and VDI_Label repeats the ASP description. Together they label
                        // the VDI counts that the datapoint loop fills in.
                        datapoint_list.VDI_Key = if_key.Create_ASPISP_Key(datapoint_list.keyValues); ;
                        datapoint_list.VDI_Label = datapoint_list.keyValues.KEY_ASP_DESCRIPTION;

                        // Each datapoint can feed the row in two independent ways. First, a count
                        // of one goes into a VDI_1_x or VDI_2_x field chosen by its communication
                        // and type. Second, the full set of VDI values comes from a function-list
                        // entry chosen by Function_Source and Function_Name. The second step runs
                        // even when the first adds nothing. Since everything is added, datapoint
                        // order does not change the resulting numbers.
                        foreach (Datapoint _datapoint in c_dps)
                        {

                            // The communication text is looked up by Name in the communication
                            // cache; Any followed by First scans the cache twice. When no entry
                            // has that name, no counter is added, but the function-list step below
                            // still runs. A null Communication makes the ToString call throw,
                            // which ends the whole build through the catch.
                            if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == _datapoint.Communication.ToString()))
                            {
                                // When several entries share the same Name, First takes the
                                // earliest one, so only that entry's Function decides between
                                // hardware and software.
                                DropCommunicationCache dropCommunicationCache = G_DropCache.G.Datapoint_Communication.First(x => x.Name == _datapoint.Communication.ToString());
                                // Datapoints of Type "VDI", and those whose communication is "??",
                                // are not counted in this step. Both comparisons are exact and
                                // case-sensitive, so a Type of "vdi" is still counted when its
                                // communication is found.
                                if (_datapoint.Type != "VDI")
                                {
                                    if (_datapoint.Communication != "??")
                                    {
                                        // The cache entry's Function selects the counter family.
                                        // "hardware" feeds VDI_1_1 to VDI_1_5, and "software", in
                                        // the block below, feeds VDI_2_1 to VDI_2_5. Any other
                                        // Function, or a different casing, adds nothing. The two
                                        // tests cannot both match, and the type tests inside each
                                        // are mutually exclusive, so a datapoint adds at most one
                                        // count here.
                                        if (dropCommunicationCache.Function == "hardware")
                                        {
                                            // Types "BI" and "MI" share the VDI_1_3 counter. The
                                            // full hardware mapping is: BO/MO to VDI_1_1, AO to
                                            // VDI_1_2, BI/MI to VDI_1_3, ZE to VDI_1_4 and AI to
                                            // VDI_1_5. A type not listed, such as "XY", adds
                                            // nothing.
                                            if (_datapoint.Type == "BI" || _datapoint.Type == "MI")
                                            {
                                                int _vdi;
                                                // The result of TryParse is not checked. Whatever
                                                // the field held before, if it is not an integer
                                                // string (empty, null or text), the out value is 0,
                                                // so the first count writes "1". Trace: with VDI_1_3
                                                // unset, a first BI datapoint gives "1" and a
                                                // following MI datapoint gives "2". A value such as
                                                // " 4" parses as 4, because leading and trailing
                                                // spaces are accepted.
                                                int.TryParse(datapoint_list.VDI_1_3, out _vdi);
                                                datapoint_list.VDI_1_3 = (1 + _vdi).ToString();
                                            }
                                            // BO and MO both increment VDI_1_1. Example: a
                                            // component with two BO datapoints and one MO
                                            // datapoint, all on hardware communication, ends this
                                            // step with VDI_1_1 = "3", before any function-list
                                            // values are added.
                                            if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_1_1, out _vdi);
                                                datapoint_list.VDI_1_1 = (1 + _vdi).ToString();
                                            }
                                            // ZE is counted on its own in VDI_1_4. The counter is
                                            // read, incremented and written back as text, so the
                                            // field stays a decimal string for the parsing steps
                                            // that follow.
                                            if (_datapoint.Type == "ZE")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_1_4, out _vdi);
                                                datapoint_list.VDI_1_4 = (1 + _vdi).ToString();
                                            }
                                            // AI increments VDI_1_5 and AO, in the next block,
                                            // increments VDI_1_2. The counters are not numbered in
                                            // the order the types are tested, so a new type's
                                            // field has to be taken from the mapping, not from the
                                            // position of its block.
                                            if (_datapoint.Type == "AI")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_1_5, out _vdi);
                                                datapoint_list.VDI_1_5 = (1 + _vdi).ToString();
                                            }
                                            // AO goes to VDI_1_2. Example: one AO datapoint and
                                            // one AI datapoint on hardware communication give
                                            // VDI_1_2 = "1" and VDI_1_5 = "1".
                                            if (_datapoint.Type == "AO")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_1_2, out _vdi);
                                                datapoint_list.VDI_1_2 = (1 + _vdi).ToString();
                                            }
                                        }
                                        // The software block repeats the hardware mapping one
                                        // family up: BO/MO to VDI_2_1, AO to VDI_2_2, BI/MI to
                                        // VDI_2_3, ZE to VDI_2_4 and AI to VDI_2_5. A change to
                                        // the type mapping has to be made in both blocks to keep
                                        // them parallel.
                                        if (dropCommunicationCache.Function == "software")
                                        {
                                            // Example: three MI datapoints on software
                                            // communication raise VDI_2_3 from its unset start to
                                            // "3". The same datapoints on hardware communication
                                            // would have raised VDI_1_3 instead.
                                            if (_datapoint.Type == "BI" || _datapoint.Type == "MI")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_2_3, out _vdi);
                                                datapoint_list.VDI_2_3 = (1 + _vdi).ToString();
                                            }
                                            // BO and MO on software communication increment
                                            // VDI_2_1. A non-numeric earlier value counts as zero,
                                            // exactly as in the hardware block.
                                            if (_datapoint.Type == "BO" || _datapoint.Type == "MO")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_2_1, out _vdi);
                                                datapoint_list.VDI_2_1 = (1 + _vdi).ToString();
                                            }
                                            // ZE on software communication increments VDI_2_4.
                                            // Example: two ZE datapoints give "2".
                                            if (_datapoint.Type == "ZE")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_2_4, out _vdi);
                                                datapoint_list.VDI_2_4 = (1 + _vdi).ToString();
                                            }
                                            // AI on software communication increments VDI_2_5.
                                            if (_datapoint.Type == "AI")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_2_5, out _vdi);
                                                datapoint_list.VDI_2_5 = (1 + _vdi).ToString();
                                            }
                                            // AO on software communication increments VDI_2_2.
                                            // After this block, the datapoint has added at most
                                            // one to a single VDI_1_x or VDI_2_x field.
                                            if (_datapoint.Type == "AO")
                                            {
                                                int _vdi;
                                                int.TryParse(datapoint_list.VDI_2_2, out _vdi);
                                                datapoint_list.VDI_2_2 = (1 + _vdi).ToString();
                                            }
                                        }
                                    }
                                }
                            }


                            // Function_Source picks which function list supplies the VDI values.
                            // It is compared exactly with "Local", "Server" and "Project", so
                            // "local", or a value with a trailing space, falls to the default
                            // case. A null Function_Source also goes to default, since no case
                            // label is null. The three named cases add the same set of fields;
                            // only the list searched differs.
                            switch (_datapoint.Function_Source)
                            {
                                // The Local case searches G_Local_F_List_2005 and nothing else. A
                                // Function_Name that exists only in the server or project list
                                // still counts as unmatched here.
                                case "Local":


                                    // The entry is found by exact Name equality with
                                    // Function_Name. Where(...).Count() and the following
                                    // Where(...).First() each scan the list, and with duplicate
                                    // names the first entry wins. When no entry matches, nothing
                                    // is added and the row is marked in the else branch.
                                    if (G_Local_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // altList is the matched entry. In each triple below,
                                        // vdi_alt reads the row's running total, vdi_neu reads the
                                        // entry's value, and their sum replaces the row field. The
                                        // block covers VDI_1_1 to VDI_1_11, VDI_2_1 to VDI_2_5,
                                        // VDI_3_1 to VDI_3_12, VDI_4_1 to VDI_4_5, VDI_5_1 to
                                        // VDI_5_8, VDI_6_1 to VDI_6_18, VDI_7_1 to VDI_7_35 and
                                        // VDI_8_1 to VDI_8_4. The order is mixed, which does not
                                        // affect the result.
                                        F_List_2005 altList = G_Local_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).First();
                                        int vdi_alt;
                                        int vdi_neu;
                                        // These resets are not what makes each sum correct.
                                        // TryParse always assigns its out argument, 0 when parsing
                                        // fails, so each pair of reads starts fresh anyway. An
                                        // entry value outside the int range, such as
                                        // "99999999999", also reads as 0. A negative string such
                                        // as "-1" is accepted and lowers the total.
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_1 may already hold hardware BO/MO counts from the
                                        // communication step, so the entry's value is added on
                                        // top. Trace: two hardware BO datapoints gave "2". An
                                        // entry with VDI_1_1 "1" makes it "3"; an entry with
                                        // VDI_1_1 "" leaves it at "2".
                                        int.TryParse(datapoint_list.VDI_1_1, out vdi_alt);
                                        int.TryParse(altList.VDI_1_1, out vdi_neu);
                                        datapoint_list.VDI_1_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_2 combines the hardware AO counter with the
                                        // entry's value. Example: row "1" from one AO and an entry
                                        // value "" (read as 0) give "1".
                                        int.TryParse(datapoint_list.VDI_1_2, out vdi_alt);
                                        int.TryParse(altList.VDI_1_2, out vdi_neu);
                                        datapoint_list.VDI_1_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_3 gathers the hardware BI/MI counts plus the
                                        // entry's value. Example: an unset row reads as 0, so an
                                        // entry value "2" gives "2". Once any entry matches, every
                                        // summed field of the row becomes a decimal string.
                                        int.TryParse(datapoint_list.VDI_1_3, out vdi_alt);
                                        int.TryParse(altList.VDI_1_3, out vdi_neu);
                                        datapoint_list.VDI_1_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_4 adds the entry's value to the hardware ZE count.
                                        // Example: one ZE gave "1" and entry "1" makes it "2".
                                        int.TryParse(datapoint_list.VDI_1_4, out vdi_alt);
                                        int.TryParse(altList.VDI_1_4, out vdi_neu);
                                        datapoint_list.VDI_1_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_5 adds the entry's value to the hardware AI count,
                                        // closing the part of group one that the counters also
                                        // write.
                                        int.TryParse(datapoint_list.VDI_1_5, out vdi_alt);
                                        int.TryParse(altList.VDI_1_5, out vdi_neu);
                                        datapoint_list.VDI_1_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_2_1 to VDI_2_5 are also fed by the software counters
                                        // above; here they receive the entry's values. Example:
                                        // VDI_2_1 "4" plus an entry value "2" gives "6".
                                        int.TryParse(datapoint_list.VDI_2_1, out vdi_alt);
                                        int.TryParse(altList.VDI_2_1, out vdi_neu);
                                        datapoint_list.VDI_2_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_2_2 follows the same rule. Example: one software AO
                                        // gave "1" and an entry value of "0" leaves "1".
                                        int.TryParse(datapoint_list.VDI_2_2, out vdi_alt);
                                        int.TryParse(altList.VDI_2_2, out vdi_neu);
                                        datapoint_list.VDI_2_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_3, out vdi_alt);
                                        int.TryParse(altList.VDI_2_3, out vdi_neu);
                                        datapoint_list.VDI_2_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_4, out vdi_alt);
                                        int.TryParse(altList.VDI_2_4, out vdi_neu);
                                        datapoint_list.VDI_2_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_5, out vdi_alt);
                                        int.TryParse(altList.VDI_2_5, out vdi_neu);
                                        datapoint_list.VDI_2_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // From VDI_3_1 on, fields are filled only by function-list
                                        // entries in this method, not by the communication
                                        // counters. Example: two datapoints of one component that
                                        // both name an entry with VDI_3_1 "1" leave the row at
                                        // "2", because the entry is added once per datapoint.
                                        int.TryParse(datapoint_list.VDI_3_1, out vdi_alt);
                                        int.TryParse(altList.VDI_3_1, out vdi_neu);
                                        datapoint_list.VDI_3_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_2, out vdi_alt);
                                        int.TryParse(altList.VDI_3_2, out vdi_neu);
                                        datapoint_list.VDI_3_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_3, out vdi_alt);
                                        int.TryParse(altList.VDI_3_3, out vdi_neu);
                                        datapoint_list.VDI_3_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_4, out vdi_alt);
                                        int.TryParse(altList.VDI_3_4, out vdi_neu);
                                        datapoint_list.VDI_3_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_5, out vdi_alt);
                                        int.TryParse(altList.VDI_3_5, out vdi_neu);
                                        datapoint_list.VDI_3_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_6, out vdi_alt);
                                        int.TryParse(altList.VDI_3_6, out vdi_neu);
                                        datapoint_list.VDI_3_6 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_4_1 to VDI_4_5 follow the same pattern: the row ends
                                        // with the sum over all matched datapoints of the
                                        // component. Example: entry values "1", "0" and "3" for
                                        // three datapoints give "4".
                                        int.TryParse(datapoint_list.VDI_4_1, out vdi_alt);
                                        int.TryParse(altList.VDI_4_1, out vdi_neu);
                                        datapoint_list.VDI_4_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_2, out vdi_alt);
                                        int.TryParse(altList.VDI_4_2, out vdi_neu);
                                        datapoint_list.VDI_4_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_3, out vdi_alt);
                                        int.TryParse(altList.VDI_4_3, out vdi_neu);
                                        datapoint_list.VDI_4_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_4, out vdi_alt);
                                        int.TryParse(altList.VDI_4_4, out vdi_neu);
                                        datapoint_list.VDI_4_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_5, out vdi_alt);
                                        int.TryParse(altList.VDI_4_5, out vdi_neu);
                                        datapoint_list.VDI_4_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_5_1 to VDI_5_8 are summed the same way. An entry
                                        // field holding text such as "x" counts as 0; it leaves a
                                        // numeric row value unchanged and turns an unset row value
                                        // into "0".
                                        int.TryParse(datapoint_list.VDI_5_1, out vdi_alt);
                                        int.TryParse(altList.VDI_5_1, out vdi_neu);
                                        datapoint_list.VDI_5_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_2, out vdi_alt);
                                        int.TryParse(altList.VDI_5_2, out vdi_neu);
                                        datapoint_list.VDI_5_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_3, out vdi_alt);
                                        int.TryParse(altList.VDI_5_3, out vdi_neu);
                                        datapoint_list.VDI_5_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_4, out vdi_alt);
                                        int.TryParse(altList.VDI_5_4, out vdi_neu);
                                        datapoint_list.VDI_5_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_5, out vdi_alt);
                                        int.TryParse(altList.VDI_5_5, out vdi_neu);
                                        datapoint_list.VDI_5_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_6, out vdi_alt);
                                        int.TryParse(altList.VDI_5_6, out vdi_neu);
                                        datapoint_list.VDI_5_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_7, out vdi_alt);
                                        int.TryParse(altList.VDI_5_7, out vdi_neu);
                                        datapoint_list.VDI_5_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_8, out vdi_alt);
                                        int.TryParse(altList.VDI_5_8, out vdi_neu);
                                        datapoint_list.VDI_5_8 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_6_1 to VDI_6_3 start the sixth group. It continues
                                        // with VDI_6_4 to VDI_6_13 here and VDI_6_14 to VDI_6_18
                                        // further down, and every one of these fields appears in
                                        // each source case and in the summary loop.
                                        int.TryParse(datapoint_list.VDI_6_1, out vdi_alt);
                                        int.TryParse(altList.VDI_6_1, out vdi_neu);
                                        datapoint_list.VDI_6_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_2, out vdi_alt);
                                        int.TryParse(altList.VDI_6_2, out vdi_neu);
                                        datapoint_list.VDI_6_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_3, out vdi_alt);
                                        int.TryParse(altList.VDI_6_3, out vdi_neu);
                                        datapoint_list.VDI_6_3 = (vdi_alt + vdi_neu).ToString();
                                        // No reset comes before this pair, unlike its neighbours,
                                        // and none is needed: both TryParse calls overwrite
                                        // vdi_alt and vdi_neu, so nothing left from VDI_6_3 leaks
                                        // into VDI_6_4. Example: VDI_6_3 summed to 5, then VDI_6_4
                                        // with row "" and entry "2" still gives "2".
                                        int.TryParse(datapoint_list.VDI_6_4, out vdi_alt);
                                        int.TryParse(altList.VDI_6_4, out vdi_neu);
                                        datapoint_list.VDI_6_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_5, out vdi_alt);
                                        int.TryParse(altList.VDI_6_5, out vdi_neu);
                                        datapoint_list.VDI_6_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_6, out vdi_alt);
                                        int.TryParse(altList.VDI_6_6, out vdi_neu);
                                        datapoint_list.VDI_6_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_7, out vdi_alt);
                                        int.TryParse(altList.VDI_6_7, out vdi_neu);
                                        datapoint_list.VDI_6_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_8, out vdi_alt);
                                        int.TryParse(altList.VDI_6_8, out vdi_neu);
                                        datapoint_list.VDI_6_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_9, out vdi_alt);
                                        int.TryParse(altList.VDI_6_9, out vdi_neu);
                                        datapoint_list.VDI_6_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_10, out vdi_alt);
                                        int.TryParse(altList.VDI_6_10, out vdi_neu);
                                        datapoint_list.VDI_6_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_11, out vdi_alt);
                                        int.TryParse(altList.VDI_6_11, out vdi_neu);
                                        datapoint_list.VDI_6_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_12, out vdi_alt);
                                        int.TryParse(altList.VDI_6_12, out vdi_neu);
                                        datapoint_list.VDI_6_12 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_13, out vdi_alt);
                                        int.TryParse(altList.VDI_6_13, out vdi_neu);
                                        datapoint_list.VDI_6_13 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_7_1 to VDI_7_4 are the first part of the seventh
                                        // group; VDI_7_5 to VDI_7_35 follow near the end of this
                                        // case.
                                        int.TryParse(datapoint_list.VDI_7_1, out vdi_alt);
                                        int.TryParse(altList.VDI_7_1, out vdi_neu);
                                        datapoint_list.VDI_7_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_2, out vdi_alt);
                                        int.TryParse(altList.VDI_7_2, out vdi_neu);
                                        datapoint_list.VDI_7_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_3, out vdi_alt);
                                        int.TryParse(altList.VDI_7_3, out vdi_neu);
                                        datapoint_list.VDI_7_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_4, out vdi_alt);
                                        int.TryParse(altList.VDI_7_4, out vdi_neu);
                                        datapoint_list.VDI_7_4 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_8_1 to VDI_8_4 make up the eighth group. Example: an
                                        // entry with VDI_8_2 "1" named by each of three datapoints
                                        // leaves the row at "3".
                                        int.TryParse(datapoint_list.VDI_8_1, out vdi_alt);
                                        int.TryParse(altList.VDI_8_1, out vdi_neu);
                                        datapoint_list.VDI_8_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_2, out vdi_alt);
                                        int.TryParse(altList.VDI_8_2, out vdi_neu);
                                        datapoint_list.VDI_8_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_3, out vdi_alt);
                                        int.TryParse(altList.VDI_8_3, out vdi_neu);
                                        datapoint_list.VDI_8_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_4, out vdi_alt);
                                        int.TryParse(altList.VDI_8_4, out vdi_neu);
                                        datapoint_list.VDI_8_4 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_6 to VDI_1_11 extend the first group. Unlike
                                        // VDI_1_1 to VDI_1_5, no communication counter writes
                                        // them, so their values come only from matched entries.
                                        // Example: an entry VDI_1_6 of "2" on the first match
                                        // turns the unset field into "2".
                                        int.TryParse(datapoint_list.VDI_1_6, out vdi_alt);
                                        int.TryParse(altList.VDI_1_6, out vdi_neu);
                                        datapoint_list.VDI_1_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_7, out vdi_alt);
                                        int.TryParse(altList.VDI_1_7, out vdi_neu);
                                        datapoint_list.VDI_1_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_8, out vdi_alt);
                                        int.TryParse(altList.VDI_1_8, out vdi_neu);
                                        datapoint_list.VDI_1_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_9, out vdi_alt);
                                        int.TryParse(altList.VDI_1_9, out vdi_neu);
                                        datapoint_list.VDI_1_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_10, out vdi_alt);
                                        int.TryParse(altList.VDI_1_10, out vdi_neu);
                                        datapoint_list.VDI_1_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_11, out vdi_alt);
                                        int.TryParse(altList.VDI_1_11, out vdi_neu);
                                        datapoint_list.VDI_1_11 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_3_7 to VDI_3_12 extend the third group in the same
                                        // way. A field left out of one case but kept in the others
                                        // would count for some sources only.
                                        int.TryParse(datapoint_list.VDI_3_7, out vdi_alt);
                                        int.TryParse(altList.VDI_3_7, out vdi_neu);
                                        datapoint_list.VDI_3_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_8, out vdi_alt);
                                        int.TryParse(altList.VDI_3_8, out vdi_neu);
                                        datapoint_list.VDI_3_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_9, out vdi_alt);
                                        int.TryParse(altList.VDI_3_9, out vdi_neu);
                                        datapoint_list.VDI_3_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_10, out vdi_alt);
                                        int.TryParse(altList.VDI_3_10, out vdi_neu);
                                        datapoint_list.VDI_3_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_11, out vdi_alt);
                                        int.TryParse(altList.VDI_3_11, out vdi_neu);
                                        datapoint_list.VDI_3_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_12, out vdi_alt);
                                        int.TryParse(altList.VDI_3_12, out vdi_neu);
                                        datapoint_list.VDI_3_12 = (vdi_alt + vdi_neu).ToString();


                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_6_14 to VDI_6_18 finish the sixth group; like the
                                        // other extensions, they are fed only by entry values.
                                        int.TryParse(datapoint_list.VDI_6_14, out vdi_alt);
                                        int.TryParse(altList.VDI_6_14, out vdi_neu);
                                        datapoint_list.VDI_6_14 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_15, out vdi_alt);
                                        int.TryParse(altList.VDI_6_15, out vdi_neu);
                                        datapoint_list.VDI_6_15 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_16, out vdi_alt);
                                        int.TryParse(altList.VDI_6_16, out vdi_neu);
                                        datapoint_list.VDI_6_16 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_17, out vdi_alt);
                                        int.TryParse(altList.VDI_6_17, out vdi_neu);
                                        datapoint_list.VDI_6_17 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_18, out vdi_alt);
                                        int.TryParse(altList.VDI_6_18, out vdi_neu);
                                        datapoint_list.VDI_6_18 = (vdi_alt + vdi_neu).ToString();


                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // The long run VDI_7_5 to VDI_7_35 completes the seventh
                                        // group and is summed field by field like the rest.
                                        // Example: row VDI_7_20 "1" plus entry "1" gives "2".
                                        int.TryParse(datapoint_list.VDI_7_5, out vdi_alt);
                                        int.TryParse(altList.VDI_7_5, out vdi_neu);
                                        datapoint_list.VDI_7_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_6, out vdi_alt);
                                        int.TryParse(altList.VDI_7_6, out vdi_neu);
                                        datapoint_list.VDI_7_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_7, out vdi_alt);
                                        int.TryParse(altList.VDI_7_7, out vdi_neu);
                                        datapoint_list.VDI_7_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_8, out vdi_alt);
                                        int.TryParse(altList.VDI_7_8, out vdi_neu);
                                        datapoint_list.VDI_7_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_9, out vdi_alt);
                                        int.TryParse(altList.VDI_7_9, out vdi_neu);
                                        datapoint_list.VDI_7_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_10, out vdi_alt);
                                        int.TryParse(altList.VDI_7_10, out vdi_neu);
                                        datapoint_list.VDI_7_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_11, out vdi_alt);
                                        int.TryParse(altList.VDI_7_11, out vdi_neu);
                                        datapoint_list.VDI_7_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_12, out vdi_alt);
                                        int.TryParse(altList.VDI_7_12, out vdi_neu);
                                        datapoint_list.VDI_7_12 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_13, out vdi_alt);
                                        int.TryParse(altList.VDI_7_13, out vdi_neu);
                                        datapoint_list.VDI_7_13 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_14, out vdi_alt);
                                        int.TryParse(altList.VDI_7_14, out vdi_neu);
                                        datapoint_list.VDI_7_14 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_15, out vdi_alt);
                                        int.TryParse(altList.VDI_7_15, out vdi_neu);
                                        datapoint_list.VDI_7_15 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_16, out vdi_alt);
                                        int.TryParse(altList.VDI_7_16, out vdi_neu);
                                        datapoint_list.VDI_7_16 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_17, out vdi_alt);
                                        int.TryParse(altList.VDI_7_17, out vdi_neu);
                                        datapoint_list.VDI_7_17 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_18, out vdi_alt);
                                        int.TryParse(altList.VDI_7_18, out vdi_neu);
                                        datapoint_list.VDI_7_18 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_19, out vdi_alt);
                                        int.TryParse(altList.VDI_7_19, out vdi_neu);
                                        datapoint_list.VDI_7_19 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_20, out vdi_alt);
                                        int.TryParse(altList.VDI_7_20, out vdi_neu);
                                        datapoint_list.VDI_7_20 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_21, out vdi_alt);
                                        int.TryParse(altList.VDI_7_21, out vdi_neu);
                                        datapoint_list.VDI_7_21 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_22, out vdi_alt);
                                        int.TryParse(altList.VDI_7_22, out vdi_neu);
                                        datapoint_list.VDI_7_22 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_23, out vdi_alt);
                                        int.TryParse(altList.VDI_7_23, out vdi_neu);
                                        datapoint_list.VDI_7_23 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_24, out vdi_alt);
                                        int.TryParse(altList.VDI_7_24, out vdi_neu);
                                        datapoint_list.VDI_7_24 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_25, out vdi_alt);
                                        int.TryParse(altList.VDI_7_25, out vdi_neu);
                                        datapoint_list.VDI_7_25 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_26, out vdi_alt);
                                        int.TryParse(altList.VDI_7_26, out vdi_neu);
                                        datapoint_list.VDI_7_26 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_27, out vdi_alt);
                                        int.TryParse(altList.VDI_7_27, out vdi_neu);
                                        datapoint_list.VDI_7_27 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_28, out vdi_alt);
                                        int.TryParse(altList.VDI_7_28, out vdi_neu);
                                        datapoint_list.VDI_7_28 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_29, out vdi_alt);
                                        int.TryParse(altList.VDI_7_29, out vdi_neu);
                                        datapoint_list.VDI_7_29 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_30, out vdi_alt);
                                        int.TryParse(altList.VDI_7_30, out vdi_neu);
                                        datapoint_list.VDI_7_30 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_31, out vdi_alt);
                                        int.TryParse(altList.VDI_7_31, out vdi_neu);
                                        datapoint_list.VDI_7_31 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_32, out vdi_alt);
                                        int.TryParse(altList.VDI_7_32, out vdi_neu);
                                        datapoint_list.VDI_7_32 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_33, out vdi_alt);
                                        int.TryParse(altList.VDI_7_33, out vdi_neu);
                                        datapoint_list.VDI_7_33 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_34, out vdi_alt);
                                        int.TryParse(altList.VDI_7_34, out vdi_neu);
                                        datapoint_list.VDI_7_34 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_35, out vdi_alt);
                                        int.TryParse(altList.VDI_7_35, out vdi_neu);
                                        datapoint_list.VDI_7_35 = (vdi_alt + vdi_neu).ToString();

                                        // After a successful match, VDI_Note is set to empty. Each
                                        // summed field now holds a decimal string, "0" where
                                        // neither side had a number.
                                        datapoint_list.VDI_Note = "";
                                    }
                                    else
                                    {
                                        // An unmatched Function_Name only marks the row; the
                                        // communication count from the same datapoint is kept.
                                        // Nothing in this method resets VDI_Warning, so one
                                        // unmatched datapoint leaves "!!" on the component row
                                        // even if every other datapoint matched. The summary rows
                                        // built later do not read VDI_Warning.
                                        datapoint_list.VDI_Warning = "!!";
                                    }
                                    break;
                                // The Server case repeats the Local case but searches
                                // G_Server_F_List_2005. The set of summed fields is the same, so a
                                // field added or removed in one case has to be changed in the
                                // other two and in the summary loop.
                                case "Server":

                                    // Lookup is by exact name, as in the Local case. Only the
                                    // first entry of a duplicated name is used. Its values are
                                    // added once per datapoint, so two datapoints naming the same
                                    // server entry add it twice.
                                    if (G_Server_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // From here on, vdi_alt is the row's running total and
                                        // vdi_neu is the server entry's value for the same field.
                                        F_List_2005 altList = G_Server_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).First();
                                        int vdi_alt;
                                        int vdi_neu;
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_1 here also combines with the hardware BO/MO
                                        // counter. Trace: one hardware MO gives "1", and a server
                                        // entry with VDI_1_1 "2" raises it to "3".
                                        int.TryParse(datapoint_list.VDI_1_1, out vdi_alt);
                                        int.TryParse(altList.VDI_1_1, out vdi_neu);
                                        datapoint_list.VDI_1_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_2, out vdi_alt);
                                        int.TryParse(altList.VDI_1_2, out vdi_neu);
                                        datapoint_list.VDI_1_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_3, out vdi_alt);
                                        int.TryParse(altList.VDI_1_3, out vdi_neu);
                                        datapoint_list.VDI_1_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_4, out vdi_alt);
                                        int.TryParse(altList.VDI_1_4, out vdi_neu);
                                        datapoint_list.VDI_1_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_5, out vdi_alt);
                                        int.TryParse(altList.VDI_1_5, out vdi_neu);
                                        datapoint_list.VDI_1_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // The software counters share VDI_2_1 to VDI_2_5 with
                                        // these sums, so the row value is counters plus entry
                                        // values together.
                                        int.TryParse(datapoint_list.VDI_2_1, out vdi_alt);
                                        int.TryParse(altList.VDI_2_1, out vdi_neu);
                                        datapoint_list.VDI_2_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_2, out vdi_alt);
                                        int.TryParse(altList.VDI_2_2, out vdi_neu);
                                        datapoint_list.VDI_2_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // Example: VDI_2_3 "2" from two software BI datapoints
                                        // plus a server entry value "1" gives "3".
                                        int.TryParse(datapoint_list.VDI_2_3, out vdi_alt);
                                        int.TryParse(altList.VDI_2_3, out vdi_neu);
                                        datapoint_list.VDI_2_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_4, out vdi_alt);
                                        int.TryParse(altList.VDI_2_4, out vdi_neu);
                                        datapoint_list.VDI_2_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_5, out vdi_alt);
                                        int.TryParse(altList.VDI_2_5, out vdi_neu);
                                        datapoint_list.VDI_2_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_3_1 to VDI_3_6 receive only entry values. Example:
                                        // row "1" from an earlier datapoint's entry plus a server
                                        // entry value "3" gives "4".
                                        int.TryParse(datapoint_list.VDI_3_1, out vdi_alt);
                                        int.TryParse(altList.VDI_3_1, out vdi_neu);
                                        datapoint_list.VDI_3_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_2, out vdi_alt);
                                        int.TryParse(altList.VDI_3_2, out vdi_neu);
                                        datapoint_list.VDI_3_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_3, out vdi_alt);
                                        int.TryParse(altList.VDI_3_3, out vdi_neu);
                                        datapoint_list.VDI_3_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_4, out vdi_alt);
                                        int.TryParse(altList.VDI_3_4, out vdi_neu);
                                        datapoint_list.VDI_3_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_5, out vdi_alt);
                                        int.TryParse(altList.VDI_3_5, out vdi_neu);
                                        datapoint_list.VDI_3_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_6, out vdi_alt);
                                        int.TryParse(altList.VDI_3_6, out vdi_neu);
                                        datapoint_list.VDI_3_6 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_4 fields for server entries. An empty entry field
                                        // reads as 0, so the row keeps its total, written back as
                                        // a decimal string.
                                        int.TryParse(datapoint_list.VDI_4_1, out vdi_alt);
                                        int.TryParse(altList.VDI_4_1, out vdi_neu);
                                        datapoint_list.VDI_4_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_2, out vdi_alt);
                                        int.TryParse(altList.VDI_4_2, out vdi_neu);
                                        datapoint_list.VDI_4_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_3, out vdi_alt);
                                        int.TryParse(altList.VDI_4_3, out vdi_neu);
                                        datapoint_list.VDI_4_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_4, out vdi_alt);
                                        int.TryParse(altList.VDI_4_4, out vdi_neu);
                                        datapoint_list.VDI_4_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_5, out vdi_alt);
                                        int.TryParse(altList.VDI_4_5, out vdi_neu);
                                        datapoint_list.VDI_4_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_5_1 to VDI_5_8 for server entries. Example: an entry
                                        // VDI_5_8 of "1" named by four datapoints gives "4".
                                        int.TryParse(datapoint_list.VDI_5_1, out vdi_alt);
                                        int.TryParse(altList.VDI_5_1, out vdi_neu);
                                        datapoint_list.VDI_5_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_2, out vdi_alt);
                                        int.TryParse(altList.VDI_5_2, out vdi_neu);
                                        datapoint_list.VDI_5_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_3, out vdi_alt);
                                        int.TryParse(altList.VDI_5_3, out vdi_neu);
                                        datapoint_list.VDI_5_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_4, out vdi_alt);
                                        int.TryParse(altList.VDI_5_4, out vdi_neu);
                                        datapoint_list.VDI_5_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_5, out vdi_alt);
                                        int.TryParse(altList.VDI_5_5, out vdi_neu);
                                        datapoint_list.VDI_5_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_6, out vdi_alt);
                                        int.TryParse(altList.VDI_5_6, out vdi_neu);
                                        datapoint_list.VDI_5_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_7, out vdi_alt);
                                        int.TryParse(altList.VDI_5_7, out vdi_neu);
                                        datapoint_list.VDI_5_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_8, out vdi_alt);
                                        int.TryParse(altList.VDI_5_8, out vdi_neu);
                                        datapoint_list.VDI_5_8 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // The sixth group starts here for server entries. The
                                        // per-field steps are independent, so their order inside
                                        // the case does not matter.
                                        int.TryParse(datapoint_list.VDI_6_1, out vdi_alt);
                                        int.TryParse(altList.VDI_6_1, out vdi_neu);
                                        datapoint_list.VDI_6_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_2, out vdi_alt);
                                        int.TryParse(altList.VDI_6_2, out vdi_neu);
                                        datapoint_list.VDI_6_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_3, out vdi_alt);
                                        int.TryParse(altList.VDI_6_3, out vdi_neu);
                                        datapoint_list.VDI_6_3 = (vdi_alt + vdi_neu).ToString();
                                        // As in the Local case, this pair has no reset before it.
                                        // The two TryParse calls replace both variables, so
                                        // nothing carries over from VDI_6_3.
                                        int.TryParse(datapoint_list.VDI_6_4, out vdi_alt);
                                        int.TryParse(altList.VDI_6_4, out vdi_neu);
                                        datapoint_list.VDI_6_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_5, out vdi_alt);
                                        int.TryParse(altList.VDI_6_5, out vdi_neu);
                                        datapoint_list.VDI_6_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_6, out vdi_alt);
                                        int.TryParse(altList.VDI_6_6, out vdi_neu);
                                        datapoint_list.VDI_6_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_7, out vdi_alt);
                                        int.TryParse(altList.VDI_6_7, out vdi_neu);
                                        datapoint_list.VDI_6_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_8, out vdi_alt);
                                        int.TryParse(altList.VDI_6_8, out vdi_neu);
                                        datapoint_list.VDI_6_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_9, out vdi_alt);
                                        int.TryParse(altList.VDI_6_9, out vdi_neu);
                                        datapoint_list.VDI_6_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_10, out vdi_alt);
                                        int.TryParse(altList.VDI_6_10, out vdi_neu);
                                        datapoint_list.VDI_6_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_11, out vdi_alt);
                                        int.TryParse(altList.VDI_6_11, out vdi_neu);
                                        datapoint_list.VDI_6_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_12, out vdi_alt);
                                        int.TryParse(altList.VDI_6_12, out vdi_neu);
                                        datapoint_list.VDI_6_12 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_13, out vdi_alt);
                                        int.TryParse(altList.VDI_6_13, out vdi_neu);
                                        datapoint_list.VDI_6_13 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_7_1 to VDI_7_4 for server entries.
                                        int.TryParse(datapoint_list.VDI_7_1, out vdi_alt);
                                        int.TryParse(altList.VDI_7_1, out vdi_neu);
                                        datapoint_list.VDI_7_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_2, out vdi_alt);
                                        int.TryParse(altList.VDI_7_2, out vdi_neu);
                                        datapoint_list.VDI_7_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_3, out vdi_alt);
                                        int.TryParse(altList.VDI_7_3, out vdi_neu);
                                        datapoint_list.VDI_7_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_4, out vdi_alt);
                                        int.TryParse(altList.VDI_7_4, out vdi_neu);
                                        datapoint_list.VDI_7_4 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_8_1 to VDI_8_4 for server entries; no counter
                                        // touches these fields.
                                        int.TryParse(datapoint_list.VDI_8_1, out vdi_alt);
                                        int.TryParse(altList.VDI_8_1, out vdi_neu);
                                        datapoint_list.VDI_8_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_2, out vdi_alt);
                                        int.TryParse(altList.VDI_8_2, out vdi_neu);
                                        datapoint_list.VDI_8_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_3, out vdi_alt);
                                        int.TryParse(altList.VDI_8_3, out vdi_neu);
                                        datapoint_list.VDI_8_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_4, out vdi_alt);
                                        int.TryParse(altList.VDI_8_4, out vdi_neu);
                                        datapoint_list.VDI_8_4 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_6 to VDI_1_11 have no counter contribution. For a
                                        // component whose datapoints all name server entries,
                                        // these fields equal the sum of those entries' values.
                                        int.TryParse(datapoint_list.VDI_1_6, out vdi_alt);
                                        int.TryParse(altList.VDI_1_6, out vdi_neu);
                                        datapoint_list.VDI_1_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_7, out vdi_alt);
                                        int.TryParse(altList.VDI_1_7, out vdi_neu);
                                        datapoint_list.VDI_1_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_8, out vdi_alt);
                                        int.TryParse(altList.VDI_1_8, out vdi_neu);
                                        datapoint_list.VDI_1_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_9, out vdi_alt);
                                        int.TryParse(altList.VDI_1_9, out vdi_neu);
                                        datapoint_list.VDI_1_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_10, out vdi_alt);
                                        int.TryParse(altList.VDI_1_10, out vdi_neu);
                                        datapoint_list.VDI_1_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_11, out vdi_alt);
                                        int.TryParse(altList.VDI_1_11, out vdi_neu);
                                        datapoint_list.VDI_1_11 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_3_7 to VDI_3_12 for server entries, summed the same
                                        // way.
                                        int.TryParse(datapoint_list.VDI_3_7, out vdi_alt);
                                        int.TryParse(altList.VDI_3_7, out vdi_neu);
                                        datapoint_list.VDI_3_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_8, out vdi_alt);
                                        int.TryParse(altList.VDI_3_8, out vdi_neu);
                                        datapoint_list.VDI_3_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_9, out vdi_alt);
                                        int.TryParse(altList.VDI_3_9, out vdi_neu);
                                        datapoint_list.VDI_3_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_10, out vdi_alt);
                                        int.TryParse(altList.VDI_3_10, out vdi_neu);
                                        datapoint_list.VDI_3_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_11, out vdi_alt);
                                        int.TryParse(altList.VDI_3_11, out vdi_neu);
                                        datapoint_list.VDI_3_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_12, out vdi_alt);
                                        int.TryParse(altList.VDI_3_12, out vdi_neu);
                                        datapoint_list.VDI_3_12 = (vdi_alt + vdi_neu).ToString();


                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_6_14 to VDI_6_18 for server entries.
                                        int.TryParse(datapoint_list.VDI_6_14, out vdi_alt);
                                        int.TryParse(altList.VDI_6_14, out vdi_neu);
                                        datapoint_list.VDI_6_14 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_15, out vdi_alt);
                                        int.TryParse(altList.VDI_6_15, out vdi_neu);
                                        datapoint_list.VDI_6_15 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_16, out vdi_alt);
                                        int.TryParse(altList.VDI_6_16, out vdi_neu);
                                        datapoint_list.VDI_6_16 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_17, out vdi_alt);
                                        int.TryParse(altList.VDI_6_17, out vdi_neu);
                                        datapoint_list.VDI_6_17 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_18, out vdi_alt);
                                        int.TryParse(altList.VDI_6_18, out vdi_neu);
                                        datapoint_list.VDI_6_18 = (vdi_alt + vdi_neu).ToString();


                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_7_5 to VDI_7_35 for server entries. Example: entry
                                        // values "1" in VDI_7_5 from two datapoints give "2".
                                        int.TryParse(datapoint_list.VDI_7_5, out vdi_alt);
                                        int.TryParse(altList.VDI_7_5, out vdi_neu);
                                        datapoint_list.VDI_7_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_6, out vdi_alt);
                                        int.TryParse(altList.VDI_7_6, out vdi_neu);
                                        datapoint_list.VDI_7_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_7, out vdi_alt);
                                        int.TryParse(altList.VDI_7_7, out vdi_neu);
                                        datapoint_list.VDI_7_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_8, out vdi_alt);
                                        int.TryParse(altList.VDI_7_8, out vdi_neu);
                                        datapoint_list.VDI_7_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_9, out vdi_alt);
                                        int.TryParse(altList.VDI_7_9, out vdi_neu);
                                        datapoint_list.VDI_7_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_10, out vdi_alt);
                                        int.TryParse(altList.VDI_7_10, out vdi_neu);
                                        datapoint_list.VDI_7_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_11, out vdi_alt);
                                        int.TryParse(altList.VDI_7_11, out vdi_neu);
                                        datapoint_list.VDI_7_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_12, out vdi_alt);
                                        int.TryParse(altList.VDI_7_12, out vdi_neu);
                                        datapoint_list.VDI_7_12 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_13, out vdi_alt);
                                        int.TryParse(altList.VDI_7_13, out vdi_neu);
                                        datapoint_list.VDI_7_13 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_14, out vdi_alt);
                                        int.TryParse(altList.VDI_7_14, out vdi_neu);
                                        datapoint_list.VDI_7_14 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_15, out vdi_alt);
                                        int.TryParse(altList.VDI_7_15, out vdi_neu);
                                        datapoint_list.VDI_7_15 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_16, out vdi_alt);
                                        int.TryParse(altList.VDI_7_16, out vdi_neu);
                                        datapoint_list.VDI_7_16 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_17, out vdi_alt);
                                        int.TryParse(altList.VDI_7_17, out vdi_neu);
                                        datapoint_list.VDI_7_17 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_18, out vdi_alt);
                                        int.TryParse(altList.VDI_7_18, out vdi_neu);
                                        datapoint_list.VDI_7_18 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_19, out vdi_alt);
                                        int.TryParse(altList.VDI_7_19, out vdi_neu);
                                        datapoint_list.VDI_7_19 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_20, out vdi_alt);
                                        int.TryParse(altList.VDI_7_20, out vdi_neu);
                                        datapoint_list.VDI_7_20 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_21, out vdi_alt);
                                        int.TryParse(altList.VDI_7_21, out vdi_neu);
                                        datapoint_list.VDI_7_21 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_22, out vdi_alt);
                                        int.TryParse(altList.VDI_7_22, out vdi_neu);
                                        datapoint_list.VDI_7_22 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_23, out vdi_alt);
                                        int.TryParse(altList.VDI_7_23, out vdi_neu);
                                        datapoint_list.VDI_7_23 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_24, out vdi_alt);
                                        int.TryParse(altList.VDI_7_24, out vdi_neu);
                                        datapoint_list.VDI_7_24 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_25, out vdi_alt);
                                        int.TryParse(altList.VDI_7_25, out vdi_neu);
                                        datapoint_list.VDI_7_25 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_26, out vdi_alt);
                                        int.TryParse(altList.VDI_7_26, out vdi_neu);
                                        datapoint_list.VDI_7_26 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_27, out vdi_alt);
                                        int.TryParse(altList.VDI_7_27, out vdi_neu);
                                        datapoint_list.VDI_7_27 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_28, out vdi_alt);
                                        int.TryParse(altList.VDI_7_28, out vdi_neu);
                                        datapoint_list.VDI_7_28 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_29, out vdi_alt);
                                        int.TryParse(altList.VDI_7_29, out vdi_neu);
                                        datapoint_list.VDI_7_29 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_30, out vdi_alt);
                                        int.TryParse(altList.VDI_7_30, out vdi_neu);
                                        datapoint_list.VDI_7_30 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_31, out vdi_alt);
                                        int.TryParse(altList.VDI_7_31, out vdi_neu);
                                        datapoint_list.VDI_7_31 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_32, out vdi_alt);
                                        int.TryParse(altList.VDI_7_32, out vdi_neu);
                                        datapoint_list.VDI_7_32 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_33, out vdi_alt);
                                        int.TryParse(altList.VDI_7_33, out vdi_neu);
                                        datapoint_list.VDI_7_33 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_34, out vdi_alt);
                                        int.TryParse(altList.VDI_7_34, out vdi_neu);
                                        datapoint_list.VDI_7_34 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_35, out vdi_alt);
                                        int.TryParse(altList.VDI_7_35, out vdi_neu);
                                        datapoint_list.VDI_7_35 = (vdi_alt + vdi_neu).ToString();

                                        // VDI_Note is cleared after a server match, as in the
                                        // Local case.
                                        datapoint_list.VDI_Note = "";
                                    }
                                    else
                                    {
                                        // A Function_Name missing from the server list marks the
                                        // row "!!". The same name might exist in the local or
                                        // project list, but only the list chosen by
                                        // Function_Source is searched.
                                        datapoint_list.VDI_Warning = "!!";
                                    }
                                    break;
                                // The Project case searches G_Project_F_List_2005 with the same
                                // field set as the other two cases.
                                case "Project":

                                    // With duplicate names the first entry wins. If the project
                                    // list has no entries at all, every datapoint with source
                                    // "Project" marks the row "!!".
                                    if (G_Project_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
                                    {
                                        // vdi_alt again reads the row's running total and vdi_neu
                                        // the project entry's value.
                                        F_List_2005 altList = G_Project_F_List_2005.Where(x => x.Name == _datapoint.Function_Name).First();
                                        int vdi_alt;
                                        int vdi_neu;
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // Sources mix freely within one row. A component with one
                                        // "Local" datapoint whose entry has VDI_1_1 "1", and one
                                        // "Project" datapoint whose entry has VDI_1_1 "2", ends
                                        // with VDI_1_1 "3" plus any hardware BO/MO counts. The row
                                        // does not record which source contributed what.
                                        int.TryParse(datapoint_list.VDI_1_1, out vdi_alt);
                                        int.TryParse(altList.VDI_1_1, out vdi_neu);
                                        datapoint_list.VDI_1_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_2, out vdi_alt);
                                        int.TryParse(altList.VDI_1_2, out vdi_neu);
                                        datapoint_list.VDI_1_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_3, out vdi_alt);
                                        int.TryParse(altList.VDI_1_3, out vdi_neu);
                                        datapoint_list.VDI_1_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_4, out vdi_alt);
                                        int.TryParse(altList.VDI_1_4, out vdi_neu);
                                        datapoint_list.VDI_1_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_5, out vdi_alt);
                                        int.TryParse(altList.VDI_1_5, out vdi_neu);
                                        datapoint_list.VDI_1_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_2_1 to VDI_2_5 for project entries, added on top of
                                        // the software counters.
                                        int.TryParse(datapoint_list.VDI_2_1, out vdi_alt);
                                        int.TryParse(altList.VDI_2_1, out vdi_neu);
                                        datapoint_list.VDI_2_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_2, out vdi_alt);
                                        int.TryParse(altList.VDI_2_2, out vdi_neu);
                                        datapoint_list.VDI_2_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_3, out vdi_alt);
                                        int.TryParse(altList.VDI_2_3, out vdi_neu);
                                        datapoint_list.VDI_2_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_4, out vdi_alt);
                                        int.TryParse(altList.VDI_2_4, out vdi_neu);
                                        datapoint_list.VDI_2_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_2_5, out vdi_alt);
                                        int.TryParse(altList.VDI_2_5, out vdi_neu);
                                        datapoint_list.VDI_2_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_3_1 to VDI_3_6 for project entries. Example: row "0"
                                        // plus entry "5" gives "5".
                                        int.TryParse(datapoint_list.VDI_3_1, out vdi_alt);
                                        int.TryParse(altList.VDI_3_1, out vdi_neu);
                                        datapoint_list.VDI_3_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_2, out vdi_alt);
                                        int.TryParse(altList.VDI_3_2, out vdi_neu);
                                        datapoint_list.VDI_3_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_3, out vdi_alt);
                                        int.TryParse(altList.VDI_3_3, out vdi_neu);
                                        datapoint_list.VDI_3_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_4, out vdi_alt);
                                        int.TryParse(altList.VDI_3_4, out vdi_neu);
                                        datapoint_list.VDI_3_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_5, out vdi_alt);
                                        int.TryParse(altList.VDI_3_5, out vdi_neu);
                                        datapoint_list.VDI_3_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_6, out vdi_alt);
                                        int.TryParse(altList.VDI_3_6, out vdi_neu);
                                        datapoint_list.VDI_3_6 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_4_1 to VDI_4_5 for project entries.
                                        int.TryParse(datapoint_list.VDI_4_1, out vdi_alt);
                                        int.TryParse(altList.VDI_4_1, out vdi_neu);
                                        datapoint_list.VDI_4_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_2, out vdi_alt);
                                        int.TryParse(altList.VDI_4_2, out vdi_neu);
                                        datapoint_list.VDI_4_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_3, out vdi_alt);
                                        int.TryParse(altList.VDI_4_3, out vdi_neu);
                                        datapoint_list.VDI_4_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_4, out vdi_alt);
                                        int.TryParse(altList.VDI_4_4, out vdi_neu);
                                        datapoint_list.VDI_4_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_4_5, out vdi_alt);
                                        int.TryParse(altList.VDI_4_5, out vdi_neu);
                                        datapoint_list.VDI_4_5 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_5_1 to VDI_5_8 for project entries; a text value in
                                        // the entry counts as 0.
                                        int.TryParse(datapoint_list.VDI_5_1, out vdi_alt);
                                        int.TryParse(altList.VDI_5_1, out vdi_neu);
                                        datapoint_list.VDI_5_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_2, out vdi_alt);
                                        int.TryParse(altList.VDI_5_2, out vdi_neu);
                                        datapoint_list.VDI_5_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_3, out vdi_alt);
                                        int.TryParse(altList.VDI_5_3, out vdi_neu);
                                        datapoint_list.VDI_5_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_4, out vdi_alt);
                                        int.TryParse(altList.VDI_5_4, out vdi_neu);
                                        datapoint_list.VDI_5_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_5, out vdi_alt);
                                        int.TryParse(altList.VDI_5_5, out vdi_neu);
                                        datapoint_list.VDI_5_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_6, out vdi_alt);
                                        int.TryParse(altList.VDI_5_6, out vdi_neu);
                                        datapoint_list.VDI_5_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_7, out vdi_alt);
                                        int.TryParse(altList.VDI_5_7, out vdi_neu);
                                        datapoint_list.VDI_5_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_5_8, out vdi_alt);
                                        int.TryParse(altList.VDI_5_8, out vdi_neu);
                                        datapoint_list.VDI_5_8 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // The sixth group starts for project entries.
                                        int.TryParse(datapoint_list.VDI_6_1, out vdi_alt);
                                        int.TryParse(altList.VDI_6_1, out vdi_neu);
                                        datapoint_list.VDI_6_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_2, out vdi_alt);
                                        int.TryParse(altList.VDI_6_2, out vdi_neu);
                                        datapoint_list.VDI_6_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_3, out vdi_alt);
                                        int.TryParse(altList.VDI_6_3, out vdi_neu);
                                        datapoint_list.VDI_6_3 = (vdi_alt + vdi_neu).ToString();
                                        // No reset comes before this pair; TryParse overwrites
                                        // both variables, so the VDI_6_3 values do not reach
                                        // VDI_6_4.
                                        int.TryParse(datapoint_list.VDI_6_4, out vdi_alt);
                                        int.TryParse(altList.VDI_6_4, out vdi_neu);
                                        datapoint_list.VDI_6_4 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_5, out vdi_alt);
                                        int.TryParse(altList.VDI_6_5, out vdi_neu);
                                        datapoint_list.VDI_6_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_6, out vdi_alt);
                                        int.TryParse(altList.VDI_6_6, out vdi_neu);
                                        datapoint_list.VDI_6_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_7, out vdi_alt);
                                        int.TryParse(altList.VDI_6_7, out vdi_neu);
                                        datapoint_list.VDI_6_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_8, out vdi_alt);
                                        int.TryParse(altList.VDI_6_8, out vdi_neu);
                                        datapoint_list.VDI_6_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_9, out vdi_alt);
                                        int.TryParse(altList.VDI_6_9, out vdi_neu);
                                        datapoint_list.VDI_6_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_10, out vdi_alt);
                                        int.TryParse(altList.VDI_6_10, out vdi_neu);
                                        datapoint_list.VDI_6_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_11, out vdi_alt);
                                        int.TryParse(altList.VDI_6_11, out vdi_neu);
                                        datapoint_list.VDI_6_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_12, out vdi_alt);
                                        int.TryParse(altList.VDI_6_12, out vdi_neu);
                                        datapoint_list.VDI_6_12 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_13, out vdi_alt);
                                        int.TryParse(altList.VDI_6_13, out vdi_neu);
                                        datapoint_list.VDI_6_13 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_7_1 to VDI_7_4 for project entries.
                                        int.TryParse(datapoint_list.VDI_7_1, out vdi_alt);
                                        int.TryParse(altList.VDI_7_1, out vdi_neu);
                                        datapoint_list.VDI_7_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_2, out vdi_alt);
                                        int.TryParse(altList.VDI_7_2, out vdi_neu);
                                        datapoint_list.VDI_7_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_3, out vdi_alt);
                                        int.TryParse(altList.VDI_7_3, out vdi_neu);
                                        datapoint_list.VDI_7_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_4, out vdi_alt);
                                        int.TryParse(altList.VDI_7_4, out vdi_neu);
                                        datapoint_list.VDI_7_4 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_8_1 to VDI_8_4 for project entries.
                                        int.TryParse(datapoint_list.VDI_8_1, out vdi_alt);
                                        int.TryParse(altList.VDI_8_1, out vdi_neu);
                                        datapoint_list.VDI_8_1 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_2, out vdi_alt);
                                        int.TryParse(altList.VDI_8_2, out vdi_neu);
                                        datapoint_list.VDI_8_2 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_3, out vdi_alt);
                                        int.TryParse(altList.VDI_8_3, out vdi_neu);
                                        datapoint_list.VDI_8_3 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_8_4, out vdi_alt);
                                        int.TryParse(altList.VDI_8_4, out vdi_neu);
                                        datapoint_list.VDI_8_4 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_1_6 to VDI_1_11 for project entries; only entry
                                        // values feed them.
                                        int.TryParse(datapoint_list.VDI_1_6, out vdi_alt);
                                        int.TryParse(altList.VDI_1_6, out vdi_neu);
                                        datapoint_list.VDI_1_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_7, out vdi_alt);
                                        int.TryParse(altList.VDI_1_7, out vdi_neu);
                                        datapoint_list.VDI_1_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_8, out vdi_alt);
                                        int.TryParse(altList.VDI_1_8, out vdi_neu);
                                        datapoint_list.VDI_1_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_9, out vdi_alt);
                                        int.TryParse(altList.VDI_1_9, out vdi_neu);
                                        datapoint_list.VDI_1_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_10, out vdi_alt);
                                        int.TryParse(altList.VDI_1_10, out vdi_neu);
                                        datapoint_list.VDI_1_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_1_11, out vdi_alt);
                                        int.TryParse(altList.VDI_1_11, out vdi_neu);
                                        datapoint_list.VDI_1_11 = (vdi_alt + vdi_neu).ToString();

                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_3_7 to VDI_3_12 for project entries.
                                        int.TryParse(datapoint_list.VDI_3_7, out vdi_alt);
                                        int.TryParse(altList.VDI_3_7, out vdi_neu);
                                        datapoint_list.VDI_3_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_8, out vdi_alt);
                                        int.TryParse(altList.VDI_3_8, out vdi_neu);
                                        datapoint_list.VDI_3_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_9, out vdi_alt);
                                        int.TryParse(altList.VDI_3_9, out vdi_neu);
                                        datapoint_list.VDI_3_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_10, out vdi_alt);
                                        int.TryParse(altList.VDI_3_10, out vdi_neu);
                                        datapoint_list.VDI_3_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_11, out vdi_alt);
                                        int.TryParse(altList.VDI_3_11, out vdi_neu);
                                        datapoint_list.VDI_3_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_3_12, out vdi_alt);
                                        int.TryParse(altList.VDI_3_12, out vdi_neu);
                                        datapoint_list.VDI_3_12 = (vdi_alt + vdi_neu).ToString();


                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_6_14 to VDI_6_18 for project entries.
                                        int.TryParse(datapoint_list.VDI_6_14, out vdi_alt);
                                        int.TryParse(altList.VDI_6_14, out vdi_neu);
                                        datapoint_list.VDI_6_14 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_15, out vdi_alt);
                                        int.TryParse(altList.VDI_6_15, out vdi_neu);
                                        datapoint_list.VDI_6_15 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_16, out vdi_alt);
                                        int.TryParse(altList.VDI_6_16, out vdi_neu);
                                        datapoint_list.VDI_6_16 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_17, out vdi_alt);
                                        int.TryParse(altList.VDI_6_17, out vdi_neu);
                                        datapoint_list.VDI_6_17 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_6_18, out vdi_alt);
                                        int.TryParse(altList.VDI_6_18, out vdi_neu);
                                        datapoint_list.VDI_6_18 = (vdi_alt + vdi_neu).ToString();


                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        // VDI_7_5 to VDI_7_35 for project entries, the last fields
                                        // of this case.
                                        int.TryParse(datapoint_list.VDI_7_5, out vdi_alt);
                                        int.TryParse(altList.VDI_7_5, out vdi_neu);
                                        datapoint_list.VDI_7_5 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_6, out vdi_alt);
                                        int.TryParse(altList.VDI_7_6, out vdi_neu);
                                        datapoint_list.VDI_7_6 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_7, out vdi_alt);
                                        int.TryParse(altList.VDI_7_7, out vdi_neu);
                                        datapoint_list.VDI_7_7 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_8, out vdi_alt);
                                        int.TryParse(altList.VDI_7_8, out vdi_neu);
                                        datapoint_list.VDI_7_8 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_9, out vdi_alt);
                                        int.TryParse(altList.VDI_7_9, out vdi_neu);
                                        datapoint_list.VDI_7_9 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_10, out vdi_alt);
                                        int.TryParse(altList.VDI_7_10, out vdi_neu);
                                        datapoint_list.VDI_7_10 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_11, out vdi_alt);
                                        int.TryParse(altList.VDI_7_11, out vdi_neu);
                                        datapoint_list.VDI_7_11 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_12, out vdi_alt);
                                        int.TryParse(altList.VDI_7_12, out vdi_neu);
                                        datapoint_list.VDI_7_12 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_13, out vdi_alt);
                                        int.TryParse(altList.VDI_7_13, out vdi_neu);
                                        datapoint_list.VDI_7_13 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_14, out vdi_alt);
                                        int.TryParse(altList.VDI_7_14, out vdi_neu);
                                        datapoint_list.VDI_7_14 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_15, out vdi_alt);
                                        int.TryParse(altList.VDI_7_15, out vdi_neu);
                                        datapoint_list.VDI_7_15 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_16, out vdi_alt);
                                        int.TryParse(altList.VDI_7_16, out vdi_neu);
                                        datapoint_list.VDI_7_16 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_17, out vdi_alt);
                                        int.TryParse(altList.VDI_7_17, out vdi_neu);
                                        datapoint_list.VDI_7_17 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_18, out vdi_alt);
                                        int.TryParse(altList.VDI_7_18, out vdi_neu);
                                        datapoint_list.VDI_7_18 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_19, out vdi_alt);
                                        int.TryParse(altList.VDI_7_19, out vdi_neu);
                                        datapoint_list.VDI_7_19 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_20, out vdi_alt);
                                        int.TryParse(altList.VDI_7_20, out vdi_neu);
                                        datapoint_list.VDI_7_20 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_21, out vdi_alt);
                                        int.TryParse(altList.VDI_7_21, out vdi_neu);
                                        datapoint_list.VDI_7_21 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_22, out vdi_alt);
                                        int.TryParse(altList.VDI_7_22, out vdi_neu);
                                        datapoint_list.VDI_7_22 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_23, out vdi_alt);
                                        int.TryParse(altList.VDI_7_23, out vdi_neu);
                                        datapoint_list.VDI_7_23 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_24, out vdi_alt);
                                        int.TryParse(altList.VDI_7_24, out vdi_neu);
                                        datapoint_list.VDI_7_24 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_25, out vdi_alt);
                                        int.TryParse(altList.VDI_7_25, out vdi_neu);
                                        datapoint_list.VDI_7_25 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_26, out vdi_alt);
                                        int.TryParse(altList.VDI_7_26, out vdi_neu);
                                        datapoint_list.VDI_7_26 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_27, out vdi_alt);
                                        int.TryParse(altList.VDI_7_27, out vdi_neu);
                                        datapoint_list.VDI_7_27 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_28, out vdi_alt);
                                        int.TryParse(altList.VDI_7_28, out vdi_neu);
                                        datapoint_list.VDI_7_28 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_29, out vdi_alt);
                                        int.TryParse(altList.VDI_7_29, out vdi_neu);
                                        datapoint_list.VDI_7_29 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_30, out vdi_alt);
                                        int.TryParse(altList.VDI_7_30, out vdi_neu);
                                        datapoint_list.VDI_7_30 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_31, out vdi_alt);
                                        int.TryParse(altList.VDI_7_31, out vdi_neu);
                                        datapoint_list.VDI_7_31 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_32, out vdi_alt);
                                        int.TryParse(altList.VDI_7_32, out vdi_neu);
                                        datapoint_list.VDI_7_32 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_33, out vdi_alt);
                                        int.TryParse(altList.VDI_7_33, out vdi_neu);
                                        datapoint_list.VDI_7_33 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_34, out vdi_alt);
                                        int.TryParse(altList.VDI_7_34, out vdi_neu);
                                        datapoint_list.VDI_7_34 = (vdi_alt + vdi_neu).ToString();
                                        vdi_alt = 0;
                                        vdi_neu = 0;
                                        int.TryParse(datapoint_list.VDI_7_35, out vdi_alt);
                                        int.TryParse(altList.VDI_7_35, out vdi_neu);
                                        datapoint_list.VDI_7_35 = (vdi_alt + vdi_neu).ToString();

                                        // VDI_Note is cleared after a project match.
                                        datapoint_list.VDI_Note = "";
                                    }
                                    else
                                    {
                                        // An unmatched name in the project list marks the row
                                        // "!!", the same as in the other two cases.
                                        datapoint_list.VDI_Warning = "!!";
                                    }

                                    break;
                                // Any other source, including "" and null, marks the row without
                                // searching any list. The communication count for that datapoint
                                // still stands.
                                default:
                                    datapoint_list.VDI_Warning = "!!";
                                    break;
                            }
                        }


                        // The row is added once per component, after all its datapoints have been
                        // processed. A component with no datapoints is still added, with its keys
                        // filled and its VDI fields left as the DatapointFL05 constructor set
                        // them; the summary step reads non-numeric values there as 0.
                        FL_Datapoints.Add(datapoint_list);
                    }

                }


                // genereate lsit with unique 2005 Blocks
                List<string> stringlist = new List<string>();
                // Distinct KEY_ASP values are collected in first-seen order, and that order
                // becomes the order of the returned rows. Contains uses ordinary string equality,
                // so "A1" and "a1" form two blocks, and a null KEY_ASP forms one block of its own.
                // Each check scans the list, so the cost grows with the number of rows times the
                // number of distinct values.
                foreach (DatapointFL05 dp in FL_Datapoints)
                {
                    if (stringlist.Contains(dp.keyValues.KEY_ASP) == false)
                    {
                        stringlist.Add(dp.keyValues.KEY_ASP);
                    }
                }

                // Für jeden 2005-Block jeden Function String addiren
                foreach (var asp in stringlist)
                {
                    // A fresh summary row is built for each block. Unlike the component rows, no
                    // KeyValues is assigned here, so the keyValues writes below rely on
                    // DatapointFL05 providing one itself.
                    DatapointFL05 datapoint_list = new DatapointFL05();
                    // INi Component Values
                    datapoint_list.DatapointID = "";
                    datapoint_list.ComponentID = "";
                    // ComponentID is empty because the row stands for a whole block of components.
                    // PageID takes the id of SelectedNode, which is the only use of that
                    // parameter, so a null SelectedNode throws here and ends the call through the
                    // catch.
                    datapoint_list.PageID = SelectedNode.ID.ToString();
                    datapoint_list.Type = "";
                    datapoint_list.Communication = "";
                    datapoint_list.Key = "";
                    datapoint_list.Counter = "";
                    datapoint_list.Signal = "";
                    datapoint_list.LVB = "";
                    datapoint_list.Function = "";
                    datapoint_list.FunctionShort = "";
                    datapoint_list.FunctionLong = "";
                    datapoint_list.Note = "";
                    datapoint_list.Comment = "";
                    datapoint_list.Function_Source = "";
                    datapoint_list.Function_Name = "";
                    datapoint_list.MakroID = "";
                    datapoint_list.Mark = "";

                    // Inis
                    datapoint_list.keyValues.KEY_ASP_NAME = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_ASP_NAME;
                    // Block-level keys are copied from the first intermediate row with this
                    // KEY_ASP, and each line repeats the First search. If the block's rows come
                    // from pages with different building, CPU or system keys, only the first row's
                    // values appear. First cannot fail here, because asp was taken from one of
                    // these rows.
                    datapoint_list.keyValues.KEY_ASP_DESCRIPTION = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_ASP_DESCRIPTION;
                    datapoint_list.keyValues.KEY_PROPERTY = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_PROPERTY;
                    datapoint_list.keyValues.KEY_BUILDING = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_BUILDING;
                    // Copying KEY_ASP from the first matching row simply yields asp itself.
                    datapoint_list.keyValues.KEY_ASP = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_ASP;
                    datapoint_list.keyValues.KEY_CPU = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_CPU;
                    datapoint_list.keyValues.KEY_INSTALLATION = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_INSTALLATION;
                    datapoint_list.keyValues.KEY_ASSEMBLY = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_ASSEMBLY;
                    datapoint_list.keyValues.KEY_SYSTEM_NAME = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_SYSTEM_NAME;
                    datapoint_list.keyValues.KEY_SYSTEM_DESCRIPTION = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_SYSTEM_DESCRIPTION;
                    datapoint_list.keyValues.KEY_SYSTEM = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_SYSTEM;
                    datapoint_list.keyValues.KEY_TYP = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_TYP;
                    // Ini Component Values
                    datapoint_list.keyValues.KEY_COMPONENT_SIGN = "";
                    // These component keys are emptied so that the keys built below describe the
                    // block, not any one of its components.
                    datapoint_list.keyValues.KEY_COMPONENT_COUNT = "";
                    datapoint_list.keyValues.KEY_COMPONENT_FUNCTION = "";
                    datapoint_list.keyValues.KEY_COMPONENT_ENGRAVED = "";
                    datapoint_list.keyValues.KEY_COMPONENT_INSTALLATION = "";
                    datapoint_list.keyValues.KEY_COMPONENT_TECHNICAL = "";
                    datapoint_list.keyValues.KEY_COMPONENT_SYMBOL = "";
                    datapoint_list.keyValues.KEY_COMPONENT_LEVEL = "";
                    datapoint_list.keyValues.KEY_COMPONENT_ROOM = "";
                    datapoint_list.keyValues.KEY_COMPONENT_SEGMENT = "";
                    datapoint_list.keyValues.KEY_COMPONENT_MARK = "";
                    // Ini Datapoint Values
                    datapoint_list.keyValues.KEY_DATAPOINT_SIGN = "";
                    // Datapoint keys stay empty on summary rows, as they are on component rows.
                    datapoint_list.keyValues.KEY_DATAPOINT_COUNTER = "";
                    datapoint_list.keyValues.KEY_DATAPOINT_TYPE = "";
                    datapoint_list.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                    datapoint_list.keyValues.KEY_DATAPOINT_LVB = "";
                    datapoint_list.keyValues.KEY_DATAPOINT_SIGNAL = "";
                    datapoint_list.keyValues.KEY_DATAPOINT_FUNCTION = "";
                    datapoint_list.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                    datapoint_list.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                    // Start Local System Settings
                    datapoint_list.keyValues.KEY_LOCAL_SYSTEM_NAME = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_LOCAL_SYSTEM_NAME;
                    // The local system name, description and key also come from the first row of
                    // the block, and so from its first component. They become the displayed system
                    // name when KEY_SYSTEM is "%".
                    datapoint_list.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    datapoint_list.keyValues.KEY_LOCAL_SYSTEM = FL_Datapoints.First(x => x.keyValues.KEY_ASP == asp).keyValues.KEY_LOCAL_SYSTEM;


                    // Ini CreateKeys
                    datapoint_list.S_KEY_DATAPOINT = "";
                    // S_KEY_DATAPOINT and the component keys stay empty on summary rows; only the
                    // ASP and system keys are built.
                    datapoint_list.S_KEY_DATAPOINT_LABEL = "";
                    datapoint_list.S_KEY_COMPONENT = "";
                    datapoint_list.S_KEY_COMPONENT_LABEL = "";
                    // S_KEY_ASP is built while the ASP name and description are still set. They
                    // are cleared only in the final loop, after every key of every summary row
                    // exists.
                    datapoint_list.S_KEY_ASP = if_key.Create_ASPISP_Key(datapoint_list.keyValues);
                    datapoint_list.S_KEY_ASP_NAME = datapoint_list.keyValues.KEY_ASP_NAME;
                    datapoint_list.S_KEY_ASP_DESCRIPTION = datapoint_list.keyValues.KEY_ASP_DESCRIPTION;
                    // This is the same choice as for component rows: with KEY_SYSTEM "%", the
                    // first row's local system name and description are shown; otherwise the
                    // page-level system name and description are shown.
                    if (datapoint_list.keyValues.KEY_SYSTEM == "%")
                    {
                        datapoint_list.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_list.keyValues);
                        datapoint_list.S_KEY_SYSTEM_NAME = datapoint_list.keyValues.KEY_LOCAL_SYSTEM_NAME;
                        datapoint_list.S_KEY_SYSTEM_DESCRIPTION = datapoint_list.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        datapoint_list.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_list.keyValues);
                        datapoint_list.S_KEY_SYSTEM_NAME = datapoint_list.keyValues.KEY_SYSTEM_NAME;
                        datapoint_list.S_KEY_SYSTEM_DESCRIPTION = datapoint_list.keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    // VDI_Key and VDI_Label are taken before the final loop clears the ASP fields,
                    // so the returned rows keep the ASP key and description in these two fields.
                    datapoint_list.VDI_Key = if_key.Create_ASPISP_Key(datapoint_list.keyValues); ;
                    datapoint_list.VDI_Label = datapoint_list.keyValues.KEY_ASP_DESCRIPTION;

                    // vdi_all holds the block's running total for a field, and vdi_from holds the
                    // current component row's value. TryParse reassigns both before each use.
                    int vdi_all;
                    int vdi_from;
                    // Every intermediate row of the block is added in, field by field. The loop
                    // runs at least once, because asp came from one of these rows. After it, each
                    // summed VDI field of the summary row is a decimal string, "0" where no
                    // component contributed.
                    foreach (DatapointFL05 _dp in FL_Datapoints.Where(x => x.keyValues.KEY_ASP == asp))
                    {

                        vdi_all = 0;
                        vdi_from = 0;
                        // Trace for VDI_1_1 with three components holding "3", an unset value and
                        // "2": 0+3=3, 3+0=3, 3+2=5, written as "5".
                        int.TryParse(datapoint_list.VDI_1_1, out vdi_all);
                        int.TryParse(_dp.VDI_1_1, out vdi_from);
                        datapoint_list.VDI_1_1 = (vdi_all + vdi_from).ToString();


                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_1_2 to VDI_1_5 carry the hardware counters. For example, the block
                        // total for VDI_1_3 is the number of hardware BI/MI datapoints across all
                        // components of the block, plus every matched entry's VDI_1_3 value.
                        int.TryParse(datapoint_list.VDI_1_2, out vdi_all);
                        int.TryParse(_dp.VDI_1_2, out vdi_from);
                        datapoint_list.VDI_1_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_3, out vdi_all);
                        int.TryParse(_dp.VDI_1_3, out vdi_from);
                        datapoint_list.VDI_1_3 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_4, out vdi_all);
                        int.TryParse(_dp.VDI_1_4, out vdi_from);
                        datapoint_list.VDI_1_4 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_5, out vdi_all);
                        int.TryParse(_dp.VDI_1_5, out vdi_from);
                        datapoint_list.VDI_1_5 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_2_1 to VDI_2_5 block totals combine the software counters and entry
                        // values of every component in the block.
                        int.TryParse(datapoint_list.VDI_2_1, out vdi_all);
                        int.TryParse(_dp.VDI_2_1, out vdi_from);
                        datapoint_list.VDI_2_1 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_2_2, out vdi_all);
                        int.TryParse(_dp.VDI_2_2, out vdi_from);
                        datapoint_list.VDI_2_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_2_3, out vdi_all);
                        int.TryParse(_dp.VDI_2_3, out vdi_from);
                        datapoint_list.VDI_2_3 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_2_4, out vdi_all);
                        int.TryParse(_dp.VDI_2_4, out vdi_from);
                        datapoint_list.VDI_2_4 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_2_5, out vdi_all);
                        int.TryParse(_dp.VDI_2_5, out vdi_from);
                        datapoint_list.VDI_2_5 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_3_1 to VDI_3_6 block totals. Example: two components holding "1" and
                        // "4" give "5".
                        int.TryParse(datapoint_list.VDI_3_1, out vdi_all);
                        int.TryParse(_dp.VDI_3_1, out vdi_from);
                        datapoint_list.VDI_3_1 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_2, out vdi_all);
                        int.TryParse(_dp.VDI_3_2, out vdi_from);
                        datapoint_list.VDI_3_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_3, out vdi_all);
                        int.TryParse(_dp.VDI_3_3, out vdi_from);
                        datapoint_list.VDI_3_3 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_4, out vdi_all);
                        int.TryParse(_dp.VDI_3_4, out vdi_from);
                        datapoint_list.VDI_3_4 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_5, out vdi_all);
                        int.TryParse(_dp.VDI_3_5, out vdi_from);
                        datapoint_list.VDI_3_5 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_6, out vdi_all);
                        int.TryParse(_dp.VDI_3_6, out vdi_from);
                        datapoint_list.VDI_3_6 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_4_1 to VDI_4_5 block totals.
                        int.TryParse(datapoint_list.VDI_4_1, out vdi_all);
                        int.TryParse(_dp.VDI_4_1, out vdi_from);
                        datapoint_list.VDI_4_1 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_4_2, out vdi_all);
                        int.TryParse(_dp.VDI_4_2, out vdi_from);
                        datapoint_list.VDI_4_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_4_3, out vdi_all);
                        int.TryParse(_dp.VDI_4_3, out vdi_from);
                        datapoint_list.VDI_4_3 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_4_4, out vdi_all);
                        int.TryParse(_dp.VDI_4_4, out vdi_from);
                        datapoint_list.VDI_4_4 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_4_5, out vdi_all);
                        int.TryParse(_dp.VDI_4_5, out vdi_from);
                        datapoint_list.VDI_4_5 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_5_1 to VDI_5_8 block totals. A component row that never had a match
                        // contributes 0 to each of them.
                        int.TryParse(datapoint_list.VDI_5_1, out vdi_all);
                        int.TryParse(_dp.VDI_5_1, out vdi_from);
                        datapoint_list.VDI_5_1 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_5_2, out vdi_all);
                        int.TryParse(_dp.VDI_5_2, out vdi_from);
                        datapoint_list.VDI_5_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_5_3, out vdi_all);
                        int.TryParse(_dp.VDI_5_3, out vdi_from);
                        datapoint_list.VDI_5_3 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_5_4, out vdi_all);
                        int.TryParse(_dp.VDI_5_4, out vdi_from);
                        datapoint_list.VDI_5_4 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_5_5, out vdi_all);
                        int.TryParse(_dp.VDI_5_5, out vdi_from);
                        datapoint_list.VDI_5_5 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_5_6, out vdi_all);
                        int.TryParse(_dp.VDI_5_6, out vdi_from);
                        datapoint_list.VDI_5_6 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_5_7, out vdi_all);
                        int.TryParse(_dp.VDI_5_7, out vdi_from);
                        datapoint_list.VDI_5_7 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_5_8, out vdi_all);
                        int.TryParse(_dp.VDI_5_8, out vdi_from);
                        datapoint_list.VDI_5_8 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // The sixth group starts for the block totals.
                        int.TryParse(datapoint_list.VDI_6_1, out vdi_all);
                        int.TryParse(_dp.VDI_6_1, out vdi_from);
                        datapoint_list.VDI_6_1 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_2, out vdi_all);
                        int.TryParse(_dp.VDI_6_2, out vdi_from);
                        datapoint_list.VDI_6_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_3, out vdi_all);
                        int.TryParse(_dp.VDI_6_3, out vdi_from);
                        datapoint_list.VDI_6_3 = (vdi_all + vdi_from).ToString();
                        // No reset comes before this pair; TryParse overwrites vdi_all and
                        // vdi_from, so the VDI_6_3 result does not carry into VDI_6_4.
                        int.TryParse(datapoint_list.VDI_6_4, out vdi_all);
                        int.TryParse(_dp.VDI_6_4, out vdi_from);
                        datapoint_list.VDI_6_4 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_5, out vdi_all);
                        int.TryParse(_dp.VDI_6_5, out vdi_from);
                        datapoint_list.VDI_6_5 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_6, out vdi_all);
                        int.TryParse(_dp.VDI_6_6, out vdi_from);
                        datapoint_list.VDI_6_6 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_7, out vdi_all);
                        int.TryParse(_dp.VDI_6_7, out vdi_from);
                        datapoint_list.VDI_6_7 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_8, out vdi_all);
                        int.TryParse(_dp.VDI_6_8, out vdi_from);
                        datapoint_list.VDI_6_8 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_9, out vdi_all);
                        int.TryParse(_dp.VDI_6_9, out vdi_from);
                        datapoint_list.VDI_6_9 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_10, out vdi_all);
                        int.TryParse(_dp.VDI_6_10, out vdi_from);
                        datapoint_list.VDI_6_10 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_11, out vdi_all);
                        int.TryParse(_dp.VDI_6_11, out vdi_from);
                        datapoint_list.VDI_6_11 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_12, out vdi_all);
                        int.TryParse(_dp.VDI_6_12, out vdi_from);
                        datapoint_list.VDI_6_12 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_13, out vdi_all);
                        int.TryParse(_dp.VDI_6_13, out vdi_from);
                        datapoint_list.VDI_6_13 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_7_1 to VDI_7_4 block totals.
                        int.TryParse(datapoint_list.VDI_7_1, out vdi_all);
                        int.TryParse(_dp.VDI_7_1, out vdi_from);
                        datapoint_list.VDI_7_1 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_2, out vdi_all);
                        int.TryParse(_dp.VDI_7_2, out vdi_from);
                        datapoint_list.VDI_7_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_3, out vdi_all);
                        int.TryParse(_dp.VDI_7_3, out vdi_from);
                        datapoint_list.VDI_7_3 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_4, out vdi_all);
                        int.TryParse(_dp.VDI_7_4, out vdi_from);
                        datapoint_list.VDI_7_4 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_8_1 to VDI_8_4 block totals.
                        int.TryParse(datapoint_list.VDI_8_1, out vdi_all);
                        int.TryParse(_dp.VDI_8_1, out vdi_from);
                        datapoint_list.VDI_8_1 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_8_2, out vdi_all);
                        int.TryParse(_dp.VDI_8_2, out vdi_from);
                        datapoint_list.VDI_8_2 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_8_3, out vdi_all);
                        int.TryParse(_dp.VDI_8_3, out vdi_from);
                        datapoint_list.VDI_8_3 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_8_4, out vdi_all);
                        int.TryParse(_dp.VDI_8_4, out vdi_from);
                        datapoint_list.VDI_8_4 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_1_6 to VDI_1_11 block totals; these hold only entry values, since no
                        // counter writes them.
                        int.TryParse(datapoint_list.VDI_1_6, out vdi_all);
                        int.TryParse(_dp.VDI_1_6, out vdi_from);
                        datapoint_list.VDI_1_6 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_7, out vdi_all);
                        int.TryParse(_dp.VDI_1_7, out vdi_from);
                        datapoint_list.VDI_1_7 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_8, out vdi_all);
                        int.TryParse(_dp.VDI_1_8, out vdi_from);
                        datapoint_list.VDI_1_8 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_9, out vdi_all);
                        int.TryParse(_dp.VDI_1_9, out vdi_from);
                        datapoint_list.VDI_1_9 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_10, out vdi_all);
                        int.TryParse(_dp.VDI_1_10, out vdi_from);
                        datapoint_list.VDI_1_10 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_1_11, out vdi_all);
                        int.TryParse(_dp.VDI_1_11, out vdi_from);
                        datapoint_list.VDI_1_11 = (vdi_all + vdi_from).ToString();

                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_3_7 to VDI_3_12 block totals.
                        int.TryParse(datapoint_list.VDI_3_7, out vdi_all);
                        int.TryParse(_dp.VDI_3_7, out vdi_from);
                        datapoint_list.VDI_3_7 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_8, out vdi_all);
                        int.TryParse(_dp.VDI_3_8, out vdi_from);
                        datapoint_list.VDI_3_8 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_9, out vdi_all);
                        int.TryParse(_dp.VDI_3_9, out vdi_from);
                        datapoint_list.VDI_3_9 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_10, out vdi_all);
                        int.TryParse(_dp.VDI_3_10, out vdi_from);
                        datapoint_list.VDI_3_10 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_11, out vdi_all);
                        int.TryParse(_dp.VDI_3_11, out vdi_from);
                        datapoint_list.VDI_3_11 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_3_12, out vdi_all);
                        int.TryParse(_dp.VDI_3_12, out vdi_from);
                        datapoint_list.VDI_3_12 = (vdi_all + vdi_from).ToString();


                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_6_14 to VDI_6_18 block totals.
                        int.TryParse(datapoint_list.VDI_6_14, out vdi_all);
                        int.TryParse(_dp.VDI_6_14, out vdi_from);
                        datapoint_list.VDI_6_14 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_15, out vdi_all);
                        int.TryParse(_dp.VDI_6_15, out vdi_from);
                        datapoint_list.VDI_6_15 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_16, out vdi_all);
                        int.TryParse(_dp.VDI_6_16, out vdi_from);
                        datapoint_list.VDI_6_16 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_17, out vdi_all);
                        int.TryParse(_dp.VDI_6_17, out vdi_from);
                        datapoint_list.VDI_6_17 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_6_18, out vdi_all);
                        int.TryParse(_dp.VDI_6_18, out vdi_from);
                        datapoint_list.VDI_6_18 = (vdi_all + vdi_from).ToString();


                        vdi_all = 0;
                        vdi_from = 0;
                        // VDI_7_5 to VDI_7_35 block totals, the last summed fields. Example:
                        // components with "2", "0" and "1" in VDI_7_30 give "3".
                        int.TryParse(datapoint_list.VDI_7_5, out vdi_all);
                        int.TryParse(_dp.VDI_7_5, out vdi_from);
                        datapoint_list.VDI_7_5 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_6, out vdi_all);
                        int.TryParse(_dp.VDI_7_6, out vdi_from);
                        datapoint_list.VDI_7_6 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_7, out vdi_all);
                        int.TryParse(_dp.VDI_7_7, out vdi_from);
                        datapoint_list.VDI_7_7 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_8, out vdi_all);
                        int.TryParse(_dp.VDI_7_8, out vdi_from);
                        datapoint_list.VDI_7_8 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_9, out vdi_all);
                        int.TryParse(_dp.VDI_7_9, out vdi_from);
                        datapoint_list.VDI_7_9 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_10, out vdi_all);
                        int.TryParse(_dp.VDI_7_10, out vdi_from);
                        datapoint_list.VDI_7_10 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_11, out vdi_all);
                        int.TryParse(_dp.VDI_7_11, out vdi_from);
                        datapoint_list.VDI_7_11 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_12, out vdi_all);
                        int.TryParse(_dp.VDI_7_12, out vdi_from);
                        datapoint_list.VDI_7_12 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_13, out vdi_all);
                        int.TryParse(_dp.VDI_7_13, out vdi_from);
                        datapoint_list.VDI_7_13 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_14, out vdi_all);
                        int.TryParse(_dp.VDI_7_14, out vdi_from);
                        datapoint_list.VDI_7_14 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_15, out vdi_all);
                        int.TryParse(_dp.VDI_7_15, out vdi_from);
                        datapoint_list.VDI_7_15 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_16, out vdi_all);
                        int.TryParse(_dp.VDI_7_16, out vdi_from);
                        datapoint_list.VDI_7_16 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_17, out vdi_all);
                        int.TryParse(_dp.VDI_7_17, out vdi_from);
                        datapoint_list.VDI_7_17 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_18, out vdi_all);
                        int.TryParse(_dp.VDI_7_18, out vdi_from);
                        datapoint_list.VDI_7_18 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_19, out vdi_all);
                        int.TryParse(_dp.VDI_7_19, out vdi_from);
                        datapoint_list.VDI_7_19 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_20, out vdi_all);
                        int.TryParse(_dp.VDI_7_20, out vdi_from);
                        datapoint_list.VDI_7_20 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_21, out vdi_all);
                        int.TryParse(_dp.VDI_7_21, out vdi_from);
                        datapoint_list.VDI_7_21 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_22, out vdi_all);
                        int.TryParse(_dp.VDI_7_22, out vdi_from);
                        datapoint_list.VDI_7_22 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_23, out vdi_all);
                        int.TryParse(_dp.VDI_7_23, out vdi_from);
                        datapoint_list.VDI_7_23 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_24, out vdi_all);
                        int.TryParse(_dp.VDI_7_24, out vdi_from);
                        datapoint_list.VDI_7_24 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_25, out vdi_all);
                        int.TryParse(_dp.VDI_7_25, out vdi_from);
                        datapoint_list.VDI_7_25 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_26, out vdi_all);
                        int.TryParse(_dp.VDI_7_26, out vdi_from);
                        datapoint_list.VDI_7_26 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_27, out vdi_all);
                        int.TryParse(_dp.VDI_7_27, out vdi_from);
                        datapoint_list.VDI_7_27 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_28, out vdi_all);
                        int.TryParse(_dp.VDI_7_28, out vdi_from);
                        datapoint_list.VDI_7_28 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_29, out vdi_all);
                        int.TryParse(_dp.VDI_7_29, out vdi_from);
                        datapoint_list.VDI_7_29 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_30, out vdi_all);
                        int.TryParse(_dp.VDI_7_30, out vdi_from);
                        datapoint_list.VDI_7_30 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_31, out vdi_all);
                        int.TryParse(_dp.VDI_7_31, out vdi_from);
                        datapoint_list.VDI_7_31 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_32, out vdi_all);
                        int.TryParse(_dp.VDI_7_32, out vdi_from);
                        datapoint_list.VDI_7_32 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_33, out vdi_all);
                        int.TryParse(_dp.VDI_7_33, out vdi_from);
                        datapoint_list.VDI_7_33 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_34, out vdi_all);
                        int.TryParse(_dp.VDI_7_34, out vdi_from);
                        datapoint_list.VDI_7_34 = (vdi_all + vdi_from).ToString();
                        vdi_all = 0;
                        vdi_from = 0;
                        int.TryParse(datapoint_list.VDI_7_35, out vdi_all);
                        int.TryParse(_dp.VDI_7_35, out vdi_from);
                        datapoint_list.VDI_7_35 = (vdi_all + vdi_from).ToString();

                        // VDI_Note is set to empty on every pass, so summary rows get no note from
                        // the component rows.
                        datapoint_list.VDI_Note = "";
                    }

                    // One summary row is added per distinct KEY_ASP, in first-seen order.
                    FL_Datapoints_Final.Add(datapoint_list);

                }

                // The ASP name, description and ASP keys are cleared on every summary row only
                // after all rows are complete. keyValues.KEY_ASP, VDI_Key and VDI_Label are left
                // as they are, so each block remains identifiable through them.
                foreach (var dp in FL_Datapoints_Final)
                {
                    dp.keyValues.KEY_ASP_NAME = "";
                    dp.keyValues.KEY_ASP_DESCRIPTION = "";
                    dp.S_KEY_ASP = "";
                    dp.S_KEY_ASP_NAME = "";
                    dp.S_KEY_ASP_DESCRIPTION = "";
                }
            }
            catch (Exception) { throw; }

            // Only the summary rows are returned, and only when nothing above threw. With no pages
            // or no components, the list is empty.
            return FL_Datapoints_Final;
        }






    }
}
