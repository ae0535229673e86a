/*
 * A window lists export templates read from an Export.config XML file and exports the rows the
 * user selects into a chosen folder. The constructor fills the shared Templates list through
 * exactly one loader. Load adds one row per template element of ten kinds for each project entry
 * and shows them grouped by project name. Load_Module adds only ExcelMatch rows, ungrouped. The
 * Evaluate button hands each selected row to the export method named by its type string, together
 * with the folder, the row's project entry and the user's answer to a single yes/no question.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xml.Linq;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaction logic for Pop_Export_Select.xaml
    /// </summary>
    public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Rows shown in the grid. Both loaders only append to this list and never clear it; the
        /// date button and the export loop read it back.
        /// </summary>
        public List<Template> Templates { get; set; } = new List<Template>();

        private LanguageConverter if_languageConverter = new LanguageConverter();
        /// <summary>
        /// Entries given to the constructor; every loader adds one set of rows per entry.
        /// </summary>
        public List<ExcelASP> project;
        public ExcelASP asp;
        /// <summary>
        /// Folder holding the Excel resources. It starts under the local root, and Load or
        /// Load_Module moves it to whichever root the config file came from, so the two always
        /// point to the same root.
        /// </summary>
        private string pathsource = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Excel\\";

        public Pop_Export_Select(List<ExcelASP> _project, bool _matching)
        {
            InitializeComponent();
            this.project = _project;
            // Reading index 0 means the list must hold at least one entry; an empty list throws
            // here before any rows are loaded.
            this.asp = _project[0];

            // The flag chooses which row set fills Templates. Matching mode yields only ExcelMatch
            // rows, and the other mode never yields them.
            if (_matching)
                Load_Module();
            else
                Load();
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            // Commits any cell still being edited so a typed file name is written back to its
            // Template before the window goes away.
            Docking_Grid_Datagrid.CommitEdit();
            Docking_Grid_Datagrid.BeginEdit();
        }

        /// <summary>
        /// Appends an underscore and the current date as eight digits (year, month, day) to the
        /// generated name of every row, not only the selected ones.
        /// </summary>
        private void Docking_Add_Date_Click(object sender, RoutedEventArgs e)
        {
            DateTime _DTNow = DateTime.Now;
            string _Date = String.Format("{0:yyyyMMdd}", _DTNow);
            foreach (Template item in Templates)
            {
                // Each click appends another date, so two clicks turn "A1_Wires" into
                // "A1_Wires_<date>_<date>".
                item.namegenerated = item.namegenerated + "_" + _Date;
            }

            // Re-reads the items so the grid shows the changed names.
            Docking_Grid_Datagrid.Items.Refresh();
        }

        private void Docking_Evaluate_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Only the highlighted rows are exported. This is the grid's live selection, not a
            // copy.
            var selectedItems = Docking_Grid_Datagrid.SelectedItems;
            if (selectedItems != null)
            {
                var fbd = new System.Windows.Forms.FolderBrowserDialog();
                // The folder picker comes from WinForms. It opens at the XFiles folder under the
                // current project path.
                fbd.InitialDirectory = G_ProjectCache.G.Path + "\\XFiles\\";
                System.Windows.Forms.DialogResult result = fbd.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // Asked once before the loop. The yes/no answer is passed to every export in
                    // this run as the filesafe argument.
                    MessageBoxResult res = XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), XMessageBoxType.ConfirmationWithYesNo);
                    bool filesafe = false;
                    if (res == MessageBoxResult.Yes) filesafe = true;

                    // Rows are handled in the order they appear in the selection.
                    for (int i = 0; i < selectedItems.Count; i++)
                    {
                        // The chosen folder gets a trailing backslash so each export can append
                        // its file name directly. The type string picks exactly one export method.
                        // A type that matches none of the eleven strings is skipped silently.
                        Template template = selectedItems[i] as Template;
                        if (template.type == "ExcelSystem") Export_ExcelSystem(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelWire") Export_ExcelWire(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelComponent") Export_ExcelComponent(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelDatapoint") Export_ExcelDatapoint(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelInterface") Export_ExcelInterfaces(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelFL21") Export_ExcelDatapointFL21(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelFL05") Export_ExcelDatapointFL05(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelFL05BW") Export_ExcelDatapointFL05BW(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelArticle") Export_ExcelArticle(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelTotalArticle") Export_ExcelArticleTotal(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                        if (template.type == "ExcelMatch") Export_ExcelMatch(template, fbd.SelectedPath + "\\", template.selected, filesafe);
                    }
                }
                // Brings this window back to the front after the dialog and message box. It also
                // runs when the folder dialog is cancelled.
                this.Activate();
            }
            // The wait cursor is cleared only here, after the loop ends.
            Mouse.OverrideCursor = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies bindings that the named property changed; nothing happens when no handler is
        /// attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Builds the grouped row set used for normal exports.
        /// </summary>
        public void Load()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                XElement xFiles;
                // A config file on the server root takes precedence. The local file is read only
                // when the server file is absent, and if the local file is also missing, Load
                // throws and the catch below reports it.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Export.config"))
                {
                    xFiles = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Export.config");
                    pathsource = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\";
                }
                else
                {
                    xFiles = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Export.config");
                    pathsource = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Excel\\";
                }
                // Any return here skips the grid binding below.
                if (xFiles == null) return;

                // For each project entry the kinds are added in a fixed order: System, Wire,
                // Article, Datapoint, Component, TotalArticle, Interface, FL05, FL21, FL05BW. With
                // two entries, one ExcelSystem element and two ExcelWire elements, this gives six
                // rows, three per group.
                foreach (ExcelASP a in project)
                {
                    foreach (XElement srt1 in xFiles.Elements("ExcelSystem"))
                    {
                        Template template = new Template();
                        template.type = "ExcelSystem";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.SystemList");
                        // An element without a Name attribute throws here. The catch then reports
                        // the error, and rows added before it stay in the list.
                        template.display = srt1.Attribute("Name").Value;
                        // The default file name joins the project key and the display name, so
                        // "A1" and "Wires" give "A1_Wires". Users can edit it in the grid.
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        // Keeps the config element on the row so the export can read that
                        // template's settings.
                        template.xelement = srt1;
                        // Links the row to its project entry. The Evaluate loop passes this entry
                        // to the export.
                        template.selected = a;
                        // Supplies the value the grouping view below groups by.
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelWire"))
                    {
                        Template template = new Template();
                        template.type = "ExcelWire";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.WireList");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelArticle"))
                    {
                        Template template = new Template();
                        template.type = "ExcelArticle";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.ArticleList");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelDatapoint"))
                    {
                        Template template = new Template();
                        template.type = "ExcelDatapoint";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.DatapointList");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelComponent"))
                    {
                        Template template = new Template();
                        template.type = "ExcelComponent";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.ComponentList");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelTotalArticle"))
                    {
                        Template template = new Template();
                        template.type = "ExcelTotalArticle";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.SumArticle");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelInterface"))
                    {
                        Template template = new Template();
                        template.type = "ExcelInterface";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.Interface");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelFL05"))
                    {
                        Template template = new Template();
                        template.type = "ExcelFL05";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.FunctionList2005");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelFL21"))
                    {
                        Template template = new Template();
                        template.type = "ExcelFL21";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.FunctionList2021");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }

                    foreach (XElement srt1 in xFiles.Elements("ExcelFL05BW"))
                    {
                        Template template = new Template();
                        template.type = "ExcelFL05BW";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.FunctionList2005BW");
                        template.display = srt1.Attribute("Name").Value;
                        template.namegenerated = a.KEY_ASP_NAME + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        template.selected = a;
                        template.group = a.KEY_ASP_NAME;
                        Templates.Add(template);
                    }
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            // Runs after the try/catch, so the grid is bound even after an error and shows
            // whatever rows were built before it.
            ListCollectionView _ListCollectionView = new ListCollectionView(Templates);
            // Groups rows under each project key, using the group field set on every row above.
            _ListCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("group"));

            // Rows come only from the config, so the grid's blank new-row line is turned off.
            Docking_Grid_Datagrid.CanUserAddRows = false;
            Docking_Grid_Datagrid.DataContext = this;
            Docking_Grid_Datagrid.ItemsSource = _ListCollectionView;

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds the ungrouped matching rows. Apart from element kind and naming, it follows the
        /// same config lookup and error handling as Load.
        /// </summary>
        public void Load_Module()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                XElement xFiles;
                // Uses the same server-first, local-fallback choice of config file and pathsource
                // as Load.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Export.config"))
                {
                    xFiles = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Export.config");
                    pathsource = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\";
                }
                else
                {
                    xFiles = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Export.config");
                    pathsource = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Excel\\";
                }
                if (xFiles == null) return;

                foreach (ExcelASP a in project)
                {
                    foreach (XElement srt1 in xFiles.Elements("ExcelMatch"))
                    {
                        Template template = new Template();
                        template.type = "ExcelMatch";
                        template.name = if_languageConverter.ConvertInCode("LANG.IC.MatchingList");
                        template.display = srt1.Attribute("Name").Value;
                        // Adds the entry's StartpointWire between the key and the display name, so
                        // "A1", "W5" and "Match" give "A1_W5_Match". This keeps names distinct for
                        // entries that share a key.
                        template.namegenerated = a.KEY_ASP_NAME + "_" + a.StartpointWire + "_" + template.display;
                        template.filepath = "";
                        template.filetype = "";
                        template.xelement = srt1;
                        // The group field is not set here, which matches the ungrouped binding
                        // below.
                        template.selected = a;
                        Templates.Add(template);
                    }
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            Docking_Grid_Datagrid.CanUserAddRows = false;
            Docking_Grid_Datagrid.DataContext = this;
            // Binds the list itself rather than a grouping view, so these rows appear flat.
            Docking_Grid_Datagrid.ItemsSource = Templates;

            Mouse.OverrideCursor = null;
        }
    }
}
