/*
 * Copies parts of a database article, or of a database component, onto the component shapes
 * currently selected in the designer window. The two command handlers read the item selected in
 * the tree. For an article item they load the article through Assign_Get_Article and pass it to
 * Assign_ArticleToComponent with a single section flag set. For a component item they load it
 * through Assign_Get_Component and hand it to Assign_ComponentToComponent. Before any section of a
 * target is changed, a cloned snapshot of that collection is recorded in the designer's
 * TrashService, under one index opened per call. Lookups and assignment swallow every exception,
 * so a failure ends the step quietly.
 */
using System;
using System.Linq;

namespace BELDANOR.Article;

public partial class ArticleDatabase : System.Windows.Controls.Page, BELDANOR.DragDrop.IDropTarget, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
{
    /// <summary>
    /// Command handler that pushes only the interfaces of the tree's selected entry onto the
    /// selected designer components. It does nothing when the tree selection is not an aItem.
    /// </summary>
    private void Assign_Interface_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
        aItem selectedItem = Tree.SelectedItem as aItem;
        if (selectedItem == null)
        {
            return;
        }

        // The entry is tested as an article first and then as a component. An item that is neither
        // falls through both branches with no effect.
        BELDANOR.Article.Items.aArticle aArticle = selectedItem as BELDANOR.Article.Items.aArticle;
        System.Collections.Generic.List<BELDANOR.References.RefArticle> articles;
        System.Collections.Generic.List<BELDANOR.References.RefArticle> additionals;
        BELDANOR.Article.Items.aComponent aComponent;
        if (aArticle != null)
        {
            articles = new System.Collections.Generic.List<BELDANOR.References.RefArticle>();
            additionals = new System.Collections.Generic.List<BELDANOR.References.RefArticle>();
            articles.Add(Assign_Get_Article(aArticle.Reference.ArticleUid));
            // A fresh one-article list and an empty additionals list are passed, and only the
            // interface flag is set. Both clear flags are false, so the article's interfaces are
            // appended after the ones each component already has, and existing interfaces are not
            // removed.
            Assign_ArticleToComponent(articles, additionals, assign_ClearAll: false, assign_ClearArticle: false, assign_Article: false, assign_Additional: false, assign_Datapoint: false, assign_Wire: false, assign_Interface: true, assign_Port: false, assign_Override: false);
            return;
        }

        // Reached only when the selection was not an article.
        aComponent = selectedItem as BELDANOR.Article.Items.aComponent;
        if (aComponent != null)
        {
            // A failed or empty database lookup returns null, and then nothing is assigned.
            BELDANOR.References.RefComponent component = Assign_Get_Component(aComponent.Reference.ComponentUid);
            if (component != null)
            {
                // The flag pattern differs from the port handler's only here: the sixth flag is
                // set instead of the seventh.
                Assign_ComponentToComponent(component, false, false, false, false, false, true, false);
            }
        }
    }

    /// <summary>
    /// Twin of the interface handler with the port flag in place of the interface flag. It appends
    /// ports from an article, or forwards a component with only the seventh flag set.
    /// </summary>
    private void Assign_Port_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
        aItem selectedItem = Tree.SelectedItem as aItem;
        if (selectedItem == null)
        {
            return;
        }

        BELDANOR.Article.Items.aArticle aArticle = selectedItem as BELDANOR.Article.Items.aArticle;
        System.Collections.Generic.List<BELDANOR.References.RefArticle> articles;
        System.Collections.Generic.List<BELDANOR.References.RefArticle> additionals;
        BELDANOR.Article.Items.aComponent aComponent;
        if (aArticle != null)
        {
            articles = new System.Collections.Generic.List<BELDANOR.References.RefArticle>();
            additionals = new System.Collections.Generic.List<BELDANOR.References.RefArticle>();
            articles.Add(Assign_Get_Article(aArticle.Reference.ArticleUid));
            // As in the interface handler, nothing is cleared, so the ports are added alongside
            // the existing ones on every selected component.
            Assign_ArticleToComponent(articles, additionals, assign_ClearAll: false, assign_ClearArticle: false, assign_Article: false, assign_Additional: false, assign_Datapoint: false, assign_Wire: false, assign_Interface: false, assign_Port: true, assign_Override: false);
            return;
        }

        aComponent = selectedItem as BELDANOR.Article.Items.aComponent;
        if (aComponent != null)
        {
            BELDANOR.References.RefComponent component = Assign_Get_Component(aComponent.Reference.ComponentUid);
            if (component != null)
            {
                // Only the last of the seven flags is true, which matches the port request in the
                // article branch above.
                Assign_ComponentToComponent(component, false, false, false, false, false, false, true);
            }
        }
    }

    /// <summary>
    /// Loads a single article by its Uid from the page's Database and wraps the first returned row
    /// in a RefArticle. It returns null when no row comes back or when the read throws.
    /// </summary>
    public BELDANOR.References.RefArticle Assign_Get_Article(Guid Uid)
    {
        try
        {
            // The SQL read takes a list of Uids, so the single id is wrapped in a one-element
            // list.
            System.Collections.Generic.List<Guid> uids = new System.Collections.Generic.List<Guid>();
            uids.Add(Uid);
            System.Collections.Generic.List<BELDANOR.Sql.SqlComponent> rows = new System.Collections.Generic.List<BELDANOR.Sql.SqlComponent>();
            rows = BELDANOR.Sql.SqlService.SqlArticleDatabaseReadArticles(Database, uids);
            // Any further rows beyond the first are ignored.
            if (rows.FirstOrDefault() != null)
            {
                return new BELDANOR.References.RefArticle(rows.FirstOrDefault());
            }
        }
        catch (System.Exception)
        {
        }

        // Reached on an empty result and on any exception, because the catch block is empty.
        return null;
    }

    /// <summary>
    /// Applies the chosen sections of the source articles and additionals to every xComponent in
    /// the designer selection. Each flagged section is snapshotted first, then cleared if
    /// requested, and then filled with copies of the items from articles followed by additionals.
    /// The overrides section writes scalar properties instead of filling a collection. All work
    /// runs inside one try, so an exception stops processing of the remaining components and
    /// sections.
    /// </summary>
    private void Assign_ArticleToComponent(System.Collections.Generic.List<BELDANOR.References.RefArticle> articles, System.Collections.Generic.List<BELDANOR.References.RefArticle> additionals, bool assign_ClearAll, bool assign_ClearArticle, bool assign_Article, bool assign_Additional, bool assign_Datapoint, bool assign_Wire, bool assign_Interface, bool assign_Port, bool assign_Override)
    {
        try
        {
            // Selection entries that are not IElement become null here. They are dropped later by
            // OfType, but they still count toward the emptiness check below.
            System.Collections.Generic.List<BELDANOR.Drawing.IElement> elements = G_CacheWindows.G.WindowDesigner.SelectionService.CurrentSelection.Select((BELDANOR.Drawing.ISelect item) => item as BELDANOR.Drawing.IElement).ToList();
            // Returns only when the designer has nothing selected at all.
            if (elements.Count == 0)
            {
                return;
            }

            // A selection that holds elements but no xComponent stops here, before any undo index
            // is opened.
            System.Collections.Generic.List<BELDANOR.Drawing.Elements.xComponent> components = elements.OfType<BELDANOR.Drawing.Elements.xComponent>().ToList();
            if (components.Count <= 0)
            {
                return;
            }

            // One new index is opened per call, so every snapshot added in the loop below belongs
            // to the same step. It must come before the first TrashService.Add.
            G_CacheWindows.G.WindowDesigner.TrashService.NewIndex();
            System.Collections.Generic.List<BELDANOR.Drawing.Elements.xComponent> targetComponents = new System.Collections.Generic.List<BELDANOR.Drawing.Elements.xComponent>();
            // AsParallel without AsOrdered does not guarantee that targetComponents keeps the selection
            // order. Nothing in the loop depends on that order.
            targetComponents = elements.AsParallel().OfType<BELDANOR.Drawing.Elements.xComponent>().ToList();
            // For each component, sections are processed in a fixed order: articles, datapoints,
            // wires, interfaces, additionals, ports, overrides.
            for (int i = 0; i < targetComponents.Count; i++)
            {
                // Article assignment replaces the list only when clearing is requested. Otherwise
                // the source articles are appended to the existing ones.
                if (assign_Article)
                {
                    System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefArticle> articlesBefore = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefArticle>(from article in targetComponents[i].ComponentArticles
                                                                                                                                                                               select article.Clone());
                    // The snapshot holds clones, so later Clear and Add calls on the live
                    // collection do not change the recorded state. The property name string and
                    // the collection type are passed along with the component Uid and this page's
                    // runtime type.
                    G_CacheWindows.G.WindowDesigner.TrashService.Add(targetComponents[i].Uid, GetType(), BELDANOR.Drawing.TashFunction.Property, "ComponentArticles", articlesBefore, typeof(System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefArticle>));
                    // Articles are cleared by either ClearAll or ClearArticle. The datapoint,
                    // wire, interface and port sections below react to ClearAll alone.
                    if (assign_ClearAll || assign_ClearArticle)
                    {
                        targetComponents[i].ComponentArticles.Clear();
                    }

                    foreach (BELDANOR.References.RefArticle sourceArticle in articles)
                    {
                        // Each target receives its own clone with ArticleType blanked, so
                        // components never share one RefArticle instance. For example, two
                        // selected components with one source article end up with two separate
                        // clones.
                        BELDANOR.References.RefArticle refArticle = sourceArticle.Clone();
                        refArticle.ArticleType = "";
                        targetComponents[i].ComponentArticles.Add(refArticle);
                    }
                }

                // Datapoints come from both lists: first from every source article, then from
                // every additional article.
                if (assign_Datapoint)
                {
                    System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefDatapoint> datapointsBefore = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefDatapoint>(from datapoint in targetComponents[i].ComponentDatapoints
                                                                                                                                                                                                   select datapoint.Clone());
                    G_CacheWindows.G.WindowDesigner.TrashService.Add(targetComponents[i].Uid, GetType(), BELDANOR.Drawing.TashFunction.Property, "ComponentDatapoints", datapointsBefore, typeof(System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefDatapoint>));
                    // Without ClearAll, repeated assignment accumulates datapoints. Assigning the
                    // same article, which has 3 datapoints, twice leaves 6 on the component.
                    if (assign_ClearAll)
                    {
                        targetComponents[i].ComponentDatapoints.Clear();
                    }

                    foreach (BELDANOR.References.RefArticle sourceArticle in articles)
                    {
                        // Each datapoint is copied with Copy(false) once per target component, so
                        // no two components share a datapoint object.
                        foreach (BELDANOR.References.RefDatapoint copiedDatapoint in from x in sourceArticle.ArticleDatapoints
                                                                      select x.Copy(false))
                        {
                            targetComponents[i].ComponentDatapoints.Add(copiedDatapoint);
                        }
                    }

                    // Additional articles contribute their datapoints after the main articles, so
                    // they appear later in the collection.
                    foreach (BELDANOR.References.RefArticle additional in additionals)
                    {
                        foreach (BELDANOR.References.RefDatapoint copiedDatapoint in from x in additional.ArticleDatapoints
                                                                       select x.Copy(false))
                        {
                            targetComponents[i].ComponentDatapoints.Add(copiedDatapoint);
                        }
                    }
                }

                // Wires follow the same snapshot, optional ClearAll, and append pattern as
                // datapoints, with Copy(false) on each wire.
                if (assign_Wire)
                {
                    System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefWire> wiresBefore = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefWire>(from wire in targetComponents[i].ComponentWires
                                                                                                                                                                                           select wire.Clone());
                    G_CacheWindows.G.WindowDesigner.TrashService.Add(targetComponents[i].Uid, GetType(), BELDANOR.Drawing.TashFunction.Property, "ComponentWires", wiresBefore, typeof(System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefWire>));
                    if (assign_ClearAll)
                    {
                        targetComponents[i].ComponentWires.Clear();
                    }

                    foreach (BELDANOR.References.RefArticle sourceArticle in articles)
                    {
                        foreach (BELDANOR.References.RefWire copiedWire in from x in sourceArticle.ArticleWires
                                                                 select x.Copy(false))
                        {
                            targetComponents[i].ComponentWires.Add(copiedWire);
                        }
                    }

                    foreach (BELDANOR.References.RefArticle additional in additionals)
                    {
                        foreach (BELDANOR.References.RefWire copiedWire in from x in additional.ArticleWires
                                                                 select x.Copy(false))
                        {
                            targetComponents[i].ComponentWires.Add(copiedWire);
                        }
                    }
                }

                // Interfaces follow the same pattern. The interface command handler reaches only
                // this section, with no clearing.
                if (assign_Interface)
                {
                    System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefInterface> interfacesBefore = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefInterface>(from interfaceObj in targetComponents[i].ComponentInterfaces
                                                                                                                                                                                                 select interfaceObj.Clone());
                    G_CacheWindows.G.WindowDesigner.TrashService.Add(targetComponents[i].Uid, GetType(), BELDANOR.Drawing.TashFunction.Property, "ComponentInterfaces", interfacesBefore, typeof(System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefInterface>));
                    if (assign_ClearAll)
                    {
                        targetComponents[i].ComponentInterfaces.Clear();
                    }

                    foreach (BELDANOR.References.RefArticle sourceArticle in articles)
                    {
                        // Interfaces and ports are copied with the parameterless Copy, unlike
                        // datapoints and wires.
                        foreach (BELDANOR.References.RefInterface copiedInterface in from x in sourceArticle.ArticleInterfaces
                                                                      select x.Copy())
                        {
                            targetComponents[i].ComponentInterfaces.Add(copiedInterface);
                        }
                    }

                    foreach (BELDANOR.References.RefArticle additional in additionals)
                    {
                        foreach (BELDANOR.References.RefInterface copiedInterface in from x in additional.ArticleInterfaces
                                                                      select x.Copy())
                        {
                            targetComponents[i].ComponentInterfaces.Add(copiedInterface);
                        }
                    }
                }

                // This section fills ComponentAdditionalArticles from two sources: the additional
                // articles nested inside each source article, and the additionals list itself.
                if (assign_Additional)
                {
                    System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefArticle> additionalsBefore = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefArticle>(from article in targetComponents[i].ComponentAdditionalArticles
                                                                                                                                                                                                select article.Clone());
                    G_CacheWindows.G.WindowDesigner.TrashService.Add(targetComponents[i].Uid, GetType(), BELDANOR.Drawing.TashFunction.Property, "ComponentAdditionalArticles", additionalsBefore, typeof(System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefArticle>));
                    // Like the article section, this section is cleared by ClearArticle as well as
                    // ClearAll.
                    if (assign_ClearAll || assign_ClearArticle)
                    {
                        targetComponents[i].ComponentAdditionalArticles.Clear();
                    }

                    foreach (BELDANOR.References.RefArticle sourceArticle in articles)
                    {
                        foreach (BELDANOR.References.RefArticle copiedAdditional in from x in sourceArticle.ArticleAdditionalArticles
                                                                    select x.Clone())
                        {
                            // Nested additionals get the same ArticleType blanking as directly
                            // assigned articles.
                            copiedAdditional.ArticleType = "";
                            targetComponents[i].ComponentAdditionalArticles.Add(copiedAdditional);
                        }
                    }

                    // Entries of the additionals list are added here as whole articles, besides
                    // lending their datapoints, wires, interfaces, ports and overrides to the
                    // other sections.
                    foreach (BELDANOR.References.RefArticle additional in additionals)
                    {
                        BELDANOR.References.RefArticle refArticle = additional.Clone();
                        refArticle.ArticleType = "";
                        targetComponents[i].ComponentAdditionalArticles.Add(refArticle);
                    }
                }

                // Ports follow the same snapshot, optional ClearAll, and append pattern, using
                // Copy on each port.
                if (assign_Port)
                {
                    System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefPort> portsBefore = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefPort>(from portObj in targetComponents[i].ComponentPorts
                                                                                                                                                                                      select portObj.Clone());
                    G_CacheWindows.G.WindowDesigner.TrashService.Add(targetComponents[i].Uid, GetType(), BELDANOR.Drawing.TashFunction.Property, "ComponentPorts", portsBefore, typeof(System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefPort>));
                    if (assign_ClearAll)
                    {
                        targetComponents[i].ComponentPorts.Clear();
                    }

                    foreach (BELDANOR.References.RefArticle sourceArticle in articles)
                    {
                        foreach (BELDANOR.References.RefPort copiedPort in from x in sourceArticle.ArticlePorts
                                                                 select x.Copy())
                        {
                            targetComponents[i].ComponentPorts.Add(copiedPort);
                        }
                    }

                    foreach (BELDANOR.References.RefArticle additional in additionals)
                    {
                        foreach (BELDANOR.References.RefPort copiedPort in from x in additional.ArticlePorts
                                                                  select x.Copy())
                        {
                            targetComponents[i].ComponentPorts.Add(copiedPort);
                        }
                    }
                }

                // Overrides write scalar component properties directly and take no TrashService
                // snapshot. They are applied last, after every collection section for this
                // component.
                if (assign_Override)
                {
                    {
                        foreach (BELDANOR.References.RefArticle sourceArticle in articles)
                        {
                            foreach (BELDANOR.References.RefOverride articleOverride in sourceArticle.ArticleOverrides)
                            {
                                // The 20 slots are applied in order 01 to 20, main articles before
                                // additionals. When two slots name the same target, the later one
                                // wins. If slot 03 sets ComponentKey to "A" and slot 07 sets it to
                                // "B", the key ends as "B".
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget01, articleOverride.OverrideValue01);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget02, articleOverride.OverrideValue02);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget03, articleOverride.OverrideValue03);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget04, articleOverride.OverrideValue04);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget05, articleOverride.OverrideValue05);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget06, articleOverride.OverrideValue06);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget07, articleOverride.OverrideValue07);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget08, articleOverride.OverrideValue08);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget09, articleOverride.OverrideValue09);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget10, articleOverride.OverrideValue10);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget11, articleOverride.OverrideValue11);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget12, articleOverride.OverrideValue12);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget13, articleOverride.OverrideValue13);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget14, articleOverride.OverrideValue14);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget15, articleOverride.OverrideValue15);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget16, articleOverride.OverrideValue16);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget17, articleOverride.OverrideValue17);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget18, articleOverride.OverrideValue18);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget19, articleOverride.OverrideValue19);
                                ApplyOverride(targetComponents[i], articleOverride.OverrideTarget20, articleOverride.OverrideValue20);
                            }
                        }

                        // An override carried by an additional article is applied after those of
                        // the main articles, so it takes precedence over them on the same target.
                        foreach (BELDANOR.References.RefArticle additional in additionals)
                        {
                            foreach (BELDANOR.References.RefOverride additionalOverride in additional.ArticleOverrides)
                            {
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget01, additionalOverride.OverrideValue01);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget02, additionalOverride.OverrideValue02);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget03, additionalOverride.OverrideValue03);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget04, additionalOverride.OverrideValue04);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget05, additionalOverride.OverrideValue05);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget06, additionalOverride.OverrideValue06);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget07, additionalOverride.OverrideValue07);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget08, additionalOverride.OverrideValue08);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget09, additionalOverride.OverrideValue09);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget10, additionalOverride.OverrideValue10);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget11, additionalOverride.OverrideValue11);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget12, additionalOverride.OverrideValue12);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget13, additionalOverride.OverrideValue13);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget14, additionalOverride.OverrideValue14);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget15, additionalOverride.OverrideValue15);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget16, additionalOverride.OverrideValue16);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget17, additionalOverride.OverrideValue17);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget18, additionalOverride.OverrideValue18);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget19, additionalOverride.OverrideValue19);
                                ApplyOverride(targetComponents[i], additionalOverride.OverrideTarget20, additionalOverride.OverrideValue20);
                            }
                        }
                    }
                }
            }

            // The designer views are refreshed once after all components are processed. An
            // exception in the loop skips both refresh calls.
            G_CacheWindows.G.WindowDesigner.Info_Update();
            G_CacheWindows.G.WindowDesigner.Dock_Update();
        }
        catch (System.Exception)
        {
        }

        // Maps one override target name to a component property and converts the text value to
        // that property's type. Names not in the switch are ignored, and so are null or blank
        // names.
        void ApplyOverride(BELDANOR.Drawing.Elements.xComponent component, string target, string value)
        {
            if (!string.IsNullOrWhiteSpace(target))
            {
                // Matching is exact and case-sensitive. For example, "componentkey" matches no
                // case and changes nothing.
                switch (target)
                {
                    case "ComponentKey":
                        component.ComponentKey = value;
                        break;
                    case "ComponentType":
                        component.ComponentType = value;
                        break;
                    case "ComponentFunction":
                        component.ComponentFunction = value;
                        break;
                    case "ComponentInstallation":
                        component.ComponentInstallation = value;
                        break;
                    case "ComponentTechnical":
                        component.ComponentTechnical = value;
                        break;
                    case "ComponentEngraved":
                        component.ComponentEngraved = value;
                        break;
                    case "ComponentSymbol":
                        component.ComponentSymbol = value;
                        break;
                    case "ComponentMark":
                        component.ComponentMark = value;
                        break;
                    case "ComponentFaktor":
                        // Parsed with the current culture. An unparsable value sets 0, so "12"
                        // gives 12 while "abc" or an empty value resets the factor to 0.
                        component.ComponentFaktor = (int.TryParse(value, out var factor) ? factor : 0);
                        break;
                    case "ComponentTemplate":
                        component.ComponentTemplate = value;
                        break;
                    case "ComponentMacro":
                        component.ComponentMacro = value;
                        break;
                    case "ComponentFx1":
                        component.ComponentFx1 = value;
                        break;
                    case "ComponentFx2":
                        component.ComponentFx2 = value;
                        break;
                    case "ComponentFx3":
                        component.ComponentFx3 = value;
                        break;
                    case "ComponentFx4":
                        component.ComponentFx4 = value;
                        break;
                    case "ComponentFx5":
                        component.ComponentFx5 = value;
                        break;
                    case "ComponentModul":
                        // Only the exact text "1" sets true. "true", "yes", or " 1" with a space
                        // all set false.
                        component.ComponentModul = value == "1";
                        break;
                    case "ComponentModulPower":
                        // Parsed with the invariant culture. NumberStyles.Float does not allow
                        // group separators, so "2.5" gives 2.5 while "2,5" fails and sets 0.0.
                        component.ComponentModulPower = (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var modulPower) ? modulPower : 0.0);
                        break;
                    case "ComponentBusDevice":
                        component.ComponentBusDevice = value == "1";
                        break;
                    case "ComponentBusPower":
                        // Same invariant parsing as the module power, so an unparsable value also
                        // sets 0.0.
                        component.ComponentBusPower = (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var busPower) ? busPower : 0.0);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Counterpart of Assign_Get_Article that reads the component table instead. It returns a
    /// RefComponent built from the first row, or null when nothing is found or the read throws.
    /// </summary>
    private BELDANOR.References.RefComponent Assign_Get_Component(Guid Uid)
    {
        try
        {
            System.Collections.Generic.List<Guid> uids = new System.Collections.Generic.List<Guid>();
            uids.Add(Uid);
            System.Collections.Generic.List<BELDANOR.Sql.SqlComponent> rows = new System.Collections.Generic.List<BELDANOR.Sql.SqlComponent>();
            rows = BELDANOR.Sql.SqlService.SqlComponentDatabaseReadComponents(Database, uids);
            // Additional rows are ignored, and an empty list or any exception ends in the null
            // return below.
            if (rows.FirstOrDefault() != null)
            {
                return new BELDANOR.References.RefComponent(rows.FirstOrDefault());
            }
        }
        catch (System.Exception)
        {
        }

        return null;
    }
}
