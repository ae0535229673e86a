/*
 * Edits the page's article, description and component trees and mirrors those edits in the SQL
 * database held in Database. Update_Description moves a description node into a folder path built
 * from its SystemName. Deleting removes the selected node from the tree first, gathers the Uids of
 * the articles, descriptions or components under it, and then deletes those rows with one
 * SqlService call per kind; deleting a database root instead clears that whole table and reloads
 * all three trees. Copying puts the full SQL rows under the selected node on the clipboard as XML
 * text. Pasting reads that XML back, gives the items new GUIDs, and saves and loads them under the
 * paste target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using BELDANOR.Article.Items;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using Syncfusion.UI.Xaml.TreeView;
using Syncfusion.UI.Xaml.TreeView.Engine;
using static System.Xml.XmlConvert;
using Application = System.Windows.Application;
using CheckBox = System.Windows.Controls.CheckBox;
using DataFormats = System.Windows.DataFormats;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.Forms.MessageBox;
using NavigationEventArgs = Syncfusion.UI.Xaml.TreeView.NavigationEventArgs;
using ToolTip = System.Windows.Controls.ToolTip;
using TreeView = Syncfusion.UI.Xaml.TreeView.TreeView;

namespace BELDANOR.Article
{
    public partial class ArticleDatabase : Page, IDropTarget
    {
        #region UPDATE

        /// <summary>
        /// Walks or builds a chain of aBook folders under aItemDatabaseDescriptions from the
        /// '~'-separated SystemName and reparents the description to the last folder. An empty
        /// SystemName puts it directly under the descriptions root. The description must already
        /// have a Parent, since it is removed from that parent's Children.
        /// </summary>
        private void Update_Description (Items.aDescription DescriptionToUpdate)
        {
            if (DescriptionToUpdate == null)
                return;

            RefDescription reference = DescriptionToUpdate.Reference;
            aItem target = aItemDatabaseDescriptions;

            if (!string.IsNullOrEmpty(reference.SystemName))
            {
                // RemoveEmptyEntries drops the empty pieces that a leading, trailing or doubled
                // '~' would create, so "~A~~B" gives ["A", "B"].
                string[] parts = reference.SystemName.Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries);

                // A leading '~' is kept as part of the first name. For "~A~B" the parts become
                // ["~A", "B"], so a top-level folder named "~A" is matched or created rather than
                // "A".
                if (reference.SystemName.StartsWith("~"))
                {
                    parts = parts.Select((part, index) => index == 0 ? "~" + part : part).ToArray();
                }

                foreach (string part in parts)
                {
                    // Matching is by exact Name within the current level only, and the first match
                    // wins when several children share a name.
                    aItem? child = target.Children.FirstOrDefault(child => child.Name == part);

                    // A missing level is created as an aBook and becomes the new target, so the
                    // remaining parts are created beneath it. For example, with only "A" present,
                    // "A~B~C" reuses A, creates B under it and then C under B.
                    if (child == null)
                    {
                        aBook newDescription = new(target) { Name = part };
                        target.Children.Add(newDescription);
                        target = newDescription;
                    }
                    else
                    {
                        target = child;
                    }
                }

            }

            if (target != null)
            {
                // The description is taken out of its old parent's Children before it is added to
                // the target, so it sits in only one collection. Expanding the target shows it in
                // its new place.
                DescriptionToUpdate.Parent.Children.Remove(DescriptionToUpdate);
                DescriptionToUpdate.Parent = target;
                target.Children.Add(DescriptionToUpdate);
                target.IsExpanded = true;
            }
            else if (aItemDatabaseDescriptions != null)
            {
                DescriptionToUpdate.Parent.Children.Remove(DescriptionToUpdate);
                DescriptionToUpdate.Parent = aItemDatabaseDescriptions;
                aItemDatabaseDescriptions.Children.Add(DescriptionToUpdate);
                aItemDatabaseDescriptions.IsExpanded = true;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Click handler for the delete command; all the work is done in Delete_Executed.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            Delete_Executed();
        }

        /// <summary>
        /// Deletes the node selected in Tree after a yes/no confirmation, and does nothing when no
        /// aItem is selected. Each branch either clears a whole table or removes the node from the
        /// tree and fills one of the three Uid lists. Those lists are sent to SqlService together
        /// at the end.
        /// </summary>
        private void Delete_Executed()
        {
            if (Tree.SelectedItem is not aItem selectedItem)
                return;

            if (CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Notice"), LanguageConverter.ConvertInCode("Message.QuestionDelete"), MessageBoxButton.YesNo, MessageBoxStyle.Error) == MessageBoxResult.Yes)
            {
                // The wait cursor is cleared in the catch block and again after it, so it is reset
                // whether or not the deletion throws.
                Mouse.OverrideCursor = Cursors.Wait;

                try
                {
                    List<Guid> articleUid = new();
                    List<Guid> descriptionUid = new();
                    List<Guid> componentsUid = new();

                    // Deleting a database root empties that SQL table, then empties aItemDefault
                    // and rebuilds articles, descriptions and components from the database, so the
                    // other two trees are reloaded as well.
                    if (selectedItem is aDatabaseArticles)
                    {
                        SqlService.SqlArticleDatabaseClear(Database);
                        aItemDefault.Children.Clear();
                        GC.Collect();
                        Load_Articles();
                        Load_Descriptions();
                        Load_Components();
                    }
                    else if (selectedItem is aManufacturer aManufacturer)
                    {
                        // The manufacturer's children are cast to aGroup and each group's children
                        // to aArticle. A child of another type throws InvalidCastException before
                        // the node is removed, and the catch block reports it.
                        foreach (aItem group in aManufacturer.Children)
                        {
                            foreach (aArticle aArticle in ((aGroup)group).Children)
                            {
                                articleUid.Add(aArticle.Reference.ArticleUid);
                            }
                        }

                        // The parent is selected before the removal so the selection moves off the
                        // node that is about to leave the tree.
                        aItem parentItem = selectedItem.Parent;
                        parentItem.IsSelected = true;
                        parentItem.Children.Remove(selectedItem);
                    }
                    else if (selectedItem is aGroup aGroup)
                    {
                        foreach (aArticle aArticle in aGroup.Children)
                        {
                            articleUid.Add(aArticle.Reference.ArticleUid);
                        }
                        aItem parentItem = selectedItem.Parent;
                        parentItem.IsSelected = true;
                        parentItem.Children.Remove(selectedItem);
                    }
                    else if (selectedItem is aArticle aArticle)
                    {
                        articleUid.Add(aArticle.Reference.ArticleUid);
                        aItem parentItem = selectedItem.Parent;
                        parentItem.IsSelected = true;
                        parentItem.Children.Remove(selectedItem);
                    }
                    else if (selectedItem is aLinkArticle linkArticle)
                    {
                        // Link nodes add no Uid to the delete lists. The removal is persisted only
                        // by passing the parent to Save_Articles.
                        aItem parentItem = selectedItem.Parent;
                        parentItem.IsSelected = true;
                        parentItem.Children.Remove(selectedItem);
                        Save_Articles(parentItem);
                    }
                    else if (selectedItem is aLinkAdditional linkAdditional)
                    {
                        aItem parentItem = selectedItem.Parent;
                        parentItem.IsSelected = true;
                        parentItem.Children.Remove(selectedItem);
                        Save_Articles(parentItem);
                    }

                    else if (selectedItem is aDatabaseDescriptions)
                    {
                        SqlService.SqlDescriptionDatabaseClear(Database);
                        aItemDefault.Children.Clear();
                        GC.Collect();
                        Load_Articles();
                        Load_Descriptions();
                        Load_Components();
                    }
                    else if (selectedItem is aBook aBook)
                    {
                        // A book is deleted together with every description anywhere beneath it,
                        // collected recursively.
                        Delete_Executed_Descriptions(selectedItem, descriptionUid);
                    }
                    else if (selectedItem is aDescription aDescription)
                    {
                        descriptionUid.Add(aDescription.Reference.DescriptionUid);
                        aItem parentItem = selectedItem.Parent;
                        parentItem.IsSelected = true;
                        parentItem.Children.Remove(selectedItem);
                    }

                    else if (selectedItem is aDatabaseComponents)
                    {
                        SqlService.SqlComponentDatabaseClear(Database);
                        aItemDefault.Children.Clear();
                        GC.Collect();
                        Load_Articles();
                        Load_Descriptions();
                        Load_Components();
                    }
                    else if (selectedItem is aComponentTemplate || selectedItem is aComponent)
                    {
                        // Templates and components are handled alike. The recursive walk collects
                        // every aComponent at or under the node, so a template's nested components
                        // are deleted with it.
                        Delete_Executed_Components(selectedItem, componentsUid);
                    }

                    // By this point the tree nodes are already removed. Each kind of row is
                    // deleted in a single call, and only when at least one Uid was collected, so
                    // the root-clearing and link branches reach no delete call here.
                    if (articleUid.Count > 0)
                    {
                        SqlService.SqlArticleDatabaseDelete(Database, articleUid, true);
                    }
                    if (descriptionUid.Count > 0)
                    {
                        SqlService.SqlDescriptionDatabaseDelete(Database, descriptionUid, true);
                    }
                    if (componentsUid.Count > 0)
                    {
                        SqlService.SqlComponentDatabaseDelete(Database, componentsUid, true);
                    }

                }
                catch (Exception exception)
                {
                    Mouse.OverrideCursor = null;
                    CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), exception.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
                }

                Mouse.OverrideCursor = null;
            }

        }

        /// <summary>
        /// Adds the DescriptionUid of every aDescription at or below SelectedItem to
        /// descriptionUid, depth first, then detaches SelectedItem from its parent. A node without
        /// a Parent keeps its place in the tree, but its Uids are still collected.
        /// </summary>
        private void Delete_Executed_Descriptions(aItem SelectedItem, List<Guid> descriptionUid)
        {
            void CollectDescriptions(aItem item)
            {
                if (item is aDescription description)
                {
                    descriptionUid.Add(description.Reference.DescriptionUid);
                }

                foreach (aItem child in item.Children)
                {
                    CollectDescriptions(child);
                }
            }

            CollectDescriptions(SelectedItem);

            if (SelectedItem.Parent != null)
            {
                aItem parentItem = SelectedItem.Parent;
                parentItem.IsSelected = true;
                parentItem.Children.Remove(SelectedItem);
            }
        }

        /// <summary>
        /// Follows the same pattern as Delete_Executed_Descriptions, for components. Every
        /// aComponent at or below SelectedItem contributes its ComponentUid, and the node is
        /// detached only when it has a Parent.
        /// </summary>
        private void Delete_Executed_Components(aItem SelectedItem, List<Guid> componentsUid)
        {
            void CollectComponents(aItem item)
            {
                if (item is aComponent component)
                {
                    componentsUid.Add(component.Reference.ComponentUid);
                }

                foreach (aItem child in item.Children)
                {
                    CollectComponents(child);
                }
            }

            CollectComponents(SelectedItem);

            if (SelectedItem.Parent != null)
            {
                aItem parentItem = SelectedItem.Parent;
                parentItem.IsSelected = true;
                parentItem.Children.Remove(SelectedItem);
            }
        }

        #endregion

        #region Copyboard

        /// <summary>
        /// Puts the full SQL rows of all articles, descriptions and components under ItemToCopy on
        /// the clipboard as one XML text. A null item does nothing.
        /// </summary>
        private void Copy_Executed(aItem ItemToCopy)
        {
            if (ItemToCopy == null)
                return;

            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                List<SqlComponent> sqlComponents = new();
                List<Guid> sqlComponentUids = new();
                // Get_Articles and Get_Components fill the list passed in, while Get_Descriptions
                // returns a new list. Only the Uids taken from these lists are used for the
                // database reads below.
                Get_Articles(ItemToCopy, sqlComponents);
                sqlComponentUids = Get_ArticleUids(sqlComponents);

                List<SqlDescription> sqlDescriptions = new();
                List<Guid> sqlDescriptionUids = new();
                sqlDescriptions = Get_Descriptions(ItemToCopy);
                sqlDescriptionUids = Get_DescriptionUids(sqlDescriptions);

                List<SqlComponent> sqlAttachments = new();
                List<Guid> sqlAttachmentUids = new();
                Get_Components(ItemToCopy, sqlAttachments);
                sqlAttachmentUids = Get_ComponentUids(sqlAttachments);

                // The root element is named "copy" and its children "article", "description" and
                // "component". Paste_Executed reads exactly these names, so renaming either side
                // breaks pasting. A group with two articles, for example, yields a copy element
                // with two article children.
                XElement xElement = new("copy");
                // Each kind is read from the database only when the tree walk found at least one
                // item of it, so an empty kind adds no elements.
                if (sqlComponents.Count > 0)
                {
                    List<SqlComponent> sqlComponentElements = new();
                    sqlComponentElements = SqlService.SqlArticleDatabaseReadArticles(Database, sqlComponentUids);
                    xElement.Add(sqlComponentElements.Select(article => article.GetXElement("article")).ToList());
                }
                if (sqlDescriptions.Count > 0)
                {
                    List<SqlDescription> sqlDescriptionElements = new();
                    sqlDescriptionElements = SqlService.SqlDescriptionDatabaseRead(Database, sqlDescriptionUids);
                    xElement.Add(sqlDescriptionElements.Select(description => description.GetXElement("description")).ToList());
                }
                if (sqlAttachments.Count > 0)
                {
                    List<SqlComponent> sqlAttachmentElements = new();
                    sqlAttachmentElements = SqlService.SqlComponentDatabaseReadComponents(Database, sqlAttachmentUids);
                    xElement.Add(sqlAttachmentElements.Select(component => component.GetXElement("component")).ToList());
                }

                // The XML is stored in the plain text format, which is the same format
                // Paste_Executed checks for and reads.
                Clipboard.SetData(DataFormats.Text, xElement.ToString());
            }
            catch (Exception exception)
            {
                // Every step before SetData can throw, and any such error leaves the clipboard as
                // it was.
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), exception.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Reads XML produced by Copy_Executed from the clipboard and inserts the parts that fit
        /// ItemToPaste. Articles go into a group under a manufacturer, descriptions into the
        /// descriptions root or a book, and components into the components root. Other targets, and
        /// elements of a kind the target does not take, are ignored.
        /// </summary>
        private void Paste_Executed(aItem ItemToPaste)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // Text that is not XML makes XElement.Load throw, which ends in the catch block
                // and its error message.
                if (Clipboard.ContainsData(DataFormats.Text))
                {
                    string? text = Clipboard.GetData(DataFormats.Text) as string;

                    if (string.IsNullOrEmpty(text))
                    {
                        Mouse.OverrideCursor = null;
                        return;
                    }

                    XElement root = XElement.Load(new StringReader(text));
                    if (root == null)
                        return;

                    // Articles and components are both read as SqlComponent; only the element name
                    // tells them apart.
                    List<SqlComponent> sqlComponents = new();
                    foreach (XElement element in root.Elements("article"))
                    {
                        sqlComponents.Add(new SqlComponent(element));
                    }

                    List<SqlDescription> sqlDescriptions = new();
                    foreach (XElement element in root.Elements("description"))
                    {
                        sqlDescriptions.Add(new SqlDescription(element));
                    }

                    List<SqlComponent> sqlComponentAttachments = new();
                    foreach (XElement element in root.Elements("component"))
                    {
                        sqlComponentAttachments.Add(new SqlComponent(element));
                    }

                    Dictionary<Guid, Guid> assignments = new();
                    assignments.Add(Guid.Empty, Guid.Empty);

                    // Articles are accepted only when the group sits directly under a
                    // manufacturer, because that manufacturer supplies X04 and X05.
                    if (ItemToPaste is aGroup aGroup)
                    {
                        if (ItemToPaste.Parent is aManufacturer aManufacturer)
                        {
                            foreach (SqlComponent component in sqlComponents)
                            {
                                // Each pasted article takes its manufacturer and group fields from
                                // the target, and X02 gets a trailing '#', so a value "ABC"
                                // becomes "ABC#".
                                component.X02 = component.X02 + "#";
                                component.X04 = aManufacturer.Name;
                                component.X05 = aManufacturer.ShortName;
                                component.X07 = aGroup.Name;

                                // The article gets a fresh GUID when IsGuid accepts its Uid;
                                // otherwise the copied Uid is kept. This runs before the child
                                // loops so that they set Cid to the new value.
                                if (IsGuid(component.Uid))
                                {
                                    Guid.Parse(component.Uid);
                                    Guid article = Guid.NewGuid();
                                    component.Uid = article.ToString();
                                }

                                // Guid.Parse throws on a child Uid that is not GUID text, which
                                // ends the paste in the catch block. Otherwise every child gets
                                // its own new GUID and points to its article through Cid.
                                foreach (SqlComponent datapoint in component.Datapoints)
                                {
                                    Guid.Parse(datapoint.Uid);
                                    Guid dp = Guid.NewGuid();
                                    datapoint.Cid = component.Uid;
                                    datapoint.Uid = dp.ToString();
                                }
                                foreach (SqlComponent wire in component.Wires)
                                {
                                    Guid.Parse(wire.Uid);
                                    Guid w = Guid.NewGuid();
                                    wire.Cid = component.Uid;
                                    wire.Uid = w.ToString();
                                }

                                foreach (SqlComponent datapoint in component.Datapoints)
                                {
                                    datapoint.Cid = component.Uid;
                                    Guid guid = Guid.NewGuid();
                                    datapoint.Uid = guid.ToString();
                                }
                                foreach (SqlComponent port in component.Ports)
                                {
                                    port.Cid = component.Uid;
                                    Guid guid = Guid.NewGuid();
                                    port.Uid = guid.ToString();
                                }
                                foreach (SqlComponent additional in component.AdditionalArticles)
                                {
                                    additional.Cid = component.Uid;
                                    Guid guid = Guid.NewGuid();
                                    additional.Uid = guid.ToString();
                                }
                                foreach (SqlComponent over in component.Overrides)
                                {
                                    over.Cid = component.Uid;
                                    Guid guid = Guid.NewGuid();
                                    over.Uid = guid.ToString();
                                }
                            }

                            // Articles are saved first and then loaded into the tree, after which
                            // Load_Links is called. Nothing is saved when the clipboard held no
                            // articles.
                            if (sqlComponents.Count > 0)
                            {
                                Save_Articles(sqlComponents);
                                Load_Articles(sqlComponents);
                                Load_Links();
                            }
                        }
                    }

                    // Descriptions are handled the same way for the descriptions root and for a
                    // book. Uids that IsGuid accepts get new GUIDs, then Load_Descriptions adds
                    // the items before Save_Descriptions stores the target.
                    if (ItemToPaste is aDatabaseDescriptions)
                    {
                        foreach (SqlDescription description in sqlDescriptions)
                        {
                            if (IsGuid(description.Uid))
                            {
                                Guid.Parse(description.Uid);
                                Guid guid = Guid.NewGuid();
                                description.Uid = guid.ToString();
                            }
                        }

                        if (sqlDescriptions.Count > 0)
                        {
                            Load_Descriptions(sqlDescriptions);
                            Save_Descriptions(ItemToPaste);
                        }
                    }

                    if (ItemToPaste is aBook)
                    {
                        foreach (SqlDescription description in sqlDescriptions)
                        {
                            if (IsGuid(description.Uid))
                            {
                                Guid.Parse(description.Uid);
                                Guid guid = Guid.NewGuid();
                                description.Uid = guid.ToString();
                            }
                        }

                        if (sqlDescriptions.Count > 0)
                        {
                            Load_Descriptions(sqlDescriptions);
                            Save_Descriptions(ItemToPaste);
                        }
                    }

                    // Components are accepted only on the components root. Their child lists
                    // differ from the article branch: Interfaces are renewed here, while Overrides
                    // are not.
                    if(ItemToPaste is aDatabaseComponents)
                    {
                        foreach (SqlComponent component in sqlComponentAttachments)
                            {
                                if (IsGuid(component.Uid))
                                {
                                    Guid.Parse(component.Uid);
                                    Guid guid = Guid.NewGuid();
                                    component.Uid = guid.ToString();
                                }

                                // As with articles, a datapoint or wire Uid that is not GUID text
                                // throws and ends the paste in the catch block.
                                foreach (SqlComponent datapoint in component.Datapoints)
                                {
                                    Guid.Parse(datapoint.Uid);
                                    Guid guid = Guid.NewGuid();
                                    datapoint.Cid = component.Uid;
                                    datapoint.Uid = guid.ToString();
                                }

                                foreach (SqlComponent wire in component.Wires)
                                {
                                    Guid.Parse(wire.Uid);
                                    Guid guid = Guid.NewGuid();
                                    wire.Cid = component.Uid;
                                    wire.Uid = guid.ToString();
                                }

                                foreach (SqlComponent interfaces in component.Interfaces)
                                {
                                    interfaces.Cid = component.Uid;
                                    Guid guid = Guid.NewGuid();
                                    interfaces.Uid = guid.ToString();
                                }

                                foreach (SqlComponent port in component.Ports)
                                {
                                    port.Cid = component.Uid;
                                    Guid guid = Guid.NewGuid();
                                    port.Uid = guid.ToString();
                                }

                                foreach (SqlComponent additional in component.AdditionalArticles)
                                {
                                    additional.Cid = component.Uid;
                                    Guid guid = Guid.NewGuid();
                                    additional.Uid = guid.ToString();
                                }
                            }


                        // Unlike descriptions, components are saved before being loaded into the
                        // tree, in the same order as the article branch.
                        if (sqlComponentAttachments.Count > 0)
                        {
                            Save_Components(sqlComponentAttachments);
                            Load_Components(sqlComponentAttachments);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), exception.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            // Reached after both success and a reported error, so the wait cursor is cleared in
            // either case.
            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
