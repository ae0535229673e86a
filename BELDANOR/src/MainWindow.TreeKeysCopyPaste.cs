/*
 * Implements the keyboard commands and the copy-and-paste of whole branches in the project tree,
 * and collects page records for ASP nodes and for the index. The KeyDown handler sends F2, Delete,
 * Enter, Ctrl+C and Ctrl+V to editors, openers or the copy and paste methods, depending on the
 * selected node's Function. Copy turns the selected node, its descendants and the database content
 * of its pages into one XML "Root" string and puts it on the clipboard as text. Paste parses that
 * string, gives every copied node and datapoint a fresh GUID, copies the page XML files, saves the
 * rows and rebuilds the branch under the selected node. The two methods share _copycounter: copy
 * resets it to 1, and each paste appends it to the pasted top node's name and then increments it.
 * AspIspFindChildPages fills the shared ProjectAspIspPages list, while Find_Pages_Index returns a
 * new list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;

namespace BELDANOR
{
    public partial class MainWindow
    {
        #region Eigene Funktionen -> Eigenschaften -> Schnellzugriff

        /// <summary>
        /// Walks the subtree depth-first and appends a ProjectPage to ProjectAspIspPages for every
        /// page-like descendant (Schema, SchemaRoom, Cover, Index, Evaluation). StaticAspIspNode is
        /// passed down unchanged, so all pages found get the same ASP keys. At each level node is
        /// the page's direct parent, which supplies the system keys. The list is only appended to
        /// and is never cleared here, so repeated calls add up.
        /// </summary>
        private void AspIspFindChildPages(TreeNodeProject node, TreeNodeProject StaticAspIspNode)
        {
            foreach (var subNode in node.Children)
            {
                if (subNode.Function == "Schema" || subNode.Function == "SchemaRoom" ||
                    subNode.Function == "Cover"
                    || subNode.Function == "Index" || subNode.Function == "Evaluation")
                {
                    ProjectPage p = new ProjectPage();
                    p.PAGE_ID = subNode.ID.ToString();
                    // The key mapping does not follow the key order: Key1 gives the property, Key2
                    // the building, Key4 the ASP, Key5 the CPU and Key3 the installation.
                    p.KEY_PROPERTY = StaticAspIspNode.Key1;
                    p.KEY_BUILDING = StaticAspIspNode.Key2;

                    p.KEY_ASP = StaticAspIspNode.Key4;
                    p.KEY_ASP_NAME = StaticAspIspNode.Name;
                    p.KEY_ASP_DESCRIPTION = StaticAspIspNode.Description;
                    p.KEY_CPU = StaticAspIspNode.Key5;
                    p.KEY_INSTALLATION = StaticAspIspNode.Key3;

                    // This startpoint wire from the ASP node is only a default. A RoomControl
                    // parent or a SchemaRoom page below can overwrite it.
                    p.KEY_STARTPOINTWIRE = StaticAspIspNode.StartpointWire;

                    p.PAGE_NAME = subNode.Name;
                    p.PAGE_DESCRIPTION = subNode.Description;

                    // Pages whose direct parent is neither System nor RoomControl keep their
                    // system keys unset, unless the page is a SchemaRoom.
                    if (node.Function == "System")
                    {
                        p.KEY_SYSTEM_NAME = node.Name;
                        p.KEY_SYSTEM_DESCRIPTION = node.Description;
                        p.KEY_SYSTEM = node.Key1;
                        p.KEY_ASSEMBLY = node.Key2;
                        p.KEY_TYP = node.Key3;
                        p.KEY_SYSTEM_NAME = node.Name;
                        p.KEY_SYSTEM_DESCRIPTION = node.Description;
                        p.KEY_SYSTEM_TYP = node.Function;
                    }

                    if (node.Function == "RoomControl")
                    {
                        p.KEY_SYSTEM_NAME = node.Name;
                        p.KEY_SYSTEM_DESCRIPTION = node.Description;
                        p.KEY_SYSTEM = node.Key1;
                        p.KEY_ASSEMBLY = node.Key2;
                        p.KEY_TYP = node.Key3;
                        p.KEY_SYSTEM_NAME = node.Name;
                        p.KEY_SYSTEM_DESCRIPTION = node.Description;
                        p.KEY_SYSTEM_TYP = node.Function;
                        // Unlike the System branch, a RoomControl parent also replaces the ASP
                        // node's startpoint wire with its own.
                        p.KEY_STARTPOINTWIRE = node.StartpointWire;
                    }

                    // On a SchemaRoom page, "%" in a field means the value comes from the parent
                    // node. Example: with subNode.Key4 = "%" and node.Key4 = "L1", KEY_LEVEL
                    // becomes "L1". With subNode.Key4 = "L2", KEY_LEVEL stays "L2".
                    if (subNode.Function == "SchemaRoom")
                    {
                        p.KEY_SYSTEM_NAME = subNode.Name == "%" ? node.Name : subNode.Name;
                        p.KEY_SYSTEM_DESCRIPTION =
                            subNode.Description == "%" ? node.Description : subNode.Description;
                        p.KEY_SYSTEM = subNode.Key1 == "%" ? node.Key1 : subNode.Key1;
                        p.KEY_ASSEMBLY = subNode.Key2 == "%" ? node.Key2 : subNode.Key2;
                        p.KEY_TYP = subNode.Key3 == "%" ? node.Key3 : subNode.Key3;
                        p.KEY_LEVEL = subNode.Key4 == "%" ? node.Key4 : subNode.Key4;
                        p.KEY_ROOM = subNode.Key5 == "%" ? node.Key5 : subNode.Key5;
                        // A "%" startpoint wire keeps the value already in p, which is the ASP or
                        // RoomControl value. It does not read node.StartpointWire directly.
                        p.KEY_STARTPOINTWIRE = subNode.StartpointWire == "%"
                            ? p.KEY_STARTPOINTWIRE
                            : subNode.StartpointWire;
                        // The page's own Function replaces the parent's Function here, so
                        // KEY_SYSTEM_TYP reads "SchemaRoom" for these pages.
                        p.KEY_SYSTEM_TYP = subNode.Function;
                    }

                    // The page is added only after all overrides have been applied.
                    ProjectAspIspPages.Add(p);
                }

                // The method recurses into every child, whether it matched or not, so pages nested
                // below folders or systems are still found.
                AspIspFindChildPages(subNode, StaticAspIspNode);
            }
        }

        /// <summary>
        /// Returns a flat list of the Schema and SchemaRoom pages below node, in depth-first
        /// preorder, with their page index. The node itself is never included. There is no "%"
        /// resolution here. System keys come only from a direct System or RoomControl parent, and
        /// ASP keys only when that parent's own parent is an ASP node. Pages nested deeper than
        /// that carry no ASP keys.
        /// </summary>
        private List<ProjectPage> Find_Pages_Index(TreeNodeProject node)
        {
            List<ProjectPage> treeResult = new List<ProjectPage>();
            foreach (var subNode in node.Children)
            {
                if (subNode.Function == "Schema" || subNode.Function == "SchemaRoom")
                {
                    ProjectPage p = new ProjectPage();
                    p.PAGE_ID = subNode.ID.ToString();
                    // PAGE_INDEX comes from the tree node's Page value, which is what sets this
                    // list apart from the ASP page records.
                    p.PAGE_INDEX = subNode.Page;
                    p.PAGE_DESCRIPTION = subNode.Description;

                    if (node.Function == "RoomControl" || node.Function == "System")
                    {
                        p.KEY_SYSTEM_NAME = node.Name;
                        p.KEY_SYSTEM_DESCRIPTION = node.Description;
                        p.KEY_SYSTEM = node.Key1;
                        p.KEY_ASSEMBLY = node.Key2;
                        p.KEY_TYP = node.Key3;
                        p.KEY_SYSTEM_NAME = node.Name;
                        p.KEY_SYSTEM_DESCRIPTION = node.Description;
                        p.KEY_SYSTEM_TYP = node.Function;
                        // The null check covers a System or RoomControl node sitting at the tree
                        // root.
                        if (node._parent != null && node._parent.Function == "ASP")
                        {
                            p.KEY_PROPERTY = node._parent.Key1;
                            p.KEY_BUILDING = node._parent.Key2;
                            p.KEY_ASP = node._parent.Key4;
                            p.KEY_ASP_NAME = node._parent.Name;
                            p.KEY_ASP_DESCRIPTION = node._parent.Description;
                            p.KEY_CPU = node._parent.Key5;
                            p.KEY_INSTALLATION = node._parent.Key3;
                        }
                    }

                    treeResult.Add(p);
                }

                // Descendants follow their page, and then the next sibling comes. For children P1
                // (with child P1a) and P2, the order is P1, P1a, P2.
                treeResult.AddRange(Find_Pages_Index(subNode));
            }

            return treeResult;
        }

        #endregion Eigene Funktionen -> Eigenschaften -> Schnellzugriff

        #region  Eigene Funktionen -> Edit -> Function -> Tastaturkommando

        private void Docking_Projektbaum_Treeview_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Runs the window's own OnKeyDown before the tree-specific handling below.
            base.OnKeyDown(e);

            // With no selection, or a selected item that is not a TreeNodeProject, no key is
            // handled and the event keeps bubbling.
            if (!(Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject selectedNode)) return;

            // **************  F2  ***********************************
            if (e.Key == Key.F2)
            {
                // F2 opens the editor that matches the node's Function. Nodes of any other
                // Function open nothing.
                if (selectedNode.Function == "Schema" || selectedNode.Function == "Cover" ||
                    selectedNode.Function == "Index" || selectedNode.Function == "SchemaF05" ||
                    selectedNode.Function == "SchemaF21")
                {
                    Docking_Projektbaum_Treeview_Context_Page_Edit_Function();
                }

                if (selectedNode.Function == "SchemaRoom")
                {
                    Docking_Projektbaum_Treeview_Context_RoomControl_Page_Edit_Function();
                }

                if (selectedNode.Function == "ASP")
                {
                    Docking_Projektbaum_Treeview_Context_ASP_Edit_Function();
                }

                if (selectedNode.Function == "System")
                {
                    Docking_Projektbaum_Treeview_Context_System_Edit_Function();
                }

                if (selectedNode.Function == "RoomControl")
                {
                    Docking_Projektbaum_Treeview_Context_RoomControl_Edit_Function();
                }

                // F2 is marked handled even when no editor matched, so it never reaches other
                // handlers while a tree node is selected.
                e.Handled = true;
                return;
            }

            // **************  ENTF  ***********************************
            if (e.Key == Key.Delete)
            {
                // Delete is passed on with no Function filter applied here. Any checks are left to
                // DeleteTreeProjectNode.
                DeleteTreeProjectNode();

                e.Handled = true;
                return;
            }

            // **************  ENTER  ***********************************
            if (e.Key == Key.Enter)
            {
                // Enter opens page-like nodes, including Description nodes. Focus then goes back
                // to the tree so that later keys still reach this handler.
                if (selectedNode.Function == "Schema" || selectedNode.Function == "SchemaRoom" ||
                    selectedNode.Function == "Description" ||
                    selectedNode.Function == "Cover" || selectedNode.Function == "Index" ||
                    selectedNode.Function == "SchemaF05" ||
                    selectedNode.Function == "SchemaF21")
                {
                    OpenPageCoverIndex(selectedNode);
                    Docking_Projektbaum_Treeview.Focus();
                }

                if (selectedNode.Function == "Template File")
                {
                    OpenTemplateFile(selectedNode);
                    Docking_Projektbaum_Treeview.Focus();
                }

                // For "Report File" nodes, Format is handed to the Windows shell as the target to
                // open. A Win32Exception, such as one for a missing file or a type with no
                // associated program, is swallowed silently. Other exceptions pass out of the
                // handler.
                if (selectedNode.Function == "Report File")
                {
                    try
                    {
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(selectedNode.Format)
                            {UseShellExecute = true});
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
                else
                {
                    // Aufklappen der Treenodes.
                    if (selectedNode.IsExpanded)
                    {
                        // The else branch runs for every node that is not a "Report File",
                        // including pages and template files that were just opened. Enter
                        // therefore also toggles their expansion.
                        selectedNode.IsExpanded = false;
                    }
                    else
                    {
                        selectedNode.IsExpanded = true;
                    }
                }

                e.Handled = true;
                return;
            }

            // **************  STRG + C  ***********************************
            if (e.Key == Key.C)
            {
                // The Control test is a bitmask check, so Ctrl+Shift+C also counts. A plain C
                // falls through unhandled.
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    // Reports, templates, their folders and the project node cannot be copied. The
                    // key is still marked handled, so Ctrl+C on them does nothing.
                    if (selectedNode.Function != "Report" && selectedNode.Function != "Report File" &&
                        selectedNode.Function != "Report Folder" &&
                        selectedNode.Function != "Project" && selectedNode.Function != "Template" &&
                        selectedNode.Function != "Template File" && selectedNode.Function != "Template Folder")
                    {
                        CopyTreeProjectNode();
                    }

                    e.Handled = true;
                    return;
                }
            }

            // **************  STRG + V  ***********************************
            if (e.Key == Key.V)
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    // Unlike copy, this filter does not exclude "Project", so a copied branch can
                    // be pasted directly under the project node.
                    if (selectedNode.Function != "Report" && selectedNode.Function != "Report File" &&
                        selectedNode.Function != "Report Folder" &&
                        selectedNode.Function != "Template" && selectedNode.Function != "Template File" &&
                        selectedNode.Function != "Template Folder")
                    {
                        PasteTreeProjectNode();
                    }

                    e.Handled = true;
                    return;
                }
            }
        }


        #endregion Eigene Funktionen -> Edit -> Function -> Tastaturkommando

        #region  Eigene Funktionen -> Copy & Paste -> Function -> TreeNodeProject

        /// <summary>
        /// Puts one XML string on the clipboard. It holds a Project record for the selected node
        /// and each descendant, followed by the database content of every page among them. A node
        /// without a parent (the tree root) cannot be copied. The top record gets ID_P =
        /// Guid.Empty, which paste maps to the paste target, so the copied node becomes a child of
        /// wherever it is pasted.
        /// </summary>
        public void CopyTreeProjectNode()
        {
            try
            {
                if (!(Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject selectedNode)) return;

                if (selectedNode._parent == null) return;

                // The wait cursor is set only after the early returns. The reset at the end also
                // runs after an exception, because the catch does not rethrow.
                Mouse.OverrideCursor = Cursors.Wait;

                List<Classes.Project> pList = new List<Classes.Project>();

                // Path starts empty. Only page nodes get a file path further down, and paste uses
                // a Path longer than one character to recognise nodes that have a page file.
                pList.Add(new Classes.Project
                {
                    Path = "",
                    ID = selectedNode.ID.ToString(),
                    ID_P = System.Guid.Empty.ToString(),
                    isExpanded = true,
                    Level = selectedNode.Level.ToString(),
                    Name = selectedNode.Name,
                    Description = selectedNode.Description,
                    Type = selectedNode.Type,
                    Format = selectedNode.Format,
                    Function = selectedNode.Function,
                    Mark = selectedNode.Mark,
                    Version = selectedNode.Version,
                    CreatorDate = selectedNode.CreatorDate,
                    Creator = selectedNode.Creator,
                    Editor = selectedNode.Editor,
                    EditorDate = selectedNode.EditorDate,
                    Image1 = selectedNode.Image1,
                    Image2 = selectedNode.Image2,
                    NoPrint = selectedNode.NoPrint,
                    Template = selectedNode.Template,
                    StartpointWire = selectedNode.StartpointWire,
                    KEY1 = selectedNode.Key1,
                    KEY2 = selectedNode.Key2,
                    KEY3 = selectedNode.Key3,
                    KEY4 = selectedNode.Key4,
                    KEY5 = selectedNode.Key5,

                    R1 = selectedNode.R1,
                    R2 = selectedNode.R2,
                    R3 = selectedNode.R3,
                    R4 = selectedNode.R4,
                    R5 = selectedNode.R5,
                    R6 = selectedNode.R6,
                    R7 = selectedNode.R7,
                    R8 = selectedNode.R8,
                    R9 = selectedNode.R9,

                    R10 = selectedNode.R10,
                    R11 = selectedNode.R11,
                    R12 = selectedNode.R12,
                    R13 = selectedNode.R13,
                    R14 = selectedNode.R14,
                    R15 = selectedNode.R15,
                    R16 = selectedNode.R16,
                    R17 = selectedNode.R17,
                    R18 = selectedNode.R18,
                    R19 = selectedNode.R19,

                    R20 = selectedNode.R20,
                    R21 = selectedNode.R21,
                    R22 = selectedNode.R22,
                    R23 = selectedNode.R23,
                    R24 = selectedNode.R24,
                    R25 = selectedNode.R25,
                    R26 = selectedNode.R26,
                    R27 = selectedNode.R27,
                    R28 = selectedNode.R28,
                    R29 = selectedNode.R29,

                    R30 = selectedNode.R30,

                    RC1 = selectedNode.RC1,
                    RC2 = selectedNode.RC2,
                    RC3 = selectedNode.RC3,
                    RC4 = selectedNode.RC4,
                    RC5 = selectedNode.RC5,
                    RC6 = selectedNode.RC6,
                    RC7 = selectedNode.RC7,
                    RC8 = selectedNode.RC8,
                    RC9 = selectedNode.RC9,

                    RC10 = selectedNode.RC10,
                    RC11 = selectedNode.RC11,
                    RC12 = selectedNode.RC12,
                    RC13 = selectedNode.RC13,
                    RC14 = selectedNode.RC14,
                    RC15 = selectedNode.RC15,
                    RC16 = selectedNode.RC16,
                    RC17 = selectedNode.RC17,
                    RC18 = selectedNode.RC18,
                    RC19 = selectedNode.RC19,

                    RC20 = selectedNode.RC20,
                    RC21 = selectedNode.RC21,
                    RC22 = selectedNode.RC22,
                    RC23 = selectedNode.RC23,
                    RC24 = selectedNode.RC24,
                    RC25 = selectedNode.RC25,
                    RC26 = selectedNode.RC26,
                    RC27 = selectedNode.RC27,
                    RC28 = selectedNode.RC28,
                    RC29 = selectedNode.RC29,

                    RC30 = selectedNode.RC30
                });

                // Records follow in preorder after the top node, so a parent always comes before
                // its children. Paste resolves each ID_P through its ID map in list order and
                // would fail with a missing key if a child came first.
                pList.AddRange(CopyTreeProjectSubNode(selectedNode)); // Da die unterknoten zuerst abgerufen werden müssen.

                // These lists collect the content of all pages in the copied branch and are
                // serialized after the Project records.
                var componentList = new List<Component>();
                var datapointList = new List<Datapoint>();
                var wireList = new List<Wire>();
                var articleList = new List<Classes.Article>();
                var additionalArticleList = new List<Classes.Article>();
                var modulList = new List<Modul>();
                var modulIOList = new List<ModulIO>();
                var descriptionList = new List<Classes.Description>();
                var paragraphList = new List<Paragraph>();

                foreach (var subItem in pList)
                {
                    // Only page-like nodes have database content. Folders, systems and other nodes
                    // add only their Project record.
                    if (subItem.Function == "Schema" || subItem.Function == "SchemaRoom" ||
                        subItem.Function == "Evaluation" || subItem.Function == "SchemaF05" ||
                        subItem.Function == "SchemaF21" || subItem.Function == "Cover" ||
                        subItem.Function == "Index")
                    {
                        // Abrufen der Seitendaten aus der Datenbank
                        componentList.AddRange(G_Database.G.GetDefaultComponentsPage(subItem.ID.ToString()));
                        // Every query is keyed by the page's ID string, so each page adds only its
                        // own rows.
                        datapointList.AddRange(G_Database.G.GetDefaultDatapointsPage(subItem.ID.ToString()));
                        wireList.AddRange(G_Database.G.GetDefaultWiresPage(subItem.ID.ToString()));
                        articleList.AddRange(G_Database.G.GetDefaultArticlesPage(subItem.ID.ToString()));
                        additionalArticleList.AddRange(
                            G_Database.G.GetDefaultAdditionalArticlesPage(subItem.ID.ToString())); // additiveArticel
                        modulList.AddRange(G_Database.G.GetDefaultModulsPage(subItem.ID.ToString()));
                        modulIOList.AddRange(G_Database.G.GetDefaultModulIOsPage(subItem.ID.ToString()));
                        descriptionList.AddRange(G_Database.G.GetDefaultDescriptionsPage(subItem.ID.ToString()));
                        paragraphList.AddRange(G_Database.G.GetDefaultParagraphsPage(subItem.ID.ToString()));

                        // The page's XML file in the project cache is recorded here, so that paste
                        // can duplicate it under the page's new ID.
                        subItem.Path = G_ProjectCache.G.Path + "\\XFilesProject\\" + subItem.ID + ".xml";
                    }
                }

                // The clipboard is cleared before the XML is built. If serialization throws, the
                // clipboard is left empty rather than holding the earlier copy.
                Clipboard.Clear();

                // Resetting the counter means the first paste of this copy gets the suffix "_1",
                // the next "_2", and so on.
                _copycounter = 1;

                // Elements of every kind are direct children of Root. Paste selects them by
                // element name, so only the order of the Project elements matters.
                XElement rootNode = new XElement("Root");

                foreach (Classes.Project pProject in pList)
                    rootNode.Add(pProject.XSave());

                foreach (var ccomp in componentList)
                    rootNode.Add(ccomp.XSave());

                foreach (var pDatapoint in datapointList)
                    rootNode.Add(pDatapoint.XSave());

                foreach (var pWire in wireList)
                    rootNode.Add(pWire.XSave());

                foreach (var iArticle in articleList)
                    rootNode.Add(iArticle.XSave());

                // Additional articles use XSaveAdditional instead of XSave. Paste reads them from
                // "AdditionalArticle" elements into their own list.
                foreach (var aAriticle in additionalArticleList)
                    rootNode.Add(aAriticle.XSaveAdditional());

                foreach (var mModul in modulList)
                    rootNode.Add(mModul.XSave());

                foreach (var fModulIO in modulIOList)
                    rootNode.Add(fModulIO.XSave());

                foreach (var tDescription in descriptionList)
                    rootNode.Add(tDescription.XSave());

                foreach (var eParagraph in paragraphList)
                    rootNode.Add(eParagraph.XSave());

                // The XML is stored as plain text. Paste accepts any text on the clipboard and
                // fails with a parse error if it is not this XML.
                Clipboard.SetData(DataFormats.Text, rootNode.ToString()); // Primär
            }
            catch (Exception ex)
            {
                // Any error during copy is shown with its full exception text. No partial data is
                // placed on the clipboard.
                XMessageBox.Show($"{if_languageConverter.ConvertInCode("LANG.IC.Error")}", $"{ex.ToString()}",
                    XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Recursively flattens all descendants of _StartNode in preorder. Each record's ID_P is
        /// its real parent's ID, so paste can rebuild the hierarchy. A node without children yields
        /// an empty list. Unlike the top record, descendants are stored collapsed (isExpanded
        /// false).
        /// </summary>
        private List<Classes.Project> CopyTreeProjectSubNode(TreeNodeProject _StartNode)
        {
            var toRet = new List<Classes.Project>();

            foreach (var subNode in _StartNode.Children)
            {
                toRet.Add(new Classes.Project
                {
                    Path = "",
                    ID = subNode.ID.ToString(),
                    ID_P = _StartNode.ID.ToString(),
                    isExpanded = false,
                    Level = subNode.Level.ToString(),
                    Name = subNode.Name,
                    Description = subNode.Description,
                    Type = subNode.Type,
                    Format = subNode.Format,
                    Function = subNode.Function,
                    Mark = subNode.Mark,
                    Version = subNode.Version,
                    CreatorDate = subNode.CreatorDate,
                    Creator = subNode.Creator,
                    Editor = subNode.Editor,
                    EditorDate = subNode.EditorDate,
                    Image1 = subNode.Image1,
                    Image2 = subNode.Image2,
                    NoPrint = subNode.NoPrint,
                    StartpointWire = subNode.StartpointWire,
                    Template = subNode.Template,
                    KEY1 = subNode.Key1,
                    KEY2 = subNode.Key2,
                    KEY3 = subNode.Key3,
                    KEY4 = subNode.Key4,
                    KEY5 = subNode.Key5,

                    R1 = subNode.R1,
                    R2 = subNode.R2,
                    R3 = subNode.R3,
                    R4 = subNode.R4,
                    R5 = subNode.R5,
                    R6 = subNode.R6,
                    R7 = subNode.R7,
                    R8 = subNode.R8,
                    R9 = subNode.R9,
                    R10 = subNode.R10,

                    R11 = subNode.R11,
                    R12 = subNode.R12,
                    R13 = subNode.R13,
                    R14 = subNode.R14,
                    R15 = subNode.R15,
                    R16 = subNode.R16,
                    R17 = subNode.R17,
                    R18 = subNode.R18,
                    R19 = subNode.R19,
                    R20 = subNode.R20,

                    R21 = subNode.R21,
                    R22 = subNode.R22,
                    R23 = subNode.R23,
                    R24 = subNode.R24,
                    R25 = subNode.R25,
                    R26 = subNode.R26,
                    R27 = subNode.R27,
                    R28 = subNode.R28,
                    R29 = subNode.R29,
                    R30 = subNode.R30,

                    RC1 = subNode.RC1,
                    RC2 = subNode.RC2,
                    RC3 = subNode.RC3,
                    RC4 = subNode.RC4,
                    RC5 = subNode.RC5,
                    RC6 = subNode.RC6,
                    RC7 = subNode.RC7,
                    RC8 = subNode.RC8,
                    RC9 = subNode.RC9,
                    RC10 = subNode.RC10,

                    RC11 = subNode.RC11,
                    RC12 = subNode.RC12,
                    RC13 = subNode.RC13,
                    RC14 = subNode.RC14,
                    RC15 = subNode.RC15,
                    RC16 = subNode.RC16,
                    RC17 = subNode.RC17,
                    RC18 = subNode.RC18,
                    RC19 = subNode.RC19,
                    RC20 = subNode.RC20,

                    RC21 = subNode.RC21,
                    RC22 = subNode.RC22,
                    RC23 = subNode.RC23,
                    RC24 = subNode.RC24,
                    RC25 = subNode.RC25,
                    RC26 = subNode.RC26,
                    RC27 = subNode.RC27,
                    RC28 = subNode.RC28,
                    RC29 = subNode.RC29,
                    RC30 = subNode.RC30
                });

                // Hat der Node subnodes?
                toRet.AddRange(CopyTreeProjectSubNode(subNode));
            }

            // Returns a flat list. The caller appends it after the top record.
            return toRet;
        }


        /// <summary>
        /// Pastes clipboard XML from CopyTreeProjectNode under the selected node. It parses every
        /// element kind, replaces the old page and datapoint IDs with new GUIDs, and remaps every
        /// PageID and ModulIO link through those maps. It then copies the page XML files, saves all
        /// rows in one call, adds the new tree nodes and saves the tree. File and database writes
        /// start only after all remapping has succeeded.
        /// </summary>
        public void PasteTreeProjectNode()
        {
            try
            {
                if (!(Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject SelectedNode)) return;

                // These checks return before the wait cursor is set, so they leave the cursor and
                // the counter untouched.
                if (!Clipboard.ContainsData(DataFormats.Text)) return; // Primär

                string clipboardString = Clipboard.GetData(DataFormats.Text) as string;
                if (string.IsNullOrEmpty(clipboardString)) return;
                // The project cache must already have its XFilesProject folder, because the page
                // files are copied there.
                if (!Directory.Exists(G_ProjectCache.G.Path + "\\XFilesProject")) return;

                // Text that is not XML makes Load throw. The catch below then reports it as an
                // error.
                var root = XElement.Load(new StringReader(clipboardString));
                if (root == null) return;

                Mouse.OverrideCursor = Cursors.Wait;

                var componentList = new List<Component>();
                var datapointList = new List<Datapoint>();
                var wireList = new List<Wire>();
                var interfaceList = new List<Interface>();
                var articleList = new List<Classes.Article>();
                var additionalArticleList = new List<Classes.Article>();
                var modulList = new List<Modul>();
                var modulIOList = new List<ModulIO>();
                var descriptionList = new List<Classes.Description>();
                var paragraphList = new List<Paragraph>();
                var projectList = new List<Classes.Project>();

                // Project records are read in document order, which keeps the parent-before-child
                // order that ID remapping relies on.
                foreach (var subItem in root.Elements("Project"))
                    projectList.Add(new Classes.Project(subItem));

                foreach (var comp in root.Elements("Component"))
                {
                    var componentItem = new Component(comp);
                    // When schemaCanvas.SchemaQuestion is false, pasted components, datapoints and
                    // wires get "?" as their counter. Otherwise the copied counters are kept.
                    // Other kinds are never touched.
                    if (!schemaCanvas.SchemaQuestion) componentItem.Counter = "?";
                    componentList.Add(componentItem);
                }

                foreach (var dpun in root.Elements("Datapoint"))
                {
                    var datapointItem = new Datapoint(dpun);
                    if (!schemaCanvas.SchemaQuestion) datapointItem.Counter = "?";
                    datapointList.Add(datapointItem);
                }

                foreach (var vverbu in root.Elements("Wire"))
                {
                    var wireItem = new Wire(vverbu);
                    if (!schemaCanvas.SchemaQuestion) wireItem.Counter = "?";
                    wireList.Add(wireItem);
                }

                foreach (var schitvb in root.Elements("Interface"))
                {
                    var interfaceItem = new Interface(schitvb);
                    interfaceList.Add(interfaceItem);
                }

                foreach (var artl in root.Elements("Article"))
                    articleList.Add(new Classes.Article(artl));

                foreach (var aArle in root.Elements("AdditionalArticle"))
                    additionalArticleList.Add(new Classes.Article(aArle));

                foreach (var modl in root.Elements("Modul"))
                    modulList.Add(new Modul(modl));

                foreach (var modio in root.Elements("ModulIO"))
                    modulIOList.Add(new ModulIO(modio));

                foreach (var descr in root.Elements("Description"))
                    descriptionList.Add(new Classes.Description(descr));

                foreach (var paragr in root.Elements("Paragraph"))
                    paragraphList.Add(new Paragraph(paragr));

                // ********************************************* tauscht die ID´s aus
                var IDTausch = new Dictionary<Guid, Guid>();
                // This map is keyed by datapoint IDs (old to new). It is used only to remap
                // ModulIO datapoint links.
                var ComponentID = new Dictionary<Guid, Guid>();

                // Example: copy node A (ID a, ID_P empty) with child B (ID_P a) and paste under T.
                // A gets a new ID a2 with ID_P T, and B gets a new ID b2 with ID_P a2.
                IDTausch.Add(Guid.Empty, SelectedNode.ID);

                foreach (var subAuftrag in projectList)
                {
                    // A malformed ID makes the Guid constructor throw FormatException. A duplicate
                    // old ID makes Add throw. Both are reported by the catch before anything is
                    // written.
                    var OldGuid = new Guid(subAuftrag.ID);
                    var newGuid = System.Guid.NewGuid();
                    IDTausch.Add(OldGuid, newGuid);

                    subAuftrag.ID = newGuid.ToString();
                    // The parent's old ID must already be in the map, which holds because parents
                    // come first in the list.
                    subAuftrag.ID_P = IDTausch[new Guid(subAuftrag.ID_P)].ToString();
                    // If a page's source XML file has disappeared since the copy, the paste stops
                    // silently before anything is written, and the counter is not incremented.
                    // Nodes with an empty Path skip this check.
                    if (System.IO.File.Exists(subAuftrag.Path) == false)
                    {
                        if (subAuftrag.Path.Length > 1)
                        {
                            Mouse.OverrideCursor = null;
                            return;
                        }
                    }
                }

                // Every page-bound item must point to a page inside the copied branch. Otherwise
                // the lookup throws KeyNotFoundException and the error is shown before any write.
                foreach (var subComponent in componentList)
                    subComponent.PageID = IDTausch[new Guid(subComponent.PageID)].ToString();

                foreach (var subDatapoints in datapointList)
                {
                    subDatapoints.PageID = IDTausch[new Guid(subDatapoints.PageID)].ToString();

                    // Apart from pages, only datapoints get new IDs. Their old-to-new pairs feed
                    // the ModulIO link remapping below.
                    var oldDatapointID = new Guid(subDatapoints.DatapointID);

                    var newDatapointID = System.Guid.NewGuid();

                    ComponentID.Add(oldDatapointID, newDatapointID);

                    subDatapoints.DatapointID = newDatapointID.ToString();
                }

                foreach (var subWires in wireList)
                    subWires.PageID = IDTausch[new Guid(subWires.PageID)].ToString();

                foreach (var subInterface in interfaceList)
                    subInterface.PageID = IDTausch[new Guid(subInterface.PageID)].ToString();

                foreach (var subArticle in articleList)
                    subArticle.PageID = IDTausch[new Guid(subArticle.PageID)].ToString();

                foreach (var subArticle in additionalArticleList)
                    subArticle.PageID = IDTausch[new Guid(subArticle.PageID)].ToString();

                foreach (var subDescription in descriptionList)
                    subDescription.PageID = IDTausch[new Guid(subDescription.PageID)].ToString();

                foreach (var subParagraph in paragraphList)
                    subParagraph.PageID = IDTausch[new Guid(subParagraph.PageID)].ToString();

                foreach (var subModul in modulList)
                    subModul.PageID = IDTausch[new Guid(subModul.PageID)].ToString();

                foreach (var subModulIO in modulIOList)
                {
                    subModulIO.PageID = IDTausch[new Guid(subModulIO.PageID)].ToString();

                    // Empty links are left alone. A link whose target page and datapoint were both
                    // copied is moved to the new copies. A target outside the copied branch is
                    // cleared to "", so the pasted module never points back into the original
                    // pages.
                    if (subModulIO.Link_PageID.Length > 1)
                    {
                        if (IsGuid(subModulIO.Link_PageID) && IsGuid(subModulIO.Link_DatapointID))
                        {
                            var oldLinkPageID = new Guid(subModulIO.Link_PageID);
                            var oldLinkDatapointID = new Guid(subModulIO.Link_DatapointID);

                            // Example: the link page p1 was copied as p1new and is remapped to it.
                            // A link to page p9, which was not copied, becomes "".
                            if (IDTausch.ContainsKey(oldLinkPageID))
                                subModulIO.Link_PageID = IDTausch[oldLinkPageID].ToString();
                            else
                                subModulIO.Link_PageID = "";

                            if (ComponentID.ContainsKey(oldLinkDatapointID))
                                subModulIO.Link_DatapointID = ComponentID[oldLinkDatapointID].ToString();
                            else
                                subModulIO.Link_DatapointID = "";
                        }
                        else
                        {
                            // Non-GUID link values are cleared completely, including the component
                            // link, which the GUID branch leaves as it is.
                            subModulIO.Link_PageID = "";
                            subModulIO.Link_DatapointID = "";
                            subModulIO.Link_ComponentID = "";
                        }
                    }
                }

                // *************** Schreibt die Komponenten
                foreach (var subProject in projectList)
                {
                    // The page file is duplicated under the page's new ID. File.Copy without
                    // overwrite throws if that file already exists. From here on, a failure
                    // reaches the catch after some files or rows may already have been written.
                    if (subProject.Path.Length > 1)
                        System.IO.File.Copy(subProject.Path,
                            G_ProjectCache.G.Path + "\\XFilesProject\\" + subProject.ID + ".xml");
                }

                // All remapped content goes to the database in this single call, before the tree
                // nodes are created.
                G_Database.G.SavePaste(componentList, datapointList, wireList, interfaceList, articleList,
                    additionalArticleList, modulList, modulIOList, descriptionList, paragraphList);

                // After remapping, only the copied top node has the target's ID as ID_P, so this
                // list holds that one node.
                var subProjektListe = projectList.Where(x => x.ID_P == SelectedNode.ID.ToString())
                    .ToList();

                foreach (var subItem in subProjektListe)
                {
                    var newNode = new TreeNodeProject(subItem, SelectedNode);
                    // Only the top pasted node is renamed. Pasting "Pump" twice after one copy
                    // gives "Pump_1" and "Pump_2".
                    newNode.Name = newNode.Name + "_" + _copycounter;
                    SelectedNode.Children.Add(newNode);

                    // The pasted node's descendants are rebuilt from the same remapped list.
                    PastGetSubNodes(newNode, projectList);
                }

                Docking_Treeview_Tree.UpdateLayout();

                // The tree is saved only after all nodes have been attached, so the saved tree
                // includes the whole pasted branch.
                Docking_Projektbaum_SaveTree("PasteTreeProjectNode");
            }
            catch (Exception ex)
            {
                XMessageBox.Show($"{if_languageConverter.ConvertInCode("LANG.IC.Error")}", $"{ex.ToString()}",
                    XMessageBoxType.Error);
            }

            // The counter also advances after a paste that failed in the catch, so the next suffix
            // skips a number.
            _copycounter++;
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Attaches every record whose ID_P equals _node's ID as a child, then recurses into it.
        /// Siblings keep their list order. The whole list is scanned again at each level.
        /// </summary>
        private void PastGetSubNodes(TreeNodeProject _node, List<Classes.Project> _subNodes)
        {
            foreach (var subItem in _subNodes.Where(x => x.ID_P == _node.ID.ToString()))
            {
                var newNodeProject = new TreeNodeProject(subItem, _node);
                _node.Children.Add(newNodeProject);

                // Hat der Node Unternodes.
                PastGetSubNodes(newNodeProject, _subNodes);
            }
        }

        /// <summary>
        /// Reports whether the string parses as a GUID in any format Guid.TryParse accepts. A null
        /// or empty string returns false.
        /// </summary>
        public static bool IsGuid(string value)
        {
            System.Guid z;
            return System.Guid.TryParse(value, out z);
        }

        #endregion Eigene Funktionen -> Copy & Paste -> Function -> TreeNodeProject
    }
}
