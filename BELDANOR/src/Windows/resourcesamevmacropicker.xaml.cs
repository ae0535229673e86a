/*
 * Builds a pick list of macro and template entries from cached resource lists and passes the
 * chosen entry's name back through the shared shareString object. The constructor calls
 * Tree_Generate, which fills an "Amev" node with a "Templates" node and one group node per cached
 * list. It then expands each template's comma-separated Links into copies of entries from a flat
 * lookup list through AttachLinkedMacros. Right-click selects the item under the pointer, a
 * double-click on the selected item copies its Name into shareString and closes the window, and
 * Escape closes without writing anything.
 */
using Newtonsoft.Json;
using BELDANOR.Helper;
using Syncfusion.Windows.Controls.Input;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Windows
{
    public partial class ResourcesAmevMacroPicker : ChromelessWindow, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Acts as a hidden root: only its Children are bound to Tree, so the "Amev" node built in
        /// Tree_Generate is the single top-level item shown.
        /// </summary>
        public ResourcesAmevMacro shareMacros { get; set; }
        public ShareString shareString { get; set; }

        /// <summary>
        /// The order matters: Tree must exist before use, and the tree is filled before ItemsSource
        /// is assigned because a plain List raises no change notifications, so items added after
        /// binding would not appear.
        /// </summary>
        public ResourcesAmevMacroPicker(ref ShareString ShareString)
        {
            InitializeComponent();
            this.shareString = ShareString;

            shareMacros = new ResourcesAmevMacro();
            Tree_Generate();
            this.Tree.ItemsSource = shareMacros.Children;

            // Clears any application-wide override cursor so the pointer looks normal while the
            // picker is open.
            System.Windows.Input.Mouse.OverrideCursor = null;

            // Makes the window itself the binding source for the XAML bindings.
            this.DataContext = this;
        }
    
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Closes without touching shareString, so the caller sees no new Name.
                this.Close();
            }
        }


        //--- picking Tree Elements
        //allow clicking and expanding selected treeitem
        private void Tree_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right click does not select a TreeView item by itself, so the item under the
            // pointer is selected here and becomes Tree.SelectedItem.
            var item = GetTreeViewItemAt(e.GetPosition(Tree));

            if (item != null)
            {
                item.IsSelected = true;
            }
        }
        /// <summary>
        /// The hit test returns the innermost visual under the point, such as text inside an item's
        /// template, and the loop climbs the visual parents to the nearest TreeViewItem. That is
        /// the innermost item, not an outer one. It returns null when nothing is hit or when no
        /// TreeViewItem lies above the hit visual.
        /// </summary>
        private TreeViewItem GetTreeViewItemAt(Point position)
        {
            var hit = VisualTreeHelper.HitTest(Tree, position);

            if (hit != null)
            {
                var dep = hit.VisualHit;

                while (dep != null && !(dep is TreeViewItem))
                    dep = VisualTreeHelper.GetParent(dep);

                return dep as TreeViewItem;
            }

            return null; // nothing under mouse
        }


        private void Tree_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Selecting or focusing an item raises this request, and marking it handled keeps the
        /// current scroll position instead of jumping to that item.
        /// </summary>
        private void Tree_RequestBringIntoView(object sender,
                                               RequestBringIntoViewEventArgs e)
        {
            // CANCEL the automatic scroll/zoom behavior
            e.Handled = true;
        }
        //--- picking Tree Elements


        //--- double click on TreeViewItem
        private void TreeItem_MouseDoubleClick(object sender,
                                        MouseButtonEventArgs args)
        {
            // A double click bubbles through every enclosing TreeViewItem, each acting as sender
            // in turn, so when the sender is an item only the selected one goes on.
            if (sender is TreeViewItem && !((TreeViewItem)sender).IsSelected)
            {
                return;
            }

            // Group and template nodes are ResourcesAmevMacro too, so double-clicking the group
            // node "Ai" writes "Ai", and a missing-link node writes its "!! " name.
            var itemSource = Tree.SelectedItem as ResourcesAmevMacro;
            if (itemSource != null)
            {
                var item = itemSource as ResourcesAmevMacro;

                //shareString from
                shareString.Name = item.Name;

                this.Close();
            }
        }




        //--- TREE GENERATE
        // Names of the linked entries on the chain currently being expanded.
        private readonly HashSet<string> linkChain = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The "Templates" node is added before the group nodes, so it is listed first under
        /// "Amev". Every group entry and every template is also put into collection, which is the
        /// lookup list AttachLinkedMacros searches when expanding Links.
        /// </summary>
        private void Tree_Generate()
        {
            ResourcesAmevMacro root = new ResourcesAmevMacro();
            shareMacros.Children.Add(root);
            root.Name = "Amev";
            root.IsExpanded = true;

            ResourcesAmevMacro templateRoot = new ResourcesAmevMacro();
            root.Children.Add(templateRoot);
            templateRoot.Name = "Templates";

            // A flat list of every entry. Group entries are added first and template copies last,
            // so a name lookup prefers a group entry over a template with the same name.
            List<ResourcesAmevMacro> collection = new List<ResourcesAmevMacro>();

            //--- MACROS
            //Add Ai macros
            ResourcesAmevMacro Ai = new ResourcesAmevMacro();
            root.Children.Add(Ai);
            Ai.Name = "Ai";
            // Each group follows the same pattern: the entry's Name comes from ObjectTemplate, the
            // node goes both under the group and into collection, and an empty cached list gives
            // an empty group node.
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevAi)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Ai.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            ResourcesAmevMacro AoAv = new ResourcesAmevMacro();
            root.Children.Add(AoAv);
            AoAv.Name = "AoAv";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevAoAv)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                AoAv.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Bi macros
            ResourcesAmevMacro Bi = new ResourcesAmevMacro();
            root.Children.Add(Bi);
            Bi.Name = "Bi";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevBi)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Bi.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            ResourcesAmevMacro BoBv = new ResourcesAmevMacro();
            root.Children.Add(BoBv);
            BoBv.Name = "BoBv";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevBoBv)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                BoBv.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Cal macros
            ResourcesAmevMacro Cal = new ResourcesAmevMacro();
            root.Children.Add(Cal);
            Cal.Name = "Cal";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevCal)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Cal.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Dev macros
            ResourcesAmevMacro Dev = new ResourcesAmevMacro();
            root.Children.Add(Dev);
            Dev.Name = "Dev";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevDev)
            {
                // Dev entries, like Nc entries further down, get an empty Application rather than
                // a value from the cache.
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = "",
                    Uid = item.ObjectUid,
                };
                Dev.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Ee macros
            ResourcesAmevMacro Ee = new ResourcesAmevMacro();
            root.Children.Add(Ee);
            Ee.Name = "Ee";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevEe)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Ee.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Lp macros
            ResourcesAmevMacro Lp = new ResourcesAmevMacro();
            root.Children.Add(Lp);
            Lp.Name = "Lp";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevLp)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Lp.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Mi macros
            ResourcesAmevMacro Mi = new ResourcesAmevMacro();
            root.Children.Add(Mi);
            Mi.Name = "Mi";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevMi)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Mi.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            ResourcesAmevMacro MoMv = new ResourcesAmevMacro();
            root.Children.Add(MoMv);
            MoMv.Name = "MoMv";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevMoMv)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                MoMv.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Nc macros
            ResourcesAmevMacro Nc = new ResourcesAmevMacro();
            root.Children.Add(Nc);
            Nc.Name = "Nc";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevNc)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = "",
                    Uid = item.ObjectUid,
                };
                Nc.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Sch macros
            ResourcesAmevMacro Sch = new ResourcesAmevMacro();
            root.Children.Add(Sch);
            Sch.Name = "Sch";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevSch)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Sch.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Sv macros
            ResourcesAmevMacro Sv = new ResourcesAmevMacro();
            root.Children.Add(Sv);
            Sv.Name = "Sv";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevSv)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Sv.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }

            //Add Tl macros
            ResourcesAmevMacro Tl = new ResourcesAmevMacro();
            root.Children.Add(Tl);
            Tl.Name = "Tl";
            foreach (var item in BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevTl)
            {
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectTemplate,
                    Comment = item.ObjectComment,
                    Application = item.ObjectApplication,
                    Uid = item.ObjectUid,
                };
                Tl.Children.Add(xMacroItem);
                collection.Add(xMacroItem);
            }
            //--- MACROS


            //--- TEMPLATES
            //Add Templates
            var templates = BELDANOR.Cache.G_CacheResources.G.xItemResourceAmev.referenceAmevTemplate.OrderByDescending(x => x.ObjectName).ToList();

            //global collection for macros
            foreach (var item in templates)
            {
                // These lookup copies keep Links, so a template reached through another template's
                // link can expand its own links further. They are not added to the visible tree.
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectName,
                    Comment = item.ObjectDescription,
                    Application = item.ObjectFunction,
                    Uid = item.ObjectUid,
                    Links = item.ObjectLinks
                };
                collection.Add(xMacroItem);
            }

            foreach (var item in templates)
            {
                // The displayed template node leaves Links empty, and its links appear as child
                // nodes instead.
                var xMacroItem = new ResourcesAmevMacro
                {
                    Type = item.ObjectType,
                    Name = item.ObjectName,
                    Comment = item.ObjectDescription,
                    Application = item.ObjectFunction,
                    Uid = item.ObjectUid,
                };
                templateRoot.Children.Add(xMacroItem);

                // Process Links recursively
                if (!string.IsNullOrWhiteSpace(item.ObjectLinks))
                {
                    // The top-level template's own name is not put on linkChain, so a template "A"
                    // whose Links is "A" shows as A > A > A: the first clone is expanded once and
                    // the second is blocked.
                    AttachLinkedMacros(xMacroItem, item.ObjectLinks, collection);
                }
            }
            //--- TEMPLATES
        }

        private ResourcesAmevMacro FindMacroByName(string name, List<ResourcesAmevMacro> collection)
        {
            // Matches with an ordinal, case-insensitive comparison, returns the first match in
            // collection order, and returns null when there is no match.
            return collection.FirstOrDefault(m => m.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        private void AttachLinkedMacros(ResourcesAmevMacro parent, string links, List<ResourcesAmevMacro> collection)
        {
            if (string.IsNullOrWhiteSpace(links))
                return;

            // All spaces are removed before splitting, including spaces inside names, and empty
            // parts are dropped. For example, "Ai01, ,Bi02" becomes "Ai01,,Bi02" and yields "Ai01"
            // and "Bi02". A name listed twice is attached twice.
            var linkNames = links.Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var linkName in linkNames)
            {
                var linkedItem = FindMacroByName(linkName, collection);
                if (linkedItem != null)
                {
                    // A fresh node is built for each link, so the same entry can appear under
                    // several parents without them sharing one Children list.
                    var clonedItem = new ResourcesAmevMacro
                    {
                        Type = linkedItem.Type,
                        Name = linkedItem.Name,
                        Comment = linkedItem.Comment,
                        Application = linkedItem.Application,
                        Uid = linkedItem.Uid,
                        Links = linkedItem.Links
                    };
                    parent.Children.Add(clonedItem);

                    // Recursively Process chained Links
                    if (!string.IsNullOrWhiteSpace(clonedItem.Links) && linkChain.Add(clonedItem.Name))
                    {
                        // A copied template carries its Links, so chains expand depth-first. If
                        // template A links B and B links Ai01, the tree shows A > B > Ai01.
                        // Recursion depth follows the length of the chain; a name already on the
                        // chain is shown but not expanded again.
                        AttachLinkedMacros(clonedItem, clonedItem.Links, collection);
                        // Removing the name after its subtree is built blocks it only along the
                        // current path, so another branch that links the same template still
                        // expands it in full.
                        linkChain.Remove(clonedItem.Name);
                    }
                }
                else
                {
                    // A link name with no match still shows, as a marker. For example, the link
                    // "Xy99" gives a node named "!! Xy99" with the comment "not found" and no
                    // children.
                    var missingItem = new ResourcesAmevMacro
                    {
                        Type = "MissingLink",
                        Name = "!! " + linkName,
                        Comment = "not found",
                        Uid = "",
                        Links = "",
                    };
                    parent.Children.Add(missingItem);
                }
            }
        }
        //--- TREE GENERATE


        // ---- SEARCH
        private void Search_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
        // ---- SEARCH

        //--- NOTIFY CHANGED
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property name, and the null-conditional call skips
        /// it when nothing has subscribed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        //---NOTIFY CHANGED
    }
}
