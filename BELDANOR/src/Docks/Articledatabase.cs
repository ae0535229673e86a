/*
 * Copies article data from the article tree's selected entry onto every component and module
 * currently selected on the schema canvas. Context-menu handlers each fix a pattern of six flags
 * and pass it to an assign routine for the server or local database, or to Assing_Online. The
 * assign routine first reads the selected article and its additional articles, datapoints, wires
 * and interfaces from the SQLite file. It then follows the node's link children to gather the
 * linked articles and their data. Each record gets a fresh GUID and is rebuilt from its serialized
 * form before it is added, and each changed target marks the project cache as changed and
 * refreshes its display.
 */
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.IconPacks;
using System.Windows.Documents;
using System.Linq;
using Microsoft.Win32;
using System.Data;
using BELDANOR.Classes;
using BELDANOR.Schema;
using BELDANOR.DragDrop;
using System;
using static System.Reflection.Metadata.BlobBuilder;


namespace BELDANOR.Docks
{
    public partial class Articledatabase : Page, IDropTarget, INotifyPropertyChanged
    {
        #region Command Methods


        //Server
        private void Assing_Server(bool is_HArticle, bool is_ZArticle = false, bool withDatapoints = false, bool withInterfaces = false, bool withWires = false, bool _additionalarticle = false)
        {
            // Only a selected tree node whose Type is "ArticleServer" does anything; a null
            // selection or any other node type returns without change. Every read uses the server
            // resource folder plus \Article\Database.db3, keyed by the node's ID. The flag order
            // (main article, as additional article, datapoints, interfaces, wires, additional
            // articles) matches Assing_Local, so handlers can pass the same patterns to either.
            TreeNodeArticle _tn = Docking_Treeview.SelectedItem as TreeNodeArticle;

            if (_tn != null)
            {
                if (_tn.Type == "ArticleServer")
                {
                    // The _article and _article_additional lists hold only the selected article's
                    // own records, while the three _l lists also gather the datapoints, wires and
                    // interfaces of every linked article.
                    List<Classes.Article> _article = new List<Classes.Article>();
                    List<Classes.Article> _article_additional = new List<Classes.Article>();
                    List<Datapoint> _datapoints_l = new List<Datapoint>();
                    List<Wire> _wires_l = new List<Wire>();
                    List<Interface> _interfaces_l = new List<Interface>();

                    // _link_hzarticle receives the articles behind plain links and _link the
                    // articles behind additional links. _link_additional receives the additional
                    // articles of both kinds of link.
                    List<Classes.Article> _link = new List<Classes.Article>();
                    List<Classes.Article> _link_additional = new List<Classes.Article>();
                    List<Classes.Article> _link_hzarticle = new List<Classes.Article>();

                    // Link IDs are gathered from the child nodes before any linked data is read,
                    // so the reads below see a fixed list.
                    List<string> _links_article = new List<string>();
                    List<string> _links_article_additional = new List<string>();

                    // The selected article is read as a single record and added as one entry; the
                    // other four reads return collections that are appended.
                    _article.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _article_additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _datapoints_l.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _wires_l.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _interfaces_l.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _tn.ID.ToString()));

                    // Children of type "LinkServerBroken" count as well, so a broken link's ID is
                    // read exactly like a working one.
                    foreach (var a in _tn.Children.Where(x => x.Type == "LinkServer" || x.Type == "LinkServerBroken"))
                    {
                        _links_article.Add(a.ID.ToString());
                    }
                    foreach (var a in _tn.Children.Where(x => x.Type == "LinkAdditionalServer" || x.Type == "LinkAdditionalServerBroken"))
                    {
                        _links_article_additional.Add(a.ID.ToString());
                    }

                    // Example: with two plain links and one additional link, _link_hzarticle ends
                    // with two articles and _link with one. The datapoint list holds the selected
                    // article's datapoints followed by those of all three linked articles.
                    foreach (var a in _links_article)
                    {
                        _link_hzarticle.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _link_additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _datapoints_l.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _wires_l.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _interfaces_l.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                    }

                    // Articles reached through additional links go into _link and later into
                    // ZArticle. Their datapoints, wires and interfaces join the same shared lists
                    // as the plain links' data.
                    foreach (var a in _links_article_additional)
                    {
                        _link.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _link_additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _datapoints_l.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _wires_l.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                        _interfaces_l.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", a));
                    }

                    // Every selected component receives the same source records. An empty
                    // selection adds nothing and leaves the Changes flag untouched. Components and
                    // modules in one selection are handled by the two separate loops.
                    foreach (var a in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Component>())
                    {
                        // The main-article flag adds the selected article and the plain-linked
                        // articles to HArticle. In the same step, the articles behind additional
                        // links go into ZArticle.
                        if (is_HArticle)
                        {
                            foreach (var b in _article)
                            {
                                // The source object is changed in place, then serialized with
                                // XSave and rebuilt as a new Article, so each target holds its own
                                // instance. The GUID is set inside the per-component loop, so two
                                // selected components get different IDs for the same source
                                // record. Mark is cleared before the copy is made.
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link_hzarticle)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        // The as-additional flag adds only the selected article to ZArticle and
                        // serializes it with XSaveAdditional instead of XSave. Linked articles are
                        // not added in this branch.
                        if (is_ZArticle)
                        {
                            foreach (var b in _article)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                        }
                        // Datapoints come from the selected article and all of its links together.
                        // Each copy gets a new DatapointID, and its Counter is set to "?" instead
                        // of keeping the source value.
                        if (withDatapoints)
                        {
                            foreach (var b in _datapoints_l)
                            {
                                b.DatapointID = Guid.NewGuid().ToString();
                                b.Counter = "?";
                                a.Datapoints.Add(new Datapoint(b.XSave()));
                            }
                        }
                        // Wires are copied the same way as datapoints: new WireID and Counter "?",
                        // taken from the shared list that holds every linked article's wires.
                        if (withWires)
                        {
                            foreach (var b in _wires_l)
                            {
                                b.WireID = Guid.NewGuid().ToString();
                                b.Counter = "?";
                                a.Wire.Add(new Wire(b.XSave()));
                            }
                        }
                        // Interfaces only get a new InterfaceID; no counter or mark is reset.
                        if (withInterfaces)
                        {
                            foreach (var b in _interfaces_l)
                            {
                                b.InterfaceID = Guid.NewGuid().ToString();
                                a.Interfaces.Add(new Interface(b.XSave()));
                            }
                        }
                        // The linked articles' additional articles are serialized with
                        // XSaveAdditional, while the selected article's own additional articles
                        // use XSave. Both sets end up in ZArticle.
                        if (_additionalarticle)
                        {
                            foreach (var b in _link_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                            foreach (var b in _article_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        // The change flag is set once per component, and Update_Info and
                        // Update_Comb then refresh that component from its updated lists.
                        G_ProjectCache.G.Changes = true;
                        a.Update_Info();
                        a.Update_Comb();
                    }
                    // Modules take the article and interface branches but have no datapoint or
                    // wire branch, so withDatapoints and withWires add nothing to them. Here the
                    // selected article's Mark is left as read for both HArticle and ZArticle; only
                    // the linked articles have Mark cleared.
                    foreach (var a in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Modul>())
                    {
                        if (is_HArticle)
                        {
                            foreach (var b in _article)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link_hzarticle)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        if (is_ZArticle)
                        {
                            foreach (var b in _article)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                        }
                        if (withInterfaces)
                        {
                            foreach (var b in _interfaces_l)
                            {
                                b.InterfaceID = Guid.NewGuid().ToString();
                                a.Interfaces.Add(new Interface(b.XSave()));
                            }
                        }
                        if (_additionalarticle)
                        {
                            foreach (var b in _link_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                            foreach (var b in _article_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        // Modules refresh through Modul_Info.Update_Text rather than Update_Info
                        // and Update_Comb.
                        G_ProjectCache.G.Changes = true;
                        a.Modul_Info.Update_Text();
                    }
                }
            }
        }
        //Local
        private void Treeview_Context_Local_HArticle_Single_Click(object sender, RoutedEventArgs e)
        {
            // All flags except the main-article flag are false, so only the selected article and
            // its linked articles are added. Additional-linked articles still go into ZArticle,
            // because that happens inside the main-article branch.
            Assing_Local(true,false,false,false,false,false);
        }
        private void Treeview_Context_Local_HArticle_Wires_Click(object sender, RoutedEventArgs e)
        {
            // Main article plus wires. On modules the wire flag has no effect, so only the article
            // part is applied.
            Assing_Local(true, false, false, false, true, false);
        }
        private void Treeview_Context_Local_HArticle_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            // Main article plus datapoints. Like wires, datapoints reach components only.
            Assing_Local(true, false, true, false, false, false);
        }
        private void Treeview_Context_Local_HArticle_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            // Main article plus interfaces, which both components and modules receive.
            Assing_Local(true, false, false, true, false, false);
        }
        private void Treeview_Context_Local_HArticle_ZArticle_Click(object sender, RoutedEventArgs e)
        {
            // The last flag brings in additional articles: those of the selected article and those
            // of every linked article, all placed in ZArticle.
            Assing_Local(true, false, false, false, false, true);
        }
        private void Treeview_Context_Local_HArticle_WiresDatapoints_Click(object sender, RoutedEventArgs e)
        {
            // Datapoints and wires together with the main article, but no interfaces.
            Assing_Local(true, false, true, false, true, false);
        }
        private void Treeview_Context_Local_HArticle_WiresDatapointsInterfaces_Click(object sender, RoutedEventArgs e)
        {
            // Main article with wires, datapoints and interfaces; additional articles are not
            // copied.
            Assing_Local(true, false, true, true, true, false);
        }
        private void Treeview_Context_Local_ZArticle_Single_Click(object sender, RoutedEventArgs e)
        {
            // Only the as-additional flag is set, so the selected article lands in ZArticle via
            // XSaveAdditional and no linked articles are added.
            Assing_Local(false, true, false, false, false, false);
        }
        private void Treeview_Context_Local_ZArticle_Wires_Click(object sender, RoutedEventArgs e)
        {
            // Selected article as additional article, plus wires for components.
            Assing_Local(false, true, false, false, true, false);
        }
        private void Treeview_Context_Local_ZArticle_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            // Selected article as additional article, plus datapoints for components.
            Assing_Local(false, true, true, false, false, false);
        }
        private void Treeview_Context_Local_ZArticle_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            // Selected article as additional article, plus interfaces.
            Assing_Local(false, true, false, true, false, false);
        }
        private void Treeview_Context_Local_ZArticle_All_Click(object sender, RoutedEventArgs e)
        {
            // Every data flag except additional articles is set, so the additional articles of the
            // article and its links are not copied.
            Assing_Local(false, true, true, true, true, false);
        }
        private void Treeview_Context_Local_Article_Wires_Click(object sender, RoutedEventArgs e)
        {
            // Neither article flag is set, so only wires are copied. A selected module gains
            // nothing, yet it is still marked as changed and has its text refreshed.
            Assing_Local(false, false, false, false, true, false);
        }
        private void Treeview_Context_Local_Article_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            // Datapoints only, without any article. Like wires, this adds nothing to modules.
            Assing_Local(false, false, true, false, false, false);
        }
        private void Treeview_Context_Local_Article_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            // Interfaces only, without any article; both components and modules receive them.
            Assing_Local(false, false, false, true, false, false);
        }
        private void Treeview_Context_Local_HArticle_All_Additional_Click(object sender, RoutedEventArgs e)
        {
            // Every flag except as-additional is set: main and linked articles, datapoints,
            // interfaces, wires and additional articles.
            Assing_Local(true, false, true, true, true, true);
        }
        /// <summary>
        /// FindResource throws if no resource named Context_Assign_Local is found, and a resource
        /// of another type makes the cast null, which fails when IsOpen is set. Setting IsOpen to
        /// true opens the menu.
        /// </summary>
        public void Show_Context_Local()
        {
            (FindResource("Context_Assign_Local") as ContextMenu).IsOpen = true;
        }


        private void Assing_Local(bool _harticle, bool _zarticle, bool _datapoints, bool _interfaces, bool _wires, bool _additionalarticle)
        {
            // This runs the same steps as Assing_Server, but it requires a node of Type
            // "ArticleLocal". It reads from the local resource folder and follows the local link
            // types.
            TreeNodeArticle _tn = Docking_Treeview.SelectedItem as TreeNodeArticle;

            if (_tn != null)
            {
                if (_tn.Type == "ArticleLocal")
                {
                    // The lists play the same roles as in Assing_Server. They are rebuilt on every
                    // call, so nothing carries over between two assignments.
                    List<Classes.Article> _article = new List<Classes.Article>();
                    List<Classes.Article> _article_additional = new List<Classes.Article>();
                    List<Datapoint> _datapoints_l = new List<Datapoint>();
                    List<Wire> _wires_l = new List<Wire>();
                    List<Interface> _interfaces_l = new List<Interface>();

                    List<Classes.Article> _link = new List<Classes.Article>();
                    List<Classes.Article> _link_additional = new List<Classes.Article>();
                    List<Classes.Article> _link_hzarticle = new List<Classes.Article>();

                    List<string> _links_article = new List<string>();
                    List<string> _links_article_additional = new List<string>();

                    // Every read in this method uses Pfad_ResourcenXLocal plus
                    // \Article\Database.db3, keyed by the node ID.
                    _article.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _article_additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _datapoints_l.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _wires_l.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _tn.ID.ToString()));
                    _interfaces_l.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _tn.ID.ToString()));

                    // Only "LinkLocal" and "LinkLocalBroken" children count as plain links here;
                    // server link types under a local node are ignored.
                    foreach (var a in _tn.Children.Where(x => x.Type == "LinkLocal" || x.Type == "LinkLocalBroken"))
                    {
                        _links_article.Add(a.ID.ToString());
                    }
                    // "LinkAdditionalLocal" and its broken variant mark additional links, whose
                    // articles later go into ZArticle.
                    foreach (var a in _tn.Children.Where(x => x.Type == "LinkAdditionalLocal" || x.Type == "LinkAdditionalLocalBroken"))
                    {
                        _links_article_additional.Add(a.ID.ToString());
                    }

                    // Each plain link adds one article to _link_hzarticle and appends its
                    // additional articles, datapoints, wires and interfaces to the shared lists.
                    foreach (var a in _links_article)
                    {
                        _link_hzarticle.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _link_additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _datapoints_l.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _wires_l.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _interfaces_l.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                    }

                    // Each additional link adds one article to _link; its remaining data joins the
                    // same shared lists as the plain links' data.
                    foreach (var a in _links_article_additional)
                    {
                        _link.Add(if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _link_additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _datapoints_l.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _wires_l.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                        _interfaces_l.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", a));
                    }

                    // Components get the full set of branches, and each copy gets a fresh GUID
                    // inside this loop, so repeated targets never share an ID.
                    foreach (var a in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Component>())
                    {
                        if (_harticle)
                        {
                            foreach (var b in _article)
                            {
                                // The source record is changed in place before XSave, so the new
                                // Article is built from a snapshot that already holds the new ID
                                // and an empty Mark.
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link_hzarticle)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        // The as-additional branch uses XSaveAdditional, unlike the main-article
                        // branch, which uses XSave for ZArticle entries taken from additional
                        // links.
                        if (_zarticle)
                        {
                            foreach (var b in _article)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                        }
                        if (_datapoints)
                        {
                            // Counter "?" replaces the source counter on every copied datapoint;
                            // the same is done for wires below.
                            foreach (var b in _datapoints_l)
                            {
                                b.DatapointID = Guid.NewGuid().ToString();
                                b.Counter = "?";
                                a.Datapoints.Add(new Datapoint(b.XSave()));
                            }
                        }
                        if (_wires)
                        {
                            foreach (var b in _wires_l)
                            {
                                b.WireID = Guid.NewGuid().ToString();
                                b.Counter = "?";
                                a.Wire.Add(new Wire(b.XSave()));
                            }
                        }
                        if (_interfaces)
                        {
                            foreach (var b in _interfaces_l)
                            {
                                b.InterfaceID = Guid.NewGuid().ToString();
                                a.Interfaces.Add(new Interface(b.XSave()));
                            }
                        }
                        // Linked additional articles use XSaveAdditional and the selected
                        // article's own additional articles use XSave, matching the server
                        // routine.
                        if (_additionalarticle)
                        {
                            foreach (var b in _link_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                            foreach (var b in _article_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        // Changes is set for each component even when no flag added anything, for
                        // example when the article list is empty.
                        G_ProjectCache.G.Changes = true;
                        a.Update_Info();
                        a.Update_Comb();
                    }
                    // Modules have no datapoint or wire branch here either, so only article and
                    // interface flags change them.
                    foreach (var a in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Modul>())
                    {
                        if (_harticle)
                        {
                            // As in the server routine, the selected article's Mark is not cleared
                            // for modules, while the linked articles' Marks are.
                            foreach (var b in _article)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link_hzarticle)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.HArticle.Add(new Classes.Article(b.XSave()));
                            }
                            foreach (var b in _link)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                b.Mark = "";
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        if (_zarticle)
                        {
                            foreach (var b in _article)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                        }
                        if (_interfaces)
                        {
                            foreach (var b in _interfaces_l)
                            {
                                b.InterfaceID = Guid.NewGuid().ToString();
                                a.Interfaces.Add(new Interface(b.XSave()));
                            }
                        }
                        if (_additionalarticle)
                        {
                            foreach (var b in _link_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSaveAdditional()));
                            }
                            foreach (var b in _article_additional)
                            {
                                b.ArticleID = Guid.NewGuid().ToString();
                                a.ZArticle.Add(new Classes.Article(b.XSave()));
                            }
                        }
                        G_ProjectCache.G.Changes = true;
                        // Modules refresh their info text after each change; components use
                        // Update_Info and Update_Comb.
                        a.Modul_Info.Update_Text();
                    }
                }
            }
        }
        //Online
        private void Treeview_Context_Online_HArticle_Single_Click(object sender, RoutedEventArgs e)
        {
            // The Online handlers pass the same flag patterns as the Local handlers of the same
            // name, here to Assing_Online.
            Assing_Online(true, false, false, false, false, false);
        }
        private void Treeview_Context_Online_HArticle_Wires_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(true, false, false, false, true, false);
        }
        private void Treeview_Context_Online_HArticle_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(true, false, true, false, false, false);
        }
        private void Treeview_Context_Online_HArticle_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(true, false, false, true, false, false);
        }
        private void Treeview_Context_Online_HArticle_ZArticle_Click(object sender, RoutedEventArgs e)
        {
            // The last flag set alongside the main article brings in additional articles, as in
            // the matching Local handler.
            Assing_Online(true, false, false, false, false, true);
        }
        private void Treeview_Context_Online_HArticle_WiresDatapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(true, false, true, false, true, false);
        }
        private void Treeview_Context_Online_HArticle_WiresDatapointsInterfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(true, false, true, true, true, false);
        }
        private void Treeview_Context_Online_ZArticle_Single_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(false, true, false, false, false, false);
        }
        private void Treeview_Context_Online_ZArticle_Wires_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(false, true, false, false, true, false);
        }
        private void Treeview_Context_Online_ZArticle_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(false, true, true, false, false, false);
        }
        private void Treeview_Context_Online_ZArticle_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(false, true, false, true, false, false);
        }
        private void Treeview_Context_Online_ZArticle_All_Click(object sender, RoutedEventArgs e)
        {
            // The additional-articles flag stays false here as well, even though the other data
            // flags are all set.
            Assing_Online(false, true, true, true, true, false);
        }
        private void Treeview_Context_Online_Article_Wires_Click(object sender, RoutedEventArgs e)
        {
            // Both article flags are false, so the call asks for wires only.
            Assing_Online(false, false, false, false, true, false);
        }
        private void Treeview_Context_Online_Article_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(false, false, true, false, false, false);
        }
        private void Treeview_Context_Online_Article_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Online(false, false, false, true, false, false);
        }
        private void Treeview_Context_Online_HArticle_All_Additional_Click(object sender, RoutedEventArgs e)
        {
            // Every flag except the as-additional flag is passed as true.
            Assing_Online(true, false, true, true, true, true);
        }

        #endregion
    }

}
