/*
 * Copies articles from a local or server SQLite article database to the clipboard as one XML
 * string, and pastes them back into the store under the selected tree node. CopyArticle loads and
 * filters the articles, gathers their additional articles, datapoints, interfaces and wires by
 * ArticleID, and writes them all under an "ADB" root tagged with a source type. PasteArticle reads
 * that XML and gives every article a fresh GUID, repointing each child's PageID to it. It then
 * decides from the selected node type and the copied source type where to insert and what to
 * rename. Copy_Count is shared state: CopyArticle resets it to 1 and each PasteArticle call that
 * reaches its end raises it by one, which supplies the "_n" suffix on pasted names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Docks
{
    public partial class Articledatabase : System.Windows.Controls.Page, BELDANOR.DragDrop.IDropTarget
    {
        /// <summary>
        /// Copies the articles of one store to the clipboard. Each non-null filter argument narrows
        /// the set in turn, so passing all three as null copies the whole database. _sourcetype is
        /// stored unchanged as the root attribute, and PasteArticle reads it to choose its insert
        /// branch.
        /// </summary>
        public void CopyArticle(string _source, string _articleID, string _group, string _manufacturer, string _sourcetype)
        {
            try
            {
                // The wait cursor is reset after the outer try/catch, so it is cleared even when
                // an exception is shown.
                Mouse.OverrideCursor = Cursors.Wait;

                // The clipboard is cleared before any reading. If _source matches neither store,
                // or an error occurs, the clipboard is left empty rather than holding an earlier
                // copy.
                Clipboard.Clear();

                // Liste_F holds the main articles and Liste_F_Additional holds additional-article
                // rows. The other three lists collect the child records of every article that
                // passes the filters.
                List<BELDANOR.Classes.Article> Liste_F = new List<BELDANOR.Classes.Article>();
                List<BELDANOR.Classes.Article> Liste_F_Additional = new List<BELDANOR.Classes.Article>();
                List<BELDANOR.Classes.Datapoint> Liste_Datapoint = new List<BELDANOR.Classes.Datapoint>();
                List<BELDANOR.Classes.Wire> Liste_Wire = new List<BELDANOR.Classes.Wire>();
                List<BELDANOR.Classes.Interface> Liste_Interface = new List<BELDANOR.Classes.Interface>();

                // The local and server branches differ only in the database path and in the LinkID
                // reset that the server branch applies.
                if (_source == "DatabaseLocal")
                {
                    Liste_F = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                    Liste_F = Sort(Liste_F);

                    // The filters run one after another on the sorted list. For example, a
                    // manufacturer plus a group keeps only the articles matching both.
                    if (_manufacturer != null)
                    {
                        Liste_F = Liste_F.Where(x => x.Manufacturer_Long == _manufacturer).ToList();
                    }

                    if (_group != null)
                    {
                        Liste_F = Liste_F.Where(x => x.Group == _group).ToList();
                    }

                    if (_articleID != null)
                    {
                        Liste_F = Liste_F.Where(x => x.ArticleID == _articleID).ToList();
                    }

                    // Child rows are fetched with one query per table for each surviving article,
                    // so copying a whole database runs four reads per article.
                    foreach (BELDANOR.Classes.Article A in Liste_F)
                    {
                        Liste_F_Additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                        Liste_Datapoint.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                        Liste_Wire.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                        Liste_Interface.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                    }

                    // This inner try means an XML or clipboard failure shows an error but leaves
                    // Copy_Count unchanged. The outer catch covers database read errors.
                    try
                    {
                        XElement F_Save = new XElement("ADB");
                        // Children are added in a fixed order: articles, additional articles,
                        // datapoints, interfaces, wires. PasteArticle reads them by element name,
                        // so the order matters to the reader only through the parent GUID map it
                        // builds from the Article elements.
                        F_Save.Add(new XAttribute("sourcetype", _sourcetype));

                        foreach (BELDANOR.Classes.Article A in Liste_F)
                        {
                            F_Save.Add(A.XSave());
                        }

                        foreach (BELDANOR.Classes.Article A_A in Liste_F_Additional)
                        {
                            F_Save.Add(A_A.XSaveAdditional());
                        }

                        foreach (BELDANOR.Classes.Datapoint A_D in Liste_Datapoint)
                        {
                            F_Save.Add(A_D.XSave());
                        }

                        foreach (BELDANOR.Classes.Interface A_I in Liste_Interface)
                        {
                            F_Save.Add(A_I.XSave());
                        }

                        foreach (BELDANOR.Classes.Wire A_W in Liste_Wire)
                        {
                            F_Save.Add(A_W.XSave());
                        }

                        // The XML text goes out under the Xaml data format, which is the format
                        // PasteArticle checks for.
                        Clipboard.SetData(DataFormats.Xaml, F_Save.ToString());

                        // A fresh copy restarts the paste suffix, so the first paste of this data
                        // appends "_1".
                        Copy_Count = 1;
                    }
                    catch (Exception _e)
                    {
                        XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), _e.ToString(), XMessageBoxType.Error);
                    }
                }

                // This branch mirrors the local one but reads from the server resource path.
                if (_source == "DatabaseServer")
                {
                    Liste_F = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                    Liste_F = Sort(Liste_F);

                    if (_manufacturer != null)
                    {
                        Liste_F = Liste_F.Where(x => x.Manufacturer_Long == _manufacturer).ToList();
                    }

                    if (_group != null)
                    {
                        Liste_F = Liste_F.Where(x => x.Group == _group).ToList();
                    }

                    if (_articleID != null)
                    {
                        Liste_F = Liste_F.Where(x => x.ArticleID == _articleID).ToList();
                    }

                    foreach (BELDANOR.Classes.Article A in Liste_F)
                    {
                        // LinkID is blanked on every server article before serialization, so no
                        // copy taken from the server carries that value.
                        A.LinkID = "";
                        Liste_F_Additional.AddRange(if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                        Liste_Datapoint.AddRange(if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                        Liste_Wire.AddRange(if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                        Liste_Interface.AddRange(if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", A.ArticleID.ToString()).ToList());
                    }

                    try
                    {
                        XElement F_Save = new XElement("ADB");
                        F_Save.Add(new XAttribute("sourcetype", _sourcetype));

                        foreach (BELDANOR.Classes.Article A in Liste_F)
                        {
                            F_Save.Add(A.XSave());
                        }

                        foreach (BELDANOR.Classes.Article A_A in Liste_F_Additional)
                        {
                            F_Save.Add(A_A.XSaveAdditional());
                        }

                        foreach (BELDANOR.Classes.Datapoint A_D in Liste_Datapoint)
                        {
                            F_Save.Add(A_D.XSave());
                        }

                        foreach (BELDANOR.Classes.Interface A_I in Liste_Interface)
                        {
                            F_Save.Add(A_I.XSave());
                        }

                        foreach (BELDANOR.Classes.Wire A_W in Liste_Wire)
                        {
                            F_Save.Add(A_W.XSave());
                        }

                        // The payload is identical in shape to the local branch, so a paste
                        // handles it the same way apart from the source type string.
                        Clipboard.SetData(DataFormats.Xaml, F_Save.ToString());

                        Copy_Count = 1;
                    }
                    catch (Exception _e)
                    {
                        XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), _e.ToString(), XMessageBoxType.Error);
                    }
                }
            }
            catch (Exception _e)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), _e.ToString(), XMessageBoxType.Error);
            }

            // Reached on every path, since both catches swallow their exceptions.
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Pastes the clipboard XML under the selected tree node. Articles get new GUIDs, so
        /// pasting the same data twice creates two independent sets of records. Any parse, GUID or
        /// lookup failure is caught and shown, and nothing is inserted.
        /// </summary>
        public void PasteArticle()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // Without Xaml-format data nothing is pasted, but Copy_Count is still incremented
                // at the end.
                if (Clipboard.ContainsData(DataFormats.Xaml))
                {
                    string clipboardData = Clipboard.GetData(DataFormats.Xaml) as string;

                    // This return skips the Copy_Count increment at the end, unlike the other
                    // paths that paste nothing.
                    if (string.IsNullOrEmpty(clipboardData))
                    {
                        Mouse.OverrideCursor = null;
                        return;
                    }

                    XElement XML_Doc = XElement.Load(new StringReader(clipboardData));

                    if (XML_Doc == null)
                    {
                        Mouse.OverrideCursor = null;
                        return;
                    }

                    // A missing sourcetype attribute makes Attribute return null, and reading its
                    // Value throws, which ends in the error box.
                    string CopyType = XML_Doc.Attribute("sourcetype").Value;

                    // D_ID maps each copied ArticleID to its replacement. Every child element is
                    // remapped through it, so every child must belong to an article in the same
                    // payload.
                    Dictionary<Guid, Guid> D_ID = new Dictionary<Guid, Guid>();

                    List<BELDANOR.Classes.Article> Liste_F = new List<BELDANOR.Classes.Article>();
                    List<BELDANOR.Classes.Article> Liste_F_Additional = new List<BELDANOR.Classes.Article>();

                    List<BELDANOR.Classes.Datapoint> Liste_Datapoint = new List<BELDANOR.Classes.Datapoint>();
                    List<BELDANOR.Classes.Wire> Liste_Wire = new List<BELDANOR.Classes.Wire>();
                    List<BELDANOR.Classes.Interface> Liste_Interface = new List<BELDANOR.Classes.Interface>();

                    // Article elements must be read before any child elements, because the child
                    // loops look up D_ID.
                    foreach (XElement A in XML_Doc.Elements("Article"))
                    {
                        BELDANOR.Classes.Article F = new BELDANOR.Classes.Article(A);
                        Liste_F.Add(F);
                        // new Guid throws FormatException on an ArticleID that is not a GUID
                        // string. A duplicate ArticleID in the payload makes D_ID.Add throw
                        // ArgumentException.
                        Guid guidOld = new Guid(F.ArticleID);
                        Guid guidNew = Guid.NewGuid();
                        F.ArticleID = guidNew.ToString();
                        D_ID.Add(guidOld, guidNew);
                    }

                    // The PageID of an additional article holds the ArticleID of its parent, so it
                    // is rewritten to the parent's new GUID.
                    foreach (XElement A in XML_Doc.Elements("AdditionalArticle"))
                    {
                        BELDANOR.Classes.Article F = new BELDANOR.Classes.Article(A);
                        Liste_F_Additional.Add(F);
                        Guid guidOld = new Guid(F.PageID);
                        // A PageID with no entry in D_ID throws KeyNotFoundException. The outer
                        // catch then shows an error, and nothing has been inserted yet.
                        F.PageID = D_ID[guidOld].ToString();
                    }

                    foreach (XElement A in XML_Doc.Elements("Wire"))
                    {
                        BELDANOR.Classes.Wire W = new BELDANOR.Classes.Wire(A);
                        Liste_Wire.Add(W);
                        Guid guidOld = new Guid(W.PageID);
                        W.PageID = D_ID[guidOld].ToString();
                    }

                    foreach (XElement A in XML_Doc.Elements("Interface"))
                    {
                        BELDANOR.Classes.Interface I = new BELDANOR.Classes.Interface(A);
                        Liste_Interface.Add(I);
                        Guid guidOld = new Guid(I.PageID);
                        I.PageID = D_ID[guidOld].ToString();
                    }

                    foreach (XElement A in XML_Doc.Elements("Datapoint"))
                    {
                        BELDANOR.Classes.Datapoint D = new BELDANOR.Classes.Datapoint(A);
                        Liste_Datapoint.Add(D);
                        Guid guidOld = new Guid(D.PageID);
                        D.PageID = D_ID[guidOld].ToString();
                    }

                    // Only a TreeNodeArticle selection is a valid target. Anything else, or no
                    // selection, pastes nothing.
                    TreeNodeArticle N_Selected = Docking_Treeview.SelectedItem as TreeNodeArticle;

                    // Each node-type and copy-type pair below is distinct, so at most one branch
                    // runs, and at most one of InsertLocal or InsertServer becomes true.
                    if (N_Selected != null)
                    {
                        bool InsertLocal = false;
                        bool InsertServer = false;
                        bool RefreshLocal = false;

                        // A manufacturer pasted onto the database node keeps its groups and
                        // article names, and only the manufacturer gets the counter suffix.
                        if (N_Selected.Type == "DatabaseLocal" && CopyType == "ManufacturerLocal")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                // For example, copying manufacturer "ABC" and pasting twice onto
                                // the local database node yields "ABC_1" and then "ABC_2", since
                                // Copy_Count starts at 1 after the copy.
                                A.Manufacturer_Long = A.Manufacturer_Long + "_" + Copy_Count.ToString();
                            }
                            // Manufacturer pastes reload the whole tree instead of adding nodes
                            // one by one through PasteArticleTree.
                            RefreshLocal = true;
                            InsertLocal = true;
                        }
                        // A group pasted onto a manufacturer node is renamed with the suffix and
                        // moved under the target manufacturer by overwriting Manufacturer_Long.
                        if (N_Selected.Type == "ManufacturerLocal" && CopyType == "GroupLocal")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Group = A.Group + "_" + Copy_Count.ToString();
                                A.Manufacturer_Long = N_Selected.Name;
                                // Each article is added to the visible tree under the named store
                                // as it is modified.
                                PasteArticleTree(A, "DatabaseLocal");
                            }
                            InsertLocal = true;
                        }
                        // Article pastes onto a group node take their manufacturer from the
                        // group's parent node and their group from the node itself. Only the
                        // article name gets the suffix.
                        if (N_Selected.Type == "GroupLocal" && CopyType == "ArticleLocal")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Name = A.Name + "_" + Copy_Count.ToString();
                                // This relies on a group node always having a manufacturer node as
                                // _parent.
                                A.Manufacturer_Long = N_Selected._parent.Name;
                                A.Group = N_Selected.Name;
                                PasteArticleTree(A, "DatabaseLocal");
                            }
                            InsertLocal = true;
                        }

                        // The server branches repeat the local rules against the server tree and
                        // database.
                        if (N_Selected.Type == "DatabaseServer" && CopyType == "ManufacturerServer")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Manufacturer_Long = A.Manufacturer_Long + "_" + Copy_Count.ToString();
                            }
                            RefreshLocal = true;
                            InsertServer = true;
                        }
                        if (N_Selected.Type == "ManufacturerServer" && CopyType == "GroupServer")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Group = A.Group + "_" + Copy_Count.ToString();
                                A.Manufacturer_Long = N_Selected.Name;
                                PasteArticleTree(A, "DatabaseServer");
                            }

                            InsertServer = true;
                        }
                        if (N_Selected.Type == "GroupServer" && CopyType == "ArticleServer")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Name = A.Name + "_" + Copy_Count.ToString();
                                A.Manufacturer_Long = N_Selected._parent.Name;
                                A.Group = N_Selected.Name;
                                PasteArticleTree(A, "DatabaseServer");
                            }

                            InsertServer = true;
                        }

                        // IncludesReferences is set only by pastes across stores, local to server
                        // or server to local.
                        bool IncludesReferences = false;

                        // A server manufacturer pasted onto the local database node is treated
                        // like a local manufacturer paste, plus a check for referenced files.
                        if( N_Selected.Type == "DatabaseLocal" && CopyType == "ManufacturerServer")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Manufacturer_Long = A.Manufacturer_Long + "_" + Copy_Count.ToString();
                            }
                            // This marks the paste as crossing stores, so the file-path check
                            // below runs before inserting.
                            IncludesReferences = true;
                            RefreshLocal = true;
                            InsertLocal = true;
                        }
                        if (N_Selected.Type == "ManufacturerLocal" && CopyType == "GroupServer")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Group = A.Group + "_" + Copy_Count.ToString();
                                A.Manufacturer_Long = N_Selected.Name;
                                PasteArticleTree(A, "DatabaseLocal");
                            }
                            IncludesReferences = true;
                            InsertLocal = true;
                        }
                        if (N_Selected.Type == "GroupLocal" && CopyType == "ArticleServer")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Name = A.Name + "_" + Copy_Count.ToString();
                                A.Manufacturer_Long = N_Selected._parent.Name;
                                A.Group = N_Selected.Name;
                                PasteArticleTree(A, "DatabaseLocal");
                            }
                            IncludesReferences = true;
                            InsertLocal = true;
                        }

                        if (N_Selected.Type == "DatabaseServer" && CopyType == "ManufacturerLocal")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Manufacturer_Long = A.Manufacturer_Long + "_" + Copy_Count.ToString();
                            }
                            IncludesReferences = true;
                            RefreshLocal = true;
                            InsertServer = true;
                        }
                        if (N_Selected.Type == "ManufacturerServer" && CopyType == "GroupLocal")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Group = A.Group + "_" + Copy_Count.ToString();
                                A.Manufacturer_Long = N_Selected.Name;
                                PasteArticleTree(A, "DatabaseServer");
                            }

                            IncludesReferences = true;
                            InsertServer = true;
                        }
                        if (N_Selected.Type == "GroupServer" && CopyType == "ArticleLocal")
                        {
                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                A.Name = A.Name + "_" + Copy_Count.ToString();
                                A.Manufacturer_Long = N_Selected._parent.Name;
                                A.Group = N_Selected.Name;
                                PasteArticleTree(A, "DatabaseServer");
                            }

                            IncludesReferences = true;
                            InsertServer = true;
                        }

                        // Referenced files are detected only through the article fields. The check
                        // shows a notice and does not block the insert.
                        if (IncludesReferences)
                        {
                            bool HasReferencedFile = false;

                            foreach (BELDANOR.Classes.Article A in Liste_F)
                            {
                                // Any path field longer than one character counts as a reference,
                                // so empty or one-character values are ignored.
                                if (A.File_Path_1.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                                if (A.File_Path_2.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                                if (A.File_Path_3.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                                if (A.File_Path_4.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                            }

                            foreach (BELDANOR.Classes.Article A in Liste_F_Additional)
                            {
                                if (A.File_Path_1.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                                if (A.File_Path_2.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                                if (A.File_Path_3.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                                if (A.File_Path_4.Length > 1)
                                {
                                    HasReferencedFile = true;
                                }
                            }

                            // The notice is shown once per paste, however many articles carry file
                            // paths.
                            if (HasReferencedFile)
                            {
                                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.ReferencedFilesFound"), XMessageBoxType.Information);
                            }
                        }

                        // All five lists go to the database in one call, after the in-memory
                        // renaming and GUID remapping are complete.
                        if (InsertLocal)
                        {
                            if_sqlite.Insert_All_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", Liste_F, Liste_F_Additional, Liste_Interface, Liste_Datapoint, Liste_Wire);
                            // RefreshLocal is set only by manufacturer pastes, whose tree nodes
                            // were not added through PasteArticleTree.
                            if (RefreshLocal)
                            {
                                LoadLocal();
                            }
                        }

                        // The same RefreshLocal flag decides whether the server tree is reloaded
                        // after a server insert.
                        if (InsertServer)
                        {
                            if_sqlite.Insert_All_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", Liste_F, Liste_F_Additional, Liste_Interface, Liste_Datapoint, Liste_Wire);

                            if (RefreshLocal)
                            {
                                LoadServer();
                            }
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                // Any failure in parsing, remapping or inserting lands here. The counter still
                // advances below.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), _e.ToString(), XMessageBoxType.Error);
            }

            // Incremented after every paste that gets past the early returns, including failed or
            // unmatched pastes, so suffixes can skip numbers.
            Copy_Count = Copy_Count + 1;

            Mouse.OverrideCursor = null;
        }
    }
}
