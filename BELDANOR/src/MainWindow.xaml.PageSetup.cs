/*
 * Deletes, exports and rebuilds parts of the main window's project tree. Deleting a node gathers
 * its whole subtree and removes the database page and cached XML file of each page-type node, then
 * saves the database and the tree. Exporting walks the selected subtree depth first. It fills a
 * fresh Printing object for each page from the keys of the page's ancestors, prints it into one
 * Spire PDF document, and builds a bookmark tree shaped like the project tree. The report branch
 * is built from the project cache's XFiles folder. The Templates context action reloads the tree
 * from a node's folder. The fields ProjectOpen and ProjectAspIspPages are refilled for each page,
 * so page setup must finish before the next page starts.
 */
using BELDANOR.DragDrop;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR;

public partial class MainWindow : IDropTarget
{
    #region General

    /// <summary>
    /// Deletes the selected tree node and every node below it, after a Yes/No confirmation.
    /// Page-type nodes lose their database page and their cached XML file. The database is saved
    /// before the node leaves the tree, and the tree is saved last.
    /// </summary>
    public void DeleteTreeProjectNode()
    {
        try
        {
            // The "as" cast gives null when nothing is selected or the item is of another type,
            // and the next check handles that.
            var Selected = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            #region Check

            if (Selected == null)
            {
                return;
            }

            var parent = Selected._parent;

            // A node without a parent is a tree root; removal works through the parent's Children,
            // so a root cannot be removed here.
            if (parent == null)
            {
                return;
            }

            // The project node, the report root and report files are never deleted by this method.
            if (Selected.Function == "Project" || Selected.Function == "Report" || Selected.Function == "Report File")
            {
                return;
            }

            // Any answer other than Yes cancels. This happens before the cursor or any state
            // changes, so there is nothing to undo.
            if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"), if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"), XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
            {
                return;
            }

            #endregion

            Mouse.OverrideCursor = Cursors.Wait;
            // Runs on the success path and again in the outer catch.
            ClearPageCoverIndex();

            var ListProject = new List<Classes.Project>();

            // Descendants come back in pre-order: each child comes before its own children.
            ListProject = DeleteTreeProjectSubNode(Selected);

            // The selected node is appended last, so its descendants are handled before it.
            // Example: a folder with children A (Schema, which has child B of type Index) and C
            // (Folder) gives the list A, B, C, folder. Only A and B lose database pages and cache
            // files. Only ID and Function are read from these copies below.
            ListProject.Add(new Classes.Project
            {
                ID = Selected.ID.ToString(),

                isExpanded = false,
                Level = Selected.Level.ToString(),
                Name = Selected.Name,
                Description = Selected.Description,
                Type = Selected.Type,
                Format = Selected.Format,
                Function = Selected.Function,
                Mark = Selected.Mark,
                Version = Selected.Version,
                CreatorDate = Selected.CreatorDate,
                Creator = Selected.Creator,
                Editor = Selected.Editor,
                EditorDate = Selected.EditorDate,
                Image1 = Selected.Image1,
                Image2 = Selected.Image2,
                NoPrint = Selected.NoPrint,
                StartpointWire = Selected.StartpointWire,
                Template = Selected.Template,
                KEY1 = Selected.Key1,
                KEY2 = Selected.Key2,
                KEY3 = Selected.Key3,
                KEY4 = Selected.Key4,
                KEY5 = Selected.Key5,
                R1 = Selected.R1,
                R2 = Selected.R2,
                R3 = Selected.R3,
                R4 = Selected.R4,
                R5 = Selected.R5,
                R6 = Selected.R6,
                R7 = Selected.R7,
                R8 = Selected.R8,
                R9 = Selected.R9,
                R10 = Selected.R10,
                R11 = Selected.R11,
                R12 = Selected.R12,
                R13 = Selected.R13,
                R14 = Selected.R14,
                R15 = Selected.R15,
                R16 = Selected.R16,
                R17 = Selected.R17,
                R18 = Selected.R18,
                R19 = Selected.R19,
                R20 = Selected.R20,
                R21 = Selected.R21,
                R22 = Selected.R22,
                R23 = Selected.R23,
                R24 = Selected.R24,
                R25 = Selected.R25,
                R26 = Selected.R26,
                R27 = Selected.R27,
                R28 = Selected.R28,
                R29 = Selected.R29,
                R30 = Selected.R30,
                RC1 = Selected.RC1,
                RC2 = Selected.RC2,
                RC3 = Selected.RC3,
                RC4 = Selected.RC4,
                RC5 = Selected.RC5,
                RC6 = Selected.RC6,
                RC7 = Selected.RC7,
                RC8 = Selected.RC8,
                RC9 = Selected.RC9,
                RC10 = Selected.RC10,
                RC11 = Selected.RC11,
                RC12 = Selected.RC12,
                RC13 = Selected.RC13,
                RC14 = Selected.RC14,
                RC15 = Selected.RC15,
                RC16 = Selected.RC16,
                RC17 = Selected.RC17,
                RC18 = Selected.RC18,
                RC19 = Selected.RC19,
                RC20 = Selected.RC20,
                RC21 = Selected.RC21,
                RC22 = Selected.RC22,
                RC23 = Selected.RC23,
                RC24 = Selected.RC24,
                RC25 = Selected.RC25,
                RC26 = Selected.RC26,
                RC27 = Selected.RC27,
                RC28 = Selected.RC28,
                RC29 = Selected.RC29,
                RC30 = Selected.RC30
            });

            foreach (var itemProject in ListProject)
            {
                // Only these eight functions have a page and a cache file. Nodes with other
                // functions, such as folders, ASP or System nodes, just disappear from the tree
                // together with the subtree.
                if (
                    itemProject.Function == "Schema" ||
                    itemProject.Function == "Evaluation" ||
                    itemProject.Function == "Description" ||
                    itemProject.Function == "Cover" ||
                    itemProject.Function == "Index" ||
                    itemProject.Function == "SchemaF05" ||
                    itemProject.Function == "SchemaF21" ||
                    itemProject.Function == "SchemaRoom")
                {
                    // delete page in database
                    G_Database.G.DeletePage(itemProject.ID.ToString());

                    // Each file deletion has its own catch, so one failure shows an error and the
                    // loop moves on to the next page. The database delete for that page has
                    // already run. File.Delete does not throw when the file itself is missing.
                    try
                    {
                        // delete file in Cache
                        File.Delete(G_ProjectCache.G.Path + "\\XFilesProject\\" + itemProject.ID + ".xml");
                    }
                    catch (Exception x)
                    {
                        XMessageBox.Show(
                            if_languageConverter.ConvertInCode("LANG.IC.Error"),
                            x.ToString(),
                            XMessageBoxType.Error);
                    }
                }
            }

            // The database is saved once, after all pages are deleted. If the save throws, the
            // outer catch runs and the node stays in the tree.
            G_Database.G.XSave();
            // Removing the node from its parent's Children drops the whole subtree from the tree
            // at once.
            parent.Children.Remove(Selected);

            // The tree is saved only after the database save has succeeded.
            Docking_Projektbaum_SaveTree("DeleteTreeProjectNode");
        }
        catch (Exception x)
        {
            // Any failure before this point leaves the tree unchanged but may leave some pages
            // already deleted.
            ClearPageCoverIndex();
            Mouse.OverrideCursor = null;

            XMessageBox.Show(
                if_languageConverter.ConvertInCode("LANG.IC.Error"),
                x.ToString(),
                XMessageBoxType.Error);
        }

        // End
        Docking_Projektbaum_Treeview.Focus();
        // This reset also follows the outer catch. The early returns above exit before the cursor
        // was changed, so they skip it without harm.
        Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Flattens the subtree under _StartNode into Project copies in pre-order, recursing through
    /// Children. A node without children yields an empty list. The start node itself is never
    /// included.
    /// </summary>
    private List<Classes.Project> DeleteTreeProjectSubNode(TreeNodeProject _StartNode)
    {
        var List = new List<Classes.Project>();

        foreach (var item in _StartNode.Children)
        {
            List.Add(new Classes.Project
            {
                ID = item.ID.ToString(),

                isExpanded = false,
                Level = item.Level.ToString(),
                Name = item.Name,
                Description = item.Description,
                Type = item.Type,
                Format = item.Format,
                Function = item.Function,
                Mark = item.Mark,
                Version = item.Version,
                CreatorDate = item.CreatorDate,
                Creator = item.Creator,
                Editor = item.Editor,
                EditorDate = item.EditorDate,
                Image1 = item.Image1,
                Image2 = item.Image2,
                NoPrint = item.NoPrint,
                Template = item.Template,
                StartpointWire = item.StartpointWire,
                KEY1 = item.Key1,
                KEY2 = item.Key2,
                KEY3 = item.Key3,
                KEY4 = item.Key4,
                KEY5 = item.Key5,
                R1 = item.R1,
                R2 = item.R2,
                R3 = item.R3,
                R4 = item.R4,
                R5 = item.R5,
                R6 = item.R6,
                R7 = item.R7,
                R8 = item.R8,
                R9 = item.R9,
                R10 = item.R10,
                R11 = item.R11,
                R12 = item.R12,
                R13 = item.R13,
                R14 = item.R14,
                R15 = item.R15,
                R16 = item.R16,
                R17 = item.R17,
                R18 = item.R18,
                R19 = item.R19,
                R20 = item.R20,
                R21 = item.R21,
                R22 = item.R22,
                R23 = item.R23,
                R24 = item.R24,
                R25 = item.R25,
                R26 = item.R26,
                R27 = item.R27,
                R28 = item.R28,
                R29 = item.R29,
                R30 = item.R30,
                RC1 = item.RC1,
                RC2 = item.RC2,
                RC3 = item.RC3,
                RC4 = item.RC4,
                RC5 = item.RC5,
                RC6 = item.RC6,
                RC7 = item.RC7,
                RC8 = item.RC8,
                RC9 = item.RC9,
                RC10 = item.RC10,
                RC11 = item.RC11,
                RC12 = item.RC12,
                RC13 = item.RC13,
                RC14 = item.RC14,
                RC15 = item.RC15,
                RC16 = item.RC16,
                RC17 = item.RC17,
                RC18 = item.RC18,
                RC19 = item.RC19,
                RC20 = item.RC20,
                RC21 = item.RC21,
                RC22 = item.RC22,
                RC23 = item.RC23,
                RC24 = item.RC24,
                RC25 = item.RC25,
                RC26 = item.RC26,
                RC27 = item.RC27,
                RC28 = item.RC28,
                RC29 = item.RC29,
                RC30 = item.RC30
            });

            // The recursive call comes after the item is added, so a parent always comes before
            // its descendants in the result.
            List.AddRange(DeleteTreeProjectSubNode(item));
        }

        return List;
    }

    #endregion

    #region Printing

    /// <summary>
    /// Exports the selected node's subtree as one PDF, SVG or HTML file chosen through a save
    /// dialog. The file carries nested bookmarks that follow the tree, and the user can open it
    /// afterwards.
    /// </summary>
    public void PrintBackgroundTreeProjectNode()
    {
        try
        {
            var Selected = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            #region Check

            if (Selected == null)
            {
                return;
            }

            // The report branch is never exported. Report Folder is not in this test, but the
            // child loop below skips it.
            if (Selected.Function == "Report" || Selected.Function == "Report File")
            {
                return;
            }

            #endregion

            var date = DateTime.Now;
            // An eight-digit year-month-day stamp, used only in the suggested file name.
            var result = string.Format("{0:yyyyMMdd}", date);

            // dialog
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog
            {
                InitialDirectory = G_ProjectCache.G.Path + "\\XFiles\\",
                Filter = "PDF Document (.pdf)|*.pdf|Scalable Vector Graphics (.svg)|*.svg|HTML Document (.html)|*.html",

                Title = if_languageConverter.ConvertInCode("LANG.IC.Print"),

                FilterIndex = 1,

                DefaultExt = ".pdf",
                FileName = Selected.Name + "_GA_Schema_" + result,
                RestoreDirectory = true
            };

            // FilterIndex is 1-based and follows the filter order: 1 = PDF, 2 = SVG, 3 = HTML.
            // Cancel skips straight to the reload and cleanup after the catch.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Check File Type
                // Delete old File
                var TMPfile = new FileInfo(saveFileDialog.FileName).Name;
                // Cuts the name at its last dot. Example: "Plant_GA_Schema_x.pdf" becomes
                // "Plant_GA_Schema_x". DefaultExt normally leaves a dot in the chosen name.
                TMPfile = TMPfile.Substring(0, TMPfile.LastIndexOf("."));

                // The written extension follows the chosen filter, not the typed name. Example:
                // "Out.pdf" typed with the SVG filter selected becomes "Out.svg". Any other index
                // falls back to PDF.
                switch (saveFileDialog.FilterIndex)
                {
                    case 1: TMPfile += ".pdf"; break;
                    case 2: TMPfile += ".svg"; break;
                    case 3: TMPfile += ".html"; break;
                    default: TMPfile += ".pdf"; break;
                }

                // Rebuilds the full target path in the directory the user picked.
                TMPfile = Path.GetDirectoryName(saveFileDialog.FileName) + "\\" + TMPfile;

                // Any existing file at the target path is deleted before the new one is written.
                if (File.Exists(TMPfile))
                {
                    File.Delete(TMPfile);
                }

                // is here because of Page_Type = SchemaRoom
                Index_Logic(Selected);

                Mouse.OverrideCursor = Cursors.Wait;

                // Run
                // Create PDF
                var Document = new Spire.Pdf.PdfDocument();

                // Base Book Mark
                var bookMark1 = Document.Bookmarks.Add(Selected.Name);
                // The root bookmark uses the same black bold style as the bookmarks added under
                // it.
                bookMark1.Color = System.Drawing.Color.Black;
                bookMark1.DisplayStyle = Spire.Pdf.Bookmarks.PdfTextStyle.Bold;

                // Set Pages
                PrintBackgroundTreeProjectSubNode(Selected, saveFileDialog.FilterIndex, Document, bookMark1);
                // The root bookmark is pointed at the document's last page only after every page
                // has been added. Example: with 12 pages it targets Pages[11] at the top-left
                // point.
                var Destination = new Spire.Pdf.General.PdfDestination(Document.Pages[Document.Pages.Count - 1], new System.Drawing.PointF(0, 0));
                bookMark1.Destination = Destination;

                // The save format uses the same FilterIndex mapping as the extension above, so the
                // file content and the extension agree.
                switch (saveFileDialog.FilterIndex)
                {
                    case 1:
                        Document.SaveToFile(TMPfile, Spire.Pdf.FileFormat.PDF) // *.pdf
                        ;
                        break;
                    case 2:
                        Document.SaveToFile(TMPfile, Spire.Pdf.FileFormat.SVG); // *.svg
                        break;
                    case 3:
                        Document.SaveToFile(TMPfile, Spire.Pdf.FileFormat.HTML); // *.html
                        break;
                    default:
                        Document.SaveToFile(TMPfile, Spire.Pdf.FileFormat.PDF); // *.pdf
                        break;
                }

                // Nothing uses the document after it is closed here.
                Document.Close();

                Mouse.OverrideCursor = null;

                // open file?
                if (XMessageBox.Show(
                        if_languageConverter.ConvertInCode("LANG.IC.Open"),
                        if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"),
                        XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // Opens the dialog's chosen file name with the program that the shell
                        // associates with it.
                        var psi = new ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true };
                        Process.Start(psi);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        // The system cannot find the file specified.
                    }
                }
            }
        }
        catch (Exception x)
        {
            Mouse.OverrideCursor = null;

            XMessageBox.Show(
                if_languageConverter.ConvertInCode("LANG.IC.Error"),
                x.ToString(),
                XMessageBoxType.Error);
        }

        // Runs after a successful export, a cancelled dialog or a caught error. The early returns
        // at the top skip it.
        Docking_Projektbaum_Treeview_Context_Report_FolderReload();

        // A full collection is forced after each export.
        GC.Collect();

        Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Recursively prints every printable child of _StartNode into Document. Each child's bookmark
    /// is added under Bookmark, and that bookmark becomes the parent for the child's own children,
    /// so the bookmark tree mirrors the project tree.
    /// </summary>
    private void PrintBackgroundTreeProjectSubNode(TreeNodeProject _StartNode, int SelectedFileTypeIndex, Spire.Pdf.PdfDocument Document, Spire.Pdf.Bookmarks.PdfBookmark Bookmark)
    {
        foreach (var item in _StartNode.Children)
        {
            // The wait cursor is set again for every child.
            Mouse.OverrideCursor = Cursors.Wait;

            #region Check

            // Report entries are skipped. Because continue also skips the recursive call at the
            // end, their whole subtrees are skipped too.
            if (item.Function == "Report" ||
                item.Function == "Report File" ||
                item.Function == "Report Folder")
            {
                continue;
            }

            // A NoPrint flag on the child or on its parent skips the child and everything under
            // it. If the exported node itself has NoPrint, none of its children are printed.
            if (item.NoPrint == true || _StartNode.NoPrint == true)
            {
                continue;
            }

            #endregion

            // Book Mark
            string Page_Description = "";

            // Descriptions of zero or one character are left out of the bookmark title. Example:
            // Name "P01" with Description "Heating" gives "P01  [Heating]".
            if (item.Description.Length > 1)
            {
                Page_Description = "  [" + item.Description + "]";
            }

            // Every non-skipped node gets a bookmark, including folder-like nodes that print no
            // page. Such bookmarks only group their children and get no destination.
            var bookMark1 = Bookmark.Add(item.Name + Page_Description);
            bookMark1.Color = System.Drawing.Color.Black;
            bookMark1.DisplayStyle = Spire.Pdf.Bookmarks.PdfTextStyle.Bold;

            // These are the same eight page functions that the deletion path treats as pages.
            if (
                item.Function == "Schema" ||
                item.Function == "SchemaRoom" ||
                item.Function == "Evaluation" ||
                item.Function == "Cover" ||
                item.Function == "Description" ||
                item.Function == "Index" ||
                item.Function == "SchemaF05" ||
                item.Function == "SchemaF21")
            {
                // Page Print
                var PageState = new Classes.Printing(
                    schemaCanvas.InfoWireVisible,
                    schemaCanvas.InfoInterfaceVisible,
                    schemaCanvas.InfoHArticleVisible,
                    schemaCanvas.InfoDatapointVisible,
                    schemaCanvas.InfoZArticleVisible,
                    schemaCanvas.InfoModulVisible,
                    schemaCanvas.InfoParagraphVisible,
                    schemaCanvas.CombVisible,
                    schemaCanvas.InfoSize);

                // The steps must run in this order: fill the keys, then Open, then Print. Each
                // page gets a fresh Printing object that carries the canvas's current visibility
                // flags and size.
                PrintBackgroundOpenPageCoverIndex(item, PageState);
                PageState.Open();

                // Print appends this page's output to the shared Document, which is passed by ref.
                PageState.Print(SelectedFileTypeIndex, ref Document);

                // Points the bookmark at the document's last page as it stands right after this
                // node's print. That page belongs to this node, because the children are printed
                // only after this line.
                var Destination = new Spire.Pdf.General.PdfDestination(Document.Pages[Document.Pages.Count - 1], new System.Drawing.PointF(0, 0));
                bookMark1.Destination = Destination;
            }

            // Recursing after the node's own page puts each node's page ahead of its children's
            // pages in the document.
            PrintBackgroundTreeProjectSubNode(item, SelectedFileTypeIndex, Document, bookMark1);
        }
    }

    #endregion

    #region Open Page

    /// <summary>
    /// Fills a Printing object with everything one page needs: keys and names inherited from
    /// System, RoomControl and ASP ancestors, SchemaRoom overrides, the cache path, generated keys,
    /// datapoint pages and the index pages. It overwrites the shared fields ProjectOpen and
    /// ProjectAspIspPages.
    /// </summary>
    public void PrintBackgroundOpenPageCoverIndex(TreeNodeProject Node, Classes.Printing Printing)
    {
        if (Node == null)
        {
            return;
        }

        // Any exception ends the method early without a message.
        try
        {
            // Find Parent
            ProjectOpen = new List<Classes.Project>();

            // PTN_Page climbs the tree. PTN_ASP and IsASP remember the first ASP node met on the
            // way up.
            var PTN_Page = Node;
            var PTN_ASP = (TreeNodeProject)null;
            var IsASP = false;

            // PTN = Page -> PTN_ASP

            while (PTN_Page.Function != "Project")
            {
                // Each step asks OpenPageCoverIndexGetNodeParents, searching from the first tree
                // root, for the next node upward. The loop stops at a node whose Function is
                // Project. That node is still added, so ProjectOpen lists the ancestors from
                // nearest to the root. If Node itself is the project node, the list stays empty.
                PTN_Page = OpenPageCoverIndexGetNodeParents(TreeProject.FirstOrDefault(), PTN_Page);
                ProjectOpen.Add(PTN_Page.GetProject());

                // The !IsASP guard keeps the nearest ASP ancestor and ignores any ASP further up.
                if (PTN_Page.Function == "ASP" && !IsASP)
                {
                    PTN_ASP = PTN_Page;
                    IsASP = true;
                }
            }

            #region If ProjectOpen = null then Add

            // With no ASP ancestor, the code looks for an ASP node among the siblings, then among
            // the parent's siblings.
            if (!IsASP)
            {
                if (Node._parent.Children.Any(x => x.Function == "ASP"))
                {
                    // The ancestor list is replaced here, so System and RoomControl ancestors no
                    // longer supply keys for this page.
                    ProjectOpen = new List<Classes.Project>();

                    var Child = new Classes.Project();
                    Child = Node._parent.Children.First(x => x.Function == "ASP").GetProject();

                    // The key fields, name and description are blanked, so the ASP keys and names
                    // written below come out empty. The ASP's Image and R fields are kept and
                    // still feed the page setup.
                    Child.KEY1 = "";
                    Child.KEY2 = "";
                    Child.KEY3 = "";
                    Child.KEY4 = "";
                    Child.KEY5 = "";

                    Child.Name = "";
                    Child.Description = "";

                    ProjectOpen.Add(Child);
                }
                else if (Node._parent._parent != null && Node._parent._parent.Children.Any(x => x.Function == "ASP"))
                {
                    // This grandparent branch runs only when no sibling is an ASP. If Node has no
                    // parent, the lookup throws and the catch below ends the method.
                    ProjectOpen = new List<Classes.Project>();

                    var Child = new Classes.Project();
                    Child = Node._parent._parent.Children.First(x => x.Function == "ASP").GetProject();

                    Child.KEY1 = "";
                    Child.KEY2 = "";
                    Child.KEY3 = "";
                    Child.KEY4 = "";
                    Child.KEY5 = "";

                    Child.Name = "";
                    Child.Description = "";

                    ProjectOpen.Add(Child);
                }
            }

            #endregion

            #region Page_Keys

            // ProjectOpen runs from nearest to the root, so when several nodes of one kind exist,
            // the one nearer the root writes last and wins.
            foreach (var item in ProjectOpen)
            {
                // A System or RoomControl node supplies the system, assembly and type keys.
                if (item.Function == "RoomControl" || item.Function == "System")
                {
                    Printing.PAGE_SYSTEM_NAME = item.Name;
                    Printing.PAGE_SYSTEM_DESCRIPTION = item.Description;

                    Printing.KEY_SYSTEM = item.KEY1;
                    Printing.KEY_ASSEMBLY = item.KEY2;
                    Printing.KEY_TYP = item.KEY3;

                    // For SystemName
                    Printing.KEY_SYSTEM_NAME = item.Name;
                    Printing.KEY_SYSTEM_DESCRIPTION = item.Description;

                    // Delete and Check
                    Printing.KEY_LEVEL = "";
                    // Both System and ASP nodes clear the level, room and page type. The
                    // SchemaRoom block further down may set them again.
                    Printing.KEY_ROOM = "";

                    Printing.PAGE_TYPE = "";
                }

                // An ASP node supplies five location keys taken from KEY1 to KEY5.
                if (item.Function == "ASP")
                {
                    Printing.KEY_PROPERTY = item.KEY1;
                    Printing.KEY_BUILDING = item.KEY2;
                    Printing.KEY_INSTALLATION = item.KEY3;
                    Printing.KEY_ASP = item.KEY4;
                    Printing.KEY_CPU = item.KEY5;

                    // Delete and Check
                    Printing.KEY_LEVEL = "";
                    Printing.KEY_ROOM = "";

                    Printing.PAGE_TYPE = "";

                    // For ASP_Name
                    Printing.KEY_ASP_NAME = item.Name;
                    Printing.KEY_ASP_DESCRIPTION = item.Description;

                    Printing.PAGE_ASP_NAME = item.Name;
                    Printing.PAGE_ASP_DESCRIPTION = item.Description;

                    // Page Setup
                    var PTN_Project = GetProjectNode();
                    // Each image and R field uses the ASP's value when it is not empty and
                    // otherwise falls back to the project node's value. Example: ASP R3 "" with
                    // project R3 "X" gives PAGE_R3 = "X".
                    Printing.PAGE_IMAGE1 = item.Image1.Length > 0 ? item.Image1 : PTN_Project.Image1;
                    Printing.PAGE_IMAGE2 = item.Image2.Length > 0 ? item.Image2 : PTN_Project.Image2;
                    Printing.PAGE_R1 = item.R1.Length > 0 ? item.R1 : PTN_Project.R1;
                    Printing.PAGE_R2 = item.R2.Length > 0 ? item.R2 : PTN_Project.R2;
                    Printing.PAGE_R3 = item.R3.Length > 0 ? item.R3 : PTN_Project.R3;
                    Printing.PAGE_R4 = item.R4.Length > 0 ? item.R4 : PTN_Project.R4;
                    Printing.PAGE_R5 = item.R5.Length > 0 ? item.R5 : PTN_Project.R5;
                    Printing.PAGE_R6 = item.R6.Length > 0 ? item.R6 : PTN_Project.R6;
                    Printing.PAGE_R7 = item.R7.Length > 0 ? item.R7 : PTN_Project.R7;
                    Printing.PAGE_R8 = item.R8.Length > 0 ? item.R8 : PTN_Project.R8;
                    Printing.PAGE_R9 = item.R9.Length > 0 ? item.R9 : PTN_Project.R9;
                    Printing.PAGE_R10 = item.R10.Length > 0 ? item.R10 : PTN_Project.R10;

                    Printing.PAGE_R11 = item.R11.Length > 0 ? item.R11 : PTN_Project.R11;
                    Printing.PAGE_R12 = item.R12.Length > 0 ? item.R12 : PTN_Project.R12;
                    Printing.PAGE_R13 = item.R13.Length > 0 ? item.R13 : PTN_Project.R13;
                    Printing.PAGE_R14 = item.R14.Length > 0 ? item.R14 : PTN_Project.R14;
                    Printing.PAGE_R15 = item.R15.Length > 0 ? item.R15 : PTN_Project.R15;
                    Printing.PAGE_R16 = item.R16.Length > 0 ? item.R16 : PTN_Project.R16;
                    Printing.PAGE_R17 = item.R17.Length > 0 ? item.R17 : PTN_Project.R17;
                    Printing.PAGE_R18 = item.R18.Length > 0 ? item.R18 : PTN_Project.R18;
                    Printing.PAGE_R19 = item.R19.Length > 0 ? item.R19 : PTN_Project.R19;
                    Printing.PAGE_R20 = item.R20.Length > 0 ? item.R20 : PTN_Project.R20;

                    Printing.PAGE_R21 = item.R21.Length > 0 ? item.R21 : PTN_Project.R21;
                    Printing.PAGE_R22 = item.R22.Length > 0 ? item.R22 : PTN_Project.R22;
                    Printing.PAGE_R23 = item.R23.Length > 0 ? item.R23 : PTN_Project.R23;
                    Printing.PAGE_R24 = item.R24.Length > 0 ? item.R24 : PTN_Project.R24;
                    Printing.PAGE_R25 = item.R25.Length > 0 ? item.R25 : PTN_Project.R25;
                    Printing.PAGE_R26 = item.R26.Length > 0 ? item.R26 : PTN_Project.R26;
                    Printing.PAGE_R27 = item.R27.Length > 0 ? item.R27 : PTN_Project.R27;
                    Printing.PAGE_R28 = item.R28.Length > 0 ? item.R28 : PTN_Project.R28;
                    Printing.PAGE_R29 = item.R29.Length > 0 ? item.R29 : PTN_Project.R29;
                    Printing.PAGE_R30 = item.R30.Length > 0 ? item.R30 : PTN_Project.R30;
                }
            }

            // Page Keys SchemaRoom
            if (Node.Function == "SchemaRoom")
            {
                // In a SchemaRoom page, "%" means keep the value inherited from the ancestors. Any
                // other value overrides it. Example: Key1 "%" keeps KEY_SYSTEM from the System
                // ancestor, while Key4 "2" sets KEY_LEVEL to "2".
                if (Node.Name != "%")
                {
                    Printing.PAGE_SYSTEM_NAME = Node.Name;
                }

                if (Node.Description != "%")
                {
                    Printing.PAGE_SYSTEM_DESCRIPTION = Node.Description;
                }

                if (Node.Key1 != "%")
                {
                    Printing.KEY_SYSTEM = Node.Key1;
                }

                if (Node.Key2 != "%")
                {
                    Printing.KEY_ASSEMBLY = Node.Key2;
                }

                if (Node.Key3 != "%")
                {
                    Printing.KEY_TYP = Node.Key3;
                }

                if (Node.Key4 != "%")
                {
                    Printing.KEY_LEVEL = Node.Key4;
                }

                if (Node.Key5 != "%")
                {
                    Printing.KEY_ROOM = Node.Key5;
                }

                if (Node.Name != "%")
                {
                    Printing.KEY_SYSTEM_NAME = Node.Name;
                }

                if (Node.Description != "%")
                {
                    Printing.KEY_SYSTEM_DESCRIPTION = Node.Description;
                }

                // PAGE_TYPE is set after the ancestor loop, so the resets made there cannot undo
                // it.
                Printing.PAGE_TYPE = "SchemaRoom";

                // The RC fields are copied as they are, with no "%" check and no fallback.
                Printing.PAGE_RC1 = Node.RC1;
                Printing.PAGE_RC2 = Node.RC2;
                Printing.PAGE_RC3 = Node.RC3;
                Printing.PAGE_RC4 = Node.RC4;
                Printing.PAGE_RC5 = Node.RC5;
                Printing.PAGE_RC6 = Node.RC6;
                Printing.PAGE_RC7 = Node.RC7;
                Printing.PAGE_RC8 = Node.RC8;
                Printing.PAGE_RC9 = Node.RC9;
                Printing.PAGE_RC10 = Node.RC10;
                Printing.PAGE_RC11 = Node.RC11;
                Printing.PAGE_RC12 = Node.RC12;
                Printing.PAGE_RC13 = Node.RC13;
                Printing.PAGE_RC14 = Node.RC14;
                Printing.PAGE_RC15 = Node.RC15;
                Printing.PAGE_RC16 = Node.RC16;
                Printing.PAGE_RC17 = Node.RC17;
                Printing.PAGE_RC18 = Node.RC18;
                Printing.PAGE_RC19 = Node.RC19;
                Printing.PAGE_RC20 = Node.RC20;
                Printing.PAGE_RC21 = Node.RC21;
                Printing.PAGE_RC22 = Node.RC22;
                Printing.PAGE_RC23 = Node.RC23;
                Printing.PAGE_RC24 = Node.RC24;
                Printing.PAGE_RC25 = Node.RC25;
                Printing.PAGE_RC26 = Node.RC26;
                Printing.PAGE_RC27 = Node.RC27;
                Printing.PAGE_RC28 = Node.RC28;
                Printing.PAGE_RC29 = Node.RC29;
                Printing.PAGE_RC30 = Node.RC30;
            }
            #endregion

            #region Page Setup

            // The page's cached XML file, at the same path the deletion method removes.
            Printing.PAGE_PATH = G_ProjectCache.G.Path + "\\XFilesProject\\" + Node.ID.ToString() + ".xml";

            Printing.PAGE_ID = Node.ID.ToString();
            Printing.PAGE_NAME = Node.Name;
            Printing.PAGE_DESCRIPTION = Node.Description;
            Printing.PAGE_PAGE = Node.Page;
            Printing.PAGE_PAGES = Node.Pages;

            // The generated keys are built only after every key and name above is final, since
            // they receive the whole Printing object.
            Printing.PAGE_KEY_GENERATED_1 = if_key.Create_ASPISP_Page_Key(Printing);
            Printing.PAGE_KEY_GENERATED_2 = if_key.Create_System_Page_Key(Printing);

            #endregion

            #region Datapoints

            // The field is reset so that the copy below holds only what AspIspFindChildPages
            // leaves in it for this ASP.
            ProjectAspIspPages = new List<Classes.ProjectPage>();

            // Only the ancestor walk sets PTN_ASP. A page whose ASP was found among its siblings
            // gets no datapoint list or module info.
            if (PTN_ASP != null)
            {
                AspIspFindChildPages(PTN_ASP, PTN_ASP);
                Printing.PAGE_DATAPOINTS_LIST = new List<Classes.ProjectPage>();
                Printing.PAGE_DATAPOINTS_LIST.AddRange(ProjectAspIspPages);

                Printing.DATAPOINTS_MODULINFO = GetDatapointsSchema(PTN_ASP);
            }

            #endregion

            #region Index Pages

            Printing.PAGE_INDEX = new List<Classes.ProjectPage>();
            // The index is collected from the first tree root, so every page receives the same
            // list.
            Printing.PAGE_INDEX.AddRange(Find_Pages_Index(TreeProject[0]));

            #endregion
        }
        catch (Exception)
        {
            // An error leaves Printing partly filled. The caller still calls Open and Print on it.
            return;
        }
    }

    #endregion

    #region Templates

    /// <summary>
    /// Rebuilds the report branch root, then fills it from the XFiles folder in the project cache.
    /// The root gets a new GUID on each call and has no parent.
    /// </summary>
    private void Docking_Projektbaum_Update_Report()
    {
        TreeNodeReport = new TreeNodeProject(new Classes.Project
        {
            ID = Guid.NewGuid().ToString(),
            ID_P = System.Guid.Empty.ToString(),

            isExpanded = false,
            Level = "0",
            Name = if_languageConverter.ConvertInCode("LANG.Files"),
            Description = "(XFiles)",
            Type = "Folder Report",
            Format = "",
            Function = "Report",
            Mark = "",
            Version = "",
            CreatorDate = "",
            Creator = "",
            EditorDate = "",
            Editor = "",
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
        }, null);

        // Creates the folder when it is missing, so the listing below and the export dialog's
        // start folder both exist.
        if (!Directory.Exists(G_ProjectCache.G.Path + "\\XFiles\\"))
        {
            Directory.CreateDirectory(G_ProjectCache.G.Path + "\\XFiles\\");
        }

        GetDirectoryTree(G_ProjectCache.G.Path + "\\XFiles", 5, TreeNodeReport);
    }

    /// <summary>
    /// Adds one node to node.Children for each file in path, then one Report Folder node for each
    /// subdirectory, each filled recursively. Every node gets a new GUID, so IDs change on each
    /// rebuild.
    /// </summary>
    private void GetDirectoryTree(string path, int lvl, TreeNodeProject node)
    {
        // Files are added before folders. Directory.GetFiles does not guarantee any sort order.
        var Files = Directory.GetFiles(path);
        foreach (var file in Files)
        {
            // Example: "Plan.pdf" gives Name "Plan", Description and Type ".pdf", and the full
            // path in Format.
            node.Children.Add(new TreeNodeProject(new Classes.Project
            {
                ID = Guid.NewGuid().ToString(),
                ID_P = System.Guid.Empty.ToString(),

                isExpanded = false,
                Level = "0",
                Name = Path.GetFileNameWithoutExtension(file),
                Description = Path.GetExtension(file),
                Type = Path.GetExtension(file),
                Format = Path.GetFullPath(file),
                Function = "Report File",
                Mark = "",
                Version = "",
                CreatorDate = "",
                Creator = "",
                EditorDate = "",
                Editor = "",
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
            }, node));
        }

        // Subfolders come after all files of the same folder in the child list.
        var Directorys = Directory.GetDirectories(path);
        foreach (var y in Directorys)
        {
            // The folder's full path is kept in Format.
            var child = new TreeNodeProject(new Classes.Project
            {
                ID = Guid.NewGuid().ToString(),
                ID_P = System.Guid.Empty.ToString(),

                Level = "0",
                Name = Path.GetFileName(y),
                Description = "",
                isExpanded = false,
                Type = "Folder",
                Format = Path.GetFullPath(y),
                Function = "Report Folder",
                Mark = "",
                CreatorDate = "",
                Creator = "",
                EditorDate = "",
                Editor = "",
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
                R30 = ""
            }, node);

            // The child is filled completely before it is attached to node.
            GetDirectoryTree(y, lvl - 1, child);

            node.Children.Add(child);
        }
    }

    #endregion

    #region Templates
    /// <summary>
    /// Reloads the tree from the template folder stored in the selected node. The click does
    /// nothing when the selection is not a TreeNodeProject.
    /// </summary>
    private void Docking_Projektbaum_Treeview_Context_Template_Reload_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject Node)
        {
            // Format holds the folder path here, the same field the directory tree builder uses
            // for full paths.
            var TemplateFolder = Node.Format;

            // The tree is cleared before loading, so the loaded templates replace the current
            // content.
            Docking_Projektbaum_ClearTree();
            Docking_Projektbaum_Templates_LoadTree(TemplateFolder);
        }

        // Marking the routed event as handled stops it from travelling further up the element
        // tree.
        e.Handled = true;
    }

    #endregion
}
