/*
 * Builds index pages for a branch of the project tree and handles the context-menu actions on
 * evaluation folders. Index_GeneratePages reads a per-page row capacity from an index template and
 * copies that template once per needed page into the XFilesProject cache folder. It then fills
 * those pages from five column lists that the recursive Index_GenerateText appends to. Those
 * lists, KeysIndex, IndexOffset and IndexPages are shared class fields, so text generation depends
 * on their reset just before it. The counting helpers walk the tree with the same lists of
 * Function names that decide which nodes yield a line or a page, and each of them honours the
 * NoPrint flags set below.
 */
using BELDANOR.Classes;
using BELDANOR.Pops;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR
{
    public partial class MainWindow
    {
        /// <summary>
        /// Recursively walks StartNode's children. For each child whose Function is "Folder Index",
        /// it removes the database page and the cached XML file of every child of that folder, then
        /// empties the folder. The recursion stops at a Folder Index because its children are
        /// removed wholesale, and every other child is searched further. A failed file delete shows
        /// an error box, but the loop carries on with the next child.
        /// </summary>
        private void Index_DeletePages(TreeNodeProject StartNode)
        {
            foreach (TreeNodeProject tn in StartNode.Children)
            {
                if (tn.Function == "Folder Index")
                {
                    for (int i = 0; i < tn.Children.Count; i++)
                    {
                        G_Database.G.DeletePage(tn.Children[i].ToString());
                        try
                        {
                            // The cached page file is named after the child's ID in the
                            // XFilesProject folder, the same path Index_GeneratePages copies
                            // templates to.
                            File.Delete(G_ProjectCache.G.Path + "\\XFilesProject\\" + tn.Children[i].ID.ToString() + ".xml");
                        }
                        catch (Exception err)
                        {
                            XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                        }
                    }
                    // Cleared only after the loop, because the loop reads Children[i] by index and
                    // removing inside it would shift the indexes and skip pages.
                    tn.Children.Clear();
                }
                else
                    Index_DeletePages(tn);
            }
        }

        private void Index_GeneratePages(TreeNodeProject SelectedNode)
        {
            TreeNodeProject tn_Asp = SelectedNode._parent;
            // Counts the same nodes for which Index_GenerateText appends a line; the count starts
            // at 1 here, whereas Index_Calculate_Pages starts it at 0.
            int Lines = Index_Calculate_Lines(tn_Asp, 1);
            string pathTemplate = "";
            int rows = 0;
            // find template
            if (SelectedNode.Template.Length < 1)
                SelectedNode.Template = "Index_default.xml";
            // The server resource folder is preferred; the local path is taken without a check,
            // and the existence test that follows returns early if the file is in neither place.
            if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Index\\" + SelectedNode.Template))
                pathTemplate = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Index\\" + SelectedNode.Template;
            else
                pathTemplate = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_Index\\" + SelectedNode.Template;
            // Without a template nothing changes: no pages are created and the shared column lists
            // keep their previous contents.
            if (!File.Exists(pathTemplate))
                return;
            rows = Index_Get_Template_Rows(pathTemplate);
            int pages = 0;
            int residu = 0;
            // The guard avoids dividing by zero; with rows 0 both values stay 0, so no pages are
            // created and nothing is filled.
            if (rows != 0)
            {
                pages = Lines / rows;
                residu = Lines % rows;
            }
            int indexpages = 0;
            indexpages = pages;
            if (residu > 0)  // normale Zeilen da bleibt ein Restbetrag
                indexpages = indexpages + 1;
            // Any exception while creating pages, such as File.Copy finding its target already
            // present, ends the loop without a message; the pages already added stay in the tree
            // and are still filled below.
            try
            {
                for (int i = 0; i < indexpages; i++)  // create pages
                {
                    // Each page is a top-level project record with a fresh GUID, Type and Function
                    // "Index" and all other text fields empty; its Name is its 1-based position in
                    // the folder.
                    Classes.Project PROJECT = new Classes.Project
                    {
                        ID = Guid.NewGuid().ToString(),
                        ID_P = Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",
                        Name = (i + 1).ToString(),
                        Description = "",
                        Type = "Index",
                        Format = "",
                        Function = "Index",
                        Mark = "",
                        Version = "",
                        CreatorDate = DateTime.Now.ToString(),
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
                    // insert Template into Cache
                    File.Copy(pathTemplate, G_ProjectCache.G.Path + "\\XFilesProject\\" + PROJECT.ID + ".xml");
                    // insert Node
                    SelectedNode.Children.Add(new TreeNodeProject(PROJECT, SelectedNode));
                    // IndexPages is a class field that counts created index pages across calls; it
                    // is not reset in this method.
                    IndexPages++;
                }
            }
            catch (Exception) { }

            // The column lists and KeysIndex are rebuilt so an earlier run's lines are not
            // appended to. IndexOffset is not reset, so column 5 continues from the field's
            // current value.
            StringIndexColumn1 = new List<string>();
            StringIndexColumn2 = new List<string>();
            StringIndexColumn3 = new List<string>();
            StringIndexColumn4 = new List<string>();
            StringIndexColumn5 = new List<string>();
            KeysIndex = new KeyValues();
            // KeysIndex starts with tn_Asp's keys, so lines produced before any ASP child is met
            // carry them. Key3 and Key4 map to KEY_INSTALLATION and KEY_ASP, not in numeric order.
            KeysIndex.KEY_ASP_NAME = tn_Asp.Name;
            KeysIndex.KEY_ASP_DESCRIPTION = tn_Asp.Description;
            KeysIndex.KEY_PROPERTY = tn_Asp.Key1;
            KeysIndex.KEY_BUILDING = tn_Asp.Key2;
            KeysIndex.KEY_ASP = tn_Asp.Key4;
            KeysIndex.KEY_CPU = tn_Asp.Key5;
            KeysIndex.KEY_INSTALLATION = tn_Asp.Key3;
            Index_GenerateText(tn_Asp);

            // startLine advances by rows per page, so page k (counting from 0) shows entries
            // k*rows through (k+1)*rows - 1, capped by endLine.
            int startLine = 0;
            int endLine = StringIndexColumn1.Count;
            foreach (TreeNodeProject TreeNode in SelectedNode.Children)
            {
                string pathPage = G_ProjectCache.G.Path + "\\XFilesProject\\" + TreeNode.ID.ToString() + ".xml";
                XElement xDoc = null;
                xDoc = XElement.Load(pathPage);
                List<XElement> listElements = new List<XElement>();
                // Only textboxes whose Description contains "Index" are collected: top-level ones
                // first, then those nested in Combined elements, each group in document order.
                // This order decides which placeholder receives which line.
                foreach (XElement element in xDoc.Elements("Textbox"))
                {
                    XAttribute attr = element.Attribute("Description");
                    if (attr != null)
                    {
                        if (attr.Value.Contains("Index"))
                        {
                            listElements.Add(element);
                        }
                    }
                }
                foreach (XElement element in xDoc.Elements("Combined"))
                {
                    foreach (XElement element2 in element.Elements("Textbox"))
                    {
                        XAttribute attr = element2.Attribute("Description");
                        if (attr != null)
                        {
                            if (attr.Value.Contains("Index"))
                            {
                                listElements.Add(element2);
                            }
                        }
                    }
                }

                // For each line, the first collected textbox still named "A" (and likewise B to E)
                // receives the column text and has its Name blanked, so the next line finds the
                // next placeholder. With rows 20 and 45 entries, page 3 gets entries 40 to 44, and
                // its unused placeholders keep their names and template text. Every collected
                // textbox needs a Name attribute, because the lookup reads it without a check.
                for (int i = startLine; (i < (startLine + rows)) & i < endLine; i++)
                {
                    // Names A to E map to StringIndexColumn1 to StringIndexColumn5 in that order;
                    // a template lacking one of these names simply leaves that column out.
                    XElement target = listElements.FirstOrDefault(x => x.Attribute("Name").Value == "A");
                    if (target != null)
                    {
                        target.Attribute("Name").Value = "";
                        target.Attribute("Text").Value = StringIndexColumn1[i];
                    }
                    XElement source = listElements.FirstOrDefault(x => x.Attribute("Name").Value == "B");
                    if (source != null)
                    {
                        source.Attribute("Name").Value = "";
                        source.Attribute("Text").Value = StringIndexColumn2[i];
                    }
                    XElement identification = listElements.FirstOrDefault(x => x.Attribute("Name").Value == "C");
                    if (identification != null)
                    {
                        identification.Attribute("Name").Value = "";
                        identification.Attribute("Text").Value = StringIndexColumn3[i];
                    }
                    XElement doc = listElements.FirstOrDefault(x => x.Attribute("Name").Value == "D");
                    if (doc != null)
                    {
                        doc.Attribute("Name").Value = "";
                        doc.Attribute("Text").Value = StringIndexColumn4[i];
                    }
                    XElement offset = listElements.FirstOrDefault(x => x.Attribute("Name").Value == "E");
                    if (offset != null)
                    {
                        offset.Attribute("Name").Value = "";
                        offset.Attribute("Text").Value = StringIndexColumn5[i];
                    }
                }
                if (xDoc != null)
                    xDoc.Save(pathPage);
                startLine = startLine + rows;
            }
        }

        /// <summary>
        /// Walks node's subtree depth-first. It appends one index line for each printable page node
        /// and one separator line for each printed folder-like node, adding to all five lists each
        /// time so they stay the same length. Its choices must match Index_Calculate_Lines, which
        /// counts these lines to size the index; adding a Function name to one method and not the
        /// other breaks the page count. KeysIndex carries state across the walk.
        /// </summary>
        private void Index_GenerateText(TreeNodeProject node)
        {
            foreach (TreeNodeProject TreeNode in node.Children)
            {
                if (TreeNode.Function == "ASP")
                {
                    // An ASP child sets the ASP-level keys before its subtree is walked at the end
                    // of this iteration. They stay in effect for all later lines until the next
                    // ASP node.
                    KeysIndex.KEY_ASP_NAME = TreeNode.Name;
                    KeysIndex.KEY_ASP_DESCRIPTION = TreeNode.Description;
                    KeysIndex.KEY_PROPERTY = TreeNode.Key1;
                    KeysIndex.KEY_BUILDING = TreeNode.Key2;
                    KeysIndex.KEY_ASP = TreeNode.Key4;
                    KeysIndex.KEY_CPU = TreeNode.Key5;
                    KeysIndex.KEY_INSTALLATION = TreeNode.Key3;
                }

                if (
                    TreeNode.Function == "Schema" ||
                    TreeNode.Function == "Evaluation" ||
                    TreeNode.Function == "SchemaRoom" ||
                    TreeNode.Function == "Cover" ||
                    TreeNode.Function == "Description" ||
                    TreeNode.Function == "Index" ||
                    TreeNode.Function == "SchemaF05" ||
                    TreeNode.Function == "SchemaF21"
                    )
                {
                    // A page is listed only when neither it nor its direct parent is NoPrint; a
                    // NoPrint further up the tree does not hide it.
                    if ((!TreeNode.NoPrint) && (!node.NoPrint))
                    {
                        // Under one of these folder-like parents the line is keyed by folder
                        // values; under any other parent the keys are cleared and the page's own
                        // name and description are listed.
                        if (node.Function == "Folder Index" ||
                            node.Function == "Folder Evaluation" ||
                            node.Function == "RoomControl" ||
                            node.Function == "System"
                            )
                        {
                            // These room schemas and SchemaRoom pages use their own values, with
                            // "%" meaning "take the parent's". For example, a SchemaRoom with Key1
                            // "%" under a System node with Key1 "X" gets KEY_SYSTEM "X".
                            if (node.Function == "RoomControl" && (TreeNode.Function == "SchemaF05" || TreeNode.Function == "SchemaF21"))
                            {
                                KeysIndex.KEY_SYSTEM = TreeNode.Key1 == "%" ? node.Key1 : TreeNode.Key1;
                                KeysIndex.KEY_ASSEMBLY = TreeNode.Key2 == "%" ? node.Key2 : TreeNode.Key2;
                                KeysIndex.KEY_TYP = TreeNode.Key3 == "%" ? node.Key3 : TreeNode.Key3;
                                KeysIndex.KEY_SYSTEM_NAME = TreeNode.Name == "%" ? node.Name : TreeNode.Name;
                                KeysIndex.KEY_SYSTEM_DESCRIPTION = TreeNode.Description == "%" ? node.Description : TreeNode.Description;

                                StringIndexColumn1.Add(TreeNode.Name == "%" ? node.Name : TreeNode.Name);
                                StringIndexColumn2.Add(TreeNode.Description == "%" ? node.Description : TreeNode.Key5);
                                StringIndexColumn3.Add(if_languageConverter.ConvertInCode("LANG.IC.FunctionsList"));
                                // Column 4 is built from the current KeysIndex, so every key field
                                // must be assigned before this call.
                                StringIndexColumn4.Add(if_key.Create_System_Key(KeysIndex));
                                StringIndexColumn5.Add(IndexOffset.ToString());
                            }
                            else if (TreeNode.Function == "SchemaRoom")
                            {
                                KeysIndex.KEY_SYSTEM = TreeNode.Key1 == "%" ? node.Key1 : TreeNode.Key1;
                                KeysIndex.KEY_ASSEMBLY = TreeNode.Key2 == "%" ? node.Key2 : TreeNode.Key2;
                                KeysIndex.KEY_TYP = TreeNode.Key3 == "%" ? node.Key3 : TreeNode.Key3;
                                KeysIndex.KEY_SYSTEM_NAME = TreeNode.Name == "%" ? node.Name : TreeNode.Name;
                                KeysIndex.KEY_SYSTEM_DESCRIPTION = TreeNode.Description == "%" ? node.Description : TreeNode.Description;

                                StringIndexColumn1.Add(TreeNode.Name == "%" ? node.Name : TreeNode.Name);
                                StringIndexColumn2.Add(TreeNode.Description == "%" ? node.Description : TreeNode.Description);
                                // A "%" in Key5 leaves the third column empty instead of taking a
                                // parent value.
                                StringIndexColumn3.Add(TreeNode.Key5 == "%" ? "" : TreeNode.Key5);
                                StringIndexColumn4.Add(if_key.Create_System_Key(KeysIndex));
                                StringIndexColumn5.Add(IndexOffset.ToString());
                            }
                            else
                            {
                                // Other pages in a folder list the folder's name and description
                                // and put their own description in the third column, so all such
                                // pages in one folder share the same key.
                                KeysIndex.KEY_SYSTEM = node.Key1;
                                KeysIndex.KEY_ASSEMBLY = node.Key2;
                                KeysIndex.KEY_TYP = node.Key3;
                                KeysIndex.KEY_SYSTEM_NAME = node.Name;
                                KeysIndex.KEY_SYSTEM_DESCRIPTION = node.Description;

                                StringIndexColumn1.Add(node.Name);
                                StringIndexColumn2.Add(node.Description);
                                StringIndexColumn3.Add(TreeNode.Description);
                                StringIndexColumn4.Add(if_key.Create_System_Key(KeysIndex));
                                StringIndexColumn5.Add(IndexOffset.ToString());
                            }
                        }
                        else
                        {
                            // The system keys are cleared so a key built for an earlier folder
                            // does not carry over to pages outside any folder.
                            KeysIndex.KEY_SYSTEM = "";
                            KeysIndex.KEY_ASSEMBLY = "";
                            KeysIndex.KEY_TYP = "";
                            KeysIndex.KEY_SYSTEM_NAME = "";
                            KeysIndex.KEY_SYSTEM_DESCRIPTION = "";
                            StringIndexColumn1.Add(TreeNode.Name);
                            StringIndexColumn2.Add(TreeNode.Description);
                            StringIndexColumn3.Add("");
                            StringIndexColumn4.Add(if_key.Create_System_Key(KeysIndex));
                            StringIndexColumn5.Add(IndexOffset.ToString());
                        }
                        // IndexOffset advances once per listed page, so column 5 numbers listed
                        // pages consecutively; separator lines leave it unchanged.
                        IndexOffset++;
                    }
                }

                if (
                    TreeNode.Function == "Folder Index" ||
                    TreeNode.Function == "Folder Evaluation" ||
                    TreeNode.Function == "RoomControl" ||
                    TreeNode.Function == "System" ||
                    TreeNode.Function == "ASP"
                    )
                {
                    // The separator depends only on the node's own NoPrint, matching
                    // Index_Calculate_Lines. It is added before the recursion, so it comes before
                    // the folder's own entries.
                    if (!TreeNode.NoPrint)
                    {
                        StringIndexColumn1.Add("__________________________________________________________________________________________________________________________________________________________________________________________________________________");
                        StringIndexColumn2.Add("");
                        StringIndexColumn3.Add("");
                        StringIndexColumn4.Add("");
                        StringIndexColumn5.Add("");
                    }
                }

                // Descends into every child, NoPrint ones included, so printable pages inside the
                // subfolders of a NoPrint folder still appear.
                Index_GenerateText(TreeNode);
            }
        }

        /// <summary>
        /// Numbers printable pages depth-first, each page before its descendants, storing its
        /// number and the total as strings, and returns the next free number. Called with
        /// page_counter 5 over three printable pages, it numbers them 5, 6 and 7 and returns 8. It
        /// uses the same tests as Index_Calculate_AllPages, so on the same node, starting at 1 with
        /// that method's result as pages, the last number equals the total.
        /// </summary>
        private int Index_SetPageAndPages(TreeNodeProject node, int page_counter, int pages)
        {
            foreach (TreeNodeProject tn in node.Children)
            {
                if (
                    tn.Function == "Schema" ||
                    tn.Function == "Evaluation" ||
                    tn.Function == "SchemaRoom" ||
                    tn.Function == "Cover" ||
                    tn.Function == "Description" ||
                    tn.Function == "Index" ||
                    tn.Function == "SchemaF05" ||
                    tn.Function == "SchemaF21"
                    )
                {
                    if ((!tn.NoPrint) && (!node.NoPrint))
                    {
                        tn.Page = page_counter.ToString();
                        tn.Pages = pages.ToString();
                        page_counter++;
                    }
                }
                page_counter = Index_SetPageAndPages(tn, page_counter, pages);
            }
            return page_counter;
        }

        /// <summary>
        /// Counts printable pages among StartNode's direct children and recurses only into children
        /// whose Function is "System". Two printable Schema children plus a non-NoPrint System
        /// child holding three printable pages give 5.
        /// </summary>
        private int Index_Calculate_Offset(TreeNodeProject StartNode)
        {
            int Counter = 0;
            foreach (TreeNodeProject tn in StartNode.Children)
            {
                if (
                    tn.Function == "Schema" ||
                    tn.Function == "Evaluation" ||
                    tn.Function == "SchemaRoom" ||
                    tn.Function == "Cover" ||
                    tn.Function == "Description" ||
                    tn.Function == "Index" ||
                    tn.Function == "SchemaF05" ||
                    tn.Function == "SchemaF21"
                    )
                {
                    if ((!tn.NoPrint) && (!StartNode.NoPrint))
                    {
                        Counter++;
                    }
                }
                if (tn.Function == "System")
                {
                    Counter = Counter + Index_Calculate_Offset(tn);
                }
            }
            return Counter;
        }

        /// <summary>
        /// caclulate all pages for a ASP with a "Folder Index"
        /// </summary>
        /// <param name="StartNode"></param>
        /// <returns></returns>
        private int Index_Calculate_Pages(TreeNodeProject StartNode)
        {
            // Counter sums the index pages of every ASP child that has a Folder Index, each sized
            // from its own template as in Index_GeneratePages.
            int Counter = 0;
            int allPages = 0;
            foreach (TreeNodeProject tn in StartNode.Children)
            {
                if (tn.Function == "ASP")
                {
                    foreach (TreeNodeProject tn2 in tn.Children)
                    {
                        if (tn2.Function == "Folder Index")
                        {
                            // Seiten berechnen
                            int Lines = Index_Calculate_Lines(tn, 0);
                            string pathTemplate = "";
                            int rows = 0;
                            // find template
                            if (tn2.Template.Length < 1)
                                tn2.Template = "Index_default.xml";
                            if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Index\\" + tn2.Template))
                                pathTemplate = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Index\\" + tn2.Template;
                            else
                                pathTemplate = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_Index\\" + tn2.Template;
                            // Unlike Index_GeneratePages, a missing template does not return; rows
                            // stays 0 and that folder adds no pages.
                            if (File.Exists(pathTemplate))
                                rows = Index_Get_Template_Rows(pathTemplate);
                            int pages = 0;
                            int residu = 0;
                            if (rows != 0)
                            {
                                pages = Lines / rows;
                                residu = Lines % rows;
                            }
                            int indexpages = 0;
                            indexpages = pages;
                            if (residu > 0)
                                indexpages = indexpages + 1;
                            Counter = Counter + indexpages;
                        }
                    }
                }
            }

            // Seiten berechnen
            int count = Index_Calculate_Lines(StartNode, 0);
            string pathTemplate2 = "";
            int rows2 = 0;
            // find template
            TreeNodeProject tn3 = StartNode.Children.FirstOrDefault(x => x.Function == "Folder Index");
            // The top-level template comes from the first Folder Index directly under StartNode;
            // without one the method returns 0 and the ASP totals gathered above are not used.
            if (tn3 == null)
            {
                return allPages;
            }
            if (tn3.Template.Length < 1)
                tn3.Template = "Index_default.xml";
            if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Index\\" + tn3.Template))
                pathTemplate2 = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Index\\" + tn3.Template;
            else
                pathTemplate2 = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_Index\\" + tn3.Template;
            if (File.Exists(pathTemplate2))
                rows2 = Index_Get_Template_Rows(pathTemplate2);
            // For example, 50 lines plus 3 ASP index pages give 53; with rows2 at 25 that is 2
            // full pages and a residu of 3, so 3 pages result.
            count = count + Counter; // addiere Startlines
            int pages2 = 0;
            int residu2 = 0;
            if (rows2 != 0)
            {
                pages2 = count / rows2;
                residu2 = count % rows2;
            }
            int indexpages2 = 0;
            indexpages2 = pages2;
            if (residu2 > 0)
                indexpages2 = indexpages2 + 1;


            // allPages is still 0 at this point, so the result is only the top-level page count;
            // the ASP index pages influence it only through the line count.
            allPages = allPages + indexpages2;
            return allPages;
        }

        /// <summary>
        ///  calculate all lines
        /// </summary>
        /// <param name="StartNode">Start Node ASP</param>
        /// <param name="line_counter">Counter description lines</param>
        /// <returns></returns>
        private int Index_Calculate_Lines(TreeNodeProject StartNode, int line_counter)
        {
            // Counts, depth-first, the lines Index_GenerateText would append: one per printable
            // page whose direct parent is not NoPrint, and one separator per folder-like child
            // that is not NoPrint itself. The running total is passed down and returned, so
            // siblings continue the count and the caller's start value is included in the result.
            foreach (TreeNodeProject tn in StartNode.Children)
            {
                if (
                    (tn.Function == "Schema") ||
                    (tn.Function == "SchemaRoom") ||
                    (tn.Function == "Evaluation") ||
                     (tn.Function == "Cover") ||
                    (tn.Function == "Description") ||
                    (tn.Function == "Index") ||
                    (tn.Function == "SchemaF05") ||
                    (tn.Function == "SchemaF21")
                    )
                {
                    if ((!tn.NoPrint) && (!StartNode.NoPrint))
                    {
                        line_counter++;
                    }
                }
                if (
                    tn.Function == "Folder Index" ||
                    tn.Function == "Folder Evaluation" ||
                    tn.Function == "RoomControl" ||
                    tn.Function == "System" ||
                    tn.Function == "ASP"
                    )
                {
                    if (!tn.NoPrint)
                    {
                        line_counter++;
                    }
                }
                line_counter = Index_Calculate_Lines(tn, line_counter);
            }
            return line_counter;
        }

        /// <summary>
        /// Returns page_counter plus the number of printable pages in the whole subtree, using the
        /// same page tests as Index_SetPageAndPages and counting no folders.
        /// </summary>
        private int Index_Calculate_AllPages(TreeNodeProject StartNode, int page_counter)
        {
            foreach (TreeNodeProject tn in StartNode.Children)
            {
                if (
                    tn.Function == "Schema" ||
                    tn.Function == "SchemaRoom" ||
                    tn.Function == "Evaluation" ||
                     tn.Function == "Cover" ||
                    tn.Function == "Description" ||
                    tn.Function == "Index" ||
                    tn.Function == "SchemaF05" ||
                    tn.Function == "SchemaF21"
                    )
                {
                    if ((!tn.NoPrint) && (!StartNode.NoPrint))
                    {
                        page_counter++;
                    }
                }

                page_counter = Index_Calculate_AllPages(tn, page_counter);
            }
            return page_counter;
        }

        /// <summary>
        /// Returns the Text of the first collected textbox named "Rows", gathered in the same order
        /// as the page fill, or 0 when there is none. A non-numeric Text makes Convert.ToInt32
        /// throw, and a load failure reaches the caller.
        /// </summary>
        private int Index_Get_Template_Rows(string pathTemplate)
        {
            XElement xDoc = null;
            xDoc = XElement.Load(pathTemplate);
            List<XElement> listElements = new List<XElement>();
            foreach (XElement element in xDoc.Elements("Textbox"))
            {
                XAttribute attr = element.Attribute("Description");
                if (attr != null)
                {
                    if (attr.Value.Contains("Index"))
                    {
                        listElements.Add(element);
                    }
                }
            }
            foreach (XElement element in xDoc.Elements("Combined"))
            {
                foreach (XElement element2 in element.Elements("Textbox"))
                {
                    XAttribute attr = element2.Attribute("Description");
                    if (attr != null)
                    {
                        if (attr.Value.Contains("Index"))
                        {
                            listElements.Add(element2);
                        }
                    }
                }
            }
            XElement rows = listElements.FirstOrDefault(x => x.Attribute("Name").Value == "Rows");
            if (rows != null)
            {
                return Convert.ToInt32(rows.Attribute("Text").Value);
            }
            return 0;
        }

        /// <summary>
        /// Formats Counter with the "D" specifier, zero-padded to the width given by chars: Counter
        /// 7 with chars "3" gives "007". A wider number is not cut.
        /// </summary>
        private static string RoundUP(int Counter, string chars)
        {
            string t = "D" + chars.ToString();
            return Counter.ToString(t);
        }

        #region Evaluation

        /// <summary>
        /// Handled is set in every case, so the routed click goes no further even when the
        /// selection is not a project node.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Delete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject)
            {
                DeleteTreeProjectNode();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Rebuilds a Folder Evaluation: removes each child's page record and cached XML file,
        /// saves the database, clears the folder, then inserts new evaluation pages built from ASP
        /// data.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Update_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var SelectedItem = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (SelectedItem != null)
            {
                try
                {
                    if (SelectedItem.Function == "Folder Evaluation")
                    {
                        // delete
                        for (int i = 0; i < SelectedItem.Children.Count; i++)
                        {
                            G_Database.G.DeletePage(SelectedItem.Children[i].ToString());
                            try
                            {
                                File.Delete(G_ProjectCache.G.Path + "\\XFilesProject\\" + SelectedItem.Children[i].ID.ToString() + ".xml");
                            }
                            catch (Exception err)
                            {
                                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                            }
                        }

                        G_Database.G.XSave();

                        // Cleared after the loop, for the same reason as in Index_DeletePages: the
                        // loop reads children by index.
                        SelectedItem.Children.Clear();
                        // new
                        IF_EVALUATION evaluation = new IF_EVALUATION();

                        // Under an ASP the evaluation covers only that ASP; under the Project it
                        // covers each ASP child of the project, in tree order. Under any other
                        // parent the folder is left empty.
                        if (SelectedItem._parent.Function == "ASP")
                        {
                            List<ExcelASP> ASP = new List<ExcelASP>();
                            ASP.Add(GetDataEvaluation(SelectedItem._parent));
                            evaluation.InsertEvaluation(SelectedItem, ASP);
                        }

                        if (SelectedItem._parent.Function == "Project")
                        {
                            List<ExcelASP> ASP = new List<ExcelASP>();
                            foreach (TreeNodeProject node in SelectedItem._parent.Children)
                            {
                                if (node.Function == "ASP")
                                {
                                    ASP.Add(GetDataEvaluation(node));
                                }
                            }
                            evaluation.InsertEvaluation(SelectedItem, ASP);
                        }
                    }
                    // The tree is saved and the node expanded even when the selection is not a
                    // Folder Evaluation, in which case nothing else changed.
                    Docking_Projektbaum_SaveTree("Evaluation_Folder_Update");
                    SelectedItem.IsExpanded = true;
                }
                catch (Exception err)
                {
                    // Clears any cursor override so the pointer is usable while the error box is
                    // shown.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                }
                e.Handled = true;
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Edit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Edit_Function();
            e.Handled = true;
        }

        /// <summary>
        /// Opens the evaluation edit dialog on the selected Folder Evaluation's project data,
        /// stamped with the current time and user as editor before it opens. Afterwards every field
        /// is copied back onto the node and the tree is saved. The dialog's result is not checked,
        /// so fields are copied back whenever it closes. Propertydata is passed by ref, so the
        /// values read afterwards come from whatever object the dialog leaves in it.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Edit_Function()
        {
            var SelectedItem = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (SelectedItem != null)
            {
                if (SelectedItem.Function == "Folder Evaluation")
                {
                    var Propertydata = SelectedItem.GetProject();
                    Propertydata.EditorDate = Convert.ToString(DateTime.Now);
                    Propertydata.Editor = G_Settings.G.Lic_User;
                    new Pop_Evaluation_Edit(ref Propertydata).ShowDialog();
                    // ID must be a GUID string and Level an integer string; otherwise the Guid
                    // constructor or int.Parse throws and no later field is copied.
                    SelectedItem.ID = new Guid(Propertydata.ID);
                    SelectedItem.Level = int.Parse(Propertydata.Level);
                    SelectedItem.Name = Propertydata.Name;
                    SelectedItem.Description = Propertydata.Description;
                    SelectedItem.Type = Propertydata.Type;
                    SelectedItem.Format = Propertydata.Format;
                    SelectedItem.Function = Propertydata.Function;
                    SelectedItem.Mark = Propertydata.Mark;
                    SelectedItem.Version = Propertydata.Version;
                    SelectedItem.CreatorDate = Propertydata.CreatorDate;
                    SelectedItem.Creator = Propertydata.Creator;
                    SelectedItem.EditorDate = Propertydata.EditorDate;
                    SelectedItem.Editor = Propertydata.Editor;
                    SelectedItem.Image1 = Propertydata.Image1;
                    SelectedItem.Image2 = Propertydata.Image2;
                    SelectedItem.NoPrint = Propertydata.NoPrint;
                    SelectedItem.StartpointWire = Propertydata.StartpointWire;
                    SelectedItem.Template = Propertydata.Template;
                    SelectedItem.Key1 = Propertydata.KEY1;
                    SelectedItem.Key2 = Propertydata.KEY2;
                    SelectedItem.Key3 = Propertydata.KEY3;
                    SelectedItem.Key4 = Propertydata.KEY4;
                    SelectedItem.Key5 = Propertydata.KEY5;
                    SelectedItem.R1 = Propertydata.R1;
                    SelectedItem.R2 = Propertydata.R2;
                    SelectedItem.R3 = Propertydata.R3;
                    SelectedItem.R4 = Propertydata.R4;
                    SelectedItem.R5 = Propertydata.R5;
                    SelectedItem.R6 = Propertydata.R6;
                    SelectedItem.R7 = Propertydata.R7;
                    SelectedItem.R8 = Propertydata.R8;
                    SelectedItem.R9 = Propertydata.R9;
                    SelectedItem.R10 = Propertydata.R10;
                    SelectedItem.R11 = Propertydata.R11;
                    SelectedItem.R12 = Propertydata.R12;
                    SelectedItem.R13 = Propertydata.R13;
                    SelectedItem.R14 = Propertydata.R14;
                    SelectedItem.R15 = Propertydata.R15;
                    SelectedItem.R16 = Propertydata.R16;
                    SelectedItem.R17 = Propertydata.R17;
                    SelectedItem.R18 = Propertydata.R18;
                    SelectedItem.R19 = Propertydata.R19;
                    SelectedItem.R20 = Propertydata.R20;
                    SelectedItem.R21 = Propertydata.R21;
                    SelectedItem.R22 = Propertydata.R22;
                    SelectedItem.R23 = Propertydata.R23;
                    SelectedItem.R24 = Propertydata.R24;
                    SelectedItem.R25 = Propertydata.R25;
                    SelectedItem.R26 = Propertydata.R26;
                    SelectedItem.R27 = Propertydata.R27;
                    SelectedItem.R28 = Propertydata.R28;
                    SelectedItem.R29 = Propertydata.R29;
                    SelectedItem.R30 = Propertydata.R30;
                    SelectedItem.RC1 = Propertydata.RC1;
                    SelectedItem.RC2 = Propertydata.RC2;
                    SelectedItem.RC3 = Propertydata.RC3;
                    SelectedItem.RC4 = Propertydata.RC4;
                    SelectedItem.RC5 = Propertydata.RC5;
                    SelectedItem.RC6 = Propertydata.RC6;
                    SelectedItem.RC7 = Propertydata.RC7;
                    SelectedItem.RC8 = Propertydata.RC8;
                    SelectedItem.RC9 = Propertydata.RC9;
                    SelectedItem.RC10 = Propertydata.RC10;
                    SelectedItem.RC11 = Propertydata.RC11;
                    SelectedItem.RC12 = Propertydata.RC12;
                    SelectedItem.RC13 = Propertydata.RC13;
                    SelectedItem.RC14 = Propertydata.RC14;
                    SelectedItem.RC15 = Propertydata.RC15;
                    SelectedItem.RC16 = Propertydata.RC16;
                    SelectedItem.RC17 = Propertydata.RC17;
                    SelectedItem.RC18 = Propertydata.RC18;
                    SelectedItem.RC19 = Propertydata.RC19;
                    SelectedItem.RC20 = Propertydata.RC20;
                    SelectedItem.RC21 = Propertydata.RC21;
                    SelectedItem.RC22 = Propertydata.RC22;
                    SelectedItem.RC23 = Propertydata.RC23;
                    SelectedItem.RC24 = Propertydata.RC24;
                    SelectedItem.RC25 = Propertydata.RC25;
                    SelectedItem.RC26 = Propertydata.RC26;
                    SelectedItem.RC27 = Propertydata.RC27;
                    SelectedItem.RC28 = Propertydata.RC28;
                    SelectedItem.RC29 = Propertydata.RC29;
                    SelectedItem.RC30 = Propertydata.RC30;
                    Docking_Projektbaum_SaveTree("Context_Evaluation_Folder_Edit");
                }
            }
        }

        /// <summary>
        /// Marks the selection NoPrint and saves the tree, even with no selection. The flag drops a
        /// page from index lines and page numbering. For a folder it also drops the folder's
        /// separator line and the pages directly below it.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Evaluation_NoPrint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var SelectedItem = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (SelectedItem != null)
            {
                SelectedItem.NoPrint = true;
            }
            Docking_Projektbaum_SaveTree("Evaluation_NoPrint");
        }

        /// <summary>
        /// Clears NoPrint so the counting helpers include the node again; the tree is saved even
        /// when nothing is selected.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Evaluation_AllowPrint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var SelectedItem = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (SelectedItem != null)
            {
                SelectedItem.NoPrint = false;
            }
            Docking_Projektbaum_SaveTree("Evaluation_AllowPrint");
        }

        #endregion
    }
}
