/*
 * Edits the article selected in the article tree. It copies the article's identity into a
 * ShareArticle, lets the Pop_Article dialog change it, then brings the tree in line with the
 * result. The _source string picks one of three branches (local database, server database or
 * online), and each works with its own family of node Type strings. In the local and server
 * branches, a changed manufacturer or group moves the article: the old node is removed, missing
 * manufacturer and group nodes are created, and a new node is built whose link children are
 * checked again against that source's article database file. If neither name changed, only name,
 * description and note are copied onto the existing node, and the online branch changes nothing
 * but the node's expansion.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using BELDANOR.Pops;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaction logic for Articledatabase.xaml
    /// </summary>
    public partial class Articledatabase : System.Windows.Controls.Page, IDropTarget
    {
        /// <summary>
        /// _manufacturer and _group are the starting values for the dialog, not the article's old
        /// location, which is read from the node's parent and grandparent. If the caller passes
        /// names that differ from where the node sits, the local and server branches move the node
        /// even when the dialog changes nothing. An unknown _source does nothing except return
        /// focus to the tree.
        /// </summary>
        public void EditArticle(string _manufacturer, string _group, string _source)
        {
            // Any exception in the edit is caught and shown in a message, but a failure can leave
            // the tree partly rebuilt; focus still returns to the tree afterwards.
            try
            {
                // The selected item may not be an article node; the as cast then gives null and
                // the whole edit is skipped.
                TreeNodeArticle Node = Docking_Treeview.SelectedItem as TreeNodeArticle;

                if (Node != null)
                {
                    //  ###Local###
                    if (_source.Equals("DatabaseLocal"))
                    {
                        // Only ID and Mark come from the node. The name starts as "NEW" and
                        // description, note and type start empty, so whatever the dialog leaves in
                        // these fields is what gets written back to the tree.
                        ShareArticle _articleNEW = new ShareArticle();
                        _articleNEW.ID = Node.ID.ToString();
                        _articleNEW.Name = "NEW";
                        _articleNEW.Description = "";
                        _articleNEW.Mark = Node.Mark;
                        _articleNEW.Type = "";
                        _articleNEW.Source = "DatabaseLocal";
                        _articleNEW.Manufacturer = _manufacturer;
                        _articleNEW.Group = _group;
                        _articleNEW.Link = "";
                        _articleNEW.Function = "Edit";
                        _articleNEW.Note = "";

                        // Packs the current link children into one string, with primary links in
                        // square brackets and additional links in braces. For example, primary IDs
                        // A and B plus additional C give "[A][B]{C}". Broken links are included,
                        // so they are checked again if the article moves.
                        string _Links = "";
                        // The old location comes from the tree, not from the parameters. This
                        // assumes the article sits under a group under a manufacturer; a missing
                        // parent throws into the catch below.
                        string _Manufacturer = Node._parent._parent.Name;
                        string _Group = Node._parent.Name;
                        foreach (TreeNodeArticle _Node_Link in Node.Children.Where(x => x.Type == "LinkLocal" || x.Type == "LinkLocalBroken"))
                        {
                            // One entry per matching child, in child order; repeated IDs are kept
                            // as repeated entries.
                            _Links = _Links + "[" + _Node_Link.ID.ToString() + "]";
                        }

                        foreach (TreeNodeArticle _Node_Link in Node.Children.Where(x => x.Type == "LinkAdditionalLocal" || x.Type == "LinkAdditionalLocalBroken"))
                        {
                            _Links = _Links + "{" + _Node_Link.ID.ToString() + "}";
                        }

                        // The article is passed by ref, and every later step reads its fields as
                        // the edited result. ShowDialog blocks until the dialog closes.
                        System.Windows.Window pop = new Pop_Article(ref _articleNEW);
                        pop.ShowDialog();
                        pop.Close();

                        // A group only counts as existing if it sits inside the manufacturer with
                        // the edited name, so a group of the same name under another manufacturer
                        // does not count.
                        bool _Manufacturer_exist = false;
                        bool _Group_exist = false;
                        foreach (TreeNodeArticle _item_manu in TreeNodeLocal.Children)
                        {
                            if (_item_manu.Name == _articleNEW.Manufacturer)
                            {
                                _Manufacturer_exist = true;
                                foreach (TreeNodeArticle _item_grou in _item_manu.Children)
                                {
                                    if (_item_grou.Name == _articleNEW.Group)
                                    {
                                        _Group_exist = true;
                                    }
                                }
                            }
                        }

                        // Names are compared as exact, case-sensitive strings. A difference in
                        // either one takes the rebuild path; otherwise the existing node is
                        // updated in place.
                        if (_Manufacturer != _articleNEW.Manufacturer || _Group != _articleNEW.Group)
                        {
                            // The old group and manufacturer stay in the tree even if removing the
                            // article leaves them empty.
                            Node._parent.Children.Remove(Node);
                            if (!_Manufacturer_exist)
                            {
                                // Container nodes get Guid.Empty as their ID and carry their own
                                // name in the manufacturer field.
                                TreeNodeArticle _ManuFacturer = new TreeNodeArticle(_articleNEW.Manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerLocal", "", _articleNEW.Manufacturer, "", "DatabaseLocal", TreeNodeLocal);
                                TreeNodeLocal.Children.Add(_ManuFacturer);
                            }
                            if (!_Group_exist)
                            {
                                // The manufacturer node exists at this point, because the step
                                // above creates it when it is missing.
                                TreeNodeArticle _Group2 = new TreeNodeArticle(_articleNEW.Group, "", "", Guid.Empty.ToString(), "", "GroupLocal", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseLocal", TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First());
                                TreeNodeLocal.Children.Where(x => x.Manufacturer == _articleNEW.Manufacturer).First().Children.Add(_Group2);
                            }
                            // The new node takes name, description, note, ID and mark from the
                            // edited article. The target group is found by name with First, which
                            // throws if no match exists.
                            TreeNodeArticle _Node_New = new TreeNodeArticle(_articleNEW.Name, _articleNEW.Description, _articleNEW.Note, _articleNEW.ID, _articleNEW.Mark, "ArticleLocal", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseLocal", TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First());
                            TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().Children.Add(_Node_New);
                            // Expands the root, the manufacturer and the group so the moved
                            // article is visible.
                            TreeNodeLocal.IsExpanded = true;
                            TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().IsExpanded = true;
                            TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(x => x.Name == _articleNEW.Group).First().IsExpanded = true;

                            List<string> _Links_Local_EXIST = new List<string>();
                            // Gets the primary link IDs back from the bracketed parts of the
                            // string built before the dialog; the braced parts are read the same
                            // way further down.
                            List<string> _Links_Local = ExtractFromString(_Links, "[", "]");

                            List<Classes.Article> _ListLocalArticle = new List<Classes.Article>();
                            // Every article in the local database file is read once and searched
                            // for each link. Each hit uses the first article with a matching
                            // ArticleID.
                            _ListLocalArticle = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXLocal + @"\Article\Database.db3").ToList();
                            _ListLocalArticle = Sort(_ListLocalArticle);
                            foreach (string _link in _Links_Local)
                            {
                                // A link whose target is no longer in the database becomes a
                                // broken node named "Error". A link that was broken before becomes
                                // a normal link again once its target is found, so a move also
                                // refreshes the state of every link.
                                if (_ListLocalArticle.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle _Node_Link_Child = new TreeNodeArticle(_ListLocalArticle.Where(x => x.ArticleID == _link).First().Name, _ListLocalArticle.Where(x => x.ArticleID == _link).First().Description, _ListLocalArticle.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkLocal", "", "", "", "DatabaseLocal", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child);
                                }
                                else
                                {
                                    // The broken node keeps the link ID, so a later edit can match
                                    // it again.
                                    TreeNodeArticle _Node_Link_Child_Broken = new TreeNodeArticle("Error", "", "", _link, "", "LinkLocalBroken", "", "", "", "DatabaseLocal", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child_Broken);
                                }
                            }
                            // Additional links follow the same rule, using the Additional node
                            // types.
                            foreach (string _link in ExtractFromString(_Links, "{", "}"))
                            {
                                if (_ListLocalArticle.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle _Node_Link_Child = new TreeNodeArticle(_ListLocalArticle.Where(x => x.ArticleID == _link).First().Name, _ListLocalArticle.Where(x => x.ArticleID == _link).First().Description, _ListLocalArticle.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkAdditionalLocal", "", "", "", "DatabaseLocal", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child);
                                }
                                else
                                {
                                    TreeNodeArticle _Node_Link_Child_Broken = new TreeNodeArticle("Error", "", "", _link, "", "LinkAdditionalLocalBroken", "", "", "", "DatabaseLocal", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child_Broken);
                                }
                            }
                            // Selecting the new node moves the tree's selection to the article's
                            // new place.
                            _Node_New.IsSelected = true;
                            _Node_New.IsExpanded = true;

                        }
                        else
                        {
                            // Only the three text fields change here; the ID, the mark and the
                            // link children of the existing node stay as they were.
                            Node.Name = _articleNEW.Name;
                            Node.Description = _articleNEW.Description;
                            Node.Note = _articleNEW.Note;
                        }
                    }

                    //  ###Server###
                    if (_source.Equals("DatabaseServer"))
                    {
                        // Same flow as the local branch, but with Server node types and the server
                        // resource path, and the node's Link is copied into the dialog instead of
                        // being left empty.
                        ShareArticle _articleNEW = new ShareArticle();
                        _articleNEW.ID = Node.ID.ToString();
                        _articleNEW.Name = "NEW";
                        _articleNEW.Description = "";
                        _articleNEW.Mark = Node.Mark;
                        _articleNEW.Type = "";
                        _articleNEW.Source = "DatabaseServer";
                        _articleNEW.Manufacturer = _manufacturer;
                        _articleNEW.Group = _group;
                        _articleNEW.Link = Node.Link;
                        _articleNEW.Function = "Edit";
                        _articleNEW.Note = "";

                        string _Links = "";
                        string _Manufacturer = Node._parent._parent.Name;
                        string _Group = Node._parent.Name;
                        foreach (TreeNodeArticle _Node_Link in Node.Children.Where(x => x.Type == "LinkServer" || x.Type == "LinkServerBroken"))
                        {
                            _Links = _Links + "[" + _Node_Link.ID.ToString() + "]";
                        }
                        foreach (TreeNodeArticle _Node_Link in Node.Children.Where(x => x.Type == "LinkAdditionalServer" || x.Type == "LinkAdditionalServerBroken"))
                        {
                            _Links = _Links + "{" + _Node_Link.ID.ToString() + "}";
                        }

                        System.Windows.Window pop = new Pop_Article(ref _articleNEW);
                        pop.ShowDialog();
                        pop.Close();

                        bool _Manufacturer_exist = false;
                        bool _Group_exist = false;
                        foreach (TreeNodeArticle _item_manu in TreeNodeServer.Children)
                        {
                            if (_item_manu.Name == _articleNEW.Manufacturer)
                            {
                                _Manufacturer_exist = true;
                                foreach (TreeNodeArticle _item_grou in _item_manu.Children)
                                {
                                    if (_item_grou.Name == _articleNEW.Group)
                                    {
                                        _Group_exist = true;
                                    }
                                }
                            }
                        }

                        // Server counterpart of the move test; nodes are rebuilt under
                        // TreeNodeServer instead of TreeNodeLocal.
                        if (_Manufacturer != _articleNEW.Manufacturer || _Group != _articleNEW.Group)
                        {
                            Node._parent.Children.Remove(Node);
                            if (!_Manufacturer_exist)
                            {
                                TreeNodeArticle _ManuFacturer = new TreeNodeArticle(_articleNEW.Manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerServer", "", _articleNEW.Manufacturer, "", "DatabaseServer", TreeNodeServer);
                                TreeNodeServer.Children.Add(_ManuFacturer);
                            }
                            if (!_Group_exist)
                            {
                                TreeNodeArticle _Group2 = new TreeNodeArticle(_articleNEW.Group, "", "", Guid.Empty.ToString(), "", "GroupServer", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseServer", TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First());
                                TreeNodeServer.Children.Where(x => x.Manufacturer == _articleNEW.Manufacturer).First().Children.Add(_Group2);
                            }
                            TreeNodeArticle _Node_New = new TreeNodeArticle(_articleNEW.Name, _articleNEW.Description, _articleNEW.Note, _articleNEW.ID, _articleNEW.Mark, "ArticleServer", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseServer", TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First());
                            TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().Children.Add(_Node_New);
                            TreeNodeServer.IsExpanded = true;
                            TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().IsExpanded = true;
                            TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(x => x.Name == _articleNEW.Group).First().IsExpanded = true;

                            List<string> _Links_Server_EXIST = new List<string>();
                            List<string> _Links_Server = ExtractFromString(_Links, "[", "]");

                            List<Classes.Article> _ListServerArticle = new List<Classes.Article>();
                            // Link targets are checked against the database under the server
                            // resource path, not the local one.
                            _ListServerArticle = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXServer + @"\Article\Database.db3").ToList();
                            _ListServerArticle = Sort(_ListServerArticle);
                            foreach (string _link in _Links_Server)
                            {
                                if (_ListServerArticle.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle _Node_Link_Child = new TreeNodeArticle(_ListServerArticle.Where(x => x.ArticleID == _link).First().Name, _ListServerArticle.Where(x => x.ArticleID == _link).First().Description, _ListServerArticle.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkServer", "", "", "", "DatabaseServer", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child);
                                }
                                else
                                {
                                    TreeNodeArticle _Node_Link_Child_Broken = new TreeNodeArticle("Error", "", "", _link, "", "LinkServerBroken", "", "", "", "DatabaseServer", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child_Broken);
                                }
                            }
                            foreach (string _link in ExtractFromString(_Links, "{", "}"))
                            {
                                if (_ListServerArticle.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle _Node_Link_Child = new TreeNodeArticle(_ListServerArticle.Where(x => x.ArticleID == _link).First().Name, _ListServerArticle.Where(x => x.ArticleID == _link).First().Description, _ListServerArticle.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkAdditionalServer", "", "", "", "DatabaseServer", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child);
                                }
                                else
                                {
                                    TreeNodeArticle _Node_Link_Child_Broken = new TreeNodeArticle("Error", "", "", _link, "", "LinkAdditionalServerBroken", "", "", "", "DatabaseServer", _Node_New);
                                    _Node_New.Children.Add(_Node_Link_Child_Broken);
                                }
                            }
                            _Node_New.IsSelected = true;
                            _Node_New.IsExpanded = true;

                        }
                        else
                        {
                            Node.Name = _articleNEW.Name;
                            Node.Description = _articleNEW.Description;
                            Node.Note = _articleNEW.Note;
                        }
                    }

                    //  ###Online###
                    if (_source.Equals("DatabaseOnline"))
                    {
                        // Online articles are prepared the same way, including the link string and
                        // the old location, but nothing after the dialog writes the edited fields
                        // back to the tree.
                        ShareArticle _articleNEW = new ShareArticle();
                        _articleNEW.ID = Node.ID.ToString();
                        _articleNEW.Name = "NEW";
                        _articleNEW.Description = "";
                        _articleNEW.Mark = Node.Mark;
                        _articleNEW.Type = "";
                        _articleNEW.Source = "DatabaseOnline";
                        _articleNEW.Manufacturer = _manufacturer;
                        _articleNEW.Group = _group;
                        _articleNEW.Link = Node.Link;
                        _articleNEW.Function = "Edit";
                        _articleNEW.Note = "";

                        string _Links = "";
                        string _Manufacturer = Node._parent._parent.Name;
                        string _Group = Node._parent.Name;
                        foreach (TreeNodeArticle _Node_Link in Node.Children.Where(x => x.Type == "LinkOnline" || x.Type == "LinkOnlineBroken"))
                        {
                            _Links = _Links + "[" + _Node_Link.ID.ToString() + "]";
                        }
                        foreach (TreeNodeArticle _Node_Link in Node.Children.Where(x => x.Type == "LinkAdditionalOnline" || x.Type == "LinkAdditionalOnlineBroken"))
                        {
                            _Links = _Links + "{" + _Node_Link.ID.ToString() + "}";
                        }

                        // The dialog gets Source "DatabaseOnline" and the node's Link; none of its
                        // edits are copied onto the node here.
                        System.Windows.Window pop = new Pop_Article(ref _articleNEW);
                        pop.ShowDialog();
                        pop.Close();

                        // Expanding the node is the only tree change in the online branch.
                        Node.IsExpanded = true;
                    }
                }
            }
            catch (Exception e)
            {
                // A null _source also ends up here, because Equals is called on it.
                MessageBox.Show(e.Message);
            }
            // Runs after success or a caught exception, so the tree always gets keyboard focus
            // back.
            Docking_Treeview.Focus();
        }
    }
}
