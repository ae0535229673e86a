/*
 * Main application window. The constructor runs startup steps in a fixed order. Registry values
 * are copied into the current user's hive when that hive lacks them, then read into the shared
 * G_Settings.G object. The docking layout cache and licence date are loaded next. Finally the
 * schema, article database and other docks are placed into frames, with the schema canvas and
 * article database dock linked to each other. Shared state sits in static G_ holders for settings,
 * docking layout and project cache. Once the window has loaded it is maximised and the licence
 * date is checked, and unhandled UI-thread exceptions are shown in a message box instead of ending
 * the app.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.Docks;
using BELDANOR.StyleMessageBox;
using SharpVectors.Converters;
using SharpVectors.Dom;
using SharpVectors.Renderers.Wpf;
using Spire.Doc;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace BELDANOR
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged
    {

        /// <summary>
        /// Assigned in the constructor from schemaDock.Designer_Canvas, so it is null until
        /// construction reaches that point; the same canvas feeds the tree view's items and the
        /// selection handler.
        /// </summary>
        public BELDANOR.Schema.SchemaCanvas schemaCanvas;

        public object Selectionsservice_CurrentObjekt;
        public bool ThemeLight;
        private bool ProjectEditor = false;
        private int _copycounter;
        private int IndexPages;
        private int IndexOffset;
        private bool func_FList_2021;
        private bool func_FList_2005BW;
        private string TemplatePath;
        /// <summary>
        /// Created with the window, before the constructor body runs, so its canvas already exists
        /// when the constructor reads it.
        /// </summary>
        public BELDANOR.Schema.SchemaDock schemaDock = new();
        public Articledatabase articleDatabaseDock = new();
        private ObservableCollection<TreeNodeProject> treeProject = new();
        /// <summary>
        /// The setter swaps the backing collection without calling OnPropertyChanged, so bound
        /// views only follow changes made inside the current collection; TreeNodeReport and
        /// TreeTemplates behave the same way.
        /// </summary>
        public ObservableCollection<TreeNodeProject> TreeProject
        {
            get
            {
                return treeProject;
            }
            set
            {
                treeProject = value;
            }
        }
        public List<Classes.Project> Project = new();
        public List<Classes.Project> ProjectCopy = new();
        public List<Classes.Project> ProjectOpen = new();
        public List<ProjectPage> ProjectAspIspPages = new();
        public XElement ProjectXmlCopy = new("Root");
        /// <summary>
        /// Starts as a node labelled "Report" with a null second argument.
        /// </summary>
        private TreeNodeProject treeNodeReport = new("Report", null);
        public TreeNodeProject TreeNodeReport
        {
            get
            {
                return treeNodeReport;
            }
            set
            {
                treeNodeReport = value;
            }
        }
        private ObservableCollection<TreeNodeProject> treeTemplates = new();
        public ObservableCollection<TreeNodeProject> TreeTemplates
        {
            get
            {
                return treeTemplates;
            }
            set
            {
                treeTemplates = value;
            }
        }
        private List<string> StringIndexColumn1 = new();
        private List<string> StringIndexColumn2 = new();
        private List<string> StringIndexColumn3 = new();
        private List<string> StringIndexColumn4 = new();
        private List<string> StringIndexColumn5 = new();
        private KeyValues KeysIndex = new();
        /// <summary>
        /// Starts true, while the other func_FList flags start false.
        /// </summary>
        private bool func_FList_2005 = true;
        private QUAVOLIA.ExportingQUAVOLIA Exporting = new();

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name; the null check skips the call when
        /// no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The wait cursor stays on for the whole constructor and is cleared only at its end. The
        /// steps are ordered because later ones read state that earlier ones set up.
        /// </summary>
        public MainWindow()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // PreviewKeyDown tunnels from the window downward, so PageUp and PageDown reach these
            // handlers before any focused child control. Marking them handled stops the child from
            // also acting on the keys.
            this.PreviewKeyDown += (s, e) =>
            {
                if (e.Key == Key.PageUp)
                {
                    Docking_Treeview_Tree_Open_Previous();
                    e.Handled = true;
                }
                else if (e.Key == Key.PageDown)
                {
                    Docking_Treeview_Tree_Open_Next();
                    e.Handled = true;
                }
            };

            // Named elements such as Bar_Tb_User and the Frame_ controls exist only after this
            // call, so every step below that touches them must follow it.
            InitializeComponent();

            // Routes exceptions that escape UI-thread code to ShowUnhandledException.
            Application.Current.DispatcherUnhandledException += AppDispatcherUnhandledException;

            // Runs first because it can end the process after copying registry values, and because
            // Load_Settings and Load_Lic read the current-user keys it fills.
            Check_Update();

            // Creates G_Settings.G, which Load_DockingLayoutCache reads for its file paths and
            // Load_Lic writes the licence fields into, so both must come after this call.
            Load_Settings();

            Load_Drop();

            Load_DockingLayoutCache();

            // Must follow InitializeComponent because it writes the user name into Bar_Tb_User.
            Load_Lic();

            Load_Theme_Language();

            // The canvas is taken from the schema dock and handed to the article database dock,
            // and that dock is handed back to the canvas, so each side can reach the other.
            schemaCanvas = schemaDock.Designer_Canvas;
            Frame_Schemadock.Content = schemaDock;
            Frame_Artikeldatenbank.Content = articleDatabaseDock;
            Frame_Dropdown.Content = new DropDown();
            Frame_Dictionary.Content = new Docks.Dictionary();
            Frame_Funktionsliste.Content = new F_List();
            articleDatabaseDock.schemaCanvas = schemaCanvas;
            Frame_InfoGrid.Content = new InfoGrid(this);
            schemaCanvas.articleDatabaseDock = articleDatabaseDock;

            // The tree view shows the canvas's top-level components collection directly, so it
            // follows whatever that collection holds.
            Docking_Treeview_Tree.ItemsSource = schemaCanvas.TopComponents;

            // Follows changes in the canvas selection, while the next subscription follows
            // property changes on the schema dock itself.
            schemaCanvas.SelectionService.CurrentSelection.CollectionChanged += Selectionsservice_CollectionChanged;

            schemaDock.PropertyChanged += SchemaDockPropertChanged_Changed;

            // The check only warns; startup carries on whether or not a virtual machine is found.
            if (CheckVirtualMachine())
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), "Virtual machine detected!", XMessageBoxType.Warning);
            }

            // A fresh project cache is placed in the shared holder before any start project is
            // opened.
            G_ProjectCache.G = new ProjectCache();

            // When the app was started with a path, its directory rather than the path itself is
            // opened as the start project; for example "C:\P\a.x" opens "C:\P".
            string startPath = App.StartPath;
            if (startPath != null)
            {
                startPath = Path.GetDirectoryName(startPath);
                Docking_Projektbaum_OpenStart_Click(startPath);
            }

            // Restores the normal cursor set at the top of the constructor.
            Mouse.OverrideCursor = null;
        }

        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

        /// <summary>
        /// Clears the project tree and then kills the current process, so the window never finishes
        /// closing by the normal route and nothing queued after this handler runs.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Docking_Projektbaum_ClearTree();
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Runs once the window is shown. It brings the window to the front and maximises it before
        /// checking the licence date, so any licence message appears over the full window.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Activate();
            WindowState = WindowState.Maximized;
            Check_Lic();
        }

        private void AppDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            ShowUnhandledException(e);
        }

        /// <summary>
        /// Setting Handled keeps the dispatcher from ending the application; only the exception
        /// message is shown, not its stack trace.
        /// </summary>
        private void ShowUnhandledException(System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            XMessageBox.Show("Application error!", "Unhandled exception occurred: \n" + e.Exception.Message, XMessageBoxType.Error);
        }

        /// <summary>
        /// Queries the WMI Win32_ComputerSystem class and returns true at the first entry whose
        /// manufacturer and model match a virtual-machine pattern. Because &amp;&amp; binds tighter
        /// than ||, the first test needs both manufacturer and model to match, while each of the
        /// other two tests is enough on its own. Any failure, such as a missing property value or a
        /// query error, yields false.
        /// </summary>
        private bool CheckVirtualMachine()
        {
            try
            {
                // Both the searcher and its result collection are disposed when the method
                // returns, including when it leaves through the catch.
                using var searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem");
                using var items = searcher.Get();
                foreach (ManagementBaseObject? item in items)
                {
                    // The manufacturer is lower-cased once so the comparisons below can use
                    // lower-case literals; the model is upper-cased only for the Contains test and
                    // compared as-is for the exact match.
                    string manufacturer = item["Manufacturer"].ToString().ToLower();
                    if (manufacturer == "microsoft corporation" && item["Model"].ToString().ToUpperInvariant().Contains("VIRTUAL")
                        || manufacturer.Contains("vmware") || item["Model"].ToString() == "VirtualBox")
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Helper instances created with the window; if_languageConverter supplies the localised
        /// titles for the message boxes in this file.
        /// </summary>
        IF_KEY if_key = new IF_KEY();
        LanguageConverter if_languageConverter = new LanguageConverter();
        IF_FUNCTIONLIST if_functionlist = new IF_FUNCTIONLIST();

        /// <summary>
        /// Runs only when the current user lacks a key that the local machine has. It then creates
        /// the current-user key and copies each listed value across as a string, skipping absent
        /// values; the second key is handled the same way with its three values. Once either key
        /// has been copied, the user is told to restart and the process ends. If the current-user
        /// keys already exist nothing is copied, so later starts pass straight through. Any
        /// exception is shown with its full text and startup continues.
        /// </summary>
        private void Check_Update()
        {
            try
            {
                bool save = false;
                // Opened writable so values could be set on it directly.
                RegistryKey? CurU_Nuance_Temp_Settings = Registry.CurrentUser.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Values", true);
                if (CurU_Nuance_Temp_Settings == null)
                {
                    using RegistryKey? LocM_Nuance_Temp_Settings_Old = Registry.LocalMachine.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Values");
                    if (LocM_Nuance_Temp_Settings_Old != null)
                    {
                        // The result of CreateSubKey is not kept; the key is reopened writable on
                        // the next line and that handle receives the copied values.
                        Registry.CurrentUser.CreateSubKey(@"Software\WOW6432Node\Nuance\Temp\Values");
                        CurU_Nuance_Temp_Settings = Registry.CurrentUser.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Values", true);

                        object? LizenzInhaber = LocM_Nuance_Temp_Settings_Old.GetValue("LizenzInhaber");
                        if (LizenzInhaber != null)
                            CurU_Nuance_Temp_Settings.SetValue("LizenzInhaber", LizenzInhaber.ToString());

                        object? LizenzNummer = LocM_Nuance_Temp_Settings_Old.GetValue("LizenzNummer");
                        if (LizenzNummer != null)
                            CurU_Nuance_Temp_Settings.SetValue("LizenzNummer", LizenzNummer.ToString());

                        object? PathResourcenX = LocM_Nuance_Temp_Settings_Old.GetValue("PathResourcenX");
                        if (PathResourcenX != null)
                            CurU_Nuance_Temp_Settings.SetValue("PathResourcenX", PathResourcenX.ToString());

                        object? PathResourcenXServer = LocM_Nuance_Temp_Settings_Old.GetValue("PathResourcenXServer");
                        if (PathResourcenXServer != null)
                            CurU_Nuance_Temp_Settings.SetValue("PathResourcenXServer", PathResourcenXServer.ToString());

                        object? PathProjectX = LocM_Nuance_Temp_Settings_Old.GetValue("PathProjectX");
                        if (PathProjectX != null)
                            CurU_Nuance_Temp_Settings.SetValue("PathProjectX", PathProjectX.ToString());

                        object? User = LocM_Nuance_Temp_Settings_Old.GetValue("User");
                        if (User != null)
                            CurU_Nuance_Temp_Settings.SetValue("User", User.ToString());

                        object? UserKey = LocM_Nuance_Temp_Settings_Old.GetValue("UserKey");
                        if (UserKey != null)
                            CurU_Nuance_Temp_Settings.SetValue("UserKey", UserKey.ToString());

                        object? ResourcenXServerAdmin = LocM_Nuance_Temp_Settings_Old.GetValue("ResourcenXServerAdmin");
                        if (ResourcenXServerAdmin != null)
                            CurU_Nuance_Temp_Settings.SetValue("ResourcenXServerAdmin", ResourcenXServerAdmin.ToString());

                        object? PfadSystem = LocM_Nuance_Temp_Settings_Old.GetValue("PfadSystem");
                        if (PfadSystem != null)
                            CurU_Nuance_Temp_Settings.SetValue("PfadSystem", PfadSystem.ToString());

                        object? PfadArtikel = LocM_Nuance_Temp_Settings_Old.GetValue("PfadArtikel");
                        if (PfadArtikel != null)
                            CurU_Nuance_Temp_Settings.SetValue("PfadArtikel", PfadArtikel.ToString());

                        object? PfadProjekte = LocM_Nuance_Temp_Settings_Old.GetValue("PfadProjekte");
                        if (PfadProjekte != null)
                            CurU_Nuance_Temp_Settings.SetValue("PfadProjekte", PfadProjekte.ToString());

                        object? Druck = LocM_Nuance_Temp_Settings_Old.GetValue("Druck");
                        if (Druck != null)
                            CurU_Nuance_Temp_Settings.SetValue("Druck", Druck.ToString());

                        // Set only when the machine key existed, so a user with neither key passes
                        // through without the restart message.
                        save = true;
                    }
                }


                RegistryKey? CurU_Nuance_Temp_Form = Registry.CurrentUser.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions", true);
                if (CurU_Nuance_Temp_Form == null)
                {
                    using RegistryKey? LocM_Nuance_Temp_Form_Old = Registry.LocalMachine.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions");
                    if (LocM_Nuance_Temp_Form_Old != null)
                    {
                        Registry.CurrentUser.CreateSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions");
                        CurU_Nuance_Temp_Form = Registry.CurrentUser.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions", true);

                        object? OpDefault_A = LocM_Nuance_Temp_Form_Old.GetValue("OpDefault_A");
                        if (OpDefault_A != null)
                            CurU_Nuance_Temp_Form.SetValue("OpDefault_A", OpDefault_A.ToString());

                        object? OpDefault_B = LocM_Nuance_Temp_Form_Old.GetValue("OpDefault_B");
                        if (OpDefault_B != null)
                            CurU_Nuance_Temp_Form.SetValue("OpDefault_B", OpDefault_B.ToString());

                        object? OpDefault_C = LocM_Nuance_Temp_Form_Old.GetValue("OpDefault_C");
                        if (OpDefault_C != null)
                            CurU_Nuance_Temp_Form.SetValue("OpDefault_C", OpDefault_C.ToString());
                        save = true;
                    }
                }

                // Reaching here with save true means at least one key was copied; the process is
                // ended right after the message.
                if (save)
                {
                    XMessageBox.Show("Update successful", "BELDANOR / RRS restart needed", XMessageBoxType.Warning);
                    Process.GetCurrentProcess().Kill();
                    Close();
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                return;
            }
        }

        /// <summary>
        /// First gives every position an empty DockingPositionValues, so each one has a value even
        /// when the file or one of its sections can't be read. It then loads DockingLayout.config
        /// from the server resource folder when that file exists, otherwise from the local one.
        /// Both folders come from G_Settings.G, so Load_Settings must run first.
        /// </summary>
        private void Load_DockingLayoutCache()
        {
            G_DockingLayoutCache.G = new DockingLayoutCache();
            G_DockingLayoutCache.G.Top_Left = new DockingPositionValues();
            G_DockingLayoutCache.G.Top_Center = new DockingPositionValues();
            G_DockingLayoutCache.G.Top_Right = new DockingPositionValues();
            G_DockingLayoutCache.G.Center_Left = new DockingPositionValues();
            G_DockingLayoutCache.G.Center_Center = new DockingPositionValues();
            G_DockingLayoutCache.G.Center_Right = new DockingPositionValues();
            G_DockingLayoutCache.G.Bottom_Left = new DockingPositionValues();
            G_DockingLayoutCache.G.Bottom_Center = new DockingPositionValues();
            G_DockingLayoutCache.G.Bottom_Right = new DockingPositionValues();
            G_DockingLayoutCache.G.Top_90 = new DockingPositionValues();
            G_DockingLayoutCache.G.Bottom_90 = new DockingPositionValues();
            G_DockingLayoutCache.G.Right_90 = new DockingPositionValues();
            G_DockingLayoutCache.G.Left_90 = new DockingPositionValues();
            // Hidden is built in code, not read from the file. It uses tiny font sizes and
            // transparent colours for every text kind. It is set before the file is read, so a
            // missing file or section cannot leave it at the defaults.
            G_DockingLayoutCache.G.Hidden = new DockingPositionValues();
            G_DockingLayoutCache.G.Hidden.Key_FontSize = 0.1;
            G_DockingLayoutCache.G.Hidden.Key_Color = Colors.Transparent;
            G_DockingLayoutCache.G.Hidden.Function_FontSize = 0.1;
            G_DockingLayoutCache.G.Hidden.Function_Color = Colors.Transparent;
            G_DockingLayoutCache.G.Hidden.TechnicalSpecification_FontSize = 0.1;
            G_DockingLayoutCache.G.Hidden.TechnicalSpecification_Color = Colors.Transparent;
            G_DockingLayoutCache.G.Hidden.Engraved_FontSize = 0.1;
            G_DockingLayoutCache.G.Hidden.Engraved_Color = Colors.Transparent;
            G_DockingLayoutCache.G.Hidden.Installation_FontSize = 0.1;
            G_DockingLayoutCache.G.Hidden.Installation_Color = Colors.Transparent;
            G_DockingLayoutCache.G.Hidden.LRS_FontSize = 0.1;
            G_DockingLayoutCache.G.Hidden.LRS_Color = Colors.Transparent;

            try
            {
                XElement xml_today;
                if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\DockingLayout.config"))
                    xml_today = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + @"\System\DockingLayout.config");
                else
                    xml_today = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + @"\System\DockingLayout.config");
                if (xml_today == null) return;

                // Sections are read in turn. If a section element is missing, Element returns null
                // and the Elements call throws; the empty catch swallows that, so that section and
                // every one after it keep their empty defaults. When a section holds several
                // PositionValues entries, the last one wins.
                foreach (var e in xml_today.Element("Top_Left").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Top_Left = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Top_Center").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Top_Center = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Top_Right").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Top_Right = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Center_Left").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Center_Left = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Center_Center").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Center_Center = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Center_Right").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Center_Right = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Bottom_Left").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Bottom_Left = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Bottom_Center").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Bottom_Center = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Bottom_Right").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Bottom_Right = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Top_90").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Top_90 = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Left_90").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Left_90 = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Bottom_90").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Bottom_90 = new DockingPositionValues(e);
                foreach (var e in xml_today.Element("Right_90").Elements("PositionValues"))
                    G_DockingLayoutCache.G.Right_90 = new DockingPositionValues(e);

            }
            catch { }
        }

        /// <summary>
        /// Creates a new G_Settings.G and fills its path fields from the current user's settings
        /// key. The two online paths get built-in defaults when their values are absent, but only
        /// if the key itself exists; without the key every path keeps the value the new Settings
        /// object starts with. A registry error is shown to the user, and the method returns with
        /// whatever fields were already set.
        /// </summary>
        private void Load_Settings()
        {
            try
            {
                G_Settings.G = new Settings();

                try
                {
                    using (RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Values"))
                    {

                        if (key != null)
                        {
                            object? PathResourcenX = key.GetValue("PathResourcenX");
                            if (PathResourcenX != null)
                                G_Settings.G.Pfad_ResourcenXLocal = PathResourcenX.ToString();
                            object? PathResourcenXServer = key.GetValue("PathResourcenXServer");
                            if (PathResourcenXServer != null)
                                G_Settings.G.Pfad_ResourcenXServer = PathResourcenXServer.ToString();
                            object? PathProjecte = key.GetValue("PathProjectX");
                            if (PathProjecte != null)
                                G_Settings.G.Pfad_ProjectX = PathProjecte.ToString();
                            object? PathOnlineLibrary = key.GetValue("PathOnlineLibrary");
                            if (PathOnlineLibrary != null)
                                G_Settings.G.Pfad_OnlineLibrary = PathOnlineLibrary.ToString();
                            else
                                G_Settings.G.Pfad_OnlineLibrary = "https://schematics.example/downloads/library/Library.zip";
                            object? PathOnlineInfo = key.GetValue("PathOnlineInfo");
                            if (PathOnlineInfo != null)
                                G_Settings.G.Pfad_OnlineInfo = PathOnlineInfo.ToString();
                            else
                                G_Settings.G.Pfad_OnlineInfo = "https://schematics.example/info.html";
                        }
                    }
                }
                catch (Exception ex)
                {
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Reads the licence user name and three date parts from the current user's form key, turns
        /// the parts into a date and stores it in G_Settings.G.Lic_Timestamp. Each part has 2
        /// subtracted and is then integer-divided by its own divisor. The results are joined as
        /// year-month-day and parsed. Any conversion failure falls back to the built-in date parts.
        /// </summary>
        private void Load_Lic()
        {
            CultureInfo MyCultureInfo = CultureInfo.InvariantCulture;

            // Set to now first, then overwritten with the parsed date at the end of the method.
            G_Settings.G.Lic_Timestamp = DateTime.Now;
            string year = "1993";
            string month = "09";
            string day = "16";
            DateTime date = DateTime.ParseExact(year + "-" + month + "-" + day, "yyyy-M-d", MyCultureInfo);
            try
            {
                using RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Form2022Regions");
                if (key != null)
                {
                    object? OpDefault_AA = key.GetValue("OpDefault_AA");
                    if (OpDefault_AA != null)
                        year = OpDefault_AA.ToString();
                    object? OpDefault_BB = key.GetValue("OpDefault_BB");
                    if (OpDefault_BB != null)
                        month = OpDefault_BB.ToString();
                    object? OpDefault_CC = key.GetValue("OpDefault_CC");
                    if (OpDefault_CC != null)
                        day = OpDefault_CC.ToString();
                    // When the key exists but holds no name, the user shows as "????"; when the
                    // key is missing, neither Lic_User nor the status bar text is set here.
                    object? OpDefaultName = key.GetValue("OpDefaultName");
                    if (OpDefaultName != null)
                    {
                        G_Settings.G.Lic_User = OpDefaultName.ToString();
                        Bar_Tb_User.Text = G_Settings.G.Lic_User;
                    }
                    else
                    {
                        G_Settings.G.Lic_User = "????";
                        Bar_Tb_User.Text = "????";
                    }
                }
                // This arithmetic also runs when the key is missing, so the built-in parts are
                // transformed too. Their month and day come out as 0, the parse below fails, and
                // its catch restores the built-in date.
                year = Convert.ToString((Convert.ToInt32(year) - 2) / 512);
                month = Convert.ToString((Convert.ToInt32(month) - 2) / 513);
                day = Convert.ToString((Convert.ToInt32(day) - 2) / 514);
            }
            catch
            {
                // A non-numeric or out-of-range registry value lands here and resets all three
                // parts, which the next parse accepts directly.
                year = "1993";
                month = "09";
                day = "16";
            }
            try
            {
                // The joined string must match "yyyy-M-d" under the invariant culture; an
                // impossible date such as a zero month throws.
                date = DateTime.ParseExact(year + "-" + month + "-" + day, "yyyy-M-d", MyCultureInfo);
            }
            catch
            {
                year = "1993";
                month = "09";
                day = "16";
                date = DateTime.ParseExact(year + "-" + month + "-" + day, "yyyy-M-d", MyCultureInfo);
            }
            // Check_Lic later compares today against this value.
            G_Settings.G.Lic_Timestamp = date;
        }

        /// <summary>
        /// Shows an information message when today is before a fixed start date or after the stored
        /// licence timestamp. The message only informs and does not stop the app. The single |
        /// evaluates both comparisons every time, and any failure is silently ignored.
        /// </summary>
        private void Check_Lic()
        {
            try
            {
                CultureInfo MyCultureInfo = CultureInfo.InvariantCulture;
                DateTime date = DateTime.ParseExact("2023-11-01", "yyyy-M-d", MyCultureInfo);
                int result = DateTime.Compare(DateTime.Now.Date, date);
                int result2 = DateTime.Compare(DateTime.Now.Date, G_Settings.G.Lic_Timestamp);
                if (result < 0 | result2 > 0)
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.License"), if_languageConverter.ConvertInCode("LANG.IC.LicenseNotValid"), XMessageBoxType.Information);
            }
            catch { }
        }
    }
}
