/*
 * Edits the evaluation templates stored in Evaluation.config as a tree of TreeNodeExport nodes
 * shown in Docking_Treeview. The constructor calls Load, which reads the server copy of the file
 * when it exists and the local copy otherwise, and turns up to four levels of XML elements into
 * nodes held in TreeExport. Double-clicks open Pop_Export_Edit on a node's Cell, the delete and
 * add handlers change the collection, and the Btn_ handlers append preset root templates. On
 * close, Save rebuilds the XML from TreeExport and writes it to the same file choice, unless
 * loadFailed was set by a failed read.
 */
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using static BELDANOR.StyleMessageBox.XMessageBox;
using System.Windows.Input;
using System.Xml.Linq;
using System.Windows.Controls;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Evaluation_Templates.xaml
    /// </summary>
    public partial class Pop_Evaluation_Templates : MahApps.Metro.Controls.MetroWindow, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Raised through OnPropertyChanged, as part of the INotifyPropertyChanged contract that
        /// lets XAML bindings on this window listen for property changes. Additions to and removals
        /// from TreeExport are reported by the ObservableCollection itself, not by this event.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName makes the compiler fill propertyName with the name of the calling
        /// member, so a property setter can call OnPropertyChanged() with no argument and listeners
        /// still receive that property's name. Being protected virtual, a derived window can
        /// override it to add its own reaction.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The null-conditional invoke skips the call when no handler is attached, which avoids
            // a NullReferenceException before any binding has subscribed.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Supplies localized text through ConvertInCode: the error title in Load's catch block and
        /// the default display names of the roots built by the Btn_ handlers, such as the key
        /// LANG.IC.SystemList. The key strings are passed as they stand and resolved by
        /// LanguageConverter.
        /// </summary>
        LanguageConverter if_languageConverter = new LanguageConverter();
        /// <summary>
        /// Assigned only in Load's catch block, where it becomes true exactly when one of the two
        /// config files exists. MetroWindow_Closing checks it so that a file that exists but could
        /// not be read is not overwritten by the partial tree Load left behind. It starts false, so
        /// a normal load, or a run with no file at all, lets the close save.
        /// </summary>
        private bool loadFailed = false;
        /// <summary>
        /// Root nodes of the edited tree, one per template element read from the file or added by a
        /// Btn_ handler. As an ObservableCollection it raises CollectionChanged on adds and removes
        /// at this level, so a bound view updates without a refresh; changes deeper in Children are
        /// followed by explicit Docking_Treeview.Items.Refresh calls in the delete and filter
        /// handlers. The field initializer runs before the constructor body, so the collection
        /// exists when Load adds to it.
        /// </summary>
        public ObservableCollection<TreeNodeExport> TreeExport { get; set; } = new ObservableCollection<TreeNodeExport>();

        //##########################################################################
        //##########################################################################
        //TreeView

        public Pop_Evaluation_Templates()
        {
            // InitializeComponent creates the XAML elements, including Docking_Treeview; it must
            // run before the next line touches that field, which is null until then.
            InitializeComponent();

            // Making the window the tree's DataContext lets bindings inside the TreeView resolve
            // window properties such as TreeExport. It is set before Load, so the nodes Load adds
            // go into the collection the view already refers to.
            Docking_Treeview.DataContext = this;

            // Load runs synchronously in the constructor, so the file is read and the tree filled
            // before the caller can show the window. Load catches its own exceptions, so a bad
            // file gives an error box rather than a failed construction, and the outcome is kept
            // in loadFailed for MetroWindow_Closing.
            Load();
        }

        private void MetroWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // PreviewKeyDown tunnels from the window down to the focused element, so the window
            // sees Escape before a focused control inside it, such as the tree, can handle the
            // key.
            if (e.Key == Key.Escape)
            {
                // Closing raises MetroWindow_Closing, so Escape saves as well, as every close
                // does unless an existing config file failed to load.
                this.Close();
            }
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The save runs on every close unless an existing config file failed to load, and
            // Closing is never cancelled. A failed save shows its message and the window still closes.
            if (!loadFailed)
                Save();
        }

        private void Docking_Treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeNodeExport selectedItem = Docking_Treeview.SelectedItem as TreeNodeExport;
            if (selectedItem == null)
            {
                return;
            }

        }

        private void Docking_Treeview_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // base.OnKeyDown passes the same KeyEventArgs to the window's own OnKeyDown chain
            // before the tree logic runs. It runs even when no node is selected, since the null
            // check comes after it.
            base.OnKeyDown(e);

            // The selection is cast to TreeNodeArticle, not TreeNodeExport as in the other
            // handlers; when the selected item is not a TreeNodeArticle the cast yields null and
            // the handler returns before it looks at the key.
            TreeNodeArticle selectedItem = Docking_Treeview.SelectedItem as TreeNodeArticle;

            if (selectedItem == null)
            {
                return;
            }

            if (e.Key == Key.Enter)
            {
                // Marking Enter handled stops this KeyDown from routing further up the element
                // tree, so ancestors do not react to it. Other keys are left unhandled and keep
                // routing.
                e.Handled = true;
            }



        }

        private void Docking_Treeview_MouseDoubleClick(object sender, MouseButtonEventArgs args)
        {

            // MouseDoubleClick is raised by each Control on the click's route, so with the handler
            // attached to TreeViewItems a click on a nested node fires it once per ancestor item.
            // Returning for items that are not selected leaves the clicked, selected item to act;
            // when the sender is the TreeView itself, the check does not apply and the handler
            // goes on.
            if (sender is TreeViewItem && !((TreeViewItem)sender).IsSelected)
                return;

            // Any exception thrown while editing, including one from Pop_Export_Edit, is caught
            // and discarded below, so the double-click ends without a message and the node keeps
            // whatever Cell it had when the exception occurred.
            try
            {
                // Edits act on Docking_Treeview.SelectedItem, not on the sender; the check above
                // has already tied a TreeViewItem sender to the selected item.
                TreeNodeExport selectedItem = Docking_Treeview.SelectedItem as TreeNodeExport;
                if (selectedItem == null)
                {
                    return;
                }

                // Root template nodes. Save writes a root's Cell as the Name attribute of its
                // element, so changing a root's Cell here renames that template in the file at the
                // next save. A type in neither of the two lists, such as Cells, is not editable by
                // double-click.
                if (selectedItem.Type == "EvaluationWire" ||
                    selectedItem.Type == "EvaluationSystem" ||
                    selectedItem.Type == "EvaluationInterface" ||
                    selectedItem.Type == "EvaluationArticle" ||
                    selectedItem.Type == "EvaluationDatapoint" ||    
                    selectedItem.Type == "EvaluationComponent" ||
                    selectedItem.Type == "EvaluationMatch" ||
                    selectedItem.Type == "EvaluationTotalArticle" ||
                    selectedItem.Type == "EvaluationFL05" ||
                    selectedItem.Type == "EvaluationFL21")
                {
                    // Share carries the value into and out of the dialog: Share1 starts as the
                    // node's Cell, for example XY.xml on a freshly added File node, and is read
                    // back once the dialog has closed.
                    Share share = new Share();
                    share.Share1 = selectedItem.Cell;
                    share.Share2 = "0";

                    // The share is passed by ref, so the dialog can replace the variable itself as
                    // well as change its fields; the write-back below reads whichever Share the
                    // variable holds afterwards.
                    Pop_Export_Edit zr_Window = new Pop_Export_Edit(ref share);
                    // ShowDialog blocks until the editor closes, so the write-back runs only after
                    // the user is done. If the dialog leaves Share1 untouched, Cell is set to its
                    // own old value.
                    zr_Window.ShowDialog();

                    // The value goes into the node only; it reaches Evaluation.config when Save
                    // runs as the window closes.
                    selectedItem.Cell = share.Share1;
                }

                // Inner node types get the same editor on their Cell, which Save writes as the Val
                // attribute of their element. Example: double-clicking a CellValue whose Cell is B
                // and entering C in the dialog gives Val="C" on that CellValue element at the next
                // save. The code in this branch is identical to the root branch above.
                if (selectedItem.Type == "Cell" ||
                    selectedItem.Type == "Rows" ||
                    selectedItem.Type == "CellFilter" ||
                    selectedItem.Type == "CellSpecial" ||
                    selectedItem.Type == "CellSystem" ||
                    selectedItem.Type == "CellValue" ||
                    selectedItem.Type == "File" ||
                    selectedItem.Type == "Filter" ||
                    selectedItem.Type == "Sheet")
                {
                    Share share = new Share();
                    share.Share1 = selectedItem.Cell;
                    share.Share2 = "0";

                    Pop_Export_Edit zr_Window = new Pop_Export_Edit(ref share);
                    zr_Window.ShowDialog();

                    selectedItem.Cell = share.Share1;
                }
            } catch (Exception e)
            {

            }

        }

        /// <summary>
        /// Reads one config file and appends a root node to TreeExport for each recognized template
        /// element. The document is walked by element name in a fixed order of root types:
        /// EvaluationSystem, EvaluationWire, EvaluationInterface, EvaluationArticle,
        /// EvaluationDatapoint, EvaluationComponent, EvaluationTotalArticle. Roots therefore come
        /// out grouped by type whatever their order in the file, and root elements with other names
        /// are not turned into nodes. Load appends without clearing TreeExport, so calling it a
        /// second time adds the roots again.
        /// </summary>
        public void Load()
        {
            try
            {
                // The wait cursor covers the file read and the tree build; it is reset both in the
                // catch block and after it, so it is cleared whether or not Load fails.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                XElement xElement;

                // The server copy wins when it exists; otherwise the local copy is read. Save
                // repeats the same test, so as long as the server file's presence does not change
                // while the window is open, reading and writing go to the same file.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config"))
                {
                    xElement = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config");
                } else
                {
                    // If the local file is missing too, XElement.Load throws and control lands in
                    // the catch block: the error box appears, and since neither file exists
                    // loadFailed becomes false, so closing the window then tries to save the tree
                    // to this local path.
                    xElement = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Evaluation.config");
                }

                if (xElement == null)
                {
                    return;
                }

                // Elements matches only direct children of the document root, so template elements
                // nested deeper are not read. The name of the document root itself is not checked,
                // which is why the Root element written by Save is accepted.
                foreach (XElement xEle in xElement.Elements("EvaluationSystem"))
                {
                    // Each root node takes the element's Name attribute as its second constructor
                    // argument and has no parent. A missing Name attribute makes .Value throw
                    // NullReferenceException, which ends the whole load in the catch block; roots
                    // added before that stay in TreeExport.
                    TreeNodeExport tnAction = new TreeNodeExport("EvaluationSystem", xEle.Attribute("Name").Value, "EvaluationSystem", null, false);
                    
                    // File and Filter children carry their value in Val; their first constructor
                    // argument is the fixed element name rather than anything read from the file,
                    // so the Name and Display attributes written by Save are not read back for
                    // them.
                    foreach (XElement xEle2 in xEle.Elements("File"))
                    {
                        TreeNodeExport tnArticle = new TreeNodeExport("File", xEle2.Attribute("Val").Value, "File", tnAction);
                        tnAction.Children.Add(tnArticle);
                    }

                    // Children are read grouped by kind, all File elements first, then all Filter,
                    // then all Cells, so their order among the root's children after a reload
                    // follows this grouping, not the file order.
                    foreach (XElement xEle2 in xEle.Elements("Filter"))
                    {
                        TreeNodeExport tnConnection = new TreeNodeExport("Filter", xEle2.Attribute("Val").Value, "Filter", tnAction);
                        tnAction.Children.Add(tnConnection);
                    }

                    // A Cells element becomes a node of its own whose Val is read, and its
                    // CellValue and CellSpecial children become the third level of the tree, with
                    // CellFilter entries as the fourth.
                    foreach (XElement xEle2 in xEle.Elements("Cells"))
                    {
                        TreeNodeExport tnCells = new TreeNodeExport("Cells", xEle2.Attribute("Val").Value, "Cells", tnAction);
                        tnAction.Children.Add(tnCells);

                        foreach (XElement xEle3 in xEle2.Elements("CellValue"))
                        {
                            // Filter is optional on CellValue: when present it sets the node's
                            // flag, and when absent the else branch builds the same node without
                            // reading it. Example: <CellValue Name="KEY_SYSTEM_NAME" Val="B"
                            // Filter="TRUE"> containing one <CellFilter Name="Filter" Val="x"/>
                            // gives a CellValue node with the flag true and one CellFilter child.
                            if (xEle3.Attribute("Filter") != null)
                            {
                                // The comparison is exact and case-sensitive: only the string TRUE
                                // gives true, so Filter="true" or Filter="1" reads as false. Save
                                // writes TRUE or FALSE, which round-trips through this test.
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, xEle3.Attribute("Filter").Value == "TRUE" ? true : false);
                                tnCells.Children.Add(tnTarget);

                                // CellFilter children are read in both branches, so a CellValue
                                // whose flag is false still keeps the filters stored under it in
                                // the file.
                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                            else
                            {
                                // For EvaluationSystem roots the else branch passes false
                                // explicitly; the other root types' else branches call the
                                // four-argument constructor instead and leave the flag to that
                                // overload.
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, false);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                        }

                        // Load does not read the Filter attribute on CellSpecial, though Save
                        // writes one on it; CellFilter children under a CellSpecial are read the
                        // same way as under a CellValue.
                        foreach (XElement xEle3 in xEle2.Elements("CellSpecial"))
                        {
                            TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellSpecial", tnCells);
                            tnCells.Children.Add(tnTarget);

                            foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                            {
                                TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                tnTarget.Children.Add(tnTarget2);
                            }
                        }
                    }
                    

                    
                    // The root is added only after its whole subtree is built, so an exception
                    // partway through a root leaves that root out of TreeExport while earlier
                    // roots stay.
                    TreeExport.Add(tnAction);
                }

                //#######################################################################################
                //Wire

                foreach(XElement xEle in xElement.Elements("EvaluationWire"))
                {
                    // EvaluationWire roots are read with the same four-level shape as
                    // EvaluationSystem: File and Filter children, then Cells holding CellValue and
                    // CellSpecial nodes, each with optional CellFilter children.
                    TreeNodeExport tnAction = new TreeNodeExport("EvaluationWire", xEle.Attribute("Name").Value, "EvaluationWire", null, false);

                    foreach (XElement xEle2 in xEle.Elements("File"))
                    {
                        TreeNodeExport tnArticle = new TreeNodeExport("File", xEle2.Attribute("Val").Value, "File", tnAction);
                        tnAction.Children.Add(tnArticle);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Filter"))
                    {
                        TreeNodeExport tnConnection = new TreeNodeExport("Filter", xEle2.Attribute("Val").Value, "Filter", tnAction);
                        tnAction.Children.Add(tnConnection);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Cells"))
                    {
                        TreeNodeExport tnCells = new TreeNodeExport("Cells", xEle2.Attribute("Val").Value, "Cells", tnAction);
                        tnAction.Children.Add(tnCells);

                        foreach (XElement xEle3 in xEle2.Elements("CellValue"))
                        {
                            if (xEle3.Attribute("Filter") != null)
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, xEle3.Attribute("Filter").Value == "TRUE" ? true : false);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                            else
                            {
                                // Without a Filter attribute the node is built with the
                                // four-argument constructor, so its flag is whatever that overload
                                // sets, unlike the explicit false used for EvaluationSystem roots.
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                        }

                        foreach (XElement xEle3 in xEle2.Elements("CellSpecial"))
                        {
                            TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellSpecial", tnCells);
                            tnCells.Children.Add(tnTarget);

                            foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                            {
                                TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                tnTarget.Children.Add(tnTarget2);
                            }
                        }
                    }

                    // Added after its subtree, as with EvaluationSystem, so a failure inside this
                    // root drops it while wire roots read before it remain.
                    TreeExport.Add(tnAction);
                }

                //#######################################################################################
                //#######################################################################################
                //Interface

                foreach (XElement xEle in xElement.Elements("EvaluationInterface"))
                {
                    // Interface templates go through the same reading code; only the element name
                    // and the node Type differ.
                    TreeNodeExport tnAction = new TreeNodeExport("EvaluationInterface", xEle.Attribute("Name").Value, "EvaluationInterface", null, false);

                    foreach (XElement xEle2 in xEle.Elements("File"))
                    {
                        TreeNodeExport tnArticle = new TreeNodeExport("File", xEle2.Attribute("Val").Value, "File", tnAction);
                        tnAction.Children.Add(tnArticle);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Filter"))
                    {
                        TreeNodeExport tnConnection = new TreeNodeExport("Filter", xEle2.Attribute("Val").Value, "Filter", tnAction);
                        tnAction.Children.Add(tnConnection);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Cells"))
                    {
                        TreeNodeExport tnCells = new TreeNodeExport("Cells", xEle2.Attribute("Val").Value, "Cells", tnAction);
                        tnAction.Children.Add(tnCells);

                        foreach (XElement xEle3 in xEle2.Elements("CellValue"))
                        {
                            if (xEle3.Attribute("Filter") != null)
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, xEle3.Attribute("Filter").Value == "TRUE" ? true : false);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                            else
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                        }

                        foreach (XElement xEle3 in xEle2.Elements("CellSpecial"))
                        {
                            TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellSpecial", tnCells);
                            tnCells.Children.Add(tnTarget);

                            foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                            {
                                TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                tnTarget.Children.Add(tnTarget2);
                            }
                        }
                    }

                    TreeExport.Add(tnAction);
                }

                //#######################################################################################
                //Article

                foreach (XElement xEle in xElement.Elements("EvaluationArticle"))
                {
                    // Article templates are read with the same code; the root-level Filter node
                    // that Btn_EvaluationArticle_Click creates comes back through the Filter loop
                    // below.
                    TreeNodeExport tnAction = new TreeNodeExport("EvaluationArticle", xEle.Attribute("Name").Value, "EvaluationArticle", null, false);

                    foreach (XElement xEle2 in xEle.Elements("File"))
                    {
                        TreeNodeExport tnArticle = new TreeNodeExport("File", xEle2.Attribute("Val").Value, "File", tnAction);
                        tnAction.Children.Add(tnArticle);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Filter"))
                    {
                        TreeNodeExport tnConnection = new TreeNodeExport("Filter", xEle2.Attribute("Val").Value, "Filter", tnAction);
                        tnAction.Children.Add(tnConnection);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Cells"))
                    {
                        TreeNodeExport tnCells = new TreeNodeExport("Cells", xEle2.Attribute("Val").Value, "Cells", tnAction);
                        tnAction.Children.Add(tnCells);

                        foreach (XElement xEle3 in xEle2.Elements("CellValue"))
                        {
                            if (xEle3.Attribute("Filter") != null)
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, xEle3.Attribute("Filter").Value == "TRUE" ? true : false);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                            else
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                        }

                        foreach (XElement xEle3 in xEle2.Elements("CellSpecial"))
                        {
                            TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellSpecial", tnCells);
                            tnCells.Children.Add(tnTarget);

                            foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                            {
                                TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                tnTarget.Children.Add(tnTarget2);
                            }
                        }
                    }

                    TreeExport.Add(tnAction);
                }

                //#######################################################################################
                //#######################################################################################
                //Datapoint

                foreach (XElement xEle in xElement.Elements("EvaluationDatapoint"))
                {
                    // Datapoint templates use the same reading code as the types above, with
                    // EvaluationDatapoint as element name and node Type.
                    TreeNodeExport tnAction = new TreeNodeExport("EvaluationDatapoint", xEle.Attribute("Name").Value, "EvaluationDatapoint", null, false);

                    foreach (XElement xEle2 in xEle.Elements("File"))
                    {
                        TreeNodeExport tnArticle = new TreeNodeExport("File", xEle2.Attribute("Val").Value, "File", tnAction);
                        tnAction.Children.Add(tnArticle);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Filter"))
                    {
                        TreeNodeExport tnConnection = new TreeNodeExport("Filter", xEle2.Attribute("Val").Value, "Filter", tnAction);
                        tnAction.Children.Add(tnConnection);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Cells"))
                    {
                        TreeNodeExport tnCells = new TreeNodeExport("Cells", xEle2.Attribute("Val").Value, "Cells", tnAction);
                        tnAction.Children.Add(tnCells);

                        foreach (XElement xEle3 in xEle2.Elements("CellValue"))
                        {
                            if (xEle3.Attribute("Filter") != null)
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, xEle3.Attribute("Filter").Value == "TRUE" ? true : false);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                            else
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                        }

                        foreach (XElement xEle3 in xEle2.Elements("CellSpecial"))
                        {
                            TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellSpecial", tnCells);
                            tnCells.Children.Add(tnTarget);

                            foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                            {
                                TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                tnTarget.Children.Add(tnTarget2);
                            }
                        }
                    }

                    TreeExport.Add(tnAction);
                }

                //#######################################################################################
                //#######################################################################################
                //Component

                foreach (XElement xEle in xElement.Elements("EvaluationComponent"))
                {
                    // Component templates use the same reading code, with EvaluationComponent as
                    // element name and node Type.
                    TreeNodeExport tnAction = new TreeNodeExport("EvaluationComponent", xEle.Attribute("Name").Value, "EvaluationComponent", null, false);

                    foreach (XElement xEle2 in xEle.Elements("File"))
                    {
                        TreeNodeExport tnArticle = new TreeNodeExport("File", xEle2.Attribute("Val").Value, "File", tnAction);
                        tnAction.Children.Add(tnArticle);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Filter"))
                    {
                        TreeNodeExport tnConnection = new TreeNodeExport("Filter", xEle2.Attribute("Val").Value, "Filter", tnAction);
                        tnAction.Children.Add(tnConnection);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Cells"))
                    {
                        TreeNodeExport tnCells = new TreeNodeExport("Cells", xEle2.Attribute("Val").Value, "Cells", tnAction);
                        tnAction.Children.Add(tnCells);

                        foreach (XElement xEle3 in xEle2.Elements("CellValue"))
                        {
                            if (xEle3.Attribute("Filter") != null)
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, xEle3.Attribute("Filter").Value == "TRUE" ? true : false);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                            else
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                        }

                        foreach (XElement xEle3 in xEle2.Elements("CellSpecial"))
                        {
                            TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellSpecial", tnCells);
                            tnCells.Children.Add(tnTarget);

                            foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                            {
                                TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                tnTarget.Children.Add(tnTarget2);
                            }
                        }
                    }

                    TreeExport.Add(tnAction);
                }

                //#######################################################################################
                //#######################################################################################
                //Total Article

                foreach (XElement xEle in xElement.Elements("EvaluationTotalArticle"))
                {
                    // Total-article templates differ from the other root types: CellSpecial
                    // children may sit directly under the root and are read between Filter and
                    // Cells, the position where Btn_EvaluationArticleTotal_Click places them, so
                    // their order survives a save and reload.
                    TreeNodeExport tnAction = new TreeNodeExport("EvaluationTotalArticle", xEle.Attribute("Name").Value, "EvaluationTotalArticle", null, false);

                    foreach (XElement xEle2 in xEle.Elements("File"))
                    {
                        TreeNodeExport tnArticle = new TreeNodeExport("File", xEle2.Attribute("Val").Value, "File", tnAction);
                        tnAction.Children.Add(tnArticle);
                    }

                    foreach (XElement xEle2 in xEle.Elements("Filter"))
                    {
                        TreeNodeExport tnConnection = new TreeNodeExport("Filter", xEle2.Attribute("Val").Value, "Filter", tnAction);
                        tnAction.Children.Add(tnConnection);
                    }

                    // Root-level CellSpecial nodes read their Name and Val but not any nested
                    // CellFilter children, unlike CellSpecial under Cells; Save writes such
                    // children when a node holds them.
                    foreach (XElement xEle2 in xEle.Elements("CellSpecial"))
                    {
                        TreeNodeExport tnTarget = new TreeNodeExport(xEle2.Attribute("Name").Value, xEle2.Attribute("Val").Value, "CellSpecial", tnAction);
                        tnAction.Children.Add(tnTarget);
                    }

                    // Cells under a total-article root are read exactly as for the other types,
                    // including CellSpecial entries inside Cells.
                    foreach (XElement xEle2 in xEle.Elements("Cells"))
                    {
                        TreeNodeExport tnCells = new TreeNodeExport("Cells", xEle2.Attribute("Val").Value, "Cells", tnAction);
                        tnAction.Children.Add(tnCells);

                        foreach (XElement xEle3 in xEle2.Elements("CellValue"))
                        {
                            if (xEle3.Attribute("Filter") != null)
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells, xEle3.Attribute("Filter").Value == "TRUE" ? true : false);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                            else
                            {
                                TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellValue", tnCells);
                                tnCells.Children.Add(tnTarget);

                                foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                                {
                                    TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                    tnTarget.Children.Add(tnTarget2);
                                }
                            }
                        }

                        foreach (XElement xEle3 in xEle2.Elements("CellSpecial"))
                        {
                            TreeNodeExport tnTarget = new TreeNodeExport(xEle3.Attribute("Name").Value, xEle3.Attribute("Val").Value, "CellSpecial", tnCells);
                            tnCells.Children.Add(tnTarget);

                            foreach (XElement xEle4 in xEle3.Elements("CellFilter"))
                            {
                                TreeNodeExport tnTarget2 = new TreeNodeExport(xEle4.Attribute("Name").Value, xEle4.Attribute("Val").Value, "CellFilter", tnTarget);
                                tnTarget.Children.Add(tnTarget2);
                            }
                        }
                    }

                    // The root is appended after both its root-level CellSpecial entries and its
                    // Cells subtree are in place.
                    TreeExport.Add(tnAction);
                }
            }
            catch (Exception e)
            {
                // The cursor is reset before the message box, so the dialog is not shown under the
                // wait cursor.
                Mouse.OverrideCursor = null;
                // e.ToString() puts the exception type, message and stack trace into the box; the
                // title comes from the language key LANG.IC.Error.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), e.ToString(), XMessageBoxType.Error);
                // loadFailed is true when either config file exists, which means a file was there
                // but could not be read or built into the tree, so the close skips saving over it
                // with a partial tree. When neither file exists the failure was the missing file
                // itself, loadFailed is false, and closing saves the tree as a new file. Example:
                // no server file, and a local file with a broken tag: XElement.Load throws, the
                // local test is true, loadFailed is true.
                loadFailed = File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config") || File.Exists(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Evaluation.config");
            }
            // Reached after a normal load and after the catch block, so after a failure the cursor
            // is set to null twice.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds a fresh XML tree from TreeExport and writes it over the config file. Four levels
        /// are written: root element, its children, their children, and one level below that, which
        /// is as deep as Load and the Btn_ handlers build. Errors are shown in a box and not
        /// rethrown, so MetroWindow_Closing lets the window close even after a failed save.
        /// </summary>
        public void Save()
        {

            try
            {
                // The same wait-cursor pattern as Load: reset in the catch block and again after
                // it.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // The whole file is rebuilt from the tree on each save rather than patched.
                // Whatever the tree holds at closing time replaces the file content. Closing skips
                // the save when an existing file failed to load.
                XElement xElement = new XElement("Root");

                // Roots are written in TreeExport order, so newly added templates come last; after
                // a reload, Load regroups them by type.
                foreach (TreeNodeExport tn in TreeExport)
                {
                    // A root element is named after the node's Type and stores the node's Cell as
                    // Name, the attribute Load passes back as the root's second constructor
                    // argument. Roots get no Display, Val or Filter attribute.
                    XElement document = new XElement(tn.Type, new XAttribute("Name", tn.Cell));

                    foreach (TreeNodeExport child in tn.Children)
                    {
                        // First-level children (File, Filter, Cells and root-level CellSpecial)
                        // get Name, Display and Val, with Val holding Cell, the value Load reads
                        // back. Load reads Name back only for root-level CellSpecial, and Display
                        // for none of them.
                        XElement sheet = new XElement(child.Type, new XAttribute("Name", child.Name), new XAttribute("Display", child.Display), new XAttribute("Val", child.Cell));
                        document.Add(sheet);

                        foreach (TreeNodeExport connection in child.Children)
                        {
                            // Second-level nodes also get Filter as TRUE or FALSE from the node's
                            // flag. Load reads it back on CellValue elements only; on CellSpecial
                            // it is written but not read. Example: a CellValue with Cell B and the
                            // flag true is written with Val="B" and Filter="TRUE".
                            XElement connectionX = new XElement(connection.Type, new XAttribute("Name", connection.Name), new XAttribute("Display", connection.Display), new XAttribute("Val", connection.Cell), new XAttribute("Filter", connection.Filter == true ? "TRUE" : "FALSE"));
                            sheet.Add(connectionX);

                            foreach (TreeNodeExport connection2 in connection.Children)
                            {
                                // Third-level nodes, the CellFilter entries, are written with
                                // Name, Display and Val; Load reads Name and Val back and ignores
                                // Display.
                                XElement targetX = new XElement(connection2.Type, new XAttribute("Name", connection2.Name), new XAttribute("Display", connection2.Display), new XAttribute("Val", connection2.Cell));
                                connectionX.Add(targetX);
                            }
                        }
                    }

                    // The root element is added to the new document only after its subtree,
                    // mirroring how Load appends roots.
                    xElement.Add(document);
                }

                // Server copy first, mirroring Load's choice of file. XElement.Save overwrites the
                // target file; if the folder for the path does not exist it throws, and the catch
                // block shows the error.
                if(File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config"))
                {
                    xElement.Save(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config");
                }
                else
                {
                    // When the server file is absent the local path is written, creating the file
                    // there if its folder exists; a server copy that appears later is the one the
                    // next Load reads.
                    xElement.Save(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Evaluation.config");
                }
            }
            catch (Exception e)
            {
                Mouse.OverrideCursor = null;
                // Unlike Load's error box, the title here is the literal Error rather than a
                // language key.
                XMessageBox.Show("Error", e.ToString(), XMessageBoxType.Error);
            }
            Mouse.OverrideCursor = null;
        }

        //##########################################################################

        //##########################################################################

        private void Docking_Grid_Delete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Deletion acts on the current selection; with nothing selected, the handler returns
            // before the refresh.
            TreeNodeExport selectedItem = Docking_Treeview.SelectedItem as TreeNodeExport;
            if (selectedItem == null)
            {
                return;
            }

            // Root template types are removed from TreeExport, which also drops their whole
            // subtree from what Save writes on close. EvaluationIndex is accepted as a root type
            // here as well.
            if (selectedItem.Type == "EvaluationWire" || 
                selectedItem.Type == "EvaluationSystem" ||
                selectedItem.Type == "EvaluationIndex" ||
                selectedItem.Type == "EvaluationInterface" ||
                selectedItem.Type == "EvaluationArticle" ||
                selectedItem.Type == "EvaluationDatapoint" ||
                selectedItem.Type == "EvaluationComponent" ||
                selectedItem.Type == "EvaluationMatch" ||
                selectedItem.Type == "EvaluationTotalArticle" ||
                selectedItem.Type == "EvaluationFL05" ||
                selectedItem.Type == "EvaluationFL21" ) 
            { 
                // Removing a root from the observable collection updates the view directly; its
                // children go with it, as they hang off the root's Children.
                this.TreeExport.Remove(selectedItem);
            }

            // Among inner nodes, only CellFilter entries can be deleted here; selecting a File,
            // Filter, Cells, CellValue or CellSpecial node removes nothing, so a template keeps
            // its fixed set of cells.
            if(selectedItem.Type == "CellFilter")
            {
                // The removal goes through the node's Parent, which Load and Btn_CellFilter_Click
                // set to the owning CellValue or CellSpecial when they create the filter.
                selectedItem.Parent.Children.Remove(selectedItem);
            }



            // Items.Refresh regenerates the displayed items from the source, so a removal from a
            // nested Children collection shows at once; it also runs when nothing was removed.
            Docking_Treeview.Items.Refresh();
        }

        private void Docking_Grid_Add_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The add button carries its choices in its ContextMenu, which WPF opens by itself on
            // a right click only; this handler opens it on the button's normal click.
            Button button = sender as Button;
            ContextMenu contextMenu = button.ContextMenu;
            // Setting PlacementTarget to the button positions the menu relative to the button
            // rather than to the mouse or window.
            contextMenu.PlacementTarget = button;
            contextMenu.IsOpen = true;
            // Marking the click handled stops it from routing further up the element tree.
            e.Handled = true;
        }

        private void Btn_EvaluationSystem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds a new EvaluationSystem root whose display name comes from the language key
            // LANG.IC.SystemList, with a File child preset to XY.xml and a Cells child holding six
            // CellValue entries. Nothing reaches the file until Save runs on close.
            TreeNodeExport tnAction = new TreeNodeExport("EvaluationSystem", if_languageConverter.ConvertInCode("LANG.IC.SystemList"), "EvaluationSystem", null, false);

            // XY.xml is the initial Val of the File node; File is in the double-click list, so the
            // user can change it there.
            TreeNodeExport tnArticle = new TreeNodeExport("File", "XY.xml", "File", tnAction); tnAction.Children.Add(tnArticle);
            // The Cells node itself starts with an empty Val, which Save writes as Val="" on the
            // Cells element.
            TreeNodeExport tnCells = new TreeNodeExport("Cells", "", "Cells", tnAction); tnAction.Children.Add(tnCells);

            // KEY_SYSTEM_NAME starts with Val B and the other five with empty values. These
            // CellValue nodes use the four-argument constructor, so their Filter flag is whatever
            // that overload sets; Btn_CellFilter_Click adds filters only to CellValue nodes whose
            // flag is true.
            TreeNodeExport tnTargetBuildingName = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", tnCells); tnCells.Children.Add(tnTargetBuildingName);
            TreeNodeExport tnTargetSystemDescription = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetSystemDescription);
            TreeNodeExport tnTargetAssembly = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetAssembly);
            TreeNodeExport tnTargetSystem = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetSystem); 
            TreeNodeExport tnTargetTyp = new TreeNodeExport("KEY_TYP", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetTyp);
            TreeNodeExport tnTargetSystemGeneratet = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetSystemGeneratet);

            // Adding the finished root raises CollectionChanged, so the tree shows it without a
            // refresh; new roots go to the end of TreeExport and are saved in that position.
            this.TreeExport.Add(tnAction);

        }

        private void Btn_CellFilter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeNodeExport selectedItem = Docking_Treeview.SelectedItem as TreeNodeExport;
            if (selectedItem == null)
            {
                return;
            }

            // A filter can be added under a CellValue whose flag is true; on any other selection
            // the handler adds nothing and only refreshes. Example: in a new wire template,
            // KEY_SYSTEM_NAME is built with the flag true, so selecting it and adding a filter
            // gives it a CellFilter child.
            if(selectedItem.Type == "CellValue" && selectedItem.Filter == true)
            {
                // The new CellFilter gets Filter as first argument and an empty Val, linked to its
                // parent so the delete handler can remove it through Parent; its value is set by
                // double-clicking, as CellFilter is in the editable list.
                TreeNodeExport tnTarget = new TreeNodeExport("Filter", "", "CellFilter", selectedItem); selectedItem.Children.Add(tnTarget);
            }

            // Items.Refresh makes the new child appear, since the addition happens inside a nested
            // Children collection rather than in TreeExport.
            Docking_Treeview.Items.Refresh();
        }
        //#######################################################################################

        private void Btn_EvaluationWire_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds a wire template: File preset to XY.xml, then Cells with a run of CellValue
            // entries followed by CellSpecial entries, and no root-level Filter node.
            TreeNodeExport tnAction = new TreeNodeExport("EvaluationWire", if_languageConverter.ConvertInCode("LANG.IC.WireList"), "EvaluationWire", null, false);

            TreeNodeExport tnArticle = new TreeNodeExport("File", "XY.xml", "File", tnAction); tnAction.Children.Add(tnArticle);


            TreeNodeExport tnCells = new TreeNodeExport("Cells", "", "Cells", tnAction); tnAction.Children.Add(tnCells);
         
            // Entries built with a true last argument are the ones that can take CellFilter
            // children through Btn_CellFilter_Click; the KEY_SYSTEM_* group here is built that
            // way, unlike in the EvaluationSystem template.
            TreeNodeExport tnTargetSystemName = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetSystemName);
            TreeNodeExport tnTargetSystemDescription = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetSystemDescription);
            TreeNodeExport tnTargetAssembly = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetAssembly);
            TreeNodeExport tnTargetSystem = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetSystem);
            TreeNodeExport tnTargetTyp = new TreeNodeExport("KEY_TYP", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetTyp);
            TreeNodeExport tnTargetSystemGenerated = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetSystemGenerated);

            // The page entries, key counters and KEY_* summary entries use the four-argument
            // constructor, so they take filters only if that overload sets the flag.
            TreeNodeExport tnTargetPageName = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetPageName);
            TreeNodeExport tnTargetPageDescription = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetPageDescription);

            // COMPONENT_KEYCOUNTER is built without the flag argument, while the COMPONENT_*
            // entries after it are built with true.
            TreeNodeExport tnTargetComponent = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetComponent);
            TreeNodeExport tnTargetKeyComponent = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponent);
            TreeNodeExport tnTargetKeyComponentFunction = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentFunction);
            TreeNodeExport tnTargetKeyComponentInstallation = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentInstallation);
            TreeNodeExport tnTargetKeyComponentFunctionPlace = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentFunctionPlace);
            TreeNodeExport tnTargetKeyComponentTechnical = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentTechnical);
            TreeNodeExport tnTargetKeyComponentEngraved = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentEngraved);
            TreeNodeExport tnTargetKeyComponentSymbol = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentSymbol);
            TreeNodeExport tnTargetKeyComponentLevel = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentLevel);
            TreeNodeExport tnTargetKeyComponentRoom = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentRoom);
            TreeNodeExport tnTargetKeyComponentSegment = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentSegment);
            TreeNodeExport tnTargetKeyComponentMark = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", tnCells, true); tnCells.Children.Add(tnTargetKeyComponentMark);

            TreeNodeExport tnTargetComment = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetComment);
            TreeNodeExport tnTargetNote = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetNote);
            TreeNodeExport tnTargetMark = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", tnCells); tnCells.Children.Add(tnTargetMark);

            // The wire block follows the same pattern as the component block: a WIRE_KEYCOUNTER
            // entry without the flag argument, then WIRE_* entries with it, then KEY_WIRE and
            // WIRE_TYPE_GAUGE without it.
            TreeNodeExport tnWire = new TreeNodeExport("WIRE_KEYCOUNTER", "", "CellValue", tnCells); tnCells.Children.Add(tnWire);
            TreeNodeExport tnKeyWire = new TreeNodeExport("WIRE_KEY", "", "CellValue", tnCells, true); tnCells.Children.Add(tnKeyWire);
            TreeNodeExport tnWireFunction = new TreeNodeExport("WIRE_FUNCTION", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireFunction);
            TreeNodeExport tnWireType = new TreeNodeExport("WIRE_TYPE", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireType);
            TreeNodeExport tnWireGauge = new TreeNodeExport("WIRE_GAUGE", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireGauge);
            TreeNodeExport tnWireStartpoint = new TreeNodeExport("WIRE_STARTPOINT", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireStartpoint);
            TreeNodeExport tnWireConsumer = new TreeNodeExport("WIRE_CONSUMER", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireConsumer);
            TreeNodeExport tnWireVoltage = new TreeNodeExport("WIRE_VOLTAGE", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireVoltage);
            TreeNodeExport tnWireCurrent = new TreeNodeExport("WIRE_CURRENT", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireCurrent);
            TreeNodeExport tnWirePower = new TreeNodeExport("WIRE_POWER", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWirePower);
            TreeNodeExport tnWireDistance = new TreeNodeExport("WIRE_DISTANCE", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireDistance);
            TreeNodeExport tnWireMark = new TreeNodeExport("WIRE_MARK", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireMark);
            TreeNodeExport tnWirePorts = new TreeNodeExport("WIRE_CONNECTIONPOINTS", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWirePorts);
            TreeNodeExport tnWireTag = new TreeNodeExport("WIRE_NOTE", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireTag);
            TreeNodeExport tnWireOptions = new TreeNodeExport("WIRE_COMMENT", "", "CellValue", tnCells, true); tnCells.Children.Add(tnWireOptions);

            TreeNodeExport tnWireComment = new TreeNodeExport("KEY_WIRE", "", "CellValue", tnCells); tnCells.Children.Add(tnWireComment);
            TreeNodeExport tnWireNote = new TreeNodeExport("WIRE_TYPE_GAUGE", "", "CellValue", tnCells); tnCells.Children.Add(tnWireNote);

            // Special

            TreeNodeExport tnTargetSpecialArticle = new TreeNodeExport("SPECIAL_ARTICLE", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialArticle);
            // CellSpecial entries go into the same Cells node after the CellValues, the order Load
            // reads them in, so a save and reload keeps this order. They are built without a
            // filter argument, and Btn_CellFilter_Click does not add filters to CellSpecial nodes.
            TreeNodeExport tnTargetSpecialArticleMain = new TreeNodeExport("SPECIAL_ARTICLE_MAIN", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialArticleMain);
            TreeNodeExport tnTargetSpecialArticleAdditional = new TreeNodeExport("SPECIAL_ARTICLE_ADDITIONAL", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialArticleAdditional);
            TreeNodeExport tnTargetSpecialDatapointBi = new TreeNodeExport("SPECIAL_DATAPOINT_BI", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointBi);
            TreeNodeExport tnTargetSpecialDatapointBo = new TreeNodeExport("SPECIAL_DATAPOINT_BO", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointBo);
            TreeNodeExport tnTargetSpecialDatapointAi = new TreeNodeExport("SPECIAL_DATAPOINT_AI", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointAi);
            TreeNodeExport tnTargetSpecialDatapointAo = new TreeNodeExport("SPECIAL_DATAPOINT_AO", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointAo);
            TreeNodeExport tnTargetSpecialDatapointKommunication = new TreeNodeExport("SPECIAL_DATAPOINT_KOMMUNICATION_ALL", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointKommunication);
            TreeNodeExport tnTargetSpecialDatapointKommunication2 = new TreeNodeExport("SPECIAL_DATAPOINT_KOMMUNICATION", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointKommunication2);
            TreeNodeExport tnTargetSpecialDatapointKommunicationFunction = new TreeNodeExport("SPECIAL_DATAPOINT_FUNCTION", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointKommunicationFunction);
            TreeNodeExport tnTargetSpecialDatapointKommunicationSignal = new TreeNodeExport("SPECIAL_DATAPOINT_SIGNAL", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointKommunicationSignal);
            TreeNodeExport tnTargetSpecialDatapointKommunicationComment = new TreeNodeExport("SPECIAL_DATAPOINT_COMMENT", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointKommunicationComment);
            TreeNodeExport tnTargetSpecialDatapointKommunicationMark = new TreeNodeExport("SPECIAL_DATAPOINT_MARK", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointKommunicationMark);
            TreeNodeExport tnTargetSpecialDatapointKey = new TreeNodeExport("SPECIAL_DATAPOINT_KEY", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointKey);
            TreeNodeExport tnTargetSpecialDatapointLabel = new TreeNodeExport("SPECIAL_DATAPOINT_LABEL", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialDatapointLabel);
            TreeNodeExport tnTargetSpecialModulCpu = new TreeNodeExport("SPECIAL_MODUL_CPU", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialModulCpu);
            TreeNodeExport tnTargetSpecialModulKey = new TreeNodeExport("SPECIAL_MODUL_KEY", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialModulKey);
            TreeNodeExport tnTargetSpecialModulIo = new TreeNodeExport("SPECIAL_MODUL_IO", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialModulIo);
            TreeNodeExport tnTargetSpecialModulType = new TreeNodeExport("SPECIAL_MODUL_TYPE", "", "CellSpecial", tnCells); tnCells.Children.Add(tnTargetSpecialModulType);

            // The finished wire root is appended at the end of TreeExport.
            this.TreeExport.Add(tnAction);
        }

        private void Btn_EvaluationInterface_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds an interface template with the same entries as the wire template up to
            // KEY_COMPONENT_++, then an INTERFACE_* block and a closing KEY_INTERFACE entry; it
            // has no CellSpecial entries and no root-level Filter node.
            TreeNodeExport tnAction = new TreeNodeExport("EvaluationInterface", if_languageConverter.ConvertInCode("LANG.IC.InterfaceList"), "EvaluationInterface", null, false);

            TreeNodeExport tnArticle = new TreeNodeExport("File", "XY.xml", "File", tnAction);
            tnAction.Children.Add(tnArticle);

            TreeNodeExport tnCells = new TreeNodeExport("Cells", "", "Cells", tnAction);
            tnAction.Children.Add(tnCells);

            // As in the other non-system templates, the KEY_SYSTEM_* entries get the flag true and
            // KEY_SYSTEM_NAME starts with Val B.
            TreeNodeExport tnTargetSystemName = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemName);
            TreeNodeExport tnTargetSystemDescription = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemDescription);
            TreeNodeExport tnTargetAssembly = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetAssembly);
            TreeNodeExport tnTargetSystem = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystem);
            TreeNodeExport tnTargetTyp = new TreeNodeExport("KEY_TYP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetTyp);
            TreeNodeExport tnTargetSystemGenerated = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemGenerated);

            TreeNodeExport tnTargetPageName = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageName);
            TreeNodeExport tnTargetPageDescription = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageDescription);

            TreeNodeExport tnTargetComponent = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComponent);
            TreeNodeExport tnTargetKeyComponent = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponent);
            TreeNodeExport tnTargetKeyComponentFunction = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunction);
            TreeNodeExport tnTargetKeyComponentInstallation = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentInstallation);
            TreeNodeExport tnTargetKeyComponentFunctionPlace = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunctionPlace);
            TreeNodeExport tnTargetKeyComponentTechnical = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentTechnical);
            TreeNodeExport tnTargetKeyComponentEngraved = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentEngraved);
            TreeNodeExport tnTargetKeyComponentSymbol = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSymbol);
            TreeNodeExport tnTargetKeyComponentLevel = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentLevel);
            TreeNodeExport tnTargetKeyComponentRoom = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentRoom);
            TreeNodeExport tnTargetKeyComponentSegment = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSegment);
            TreeNodeExport tnTargetKeyComponentMark = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentMark);

            TreeNodeExport tnTargetComment = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComment);
            TreeNodeExport tnTargetNote = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetNote);
            TreeNodeExport tnTargetMark = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetMark);

            // INTERFACE_KEYCOUNTER is built without the flag argument, like the other key
            // counters.
            TreeNodeExport tnJunction = new TreeNodeExport("INTERFACE_KEYCOUNTER", "", "CellValue", tnCells);
            tnCells.Children.Add(tnJunction);
            TreeNodeExport tnKeyJunction = new TreeNodeExport("INTERFACE_KEY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnKeyJunction);
            TreeNodeExport tnJunctionType = new TreeNodeExport("INTERFACE_TYPE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionType);
            TreeNodeExport tnJunctionAlias = new TreeNodeExport("INTERFACE_ALIAS", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionAlias);
            TreeNodeExport tnJunctionGroup = new TreeNodeExport("INTERFACE_GROUP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionGroup);
            TreeNodeExport tnJunctionProtocol = new TreeNodeExport("INTERFACE_PROTOCOL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionProtocol);
            TreeNodeExport tnJunctionAdress = new TreeNodeExport("INTERFACE_ADDRESS", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionAdress);
            TreeNodeExport tnJunctionMac = new TreeNodeExport("INTERFACE_HARDWAREADDRESS", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionMac);
            // INTERFACE_GATEWAY, the two INTERFACE_DOMAINNAMESYSTEM entries, INTERFACE_SUBNETMASK
            // and later INTERFACE_LOGIN use the four-argument constructor, unlike the neighbouring
            // INTERFACE_* entries built with true.
            TreeNodeExport tnJunctionGateway = new TreeNodeExport("INTERFACE_GATEWAY", "", "CellValue", tnCells);
            tnCells.Children.Add(tnJunctionGateway);
            TreeNodeExport tnJunctionDNS1 = new TreeNodeExport("INTERFACE_DOMAINNAMESYSTEM_1", "", "CellValue", tnCells);
            tnCells.Children.Add(tnJunctionDNS1);
            TreeNodeExport tnJunctionDNS2 = new TreeNodeExport("INTERFACE_DOMAINNAMESYSTEM_2", "", "CellValue", tnCells);
            tnCells.Children.Add(tnJunctionDNS2);
            TreeNodeExport tnJunctionMask = new TreeNodeExport("INTERFACE_SUBNETMASK", "", "CellValue", tnCells);
            tnCells.Children.Add(tnJunctionMask);
            TreeNodeExport tnJunctionPorts = new TreeNodeExport("INTERFACE_PORTS", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionPorts);
            TreeNodeExport tnJunctionTag = new TreeNodeExport("INTERFACE_TAG", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionTag);
            TreeNodeExport tnJunctionOptions = new TreeNodeExport("INTERFACE_OPTIONS", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionOptions);
            TreeNodeExport tnJunctionLogin = new TreeNodeExport("INTERFACE_LOGIN", "", "CellValue", tnCells);
            tnCells.Children.Add(tnJunctionLogin);
            TreeNodeExport tnJunctionMark = new TreeNodeExport("INTERFACE_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionMark);
            TreeNodeExport tnJunctionNote = new TreeNodeExport("INTERFACE_NOTE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionNote);
            TreeNodeExport tnJunctionComment = new TreeNodeExport("INTERFACE_COMMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionComment);

            // KEY_INTERFACE closes the list without the flag argument, like the other KEY_*
            // summary entries.
            TreeNodeExport tnTargetJunction = new TreeNodeExport("KEY_INTERFACE", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetJunction);

            // The finished interface root is appended at the end of TreeExport.
            this.TreeExport.Add(tnAction);
        }

        private void Btn_EvaluationComponent_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds a component template with the shared head of system, page, component and
            // KEY_COMPONENT entries, followed by two bus entries.
            TreeNodeExport tnAction = new TreeNodeExport("EvaluationComponent", if_languageConverter.ConvertInCode("LANG.IC.ComponentList"), "EvaluationComponent", null, false);

            TreeNodeExport tnArticle = new TreeNodeExport("File", "XY.xml", "File", tnAction);
            tnAction.Children.Add(tnArticle);

            TreeNodeExport tnCells = new TreeNodeExport("Cells", "", "Cells", tnAction);
            tnAction.Children.Add(tnCells);

            TreeNodeExport tnTargetSystemName = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemName);
            TreeNodeExport tnTargetSystemDescription = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemDescription);
            TreeNodeExport tnTargetAssembly = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetAssembly);
            TreeNodeExport tnTargetSystem = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystem);
            TreeNodeExport tnTargetTyp = new TreeNodeExport("KEY_TYP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetTyp);
            TreeNodeExport tnTargetSystemGenerated = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemGenerated);

            TreeNodeExport tnTargetPageName = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageName);
            TreeNodeExport tnTargetPageDescription = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageDescription);

            TreeNodeExport tnTargetComponent = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComponent);
            TreeNodeExport tnTargetKeyComponent = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponent);
            TreeNodeExport tnTargetKeyComponentFunction = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunction);
            TreeNodeExport tnTargetKeyComponentInstallation = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentInstallation);
            TreeNodeExport tnTargetKeyComponentFunctionPlace = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunctionPlace);
            TreeNodeExport tnTargetKeyComponentTechnical = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentTechnical);
            TreeNodeExport tnTargetKeyComponentEngraved = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentEngraved);
            TreeNodeExport tnTargetKeyComponentSymbol = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSymbol);
            TreeNodeExport tnTargetKeyComponentLevel = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentLevel);
            TreeNodeExport tnTargetKeyComponentRoom = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentRoom);
            TreeNodeExport tnTargetKeyComponentSegment = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSegment);
            TreeNodeExport tnTargetKeyComponentMark = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentMark);

            TreeNodeExport tnTargetComment = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComment);
            TreeNodeExport tnTargetNote = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetNote);
            TreeNodeExport tnTargetMark = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetMark);

            // KEY_COMPONENT_BUSDEVICE is built with the flag true and KEY_COMPONENT_BUSADDRESS
            // without it, so only the first accepts filters from Btn_CellFilter_Click.
            TreeNodeExport tnTargetComponentBus = new TreeNodeExport("KEY_COMPONENT_BUSDEVICE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetComponentBus);
            TreeNodeExport tnTargetComponentBus2 = new TreeNodeExport("KEY_COMPONENT_BUSADDRESS", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComponentBus2);

            // The finished component root is appended at the end of TreeExport.
            this.TreeExport.Add(tnAction);
        }

        private void Btn_EvaluationDatapoint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds a datapoint template: the shared head, a DATAPOINT_* block and three
            // KEY_DATAPOINT entries, with no CellSpecial entries.
            TreeNodeExport tnAction = new TreeNodeExport("EvaluationDatapoint", if_languageConverter.ConvertInCode("LANG.IC.DatapointList"), "EvaluationDatapoint", null, false);

            TreeNodeExport tnArticle = new TreeNodeExport("File", "XY.xml", "File", tnAction);
            tnAction.Children.Add(tnArticle);

            TreeNodeExport tnCells = new TreeNodeExport("Cells", "", "Cells", tnAction);
            tnAction.Children.Add(tnCells); 

            TreeNodeExport tnTargetSystemName = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemName);
            TreeNodeExport tnTargetSystemDescription = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemDescription);
            TreeNodeExport tnTargetAssembly = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetAssembly);
            TreeNodeExport tnTargetSystem = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystem);
            TreeNodeExport tnTargetTyp = new TreeNodeExport("KEY_TYP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetTyp);
            TreeNodeExport tnTargetSystemGenerated = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemGenerated);

            TreeNodeExport tnTargetPageName = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageName);
            TreeNodeExport tnTargetPageDescription = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageDescription);

            TreeNodeExport tnTargetComponent = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComponent);
            TreeNodeExport tnTargetKeyComponent = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponent);
            TreeNodeExport tnTargetKeyComponentFunction = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunction);
            TreeNodeExport tnTargetKeyComponentInstallation = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentInstallation);
            TreeNodeExport tnTargetKeyComponentFunctionPlace = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunctionPlace);
            TreeNodeExport tnTargetKeyComponentTechnical = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentTechnical);
            TreeNodeExport tnTargetKeyComponentEngraved = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentEngraved);
            TreeNodeExport tnTargetKeyComponentSymbol = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSymbol);
            TreeNodeExport tnTargetKeyComponentLevel = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentLevel);
            TreeNodeExport tnTargetKeyComponentRoom = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentRoom);
            TreeNodeExport tnTargetKeyComponentSegment = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSegment);
            TreeNodeExport tnTargetKeyComponentMark = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentMark);

            TreeNodeExport tnTargetComment = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComment);
            TreeNodeExport tnTargetNote = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetNote);
            TreeNodeExport tnTargetMark = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetMark);

            // DATAPOINT_KEYCOUNTER is built without the flag argument and DATAPOINT_KEY with it,
            // following the key-counter pattern of the component block.
            TreeNodeExport tnJunction = new TreeNodeExport("DATAPOINT_KEYCOUNTER", "", "CellValue", tnCells);
            tnCells.Children.Add(tnJunction);
            TreeNodeExport tnKeyJunction = new TreeNodeExport("DATAPOINT_KEY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnKeyJunction);

            TreeNodeExport tnJunctionType = new TreeNodeExport("DATAPOINT_TYPE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionType);
            TreeNodeExport tnJunctionCommunication = new TreeNodeExport("DATAPOINT_COMMUNICATION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionCommunication);
            TreeNodeExport tnJunctionFunction = new TreeNodeExport("DATAPOINT_FUNCTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionFunction);
            TreeNodeExport tnJunctionFunctionShort = new TreeNodeExport("DATAPOINT_FUNCTIONSHORT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionFunctionShort);
            TreeNodeExport tnJunctionFunctionLong = new TreeNodeExport("DATAPOINT_FUNCTIONLONG", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionFunctionLong);
            TreeNodeExport tnJunctionLvb = new TreeNodeExport("DATAPOINT_LVB", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionLvb);
            TreeNodeExport tnJunctionSignal = new TreeNodeExport("DATAPOINT_SIGNAL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionSignal);
            TreeNodeExport tnJunctionFunctionSource = new TreeNodeExport("DATAPOINT_FUNCTION_SOURCE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionFunctionSource);
            TreeNodeExport tnJunctionFunctionDestination = new TreeNodeExport("DATAPOINT_FUNCTION_NAME", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionFunctionDestination);
            TreeNodeExport tnJunctionFunctionNote = new TreeNodeExport("DATAPOINT_FUNCTION_NOTE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionFunctionNote);
            TreeNodeExport tnJunctionNote = new TreeNodeExport("DATAPOINT_NOTE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionNote);
            TreeNodeExport tnJunctionComment = new TreeNodeExport("DATAPOINT_COMMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionComment);
            TreeNodeExport tnJunctionMark = new TreeNodeExport("DATAPOINT_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnJunctionMark);

            // KEY_DATAPOINT, KEY_DATAPOINT_LABEL and KEY_DATAPOINT_++ close the list without the
            // flag argument, in the pattern of the KEY_COMPONENT entries above.
            TreeNodeExport tnTargetJunction = new TreeNodeExport("KEY_DATAPOINT", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetJunction);
            TreeNodeExport tnTargetJunction2 = new TreeNodeExport("KEY_DATAPOINT_LABEL", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetJunction2);
            TreeNodeExport tnTargetJunction3 = new TreeNodeExport("KEY_DATAPOINT_++", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetJunction3);

            // The finished datapoint root is appended at the end of TreeExport.
            this.TreeExport.Add(tnAction);
        }

        private void Btn_EvaluationArticle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds an article template: File, a root-level Filter node and Cells, where Cells
            // holds the shared head, an ARTICLE_* block, ARTICLE_SOURCE and three SPECIAL_WIRE_*
            // CellSpecial entries.
            TreeNodeExport tnAction = new TreeNodeExport("EvaluationArticle", if_languageConverter.ConvertInCode("LANG.IC.ArticleList"), "EvaluationArticle", null, false);

            TreeNodeExport tnArticle = new TreeNodeExport("File", "XY.xml", "File", tnAction);
            tnAction.Children.Add(tnArticle);

            // The root-level Filter node starts with an empty Val and is editable by double-click;
            // Btn_EvaluationArticleTotal_Click adds one too, while the other builders here do not.
            TreeNodeExport tnConnection = new TreeNodeExport("Filter", "", "Filter", tnAction);
            tnAction.Children.Add(tnConnection);

            TreeNodeExport tnCells = new TreeNodeExport("Cells", "", "Cells", tnAction);
            tnAction.Children.Add(tnCells);

            TreeNodeExport tnTargetSystemName = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemName);
            TreeNodeExport tnTargetSystemDescription = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemDescription);
            TreeNodeExport tnTargetAssembly = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetAssembly);
            TreeNodeExport tnTargetSystem = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystem);
            TreeNodeExport tnTargetTyp = new TreeNodeExport("KEY_TYP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetTyp);
            TreeNodeExport tnTargetSystemGenerated = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSystemGenerated);

            TreeNodeExport tnTargetPageName = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageName);
            TreeNodeExport tnTargetPageDescription = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetPageDescription);

            TreeNodeExport tnTargetComponent = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComponent);
            TreeNodeExport tnTargetKeyComponent = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponent);
            TreeNodeExport tnTargetKeyComponentFunction = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunction);
            TreeNodeExport tnTargetKeyComponentInstallation = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentInstallation);
            TreeNodeExport tnTargetKeyComponentFunctionPlace = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentFunctionPlace);
            TreeNodeExport tnTargetKeyComponentTechnical = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentTechnical);
            TreeNodeExport tnTargetKeyComponentEngraved = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentEngraved);
            TreeNodeExport tnTargetKeyComponentSymbol = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSymbol);
            TreeNodeExport tnTargetKeyComponentLevel = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentLevel);
            TreeNodeExport tnTargetKeyComponentRoom = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentRoom);
            TreeNodeExport tnTargetKeyComponentSegment = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentSegment);
            TreeNodeExport tnTargetKeyComponentMark = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetKeyComponentMark);

            TreeNodeExport tnTargetComment = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetComment);
            TreeNodeExport tnTargetNote = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetNote);
            TreeNodeExport tnTargetMark = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", tnCells);
            tnCells.Children.Add(tnTargetMark);

            // ARTICLE_NAME starts with Val A, the only preset value in the article block; the
            // KEY_SYSTEM_NAME entry above starts with B.
            TreeNodeExport tnArticleName = new TreeNodeExport("ARTICLE_NAME", "A", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleName);
            TreeNodeExport tnArticleDescription = new TreeNodeExport("ARTICLE_DESCRIPTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleDescription);
            TreeNodeExport tnArticleGroup = new TreeNodeExport("ARTICLE_GROUP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleGroup);
            TreeNodeExport tnArticleOnSite = new TreeNodeExport("ARTICLE_ONSITE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleOnSite);
            TreeNodeExport tnArticleQuantity = new TreeNodeExport("ARTICLE_QUANTITY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleQuantity);
            TreeNodeExport tnArticleUnit = new TreeNodeExport("ARTICLE_UNIT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleUnit);
            TreeNodeExport tnArticleManufacturerLong = new TreeNodeExport("ARTICLE_MANUFACTURER_LONG", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleManufacturerLong);
            TreeNodeExport tnArticleManufacturerShort = new TreeNodeExport("ARTICLE_MANUFACTURER_SHORT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleManufacturerShort);
            TreeNodeExport tnArticleOrderNumber = new TreeNodeExport("ARTICLE_ORDERNUMBER", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleOrderNumber);
            TreeNodeExport tnArticleEan = new TreeNodeExport("ARTICLE_EAN", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleEan);
            TreeNodeExport tnArticleSupplier = new TreeNodeExport("ARTICLE_SUPPLIER", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleSupplier);
            TreeNodeExport tnArticleTenderType = new TreeNodeExport("ARTICLE_TENDER_TYPE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleTenderType);
            TreeNodeExport tnArticleTenderGroup = new TreeNodeExport("ARTICLE_TENDER_GROUP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleTenderGroup);
            // ARTICLE_TENDER_SHORT and ARTICLE_TENDER_LONG are built without the flag argument,
            // between entries that are built with true.
            TreeNodeExport tnArticleTenderShort = new TreeNodeExport("ARTICLE_TENDER_SHORT", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleTenderShort);
            TreeNodeExport tnArticleTenderLong = new TreeNodeExport("ARTICLE_TENDER_LONG", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleTenderLong);
            TreeNodeExport tnArticleComment = new TreeNodeExport("ARTICLE_COMMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleComment);
            TreeNodeExport tnArticleNote = new TreeNodeExport("ARTICLE_NOTE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleNote);
            TreeNodeExport tnArticleMark = new TreeNodeExport("ARTICLE_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleMark);
            // ARTICLE_FX1 to ARTICLE_FX15 are fifteen numbered entries built without the flag
            // argument; their names differ only by the number.
            TreeNodeExport tnArticleFX1 = new TreeNodeExport("ARTICLE_FX1", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX1);
            TreeNodeExport tnArticleFX2 = new TreeNodeExport("ARTICLE_FX2", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX2);
            TreeNodeExport tnArticleFX3 = new TreeNodeExport("ARTICLE_FX3", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX3);
            TreeNodeExport tnArticleFX4 = new TreeNodeExport("ARTICLE_FX4", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX4);
            TreeNodeExport tnArticleFX5 = new TreeNodeExport("ARTICLE_FX5", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX5);
            TreeNodeExport tnArticleFX6 = new TreeNodeExport("ARTICLE_FX6", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX6);
            TreeNodeExport tnArticleFX7 = new TreeNodeExport("ARTICLE_FX7", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX7);
            TreeNodeExport tnArticleFX8 = new TreeNodeExport("ARTICLE_FX8", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX8);
            TreeNodeExport tnArticleFX9 = new TreeNodeExport("ARTICLE_FX9", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX9);
            TreeNodeExport tnArticleFX10 = new TreeNodeExport("ARTICLE_FX10", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX10);
            TreeNodeExport tnArticleFX11 = new TreeNodeExport("ARTICLE_FX11", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX11);
            TreeNodeExport tnArticleFX12 = new TreeNodeExport("ARTICLE_FX12", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX12);
            TreeNodeExport tnArticleFX13 = new TreeNodeExport("ARTICLE_FX13", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX13);
            TreeNodeExport tnArticleFX14 = new TreeNodeExport("ARTICLE_FX14", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX14);
            TreeNodeExport tnArticleFX15 = new TreeNodeExport("ARTICLE_FX15", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX15);

            // ARTICLE_SOURCE is the last CellValue and is built with the flag true.
            TreeNodeExport tnTargetSource = new TreeNodeExport("ARTICLE_SOURCE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSource);

            //Special

            TreeNodeExport tnArticleCalculationPower = new TreeNodeExport("SPECIAL_WIRE_POWER", "", "CellSpecial", tnCells);
            // The three SPECIAL_WIRE_* entries are CellSpecial nodes inside Cells, placed after
            // the CellValues to match Load's reading order.
            tnCells.Children.Add(tnArticleCalculationPower);
            TreeNodeExport tnArticleCalculationVoltage = new TreeNodeExport("SPECIAL_WIRE_VOLTAGE", "", "CellSpecial", tnCells);
            tnCells.Children.Add(tnArticleCalculationVoltage);
            TreeNodeExport tnArticleCalculationCurrent = new TreeNodeExport("SPECIAL_WIRE_CURRENT", "", "CellSpecial", tnCells);
            tnCells.Children.Add(tnArticleCalculationCurrent);

            // The finished article root is appended at the end of TreeExport.
            this.TreeExport.Add(tnAction);
        }

        private void Btn_EvaluationArticleTotal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds a total-article template, which differs from the others: seven CellSpecial
            // entries sit directly under the root between Filter and Cells, and Cells holds only
            // the article block, without the system, page and component entries.
            TreeNodeExport tnAction = new TreeNodeExport("EvaluationTotalArticle", if_languageConverter.ConvertInCode("LANG.IC.SumArticle"), "EvaluationTotalArticle", null, false);

            TreeNodeExport tnArticle = new TreeNodeExport("File", "XY.xml", "File", tnAction);
            tnAction.Children.Add(tnArticle);

            // The root-level Filter node starts with an empty Val, as in the article template.
            TreeNodeExport tnConnection = new TreeNodeExport("Filter", "", "Filter", tnAction);
            tnAction.Children.Add(tnConnection);

            // Special

            TreeNodeExport tnTargetSpecialDatapointSignal = new TreeNodeExport("DATAPOINTS_COMMUNICATION_TYPE_SIGNAL", "", "CellSpecial", tnAction);
            // Root-level CellSpecial nodes are written by Save at the first level with Name,
            // Display and Val, and Load's total-article branch reads them back with their Name, so
            // they reappear between Filter and Cells.
            tnAction.Children.Add(tnTargetSpecialDatapointSignal);
            TreeNodeExport tnTargetSpecialDatapointKommunicationType = new TreeNodeExport("DATAPOINTS_COMMUNICATION_TYPE", "", "CellSpecial", tnAction);
            tnAction.Children.Add(tnTargetSpecialDatapointKommunicationType);
            TreeNodeExport tnTargetSpecialDatapointKommunication = new TreeNodeExport("DATAPOINTS_COMMUNICATION", "", "CellSpecial", tnAction);
            tnAction.Children.Add(tnTargetSpecialDatapointKommunication);
            TreeNodeExport tnTargetSpecialDevices = new TreeNodeExport("DATAPOINTS_DEVICES", "", "CellSpecial", tnAction);
            tnAction.Children.Add(tnTargetSpecialDevices);
            TreeNodeExport tnTargetSpecialWiresCount = new TreeNodeExport("WIRES_COUNT", "", "CellSpecial", tnAction);
            tnAction.Children.Add(tnTargetSpecialWiresCount);
            TreeNodeExport tnTargetSpecialWiresLength = new TreeNodeExport("WIRES_LENGTH", "", "CellSpecial", tnAction);
            tnAction.Children.Add(tnTargetSpecialWiresLength);
            TreeNodeExport tnTargetSpecialWiresConnectionPoints = new TreeNodeExport("WIRES_CONNECTIONPOINTS", "", "CellSpecial", tnAction);
            tnAction.Children.Add(tnTargetSpecialWiresConnectionPoints);


            // Cells is added after the root-level CellSpecial entries, matching the order in which
            // Load reads a total-article root.
            TreeNodeExport tnCells = new TreeNodeExport("Cells", "", "Cells", tnAction);
            tnAction.Children.Add(tnCells);

            // The article block repeats the one in Btn_EvaluationArticle_Click, with ARTICLE_NAME
            // preset to A and ARTICLE_SOURCE last, but with no CellSpecial entries inside Cells.
            TreeNodeExport tnArticleName = new TreeNodeExport("ARTICLE_NAME", "A", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleName);
            TreeNodeExport tnArticleDescription = new TreeNodeExport("ARTICLE_DESCRIPTION", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleDescription);
            TreeNodeExport tnArticleGroup = new TreeNodeExport("ARTICLE_GROUP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleGroup);
            TreeNodeExport tnArticleOnSite = new TreeNodeExport("ARTICLE_ONSITE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleOnSite);
            TreeNodeExport tnArticleQuantity = new TreeNodeExport("ARTICLE_QUANTITY", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleQuantity);
            TreeNodeExport tnArticleUnit = new TreeNodeExport("ARTICLE_UNIT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleUnit);
            TreeNodeExport tnArticleManufacturerLong = new TreeNodeExport("ARTICLE_MANUFACTURER_LONG", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleManufacturerLong);
            TreeNodeExport tnArticleManufacturerShort = new TreeNodeExport("ARTICLE_MANUFACTURER_SHORT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleManufacturerShort);
            TreeNodeExport tnArticleOrderNumber = new TreeNodeExport("ARTICLE_ORDERNUMBER", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleOrderNumber);
            TreeNodeExport tnArticleEan = new TreeNodeExport("ARTICLE_EAN", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleEan);
            TreeNodeExport tnArticleSupplier = new TreeNodeExport("ARTICLE_SUPPLIER", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleSupplier);
            TreeNodeExport tnArticleTenderType = new TreeNodeExport("ARTICLE_TENDER_TYPE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleTenderType);
            TreeNodeExport tnArticleTenderGroup = new TreeNodeExport("ARTICLE_TENDER_GROUP", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleTenderGroup);
            TreeNodeExport tnArticleTenderShort = new TreeNodeExport("ARTICLE_TENDER_SHORT", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleTenderShort);
            TreeNodeExport tnArticleTenderLong = new TreeNodeExport("ARTICLE_TENDER_LONG", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleTenderLong);
            TreeNodeExport tnArticleComment = new TreeNodeExport("ARTICLE_COMMENT", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleComment);
            TreeNodeExport tnArticleNote = new TreeNodeExport("ARTICLE_NOTE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleNote);
            TreeNodeExport tnArticleMark = new TreeNodeExport("ARTICLE_MARK", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnArticleMark);
            TreeNodeExport tnArticleFX1 = new TreeNodeExport("ARTICLE_FX1", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX1);
            TreeNodeExport tnArticleFX2 = new TreeNodeExport("ARTICLE_FX2", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX2);
            TreeNodeExport tnArticleFX3 = new TreeNodeExport("ARTICLE_FX3", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX3);
            TreeNodeExport tnArticleFX4 = new TreeNodeExport("ARTICLE_FX4", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX4);
            TreeNodeExport tnArticleFX5 = new TreeNodeExport("ARTICLE_FX5", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX5);
            TreeNodeExport tnArticleFX6 = new TreeNodeExport("ARTICLE_FX6", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX6);
            TreeNodeExport tnArticleFX7 = new TreeNodeExport("ARTICLE_FX7", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX7);
            TreeNodeExport tnArticleFX8 = new TreeNodeExport("ARTICLE_FX8", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX8);
            TreeNodeExport tnArticleFX9 = new TreeNodeExport("ARTICLE_FX9", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX9);
            TreeNodeExport tnArticleFX10 = new TreeNodeExport("ARTICLE_FX10", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX10);
            TreeNodeExport tnArticleFX11 = new TreeNodeExport("ARTICLE_FX11", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX11);
            TreeNodeExport tnArticleFX12 = new TreeNodeExport("ARTICLE_FX12", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX12);
            TreeNodeExport tnArticleFX13 = new TreeNodeExport("ARTICLE_FX13", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX13);
            TreeNodeExport tnArticleFX14 = new TreeNodeExport("ARTICLE_FX14", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX14);
            TreeNodeExport tnArticleFX15 = new TreeNodeExport("ARTICLE_FX15", "", "CellValue", tnCells);
            tnCells.Children.Add(tnArticleFX15);

            TreeNodeExport tnTargetSource = new TreeNodeExport("ARTICLE_SOURCE", "", "CellValue", tnCells, true);
            tnCells.Children.Add(tnTargetSource);

            // As with the other builders, the root joins TreeExport only after its children are
            // attached, and it reaches the file at the next Save.
            this.TreeExport.Add(tnAction);
        }
    }
}
