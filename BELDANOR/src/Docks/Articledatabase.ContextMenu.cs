/*
 * Handles the context-menu actions of the article database tree, each working on the node
 * currently selected in Docking_Treeview and branching on its Type string. Mark handlers change
 * the node's mark and forward it to UpdateArticleMark with a database key taken from the node
 * type. Edit, duplicate, add, export and import handlers pass a name or ID, together with a key
 * such as "DatabaseLocal" or "DatabaseServer", to helper methods of the page. Delete handlers ask
 * for confirmation, walk the node's descendants down to article level calling DeleteArticle, and
 * then prune the tree. OpenArticleToLibrary reads one article and its linked articles from the
 * local or server SQLite file and shows them in a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.IO.Compression;
using System.IO;

using System.Xml.Linq;
using System.Windows.Markup;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.DragDrop;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaction logic for Articledatabase.xaml
    /// </summary>
    public partial class Articledatabase : Page, IDropTarget
    {

        #region RESSOURCES POPUPVIEW
        /// <summary>
        /// Gathers what the library dialog needs for the selected article: the article rows, the
        /// additional (child) articles, and the datapoints, wires and interfaces of every article
        /// read. The node type picks the source file. A node that is neither "ArticleLocal" nor
        /// "ArticleServer" still opens the dialog, but with all five lists empty.
        /// </summary>
        private void OpenArticleToLibrary()
        {
            // The as cast gives null when nothing is selected or the selection is not a
            // TreeNodeArticle, and then nothing happens.
            TreeNodeArticle selecteditem = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {

                // article holds the selected article plus its link targets; childs holds
                // additional articles; the other three lists gather rows from every article read,
                // in read order.
                List<Classes.Article> article = new List<Classes.Article>();
                List<Classes.Article> childs = new List<Classes.Article>();
                List<Datapoint> datapoints = new List<Datapoint>();
                List<Wire> wires = new List<Wire>();
                List<Interface> interfaces = new List<Interface>();


                // Linked child IDs are split into two groups because the loops below place them in
                // different lists.
                List<string> additionalarticles = new List<string>();
                List<string> additionalChildfarticles = new List<string>();
                #region TEMP
                // Every read in this branch uses the same path, built from Pfad_ResourcenXLocal
                // plus "\Article\Database.db3", and passes the ID as a string.
                if (selecteditem.Type == "ArticleLocal")
                {
                    article.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    // AddRange is used because an article can have several additional articles, so
                    // childs may grow by more than one entry here.
                    childs.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    datapoints.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    wires.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    interfaces.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    
                    // Broken and intact link nodes are collected alike, so a "LinkLocalBroken"
                    // child is still read from the database.
                    foreach (TreeNodeArticle item1 in selecteditem.Children.Where(x => x.Type == "LinkLocal" || x.Type == "LinkLocalBroken"))
                    {
                        additionalarticles.Add(item1.ID.ToString());
                    }
                    // Children marked as additional links are kept apart so their article lands in
                    // childs rather than article.
                    foreach (TreeNodeArticle item1 in selecteditem.Children.Where(x => x.Type == "LinkAdditionalLocal" || x.Type == "LinkAdditionalLocalBroken"))
                    {
                        additionalChildfarticles.Add(item1.ID.ToString());
                    }
                    // Example: a selected article with one "LinkLocal" child A and one
                    // "LinkAdditionalLocal" child B ends with two entries in article (selected and
                    // A). childs then holds the additional articles of the selected article, A and
                    // B, plus B's own row.
                    foreach (string item1 in additionalarticles)
                    {
                        article.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        childs.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        datapoints.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        wires.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        interfaces.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                    }

                    // Here ReadData_Article's result is added to childs, not to article, which is
                    // the only difference from the loop above.
                    foreach (string item1 in additionalChildfarticles)
                    {
                        childs.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        childs.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        datapoints.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        wires.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                        interfaces.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", item1));
                    }
                }
                // Mirrors the local branch with Pfad_ResourcenXServer and the "LinkServer…" child
                // types; a Type string can match at most one of the two branches.
                if (selecteditem.Type == "ArticleServer")
                {
                    article.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    childs.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    datapoints.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    wires.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", selecteditem.ID.ToString()));
                    interfaces.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", selecteditem.ID.ToString()));

                    foreach (TreeNodeArticle item1 in selecteditem.Children.Where(x => x.Type == "LinkServer" || x.Type == "LinkServerBroken"))
                    {
                        additionalarticles.Add(item1.ID.ToString());
                    }
                    foreach (TreeNodeArticle item1 in selecteditem.Children.Where(x => x.Type == "LinkAdditionalServer" || x.Type == "LinkAdditionalServerBroken"))
                    {
                        additionalChildfarticles.Add(item1.ID.ToString());
                    }

                    foreach (string item1 in additionalarticles)
                    {
                        article.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        childs.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        datapoints.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        wires.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        interfaces.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                    }

                    foreach (string item1 in additionalChildfarticles)
                    {
                        childs.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        childs.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        datapoints.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        wires.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                        interfaces.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", item1));
                    }
                }
                #endregion

                // The dialog receives the node's Name and the five lists, and it is created even
                // when the lists are empty.
                Window wind = new Pops.Pop_ArticleToLibrary(selecteditem.Name, article, childs, datapoints, wires, interfaces);

                // ShowDialog blocks until the user closes the dialog; Close is called only after
                // it returns.
                wind.ShowDialog();
                wind.Close();
            }
        }
        #endregion

        #region Context Menu

        /// <summary>
        /// All mark handlers share this shape and differ only in the string they assign; this one
        /// clears the mark with an empty string. Mark is set before UpdateMark and before it is
        /// passed on, so the node and the UpdateArticleMark call see the same value.
        /// </summary>
        private void Treeview_Context_Mark_None(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "";
                selecteditem.UpdateMark();

                // The database key follows the node type. For any other node type, only the node's
                // own Mark changes and UpdateArticleMark is not called.
                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// Sets the mark to "Approval"; the same literal is what UpdateArticleMark receives.
        /// </summary>
        private void Treeview_Context_Mark_Approval(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "Approval";
                selecteditem.UpdateMark();

                // Same key selection as in the other mark handlers: "ArticleLocal" maps to
                // "DatabaseLocal" and "ArticleServer" maps to "DatabaseServer".
                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// Sets the mark to "Conflict" and forwards it for article nodes only.
        /// </summary>
        private void Treeview_Context_Mark_Conflict(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "Conflict";
                selecteditem.UpdateMark();

                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// Sets the mark to "Error" and forwards it for article nodes only.
        /// </summary>
        private void Treeview_Context_Mark_Error(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "Error";
                selecteditem.UpdateMark();

                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// Sets the mark to "Edit"; this is a mark value and is separate from the Edit_Click
        /// handlers below.
        /// </summary>
        private void Treeview_Context_Mark_Edit(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "Edit";
                selecteditem.UpdateMark();

                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// Sets the mark to "New" and forwards it for article nodes only.
        /// </summary>
        private void Treeview_Context_Mark_New(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "New";
                selecteditem.UpdateMark();

                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// Sets the mark to "Pin" and forwards it for article nodes only.
        /// </summary>
        private void Treeview_Context_Mark_Pin(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "Pin";
                selecteditem.UpdateMark();

                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// The stored value is "High_Priority", spelled with an underscore, and any code that
        /// compares marks must match this spelling exactly.
        /// </summary>
        private void Treeview_Context_Mark_High_Priority(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "High_Priority";
                selecteditem.UpdateMark();

                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }
        /// <summary>
        /// Sets the mark to "Medium_Priority", spelled with an underscore like the high-priority
        /// value.
        /// </summary>
        private void Treeview_Context_Mark_Medium_Priority(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                selecteditem.Mark = "Medium_Priority";
                selecteditem.UpdateMark();

                if (selecteditem.Type == "ArticleLocal")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseLocal");
                }
                if (selecteditem.Type == "ArticleServer")
                {
                    UpdateArticleMark(selecteditem.ID.ToString(), selecteditem.Mark, "DatabaseServer");
                }


            }
        }

        /// <summary>
        /// Edit identifies the article by its display Name, not its ID, and passes an empty second
        /// argument.
        /// </summary>
        private void Treeview_Context_ArticleLocal_Edit_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                EditArticle(selecteditem.Name, "", "DatabaseLocal");
            }
        }
        /// <summary>
        /// Duplicate also passes the Name and an empty second argument, with the local database
        /// key.
        /// </summary>
        private void Treeview_Context_ArticleLocal_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                DuplicateArticle(selecteditem.Name, "", "DatabaseLocal");
            }
        }
        /// <summary>
        /// Confirmation and DeleteArticle run only for an "ArticleLocal" node; if the user
        /// declines, the method returns before the tree is touched.
        /// </summary>
        private void Treeview_Context_ArticleLocal_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "ArticleLocal")
                {
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"),
                         if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"),
                         StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    { return; }

                    // DeleteArticle receives the numeric ID as a string, unlike Edit and
                    // Duplicate, which pass the Name.
                    DeleteArticle(selecteditem.ID.ToString(), "DatabaseLocal");
                }
                // This line runs for any selected node. If the type did not match, the node is
                // removed from the tree without a prompt or a DeleteArticle call. _parent is
                // dereferenced, so the node must have a parent.
                selecteditem._parent.Children.Remove(selecteditem);
            }
        }

        /// <summary>
        /// Server counterpart of the local edit handler; it also passes Name and an empty string.
        /// </summary>
        private void Treeview_Context_ArticleServer_Edit_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                EditArticle(selecteditem.Name, "", "DatabaseServer");
            }
        }
        /// <summary>
        /// Server counterpart of the local duplicate handler.
        /// </summary>
        private void Treeview_Context_ArticleServer_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                DuplicateArticle(selecteditem.Name, "", "DatabaseServer");
            }
        }
        /// <summary>
        /// Same flow as the local delete, gated on "ArticleServer" and passing "DatabaseServer".
        /// </summary>
        private void Treeview_Context_ArticleServer_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "ArticleServer")
                {
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"),
                         if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"),
                         StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    { return; }

                    DeleteArticle(selecteditem.ID.ToString(), "DatabaseServer");
                }
                // As in the local case, this line runs for any selected node, whether or not the
                // type matched.
                selecteditem._parent.Children.Remove(selecteditem);
            }
        }

        /// <summary>
        /// Online articles offer only Edit in this file, keyed "DatabaseOnline".
        /// </summary>
        private void Treeview_Context_ArticleOnline_Edit_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                EditArticle(selecteditem.Name, "", "DatabaseOnline");
            }
        }

        /// <summary>
        /// Deletes a group by deleting every direct child article; a group's children are expected
        /// to be article nodes with IDs.
        /// </summary>
        private void Treeview_Context_GroupLocal_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "GroupLocal")
                {
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"),
                                         if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"),
                                         StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    { return; }

                    // The wait cursor is set only after the user confirms, so declining leaves the
                    // cursor as it was.
                    Mouse.OverrideCursor = Cursors.Wait;
                    // The loop only reads Children, and the tree is changed after the loop ends,
                    // so the collection is not modified while it is being enumerated.
                    foreach (var item in selecteditem.Children)
                    {
                        DeleteArticle(item.ID.ToString(), "DatabaseLocal");
                    }
                }
                // The group node leaves its parent's Children. The cursor is then reset to null,
                // which also runs when the type did not match and no wait cursor was set.
                selecteditem._parent.Children.Remove(selecteditem);
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Passes the parent's Name and the group's own Name. The manufacturer handler passes its
        /// Name and an empty string, and the database handler passes two empty strings, so
        /// AddArticle receives fewer filled arguments the higher the node sits in the tree.
        /// </summary>
        private void Treeview_Context_GroupLocal_Add_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                AddArticle(selecteditem._parent.Name, selecteditem.Name, "DatabaseLocal");
            }
        }

        /// <summary>
        /// Server counterpart of the group delete, gated on "GroupServer".
        /// </summary>
        private void Treeview_Context_GroupServer_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "GroupServer")
                {
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"),
                                         if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"),
                                         StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    { return; }

                    Mouse.OverrideCursor = Cursors.Wait;
                    // Each child article of the server group is deleted by ID before the group
                    // node is removed.
                    foreach (var item in selecteditem.Children)
                    {
                        DeleteArticle(item.ID.ToString(), "DatabaseServer");
                    }
                }
                selecteditem._parent.Children.Remove(selecteditem);
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Server counterpart of the group add, passing the parent's Name and the group's Name.
        /// </summary>
        private void Treeview_Context_GroupServer_Add_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                AddArticle(selecteditem._parent.Name, selecteditem.Name, "DatabaseServer");
            }
        }

        /// <summary>
        /// A manufacturer sits two levels above articles (manufacturer, group, article), so the
        /// nested loops reach every article. Example: two groups of three articles each give six
        /// DeleteArticle calls.
        /// </summary>
        private void Treeview_Context_ManufacturerLocal_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "ManufacturerLocal")
                {
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"),
                                         if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"),
                                         StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    { return; }

                    Mouse.OverrideCursor = Cursors.Wait;
                    foreach (TreeNodeArticle item in selecteditem.Children)
                    {
                        foreach (TreeNodeArticle item1 in item.Children)
                        {
                            DeleteArticle(item1.ID.ToString(), "DatabaseLocal");
                        }
                    }
                }
                // Removal from the parent happens before LoadLocal runs, and the wait cursor stays
                // in place until LoadLocal returns.
                selecteditem._parent.Children.Remove(selecteditem);
                LoadLocal();
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Passes the manufacturer's Name and an empty group name.
        /// </summary>
        private void Treeview_Context_ManufacturerLocal_Add_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                AddArticle(selecteditem.Name, "", "DatabaseLocal");
            }
        }
        /// <summary>
        /// Export is limited to the selected manufacturer by passing its Name; the database-level
        /// export passes null instead.
        /// </summary>
        private void Treeview_Context_ManufacturerLocal_Export_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "ManufacturerLocal")
                {
                    ExportArticle("DatabaseLocal", selecteditem.Name);
                }
            }
        }

        /// <summary>
        /// Server counterpart of the manufacturer delete; it finishes with LoadServer instead of
        /// LoadLocal.
        /// </summary>
        private void Treeview_Context_ManufacturerServer_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "ManufacturerServer")
                {
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"),
                                         if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"),
                                         StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    { return; }

                    Mouse.OverrideCursor = Cursors.Wait;
                    foreach (TreeNodeArticle item in selecteditem.Children)
                    {
                        foreach (TreeNodeArticle item1 in item.Children)
                        {
                            // Each article two levels below the server manufacturer is deleted by
                            // ID.
                            DeleteArticle(item1.ID.ToString(), "DatabaseServer");
                        }
                    }
                }
                selecteditem._parent.Children.Remove(selecteditem);
                LoadServer();
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Server counterpart of the manufacturer add.
        /// </summary>
        private void Treeview_Context_ManufacturerServer_Add_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                AddArticle(selecteditem.Name, "", "DatabaseServer");
            }
        }
        /// <summary>
        /// Exports only the selected server manufacturer's articles by passing its Name.
        /// </summary>
        private void Treeview_Context_ManufacturerServer_Export_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "ManufacturerServer")
                {
                    ExportArticle("DatabaseServer", selecteditem.Name);
                }
            }
        }

        /// <summary>
        /// Passing null as the second argument asks ExportArticle for the whole local database
        /// rather than one manufacturer.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Export_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "DatabaseLocal")
                {
                    ExportArticle("DatabaseLocal", null);
                }
            }
        }
        /// <summary>
        /// Calls BELDANOR25_Export with the same arguments ExportArticle gets from the plain export
        /// handler.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Export25_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "DatabaseLocal")
                {
                    BELDANOR25_Export("DatabaseLocal", null);
                }
            }
        }

        /// <summary>
        /// Import is offered only from a database root node and receives only the database key.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Import_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "DatabaseLocal")
                {
                    ImportArticle("DatabaseLocal");
                }
            }
        }
        /// <summary>
        /// The database root sits three levels above articles (database, manufacturer, group,
        /// article), so three nested loops reach every article. Example: two manufacturers, each
        /// with two groups of five articles, give twenty DeleteArticle calls. No wait cursor is set
        /// here.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "DatabaseLocal")
                {
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"),
                                        if_languageConverter.ConvertInCode("LANG.IC.DeleteFilePermanentlyQ"),
                                        StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    { return; }

                    foreach (TreeNodeArticle item in selecteditem.Children)
                    {
                        foreach (TreeNodeArticle item1 in item.Children)
                        {
                            foreach (TreeNodeArticle item2 in item1.Children)
                            {
                                DeleteArticle(item2.ID.ToString(), "DatabaseLocal");
                            }

                        }
                    }
                }
                // Unlike the other delete handlers, the root node itself stays in the tree and
                // only its Children are cleared. This also happens when the type did not match.
                selecteditem.Children.Clear();
            }
        }
        /// <summary>
        /// Adds with no manufacturer or group preset, because both leading arguments are empty.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Add_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                AddArticle("", "", "DatabaseLocal");
            }
        }
        /// <summary>
        /// Copies the local database file into its own folder under a timestamped name; the server
        /// database has no backup handler in this file.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Backup_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                // Any failure, such as a missing database file or a locked target, is shown to
                // the user, and no backup is written.
                try
                {
                    var dt = DateTime.Now;
                    // The format gives the year, month and day, a space, then 24-hour hours and
                    // minutes. The name changes only once a minute, so two backups in the same
                    // minute share one name.
                    string zeitstempel = String.Format("{0:yyyyMMdd HHmm}", dt);
                    string dbpath = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3";
                    // FileInfo is used only to get the folder that holds the database file.
                    FileInfo fileInfo = new FileInfo(dbpath);

                    // File.Copy with two arguments throws when the target exists, so an earlier
                    // backup from the same minute is deleted first and then replaced.
                    if (File.Exists(fileInfo.DirectoryName + "\\Database_" + zeitstempel + ".db3"))
                    {
                        File.Delete(fileInfo.DirectoryName + "\\Database_" + zeitstempel + ".db3");
                    }

                    File.Copy(dbpath, fileInfo.DirectoryName + "\\Database_" + zeitstempel + ".db3");
                }
                catch (Exception ex)
                {
                    // ex.ToString shows the full exception text, including the stack trace, in the
                    // error box.
                    StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
                }

            }
        }
        /// <summary>
        /// Exports the whole server database by passing null as the second argument.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Export_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "DatabaseServer")
                {
                    ExportArticle("DatabaseServer", null);
                }
            }
        }
        /// <summary>
        /// Server counterpart of the local BELDANOR25_Export call.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Export25_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "DatabaseServer")
                {
                    BELDANOR25_Export("DatabaseServer", null);
                }
            }
        }
        /// <summary>
        /// Import for the server database, offered only from the server root node.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Import_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle selecteditem = this.Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selecteditem != null)
            {
                if (selecteditem.Type == "DatabaseServer")
                {
                    ImportArticle("DatabaseServer");
                }
            }
        }
        #endregion
    }
}
