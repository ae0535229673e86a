/*
 * Takes a set of articles, additional articles, datapoints, wires and interfaces from its caller
 * and writes them into symbol files on disk. The user picks a folder. Search then walks it and
 * every subfolder for .symb_beldanor files and lists in the grid each file with components that
 * match the search text in the checked attribute, along with the match count. Execute reloads each
 * selected file, replaces the article, additional article, datapoint, wire and interface children
 * of each matching component with serialized copies of the caller's objects, and saves the file in
 * place. PathFolder and PageTemplates are shared between the button handlers, so a folder must be
 * chosen before Search, and Search must fill the grid before Execute has rows to select.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BELDANOR.Classes;
using System.Xml.Linq;
using BELDANOR.StyleMessageBox;
using MahApps.Metro.Controls;
using BELDANOR.Converters;
using BELDANOR;
using System.Windows.Input;
using System.ComponentModel;

namespace BELDANOR.Pops {
    using Article = BELDANOR.Classes.Article;

    /// <summary>
    /// Interaktionslogik für Pop_ArticleToLibrary.xaml
    /// </summary>
    public partial class Pop_ArticleToLibrary : MetroWindow {
        /// <summary>
        /// One row of the result grid, built by SearchFiles for each matching symbol file. Path is
        /// the full path that Execute later loads and overwrites, Name is the bare file name, and
        /// Counter is the number of attribute matches, stored as text.
        /// </summary>
        public class TemplatePage {
            public string Path { get; set; }
            public string Name { get; set; }
            public string Counter { get; set; }
            public XElement Element { get; set; }
        };
        /// <summary>
        /// Bound to Datagrid_Select. Btn_Select_Click and Search replace it with a new list rather
        /// than clearing it, and then rebind the grid so it shows that new instance.
        /// </summary>
        public List<TemplatePage> PageTemplates { get; set; } = new List<TemplatePage>();


        /// <summary>
        /// Root folder chosen in Btn_Select_Click. It stays empty until a folder is picked. With an
        /// empty path, Directory.GetFiles throws, and Search catches this and reports it in the
        /// error box.
        /// </summary>
        private string PathFolder = "";
        /// <summary>
        /// Only used to fetch the localized title of the error box from the key passed to
        /// ConvertInCode.
        /// </summary>
        private LanguageConverter if_languageConverter = new LanguageConverter();



        /// <summary>
        /// These fields hold the caller's own list instances, assigned in the constructor without
        /// copying. The ID changes Execute makes on their items therefore stay on the caller's
        /// objects after the dialog closes.
        /// </summary>
        private List<Article> Articles = new List<Article>();
        private List<Article> ZArticles = new List<Article>();
        private List<Datapoint> Datapoints = new List<Datapoint>();
        private List<Wire> Wires = new List<Wire>();
        private List<Interface> Interfaces = new List<Interface>();


        /// <summary>
        /// Starts the dialog set up for an exact, case-insensitive match of _ArticleName against
        /// each article's Name attribute. The labels show how many objects of each kind will be
        /// written into every matching component.
        /// </summary>
        public Pop_ArticleToLibrary(string _ArticleName, List<Article> _Articles, List<Article> _ZArticles, List<Datapoint> _Datapoints, List<Wire> _Wires, List<Interface> _Interfaces) {
            InitializeComponent();

            Articles = _Articles;
            ZArticles = _ZArticles;
            Datapoints = _Datapoints;
            Wires = _Wires;
            Interfaces = _Interfaces;

            Cb_SelectSearch_Name.IsChecked = true;

            Tb_SelectSearch.Text = _ArticleName;

            // Only the counts are shown here; the lists themselves are next read in Execute.
            Lb_Articles.Content = Articles.Count();
            Lb_AdditonalArticle_Count.Content = ZArticles.Count();
            Lb_Datapoints_Count.Content = Datapoints.Count();
            Lb_Wires_Count.Content = Wires.Count();
            Lb_Interfaces_Count.Content = Interfaces.Count();
        }


        /// <summary>
        /// PreviewKeyDown is a tunnelling event, so Escape reaches the window before any focused
        /// child control and closes the dialog wherever the focus is.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                Close();
            }
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        private void Btn_Select_Click(object sender, RoutedEventArgs e) {


            // Resets the previous result first, so a cancelled folder dialog leaves PathFolder
            // empty and the grid showing an empty list.
            PathFolder = "";
            PageTemplates = new List<TemplatePage>();

            // The grid is detached from its old source before the new list is bound.
            // CanUserAddRows is turned off so no blank new-item row appears, since rows only ever
            // come from a search.
            Datagrid_Select.ItemsSource = null;
            Datagrid_Select.CanUserAddRows = false;

            Datagrid_Select.ItemsSource = PageTemplates;

            try {
                // The WinForms folder picker is used from WPF. Any exception it raises is shown in
                // the localized error box instead of leaving the handler.
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    PathFolder = folderBrowserDialog.SelectedPath;

                    Lb_PathFolder.Content = PathFolder;
                }
                else {
                    Mouse.OverrideCursor = null;     // Cursor normal
                }
            }
            catch (Exception ex) {
                Mouse.OverrideCursor = null;     // Cursor normal
                // The error box shows the full exception text, including the stack trace, under
                // the localized title.
                XMessageBox.Show(@if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);

            }
        }
        /// <summary>
        /// The search runs only on this click. Changing the text or the checked criterion does not
        /// refresh the grid by itself.
        /// </summary>
        private void Btn_Search_Click(object sender, RoutedEventArgs e) {
            Search();
        }
        /// <summary>
        /// Execute works on whatever rows are selected in the grid at the moment of the click.
        /// </summary>
        private void Btn_Execute_Click(object sender, RoutedEventArgs e) {
            Execute();
        }

        /// <summary>
        /// Rebuilds PageTemplates from scratch by scanning PathFolder recursively, then rebinds the
        /// grid. The wait cursor is reset in the catch and again after it, so it is restored
        /// whether or not the scan fails.
        /// </summary>
        private void Search() {
            try {
                Mouse.OverrideCursor = Cursors.Wait;

                // A new list is created here, so files found by a previous search never carry over
                // into this one.
                PageTemplates = new List<TemplatePage>();

                SearchFiles(PathFolder, 5); //Root from all Symbols


                // This rebind is skipped if SearchFiles throws. In that case the grid keeps
                // showing the previous list, and the files found before the failure are not
                // displayed.
                Datagrid_Select.ItemsSource = null;
                Datagrid_Select.CanUserAddRows = false;

                Datagrid_Select.ItemsSource = PageTemplates;

            }
            catch (Exception ex) {
                Mouse.OverrideCursor = null;     // Cursor normal
                XMessageBox.Show(@if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);

            }

            Mouse.OverrideCursor = null;     // Cursor normal
        }
        /// <summary>
        /// Rewrites every selected symbol file on disk. For each Component that matches the checked
        /// criterion, its article, additional article, datapoint, wire and interface children are
        /// replaced with the caller's objects, each given a new ID and linked to that component. An
        /// exception stops the whole run: files already saved stay changed, and the remaining
        /// selected files are left as they were.
        /// </summary>
        private void Execute() {
            try {
                Mouse.OverrideCursor = Cursors.Wait;

                // The selected rows are copied into a new list before the loop, so the work runs
                // on a fixed snapshot of the selection. With no rows selected, the loop does
                // nothing and no file is touched.
                List<TemplatePage> templates = new List<TemplatePage>(Datagrid_Select.SelectedItems.Cast<TemplatePage>());

                foreach (TemplatePage page in templates) {

                    // The file is re-read from disk rather than reusing data from the search.
                    // Matching is done again against the current file content and the current
                    // search text and checkbox, which may differ from what the grid's Counter
                    // reflected.
                    XElement xProject = XElement.Load(page.Path);
                    if (xProject == null)
                        return;

                    foreach (XElement xComponent in xProject.Elements("Component")) {
                        // Unlike SearchFiles, the flag is reset for each component. Only the
                        // matching components are rewritten, not every component in a matching
                        // file.
                        bool isFound = false;

                        // Component-level criteria compare an attribute on the Component element
                        // itself. The comparison is whole-value equality after lowercasing both
                        // sides, so a search for k1 matches K1 but not K10. An absent attribute
                        // never matches.
                        if (Cb_SelectSearch_Functiontext.IsChecked.Value == true) {
                            if (xComponent.Attribute("Function") != null) {
                                if (xComponent.Attribute("Function").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                    isFound = true;
                                }
                            }
                        }
                        if (Cb_SelectSearch_TechnicalSpecification.IsChecked.Value == true) {
                            if (xComponent.Attribute("TechnicalSpecification") != null) {
                                if (xComponent.Attribute("TechnicalSpecification").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                    isFound = true;
                                }
                            }
                        }
                        if (Cb_SelectSearch_Installation.IsChecked.Value == true) {
                            if (xComponent.Attribute("Installation") != null) {
                                if (xComponent.Attribute("Installation").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                    isFound = true;
                                }
                            }
                        }
                        if (Cb_SelectSearch_FunctionPlace.IsChecked.Value == true) {
                            if (xComponent.Attribute("FunctionPlace") != null) {
                                if (xComponent.Attribute("FunctionPlace").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                    isFound = true;
                                }
                            }
                        }
                        if (Cb_SelectSearch_Engraved.IsChecked.Value == true) {
                            if (xComponent.Attribute("Engraved") != null) {
                                if (xComponent.Attribute("Engraved").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                    isFound = true;
                                }
                            }
                        }


                        // Article-level criteria: the component counts as found if any one of its
                        // Article children matches. A component with no Article children can only
                        // be found through the component-level criteria above.
                        foreach (XElement xArtikel in xComponent.Elements("Article")) {
                            if (Cb_SelectSearch_Name.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Name") != null) {
                                    if (xArtikel.Attribute("Name").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                        isFound = true;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Description.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Description") != null) {
                                    if (xArtikel.Attribute("Description").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                        isFound = true;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Group.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Group") != null) {
                                    if (xArtikel.Attribute("Group").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                        isFound = true;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_OrderNumber.IsChecked.Value == true) {
                                if (xArtikel.Attribute("OrderNumber") != null) {
                                    if (xArtikel.Attribute("OrderNumber").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                        isFound = true;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_EAN.IsChecked.Value == true) {
                                if (xArtikel.Attribute("EAN") != null) {
                                    if (xArtikel.Attribute("EAN").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                        isFound = true;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Note.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Note") != null) {
                                    if (xArtikel.Attribute("Note").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                        isFound = true;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Comment.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Comment") != null) {
                                    if (xArtikel.Attribute("Comment").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                        isFound = true;
                                    }
                                }
                            }
                        }

                     

                        // Existing children with these five element names are removed first, so
                        // the component ends up with only the new set. Child elements with other
                        // names and the component's own attributes are kept.
                        if (isFound == true) {
                            xComponent.Elements("Article").Remove();
                            xComponent.Elements("AdditionalArticle").Remove();
                            xComponent.Elements("Datapoint").Remove();
                            xComponent.Elements("Wire").Remove();
                            xComponent.Elements("Interface").Remove();

                            // The ID attribute is parsed as a Guid and rewritten in the lowercase
                            // hyphenated form without braces, e.g. {AB12...} becomes ab12.... A
                            // missing ID or a value that is not a Guid throws here, which ends the
                            // run through the catch below before this file is saved.
                            string componentguid = new Guid(xComponent.Attribute("ID").Value).ToString();

                            // The same caller objects are reused for every matching component.
                            // Fresh IDs are generated on each pass, so two components never share
                            // a datapoint ID, and after the run each object keeps the IDs of the
                            // last component written. PageID is cleared because the entry now
                            // belongs to the symbol rather than to a page.
                            foreach (Datapoint datapoint in Datapoints) {

                                datapoint.PageID = "";
                                datapoint.DatapointID = Guid.NewGuid().ToString();
                                datapoint.ComponentID = componentguid;

                                xComponent.Add(datapoint.XSave());
                            }
                            // Wires follow the same pattern: a cleared PageID, a new WireID per
                            // component, and the component's normalized Guid.
                            foreach (Wire wire in Wires) {

                                wire.PageID = "";
                                wire.WireID = Guid.NewGuid().ToString();
                                wire.ComponentID = componentguid;

                                xComponent.Add(wire.XSave());
                            }
                            // Main articles get a new ArticleID for each matching component and
                            // are serialized with XSave.
                            foreach (Article article in Articles) {

                                article.PageID = "";
                                article.ArticleID = Guid.NewGuid().ToString();
                                article.ComponentID = componentguid;

                                xComponent.Add(article.XSave());
                            }
                            // Additional articles use the same Article type and the same ID
                            // handling, but are serialized with XSaveAdditional instead of XSave.
                            foreach (Article zarticle in ZArticles) {

                                zarticle.PageID = "";
                                zarticle.ArticleID = Guid.NewGuid().ToString();
                                zarticle.ComponentID = componentguid;

                                xComponent.Add(zarticle.XSaveAdditional());
                            }
                            // Interfaces are written last, after articles and additional articles,
                            // so the new children appear in this order: datapoints, wires,
                            // articles, additional articles, interfaces.
                            foreach (Interface xinterface in Interfaces) {

                                xinterface.PageID = "";
                                xinterface.InterfaceID = Guid.NewGuid().ToString();
                                xinterface.ComponentID = componentguid;

                                xComponent.Add(xinterface.XSave());
                            }
                        }
                    }


                    // Each selected file is overwritten in place once, after all its components
                    // have been processed. This happens even when no component in it matched.
                    xProject.Save(page.Path);
                }
            }
            catch (Exception ex) {
                Mouse.OverrideCursor = null;     // Cursor normal
                XMessageBox.Show(@if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);

            }

            // Reached both after success and after the catch, so the wait cursor never stays on.
            Mouse.OverrideCursor = null;     // Cursor normal
        }


        /// <summary>
        /// Scans the files of one folder before recursing into each subfolder, so shallower files
        /// are added to PageTemplates first. Each matching file becomes one TemplatePage, whose
        /// Counter counts every attribute match across all of its components and articles.
        /// </summary>
        private void SearchFiles(string path, int lvl) {
            foreach (var file in Directory.GetFiles(path)) {

                // The extension check ignores case, so ".SYMB_BELDANOR" is found too.
                if (Path.GetExtension(file).ToLower() == ".symb_beldanor") {

                    // counter and isFound are kept per file, not per component. For example, with
                    // Name checked and the search text k1, a file whose first component has two
                    // Article children named K1 and whose second has one named k1 gets Counter 3.
                    int counter = 0;
                    bool isFound = false;

                    TemplatePage page = new TemplatePage();
                    // Counter starts at 0, but the page is only added when something matched, so a
                    // listed file always shows at least 1.
                    page.Counter = "0";
                    page.Name = Path.GetFileName(file);
                    page.Path = Path.GetFullPath(file);

                    // XElement.Load throws on a file that is not well-formed XML. That exception
                    // ends the whole recursive scan and is reported by Search, so files after it
                    // are not listed.
                    XElement xProject = XElement.Load(page.Path);
                    if (xProject == null)
                        return;

                    foreach (XElement xComponent in xProject.Elements("Component")) {

                      
                        // Same component-level checks as in Execute, but each hit also increments
                        // counter.
                        if (Cb_SelectSearch_Functiontext.IsChecked.Value == true) {
                            if (xComponent.Attribute("Function") != null) {
                                if (xComponent.Attribute("Function").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                    isFound = true;
                                    counter++;
                                }
                            }
                        }
                        if (Cb_SelectSearch_TechnicalSpecification.IsChecked.Value == true) {
                            if (xComponent.Attribute("TechnicalSpecification") != null) {
                                if (xComponent.Attribute("TechnicalSpecification").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {
                                    isFound = true;

                                    counter++;

                                }
                            }
                        }
                        if (Cb_SelectSearch_Installation.IsChecked.Value == true) {
                            if (xComponent.Attribute("Installation") != null) {
                                if (xComponent.Attribute("Installation").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {

                                    isFound = true;

                                    counter++;
                                }
                            }
                        }
                        if (Cb_SelectSearch_FunctionPlace.IsChecked.Value == true) {
                            if (xComponent.Attribute("FunctionPlace") != null) {
                                if (xComponent.Attribute("FunctionPlace").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {

                                    isFound = true;

                                    counter++;
                                }
                            }
                        }
                        if (Cb_SelectSearch_Engraved.IsChecked.Value == true) {
                            if (xComponent.Attribute("Engraved") != null) {
                                if (xComponent.Attribute("Engraved").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {

                                    isFound = true;

                                    counter++;
                                }
                            }
                        }

                      
                        // Article matches are counted per Article element, so one component can
                        // add several to the file's counter.
                        foreach (XElement xArtikel in xComponent.Elements("Article")) {
                            if (Cb_SelectSearch_Name.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Name") != null) {
                                    if (xArtikel.Attribute("Name").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {

                                        isFound = true;

                                        counter++;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Description.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Description") != null) {
                                    if (xArtikel.Attribute("Description").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {


                                        isFound = true;

                                        counter++;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Group.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Group") != null) {
                                    if (xArtikel.Attribute("Group").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {

                                        isFound = true;

                                        counter++;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_OrderNumber.IsChecked.Value == true) {
                                if (xArtikel.Attribute("OrderNumber") != null) {
                                    if (xArtikel.Attribute("OrderNumber").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {


                                        isFound = true;

                                        counter++;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_EAN.IsChecked.Value == true) {
                                if (xArtikel.Attribute("EAN") != null) {
                                    if (xArtikel.Attribute("EAN").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {


                                        isFound = true;

                                        counter++;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Note.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Note") != null) {
                                    if (xArtikel.Attribute("Note").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {


                                        isFound = true;

                                        counter++;
                                    }
                                }
                            }
                            if (Cb_SelectSearch_Comment.IsChecked.Value == true) {
                                if (xArtikel.Attribute("Comment") != null) {
                                    if (xArtikel.Attribute("Comment").Value.ToString().ToLower() == Tb_SelectSearch.Text.ToLower()) {


                                        isFound = true;
                                        counter++;
                                    }
                                }
                            }
                        }
                    }

                    // Only files with at least one match become grid rows. The counter is stored
                    // as a string because TemplatePage.Counter is a string.
                    if (isFound) {

                        page.Counter = counter.ToString();

                        PageTemplates.Add(page);
                    }






                }
            }
            // Every subfolder is visited recursively after this folder's own files have been
            // checked.
            foreach (var directory in Directory.GetDirectories(path)) {
                SearchFiles(directory, lvl - 1);
            }
        }


        /// <summary>
        /// Each _Checked handler clears every other criterion box, so at most one criterion stays
        /// checked and Search and Execute in effect test a single attribute. Nothing re-checks a
        /// box when one is unchecked, so all boxes can end up cleared, and then no component
        /// matches.
        /// </summary>
        private void Cb_SelectSearch_Name_Checked(object sender, RoutedEventArgs e) {
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }

        /// <summary>
        /// Keeps Description as the only criterion by clearing the six other article boxes and all
        /// five component boxes.
        /// </summary>
        private void Cb_SelectSearch_Description_Checked(object sender, RoutedEventArgs e) {
            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// Group becomes the only active criterion; every other box in both groups is cleared.
        /// </summary>
        private void Cb_SelectSearch_Group_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// OrderNumber is compared the same exact, lowercased way as the other attributes; this
        /// handler just makes it the only active one.
        /// </summary>
        private void Cb_SelectSearch_OrderNumber_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// EAN is matched as text, not as a number, so leading zeros and spacing must match
        /// exactly.
        /// </summary>
        private void Cb_SelectSearch_EAN_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// Note becomes the sole active criterion.
        /// </summary>
        private void Cb_SelectSearch_Note_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// Comment becomes the sole active criterion.
        /// </summary>
        private void Cb_SelectSearch_Comment_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// The component-level boxes belong to the same exclusive group as the article boxes, so
        /// choosing Functiontext also clears all seven article-level criteria.
        /// </summary>
        private void Cb_SelectSearch_Functiontext_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// TechnicalSpecification becomes the only active criterion, compared on the Component
        /// element.
        /// </summary>
        private void Cb_SelectSearch_TechnicalSpecification_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// Installation becomes the only active criterion, compared on the Component element.
        /// </summary>
        private void Cb_SelectSearch_Installation_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// FunctionPlace becomes the only active criterion, compared on the Component element.
        /// </summary>
        private void Cb_SelectSearch_FunctionPlace_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_Engraved.IsChecked = false;
        }
        /// <summary>
        /// Engraved becomes the only active criterion; every article and component box except this
        /// one is cleared.
        /// </summary>
        private void Cb_SelectSearch_Engraved_Checked(object sender, RoutedEventArgs e) {

            Cb_SelectSearch_Name.IsChecked = false;
            Cb_SelectSearch_Description.IsChecked = false;
            Cb_SelectSearch_Group.IsChecked = false;
            Cb_SelectSearch_OrderNumber.IsChecked = false;
            Cb_SelectSearch_EAN.IsChecked = false;
            Cb_SelectSearch_Note.IsChecked = false;
            Cb_SelectSearch_Comment.IsChecked = false;

            Cb_SelectSearch_Functiontext.IsChecked = false;
            Cb_SelectSearch_TechnicalSpecification.IsChecked = false;
            Cb_SelectSearch_Installation.IsChecked = false;
            Cb_SelectSearch_FunctionPlace.IsChecked = false;
        }
    }
}
