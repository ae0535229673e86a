/*
 * Keeps an in-memory list of pages, each holding ten lists of entries: components, datapoints,
 * interfaces, wires, articles, additional articles, modules, module IOs, descriptions and
 * paragraphs. It copies that list to and from two XML files under the project cache path. XLoad
 * fills DatabasePages from BA-Database.xml and then merges BA-Description.xml into the same pages
 * by ID. The save methods replace some or all lists of selected pages from lists the caller passes
 * in, then rewrite the files from the whole in-memory list. The Get methods read a page back by ID
 * and convert its entries through DefaultSave or ExcelSave. DatabasePages is the only shared
 * state, and errors in the load and save paths are shown in a message box rather than thrown.
 */
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR
{
    /// <summary>
    /// Pages are keyed by a string ID compared with ordinary string equality, so IDs that differ
    /// only in letter case count as different pages. Every method that writes files serializes all
    /// of DatabasePages, not only the pages it changed. Any change made directly to the list or to
    /// a page therefore reaches disk with the next save of either file.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Pages are kept in insertion order. Every lookup in this class takes the first page whose
        /// ID matches, so when two pages share an ID the later one can be reached only by
        /// iterating, as the save loops do when they write every page.
        /// </summary>
        public List<DatabasePage> DatabasePages { get; set; }

        /// <summary>
        /// Starts with an empty page list. Before XLoad, the Get methods return empty lists and
        /// XSave writes two files that hold only an empty project root.
        /// </summary>
        public Database() 
        {
            this.DatabasePages = new List<DatabasePage>();
        }
        /// <summary>
        /// Writes the whole in-memory state to disk without changing it. Page order in both files
        /// follows the order of DatabasePages. XElement.Save replaces the previous file content, so
        /// entries that exist only on disk are lost.
        /// </summary>
        public void XSave()
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                // Both roots are named project. One collects each page's XSave output and the
                // other each page's XSaveDescription output, so a single pass over the pages
                // builds both documents.
                XElement xProject = new XElement("project");
                XElement xDescriptions = new XElement("project");
                foreach (DatabasePage databasePage in this.DatabasePages)
                {
                    xProject.Add(databasePage.XSave());
                    xDescriptions.Add(databasePage.XSaveDescription());
                }
                // The path is built by plain string concatenation, so the XFilesProject folder
                // must already exist under G_ProjectCache.G.Path; otherwise Save throws and the
                // catch below reports it. The database file is written first, so a failure here
                // means the description file is not written either.
                xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
                // If this second write fails, the database file on disk is already new while the
                // description file still holds its previous content. The two files can then
                // disagree until the next successful save.
                xDescriptions.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml");
                stopwatch.Stop();
            }
            catch (Exception ex)
            {
                LanguageConverter languageConverter = new LanguageConverter();
                // The exception is not rethrown. The method returns normally, and only the message
                // box tells the user that saving failed: its title is the localized text for
                // LANG.IC.Error and its body is the full exception text.
                XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Reads both XML files into DatabasePages. Pages are appended to the current list and
        /// nothing is cleared first, so calling XLoad twice without Clear holds every page twice.
        /// The Get methods then see only the first copy, and the next save writes both.
        /// </summary>
        public void XLoad()
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                XElement xProject = new XElement("project");
                // XElement.Load throws when the database file is missing or is not valid XML. The
                // catch then reports it, the description step below is skipped too, and
                // DatabasePages keeps whatever it held before.
                xProject = XElement.Load(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
                if (xProject != null)
                {
                    // Only direct page children of the root are read. Any other element placed
                    // directly under the root is ignored.
                    foreach (XElement xPage in xProject.Elements("page"))
                    {
                        DatabasePage databasePage = new DatabasePage();
                        // For a page element without an id attribute, Attribute returns null and
                        // reading Value throws. Pages already read stay in the list, and the rest
                        // of both files is not loaded.
                        databasePage.ID = xPage.Attribute("id").Value;
                        // The page is added before its entries are built. If one of the entry
                        // constructors below throws, this page stays in the list with only the
                        // entries read so far.
                        this.DatabasePages.Add(databasePage);

                        // Each entry kind is read from its own element name. The spelling must
                        // match the saved file exactly: modul_io has an underscore while
                        // additionalarticle has none. An element with any other name is skipped
                        // silently.
                        IEnumerable<XElement> Components = xPage.Elements("component");
                        IEnumerable<XElement> Datapoints = xPage.Elements("datapoint");
                        IEnumerable<XElement> Interfaces = xPage.Elements("interface");
                        IEnumerable<XElement> Wires = xPage.Elements("wire");
                        IEnumerable<XElement> Articles = xPage.Elements("article");
                        IEnumerable<XElement> AdditionalArticles = xPage.Elements("additionalarticle");
                        IEnumerable<XElement> Moduls = xPage.Elements("modul");
                        IEnumerable<XElement> ModulIOs = xPage.Elements("modul_io");

                        foreach (XElement XComponent in Components)
                        {
                            DatabaseComponent databaseComponent = new DatabaseComponent(XComponent);
                            // PageID is assigned from the enclosing page after construction. After
                            // loading, each entry's PageID therefore equals the ID of the page
                            // whose list holds it, which the save methods later rely on when they
                            // filter input by PageID.
                            databaseComponent.PageID = databasePage.ID;
                            databasePage.DatabaseComponents.Add(databaseComponent);
                        }
                        foreach (XElement XDatapoint in Datapoints)
                        {
                            // Datapoints follow the same construct, tag and append steps. Their
                            // order within the page matches the order of the elements in the file.
                            DatabaseDatapoint databaseDatapoint = new DatabaseDatapoint(XDatapoint);
                            databaseDatapoint.PageID = databasePage.ID;
                            databasePage.DatabaseDatapoints.Add(databaseDatapoint);
                        }
                        foreach (XElement XInterface in Interfaces)
                        {
                            DatabaseInterface databaseInterface = new DatabaseInterface(XInterface);
                            databaseInterface.PageID = databasePage.ID;
                            databasePage.DatabaseInterfaces.Add(databaseInterface);
                        }
                        foreach (XElement XWire in Wires)
                        {
                            DatabaseWire databaseWire = new DatabaseWire(XWire);
                            databaseWire.PageID = databasePage.ID;
                            databasePage.DatabaseWires.Add(databaseWire);
                        }
                        foreach (XElement XArticle in Articles)
                        {
                            DatabaseArticle databaseArticle = new DatabaseArticle(XArticle);
                            databaseArticle.PageID = databasePage.ID;
                            databasePage.DatabaseArticles.Add(databaseArticle);
                        }
                        foreach (XElement XAdditionalArticle in AdditionalArticles)
                        {
                            // Additional articles use the same DatabaseArticle type as ordinary
                            // articles. They are kept apart only by their element name and by
                            // going into DatabaseAdditionalArticles.
                            DatabaseArticle databaseArticle = new DatabaseArticle(XAdditionalArticle);
                            databaseArticle.PageID = databasePage.ID;
                            databasePage.DatabaseAdditionalArticles.Add(databaseArticle);
                        }
                        foreach (XElement XModul in Moduls)
                        {
                            // Modules are loaded before module IOs, but the two lists are kept
                            // separately here. The link between them is made later by ModulID in
                            // GetDefaultInfoModulIOsPage.
                            DatabaseModul databaseModul = new DatabaseModul(XModul);
                            databaseModul.PageID = databasePage.ID;
                            databasePage.DatabaseModuls.Add(databaseModul);
                        }
                        foreach (XElement XModulIO in ModulIOs)
                        {
                            DatabaseModulIO databaseModulIO = new DatabaseModulIO(XModulIO);
                            databaseModulIO.PageID = databasePage.ID;
                            databasePage.DatabaseModulIOs.Add(databaseModulIO);
                        }
                    }
                }
                // A missing description file is created as an empty project root before loading.
                // Projects that never had that file therefore load without error and gain an empty
                // one on disk.
                if (!File.Exists(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml"))
                {
                    XElement xResetProject = new XElement("project");
                    xResetProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml");
                }
                XElement xProjectDescription = new XElement("project");
                // Loading still throws here for a malformed file. The catch reports it after all
                // database pages are already in memory, so the project opens without descriptions
                // and paragraphs.
                xProjectDescription = XElement.Load(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml");
                if (xProjectDescription != null)
                {
                    foreach (XElement XPage in xProjectDescription.Elements("page"))
                    {
                        // Description pages are matched to loaded pages by ID. For example, if the
                        // database file has P1 and P2 and the description file has P2 and P3, then
                        // P2's descriptions go into the existing P2 object and a new page P3 is
                        // appended.
                        bool IfDatabasePageExists = DatabasePages.Any(x => x.ID == XPage.Attribute("id").Value);
                        DatabasePage databasePage = new DatabasePage();
                        if (IfDatabasePageExists)
                        {
                            // When several pages share the ID, descriptions and paragraphs go to
                            // the first of them.
                            databasePage = DatabasePages.FirstOrDefault(x => x.ID == XPage.Attribute("id").Value);
                        }
                        else
                        {
                            databasePage.ID = XPage.Attribute("id").Value;
                            // A page listed only in the description file is created here with just
                            // descriptions and paragraphs. Its other eight lists stay as the
                            // DatabasePage constructor leaves them.
                            this.DatabasePages.Add(databasePage);
                        }

                        IEnumerable<XElement> Descriptions = XPage.Elements("description");
                        IEnumerable<XElement> Paragraphs = XPage.Elements("paragraph");

                        // Entries are appended to the page's existing lists, so descriptions the
                        // page already held in memory are kept next to the loaded ones.
                        foreach (XElement Description in Descriptions)
                        {
                            DatabaseDescription databaseDescription = new DatabaseDescription(Description);
                            // As with the database entries, PageID is set from the resolved page.
                            // For a page found by ID, this is the ID of that existing page.
                            databaseDescription.PageID = databasePage.ID;
                            databasePage.DatabaseDescriptions.Add(databaseDescription);
                        }
                        foreach (XElement Paragraph in Paragraphs)
                        {
                            DatabaseParagraph databaseParagraph = new DatabaseParagraph(Paragraph);
                            databaseParagraph.PageID = databasePage.ID;
                            databasePage.DatabaseParagraphs.Add(databaseParagraph);
                        }
                    }
                }
                stopwatch.Stop();
            }
            catch (Exception ex)
            {
                LanguageConverter languageConverter = new LanguageConverter();
                XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Replaces the list with a new one instead of emptying it. Code holding a reference to the
        /// old list keeps seeing the old pages, and files on disk are not changed.
        /// </summary>
        public void Clear()
        {
            this.DatabasePages = new List<DatabasePage>();
        }
        /// <summary>
        /// Removes a page from memory only; nothing is written to disk. An unknown ID returns
        /// without any change. With duplicate IDs, only the first match is removed and the later
        /// copy stays.
        /// </summary>
        public void DeletePage(string Id)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                // The lookup and removal run inside the try block, so an exception here is
                // reported in the message box and the list keeps the page.
                DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
                if (databasePage == null) return;
                this.DatabasePages.Remove(databasePage);
                stopwatch.Stop();
            }
            catch (Exception ex)
            {
                LanguageConverter languageConverter = new LanguageConverter();
                XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Replaces one page completely from the ten lists passed in, then rewrites both files.
        /// Returns false when both files were written and true when an exception was caught and
        /// reported, so a true result means the save did not finish.
        /// </summary>
        public bool DeleteAndSavePage(string Id, List<Component> Components, List<Datapoint> Datapoints, List<Wire> Wires, List<Interface> Interfaces, List<Classes.Article> Articles, List<Classes.Article> AdditionalArticles, List<Modul> Moduls, List<ModulIO> ModulIOs, List<Description> Descriptions, List<Paragraph> Paragraphs)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                /// Alte Page löschen
                DatabasePage databasePageOld = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
                // The existing page with this ID is removed and a fresh one is appended at the
                // end, which moves the page. With pages A, B, C and Id B, both the list and the
                // files end up in the order A, C, B.
                if (databasePageOld != null)
                {
                    this.DatabasePages.Remove(databasePageOld);
                }
                ///Neue Page anlegen
                DatabasePage databasePage = new DatabasePage();
                // The new page is added before its entries are built. If a list argument is null,
                // Count throws after the old page is already gone, leaving a partly filled page in
                // memory while the files on disk stay unchanged.
                databasePage.ID = Id;
                this.DatabasePages.Add(databasePage);
                ///Elemente anlegen
                for (int i = 0; i < Components.Count(); i++)
                {
                    // Each item of each list is taken whatever its own PageID is. The caller
                    // decides which items belong to this page; nothing is filtered here.
                    databasePage.DatabaseComponents.Add(new DatabaseComponent(Components[i]));
                }
                for (int i = 0; i < Datapoints.Count(); i++)
                {
                    databasePage.DatabaseDatapoints.Add(new DatabaseDatapoint(Datapoints[i]));
                }
                for (int i = 0; i < Interfaces.Count(); i++)
                {
                    databasePage.DatabaseInterfaces.Add(new DatabaseInterface(Interfaces[i]));
                }
                for (int i = 0; i < Wires.Count(); i++)
                {
                    databasePage.DatabaseWires.Add(new DatabaseWire(Wires[i]));
                }
                for (int i = 0; i < Articles.Count(); i++)
                {
                    databasePage.DatabaseArticles.Add(new DatabaseArticle(Articles[i]));
                }
                for (int i = 0; i < AdditionalArticles.Count(); i++)
                {
                    // Additional articles go into their own list although they share the
                    // DatabaseArticle type, so the two article kinds stay apart in memory.
                    databasePage.DatabaseAdditionalArticles.Add(new DatabaseArticle(AdditionalArticles[i]));
                }
                for (int i = 0; i < Moduls.Count(); i++)
                {
                    databasePage.DatabaseModuls.Add(new DatabaseModul(Moduls[i]));
                }
                for (int i = 0; i < ModulIOs.Count(); i++)
                {
                    databasePage.DatabaseModulIOs.Add(new DatabaseModulIO(ModulIOs[i]));
                }
                for (int i = 0; i < Descriptions.Count(); i++)
                {
                    // Descriptions and paragraphs also go into this page, which is why the
                    // description file is rewritten below together with the database file.
                    databasePage.DatabaseDescriptions.Add(new DatabaseDescription(Descriptions[i]));
                }
                for (int i = 0; i < Paragraphs.Count(); i++)
                {
                    databasePage.DatabaseParagraphs.Add(new DatabaseParagraph(Paragraphs[i]));
                }
                ///Speichern der Datenbank

                XElement xProject = new XElement("project");
                XElement xDescriptions = new XElement("project");
                foreach (DatabasePage databasePageFor in this.DatabasePages)
                {
                    // All pages are serialized, not only the replaced one, because each file holds
                    // the full project.
                    xProject.Add(databasePageFor.XSave());
                    xDescriptions.Add(databasePageFor.XSaveDescription());
                }
                // As in XSave, the database file is written before the description file, so a
                // failure leaves the description file at its previous state.
                xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
                xDescriptions.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml");
                stopwatch.Stop();
            }
            catch (Exception ex)
            {
                LanguageConverter languageConverter = new LanguageConverter();
                XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                // True here signals to the caller that saving failed after the message box was
                // shown.
                return true;
            }

            // False signals that both files were written.
            return false;
        }
        /// <summary>
        /// Replaces only the modules and module IOs of the pages named in Pages, taking from Moduls
        /// and ModulIOs the items whose PageID equals each name. It then rewrites the database file
        /// alone. Names without a page in memory are skipped, items for pages not named are
        /// ignored, and the description file on disk is left as it is.
        /// </summary>
        public void DeleteAndSaveMatching(string Path, List<string> Pages, List<Modul> Moduls, List<ModulIO> ModulIOs)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                /// Pages holen uns sukkzessive bearbeiten
                List<DatabasePage> databasePages = new List<DatabasePage>();
                foreach (string page in Pages)
                {
                    DatabasePage databasePage = this.DatabasePages.Where(x => x.ID == page).FirstOrDefault();
                    if (databasePage != null)
                    {
                        databasePages.Add(databasePage);
                        // Both lists are emptied before refilling, so a named page without
                        // matching items ends up with no modules and no module IOs. For Pages =
                        // [P1] and a Moduls list holding only P2 items, P1 loses all its modules.
                        databasePage.DatabaseModuls.Clear();
                        databasePage.DatabaseModulIOs.Clear();
                        ///Elemente anlegen
                        List<Modul> Moduls_Modul = Moduls.Where(x => x.PageID == page).ToList();
                        for (int i = 0; i < Moduls_Modul.Count(); i++)
                        {
                            databasePage.DatabaseModuls.Add(new DatabaseModul(Moduls_Modul[i]));
                        }
                        List<ModulIO> ModulIOs_Modul = ModulIOs.Where(x => x.PageID == page).ToList();
                        for (int i = 0; i < ModulIOs_Modul.Count(); i++)
                        {
                            databasePage.DatabaseModulIOs.Add(new DatabaseModulIO(ModulIOs_Modul[i]));
                        }
                    }
                }
                ///Speichern der Datenbank
                XElement xProject = new XElement("project");
                // Every page is written, so changes made directly in DatabasePages since the last
                // save reach disk here as well.
                foreach (DatabasePage databasePage in this.DatabasePages)
                {
                    xProject.Add(databasePage.XSave());
                }
                // Only the database file is written. Descriptions held in memory reach disk only
                // through a method that also writes the description file.
                xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
                stopwatch.Stop();
            }
            catch (Exception ex)
            {
                LanguageConverter languageConverter = new LanguageConverter();
                XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Replaces the ordinary and additional articles of each page that at least one supplied
        /// article refers to, then rewrites the database file only. A page that has articles in
        /// memory but none in either input list keeps them unchanged.
        /// </summary>
        public void DeleteAndSaveArticles(string Path, List<Classes.Article> Articles, List<Classes.Article> AdditionalArticles)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                /// Eine Liste der Pages, welche nun geändert / überschrieben werden sollen.
                List<string> PageIDs = new List<string>();
                // Page IDs are collected from both lists in order of first appearance, without
                // duplicates. Articles on P1, P2, P1 plus additional articles on P3 give P1, P2,
                // P3.
                foreach (Classes.Article article in Articles)
                {
                    if (!PageIDs.Contains(article.PageID))
                    {
                        PageIDs.Add(article.PageID);
                    }
                }
                foreach (Classes.Article article in AdditionalArticles)
                {
                    if (!PageIDs.Contains(article.PageID))
                    {
                        PageIDs.Add(article.PageID);
                    }
                }
                /// Pages holen uns sukkzessive bearbeiten
                List<DatabasePage> databasePages = new List<DatabasePage>();
                foreach (string page in PageIDs)
                {
                    DatabasePage databasePage = this.DatabasePages.Where(x => x.ID == page).FirstOrDefault();
                    // Referenced pages that are not in memory are skipped, so articles naming such
                    // a page are not saved anywhere.
                    if (databasePage != null)
                    {
                        databasePages.Add(databasePage);
                        // Both article lists are cleared even when only one input list has items
                        // for this page. A page referenced only by additional articles therefore
                        // also loses its ordinary articles.
                        databasePage.DatabaseArticles.Clear();
                        databasePage.DatabaseAdditionalArticles.Clear();
                        ///Elemente anlegen
                        List<Classes.Article> Articles_Component = Articles.Where(x => x.PageID == page).ToList();
                        for (int i = 0; i < Articles_Component.Count(); i++)
                        {
                            databasePage.DatabaseArticles.Add(new DatabaseArticle(Articles_Component[i]));
                        }
                        // Filtering by PageID again picks this page's share out of each combined
                        // input list. Items keep the order in which they appear in the input.
                        List<Classes.Article> AdditionalArticles_Component = AdditionalArticles.Where(x => x.PageID == page).ToList();
                        for (int i = 0; i < AdditionalArticles_Component.Count(); i++)
                        {
                            databasePage.DatabaseAdditionalArticles.Add(new DatabaseArticle(AdditionalArticles_Component[i]));
                        }
                    }
                }
                ///Speichern der Datenbank
                XElement xProject = new XElement("project");
                foreach (DatabasePage databasePage in this.DatabasePages)
                {
                    xProject.Add(databasePage.XSave());
                }
                // The whole project goes into the database file, including pages this call did not
                // touch.
                xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
                stopwatch.Stop();
            }
            catch (Exception ex)
            {
                LanguageConverter languageConverter = new LanguageConverter();
                XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Replaces wires page by page; the pages touched are exactly those named by some wire's
        /// PageID. With wires on P1 and P2 and page P3 holding wires in memory, P3 keeps its wires
        /// while P1 and P2 end up with exactly the wires supplied.
        /// </summary>
        public void DeleteAndSaveWires(string Path, List<Wire> Wires)
    {
        try
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            /// Eine Liste der Pages, welche nun geändert / überschrieben werden sollen.
            List<string> PageIDs = new List<string>();
            // An empty Wires list yields no page IDs. Nothing changes in memory, but the database
            // file is still rewritten from memory below.
            foreach (Wire wire in Wires)
            {
                if (!PageIDs.Contains(wire.PageID))
                {
                    PageIDs.Add(wire.PageID);
                }
            }
            /// Pages holen uns sukkzessive bearbeiten
            List<DatabasePage> databasePages = new List<DatabasePage>();
            foreach (string page in PageIDs)
            {
                DatabasePage databasePage = this.DatabasePages.Where(x => x.ID == page).FirstOrDefault();
                if (databasePage != null)
                {
                    databasePages.Add(databasePage);
                    // Clearing first makes the update a replacement of the page's wires rather
                    // than an addition to them.
                    databasePage.DatabaseWires.Clear();
                    ///Elemente anlegen
                    List<Wire> Wires_Component = Wires.Where(x => x.PageID == page).ToList();
                    for (int i = 0; i < Wires_Component.Count(); i++)
                    {
                        databasePage.DatabaseWires.Add(new DatabaseWire(Wires_Component[i]));
                    }
                }
            }
            ///Speichern der Datenbank
            XElement xProject = new XElement("project");
            foreach (DatabasePage databasePage in this.DatabasePages)
            {
                xProject.Add(databasePage.XSave());
            }
            // The description file is not written by this method.
            xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
            stopwatch.Stop();
        }
        catch (Exception ex)
        {
            LanguageConverter languageConverter = new LanguageConverter();
            XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
    }
    /// <summary>
    /// Replaces datapoints per page in the same way the wire method replaces wires. Datapoints
    /// whose page is not in memory are dropped, and pages not named by any datapoint keep theirs.
    /// </summary>
    public void DeleteAndSaveDatapoints(string Path, List<Datapoint> Datapoints)
    {
        try
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            /// Eine Liste der Pages, welche nun geändert / überschrieben werden sollen.
            List<string> PageIDs = new List<string>();
            // Each distinct PageID is kept once, in order of first appearance. Datapoints on P2,
            // P1, P2 give the page order P2, P1 for the update below.
            foreach (Datapoint datapoint in Datapoints)
            {
                if (!PageIDs.Contains(datapoint.PageID))
                {
                    PageIDs.Add(datapoint.PageID);
                }
            }
            /// Pages holen uns sukkzessive bearbeiten
            List<DatabasePage> databasePages = new List<DatabasePage>();
            foreach (string page in PageIDs)
            {
                DatabasePage databasePage = this.DatabasePages.Where(x => x.ID == page).FirstOrDefault();
                if (databasePage != null)
                {
                    databasePages.Add(databasePage);
                    // The page's datapoints are removed before the supplied ones are added. A
                    // datapoint missing from the input for a named page is gone afterwards.
                    databasePage.DatabaseDatapoints.Clear();
                    ///Elemente anlegen
                    List<Datapoint> Datapoints_Component = Datapoints.Where(x => x.PageID == page).ToList();
                    for (int i = 0; i < Datapoints_Component.Count(); i++)
                    {
                        databasePage.DatabaseDatapoints.Add(new DatabaseDatapoint(Datapoints_Component[i]));
                    }
                }
            }
            ///Speichern der Datenbank
            XElement xProject = new XElement("project");
            foreach (DatabasePage databasePage in this.DatabasePages)
            {
                xProject.Add(databasePage.XSave());
            }
            // Descriptions are not written, so the description file keeps its previous content.
            xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
            stopwatch.Stop();
        }
        catch (Exception ex)
        {
            LanguageConverter languageConverter = new LanguageConverter();
            XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
    }
    /// <summary>
    /// Replaces the components of each page named by some component's PageID and rewrites the
    /// database file. Pages that appear in no component's PageID are left with their current
    /// components.
    /// </summary>
    public void DeleteAndSaveComponents(string Path, List<Component> Components)
    {
        try
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            /// Eine Liste der Pages, welche nun geändert / überschrieben werden sollen.
            List<string> PageIDs = new List<string>();
            // A null Components list makes this foreach throw. The catch reports it before any
            // page has been changed.
            foreach (Component component in Components)
            {
                if (!PageIDs.Contains(component.PageID))
                {
                    PageIDs.Add(component.PageID);
                }
            }
            /// Pages holen uns sukkzessive bearbeiten
            List<DatabasePage> databasePages = new List<DatabasePage>();
            foreach (string page in PageIDs)
            {
                DatabasePage databasePage = this.DatabasePages.Where(x => x.ID == page).FirstOrDefault();
                if (databasePage != null)
                {
                    databasePages.Add(databasePage);
                    // Only the component list of each page is replaced; its datapoints, wires and
                    // other lists stay as they are.
                    databasePage.DatabaseComponents.Clear();
                    ///Elemente anlegen
                    List<Component> Components_Component = Components.Where(x => x.PageID == page).ToList();
                    for (int i = 0; i < Components_Component.Count(); i++)
                    {
                        databasePage.DatabaseComponents.Add(new DatabaseComponent(Components_Component[i]));
                    }
                }
            }
            ///Speichern der Datenbank
            XElement xProject = new XElement("project");
            foreach (DatabasePage databasePage in this.DatabasePages)
            {
                xProject.Add(databasePage.XSave());
            }
            // As in the other single-kind methods, the write covers all pages and leaves the
            // description file alone.
            xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
            stopwatch.Stop();
        }
        catch (Exception ex)
        {
            LanguageConverter languageConverter = new LanguageConverter();
            XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
    }
    /// <summary>
    /// Takes the Excel-row collections of a table view and replaces six entry lists for each page
    /// that any row refers to. Modules are replaced as well when Moduls is not null. Module IOs,
    /// descriptions and paragraphs are not changed, and both files are rewritten at the end.
    /// </summary>
    public void DeleteAndSaveTabel(string Path, ObservableCollection<ExcelComponent> Components, ObservableCollection<ExcelDatapoint> Datapoints, ObservableCollection<ExcelWire> Wires, ObservableCollection<ExcelInterface> Interfaces, ObservableCollection<ExcelArticle> Articles, ObservableCollection<ExcelArticle> AdditionalArticles, ObservableCollection<ExcelModul> Moduls)
    {
        try
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            /// Eine Liste der Pages, welche nun geändert / überschrieben werden sollen.
            List<string> PageIDs = new List<string>();
            // Page IDs are gathered from every input in turn, in order of first appearance, so the
            // union of all referenced pages is processed once each.
            foreach (ExcelComponent component in Components)
            {
                if (!PageIDs.Contains(component.PageID))
                {
                    PageIDs.Add(component.PageID);
                }
            }

            foreach (ExcelDatapoint datapoint in Datapoints)
            {
                if (!PageIDs.Contains(datapoint.PageID))
                {
                    PageIDs.Add(datapoint.PageID);
                }
            }
            foreach (ExcelWire wire in Wires)
            {
                if (!PageIDs.Contains(wire.PageID))
                {
                    PageIDs.Add(wire.PageID);
                }
            }
            foreach (ExcelInterface Interface in Interfaces)
            {
                if (!PageIDs.Contains(Interface.PageID))
                {
                    PageIDs.Add(Interface.PageID);
                }
            }
            foreach (ExcelArticle article in Articles)
            {
                if (!PageIDs.Contains(article.PageID))
                {
                    PageIDs.Add(article.PageID);
                }
            }
            foreach (ExcelArticle article in AdditionalArticles)
            {
                if (!PageIDs.Contains(article.PageID))
                {
                    PageIDs.Add(article.PageID);
                }
            }
            // Moduls is the only input that may be null. The other six collections are enumerated
            // without a check, and a null one throws before any page is changed.
            if (Moduls != null)
            {
                foreach (ExcelModul modul in Moduls)
                {
                    if (!PageIDs.Contains(modul.PageID))
                    {
                        PageIDs.Add(modul.PageID);
                    }
                }
            }
            /// Pages holen uns sukkzessive bearbeiten
            List<DatabasePage> databasePages = new List<DatabasePage>();
            foreach (string page in PageIDs)
            {
                DatabasePage databasePage = this.DatabasePages.Where(x => x.ID == page).FirstOrDefault();
                // Pages referenced by rows but absent from memory are skipped, so those rows are
                // not stored.
                if (databasePage != null)
                {
                    databasePages.Add(databasePage);
                    // The six table-backed lists are cleared for each referenced page, even for
                    // kinds that have no rows for this page. A page named only by a wire row
                    // therefore loses its components, datapoints, interfaces and articles.
                    databasePage.DatabaseComponents.Clear();
                    databasePage.DatabaseDatapoints.Clear();
                    databasePage.DatabaseWires.Clear();
                    databasePage.DatabaseInterfaces.Clear();
                    databasePage.DatabaseArticles.Clear();
                    databasePage.DatabaseAdditionalArticles.Clear();
                    // A null Moduls leaves every page's modules as they were. A non-null one, even
                    // an empty one, clears the modules of each referenced page before refilling.
                    if (Moduls != null)
                    {
                        databasePage.DatabaseModuls.Clear();
                        List<ExcelModul> Moduls_Page = Moduls.Where(x => x.PageID == page).ToList();
                        if (Moduls_Page != null)
                        {
                            for (int i = 0; i < Moduls_Page.Count(); i++)
                            {
                                databasePage.DatabaseModuls.Add(new DatabaseModul(Moduls_Page[i]));
                            }
                        }
                    }
                    ///Elemente anlegen
                    List<ExcelComponent> Components_Page = Components.Where(x => x.PageID == page).ToList();
                    if (Components_Page != null)
                    {
                        for (int i = 0; i < Components_Page.Count(); i++)
                        {
                            // Entries are built from the Excel row objects through the
                            // DatabaseComponent constructor that takes an ExcelComponent. Each
                            // entry kind has a matching constructor for its row type.
                            databasePage.DatabaseComponents.Add(new DatabaseComponent(Components_Page[i]));
                        }
                    }
                    List<ExcelDatapoint> Datapoints_Page = Datapoints.Where(x => x.PageID == page).ToList();
                    if (Datapoints_Page != null)
                    {
                        for (int i = 0; i < Datapoints_Page.Count(); i++)
                        {
                            databasePage.DatabaseDatapoints.Add(new DatabaseDatapoint(Datapoints_Page[i]));
                        }
                    }
                    List<ExcelWire> Wires_Page = Wires.Where(x => x.PageID == page).ToList();
                    if (Wires_Page != null)
                    {
                        for (int i = 0; i < Wires_Page.Count(); i++)
                        {
                            databasePage.DatabaseWires.Add(new DatabaseWire(Wires_Page[i]));
                        }
                    }
                    List<ExcelInterface> Interfaces_Page = Interfaces.Where(x => x.PageID == page).ToList();
                    if (Interfaces_Page != null)
                    {
                        for (int i = 0; i < Interfaces_Page.Count(); i++)
                        {
                            databasePage.DatabaseInterfaces.Add(new DatabaseInterface(Interfaces_Page[i]));
                        }
                    }
                    List<ExcelArticle> Articles_Page = Articles.Where(x => x.PageID == page).ToList();
                    if (Articles_Page != null)
                    {
                        for (int i = 0; i < Articles_Page.Count(); i++)
                        {
                            // Ordinary and additional article rows share the ExcelArticle type and
                            // are kept apart only by the input collection they arrive in.
                            databasePage.DatabaseArticles.Add(new DatabaseArticle(Articles_Page[i]));
                        }
                    }
                    List<ExcelArticle> AdditionalArticles_Page = AdditionalArticles.Where(x => x.PageID == page).ToList();
                    if (AdditionalArticles_Page != null)
                    {
                        for (int i = 0; i < AdditionalArticles_Page.Count(); i++)
                        {
                            databasePage.DatabaseAdditionalArticles.Add(new DatabaseArticle(AdditionalArticles_Page[i]));
                        }
                    }
                }
            }
            ///Speichern der Datenbank
            XElement xProject = new XElement("project");
            // The description file is rewritten too, from the descriptions and paragraphs in
            // memory, which this method leaves unchanged.
            XElement xDescriptions = new XElement("project");
            foreach (DatabasePage databasePage in this.DatabasePages)
            {
                xProject.Add(databasePage.XSave());
                xDescriptions.Add(databasePage.XSaveDescription());
            }
            xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
            xDescriptions.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml");
            stopwatch.Stop();
        }
        catch (Exception ex)
        {
            LanguageConverter languageConverter = new LanguageConverter();
            XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
    }
    /// <summary>
    /// Adds pasted content as new pages: one page per distinct PageID found in the ten lists,
    /// filled with that page's items, and then both files are rewritten.
    /// </summary>
    public void SavePaste(List<Component> Components, List<Datapoint> Datapoints, List<Wire> Wires, List<Interface> Interfaces, List<Classes.Article> Articles, List<Classes.Article> AdditionalArticles, List<Modul> Moduls, List<ModulIO> ModulIOs, List<Description> Descriptions, List<Paragraph> Paragraphs)
    {
        try
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            /// Eine Liste der Pages, welche nun geändert / überschrieben werden sollen.
            List<string> PageIDs = new List<string>();
            // Page IDs come from all ten lists. A null list throws here, before any page has been
            // added.
            foreach (Component component in Components)
            {
                if (!PageIDs.Contains(component.PageID))
                {
                    PageIDs.Add(component.PageID);
                }
            }

            foreach (Datapoint datapoint in Datapoints)
            {
                if (!PageIDs.Contains(datapoint.PageID))
                {
                    PageIDs.Add(datapoint.PageID);
                }
            }
            foreach (Wire wire in Wires)
            {
                if (!PageIDs.Contains(wire.PageID))
                {
                    PageIDs.Add(wire.PageID);
                }
            }
            foreach (Interface Interface in Interfaces)
            {
                if (!PageIDs.Contains(Interface.PageID))
                {
                    PageIDs.Add(Interface.PageID);
                }
            }
            foreach (Classes.Article article in Articles)
            {
                if (!PageIDs.Contains(article.PageID))
                {
                    PageIDs.Add(article.PageID);
                }
            }
            foreach (Classes.Article article in AdditionalArticles)
            {
                if (!PageIDs.Contains(article.PageID))
                {
                    PageIDs.Add(article.PageID);
                }
            }
            foreach (Modul modul in Moduls)
            {
                if (!PageIDs.Contains(modul.PageID))
                {
                    PageIDs.Add(modul.PageID);
                }
            }
            foreach (ModulIO modulIO in ModulIOs)
            {
                if (!PageIDs.Contains(modulIO.PageID))
                {
                    PageIDs.Add(modulIO.PageID);
                }
            }
            // Descriptions and paragraphs count as well, so a page named only by a pasted
            // description is still created.
            foreach (Description description in Descriptions)
            {
                if (!PageIDs.Contains(description.PageID))
                {
                    PageIDs.Add(description.PageID);
                }
            }
            foreach (Paragraph paragraph in Paragraphs)
            {
                if (!PageIDs.Contains(paragraph.PageID))
                {
                    PageIDs.Add(paragraph.PageID);
                }
            }

            /// Pages holen uns sukkzessive bearbeiten
            List<DatabasePage> databasePages = new List<DatabasePage>();
            foreach (string page in PageIDs)
            {
                // A new page is appended for each collected ID without looking for an existing
                // one. Pasting onto an ID already in memory gives two pages with that ID; the Get
                // methods then read the first, older page, while saving writes both.
                DatabasePage databasePage = new DatabasePage(page);
                DatabasePages.Add(databasePage);
                if (databasePage != null)
                {
                    databasePages.Add(databasePage);
                    ///Elemente anlegen
                    List<Component> Components_Page = Components.Where(x => x.PageID == page).ToList();
                    if (Components_Page != null)
                    {
                        for (int i = 0; i < Components_Page.Count(); i++)
                        {
                            // Each new page receives only the items whose PageID equals its ID. An
                            // item is copied once, into the page it names.
                            databasePage.DatabaseComponents.Add(new DatabaseComponent(Components_Page[i]));
                        }
                    }
                    List<Datapoint> Datapoints_Page = Datapoints.Where(x => x.PageID == page).ToList();
                    if (Datapoints_Page != null)
                    {
                        for (int i = 0; i < Datapoints_Page.Count(); i++)
                        {
                            databasePage.DatabaseDatapoints.Add(new DatabaseDatapoint(Datapoints_Page[i]));
                        }
                    }
                    List<Wire> Wires_Page = Wires.Where(x => x.PageID == page).ToList();
                    if (Wires_Page != null)
                    {
                        for (int i = 0; i < Wires_Page.Count(); i++)
                        {
                            databasePage.DatabaseWires.Add(new DatabaseWire(Wires_Page[i]));
                        }
                    }
                    List<Interface> Interfaces_Page = Interfaces.Where(x => x.PageID == page).ToList();
                    if (Interfaces_Page != null)
                    {
                        for (int i = 0; i < Interfaces_Page.Count(); i++)
                        {
                            databasePage.DatabaseInterfaces.Add(new DatabaseInterface(Interfaces_Page[i]));
                        }
                    }
                    List<Classes.Article> Articles_Page = Articles.Where(x => x.PageID == page).ToList();
                    if (Articles_Page != null)
                    {
                        for (int i = 0; i < Articles_Page.Count(); i++)
                        {
                            databasePage.DatabaseArticles.Add(new DatabaseArticle(Articles_Page[i]));
                        }
                    }
                    List<Classes.Article> AdditionalArticles_Page = AdditionalArticles.Where(x => x.PageID == page).ToList();
                    if (AdditionalArticles_Page != null)
                    {
                        for (int i = 0; i < AdditionalArticles_Page.Count(); i++)
                        {
                            databasePage.DatabaseAdditionalArticles.Add(new DatabaseArticle(AdditionalArticles_Page[i]));
                        }
                    }
                    List<Modul> Moduls_Page = Moduls.Where(x => x.PageID == page).ToList();
                    if (Moduls_Page != null)
                    {
                        for (int i = 0; i < Moduls_Page.Count(); i++)
                        {
                            databasePage.DatabaseModuls.Add(new DatabaseModul(Moduls_Page[i]));
                        }
                    }
                    List<ModulIO> ModulIOs_Page = ModulIOs.Where(x => x.PageID == page).ToList();
                    if (ModulIOs_Page != null)
                    {
                        for (int i = 0; i < ModulIOs_Page.Count(); i++)
                        {
                            databasePage.DatabaseModulIOs.Add(new DatabaseModulIO(ModulIOs_Page[i]));
                        }
                    }
                    List<Description> Description_Page = Descriptions.Where(x => x.PageID == page).ToList();
                    if (Description_Page != null)
                    {
                        for (int i = 0; i < Description_Page.Count(); i++)
                        {
                            databasePage.DatabaseDescriptions.Add(new DatabaseDescription(Description_Page[i]));
                        }
                    }
                    List<Paragraph> Paragraph_Page = Paragraphs.Where(x => x.PageID == page).ToList();
                    if (Paragraph_Page != null)
                    {
                        for (int i = 0; i < Paragraph_Page.Count(); i++)
                        {
                            databasePage.DatabaseParagraphs.Add(new DatabaseParagraph(Paragraph_Page[i]));
                        }
                    }
                }
            }
            ///Speichern der Datenbank
            XElement xProject = new XElement("project");
            XElement xDescriptions = new XElement("project");
            // Both files are rewritten, so the pasted pages, including their descriptions and
            // paragraphs, reach disk in one call.
            foreach (DatabasePage databasePage in this.DatabasePages)
            {
                xProject.Add(databasePage.XSave());
                xDescriptions.Add(databasePage.XSaveDescription());
            }
            xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
            xDescriptions.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml");
            stopwatch.Stop();
        }
        catch (Exception ex)
        {
            LanguageConverter languageConverter = new LanguageConverter();
            XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
    }
    /// <summary>
    /// Inserts or replaces each page referenced by any of the ten lists. An existing page has all
    /// ten lists cleared and refilled, and a missing page is created and filled. Pages not
    /// referenced keep their content, and both files are rewritten at the end.
    /// </summary>
    public void DeleteAndSaveTransfer(List<Component> Components, List<Datapoint> Datapoints, List<Wire> Wires, List<Interface> Interfaces, List<Classes.Article> Articles, List<Classes.Article> AdditionalArticles, List<Modul> Moduls, List<ModulIO> ModulIOs, List<Description> Descriptions, List<Paragraph> Paragraphs)
    {
        try
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            /// Eine Liste der Pages, welche nun geändert / überschrieben werden sollen.
            List<string> PageIDs = new List<string>();
            // Page IDs are collected from all ten lists, so a page referenced by a single
            // description still has all its other lists cleared. For example, a Descriptions list
            // holding one P1 entry, with no other P1 items, leaves P1 with only that description.
            foreach (Component component in Components)
            {
                if (!PageIDs.Contains(component.PageID))
                {
                    PageIDs.Add(component.PageID);
                }
            }

            foreach (Datapoint datapoint in Datapoints)
            {
                if (!PageIDs.Contains(datapoint.PageID))
                {
                    PageIDs.Add(datapoint.PageID);
                }
            }
            foreach (Wire wire in Wires)
            {
                if (!PageIDs.Contains(wire.PageID))
                {
                    PageIDs.Add(wire.PageID);
                }
            }
            foreach (Interface Interface in Interfaces)
            {
                if (!PageIDs.Contains(Interface.PageID))
                {
                    PageIDs.Add(Interface.PageID);
                }
            }
            foreach (Classes.Article article in Articles)
            {
                if (!PageIDs.Contains(article.PageID))
                {
                    PageIDs.Add(article.PageID);
                }
            }
            foreach (Classes.Article article in AdditionalArticles)
            {
                if (!PageIDs.Contains(article.PageID))
                {
                    PageIDs.Add(article.PageID);
                }
            }
            foreach (Modul modul in Moduls)
            {
                if (!PageIDs.Contains(modul.PageID))
                {
                    PageIDs.Add(modul.PageID);
                }
            }
            foreach (ModulIO modulIO in ModulIOs)
            {
                if (!PageIDs.Contains(modulIO.PageID))
                {
                    PageIDs.Add(modulIO.PageID);
                }
            }
            foreach (Description description in Descriptions)
            {
                if (!PageIDs.Contains(description.PageID))
                {
                    PageIDs.Add(description.PageID);
                }
            }
            foreach (Paragraph paragraph in Paragraphs)
            {
                if (!PageIDs.Contains(paragraph.PageID))
                {
                    PageIDs.Add(paragraph.PageID);
                }
            }

            /// Pages holen uns sukkzessive bearbeiten
            List<DatabasePage> databasePages = new List<DatabasePage>();
            foreach (string page in PageIDs)
            {
                // Only the first page with this ID is replaced; a later page with the same ID
                // stays as it is.
                DatabasePage databasePage = this.DatabasePages.Where(x => x.ID == page).FirstOrDefault();
                if (databasePage != null)
                {
                    databasePages.Add(databasePage);
                    // All ten lists are cleared before refilling, so the page is replaced as a
                    // whole rather than merged.
                    databasePage.DatabaseComponents.Clear();
                    databasePage.DatabaseDatapoints.Clear();
                    databasePage.DatabaseWires.Clear();
                    databasePage.DatabaseInterfaces.Clear();
                    databasePage.DatabaseArticles.Clear();
                    databasePage.DatabaseAdditionalArticles.Clear();
                    databasePage.DatabaseModuls.Clear();
                    databasePage.DatabaseModulIOs.Clear();
                    databasePage.DatabaseDescriptions.Clear();
                    databasePage.DatabaseParagraphs.Clear();
                    ///Elemente anlegen
                    List<Component> Components_Page = Components.Where(x => x.PageID == page).ToList();
                    if (Components_Page != null)
                    {
                        for (int i = 0; i < Components_Page.Count(); i++)
                        {
                            databasePage.DatabaseComponents.Add(new DatabaseComponent(Components_Page[i]));
                        }
                    }
                    List<Datapoint> Datapoints_Page = Datapoints.Where(x => x.PageID == page).ToList();
                    if (Datapoints_Page != null)
                    {
                        for (int i = 0; i < Datapoints_Page.Count(); i++)
                        {
                            databasePage.DatabaseDatapoints.Add(new DatabaseDatapoint(Datapoints_Page[i]));
                        }
                    }
                    List<Wire> Wires_Page = Wires.Where(x => x.PageID == page).ToList();
                    if (Wires_Page != null)
                    {
                        for (int i = 0; i < Wires_Page.Count(); i++)
                        {
                            databasePage.DatabaseWires.Add(new DatabaseWire(Wires_Page[i]));
                        }
                    }
                    List<Interface> Interfaces_Page = Interfaces.Where(x => x.PageID == page).ToList();
                    if (Interfaces_Page != null)
                    {
                        for (int i = 0; i < Interfaces_Page.Count(); i++)
                        {
                            databasePage.DatabaseInterfaces.Add(new DatabaseInterface(Interfaces_Page[i]));
                        }
                    }
                    List<Classes.Article> Articles_Page = Articles.Where(x => x.PageID == page).ToList();
                    if (Articles_Page != null)
                    {
                        for (int i = 0; i < Articles_Page.Count(); i++)
                        {
                            databasePage.DatabaseArticles.Add(new DatabaseArticle(Articles_Page[i]));
                        }
                    }
                    List<Classes.Article> AdditionalArticles_Page = AdditionalArticles.Where(x => x.PageID == page).ToList();
                    if (AdditionalArticles_Page != null)
                    {
                        for (int i = 0; i < AdditionalArticles_Page.Count(); i++)
                        {
                            databasePage.DatabaseAdditionalArticles.Add(new DatabaseArticle(AdditionalArticles_Page[i]));
                        }
                    }
                    List<Modul> Moduls_Page = Moduls.Where(x => x.PageID == page).ToList();
                    if (Moduls_Page != null)
                    {
                        for (int i = 0; i < Moduls_Page.Count(); i++)
                        {
                            databasePage.DatabaseModuls.Add(new DatabaseModul(Moduls_Page[i]));
                        }
                    }
                    List<ModulIO> ModulIOs_Page = ModulIOs.Where(x => x.PageID == page).ToList();
                    if (ModulIOs_Page != null)
                    {
                        for (int i = 0; i < ModulIOs_Page.Count(); i++)
                        {
                            databasePage.DatabaseModulIOs.Add(new DatabaseModulIO(ModulIOs_Page[i]));
                        }
                    }
                    List<Description> Description_Page = Descriptions.Where(x => x.PageID == page).ToList();
                    if (Description_Page != null)
                    {
                        for (int i = 0; i < Description_Page.Count(); i++)
                        {
                            databasePage.DatabaseDescriptions.Add(new DatabaseDescription(Description_Page[i]));
                        }
                    }
                    List<Paragraph> Paragraph_Page = Paragraphs.Where(x => x.PageID == page).ToList();
                    if (Paragraph_Page != null)
                    {
                        for (int i = 0; i < Paragraph_Page.Count(); i++)
                        {
                            databasePage.DatabaseParagraphs.Add(new DatabaseParagraph(Paragraph_Page[i]));
                        }
                    }
                }
                else
                {
                    // A page not yet in memory is appended at the end under this ID and tracked
                    // alongside the replaced pages.
                    DatabasePage databasePageAddPage = new DatabasePage();
                    databasePageAddPage.ID = page;
                    this.DatabasePages.Add(databasePageAddPage);
                    databasePages.Add(databasePageAddPage);
                    // The steps from here mirror the existing-page branch one to one, so both
                    // branches produce the same page content for the same input.
                    databasePageAddPage.DatabaseComponents.Clear();
                    databasePageAddPage.DatabaseDatapoints.Clear();
                    databasePageAddPage.DatabaseWires.Clear();
                    databasePageAddPage.DatabaseInterfaces.Clear();
                    databasePageAddPage.DatabaseArticles.Clear();
                    databasePageAddPage.DatabaseAdditionalArticles.Clear();
                    databasePageAddPage.DatabaseModuls.Clear();
                    databasePageAddPage.DatabaseModulIOs.Clear();
                    databasePageAddPage.DatabaseDescriptions.Clear();
                    databasePageAddPage.DatabaseParagraphs.Clear();
                    ///Elemente anlegen
                    List<Component> Components_Page = Components.Where(x => x.PageID == page).ToList();
                    if (Components_Page != null)
                    {
                        for (int i = 0; i < Components_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseComponents.Add(new DatabaseComponent(Components_Page[i]));
                        }
                    }
                    List<Datapoint> Datapoints_Page = Datapoints.Where(x => x.PageID == page).ToList();
                    if (Datapoints_Page != null)
                    {
                        for (int i = 0; i < Datapoints_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseDatapoints.Add(new DatabaseDatapoint(Datapoints_Page[i]));
                        }
                    }
                    List<Wire> Wires_Page = Wires.Where(x => x.PageID == page).ToList();
                    if (Wires_Page != null)
                    {
                        for (int i = 0; i < Wires_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseWires.Add(new DatabaseWire(Wires_Page[i]));
                        }
                    }
                    List<Interface> Interfaces_Page = Interfaces.Where(x => x.PageID == page).ToList();
                    if (Interfaces_Page != null)
                    {
                        for (int i = 0; i < Interfaces_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseInterfaces.Add(new DatabaseInterface(Interfaces_Page[i]));
                        }
                    }
                    List<Classes.Article> Articles_Page = Articles.Where(x => x.PageID == page).ToList();
                    if (Articles_Page != null)
                    {
                        for (int i = 0; i < Articles_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseArticles.Add(new DatabaseArticle(Articles_Page[i]));
                        }
                    }
                    List<Classes.Article> AdditionalArticles_Page = AdditionalArticles.Where(x => x.PageID == page).ToList();
                    if (AdditionalArticles_Page != null)
                    {
                        for (int i = 0; i < AdditionalArticles_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseAdditionalArticles.Add(new DatabaseArticle(AdditionalArticles_Page[i]));
                        }
                    }
                    List<Modul> Moduls_Page = Moduls.Where(x => x.PageID == page).ToList();
                    if (Moduls_Page != null)
                    {
                        for (int i = 0; i < Moduls_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseModuls.Add(new DatabaseModul(Moduls_Page[i]));
                        }
                    }
                    List<ModulIO> ModulIOs_Page = ModulIOs.Where(x => x.PageID == page).ToList();
                    if (ModulIOs_Page != null)
                    {
                        for (int i = 0; i < ModulIOs_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseModulIOs.Add(new DatabaseModulIO(ModulIOs_Page[i]));
                        }
                    }
                    List<Description> Description_Page = Descriptions.Where(x => x.PageID == page).ToList();
                    if (Description_Page != null)
                    {
                        for (int i = 0; i < Description_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseDescriptions.Add(new DatabaseDescription(Description_Page[i]));
                        }
                    }
                    List<Paragraph> Paragraph_Page = Paragraphs.Where(x => x.PageID == page).ToList();
                    if (Paragraph_Page != null)
                    {
                        for (int i = 0; i < Paragraph_Page.Count(); i++)
                        {
                            databasePageAddPage.DatabaseParagraphs.Add(new DatabaseParagraph(Paragraph_Page[i]));
                        }
                    }
                }
            }
            ///Speichern der Datenbank
            XElement xProject = new XElement("project");
            XElement xDescriptions = new XElement("project");
            foreach (DatabasePage databasePage in this.DatabasePages)
            {
                xProject.Add(databasePage.XSave());
                xDescriptions.Add(databasePage.XSaveDescription());
            }
            // The database file is written before the description file. If the first write fails,
            // neither file gets the transfer, although memory already holds it.
            xProject.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml");
            xDescriptions.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Description.xml");
            stopwatch.Stop();
        }
        catch (Exception ex)
        {
            LanguageConverter languageConverter = new LanguageConverter();
            XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
    }
    /// <summary>
    /// Returns a new list of Component objects built by each entry's DefaultSave, given the page
    /// ID; an unknown ID gives an empty list, never null. There is no try block, so an exception
    /// from DefaultSave reaches the caller, unlike in the save methods.
    /// </summary>
    public List<Component> GetDefaultComponentsPage(string Id)
    {
        List<Component> DefaultComponents = new List<Component>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultComponents;

        /// Rückgabe der Components
        for (int i = 0; i < databasePage.DatabaseComponents.Count(); i++)
        {
            // Passing databasePage.ID rather than an entry's own PageID ties each returned item to
            // the page it was read from.
            DefaultComponents.Add(databasePage.DatabaseComponents[i].DefaultSave(databasePage.ID));
        }
        return DefaultComponents;
    }
    /// <summary>
    /// Same lookup and conversion for datapoints. The result follows the order of the page's
    /// datapoint list.
    /// </summary>
    public List<Datapoint> GetDefaultDatapointsPage(string Id)
    {
        List<Datapoint> DefaultDatapoints = new List<Datapoint>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultDatapoints;

        /// Rückgabe der Datapoints
        for (int i = 0; i < databasePage.DatabaseDatapoints.Count(); i++)
        {
            DefaultDatapoints.Add(databasePage.DatabaseDatapoints[i].DefaultSave(databasePage.ID));
        }
        return DefaultDatapoints;
    }
    /// <summary>
    /// Wires of one page converted through DefaultSave. Changing the returned objects does not
    /// change the page until one of the save methods takes them back.
    /// </summary>
    public List<Wire> GetDefaultWiresPage(string Id)
    {
        List<Wire> DefaultWires = new List<Wire>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultWires;

        /// Rückgabe der Wires
        for (int i = 0; i < databasePage.DatabaseWires.Count(); i++)
        {
            DefaultWires.Add(databasePage.DatabaseWires[i].DefaultSave(databasePage.ID));
        }
        return DefaultWires;
    }
    /// <summary>
    /// Interfaces of one page, built the same way. An unknown ID yields an empty list.
    /// </summary>
    public List<Interface> GetDefaultInterfacesPage(string Id)
    {
        List<Interface> DefaultInterfaces = new List<Interface>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultInterfaces;

        /// Rückgabe der Interfaces
        for (int i = 0; i < databasePage.DatabaseInterfaces.Count(); i++)
        {
            DefaultInterfaces.Add(databasePage.DatabaseInterfaces[i].DefaultSave(databasePage.ID));
        }
        return DefaultInterfaces;
    }
    /// <summary>
    /// Ordinary articles only; additional articles of the same page come from
    /// GetDefaultAdditionalArticlesPage, although both return Article objects.
    /// </summary>
    public List<Classes.Article> GetDefaultArticlesPage(string Id)
    {
        List<Classes.Article> DefaultArticles = new List<Classes.Article>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultArticles;

        /// Rückgabe der Articles
        for (int i = 0; i < databasePage.DatabaseArticles.Count(); i++)
        {
            DefaultArticles.Add(databasePage.DatabaseArticles[i].DefaultSave(databasePage.ID));
        }
        return DefaultArticles;
    }
    /// <summary>
    /// Reads DatabaseAdditionalArticles, so the caller gets the second article list of the page in
    /// the same Article type as the first.
    /// </summary>
    public List<Classes.Article> GetDefaultAdditionalArticlesPage(string Id)
    {
        List<Classes.Article> DefaultAdditionalArticles = new List<Classes.Article>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultAdditionalArticles;

        /// Rückgabe der Articles
        for (int i = 0; i < databasePage.DatabaseAdditionalArticles.Count(); i++)
        {
            DefaultAdditionalArticles.Add(databasePage.DatabaseAdditionalArticles[i].DefaultSave(databasePage.ID));
        }
        return DefaultAdditionalArticles;
    }
    /// <summary>
    /// Modules of one page through DefaultSave. Their module IOs come separately from
    /// GetDefaultModulIOsPage.
    /// </summary>
    public List<Modul> GetDefaultModulsPage(string Id)
    {
        List<Modul> DefaultModuls = new List<Modul>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultModuls;

        /// Rückgabe der Moduls
        for (int i = 0; i < databasePage.DatabaseModuls.Count(); i++)
        {
            DefaultModuls.Add(databasePage.DatabaseModuls[i].DefaultSave(databasePage.ID));
        }
        return DefaultModuls;
    }
    /// <summary>
    /// Module IOs of one page, unjoined. Module data for each IO has to be looked up by the caller,
    /// or taken from GetDefaultInfoModulIOsPage.
    /// </summary>
    public List<ModulIO> GetDefaultModulIOsPage(string Id)
    {
        List<ModulIO> DefaultModulIOs = new List<ModulIO>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultModulIOs;

        /// Rückgabe der ModulIOs
        for (int i = 0; i < databasePage.DatabaseModulIOs.Count(); i++)
        {
            DefaultModulIOs.Add(databasePage.DatabaseModulIOs[i].DefaultSave(databasePage.ID));
        }
        return DefaultModulIOs;
    }

    /// <summary>
    /// Descriptions of one page. Pages that exist only in the description file still return their
    /// descriptions here.
    /// </summary>
    public List<Description> GetDefaultDescriptionsPage(string Id)
    {
        List<Description> DefaultDescriptions = new List<Description>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultDescriptions;

        /// Rückgabe der Descriptions
        for (int i = 0; i < databasePage.DatabaseDescriptions.Count(); i++)
        {
            DefaultDescriptions.Add(databasePage.DatabaseDescriptions[i].DefaultSave(databasePage.ID));
        }
        return DefaultDescriptions;
    }
    /// <summary>
    /// Paragraphs of one page, converted like the other kinds and returned in the order they are
    /// stored.
    /// </summary>
    public List<Paragraph> GetDefaultParagraphsPage(string Id)
    {
        List<Paragraph> DefaultParagraphs = new List<Paragraph>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return DefaultParagraphs;

        /// Rückgabe der Paragraphs
        for (int i = 0; i < databasePage.DatabaseParagraphs.Count(); i++)
        {
            DefaultParagraphs.Add(databasePage.DatabaseParagraphs[i].DefaultSave(databasePage.ID));
        }
        return DefaultParagraphs;
    }
    /// <summary>
    /// Excel counterpart of the default getters: each entry's ExcelSave builds a row object for the
    /// page ID. An unknown page again gives an empty list.
    /// </summary>
    public List<ExcelComponent> GetExcelComponentsPage(string Id)
    {
        List<ExcelComponent> ExcelComponents = new List<ExcelComponent>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelComponents;

        /// Rückgabe der Components
        for (int i = 0; i < databasePage.DatabaseComponents.Count(); i++)
        {
            // Rows come out in the page's list order, which is the order used when table rows were
            // saved back through DeleteAndSaveTabel.
            ExcelComponents.Add(databasePage.DatabaseComponents[i].ExcelSave(databasePage.ID));
        }
        return ExcelComponents;
    }
    public List<ExcelDatapoint> GetExcelDatapointsPage(string Id)
    {
        List<ExcelDatapoint> ExcelDatapoints = new List<ExcelDatapoint>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelDatapoints;

        /// Rückgabe der Datapoints
        for (int i = 0; i < databasePage.DatabaseDatapoints.Count(); i++)
        {
            ExcelDatapoints.Add(databasePage.DatabaseDatapoints[i].ExcelSave(databasePage.ID));
        }
        return ExcelDatapoints;
    }
    /// <summary>
    /// Wire rows for one page through ExcelSave. No exception handling, so a failing conversion
    /// reaches the caller.
    /// </summary>
    public List<ExcelWire> GetExcelWiresPage(string Id)
    {
        List<ExcelWire> ExcelWires = new List<ExcelWire>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelWires;

        /// Rückgabe der Wires
        for (int i = 0; i < databasePage.DatabaseWires.Count(); i++)
        {
            ExcelWires.Add(databasePage.DatabaseWires[i].ExcelSave(databasePage.ID));
        }
        return ExcelWires;
    }
    public List<ExcelInterface> GetExcelInterfacesPage(string Id)
    {
        List<ExcelInterface> ExcelInterfaces = new List<ExcelInterface>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelInterfaces;

        /// Rückgabe der Interfaces
        for (int i = 0; i < databasePage.DatabaseInterfaces.Count(); i++)
        {
            ExcelInterfaces.Add(databasePage.DatabaseInterfaces[i].ExcelSave(databasePage.ID));
        }
        return ExcelInterfaces;
    }
    /// <summary>
    /// Ordinary article rows only; additional articles have their own getter below with the same
    /// row type.
    /// </summary>
    public List<ExcelArticle> GetExcelArticlesPage(string Id)
    {
        List<ExcelArticle> ExcelArticles = new List<ExcelArticle>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelArticles;

        /// Rückgabe der Articles
        for (int i = 0; i < databasePage.DatabaseArticles.Count(); i++)
        {
            ExcelArticles.Add(databasePage.DatabaseArticles[i].ExcelSave(databasePage.ID));
        }
        return ExcelArticles;
    }
    public List<ExcelArticle> GetExcelAdditionalArticlesPage(string Id)
    {
        List<ExcelArticle> ExcelAdditionalArticles = new List<ExcelArticle>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelAdditionalArticles;

        /// Rückgabe der Articles
        for (int i = 0; i < databasePage.DatabaseAdditionalArticles.Count(); i++)
        {
            ExcelAdditionalArticles.Add(databasePage.DatabaseAdditionalArticles[i].ExcelSave(databasePage.ID));
        }
        return ExcelAdditionalArticles;
    }
    /// <summary>
    /// Module rows for one page. This is the row type DeleteAndSaveTabel accepts back in its
    /// optional Moduls input.
    /// </summary>
    public List<ExcelModul> GetExcelModulsPage(string Id)
    {
        List<ExcelModul> ExcelModuls = new List<ExcelModul>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelModuls;

        /// Rückgabe der ExcelModuls
        for (int i = 0; i < databasePage.DatabaseModuls.Count(); i++)
        {
            ExcelModuls.Add(databasePage.DatabaseModuls[i].ExcelSave(databasePage.ID));
        }
        return ExcelModuls;
    }
    /// <summary>
    /// Rows are built by each module IO's own ExcelSave. Compare GetDefaultInfoModulIOsPage, which
    /// builds rows of the same type from module IOs joined with their modules.
    /// </summary>
    public List<ExcelModulIOs> GetExcelModulIOsPage(string Id)
    {
        List<ExcelModulIOs> ExcelModulIOs = new List<ExcelModulIOs>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelModulIOs;

        /// Rückgabe der ModulIOs
        for (int i = 0; i < databasePage.DatabaseModulIOs.Count(); i++)
        {
            ExcelModulIOs.Add(databasePage.DatabaseModulIOs[i].ExcelSave(databasePage.ID));
        }
        return ExcelModulIOs;
    }
    public List<ExcelDescription> GetExcelDescriptionsPage(string Id)
    {
        List<ExcelDescription> ExcelDescriptions = new List<ExcelDescription>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelDescriptions;

        /// Rückgabe der Descriptions
        for (int i = 0; i < databasePage.DatabaseDescriptions.Count(); i++)
        {
            ExcelDescriptions.Add(databasePage.DatabaseDescriptions[i].ExcelSave(databasePage.ID));
        }
        return ExcelDescriptions;
    }
    /// <summary>
    /// Paragraph rows for one page, with the same empty-list result for an unknown ID.
    /// </summary>
    public List<ExcelParagraph> GetExcelParagraphsPage(string Id)
    {
        List<ExcelParagraph> ExcelParagraphs = new List<ExcelParagraph>();

        /// Holen der Page
        DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
        if (databasePage == null) return ExcelParagraphs;

        /// Rückgabe der Paragraphs
        for (int i = 0; i < databasePage.DatabaseParagraphs.Count(); i++)
        {
            ExcelParagraphs.Add(databasePage.DatabaseParagraphs[i].ExcelSave(databasePage.ID));
        }
        return ExcelParagraphs;
    }
    /// <summary>
    /// Flattens the datapoints of every page into one list, page by page. Pages A with two
    /// datapoints and B with one give A1, A2, B1, each built with its own page's ID.
    /// </summary>
    public List<Datapoint> GetDefaultAllDatapointsPages()
    {
        List<Datapoint> Datapoints_All = new List<Datapoint>();
        foreach (DatabasePage databasePage in this.DatabasePages)
        {
            /// Rückgabe der Datapoints
            for (int i = 0; i < databasePage.DatabaseDatapoints.Count(); i++)
            {
                Datapoints_All.Add(databasePage.DatabaseDatapoints[i].DefaultSave(databasePage.ID));
            }
        }
        return Datapoints_All;
    }
    /// <summary>
    /// Ordinary articles of every page in page order. Pages that share an ID both contribute here,
    /// unlike in the per-page getters.
    /// </summary>
    public List<Classes.Article> GetDefaultAllArticlesPages()
    {
        List<Classes.Article> Articles_All = new List<Classes.Article>();
        foreach (DatabasePage databasePage in this.DatabasePages)
        {
            /// Rückgabe der Articles
            for (int i = 0; i < databasePage.DatabaseArticles.Count(); i++)
            {
                Articles_All.Add(databasePage.DatabaseArticles[i].DefaultSave(databasePage.ID));
            }
        }
        return Articles_All;
    }
    /// <summary>
    /// Additional articles of every page, kept apart from ordinary ones just as in the per-page
    /// getters.
    /// </summary>
    public List<Classes.Article> GetDefaultAllAdditionalArticlesPages()
    {
        List<Classes.Article> Articles_All = new List<Classes.Article>();
        foreach (DatabasePage databasePage in this.DatabasePages)
        {
            /// Rückgabe der Articles
            for (int i = 0; i < databasePage.DatabaseAdditionalArticles.Count(); i++)
            {
                Articles_All.Add(databasePage.DatabaseAdditionalArticles[i].DefaultSave(databasePage.ID));
            }
        }
        return Articles_All;
    }
    /// <summary>
    /// Builds one row per module IO of the page, combining the IO with the module that has the same
    /// ModulID. It returns an empty list for an unknown page and the rows built so far when an
    /// exception is caught.
    /// </summary>
    public List<ExcelModulIOs> GetDefaultInfoModulIOsPage(string Id)
    {
        List<ExcelModulIOs> ExcelModulIOs = new List<ExcelModulIOs>();
        try
        {
            /// Holen der Page
            DatabasePage databasePage = DatabasePages.Where(x => x.ID == Id).FirstOrDefault();
            if (databasePage == null) return ExcelModulIOs;

            List<DatabaseModulIO> DatabaseModulIOs = new List<DatabaseModulIO>();
            // The page's module IOs are copied into a separate list, and the loop runs over that
            // copy rather than over the page's own list.
            DatabaseModulIOs.AddRange(databasePage.DatabaseModulIOs);
            /// Rückgabe der ModulIOs
            foreach (DatabaseModulIO modulIO in DatabaseModulIOs)
            {
                // The IO is joined to the first module on the same page with an equal ModulID. An
                // IO whose ModulID matches no module is skipped, so the result can have fewer rows
                // than the page has module IOs.
                DatabaseModul modul = databasePage.DatabaseModuls.Where(x => x.ModulID == modulIO.ModulID).FirstOrDefault();
                if (modul != null)
                {
                    ExcelModulIOs.Add(new ExcelModulIOs()
                    {
                        PageID = Id,
                        Modul_Desc_KeyCounter = modul.Key + modul.Counter,                  ///Key + Counter
                        Modul_Desc_Type = modul.Type,                                       ///Type
                        Modul_Desc_CPU = modul.CPU,                                         ///CPU

                        Modul_Desc_IO = modulIO.Name,                                       ///IO

                        Link_PageID = modulIO.Link_PageID,                                  ///PageID
                        Link_ComponentID = modulIO.Link_ComponentID,                        ///ComponentID
                        Link_DatapointID = modulIO.Link_DatapointID,                        ///DatapointID
                    });
                }
            }
        }
        catch (Exception ex)
        {
            LanguageConverter languageConverter = new LanguageConverter();
            // After reporting the error, execution continues to the return below, so the caller
            // gets a partial list rather than an exception.
            XMessageBox.Show(languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
        }
        // The list is returned even after an error, so an empty result can mean an unknown page, a
        // page without matching modules, or a failure reported in the message box.
        return ExcelModulIOs;
    }
}
}
