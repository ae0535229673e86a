/*
 * Builds the main window's whole interface in code and wires its events to handlers of this class.
 * InitializeComponent creates the title-bar command buttons with a tools context menu, and a
 * project tree with drag-and-drop and one keyed context-menu resource per node kind. It also
 * creates a library panel, a component tree, several frame hosts and a property grid. Each panel
 * is wrapped in a LayoutAnchorable and placed in the left, center or right pane of a new
 * DockingManager, which becomes the window's content.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using AvalonDock.Layout;
using MahApps.Metro.Controls;



namespace BELDANOR {
    public partial class MainWindow : MetroWindow, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged {

        #region Docking_Manager

        /// <summary>
        /// Plain wrapper over the public field _Docking_Manager, so setting either changes the same
        /// instance; InitializeComponent assigns it and also sets it as the window Content.
        /// </summary>
        public AvalonDock.DockingManager Docking_Manager { get { return _Docking_Manager; } set { _Docking_Manager = value; } }

        public AvalonDock.DockingManager _Docking_Manager = null;

        /// <summary>
        /// Each anchorable property is created by InitializeComponent with a ContentId equal to its
        /// own name, so it stays null until that call has run.
        /// </summary>
        public AvalonDock.Layout.LayoutAnchorable Docking_Projektbaum { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Schema_Grafisch { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Artikeldatenbank { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Dictionary { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Dropdown { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Funktionsliste { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_InfoGrid { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Bibliothek { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Treeview { set; get; }

        public AvalonDock.Layout.LayoutAnchorable Docking_Eigenschaften { set; get; }

        #endregion Docking_Manager


        #region Layout

        /// <summary>
        /// The control fields below are all created in InitializeComponent and are null before it
        /// runs.
        /// </summary>
        internal Button Bar_Btn_Name_Person;
        internal TextBlock Bar_Tb_User;
        internal Button Bar_Btn_Language;
        internal TextBlock Bar_Tb_Language;
        internal Button Bar_Btn_DarkLight;
        internal MahApps.Metro.IconPacks.PackIconModern Bar_Btn_DarkLight_Icon;
        internal Button Bar_Btn_Layout;
        internal Button Bar_Btn_Tools;
        internal MenuItem Btn_Tool_Aufkleber;
        internal MenuItem Btn_Tool_Export_Templates;
        internal MenuItem Btn_Tool_Evaluation_Templates;
        internal MenuItem Btn_Tool_Zip;
        internal MenuItem Btn_Tool_Info;
        internal Button Docking_Projektbaum_Open;
        internal Button Docking_Projektbaum_New;
        internal Button Docking_Projektbaum_Backup;
        internal Button Docking_Projektbaum_Remove_Userlock;
        internal TreeView Docking_Projektbaum_Treeview;
        internal Frame Frame_Artikeldatenbank;
        internal Frame Frame_Schemadock;
        internal Frame Frame_Dictionary;
        internal Frame Frame_Dropdown;
        internal Frame Frame_Funktionsliste;
        internal Frame Frame_InfoGrid;
        internal Button Docking_Library_Load_Local;
        internal Button Docking_Library_Load_Server;
        internal Button Docking_Library_Online;
        internal TextBox Docking_Library_Search;
        internal ScrollViewer Docking_Library_Scroll;
        internal StackPanel Docking_Library_Stack;
        internal TreeView Docking_Treeview_Tree;
        internal BELDANOR.Propertygird.PropertyGrid Docking_Eigenschaften_Grid;

        public void InitializeComponent() {

            // Fenster
            Closing += Window_Closing;
            Loaded += MetroWindow_Loaded;

            // Leiste
            Bar_Tb_User = new TextBlock();
            Bar_Btn_Name_Person = new Button { Content = Bar_Tb_User };
            Bar_Btn_Name_Person.Click += Bar_Btn_Settings_Click;

            Bar_Tb_Language = new TextBlock();
            Bar_Btn_Language = new Button { Content = Bar_Tb_Language };
            Bar_Btn_Language.Click += Bar_Btn_Language_Click;

            Bar_Btn_DarkLight_Icon = new MahApps.Metro.IconPacks.PackIconModern();
            Bar_Btn_DarkLight = new Button { Content = Bar_Btn_DarkLight_Icon };
            Bar_Btn_DarkLight.Click += Bar_Btn_DarkLight_Click;

            Bar_Btn_Layout = new Button();
            Bar_Btn_Layout.Click += Bar_Btn_Layout_Click;

            Bar_Btn_Tools = new Button();
            Bar_Btn_Tools.Click += Bar_Btn_Tools_Click;

            // Tools
            Btn_Tool_Aufkleber = new MenuItem(); Btn_Tool_Aufkleber.Click += Btn_Tool_Aufkleber_Click;
            Btn_Tool_Export_Templates = new MenuItem(); Btn_Tool_Export_Templates.Click += Btn_Tool_Export_Templates_Click;
            Btn_Tool_Evaluation_Templates = new MenuItem(); Btn_Tool_Evaluation_Templates.Click += Btn_Tool_Evaluation_Templates_Click;
            Btn_Tool_Zip = new MenuItem(); Btn_Tool_Zip.Click += Btn_Tool_Zip_Click;
            Btn_Tool_Info = new MenuItem(); Btn_Tool_Info.Click += Btn_Tool_Info_Click;
            Bar_Btn_Tools.ContextMenu = new ContextMenu();
            Bar_Btn_Tools.ContextMenu.Items.Add(Btn_Tool_Aufkleber);
            Bar_Btn_Tools.ContextMenu.Items.Add(Btn_Tool_Export_Templates);
            Bar_Btn_Tools.ContextMenu.Items.Add(Btn_Tool_Evaluation_Templates);
            Bar_Btn_Tools.ContextMenu.Items.Add(Btn_Tool_Zip);
            Bar_Btn_Tools.ContextMenu.Items.Add(Btn_Tool_Info);

            var Bar_Commands = new WindowCommands();
            Bar_Commands.Items.Add(Bar_Btn_Name_Person);
            Bar_Commands.Items.Add(Bar_Btn_Language);
            Bar_Commands.Items.Add(Bar_Btn_DarkLight);
            Bar_Commands.Items.Add(Bar_Btn_Layout);
            Bar_Commands.Items.Add(Bar_Btn_Tools);
            RightWindowCommands = Bar_Commands;

            // Projektbaum
            Docking_Projektbaum_Open = new Button(); Docking_Projektbaum_Open.Click += Docking_Projektbaum_Open_Click;
            Docking_Projektbaum_New = new Button(); Docking_Projektbaum_New.Click += Docking_Projektbaum_New_Click;
            Docking_Projektbaum_Backup = new Button(); Docking_Projektbaum_Backup.Click += Docking_Projektbaum_Backup_Click;
            Docking_Projektbaum_Remove_Userlock = new Button(); Docking_Projektbaum_Remove_Userlock.Click += Docking_Projektbaum_Remove_Userlock_Click;

            Docking_Projektbaum_Treeview = new TreeView();
            Docking_Projektbaum_Treeview.Loaded += LeftBoundTreeView_Loaded;
            Docking_Projektbaum_Treeview.SelectedItemChanged += Docking_Projektbaum_Treeview_SelectedItemChanged;
            Docking_Projektbaum_Treeview.KeyDown += Docking_Projektbaum_Treeview_KeyDown;
            Docking_Projektbaum_Treeview.RequestBringIntoView += Docking_Projektbaum_Treeview_RequestBringIntoView;
            Docking_Projektbaum_Treeview.PreviewMouseRightButtonDown += Docking_Projektbaum_Treeview_PreviewMouseRightButtonDown;
            BELDANOR.DragDrop.DragDrop.SetIsDragSource(Docking_Projektbaum_Treeview, true);
            BELDANOR.DragDrop.DragDrop.SetIsDropTarget(Docking_Projektbaum_Treeview, true);
            BELDANOR.DragDrop.DragDrop.SetDropHandler(Docking_Projektbaum_Treeview, this);

            // Einträge: Name, Kinder, Auf-/Zuklappen und Auswahl der TreeNodeProject-Knoten
            var Projektbaum_Text = new FrameworkElementFactory(typeof(TextBlock));
            Projektbaum_Text.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Name"));
            Docking_Projektbaum_Treeview.ItemTemplate = new HierarchicalDataTemplate { ItemsSource = new System.Windows.Data.Binding("Children"), VisualTree = Projektbaum_Text };
            Docking_Projektbaum_Treeview.ItemContainerStyle = CreateProjektbaumItemStyle();
            Docking_Projektbaum_Treeview.ItemContainerStyle.Setters.Add(new Setter(TreeViewItem.IsExpandedProperty, new System.Windows.Data.Binding("IsExpanded") { Mode = System.Windows.Data.BindingMode.TwoWay }));
            Docking_Projektbaum_Treeview.ItemContainerStyle.Setters.Add(new Setter(TreeViewItem.IsSelectedProperty, new System.Windows.Data.Binding("IsSelected") { Mode = System.Windows.Data.BindingMode.TwoWay }));

            // Projektbaum Kontextmenüs
            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Project", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Project_Settings_Click,
                Docking_Projektbaum_Treeview_Context_Project_ISP_Click,
                Docking_Projektbaum_Treeview_Context_Project_Kennzeichnungsschlüssel_Click,
                Docking_Projektbaum_Treeview_Context_Func_Component_Number_Click,
                Docking_Projektbaum_Treeview_Context_Func_Component_Number_Q_Click,
                Docking_Projektbaum_Treeview_Context_Func_Wire_Number_Click,
                Docking_Projektbaum_Treeview_Context_Func_Wire_Number_Q_Click,
                Docking_Projektbaum_Treeview_Context_Func_Datapoint_Number_Click,
                Docking_Projektbaum_Treeview_Context_Func_Datapoint_Number_Q_Click,
                Docking_Projektbaum_Treeview_Context_Project_Article_Files_Export_Click,
                Docking_Projektbaum_Treeview_Context_Project_Article_Files_Embed_Click,
                Docking_Projektbaum_Treeview_Context_Project_Article_Files_Check_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Project_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_ASPISP_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Components_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Datapoints_Click,
                Docking_Projektbaum_Treeview_Context_Project_Func_FList_2005_Click,
                Docking_Projektbaum_Treeview_Context_Project_Func_FList_2005BW_Click,
                Docking_Projektbaum_Treeview_Context_Project_Func_FList_2021_Click,
                Docking_Projektbaum_Treeview_Context_Project_FList_Embed_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Project_Func_DC_Description_Evaluate_Click,
                Docking_Projektbaum_Treeview_Context_Project_Mark_None,
                Docking_Projektbaum_Treeview_Context_Project_QUAVOLIA_Click,
                Docking_Projektbaum_Treeview_Context_Project_Easy_QUAVOLIA_Click,
                Docking_Projektbaum_Treeview_Context_Library_QUAVOLIA_Click,
                Docking_Projektbaum_Treeview_Context_Project_FolderOpen_Click,
                Docking_Projektbaum_Treeview_Context_Project_Excel_Export_Click,
                Docking_Projektbaum_Treeview_Context_Project_Excel_Import_Click,
                Docking_Projektbaum_Treeview_Context_Project_Xml_Click,
                Docking_Projektbaum_Treeview_Context_Project_Evaluate_Click,
                Docking_Projektbaum_Treeview_Context_Project_Print_Background_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_ASP", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_ASP_Edit_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Settings_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority,
                Docking_Projektbaum_Treeview_Context_ASP_Add_System_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Add_RoomControl_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Add_Index_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Add_Evaluation_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Add_Page_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Add_Cover_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Add_PageD_Click,
                Docking_Projektbaum_Treeview_Context_Func_Component_Number_Click,
                Docking_Projektbaum_Treeview_Context_Func_Component_Number_Q_Click,
                Docking_Projektbaum_Treeview_Context_Func_Wire_Number_Click,
                Docking_Projektbaum_Treeview_Context_Func_Wire_Number_Q_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Func_Wire_Pdf_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Func_Wire_Graph_Click,
                Docking_Projektbaum_Treeview_Context_Func_Datapoint_Number_Click,
                Docking_Projektbaum_Treeview_Context_Func_Datapoint_Number_Q_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Project_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_ASPISP_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Components_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Datapoints_Click,
                Docking_Projektbaum_Treeview_Context_Func_FList_Delete_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Func_DC_Description_Evaluate_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Func_Descriptions_Print_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Func_Descriptions_NoPrint_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Func_Descriptions_Delete_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Match_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Tabel_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Excel_Export_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Excel_Import_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Xml_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Evaluate_Click,
                Docking_Projektbaum_Treeview_Context_ASP_Print_Background_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Report", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Report_FolderOpen_Click,
                Docking_Projektbaum_Treeview_Context_Report_FolderReload_Click,
                Docking_Projektbaum_Treeview_Context_Report_File_Open_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Report_File", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Report_File_Open_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Template_Folder", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Template_Open_Folder_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Template_File", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Template_Open_File_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Template", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Template_Open_Click,
                Docking_Projektbaum_Treeview_Context_Template_Reload_Click,
                Docking_Projektbaum_Treeview_Context_Template_Open_Folder_Click,
                Docking_Projektbaum_Treeview_Context_Template_Open_File_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_System", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_System_Edit_Click,
                Docking_Projektbaum_Treeview_Context_System_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority,
                Docking_Projektbaum_Treeview_Context_System_Add_Page_Click,
                Docking_Projektbaum_Treeview_Context_System_Add_PageD_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_RoomControl", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_RoomControl_Edit_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Delete_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Tabel_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority,
                Docking_Projektbaum_Treeview_Context_RoomControl_Add_PageRoom_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Add_Page_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Add_PageD_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Page", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Page_Open_Click,
                Docking_Projektbaum_Treeview_Context_Page_Edit_Click,
                Docking_Projektbaum_Treeview_Context_Page_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority,
                Docking_Projektbaum_Treeview_Context_Page_Print,
                Docking_Projektbaum_Treeview_Context_Page_NoPrint));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_RoomControl_Page", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_RoomControl_Page_Open_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Page_Edit_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Page_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority,
                Docking_Projektbaum_Treeview_Context_Page_Print,
                Docking_Projektbaum_Treeview_Context_Page_NoPrint,
                Docking_Projektbaum_Treeview_Context_Version_None,
                Docking_Projektbaum_Treeview_Context_Version_Version_X,
                Docking_Projektbaum_Treeview_Context_RoomControl_Folder_TransferToVersion_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Folder_TransferToSame_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Project_TransferToVersion_Click,
                Docking_Projektbaum_Treeview_Context_RoomControl_Project_TransferToSame_Click));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Description", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Description_Open_Click,
                Docking_Projektbaum_Treeview_Context_Description_Edit_Click,
                Docking_Projektbaum_Treeview_Context_Description_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority,
                Docking_Projektbaum_Treeview_Context_Page_Print,
                Docking_Projektbaum_Treeview_Context_Page_NoPrint));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Index_Folder", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Index_Folder_Edit_Click,
                Docking_Projektbaum_Treeview_Context_Index_Folder_Update_Click,
                Docking_Projektbaum_Treeview_Context_Index_Folder_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority));

            Docking_Projektbaum_Treeview.Resources.Add("Docking_Projektbaum_Treeview_Context_Evaluation_Folder", Layout_ContextMenu(
                Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Edit_Click,
                Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Update_Click,
                Docking_Projektbaum_Treeview_Context_Evaluation_Folder_Delete_Click,
                Docking_Projektbaum_Treeview_Context_Mark_None,
                Docking_Projektbaum_Treeview_Context_Mark_Approval,
                Docking_Projektbaum_Treeview_Context_Mark_Conflict,
                Docking_Projektbaum_Treeview_Context_Mark_Error,
                Docking_Projektbaum_Treeview_Context_Mark_Edit,
                Docking_Projektbaum_Treeview_Context_Mark_New,
                Docking_Projektbaum_Treeview_Context_Mark_Pin,
                Docking_Projektbaum_Treeview_Context_Mark_High_Priority,
                Docking_Projektbaum_Treeview_Context_Mark_Medium_Priority,
                Docking_Projektbaum_Treeview_Context_Evaluation_AllowPrint_Click,
                Docking_Projektbaum_Treeview_Context_Evaluation_NoPrint_Click,
                Docking_Projektbaum_Treeview_Context_Evaluation_Print_Click));

            var Projektbaum_Buttons = new StackPanel { Orientation = Orientation.Horizontal };
            Projektbaum_Buttons.Children.Add(Docking_Projektbaum_Open);
            Projektbaum_Buttons.Children.Add(Docking_Projektbaum_New);
            Projektbaum_Buttons.Children.Add(Docking_Projektbaum_Backup);
            Projektbaum_Buttons.Children.Add(Docking_Projektbaum_Remove_Userlock);
            var Projektbaum_Panel = new DockPanel();
            DockPanel.SetDock(Projektbaum_Buttons, Dock.Top);
            Projektbaum_Panel.Children.Add(Projektbaum_Buttons);
            Projektbaum_Panel.Children.Add(Docking_Projektbaum_Treeview);
            Docking_Projektbaum = new LayoutAnchorable { ContentId = "Docking_Projektbaum", Content = Projektbaum_Panel };

            // Artikeldatenbank
            Frame_Artikeldatenbank = new Frame();
            Docking_Artikeldatenbank = new LayoutAnchorable { ContentId = "Docking_Artikeldatenbank", Content = Frame_Artikeldatenbank };

            // Schema grafisch
            Frame_Schemadock = new Frame();
            Docking_Schema_Grafisch = new LayoutAnchorable { ContentId = "Docking_Schema_Grafisch", Content = Frame_Schemadock };
            Docking_Schema_Grafisch.FloatingPropertiesUpdated += Docking_Schema_Grafisch_FloatingPropertiesUpdated;

            // Dictionary
            Frame_Dictionary = new Frame();
            Docking_Dictionary = new LayoutAnchorable { ContentId = "Docking_Dictionary", Content = Frame_Dictionary };

            // Dropdown
            Frame_Dropdown = new Frame();
            Docking_Dropdown = new LayoutAnchorable { ContentId = "Docking_Dropdown", Content = Frame_Dropdown };

            // Funktionsliste
            Frame_Funktionsliste = new Frame();
            Docking_Funktionsliste = new LayoutAnchorable { ContentId = "Docking_Funktionsliste", Content = Frame_Funktionsliste };

            // InfoGrid
            Frame_InfoGrid = new Frame();
            Docking_InfoGrid = new LayoutAnchorable { ContentId = "Docking_InfoGrid", Content = Frame_InfoGrid };

            // Bibliothek
            Docking_Library_Load_Local = new Button(); Docking_Library_Load_Local.Click += Docking_Library_Load_Local_Click;
            Docking_Library_Load_Server = new Button(); Docking_Library_Load_Server.Click += Docking_Library_Load_Server_Click;
            Docking_Library_Online = new Button(); Docking_Library_Online.Click += Docking_Library_Online_Click;
            Docking_Library_Search = new TextBox(); Docking_Library_Search.TextChanged += Docking_Library_Search_TextChanged;
            Docking_Library_Stack = new StackPanel(); Docking_Library_Stack.PreviewMouseWheel += Docking_Library_Stack_PreviewMouseWheel;
            Docking_Library_Scroll = new ScrollViewer { Content = Docking_Library_Stack }; Docking_Library_Scroll.RequestBringIntoView += Docking_Library_Scroll_RequestBringIntoView;

            var Library_Buttons = new StackPanel { Orientation = Orientation.Horizontal };
            Library_Buttons.Children.Add(Docking_Library_Load_Local);
            Library_Buttons.Children.Add(Docking_Library_Load_Server);
            Library_Buttons.Children.Add(Docking_Library_Online);
            var Library_Panel = new DockPanel();
            DockPanel.SetDock(Library_Buttons, Dock.Top);
            DockPanel.SetDock(Docking_Library_Search, Dock.Top);
            Library_Panel.Children.Add(Library_Buttons);
            Library_Panel.Children.Add(Docking_Library_Search);
            Library_Panel.Children.Add(Docking_Library_Scroll);
            Docking_Bibliothek = new LayoutAnchorable { ContentId = "Docking_Bibliothek", Content = Library_Panel };

            // Treeview
            Docking_Treeview_Tree = new TreeView();
            // Einträge: Typ, Name und Kinder der DrawingComponent-Einträge (Seite, ihre Elemente, Gruppen)
            var Treeview_Text = new FrameworkElementFactory(typeof(TextBlock));
            Treeview_Text.SetBinding(TextBlock.TextProperty, new System.Windows.Data.MultiBinding { StringFormat = "{0} {1}", Bindings = { new System.Windows.Data.Binding("Type"), new System.Windows.Data.Binding("Name") } });
            Docking_Treeview_Tree.ItemTemplate = new HierarchicalDataTemplate { ItemsSource = new System.Windows.Data.Binding("SubSubComponents"), VisualTree = Treeview_Text };
            Docking_Treeview_Tree.SelectedItemChanged += Docking_Treeview_Tree_SelectedItemChanged;
            Docking_Treeview_Tree.Loaded += Docking_Treeview_Tree_Loaded;
            Docking_Treeview_Tree.PreviewMouseLeftButtonUp += Docking_Treeview_Tree_PreviewMouseLeftButtonUp;
            Docking_Treeview = new LayoutAnchorable { ContentId = "Docking_Treeview", Content = Docking_Treeview_Tree };

            // Eigenschaften
            Docking_Eigenschaften_Grid = new BELDANOR.Propertygird.PropertyGrid();
            Docking_Eigenschaften = new LayoutAnchorable { ContentId = "Docking_Eigenschaften", Content = Docking_Eigenschaften_Grid };

            // Docking Manager
            var Pane_Left = new LayoutAnchorablePane();
            Pane_Left.Children.Add(Docking_Projektbaum);
            Pane_Left.Children.Add(Docking_Bibliothek);
            Pane_Left.Children.Add(Docking_Treeview);

            var Pane_Center = new LayoutAnchorablePane();
            Pane_Center.Children.Add(Docking_Schema_Grafisch);
            Pane_Center.Children.Add(Docking_Funktionsliste);
            Pane_Center.Children.Add(Docking_Artikeldatenbank);
            Pane_Center.Children.Add(Docking_Dictionary);
            Pane_Center.Children.Add(Docking_Dropdown);
            Pane_Center.Children.Add(Docking_InfoGrid);

            var Pane_Right = new LayoutAnchorablePane();
            Pane_Right.Children.Add(Docking_Eigenschaften);

            var Layout_Panel = new LayoutPanel { Orientation = Orientation.Horizontal };
            Layout_Panel.Children.Add(Pane_Left);
            Layout_Panel.Children.Add(Pane_Center);
            Layout_Panel.Children.Add(Pane_Right);

            Docking_Manager = new AvalonDock.DockingManager { Layout = new LayoutRoot { RootPanel = Layout_Panel } };
            Content = Docking_Manager;
        }

        /// <summary>
        /// Makes one MenuItem per handler, in argument order, with only Click wired. With no
        /// handlers the menu is empty, and a handler passed twice yields two separate items.
        /// </summary>
        private static ContextMenu Layout_ContextMenu(params RoutedEventHandler[] handlers) {

            var menu = new ContextMenu();
            foreach (var handler in handlers) {
                var item = new MenuItem();
                item.Click += handler;
                menu.Items.Add(item);
            }
            return menu;
        }

        #endregion Layout

    }
}
