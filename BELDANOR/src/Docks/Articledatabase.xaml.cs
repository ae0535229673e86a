/*
 * Handles part of the article database page: finding the tree item under a point, and adding a new
 * article to either the local or the server tree. AddArticle builds a ShareArticle with a fresh
 * GUID and lets Pop_Article edit it in a modal dialog. It then makes sure the manufacturer and
 * group nodes exist under the matching root node and appends the article node beneath them.
 * Manufacturers, groups and articles are matched by node name, and the new article is left
 * expanded and selected in Docking_Treeview.
 */
#pragma warning disable CS8600, CS8601, CS8602, CS8603
using AvalonDock;
using AvalonDock.Controls;
using AvalonDock.Layout;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using BELDANOR.Pops;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TreeView = System.Windows.Controls.TreeView;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaktionslogik für Articledatabase.xaml
    /// </summary>
    public partial class Articledatabase : Page, INotifyPropertyChanged, IDropTarget
    {

        /// <summary>
        /// Returns the TreeViewItem containing the given point, in Docking_Treeview coordinates, or
        /// null when nothing is hit or the hit element has no TreeViewItem ancestor.
        /// </summary>
        private TreeViewItem GetTreeViewItemAt(System.Windows.Point position)
        {
            var hitTestResult = VisualTreeHelper.HitTest(Docking_Treeview, position);

            if (hitTestResult != null)
            {
                var element = hitTestResult.VisualHit;

                // The hit is usually an element inside the item's template, so the loop walks up
                // visual parents until it reaches a TreeViewItem or passes the root.
                while (element != null && !(element is TreeViewItem))
                {
                    element = VisualTreeHelper.GetParent(element);
                }

                return element as TreeViewItem;
            }

            return null;
        }

        /// <summary>
        /// _source selects the root: "DatabaseLocal" uses TreeNodeLocal and "DatabaseServer" uses
        /// TreeNodeServer. Any other value adds nothing and only refocuses the tree.
        /// </summary>
        public void AddArticle(String _manufacturer, String _group, String _source)
        {
            try
            {
                if (_source == "DatabaseLocal")
                {
                    // Only the ID is generated here; Name starts as "NEW", and Function "Add" is
                    // handed to the dialog along with the article.
                    ShareArticle _articleNEW = new ShareArticle
                    {
                        ID = Guid.NewGuid().ToString(),
                        Name = "NEW",
                        Description = "",
                        Mark = "",
                        Type = "",
                        Source = "DatabaseLocal",
                        Manufacturer = _manufacturer,
                        Group = _group,
                        Link = "",
                        Function = "Add",
                        Note = "",
                    };

                    // The article is passed by ref, and all later placement reads _articleNEW as
                    // it stands after the dialog returns, so the manufacturer and group it then
                    // holds decide where the node goes. No dialog result is checked before
                    // insertion.
                    Window PopUp_Open = new Pop_Article(ref _articleNEW);
                    PopUp_Open.ShowDialog();
                    PopUp_Open.Close();


                    // _isemny records whether a manufacturer node with the article's manufacturer
                    // name exists, and _closeddbA whether such a manufacturer already has a group
                    // with the article's group name. For example, with manufacturer A holding
                    // group X, adding an article for A/Y leaves _isemny true and _closeddbA false,
                    // so only group Y is created.
                    bool _isemny = false;
                    bool _closeddbA = false;
                    foreach (TreeNodeArticle _tnax in TreeNodeLocal.Children)
                    {
                        if (_tnax.Name == _articleNEW.Manufacturer)
                        {
                            _isemny = true;

                            foreach (TreeNodeArticle _tnaxx in _tnax.Children)
                            {
                                if (_tnaxx.Name == _articleNEW.Group)
                                {
                                    _closeddbA = true;
                                }
                            }
                        }
                    }
                    if (!_isemny)
                    {
                        // Container nodes get Guid.Empty as their ID, while article nodes carry
                        // the article's own GUID.
                        TreeNodeArticle _tnaman = new TreeNodeArticle(_articleNEW.Manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerLocal", "", _articleNEW.Manufacturer, "", "DatabaseLocal", TreeNodeLocal);
                        TreeNodeLocal.Children.Add(_tnaman);
                    }

                    if (!_closeddbA)
                    {
                        // This runs after the manufacturer step, so the First() lookup for the
                        // parent has a node to find.
                        TreeNodeArticle _tnagrp =
                                new TreeNodeArticle(_articleNEW.Group, "", "", Guid.Empty.ToString(), "", "GroupLocal", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseLocal",
                                TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First());
                        TreeNodeLocal.Children.Where(x => x.Manufacturer == _articleNEW.Manufacturer).First().Children.Add(_tnagrp);
                    }

                    // The parent is the group found by name under the manufacturer found by name.
                    // If a lookup finds nothing, First() throws, and the catch below ends the
                    // method with nothing more added.
                    TreeNodeArticle _tna = new TreeNodeArticle(_articleNEW.Name, _articleNEW.Description, _articleNEW.Note, _articleNEW.ID, "", "ArticleLocal", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseLocal",
                        TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First());

                    TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().Children.Add(_tna);

                    // Expanding the root, the manufacturer and the group in turn opens the path so
                    // the selected node is visible.
                    TreeNodeLocal.IsExpanded = true;
                    TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().IsExpanded = true;
                    TreeNodeLocal.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().IsExpanded = true;
                    _tna.IsSelected = true;

                }

                // Follows the same sequence as the local branch, using TreeNodeServer and the
                // Server node types.
                if (_source == "DatabaseServer")
                {
                    ShareArticle _articleNEW = new ShareArticle
                    {
                        ID = Guid.NewGuid().ToString(),
                        Name = "NEW",
                        Description = "",
                        Mark = "",
                        Type = "",
                        Source = "DatabaseServer",
                        Manufacturer = _manufacturer,
                        Group = _group,
                        Link = "",
                        Function = "Add",
                        Note = "",
                    };

                    Window PopUp_Open = new Pop_Article(ref _articleNEW);
                    PopUp_Open.ShowDialog();
                    PopUp_Open.Close();


                    bool _isemny = false;
                    bool _closeddbA = false;
                    foreach (TreeNodeArticle _tnax in TreeNodeServer.Children)
                    {
                        if (_tnax.Name == _articleNEW.Manufacturer)
                        {
                            _isemny = true;

                            foreach (TreeNodeArticle _tnaxx in _tnax.Children)
                            {
                                if (_tnaxx.Name == _articleNEW.Group)
                                {
                                    _closeddbA = true;
                                }
                            }
                        }
                    }
                    if (!_isemny)
                    {
                        TreeNodeArticle _tnaman = new TreeNodeArticle(_articleNEW.Manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerServer", "", _articleNEW.Manufacturer, "", "DatabaseServer", TreeNodeServer);
                        TreeNodeServer.Children.Add(_tnaman);
                    }

                    if (!_closeddbA)
                    {
                        TreeNodeArticle _tnagrp =
                                new TreeNodeArticle(_articleNEW.Group, "", "", Guid.Empty.ToString(), "", "GroupServer", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseServer",
                                TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First());

                        TreeNodeServer.Children.Where(x => x.Manufacturer == _articleNEW.Manufacturer).First().Children.Add(_tnagrp);
                    }

                    TreeNodeArticle _tna = new TreeNodeArticle(_articleNEW.Name, _articleNEW.Description, _articleNEW.Note, _articleNEW.ID, "", "ArticleServer", _articleNEW.Group, _articleNEW.Manufacturer, "", "DatabaseServer",
                        TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First());

                    TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().Children.Add(_tna);

                    TreeNodeServer.IsExpanded = true;
                    TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().IsExpanded = true;
                    TreeNodeServer.Children.Where(x => x.Name == _articleNEW.Manufacturer).First().Children.Where(y => y.Name == _articleNEW.Group).First().IsExpanded = true;
                    _tna.IsSelected = true;

                }
            }
            catch (Exception) { }

            // This runs even after a swallowed exception, returning keyboard focus to the tree
            // once the dialog has closed.
            Docking_Treeview.Focus();
        }



    }
}
