/*
 * Builds function-list rows of type DatapointFL21, one for each component and each distinct
 * Communication value among that component's datapoints, across all given project pages. For each
 * row, keys from the page and the component are copied into a KeyValues object, from which if_key
 * builds the composite component, label, ASP and system keys. The mark colours come from the drop
 * cache. The group's datapoints are then tallied into the row's VDI_* string counters: first by
 * datapoint type, then by adding the counters of the function each datapoint names in the Local,
 * Server or Project list. GetFLFunctions runs before anything else, the pages are stored in
 * FL_Pages, and a non-empty result passes through SortFL21 before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using static G_Database;

namespace BELDANOR.Classes
{
	public partial class IF_FUNCTIONLIST
	{
		/// <summary>
		/// Returns every row built from ProjectPages. The number of rows is the sum, over all
		/// components of all pages, of the distinct Communication values among each component's
		/// datapoints, so a component with no datapoints produces no row. Example: a component
		/// whose three datapoints have Communication values A, B and A yields two rows, A counting
		/// two datapoints and B one.
		/// </summary>
		public List<DatapointFL21> GetFLComponents21(TreeNodeProject SelectedNode, List<ProjectPage> ProjectPages)
		{
			// Runs before the page loop, and its return value, if any, is not kept. Any effect it
			// has on the rows comes through state that this class or the function lists share.
			GetFLFunctions();
			List<DatapointFL21> _resultList = new List<DatapointFL21>();
			try
			{
				// FL_Pages is replaced on every call with a new list holding the same page
				// objects, so it reflects only the latest call. Adding to or removing from the
				// caller's list afterwards does not change it.
				FL_Pages = new List<ProjectPage>();
				FL_Pages.AddRange(ProjectPages);
				// Pages are handled in the order given, and rows are appended in that order until
				// SortFL21 reorders them at the end.
				using (List<ProjectPage>.Enumerator enumerator = FL_Pages.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ProjectPage _page = enumerator.Current;
						new List<Component>();
						List<Datapoint> _datapointList = new List<Datapoint>();
						// Both lists are fetched for the same PAGE_ID. This method uses the first
						// as the page's components and the second as the pool from which each
						// component's datapoints are picked by ID below.
						List<Component> _componentList = G.GetDefaultComponentsPage(_page.PAGE_ID);
						_datapointList = G.GetDefaultDatapointsPage(_page.PAGE_ID);
						using (List<Component>.Enumerator enumerator2 = _componentList.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								// Each component is processed on its own: its rows depend only on
								// the page, the component itself and the datapoints that carry its
								// ID.
								Component _component = enumerator2.Current;
								List<Datapoint> _datapointFiltedList = new List<Datapoint>();
								// The datapoint's ComponentID text must equal the component's
								// ComponentID after ToString exactly, including case and any
								// leading zeros. A datapoint whose text differs in any character
								// is not counted for this component.
								_datapointFiltedList = (from x in _datapointList
														where x.ComponentID == _component.ComponentID.ToString()
														select x).ToList();
								// Collects the distinct Communication values in first-seen order,
								// which sets the order of this component's rows before sorting. A
								// null Communication counts as one value of its own, because
								// Contains treats null as equal to null.
								List<string> _communicationList = new List<string>();
								foreach (Datapoint _filteredDatapoint in _datapointFiltedList)
								{
									// Checking Contains before Add keeps duplicates out. Example:
									// values A, B, A, B give the list A, B, and so two rows rather
									// than four.
									if (!_communicationList.Contains(_filteredDatapoint.Communication))
										_communicationList.Add(_filteredDatapoint.Communication);
								}
								bool _firstComponent = true;
								using (List<string>.Enumerator enumerator4 = _communicationList.GetEnumerator())
								{
									while (enumerator4.MoveNext())
									{
										// One pass of this loop produces exactly one row, for this
										// component and this communication value.
										string Communication = enumerator4.Current;
										List<Datapoint> _datapointComunicationList = new List<Datapoint>();
										// Picks this group's datapoints with ==, which also
										// matches null to null, so datapoints without a
										// Communication value form their own group and row.
										_datapointComunicationList = (from x in _datapointFiltedList
																	  where x.Communication == Communication
																	  select x).ToList();
										// Text fields that belong to a single datapoint are set to
										// empty because the row covers a whole group of
										// datapoints. ComponentID, PageID and Mark come from the
										// component.
										DatapointFL21 _DatapointFL21 = new DatapointFL21();
										_DatapointFL21.DatapointID = "";
										_DatapointFL21.ComponentID = _component.ComponentID;
										_DatapointFL21.PageID = _component.PageID;
										_DatapointFL21.Type = "";
										_DatapointFL21.Communication = "";
										_DatapointFL21.Key = "";
										_DatapointFL21.Counter = "";
										_DatapointFL21.Signal = "";
										_DatapointFL21.LVB = "";
										_DatapointFL21.Function = "";
										_DatapointFL21.FunctionShort = "";
										_DatapointFL21.FunctionLong = "";
										_DatapointFL21.Note = "";
										_DatapointFL21.Comment = "";
										_DatapointFL21.Function_Source = "";
										_DatapointFL21.Function_Name = "";
										_DatapointFL21.Function_Note = "";
										_DatapointFL21.MakroID = "";
										// The same Mark value is also copied into
										// KEY_COMPONENT_MARK and later used to look up the mark
										// style.
										_DatapointFL21.Mark = _component.Mark;
										_DatapointFL21.keyValues = new KeyValues();
										// Page-level keys are copied first, then the component
										// keys, then the local system keys. The datapoint-level
										// keys stay empty, as the row is not tied to one
										// datapoint.
										_DatapointFL21.keyValues.KEY_ASP_NAME = _page.KEY_ASP_NAME;
										_DatapointFL21.keyValues.KEY_ASP_DESCRIPTION = _page.KEY_ASP_DESCRIPTION;
										_DatapointFL21.keyValues.KEY_PROPERTY = _page.KEY_PROPERTY;
										_DatapointFL21.keyValues.KEY_BUILDING = _page.KEY_BUILDING;
										_DatapointFL21.keyValues.KEY_ASP = _page.KEY_ASP;
										_DatapointFL21.keyValues.KEY_CPU = _page.KEY_CPU;
										_DatapointFL21.keyValues.KEY_INSTALLATION = _page.KEY_INSTALLATION;
										_DatapointFL21.keyValues.KEY_ASSEMBLY = _page.KEY_ASSEMBLY;
										_DatapointFL21.keyValues.KEY_SYSTEM_NAME = _page.KEY_SYSTEM_NAME;
										_DatapointFL21.keyValues.KEY_SYSTEM_DESCRIPTION = _page.KEY_SYSTEM_DESCRIPTION;
										_DatapointFL21.keyValues.KEY_SYSTEM = _page.KEY_SYSTEM;
										_DatapointFL21.keyValues.KEY_TYP = _page.KEY_TYP;
										_DatapointFL21.keyValues.KEY_COMPONENT_SIGN = _component.Key;
										_DatapointFL21.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
										_DatapointFL21.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
										_DatapointFL21.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
										_DatapointFL21.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
										_DatapointFL21.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
										_DatapointFL21.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
										_DatapointFL21.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
										_DatapointFL21.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
										_DatapointFL21.keyValues.KEY_COMPONENT_ROOM = _component.Room;
										_DatapointFL21.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
										_DatapointFL21.keyValues.KEY_COMPONENT_MARK = _component.Mark;
										// These empty datapoint key parts go into the key builders
										// below, so the composite keys are built only from page
										// and component parts.
										_DatapointFL21.keyValues.KEY_DATAPOINT_SIGN = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_COUNTER = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_TYPE = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_LVB = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_SIGNAL = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_FUNCTION = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
										_DatapointFL21.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
										// The local system fields come from the component. They
										// matter further down when the page's KEY_SYSTEM is "%".
										_DatapointFL21.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
										_DatapointFL21.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
										_DatapointFL21.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
										// On pages whose KEY_SYSTEM_TYP is exactly "SchemaRoom",
										// the page's level and room replace the component values
										// copied above, unless the page holds "%", in which case
										// the component value stays.
										if(_page.KEY_SYSTEM_TYP == "SchemaRoom")
										{
											// Example: page KEY_LEVEL "%" with component Level
											// "L2" keeps "L2", while page KEY_LEVEL "L1" gives
											// "L1" whatever the component holds. The room on the
											// next line follows the same rule.
											_DatapointFL21.keyValues.KEY_COMPONENT_LEVEL = (_page.KEY_LEVEL == "%") ? _component.Level : _page.KEY_LEVEL;
											_DatapointFL21.keyValues.KEY_COMPONENT_ROOM = (_page.KEY_ROOM == "%") ? _component.Room : _page.KEY_ROOM;
										}
										// This must come after the SchemaRoom override: the keys
										// built here read keyValues, so they pick up the page's
										// level and room when the override applied.
										_DatapointFL21.S_KEY_DATAPOINT = "";
										_DatapointFL21.S_KEY_DATAPOINT_LABEL = "";
										// Component key, component label key and ASP key are all
										// built from the same filled keyValues. If a key part is
										// changed after this point, these strings no longer match
										// it.
										_DatapointFL21.S_KEY_COMPONENT = if_key.Create_Component_Key(_DatapointFL21.keyValues);
										_DatapointFL21.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(_DatapointFL21.keyValues);
										_DatapointFL21.S_KEY_ASP = if_key.Create_ASPISP_Key(_DatapointFL21.keyValues);
										// ASP name and description are copied from the page values
										// held in keyValues, not built by if_key.
										_DatapointFL21.S_KEY_ASP_NAME = _DatapointFL21.keyValues.KEY_ASP_NAME;
										_DatapointFL21.S_KEY_ASP_DESCRIPTION = _DatapointFL21.keyValues.KEY_ASP_DESCRIPTION;
										// The test reads KEY_SYSTEM as copied from the page. When
										// it is "%", the row's system name and description come
										// from the component's local system instead. In both
										// branches the system key is built by the same call.
										if (_DatapointFL21.keyValues.KEY_SYSTEM == "%")
										{
											_DatapointFL21.S_KEY_SYSTEM = if_key.Create_System_Key(_DatapointFL21.keyValues);
											// Example: page KEY_SYSTEM "%" with a component whose
											// Local_System_Name is "AHU1" gives S_KEY_SYSTEM_NAME
											// "AHU1". With any other page KEY_SYSTEM, the page's
											// KEY_SYSTEM_NAME is used.
											_DatapointFL21.S_KEY_SYSTEM_NAME = _DatapointFL21.keyValues.KEY_LOCAL_SYSTEM_NAME;
											_DatapointFL21.S_KEY_SYSTEM_DESCRIPTION = _DatapointFL21.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
										}
										else
										{
											_DatapointFL21.S_KEY_SYSTEM = if_key.Create_System_Key(_DatapointFL21.keyValues);
											_DatapointFL21.S_KEY_SYSTEM_NAME = _DatapointFL21.keyValues.KEY_SYSTEM_NAME;
											_DatapointFL21.S_KEY_SYSTEM_DESCRIPTION = _DatapointFL21.keyValues.KEY_SYSTEM_DESCRIPTION;
										}
										if (_firstComponent)
										{
											_DatapointFL21.VDI_Key = _DatapointFL21.S_KEY_COMPONENT;
											_DatapointFL21.VDI_Label = _DatapointFL21.S_KEY_COMPONENT_LABEL;
											_firstComponent = false;
										}
										else
										{
											_DatapointFL21.VDI_Key = _DatapointFL21.S_KEY_COMPONENT;
											_DatapointFL21.VDI_Label = _DatapointFL21.S_KEY_COMPONENT_LABEL;
										}
										// The mark style is found by exact Name match on the
										// component's Mark. FirstOrDefault returns the first entry
										// with that name, or null when there is none.
										DropMarkStyleCache markCache = G_DropCache.G.Mark_Style.FirstOrDefault((DropMarkStyleCache x) => x.Name == _component.Mark);
										// These defaults stay in place when no style of that name
										// exists: transparent fill, black stroke and an empty
										// style.
										_DatapointFL21.mark_fill = Colors.Transparent;
										_DatapointFL21.mark_stroke = Colors.Black;
										_DatapointFL21.mark_style = "";
										// A found style replaces all three values together, so
										// fill, stroke and style always come from the same source.
										if (markCache != null)
										{
											_DatapointFL21.mark_fill = markCache.Fill;
											_DatapointFL21.mark_stroke = markCache.Stroke;
											_DatapointFL21.mark_style = markCache.Style;
										}
										// The group's communication value is stored here, while
										// the Communication field set near the top stays empty.
										_DatapointFL21.VDI_Communication = Communication;
										// Each datapoint of the group adds to the row's counters.
										// The counters are strings, parsed and rewritten on every
										// addition, so the row holds totals for the whole group
										// once the loop ends.
										using (IEnumerator<Datapoint> enumerator5 = _datapointComunicationList.GetEnumerator())
										{
											while (enumerator5.MoveNext())
											{
												Datapoint _datapoint = enumerator5.Current;
												// Working values reused for every counter update.
												// int.TryParse always writes its out argument and
												// gives 0 for null, empty or non-numeric text, or a
												// number outside the int range, so a counter that
												// has never been set starts from 0.
												int _Base = 0;
												int _Value1 = 0;
												// Each type test compares the exact, case-sensitive
												// code. A datapoint whose type is not among the
												// listed codes adds to none of these counters,
												// though it still goes through the function lookup
												// below.
												if (_datapoint.Type == "AI")
												{
													_Base = 0;
													_Value1 = 0;
													// Example: VDI_1_1_1 starts unset or empty and
													// parses to 0, so the first AI datapoint makes it
													// "1" and a second one makes it "2".
													int.TryParse(_DatapointFL21.VDI_1_1_1, out _Value1);
													_DatapointFL21.VDI_1_1_1 = (1 + _Value1).ToString();
												}
												// The | operator on bools evaluates every
												// comparison, but the result is the same as with ||.
												// BI, ZE and MI datapoints all add to VDI_1_1_2.
												if (_datapoint.Type == "BI" | _datapoint.Type == "ZE" | _datapoint.Type == "MI")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_1_2, out _Value1);
													_DatapointFL21.VDI_1_1_2 = (1 + _Value1).ToString();
												}
												if (_datapoint.Type == "AO")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_1_3, out _Value1);
													_DatapointFL21.VDI_1_1_3 = (1 + _Value1).ToString();
												}
												// BO and MO share VDI_1_1_4, in the same way that
												// BI, ZE and MI share VDI_1_1_2.
												if (_datapoint.Type == "BO" | _datapoint.Type == "MO")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_1_4, out _Value1);
													_DatapointFL21.VDI_1_1_4 = (1 + _Value1).ToString();
												}
												if (_datapoint.Type == "AV")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_2_1, out _Value1);
													_DatapointFL21.VDI_1_2_1 = (1 + _Value1).ToString();
												}
												// BV and MV share VDI_1_2_2.
												if (_datapoint.Type == "BV" | _datapoint.Type == "MV")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_2_2, out _Value1);
													_DatapointFL21.VDI_1_2_2 = (1 + _Value1).ToString();
												}
												// SCHED, CAL, NC and TLOG each have a counter of
												// their own, VDI_1_3_1 to VDI_1_3_4.
												if (_datapoint.Type == "SCHED")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_3_1, out _Value1);
													_DatapointFL21.VDI_1_3_1 = (1 + _Value1).ToString();
												}
												if (_datapoint.Type == "CAL")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_3_2, out _Value1);
													_DatapointFL21.VDI_1_3_2 = (1 + _Value1).ToString();
												}
												if (_datapoint.Type == "NC")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_3_3, out _Value1);
													_DatapointFL21.VDI_1_3_3 = (1 + _Value1).ToString();
												}
												if (_datapoint.Type == "TLOG")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_3_4, out _Value1);
													_DatapointFL21.VDI_1_3_4 = (1 + _Value1).ToString();
												}
												// Five codes, KO, DEV, LP, EE and SV, add to the
												// single counter VDI_1_3_5. Adding another code here
												// changes that shared count.
												if (_datapoint.Type == "KO" | _datapoint.Type == "DEV" | _datapoint.Type == "LP" | _datapoint.Type == "EE" | _datapoint.Type == "SV")
												{
													_Base = 0;
													_Value1 = 0;
													int.TryParse(_DatapointFL21.VDI_1_3_5, out _Value1);
													_DatapointFL21.VDI_1_3_5 = (1 + _Value1).ToString();
												}
												// After the type count, the datapoint's
												// Function_Name is looked up in the list that
												// matches its Function_Source. The match is exact
												// and case-sensitive on both the source and the
												// name.
												switch (_datapoint.Function_Source)
												{
													// Local datapoints are resolved against
													// G_Local_F_List_2021.
													case "Local":
														// The list is scanned twice, once by Count and once
														// by First. If several entries share the name, only
														// the first one is used.
														if (G_Local_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
														{
															// _FL supplies the per-function counters that are
															// added onto the row below.
															F_List_2021 _FL = G_Local_F_List_2021.First(x => x.Name == _datapoint.Function_Name);
															_Base = 0;
															_Value1 = 0;
															// Every counter of the function is added onto the
															// row counter of the same name, so a datapoint
															// contributes both its type count and its function's
															// counters.
															int.TryParse(_DatapointFL21.VDI_1_1_1, out _Base);
															int.TryParse(_FL.VDI_1_1_1, out _Value1);
															// Example: an AI datapoint on a new row first sets
															// VDI_1_1_1 to "1". A function whose VDI_1_1_1 is
															// "2" then raises it to "3". A function value that
															// does not parse adds 0.
															_DatapointFL21.VDI_1_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_2, out _Base);
															int.TryParse(_FL.VDI_1_1_2, out _Value1);
															_DatapointFL21.VDI_1_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_3, out _Base);
															int.TryParse(_FL.VDI_1_1_3, out _Value1);
															_DatapointFL21.VDI_1_1_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_4, out _Base);
															int.TryParse(_FL.VDI_1_1_4, out _Value1);
															_DatapointFL21.VDI_1_1_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_2_1, out _Base);
															int.TryParse(_FL.VDI_1_2_1, out _Value1);
															_DatapointFL21.VDI_1_2_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_2_2, out _Base);
															int.TryParse(_FL.VDI_1_2_2, out _Value1);
															_DatapointFL21.VDI_1_2_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_1, out _Base);
															int.TryParse(_FL.VDI_1_3_1, out _Value1);
															_DatapointFL21.VDI_1_3_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_2, out _Base);
															int.TryParse(_FL.VDI_1_3_2, out _Value1);
															_DatapointFL21.VDI_1_3_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_3, out _Base);
															int.TryParse(_FL.VDI_1_3_3, out _Value1);
															_DatapointFL21.VDI_1_3_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_4, out _Base);
															int.TryParse(_FL.VDI_1_3_4, out _Value1);
															_DatapointFL21.VDI_1_3_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_5, out _Base);
															int.TryParse(_FL.VDI_1_3_5, out _Value1);
															_DatapointFL21.VDI_1_3_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															// The VDI_2_* and VDI_3_* counters are changed only
															// by these function additions and never by the type
															// tests, so they come entirely from the functions
															// that the group's datapoints name.
															int.TryParse(_DatapointFL21.VDI_2_1_1, out _Base);
															int.TryParse(_FL.VDI_2_1_1, out _Value1);
															_DatapointFL21.VDI_2_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_1_2, out _Base);
															int.TryParse(_FL.VDI_2_1_2, out _Value1);
															_DatapointFL21.VDI_2_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_1, out _Base);
															int.TryParse(_FL.VDI_2_2_1, out _Value1);
															_DatapointFL21.VDI_2_2_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_2, out _Base);
															int.TryParse(_FL.VDI_2_2_2, out _Value1);
															_DatapointFL21.VDI_2_2_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_3, out _Base);
															int.TryParse(_FL.VDI_2_2_3, out _Value1);
															_DatapointFL21.VDI_2_2_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_4, out _Base);
															int.TryParse(_FL.VDI_2_2_4, out _Value1);
															_DatapointFL21.VDI_2_2_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_5, out _Base);
															int.TryParse(_FL.VDI_2_2_5, out _Value1);
															_DatapointFL21.VDI_2_2_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_6, out _Base);
															int.TryParse(_FL.VDI_2_2_6, out _Value1);
															_DatapointFL21.VDI_2_2_6 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_7, out _Base);
															int.TryParse(_FL.VDI_2_2_7, out _Value1);
															_DatapointFL21.VDI_2_2_7 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_8, out _Base);
															int.TryParse(_FL.VDI_2_2_8, out _Value1);
															_DatapointFL21.VDI_2_2_8 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_9, out _Base);
															int.TryParse(_FL.VDI_2_2_9, out _Value1);
															_DatapointFL21.VDI_2_2_9 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_10, out _Base);
															int.TryParse(_FL.VDI_2_2_10, out _Value1);
															_DatapointFL21.VDI_2_2_10 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_11, out _Base);
															int.TryParse(_FL.VDI_2_2_11, out _Value1);
															_DatapointFL21.VDI_2_2_11 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_12, out _Base);
															int.TryParse(_FL.VDI_2_2_12, out _Value1);
															_DatapointFL21.VDI_2_2_12 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_1, out _Base);
															int.TryParse(_FL.VDI_2_3_1, out _Value1);
															_DatapointFL21.VDI_2_3_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_2, out _Base);
															int.TryParse(_FL.VDI_2_3_2, out _Value1);
															_DatapointFL21.VDI_2_3_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_3, out _Base);
															int.TryParse(_FL.VDI_2_3_3, out _Value1);
															_DatapointFL21.VDI_2_3_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_4, out _Base);
															int.TryParse(_FL.VDI_2_3_4, out _Value1);
															_DatapointFL21.VDI_2_3_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_5, out _Base);
															int.TryParse(_FL.VDI_2_3_5, out _Value1);
															_DatapointFL21.VDI_2_3_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_6, out _Base);
															int.TryParse(_FL.VDI_2_3_6, out _Value1);
															_DatapointFL21.VDI_2_3_6 = (_Base + _Value1).ToString();
															// _Base and _Value1 are not zeroed here, but
															// TryParse overwrites both out values, so the sum
															// still uses only the two VDI_2_3_7 values.
															int.TryParse(_DatapointFL21.VDI_2_3_7, out _Base);
															int.TryParse(_FL.VDI_2_3_7, out _Value1);
															_DatapointFL21.VDI_2_3_7 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_8, out _Base);
															int.TryParse(_FL.VDI_2_3_8, out _Value1);
															_DatapointFL21.VDI_2_3_8 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_9, out _Base);
															int.TryParse(_FL.VDI_2_3_9, out _Value1);
															_DatapointFL21.VDI_2_3_9 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_1, out _Base);
															int.TryParse(_FL.VDI_2_4_1, out _Value1);
															_DatapointFL21.VDI_2_4_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_2, out _Base);
															int.TryParse(_FL.VDI_2_4_2, out _Value1);
															_DatapointFL21.VDI_2_4_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_3, out _Base);
															int.TryParse(_FL.VDI_2_4_3, out _Value1);
															_DatapointFL21.VDI_2_4_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_4, out _Base);
															int.TryParse(_FL.VDI_2_4_4, out _Value1);
															_DatapointFL21.VDI_2_4_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_5, out _Base);
															int.TryParse(_FL.VDI_2_4_5, out _Value1);
															_DatapointFL21.VDI_2_4_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_1, out _Base);
															int.TryParse(_FL.VDI_2_5_1, out _Value1);
															_DatapointFL21.VDI_2_5_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_2, out _Base);
															int.TryParse(_FL.VDI_2_5_2, out _Value1);
															_DatapointFL21.VDI_2_5_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_3, out _Base);
															int.TryParse(_FL.VDI_2_5_3, out _Value1);
															_DatapointFL21.VDI_2_5_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_4, out _Base);
															int.TryParse(_FL.VDI_2_5_4, out _Value1);
															_DatapointFL21.VDI_2_5_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_1, out _Base);
															int.TryParse(_FL.VDI_2_6_1, out _Value1);
															_DatapointFL21.VDI_2_6_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_2, out _Base);
															int.TryParse(_FL.VDI_2_6_2, out _Value1);
															_DatapointFL21.VDI_2_6_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_3, out _Base);
															int.TryParse(_FL.VDI_2_6_3, out _Value1);
															_DatapointFL21.VDI_2_6_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_4, out _Base);
															int.TryParse(_FL.VDI_2_6_4, out _Value1);
															_DatapointFL21.VDI_2_6_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_5, out _Base);
															int.TryParse(_FL.VDI_2_6_5, out _Value1);
															_DatapointFL21.VDI_2_6_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_7_1, out _Base);
															int.TryParse(_FL.VDI_2_7_1, out _Value1);
															_DatapointFL21.VDI_2_7_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															// The last block, VDI_3_1_1 to VDI_3_1_6, is summed
															// the same way as the blocks before it.
															int.TryParse(_DatapointFL21.VDI_3_1_1, out _Base);
															int.TryParse(_FL.VDI_3_1_1, out _Value1);
															_DatapointFL21.VDI_3_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_2, out _Base);
															int.TryParse(_FL.VDI_3_1_2, out _Value1);
															_DatapointFL21.VDI_3_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_3, out _Base);
															int.TryParse(_FL.VDI_3_1_3, out _Value1);
															_DatapointFL21.VDI_3_1_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_4, out _Base);
															int.TryParse(_FL.VDI_3_1_4, out _Value1);
															_DatapointFL21.VDI_3_1_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_5, out _Base);
															int.TryParse(_FL.VDI_3_1_5, out _Value1);
															_DatapointFL21.VDI_3_1_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_6, out _Base);
															int.TryParse(_FL.VDI_3_1_6, out _Value1);
															_DatapointFL21.VDI_3_1_6 = (_Base + _Value1).ToString();
															// Each datapoint whose function resolves resets
															// VDI_Note to empty.
															_DatapointFL21.VDI_Note = "";
															// continue applies to the enclosing datapoint loop,
															// not to the switch, so the VDI_Warning assignment
															// after the switch is skipped for this datapoint.
															continue;
														}
														// Reached when no Local function has the name.
														// Leaving the switch leads to the warning below.
														break;
													// Server datapoints follow the same summing as the
													// Local case, against G_Server_F_List_2021.
													case "Server":
														if (G_Server_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
														{
															// As in the Local case, when several entries share
															// the name, the first one is used.
															F_List_2021 _FL2 = G_Server_F_List_2021.First(x => x.Name == _datapoint.Function_Name);
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_1, out _Base);
															int.TryParse(_FL2.VDI_1_1_1, out _Value1);
															_DatapointFL21.VDI_1_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_2, out _Base);
															int.TryParse(_FL2.VDI_1_1_2, out _Value1);
															_DatapointFL21.VDI_1_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_3, out _Base);
															int.TryParse(_FL2.VDI_1_1_3, out _Value1);
															_DatapointFL21.VDI_1_1_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_4, out _Base);
															int.TryParse(_FL2.VDI_1_1_4, out _Value1);
															_DatapointFL21.VDI_1_1_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_2_1, out _Base);
															int.TryParse(_FL2.VDI_1_2_1, out _Value1);
															_DatapointFL21.VDI_1_2_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_2_2, out _Base);
															int.TryParse(_FL2.VDI_1_2_2, out _Value1);
															_DatapointFL21.VDI_1_2_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_1, out _Base);
															int.TryParse(_FL2.VDI_1_3_1, out _Value1);
															_DatapointFL21.VDI_1_3_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_2, out _Base);
															int.TryParse(_FL2.VDI_1_3_2, out _Value1);
															_DatapointFL21.VDI_1_3_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_3, out _Base);
															int.TryParse(_FL2.VDI_1_3_3, out _Value1);
															_DatapointFL21.VDI_1_3_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_4, out _Base);
															int.TryParse(_FL2.VDI_1_3_4, out _Value1);
															_DatapointFL21.VDI_1_3_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_5, out _Base);
															int.TryParse(_FL2.VDI_1_3_5, out _Value1);
															_DatapointFL21.VDI_1_3_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_1_1, out _Base);
															int.TryParse(_FL2.VDI_2_1_1, out _Value1);
															_DatapointFL21.VDI_2_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_1_2, out _Base);
															int.TryParse(_FL2.VDI_2_1_2, out _Value1);
															_DatapointFL21.VDI_2_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_1, out _Base);
															int.TryParse(_FL2.VDI_2_2_1, out _Value1);
															_DatapointFL21.VDI_2_2_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_2, out _Base);
															int.TryParse(_FL2.VDI_2_2_2, out _Value1);
															_DatapointFL21.VDI_2_2_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_3, out _Base);
															int.TryParse(_FL2.VDI_2_2_3, out _Value1);
															_DatapointFL21.VDI_2_2_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_4, out _Base);
															int.TryParse(_FL2.VDI_2_2_4, out _Value1);
															_DatapointFL21.VDI_2_2_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_5, out _Base);
															int.TryParse(_FL2.VDI_2_2_5, out _Value1);
															_DatapointFL21.VDI_2_2_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_6, out _Base);
															int.TryParse(_FL2.VDI_2_2_6, out _Value1);
															_DatapointFL21.VDI_2_2_6 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_7, out _Base);
															int.TryParse(_FL2.VDI_2_2_7, out _Value1);
															_DatapointFL21.VDI_2_2_7 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_8, out _Base);
															int.TryParse(_FL2.VDI_2_2_8, out _Value1);
															_DatapointFL21.VDI_2_2_8 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_9, out _Base);
															int.TryParse(_FL2.VDI_2_2_9, out _Value1);
															_DatapointFL21.VDI_2_2_9 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_10, out _Base);
															int.TryParse(_FL2.VDI_2_2_10, out _Value1);
															_DatapointFL21.VDI_2_2_10 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_11, out _Base);
															int.TryParse(_FL2.VDI_2_2_11, out _Value1);
															_DatapointFL21.VDI_2_2_11 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_12, out _Base);
															int.TryParse(_FL2.VDI_2_2_12, out _Value1);
															_DatapointFL21.VDI_2_2_12 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_1, out _Base);
															int.TryParse(_FL2.VDI_2_3_1, out _Value1);
															_DatapointFL21.VDI_2_3_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_2, out _Base);
															int.TryParse(_FL2.VDI_2_3_2, out _Value1);
															_DatapointFL21.VDI_2_3_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_3, out _Base);
															int.TryParse(_FL2.VDI_2_3_3, out _Value1);
															_DatapointFL21.VDI_2_3_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_4, out _Base);
															int.TryParse(_FL2.VDI_2_3_4, out _Value1);
															_DatapointFL21.VDI_2_3_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_5, out _Base);
															int.TryParse(_FL2.VDI_2_3_5, out _Value1);
															_DatapointFL21.VDI_2_3_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_6, out _Base);
															int.TryParse(_FL2.VDI_2_3_6, out _Value1);
															_DatapointFL21.VDI_2_3_6 = (_Base + _Value1).ToString();
															int.TryParse(_DatapointFL21.VDI_2_3_7, out _Base);
															int.TryParse(_FL2.VDI_2_3_7, out _Value1);
															_DatapointFL21.VDI_2_3_7 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_8, out _Base);
															int.TryParse(_FL2.VDI_2_3_8, out _Value1);
															_DatapointFL21.VDI_2_3_8 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_9, out _Base);
															int.TryParse(_FL2.VDI_2_3_9, out _Value1);
															_DatapointFL21.VDI_2_3_9 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_1, out _Base);
															int.TryParse(_FL2.VDI_2_4_1, out _Value1);
															_DatapointFL21.VDI_2_4_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_2, out _Base);
															int.TryParse(_FL2.VDI_2_4_2, out _Value1);
															_DatapointFL21.VDI_2_4_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_3, out _Base);
															int.TryParse(_FL2.VDI_2_4_3, out _Value1);
															_DatapointFL21.VDI_2_4_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_4, out _Base);
															int.TryParse(_FL2.VDI_2_4_4, out _Value1);
															_DatapointFL21.VDI_2_4_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_5, out _Base);
															int.TryParse(_FL2.VDI_2_4_5, out _Value1);
															_DatapointFL21.VDI_2_4_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_1, out _Base);
															int.TryParse(_FL2.VDI_2_5_1, out _Value1);
															_DatapointFL21.VDI_2_5_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_2, out _Base);
															int.TryParse(_FL2.VDI_2_5_2, out _Value1);
															_DatapointFL21.VDI_2_5_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_3, out _Base);
															int.TryParse(_FL2.VDI_2_5_3, out _Value1);
															_DatapointFL21.VDI_2_5_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_4, out _Base);
															int.TryParse(_FL2.VDI_2_5_4, out _Value1);
															_DatapointFL21.VDI_2_5_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_1, out _Base);
															int.TryParse(_FL2.VDI_2_6_1, out _Value1);
															_DatapointFL21.VDI_2_6_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_2, out _Base);
															int.TryParse(_FL2.VDI_2_6_2, out _Value1);
															_DatapointFL21.VDI_2_6_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_3, out _Base);
															int.TryParse(_FL2.VDI_2_6_3, out _Value1);
															_DatapointFL21.VDI_2_6_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_4, out _Base);
															int.TryParse(_FL2.VDI_2_6_4, out _Value1);
															_DatapointFL21.VDI_2_6_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_5, out _Base);
															int.TryParse(_FL2.VDI_2_6_5, out _Value1);
															_DatapointFL21.VDI_2_6_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_7_1, out _Base);
															int.TryParse(_FL2.VDI_2_7_1, out _Value1);
															_DatapointFL21.VDI_2_7_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_1, out _Base);
															int.TryParse(_FL2.VDI_3_1_1, out _Value1);
															_DatapointFL21.VDI_3_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_2, out _Base);
															int.TryParse(_FL2.VDI_3_1_2, out _Value1);
															_DatapointFL21.VDI_3_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_3, out _Base);
															int.TryParse(_FL2.VDI_3_1_3, out _Value1);
															_DatapointFL21.VDI_3_1_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_4, out _Base);
															int.TryParse(_FL2.VDI_3_1_4, out _Value1);
															_DatapointFL21.VDI_3_1_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_5, out _Base);
															int.TryParse(_FL2.VDI_3_1_5, out _Value1);
															_DatapointFL21.VDI_3_1_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_6, out _Base);
															int.TryParse(_FL2.VDI_3_1_6, out _Value1);
															_DatapointFL21.VDI_3_1_6 = (_Base + _Value1).ToString();
															// Same note reset as for a resolved Local function.
															_DatapointFL21.VDI_Note = "";
															// As in the Local case, this skips the warning for a
															// datapoint whose function was found.
															continue;
														}
														// Reached when no Server function has the name, so
														// the warning is set.
														break;
													// Project datapoints are summed in the same way
													// against G_Project_F_List_2021.
													case "Project":
														if (G_Project_F_List_2021.Where(x => x.Name == _datapoint.Function_Name).Count() > 0)
														{
															// The first Project entry with the matching name
															// supplies the counters that are added.
															F_List_2021 _FL3 = G_Project_F_List_2021.First(x => x.Name == _datapoint.Function_Name);
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_1, out _Base);
															int.TryParse(_FL3.VDI_1_1_1, out _Value1);
															_DatapointFL21.VDI_1_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_2, out _Base);
															int.TryParse(_FL3.VDI_1_1_2, out _Value1);
															_DatapointFL21.VDI_1_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_3, out _Base);
															int.TryParse(_FL3.VDI_1_1_3, out _Value1);
															_DatapointFL21.VDI_1_1_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_1_4, out _Base);
															int.TryParse(_FL3.VDI_1_1_4, out _Value1);
															_DatapointFL21.VDI_1_1_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_2_1, out _Base);
															int.TryParse(_FL3.VDI_1_2_1, out _Value1);
															_DatapointFL21.VDI_1_2_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_2_2, out _Base);
															int.TryParse(_FL3.VDI_1_2_2, out _Value1);
															_DatapointFL21.VDI_1_2_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_1, out _Base);
															int.TryParse(_FL3.VDI_1_3_1, out _Value1);
															_DatapointFL21.VDI_1_3_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_2, out _Base);
															int.TryParse(_FL3.VDI_1_3_2, out _Value1);
															_DatapointFL21.VDI_1_3_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_3, out _Base);
															int.TryParse(_FL3.VDI_1_3_3, out _Value1);
															_DatapointFL21.VDI_1_3_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_4, out _Base);
															int.TryParse(_FL3.VDI_1_3_4, out _Value1);
															_DatapointFL21.VDI_1_3_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_1_3_5, out _Base);
															int.TryParse(_FL3.VDI_1_3_5, out _Value1);
															_DatapointFL21.VDI_1_3_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_1_1, out _Base);
															int.TryParse(_FL3.VDI_2_1_1, out _Value1);
															_DatapointFL21.VDI_2_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_1_2, out _Base);
															int.TryParse(_FL3.VDI_2_1_2, out _Value1);
															_DatapointFL21.VDI_2_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_1, out _Base);
															int.TryParse(_FL3.VDI_2_2_1, out _Value1);
															_DatapointFL21.VDI_2_2_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_2, out _Base);
															int.TryParse(_FL3.VDI_2_2_2, out _Value1);
															_DatapointFL21.VDI_2_2_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_3, out _Base);
															int.TryParse(_FL3.VDI_2_2_3, out _Value1);
															_DatapointFL21.VDI_2_2_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_4, out _Base);
															int.TryParse(_FL3.VDI_2_2_4, out _Value1);
															_DatapointFL21.VDI_2_2_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_5, out _Base);
															int.TryParse(_FL3.VDI_2_2_5, out _Value1);
															_DatapointFL21.VDI_2_2_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_6, out _Base);
															int.TryParse(_FL3.VDI_2_2_6, out _Value1);
															_DatapointFL21.VDI_2_2_6 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_7, out _Base);
															int.TryParse(_FL3.VDI_2_2_7, out _Value1);
															_DatapointFL21.VDI_2_2_7 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_8, out _Base);
															int.TryParse(_FL3.VDI_2_2_8, out _Value1);
															_DatapointFL21.VDI_2_2_8 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_9, out _Base);
															int.TryParse(_FL3.VDI_2_2_9, out _Value1);
															_DatapointFL21.VDI_2_2_9 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_10, out _Base);
															int.TryParse(_FL3.VDI_2_2_10, out _Value1);
															_DatapointFL21.VDI_2_2_10 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_11, out _Base);
															int.TryParse(_FL3.VDI_2_2_11, out _Value1);
															_DatapointFL21.VDI_2_2_11 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_2_12, out _Base);
															int.TryParse(_FL3.VDI_2_2_12, out _Value1);
															_DatapointFL21.VDI_2_2_12 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_1, out _Base);
															int.TryParse(_FL3.VDI_2_3_1, out _Value1);
															_DatapointFL21.VDI_2_3_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_2, out _Base);
															int.TryParse(_FL3.VDI_2_3_2, out _Value1);
															_DatapointFL21.VDI_2_3_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_3, out _Base);
															int.TryParse(_FL3.VDI_2_3_3, out _Value1);
															_DatapointFL21.VDI_2_3_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_4, out _Base);
															int.TryParse(_FL3.VDI_2_3_4, out _Value1);
															_DatapointFL21.VDI_2_3_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_5, out _Base);
															int.TryParse(_FL3.VDI_2_3_5, out _Value1);
															_DatapointFL21.VDI_2_3_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_6, out _Base);
															int.TryParse(_FL3.VDI_2_3_6, out _Value1);
															_DatapointFL21.VDI_2_3_6 = (_Base + _Value1).ToString();
															int.TryParse(_DatapointFL21.VDI_2_3_7, out _Base);
															int.TryParse(_FL3.VDI_2_3_7, out _Value1);
															_DatapointFL21.VDI_2_3_7 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_8, out _Base);
															int.TryParse(_FL3.VDI_2_3_8, out _Value1);
															_DatapointFL21.VDI_2_3_8 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_3_9, out _Base);
															int.TryParse(_FL3.VDI_2_3_9, out _Value1);
															_DatapointFL21.VDI_2_3_9 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_1, out _Base);
															int.TryParse(_FL3.VDI_2_4_1, out _Value1);
															_DatapointFL21.VDI_2_4_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_2, out _Base);
															int.TryParse(_FL3.VDI_2_4_2, out _Value1);
															_DatapointFL21.VDI_2_4_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_3, out _Base);
															int.TryParse(_FL3.VDI_2_4_3, out _Value1);
															_DatapointFL21.VDI_2_4_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_4, out _Base);
															int.TryParse(_FL3.VDI_2_4_4, out _Value1);
															_DatapointFL21.VDI_2_4_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_4_5, out _Base);
															int.TryParse(_FL3.VDI_2_4_5, out _Value1);
															_DatapointFL21.VDI_2_4_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_1, out _Base);
															int.TryParse(_FL3.VDI_2_5_1, out _Value1);
															_DatapointFL21.VDI_2_5_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_2, out _Base);
															int.TryParse(_FL3.VDI_2_5_2, out _Value1);
															_DatapointFL21.VDI_2_5_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_3, out _Base);
															int.TryParse(_FL3.VDI_2_5_3, out _Value1);
															_DatapointFL21.VDI_2_5_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_5_4, out _Base);
															int.TryParse(_FL3.VDI_2_5_4, out _Value1);
															_DatapointFL21.VDI_2_5_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_1, out _Base);
															int.TryParse(_FL3.VDI_2_6_1, out _Value1);
															_DatapointFL21.VDI_2_6_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_2, out _Base);
															int.TryParse(_FL3.VDI_2_6_2, out _Value1);
															_DatapointFL21.VDI_2_6_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_3, out _Base);
															int.TryParse(_FL3.VDI_2_6_3, out _Value1);
															_DatapointFL21.VDI_2_6_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_4, out _Base);
															int.TryParse(_FL3.VDI_2_6_4, out _Value1);
															_DatapointFL21.VDI_2_6_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_6_5, out _Base);
															int.TryParse(_FL3.VDI_2_6_5, out _Value1);
															_DatapointFL21.VDI_2_6_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_2_7_1, out _Base);
															int.TryParse(_FL3.VDI_2_7_1, out _Value1);
															_DatapointFL21.VDI_2_7_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_1, out _Base);
															int.TryParse(_FL3.VDI_3_1_1, out _Value1);
															_DatapointFL21.VDI_3_1_1 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_2, out _Base);
															int.TryParse(_FL3.VDI_3_1_2, out _Value1);
															_DatapointFL21.VDI_3_1_2 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_3, out _Base);
															int.TryParse(_FL3.VDI_3_1_3, out _Value1);
															_DatapointFL21.VDI_3_1_3 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_4, out _Base);
															int.TryParse(_FL3.VDI_3_1_4, out _Value1);
															_DatapointFL21.VDI_3_1_4 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_5, out _Base);
															int.TryParse(_FL3.VDI_3_1_5, out _Value1);
															_DatapointFL21.VDI_3_1_5 = (_Base + _Value1).ToString();
															_Base = 0;
															_Value1 = 0;
															int.TryParse(_DatapointFL21.VDI_3_1_6, out _Base);
															int.TryParse(_FL3.VDI_3_1_6, out _Value1);
															_DatapointFL21.VDI_3_1_6 = (_Base + _Value1).ToString();
															// Same note reset and warning skip as for the other
															// two sources.
															_DatapointFL21.VDI_Note = "";
															continue;
														}
														// Reached when no Project function has the name, so
														// the warning is set.
														break;
													// Any other Function_Source, including an empty or
													// null one, resolves no function and falls through
													// to the warning.
													default:
														break;
												}
												// Set whenever a datapoint's function is not
												// resolved. Nothing later in this method clears it,
												// so one unresolved datapoint leaves "!!" on the
												// whole row even if the others in the group resolve.
												// Its type count is still added.
												_DatapointFL21.VDI_Warning = "!!";
											}
										}
										// The row is added only after all of its group's
										// datapoints have been tallied, so its counters hold the
										// final totals for this component and communication value.
										_resultList.Add(_DatapointFL21);
									}
								}
							}
						}
					}
				}
				// An empty list is returned as built, without sorting. Otherwise the list returned
				// by SortFL21 replaces the built one.
				if (_resultList.Count() > 0)
					_resultList = this.SortFL21(_resultList);
			}
			catch (Exception)
			{
				// A bare throw passes the same exception on with its original stack trace.
				throw;
			}
			// An exception anywhere in the loops is passed on to the caller, so no partial list
			// is returned.
			return _resultList;
		}
	}
}
