/*
 * Loads one article with its ZArticle, datapoint, wire and interface rows from a .db3 database
 * file, shows them for editing and saves them when the window closes. The constructor picks the
 * file from RAM_Share.Source, prepares the data for RAM_Share.Function (Edit, Duplicate or Add),
 * fills the HArticle controls and binds the four row lists to their grids. Grid handlers add,
 * copy, delete and reorder rows, and copy one field from the first selected row to the other
 * selected rows. MetroWindow_Closing copies the control texts back and, except for the online
 * source, writes the record again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MahApps.Metro.Controls;
using System.Windows;
using System.Data;
using System.Windows.Controls;
using System.Windows.Input;
using BELDANOR.StyleMessageBox;
using BELDANOR.Classes;
using BELDANOR.Converters;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace BELDANOR.Pops
{
    using Article = BELDANOR.Classes.Article;

    /// <summary>
    /// Interaktionslogik für Pop_Article.xaml
    /// </summary>
    public partial class Pop_Article : MetroWindow
    {
        #region Variables
        /// <summary>
        /// One helper instance serves every database read in the constructor and the delete and
        /// insert in MetroWindow_Closing. Each call receives the full path of the .db3 file it
        /// works on, so the file choice is made at each call site from RAM_Share.Source.
        /// </summary>
        IF_SQLITE_ARTICLE if_sqlite = new IF_SQLITE_ARTICLE();
        /// <summary>
        /// Turns the LANG.IC.* keys into the texts used for dialog titles and message boxes in the
        /// file functions and their error handling.
        /// </summary>
        LanguageConverter if_languageConverter = new LanguageConverter();

        #endregion

        #region Ram
        /// <summary>
        /// Working copy of the caller's share object. The constructor reads Function, Source and ID
        /// from it, and for Add also Name, Description, Group, Manufacturer and Note. Duplicate
        /// replaces ID with a new GUID. MetroWindow_Closing writes Name, Description, Group,
        /// Manufacturer, Link and Note back and uses ID as the key for delete and insert.
        /// </summary>
        public ShareArticle RAM_Share = new ShareArticle();
        /// <summary>
        /// Header article shown in the HArticle controls. It is a snapshot: the control texts are
        /// copied into it only once, in MetroWindow_Closing. While the window is open, the controls
        /// and not this object hold the edited values, so code reading RAM_Article before closing
        /// sees the loaded state.
        /// </summary>
        public Article RAM_Article = new Article();

        /// <summary>
        /// The four row lists behind the docking data grids. As ObservableCollections they report
        /// adds, removals and moves to the bound grids without rebinding, and they are handed whole
        /// to Insert_Article when the window closes.
        /// </summary>
        public ObservableCollection<Datapoint> RAM_Datapoints = new ObservableCollection<Datapoint>();
        public ObservableCollection<Wire> RAM_Wire = new ObservableCollection<Wire>();
        public ObservableCollection<Article> RAM_ZArticle = new ObservableCollection<Article>();
        public ObservableCollection<Interface> RAM_Interfaces = new ObservableCollection<Interface>();

        #endregion

        #region Funktionen
        /// <summary>
        /// Takes the share by ref, but RAM_Share keeps only the value _share holds now; the ref
        /// link itself ends when the constructor returns. InitializeComponent has to run first
        /// because everything below writes into named controls and grids that it creates.
        /// </summary>
        public Pop_Article(ref ShareArticle _share)
        {
            InitializeComponent();
            RAM_Share = _share;

            // Example: Function "Edit" gives the title "Artikel   (Edit)".
            this.Title = "Artikel   (" + _share.Function + ")";

            #region Init
            // Edit loads the stored article and its four row lists for _share.ID. Each source maps
            // to one file: the local or server resource folder plus \Article\Database.db3, or a
            // BELDANOR folder under the temp path for DatabaseOnline. A Source matching none of
            // the three leaves the empty objects from the field initialisers in place.
            if (_share.Function == "Edit")
            {
                //lokal
                if (_share.Source == "DatabaseLocal")
                {
                    RAM_Article = if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);

                    RAM_ZArticle = if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                    RAM_Datapoints = if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                    RAM_Wire = if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                    RAM_Interfaces = if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                }
                //Server
                if (_share.Source == "DatabaseServer")
                {
                    RAM_Article = if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);

                    RAM_ZArticle = if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                    RAM_Datapoints = if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                    RAM_Wire = if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                    RAM_Interfaces = if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                }
                //Online
                if (_share.Source == "DatabaseOnline")
                {
                    // Path.GetTempPath returns a path ending in a separator, so "BELDANOR\\..." is
                    // appended without a leading backslash. This temp copy is only read;
                    // MetroWindow_Closing returns before any write when Source is DatabaseOnline.
                    RAM_Article = if_sqlite.ReadData_Article(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", _share.ID);

                    RAM_ZArticle = if_sqlite.ReadData_AdditionalArticles(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", _share.ID);
                    RAM_Datapoints = if_sqlite.ReadData_Datapoints(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", _share.ID);
                    RAM_Wire = if_sqlite.ReadData_Wires(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", _share.ID);
                    RAM_Interfaces = if_sqlite.ReadData_Interfaces(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", _share.ID);
                }
            }
            // Duplicate reads the source article the same way as Edit, then gives the article and
            // its rows a new GUID so the copy is saved as a separate record. Only the local and
            // server sources are read here; for any other source the default objects stay in
            // place.
            if (_share.Function == "Duplicate")
            {
                // One GUID for the whole copy: the same string becomes ArticleID, the PageID of
                // every row in all four lists and RAM_Share.ID, which keeps the copied rows tied
                // to the copied article.
                Guid _newGuid = Guid.NewGuid();
                //lokal
                if (_share.Source == "DatabaseLocal")
                {
                    RAM_Article = if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);

                    RAM_ZArticle = if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                    RAM_Datapoints = if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                    RAM_Wire = if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                    RAM_Interfaces = if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", _share.ID);
                }
                //Server
                if (_share.Source == "DatabaseServer")
                {
                    RAM_Article = if_sqlite.ReadData_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);

                    RAM_ZArticle = if_sqlite.ReadData_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                    RAM_Datapoints = if_sqlite.ReadData_Datapoints(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                    RAM_Wire = if_sqlite.ReadData_Wires(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                    RAM_Interfaces = if_sqlite.ReadData_Interfaces(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", _share.ID);
                }

                RAM_Article.ArticleID = _newGuid.ToString();

                // These loops change only PageID; every other field of a row, including its own
                // ID, stays as it was read.
                foreach (Article _Za in RAM_ZArticle)
                {
                    _Za.PageID = _newGuid.ToString();
                }
                foreach (Wire _Wire in RAM_Wire)
                {
                    _Wire.PageID = _newGuid.ToString();
                }
                foreach (Datapoint _Dp in RAM_Datapoints)
                {
                    _Dp.PageID = _newGuid.ToString();
                }
                foreach (Interface _Int in RAM_Interfaces)
                {
                    _Int.PageID = _newGuid.ToString();
                }
                // MetroWindow_Closing inserts under RAM_Share.ID, and because Function is not
                // "Edit" no delete runs there. The original article therefore stays untouched and
                // the copy is added beside it. Example: an article read under ID "a1" with new
                // GUID "b2" is saved with ArticleID "b2", and all its rows carry PageID "b2".
                RAM_Share.ID = _newGuid.ToString();
            }
            // Add builds a new article from the fields the caller put into the share. No database
            // read happens, so the four row lists stay empty, and ArticleID is the caller's ID
            // rather than a new GUID.
            if (_share.Function == "Add")
            {
                RAM_Article = new Article();
                RAM_Article.ArticleID = _share.ID;
                RAM_Article.Name = _share.Name;
                RAM_Article.Description = _share.Description;
                RAM_Article.Group = _share.Group;

                RAM_Article.Manufacturer_Long = _share.Manufacturer;

                RAM_Article.Note= _share.Note;

                // Creator comes from the license user setting and CreatorDate from
                // DateTime.Now.ToString(), so the stored date text follows the current culture's
                // date format.
                RAM_Article.Creator = G_Settings.G.Lic_User;
                RAM_Article.CreatorDate = DateTime.Now.ToString();
            }

            // Copies every header field into its control. From here on the controls hold the
            // values being edited; MetroWindow_Closing reads them back field by field in the same
            // order.
            Grid_HArticle_Name.Text = RAM_Article.Name;
            Grid_HArticle_Description.Text = RAM_Article.Description;
            Grid_HArticle_Group.Text = RAM_Article.Group;

            // OnSite is shown as a check box. On close its IsChecked.Value is read back, which
            // requires the box to hold true or false rather than null.
            Grid_HArticle_OnSite.IsChecked = RAM_Article.OnSite;

            Grid_HArticle_Quantity.Text = RAM_Article.Quantity;
            Grid_HArticle_Unit.Text = RAM_Article.Unit;

            Grid_HArticle_Manufacturer_Long.Text = RAM_Article.Manufacturer_Long;
            Grid_HArticle_Manufacturer_Short.Text = RAM_Article.Manufacturer_Short;

            Grid_HArticle_OrderNumber.Text = RAM_Article.OrderNumber;
            Grid_HArticle_EAN.Text = RAM_Article.EAN;
            Grid_HArticle_Supplier.Text = RAM_Article.Supplier;

            Grid_HArticle_Comment.Text = RAM_Article.Comment;
            Grid_HArticle_Note.Text = RAM_Article.Note;

            // FX1 to FX15 are free-text fields. Their captions are not set here; they change only
            // when a group handler calls Set_DropdownItemsHArticleDynamic.
            Grid_HArticle_FX1.Text = RAM_Article.FX1;
            Grid_HArticle_FX2.Text = RAM_Article.FX2;
            Grid_HArticle_FX3.Text = RAM_Article.FX3;
            Grid_HArticle_FX4.Text = RAM_Article.FX4;
            Grid_HArticle_FX5.Text = RAM_Article.FX5;
            Grid_HArticle_FX6.Text = RAM_Article.FX6;
            Grid_HArticle_FX7.Text = RAM_Article.FX7;
            Grid_HArticle_FX8.Text = RAM_Article.FX8;
            Grid_HArticle_FX9.Text = RAM_Article.FX9;
            Grid_HArticle_FX10.Text = RAM_Article.FX10;
            Grid_HArticle_FX11.Text = RAM_Article.FX11;
            Grid_HArticle_FX12.Text = RAM_Article.FX12;
            Grid_HArticle_FX13.Text = RAM_Article.FX13;
            Grid_HArticle_FX14.Text = RAM_Article.FX14;
            Grid_HArticle_FX15.Text = RAM_Article.FX15;

            // Four fixed pairs of file function and path. A path may hold a $DB$, $DBSRV$ or $PRJ$
            // placeholder written by CopyFile and expanded again by OpenFile.
            Grid_HArticle_File_Function_1.Text = RAM_Article.File_Function_1;
            Grid_HArticle_File_Path_1.Text = RAM_Article.File_Path_1;

            Grid_HArticle_File_Function_2.Text = RAM_Article.File_Function_2;
            Grid_HArticle_File_Path_2.Text = RAM_Article.File_Path_2;

            Grid_HArticle_File_Function_3.Text = RAM_Article.File_Function_3;
            Grid_HArticle_File_Path_3.Text = RAM_Article.File_Path_3;

            Grid_HArticle_File_Function_4.Text = RAM_Article.File_Function_4;
            Grid_HArticle_File_Path_4.Text = RAM_Article.File_Path_4;

            Grid_HArticle_Tender_Type.Text = RAM_Article.Tender_Type;
            Grid_HArticle_Tender_Group.Text = RAM_Article.Tender_Group;
            Grid_HArticle_Tender_Short.Text = RAM_Article.Tender_Short;
            Grid_HArticle_Tender_Long.Text = RAM_Article.Tender_Long;

            // Creator and editor fields are shown as editable text and read back unchanged on
            // close; this window does not stamp an editor or an edit date itself.
            Grid_HArticle_Creator.Text = RAM_Article.Creator;
            Grid_HArticle_CreatorDate.Text = RAM_Article.CreatorDate;
            Grid_HArticle_Editor.Text = RAM_Article.Editor;
            Grid_HArticle_EditorDate.Text = RAM_Article.EditorDate;

            // Each grid is detached, set to show no blank new-item row, and bound to its list.
            // With CanUserAddRows false, rows are added only by the Add, Duplicate and Fastpicker
            // handlers.
            Docking_Grid_DP_Datagrid.ItemsSource = null;
            Docking_Grid_DP_Datagrid.CanUserAddRows = false;
            Docking_Grid_DP_Datagrid.ItemsSource = RAM_Datapoints;

            Docking_Grid_Wire_Datagrid.ItemsSource = null;
            Docking_Grid_Wire_Datagrid.CanUserAddRows = false;
            Docking_Grid_Wire_Datagrid.ItemsSource = RAM_Wire;

            Docking_Grid_ZArticle_Datagrid.ItemsSource = null;
            Docking_Grid_ZArticle_Datagrid.CanUserAddRows = false;
            Docking_Grid_ZArticle_Datagrid.ItemsSource = RAM_ZArticle;

            Docking_Grid_Interfaces_Datagrid.ItemsSource = null;
            Docking_Grid_Interfaces_Datagrid.CanUserAddRows = false;
            Docking_Grid_Interfaces_Datagrid.ItemsSource = RAM_Interfaces;

            #endregion

            // Dropdown choices are attached after all texts have been written into the controls.
            Set_DropdownItems();
        }

        #region DropDown Item Settings
        /// <summary>
        /// Fills the choices of every editable combo box from the shared G_DropCache.G lists.
        /// Several controls share one list: both DNS boxes use Interface_Domainnamesystem, all
        /// eight File_Function boxes use Article_File_Function, and the HArticle and ZArticle boxes
        /// draw on the same Article_* lists. The Function_Name list is not set here; it depends on
        /// the selected row and is chosen by Set_DropdownItemsDatapointDynamic.
        /// </summary>
        private void Set_DropdownItems()
        {
            Grid_Datapoints_Key.ItemsSource = G_DropCache.G.Datapoint_Key;
            Grid_Datapoints_Signal.ItemsSource = G_DropCache.G.Datapoint_Signal;
            Grid_Datapoints_Function.ItemsSource = G_DropCache.G.Datapoint_Function;
            Grid_Datapoints_Function_Short.ItemsSource = G_DropCache.G.Datapoint_FunctionShort;
            Grid_Datapoints_Function_Long.ItemsSource = G_DropCache.G.Datapoint_FunctionLong;
            Grid_Datapoints_Note.ItemsSource = G_DropCache.G.Datapoint_Note;
            Grid_Datapoints_Comment.ItemsSource = G_DropCache.G.Datapoint_Comment;
            Grid_Datapoints_Communication.ItemsSource = G_DropCache.G.Datapoint_Communication;
            Grid_Datapoints_Mark.ItemsSource = G_DropCache.G.Datapoint_Mark;
            Grid_Datapoints_Function_Note.ItemsSource = G_DropCache.G.Datapoint_FunctionNote;

            Grid_Wires_Key.ItemsSource = G_DropCache.G.Wire_Key;
            Grid_Wires_Function.ItemsSource = G_DropCache.G.Wire_Function;
            Grid_Wires_Type.ItemsSource = G_DropCache.G.Wire_Type;
            Grid_Wires_Gauge.ItemsSource = G_DropCache.G.Wire_Gauge;
            Grid_Wires_Startpoint.ItemsSource = G_DropCache.G.Wire_Startpoint;
            Grid_Wires_Voltage.ItemsSource = G_DropCache.G.Wire_Voltage;

            Grid_Wires_Mark.ItemsSource = G_DropCache.G.Wire_Mark;
            Grid_Wires_Note.ItemsSource = G_DropCache.G.Wire_Note;
            Grid_Wires_Comment.ItemsSource = G_DropCache.G.Wire_Comment;

            Grid_Interfaces_Key.ItemsSource = G_DropCache.G.Interface_Key;
            Grid_Interfaces_Type.ItemsSource = G_DropCache.G.Interface_Type;
            Grid_Interfaces_Alias.ItemsSource = G_DropCache.G.Interface_Alias;
            Grid_Interfaces_Protocol.ItemsSource = G_DropCache.G.Interface_Protocol;
            Grid_Interfaces_Address.ItemsSource = G_DropCache.G.Interface_Address;
            Grid_Interfaces_HardwareAddress.ItemsSource = G_DropCache.G.Interface_HardwareAddress;
            Grid_Interfaces_Gateway.ItemsSource = G_DropCache.G.Interface_Gateway;
            Grid_Interfaces_Domainnamesystem_1.ItemsSource = G_DropCache.G.Interface_Domainnamesystem;
            Grid_Interfaces_Domainnamesystem_2.ItemsSource = G_DropCache.G.Interface_Domainnamesystem;
            Grid_Interfaces_Subnetmask.ItemsSource = G_DropCache.G.Interface_Subnetmask;
            Grid_Interfaces_Group.ItemsSource = G_DropCache.G.Interface_Group;
            Grid_Interfaces_Tag.ItemsSource = G_DropCache.G.Interface_Tag;
            Grid_Interfaces_Ports.ItemsSource = G_DropCache.G.Interface_Ports;
            Grid_Interfaces_Options.ItemsSource = G_DropCache.G.Interface_Options;
            Grid_Interfaces_Login.ItemsSource = G_DropCache.G.Interface_Login;
            Grid_Interfaces_Note.ItemsSource = G_DropCache.G.Interface_Note;
            Grid_Interfaces_Comment.ItemsSource = G_DropCache.G.Interface_Comment;
            Grid_Interfaces_Mark.ItemsSource = G_DropCache.G.Interface_Mark;

            Grid_HArticle_Group.ItemsSource = G_DropCache.G.Article_Group;
            Grid_HArticle_Unit.ItemsSource = G_DropCache.G.Article_Unit;

            Grid_HArticle_Manufacturer_Long.ItemsSource = G_DropCache.G.Article_Manufacturer_Long;
            Grid_HArticle_Manufacturer_Short.ItemsSource = G_DropCache.G.Article_Manufacturer_Short;

            Grid_HArticle_Supplier.ItemsSource = G_DropCache.G.Article_Supplier;
            Grid_HArticle_Note.ItemsSource = G_DropCache.G.Article_Note;
            Grid_HArticle_Comment.ItemsSource = G_DropCache.G.Article_Comment;

            Grid_HArticle_Tender_Type.ItemsSource = G_DropCache.G.Article_Tender_Type;
            Grid_HArticle_Tender_Group.ItemsSource = G_DropCache.G.Article_Tender_Group;

            Grid_HArticle_File_Function_1.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_2.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_3.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_4.ItemsSource = G_DropCache.G.Article_File_Function;

            Grid_ZArticle_Group.ItemsSource = G_DropCache.G.Article_Group;
            Grid_ZArticle_Unit.ItemsSource = G_DropCache.G.Article_Unit;

            Grid_ZArticle_Manufacturer_Long.ItemsSource = G_DropCache.G.Article_Manufacturer_Long;
            Grid_ZArticle_Manufacturer_Short.ItemsSource = G_DropCache.G.Article_Manufacturer_Short;

            Grid_ZArticle_Supplier.ItemsSource = G_DropCache.G.Article_Supplier;
            Grid_ZArticle_Note.ItemsSource = G_DropCache.G.Article_Note;
            Grid_ZArticle_Comment.ItemsSource = G_DropCache.G.Article_Comment;

            Grid_ZArticle_Tender_Type.ItemsSource = G_DropCache.G.Article_Tender_Type;
            Grid_ZArticle_Tender_Group.ItemsSource = G_DropCache.G.Article_Tender_Group;

            Grid_ZArticle_File_Function_1.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_ZArticle_File_Function_2.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_ZArticle_File_Function_3.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_ZArticle_File_Function_4.ItemsSource = G_DropCache.G.Article_File_Function;
        }
        /// <summary>
        /// Chooses the Function_Name suggestions from two inputs: the mode value in
        /// G_DropCache.G.Datapoint_Function_2005_2005BW_2021 (0, 1 or 2) picks one of three list
        /// families, and the current Grid_Datapoints_Function_Source.Text ("Local", "Server" or
        /// "Project") picks the list within that family. Any other source text clears the
        /// suggestions. A mode value other than 0, 1 or 2 matches no branch and leaves the previous
        /// ItemsSource in place. Example: mode 1 with source "Server" selects
        /// Datapoint_Function_Name_2005BW_Server.
        /// </summary>
        private void Set_DropdownItemsDatapointDynamic()
        {
            if(G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 0)
            {
                switch (Grid_Datapoints_Function_Source.Text)
                {
                    case "Local":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005_Local;
                        break;
                    case "Server":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005_Server;
                        break;
                    case "Project":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005_Project;
                        break;
                    default:
                        Grid_Datapoints_Function_Name.ItemsSource = null;
                        break;
                }
            }
            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 1)
            {
                switch (Grid_Datapoints_Function_Source.Text)
                {
                    case "Local":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005BW_Local;
                        break;
                    case "Server":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005BW_Server;
                        break;
                    case "Project":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005BW_Project;
                        break;
                    default:
                        Grid_Datapoints_Function_Name.ItemsSource = null;
                        break;
                }
            }
            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 2)
            {
                switch (Grid_Datapoints_Function_Source.Text)
                {
                    case "Local":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2021_Local;
                        break;
                    case "Server":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2021_Server;
                        break;
                    case "Project":
                        Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2021_Project;
                        break;
                    default:
                        Grid_Datapoints_Function_Name.ItemsSource = null;
                        break;
                }
            }
        }
        /// <summary>
        /// Sets the captions of the fifteen HArticle FX fields from the G_DropCache.G.Article_Fx
        /// entry whose Group equals the group text. First() throws when no entry matches, and Where
        /// throws when the cache list is null; in both cases the catch falls back to the plain
        /// captions "FX1" to "FX15".
        /// </summary>
        private void Set_DropdownItemsHArticleDynamic()
        {
            try
            {
                // The DropFxCache built here only carries the group text into the lambda; the next
                // line replaces it with the cached entry.
                DropFxCache _CachDropFx = new DropFxCache {Group= Grid_HArticle_Group.Text };

                _CachDropFx = G_DropCache.G.Article_Fx.Where(x => x.Group == _CachDropFx.Group).First();

                // Each caption is the group's name for the field followed by its slot. Example: if
                // the matching entry's FX1 is "Length", the label reads "Length  (FX1)".
                Grid_HArticle_Label_FX1.Content = _CachDropFx.FX1 + "  (FX1)";
                Grid_HArticle_Label_FX2.Content = _CachDropFx.FX2 + "  (FX2)";
                Grid_HArticle_Label_FX3.Content = _CachDropFx.FX3 + "  (FX3)";
                Grid_HArticle_Label_FX4.Content = _CachDropFx.FX4 + "  (FX4)";
                Grid_HArticle_Label_FX5.Content = _CachDropFx.FX5 + "  (FX5)";
                Grid_HArticle_Label_FX6.Content = _CachDropFx.FX6 + "  (FX6)";
                Grid_HArticle_Label_FX7.Content = _CachDropFx.FX7 + "  (FX7)";
                Grid_HArticle_Label_FX8.Content = _CachDropFx.FX8 + "  (FX8)";
                Grid_HArticle_Label_FX9.Content = _CachDropFx.FX9 + "  (FX9)";
                Grid_HArticle_Label_FX10.Content = _CachDropFx.FX10 + "  (FX10)";
                Grid_HArticle_Label_FX11.Content = _CachDropFx.FX11 + "  (FX11)";
                Grid_HArticle_Label_FX12.Content = _CachDropFx.FX12 + "  (FX12)";
                Grid_HArticle_Label_FX13.Content = _CachDropFx.FX13 + "  (FX13)";
                Grid_HArticle_Label_FX14.Content = _CachDropFx.FX14 + "  (FX14)";
                Grid_HArticle_Label_FX15.Content = _CachDropFx.FX15 + "  (FX15)";

            }
            catch
            {
                // Fallback captions for a group that has no FX entry, such as an empty or newly
                // typed group. Only the labels change; the FX field values stay as they are.
                Grid_HArticle_Label_FX1.Content = "FX1";
                Grid_HArticle_Label_FX2.Content = "FX2";
                Grid_HArticle_Label_FX3.Content = "FX3";
                Grid_HArticle_Label_FX4.Content = "FX4";
                Grid_HArticle_Label_FX5.Content = "FX5";
                Grid_HArticle_Label_FX6.Content = "FX6";
                Grid_HArticle_Label_FX7.Content = "FX7";
                Grid_HArticle_Label_FX8.Content = "FX8";
                Grid_HArticle_Label_FX9.Content = "FX9";
                Grid_HArticle_Label_FX10.Content = "FX10";
                Grid_HArticle_Label_FX11.Content = "FX11";
                Grid_HArticle_Label_FX12.Content = "FX12";
                Grid_HArticle_Label_FX13.Content = "FX13";
                Grid_HArticle_Label_FX14.Content = "FX14";
                Grid_HArticle_Label_FX15.Content = "FX15";
            }
        }
        /// <summary>
        /// Same caption lookup as the HArticle version, but driven by Grid_ZArticle_Group.Text and
        /// writing the ZArticle FX labels. The ZArticle group handlers call it after copying the
        /// group to the selected rows.
        /// </summary>
        private void Set_DropdownItemsZArticleDynamic()
        {
            try
            {
                DropFxCache _CachDropFx = new DropFxCache { Group = Grid_ZArticle_Group.Text };

                _CachDropFx = G_DropCache.G.Article_Fx.Where(x => x.Group == _CachDropFx.Group).First();

                Grid_ZArticle_Label_FX1.Content = _CachDropFx.FX1 + "  (FX1)";
                Grid_ZArticle_Label_FX2.Content = _CachDropFx.FX2 + "  (FX2)";
                Grid_ZArticle_Label_FX3.Content = _CachDropFx.FX3 + "  (FX3)";
                Grid_ZArticle_Label_FX4.Content = _CachDropFx.FX4 + "  (FX4)";
                Grid_ZArticle_Label_FX5.Content = _CachDropFx.FX5 + "  (FX5)";
                Grid_ZArticle_Label_FX6.Content = _CachDropFx.FX6 + "  (FX6)";
                Grid_ZArticle_Label_FX7.Content = _CachDropFx.FX7 + "  (FX7)";
                Grid_ZArticle_Label_FX8.Content = _CachDropFx.FX8 + "  (FX8)";
                Grid_ZArticle_Label_FX9.Content = _CachDropFx.FX9 + "  (FX9)";
                Grid_ZArticle_Label_FX10.Content = _CachDropFx.FX10 + "  (FX10)";
                Grid_ZArticle_Label_FX11.Content = _CachDropFx.FX11 + "  (FX11)";
                Grid_ZArticle_Label_FX12.Content = _CachDropFx.FX12 + "  (FX12)";
                Grid_ZArticle_Label_FX13.Content = _CachDropFx.FX13 + "  (FX13)";
                Grid_ZArticle_Label_FX14.Content = _CachDropFx.FX14 + "  (FX14)";
                Grid_ZArticle_Label_FX15.Content = _CachDropFx.FX15 + "  (FX15)";

            }
            catch
            {
                Grid_ZArticle_Label_FX1.Content = "FX1";
                Grid_ZArticle_Label_FX2.Content = "FX2";
                Grid_ZArticle_Label_FX3.Content = "FX3";
                Grid_ZArticle_Label_FX4.Content = "FX4";
                Grid_ZArticle_Label_FX5.Content = "FX5";
                Grid_ZArticle_Label_FX6.Content = "FX6";
                Grid_ZArticle_Label_FX7.Content = "FX7";
                Grid_ZArticle_Label_FX8.Content = "FX8";
                Grid_ZArticle_Label_FX9.Content = "FX9";
                Grid_ZArticle_Label_FX10.Content = "FX10";
                Grid_ZArticle_Label_FX11.Content = "FX11";
                Grid_ZArticle_Label_FX12.Content = "FX12";
                Grid_ZArticle_Label_FX13.Content = "FX13";
                Grid_ZArticle_Label_FX14.Content = "FX14";
                Grid_ZArticle_Label_FX15.Content = "FX15";
            }
        }

        #endregion

        #region Bar Functions
        /// <summary>
        /// Empties the datapoint, ZArticle and wire lists and rebinds their grids. The interface
        /// list and the header fields keep their contents. Nothing is written to the database here;
        /// the emptied lists are simply what MetroWindow_Closing later passes to Insert_Article.
        /// </summary>
        private void Btn_Bar_ClearAll_Click(object sender, RoutedEventArgs e)
        {

            RAM_Datapoints.Clear();
            RAM_ZArticle.Clear();
            RAM_Wire.Clear();

            // The rebinding repeats the constructor's setup, including CanUserAddRows false so no
            // blank row appears in the empty grids.
            Docking_Grid_DP_Datagrid.ItemsSource = null;
            Docking_Grid_DP_Datagrid.CanUserAddRows = false;
            Docking_Grid_DP_Datagrid.ItemsSource = RAM_Datapoints;

            Docking_Grid_Wire_Datagrid.ItemsSource = null;
            Docking_Grid_Wire_Datagrid.CanUserAddRows = false;
            Docking_Grid_Wire_Datagrid.ItemsSource = RAM_Wire;

            Docking_Grid_ZArticle_Datagrid.ItemsSource = null;
            Docking_Grid_ZArticle_Datagrid.CanUserAddRows = false;
            Docking_Grid_ZArticle_Datagrid.ItemsSource = RAM_ZArticle;
        }

        #endregion

        #region Standart Functions
        /// <summary>
        /// Saves on every close, with no cancel path. The control texts are first copied into
        /// RAM_Share and RAM_Article, then the article is written to the database file chosen by
        /// Source. This order matters because Insert_Article reads RAM_Article, which holds the
        /// edited values only after the copy block.
        /// </summary>
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The online copy is never written: closing returns before anything is copied, so
            // edits to an online article are dropped and RAM_Share keeps its incoming values.
            if (RAM_Share.Source == "DatabaseOnline")
            {
                return;
            }

            #region RAM Write
            // These share fields are the ones the caller can read back after the dialog. Link is
            // taken from RAM_Article.LinkID, which no control in this window edits, so the loaded
            // value passes through unchanged.
            RAM_Share.Name=Grid_HArticle_Name.Text;
            RAM_Share.Description=Grid_HArticle_Description.Text;
            RAM_Share.Group=Grid_HArticle_Group.Text;
            RAM_Share.Manufacturer= Grid_HArticle_Manufacturer_Long.Text;
            RAM_Share.Link = RAM_Article.LinkID;
            RAM_Share.Note = Grid_HArticle_Note.Text;

            RAM_Article.Name = Grid_HArticle_Name.Text;
            RAM_Article.Description = Grid_HArticle_Description.Text;
            RAM_Article.Group = Grid_HArticle_Group.Text;
            // IsChecked.Value throws if the check box is in its null state, which would stop the
            // save.
            RAM_Article.OnSite = Grid_HArticle_OnSite.IsChecked.Value;
            RAM_Article.Quantity = Grid_HArticle_Quantity.Text;
            RAM_Article.Unit = Grid_HArticle_Unit.Text;
            RAM_Article.Manufacturer_Long = Grid_HArticle_Manufacturer_Long.Text;
            RAM_Article.Manufacturer_Short = Grid_HArticle_Manufacturer_Short.Text;
            RAM_Article.OrderNumber = Grid_HArticle_OrderNumber.Text;
            RAM_Article.EAN = Grid_HArticle_EAN.Text;
            RAM_Article.Supplier = Grid_HArticle_Supplier.Text;
            RAM_Article.Comment = Grid_HArticle_Comment.Text;
            RAM_Article.Note = Grid_HArticle_Note.Text;
            RAM_Article.FX1 = Grid_HArticle_FX1.Text;
            RAM_Article.FX2 = Grid_HArticle_FX2.Text;
            RAM_Article.FX3 = Grid_HArticle_FX3.Text;
            RAM_Article.FX4 = Grid_HArticle_FX4.Text;
            RAM_Article.FX5 = Grid_HArticle_FX5.Text;
            RAM_Article.FX6 = Grid_HArticle_FX6.Text;
            RAM_Article.FX7 = Grid_HArticle_FX7.Text;
            RAM_Article.FX8 = Grid_HArticle_FX8.Text;
            RAM_Article.FX9 = Grid_HArticle_FX9.Text;
            RAM_Article.FX10 = Grid_HArticle_FX10.Text;
            RAM_Article.FX11 = Grid_HArticle_FX11.Text;
            RAM_Article.FX12 = Grid_HArticle_FX12.Text;
            RAM_Article.FX13 = Grid_HArticle_FX13.Text;
            RAM_Article.FX14 = Grid_HArticle_FX14.Text;
            RAM_Article.FX15 = Grid_HArticle_FX15.Text;
            RAM_Article.File_Function_1 = Grid_HArticle_File_Function_1.Text;
            RAM_Article.File_Path_1 = Grid_HArticle_File_Path_1.Text;
            RAM_Article.File_Function_2 = Grid_HArticle_File_Function_2.Text;
            RAM_Article.File_Path_2 = Grid_HArticle_File_Path_2.Text;
            RAM_Article.File_Function_3 = Grid_HArticle_File_Function_3.Text;
            RAM_Article.File_Path_3 = Grid_HArticle_File_Path_3.Text;
            RAM_Article.File_Function_4 = Grid_HArticle_File_Function_4.Text;
            RAM_Article.File_Path_4 = Grid_HArticle_File_Path_4.Text;
            RAM_Article.Tender_Type = Grid_HArticle_Tender_Type.Text;
            RAM_Article.Tender_Group = Grid_HArticle_Tender_Group.Text;
            RAM_Article.Tender_Short = Grid_HArticle_Tender_Short.Text;
            RAM_Article.Tender_Long = Grid_HArticle_Tender_Long.Text;
            // Creator and editor texts are stored exactly as they stand in their boxes, including
            // anything the user typed there.
            RAM_Article.Creator = Grid_HArticle_Creator.Text;
            RAM_Article.CreatorDate = Grid_HArticle_CreatorDate.Text;
            RAM_Article.Editor = Grid_HArticle_Editor.Text;
            RAM_Article.EditorDate = Grid_HArticle_EditorDate.Text;

            #endregion

            #region DB Write
            // Edit replaces the record: the stored article under RAM_Share.ID is deleted first,
            // then the insert below writes the edited version under the same ID. Add and Duplicate
            // skip the delete and only insert, Duplicate under its new GUID.
            if (RAM_Share.Function == "Edit")
            {
                //lokal
                if (RAM_Share.Source == "DatabaseLocal")
                {
                    if_sqlite.Delete_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", RAM_Share.ID);
                }
                //Server
                if (RAM_Share.Source == "DatabaseServer")
                {
                    if_sqlite.Delete_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", RAM_Share.ID);
                }
            }

            //lokal
            if (RAM_Share.Source == "DatabaseLocal")
            {
                // Writes the header article and all four row lists under RAM_Share.ID in one call,
                // to the same file the constructor read from. A source other than local or server
                // reaches no insert.
                if_sqlite.Insert_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3",
                    RAM_Share.ID,
                    RAM_Article,
                    RAM_ZArticle, RAM_Interfaces, RAM_Datapoints, RAM_Wire);
            }

            //Server
            if (RAM_Share.Source == "DatabaseServer")
            {
                if_sqlite.Insert_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3",
                    RAM_Share.ID,
                    RAM_Article,
                    RAM_ZArticle, RAM_Interfaces, RAM_Datapoints, RAM_Wire);
            }

            #endregion

        }
        /// <summary>
        /// Enter anywhere in the window closes it. As a preview handler on the window it sees the
        /// key before the focused control does, and closing runs MetroWindow_Closing, which saves.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Shows the edit panel belonging to the selected tab and collapses the other three, so
        /// only one of Grid_Datapoints, Grid_Wires, Grid_ZArticle and Grid_Interfaces is visible.
        /// Each grid is null-checked because the event can fire before every named element has been
        /// assigned.
        /// </summary>
        private void MetroTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Tab_Datapoint.IsSelected) { if (Grid_Datapoints != null) { Grid_Datapoints.Visibility = System.Windows.Visibility.Visible; } if (Grid_Wires != null) { Grid_Wires.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_ZArticle != null) { Grid_ZArticle.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_Interfaces != null) { Grid_Interfaces.Visibility = System.Windows.Visibility.Collapsed; } }
            if (Tab_Wire.IsSelected) { if (Grid_Datapoints != null) { Grid_Datapoints.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_Wires != null) { Grid_Wires.Visibility = System.Windows.Visibility.Visible; } if (Grid_ZArticle != null) { Grid_ZArticle.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_Interfaces != null) { Grid_Interfaces.Visibility = System.Windows.Visibility.Collapsed; } }
            if (Tab_ZArticle.IsSelected) { if (Grid_Datapoints != null) { Grid_Datapoints.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_Wires != null) { Grid_Wires.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_ZArticle != null) { Grid_ZArticle.Visibility = System.Windows.Visibility.Visible; } if (Grid_Interfaces != null) { Grid_Interfaces.Visibility = System.Windows.Visibility.Collapsed; } }
            if (Tab_Interfaces.IsSelected) { if (Grid_Datapoints != null) { Grid_Datapoints.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_Wires != null) { Grid_Wires.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_ZArticle != null) { Grid_ZArticle.Visibility = System.Windows.Visibility.Collapsed; } if (Grid_Interfaces != null) { Grid_Interfaces.Visibility = System.Windows.Visibility.Visible; } }
        }
        /// <summary>
        /// Refuses any typed text containing a character other than a digit or a comma. Example:
        /// "1", "2", "," and "5" are accepted, giving "12,5", while "." or a letter is refused.
        /// Setting Handled to true stops the input from reaching the box.
        /// </summary>
        private void Cb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^0-9,]+").IsMatch(e.Text);
        }
        /// <summary>
        /// Same filter with a wider set: letters A-Z and a-z, digits, ä ö ü Ä Ö Ü ß, colon, comma,
        /// period and hyphen pass, while a space or a slash is refused. The hyphen is last in the
        /// class, so it counts as a literal character and not as a range.
        /// </summary>
        private void Cb_PreviewTextInput_Chars(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^A-Za-z0-9äöüÄÖÜß:,.-]+").IsMatch(e.Text);
        }

        #region Dropdown Setting change handling 
        /// <summary>
        /// Both group events refresh the FX captions, so the captions follow the group whether it
        /// is picked from the list or changed in the text.
        /// </summary>
        private void Grid_HArticle_Group_DropDownClosed(object sender, EventArgs e)
        {
            Set_DropdownItemsHArticleDynamic();
        }
        private void Grid_HArticle_Group_Change(object sender, RoutedEventArgs e)
        {
            Set_DropdownItemsHArticleDynamic();
        }

        #endregion

        #endregion

        #region Datapoint Datagrid
        /// <summary>
        /// Appends an empty datapoint at the end of the list; the grid shows it at once through the
        /// collection's change notification.
        /// </summary>
        private void Docking_Grid_DP_Add_Click(object sender, RoutedEventArgs e)
        {
            RAM_Datapoints.Add(new Datapoint());
        }
        /// <summary>
        /// Appends a copy of each selected datapoint. The copy is built from what XSave returns,
        /// then gets its own DatapointID and the counter "?". The selection is copied into a new
        /// collection first, so adding rows cannot disturb the loop. An exception ends the loop
        /// silently, keeping the copies added so far.
        /// </summary>
        private void Docking_Grid_DP_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_DP_Datagrid.SelectedItem != null)
            {
                try
                {
                    foreach (var _ValueSelected in new ObservableCollection<Datapoint>(Docking_Grid_DP_Datagrid.SelectedItems.Cast<Datapoint>()))
                    {
                        Datapoint _Dp = new Datapoint(_ValueSelected.XSave());
                        _Dp.DatapointID = Guid.NewGuid().ToString();
                        _Dp.Counter = "?";

                        RAM_Datapoints.Add(_Dp);
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Removes every selected datapoint. The selection is copied first because each removal
        /// also takes the row out of SelectedItems, and enumerating a collection while it changes
        /// throws.
        /// </summary>
        private void Docking_Grid_DP_Delete_Click(object sender, RoutedEventArgs e)
        {
            foreach (var _ValueSelected in new ObservableCollection<Datapoint>(Docking_Grid_DP_Datagrid.SelectedItems.Cast<Datapoint>()))
            {
                RAM_Datapoints.Remove(_ValueSelected);
            }
        }
        /// <summary>
        /// Space deletes the selected datapoints the same way as the Delete button; Handled keeps
        /// the key from being processed further.
        /// </summary>
        private void Docking_Grid_DP_Datagrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                foreach (var _ValueSelected in new ObservableCollection<Datapoint>(Docking_Grid_DP_Datagrid.SelectedItems.Cast<Datapoint>()))
                {
                    RAM_Datapoints.Remove(_ValueSelected);
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// Stores the selected datapoint as a template in the Fastpicker_Datapoint.config XML file.
        /// Only SelectedItem, the primary selection, is used even when several rows are selected.
        /// </summary>
        private void Docking_Grid_DP_Fastpicker_Add_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_DP_Datagrid.SelectedItem != null)
            {
                try
                {
                    int X = RAM_Datapoints.IndexOf((Datapoint)Docking_Grid_DP_Datagrid.SelectedItem);
                    // The template built next clears DatapointID, ComponentID, PageID and MakroID
                    // and sets Counter to "?", so it carries no link to this article; the other
                    // attributes copy the row's values. An XAttribute with a null value throws
                    // ArgumentNullException, and the catch then ends the handler with nothing
                    // saved.
                    Datapoint data = RAM_Datapoints[X];

                    //Struktur für Export Datei
                    XElement _NewElement =new XElement("Datapoint",
                        "",
                        new XAttribute("DatapointID", ""),
                        new XAttribute("ComponentID", ""),
                        new XAttribute("PageID", ""),
                        new XAttribute("MakroID", ""),
                        new XAttribute("Key", data.Key),
                        new XAttribute("Counter", "?"),
                        new XAttribute("Function", data.Function),
                        new XAttribute("FunctionShort", data.FunctionShort),
                        new XAttribute("FunctionLong", data.FunctionLong),
                        new XAttribute("LVB", data.LVB),
                        new XAttribute("Type", data.Type),
                        new XAttribute("Communication", data.Communication),

                        new XAttribute("Signal", data.Signal),

                        new XAttribute("Function_Name", data.Function_Name),
                        new XAttribute("Function_Source", data.Function_Source),
                        new XAttribute("Function_Note", data.Function_Note),

                        new XAttribute("Comment", data.Comment),
                        new XAttribute("Note", data.Note),
                        new XAttribute("Mark", data.Mark)
                        );

                    // The server config file is used when it exists; otherwise the local one is
                    // loaded. XElement.Load throws if the local file is missing too, and the catch
                    // then ends the handler without saving.
                    XElement _TheElement;
                    if(File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Datapoint.config"))
                    {
                        //Laden
                        _TheElement = XElement.Load(G_Settings.G.Pfad_ResourcenXServer  + "\\System\\Fastpicker_Datapoint.config");
                    }
                    else
                    {
                        //Laden
                        _TheElement = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Datapoint.config");
                    }
                    


                    if (_TheElement == null) { return; }

                    //Neuen Eintrag ergänzen
                    _TheElement.Add(_NewElement);

                    //Speichern
                    if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Datapoint.config"))
                    {
                        // The save target follows the same File.Exists test as the load, so the
                        // file is rewritten in full with the template appended as the last child
                        // of its root element.
                        _TheElement.Save(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Datapoint.config");
                    }
                    else
                    {
                        _TheElement.Save(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Datapoint.config");
                    }
                }
                catch (Exception) { }

            }
        }
        /// <summary>
        /// Opens the datapoint fastpicker modally with the list passed by ref, so the dialog may
        /// add rows or assign a different collection to the field. Rebinding afterwards makes the
        /// grid show whichever collection RAM_Datapoints refers to now.
        /// </summary>
        private void Docking_Grid_DP_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            Pop_Fastpicker_Datapoints RAM = new Pop_Fastpicker_Datapoints(ref RAM_Datapoints);
            RAM.ShowDialog();

            Docking_Grid_DP_Datagrid.ItemsSource = null;
            Docking_Grid_DP_Datagrid.ItemsSource = RAM_Datapoints;
        }
        /// <summary>
        /// Moves the primary selected datapoint one place up. Example: in [A,B,C,D] with C at index
        /// 2, C is removed and reinserted at 1, giving [A,C,B,D]. The first row, at index 0, does
        /// not move.
        /// </summary>
        private void Docking_Grid_DP_Up_Click(object sender, RoutedEventArgs e)
        {
            Datapoint item = Docking_Grid_DP_Datagrid.SelectedItem as Datapoint;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_Datapoints.IndexOf(item);

                if (index > 0)
                {
                    RAM_Datapoints.Remove(item);

                    RAM_Datapoints.Insert(index - 1, item);

                    // Removing the row takes it out of the grid's selection, so it is added back
                    // here to stay selected for the next click.
                    Docking_Grid_DP_Datagrid.SelectedItems.Add(item);
                }

                // Refresh redraws the rows; it runs even when the row was already at the top and
                // nothing moved.
                Docking_Grid_DP_Datagrid.Items.Refresh();
            }
        }
        /// <summary>
        /// Moves the primary selected datapoint one place down. Example: in [A,B,C,D] with B at
        /// index 1, the test 1 &lt; 3 passes and B is reinserted at 2, giving [A,C,B,D]. The last
        /// row, at index 3, fails the test and stays.
        /// </summary>
        private void Docking_Grid_DP_Dw_Click(object sender, RoutedEventArgs e)
        {
            Datapoint item = Docking_Grid_DP_Datagrid.SelectedItem as Datapoint;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_Datapoints.IndexOf(item);

                if (index < (RAM_Datapoints.Count - 1))
                {
                    RAM_Datapoints.Remove(item);

                    RAM_Datapoints.Insert(index + 1, item);

                    // Setting SelectedItem, unlike the SelectedItems.Add of the Up handler, leaves
                    // only this row selected.
                    Docking_Grid_DP_Datagrid.SelectedItem = item;
                }

            Docking_Grid_DP_Datagrid.Items.Refresh();
            }
        }
        /// <summary>
        /// A new selection can bring a different Function_Source, so the Function_Name suggestions
        /// are rebuilt from the current source text.
        /// </summary>
        private void Docking_Grid_DP_Datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Set_DropdownItemsDatapointDynamic();
        }
        /// <summary>
        /// Multi-row editing: copies the Key of the row at position 0 of SelectedItems into every
        /// other selected row. The loop starts at 1, so with one row selected nothing happens.
        /// Example: rows A, B and C selected with A's Key "K1" sets the Key of B and C to "K1".
        /// Every selected entry must be a Datapoint, since the cast results are used without a null
        /// check.
        /// </summary>
        private void Grid_Datapoints_Key_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Key = _X.Key;
                }
            }
        }
        /// <summary>
        /// Counter follows the same first-row rule, so all selected rows end up with the same
        /// counter text, including "?" if the first row is a fresh duplicate.
        /// </summary>
        private void Grid_Datapoints_Counter_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Counter = _X.Counter;
                }
            }
        }
        /// <summary>
        /// Signal is copied from the first selected row to the others on each change of its combo
        /// box.
        /// </summary>
        private void Grid_Datapoints_Signal_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Signal = _X.Signal;
                }
            }
        }
        /// <summary>
        /// Function, FunctionShort and FunctionLong each have their own handler, so changing one of
        /// them copies only that field to the other selected rows.
        /// </summary>
        private void Grid_Datapoints_Function_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Function = _X.Function;
                }
            }
        }
        private void Grid_Datapoints_FunctionShort_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.FunctionShort = _X.FunctionShort;
                }
            }
        }
        private void Grid_Datapoints_FunctionLong_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.FunctionLong = _X.FunctionLong;
                }
            }
        }
        /// <summary>
        /// Function_Name is copied both on change and when its dropdown closes, so a typed value
        /// and a value picked from the list both reach the other selected rows.
        /// </summary>
        private void Grid_Datapoints_Function_Name_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Function_Name = _X.Function_Name;
                }
            }
        }
        /// <summary>
        /// Same copy as the change handler, triggered when a choice is made from the list.
        /// </summary>
        private void Grid_Datapoints_Function_Name_DropDownClosed(object sender, EventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Function_Name = _X.Function_Name;
                }
            }
        }
        /// <summary>
        /// After copying the first row's Function_Source to the others, the Function_Name
        /// suggestions are rebuilt, because the source text decides which name list
        /// Set_DropdownItemsDatapointDynamic uses.
        /// </summary>
        private void Grid_Datapoints_Function_Source_DropDownClosed(object sender, EventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Function_Source = _X.Function_Source;
                }
            }
            Set_DropdownItemsDatapointDynamic();
        }
        /// <summary>
        /// Function_Note, like Function_Name, is copied both on change and when its dropdown
        /// closes.
        /// </summary>
        private void Grid_Datapoints_Function_Note_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Function_Note = _X.Function_Note;
                }
            }
        }
        private void Grid_Datapoints_Function_Note_DropDownClosed(object sender, EventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Function_Note = _X.Function_Note;
                }
            }
        }
        /// <summary>
        /// Note and Comment are copied from the first selected row as the boxes change, overwriting
        /// whatever the other rows held.
        /// </summary>
        private void Grid_Datapoints_Note_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Note = _X.Note;
                }
            }
        }
        private void Grid_Datapoints_Comment_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Comment = _X.Comment;
                }
            }
        }
        /// <summary>
        /// Mark is copied from the first selected row into each other selected row.
        /// </summary>
        private void Grid_Datapoints_Mark_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Mark = _X.Mark;
                }
            }
        }
        /// <summary>
        /// Option and Hidden follow the same first-row rule; the value is assigned as it is,
        /// whatever its type.
        /// </summary>
        private void Grid_Datapoints_Option_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Option = _X.Option;
                }
            }
        }
        private void Grid_Datapoints_Hidden_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Hidden = _X.Hidden;
                }
            }
        }
        /// <summary>
        /// LVB, Communication and Type are copied only when their dropdown closes, so a value typed
        /// without opening the list is not copied by these handlers.
        /// </summary>
        private void Grid_Datapoints_LVB_DropDownClosed(object sender, EventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.LVB = _X.LVB;
                }
            }
        }
        private void Grid_Datapoints_Communication_DropDownClosed(object sender, EventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Communication = _X.Communication;
                }
            }
        }
        private void Grid_Datapoints_Type_DropDownClosed(object sender, EventArgs e)
        {
            IList _list = Docking_Grid_DP_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Datapoint;
                    var _Y = _list[i] as Datapoint;
                    _Y.Type = _X.Type;
                }
            }
        }

        #endregion

        #region Wire Datagrid
        /// <summary>
        /// Appends an empty wire at the end of the list; the grid shows it through the collection's
        /// change notification.
        /// </summary>
        private void Docking_Grid_Wire_Add_Click(object sender, RoutedEventArgs e)
        {
            RAM_Wire.Add(new Wire());
        }
        /// <summary>
        /// Appends a copy of each selected wire, rebuilt from what XSave returns, with a new WireID
        /// and the counter "?". The selection is snapshotted first so the loop is not disturbed by
        /// the added rows, and an exception ends it silently.
        /// </summary>
        private void Docking_Grid_Wire_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_Wire_Datagrid.SelectedItem != null)
            {
                try
                {
                    foreach (var _ValueSelected in new ObservableCollection<Wire>(Docking_Grid_Wire_Datagrid.SelectedItems.Cast<Wire>()))
                    {
                        Wire _Wire = new Wire(_ValueSelected.XSave());
                        _Wire.WireID = Guid.NewGuid().ToString();
                        _Wire.Counter = "?";

                        RAM_Wire.Add(_Wire);
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Removes every selected wire, working on a snapshot of the selection because each removal
        /// shrinks SelectedItems.
        /// </summary>
        private void Docking_Grid_Wire_Delete_Click(object sender, RoutedEventArgs e)
        {
            foreach (var _ValueSelected in new ObservableCollection<Wire>(Docking_Grid_Wire_Datagrid.SelectedItems.Cast<Wire>()))
            {
                RAM_Wire.Remove(_ValueSelected);
            }
        }
        /// <summary>
        /// Space deletes the selected wires like the Delete button and marks the key handled.
        /// </summary>
        private void Docking_Grid_Wire_Datagrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                foreach (var _ValueSelected in new ObservableCollection<Wire>(Docking_Grid_Wire_Datagrid.SelectedItems.Cast<Wire>()))
                {
                    RAM_Wire.Remove(_ValueSelected);
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// Stores the primary selected wire as a template in Fastpicker_Wire.config, using the
        /// server file when it exists and the local one otherwise. Any exception, including a
        /// missing file or a null attribute value, ends the handler silently.
        /// </summary>
        private void Docking_Grid_Wire_Fastpicker_Add_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_Wire_Datagrid.SelectedItem != null)
            {
                try
                {
                    int X = RAM_Wire.IndexOf((Wire)Docking_Grid_Wire_Datagrid.SelectedItem);
                    // The template clears WireID, ComponentID, PageID and MakroID and sets Counter
                    // to "?". Consumer is written as the text "TRUE" only when it equals true,
                    // otherwise "FALSE"; the remaining attributes copy the selected wire.
                    Wire data = RAM_Wire[X];

                    //Struktur für Export Datei
                    XElement _NewElement = new XElement("Wire",
                        "",
                        new XAttribute("WireID", ""),
                        new XAttribute("ComponentID", ""),
                        new XAttribute("PageID", ""),
                        new XAttribute("MakroID", ""),
                        new XAttribute("Key", data.Key),
                        new XAttribute("Counter", "?"),
                        new XAttribute("Function", data.Function),
                        new XAttribute("Startpoint", data.Startpoint),
                        new XAttribute("Startpoint_ID", data.Startpoint_ID),
                        new XAttribute("Type", data.Type),
                        new XAttribute("Gauge", data.Gauge),
                        new XAttribute("Voltage", data.Voltage),
                        new XAttribute("Current", data.Current),
                        new XAttribute("Power", data.Power),
                        new XAttribute("Consumer", data.Consumer == true ?  "TRUE" : "FALSE"),
                        new XAttribute("Mark", data.Mark),
                        new XAttribute("Distance", data.Distance),
                        new XAttribute("ConnectionPoints", data.ConnectionPoints),
                        new XAttribute("Comment", data.Comment),
                        new XAttribute("Note", data.Note)
                        );

                    // Load and save use the same server-first choice, so the template is appended
                    // to the file it was read from.
                    XElement _TheElement;
                    if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config"))
                    {
                        //Laden
                        _TheElement = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config");
                    }
                    else
                    {
                        //Laden
                        _TheElement = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Wire.config");
                    }

                    if (_TheElement == null) { return; }

                    //Neuen Eintrag ergänzen
                    _TheElement.Add(_NewElement);

                    //Speichern
                    if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config"))
                    {
                        _TheElement.Save(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config");
                    }
                    else
                    {
                        _TheElement.Save(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Wire.config");
                    }
                }
                catch (Exception) { }

            }
        }
        /// <summary>
        /// Opens the wire fastpicker modally with the list passed by ref, then rebinds the grid so
        /// it shows whichever collection RAM_Wire refers to afterwards.
        /// </summary>
        private void Docking_Grid_Wire_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            Pop_Fastpicker_Wires RAM = new Pop_Fastpicker_Wires(ref RAM_Wire);
            RAM.ShowDialog();

            Docking_Grid_Wire_Datagrid.ItemsSource = null;
            Docking_Grid_Wire_Datagrid.ItemsSource = RAM_Wire;
        }
        /// <summary>
        /// Moves the primary selected wire one place up: at index i it is removed and reinserted at
        /// i - 1, then added back to the selection. A wire at index 0 stays.
        /// </summary>
        private void Docking_Grid_Wire_Up_Click(object sender, RoutedEventArgs e)
        {
            Wire item = Docking_Grid_Wire_Datagrid.SelectedItem as Wire;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_Wire.IndexOf(item);

                if (index > 0)
                {
                    RAM_Wire.Remove(item);

                    RAM_Wire.Insert(index - 1, item);

                    Docking_Grid_Wire_Datagrid.SelectedItems.Add(item);
                }

                Docking_Grid_Wire_Datagrid.Items.Refresh();
            }
        }
        /// <summary>
        /// Moves the primary selected wire one place down: reinserted at i + 1 when i &lt; Count -
        /// 1, then set as the only selected row. The last wire stays.
        /// </summary>
        private void Docking_Grid_Wire_Dw_Click(object sender, RoutedEventArgs e)
        {
            Wire item = Docking_Grid_Wire_Datagrid.SelectedItem as Wire;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_Wire.IndexOf(item);

                if (index < (RAM_Wire.Count - 1))
                {
                    RAM_Wire.Remove(item);

                    RAM_Wire.Insert(index + 1, item);

                    Docking_Grid_Wire_Datagrid.SelectedItem = item;
                }

                Docking_Grid_Wire_Datagrid.Items.Refresh();
            }
        }
        /// <summary>
        /// Copies the Key of the first selected wire into each other selected wire; with one wire
        /// selected the loop does nothing.
        /// </summary>
        private void Grid_Wires_Key_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Key = _X.Key;
                }
            }
        }
        /// <summary>
        /// Counter is copied from the first selected wire, so all selected wires share its counter
        /// text.
        /// </summary>
        private void Grid_Wires_Counter_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Counter = _X.Counter;
                }
            }
        }
        /// <summary>
        /// Function and Type are copied separately, each from its own combo box.
        /// </summary>
        private void Grid_Wires_Function_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Function = _X.Function;
                }
            }
        }
        private void Grid_Wires_Type_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Type = _X.Type;
                }
            }
        }
        /// <summary>
        /// Gauge and Startpoint follow the same first-row rule. Startpoint_ID is not copied by the
        /// Startpoint handler, only the Startpoint value.
        /// </summary>
        private void Grid_Wires_Gauge_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Gauge = _X.Gauge;
                }
            }
        }
        private void Grid_Wires_Startpoint_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Startpoint = _X.Startpoint;
                }
            }
        }
        /// <summary>
        /// Voltage, Current and Power are each copied from the first selected wire into the other
        /// selected wires.
        /// </summary>
        private void Grid_Wires_Voltage_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Voltage = _X.Voltage;
                }
            }
        }
        private void Grid_Wires_Current_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Current = _X.Current;
                }
            }
        }
        private void Grid_Wires_Power_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Power = _X.Power;
                }
            }
        }
        /// <summary>
        /// Distance and ConnectionPoints are copied from the first selected wire, overwriting the
        /// values of the others.
        /// </summary>
        private void Grid_Wires_Distance_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Distance = _X.Distance;
                }
            }
        }
        /// <summary>
        /// Mark, Note and Comment follow the same first-row rule for the wire grid.
        /// </summary>
        private void Grid_Wires_Mark_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Mark = _X.Mark;
                }
            }
        }
        private void Grid_Wires_ConnectionPoints_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.ConnectionPoints = _X.ConnectionPoints;
                }
            }
        }
        private void Grid_Wires_Note_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Note = _X.Note;
                }
            }
        }
        private void Grid_Wires_Comment_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Comment = _X.Comment;
                }
            }
        }
        /// <summary>
        /// Consumer is copied like the other wire fields; the first selected wire decides the value
        /// for all selected wires.
        /// </summary>
        private void Grid_Wires_Consumer_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Wire;
                    var _Y = _list[i] as Wire;
                    _Y.Consumer= _X.Consumer;
                }
            }
        }

        #endregion

        #region Interfaces Datagrid
        /// <summary>
        /// Appends an empty interface; new rows appear through the collection's change
        /// notification.
        /// </summary>
        private void Docking_Grid_Interfaces_Add_Click(object sender, RoutedEventArgs e)
        {
            RAM_Interfaces.Add(new Interface());
        }
        /// <summary>
        /// Appends a copy of each selected interface, rebuilt from what XSave returns, with a new
        /// InterfaceID and the counter "?", working on a snapshot of the selection.
        /// </summary>
        private void Docking_Grid_Interfaces_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_Interfaces_Datagrid.SelectedItem != null)
            {
                try
                {
                    foreach (var _ValueSelected in new ObservableCollection<Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems.Cast<Interface>()))
                    {
                        Interface _Int = new Interface(_ValueSelected.XSave());
                        _Int.InterfaceID = Guid.NewGuid().ToString();
                        _Int.Counter = "?";

                        RAM_Interfaces.Add(_Int);
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Removes every selected interface, working on a snapshot of the selection.
        /// </summary>
        private void Docking_Grid_Interfaces_Delete_Click(object sender, RoutedEventArgs e)
        {
            foreach (var _ValueSelected in new ObservableCollection<Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems.Cast<Interface>()))
            {
                RAM_Interfaces.Remove(_ValueSelected);
            }
        }
        /// <summary>
        /// Uses KeyDown rather than PreviewKeyDown, unlike the other grids, so a control inside the
        /// grid that handles Space first keeps the key and no row is deleted.
        /// </summary>
        private void Docking_Grid_Interfaces_Datagrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                foreach (var _ValueSelected in new ObservableCollection<Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems.Cast<Interface>()))
                {
                    RAM_Interfaces.Remove(_ValueSelected);
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// Moves the selected interface up as in the datapoint grid. No Items.Refresh follows; the
        /// remove and insert notifications of the collection update the grid.
        /// </summary>
        private void Docking_Grid_Interfaces_Up_Click(object sender, RoutedEventArgs e)
        {
            Interface item = Docking_Grid_Interfaces_Datagrid.SelectedItem as Interface;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_Interfaces.IndexOf(item);

                if (index > 0)
                {
                    RAM_Interfaces.Remove(item);

                    RAM_Interfaces.Insert(index - 1, item);

                    Docking_Grid_Interfaces_Datagrid.SelectedItems.Add(item);
                }
            }
        }
        /// <summary>
        /// Moves the selected interface down when it is not the last row, then makes it the only
        /// selected row.
        /// </summary>
        private void Docking_Grid_Interfaces_Dw_Click(object sender, RoutedEventArgs e)
        {
            Interface item = Docking_Grid_Interfaces_Datagrid.SelectedItem as Interface;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_Interfaces.IndexOf(item);

                if (index < (RAM_Interfaces.Count - 1))
                {
                    RAM_Interfaces.Remove(item);

                    RAM_Interfaces.Insert(index + 1, item);

                    Docking_Grid_Interfaces_Datagrid.SelectedItem = item;
                }
            }
        }
        /// <summary>
        /// Copies the Key of the first selected interface into each other selected interface; one
        /// selected row leaves everything unchanged.
        /// </summary>
        private void Grid_Interfaces_Key_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Key = _X.Key;
                }
            }
        }
        /// <summary>
        /// Counter is copied from the first selected interface into the others.
        /// </summary>
        private void Grid_Interfaces_Counter_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Counter = _X.Counter;
                }
            }
        }
        private void Grid_Interfaces_Type_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Type = _X.Type;
                }
            }
        }
        /// <summary>
        /// Alias, Protocol and Address each copy one field from the first selected interface into
        /// the others.
        /// </summary>
        private void Grid_Interfaces_Alias_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Alias= _X.Alias;
                }
            }
        }
        private void Grid_Interfaces_Protocol_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Protocol= _X.Protocol;
                }
            }
        }
        private void Grid_Interfaces_Address_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Address= _X.Address;
                }
            }
        }
        /// <summary>
        /// HardwareAddress and Gateway follow the same first-row rule.
        /// </summary>
        private void Grid_Interfaces_HardwareAddress_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.HardwareAddress= _X.HardwareAddress;
                }
            }
        }
        private void Grid_Interfaces_Gateway_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Gateway= _X.Gateway;
                }
            }
        }
        /// <summary>
        /// The two DNS fields are copied separately, each from its own combo box, though both boxes
        /// take their choices from one cached list.
        /// </summary>
        private void Grid_Interfaces_Domainnamesystem_1_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Domainnamesystem_1= _X.Domainnamesystem_1;
                }
            }
        }
        private void Grid_Interfaces_Domainnamesystem_2_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Domainnamesystem_2= _X.Domainnamesystem_2;
                }
            }
        }
        /// <summary>
        /// Subnetmask, Group and Tag are each copied from the first selected interface.
        /// </summary>
        private void Grid_Interfaces_Subnetmask_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Subnetmask= _X.Subnetmask;
                }
            }
        }
        private void Grid_Interfaces_Group_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Group= _X.Group;
                }
            }
        }
        private void Grid_Interfaces_Tag_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Tag= _X.Tag;
                }
            }
        }
        /// <summary>
        /// Ports, Options and Login are each copied from the first selected interface into the
        /// other selected interfaces.
        /// </summary>
        private void Grid_Interfaces_Ports_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Ports= _X.Ports;
                }
            }
        }
        private void Grid_Interfaces_Options_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Options = _X.Options;
                }
            }
        }
        private void Grid_Interfaces_Login_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Login= _X.Login;
                }
            }
        }
        /// <summary>
        /// Mark, Note and Comment complete the interface fields copied by the first-row rule.
        /// </summary>
        private void Grid_Interfaces_Mark_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Mark= _X.Mark;
                }
            }
        }
        private void Grid_Interfaces_Note_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Note= _X.Note;
                }
            }
        }
        private void Grid_Interfaces_Comment_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Interface;
                    var _Y = _list[i] as Interface;
                    _Y.Comment= _X.Comment;
                }
            }
        }

        #endregion

        #region ZArticle Datagrid
        /// <summary>
        /// New ZArticle rows start as new Article objects; no ID or PageID is assigned here.
        /// </summary>
        private void Docking_Grid_ZArticle_Add_Click(object sender, RoutedEventArgs e)
        {
            RAM_ZArticle.Add(new Article());
        }
        /// <summary>
        /// Removes every selected ZArticle row, working on a snapshot of the selection because each
        /// removal shrinks SelectedItems.
        /// </summary>
        private void Docking_Grid_ZArticle_Delete_Click(object sender, RoutedEventArgs e)
        {
            foreach (var _ValueSelected in new ObservableCollection<Article>(Docking_Grid_ZArticle_Datagrid.SelectedItems.Cast<Article>()))
            {
                RAM_ZArticle.Remove(_ValueSelected);
            }
        }
        /// <summary>
        /// Space deletes the selected ZArticle rows and marks the key handled.
        /// </summary>
        private void Docking_Grid_ZArticle_Datagrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                foreach (var _ValueSelected in new ObservableCollection<Article>(Docking_Grid_ZArticle_Datagrid.SelectedItems.Cast<Article>()))
                {
                    RAM_ZArticle.Remove(_ValueSelected);
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// Moves the selected ZArticle row one place up and adds it back to the selection; a row at
        /// index 0 stays.
        /// </summary>
        private void Docking_Grid_ZArticle_Up_Click(object sender, RoutedEventArgs e)
        {
            Article item = Docking_Grid_ZArticle_Datagrid.SelectedItem as Article;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_ZArticle.IndexOf(item);

                if (index > 0)
                {
                    RAM_ZArticle.Remove(item);

                    RAM_ZArticle.Insert(index - 1, item);

                    Docking_Grid_ZArticle_Datagrid.SelectedItems.Add(item);
                }
            }
        }
        /// <summary>
        /// Moves the selected ZArticle row one place down when it is not last, leaving it as the
        /// only selected row.
        /// </summary>
        private void Docking_Grid_ZArticle_Dw_Click(object sender, RoutedEventArgs e)
        {
            Article item = Docking_Grid_ZArticle_Datagrid.SelectedItem as Article;

            if (item != null)
            {
                // Find index of the current item 
                int index = RAM_ZArticle.IndexOf(item);

                if (index < (RAM_ZArticle.Count - 1))
                {
                    RAM_ZArticle.Remove(item);

                    RAM_ZArticle.Insert(index + 1, item);

                    Docking_Grid_ZArticle_Datagrid.SelectedItem = item;
                }
            }
        }
        /// <summary>
        /// Runs on every keystroke through TextChanged, copying the first selected row's Name into
        /// the other selected rows each time.
        /// </summary>
        private void Grid_ZArticle_Name_TextChanged(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Name = _X.Name;
                }
            }
        }
        /// <summary>
        /// Description is copied on every text change, like Name.
        /// </summary>
        private void Grid_ZArticle_Description_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Description = _X.Description;
                }
            }
        }
        /// <summary>
        /// Group is copied to the other selected rows before the FX captions are rebuilt from
        /// Grid_ZArticle_Group.Text, so the captions match the group now shared by all selected
        /// rows.
        /// </summary>
        private void Grid_ZArticle_Group_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Group = _X.Group;
                }
            }

            Set_DropdownItemsZArticleDynamic();
        }
        /// <summary>
        /// Quantity is copied on every text change from the first selected row.
        /// </summary>
        private void Grid_ZArticle_Quantity_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Quantity = _X.Quantity;
                }
            }
        }
        /// <summary>
        /// Unit, Manufacturer_Long and Manufacturer_Short are each copied from the first selected
        /// row.
        /// </summary>
        private void Grid_ZArticle_Unit_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Unit = _X.Unit;
                }
            }
        }
        private void Grid_ZArticle_Manufacturer_Long_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Manufacturer_Long = _X.Manufacturer_Long;
                }
            }
        }
        private void Grid_ZArticle_Manufacturer_Short_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Manufacturer_Short = _X.Manufacturer_Short;
                }
            }
        }
        /// <summary>
        /// OrderNumber and EAN are copied on every text change from the first selected row.
        /// </summary>
        private void Grid_ZArticle_OrderNumber_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.OrderNumber = _X.OrderNumber;
                }
            }
        }
        private void Grid_ZArticle_EAN_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.EAN = _X.EAN;
                }
            }
        }
        /// <summary>
        /// Supplier and Mark are copied from the first selected row into the other selected rows.
        /// </summary>
        private void Grid_ZArticle_Supplier_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Supplier = _X.Supplier;
                }
            }
        }
        private void Grid_ZArticle_Mark_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Mark = _X.Mark;
                }
            }
        }
        /// <summary>
        /// Note and Comment are copied from the first selected row.
        /// </summary>
        private void Grid_ZArticle_Note_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Note = _X.Note;
                }
            }
        }
        private void Grid_ZArticle_Comment_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Comment = _X.Comment;
                }
            }
        }
        /// <summary>
        /// OnSite is copied from the first selected row, so all selected rows take its value.
        /// </summary>
        private void Grid_ZArticle_OnSite_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.OnSite = _X.OnSite;
                }
            }
        }
        /// <summary>
        /// The dropdown-closed variant of the group handler does the same copy and caption refresh
        /// for a group picked from the list.
        /// </summary>
        private void Grid_ZArticle_Group_DropDownClosed(object sender, EventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Group = _X.Group;
                }
            }

            Set_DropdownItemsZArticleDynamic();
        }
        /// <summary>
        /// FX1 to FX15 each have a TextChanged handler that copies one field, keystroke by
        /// keystroke, from the first selected row.
        /// </summary>
        private void Grid_ZArticle_FX1_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX1 = _X.FX1;
                }
            }
        }
        private void Grid_ZArticle_FX2_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX2 = _X.FX2;
                }
            }
        }
        private void Grid_ZArticle_FX3_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX3 = _X.FX3;
                }
            }
        }
        private void Grid_ZArticle_FX4_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX4 = _X.FX4;
                }
            }
        }
        private void Grid_ZArticle_FX5_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX5 = _X.FX5;
                }
            }
        }
        private void Grid_ZArticle_FX6_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX6 = _X.FX6;
                }
            }
        }
        private void Grid_ZArticle_FX7_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX7 = _X.FX7;
                }
            }
        }
        private void Grid_ZArticle_FX8_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX8 = _X.FX8;
                }
            }
        }
        private void Grid_ZArticle_FX9_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX9 = _X.FX9;
                }
            }
        }
        private void Grid_ZArticle_FX10_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX10 = _X.FX10;
                }
            }
        }
        private void Grid_ZArticle_FX11_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX11 = _X.FX11;
                }
            }
        }
        private void Grid_ZArticle_FX12_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX12 = _X.FX12;
                }
            }
        }
        private void Grid_ZArticle_FX13_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX13 = _X.FX13;
                }
            }
        }
        private void Grid_ZArticle_FX14_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX14 = _X.FX14;
                }
            }
        }
        private void Grid_ZArticle_FX15_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.FX15 = _X.FX15;
                }
            }
        }
        /// <summary>
        /// Paths can also be typed; these handlers copy the first row's path text, while the browse
        /// buttons further down write a chosen path into every selected row directly.
        /// </summary>
        private void Grid_ZArticle_File_Path_1_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Path_1 = _X.File_Path_1;
                }
            }
        }
        private void Grid_ZArticle_File_Path_2_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Path_2 = _X.File_Path_2;
                }
            }
        }
        private void Grid_ZArticle_File_Path_3_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Path_3 = _X.File_Path_3;
                }
            }
        }
        private void Grid_ZArticle_File_Path_4_Change(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Path_4 = _X.File_Path_4;
                }
            }
        }
        /// <summary>
        /// File_Function 1 to 4 are copied from the first selected row; they also name the folder
        /// CopyFile uses for that slot.
        /// </summary>
        private void Grid_ZArticle_File_Function_1_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Function_1 = _X.File_Function_1;
                }
            }
        }
        private void Grid_ZArticle_File_Function_2_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Function_2 = _X.File_Function_2;
                }
            }
        }
        private void Grid_ZArticle_File_Function_3_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Function_3 = _X.File_Function_3;
                }
            }
        }
        private void Grid_ZArticle_File_Function_4_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.File_Function_4 = _X.File_Function_4;
                }
            }
        }
        /// <summary>
        /// Tender_Long and Tender_Short are copied on every text change from the first selected
        /// row.
        /// </summary>
        private void Grid_ZArticle_Tender_Long_TextChanged(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Tender_Long = _X.Tender_Long;
                }
            }
        }
        private void Grid_ZArticle_Tender_Short_TextChanged(object sender, TextChangedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Tender_Short = _X.Tender_Short;
                }
            }
        }
        /// <summary>
        /// Tender_Type and Tender_Group are copied from the first selected row.
        /// </summary>
        private void Grid_ZArticle_Tender_Type_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Tender_Type = _X.Tender_Type;
                }
            }
        }
        private void Grid_ZArticle_Tender_Group_Change(object sender, RoutedEventArgs e)
        {
            IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (_list != null)
            {
                for (int i = 1; i < _list.Count; i++)
                {
                    var _X = _list[0] as Article;
                    var _Y = _list[i] as Article;
                    _Y.Tender_Group = _X.Tender_Group;
                }
            }
        }

        #endregion

        #region File Path Functions
        /// <summary>
        /// Opens an article document with the program the shell associates with it. A placeholder
        /// is expanded first: $DB$ to the local resource folder plus Article\XFilesArticle, $DBSRV$
        /// to the server resource folder plus Article\XFilesArticle, and $PRJ$ to the project
        /// folder plus XFilesArticle. Any other text is opened as given. Example:
        /// "$DB$\M\F\plan.pdf" opens the local Article\XFilesArticle\M\F\plan.pdf. Any failure,
        /// such as a missing file or a null path, is shown in an error box.
        /// </summary>
        public void OpenFile(string _path)
        {
            try
            {
                // The checks run in this order, and "$DBSRV$" does not contain "$DB$" because its
                // fourth character is S, so a server path never takes the local branch. Replace
                // expands every occurrence of the placeholder.
                if (_path.Contains("$DB$"))
                {
                    string _DB = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                    _path = _path.Replace("$DB$", _DB);
                    // UseShellExecute true lets the shell start the program associated with the
                    // document instead of treating the path as an executable.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }
                else if (_path.Contains("$DBSRV$"))
                {
                    string _DBSRV = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                    _path = _path.Replace("$DBSRV$", _DBSRV);
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }
                else if (_path.Contains("$PRJ$"))
                {
                    // The project library sits directly under Pfad_ProjectX, without the Article
                    // folder used by the local and server libraries; CopyFile builds $PRJ$ paths
                    // the same way.
                    string _PRJ = G_Settings.G.Pfad_ProjectX + "\\XFilesArticle";
                    _path = _path.Replace("$PRJ$", _PRJ);
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }
                else if (!_path.Contains("$PRJ$") && !_path.Contains("$DB$") && !_path.Contains("$DBSRV$"))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }

                this.Focus();
                this.Activate();
            }
            catch (Exception _ex)
            {
                // The full exception text is shown, then this window is focused and activated
                // again.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), _ex.ToString(), XMessageBoxType.Error);
                this.Focus();
                this.Activate();
            }


        }
        /// <summary>
        /// Copies a picked file into the article file library of the current source and returns the
        /// path text to store. The target is base\manufacturer\function\file name, where base is
        /// the local or server Article\XFilesArticle folder or the project XFilesArticle folder,
        /// and the returned path uses the matching placeholder. The user confirms the copy and, if
        /// the target exists, the replacement. Declining the first prompt returns the original
        /// path. Any exception shows an error box and returns an empty string.
        /// </summary>
        public string CopyFile(string _database, string _manufacturer, string _group, string _function, string _pathFile, string _fileName)
        {
            //OPEN
            //DB -> View-Location
            //DBSRV -> View-Server
            //PRJ -> View-Project

            try
            {
                // Empty or single-space manufacturer and function names are replaced so the folder
                // path gets no blank segment. Example: manufacturer " " becomes "M", function ""
                // becomes "F", while "Manual" stays. A null argument throws here and ends in the
                // catch.
                _manufacturer = (_manufacturer.Length == 1 && _manufacturer.Contains(" ")) ? "M": _manufacturer;
                _manufacturer = _manufacturer.Length > 0 ? _manufacturer : "M";
                _function = (_function.Length == 1 && _function.Contains(" ")) ? "F" : _function;
                _function = _function.Length > 0 ? _function : "F";

                string _View = "" ;
                string _Save = "";
                string _Dir = "";
                string _PathFile = "";
                //Local
                if (_database.Contains("DatabaseLocal"))
                {
                    // Example for DatabaseLocal, manufacturer "M", function "Manual" and file
                    // "plan.pdf": _View is "$DB$\M\Manual\plan.pdf" and _Save is the local
                    // resource folder plus "\Article\XFilesArticle\M\Manual\plan.pdf". Contains is
                    // used, so any source text holding "DatabaseLocal" takes this branch.
                    _View = "$DB$\\" + _manufacturer + "\\" + _function + "\\" + _fileName;
                    _Dir = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\" + _manufacturer + "\\" + _function + "\\";
                    _Save = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\" + _manufacturer + "\\" + _function + "\\" + _fileName;
                }
                //Server
                if (_database.Contains("DatabaseServer"))
                {
                    _View = "$DBSRV$\\" + _manufacturer + "\\" + _function + "\\" + _fileName;
                    _Dir = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\" + _manufacturer + "\\" + _function + "\\";
                    _Save = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\" + _manufacturer + "\\" + _function + "\\" + _fileName;
                }
                //Project
                if (_database.Contains("DatabaseProject"))
                {
                    _View = "$PRJ$\\" + _manufacturer + "\\" + _function + "\\" + _fileName;
                    _Dir = G_Settings.G.Pfad_ProjectX + "\\XFilesArticle\\" + _manufacturer + "\\" + _function + "\\";
                    _Save = G_Settings.G.Pfad_ProjectX + "\\XFilesArticle\\" + _manufacturer + "\\" + _function + "\\" + _fileName;
                }



                // First prompt, showing the target path: Yes copies into the library and returns
                // the placeholder path; No skips all file work and returns the picked file's own
                // path. If the source matched none of the three branches, _Dir and _Save are
                // empty, CreateDirectory then throws, and the catch returns an empty string.
                if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), 
                    if_languageConverter.ConvertInCode("LANG.IC.FileReferenceInDatabaseQ") + "\n" + _Save, XMessageBoxType.ConfirmationWithYesNo) == System.Windows.MessageBoxResult.Yes) 
                {
                    // CreateDirectory creates every missing level, so manufacturer and function
                    // folders appear on first use.
                    if (!Directory.Exists(_Dir))
                    {
                        Directory.CreateDirectory(_Dir);
                    }

                    // Second prompt when the target exists: Yes overwrites it, No keeps the
                    // existing library file. Both answers return the placeholder path, so the
                    // field then refers to whatever file sits at the target.
                    if (File.Exists(_Save))
                    {
                        if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"),
                            if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + _Save, XMessageBoxType.ConfirmationWithYesNo) == System.Windows.MessageBoxResult.Yes)
                        {
                            // File.Copy without overwrite throws on an existing target, so the old
                            // file is deleted first, unless it is the picked file itself.
                            if (!string.Equals(Path.GetFullPath(_pathFile), Path.GetFullPath(_Save), StringComparison.OrdinalIgnoreCase))
                            {
                                File.Delete(_Save);
                                File.Copy(_pathFile, _Save);
                            }

                            _PathFile = _View;
                        }
                        else
                        {
                            _PathFile = _View;
                        }
                    }
                    else
                    {
                        // The target was just found absent, so File.Copy without overwrite is
                        // enough.
                        File.Copy(_pathFile, _Save);
                        _PathFile = _View;
                    }
                }
                else
                {
                    _PathFile = _pathFile;
                }

                this.Focus();
                this.Activate();

                return _PathFile;
            }
            catch (Exception _ex )
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"),
                    _ex.ToString(), XMessageBoxType.Error);
                this.Focus();
                this.Activate();

                // An empty string marks a failed copy; the browse handlers write the result
                // straight into the path box, so a failure clears it.
                return "";
            }
        }

        /// <summary>
        /// Opens whatever text the HArticle slot 1 path box holds, placeholders included.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_1.Text);
        }
        /// <summary>
        /// Browse for the HArticle slot 1 document: the picked file goes through CopyFile with the
        /// current source, the header manufacturer and the slot's file function, and the returned
        /// path replaces the box text. Canceling the dialog leaves the box unchanged, and the
        /// window is focused again in every case.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_HArticle_File_Path_1.Text = CopyFile(RAM_Share.Source,
                    Grid_HArticle_Manufacturer_Long.Text,
                    Grid_HArticle_Group.Text,
                    Grid_HArticle_File_Function_1.Text,
                    _File.FileName,
                    Path.GetFileName(_File.FileName)
                    );
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }
        private void Grid_HArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_2.Text);
        }
        /// <summary>
        /// Slot 2 works like slot 1, using File_Function_2 as the function folder.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_HArticle_File_Path_2.Text = CopyFile(RAM_Share.Source,
                        Grid_HArticle_Manufacturer_Long.Text,
                        Grid_HArticle_Group.Text,
                        Grid_HArticle_File_Function_2.Text,
                        _File.FileName,
                        Path.GetFileName(_File.FileName)
                        );
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }
        private void Grid_HArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_3.Text);
        }
        /// <summary>
        /// Slot 3 works like slot 1, using File_Function_3 as the function folder.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_HArticle_File_Path_3.Text = CopyFile(RAM_Share.Source,
                        Grid_HArticle_Manufacturer_Long.Text,
                        Grid_HArticle_Group.Text,
                        Grid_HArticle_File_Function_3.Text,
                        _File.FileName,
                        Path.GetFileName(_File.FileName)
                        );
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }
        private void Grid_HArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_4.Text);
        }
        /// <summary>
        /// Slot 4 works like slot 1, using File_Function_4 as the function folder.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_HArticle_File_Path_4.Text = CopyFile(RAM_Share.Source,
                        Grid_HArticle_Manufacturer_Long.Text,
                        Grid_HArticle_Group.Text,
                        Grid_HArticle_File_Function_4.Text,
                        _File.FileName,
                        Path.GetFileName(_File.FileName)
                        );
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }

        /// <summary>
        /// Opens the path text of the ZArticle slot 1 box, expanding its placeholder.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_1.Text);
        }
        /// <summary>
        /// ZArticle slot 1 browse: the file is copied using the ZArticle manufacturer and file
        /// function, then the resulting path text is written into every selected ZArticle row. The
        /// loop starts at 0, unlike the first-row handlers, because the value comes from the dialog
        /// and not from the first selected row.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_1.Text = CopyFile(RAM_Share.Source,
                    Grid_ZArticle_Manufacturer_Long.Text,
                    Grid_ZArticle_Group.Text,
                    Grid_ZArticle_File_Function_1.Text,
                    _File.FileName,
                    Path.GetFileName(_File.FileName)
                    );

                    // With nothing selected the loop body never runs and only the text box
                    // changes.
                    IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (_list != null)
                    {
                        for (int i = 0; i < _list.Count; i++)
                        {
                            var _Y = _list[i] as Article;
                            _Y.File_Path_1= Grid_ZArticle_File_Path_1.Text;
                        }
                    }
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }
        private void Grid_ZArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_2.Text);
        }
        /// <summary>
        /// Slot 2 works like slot 1 and writes the result into File_Path_2 of every selected row.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_2.Text = CopyFile(RAM_Share.Source,
                        Grid_ZArticle_Manufacturer_Long.Text,
                        Grid_ZArticle_Group.Text,
                        Grid_ZArticle_File_Function_2.Text,
                        _File.FileName,
                        Path.GetFileName(_File.FileName)
                        );

                    IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (_list != null)
                    {
                        for (int i = 0; i < _list.Count; i++)
                        {
                            var _Y = _list[i] as Article;
                            _Y.File_Path_2 = Grid_ZArticle_File_Path_2.Text;
                        }
                    }
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }
        private void Grid_ZArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_3.Text);
        }
        /// <summary>
        /// Slot 3 works like slot 1 and writes the result into File_Path_3 of every selected row.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_3.Text = CopyFile(RAM_Share.Source,
                        Grid_ZArticle_Manufacturer_Long.Text,
                        Grid_ZArticle_Group.Text,
                        Grid_ZArticle_File_Function_3.Text,
                        _File.FileName,
                        Path.GetFileName(_File.FileName)
                        );
                    IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (_list != null)
                    {
                        for (int i = 0; i < _list.Count; i++)
                        {
                            var _Y = _list[i] as Article;
                            _Y.File_Path_3 = Grid_ZArticle_File_Path_3.Text;
                        }
                    }
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }
        private void Grid_ZArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_4.Text);
        }
        /// <summary>
        /// Slot 4 works like slot 1 and writes the result into File_Path_4 of every selected row.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog _File = new System.Windows.Forms.OpenFileDialog();
                _File.InitialDirectory = "%USERPROFILE%\\Desktop";
                _File.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                _File.RestoreDirectory = true;
                if (_File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_4.Text = CopyFile(RAM_Share.Source,
                        Grid_ZArticle_Manufacturer_Long.Text,
                        Grid_ZArticle_Group.Text,
                        Grid_ZArticle_File_Function_4.Text,
                        _File.FileName,
                        Path.GetFileName(_File.FileName)
                        );
                    IList _list = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (_list != null)
                    {
                        for (int i = 0; i < _list.Count; i++)
                        {
                            var _Y = _list[i] as Article;
                            _Y.File_Path_4 = Grid_ZArticle_File_Path_4.Text;
                        }
                    }
                }
            }
            catch (Exception) { }

            this.Focus();
            this.Activate();
        }

        #endregion
        #endregion
    }
}
