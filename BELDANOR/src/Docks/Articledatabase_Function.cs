/*
 * Adds actions on the selected article tree node and on the two SQLite article databases, chosen
 * by a source string of "DatabaseLocal" or "DatabaseServer". Duplicating builds a ShareArticle
 * from the selected article and hands it to the Pop_Article dialog. It then inserts a new article
 * node under its manufacturer and group in the matching tree root (TreeNodeLocal or
 * TreeNodeServer), creating those parent nodes when missing, and rebuilds the node's link children
 * from the database's current article list. Mark updates and deletions only pass the article ID
 * and the source's database file path to if_sqlite. Each method swallows exceptions, so a failure
 * reports nothing and leaves any tree changes already made in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Linq;
using BELDANOR.DragDrop;
using System.ComponentModel;
using BELDANOR.Classes;
using System.Text.RegularExpressions;
using BELDANOR.Pops;

namespace BELDANOR.Docks
{
    public partial class Articledatabase : Page,IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Copies the article node selected in Docking_Treeview into the tree for the given source.
        /// _manufacturer and _group only seed the dialog; the node is placed by whatever
        /// manufacturer and group the ShareArticle holds after the dialog closes.
        /// </summary>
        public void DuplicateArticle(string _manufacturer, string _group, string _source)
        {
            // Every exception is caught and dropped, including one from a First() call with no
            // match. No message is shown, and nodes added before the failure stay in the tree.
            try
            {
                // Nothing happens when the selection is not a TreeNodeArticle; the node's Type is
                // not checked here.
                if (Docking_Treeview.SelectedItem is TreeNodeArticle article)
                {
                    // The local and server branches are separate ifs on distinct strings, so at
                    // most one runs, and any other source value leaves the tree unchanged.
                    if (_source == "DatabaseLocal")
                    {
                        // The new ShareArticle keeps the original's ID and Mark but starts with
                        // Name "NEW" and empty text fields, and it carries Function "Duplicate"
                        // into the dialog.
                        ShareArticle _articleNEW = new ShareArticle();
                        _articleNEW.ID = article.ID.ToString();
                        _articleNEW.Name = "NEW";
                        _articleNEW.Description = "";
                        _articleNEW.Mark = article.Mark;
                        _articleNEW.Type = "";
                        _articleNEW.Source = "DatabaseLocal";
                        _articleNEW.Manufacturer = _manufacturer;
                        _articleNEW.Group = _group;
                        _articleNEW.Link = "";
                        _articleNEW.Function = "Duplicate";
                        _articleNEW.Note = "";

                        // Packs the IDs of the original's link children into one string, broken
                        // ones included: square brackets for plain links and braces for additional
                        // links. For example, links A and B plus additional link C give
                        // "[A][B]{C}". The ExtractFromString calls below take these bracket pairs
                        // as their delimiters.
                        string links = "";
                        foreach (TreeNodeArticle child in article.Children.Where(x => x.Type == "LinkLocal" || x.Type == "LinkLocalBroken"))
                        {
                            links += "[" + child.ID.ToString() + "]";
                        }

                        foreach (TreeNodeArticle child in article.Children.Where(x => x.Type == "LinkAdditionalLocal" || x.Type == "LinkAdditionalLocalBroken"))
                        {
                            links +=  "{" + child.ID.ToString() + "}";
                        }

                        // The dialog receives _articleNEW by ref, so every field read below,
                        // Manufacturer and Group included, is the value it holds once ShowDialog
                        // returns.
                        Window pop = new Pop_Article(ref _articleNEW);
                        pop.ShowDialog();
                        pop.Close();

                        // youFind records whether a manufacturer node with the chosen name exists,
                        // and youFindSUB whether such a node already has a group with the chosen
                        // name. For example, an existing manufacturer without that group leaves
                        // youFind true and youFindSUB false, so only a group node is created.
                        bool youFind = false;
                        bool youFindSUB = false;

                        foreach (TreeNodeArticle _manufac in TreeNodeLocal.Children)
                        {
                            if (_manufac.Name == _articleNEW.Manufacturer)
                            {
                                youFind = true;

                                foreach (TreeNodeArticle _groupNode in _manufac.Children)
                                {
                                    if (_groupNode.Name == _articleNEW.Group)
                                    {
                                        youFindSUB = true;
                                    }
                                }
                            }
                        }

                        if (!youFind)
                        {
                            // A created manufacturer node gets the empty GUID as its ID and the
                            // manufacturer as both its name and its Manufacturer argument. That
                            // lets the lookups below find it by Name as well as by Manufacturer.
                            TreeNodeArticle _manufactureTree = new TreeNodeArticle(_articleNEW.Manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerLocal", "", _articleNEW.Manufacturer, "", "DatabaseLocal", TreeNodeLocal);
                            TreeNodeLocal.Children.Add(_manufactureTree);
                        }

                        if (!youFindSUB)
                        {
                            // This runs after any missing manufacturer was added, so the parent
                            // lookup normally succeeds. If a lookup still has no match, First()
                            // throws and the catch ends the method, keeping the nodes added so
                            // far.
                            TreeNodeArticle _testGroup = new TreeNodeArticle(_articleNEW.Group, "", "", Guid.Empty.ToString(), "", "GroupLocal", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseLocal", TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First());
                            TreeNodeLocal.Children.Where(x => x.Manufacturer == _articleNEW.Manufacturer).First().Children.Add(_testGroup);
                        }

                        // The parent is the first group with the chosen name under the first
                        // manufacturer with the chosen name, in Children order, so siblings
                        // sharing a name resolve to the earliest one.
                        TreeNodeArticle _articleTree = new TreeNodeArticle(_articleNEW.Name, _articleNEW.Description, _articleNEW.Note, _articleNEW.ID, _articleNEW.Mark, "ArticleLocal", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseLocal", TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First());
                        TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().Children.Add(_articleTree);

                        // Expanding the root, the manufacturer and the group opens the path down
                        // to the new article node.
                        this.TreeNodeLocal.IsExpanded = true;
                        this.TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().IsExpanded = true;
                        this.TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().IsExpanded = true;

                        // Plain link IDs come from the square-bracket pairs in the string built
                        // above.
                        List<string> Links = this.ExtractFromString(links, "[", "]");

                        List<Classes.Article> ResultListArticles = new List<Classes.Article>();
                        // The full article list is read fresh from the local database file, so
                        // link children are rebuilt from current data rather than copied from the
                        // original's child nodes.
                        ResultListArticles = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                        ResultListArticles = Sort(ResultListArticles);

                        foreach (string _link in Links)
                        {
                            // An ID found in the database becomes a LinkLocal node with that
                            // article's name, description and note. An ID not found becomes a
                            // LinkLocalBroken node named "Error". A link that was broken in the
                            // original thus becomes a working link here if its ID now exists, and
                            // the reverse also applies.
                            if (ResultListArticles.Any(x => x.ArticleID == _link))
                            {
                                TreeNodeArticle _linkLocal = new TreeNodeArticle(ResultListArticles.Where(x => x.ArticleID == _link).First().Name, ResultListArticles.Where(x => x.ArticleID == _link).First().Description, ResultListArticles.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkLocal", "", "", "", "DatabaseLocal", _articleTree);
                                _articleTree.Children.Add(_linkLocal);
                            }
                            else
                            {
                                TreeNodeArticle _linkLocal = new TreeNodeArticle("Error", "", "", _link, "", "LinkLocalBroken", "", "", "", "DatabaseLocal", _articleTree);
                                _articleTree.Children.Add(_linkLocal);
                            }
                        }

                        // Additional link IDs come from the brace pairs. They are resolved against
                        // the same article list into LinkAdditionalLocal or
                        // LinkAdditionalLocalBroken nodes.
                        Links = this.ExtractFromString(links, "{", "}");

                        foreach (string _link in Links)
                        {
                            if (ResultListArticles.Any(x => x.ArticleID == _link))
                            {
                                TreeNodeArticle _linkAdditional = new TreeNodeArticle(ResultListArticles.Where(x => x.ArticleID == _link).First().Name, ResultListArticles.Where(x => x.ArticleID == _link).First().Description, ResultListArticles.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkAdditionalLocal", "", "", "", "DatabaseLocal", _articleTree);
                                _articleTree.Children.Add(_linkAdditional);
                            }
                            else
                            {
                                TreeNodeArticle _linkAdditional = new TreeNodeArticle("Error", "", "", _link, "", "LinkAdditionalLocalBroken", "", "", "", "DatabaseLocal", _articleTree);
                                _articleTree.Children.Add(_linkAdditional);
                            }
                        }
                    }

                    // Mirrors the local branch against TreeNodeServer, the server database file
                    // and the Server type names. Unlike the local branch, it copies the original's
                    // Link value into the new article.
                    if (_source == "DatabaseServer")
                    {
                        ShareArticle _articleNEW = new ShareArticle();
                        _articleNEW.ID = article.ID.ToString();
                        _articleNEW.Name = "NEW";
                        _articleNEW.Description = "";
                        _articleNEW.Mark = article.Mark;
                        _articleNEW.Type = "";
                        _articleNEW.Source = "DatabaseServer";
                        _articleNEW.Manufacturer = _manufacturer;
                        _articleNEW.Group = _group;
                        _articleNEW.Link = article.Link;
                        _articleNEW.Function = "Duplicate";
                        _articleNEW.Note = "";

                        // Same packing as the local branch, but it collects LinkServer and
                        // LinkAdditionalServer children and their broken variants.
                        string links = "";
                        foreach (TreeNodeArticle child in article.Children.Where(x => x.Type == "LinkServer" || x.Type == "LinkServerBroken"))
                        {
                            links += "[" + child.ID.ToString() + "]";
                        }

                        foreach (TreeNodeArticle child in article.Children.Where(x => x.Type == "LinkAdditionalServer" || x.Type == "LinkAdditionalServerBroken"))
                        {
                            links += "{" + child.ID.ToString() + "}";
                        }

                        Window pop = new Pop_Article(ref _articleNEW);
                        pop.ShowDialog();
                        pop.Close();

                        bool youFind = false;
                        bool youFindSUB = false;

                        // Same manufacturer and group search as the local branch, run over the
                        // server root's nodes.
                        foreach (TreeNodeArticle _manufac in TreeNodeServer.Children)
                        {
                            if (_manufac.Name == _articleNEW.Manufacturer)
                            {
                                youFind = true;

                                foreach (TreeNodeArticle _groupNode in _manufac.Children)
                                {
                                    if (_groupNode.Name == _articleNEW.Group)
                                    {
                                        youFindSUB = true;
                                    }
                                }
                            }
                        }

                        if (!youFind)
                        {
                            // As on the local side, the empty GUID ID and the matching name and
                            // Manufacturer values let both kinds of lookup below find this node.
                            TreeNodeArticle _manufactureTree = new TreeNodeArticle(_articleNEW.Manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerServer", "", _articleNEW.Manufacturer, "", "DatabaseServer", TreeNodeServer);
                            TreeNodeServer.Children.Add(_manufactureTree);
                        }

                        if (!youFindSUB)
                        {
                            TreeNodeArticle _testGroup = new TreeNodeArticle(_articleNEW.Group, "", "", Guid.Empty.ToString(), "", "GroupServer", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseServer", TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First());
                            TreeNodeServer.Children.Where(x => x.Manufacturer == _articleNEW.Manufacturer).First().Children.Add(_testGroup);
                        }

                        TreeNodeArticle _articleTree = new TreeNodeArticle(_articleNEW.Name, _articleNEW.Description, _articleNEW.Note, _articleNEW.ID, _articleNEW.Mark, "ArticleServer", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseServer", TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First());
                        TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().Children.Add(_articleTree);

                        this.TreeNodeServer.IsExpanded = true;
                        this.TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().IsExpanded = true;
                        this.TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().IsExpanded = true;

                        List<string> Links = this.ExtractFromString(links, "[", "]");

                        List<Classes.Article> ResultListArticles = new List<Classes.Article>();
                        // Link IDs are resolved against the server database file, not the local
                        // one, so the same ID can resolve differently in the two branches.
                        ResultListArticles = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                        ResultListArticles = Sort(ResultListArticles);

                        foreach (string _link in Links)
                        {
                            // Found and missing IDs become LinkServer and LinkServerBroken
                            // ("Error") nodes under the same rule as the local branch.
                            if (ResultListArticles.Any(x => x.ArticleID == _link))
                            {
                                TreeNodeArticle _linkServer = new TreeNodeArticle(ResultListArticles.Where(x => x.ArticleID == _link).First().Name, ResultListArticles.Where(x => x.ArticleID == _link).First().Description, ResultListArticles.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkServer", "", "", "", "DatabaseServer", _articleTree);
                                _articleTree.Children.Add(_linkServer);
                            }
                            else
                            {
                                TreeNodeArticle _linkServer = new TreeNodeArticle("Error", "", "", _link, "", "LinkServerBroken", "", "", "", "DatabaseServer", _articleTree);
                                _articleTree.Children.Add(_linkServer);
                            }
                        }

                        Links = this.ExtractFromString(links, "{", "}");

                        foreach (string _link in Links)
                        {
                            // Additional links follow the same rule, becoming LinkAdditionalServer
                            // or LinkAdditionalServerBroken nodes.
                            if (ResultListArticles.Any(x => x.ArticleID == _link))
                            {
                                TreeNodeArticle _linkAdditional = new TreeNodeArticle(ResultListArticles.Where(x => x.ArticleID == _link).First().Name, ResultListArticles.Where(x => x.ArticleID == _link).First().Description, ResultListArticles.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkAdditionalServer", "", "", "", "DatabaseServer", _articleTree);
                                _articleTree.Children.Add(_linkAdditional);
                            }
                            else
                            {
                                TreeNodeArticle _linkAdditional = new TreeNodeArticle("Error", "", "", _link, "", "LinkAdditionalServerBroken", "", "", "", "DatabaseServer", _articleTree);
                                _articleTree.Children.Add(_linkAdditional);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes a new mark for the article ID into the local or server database file chosen by
        /// _source; any other source writes nothing. Only the database is changed here, not a tree
        /// node's Mark.
        /// </summary>
        public void UpdateArticleMark(string ArticleID, string _mark, string _source)
        {
            try
            {
                if (_source == "DatabaseLocal")
                {
                    if_sqlite.Update_Article_Mark(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", ArticleID, _mark);
                }

                if (_source == "DatabaseServer")
                {
                    if_sqlite.Update_Article_Mark(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", ArticleID, _mark);
                }
            }
            catch (Exception)
            {
                // On an exception the method returns quietly, so the caller cannot tell a failed
                // update from a successful one.
                return;
            }
        }

        /// <summary>
        /// Deletes the article by ID from the database file chosen by _source. No tree node is
        /// removed here.
        /// </summary>
        public void DeleteArticle(string _articleID, string _source)
        {
            try
            {
                if (_source == "DatabaseLocal")
                {
                    if_sqlite.Delete_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _articleID);
                }

                if (_source == "DatabaseServer")
                {
                    if_sqlite.Delete_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _articleID);
                }
            }
            catch (Exception)
            {

            }

            // Focus returns to the tree view after the try/catch, so it happens whether the delete
            // succeeded, failed or was skipped for an unknown source.
            this.Docking_Treeview.Focus();
        }
    }
}
