/*
 * Handles context-menu actions of the project tree: exporting a selected evaluation folder to one
 * PDF, SVG or HTML file, and numbering components and wires below a selected ASP node or below
 * each ASP child of a project node. Every handler first calls ClearPageCoverIndex. The numbering
 * handlers then show a dialog that fills a Share object, and they continue only when the dialog is
 * confirmed. Each numbering worker resets the shared ProjectAspIspPages list and lets
 * AspIspFindChildPages fill it. It then loads the page items from G_Database, groups them by keys
 * built through if_key, assigns counters via RoundUP and writes the whole set back to
 * BA-Database.xml in the project folder.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using BELDANOR.DragDrop;
using BELDANOR.Pops;
using BELDANOR.Schema;
using BELDANOR.StyleMessageBox;
using Spire.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Printing;
using System.Runtime;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
namespace BELDANOR
{
    #region <<< Docking Projectbaumcontext Report >>>
    public partial class MainWindow : MetroWindow, IDropTarget
    {
        #region << Print Function >>

        /// <summary>
        /// Exports every printable child page of the selected "Folder Evaluation" node into one
        /// file whose type follows the chosen save filter. Any other selection returns at once, and
        /// because those returns sit inside the try, the folder reload, ClearPageCoverIndex and
        /// GC.Collect at the end are skipped for them. A cancelled dialog, a finished export or a
        /// caught exception all reach that closing block.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Evaluation_Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject node))
                {
                    return;
                }
                if (node.Function != "Folder Evaluation")
                {
                    return;
                }

                // Starts from a cleared page state before the first child page is opened for
                // printing.
                ClearPageCoverIndex();

                DateTime Date = DateTime.Now;
                string dateTimeformat = string.Format("{0:yyyyMMdd}", Date);

                // Suggests a name of the form "<node name>_GA_Schema_yyyyMMdd" in the project's
                // XFiles folder. FilterIndex 1 preselects PDF, and RestoreDirectory puts the
                // working directory back after the dialog closes.
                System.Windows.Forms.SaveFileDialog saveFileDialog = new()
                {
                    //   initial directory
                    InitialDirectory = G_ProjectCache.G.Path + "\\XFiles\\",
                    Filter = "PDF Document (.pdf)|*.pdf|Scalable Vector Graphics (.svg)|*.svg|HTML Document (.html)|*.html",
                    Title = if_languageConverter.ConvertInCode("LANG.IC.Print"),
                    FilterIndex = 1,
                    DefaultExt = ".pdf",
                    FileName = node.Name + "_GA_Schema_" + dateTimeformat,
                    RestoreDirectory = true
                };

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    schemaCanvas.Overlay_False_Executed();

                    // Rebuilds the target path so that its extension matches the selected filter,
                    // whatever the user typed. For example, "Plan.svg" saved with FilterIndex 1
                    // becomes "Plan.pdf" in the same directory. The name is cut at its last dot,
                    // so a name without a dot makes the range throw, and the outer catch reports
                    // it.
                    string saveFileName = new FileInfo(saveFileDialog.FileName).Name;
                    saveFileName = saveFileName[..saveFileName.LastIndexOf(".")];
                    switch (saveFileDialog.FilterIndex)
                    {
                        case 1: saveFileName += ".pdf"; break;
                        case 2: saveFileName += ".svg"; break;
                        case 3: saveFileName += ".html"; break;
                        default: saveFileName += ".pdf"; break;
                    }
                    saveFileName = Path.GetDirectoryName(saveFileDialog.FileName) + "\\" + saveFileName;

                    // if file exist
                    if (File.Exists(saveFileName))
                    {
                        // Because the old file is removed before any page is rendered, an export
                        // that fails later leaves no earlier version behind under this name.
                        File.Delete(saveFileName);
                    }

                    // Twice Count Childs
                    // 1. set Child.Page x (not important achtung alt)
                    // 2. set Child.Pages x (dont neccessary)
                    int pages = node.Children.Count();
                    // Numbers the children 1-based in tree order and gives each one the total
                    // count, so three children get Page "1", "2" and "3" and Pages "3" each. The
                    // total counts every child, including children whose Function is not printed
                    // below.
                    for (int i = 0; i < pages; i++)
                    {
                        TreeNodeProject child = node.Children[i];
                        child.Page = (i + 1).ToString();
                        node.Children[i].Pages = pages.ToString();
                    }

                    // One PdfDocument collects the output of every printed child. Print_Command
                    // receives it by ref and is called once per page with the chosen filter index.
                    PdfDocument dividingdocuments = new PdfDocument();
                    foreach (TreeNodeProject child in node.Children)
                    {
                        // Only children with one of these eight Function values are opened and
                        // printed, in child order. Other children are skipped but keep the page
                        // numbers set above.
                        if (child.Function == "Schema" ||
                            child.Function == "Evaluation" ||
                            child.Function == "SchemaRoom" ||
                            child.Function == "Cover" ||
                            child.Function == "Description" ||
                            child.Function == "Index" ||
                            child.Function == "SchemaF05" ||
                            child.Function == "SchemaF21")
                        {
                            // Loads the child into the canvas. The synchronous Invoke at
                            // Background priority that follows returns only after the dispatcher
                            // has run queued work of higher priority, such as layout and
                            // rendering, so the page is drawn before Print_Command reads it.
                            OpenPageCoverIndex(child);

                            // Refresh
                            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                            {
                                Mouse.OverrideCursor = Cursors.Wait;
                            }));

                            schemaCanvas.Print_Command(saveFileDialog.FilterIndex, ref dividingdocuments);
                        }
                    }
                    // Writes the collected pages with the same index-to-format mapping used for
                    // the extension, so the file content and its name agree. Close then releases
                    // the document.
                    switch (saveFileDialog.FilterIndex)
                    {
                        case 1: dividingdocuments.SaveToFile(saveFileName, FileFormat.PDF); break;
                        case 2: dividingdocuments.SaveToFile(saveFileName, FileFormat.SVG); break;
                        case 3: dividingdocuments.SaveToFile(saveFileName, FileFormat.HTML); break;
                        default: dividingdocuments.SaveToFile(saveFileName, FileFormat.PDF); break;
                    }
                    dividingdocuments.Close();

                    Mouse.OverrideCursor = null;

                    // Asks whether to open the result. A Win32Exception from the shell launch, for
                    // instance when no program is registered for the file type, is caught and
                    // ignored.
                    System.Windows.MessageBoxResult result = XMessageBox.Show
                    (
                        if_languageConverter.ConvertInCode("LANG.IC.Open"),
                        if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"),
                        XMessageBoxType.ConfirmationWithYesNo
                    );

                    if (result == MessageBoxResult.Yes)
                    {
                        try
                        {
                            Process.Start(new ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during the export resets the cursor and shows the exception message
                // in an error box titled with the print caption. The closing block below still
                // runs afterwards.
                Mouse.OverrideCursor = null;
                System.Windows.MessageBox.Show(ex.Message, if_languageConverter.ConvertInCode("LANG.IC.Print"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Refresh
            Docking_Projektbaum_Treeview_Context_Report_FolderReload();

            ClearPageCoverIndex();

            // Forces a full garbage collection once the export and the page reload are done.
            GC.Collect();
            Mouse.OverrideCursor = null;
        }

        #endregion

        #region << Function Component Number >>

        /// <summary>
        /// Numbers the components of the selected ASP node, or of each direct ASP child when a
        /// Project node is selected; other node types do nothing. The dialog starts from Share1 "3"
        /// and Share2 "0", and only Share1 reaches the worker.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Func_Component_Number_Click(object sender, RoutedEventArgs e)
        {

            ClearPageCoverIndex();

            Classes.Share Share = new Classes.Share
            {
                Share1 = "3",
                Share2 = "0"
            };

            // The dialog edits Share through ref, starting from the defaults "3" and "0". Nothing is
            // numbered unless the dialog is confirmed.
            Pop_Number pop = new Pop_Number(ref Share);
            if (pop.ShowDialog() != true)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            // Any exception ends the numbering silently. With a Project node, the ASP children
            // after the failing one are not processed, and the cursor is still reset below.
            try
            {
                if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject node)
                {
                    if (node.Function == "ASP")
                    {
                        Func_Component_Number(node, Share.Share1);
                    }
                    if (node.Function == "Project")
                    {
                        foreach (TreeNodeProject child in node.Children)
                        {
                            if (child.Function == "ASP")
                            {
                                Func_Component_Number(child, Share.Share1);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Gives every component below one ASP a running counter per component key, counting from 1
        /// in page order and overwriting all earlier counters.
        /// </summary>
        private void Func_Component_Number(TreeNodeProject asp, string share1)
        {
            // Search childs and set pages to ProjectList
            ProjectAspIspPages = new List<Classes.ProjectPage>();
            List<Classes.ProjectPage> ProjectPages = new List<Classes.ProjectPage>();
            // The call works on the field ProjectAspIspPages, which is replaced by a fresh list
            // just before it. The pages the field holds afterwards become the local list walked
            // below.
            AspIspFindChildPages(asp, asp);
            ProjectPages.AddRange(ProjectAspIspPages);

            List<Classes.Component> Components = new List<Classes.Component>();
            List<string> ListKeyСomponent = new List<string>();
            foreach (Classes.ProjectPage page in ProjectPages)
            {
                List<Classes.Component> CollectionСomponent = new List<Classes.Component>();
                CollectionСomponent = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
                foreach (Classes.Component _component in CollectionСomponent)
                {
                    // Each component's key values combine the page's location keys with the
                    // component's own fields. Datapoint keys stay empty because only a component
                    // key is built from them.
                    _component.keyValues = new Classes.KeyValues
                    {
                        KEY_ASP_NAME = page.KEY_ASP_NAME,
                        KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION,

                        KEY_PROPERTY = page.KEY_PROPERTY,
                        KEY_BUILDING = page.KEY_BUILDING,
                        KEY_ASP = page.KEY_ASP,
                        KEY_CPU = page.KEY_CPU,
                        KEY_INSTALLATION = page.KEY_INSTALLATION,
                        KEY_ASSEMBLY = page.KEY_ASSEMBLY,
                        KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME,
                        KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION,
                        KEY_SYSTEM = page.KEY_SYSTEM,
                        KEY_TYP = page.KEY_TYP,
                        //
                        KEY_COMPONENT_SIGN = _component.Key,
                        KEY_COMPONENT_COUNT = _component.Counter,
                        KEY_COMPONENT_FUNCTION = _component.Function,
                        KEY_COMPONENT_ENGRAVED = _component.Engraved,
                        KEY_COMPONENT_INSTALLATION = _component.Installation,
                        KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification,
                        KEY_COMPONENT_LEVEL = _component.Level,
                        KEY_COMPONENT_ROOM = _component.Room,
                        KEY_COMPONENT_SEGMENT = _component.Segment,
                        //
                        KEY_DATAPOINT_SIGN = "",
                        KEY_DATAPOINT_COUNTER = "",
                        KEY_DATAPOINT_TYPE = "",
                        KEY_DATAPOINT_COMMUNICATION = "",
                        KEY_DATAPOINT_LVB = "",
                        KEY_DATAPOINT_SIGNAL = "",
                        KEY_DATAPOINT_FUNCTION = "",
                        KEY_DATAPOINT_FUNCTION_SHORT = "",
                        KEY_DATAPOINT_FUNCTION_LONG = "",
                        KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name,
                        KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description,
                        KEY_LOCAL_SYSTEM = _component.Local_System_Key,
                    };
                    // The current counter is replaced by a placeholder, and the placeholder is
                    // stripped from the created key, so the key ignores the old number. Components
                    // that differ only in their counter, say "2" and "?", therefore fall under the
                    // same key.
                    _component.keyValues.KEY_COMPONENT_COUNT = "x?x!";

                    // prepare keyvalues without counter number and create the key
                    _component.key_created_component =
                        if_key.Create_Component_Key(_component.keyValues).Replace("x?x!", "");

                    // ListKeyСomponent keeps each distinct key once, in the order of its first
                    // appearance across pages.
                    if (!ListKeyСomponent.Contains(_component.key_created_component))
                        ListKeyСomponent.Add(_component.key_created_component);
                }
                // Components gathers every component of every page, both for numbering and for the
                // save at the end.
                Components.AddRange(CollectionСomponent);
            }

            foreach (string key in ListKeyСomponent)
            {
                // Within each key, components are counted in the order they were collected: by
                // page, then by their order on the page. With share1 "3" and three matching
                // components, the counters come from RoundUP(1, "3"), RoundUP(2, "3") and
                // RoundUP(3, "3").
                int counter = 0;
                // main algo
                foreach (Classes.Component _component in
                    Components.FindAll(x => x.key_created_component == key).ToList())
                {
                    counter++;
                    _component.Counter = RoundUP(counter, share1);
                }
            }

            // Save
            G_Database.G.DeleteAndSaveComponents(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", Components);
        }

        #endregion

        #region << Function Component Number Q >>

        /// <summary>
        /// Uses the same selection and dialog handling as the full component numbering, but calls
        /// the Q worker, which keeps existing counters and fills only the open ones.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Func_Component_Number_Q_Click(object sender, RoutedEventArgs e)
        {
            ClearPageCoverIndex();

            Classes.Share Share = new Classes.Share
            {
                Share1 = "3",
                Share2 = "0"
            };

            Pop_Number pop = new Pop_Number(ref Share);
            if (pop.ShowDialog() != true)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject node)
                {
                    if (node.Function == "ASP")
                    {
                        Func_Component_Number_Q(node, Share.Share1);
                    }
                    if (node.Function == "Project")
                    {
                        foreach (TreeNodeProject child in node.Children)
                        {
                            if (child.Function == "ASP")
                            {
                                Func_Component_Number_Q(child, Share.Share1);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Collects pages and builds keys like Func_Component_Number, but numbers only components
        /// whose Counter is "?". Their numbers continue after the highest numeric counter already
        /// used under the same key.
        /// </summary>
        private void Func_Component_Number_Q(TreeNodeProject asp, string share1)
        {
            // Search childs and set pages to ProjectList
            ProjectAspIspPages = new List<Classes.ProjectPage>();
            List<Classes.ProjectPage> ProjectPages = new List<Classes.ProjectPage>();
            AspIspFindChildPages(asp, asp);
            ProjectPages.AddRange(ProjectAspIspPages);

            List<Classes.Component> Components = new List<Classes.Component>();
            List<string> ListKeyСomponent = new List<string>();
            foreach (Classes.ProjectPage page in ProjectPages)
            {
                List<Classes.Component> CollectionСomponent = new List<Classes.Component>();
                CollectionСomponent = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);
                foreach (Classes.Component _component in CollectionСomponent)
                {
                    _component.keyValues = new Classes.KeyValues
                    {
                        KEY_ASP_NAME = page.KEY_ASP_NAME,
                        KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION,

                        KEY_PROPERTY = page.KEY_PROPERTY,
                        KEY_BUILDING = page.KEY_BUILDING,
                        KEY_ASP = page.KEY_ASP,
                        KEY_CPU = page.KEY_CPU,
                        KEY_INSTALLATION = page.KEY_INSTALLATION,
                        KEY_ASSEMBLY = page.KEY_ASSEMBLY,
                        KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME,
                        KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION,
                        KEY_SYSTEM = page.KEY_SYSTEM,
                        KEY_TYP = page.KEY_TYP,

                        //
                        KEY_COMPONENT_SIGN = _component.Key,
                        KEY_COMPONENT_COUNT = _component.Counter,
                        KEY_COMPONENT_FUNCTION = _component.Function,
                        KEY_COMPONENT_ENGRAVED = _component.Engraved,
                        KEY_COMPONENT_INSTALLATION = _component.Installation,
                        KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification,
                        KEY_COMPONENT_LEVEL = _component.Level,
                        KEY_COMPONENT_ROOM = _component.Room,
                        KEY_COMPONENT_SEGMENT = _component.Segment,
                        //
                        KEY_DATAPOINT_SIGN = "",
                        KEY_DATAPOINT_COUNTER = "",
                        KEY_DATAPOINT_TYPE = "",
                        KEY_DATAPOINT_COMMUNICATION = "",
                        KEY_DATAPOINT_LVB = "",
                        KEY_DATAPOINT_SIGNAL = "",
                        KEY_DATAPOINT_FUNCTION = "",
                        KEY_DATAPOINT_FUNCTION_SHORT = "",
                        KEY_DATAPOINT_FUNCTION_LONG = "",
                        KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name,
                        KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description,
                        KEY_LOCAL_SYSTEM = _component.Local_System_Key,
                    };
                    // The placeholder keeps the existing counter out of the key, so the numbered
                    // and "?" components of the same item are grouped together.
                    _component.keyValues.KEY_COMPONENT_COUNT = "x?x!";

                    // prepare keyvalues without counter number
                    _component.key_created_component =
                        if_key.Create_Component_Key(_component.keyValues).Replace("x?x!", "");

                    if (!ListKeyСomponent.Contains(_component.key_created_component))
                        ListKeyСomponent.Add(_component.key_created_component);
                }
                Components.AddRange(CollectionСomponent);
            }

            foreach (string key in ListKeyСomponent)
            {
                int counter = 0;
                int returns = 0;
                // main algo
                foreach (Classes.Component _component in
                    Components.FindAll(x => x.key_created_component == key).ToList())
                {
                    // The first pass finds the largest counter that parses as an integer. "?" and
                    // other non-numeric text parse as 0 and do not raise it, so a group with no
                    // numbered component starts at 1.
                    int.TryParse(_component.Counter, out int number);
                    returns = Math.Max(returns, number);
                }

                foreach (Classes.Component _component in
                    Components.FindAll(x => x.key_created_component == key).ToList())
                {
                    // The second pass numbers only "?" components, in collection order, after that
                    // maximum. Counters "1", "4", "?" and "?" give the open ones RoundUP(5,
                    // share1) and RoundUP(6, share1), and numbers such as 2 and 3 stay unused.
                    if (_component.Counter == "?")
                    {
                        counter++;
                        _component.Counter = RoundUP(counter + returns, share1);
                    }
                }
            }

            // Save
            G_Database.G.DeleteAndSaveComponents(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", Components);
        }

        #endregion

        #region << Function Wire Number >>

        /// <summary>
        /// Numbers the wires of the selected ASP, or of each direct ASP child of a Project node.
        /// The dialog starts from Share1 "3" and Share2 "10", and both values go to the worker,
        /// with Share2 as the step between systems or keys.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Func_Wire_Number_Click(object sender, RoutedEventArgs e)
        {
            ClearPageCoverIndex();

            Classes.Share Share = new Classes.Share
            {
                Share1 = "3",
                Share2 = "10"
            };

            Pop_NumberWire pop = new Pop_NumberWire(ref Share);
            if (pop.ShowDialog() != true)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject node)
                {
                    if (node.Function == "ASP")
                    {
                        Func_Wire_Number(node, Share.Share1, Share.Share2);
                    }
                    if (node.Function == "Project")
                    {
                        foreach (TreeNodeProject child in node.Children)
                        {
                            if (child.Function == "ASP")
                            {
                                Func_Wire_Number(child, Share.Share1, Share.Share2);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Gives wires running numbers in two passes. Wires of ordinary systems are counted per
        /// wire key across all systems, and room control and schema room wires are counted per
        /// system across all wire keys. Every collected wire is renumbered, and the whole list is
        /// saved.
        /// </summary>
        private void Func_Wire_Number(TreeNodeProject asp, string share1, string share2)
        {
            // Search childs and set pages to ProjectList
            ProjectAspIspPages = new List<Classes.ProjectPage>();
            List<Classes.ProjectPage> ProjectPages = new List<Classes.ProjectPage>();
            AspIspFindChildPages(asp, asp);
            ProjectPages.AddRange(ProjectAspIspPages);

            List<string> ListSystem = new List<string>();
            List<string> ListKey = new List<string>();
            List<Classes.Wire> Wires = new List<Classes.Wire>();
            foreach (Classes.ProjectPage page in ProjectPages)
            {
                List<string> ListKeySystem = new List<string>();
                List<Classes.Component> CollectionСomponent = new List<Classes.Component>();
                List<Classes.Wire> CollectionWire = new List<Classes.Wire>();

                // Components
                CollectionСomponent = G_Database.G.GetDefaultComponentsPage(page.PAGE_ID);

                // Wires on page
                CollectionWire = G_Database.G.GetDefaultWiresPage(page.PAGE_ID);

                // Components
                foreach (Classes.Component _component in CollectionСomponent)
                {
                    // for each component find the wires
                    List<Classes.Wire> found_wire = new List<Classes.Wire>();
                    // Wires are collected only through a component on the same page whose
                    // ComponentID, as text, equals the wire's ComponentID. A wire with no such
                    // component is neither numbered nor passed to the save.
                    found_wire = CollectionWire.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();
                    foreach (Classes.Wire _wire in found_wire)
                    {
                        // Unlike the component workers, these key values also carry
                        // KEY_SYSTEM_TYP, which the two numbering passes use to split room control
                        // and schema room wires from the rest.
                        _wire.keyValues = new Classes.KeyValues
                        {
                            KEY_ASP_NAME = page.KEY_ASP_NAME,
                            KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION,

                            KEY_PROPERTY = page.KEY_PROPERTY,
                            KEY_BUILDING = page.KEY_BUILDING,
                            KEY_ASP = page.KEY_ASP,
                            KEY_CPU = page.KEY_CPU,
                            KEY_INSTALLATION = page.KEY_INSTALLATION,
                            KEY_ASSEMBLY = page.KEY_ASSEMBLY,
                            KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME,
                            KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION,
                            KEY_SYSTEM = page.KEY_SYSTEM,
                            KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP,
                            KEY_TYP = page.KEY_TYP,
                            //
                            KEY_COMPONENT_SIGN = _component.Key,
                            KEY_COMPONENT_COUNT = _component.Counter,
                            KEY_COMPONENT_FUNCTION = _component.Function,
                            KEY_COMPONENT_ENGRAVED = _component.Engraved,
                            KEY_COMPONENT_INSTALLATION = _component.Installation,
                            KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification,
                            KEY_COMPONENT_LEVEL = _component.Level,
                            KEY_COMPONENT_ROOM = _component.Room,
                            KEY_COMPONENT_SEGMENT = _component.Segment,
                            //
                            KEY_DATAPOINT_SIGN = "",
                            KEY_DATAPOINT_COUNTER = "",
                            KEY_DATAPOINT_TYPE = "",
                            KEY_DATAPOINT_COMMUNICATION = "",
                            KEY_DATAPOINT_LVB = "",
                            KEY_DATAPOINT_SIGNAL = "",
                            KEY_DATAPOINT_FUNCTION = "",
                            KEY_DATAPOINT_FUNCTION_SHORT = "",
                            KEY_DATAPOINT_FUNCTION_LONG = "",
                            KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name,
                            KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description,
                            KEY_LOCAL_SYSTEM = _component.Local_System_Key,
                        };

                        // prepare keyvalues without counter number and create the key
                        _wire.key_created_system = if_key.Create_System_Key(_wire.keyValues);
                        // The system key groups wires by system. The component key, built here
                        // with the current component counter included, sets the order of wires
                        // inside a group.
                        _wire.key_created_component = if_key.Create_Component_Key(_wire.keyValues);



                        if (!ListKeySystem.Contains(_wire.key_created_system))
                            ListKeySystem.Add(_wire.key_created_system);
                    }
                    Wires.AddRange(found_wire);
                }
                // Within a page the system keys are sorted, and ListSystem then takes the new ones
                // in page order. Systems of earlier pages therefore come first, and a system
                // already seen on an earlier page keeps its earlier position.
                ListKeySystem.Sort();
                foreach (string key in ListKeySystem)
                {
                    if (!ListSystem.Contains(key))
                        ListSystem.Add(key);
                }
            }

            // make list with keys
            foreach (Classes.Wire _wire in Wires)
            {
                // ListKey holds each distinct wire Key once, in first-seen order. It drives the
                // outer loop of the first pass and the inner loop of the second.
                if (!ListKey.Contains(_wire.Key))
                    ListKey.Add(_wire.Key);
            }

            string beforeKey = "";

            foreach (string _key in ListKey)
            {

                int counter = 0;
                foreach (string _system in ListSystem)
                {
                    // Each wire key restarts at 0 and runs through all systems in ListSystem
                    // order. Once a number has been given, each following system adds share2 minus
                    // 1, at least 0. With share2 "10", wires numbered 1, 2 and 3 in one system are
                    // followed by 13 and 14 in the next. A share2 that is not an integer throws
                    // here when the first gap is needed, before anything is saved, and the click
                    // handler's catch absorbs it.
                    if (beforeKey != _system && counter > 0)
                            counter = counter + Math.Max(Convert.ToInt32(share2) - 1, 0);
                    // Only wires outside RoomControl and SchemaRoom systems are counted in this
                    // pass, ordered by component key within each key and system.
                    foreach (Classes.Wire _wire in Wires.FindAll(x => x.Key == _key && x.key_created_system == _system && (x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom")).OrderBy(x => x.key_created_component).ToList())
                    {
                        counter++;
                        _wire.Counter = RoundUP(counter, share1);
                    }

                }
            }

            beforeKey = "";
            foreach (string _system in ListSystem)
            {
                // The second pass swaps the loops: each system restarts at 0, and its wire keys
                // follow one another with the same share2 gap. In one room system, key K1 with two
                // wires gets 1 and 2, and key K2 then gets 12. Only RoomControl and SchemaRoom
                // wires are counted here, again ordered by component key.
                int counter = 0;
                foreach (string _key in ListKey)
                {
                    if (beforeKey != _system && counter > 0)
                            counter = counter + Math.Max(Convert.ToInt32(share2) - 1, 0);
                    foreach (Classes.Wire _wire in Wires.FindAll(x => x.Key == _key && x.key_created_system == _system && (x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom")).OrderBy(x => x.key_created_component).ToList())
                    {
                        counter++;
                        _wire.Counter = RoundUP(counter, share1);
                    }
                }
            }

            // Save
            G_Database.G.DeleteAndSaveWires(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", Wires);
        }

        #endregion

        #region << Function Wire Number Q >>

        /// <summary>
        /// Uses the same selection, dialog defaults and error handling as the full wire numbering,
        /// but hands Share1 and Share2 to Func_Wire_Number_Q for each ASP.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Func_Wire_Number_Q_Click(object sender, RoutedEventArgs e)
        {
            ClearPageCoverIndex();

            Classes.Share Share = new Classes.Share
            {
                Share1 = "3",
                Share2 = "10"
            };

            Pop_NumberWire pop = new Pop_NumberWire(ref Share);
            if (pop.ShowDialog() != true)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject node)
                {
                    if (node.Function == "ASP")
                    {
                        Func_Wire_Number_Q(node, Share.Share1, Share.Share2);
                    }
                    if (node.Function == "Project")
                    {
                        foreach (TreeNodeProject child in node.Children)
                        {
                            if (child.Function == "ASP")
                            {
                                Func_Wire_Number_Q(child, Share.Share1, Share.Share2);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            Mouse.OverrideCursor = null;
        }
        #endregion
    }
    #endregion
}
