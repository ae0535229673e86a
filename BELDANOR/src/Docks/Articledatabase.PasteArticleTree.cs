/*
 * Adds a pasted article to the page's article tree, under either the local or the server root
 * node, chosen by the source string. PasteArticleTree first looks for the article's manufacturer
 * and group among that root's children and creates whichever is missing. It then adds the article
 * node under the group and expands the path to it. Finally it reads all articles from that side's
 * SQLite database and adds one child per linked article ID in the article's LinkID string, marking
 * IDs that are not in the database as broken. The local and server branches differ only in root
 * node, path setting and node type strings, so a change to one must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.ComponentModel;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using static BELDANOR.PublicVariables;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaktionslogik für Articledatabase.xaml
    /// </summary>
    public partial class Articledatabase : Page, IDropTarget, INotifyPropertyChanged
    {




        /// <summary>
        /// A source other than "DatabaseLocal" or "DatabaseServer" matches neither branch, so the
        /// call then does nothing. The article node is added without checking for an existing node
        /// with the same ArticleID, so pasting the same article twice gives two nodes.
        /// </summary>
        public void PasteArticleTree(Classes.Article _article, string _source)
        {
            // Both flags start false and are set only inside the branch that runs, so the creation
            // steps below depend on that branch's search alone.
            bool found_manufacturer = false;
            bool found_group = false;

            // Tree shape is root, then manufacturer nodes matched by Name against
            // Manufacturer_Long, then group nodes matched by Name against Group, then article
            // nodes, then link nodes.
            if (_source == "DatabaseLocal")
            {
                foreach (TreeNodeArticle manufacturer in TreeNodeLocal.Children)
                {
                    if (manufacturer.Name == _article.Manufacturer_Long)
                    {
                        found_manufacturer = true;
                        foreach (TreeNodeArticle group in manufacturer.Children)
                        {
                            if (group.Name == _article.Group)
                            {
                                found_group = true;
                            }
                        }
                    }
                }
                // New manufacturer and group nodes carry the empty GUID string as their ID, since
                // they stand for no database record.
                if (!found_manufacturer)
                {
                    TreeNodeArticle node1_1 = new TreeNodeArticle(_article.Manufacturer_Long, "", "", Guid.Empty.ToString(), "", "ManufacturerLocal", "", _article.Manufacturer_Long, "", "DatabaseLocal", TreeNodeLocal);
                    TreeNodeLocal.Children.Add(node1_1);
                }
                // found_group is set only by a group under the matching manufacturer. A group of
                // the same name under another manufacturer does not count, so a new group is
                // created here.
                if (!found_group)
                {
                    TreeNodeArticle node1_2 = new TreeNodeArticle(_article.Group, "", "", Guid.Empty.ToString(), "", "GroupLocal", _article.Group, _article.Manufacturer_Long, "", "DatabaseLocal", TreeNodeLocal.Children.Where(x => x.Name == _article.Manufacturer_Long).First());
                    TreeNodeLocal.Children.Where(x => x.Manufacturer == _article.Manufacturer_Long).First().Children.Add(node1_2);
                }


                // The First() lookups rely on the manufacturer and group nodes existing by now,
                // either found above or just created. If they were missing, First() would throw
                // InvalidOperationException.
                TreeNodeArticle node1 = new TreeNodeArticle(_article.Name, _article.Description, _article.Note, _article.ArticleID, _article.Mark, "ArticleLocal", _article.Group, _article.Manufacturer_Long, "", "DatabaseLocal", TreeNodeLocal.Children.Where(x => x.Name == _article.Manufacturer_Long).First().Children.Where(y => y.Name == _article.Group).First());
                TreeNodeLocal.Children.Where(x => x.Name == _article.Manufacturer_Long).First().Children.Where(y => y.Name == _article.Group).First().Children.Add(node1);

                // Each level of the path is expanded so that the new article node shows in the
                // tree view at once.
                TreeNodeLocal.IsExpanded = true;
                TreeNodeLocal.Children.Where(x => x.Name == _article.Manufacturer_Long).First().IsExpanded = true;
                TreeNodeLocal.Children.Where(x => x.Name == _article.Manufacturer_Long).First().Children.Where(y => y.Name == _article.Group).First().IsExpanded = true;

                // Links enclosed in square brackets become "LinkLocal" children, and links in
                // curly braces become "LinkAdditionalLocal" children. Both come from the same
                // LinkID string.
                List<string> links = new List<string>();
                links = ExtractFromString(_article.LinkID, "[", "]");
                List<Classes.Article> articles = new List<Classes.Article>();

                // The whole local article table is read on every paste, so each link can be
                // resolved against the current database contents rather than the tree.
                articles = if_sqlite.ReadData_All_Articles(PublicVariables.G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                articles = Sort(articles);

                // Each link child is added with node1 as its parent, so links hang directly under
                // the pasted article.
                foreach (string link in links)
                {
                    // When the ID matches more than one article, the first match in the sorted
                    // list supplies the name, description and note.
                    if (articles.Any(x => x.ArticleID == link))
                    {
                        TreeNodeArticle node2 = new TreeNodeArticle(articles.Where(x => x.ArticleID == link).First().Name, articles.Where(x => x.ArticleID == link).First().Description, articles.Where(x => x.ArticleID == link).First().Note, link, "", "LinkLocal", "", "", "", "DatabaseLocal", node1);
                        node1.Children.Add(node2);
                    }

                    else
                    {
                        // An ID with no matching article still gets a node, named "Error" with a
                        // "Broken" type, so the dangling reference stays visible.
                        TreeNodeArticle node2 = new TreeNodeArticle("Error", "", "", link, "", "LinkLocalBroken", "", "", "", "DatabaseLocal", node1);
                        node1.Children.Add(node2);
                    }
                }
                // The article list read above is reused for the additional links, so the database
                // is read only once per paste.
                links = ExtractFromString(_article.LinkID, "{", "}");
                foreach (string link in links)
                {
                    if (articles.Any(x => x.ArticleID == link))
                    {
                        TreeNodeArticle node2 = new TreeNodeArticle(articles.Where(x => x.ArticleID == link).First().Name, articles.Where(x => x.ArticleID == link).First().Description, articles.Where(x => x.ArticleID == link).First().Note, link, "", "LinkAdditionalLocal", "", "", "", "DatabaseLocal", node1);
                        node1.Children.Add(node2);
                    }

                    else
                    {
                        TreeNodeArticle node2 = new TreeNodeArticle("Error", "", "", link, "", "LinkAdditionalLocalBroken", "", "", "", "DatabaseLocal", node1);
                        node1.Children.Add(node2);
                    }
                }
            }

            // This check is not an else-branch, but only one of the two source strings can match,
            // so at most one branch runs.
            if (_source == "DatabaseServer")
            {
                foreach (TreeNodeArticle manufacturer in TreeNodeServer.Children)
                {
                    if (manufacturer.Name == _article.Manufacturer_Long)
                    {
                        found_manufacturer = true;
                        foreach (TreeNodeArticle group in manufacturer.Children)
                        {
                            if (group.Name == _article.Group)
                            {
                                found_group = true;
                            }
                        }
                    }
                }
                // Same steps as the local branch, but on TreeNodeServer with "Server" node types
                // and "DatabaseServer" as the source tag.
                if (!found_manufacturer)
                {
                    TreeNodeArticle node1_1 = new TreeNodeArticle(_article.Manufacturer_Long, "", "", Guid.Empty.ToString(), "", "ManufacturerServer", "", _article.Manufacturer_Long, "", "DatabaseServer", TreeNodeServer);
                    TreeNodeServer.Children.Add(node1_1);
                }
                if (!found_group)
                {
                    TreeNodeArticle node1_2 = new TreeNodeArticle(_article.Group, "", "", Guid.Empty.ToString(), "", "GroupServer", _article.Group, _article.Manufacturer_Long, "", "DatabaseServer", TreeNodeServer.Children.Where(x => x.Name == _article.Manufacturer_Long).First());
                    TreeNodeServer.Children.Where(x => x.Manufacturer == _article.Manufacturer_Long).First().Children.Add(node1_2);
                }


                // As in the local branch, the manufacturer and group must exist at this point for
                // the First() calls to succeed.
                TreeNodeArticle node1 = new TreeNodeArticle(_article.Name, _article.Description, _article.Note, _article.ArticleID, _article.Mark, "ArticleServer", _article.Group, _article.Manufacturer_Long, "", "DatabaseServer", TreeNodeServer.Children.Where(x => x.Name == _article.Manufacturer_Long).First().Children.Where(y => y.Name == _article.Group).First());
                TreeNodeServer.Children.Where(x => x.Name == _article.Manufacturer_Long).First().Children.Where(y => y.Name == _article.Group).First().Children.Add(node1);

                TreeNodeServer.IsExpanded = true;
                TreeNodeServer.Children.Where(x => x.Name == _article.Manufacturer_Long).First().IsExpanded = true;
                TreeNodeServer.Children.Where(x => x.Name == _article.Manufacturer_Long).First().Children.Where(y => y.Name == _article.Group).First().IsExpanded = true;

                List<string> links = new List<string>();
                links = ExtractFromString(_article.LinkID, "[", "]");
                List<Classes.Article> articles = new List<Classes.Article>();

                // Links of a server article are resolved against the server database file only,
                // never the local one.
                articles = if_sqlite.ReadData_All_Articles(PublicVariables.G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                articles = Sort(articles);

                foreach (string link in links)
                {
                    if (articles.Any(x => x.ArticleID == link))
                    {
                        TreeNodeArticle node2 = new TreeNodeArticle(articles.Where(x => x.ArticleID == link).First().Name, articles.Where(x => x.ArticleID == link).First().Description, articles.Where(x => x.ArticleID == link).First().Note, link, "", "LinkServer", "", "", "", "DatabaseServer", node1);
                        node1.Children.Add(node2);
                    }

                    else
                    {
                        TreeNodeArticle node2 = new TreeNodeArticle("Error", "", "", link, "", "LinkServerBroken", "", "", "", "DatabaseServer", node1);
                        node1.Children.Add(node2);
                    }

                }
                // Curly-brace links on the server side become "LinkAdditionalServer" children, or
                // "LinkAdditionalServerBroken" when the ID is not in the server database.
                links = ExtractFromString(_article.LinkID, "{", "}");
                foreach (string link in links)
                {
                    if (articles.Any(x => x.ArticleID == link))
                    {
                        TreeNodeArticle node2 = new TreeNodeArticle(articles.Where(x => x.ArticleID == link).First().Name, articles.Where(x => x.ArticleID == link).First().Description, articles.Where(x => x.ArticleID == link).First().Note, link, "", "LinkAdditionalServer", "", "", "", "DatabaseServer", node1);
                        node1.Children.Add(node2);
                    }

                    else
                    {
                        TreeNodeArticle node2 = new TreeNodeArticle("Error", "", "", link, "", "LinkAdditionalServerBroken", "", "", "", "DatabaseServer", node1);
                        node1.Children.Add(node2);
                    }
                }
            }
        }
    }
}
