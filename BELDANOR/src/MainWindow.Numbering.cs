/*
 * Assigns running numbers to the wires and datapoints on the pages under a selected project-tree
 * node and writes the results back through G_Database. It also holds context-menu handlers for PDF
 * export, graph generation and matching. Each numbering routine resets the shared
 * ProjectAspIspPages field and lets AspIspFindChildPages fill it from the node. It then loads each
 * page's components and their wires or datapoints, matching them by ComponentID as text. Counters
 * come from MainWindow.RoundUP, given a running count and the share1 text. The Q variants fill
 * only entries marked "?" and start above the highest number already present, while the plain
 * datapoint routine renumbers every datapoint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Policy;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using Mouse = System.Windows.Input.Mouse;
using MessageBox = System.Windows.MessageBox;
using F = System.Windows.Forms;
using System.Windows.Threading;
using BELDANOR.Classes;
using BELDANOR.Pops;


namespace BELDANOR {
    public partial class MainWindow {


		/// <summary>
		/// Numbers the wires of every page under asp in two passes, then saves the collected wires;
		/// share1 goes to RoundUP and share2 sets the gap between systems in the first pass.
		/// </summary>
		private void Func_Wire_Number_Q(TreeNodeProject asp, string share1, string share2) {
		    // Pins nummerieren
			ProjectAspIspPages = new List<ProjectPage>();
			List<ProjectPage> pages = new List<ProjectPage>();
			// AspIspFindChildPages fills ProjectAspIspPages, which was replaced just above, so no
			// pages from an earlier run are carried over; pages takes a copy right after.
			AspIspFindChildPages(asp, asp);
            pages.AddRange(ProjectAspIspPages);
			
			List<string> SystemS = new List<string>();
			List<string> ConnectorS = new List<string>();
			List<Component> components = new List<Component>();
			List<Wire> wires = new List<Wire>();

            foreach (ProjectPage _page in pages) {
                List<string> SystemPage = new List<string>();
                List<Component> components_page = new List<Component>();
                List<Wire> wires_page = new List<Wire>();
				
				// Wires are tied to components by comparing Wire.ComponentID with the component's
				// ID as a string. A wire with no matching component gets no key values and never
				// enters the wires list, so it is not part of the save.
				List<Component> components_myPage = G_Database.G.GetDefaultComponentsPage(_page.PAGE_ID);
				wires_page = G_Database.G.GetDefaultWiresPage(_page.PAGE_ID);
				foreach (Component _component in components_myPage) {
                    List<Wire> componentWires = new List<Wire>();
                    componentWires = wires_page.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList<Wire>();
					
					foreach (Wire sig in componentWires) {
        				// A fresh KeyValues replaces any earlier one, so every key comes from this
        				// page and this component only; the datapoint fields are set to empty text
        				// for wires.
        				sig.keyValues = new KeyValues();
                        sig.keyValues.KEY_ASP_NAME = _page.KEY_ASP_NAME;
                        sig.keyValues.KEY_ASP_DESCRIPTION = _page.KEY_ASP_DESCRIPTION;
                        sig.keyValues.KEY_PROPERTY = _page.KEY_PROPERTY;
                        sig.keyValues.KEY_BUILDING = _page.KEY_BUILDING;
                        sig.keyValues.KEY_ASP = _page.KEY_ASP;
                        sig.keyValues.KEY_CPU = _page.KEY_CPU;
                        sig.keyValues.KEY_INSTALLATION = _page.KEY_INSTALLATION;
                        sig.keyValues.KEY_ASSEMBLY = _page.KEY_ASSEMBLY;
                        sig.keyValues.KEY_SYSTEM_NAME = _page.KEY_SYSTEM_NAME;
                        sig.keyValues.KEY_SYSTEM_DESCRIPTION = _page.KEY_SYSTEM_DESCRIPTION;
                        sig.keyValues.KEY_SYSTEM = _page.KEY_SYSTEM;
                        sig.keyValues.KEY_SYSTEM_TYP = _page.KEY_SYSTEM_TYP;
                        sig.keyValues.KEY_TYP = _page.KEY_TYP;
                        // Components
                        sig.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                        sig.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                        sig.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                        sig.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                        sig.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                        sig.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                        sig.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                        sig.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                        sig.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                        // Datapoints
                        sig.keyValues.KEY_DATAPOINT_SIGN = "";
                        sig.keyValues.KEY_DATAPOINT_COUNTER = "";
                        sig.keyValues.KEY_DATAPOINT_TYPE = "";
                        sig.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                        sig.keyValues.KEY_DATAPOINT_LVB = "";
                        sig.keyValues.KEY_DATAPOINT_SIGNAL = "";
                        sig.keyValues.KEY_DATAPOINT_FUNCTION = "";
                        sig.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                        sig.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                        // Local Sys
                        sig.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                        sig.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                        sig.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                        // Bildung der Zusammengesetzten Schlüssel
                        sig.key_created_system = if_key.Create_System_Key(sig.keyValues);
                        sig.key_created_component = if_key.Create_Component_Key(sig.keyValues);

						if (!SystemPage.Contains(sig.key_created_system)) {
							SystemPage.Add(sig.key_created_system);
						}
                    }
					// All wires of the component are added, including those that already carry a
					// number, so they reach the save unchanged.
					wires.AddRange(componentWires);
				}
				
                // Systems are sorted per page, not globally, and SystemS keeps first appearance
                // across pages. Pages yielding [B, A] then [C, A] give A, B, C, while [C] then [A,
                // B] give C, A, B.
                SystemPage.Sort();

                foreach (string system in SystemPage) {
					if (!SystemS.Contains(system)) {
						SystemS.Add(system);
					}
                }
			}
			
			// Knoten ermitteln
            foreach (Wire _signal in wires)
            {
				// Each distinct wire Key appears once, in collection order, and each key is
				// numbered on its own below.
				if (!ConnectorS.Contains(_signal.Key))
				{
					ConnectorS.Add(_signal.Key);
				}
			}
			
			// Nummern bilden

			string system_as_string = "";
			
			
            foreach (string key in ConnectorS) {
                // _counter is not reset per system, so numbering for this key continues from one
                // system into the next.
                int _counter = 0;
            	int id = 0;
            
            	// id becomes the highest Counter of this key's wires that parses as an integer;
            	// "?" and other text count as 0 through TryParse. With counters "2", "5" and "?",
            	// id is 5.
            	foreach ( var sig in wires.FindAll(x => x.Key == key && (x.keyValues.KEY_SYSTEM_TYP != "RoomControl" || x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom")).OrderBy(x => x.key_created_component) ) {
					int _c;
					int.TryParse(sig.Counter, out _c);
					id = Math.Max(id, _c);
				}

                foreach (string system in SystemS) {
					// system_as_string is never assigned, so this gap is added before every system
					// except the first one that numbered anything. With share2 = "3", numbers run
					// 6, 7, then the next system starts at 10, because two numbers are skipped.
					// share2 = "0" adds no gap, and Convert.ToInt32 throws on text that
					// isn't a number.
					if (system_as_string != system && _counter > 0) {
						_counter = _counter + Math.Max(Convert.ToInt32(share2) - 1, 0);
					}
				
                    // Only wires still marked "?" get a number, in component-key order, and
                    // existing numbers stay. With id = 5 and two open wires, RoundUP receives 6
                    // and 7.
                    foreach (Wire _signal in wires.FindAll(x => x.Key == key && x.key_created_system == system).OrderBy(x => x.key_created_component)) {
                        if (_signal.Counter == "?") {
                            _counter ++;
							_signal.Counter = MainWindow.RoundUP(_counter + id, share1);
                        }
                    }
                }
            }
            
            // Q ermitteln
            
            
            system_as_string = "";
            
            // The second pass loops by system first, then by key, and restarts _counter for each
            // pair.
            foreach (string system in SystemS) {
                foreach (string key in ConnectorS) {

                    // vorhandene Nummern ermitteln
                    int _counter = 0;
					int cpu = 0;
					
					// cpu is found the same way as id above, but it reads counters already written
					// by the first pass.
					foreach ( var sig in wires.FindAll(x => x.Key == key && (x.keyValues.KEY_SYSTEM_TYP != "RoomControl" || x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom")).OrderBy(x => x.key_created_component) ) {
						int _c;
						int.TryParse(sig.Counter, out _c);
						cpu = Math.Max(cpu, _c);
					}
					

                    if (system_as_string != system && _counter > 0) {
                        _counter = _counter + Convert.ToInt32(share2) - 1;
                    }
                     
                    // This pass takes only wires whose system type is "RoomControl" or
                    // "SchemaRoom" and whose Counter is still "?", numbering them above cpu.
                    foreach (Wire _signal in wires.FindAll(x => x.Key == key && x.key_created_system == system && (x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom") ).OrderBy(x => x.key_created_component)) {
                        if (_signal.Counter == "?") {
	                        _counter ++;
							_signal.Counter = MainWindow.RoundUP(_counter + cpu, share1);
                        }
                    }
                }
            }

            // The save receives only the wires collected above and a file path built from the
            // cached project path.
            G_Database.G.DeleteAndSaveWires(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", wires);
		}









        /// <summary>
        /// Opens the PDF dialog with GetDataExport data only for an ASP node. Exceptions are
        /// swallowed, and the window is reactivated only when none occurs.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Func_Wire_Pdf_Click(object sender, RoutedEventArgs e) {
            try {
                TreeNodeProject asp = this.Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
                if (asp != null) {
                    if (asp.Function == "ASP") {
                        Pop_Pdf _Pop = new Pop_Pdf(GetDataExport(asp));
                        _Pop.ShowDialog();
                    }
                }
                this.Activate();
            } catch (Exception ex) {
            }
        }


        /// <summary>
        /// On a new IF_GRAPH whose asp comes from GetDataExport, Load_Graph runs before
        /// Generate_Graph. Like the PDF handler, it acts only on ASP nodes and swallows errors.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Func_Wire_Graph_Click(object sender, RoutedEventArgs e) {
            try {
                TreeNodeProject asp = this.Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
                if (asp != null) {
                    if (asp.Function == "ASP") {
                        var graph = new IF_GRAPH() { asp = GetDataExport(asp) };
                        graph.Load_Graph();
                        graph.Generate_Graph();
                    }
                }
                this.Activate();
            } catch (Exception ex) {
            }
        }



        /// <summary>
        /// ProjectAspIspPages is passed in whatever state the last routine that filled it left it.
        /// If GetDataMatching returns an empty sequence, First() throws InvalidOperationException
        /// out of this handler.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Match_Click(object sender, RoutedEventArgs e) {
            ClearPageCoverIndex();
            TreeNodeProject asp = this.Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (asp != null) {
                if (asp.Function == "ASP") {
                    Pop_Matching _Pop = new Pop_Matching(GetDataMatching().First(), ProjectAspIspPages);
                    _Pop.ShowDialog();
                    this.Activate();
                }
            }
            
            // The override cursor is cleared even though this handler never sets one, so a wait
            // cursor left by another action is reset here.
            Mouse.OverrideCursor = null;
        }







        /// <summary>
        /// Defaults are share1 = "3" and share2 = "0", and Pop_Number can change them by ref.
        /// Numbering runs only when the dialog is confirmed, and the cursor is always reset,
        /// because errors are swallowed.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Func_Datapoint_Number_Click(object sender, RoutedEventArgs e) {
            ClearPageCoverIndex();
            Share _Share = new Share();
            _Share.Share1 = "3";
            _Share.Share2 = "0";
            Pop_Number _Pop = new Pop_Number(ref _Share);
            // Cancelling or closing the dialog returns before the cursor changes, and nothing is
            // numbered.
            if (_Pop.ShowDialog() != true) { return; }
            
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            try {
                TreeNodeProject asp = this.Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
                if (asp != null) {
                    if (asp.Function == "ASP") {
                        // Only Share1 is passed on, because the datapoint routines take no gap
                        // value.
                        Func_Datapoint_Number(asp, _Share.Share1);
                    }
                    
                    // For a project node, only its direct children with Function "ASP" are
                    // numbered, each in its own call, so ProjectAspIspPages ends up holding the
                    // last child's pages.
                    if (asp.Function == "Project") {
                        foreach(TreeNodeProject tp in asp.Children) {
                            if (tp.Function == "ASP") {
                                Func_Datapoint_Number(tp, _Share.Share1);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
            }
            
            Mouse.OverrideCursor = null;
        }


	    /// <summary>
	    /// Renumbers every datapoint of every component on the pages under asp, overwriting
	    /// existing Counter values, then saves the datapoints collected.
	    /// </summary>
	    private void Func_Datapoint_Number(TreeNodeProject asp, string share1) {
            // Datenpunkt Nr. nummerieren
			ProjectAspIspPages = new List<ProjectPage>();
			
			List<ProjectPage> pages = new List<ProjectPage>();
			AspIspFindChildPages(asp, asp);
            pages.AddRange(ProjectAspIspPages);
			
			List<Component> components = new List<Component>();
			List<Datapoint> datapoints = new List<Datapoint>();

            int _counter;
            foreach (ProjectPage page in pages) {
				components = new List<Component>();
				
				List<Datapoint> datapoints_page = new List<Datapoint>();
				
				List<Component> components_p = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
				datapoints_page = G_Database.G.GetDefaultDatapointsPage(page.PAGE_ID);
				foreach (Component _component in components_p) {
					List<string> Keys = new List<string>();
					List<Datapoint> datapoints_comp = new List<Datapoint>();
					// Datapoints are tied to components by ComponentID text. Datapoints with no
					// matching component are never added to datapoints, so they are not part of
					// the save.
					datapoints_comp = (from x in datapoints_page where x.ComponentID == _component.ComponentID.ToString() select x).ToList<Datapoint>();
					foreach (Datapoint _datapoint in datapoints_comp)
					{
						if (!Keys.Contains(_datapoint.Key))
						{
							Keys.Add(_datapoint.Key);
						}
					}
					foreach(string key in Keys) {
						// The count restarts for each key within each component and follows list
						// order. Three datapoints with key "T" on one component get RoundUP of 1,
						// 2 and 3, and the same key on the next component starts at 1 again.
						_counter = 0;
						foreach (var _datapoint in datapoints_comp.FindAll(x => x.Key == key))
						{
							_counter ++;
							_datapoint.Counter = MainWindow.RoundUP(_counter, share1);
						}
					}

					datapoints.AddRange(datapoints_comp);
				}
            }
            
            
            // The datapoints list holds every component-linked datapoint of the pages, numbered in
            // this run.
            G_Database.G.DeleteAndSaveDatapoints(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", datapoints);
	    }
	    
	    
	    
	    
	    
	    
	    
	    
        /// <summary>
        /// Uses the same dialog and node handling as the plain datapoint handler, but calls the
        /// variant that keeps existing numbers.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Func_Datapoint_Number_Q_Click(object sender, RoutedEventArgs e) {
            ClearPageCoverIndex();
            Share _Share = new Share();
            _Share.Share1 = "3";
            _Share.Share2 = "0";
            Pop_Number _Pop = new Pop_Number(ref _Share);
            if (_Pop.ShowDialog() != true) { return; }
            
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            try {
                TreeNodeProject asp = this.Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
                if (asp != null) {
                    if (asp.Function == "ASP") {
                        Func_Datapoint_Number_Q(asp, _Share.Share1);
                    }
                    
                    if (asp.Function == "Project") {
                        foreach(TreeNodeProject tp in asp.Children) {
                            if (tp.Function == "ASP") {
                                Func_Datapoint_Number_Q(tp, _Share.Share1);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
            }
            
            Mouse.OverrideCursor = null;
        }


	    /// <summary>
	    /// Numbers only datapoints whose Counter is "?", continuing above the highest number the
	    /// same key already uses on the same component.
	    /// </summary>
	    private void Func_Datapoint_Number_Q(TreeNodeProject asp, string share1) {
            // Datenpunkt Nr. Q nummerieren
			ProjectAspIspPages = new List<ProjectPage>();
			
			List<ProjectPage> pages = new List<ProjectPage>();
			AspIspFindChildPages(asp, asp);
            pages.AddRange(ProjectAspIspPages);
			
			List<Component> components = new List<Component>();
			List<Datapoint> datapoints = new List<Datapoint>();

            int _counter;
            foreach (ProjectPage page in pages) {
				components = new List<Component>();
				
				List<Datapoint> datapoints_page = new List<Datapoint>();
				
				List<Component> components_p = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
				datapoints_page = G_Database.G.GetDefaultDatapointsPage(page.PAGE_ID);
				foreach (Component _component in components_p) {
					List<string> Keys = new List<string>();
					List<Datapoint> datapoints_comp = new List<Datapoint>();
					datapoints_comp = (from x in datapoints_page where x.ComponentID == _component.ComponentID.ToString() select x).ToList<Datapoint>();
					foreach (Datapoint _datapoint in datapoints_comp)
					{
						if (!Keys.Contains(_datapoint.Key))
						{
							Keys.Add(_datapoint.Key);
						}
					}
					foreach(string key in Keys) {
						_counter = 0;
						
						// 2024-09-13 DP-Nummern im Blockschaltbild beibehalten
						int found_the_max_counter = 0;
                        // Existing counters are parsed with TryParse, so "?" and non-numeric text
                        // count as 0. With "1", "4" and "?", the maximum is 4 and the open
                        // datapoint gets RoundUP of 5; with only "?" values, numbering starts at
                        // 1.
                        foreach (var _datapoint in datapoints_comp.FindAll(x => x.Key == key)) {
							int _c;
							int.TryParse(_datapoint.Counter, out _c);
							found_the_max_counter = Math.Max(found_the_max_counter, _c);
						}
						foreach (var _datapoint in datapoints_comp.FindAll(x => x.Key == key))
						{
							if (_datapoint.Counter == "?")
							{
    						    _counter ++;
    							_datapoint.Counter = MainWindow.RoundUP(_counter + found_the_max_counter, share1);
							}
						}
					}

					// Datapoints that already had a number are added as well, so the save receives
					// them unchanged next to the new ones.
					datapoints.AddRange(datapoints_comp);
				}
            }
            
            
            // Writes through the same call and path as the plain routine, with datapoints covering
            // every component-linked datapoint of the pages.
            G_Database.G.DeleteAndSaveDatapoints(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", datapoints);
	    }	    
	    


    }

}
