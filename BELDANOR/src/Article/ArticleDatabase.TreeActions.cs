/*
 * Handles the menu and command actions of the article tree, always working on whichever aItem is
 * currently selected in Tree. The Add handlers create a child node under the selection, select and
 * expand it, and then call Edit_Executed; article, description and component nodes are also saved
 * to the database at once through the Save_ methods. The readback handlers take the single
 * xComponent selected in the designer window and either build a new component node from it or copy
 * its datapoint, wire, interface, port and article lists into the stored component record and
 * write it back. The mark handlers write a marker string into the type field of an article or
 * description, and the Assign handlers load the selected article, description or component from
 * the database and pass it, with different flag combinations, to the Assign_*To* routines.
 */
using Microsoft.Win32;
using BELDANOR.Article.Items;
using BELDANOR.DragDrop;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Style;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.TreeView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DataObject = System.Windows.DataObject;
using Path = System.IO.Path;

namespace BELDANOR.Article
{
    public partial class ArticleDatabase
    {
        // #################################################################################################
        // #####################################   Tree-Items   ############################################
        // #################################################################################################

        private void Add_Manufacturer_Click(object sender, RoutedEventArgs e)
        {
            // Every handler in this region starts from Tree.SelectedItem; when nothing is selected
            // or the selection is not an aItem, it returns without changing anything.
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aManufacturer Manufacturer = new aManufacturer(TreeItem);
            Manufacturer.IsSelected = true;
            TreeItem.Children.Add(Manufacturer);
            TreeItem.IsExpanded = true;
            // UpdateLayout forces a synchronous layout pass, so the newly added and selected child
            // is laid out before Edit_Executed runs. Manufacturer, group, book and template nodes
            // are not saved here, unlike articles, descriptions and components.
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

        /// <summary>
        /// Same sequence as Add_Manufacturer_Click, with an aGroup created under the selected node.
        /// </summary>
        private void Add_Group_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aGroup Group = new aGroup(TreeItem);
            Group.IsSelected = true;
            TreeItem.Children.Add(Group);
            TreeItem.IsExpanded = true;
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

        /// <summary>
        /// Creates an article child of the selected node with a fresh RefArticle, stores it in the
        /// database immediately and then opens it for editing.
        /// </summary>
        private void Add_Article_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aArticle Article = new aArticle(TreeItem, new RefArticle());
            Article.IsSelected = true;
            Article.Reference.ArticleName = "New Article";
            // Runs while the article is linked to its parent through the constructor but is not
            // yet in the parent's Children collection.
            ArticleSetManufacturerAndGroup(Article);
            TreeItem.Children.Add(Article);
            TreeItem.IsExpanded = true;
            // The parent is deselected and the new article selected, so the selection moves to the
            // new node; every handler here reads Tree.SelectedItem.
            TreeItem.IsSelected = false;
            Article.IsSelected = true;
            // The save happens before Edit_Executed, so the article already exists in the database
            // under its placeholder name when editing starts.
            Save_Articles(Article);
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

		/// <summary>
		/// Same sequence as Add_Manufacturer_Click with an aBook; like the other structural nodes,
		/// it is not saved here.
		/// </summary>
		private void Add_Book_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aBook Book = new aBook(TreeItem);
            Book.IsSelected = true;
            TreeItem.Children.Add(Book);
            TreeItem.IsExpanded = true;
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

        /// <summary>
        /// Mirrors Add_Article_Click for descriptions: a new RefDescription with a placeholder
        /// name, the parent deselected and the child selected, a save through Save_Descriptions,
        /// and then editing.
        /// </summary>
        private void Add_Description_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aDescription Description = new aDescription(TreeItem, new RefDescription());
            Description.Reference.DescriptionName = "New Description";
            TreeItem.Children.Add(Description);
            TreeItem.IsExpanded = true;
            TreeItem.IsSelected = false;
            Description.IsSelected = true;
            Save_Descriptions(Description);
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

        /// <summary>
        /// Same sequence as Add_Manufacturer_Click with an aComponentTemplate.
        /// </summary>
        private void Add_ComponentTemplate_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aComponentTemplate Template = new aComponentTemplate(TreeItem);
            Template.IsSelected = true;
            TreeItem.Children.Add(Template);
            TreeItem.IsExpanded = true;
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

        /// <summary>
        /// Mirrors Add_Article_Click for components: the placeholder text goes into
        /// ComponentFunction, ComponentSetType runs before the node is added, and the component is
        /// saved through Save_Components.
        /// </summary>
        private void Add_Component_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aComponent Component = new aComponent(TreeItem, new RefComponent());
            Component.IsSelected = true;
            Component.Reference.ComponentFunction = "New Component";
            ComponentSetType(Component);
            TreeItem.Children.Add(Component);
            TreeItem.IsExpanded = true;
            TreeItem.IsSelected = false;
            Component.IsSelected = true;
            Save_Components(Component);
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

        /// <summary>
        /// Creates a new component node under the selected tree item from the component currently
        /// selected in the designer window, instead of from an empty RefComponent.
        /// </summary>
        private void ReadbackNew_Component_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            List<BELDANOR.Drawing.IElement> AllItems = G_CacheWindows.G.WindowDesigner.SelectionService.CurrentSelection.Select(item => item as BELDANOR.Drawing.IElement).ToList();
            if (AllItems.Count == 0) return;
            // Together with the zero check, this requires the designer selection to hold exactly
            // one entry; with two components selected, for example, nothing happens.
            if (AllItems.Count != 1) return;
            List<BELDANOR.Drawing.Elements.xComponent> Components = AllItems.OfType<BELDANOR.Drawing.Elements.xComponent>().ToList();
            // OfType skips nulls and other element types, so the handler stops here unless the
            // single selected entry is an xComponent.
            if (Components.Count != 1) return;
            // Components already holds only xComponent items, so the second OfType and ToList
            // leave it unchanged, and FirstOrDefault yields its single entry.
            BELDANOR.Drawing.Elements.xComponent Component = Components.OfType<BELDANOR.Drawing.Elements.xComponent>().ToList().FirstOrDefault();
            //
            aComponent NewReference = new aComponent(TreeItem, Component.GetRefComponent());
            NewReference.IsSelected = true;
            NewReference.Reference.ComponentFunction = "New Component";
            ComponentSetType(NewReference);
            TreeItem.Children.Add(NewReference);
            TreeItem.IsExpanded = true;
            TreeItem.IsSelected = false;
            NewReference.IsSelected = true;
            Save_Components(NewReference);
            Tree.UpdateLayout();
            //
            Edit_Executed();
        }

        /// <summary>
        /// Writes the lists of the single xComponent selected in the designer back into the stored
        /// record of the component selected in the tree. The record's other fields keep the values
        /// read from the database.
        /// </summary>
        private void Readback_Component_Click(object sender, RoutedEventArgs e)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            List<BELDANOR.Drawing.IElement> AllItems = G_CacheWindows.G.WindowDesigner.SelectionService.CurrentSelection.Select(item => item as BELDANOR.Drawing.IElement).ToList();
            if (AllItems.Count == 0) return;
            if (AllItems.Count != 1) return;
            List<BELDANOR.Drawing.Elements.xComponent> Components = AllItems.OfType<BELDANOR.Drawing.Elements.xComponent>().ToList();
            if (Components.Count != 1) return;
            BELDANOR.Drawing.Elements.xComponent Component = Components.OfType<BELDANOR.Drawing.Elements.xComponent>().ToList().FirstOrDefault();
            //
            aComponent Reference = TreeItem as aComponent;
            if (Reference != null)
            {
                List<Guid> ExistingReference = new List<Guid>();
                ExistingReference.Add(Reference.Reference.ComponentUid);
                List<SqlComponent> Results = new List<SqlComponent>();
                // Reads the stored record by the node's ComponentUid; if the read yields no first
                // row, the method ends without writing anything.
                Results = SqlService.SqlComponentDatabaseReadComponents(Database, ExistingReference);
                if (Results.FirstOrDefault() != null)
                {
                    // The RefComponent is rebuilt from the database row rather than taken from the
                    // tree node, so the fields not replaced below keep their stored values.
                    RefComponent Ref = new RefComponent(Results.FirstOrDefault());
                    //
                    Ref.ComponentDatapoints  = new ObservableCollection<RefDatapoint> (Component.ComponentDatapoints.Select(dp => dp.Copy(false)));
					Ref.ComponentWires       = new ObservableCollection<RefWire> (Component.ComponentWires.Select(w => w.Copy(false)));
					Ref.ComponentInterfaces  = new ObservableCollection<RefInterface> (Component.ComponentInterfaces.Select(i => i.Copy()));
					Ref.ComponentPorts       = new ObservableCollection<RefPort> (Component.ComponentPorts.Select(p => p.Copy()));
					Ref.ComponentArticles    = new ObservableCollection<RefArticle> (Component.ComponentArticles.Select(a => a.Copy()));
					Ref.ComponentAdditionalArticles = new ObservableCollection<RefArticle> (Component.ComponentAdditionalArticles.Select(aa => aa.Copy()));
					//
					Results = new List<SqlComponent>();
                    Results.Add(Ref.GetSql());
                    //
                    SqlService.SqlComponentDatabaseReplace(Database, ExistingReference, Results, true);
                    //
                    Reference.Reference.Update(Ref);
                    //
                    Update_Component(Reference);
                }
            }
        }

        // #################################################################################################
        // ###################################   Tree-MarkChange   #########################################
        // #################################################################################################

        private void MarkChangeNone_Click(object sender, RoutedEventArgs e)
        {
            // The empty string stands for no mark; it is written into the type field exactly like
            // the named marks.
            MarkChange_Executed("");
        }

        /// <summary>
        /// Each MarkChange handler passes a fixed literal to MarkChange_Executed, and the literal
        /// is stored as is, so changing one of these strings changes what ends up in the database.
        /// </summary>
        private void MarkChangeApproval_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("Approval");
        }

        private void MarkChangeConflict_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("Conflict");
        }

        private void MarkChangeError_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("Error");
        }

        private void MarkChangeEdit_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("Edit");
        }

        private void MarkChangeNew_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("New");
        }

        private void MarkChangePin_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("Pin");
        }
        
        private void MarkChangeHighPriority_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("High_Priority");
        }

        private void MarkChangeMediumPriority_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("Medium_Priority");
        }

        private void MarkChangeHand_Click(object sender, RoutedEventArgs e)
        {
            MarkChange_Executed("Hand");
        }

        /// <summary>
        /// Stores _Mark in ArticleType for an article node or in DescriptionType for a description
        /// node and saves that node at once; components and structural nodes are left unchanged.
        /// For example, MarkChangeConflict_Click on an article sets ArticleType to Conflict and
        /// calls Save_Articles.
        /// </summary>
        private void MarkChange_Executed(String _Mark)
        {
            var TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                // The new mark replaces the previous ArticleType entirely; earlier marks are not
                // kept or combined.
                Article.Reference.ArticleType = _Mark;
                Save_Articles(TreeItem);
            }
            aDescription Description = TreeItem as aDescription;
            if (Description != null)
            {
                Description.Reference.DescriptionType = _Mark;
                Save_Descriptions(TreeItem);
            }
        }

		// #################################################################################################
		// #################################   Assign-Marked   #############################################
		// #################################################################################################

		// Change - References
		private void Assign_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute handler shared by the Assign commands. It only ever sets CanExecute to
            // true, so the value stays at its default of false when nothing is selected or the
            // selection is not an article, description, component or ILoopBase.
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            if (TreeItem is aArticle || TreeItem is aDescription || TreeItem is aComponent || TreeItem is BELDANOR.Drawing.ILoopBase)
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Replace variant of one-to-one assignment. For an article, it gathers the article, its
        /// linked articles and the articles named inside those links' ArticleLid values into a
        /// parameter list and an additional list, then passes both to Assign_ArticleToComponent and
        /// Assign_ArticleToLoop.
        /// </summary>
        private void Assign_OneToOneReplace_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            // aArticle
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                // Parameter and Additional are the two groups handed to the assign routines;
                // entries appear in the order of the tree children and of the tokens within each
                // ArticleLid.
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                // Article
                Parameter.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                // Article.Children
                foreach (var item in TreeItem.Children)
                {
                    // A linked article goes into Parameter itself. Tokens taken from its
                    // ArticleLid between square brackets also go into Parameter, and tokens
                    // between curly braces go into Additional.
                    aLinkArticle LinkArticle = item as aLinkArticle;
                    if (LinkArticle != null)
                    {
                        RefArticle ReferenceArticle = Assign_Get_Article(LinkArticle.Reference.ArticleUid);
                        if (ReferenceArticle != null)
                        {
                            Parameter.Add(ReferenceArticle);
                            List<String> Sub = new List<String>();
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "[", "]"));
                            foreach (var gitem in Sub)
                            {
                                // Guid.Parse throws a FormatException for a token that is not a
                                // GUID, which ends the whole handler before any assignment runs; a
                                // GUID that resolves to no article is simply skipped.
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Parameter.Add(SubReferenceArticle);
                                }
                            }
                            Sub = new List<String>();
                            // Only one level is expanded: articles found through ArticleLid are
                            // not scanned for further tokens.
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "{", "}"));
                            foreach (var gitem in Sub)
                            {
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Additional.Add(SubReferenceArticle);
                                }
                            }
                        }
                    }
                    // An additional link puts its own article into Additional, but its ArticleLid
                    // tokens are routed by delimiter just as for a linked article. So one
                    // bracketed and one braced GUID give three entries: the link's article and the
                    // braced article in Additional, and the bracketed article in Parameter.
                    aLinkAdditional LinkAdditional = item as aLinkAdditional;
                    if (LinkAdditional != null)
                    {
                        RefArticle ReferenceArticle = Assign_Get_Article(LinkAdditional.Reference.ArticleUid);
                        if (ReferenceArticle != null)
                        {
                            Additional.Add(ReferenceArticle);
                            List<String> Sub = new List<String>();
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "[", "]"));
                            foreach (var gitem in Sub)
                            {
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Parameter.Add(SubReferenceArticle);
                                }
                            }
                            Sub = new List<String>();
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "{", "}"));
                            foreach (var gitem in Sub)
                            {
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Additional.Add(SubReferenceArticle);
                                }
                            }
                        }
                    }
                }
                // Compared with Assign_OneToOneAdd_Executed, this call differs only in the first
                // and last flags, and the loop call passes true, true instead of false, false.
                Assign_ArticleToComponent(Parameter, Additional, true, false, true, true, true, true, true, true, true);
                Assign_ArticleToLoop(Parameter, Additional, true, true);
                return;
            }
            // aDescription
            aDescription Description = TreeItem as aDescription;
            // Descriptions are loaded from the database and passed to
            // Assign_DescriptionToDescription, which takes no flags, so all four one-to-one
            // variants treat a selected description the same way.
            if (Description != null)
            {
                RefDescription ReferenceDescription = Assign_Get_Description(Description.Reference.DescriptionUid);
                if (ReferenceDescription != null)
                {
                    Assign_DescriptionToDescription(ReferenceDescription);
                }
                return;
            }
            // aComponent
            aComponent Component = TreeItem as aComponent;
            // Components pass all seven flags as true; the Add variants differ only by passing
            // false as the first flag.
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, true, true, true, true, true, true, true);
                }
                return;
            }
        }

        /// <summary>
        /// Like Assign_OneToOneReplace_Executed, but every resolved article, including the selected
        /// one, goes into Additional, leaving Parameter empty. ArticleLid values are not expanded,
        /// and no loop assignment is made.
        /// </summary>
        private void Assign_OneToOne_AdditionalReplace_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            // aArticle
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                // Article
                Additional.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                // Article.Children
                foreach (var item in TreeItem.Children)
                {
                    aLinkArticle LinkArticle = item as aLinkArticle;
                    if (LinkArticle != null)
                    {
                        Additional.Add(Assign_Get_Article(LinkArticle.Reference.ArticleUid));
                    }
                    aLinkAdditional LinkAdditional = item as aLinkAdditional;
                    if (LinkAdditional != null)
                    {
                        Additional.Add(Assign_Get_Article(LinkAdditional.Reference.ArticleUid));
                    }
                }
                // Same flags as the one-to-one replace call except the last, which is false here.
                Assign_ArticleToComponent(Parameter, Additional, true, false, true, true, true, true, true, true, false);
                return;
            }
            // aDescription
            aDescription Description = TreeItem as aDescription;
            if (Description != null)
            {
                RefDescription ReferenceDescription = Assign_Get_Description(Description.Reference.DescriptionUid);
                if (ReferenceDescription != null)
                {
                    Assign_DescriptionToDescription(ReferenceDescription);
                }
                return;
            }
            // aComponent
            aComponent Component = TreeItem as aComponent;
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, true, true, true, true, true, true, true);
                }
                return;
            }
        }

        /// <summary>
        /// Add variant of one-to-one assignment: the selected article and its aLinkArticle children
        /// go into Parameter, and aLinkAdditional children go into Additional, without ArticleLid
        /// expansion.
        /// </summary>
        private void Assign_OneToOneAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            // aArticle
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                // Article
                Parameter.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                // Article.Children
                foreach (var item in TreeItem.Children)
                {
                    aLinkArticle LinkArticle = item as aLinkArticle;
                    if (LinkArticle != null)
                    {
                        Parameter.Add(Assign_Get_Article(LinkArticle.Reference.ArticleUid));
                    }
                    aLinkAdditional LinkAdditional = item as aLinkAdditional;
                    if (LinkAdditional != null)
                    {
                        Additional.Add(Assign_Get_Article(LinkAdditional.Reference.ArticleUid));
                    }
                }
                // The first flag is false here, where the replace variant passes true, and the
                // loop assignment also runs with both flags false.
                Assign_ArticleToComponent(Parameter, Additional, false, false, true, true, true, true, true, true, false);
                Assign_ArticleToLoop(Parameter, Additional, false, false);
                return;
            }
            // aDescription
            aDescription Description = TreeItem as aDescription;
            if (Description != null)
            {
                RefDescription ReferenceDescription = Assign_Get_Description(Description.Reference.DescriptionUid);
                if (ReferenceDescription != null)
                {
                    Assign_DescriptionToDescription(ReferenceDescription);
                }
                return;
            }
            // aComponent
            aComponent Component = TreeItem as aComponent;
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, false, true, true, true, true, true, true);
                }
                return;
            }
        }

        /// <summary>
        /// Add counterpart of Assign_OneToOne_AdditionalReplace_Executed: all resolved articles go
        /// into Additional, and the only difference in the article call is the first flag, which is
        /// false here.
        /// </summary>
        private void Assign_OneToOne_AdditionalAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                // Article
                Additional.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                // Article.Children
                foreach (var item in TreeItem.Children)
                {
                    aLinkArticle LinkArticle = item as aLinkArticle;
                    if (LinkArticle != null)
                    {
                        Additional.Add(Assign_Get_Article(LinkArticle.Reference.ArticleUid));
                    }
                    aLinkAdditional LinkAdditional = item as aLinkAdditional;
                    if (LinkAdditional != null)
                    {
                        Additional.Add(Assign_Get_Article(LinkAdditional.Reference.ArticleUid));
                    }
                }
                Assign_ArticleToComponent(Parameter, Additional, false, false, true, true, true, true, true, true, false);
                return;
            }
            // aDescription
            aDescription Description = TreeItem as aDescription;
            if (Description != null)
            {
                RefDescription ReferenceDescription = Assign_Get_Description(Description.Reference.DescriptionUid);
                if (ReferenceDescription != null)
                {
                    Assign_DescriptionToDescription(ReferenceDescription);
                }
                return;
            }
            // aComponent
            aComponent Component = TreeItem as aComponent;
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, false, true, true, true, true, true, true);
                }
                return;
            }
        }

        /// <summary>
        /// Builds Parameter and Additional exactly as Assign_OneToOneReplace_Executed does,
        /// including the one-level ArticleLid expansion, but calls only Assign_ArticleToComponent
        /// with its own flag set. It handles article nodes only, so a selected description or
        /// component does nothing.
        /// </summary>
        private void Assign_ArticleAdditionalReplace_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            // aArticle
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                // Article
                Parameter.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                // Article.Children
                foreach (var item in TreeItem.Children)
                {
                    aLinkArticle LinkArticle = item as aLinkArticle;
                    if (LinkArticle != null)
                    {
                        RefArticle ReferenceArticle = Assign_Get_Article(LinkArticle.Reference.ArticleUid);
                        if (ReferenceArticle != null)
                        {
                            Parameter.Add(ReferenceArticle);
                            List<String> Sub = new List<String>();
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "[", "]"));
                            foreach (var gitem in Sub)
                            {
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Parameter.Add(SubReferenceArticle);
                                }
                            }
                            Sub = new List<String>();
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "{", "}"));
                            foreach (var gitem in Sub)
                            {
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Additional.Add(SubReferenceArticle);
                                }
                            }
                        }
                    }
                    aLinkAdditional LinkAdditional = item as aLinkAdditional;
                    if (LinkAdditional != null)
                    {
                        RefArticle ReferenceArticle = Assign_Get_Article(LinkAdditional.Reference.ArticleUid);
                        if (ReferenceArticle != null)
                        {
                            Additional.Add(ReferenceArticle);
                            List<String> Sub = new List<String>();
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "[", "]"));
                            foreach (var gitem in Sub)
                            {
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Parameter.Add(SubReferenceArticle);
                                }
                            }
                            Sub = new List<String>();
                            Sub.AddRange(ExtractFromString(ReferenceArticle.ArticleLid, "{", "}"));
                            foreach (var gitem in Sub)
                            {
                                RefArticle SubReferenceArticle = Assign_Get_Article(Guid.Parse(gitem));
                                if (SubReferenceArticle != null)
                                {
                                    Additional.Add(SubReferenceArticle);
                                }
                            }
                        }
                    }
                }
                // Of the first two flags, only the second is set here, and the last five flags are
                // false, unlike every one-to-one call, which sets the fifth to eighth.
                Assign_ArticleToComponent(Parameter, Additional, false, true, true, true, false, false, false, false, false);
                return;
            }
        }

        // Only References

        private void Assign_Article_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Assigns only the selected article, without its children, or the selected component;
            // any other selection is ignored.
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                Parameter.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                // The single-purpose handlers set one flag per call: this one sets the third
                // article flag and the second component flag, Assign_Additional_Executed the
                // fourth and third, Assign_Datapoint_Executed the fifth and fourth, and
                // Assign_Wire_Executed the sixth and fifth.
                Assign_ArticleToComponent(Parameter, Additional, false, false, true, false, false, false, false, false, false);
                // Only this handler and the one-to-one Replace and Add variants also call
                // Assign_ArticleToLoop.
                Assign_ArticleToLoop(Parameter, Additional, false, false);
                return;
            }
            aComponent Component = TreeItem as aComponent;
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, false, true, false, false, false, false, false);
                }
                return;
            }
        }

        /// <summary>
        /// The selected article is placed in Additional instead of Parameter, which is passed empty
        /// to Assign_ArticleToComponent, and no loop assignment follows.
        /// </summary>
        private void Assign_Additional_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                Additional.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                Assign_ArticleToComponent(Parameter, Additional, false, false, false, true, false, false, false, false, false);
                return;
            }
            aComponent Component = TreeItem as aComponent;
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, false, false, true, false, false, false, false);
                }
                return;
            }
        }

        /// <summary>
        /// The selected article goes into Parameter as in Assign_Article_Executed, but no loop
        /// assignment follows.
        /// </summary>
        private void Assign_Datapoint_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                Parameter.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                Assign_ArticleToComponent(Parameter, Additional, false, false, false, false, true, false, false, false, false);
                return;
            }
            aComponent Component = TreeItem as aComponent;
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, false, false, false, true, false, false, false);
                }
                return;
            }
        }

        /// <summary>
        /// Same shape as Assign_Datapoint_Executed, with the flag one position later set in both
        /// the article call and the component call.
        /// </summary>
        private void Assign_Wire_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            aItem TreeItem = Tree.SelectedItem as aItem;
            if (TreeItem == null) return;
            //
            aArticle Article = TreeItem as aArticle;
            if (Article != null)
            {
                List<RefArticle> Parameter = new List<RefArticle>();
                List<RefArticle> Additional = new List<RefArticle>();
                Parameter.Add(Assign_Get_Article(Article.Reference.ArticleUid));
                Assign_ArticleToComponent(Parameter, Additional, false, false, false, false, false, true, false, false, false);
                return;
            }
            aComponent Component = TreeItem as aComponent;
            if (Component != null)
            {
                RefComponent ReferenceComponent = Assign_Get_Component(Component.Reference.ComponentUid);
                if (ReferenceComponent != null)
                {
                    Assign_ComponentToComponent(ReferenceComponent, false, false, false, false, true, false, false);
                }
                return;
            }
        }
	}
}
