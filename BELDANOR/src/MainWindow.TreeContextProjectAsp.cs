/*
 * Handles the context-menu commands of the main window's project tree. These commands open
 * templates, report files and folders through the shell, and load template files onto the schema
 * canvas. They also set marks and versions on nodes, and edit or add project, ASP, system, index
 * and evaluation nodes through modal dialogs. Most handlers start from
 * Docking_Projektbaum_Treeview.SelectedItem cast to TreeNodeProject and do nothing when that cast
 * gives null. Edit handlers copy the node into a Classes.Project with GetProject, let a dialog
 * change it through a ref parameter, then copy the fields back onto the node; add handlers build a
 * Classes.Project with defaults, show a dialog and append a new TreeNodeProject to the selected
 * node's Children. The mark, version, settings, edit and add handlers end by calling
 * Docking_Projektbaum_SaveTree with a string naming the handler, so each change is saved at once.
 */
using System.Windows.Controls;

namespace BELDANOR
{
    public partial class MainWindow
    {
        /// <summary>
        /// Opens the path held in the selected node's Format with UseShellExecute set to true, so
        /// the operating system chooses how to open it: the program associated with the file type,
        /// or a folder window for a directory. Only Win32Exception, which Process.Start raises when
        /// the target cannot be started, is caught, and then the click has no effect. e.Handled is
        /// set on both paths, so elements further up do not handle the same click again.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Template_Open_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(tn.Format) { UseShellExecute = true }); }
                catch (System.ComponentModel.Win32Exception) { }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Does the same as the template-open handler above: it starts tn.Format through the shell
        /// without testing the node's Function, so a folder path opens a folder window and a file
        /// path opens its associated program.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Template_Open_Folder_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(tn.Format) { UseShellExecute = true }); }
                catch (System.ComponentModel.Win32Exception) { }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Loads a template node into the editor by passing it to OpenTemplateFile; this handler
        /// adds only the null check and the Function filter.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Template_Open_File_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            // Only nodes of function "Template File" are loaded onto the canvas; folders and other
            // node types are ignored here.
            if (tn != null) { if (tn.Function == "Template File") OpenTemplateFile(tn); }
            e.Handled = true;
        }
        /// <summary>
        /// Loads the file at Node.Format onto schemaCanvas and picks the loader from
        /// Node.Description, which holds the file extension: ".xml" goes to Open_Template_Executed
        /// and ".symb_beldanor" goes to Open_Library_Executed. Any exception is swallowed. The last
        /// two steps sit outside the try, so the graphic schema pane is activated and the wait
        /// cursor removed on success and failure alike. The method is public and takes the node as
        /// a parameter instead of reading the tree selection.
        /// </summary>
        public void OpenTemplateFile(TreeNodeProject Node)
        {
            // A null node returns before the wait cursor is set, so this path has no cursor to
            // reset.
            if (Node == null) return;
            try
            {
                // Mouse.OverrideCursor applies to the whole application until it is set back to
                // null at the end of the method.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // Emptied before either loader runs and emptied again in the catch, so a failed
                // load never leaves entries in the cover table.
                ClearPageCoverIndex(); //Abdeckungstabelle geleert
                // An extension other than ".xml" or ".symb_beldanor" loads nothing, but the tree
                // rebind, the pane activation and the cursor reset below still run.
                if (Node.Description == ".xml") { schemaCanvas.Open_Template_Executed(Node.Format); } //Template (Seite) bzw. Schema
                // The two checks are separate ifs, but Description can equal only one of the two
                // literals, so at most one loader runs per call.
                if (Node.Description == ".symb_beldanor") { schemaCanvas.Open_Library_Executed(Node.Format); } //Symbolbibliothek

                // Reassigning ItemsSource after the load makes the component tree show
                // TopComponents as it stands once the new file is on the canvas.
                Docking_Treeview_Tree.ItemsSource = schemaCanvas.TopComponents;
                // With nothing selected on the canvas, the property grid is emptied rather than
                // left showing an object from before the load.
                if (schemaCanvas.SelectionService.CurrentSelection == null) Docking_Eigenschaften_Grid.SelectedObject = null;
            }
            catch (System.Exception) { ClearPageCoverIndex(); } //Abdeckungstabelle geleert
            // Runs after the try/catch, so the graphic schema pane comes to the front even when
            // nothing was loaded.
            Docking_Schema_Grafisch.IsActive = true;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Opens the XFiles subfolder of the current project in a folder window. The path is
        /// G_ProjectCache.G.Path followed by a backslash and XFiles; for example, a project path
        /// ending in Demo gives Demo\XFiles.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Report_FolderOpen_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(G_ProjectCache.G.Path + "\\XFiles") { UseShellExecute = true }); }
            catch (System.ComponentModel.Win32Exception) { }
        }
        /// <summary>
        /// Rebuilds the selected node's children from the XFiles folder, whatever the node's
        /// Function is. The old children are cleared first and then GetDirectoryTree fills the
        /// node, with 5 passed as its second argument. Clearing first means the node afterwards
        /// holds only what GetDirectoryTree adds.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Report_FolderReload_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject ActiveNode = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (ActiveNode != null)
            {
                ActiveNode.Children.Clear();
                GetDirectoryTree(G_ProjectCache.G.Path + "\\XFiles", 5, ActiveNode); //Verzeichnisbaum ausgeben
            }
            e.Handled = true;
        }
        /// <summary>
        /// Does the same refill as the click handler, but targets the TreeNodeReport field instead
        /// of the tree selection and takes no event arguments, so it can be called from code. When
        /// TreeNodeReport is null nothing happens.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Report_FolderReload()
        {
            if (TreeNodeReport != null)
            {
                TreeNodeReport.Children.Clear();
                GetDirectoryTree(G_ProjectCache.G.Path + "\\XFiles", 5, TreeNodeReport); //Verzeichnisbaum ausgeben
            }
        }
        /// <summary>
        /// Opens a node's Format path through the shell only when its Function is "Report File" or
        /// "Report Folder"; other nodes are ignored. As elsewhere, only Win32Exception is caught.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Report_File_Open_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "Report File" || tn.Function == "Report Folder")
                {
                    try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(tn.Format) { UseShellExecute = true }); }
                    catch (System.ComponentModel.Win32Exception) { }
                }
            }
        }
        /// <summary>
        /// The mark handlers share one pattern: write a fixed string into the selected node's Mark,
        /// then save the tree at once. This one stores the empty string, which is also what
        /// Project_Mark_Reset writes to mean no mark.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_None(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "";
                Docking_Projektbaum_SaveTree("Context_Mark_None");
            }
        }
        /// <summary>
        /// Stores the literal "Approval" in Mark; mark values are plain strings, so this spelling
        /// is exactly what the save writes.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_Approval(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "Approval";
                Docking_Projektbaum_SaveTree("Context_Mark_Approval");
            }
        }
        /// <summary>
        /// Stores "Conflict" and saves; with no node selected, neither the mark nor the save
        /// happens.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_Conflict(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "Conflict";
                Docking_Projektbaum_SaveTree("Context_Mark_Conflict");
            }
        }
        /// <summary>
        /// Stores "Error" and saves at once, as the other mark handlers do.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_Error(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "Error";
                Docking_Projektbaum_SaveTree("Context_Mark_Error");
            }
        }
        /// <summary>
        /// Stores "Edit" and saves at once; the string passed to the save names this handler.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_Edit(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "Edit";
                Docking_Projektbaum_SaveTree("Context_Mark_Edit");
            }
        }
        /// <summary>
        /// Stores "New" and saves at once; an earlier mark on the node is overwritten, not
        /// combined.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_New(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "New";
                Docking_Projektbaum_SaveTree("Context_Mark_New");
            }
        }
        /// <summary>
        /// Stores "Pin" and saves at once; each node holds one mark string.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_Pin(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "Pin";
                Docking_Projektbaum_SaveTree("Context_Mark_Pin");
            }
        }
        /// <summary>
        /// Stores "High_Priority", with the underscore, as the literal mark text.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_High_Priority(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "High_Priority";
                Docking_Projektbaum_SaveTree("Context_Mark_High_Priority");
            }
        }
        /// <summary>
        /// Stores "Medium_Priority", spelled with an underscore like the high-priority mark.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Mark = "Medium_Priority";
                Docking_Projektbaum_SaveTree("Context_Mark_Medium_Priority");
            }
        }
        /// <summary>
        /// Clears the marks of every descendant of the selected node through Project_Mark_Reset and
        /// then saves. The selected node's own Mark stays as it is, because the recursion starts at
        /// its children. Example: for node P with child A marked "Pin" and grandchild A1 marked
        /// "Error", both A and A1 become "" and P keeps its mark. Any exception is swallowed, and
        /// focus and cursor are restored after the try on every path.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Mark_None(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
                // The wait cursor is set inside the try, and the reset below the catch clears it
                // even when an exception is thrown.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                if (tn != null)
                {
                    Project_Mark_Reset(tn);
                }
                // This save sits outside the null check, so it runs even when no node is selected.
                Docking_Projektbaum_SaveTree("Context_Project_Mark_None");
            }
            catch (System.Exception) { }
            Docking_Projektbaum_Treeview.Focus();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Depth-first recursion over Children that only assigns Mark and never adds or removes
        /// children, so the foreach enumeration is not disturbed by the recursion. A leaf ends a
        /// branch because its loop runs zero times.
        /// </summary>
        private void Project_Mark_Reset(TreeNodeProject node)
        {
            foreach (TreeNodeProject child in node.Children)
            {
                child.Mark = "";
                Project_Mark_Reset(child);
            }
        }
        /// <summary>
        /// Clears the selected node's version to the empty string and saves at once.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Version_None(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                tn.Version = "";
                Docking_Projektbaum_SaveTree("Context_Version_None");
            }
        }
        /// <summary>
        /// Edits the version in Pop_RoomVersion, using a Classes.Share as a carrier for two
        /// strings. Share1 is seeded with the current version and read back afterwards; Share2 is
        /// seeded with "0" and is not read here.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Version_Version_X(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                Classes.Share dialog = new()
                {
                    Share1 = tn.Version,
                    Share2 = "0",
                };
                // The dialog's return value is not read, so whatever Share1 holds when the dialog
                // closes becomes the version. If the dialog leaves Share1 unchanged, the old
                // version is written back and saved.
                new Pops.Pop_RoomVersion(ref dialog).ShowDialog();

                tn.Version = dialog.Share1;
                Docking_Projektbaum_SaveTree("Context_Version_Version_X");
            }
        }
        /// <summary>
        /// Prints through PrintBackgroundTreeProjectNode; the ASP menu entry further down calls the
        /// same method.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Print_Background_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            PrintBackgroundTreeProjectNode(); //Verzeichnisbaum drucken
        }
        /// <summary>
        /// Opens the project root folder itself, one level above the XFiles folder that the report
        /// handler opens.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_FolderOpen_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(G_ProjectCache.G.Path) { UseShellExecute = true }); }
            catch (System.ComponentModel.Win32Exception) { }
        }
        /// <summary>
        /// Applies only to nodes whose Function is "Project". GetProject copies the node into a
        /// Classes.Project and the editor fields are stamped. Pop_ProjectAspSettings then edits the
        /// copy through its ref parameter. Each listed field is copied back onto tn and the tree is
        /// saved.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Settings_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "Project")
                {
                    Classes.Project WindowNode = tn.GetProject();
                    // DateTime.Now.ToString() uses the current culture's format, so the stored
                    // date text follows the machine's regional settings. The stamp is set before
                    // the dialog opens, so it is written back even when nothing else changes.
                    WindowNode.EditorDate = System.DateTime.Now.ToString();
                    WindowNode.Editor = G_Settings.G.Lic_User;
                    // ShowDialog's return value is not read, so the copy-back below runs however
                    // the dialog was closed.
                    new Pops.Pop_ProjectAspSettings(ref WindowNode).ShowDialog();

                    // new Guid throws when ID is not a valid GUID string, and int.Parse throws
                    // when Level is not an integer string. Nothing here catches these, so a throw
                    // stops the copy-back partway and skips the save.
                    tn.ID = new System.Guid(WindowNode.ID);
                    tn.Level = int.Parse(WindowNode.Level);
                    // Only the fields in this list reach the node. ID_P, isExpanded and Template
                    // of the copy are not written back, and a field added to Classes.Project needs
                    // its own line here.
                    tn.Name = WindowNode.Name;
                    tn.Description = WindowNode.Description;
                    tn.Type = WindowNode.Type;
                    tn.Format = WindowNode.Format;
                    // Function is copied back too, so if the dialog changes it, the node is
                    // treated by its new value from then on, because the handlers in this class
                    // test Function.
                    tn.Function = WindowNode.Function;
                    tn.Mark = WindowNode.Mark;
                    tn.Version = WindowNode.Version;
                    tn.CreatorDate = WindowNode.CreatorDate;
                    tn.Creator = WindowNode.Creator;
                    tn.EditorDate = WindowNode.EditorDate;
                    tn.Editor = WindowNode.Editor;
                    tn.Image1 = WindowNode.Image1;
                    tn.Image2 = WindowNode.Image2;
                    tn.NoPrint = WindowNode.NoPrint;
                    tn.StartpointWire = WindowNode.StartpointWire;
                    // The Project type spells these KEY1 to KEY5 while the node uses Key1 to Key5;
                    // the mapping is one to one by number.
                    tn.Key1 = WindowNode.KEY1;
                    tn.Key2 = WindowNode.KEY2;
                    tn.Key3 = WindowNode.KEY3;
                    tn.Key4 = WindowNode.KEY4;
                    tn.Key5 = WindowNode.KEY5;
                    // R1 to R30 and then RC1 to RC30 are copied field for field by matching
                    // number, 60 assignments in all.
                    tn.R1 = WindowNode.R1;
                    tn.R2 = WindowNode.R2;
                    tn.R3 = WindowNode.R3;
                    tn.R4 = WindowNode.R4;
                    tn.R5 = WindowNode.R5;
                    tn.R6 = WindowNode.R6;
                    tn.R7 = WindowNode.R7;
                    tn.R8 = WindowNode.R8;
                    tn.R9 = WindowNode.R9;
                    tn.R10 = WindowNode.R10;
                    tn.R11 = WindowNode.R11;
                    tn.R12 = WindowNode.R12;
                    tn.R13 = WindowNode.R13;
                    tn.R14 = WindowNode.R14;
                    tn.R15 = WindowNode.R15;
                    tn.R16 = WindowNode.R16;
                    tn.R17 = WindowNode.R17;
                    tn.R18 = WindowNode.R18;
                    tn.R19 = WindowNode.R19;
                    tn.R20 = WindowNode.R20;
                    tn.R21 = WindowNode.R21;
                    tn.R22 = WindowNode.R22;
                    tn.R23 = WindowNode.R23;
                    tn.R24 = WindowNode.R24;
                    tn.R25 = WindowNode.R25;
                    tn.R26 = WindowNode.R26;
                    tn.R27 = WindowNode.R27;
                    tn.R28 = WindowNode.R28;
                    tn.R29 = WindowNode.R29;
                    tn.R30 = WindowNode.R30;
                    tn.RC1 = WindowNode.RC1;
                    tn.RC2 = WindowNode.RC2;
                    tn.RC3 = WindowNode.RC3;
                    tn.RC4 = WindowNode.RC4;
                    tn.RC5 = WindowNode.RC5;
                    tn.RC6 = WindowNode.RC6;
                    tn.RC7 = WindowNode.RC7;
                    tn.RC8 = WindowNode.RC8;
                    tn.RC9 = WindowNode.RC9;
                    tn.RC10 = WindowNode.RC10;
                    tn.RC11 = WindowNode.RC11;
                    tn.RC12 = WindowNode.RC12;
                    tn.RC13 = WindowNode.RC13;
                    tn.RC14 = WindowNode.RC14;
                    tn.RC15 = WindowNode.RC15;
                    tn.RC16 = WindowNode.RC16;
                    tn.RC17 = WindowNode.RC17;
                    tn.RC18 = WindowNode.RC18;
                    tn.RC19 = WindowNode.RC19;
                    tn.RC20 = WindowNode.RC20;
                    tn.RC21 = WindowNode.RC21;
                    tn.RC22 = WindowNode.RC22;
                    tn.RC23 = WindowNode.RC23;
                    tn.RC24 = WindowNode.RC24;
                    tn.RC25 = WindowNode.RC25;
                    tn.RC26 = WindowNode.RC26;
                    tn.RC27 = WindowNode.RC27;
                    tn.RC28 = WindowNode.RC28;
                    tn.RC29 = WindowNode.RC29;
                    tn.RC30 = WindowNode.RC30;

                    // Saved only after every field has been copied, so the tree is written with
                    // the complete edited state.
                    Docking_Projektbaum_SaveTree("Context_Project_Settings_Click");
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Adds a new ASP child under a node whose Function is "Project". The Classes.Project gets
        /// a fresh GUID, an empty-GUID ID_P, Level "0", the name and KEY4 "ASP01", Type and
        /// Function "ASP", the current user as Creator, and a StartpointWire text from the language
        /// converter. Every other text field starts empty.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_ISP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "Project")
                {
                    // Each call seeds the same name "ASP01", so a second insertion produces
                    // another "ASP01" unless it is renamed in the dialog.
                    Classes.Project WindowNode = new()
                    {
                        ID = System.Guid.NewGuid().ToString(),
                        ID_P = System.Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",
                        Name = "ASP01",
                        Description = "",
                        Type = "ASP",
                        Format = "",
                        Function = "ASP",
                        Mark = "",
                        Version = "",
                        CreatorDate = System.DateTime.Now.ToString(),
                        Creator = G_Settings.G.Lic_User,
                        EditorDate = "",
                        Editor = "",
                        Image1 = "",
                        Image2 = "",
                        NoPrint = false,
                        Template = "",
                        StartpointWire = if_languageConverter.ConvertInCode("LANG.IC.SwitchCabinet"), //Startpunkt Kabel: Schaltschrank
                        KEY1 = "",
                        KEY2 = "",
                        KEY3 = "",
                        KEY4 = "ASP01",
                        KEY5 = "",
                        R1 = "",
                        R2 = "",
                        R3 = "",
                        R4 = "",
                        R5 = "",
                        R6 = "",
                        R7 = "",
                        R8 = "",
                        R9 = "",
                        R10 = "",
                        R11 = "",
                        R12 = "",
                        R13 = "",
                        R14 = "",
                        R15 = "",
                        R16 = "",
                        R17 = "",
                        R18 = "",
                        R19 = "",
                        R20 = "",
                        R21 = "",
                        R22 = "",
                        R23 = "",
                        R24 = "",
                        R25 = "",
                        R26 = "",
                        R27 = "",
                        R28 = "",
                        R29 = "",
                        R30 = "",
                        RC1 = "",
                        RC2 = "",
                        RC3 = "",
                        RC4 = "",
                        RC5 = "",
                        RC6 = "",
                        RC7 = "",
                        RC8 = "",
                        RC9 = "",
                        RC10 = "",
                        RC11 = "",
                        RC12 = "",
                        RC13 = "",
                        RC14 = "",
                        RC15 = "",
                        RC16 = "",
                        RC17 = "",
                        RC18 = "",
                        RC19 = "",
                        RC20 = "",
                        RC21 = "",
                        RC22 = "",
                        RC23 = "",
                        RC24 = "",
                        RC25 = "",
                        RC26 = "",
                        RC27 = "",
                        RC28 = "",
                        RC29 = "",
                        RC30 = ""
                    };
                    // The dialog's result is not read, so the child below is appended after any
                    // close of the dialog.
                    new Pops.Pop_ProjectAspSettings(ref WindowNode).ShowDialog();

                    // The new node is built from the edited data with tn passed alongside it. Its
                    // Function stays "ASP" unless the dialog changed it, and that value decides
                    // which ASP menu handlers accept it. Unlike the add handlers for ASP nodes,
                    // this one does not expand the parent.
                    tn.Children.Add(new TreeNodeProject(WindowNode, tn));

                    Docking_Projektbaum_SaveTree("Context_Project_ISP_Click");
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// The deletion itself is done by DeleteTreeProjectNode. This handler only checks that the
        /// selection is a TreeNodeProject and does not test its Function.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Delete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject) DeleteTreeProjectNode();
            e.Handled = true;
        }
        /// <summary>
        /// Searches the subtree under root depth-first for the node whose Children contains node
        /// and returns it, or returns null when node is not below root. Passing root itself as node
        /// gives null. Example: for root R with child A and grandchild B, GetNodeParent(R, B) finds
        /// B missing from R.Children, recurses into A, finds B there and returns A.
        /// </summary>
        private TreeNodeProject GetNodeParent(TreeNodeProject root, TreeNodeProject node)
        {
            if (root.Children.Contains(node)) return root;
            foreach (TreeNodeProject item in root.Children)
            {
                TreeNodeProject result = GetNodeParent(item, node);
                // The first match returns at once, so later sibling branches are not searched.
                if (result != null) return result;
            }
            return null;
        }
        /// <summary>
        /// Calls the same printing method as the project menu entry.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Print_Background_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            PrintBackgroundTreeProjectNode(); //Verzeichnisbaum drucken
        }
        /// <summary>
        /// Runs the same edit cycle as the project settings handler, with the same
        /// Pop_ProjectAspSettings dialog, but only for nodes whose Function is "ASP".
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Settings_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "ASP")
                {
                    Classes.Project WindowNode = tn.GetProject();
                    WindowNode.EditorDate = System.DateTime.Now.ToString();
                    WindowNode.Editor = G_Settings.G.Lic_User;
                    new Pops.Pop_ProjectAspSettings(ref WindowNode).ShowDialog();

                    // The same rule holds as in the project handler: ID must parse as a GUID and
                    // Level as an integer, or the copy-back stops here without saving.
                    tn.ID = new System.Guid(WindowNode.ID);
                    tn.Level = int.Parse(WindowNode.Level);
                    tn.Name = WindowNode.Name;
                    tn.Description = WindowNode.Description;
                    tn.Type = WindowNode.Type;
                    tn.Format = WindowNode.Format;
                    tn.Function = WindowNode.Function;
                    tn.Mark = WindowNode.Mark;
                    tn.Version = WindowNode.Version;
                    tn.CreatorDate = WindowNode.CreatorDate;
                    tn.Creator = WindowNode.Creator;
                    tn.EditorDate = WindowNode.EditorDate;
                    tn.Editor = WindowNode.Editor;
                    tn.Image1 = WindowNode.Image1;
                    tn.Image2 = WindowNode.Image2;
                    tn.NoPrint = WindowNode.NoPrint;
                    tn.StartpointWire = WindowNode.StartpointWire;
                    tn.Key1 = WindowNode.KEY1;
                    tn.Key2 = WindowNode.KEY2;
                    tn.Key3 = WindowNode.KEY3;
                    tn.Key4 = WindowNode.KEY4;
                    tn.Key5 = WindowNode.KEY5;
                    tn.R1 = WindowNode.R1;
                    tn.R2 = WindowNode.R2;
                    tn.R3 = WindowNode.R3;
                    tn.R4 = WindowNode.R4;
                    tn.R5 = WindowNode.R5;
                    tn.R6 = WindowNode.R6;
                    tn.R7 = WindowNode.R7;
                    tn.R8 = WindowNode.R8;
                    tn.R9 = WindowNode.R9;
                    tn.R10 = WindowNode.R10;
                    tn.R11 = WindowNode.R11;
                    tn.R12 = WindowNode.R12;
                    tn.R13 = WindowNode.R13;
                    tn.R14 = WindowNode.R14;
                    tn.R15 = WindowNode.R15;
                    tn.R16 = WindowNode.R16;
                    tn.R17 = WindowNode.R17;
                    tn.R18 = WindowNode.R18;
                    tn.R19 = WindowNode.R19;
                    tn.R20 = WindowNode.R20;
                    tn.R21 = WindowNode.R21;
                    tn.R22 = WindowNode.R22;
                    tn.R23 = WindowNode.R23;
                    tn.R24 = WindowNode.R24;
                    tn.R25 = WindowNode.R25;
                    tn.R26 = WindowNode.R26;
                    tn.R27 = WindowNode.R27;
                    tn.R28 = WindowNode.R28;
                    tn.R29 = WindowNode.R29;
                    tn.R30 = WindowNode.R30;
                    tn.RC1 = WindowNode.RC1;
                    tn.RC2 = WindowNode.RC2;
                    tn.RC3 = WindowNode.RC3;
                    tn.RC4 = WindowNode.RC4;
                    tn.RC5 = WindowNode.RC5;
                    tn.RC6 = WindowNode.RC6;
                    tn.RC7 = WindowNode.RC7;
                    tn.RC8 = WindowNode.RC8;
                    tn.RC9 = WindowNode.RC9;
                    tn.RC10 = WindowNode.RC10;
                    tn.RC11 = WindowNode.RC11;
                    tn.RC12 = WindowNode.RC12;
                    tn.RC13 = WindowNode.RC13;
                    tn.RC14 = WindowNode.RC14;
                    tn.RC15 = WindowNode.RC15;
                    tn.RC16 = WindowNode.RC16;
                    tn.RC17 = WindowNode.RC17;
                    tn.RC18 = WindowNode.RC18;
                    tn.RC19 = WindowNode.RC19;
                    tn.RC20 = WindowNode.RC20;
                    tn.RC21 = WindowNode.RC21;
                    tn.RC22 = WindowNode.RC22;
                    tn.RC23 = WindowNode.RC23;
                    tn.RC24 = WindowNode.RC24;
                    tn.RC25 = WindowNode.RC25;
                    tn.RC26 = WindowNode.RC26;
                    tn.RC27 = WindowNode.RC27;
                    tn.RC28 = WindowNode.RC28;
                    tn.RC29 = WindowNode.RC29;
                    tn.RC30 = WindowNode.RC30;

                    Docking_Projektbaum_SaveTree("Context_ASP_Settings_Click");
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Forwards to the parameterless worker, so the same edit can run without event arguments,
        /// then marks the click handled.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Edit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Docking_Projektbaum_Treeview_Context_ASP_Edit_Function();
            e.Handled = true;
        }
        /// <summary>
        /// Edits an "ASP" node in Pop_ISPASP_Edit instead of the settings dialog. It follows the
        /// same steps as the settings handlers: snapshot, stamp, dialog, copy-back of the listed
        /// fields, save. It does nothing when no node is selected or the node is not an ASP.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Edit_Function()
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "ASP")
                {
                    Classes.Project WindowNode = tn.GetProject();
                    WindowNode.EditorDate = System.DateTime.Now.ToString();
                    WindowNode.Editor = G_Settings.G.Lic_User;
                    new Pops.Pop_ISPASP_Edit(ref WindowNode).ShowDialog();

                    // The edit dialog can change ID and Level as well, so the same GUID and
                    // integer rules apply to what it leaves in them.
                    tn.ID = new System.Guid(WindowNode.ID);
                    tn.Level = int.Parse(WindowNode.Level);
                    tn.Name = WindowNode.Name;
                    tn.Description = WindowNode.Description;
                    tn.Type = WindowNode.Type;
                    tn.Format = WindowNode.Format;
                    tn.Function = WindowNode.Function;
                    tn.Mark = WindowNode.Mark;
                    tn.Version = WindowNode.Version;
                    tn.CreatorDate = WindowNode.CreatorDate;
                    tn.Creator = WindowNode.Creator;
                    tn.EditorDate = WindowNode.EditorDate;
                    tn.Editor = WindowNode.Editor;
                    tn.Image1 = WindowNode.Image1;
                    tn.Image2 = WindowNode.Image2;
                    tn.NoPrint = WindowNode.NoPrint;
                    tn.StartpointWire = WindowNode.StartpointWire;
                    tn.Key1 = WindowNode.KEY1;
                    tn.Key2 = WindowNode.KEY2;
                    tn.Key3 = WindowNode.KEY3;
                    tn.Key4 = WindowNode.KEY4;
                    tn.Key5 = WindowNode.KEY5;
                    tn.R1 = WindowNode.R1;
                    tn.R2 = WindowNode.R2;
                    tn.R3 = WindowNode.R3;
                    tn.R4 = WindowNode.R4;
                    tn.R5 = WindowNode.R5;
                    tn.R6 = WindowNode.R6;
                    tn.R7 = WindowNode.R7;
                    tn.R8 = WindowNode.R8;
                    tn.R9 = WindowNode.R9;
                    tn.R10 = WindowNode.R10;
                    tn.R11 = WindowNode.R11;
                    tn.R12 = WindowNode.R12;
                    tn.R13 = WindowNode.R13;
                    tn.R14 = WindowNode.R14;
                    tn.R15 = WindowNode.R15;
                    tn.R16 = WindowNode.R16;
                    tn.R17 = WindowNode.R17;
                    tn.R18 = WindowNode.R18;
                    tn.R19 = WindowNode.R19;
                    tn.R20 = WindowNode.R20;
                    tn.R21 = WindowNode.R21;
                    tn.R22 = WindowNode.R22;
                    tn.R23 = WindowNode.R23;
                    tn.R24 = WindowNode.R24;
                    tn.R25 = WindowNode.R25;
                    tn.R26 = WindowNode.R26;
                    tn.R27 = WindowNode.R27;
                    tn.R28 = WindowNode.R28;
                    tn.R29 = WindowNode.R29;
                    tn.R30 = WindowNode.R30;
                    tn.RC1 = WindowNode.RC1;
                    tn.RC2 = WindowNode.RC2;
                    tn.RC3 = WindowNode.RC3;
                    tn.RC4 = WindowNode.RC4;
                    tn.RC5 = WindowNode.RC5;
                    tn.RC6 = WindowNode.RC6;
                    tn.RC7 = WindowNode.RC7;
                    tn.RC8 = WindowNode.RC8;
                    tn.RC9 = WindowNode.RC9;
                    tn.RC10 = WindowNode.RC10;
                    tn.RC11 = WindowNode.RC11;
                    tn.RC12 = WindowNode.RC12;
                    tn.RC13 = WindowNode.RC13;
                    tn.RC14 = WindowNode.RC14;
                    tn.RC15 = WindowNode.RC15;
                    tn.RC16 = WindowNode.RC16;
                    tn.RC17 = WindowNode.RC17;
                    tn.RC18 = WindowNode.RC18;
                    tn.RC19 = WindowNode.RC19;
                    tn.RC20 = WindowNode.RC20;
                    tn.RC21 = WindowNode.RC21;
                    tn.RC22 = WindowNode.RC22;
                    tn.RC23 = WindowNode.RC23;
                    tn.RC24 = WindowNode.RC24;
                    tn.RC25 = WindowNode.RC25;
                    tn.RC26 = WindowNode.RC26;
                    tn.RC27 = WindowNode.RC27;
                    tn.RC28 = WindowNode.RC28;
                    tn.RC29 = WindowNode.RC29;
                    tn.RC30 = WindowNode.RC30;

                    // This save tag names the worker, not the click handler, so it is the same
                    // whichever way the edit was started.
                    Docking_Projektbaum_SaveTree("Context_ASP_Edit_Function");
                }
            }
        }
        /// <summary>
        /// Adds a "System" child under an "ASP" node. The child is seeded with name and KEY1
        /// "RLT01", edited in Pop_System_Edit and appended. The parent is then expanded so the new
        /// child is visible.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Add_System_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "ASP")
                {
                    // Version and Template are not in this initializer, so they keep whatever
                    // default Classes.Project gives them. Here KEY1, not KEY4, carries the seeded
                    // name.
                    Classes.Project WindowNode = new()
                    {
                        ID = System.Guid.NewGuid().ToString(),
                        ID_P = System.Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",
                        Name = "RLT01",
                        Description = "",
                        Type = "System",
                        Format = "",
                        Function = "System",
                        Mark = "",
                        CreatorDate = System.DateTime.Now.ToString(),
                        Creator = G_Settings.G.Lic_User,
                        EditorDate = "",
                        Editor = "",
                        Image1 = "",
                        Image2 = "",
                        NoPrint = false,
                        StartpointWire = "",
                        KEY1 = "RLT01",
                        KEY2 = "",
                        KEY3 = "",
                        KEY4 = "",
                        KEY5 = "",
                        R1 = "",
                        R2 = "",
                        R3 = "",
                        R4 = "",
                        R5 = "",
                        R6 = "",
                        R7 = "",
                        R8 = "",
                        R9 = "",
                        R10 = "",
                        R11 = "",
                        R12 = "",
                        R13 = "",
                        R14 = "",
                        R15 = "",
                        R16 = "",
                        R17 = "",
                        R18 = "",
                        R19 = "",
                        R20 = "",
                        R21 = "",
                        R22 = "",
                        R23 = "",
                        R24 = "",
                        R25 = "",
                        R26 = "",
                        R27 = "",
                        R28 = "",
                        R29 = "",
                        R30 = "",
                        RC1 = "",
                        RC2 = "",
                        RC3 = "",
                        RC4 = "",
                        RC5 = "",
                        RC6 = "",
                        RC7 = "",
                        RC8 = "",
                        RC9 = "",
                        RC10 = "",
                        RC11 = "",
                        RC12 = "",
                        RC13 = "",
                        RC14 = "",
                        RC15 = "",
                        RC16 = "",
                        RC17 = "",
                        RC18 = "",
                        RC19 = "",
                        RC20 = "",
                        RC21 = "",
                        RC22 = "",
                        RC23 = "",
                        RC24 = "",
                        RC25 = "",
                        RC26 = "",
                        RC27 = "",
                        RC28 = "",
                        RC29 = "",
                        RC30 = ""
                    };
                    // The dialog's result is not read, so the system node is added after any close
                    // of the dialog.
                    new Pops.Pop_System_Edit(ref WindowNode).ShowDialog();

                    tn.Children.Add(new TreeNodeProject(WindowNode, tn));
                    // Expanding the parent after the add shows the new child without another
                    // click.
                    tn.IsExpanded = true;

                    Docking_Projektbaum_SaveTree("Context_ASP_Add_System_Click");
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Adds a "Folder Index" child under an "ASP" node, with Template "Index.xml". Its name is
        /// the text the language converter returns for the key LANG.IC.TableOfContents; that
        /// converted text is stored, not the key.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Add_Index_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "ASP")
                {
                    Classes.Project WindowNode = new()
                    {
                        ID = System.Guid.NewGuid().ToString(),
                        ID_P = System.Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",
                        Name = if_languageConverter.ConvertInCode("LANG.IC.TableOfContents"),
                        Description = "",
                        Type = "Folder Index",
                        Format = "",
                        Function = "Folder Index",
                        Mark = "",
                        CreatorDate = System.DateTime.Now.ToString(),
                        Creator = G_Settings.G.Lic_User,
                        EditorDate = "",
                        Editor = "",
                        Template = "Index.xml",
                        Image1 = "",
                        Image2 = "",
                        NoPrint = false,
                        StartpointWire = "",
                        KEY1 = "",
                        KEY2 = "",
                        KEY3 = "",
                        KEY4 = "",
                        KEY5 = "",
                        R1 = "",
                        R2 = "",
                        R3 = "",
                        R4 = "",
                        R5 = "",
                        R6 = "",
                        R7 = "",
                        R8 = "",
                        R9 = "",
                        R10 = "",
                        R11 = "",
                        R12 = "",
                        R13 = "",
                        R14 = "",
                        R15 = "",
                        R16 = "",
                        R17 = "",
                        R18 = "",
                        R19 = "",
                        R20 = "",
                        R21 = "",
                        R22 = "",
                        R23 = "",
                        R24 = "",
                        R25 = "",
                        R26 = "",
                        R27 = "",
                        R28 = "",
                        R29 = "",
                        R30 = "",
                        RC1 = "",
                        RC2 = "",
                        RC3 = "",
                        RC4 = "",
                        RC5 = "",
                        RC6 = "",
                        RC7 = "",
                        RC8 = "",
                        RC9 = "",
                        RC10 = "",
                        RC11 = "",
                        RC12 = "",
                        RC13 = "",
                        RC14 = "",
                        RC15 = "",
                        RC16 = "",
                        RC17 = "",
                        RC18 = "",
                        RC19 = "",
                        RC20 = "",
                        RC21 = "",
                        RC22 = "",
                        RC23 = "",
                        RC24 = "",
                        RC25 = "",
                        RC26 = "",
                        RC27 = "",
                        RC28 = "",
                        RC29 = "",
                        RC30 = ""
                    };
                    // As in the other add handlers, the node is appended however the index dialog
                    // was closed.
                    new Pops.Pop_Index_Edit(ref WindowNode).ShowDialog();

                    tn.Children.Add(new TreeNodeProject(WindowNode, tn));
                    // The parent is expanded so the new index folder is visible at once.
                    tn.IsExpanded = true;

                    Docking_Projektbaum_SaveTree("Context_ASP_Add_Index_Click");
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Adds a "Folder Evaluation" child under an "ASP" node, named from the language converter
        /// key LANG.IC.Evaluation and with an empty Template. Otherwise it follows the index
        /// handler's steps, using Pop_Evaluation_Edit as the dialog.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Add_Evaluation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeProject tn = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (tn != null)
            {
                if (tn.Function == "ASP")
                {
                    Classes.Project WindowNode = new()
                    {
                        ID = System.Guid.NewGuid().ToString(),
                        ID_P = System.Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",
                        Name = if_languageConverter.ConvertInCode("LANG.IC.Evaluation"),
                        Description = "",
                        Type = "Folder Evaluation",
                        Format = "",
                        Function = "Folder Evaluation",
                        Mark = "",
                        CreatorDate = System.DateTime.Now.ToString(),
                        Creator = G_Settings.G.Lic_User,
                        EditorDate = "",
                        Editor = "",
                        Template = "",
                        Image1 = "",
                        Image2 = "",
                        NoPrint = false,
                        StartpointWire = "",
                        KEY1 = "",
                        KEY2 = "",
                        KEY3 = "",
                        KEY4 = "",
                        KEY5 = "",
                        R1 = "",
                        R2 = "",
                        R3 = "",
                        R4 = "",
                        R5 = "",
                        R6 = "",
                        R7 = "",
                        R8 = "",
                        R9 = "",
                        R10 = "",
                        R11 = "",
                        R12 = "",
                        R13 = "",
                        R14 = "",
                        R15 = "",
                        R16 = "",
                        R17 = "",
                        R18 = "",
                        R19 = "",
                        R20 = "",
                        R21 = "",
                        R22 = "",
                        R23 = "",
                        R24 = "",
                        R25 = "",
                        R26 = "",
                        R27 = "",
                        R28 = "",
                        R29 = "",
                        R30 = "",
                        RC1 = "",
                        RC2 = "",
                        RC3 = "",
                        RC4 = "",
                        RC5 = "",
                        RC6 = "",
                        RC7 = "",
                        RC8 = "",
                        RC9 = "",
                        RC10 = "",
                        RC11 = "",
                        RC12 = "",
                        RC13 = "",
                        RC14 = "",
                        RC15 = "",
                        RC16 = "",
                        RC17 = "",
                        RC18 = "",
                        RC19 = "",
                        RC20 = "",
                        RC21 = "",
                        RC22 = "",
                        RC23 = "",
                        RC24 = "",
                        RC25 = "",
                        RC26 = "",
                        RC27 = "",
                        RC28 = "",
                        RC29 = "",
                        RC30 = ""
                    };
                    new Pops.Pop_Evaluation_Edit(ref WindowNode).ShowDialog();

                    // Add appends at the end of Children, so the new folder appears after any
                    // existing siblings.
                    tn.Children.Add(new TreeNodeProject(WindowNode, tn));
                    tn.IsExpanded = true;

                    Docking_Projektbaum_SaveTree("Context_ASP_Add_Evaluation_Click");
                }
            }
            e.Handled = true;
        }
    }
}
