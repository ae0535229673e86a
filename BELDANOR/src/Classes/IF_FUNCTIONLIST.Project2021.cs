/*
 * Builds a summary list for a project from its pages. For each page it loads the components and
 * datapoints from G_Database.G and turns each component into one DatapointFL21 row. It fills that
 * row's VDI_ counter fields in two ways: by counting its datapoints per type, and by adding the
 * counters of the function entry each datapoint names in the Local, Server or Project list. The
 * component rows are then merged into one row per distinct KEY_ASP, summing every counter, and
 * only those merged rows are returned. GetFLFunctions runs first, FL_Pages keeps a copy of the
 * page list for the class, and all key strings come from if_key reading the row's KeyValues.
 */
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics.Tracing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Channels;
using System.Windows;
using System.Windows.Media.TextFormatting;
using static System.ComponentModel.Design.ObjectSelectorEditor;

namespace BELDANOR.Classes
{
	public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns one DatapointFL21 per distinct KEY_ASP found on the given pages, in the order
        /// those values first appear. SelectedNode is used only for its ID, which becomes the
        /// PageID of every returned row. ProjectPages supplies the pages to read. An empty page
        /// list gives an empty result, since no component rows exist to group. Counters are carried
        /// as strings throughout and parsed to int only for each addition.
        /// </summary>
        public List<DatapointFL21> GetFLProject21(TreeNodeProject SelectedNode, List<ProjectPage> ProjectPages)
        {
            // Called before any page is read, so whatever it does happens ahead of every lookup in
            // G_Local_F_List_2021, G_Server_F_List_2021 and G_Project_F_List_2021 further down.
            GetFLFunctions();

            // Intermediate rows, one per component across all pages. They feed the per-KEY_ASP
            // totals and are not returned themselves.
            List<DatapointFL21> VDI = new List<DatapointFL21>();
            // Result rows, one per distinct KEY_ASP, each summing the counters of all component
            // rows that share it.
            List<DatapointFL21> VDI_out = new List<DatapointFL21>();

            // Everything from here to the return runs inside one try block whose catch rethrows,
            // so a failure on any page aborts the whole run and no partial list is returned.
            try
            {
                // FL_Pages is replaced on every call by a new list filled with the elements of
                // ProjectPages, so adding to or removing from the caller's list later does not
                // change it. A null ProjectPages makes AddRange throw here, before any database
                // access.
                FL_Pages = new List<ProjectPage>();
                FL_Pages.AddRange(ProjectPages);

                // Pages are processed in the order given. That order decides which page's keys a
                // merged row inherits when several pages share a KEY_ASP.
                foreach (ProjectPage page in ProjectPages)
                {
                    List<Component> components = new List<Component>();

					List<Datapoint> datapoints = new List<Datapoint>();

					// Both queries are keyed on the page's PAGE_ID. The page's datapoints are
					// fetched once here and split per component below, rather than queried for
					// each component.
					components = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
					datapoints = G_Database.G.GetDefaultDatapointsPage(page.PAGE_ID);

                    foreach (Component component in components)
                    {
						List<Datapoint> datapoints_new = new List<Datapoint>();

						// Links datapoints to their component by comparing the datapoint's
						// ComponentID string with the component's ComponentID converted to text.
						// For example, a component with ID 42 takes every datapoint whose
						// ComponentID is "42". Datapoints on the page whose ComponentID matches no
						// component on that page are never counted.
						datapoints_new = datapoints.Where(x => x.ComponentID == component.ComponentID.ToString()).ToList();

						// One row is created for every component, even one with no datapoints.
						// Such a row still reaches VDI, and its KEY_ASP still gets a merged row,
						// with no counter added by this component.
						DatapointFL21 datapoint_new = new DatapointFL21();
						// The datapoint-level text fields stay empty because the row stands for a
						// whole component, not for a single datapoint.
						datapoint_new.DatapointID = ""; ;
						// ComponentID and PageID come from the component, so each intermediate row
						// can be traced back to its component and page.
						datapoint_new.ComponentID = component.ComponentID;
						datapoint_new.PageID = component.PageID;

						datapoint_new.Type = "";
						datapoint_new.Communication = "";
						datapoint_new.Key = "";
						datapoint_new.Counter = "";
						datapoint_new.Signal = "";
						datapoint_new.LVB = "";
						datapoint_new.Function = "";
						datapoint_new.FunctionShort = "";
						datapoint_new.FunctionLong = "";
						datapoint_new.Note = "";
						datapoint_new.Comment = "";

						// The function fields are blank on component rows. The function names are
						// read from each datapoint in the loop below, not stored on the row.
						datapoint_new.Function_Source = "";
						datapoint_new.Function_Name = "";
						datapoint_new.Function_Note = "";
						datapoint_new.MakroID = "";
						datapoint_new.Mark = "";





						// A fresh KeyValues is attached before any key field is set. All key
						// strings built below through if_key read from this object, so every field
						// they need must be assigned before those calls.
						datapoint_new.keyValues = new KeyValues();

						// Page-level keys come straight from the page, so all components of one
						// page share the same KEY_ASP, KEY_SYSTEM and related values. This shared
						// KEY_ASP is what later groups rows together.
						datapoint_new.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
						datapoint_new.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
						datapoint_new.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
						datapoint_new.keyValues.KEY_BUILDING = page.KEY_BUILDING;
						datapoint_new.keyValues.KEY_ASP = page.KEY_ASP;
						datapoint_new.keyValues.KEY_CPU = page.KEY_CPU;
						datapoint_new.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
						datapoint_new.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
						datapoint_new.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
						datapoint_new.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
						datapoint_new.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
						datapoint_new.keyValues.KEY_TYP = page.KEY_TYP;


						// Component-level keys come from the component record. Level and Room may
						// be replaced just below on SchemaRoom pages.
						datapoint_new.keyValues.KEY_COMPONENT_SIGN = component.Key; 
						datapoint_new.keyValues.KEY_COMPONENT_COUNT = component.Counter;
						datapoint_new.keyValues.KEY_COMPONENT_FUNCTION = component.Function;
						datapoint_new.keyValues.KEY_COMPONENT_ENGRAVED = component.Engraved;
						datapoint_new.keyValues.KEY_COMPONENT_INSTALLATION = component.Installation;
						datapoint_new.keyValues.KEY_COMPONENT_FUNCTIONPLACE = component.FunctionPlace;
						datapoint_new.keyValues.KEY_COMPONENT_TECHNICAL = component.TechnicalSpecification;
						datapoint_new.keyValues.KEY_COMPONENT_SYMBOL = component.Symbol;
						datapoint_new.keyValues.KEY_COMPONENT_LEVEL = component.Level;
						datapoint_new.keyValues.KEY_COMPONENT_ROOM = component.Room;
						datapoint_new.keyValues.KEY_COMPONENT_SEGMENT = component.Segment;
						datapoint_new.keyValues.KEY_COMPONENT_MARK = component.Mark;


						// The datapoint-level keys are left empty because the row aggregates all
						// datapoints of the component.
						datapoint_new.keyValues.KEY_DATAPOINT_SIGN = "";
						datapoint_new.keyValues.KEY_DATAPOINT_COUNTER = "";
						datapoint_new.keyValues.KEY_DATAPOINT_TYPE = "";
						datapoint_new.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
						datapoint_new.keyValues.KEY_DATAPOINT_LVB = "";
						datapoint_new.keyValues.KEY_DATAPOINT_SIGNAL = "";
						datapoint_new.keyValues.KEY_DATAPOINT_FUNCTION = "";
						datapoint_new.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
						datapoint_new.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

						// The component's local system values are stored here. They supply the
						// system name and description only when the page's KEY_SYSTEM is "%".
						datapoint_new.keyValues.KEY_LOCAL_SYSTEM_NAME = component.Local_System_Name;
						datapoint_new.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = component.Local_System_Description;
						datapoint_new.keyValues.KEY_LOCAL_SYSTEM = component.Local_System_Key;


						// On pages of type SchemaRoom the page's level and room take precedence
						// over the component's, except where the page holds "%", which keeps the
						// component's own value. Example: page KEY_LEVEL "L2" with component Level
						// "L1" gives "L2", while page KEY_LEVEL "%" gives "L1". This must stay
						// before the key builders below, which read these fields.
						if (page.KEY_SYSTEM_TYP == "SchemaRoom")
						{						
							datapoint_new.keyValues.KEY_COMPONENT_LEVEL = page.KEY_LEVEL == "%" ? component.Level : page.KEY_LEVEL;
							datapoint_new.keyValues.KEY_COMPONENT_ROOM =  page.KEY_ROOM == "%" ? component.Room : page.KEY_ROOM;					
						}


						// The datapoint key and label stay empty on component rows.
						datapoint_new.S_KEY_DATAPOINT = "";
						datapoint_new.S_KEY_DATAPOINT_LABEL = "";
						// Component key and label are built from the completed KeyValues, so any
						// SchemaRoom override above is already included.
						datapoint_new.S_KEY_COMPONENT = if_key.Create_Component_Key(datapoint_new.keyValues);
						datapoint_new.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(datapoint_new.keyValues);
						// S_KEY_ASP and VDI_Key (below) are built by the same call from the same
						// KeyValues, so on component rows they hold equal strings.
						datapoint_new.S_KEY_ASP = if_key.Create_ASPISP_Key(datapoint_new.keyValues);
						datapoint_new.S_KEY_ASP_NAME = datapoint_new.keyValues.KEY_ASP_NAME;
						datapoint_new.S_KEY_ASP_DESCRIPTION = datapoint_new.keyValues.KEY_ASP_DESCRIPTION;                                               
                        // A page KEY_SYSTEM of "%" switches the system name and description to the
                        // component's local system values; otherwise the page's system name and
                        // description are used. The system key itself is built by the same call in
                        // both branches, so only name and description depend on this test.
                        if (datapoint_new.keyValues.KEY_SYSTEM == "%")
                        {
                            datapoint_new.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_new.keyValues);
                            datapoint_new.S_KEY_SYSTEM_NAME = datapoint_new.keyValues.KEY_LOCAL_SYSTEM_NAME;
                            datapoint_new.S_KEY_SYSTEM_DESCRIPTION = datapoint_new.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                        }
                        else
                        {
							datapoint_new.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_new.keyValues);
							datapoint_new.S_KEY_SYSTEM_NAME = datapoint_new.keyValues.KEY_SYSTEM_NAME;
							datapoint_new.S_KEY_SYSTEM_DESCRIPTION = datapoint_new.keyValues.KEY_SYSTEM_DESCRIPTION;
						}
                            // VDI_Key and VDI_Label are set before the datapoint loop and are not
                            // touched by the ASP blanking at the end of the method.
                            datapoint_new.VDI_Key = if_key.Create_ASPISP_Key(datapoint_new.keyValues);
						datapoint_new.VDI_Label = datapoint_new.keyValues.KEY_ASP_DESCRIPTION;
                       
                        // Scratch integers for the parse-and-add steps. Most steps set them to 0
                        // before parsing. int.TryParse also writes 0 to its out value when the
                        // text is empty, null or not a whole number, so such a field counts as 0.
                        int resultInt = 0;
                        int resultInt2 = 0;


                        // Each datapoint contributes twice. It adds once to a counter chosen by
                        // its Type, and once through the counters of the function entry named by
                        // its Function_Source and Function_Name.
                        foreach (Datapoint datapoint in datapoints_new)
                        {

							// VDI_Communication is only ever set to an empty string in this
							// method.
							datapoint_new.VDI_Communication = "";

							// The Type tests below are independent ifs, but each type string
							// appears in only one of them, so a datapoint raises at most one
							// counter. Matching is exact and case-sensitive. Trace for AI: an
							// unset VDI_1_1_1 parses to 0 and becomes "1"; a second AI datapoint
							// parses "1" and stores "2".
							if (datapoint.Type == "AI")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_1_1, out resultInt2);

								datapoint_new.VDI_1_1_1 = (1 + resultInt2).ToString();
							}
							// BI, ZE and MI datapoints all add to the same counter, VDI_1_1_2. For
							// example, one BI and two MI datapoints on a component give "3".
							if (datapoint.Type == "BI" || datapoint.Type == "ZE" || datapoint.Type == "MI")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_1_2, out resultInt2);

								datapoint_new.VDI_1_1_2 = (1 + resultInt2).ToString();
							}
							// AO datapoints alone raise VDI_1_1_3.
							if (datapoint.Type == "AO")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_1_3, out resultInt2);

								datapoint_new.VDI_1_1_3 = (1 + resultInt2).ToString();
							}
							// BO and MO share VDI_1_1_4.
							if (datapoint.Type == "BO" || datapoint.Type == "MO")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_1_4, out resultInt2);

								datapoint_new.VDI_1_1_4 = (1 + resultInt2).ToString();
							}
							// AV datapoints raise VDI_1_2_1.
							if (datapoint.Type == "AV")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_2_1, out resultInt2);

								datapoint_new.VDI_1_2_1 = (1 + resultInt2).ToString();
							}
							// BV and MV share VDI_1_2_2.
							if (datapoint.Type == "BV" || datapoint.Type == "MV")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_2_2, out resultInt2);

								datapoint_new.VDI_1_2_2 = (1 + resultInt2).ToString();
							}
							// SCHED, CAL, NC and TLOG each have their own counter, VDI_1_3_1 to
							// VDI_1_3_4 in that order.
							if (datapoint.Type == "SCHED")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_3_1, out resultInt2);

								datapoint_new.VDI_1_3_1 = (1 + resultInt2).ToString();
							}
							if (datapoint.Type == "CAL")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_3_2, out resultInt2);

								datapoint_new.VDI_1_3_2 = (1 + resultInt2).ToString();
							}
							if (datapoint.Type == "NC")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_3_3, out resultInt2);

								datapoint_new.VDI_1_3_3 = (1 + resultInt2).ToString();
							}
							if (datapoint.Type == "TLOG")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_3_4, out resultInt2);

								datapoint_new.VDI_1_3_4 = (1 + resultInt2).ToString();
							}
							// Five types, KO, DEV, LP, EE and SV, share VDI_1_3_5. A Type found in
							// none of these tests, such as an empty string, raises no counter here
							// but still goes through the function lookup below.
							if (datapoint.Type == "KO" || datapoint.Type == "DEV" || datapoint.Type == "LP" || datapoint.Type == "EE" || datapoint.Type == "SV")
							{
								resultInt = 0;
								resultInt2 = 0;
								int.TryParse(datapoint_new.VDI_1_3_5, out resultInt2);

								datapoint_new.VDI_1_3_5 = (1 + resultInt2).ToString();
							}


							// The function source picks which of the three function lists is
							// searched. The text must be exactly "Local", "Server" or "Project";
							// any other value, including null, falls to the default case. The type
							// counting above touches only VDI_1_ fields, whereas every field from
							// VDI_1_1_1 to VDI_3_1_6 can grow here.
							switch (datapoint.Function_Source)
							{
								case "Local":
									// The list is searched by exact, case-sensitive Name equality.
									// Count() > 0 guards First(), which would throw when nothing
									// matches. When several entries share a name, the first one in
									// list order is used.
									if (G_Local_F_List_2021.Where(x => x.Name == datapoint.Function_Name).Count() > 0)
									{
										F_List_2021 local = G_Local_F_List_2021.Where(x => x.Name == datapoint.Function_Name).First();


										// Each field of the matched entry is added to the running
										// value on the row. Example: after two AI datapoints
										// VDI_1_1_1 holds "2", and an entry whose VDI_1_1_1 is "1"
										// makes it "3". An entry field that is empty or not a
										// number adds 0.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_1, out resultInt);
										int.TryParse(local.VDI_1_1_1, out resultInt2);
										datapoint_new.VDI_1_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_2, out resultInt);
										int.TryParse(local.VDI_1_1_2, out resultInt2);
										datapoint_new.VDI_1_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_3, out resultInt);
										int.TryParse(local.VDI_1_1_3, out resultInt2);
										datapoint_new.VDI_1_1_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_4, out resultInt);
										int.TryParse(local.VDI_1_1_4, out resultInt2);
										datapoint_new.VDI_1_1_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_2_1, out resultInt);
										int.TryParse(local.VDI_1_2_1, out resultInt2);
										datapoint_new.VDI_1_2_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_2_2, out resultInt);
										int.TryParse(local.VDI_1_2_2, out resultInt2);
										datapoint_new.VDI_1_2_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_1, out resultInt);
										int.TryParse(local.VDI_1_3_1, out resultInt2);
										datapoint_new.VDI_1_3_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_2, out resultInt);
										int.TryParse(local.VDI_1_3_2, out resultInt2);
										datapoint_new.VDI_1_3_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_3, out resultInt);
										int.TryParse(local.VDI_1_3_3, out resultInt2);
										datapoint_new.VDI_1_3_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_4, out resultInt);
										int.TryParse(local.VDI_1_3_4, out resultInt2);
										datapoint_new.VDI_1_3_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_5, out resultInt);
										int.TryParse(local.VDI_1_3_5, out resultInt2);
										datapoint_new.VDI_1_3_5 = (resultInt + resultInt2).ToString();
										// From VDI_2_1_1 onward the fields are not touched by the
										// type counters. A component's totals in them therefore
										// come only from the function entries of its datapoints.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_1_1, out resultInt);
										int.TryParse(local.VDI_2_1_1, out resultInt2);
										datapoint_new.VDI_2_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_1_2, out resultInt);
										int.TryParse(local.VDI_2_1_2, out resultInt2);
										datapoint_new.VDI_2_1_2 = (resultInt + resultInt2).ToString();
										// The VDI_2_2 group has twelve fields, VDI_2_2_1 to
										// VDI_2_2_12, each summed on its own in the same way.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_1, out resultInt);
										int.TryParse(local.VDI_2_2_1, out resultInt2);
										datapoint_new.VDI_2_2_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_2, out resultInt);
										int.TryParse(local.VDI_2_2_2, out resultInt2);
										datapoint_new.VDI_2_2_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_3, out resultInt);
										int.TryParse(local.VDI_2_2_3, out resultInt2);
										datapoint_new.VDI_2_2_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_4, out resultInt);
										int.TryParse(local.VDI_2_2_4, out resultInt2);
										datapoint_new.VDI_2_2_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_5, out resultInt);
										int.TryParse(local.VDI_2_2_5, out resultInt2);
										datapoint_new.VDI_2_2_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_6, out resultInt);
										int.TryParse(local.VDI_2_2_6, out resultInt2);
										datapoint_new.VDI_2_2_6 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_7, out resultInt);
										int.TryParse(local.VDI_2_2_7, out resultInt2);
										datapoint_new.VDI_2_2_7 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_8, out resultInt);
										int.TryParse(local.VDI_2_2_8, out resultInt2);
										datapoint_new.VDI_2_2_8 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_9, out resultInt);
										int.TryParse(local.VDI_2_2_9, out resultInt2);
										datapoint_new.VDI_2_2_9 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_10, out resultInt);
										int.TryParse(local.VDI_2_2_10, out resultInt2);
										datapoint_new.VDI_2_2_10 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_11, out resultInt);
										int.TryParse(local.VDI_2_2_11, out resultInt2);
										datapoint_new.VDI_2_2_11 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_12, out resultInt);
										int.TryParse(local.VDI_2_2_12, out resultInt2);
										datapoint_new.VDI_2_2_12 = (resultInt + resultInt2).ToString();
										// The VDI_2_3 group has nine fields, VDI_2_3_1 to
										// VDI_2_3_9.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_1, out resultInt);
										int.TryParse(local.VDI_2_3_1, out resultInt2);
										datapoint_new.VDI_2_3_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_2, out resultInt);
										int.TryParse(local.VDI_2_3_2, out resultInt2);
										datapoint_new.VDI_2_3_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_3, out resultInt);
										int.TryParse(local.VDI_2_3_3, out resultInt2);
										datapoint_new.VDI_2_3_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_4, out resultInt);
										int.TryParse(local.VDI_2_3_4, out resultInt2);
										datapoint_new.VDI_2_3_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_5, out resultInt);
										int.TryParse(local.VDI_2_3_5, out resultInt2);
										datapoint_new.VDI_2_3_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_6, out resultInt);
										int.TryParse(local.VDI_2_3_6, out resultInt2);
										datapoint_new.VDI_2_3_6 = (resultInt + resultInt2).ToString();
										// The scratch values are not reset before this step. This
										// does not change the sum, because int.TryParse assigns
										// its out value on both success and failure.
										int.TryParse(datapoint_new.VDI_2_3_7, out resultInt);
										int.TryParse(local.VDI_2_3_7, out resultInt2);
										datapoint_new.VDI_2_3_7 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_8, out resultInt);
										int.TryParse(local.VDI_2_3_8, out resultInt2);
										datapoint_new.VDI_2_3_8 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_9, out resultInt);
										int.TryParse(local.VDI_2_3_9, out resultInt2);
										datapoint_new.VDI_2_3_9 = (resultInt + resultInt2).ToString();
										// VDI_2_4_1 to VDI_2_4_5, then VDI_2_5_1 to VDI_2_5_4,
										// follow the same parse-and-add pattern.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_1, out resultInt);
										int.TryParse(local.VDI_2_4_1, out resultInt2);
										datapoint_new.VDI_2_4_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_2, out resultInt);
										int.TryParse(local.VDI_2_4_2, out resultInt2);
										datapoint_new.VDI_2_4_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_3, out resultInt);
										int.TryParse(local.VDI_2_4_3, out resultInt2);
										datapoint_new.VDI_2_4_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_4, out resultInt);
										int.TryParse(local.VDI_2_4_4, out resultInt2);
										datapoint_new.VDI_2_4_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_5, out resultInt);
										int.TryParse(local.VDI_2_4_5, out resultInt2);
										datapoint_new.VDI_2_4_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_1, out resultInt);
										int.TryParse(local.VDI_2_5_1, out resultInt2);
										datapoint_new.VDI_2_5_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_2, out resultInt);
										int.TryParse(local.VDI_2_5_2, out resultInt2);
										datapoint_new.VDI_2_5_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_3, out resultInt);
										int.TryParse(local.VDI_2_5_3, out resultInt2);
										datapoint_new.VDI_2_5_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_4, out resultInt);
										int.TryParse(local.VDI_2_5_4, out resultInt2);
										datapoint_new.VDI_2_5_4 = (resultInt + resultInt2).ToString();
										// VDI_2_6 has five fields, and VDI_2_7 has only one,
										// VDI_2_7_1.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_1, out resultInt);
										int.TryParse(local.VDI_2_6_1, out resultInt2);
										datapoint_new.VDI_2_6_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_2, out resultInt);
										int.TryParse(local.VDI_2_6_2, out resultInt2);
										datapoint_new.VDI_2_6_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_3, out resultInt);
										int.TryParse(local.VDI_2_6_3, out resultInt2);
										datapoint_new.VDI_2_6_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_4, out resultInt);
										int.TryParse(local.VDI_2_6_4, out resultInt2);
										datapoint_new.VDI_2_6_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_5, out resultInt);
										int.TryParse(local.VDI_2_6_5, out resultInt2);
										datapoint_new.VDI_2_6_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_7_1, out resultInt);
										int.TryParse(local.VDI_2_7_1, out resultInt2);
										datapoint_new.VDI_2_7_1 = (resultInt + resultInt2).ToString();
										// The last group, VDI_3_1_1 to VDI_3_1_6, ends the field
										// list. A counter field not named in these steps is not
										// carried into the totals, here or in the other three
										// summing blocks.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_1, out resultInt);
										int.TryParse(local.VDI_3_1_1, out resultInt2);
										datapoint_new.VDI_3_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_2, out resultInt);
										int.TryParse(local.VDI_3_1_2, out resultInt2);
										datapoint_new.VDI_3_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_3, out resultInt);
										int.TryParse(local.VDI_3_1_3, out resultInt2);
										datapoint_new.VDI_3_1_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_4, out resultInt);
										int.TryParse(local.VDI_3_1_4, out resultInt2);
										datapoint_new.VDI_3_1_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_5, out resultInt);
										int.TryParse(local.VDI_3_1_5, out resultInt2);
										datapoint_new.VDI_3_1_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_6, out resultInt);
										int.TryParse(local.VDI_3_1_6, out resultInt2);
										datapoint_new.VDI_3_1_6 = (resultInt + resultInt2).ToString();

										// A successful lookup clears VDI_Note but does not clear
										// VDI_Warning, so a warning set by an earlier datapoint of
										// the same component remains.
										datapoint_new.VDI_Note = "";
									}
									else
									{
										// No entry with that name exists in the chosen list. The
										// row is flagged with "!!" and gets no function counters
										// from this datapoint; its type counter has already been
										// applied above. Nothing later in the method clears the
										// flag.
										datapoint_new.VDI_Warning = "!!";
									}
									// Each case ends with break, since C# does not allow control
									// to fall through from one non-empty case to the next.
									break;
								// Same steps as the Local case, but searching
								// G_Server_F_List_2021.
								case "Server":										
									if (G_Server_F_List_2021.Where(x => x.Name == datapoint.Function_Name).Count() > 0)
									{
										// As in the Local case, the first entry in list order with
										// an exactly equal Name is used.
										F_List_2021 server = G_Server_F_List_2021.Where(x => x.Name == datapoint.Function_Name).First();


										// Every counter field of the server entry is added to the
										// row. Both sides are parsed with int.TryParse, so empty
										// or non-numeric text counts as 0.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_1, out resultInt);
										int.TryParse(server.VDI_1_1_1, out resultInt2);
										datapoint_new.VDI_1_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_2, out resultInt);
										int.TryParse(server.VDI_1_1_2, out resultInt2);
										datapoint_new.VDI_1_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_3, out resultInt);
										int.TryParse(server.VDI_1_1_3, out resultInt2);
										datapoint_new.VDI_1_1_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_4, out resultInt);
										int.TryParse(server.VDI_1_1_4, out resultInt2);
										datapoint_new.VDI_1_1_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_2_1, out resultInt);
										int.TryParse(server.VDI_1_2_1, out resultInt2);
										datapoint_new.VDI_1_2_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_2_2, out resultInt);
										int.TryParse(server.VDI_1_2_2, out resultInt2);
										datapoint_new.VDI_1_2_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_1, out resultInt);
										int.TryParse(server.VDI_1_3_1, out resultInt2);
										datapoint_new.VDI_1_3_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_2, out resultInt);
										int.TryParse(server.VDI_1_3_2, out resultInt2);
										datapoint_new.VDI_1_3_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_3, out resultInt);
										int.TryParse(server.VDI_1_3_3, out resultInt2);
										datapoint_new.VDI_1_3_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_4, out resultInt);
										int.TryParse(server.VDI_1_3_4, out resultInt2);
										datapoint_new.VDI_1_3_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_5, out resultInt);
										int.TryParse(server.VDI_1_3_5, out resultInt2);
										datapoint_new.VDI_1_3_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										// As in the Local case, fields from VDI_2_1_1 on receive
										// values only from function entries, not from the type
										// counters.
										int.TryParse(datapoint_new.VDI_2_1_1, out resultInt);
										int.TryParse(server.VDI_2_1_1, out resultInt2);
										datapoint_new.VDI_2_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_1_2, out resultInt);
										int.TryParse(server.VDI_2_1_2, out resultInt2);
										datapoint_new.VDI_2_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_1, out resultInt);
										int.TryParse(server.VDI_2_2_1, out resultInt2);
										datapoint_new.VDI_2_2_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_2, out resultInt);
										int.TryParse(server.VDI_2_2_2, out resultInt2);
										datapoint_new.VDI_2_2_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_3, out resultInt);
										int.TryParse(server.VDI_2_2_3, out resultInt2);
										datapoint_new.VDI_2_2_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_4, out resultInt);
										int.TryParse(server.VDI_2_2_4, out resultInt2);
										datapoint_new.VDI_2_2_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_5, out resultInt);
										int.TryParse(server.VDI_2_2_5, out resultInt2);
										datapoint_new.VDI_2_2_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_6, out resultInt);
										int.TryParse(server.VDI_2_2_6, out resultInt2);
										datapoint_new.VDI_2_2_6 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_7, out resultInt);
										int.TryParse(server.VDI_2_2_7, out resultInt2);
										datapoint_new.VDI_2_2_7 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_8, out resultInt);
										int.TryParse(server.VDI_2_2_8, out resultInt2);
										datapoint_new.VDI_2_2_8 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_9, out resultInt);
										int.TryParse(server.VDI_2_2_9, out resultInt2);
										datapoint_new.VDI_2_2_9 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_10, out resultInt);
										int.TryParse(server.VDI_2_2_10, out resultInt2);
										datapoint_new.VDI_2_2_10 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_11, out resultInt);
										int.TryParse(server.VDI_2_2_11, out resultInt2);
										datapoint_new.VDI_2_2_11 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_12, out resultInt);
										int.TryParse(server.VDI_2_2_12, out resultInt2);
										datapoint_new.VDI_2_2_12 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_1, out resultInt);
										int.TryParse(server.VDI_2_3_1, out resultInt2);
										datapoint_new.VDI_2_3_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_2, out resultInt);
										int.TryParse(server.VDI_2_3_2, out resultInt2);
										datapoint_new.VDI_2_3_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_3, out resultInt);
										int.TryParse(server.VDI_2_3_3, out resultInt2);
										datapoint_new.VDI_2_3_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_4, out resultInt);
										int.TryParse(server.VDI_2_3_4, out resultInt2);
										datapoint_new.VDI_2_3_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_5, out resultInt);
										int.TryParse(server.VDI_2_3_5, out resultInt2);
										datapoint_new.VDI_2_3_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_6, out resultInt);
										int.TryParse(server.VDI_2_3_6, out resultInt2);
										datapoint_new.VDI_2_3_6 = (resultInt + resultInt2).ToString();
										int.TryParse(datapoint_new.VDI_2_3_7, out resultInt);
										int.TryParse(server.VDI_2_3_7, out resultInt2);
										datapoint_new.VDI_2_3_7 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_8, out resultInt);
										int.TryParse(server.VDI_2_3_8, out resultInt2);
										datapoint_new.VDI_2_3_8 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_9, out resultInt);
										int.TryParse(server.VDI_2_3_9, out resultInt2);
										datapoint_new.VDI_2_3_9 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_1, out resultInt);
										int.TryParse(server.VDI_2_4_1, out resultInt2);
										datapoint_new.VDI_2_4_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_2, out resultInt);
										int.TryParse(server.VDI_2_4_2, out resultInt2);
										datapoint_new.VDI_2_4_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_3, out resultInt);
										int.TryParse(server.VDI_2_4_3, out resultInt2);
										datapoint_new.VDI_2_4_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_4, out resultInt);
										int.TryParse(server.VDI_2_4_4, out resultInt2);
										datapoint_new.VDI_2_4_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_5, out resultInt);
										int.TryParse(server.VDI_2_4_5, out resultInt2);
										datapoint_new.VDI_2_4_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_1, out resultInt);
										int.TryParse(server.VDI_2_5_1, out resultInt2);
										datapoint_new.VDI_2_5_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_2, out resultInt);
										int.TryParse(server.VDI_2_5_2, out resultInt2);
										datapoint_new.VDI_2_5_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_3, out resultInt);
										int.TryParse(server.VDI_2_5_3, out resultInt2);
										datapoint_new.VDI_2_5_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_4, out resultInt);
										int.TryParse(server.VDI_2_5_4, out resultInt2);
										datapoint_new.VDI_2_5_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_1, out resultInt);
										int.TryParse(server.VDI_2_6_1, out resultInt2);
										datapoint_new.VDI_2_6_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_2, out resultInt);
										int.TryParse(server.VDI_2_6_2, out resultInt2);
										datapoint_new.VDI_2_6_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_3, out resultInt);
										int.TryParse(server.VDI_2_6_3, out resultInt2);
										datapoint_new.VDI_2_6_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_4, out resultInt);
										int.TryParse(server.VDI_2_6_4, out resultInt2);
										datapoint_new.VDI_2_6_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_5, out resultInt);
										int.TryParse(server.VDI_2_6_5, out resultInt2);
										datapoint_new.VDI_2_6_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_7_1, out resultInt);
										int.TryParse(server.VDI_2_7_1, out resultInt2);
										datapoint_new.VDI_2_7_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_1, out resultInt);
										int.TryParse(server.VDI_3_1_1, out resultInt2);
										datapoint_new.VDI_3_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_2, out resultInt);
										int.TryParse(server.VDI_3_1_2, out resultInt2);
										datapoint_new.VDI_3_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_3, out resultInt);
										int.TryParse(server.VDI_3_1_3, out resultInt2);
										datapoint_new.VDI_3_1_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_4, out resultInt);
										int.TryParse(server.VDI_3_1_4, out resultInt2);
										datapoint_new.VDI_3_1_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_5, out resultInt);
										int.TryParse(server.VDI_3_1_5, out resultInt2);
										datapoint_new.VDI_3_1_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_6, out resultInt);
										int.TryParse(server.VDI_3_1_6, out resultInt2);
										datapoint_new.VDI_3_1_6 = (resultInt + resultInt2).ToString();

										// Cleared on a match, as in the Local case; VDI_Warning is
										// left as it was.
										datapoint_new.VDI_Note = "";
									}
									else
									{
										// Unknown server function name: the row is flagged with
										// "!!" and this datapoint adds no function counters.
										datapoint_new.VDI_Warning = "!!";
									}
									break;
								// Same steps again, this time for G_Project_F_List_2021.
								case "Project":										
									if (G_Project_F_List_2021.Where(x => x.Name == datapoint.Function_Name).Count() > 0)
									{
										F_List_2021 project = G_Project_F_List_2021.Where(x => x.Name == datapoint.Function_Name).First();


										// Adds every counter of the project entry to the row,
										// field by field, from VDI_1_1_1 to VDI_3_1_6.
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_1, out resultInt);
										int.TryParse(project.VDI_1_1_1, out resultInt2);
										datapoint_new.VDI_1_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_2, out resultInt);
										int.TryParse(project.VDI_1_1_2, out resultInt2);
										datapoint_new.VDI_1_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_3, out resultInt);
										int.TryParse(project.VDI_1_1_3, out resultInt2);
										datapoint_new.VDI_1_1_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_1_4, out resultInt);
										int.TryParse(project.VDI_1_1_4, out resultInt2);
										datapoint_new.VDI_1_1_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_2_1, out resultInt);
										int.TryParse(project.VDI_1_2_1, out resultInt2);
										datapoint_new.VDI_1_2_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_2_2, out resultInt);
										int.TryParse(project.VDI_1_2_2, out resultInt2);
										datapoint_new.VDI_1_2_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_1, out resultInt);
										int.TryParse(project.VDI_1_3_1, out resultInt2);
										datapoint_new.VDI_1_3_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_2, out resultInt);
										int.TryParse(project.VDI_1_3_2, out resultInt2);
										datapoint_new.VDI_1_3_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_3, out resultInt);
										int.TryParse(project.VDI_1_3_3, out resultInt2);
										datapoint_new.VDI_1_3_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_4, out resultInt);
										int.TryParse(project.VDI_1_3_4, out resultInt2);
										datapoint_new.VDI_1_3_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_1_3_5, out resultInt);
										int.TryParse(project.VDI_1_3_5, out resultInt2);
										datapoint_new.VDI_1_3_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										// The VDI_2_ and VDI_3_ fields summed from here come only
										// from project entries for datapoints with this source.
										int.TryParse(datapoint_new.VDI_2_1_1, out resultInt);
										int.TryParse(project.VDI_2_1_1, out resultInt2);
										datapoint_new.VDI_2_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_1_2, out resultInt);
										int.TryParse(project.VDI_2_1_2, out resultInt2);
										datapoint_new.VDI_2_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_1, out resultInt);
										int.TryParse(project.VDI_2_2_1, out resultInt2);
										datapoint_new.VDI_2_2_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_2, out resultInt);
										int.TryParse(project.VDI_2_2_2, out resultInt2);
										datapoint_new.VDI_2_2_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_3, out resultInt);
										int.TryParse(project.VDI_2_2_3, out resultInt2);
										datapoint_new.VDI_2_2_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_4, out resultInt);
										int.TryParse(project.VDI_2_2_4, out resultInt2);
										datapoint_new.VDI_2_2_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_5, out resultInt);
										int.TryParse(project.VDI_2_2_5, out resultInt2);
										datapoint_new.VDI_2_2_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_6, out resultInt);
										int.TryParse(project.VDI_2_2_6, out resultInt2);
										datapoint_new.VDI_2_2_6 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_7, out resultInt);
										int.TryParse(project.VDI_2_2_7, out resultInt2);
										datapoint_new.VDI_2_2_7 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_8, out resultInt);
										int.TryParse(project.VDI_2_2_8, out resultInt2);
										datapoint_new.VDI_2_2_8 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_9, out resultInt);
										int.TryParse(project.VDI_2_2_9, out resultInt2);
										datapoint_new.VDI_2_2_9 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_10, out resultInt);
										int.TryParse(project.VDI_2_2_10, out resultInt2);
										datapoint_new.VDI_2_2_10 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_11, out resultInt);
										int.TryParse(project.VDI_2_2_11, out resultInt2);
										datapoint_new.VDI_2_2_11 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_2_12, out resultInt);
										int.TryParse(project.VDI_2_2_12, out resultInt2);
										datapoint_new.VDI_2_2_12 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_1, out resultInt);
										int.TryParse(project.VDI_2_3_1, out resultInt2);
										datapoint_new.VDI_2_3_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_2, out resultInt);
										int.TryParse(project.VDI_2_3_2, out resultInt2);
										datapoint_new.VDI_2_3_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_3, out resultInt);
										int.TryParse(project.VDI_2_3_3, out resultInt2);
										datapoint_new.VDI_2_3_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_4, out resultInt);
										int.TryParse(project.VDI_2_3_4, out resultInt2);
										datapoint_new.VDI_2_3_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_5, out resultInt);
										int.TryParse(project.VDI_2_3_5, out resultInt2);
										datapoint_new.VDI_2_3_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_6, out resultInt);
										int.TryParse(project.VDI_2_3_6, out resultInt2);
										datapoint_new.VDI_2_3_6 = (resultInt + resultInt2).ToString();
										int.TryParse(datapoint_new.VDI_2_3_7, out resultInt);
										int.TryParse(project.VDI_2_3_7, out resultInt2);
										datapoint_new.VDI_2_3_7 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_8, out resultInt);
										int.TryParse(project.VDI_2_3_8, out resultInt2);
										datapoint_new.VDI_2_3_8 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_3_9, out resultInt);
										int.TryParse(project.VDI_2_3_9, out resultInt2);
										datapoint_new.VDI_2_3_9 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_1, out resultInt);
										int.TryParse(project.VDI_2_4_1, out resultInt2);
										datapoint_new.VDI_2_4_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_2, out resultInt);
										int.TryParse(project.VDI_2_4_2, out resultInt2);
										datapoint_new.VDI_2_4_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_3, out resultInt);
										int.TryParse(project.VDI_2_4_3, out resultInt2);
										datapoint_new.VDI_2_4_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_4, out resultInt);
										int.TryParse(project.VDI_2_4_4, out resultInt2);
										datapoint_new.VDI_2_4_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_4_5, out resultInt);
										int.TryParse(project.VDI_2_4_5, out resultInt2);
										datapoint_new.VDI_2_4_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_1, out resultInt);
										int.TryParse(project.VDI_2_5_1, out resultInt2);
										datapoint_new.VDI_2_5_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_2, out resultInt);
										int.TryParse(project.VDI_2_5_2, out resultInt2);
										datapoint_new.VDI_2_5_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_3, out resultInt);
										int.TryParse(project.VDI_2_5_3, out resultInt2);
										datapoint_new.VDI_2_5_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_5_4, out resultInt);
										int.TryParse(project.VDI_2_5_4, out resultInt2);
										datapoint_new.VDI_2_5_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_1, out resultInt);
										int.TryParse(project.VDI_2_6_1, out resultInt2);
										datapoint_new.VDI_2_6_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_2, out resultInt);
										int.TryParse(project.VDI_2_6_2, out resultInt2);
										datapoint_new.VDI_2_6_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_3, out resultInt);
										int.TryParse(project.VDI_2_6_3, out resultInt2);
										datapoint_new.VDI_2_6_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_4, out resultInt);
										int.TryParse(project.VDI_2_6_4, out resultInt2);
										datapoint_new.VDI_2_6_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_6_5, out resultInt);
										int.TryParse(project.VDI_2_6_5, out resultInt2);
										datapoint_new.VDI_2_6_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_2_7_1, out resultInt);
										int.TryParse(project.VDI_2_7_1, out resultInt2);
										datapoint_new.VDI_2_7_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_1, out resultInt);
										int.TryParse(project.VDI_3_1_1, out resultInt2);
										datapoint_new.VDI_3_1_1 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_2, out resultInt);
										int.TryParse(project.VDI_3_1_2, out resultInt2);
										datapoint_new.VDI_3_1_2 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_3, out resultInt);
										int.TryParse(project.VDI_3_1_3, out resultInt2);
										datapoint_new.VDI_3_1_3 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_4, out resultInt);
										int.TryParse(project.VDI_3_1_4, out resultInt2);
										datapoint_new.VDI_3_1_4 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_5, out resultInt);
										int.TryParse(project.VDI_3_1_5, out resultInt2);
										datapoint_new.VDI_3_1_5 = (resultInt + resultInt2).ToString();
										resultInt = 0;
										resultInt2 = 0;
										int.TryParse(datapoint_new.VDI_3_1_6, out resultInt);
										int.TryParse(project.VDI_3_1_6, out resultInt2);
										datapoint_new.VDI_3_1_6 = (resultInt + resultInt2).ToString();

										// Cleared on a match, as in the other two cases.
										datapoint_new.VDI_Note = "";
									}
									else
									{
										// Unknown project function name: the row is flagged with
										// "!!".
										datapoint_new.VDI_Warning = "!!";
									}
									break;



								// Reached for any other source text, including an empty string or
								// null. The datapoint is flagged like an unknown function name,
								// and only its type counter counts.
								default:

									datapoint_new.VDI_Warning = "!!";
									break;
							}


						}
                        // The row is added after all of the component's datapoints have been
                        // tallied, so VDI holds finished component totals before the grouping
                        // starts.
                        VDI.Add(datapoint_new);
					}
                }              
                // Collects each distinct KEY_ASP once, in the order it first occurs in VDI; this
                // becomes the order of the returned list. List.Contains compares strings by value,
                // so equal keys from different pages fall into one group.
                List<string> ASPs = new List<string>();
				foreach (DatapointFL21 value in VDI)
				{
					if (!ASPs.Contains(value.keyValues.KEY_ASP))
					{
						ASPs.Add(value.keyValues.KEY_ASP);
					}
				}
				// Builds one merged row per KEY_ASP.
				foreach (string asp in ASPs)
				{
					DatapointFL21 datapoint_new = new DatapointFL21();
					datapoint_new.DatapointID = "";
					datapoint_new.ComponentID = "";
					// A merged row can span several pages, so its PageID is the ID of the selected
					// node and its ComponentID is empty.
					datapoint_new.PageID = SelectedNode.ID.ToString();

					datapoint_new.Type = "";
					datapoint_new.Communication = "";
					datapoint_new.Key = "";
					datapoint_new.Counter = "";
					datapoint_new.Signal = "";
					datapoint_new.LVB = "";
					datapoint_new.Function = "";
					datapoint_new.FunctionShort = "";
					datapoint_new.FunctionLong = "";
					datapoint_new.Note = "";
					datapoint_new.Comment = "";

					datapoint_new.Function_Source = "";
					datapoint_new.Function_Name = "";
					datapoint_new.MakroID = "";

					datapoint_new.Mark = "";

					// The page-level keys are taken from the first component row with this
					// KEY_ASP. First() cannot throw here, because asp was collected from VDI. If
					// pages sharing a KEY_ASP differ in another key such as KEY_BUILDING or
					// KEY_SYSTEM, only the first page's value in page order is kept.
					datapoint_new.keyValues.KEY_ASP_NAME = VDI.Where(x=> x.keyValues.KEY_ASP == asp).First().keyValues.KEY_ASP_NAME;
					datapoint_new.keyValues.KEY_ASP_DESCRIPTION = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_ASP_DESCRIPTION;
						datapoint_new.keyValues.KEY_PROPERTY = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_PROPERTY;
					datapoint_new.keyValues.KEY_BUILDING = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_BUILDING;
					datapoint_new.keyValues.KEY_ASP = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_ASP;
					datapoint_new.keyValues.KEY_CPU = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_CPU;
					datapoint_new.keyValues.KEY_INSTALLATION = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_INSTALLATION;
					datapoint_new.keyValues.KEY_ASSEMBLY = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_ASSEMBLY;
					datapoint_new.keyValues.KEY_SYSTEM_NAME = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_SYSTEM_NAME;
					datapoint_new.keyValues.KEY_SYSTEM_DESCRIPTION = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_SYSTEM_DESCRIPTION;
					datapoint_new.keyValues.KEY_SYSTEM = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_SYSTEM;
					datapoint_new.keyValues.KEY_TYP = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_TYP;

					// The component and datapoint keys listed here are set empty, since the merged
					// row covers many components.
					datapoint_new.keyValues.KEY_COMPONENT_SIGN = "";
					datapoint_new.keyValues.KEY_COMPONENT_COUNT = "";
					datapoint_new.keyValues.KEY_COMPONENT_FUNCTION = "";
					datapoint_new.keyValues.KEY_COMPONENT_ENGRAVED = "";
					datapoint_new.keyValues.KEY_COMPONENT_INSTALLATION = "";
					datapoint_new.keyValues.KEY_COMPONENT_TECHNICAL = "";
					datapoint_new.keyValues.KEY_COMPONENT_SYMBOL = "";
					datapoint_new.keyValues.KEY_COMPONENT_LEVEL = "";
					datapoint_new.keyValues.KEY_COMPONENT_ROOM = "";
					datapoint_new.keyValues.KEY_COMPONENT_SEGMENT = "";
					datapoint_new.keyValues.KEY_COMPONENT_MARK = "";
					datapoint_new.keyValues.KEY_DATAPOINT_SIGN = "";
					datapoint_new.keyValues.KEY_DATAPOINT_COUNTER = "";
					datapoint_new.keyValues.KEY_DATAPOINT_TYPE = "";
					datapoint_new.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
					datapoint_new.keyValues.KEY_DATAPOINT_LVB = "";
					datapoint_new.keyValues.KEY_DATAPOINT_SIGNAL = "";
					datapoint_new.keyValues.KEY_DATAPOINT_FUNCTION = "";
					datapoint_new.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
					datapoint_new.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

					// Local system values also come from the first component row with this
					// KEY_ASP. They supply the system name and description only when KEY_SYSTEM is
					// "%".
					datapoint_new.keyValues.KEY_LOCAL_SYSTEM_NAME = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_LOCAL_SYSTEM_NAME;
					datapoint_new.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
					datapoint_new.keyValues.KEY_LOCAL_SYSTEM = VDI.Where(x => x.keyValues.KEY_ASP == asp).First().keyValues.KEY_LOCAL_SYSTEM;

					// The datapoint and component key strings are empty on merged rows; only the
					// ASP and system keys are built.
					datapoint_new.S_KEY_DATAPOINT = "";
					datapoint_new.S_KEY_DATAPOINT_LABEL = "";
					datapoint_new.S_KEY_COMPONENT = "";
					datapoint_new.S_KEY_COMPONENT_LABEL = "";
					// Built by the same if_key call as on component rows, but from the merged
					// row's KeyValues, whose listed component fields are empty.
					datapoint_new.S_KEY_ASP = if_key.Create_ASPISP_Key(datapoint_new.keyValues);
					datapoint_new.S_KEY_ASP_NAME = datapoint_new.keyValues.KEY_ASP_NAME;
					datapoint_new.S_KEY_ASP_DESCRIPTION = datapoint_new.keyValues.KEY_ASP_DESCRIPTION;
					// Same system name selection as for component rows: "%" takes the local system
					// values copied above.
					if (datapoint_new.keyValues.KEY_SYSTEM == "%")
					{
						datapoint_new.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_new.keyValues);
						datapoint_new.S_KEY_SYSTEM_NAME = datapoint_new.keyValues.KEY_LOCAL_SYSTEM_NAME;
						datapoint_new.S_KEY_SYSTEM_DESCRIPTION = datapoint_new.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
					}
					else
					{
						datapoint_new.S_KEY_SYSTEM = if_key.Create_System_Key(datapoint_new.keyValues);
						datapoint_new.S_KEY_SYSTEM_NAME = datapoint_new.keyValues.KEY_SYSTEM_NAME;
						datapoint_new.S_KEY_SYSTEM_DESCRIPTION = datapoint_new.keyValues.KEY_SYSTEM_DESCRIPTION;
					}
					// VDI_Key and VDI_Label are set here and survive the blanking loop at the end.
					datapoint_new.VDI_Key = if_key.Create_ASPISP_Key(datapoint_new.keyValues);
					datapoint_new.VDI_Label = datapoint_new.keyValues.KEY_ASP_DESCRIPTION;

					// Scratch integers for the summing loop, declared anew for each merged row.
					int resultInt = 0;
					int resultInt2 = 0;


					// Sums every component row with this KEY_ASP, across all pages. Example: three
					// component rows with VDI_1_1_1 "2", "0" and "1" give the merged row "3".
					foreach (DatapointFL21 datapoint in VDI.Where(x => x.keyValues.KEY_ASP == asp))
					{

						// Stays empty, as on component rows.
						datapoint_new.VDI_Communication = "";

						// Whatever the new row holds before its first addition is parsed; if that
						// is empty, null or not a number it counts as 0. After the first component
						// row, each field then holds that row's value.
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_1_1, out resultInt);
						int.TryParse(datapoint.VDI_1_1_1, out resultInt2);
						datapoint_new.VDI_1_1_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_1_2, out resultInt);
						int.TryParse(datapoint.VDI_1_1_2, out resultInt2);
						datapoint_new.VDI_1_1_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_1_3, out resultInt);
						int.TryParse(datapoint.VDI_1_1_3, out resultInt2);
						datapoint_new.VDI_1_1_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_1_4, out resultInt);
						int.TryParse(datapoint.VDI_1_1_4, out resultInt2);
						datapoint_new.VDI_1_1_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_2_1, out resultInt);
						int.TryParse(datapoint.VDI_1_2_1, out resultInt2);
						datapoint_new.VDI_1_2_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_2_2, out resultInt);
						int.TryParse(datapoint.VDI_1_2_2, out resultInt2);
						datapoint_new.VDI_1_2_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_3_1, out resultInt);
						int.TryParse(datapoint.VDI_1_3_1, out resultInt2);
						datapoint_new.VDI_1_3_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_3_2, out resultInt);
						int.TryParse(datapoint.VDI_1_3_2, out resultInt2);
						datapoint_new.VDI_1_3_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_3_3, out resultInt);
						int.TryParse(datapoint.VDI_1_3_3, out resultInt2);
						datapoint_new.VDI_1_3_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_3_4, out resultInt);
						int.TryParse(datapoint.VDI_1_3_4, out resultInt2);
						datapoint_new.VDI_1_3_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_1_3_5, out resultInt);
						int.TryParse(datapoint.VDI_1_3_5, out resultInt2);
						datapoint_new.VDI_1_3_5 = (resultInt + resultInt2).ToString();
						// The VDI_2_ and VDI_3_ totals here add up what the function entries gave
						// each component row.
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_1_1, out resultInt);
						int.TryParse(datapoint.VDI_2_1_1, out resultInt2);
						datapoint_new.VDI_2_1_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_1_2, out resultInt);
						int.TryParse(datapoint.VDI_2_1_2, out resultInt2);
						datapoint_new.VDI_2_1_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_1, out resultInt);
						int.TryParse(datapoint.VDI_2_2_1, out resultInt2);
						datapoint_new.VDI_2_2_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_2, out resultInt);
						int.TryParse(datapoint.VDI_2_2_2, out resultInt2);
						datapoint_new.VDI_2_2_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_3, out resultInt);
						int.TryParse(datapoint.VDI_2_2_3, out resultInt2);
						datapoint_new.VDI_2_2_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_4, out resultInt);
						int.TryParse(datapoint.VDI_2_2_4, out resultInt2);
						datapoint_new.VDI_2_2_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_5, out resultInt);
						int.TryParse(datapoint.VDI_2_2_5, out resultInt2);
						datapoint_new.VDI_2_2_5 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_6, out resultInt);
						int.TryParse(datapoint.VDI_2_2_6, out resultInt2);
						datapoint_new.VDI_2_2_6 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_7, out resultInt);
						int.TryParse(datapoint.VDI_2_2_7, out resultInt2);
						datapoint_new.VDI_2_2_7 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_8, out resultInt);
						int.TryParse(datapoint.VDI_2_2_8, out resultInt2);
						datapoint_new.VDI_2_2_8 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_9, out resultInt);
						int.TryParse(datapoint.VDI_2_2_9, out resultInt2);
						datapoint_new.VDI_2_2_9 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_10, out resultInt);
						int.TryParse(datapoint.VDI_2_2_10, out resultInt2);
						datapoint_new.VDI_2_2_10 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_11, out resultInt);
						int.TryParse(datapoint.VDI_2_2_11, out resultInt2);
						datapoint_new.VDI_2_2_11 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_2_12, out resultInt);
						int.TryParse(datapoint.VDI_2_2_12, out resultInt2);
						datapoint_new.VDI_2_2_12 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_1, out resultInt);
						int.TryParse(datapoint.VDI_2_3_1, out resultInt2);
						datapoint_new.VDI_2_3_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_2, out resultInt);
						int.TryParse(datapoint.VDI_2_3_2, out resultInt2);
						datapoint_new.VDI_2_3_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_3, out resultInt);
						int.TryParse(datapoint.VDI_2_3_3, out resultInt2);
						datapoint_new.VDI_2_3_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_4, out resultInt);
						int.TryParse(datapoint.VDI_2_3_4, out resultInt2);
						datapoint_new.VDI_2_3_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_5, out resultInt);
						int.TryParse(datapoint.VDI_2_3_5, out resultInt2);
						datapoint_new.VDI_2_3_5 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_6, out resultInt);
						int.TryParse(datapoint.VDI_2_3_6, out resultInt2);
						datapoint_new.VDI_2_3_6 = (resultInt + resultInt2).ToString();
						// As in the blocks above, skipping the reset before this step does not
						// matter, because int.TryParse writes its out value either way.
						int.TryParse(datapoint_new.VDI_2_3_7, out resultInt);
						int.TryParse(datapoint.VDI_2_3_7, out resultInt2);
						datapoint_new.VDI_2_3_7 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_8, out resultInt);
						int.TryParse(datapoint.VDI_2_3_8, out resultInt2);
						datapoint_new.VDI_2_3_8 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_3_9, out resultInt);
						int.TryParse(datapoint.VDI_2_3_9, out resultInt2);
						datapoint_new.VDI_2_3_9 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_4_1, out resultInt);
						int.TryParse(datapoint.VDI_2_4_1, out resultInt2);
						datapoint_new.VDI_2_4_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_4_2, out resultInt);
						int.TryParse(datapoint.VDI_2_4_2, out resultInt2);
						datapoint_new.VDI_2_4_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_4_3, out resultInt);
						int.TryParse(datapoint.VDI_2_4_3, out resultInt2);
						datapoint_new.VDI_2_4_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_4_4, out resultInt);
						int.TryParse(datapoint.VDI_2_4_4, out resultInt2);
						datapoint_new.VDI_2_4_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_4_5, out resultInt);
						int.TryParse(datapoint.VDI_2_4_5, out resultInt2);
						datapoint_new.VDI_2_4_5 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_5_1, out resultInt);
						int.TryParse(datapoint.VDI_2_5_1, out resultInt2);
						datapoint_new.VDI_2_5_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_5_2, out resultInt);
						int.TryParse(datapoint.VDI_2_5_2, out resultInt2);
						datapoint_new.VDI_2_5_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_5_3, out resultInt);
						int.TryParse(datapoint.VDI_2_5_3, out resultInt2);
						datapoint_new.VDI_2_5_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_5_4, out resultInt);
						int.TryParse(datapoint.VDI_2_5_4, out resultInt2);
						datapoint_new.VDI_2_5_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_6_1, out resultInt);
						int.TryParse(datapoint.VDI_2_6_1, out resultInt2);
						datapoint_new.VDI_2_6_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_6_2, out resultInt);
						int.TryParse(datapoint.VDI_2_6_2, out resultInt2);
						datapoint_new.VDI_2_6_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_6_3, out resultInt);
						int.TryParse(datapoint.VDI_2_6_3, out resultInt2);
						datapoint_new.VDI_2_6_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_6_4, out resultInt);
						int.TryParse(datapoint.VDI_2_6_4, out resultInt2);
						datapoint_new.VDI_2_6_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_6_5, out resultInt);
						int.TryParse(datapoint.VDI_2_6_5, out resultInt2);
						datapoint_new.VDI_2_6_5 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_2_7_1, out resultInt);
						int.TryParse(datapoint.VDI_2_7_1, out resultInt2);
						datapoint_new.VDI_2_7_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						// VDI_3_1_1 to VDI_3_1_6 are the last fields summed. Every field a
						// component row carries from VDI_1_1_1 to VDI_3_1_6 reaches the merged
						// row.
						int.TryParse(datapoint_new.VDI_3_1_1, out resultInt);
						int.TryParse(datapoint.VDI_3_1_1, out resultInt2);
						datapoint_new.VDI_3_1_1 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_3_1_2, out resultInt);
						int.TryParse(datapoint.VDI_3_1_2, out resultInt2);
						datapoint_new.VDI_3_1_2 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_3_1_3, out resultInt);
						int.TryParse(datapoint.VDI_3_1_3, out resultInt2);
						datapoint_new.VDI_3_1_3 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_3_1_4, out resultInt);
						int.TryParse(datapoint.VDI_3_1_4, out resultInt2);
						datapoint_new.VDI_3_1_4 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_3_1_5, out resultInt);
						int.TryParse(datapoint.VDI_3_1_5, out resultInt2);
						datapoint_new.VDI_3_1_5 = (resultInt + resultInt2).ToString();
						resultInt = 0;
						resultInt2 = 0;
						int.TryParse(datapoint_new.VDI_3_1_6, out resultInt);
						int.TryParse(datapoint.VDI_3_1_6, out resultInt2);
						datapoint_new.VDI_3_1_6 = (resultInt + resultInt2).ToString();

						// VDI_Warning is not copied from the component rows, so a "!!" flag on a
						// component does not appear on the merged row.
						datapoint_new.VDI_Note = "";
					}
					// Each merged row is added once its summing loop has run over all matching
					// component rows.
					VDI_out.Add(datapoint_new);
				}							
				// Blanks the ASP name and description and the ASP key strings on every returned
				// row. It runs after VDI_Key and VDI_Label were assigned, and because strings are
				// immutable, VDI_Label keeps the description text and VDI_Key keeps the key.
				// KEY_ASP itself stays set.
				foreach (DatapointFL21 value in VDI_out)
				{
					value.keyValues.KEY_ASP_NAME = "";
					value.keyValues.KEY_ASP_DESCRIPTION = "";
					value.S_KEY_ASP = "";
					value.S_KEY_ASP_NAME = "";
					value.S_KEY_ASP_DESCRIPTION = "";
				}
            }
            catch (System.Exception)
            {
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
			// Any exception is passed on to the caller, so a failed run is not mistaken for a
			// project with no stations.
			return VDI_out;
		}
	}
}
