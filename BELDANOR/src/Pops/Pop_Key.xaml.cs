/*
 * Lets the user arrange fifteen ordered lists of key parts by dragging entries in from a fixed
 * template palette, moving them between lists or dropping them on a delete list. The constructor
 * builds the palette and fills every list from BA-Key.config in the project cache folder. Closing
 * the window, Escape included, writes all fifteen back to that file. Each list is stored as XML
 * elements tagged with the list's property name and carrying Name, Description and Icon; the
 * displayed localization key is rebuilt by GetDisplay on every read. Import and Export use the
 * same format with a user-chosen file.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using BELDANOR.DragDrop.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Printing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Data.SQLite;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Key.xaml
    /// </summary>
    public partial class Pop_Key : MetroWindow, IDropTarget
    {
        /// <summary>
        /// Fixed palette filled once by Load_Templates. It takes no part in Save_Data, Export or
        /// either loader. Drop never removes a part whose source is this list, so the palette keeps
        /// all its entries however often they are dragged out of it.
        /// </summary>
        public ObservableCollection<KeyPart> TEMPLATES_KEY { get; set; } = new ObservableCollection<KeyPart>();

        /// <summary>
        /// Drop target for discarding parts. Drop clears it at the end of every completed drop,
        /// wherever that drop landed, so it is empty between drops. It is neither loaded nor saved.
        /// </summary>
        public ObservableCollection<KeyPart> DELETE_KEY { get; set; } = new ObservableCollection<KeyPart>();

        /// <summary>
        /// Each of the fifteen scheme lists from here to INTERFACE_KEY is written and read under an
        /// XML element whose tag is exactly the property name, in Save_Data, Export, Load_Data and
        /// Import alike. The tag strings in those four methods must stay identical, or entries
        /// written under one tag are never read back into the list. Load_Data replaces these
        /// initial instances while the constructor runs.
        /// </summary>
        public ObservableCollection<KeyPart> ASP_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> ASP_PAGE_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> SYSTEM_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> SYSTEM_PAGE_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> COMPONENT_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> COMPONENT_PAGE_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> COMPONENT_LABEL_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> COMPONENT_SYMBOL_KEY { get; set; } = new ObservableCollection<KeyPart>();
        /// <summary>
        /// When a file has no element with this tag, Load_Data and Import fill this list with fresh
        /// KeyPart objects built from the COMPONENT_SYMBOL_KEY elements instead.
        /// </summary>
        public ObservableCollection<KeyPart> COMPONENT_SYMBOL_PRECENT_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> DATAPOINT_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> DATAPOINT_PAGE_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> DATAPOINT_LABEL_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> WIRE_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> WIRE_PAGE_KEY { get; set; } = new ObservableCollection<KeyPart>();
        public ObservableCollection<KeyPart> INTERFACE_KEY { get; set; } = new ObservableCollection<KeyPart>();



        /// <summary>
        /// The call order matters. InitializeComponent creates the named Docking element that
        /// Load_Templates binds through its DataContext. Load_Data then swaps in freshly loaded
        /// scheme collections. All of this happens before the window is first shown.
        /// </summary>
        public Pop_Key()
        {
            InitializeComponent();
            Load_Templates();
            Load_Data();
            DELETE_KEY.CollectionChanged += DELETE_KEY_CollectionChanged;
        }

        /// <summary>
        /// Escape is a save-and-close, not a cancel: Close raises Closing, which calls Save_Data,
        /// so the current arrangement of every list is written to BA-Key.config.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Save_Data catches every exception itself, so closing always proceeds and a failed
            // write produces no message.
            Save_Data();
        }

        private void DELETE_KEY_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Accepts every drag it is asked about as a move; only the visual hint changes with the
        /// pointer position.
        /// </summary>
        void IDropTarget.DragOver(IDropInfo dropInfo)
        {
            var data = dropInfo.Data;
            var target = dropInfo.TargetItem;
            if (dropInfo == null || dropInfo.DragInfo == null)
                return;

            // Move is reported for every drag, including one that starts in the palette, although
            // Drop leaves palette entries in place.
            dropInfo.Effects = DragDropEffects.Move;
            // TargetItemCenter is set when the pointer is over the middle of an item rather than
            // near one of its edges. Over the middle of a tree item, that item is highlighted.
            // Anywhere else, including the edges of a tree item and any list row, an insertion
            // line is drawn between entries.
            var isTreeViewItem = dropInfo.InsertPosition.HasFlag(RelativeInsertPosition.TargetItemCenter)
                                 && dropInfo.VisualTargetItem is TreeViewItem;
            dropInfo.DropTargetAdorner = isTreeViewItem ? DropTargetAdorners.Highlight : DropTargetAdorners.Insert;
        }

        /// <summary>
        /// Turns drag data into a sequence so Drop can treat a single part and a multi-selection
        /// alike. A string is itself an IEnumerable of char, so it is excluded and wrapped whole:
        /// "ab" yields the single item "ab", not 'a' and 'b'. A single KeyPart yields a one-item
        /// sequence. Any other enumerable is returned as the same object, not copied. A null data
        /// value yields one null item.
        /// </summary>
        public static IEnumerable ExtractData(object data)
        {
            if ((data is IEnumerable) && !(data is string))
                return (IEnumerable)data;
            else
                return Enumerable.Repeat(data, 1);
        }

        /// <summary>
        /// Handles a drop in one of two ways. On the element named ListView_Delete, the default
        /// drop handler does the work. Anywhere else, the code below removes and inserts the parts
        /// itself. Both paths end by clearing DELETE_KEY.
        /// </summary>
        void IDropTarget.Drop(IDropInfo dropInfo)
        {
            // The delete list is recognised only by its element name, so renaming it in the XAML
            // sends drops on it through the general move logic instead.
            if ((dropInfo.VisualTarget as FrameworkElement).Name == "ListView_Delete")
            {
                // Whatever this places in DELETE_KEY does not stay there, because the Clear at the
                // end of this method runs right after it.
                BELDANOR.DragDrop.DragDrop.DefaultDropHandler.Drop(dropInfo);
            }
            else
            {
                // The two indices differ when the target list is shown through a filtered or
                // sorted view. Insert below works on the underlying list, so the unfiltered
                // position is the one to use. When the two agree, either is correct.
                int insertIndex = dropInfo.InsertIndex != dropInfo.UnfilteredInsertIndex ? dropInfo.UnfilteredInsertIndex : dropInfo.InsertIndex;
                var destinationList = TypeUtilities.TryGetList(dropInfo.TargetCollection);
                // This sequence is walked twice below: first to take the parts out of the source
                // list, then to insert them into the destination.
                var data = ExtractData(dropInfo.Data);
                // A part is removed from its source list unless it comes from the template palette,
                // so a move does not leave a copy behind and the palette keeps its templates.
                if (!ReferenceEquals(TypeUtilities.TryGetList(dropInfo.DragInfo.SourceCollection), TEMPLATES_KEY)
                    && !(dropInfo.DragInfo.SourceItem is HeaderedContentControl
                         || dropInfo.DragInfo.SourceItem is HeaderedItemsControl
                         || dropInfo.DragInfo.SourceItem is ListBoxItem))
                {
                    // Parts are found with IndexOf, which compares by Equals. A part that is not
                    // in the source list gives -1 and is skipped rather than causing a failure.
                    var sourceList = TypeUtilities.TryGetList(dropInfo.DragInfo.SourceCollection);
                    foreach (var o in data)
                    {
                        var index = sourceList.IndexOf(o);
                        if (index != -1)
                        {
                            sourceList.RemoveAt(index);

                            // Within one list, removing an item that sat before the insert point
                            // shifts everything after it down by one, so the target index must
                            // follow. Example: in [A,B,C,D], dragging A to insert index 3 (before
                            // D) removes A at 0. D slides to 2, insertIndex becomes 2, and the
                            // insert gives [B,C,A,D]. Dragging D to index 1 instead removes at 3,
                            // which is not below 1, so the index stays and the result is
                            // [A,D,B,C].
                            if (Equals(sourceList, destinationList) && index < insertIndex)
                            {
                                --insertIndex;
                            }
                        }
                    }
                }

                // Null unless the drop lands directly on a TabControl. In that case each inserted
                // part is also made the selected tab below.
                var tabControl = dropInfo.VisualTarget as TabControl;
                // True for any drop between two different collection objects, such as from
                // TEMPLATES_KEY into ASP_KEY, and false for a reorder inside one list. Only
                // cross-list drops therefore attempt a copy. The raw collections are compared
                // here, not the lists returned by TryGetList.
                var isTabItem = !Equals(dropInfo.DragInfo.SourceCollection, dropInfo.TargetCollection);

                foreach (var o in data)
                {
                    var obj2Insert = o;
                    
                    if (isTabItem)
                    {
                        // A part crossing lists is cloned when its type implements ICloneable,
                        // giving source and destination separate objects. Otherwise the same
                        // instance is inserted. Because parts dragged from the palette are not
                        // removed from it, such an instance then sits in both TEMPLATES_KEY and
                        // the destination list.
                        var cloneable = o as ICloneable;
                        if (cloneable != null)
                        {
                            obj2Insert = cloneable.Clone();
                        }
                    }

                    // The post-increment keeps a multi-part drop in drag order. Dropping [X, Y] at
                    // index 2 puts X at 2 and Y at 3, and the item previously at 2 moves to 4.
                    destinationList.Insert(insertIndex++, obj2Insert);

                    // set IsSelected property of inserted tab
                    if (tabControl != null)
                    {
                        // ContainerFromItem returns null while the tab for a just-inserted item
                        // has not been generated yet, hence the check. When the container exists,
                        // ApplyTemplate builds its visual tree now rather than at the next layout
                        // pass.
                        var tabItem = tabControl.ItemContainerGenerator.ContainerFromItem(obj2Insert) as TabItem;
                        if (tabItem != null)
                        {
                            tabItem.ApplyTemplate();
                        }

                        tabControl.SetSelectedItem(obj2Insert);
                    }
                }
            }

            // This line sits after both branches, so DELETE_KEY is emptied after every completed
            // drop, whichever list received it. An exception earlier in the method skips this
            // line.
            DELETE_KEY.Clear();
        }

        /// <summary>
        /// Finds the tree's ScrollContentPresenter in the visual tree, which exists only once the
        /// template has been applied, hence the Loaded event. Removing the handler before adding it
        /// keeps exactly one subscription, even if Loaded is raised more than once, for example
        /// when the tree is taken out of and put back into the visual tree.
        /// </summary>
        private void LeftBoundTreeView_Loaded(object sender, RoutedEventArgs e)
        {
            var scp = (sender as TreeView).GetVisualDescendent<ScrollContentPresenter>();
            // A tree whose template has no ScrollContentPresenter keeps the default scrolling
            // behaviour.
            if (scp != null)
            {
                scp.RequestBringIntoView -= LeftBoundTreeView_RequestBringIntoView;
                scp.RequestBringIntoView += LeftBoundTreeView_RequestBringIntoView;
            }
        }

        /// <summary>
        /// Handling the request at the presenter stops it before it bubbles up to the surrounding
        /// ScrollViewer, which is what would otherwise scroll. As a result, a selected item is not
        /// brought into view vertically either.
        /// </summary>
        private void LeftBoundTreeView_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Disable horizontal scrolling when an item is selected: {x:Type TreeViewItem} selection triggers
            // scroll to HorizontalOffset = 0, which is what we want to prevent here:
            e.Handled = true;
        }
        /// <summary>
        /// Builds the localization key shown for a part; Display is not stored in the file, so this
        /// runs on every load. Ordinary parts use their Name: "KEY_CPU" gives "LANG.ID.KEY_CPU".
        /// Symbol parts all share the Name KEY_SYMBOL, so their key comes from the Description. The
        /// twelve listed characters map to the same keys Load_Templates assigns, for example "%"
        /// gives "LANG.ID.Precent".
        /// </summary>
        string GetDisplay(string name, string description)
        {
            // name.Equals throws on a null name. The loaders pass XAttribute.Value, which is never
            // null. A missing attribute throws while the KeyPart initializer reads it, before
            // GetDisplay is reached.
            if (name.Equals("KEY_SYMBOL"))
            {
                // The comparisons use ordinal string equality, so matching is exact. A Description
                // of " -", with a leading space, matches none of these and falls through to the
                // generic key below.
                if (description.Equals("-"))
                    return "LANG.ID.Line";
                if (description.Equals("_"))
                    return "LANG.ID.ULine";
                if (description.Equals("/"))
                    return "LANG.ID.VLine";
                if (description.Equals("%"))
                    return "LANG.ID.Precent";
                if (description.Equals(" "))
                    return "LANG.ID.Space";
                if (description.Equals("|"))
                    return "LANG.ID.HLine";
                if (description.Equals("="))
                    return "LANG.ID.Equal";
                if (description.Equals("+"))
                    return "LANG.ID.Plus";
                if (description.Equals("#"))
                    return "LANG.ID.Hastag";
                if (description.Equals("*"))
                    return "LANG.ID.Star";
                if (description.Equals("&"))
                    return "LANG.ID.And";
                if (description.Equals("."))
                    return "LANG.ID.Point";
                // Any other symbol, including a multi-character one, becomes part of the key
                // verbatim: "~" gives "LANG.ID.~" and "ab" gives "LANG.ID.ab".
                return "LANG.ID." + description;
            }
            // Non-symbol parts ignore the description. Name "KEY_CPU" with any Description gives
            // "LANG.ID.KEY_CPU", the same value Load_Templates sets on that template, so a part
            // looks the same before and after a save and reload.
            return "LANG.ID." + name;
        }

        /// <summary>
        /// Reads the project's BA-Key.config into the fifteen scheme lists. Every list is first
        /// replaced with a new empty collection, so a missing or unreadable file leaves all lists
        /// empty rather than keeping earlier content. Parts of one tag are added in document order.
        /// The order in which different tags appear in the file makes no difference.
        /// </summary>
        public void Load_Data()
        {
            // These are new collection objects, not the ones created by the property initializers.
            // Import, by contrast, clears and refills the existing instances.
            ASP_KEY = new ObservableCollection<KeyPart>();
            ASP_PAGE_KEY = new ObservableCollection<KeyPart>();
            SYSTEM_KEY = new ObservableCollection<KeyPart>();
            SYSTEM_PAGE_KEY = new ObservableCollection<KeyPart>();
            COMPONENT_KEY = new ObservableCollection<KeyPart>();
            COMPONENT_PAGE_KEY = new ObservableCollection<KeyPart>();
            COMPONENT_LABEL_KEY = new ObservableCollection<KeyPart>();
            COMPONENT_SYMBOL_KEY = new ObservableCollection<KeyPart>();
            COMPONENT_SYMBOL_PRECENT_KEY = new ObservableCollection<KeyPart>();
            DATAPOINT_KEY = new ObservableCollection<KeyPart>();
            DATAPOINT_PAGE_KEY = new ObservableCollection<KeyPart>();
            DATAPOINT_LABEL_KEY = new ObservableCollection<KeyPart>();
            WIRE_KEY = new ObservableCollection<KeyPart>();
            WIRE_PAGE_KEY = new ObservableCollection<KeyPart>();
            INTERFACE_KEY = new ObservableCollection<KeyPart>();


            try
            {
                // The path joins the shared project cache's Path with a fixed subfolder and file
                // name, the same path Save_Data writes to. A missing file or folder makes Load
                // throw, and the empty catch at the end absorbs it.
                XElement xml = XElement.Load($"{G_ProjectCache.G.Path}\\XFilesProject\\BA-Key.config");
                if (xml == null) return;

                // Every element must carry Name, Description and Icon attributes. If one is
                // missing, Attribute returns null and .Value throws. The catch then ends the whole
                // load: this list keeps the parts read so far, and every list read after it stays
                // empty.
                foreach (var selElement in xml.Elements("ASP_KEY"))
                {
                    // Display is derived here, not read. The file has no Display attribute, and
                    // GetDisplay recomputes it from Name and Description.
                    ASP_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                foreach (var selElement in xml.Elements("ASP_PAGE_KEY"))
                {
                    ASP_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                foreach (var selElement in xml.Elements("SYSTEM_KEY"))
                {
                    SYSTEM_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                foreach (var selElement in xml.Elements("SYSTEM_PAGE_KEY"))
                {
                    SYSTEM_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                foreach (var selElement in xml.Elements("COMPONENT_KEY"))
                {
                    COMPONENT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                foreach (var selElement in xml.Elements("COMPONENT_PAGE_KEY"))
                {
                    COMPONENT_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }
                foreach (var selElement in xml.Elements("COMPONENT_LABEL_KEY"))
                {
                    COMPONENT_LABEL_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }
                foreach (var selElement in xml.Elements("COMPONENT_SYMBOL_KEY"))
                {
                    COMPONENT_SYMBOL_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                // If the file has no COMPONENT_SYMBOL_PRECENT_KEY element, this list is seeded
                // from the COMPONENT_SYMBOL_KEY elements. The parts are built anew, so the two
                // lists share no objects. If the user empties this list and the window closes, no
                // element of this tag is written, so the next load copies COMPONENT_SYMBOL_KEY
                // into it again.
                if (xml.Element("COMPONENT_SYMBOL_PRECENT_KEY") != null)
                {
                    foreach (var selElement in xml.Elements("COMPONENT_SYMBOL_PRECENT_KEY"))
                    {
                        COMPONENT_SYMBOL_PRECENT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                    }
                }
                else
                {
                    foreach (var selElement in xml.Elements("COMPONENT_SYMBOL_KEY"))
                    {
                        COMPONENT_SYMBOL_PRECENT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                    }
                }
                foreach (var selElement in xml.Elements("DATAPOINT_KEY"))
                {
                    DATAPOINT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                foreach (var selElement in xml.Elements("DATAPOINT_PAGE_KEY"))
                {
                    DATAPOINT_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }
                foreach (var selElement in xml.Elements("DATAPOINT_LABEL_KEY"))
                {
                    DATAPOINT_LABEL_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }
                foreach (var selElement in xml.Elements("WIRE_KEY"))
                {
                    WIRE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }

                foreach (var selElement in xml.Elements("WIRE_PAGE_KEY"))
                {
                    WIRE_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                }
                


                if (xml.Element("INTERFACE_KEY") != null)
                {
                    foreach (var selElement in xml.Elements("INTERFACE_KEY"))
                    {
                        INTERFACE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Writes every scheme list to BA-Key.config, replacing the file. The whole tree is built
        /// in memory first, so an exception while building skips the Save call and leaves the
        /// previous file as it was. For example, XAttribute rejects a null Name, Description or
        /// Icon. The empty catch hides that case and write failures alike.
        /// </summary>
        public void Save_Data()
        {
            try
            {
                // The loaders look only at child tag names and never check the root element's
                // name.
                XElement xml = new XElement("Root");
                foreach (var item in ASP_KEY)
                {
                    // The empty string content makes each entry serialize with an explicit end tag
                    // instead of a self-closing one. The loaders read only attributes, so either
                    // form loads.
                    XElement XMLproperty = new XElement("ASP_KEY", "");
                    // Only these three attributes are stored. Display is rebuilt on load, so a
                    // Display value changed in memory is not kept.
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in ASP_PAGE_KEY)
                {
                    XElement XMLproperty = new XElement("ASP_PAGE_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in SYSTEM_KEY)
                {
                    XElement XMLproperty = new XElement("SYSTEM_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in SYSTEM_PAGE_KEY)
                {
                    XElement XMLproperty = new XElement("SYSTEM_PAGE_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in COMPONENT_KEY)
                {
                    XElement XMLproperty = new XElement("COMPONENT_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in COMPONENT_PAGE_KEY)
                {
                    XElement XMLproperty = new XElement("COMPONENT_PAGE_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in COMPONENT_LABEL_KEY)
                {
                    XElement XMLproperty = new XElement("COMPONENT_LABEL_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in COMPONENT_SYMBOL_KEY)
                {
                    XElement XMLproperty = new XElement("COMPONENT_SYMBOL_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                // This list is written under its own tag even when it was seeded from
                // COMPONENT_SYMBOL_KEY. After a save with at least one entry, the two lists
                // therefore load independently.
                foreach (var item in COMPONENT_SYMBOL_PRECENT_KEY)
                {
                    XElement XMLproperty = new XElement("COMPONENT_SYMBOL_PRECENT_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in DATAPOINT_KEY)
                {
                    XElement XMLproperty = new XElement("DATAPOINT_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in DATAPOINT_PAGE_KEY)
                {
                    XElement XMLproperty = new XElement("DATAPOINT_PAGE_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in DATAPOINT_LABEL_KEY)
                {
                    XElement XMLproperty = new XElement("DATAPOINT_LABEL_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in WIRE_KEY)
                {
                    XElement XMLproperty = new XElement("WIRE_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in WIRE_PAGE_KEY)
                {
                    XElement XMLproperty = new XElement("WIRE_PAGE_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }
                foreach (var item in INTERFACE_KEY)
                {
                    XElement XMLproperty = new XElement("INTERFACE_KEY", "");
                    XMLproperty.Add(new XAttribute("Name", item.Name));
                    XMLproperty.Add(new XAttribute("Description", item.Description));
                    XMLproperty.Add(new XAttribute("Icon", item.Icon));
                    xml.Add(XMLproperty);
                }



                // This is the same path Load_Data reads. XElement.Save replaces an existing file.
                // The XFilesProject folder must already exist, or Save throws and the empty catch
                // hides it.
                xml.Save($"{G_ProjectCache.G.Path}\\XFilesProject\\BA-Key.config");
            }
            catch (Exception) { }
        }



        /// <summary>
        /// Fills the fixed palette of parts that can be dragged into the scheme lists, in blocks
        /// that each share one icon, followed by the punctuation symbols. It then binds the window
        /// content to this instance. Parts are added without clearing TEMPLATES_KEY first, so a
        /// second call would list every template twice.
        /// </summary>
        public void Load_Templates()
        {
            // For every non-symbol template, Display equals "LANG.ID." plus the Name, which is
            // exactly what GetDisplay computes when the part is reloaded from a file.
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/ASP.svg", Name = "KEY_ASP_NAME", Description = "[Name]", Display = "LANG.ID.KEY_ASP_NAME" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/ASP.svg", Name = "KEY_ASP_DESCRIPTION", Description = "[Beschreibung]", Display = "LANG.ID.KEY_ASP_DESCRIPTION" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/ASP.svg", Name = "KEY_PROPERTY", Description = "Liegenschaft", Display = "LANG.ID.KEY_PROPERTY" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/ASP.svg", Name = "KEY_BUILDING", Description = "Gebäude", Display = "LANG.ID.KEY_BUILDING" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/ASP.svg", Name = "KEY_ASP", Description = "ASP/ISP", Display = "LANG.ID.KEY_ASP" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/ASP.svg", Name = "KEY_CPU", Description = "CPU", Display = "LANG.ID.KEY_CPU" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/ASP.svg", Name = "KEY_INSTALLATION", Description = "Aufstellort", Display = "LANG.ID.KEY_INSTALLATION" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Archive_Folder.svg", Name = "KEY_ASSEMBLY", Description = "Gewerk", Display = "LANG.ID.KEY_ASSEMBLY" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Archive_Folder.svg", Name = "KEY_SYSTEM_NAME", Description = "[Name]", Display = "LANG.ID.KEY_SYSTEM_NAME" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Archive_Folder.svg", Name = "KEY_SYSTEM_DESCRIPTION", Description = "[Beschreibung]", Display = "LANG.ID.KEY_SYSTEM_DESCRIPTION" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Archive_Folder.svg", Name = "KEY_SYSTEM", Description = "Anlage", Display = "LANG.ID.KEY_SYSTEM" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Archive_Folder.svg", Name = "KEY_TYP", Description = "Typ", Display = "LANG.ID.KEY_TYP" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_SIGN", Description = "Vorzeichen", Display = "LANG.ID.KEY_COMPONENT_SIGN" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_COUNT", Description = "Zähler", Display = "LANG.ID.KEY_COMPONENT_COUNT" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_FUNCTION", Description = "Funktionstext", Display = "LANG.ID.KEY_COMPONENT_FUNCTION" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_ENGRAVED", Description = "Graviertext", Display = "LANG.ID.KEY_COMPONENT_ENGRAVED" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_INSTALLATION", Description = "Montageort", Display = "LANG.ID.KEY_COMPONENT_INSTALLATION" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_TECHNICAL", Description = "Technischeangabe", Display = "LANG.ID.KEY_COMPONENT_TECHNICAL" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_LEVEL", Description = "Ebene", Display = "LANG.ID.KEY_COMPONENT_LEVEL" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_ROOM", Description = "Raum", Display = "LANG.ID.KEY_COMPONENT_ROOM" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_SEGMENT", Description = "Segment", Display = "LANG.ID.KEY_COMPONENT_SEGMENT" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_FUNCTIONPLACE", Description = "Funktionsort", Display = "LANG.ID.KEY_COMPONENT_FUNCTIONPLACE" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Component.svg", Name = "KEY_COMPONENT_SYMBOL", Description = "Funktionsort", Display = "LANG.ID.KEY_COMPONENT_SYMBOL" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_SIGN", Description = "Vorzeichen", Display = "LANG.ID.KEY_DATAPOINT_SIGN" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_COUNTER", Description = "Zähler", Display = "LANG.ID.KEY_DATAPOINT_COUNTER" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_TYPE", Description = "Typ", Display = "LANG.ID.KEY_DATAPOINT_TYPE" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_COMMUNICATION", Description = "Kommunikation", Display = "LANG.ID.KEY_DATAPOINT_COMMUNICATION" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_LVB", Description = "Lvb", Display = "LANG.ID.KEY_DATAPOINT_LVB" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_SIGNAL", Description = "Signal", Display = "LANG.ID.KEY_DATAPOINT_SIGNAL" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_FUNCTION", Description = "Funktion", Display = "LANG.ID.KEY_DATAPOINT_FUNCTION" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_FUNCTION_SHORT", Description = "Funktion kurz", Display = "LANG.ID.KEY_DATAPOINT_FUNCTION_SHORT" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Datapoints.svg", Name = "KEY_DATAPOINT_FUNCTION_LONG", Description = "Funktion lang", Display = "LANG.ID.KEY_DATAPOINT_FUNCTION_LONG" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Wire.svg", Name = "KEY_WIRE_SIGN", Description = "Vorzeichen", Display = "LANG.ID.KEY_WIRE_SIGN" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Wire.svg", Name = "KEY_WIRE_COUNTER", Description = "Zähler", Display = "LANG.ID.KEY_WIRE_COUNTER" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Wire.svg", Name = "KEY_WIRE_FUNCTION", Description = "Funktion", Display = "LANG.ID.KEY_WIRE_FUNCTION" });

            // Symbol templates all share the Name KEY_SYMBOL and differ only by Description, which
            // holds the character itself. Their Display keys match the table in GetDisplay one for
            // one. A symbol added here also needs a matching case there, or it reloads with the
            // generic "LANG.ID." plus the character.
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "-", Display = "LANG.ID.Line" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "_", Display = "LANG.ID.ULine" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = ".", Display = "LANG.ID.Point" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "/", Display = "LANG.ID.VLine" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "%", Display = "LANG.ID.Precent" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = " ", Display = "LANG.ID.Space" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "|", Display = "LANG.ID.HLine" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "=", Display = "LANG.ID.Equal" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "+", Display = "LANG.ID.Plus" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "#", Display = "LANG.ID.Hastag" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "*", Display = "LANG.ID.Star" });
            TEMPLATES_KEY.Add(new KeyPart { Icon = "pack://application:,,,/Images/Asterisk.svg", Name = "KEY_SYMBOL", Description = "&", Display = "LANG.ID.And" });

            // Setting the DataContext of the Docking element to this window makes the collection
            // properties available to its bindings. This runs inside the constructor, before
            // Load_Data replaces the scheme collections.
            Docking.DataContext = this;
        }

        /// <summary>
        /// Import replaces every scheme with the contents of the chosen file. All lists are cleared
        /// before parsing, and if the file fails part-way, the previous content is restored.
        /// </summary>
        private void Docking_Grid_Import_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog starts on the user's desktop and lists only .config files.
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                System.Windows.Forms.OpenFileDialog saveFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                saveFileDialog1.InitialDirectory = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\Desktop");
                saveFileDialog1.Filter = "XML Configuration File (.config)|*.config";
                saveFileDialog1.Title = "Import";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                // Cancelling leaves every list untouched. Execution still falls through to re-set
                // the DataContext and activate the window.
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The array holds the current collection objects, so the clearing and
                    // refilling below change the very collections the window is bound to, not
                    // replacements. Index i of the backup always belongs to lists[i], because both
                    // come from this one array.
                    var lists = new[] { ASP_KEY, ASP_PAGE_KEY, SYSTEM_KEY, SYSTEM_PAGE_KEY, COMPONENT_KEY, COMPONENT_PAGE_KEY, COMPONENT_LABEL_KEY, COMPONENT_SYMBOL_KEY, COMPONENT_SYMBOL_PRECENT_KEY, DATAPOINT_KEY, DATAPOINT_PAGE_KEY, DATAPOINT_LABEL_KEY, WIRE_KEY, WIRE_PAGE_KEY, INTERFACE_KEY };
                    // This is a shallow snapshot: each backup list holds the same KeyPart objects.
                    // That is sufficient, because the import only adds new parts and never alters
                    // existing ones.
                    var backup = lists.Select(l => l.ToList()).ToList();
                    ASP_KEY.Clear();
                    ASP_PAGE_KEY.Clear();
                    SYSTEM_KEY.Clear();
                    SYSTEM_PAGE_KEY.Clear();
                    COMPONENT_KEY.Clear();
                    COMPONENT_PAGE_KEY.Clear();
                    COMPONENT_LABEL_KEY.Clear();
                    COMPONENT_SYMBOL_KEY.Clear();
                    COMPONENT_SYMBOL_PRECENT_KEY.Clear();
                    DATAPOINT_KEY.Clear();
                    DATAPOINT_PAGE_KEY.Clear();
                    DATAPOINT_LABEL_KEY.Clear();
                    WIRE_KEY.Clear();
                    WIRE_PAGE_KEY.Clear();
                    INTERFACE_KEY.Clear();
                    try
                    {
                        // Malformed XML, an unreadable file, or an entry lacking Name, Description
                        // or Icon all throw inside this block and reach the restoring catch.
                        XElement xml = XElement.Load(saveFileDialog1.FileName);
                        if (xml == null) return;

                        foreach (var selElement in xml.Elements("ASP_KEY"))
                        {
                            ASP_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }

                        foreach (var selElement in xml.Elements("ASP_PAGE_KEY"))
                        {
                            ASP_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }

                        foreach (var selElement in xml.Elements("SYSTEM_KEY"))
                        {
                            SYSTEM_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }

                        foreach (var selElement in xml.Elements("SYSTEM_PAGE_KEY"))
                        {
                            SYSTEM_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }

                        foreach (var selElement in xml.Elements("COMPONENT_KEY"))
                        {
                            COMPONENT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }

                        foreach (var selElement in xml.Elements("COMPONENT_PAGE_KEY"))
                        {
                            COMPONENT_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }
                        foreach (var selElement in xml.Elements("COMPONENT_LABEL_KEY"))
                        {
                            COMPONENT_LABEL_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }
                        foreach (var selElement in xml.Elements("COMPONENT_SYMBOL_KEY"))
                        {
                            COMPONENT_SYMBOL_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }
                        // Same fallback as in Load_Data. Without any COMPONENT_SYMBOL_PRECENT_KEY
                        // element in the chosen file, this list is rebuilt from that file's
                        // COMPONENT_SYMBOL_KEY entries.
                        if (xml.Element("COMPONENT_SYMBOL_PRECENT_KEY") != null)
                        {
                            foreach (var selElement in xml.Elements("COMPONENT_SYMBOL_PRECENT_KEY"))
                            {
                                COMPONENT_SYMBOL_PRECENT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                            }
                        }
                        else
                        {
                            foreach (var selElement in xml.Elements("COMPONENT_SYMBOL_KEY"))
                            {
                                COMPONENT_SYMBOL_PRECENT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                            }
                        }
                        foreach (var selElement in xml.Elements("DATAPOINT_KEY"))
                        {
                            DATAPOINT_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }

                        foreach (var selElement in xml.Elements("DATAPOINT_PAGE_KEY"))
                        {
                            DATAPOINT_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }
                        foreach (var selElement in xml.Elements("DATAPOINT_LABEL_KEY"))
                        {
                            DATAPOINT_LABEL_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }
                        foreach (var selElement in xml.Elements("WIRE_KEY"))
                        {
                            WIRE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }

                        foreach (var selElement in xml.Elements("WIRE_PAGE_KEY"))
                        {
                            WIRE_PAGE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }



                        // Unlike Load_Data, there is no presence check here. A file without
                        // INTERFACE_KEY elements simply leaves this list empty.
                        foreach (var selElement in xml.Elements("INTERFACE_KEY"))
                        {
                            INTERFACE_KEY.Add(new KeyPart { Name = selElement.Attribute("Name").Value, Description = selElement.Attribute("Description").Value, Icon = selElement.Attribute("Icon").Value, Display = GetDisplay(selElement.Attribute("Name").Value, selElement.Attribute("Description").Value) });
                        }


                    }
                    catch
                    {
                        // Refills the same collection objects, so the bound lists show their
                        // earlier content again in the earlier order.
                        for (int i = 0; i < lists.Length; i++)
                        {
                            lists[i].Clear();
                            foreach (var part in backup[i])
                                lists[i].Add(part);
                        }
                        MessageBox.Show("The file could not be imported.", "Import", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch { }
            // Runs after success, failure or cancel alike. Import itself never writes
            // BA-Key.config; imported content reaches the project file only when Closing runs
            // Save_Data. Activate brings this window back to the front after the modal dialog.
            Docking.DataContext = this;
            Activate();
        }

        /// <summary>
        /// Writes the same XML that Save_Data produces, but to a file the user picks, so Import can
        /// read the result back. The project's BA-Key.config is not touched here.
        /// </summary>
        private void Docking_Grid_Export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Title = "Export";
                saveFileDialog1.FileName = "Key_Export";
                saveFileDialog1.InitialDirectory = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\Desktop");
                saveFileDialog1.Filter = "XML Configuration File (.config)|*.config";
                saveFileDialog1.FilterIndex = 1;
                // DefaultExt is appended when the user types a name without an extension, so
                // accepting the default name saves Key_Export.config.
                saveFileDialog1.DefaultExt = ".config";
                saveFileDialog1.RestoreDirectory = true;

                // Cancel writes nothing; the window is still re-activated below.
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The whole tree is built before Save runs. A part with a null attribute value
                    // throws before any file is created, and the empty catch hides it without a
                    // message, unlike Import's error dialog.
                    XElement xml = new XElement("Root");
                    foreach (var item in ASP_KEY)
                    {
                        XElement XMLproperty = new XElement("ASP_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in ASP_PAGE_KEY)
                    {
                        XElement XMLproperty = new XElement("ASP_PAGE_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in SYSTEM_KEY)
                    {
                        XElement XMLproperty = new XElement("SYSTEM_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in SYSTEM_PAGE_KEY)
                    {
                        XElement XMLproperty = new XElement("SYSTEM_PAGE_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in COMPONENT_KEY)
                    {
                        XElement XMLproperty = new XElement("COMPONENT_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in COMPONENT_PAGE_KEY)
                    {
                        XElement XMLproperty = new XElement("COMPONENT_PAGE_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in COMPONENT_LABEL_KEY)
                    {
                        XElement XMLproperty = new XElement("COMPONENT_LABEL_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in COMPONENT_SYMBOL_KEY)
                    {
                        XElement XMLproperty = new XElement("COMPONENT_SYMBOL_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in COMPONENT_SYMBOL_PRECENT_KEY)
                    {
                        XElement XMLproperty = new XElement("COMPONENT_SYMBOL_PRECENT_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in DATAPOINT_KEY)
                    {
                        XElement XMLproperty = new XElement("DATAPOINT_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in DATAPOINT_PAGE_KEY)
                    {
                        XElement XMLproperty = new XElement("DATAPOINT_PAGE_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in DATAPOINT_LABEL_KEY)
                    {
                        XElement XMLproperty = new XElement("DATAPOINT_LABEL_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in WIRE_KEY)
                    {
                        XElement XMLproperty = new XElement("WIRE_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in WIRE_PAGE_KEY)
                    {
                        XElement XMLproperty = new XElement("WIRE_PAGE_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    foreach (var item in INTERFACE_KEY)
                    {
                        XElement XMLproperty = new XElement("INTERFACE_KEY", "");
                        XMLproperty.Add(new XAttribute("Name", item.Name));
                        XMLproperty.Add(new XAttribute("Description", item.Description));
                        XMLproperty.Add(new XAttribute("Icon", item.Icon));
                        xml.Add(XMLproperty);
                    }
                    // XElement.Save replaces an existing file of that name. The save dialog asks
                    // before overwriting, since OverwritePrompt is left at its default.
                    xml.Save(saveFileDialog1.FileName);
                }
            }
            catch { }
            // Brings this window back to the front after the modal dialog, whether the export
            // succeeded, failed or was cancelled.
            Activate();
        }
    }
}
