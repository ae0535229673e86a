/*
 * Copies data from library references onto the elements selected in the designer, and walks the
 * article tree to collect SQL records. The Assign_ methods read the designer's current selection
 * and keep only one element type. They open a new TrashService index and then write to each match.
 * Scalar values go through ElementSetProperty by property name; a collection is first snapshotted
 * as clones into the trash and then refilled with copies. The Get_ methods recurse through aItem
 * children, call a per-type setup method on each matching node, and turn its Reference into a SQL
 * record. The Get_*Uids helpers convert those records' Uid strings into Guids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BELDANOR.Drawing;
using BELDANOR.Drawing.Elements;
using BELDANOR.References;
using BELDANOR.Sql;
using Syncfusion.SfSkinManager;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using BELDANOR.DragDrop;
using Syncfusion.RichTextBoxAdv;

namespace BELDANOR.Article
{
    /// <summary>
    /// Logik für ArticleDatabase
    /// </summary>
    public partial class ArticleDatabase : Page, IDropTarget
    {
		/// <summary>
		/// Database name handed to SqlService.SqlDescriptionDatabaseRead in Assign_Get_Description.
		/// It is not assigned in this part of the class, so it must be set before that method is
		/// used.
		/// </summary>
		public string Database;

        /// <summary>
        /// Pushes one source RefComponent onto every xComponent in the designer selection. Each
        /// flag selects an independent group, and any combination can be given in one call.
        /// assign_Clear copies the scalar fields. Each collection flag replaces the target's
        /// collection with copies of the source's. Exceptions are swallowed, so a failure partway
        /// leaves earlier components already changed and gives the caller no signal.
        /// </summary>
        private void Assign_ComponentToComponent(RefComponent component, bool assign_Clear, bool assign_Article, bool assign_Additional, bool assign_Datapoint, bool assign_Wire, bool assign_Interface, bool assign_Port)
        {
            try
            {
                // Selected items that are not IElement become null through the as cast. They stay
                // in the list and count toward the emptiness check, but OfType drops them later. A
                // selection made only of such items therefore passes the check below and still
                // changes nothing.
                List<IElement>
                ElementsList = G_CacheWindows.G.WindowDesigner.SelectionService.CurrentSelection.Select(item => item as IElement).ToList();

                // An empty selection returns before any undo index is opened, so no empty undo
                // step is created.
                if (ElementsList.Count == 0) return;

                // The count only decides whether to continue; the list of components is built
                // again below. With no xComponent selected, no undo index is opened and no refresh
                // runs.
                int count = ElementsList.AsParallel().OfType<xComponent>().ToList().Count;
                if (count > 0)
                {
                    // Called once before the loop, so every trash entry added below, for all
                    // selected components, shares one index.
                    G_CacheWindows.G.WindowDesigner.TrashService.NewIndex();

                    List<xComponent> components = new List<xComponent>();
                    // PLINQ without AsOrdered does not promise to keep the selection order, so
                    // components may be processed in any order. Nothing below depends on that
                    // order.
                    components = ElementsList.AsParallel().OfType<xComponent>().ToList();

                    for (int i = 0; i < components.Count; i++)
                    {
                        // Each ElementSetProperty call names its target property as a string,
                        // which must match the element's property name exactly. A renamed property
                        // would not be caught at compile time.
                        if (assign_Clear)
                        {
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentUnique",    component.ComponentUnique);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentKey",       component.ComponentKey);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentCounter",   component.ComponentCounter);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentType",      component.ComponentType);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentFunction",  component.ComponentFunction);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentInstallation",  component.ComponentInstallation);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentTechnical", component.ComponentTechnical);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentLevel",     component.ComponentLevel);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentRoom",      component.ComponentRoom);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentSegment",   component.ComponentSegment);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentEngraved",  component.ComponentEngraved);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentSymbol", component.ComponentSymbol);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentMark", component.ComponentMark);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentTemplate",  component.ComponentTemplate);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentMacro",     component.ComponentMacro);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentFaktor",    component.ComponentFaktor);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentGroupKey",  component.ComponentGroupKey);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentGroupName", component.ComponentGroupName);
							// Medium, CPU, system, installation, trade and type keys are copied
							// together with their descriptions, so each key/description pair on
							// the target stays consistent with the source.
							G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentMediumKey", component.ComponentMediumKey);
							G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentMediumName", component.ComponentMediumName);

							
							G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "CpuKey", component.CpuKey);
							G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "CpuDescription", component.CpuDescription);
							
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "SystemName",  component.SystemName);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "SystemDescription", component.SystemDescription);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "SystemKey", component.SystemKey);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "SystemMacro", component.SystemMacro);

							G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "InstallationKey", component.InstallationKey);
							G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "InstallationDescription", component.InstallationDescription);
							
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "TradeKey",         component.TradeKey);
							G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "TradeDescription", component.TradeDescription);
                            
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "TypeKey", component.TypeKey);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "TypeDescription", component.TypeDescription);
                           
                            // The five Fx values, the bus settings and the module settings are
                            // copied one to one from the source component.
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentFx1",        component.ComponentFx1);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentFx2",       component.ComponentFx2);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentFx3",       component.ComponentFx3);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentFx4", component.ComponentFx4);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentFx5", component.ComponentFx5);

                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentBusDevice", component.ComponentBusDevice);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentBusAddress", component.ComponentBusAddress);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentBusPower", component.ComponentBusPower);

                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentModul", component.ComponentModul);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentModulCpu", component.ComponentModulCpu);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentModulPower", component.ComponentModulPower);

                            // BIM identifiers are set to empty strings instead of copied, so no
                            // target ends up with the source component's BIM uid or reference.
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentBimUid",        "");
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(components[i], "ComponentBimRef",   "");
                        }

                        // The old datapoints are cloned into a separate collection before Clear,
                        // so the snapshot handed to the trash survives the clearing. The existing
                        // collection instance is emptied and refilled rather than replaced, so
                        // anything observing that ObservableCollection receives change
                        // notifications.
                        if (assign_Datapoint)
                        {
                            ObservableCollection<RefDatapoint> oldCol = new ObservableCollection<RefDatapoint>(
                                (components[i].ComponentDatapoints.Select(datapoint => datapoint.Clone()).ToList()));
                            // The snapshot is registered under the element's Uid and the property
                            // name "ComponentDatapoints", with the collection type passed
                            // explicitly.
                            G_CacheWindows.G.WindowDesigner.TrashService.Add(components[i].Uid, this.GetType(), TashFunction.Property, "ComponentDatapoints", oldCol, typeof(ObservableCollection<RefDatapoint>));
                            components[i].ComponentDatapoints.Clear();
                            // Datapoints and wires are copied with Copy(false), while interfaces,
                            // articles, additional articles and ports use Copy(). Each target gets
                            // its own instances, not the source's objects.
                            foreach (var item in component.ComponentDatapoints.Select(x => x.Copy(false)))
                            {
                                components[i].ComponentDatapoints.Add(item);
                            }
                        }

                        // Wires follow the same snapshot, clear and refill sequence as datapoints,
                        // under the property name "ComponentWires".
                        if (assign_Wire)
                        {
                            ObservableCollection<RefWire> oldCol = new ObservableCollection<RefWire>(
                                (components[i].ComponentWires.Select(wire => wire.Clone()).ToList()));
                            G_CacheWindows.G.WindowDesigner.TrashService.Add(components[i].Uid, this.GetType(), TashFunction.Property, "ComponentWires", oldCol, typeof(ObservableCollection<RefWire>));
                            components[i].ComponentWires.Clear();
                            foreach (var item in component.ComponentWires.Select(x => x.Copy(false)))
                            {
                                components[i].ComponentWires.Add(item);
                            }
                        }

                        // Interfaces follow the same snapshot, clear and refill sequence, recorded
                        // as "ComponentInterfaces".
                        if (assign_Interface)
                        {
                            ObservableCollection<RefInterface> oldCol = new ObservableCollection<RefInterface>(
                                (components[i].ComponentInterfaces.Select(interfaceObj => interfaceObj.Clone()).ToList()));
                            G_CacheWindows.G.WindowDesigner.TrashService.Add(components[i].Uid, this.GetType(), TashFunction.Property, "ComponentInterfaces", oldCol, typeof(ObservableCollection<RefInterface>));
                            components[i].ComponentInterfaces.Clear();
                            foreach (var item in component.ComponentInterfaces.Select(x => x.Copy()))
                            {
                                components[i].ComponentInterfaces.Add(item);
                            }
                        }

                        // Articles follow the same sequence, recorded as "ComponentArticles". An
                        // empty source list leaves the target with no articles.
                        if (assign_Article)
                        {
                            ObservableCollection<RefArticle> oldCol = new ObservableCollection<RefArticle>(
                                (components[i].ComponentArticles.Select(article => article.Clone()).ToList()));
                            G_CacheWindows.G.WindowDesigner.TrashService.Add(components[i].Uid, this.GetType(), TashFunction.Property, "ComponentArticles", oldCol, typeof(ObservableCollection<RefArticle>));
                            components[i].ComponentArticles.Clear();
                            foreach (var item in component.ComponentArticles.Select(x => x.Copy()))
                            {
                                components[i].ComponentArticles.Add(item);
                            }
                        }

                        // Additional articles are stored in their own collection, separate from
                        // ComponentArticles. The copies are materialized with ToList before the
                        // target is filled.
                        if (assign_Additional)
                        {
                            ObservableCollection<RefArticle> oldCol = new ObservableCollection<RefArticle>(
                                (components[i].ComponentAdditionalArticles.Select(article => article.Clone()).ToList()));
                            G_CacheWindows.G.WindowDesigner.TrashService.Add(components[i].Uid, this.GetType(), TashFunction.Property, "ComponentAdditionalArticles", oldCol, typeof(ObservableCollection<RefArticle>));
                            components[i].ComponentAdditionalArticles.Clear();
                            foreach (var item in (component.ComponentAdditionalArticles.Select(x => x.Copy()).ToList()))
                            {
                                components[i].ComponentAdditionalArticles.Add(item);
                            }
                        }


                        // Ports follow the same sequence, recorded under "ComponentPorts".
                        if (assign_Port)
                        {
                            ObservableCollection<RefPort> oldCol = new ObservableCollection<RefPort>(
                                (components[i].ComponentPorts.Select(article => article.Clone()).ToList()));
                            G_CacheWindows.G.WindowDesigner.TrashService.Add(components[i].Uid, this.GetType(), TashFunction.Property, "ComponentPorts", oldCol, typeof(ObservableCollection<RefPort>));
                            components[i].ComponentPorts.Clear();
                            foreach (var item in component.ComponentPorts.Select(x => x.Copy()))
                            {
                                components[i].ComponentPorts.Add(item);
                            }
                        }
                    }

                    // The info and dock views are refreshed once, after all components are
                    // written, rather than once per component.
                    G_CacheWindows.G.WindowDesigner.Info_Update();
                    G_CacheWindows.G.WindowDesigner.Dock_Update();
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Loads a single description record by its Uid from Database and wraps the first hit in a
        /// RefDescription. It returns null when nothing matches or when the read throws.
        /// </summary>
        private RefDescription Assign_Get_Description(Guid Uid)
        {
            try
            {
                List<Guid> Guids = new List<Guid>();
                Guids.Add(Uid);

                List<SqlDescription> descriptions = new List<SqlDescription>();
                // The empty list created above is replaced at once by the service result.
                descriptions = SqlService.SqlDescriptionDatabaseRead(Database, Guids);

                // If the service returned a null list, FirstOrDefault would throw
                // ArgumentNullException; the catch below also turns that case into a null result.
                if (descriptions.FirstOrDefault() is not null)
                {
                    return new RefDescription(descriptions.FirstOrDefault());
                }
            }
            catch (Exception) { }
            return null;
        }
        /// <summary>
        /// Writes the name, content and sort value of one RefDescription to every xDescription in
        /// the designer selection, under a single new undo index. No info or dock refresh is called
        /// here. A null description throws at the first property write, after NewIndex has run, and
        /// the exception is swallowed.
        /// </summary>
        private void Assign_DescriptionToDescription(RefDescription description)
        {
            try
            {
                List<IElement> ElementsList = G_CacheWindows.G.WindowDesigner.SelectionService.CurrentSelection.Select(item => item as IElement).ToList();

                if (ElementsList.Count == 0) return;

                // As with components, a selection that has no xDescription returns without opening
                // an undo index.
                int count = ElementsList.AsParallel().OfType<xDescription>().ToList().Count;
                if (count > 0)
                {
                    G_CacheWindows.G.WindowDesigner.TrashService.NewIndex();

                    List<xDescription> descriptions = new List<xDescription>();
                    descriptions = ElementsList.AsParallel().OfType<xDescription>().ToList();

                    for (int i = 0; i < descriptions.Count; i++)
                    {
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(descriptions[i], "DescriptionName", description.DescriptionName);
							G_CacheWindows.G.WindowDesigner.ElementSetProperty(descriptions[i], "DescriptionContent", description.DescriptionContent);
                            G_CacheWindows.G.WindowDesigner.ElementSetProperty(descriptions[i], "DescriptionSort",        description.DescriptionSort);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Adds a product built from each article to every selected ILoopBase. It optionally
        /// empties LoopProducts first, and optionally applies the overrides stored on both articles
        /// and additionals. Additionals are never added as products; only their overrides are read.
        /// </summary>
        private void Assign_ArticleToLoop(List<RefArticle> articles, List<RefArticle> additionals, bool assign_Clear, bool assign_Override)
        {
            try
            {
                List<IElement>
                ElementsList = G_CacheWindows.G.WindowDesigner.SelectionService.CurrentSelection.Select(item => item as IElement).ToList();

                if (ElementsList.Count == 0) return;

                int count = ElementsList.AsParallel().OfType<ILoopBase>().ToList().Count;
                if (count > 0)
                {
                    G_CacheWindows.G.WindowDesigner.TrashService.NewIndex();

                    List<ILoopBase> loops = new List<ILoopBase>();
                    loops = ElementsList.AsParallel().OfType<ILoopBase>().ToList();

                    for (int i = 0; i < loops.Count; i++)
                    {
                        // The snapshot is taken for every loop, whether or not assign_Clear is
                        // set, so appending alone is also recorded in the trash. Only LoopProducts
                        // is snapshotted here; loop properties changed by overrides below are not
                        // part of this entry.
                        ObservableCollection<RefProduct> oldCol = new ObservableCollection<RefProduct>(
                               (loops[i].LoopProducts.Select(article => article.Clone()).ToList()));
                        G_CacheWindows.G.WindowDesigner.TrashService.Add(loops[i].Uid, this.GetType(), TashFunction.Property, "LoopProducts", oldCol, typeof(ObservableCollection<RefProduct>));

                        // Without assign_Clear the new products are appended, so calling this
                        // twice with the same articles adds each product twice.
                        if (assign_Clear)
                        {
                            loops[i].LoopProducts.Clear();
                        }

                        foreach (var article in articles)
                        {
                            RefArticle clone = article.Clone();   // <-- Clone erstellen
                            // The product therefore carries an empty ArticleType, while the
                            // article in the caller's list keeps its own value.
                            clone.ArticleType = "";                   // <-- danach variieren

                            loops[i].LoopProducts.Add(new RefProduct(clone));
                        }

                        // Overrides are applied in a fixed order: all article rows first, then all
                        // additional rows, and slots 01 to 20 within each row. A later write to
                        // the same property wins. For example, if an article sets LoopLabel to "A"
                        // in slot 03 and an additional sets LoopLabel to "B" in slot 01, the loop
                        // ends with "B".
                        if (assign_Override)
                        {
                            // ----------- Overrides artikelweise anwenden -----------

                            foreach (var article in articles)
                            {
                                foreach (var ov in article.ArticleOverrides)
                                {
                                    // Each of the twenty target/value slots is handled separately.
                                    // A slot with a blank target is skipped inside ApplyOverride.
                                    ApplyOverride(loops[i], ov.OverrideTarget01, ov.OverrideValue01);
                                    ApplyOverride(loops[i], ov.OverrideTarget02, ov.OverrideValue02);
                                    ApplyOverride(loops[i], ov.OverrideTarget03, ov.OverrideValue03);
                                    ApplyOverride(loops[i], ov.OverrideTarget04, ov.OverrideValue04);
                                    ApplyOverride(loops[i], ov.OverrideTarget05, ov.OverrideValue05);
                                    ApplyOverride(loops[i], ov.OverrideTarget06, ov.OverrideValue06);
                                    ApplyOverride(loops[i], ov.OverrideTarget07, ov.OverrideValue07);
                                    ApplyOverride(loops[i], ov.OverrideTarget08, ov.OverrideValue08);
                                    ApplyOverride(loops[i], ov.OverrideTarget09, ov.OverrideValue09);
                                    ApplyOverride(loops[i], ov.OverrideTarget10, ov.OverrideValue10);
                                    ApplyOverride(loops[i], ov.OverrideTarget11, ov.OverrideValue11);
                                    ApplyOverride(loops[i], ov.OverrideTarget12, ov.OverrideValue12);
                                    ApplyOverride(loops[i], ov.OverrideTarget13, ov.OverrideValue13);
                                    ApplyOverride(loops[i], ov.OverrideTarget14, ov.OverrideValue14);
                                    ApplyOverride(loops[i], ov.OverrideTarget15, ov.OverrideValue15);
                                    ApplyOverride(loops[i], ov.OverrideTarget16, ov.OverrideValue16);
                                    ApplyOverride(loops[i], ov.OverrideTarget17, ov.OverrideValue17);
                                    ApplyOverride(loops[i], ov.OverrideTarget18, ov.OverrideValue18);
                                    ApplyOverride(loops[i], ov.OverrideTarget19, ov.OverrideValue19);
                                    ApplyOverride(loops[i], ov.OverrideTarget20, ov.OverrideValue20);
                                }
                            }

                            // Overrides from additionals run after those from articles, so they
                            // take precedence on the same target.
                            foreach (var article in additionals)
                            {
                                foreach (var ov in article.ArticleOverrides)
                                {
                                    ApplyOverride(loops[i], ov.OverrideTarget01, ov.OverrideValue01);
                                    ApplyOverride(loops[i], ov.OverrideTarget02, ov.OverrideValue02);
                                    ApplyOverride(loops[i], ov.OverrideTarget03, ov.OverrideValue03);
                                    ApplyOverride(loops[i], ov.OverrideTarget04, ov.OverrideValue04);
                                    ApplyOverride(loops[i], ov.OverrideTarget05, ov.OverrideValue05);
                                    ApplyOverride(loops[i], ov.OverrideTarget06, ov.OverrideValue06);
                                    ApplyOverride(loops[i], ov.OverrideTarget07, ov.OverrideValue07);
                                    ApplyOverride(loops[i], ov.OverrideTarget08, ov.OverrideValue08);
                                    ApplyOverride(loops[i], ov.OverrideTarget09, ov.OverrideValue09);
                                    ApplyOverride(loops[i], ov.OverrideTarget10, ov.OverrideValue10);
                                    ApplyOverride(loops[i], ov.OverrideTarget11, ov.OverrideValue11);
                                    ApplyOverride(loops[i], ov.OverrideTarget12, ov.OverrideValue12);
                                    ApplyOverride(loops[i], ov.OverrideTarget13, ov.OverrideValue13);
                                    ApplyOverride(loops[i], ov.OverrideTarget14, ov.OverrideValue14);
                                    ApplyOverride(loops[i], ov.OverrideTarget15, ov.OverrideValue15);
                                    ApplyOverride(loops[i], ov.OverrideTarget16, ov.OverrideValue16);
                                    ApplyOverride(loops[i], ov.OverrideTarget17, ov.OverrideValue17);
                                    ApplyOverride(loops[i], ov.OverrideTarget18, ov.OverrideValue18);
                                    ApplyOverride(loops[i], ov.OverrideTarget19, ov.OverrideValue19);
                                    ApplyOverride(loops[i], ov.OverrideTarget20, ov.OverrideValue20);
                                }
                            }
                        }
                    }

                    // Loop references are refreshed once, after all selected loops are updated.
                    G_CacheWindows.G.WindowDesigner.Loops_References(true);
                }
            }catch (Exception) { }

            // Maps an override target name to one of nine loop properties. The match is an exact,
            // case-sensitive switch, and unknown names are ignored without error. The value is
            // assigned as given, so a named target with an empty or null value clears that
            // property.
            void ApplyOverride(ILoopBase loop, string target, string value)
            {
                if (string.IsNullOrWhiteSpace(target)) return;

                switch (target)
                {
                    case "LoopKey": loop.LoopKey = value; break;
                    case "LoopLabel": loop.LoopLabel = value; break;
                    case "LoopType": loop.LoopType = value; break;
                    case "LoopFunction": loop.LoopFunction = value; break;
                    case "LoopInstallation": loop.LoopInstallation = value; break;
                    case "LoopTechnical": loop.LoopTechnical = value; break;
                    case "LoopEngraved": loop.LoopEngraved = value; break;
                    case "LoopSymbol": loop.LoopSymbol = value; break;
                    case "LoopMark": loop.LoopMark = value; break;
                }
            }
        }
        /// <summary>
        /// Copies the alpha, red, green and blue channels of a WPF brush colour into a
        /// System.Drawing.Color. For example, a brush of #80FF0000 gives A=128, R=255, G=0, B=0. A
        /// null brush throws NullReferenceException.
        /// </summary>
        public System.Drawing.Color ConvertBrushToDrawingColor(SolidColorBrush brush)
        {
            var color = brush.Color;
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
        /// <summary>
        /// Depth-first walk that appends one SQL record for each aArticle found below itemToSearch
        /// to the caller's list. An aArticle is treated as a leaf: its children are read only to
        /// build links and are not searched for further articles.
        /// </summary>
        private void Get_Articles(aItem itemToSearch, List<SqlComponent> articles)
        {
            if (itemToSearch is BELDANOR.Article.Items.aArticle)
            {
                // Setup runs on the article's reference before its link string and SQL record are
                // built.
                ArticleSetManufacturerAndGroup(itemToSearch as BELDANOR.Article.Items.aArticle);
                (itemToSearch as BELDANOR.Article.Items.aArticle).Reference.ArticleLid = "";
                foreach (var child in (itemToSearch as BELDANOR.Article.Items.aArticle).Children)
                {
                    if (child is BELDANOR.Article.Items.aLinkArticle)
                    {
                        // Link children whose Reference is null add nothing to the link string.
                        if ((child as BELDANOR.Article.Items.aLinkArticle).Reference != null)
                        {
                            (itemToSearch as BELDANOR.Article.Items.aArticle).Reference.ArticleLid = (itemToSearch as BELDANOR.Article.Items.aArticle).Reference.ArticleLid + "[" + (child as BELDANOR.Article.Items.aLinkArticle).Reference.ArticleUid.ToString() + "]";
                        }
                    }

                    // Additional links use braces, while article links use square brackets; that
                    // is how the two kinds stay distinct in the same string.
                    if (child is BELDANOR.Article.Items.aLinkAdditional)
                    {
                        if ((child as BELDANOR.Article.Items.aLinkAdditional).Reference != null)
                        {
                            (itemToSearch as BELDANOR.Article.Items.aArticle).Reference.ArticleLid = (itemToSearch as BELDANOR.Article.Items.aArticle).Reference.ArticleLid + "{" + (child as BELDANOR.Article.Items.aLinkAdditional).Reference.ArticleUid.ToString() + "}";
                        }
                    }
                }
                // GetSql is called only after ArticleLid has been rebuilt, so the record is made
                // from the updated reference.
                articles.Add((itemToSearch as BELDANOR.Article.Items.aArticle).Reference.GetSql());
            }
            else
            {
                // Any other node is treated only as a container and searched recursively.
                foreach (var child  in itemToSearch.Children)
                {
                    Get_Articles(child, articles);
                }
            }
        }
        /// <summary>
        /// Converts each record's Uid string into a Guid, keeping list order and any duplicates.
        /// The Guid constructor throws FormatException on a malformed string and
        /// ArgumentNullException on null. Nothing here catches those, so they reach the caller.
        /// </summary>
        private List<Guid> Get_ArticleUids(List<SqlComponent> articles)
        {
            List<Guid> Asd = new List<Guid>();
            foreach(SqlComponent a in articles)
            {
                Asd.Add(new Guid(a.Uid));
            }
            return Asd;
        }

        /// <summary>
        /// Returns a new list for each call and concatenates the results of the children, instead
        /// of filling a list passed in. An aDescription node is a leaf: its children are not
        /// searched.
        /// </summary>
        private List<SqlDescription> Get_Descriptions(aItem item)
        {
            List<SqlDescription> descriptions = new List<SqlDescription>();
            if (item is BELDANOR.Article.Items.aDescription)
            {
                // DescriptionSetBook runs before GetSql, so the record is made from the reference
                // after that setup.
                DescriptionSetBook(item as BELDANOR.Article.Items.aDescription);

                descriptions.Add((item as BELDANOR.Article.Items.aDescription).Reference.GetSql());
            }
            else
            {
                foreach (var child in item.Children)
                {
                    descriptions.AddRange(Get_Descriptions(child));
                }
            }
            return descriptions;
        }
        /// <summary>
        /// Same Uid-to-Guid conversion as Get_ArticleUids, here for description records. It has the
        /// same ordering, duplicates and exception behaviour.
        /// </summary>
        private List<Guid> Get_DescriptionUids(List<SqlDescription> descriptions)
        {
            List<Guid> Asd = new List<Guid>();
            foreach (SqlDescription a in descriptions)
            {
                Asd.Add(new Guid(a.Uid));
            }
            return Asd;
        }
        /// <summary>
        /// Same depth-first pattern as Get_Articles, here for aComponent nodes. ComponentSetType
        /// runs on each component before its SQL record is appended, and aComponent nodes are not
        /// searched further.
        /// </summary>
        private void Get_Components(aItem itemToSearch, List<SqlComponent> components)
        {
            if (itemToSearch is BELDANOR.Article.Items.aComponent)
            {
                ComponentSetType(itemToSearch as BELDANOR.Article.Items.aComponent);
                components.Add((itemToSearch as BELDANOR.Article.Items.aComponent).Reference.GetSql());
            }
            else
            {
                foreach (var child in itemToSearch.Children)
                {
                    Get_Components(child, components);
                }
            }
        }
        /// <summary>
        /// Same Uid-to-Guid conversion for component records. A malformed Uid throws to the caller.
        /// </summary>
        private List<Guid> Get_ComponentUids(List<SqlComponent> components)
        {
            List<Guid> Asd = new List<Guid>();
            foreach (SqlComponent c in components)
            {
                Asd.Add(new Guid(c.Uid));
            }
            return Asd;
        }

        /// <summary>
        /// Checks if a string is a valide guid.
        /// </summary>
        public static bool IsGuid(string input)
        {
            // Guid.TryParse accepts the standard text forms, such as hyphenated, plain digits, or
            // wrapped in braces or parentheses. A null or empty input returns false instead of
            // throwing.
            return Guid.TryParse(input, out _);
        }
    }
}
