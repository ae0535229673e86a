/*
 * Edits one component and its datapoints, wires, interfaces and two article lists in a WPF window.
 * The constructor keeps the caller's collections in the RAM_ fields and binds them straight to the
 * DataGrids, so adding, removing, moving or editing rows changes those same collection objects.
 * The component's header values are copied into controls and written back to RAM_Component only
 * when the window closes. Dropdown lists come from G_DropCache.G, and some are chosen again when
 * the datapoint source or an article group changes. Most handlers copy one field from the first
 * selected row to the other selected rows. Other handlers add rows to XML fastpicker files, or
 * copy article documents into the project folder and open them through $DB$, $DBSRV$ and $PRJ$
 * token paths.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using Path = System.IO.Path;

namespace BELDANOR.Pops;

using Article = BELDANOR.Classes.Article;
using Component = BELDANOR.Classes.Component;

public partial class Pop_DC_Component
{
    #region - Variables AutoOpen -

    /// <summary>
    /// Turns language keys such as LANG.IC.Error or LANG.IC.Select into display text for the
    /// message boxes and the file dialog title used below.
    /// </summary>
    private readonly Converters.LanguageConverter if_languageConverter = new();

    /// <summary>
    /// Rows of the datapoint grid. The constructor replaces the initial empty collection with the
    /// caller's collection, so from then on every grid edit lands in the caller's object.
    /// </summary>
    public ObservableCollection<Datapoint> RAM_Datapoints = new();

    /// <summary>
    /// Rows of the H article grid. They use the same cached article lists as RAM_ZArticle, but
    /// their FX labels follow Grid_HArticle_Group only.
    /// </summary>
    public ObservableCollection<Article> RAM_HArticle = new();

    /// <summary>
    /// Rows of the Z article grid, handled by a set of handlers that mirrors the H article set
    /// field for field.
    /// </summary>
    public ObservableCollection<Article> RAM_ZArticle = new();

    /// <summary>
    /// Rows of the wire grid. Duplicates and fastpicker templates built from these rows get Counter
    /// "?".
    /// </summary>
    public ObservableCollection<Wire> RAM_Wire = new();

    /// <summary>
    /// Rows of the interface grid. These are edited with the same add, duplicate, delete, move and
    /// field-copy pattern as the datapoints.
    /// </summary>
    public ObservableCollection<Interface> RAM_Interfaces = new();

    /// <summary>
    /// Receives the header control values in MetroWindow_Closing. It holds the object the
    /// constructor was given.
    /// </summary>
    public Component RAM_Component = new();

    #endregion

    #region - Init -

    /// <summary>
    /// Every collection passed in is stored in a field and bound as ItemsSource, so row changes
    /// made here reach the caller's collections with no copy step. The ref modifiers add nothing,
    /// because the parameters are never reassigned in the body. Header values are read into
    /// controls once here and written back on closing. The datapoint function-name list is chosen
    /// last, from whatever Grid_Datapoints_Function_Source holds at that point.
    /// </summary>
    public Pop_DC_Component(ref Component component, ref ObservableCollection<Datapoint> datapoints,
        ref ObservableCollection<Wire> wires, ref ObservableCollection<Interface> interfaces,
        ref ObservableCollection<Article> hArticle, ref ObservableCollection<Article> zArticle)
    {
        // This must run before any other line, because it creates the named controls that the rest
        // of the constructor uses.
        InitializeComponent();

        RAM_Datapoints = datapoints;
        RAM_HArticle = hArticle;
        RAM_ZArticle = zArticle;
        RAM_Wire = wires;
        RAM_Interfaces = interfaces;
        RAM_Component = component;

        // Each grid is unbound, has its blank new-item row switched off and is then bound to its
        // collection. New rows therefore come from the Add, Duplicate and fastpicker handlers
        // rather than from typing into an empty grid row.
        Docking_Grid_DP_Datagrid.ItemsSource = null;
        Docking_Grid_DP_Datagrid.CanUserAddRows = false;
        Docking_Grid_DP_Datagrid.ItemsSource = RAM_Datapoints;
        Docking_Grid_HArticle_Datagrid.ItemsSource = null;
        Docking_Grid_HArticle_Datagrid.CanUserAddRows = false;
        Docking_Grid_HArticle_Datagrid.ItemsSource = RAM_HArticle;
        Docking_Grid_ZArticle_Datagrid.ItemsSource = null;
        Docking_Grid_ZArticle_Datagrid.CanUserAddRows = false;
        Docking_Grid_ZArticle_Datagrid.ItemsSource = RAM_ZArticle;
        Docking_Grid_Wire_Datagrid.ItemsSource = null;
        Docking_Grid_Wire_Datagrid.CanUserAddRows = false;
        Docking_Grid_Wire_Datagrid.ItemsSource = RAM_Wire;
        Docking_Grid_Interfaces_Datagrid.ItemsSource = null;
        Docking_Grid_Interfaces_Datagrid.CanUserAddRows = false;
        Docking_Grid_Interfaces_Datagrid.ItemsSource = RAM_Interfaces;

        // Header values are copied as text only once. Editing these controls changes nothing in
        // the component until MetroWindow_Closing writes them back.
        Cb_Component_Key.Text = component.Key;
        Cb_Component_Counter.Text = component.Counter;
        Cb_Component_Function.Text = component.Function;
        Cb_Component_TechnicalSpecification.Text = component.TechnicalSpecification;
        Cb_Component_Engraved.Text = component.Engraved;
        Cb_Component_Installation.Text = component.Installation;
        Cb_Component_Level.Text = component.Level;
        Cb_Component_Room.Text = component.Room;
        Cb_Component_Segment.Text = component.Segment;
        Cb_Component_FunctionPlace.Text = component.FunctionPlace;
        Cb_Component_Symbol.Text = component.Symbol;
        Cb_Component_Lokal_System_Name.Text = component.Local_System_Name;
        Cb_Component_Lokal_System_Description.Text = component.Local_System_Description;
        Cb_Component_Lokal_System_Key.Text = component.Local_System_Key;
        // BusDevice is a bool shown as a check box. On closing, IsChecked.Value is stored back
        // into it.
        Cb_Component_BusDevice.IsChecked = component.BusDevice;
        Cb_Component_BusAddress.Text = component.BusAddress;
        Cb_Component_Mark.Text = component.Mark;

        // The fixed lists are set first, then the datapoint function-name list, which depends on
        // the current source text instead of on one fixed cache member.
        Set_DropdownItems();
        Set_DropdownItemsDatapointDynamic();
    }

    #endregion
    #region - Set -

    /// <summary>
    ///     Setzt die Elemente im Dropdown-Menü basierend auf den Werten aus dem G_DropCache.
    /// </summary>
    private void Set_DropdownItems()
    {
        // Several controls share one cache member. All four file-function boxes of both article
        // grids read Article_File_Function, both DNS boxes read Interface_Domainnamesystem, and
        // the H and Z grids read the same article lists.
        Cb_Component_Key.ItemsSource = G_DropCache.G.Component_Key;
        Cb_Component_Function.ItemsSource = G_DropCache.G.Component_Function;
        Cb_Component_TechnicalSpecification.ItemsSource = G_DropCache.G.Component_TechnicalSpecification;
        Cb_Component_Engraved.ItemsSource = G_DropCache.G.Component_Engraved;
        Cb_Component_Installation.ItemsSource = G_DropCache.G.Component_Installation;
        Cb_Component_Level.ItemsSource = G_DropCache.G.Component_Level;
        Cb_Component_Room.ItemsSource = G_DropCache.G.Component_Room;
        Cb_Component_Segment.ItemsSource = G_DropCache.G.Component_Segment;
        Cb_Component_FunctionPlace.ItemsSource = G_DropCache.G.Component_FunctionPlace;
        Cb_Component_Symbol.ItemsSource = G_DropCache.G.Component_Symbol;
        Cb_Component_Mark.ItemsSource = G_DropCache.G.Component_Mark;
        // Grid_Datapoints_Function_Name is left out here, because its list depends on the function
        // source and is chosen in Set_DropdownItemsDatapointDynamic.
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

        // The H and Z article editors get identical lists, so any entry offered in one grid is
        // also offered in the other.
        Grid_HArticle_Group.ItemsSource = G_DropCache.G.Article_Group;
        Grid_HArticle_Unit.ItemsSource = G_DropCache.G.Article_Unit;
        Grid_HArticle_Manufacturer_Long.ItemsSource = G_DropCache.G.Article_Manufacturer_Long;
        Grid_HArticle_Manufacturer_Short.ItemsSource = G_DropCache.G.Article_Manufacturer_Short;
        Grid_HArticle_Supplier.ItemsSource = G_DropCache.G.Article_Supplier;
        Grid_HArticle_Note.ItemsSource = G_DropCache.G.Article_Note;
        Grid_HArticle_Comment.ItemsSource = G_DropCache.G.Article_Comment;
        Grid_HArticle_Mark.ItemsSource = G_DropCache.G.Article_Mark;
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
        Grid_ZArticle_Mark.ItemsSource = G_DropCache.G.Article_Mark;
        Grid_ZArticle_Tender_Type.ItemsSource = G_DropCache.G.Article_Tender_Type;
        Grid_ZArticle_Tender_Group.ItemsSource = G_DropCache.G.Article_Tender_Group;
        Grid_ZArticle_File_Function_1.ItemsSource = G_DropCache.G.Article_File_Function;
        Grid_ZArticle_File_Function_2.ItemsSource = G_DropCache.G.Article_File_Function;
        Grid_ZArticle_File_Function_3.ItemsSource = G_DropCache.G.Article_File_Function;
        Grid_ZArticle_File_Function_4.ItemsSource = G_DropCache.G.Article_File_Function;
    }

    /// <summary>
    ///     Setzt die Datenpunkt-Elemente im ComboBox-Menü basierend auf dem Cache und der ausgewählten
    ///     Funktionsquelle.
    /// </summary>
    private void Set_DropdownItemsDatapointDynamic()
    {
        //2005
        if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 0)
            switch (Grid_Datapoints_Function_Source.Text)
            {
                // Cache selector 0 picks the first of three list families. Inside each family, the
                // source text picks the Local, Server or Project list by exact, case-sensitive
                // match. If the selector holds any value other than 0, 1 or 2, none of the three
                // blocks runs and the previous ItemsSource stays in place. Example: selector 1
                // with source "Server" binds Datapoint_Function_Name_2005BW_Server.
                case "Local":
                    Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005_Local;
                    break;
                case "Server":
                    Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005_Server;
                    break;
                case "Project":
                    Grid_Datapoints_Function_Name.ItemsSource = G_DropCache.G.Datapoint_Function_Name_2005_Project;
                    break;
                // Unknown or empty source text clears the list, so names from an earlier source
                // are no longer offered.
                default:
                    Grid_Datapoints_Function_Name.ItemsSource = null;
                    break;
            }

        //2005BW
        if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 1)
            switch (Grid_Datapoints_Function_Source.Text)
            {
                // Selector 1 runs the same three source cases against the second list family.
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

        //2021
        if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 2)
            switch (Grid_Datapoints_Function_Source.Text)
            {
                // Selector 2 uses the third list family. The three if blocks test different
                // values, so at most one of them assigns a list.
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

    /// <summary>
    ///     Setzt den Bezeichner für die Felder des Artikels "HArticle" dynamisch auf Basis ausgewählter Gruppen.
    /// </summary>
    private void Set_DropdownItemsHArticleDynamic()
    {
        try
        {
            // The temporary DropFxCache only carries the group text into the query.
            // Where(...).First() runs immediately, while x still refers to this temporary object,
            // and only then is x replaced by the cached entry for that group.
            DropFxCache x = new();
            x.Group = Grid_HArticle_Group.Text;
            // First() throws when no cached entry has this group, for example an empty or newly
            // typed group. The catch then resets all fifteen labels to bare slot names. If several
            // entries match, the first one in cache order is used.
            x = G_DropCache.G.Article_Fx.Where(fx => fx.Group == x.Group).First();

            // Each label shows the group's caption, two spaces and the slot name. Example: caption
            // "Power" gives "Power  (FX1)". A null caption concatenates as empty and gives "
            // (FX1)".
            Grid_HArticle_Label_FX1.Content = x.FX1 + "  (FX1)";
            Grid_HArticle_Label_FX2.Content = x.FX2 + "  (FX2)";
            Grid_HArticle_Label_FX3.Content = x.FX3 + "  (FX3)";
            Grid_HArticle_Label_FX4.Content = x.FX4 + "  (FX4)";
            Grid_HArticle_Label_FX5.Content = x.FX5 + "  (FX5)";
            Grid_HArticle_Label_FX6.Content = x.FX6 + "  (FX6)";
            Grid_HArticle_Label_FX7.Content = x.FX7 + "  (FX7)";
            Grid_HArticle_Label_FX8.Content = x.FX8 + "  (FX8)";
            Grid_HArticle_Label_FX9.Content = x.FX9 + "  (FX9)";
            Grid_HArticle_Label_FX10.Content = x.FX10 + "  (FX10)";
            Grid_HArticle_Label_FX11.Content = x.FX11 + "  (FX11)";
            Grid_HArticle_Label_FX12.Content = x.FX12 + "  (FX12)";
            Grid_HArticle_Label_FX13.Content = x.FX13 + "  (FX13)";
            Grid_HArticle_Label_FX14.Content = x.FX14 + "  (FX14)";
            Grid_HArticle_Label_FX15.Content = x.FX15 + "  (FX15)";
        }
        catch
        {
            // These fallback labels carry no caption. They are used when the group has no cache
            // entry or when the lookup fails for any other reason.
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
    ///     Setzt den Bezeichner für die Felder des Artikels "ZArticle" dynamisch auf Basis ausgewählter Gruppen.
    /// </summary>
    private void Set_DropdownItemsZArticleDynamic()
    {
        try
        {
            // This is the same lookup as for the H grid, driven by Grid_ZArticle_Group, so each
            // grid's labels follow its own group.
            DropFxCache x = new();
            x.Group = Grid_ZArticle_Group.Text;
            x = G_DropCache.G.Article_Fx.Where(fx => fx.Group == x.Group).First();

            Grid_ZArticle_Label_FX1.Content = x.FX1 + "  (FX1)";
            Grid_ZArticle_Label_FX2.Content = x.FX2 + "  (FX2)";
            Grid_ZArticle_Label_FX3.Content = x.FX3 + "  (FX3)";
            Grid_ZArticle_Label_FX4.Content = x.FX4 + "  (FX4)";
            Grid_ZArticle_Label_FX5.Content = x.FX5 + "  (FX5)";
            Grid_ZArticle_Label_FX6.Content = x.FX6 + "  (FX6)";
            Grid_ZArticle_Label_FX7.Content = x.FX7 + "  (FX7)";
            Grid_ZArticle_Label_FX8.Content = x.FX8 + "  (FX8)";
            Grid_ZArticle_Label_FX9.Content = x.FX9 + "  (FX9)";
            Grid_ZArticle_Label_FX10.Content = x.FX10 + "  (FX10)";
            Grid_ZArticle_Label_FX11.Content = x.FX11 + "  (FX11)";
            Grid_ZArticle_Label_FX12.Content = x.FX12 + "  (FX12)";
            Grid_ZArticle_Label_FX13.Content = x.FX13 + "  (FX13)";
            Grid_ZArticle_Label_FX14.Content = x.FX14 + "  (FX14)";
            Grid_ZArticle_Label_FX15.Content = x.FX15 + "  (FX15)";
        }
        catch
        {
            // Falls back to bare slot names when the Z group has no cached captions, as the H grid
            // does.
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

    #region - Event Setup -

    private void Btn_Bar_ClearAll_Click(object sender, RoutedEventArgs e)
    {
        // These are the caller's own collection objects, so clearing them removes the rows for the
        // caller too. RAM_Component's header values are left untouched.
        RAM_Datapoints.Clear();
        RAM_HArticle.Clear();
        RAM_ZArticle.Clear();
        RAM_Wire.Clear();
        RAM_Interfaces.Clear();

        // This repeats the constructor's binding steps. The collections are the same objects as
        // before, so the grids are re-attached to their now empty data rather than switched to
        // other data.
        Docking_Grid_DP_Datagrid.ItemsSource = null;
        Docking_Grid_DP_Datagrid.CanUserAddRows = false;
        Docking_Grid_DP_Datagrid.ItemsSource = RAM_Datapoints;
        Docking_Grid_HArticle_Datagrid.ItemsSource = null;
        Docking_Grid_HArticle_Datagrid.CanUserAddRows = false;
        Docking_Grid_HArticle_Datagrid.ItemsSource = RAM_HArticle;
        Docking_Grid_ZArticle_Datagrid.ItemsSource = null;
        Docking_Grid_ZArticle_Datagrid.CanUserAddRows = false;
        Docking_Grid_ZArticle_Datagrid.ItemsSource = RAM_ZArticle;
        Docking_Grid_Wire_Datagrid.ItemsSource = null;
        Docking_Grid_Wire_Datagrid.CanUserAddRows = false;
        Docking_Grid_Wire_Datagrid.ItemsSource = RAM_Wire;
        Docking_Grid_Interfaces_Datagrid.ItemsSource = null;
        Docking_Grid_Interfaces_Datagrid.CanUserAddRows = false;
        Docking_Grid_Interfaces_Datagrid.ItemsSource = RAM_Interfaces;
    }

    #endregion
    #region - Event Window -

    private void MetroWindow_Closing(object sender, CancelEventArgs e)
    {
        // Runs on every close, including a close triggered by Enter in PreviewKeyDown. The current
        // text of each header control overwrites the component's value even when it was not
        // edited. The row collections need no write-back here, because the grids edited them
        // directly.
        RAM_Component.Key = Cb_Component_Key.Text;
        RAM_Component.Counter = Cb_Component_Counter.Text;
        RAM_Component.Function = Cb_Component_Function.Text;
        RAM_Component.TechnicalSpecification = Cb_Component_TechnicalSpecification.Text;
        RAM_Component.Engraved = Cb_Component_Engraved.Text;
        RAM_Component.Installation = Cb_Component_Installation.Text;
        RAM_Component.Level = Cb_Component_Level.Text;
        RAM_Component.Room = Cb_Component_Room.Text;
        RAM_Component.Segment = Cb_Component_Segment.Text;
        RAM_Component.FunctionPlace = Cb_Component_FunctionPlace.Text;
        RAM_Component.Mark = Cb_Component_Mark.Text;
        RAM_Component.Symbol = Cb_Component_Symbol.Text;
        RAM_Component.Local_System_Name = Cb_Component_Lokal_System_Name.Text;
        RAM_Component.Local_System_Description = Cb_Component_Lokal_System_Description.Text;
        RAM_Component.Local_System_Key = Cb_Component_Lokal_System_Key.Text;
        // IsChecked is a nullable bool, and Value needs it to be true or false when this line
        // runs.
        RAM_Component.BusDevice = Cb_Component_BusDevice.IsChecked.Value;
        RAM_Component.BusAddress = Cb_Component_BusAddress.Text;
    }

    private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // PreviewKeyDown tunnels down from the window before the focused control sees the key. So
        // Enter closes the window even while a text box or grid cell has focus, and the header
        // values are then stored by the Closing handler.
        if (e.Key == Key.Enter) Close();
    }

    private void MetroTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // For the selected tab, its panel is shown and the other four are set to Hidden, which
        // keeps their layout space. The null checks cover the event firing while the XAML is still
        // loading and later panels do not exist yet.
        if (Tab_Datapoint.IsSelected)
        {
            if (Grid_Datapoints != null) Grid_Datapoints.Visibility = Visibility.Visible;
            if (Grid_HArticle != null) Grid_HArticle.Visibility = Visibility.Hidden;
            if (Grid_Wires != null) Grid_Wires.Visibility = Visibility.Hidden;
            if (Grid_Interfaces != null) Grid_Interfaces.Visibility = Visibility.Hidden;
            if (Grid_ZArticle != null) Grid_ZArticle.Visibility = Visibility.Hidden;
        }

        if (Tab_Wire.IsSelected)
        {
            if (Grid_Datapoints != null) Grid_Datapoints.Visibility = Visibility.Hidden;
            if (Grid_HArticle != null) Grid_HArticle.Visibility = Visibility.Hidden;
            if (Grid_Wires != null) Grid_Wires.Visibility = Visibility.Visible;
            if (Grid_Interfaces != null) Grid_Interfaces.Visibility = Visibility.Hidden;
            if (Grid_ZArticle != null) Grid_ZArticle.Visibility = Visibility.Hidden;
        }

        if (Tab_HArticle.IsSelected)
        {
            if (Grid_Datapoints != null) Grid_Datapoints.Visibility = Visibility.Hidden;
            if (Grid_HArticle != null) Grid_HArticle.Visibility = Visibility.Visible;
            if (Grid_Wires != null) Grid_Wires.Visibility = Visibility.Hidden;
            if (Grid_Interfaces != null) Grid_Interfaces.Visibility = Visibility.Hidden;
            if (Grid_ZArticle != null) Grid_ZArticle.Visibility = Visibility.Hidden;
        }

        if (Tab_ZArticle.IsSelected)
        {
            if (Grid_Datapoints != null) Grid_Datapoints.Visibility = Visibility.Hidden;
            if (Grid_HArticle != null) Grid_HArticle.Visibility = Visibility.Hidden;
            if (Grid_Wires != null) Grid_Wires.Visibility = Visibility.Hidden;
            if (Grid_Interfaces != null) Grid_Interfaces.Visibility = Visibility.Hidden;
            if (Grid_ZArticle != null) Grid_ZArticle.Visibility = Visibility.Visible;
        }

        // The interface block lists the five panels in a different order from the other blocks,
        // but the outcome is the same: only Grid_Interfaces stays visible.
        if (Tab_Interfaces.IsSelected)
        {
            if (Grid_Datapoints != null) Grid_Datapoints.Visibility = Visibility.Hidden;
            if (Grid_HArticle != null) Grid_HArticle.Visibility = Visibility.Hidden;
            if (Grid_Wires != null) Grid_Wires.Visibility = Visibility.Hidden;
            if (Grid_ZArticle != null) Grid_ZArticle.Visibility = Visibility.Hidden;
            if (Grid_Interfaces != null) Grid_Interfaces.Visibility = Visibility.Visible;
        }
    }


    private void Cb_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        // Blocks any typed text that holds a character other than a digit or a comma. Example:
        // "12,5" passes, while "1.5" or "a" is rejected. Setting Handled to true stops the
        // rejected text from reaching the control.
        e.Handled = new Regex("[^0-9,]+").IsMatch(e.Text);
    }

    private void Cb_PreviewTextInput_Chars(object sender, TextCompositionEventArgs e)
    {
        // Allowed characters are ASCII letters, digits, German umlauts, ß, colon, comma, period
        // and hyphen; the final '-' in the class is a literal character. Typed text that contains
        // a space is rejected.
        e.Handled = new Regex("[^A-Za-z0-9äöüÄÖÜß:,.-]+").IsMatch(e.Text);
    }

    #endregion

    #region - Event Datagrid - Datapoints -

    private void Docking_Grid_DP_Add_Click(object sender, RoutedEventArgs e)
    {
        // Adds a row with the Datapoint defaults. No ID or counter is assigned here.
        RAM_Datapoints.Add(new Datapoint());
    }

    private void Docking_Grid_DP_Duplicate_Click(object sender, RoutedEventArgs e)
    {
        // Nothing happens without a selection. The selected rows are first copied into a separate
        // list, so the loop never walks SelectedItems while new rows are being added to the bound
        // collection.
        if (Docking_Grid_DP_Datagrid.SelectedItem != null)
            try
            {
                var item =
                    new ObservableCollection<Datapoint>(Docking_Grid_DP_Datagrid.SelectedItems
                        .Cast<Datapoint>());

                foreach (var r in item)
                {
                    // Each copy is built by passing the row's XSave output to the Datapoint
                    // constructor. It then gets a fresh GUID, so it does not share the source's
                    // DatapointID, and Counter "?".
                    var driverX = new Datapoint(r.XSave());
                    driverX.DatapointID = Guid.NewGuid().ToString();
                    driverX.Counter = "?";
                    // Copies are appended at the end in SelectedItems order. An exception on any
                    // row stops the loop silently, and the copies already added stay in the list.
                    RAM_Datapoints.Add(driverX);
                }
            }
            catch (Exception)
            {
            }
    }

    private void Docking_Grid_DP_Delete_Click(object sender, RoutedEventArgs e)
    {
        // Takes a snapshot before removing. Each Remove also drops that row from the grid's
        // SelectedItems, which would break a loop run over the live selection.
        var item =
            new ObservableCollection<Datapoint>(Docking_Grid_DP_Datagrid.SelectedItems
                .Cast<Datapoint>());

        // With nothing selected, the snapshot is empty and no row is removed.
        foreach (var r in item) RAM_Datapoints.Remove(r);
    }

    private void Docking_Grid_DP_Fastpicker_Add_Click(object sender, RoutedEventArgs e)
    {
        // Only the single SelectedItem becomes a template in Fastpicker_Datapoint.config, even
        // when several rows are selected.
        if (Docking_Grid_DP_Datagrid.SelectedItem != null)
            try
            {
                //Selektiere einen Datenpunkt
                var int_selectedIndex = RAM_Datapoints.IndexOf((Datapoint)Docking_Grid_DP_Datagrid.SelectedItem);
                // IndexOf returns -1 when the selected object is not in RAM_Datapoints. Indexing
                // with -1 then throws into the empty catch, and nothing is saved.
                var driverDatapoint = RAM_Datapoints[int_selectedIndex];

                //Erstelle das XML Element
                var element_V3 = new XElement("Datapoint", "",
                    new XAttribute("DatapointID", ""),
                    new XAttribute("ComponentID", ""),
                    new XAttribute("PageID", ""),
                    new XAttribute("MakroID", ""),
                    new XAttribute("Key", driverDatapoint.Key),
                    new XAttribute("Counter", "?"),
                    new XAttribute("Function", driverDatapoint.Function),
                    new XAttribute("FunctionShort", driverDatapoint.FunctionShort),
                    new XAttribute("FunctionLong", driverDatapoint.FunctionLong),
                    new XAttribute("LVB", driverDatapoint.LVB),
                    new XAttribute("Type", driverDatapoint.Type),
                    new XAttribute("Communication", driverDatapoint.Communication),
                    new XAttribute("Signal", driverDatapoint.Signal),
                    new XAttribute("Function_Name", driverDatapoint.Function_Name),
                    new XAttribute("Function_Source", driverDatapoint.Function_Source),
                    new XAttribute("Function_Note", driverDatapoint.Function_Note),
                    new XAttribute("Comment", driverDatapoint.Comment),
                    new XAttribute("Note", driverDatapoint.Note),
                    new XAttribute("Mark", driverDatapoint.Mark));

                //Lade die aktuelle XML
                XElement? file;
                // The template blanks every ID and sets Counter "?", so a picked entry is not tied
                // to this component. A null property value makes XAttribute throw
                // ArgumentNullException, which the empty catch swallows. The server copy of the
                // config is used when it exists; otherwise the local copy is loaded, and Load
                // throws if that file is missing too.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Datapoint.config"))
                    file = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Datapoint.config");
                else
                    file = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Fastpicker_Datapoint.config");

                if (file == null) return;

                //Füge das XML Element an und überschreibe die XML Datei
                file.Add(element_V3);

                // The save target is chosen by the same existence test as the load, so the file
                // that was read is the one overwritten with the added element.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Datapoint.config"))
                    file.Save(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Datapoint.config");
                else
                    file.Save(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Fastpicker_Datapoint.config");
            }
            catch (Exception)
            {
            }
    }

    private void Docking_Grid_DP_Fastpicker_Click(object sender, RoutedEventArgs e)
    {
        // The picker is modal and gets the same collection object. After it closes, the grid is
        // rebound so it shows whatever the picker left in RAM_Datapoints.
        Pop_Fastpicker_Datapoints popup = new(ref RAM_Datapoints);
        popup.ShowDialog();

        Docking_Grid_DP_Datagrid.ItemsSource = null;
        Docking_Grid_DP_Datagrid.ItemsSource = RAM_Datapoints;
    }

    private void Docking_Grid_DP_Up_Click(object sender, RoutedEventArgs e)
    {
        // Only the single SelectedItem moves. Example: a row at index 3 is removed and reinserted
        // at index 2, while a row at index 0 stays where it is.
        if (Docking_Grid_DP_Datagrid.SelectedItem is Datapoint selected)
        {
            var counter = RAM_Datapoints.IndexOf(selected);
            if (counter > 0)
            {
                RAM_Datapoints.Remove(selected);
                RAM_Datapoints.Insert(counter - 1, selected);
                // Removing the row also drops it from the selection. Adding it back to
                // SelectedItems keeps it selected, so the button can be pressed again right away.
                Docking_Grid_DP_Datagrid.SelectedItems.Add(selected);
            }
        }
    }

    private void Docking_Grid_DP_Dw_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_DP_Datagrid.SelectedItem is Datapoint selected)
        {
            var counter = RAM_Datapoints.IndexOf(selected);
            // The last row stays put. With 5 rows, index 4 fails the test 4 < 4, while a row at
            // index 2 moves to index 3.
            if (counter < RAM_Datapoints.Count - 1)
            {
                RAM_Datapoints.Remove(selected);
                RAM_Datapoints.Insert(counter + 1, selected);
                // Down re-selects the row through SelectedItem, while Up adds it back through
                // SelectedItems.
                Docking_Grid_DP_Datagrid.SelectedItem = selected;
            }
        }
    }

    private void Docking_Grid_DP_Datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // A newly selected row may hold a different function source, so the function-name list is
        // chosen again from the current Grid_Datapoints_Function_Source text.
        Set_DropdownItemsDatapointDynamic();
    }

    private void Docking_Grid_DP_Datagrid_KeyDown(object sender, KeyEventArgs e)
    {
        // Space deletes every selected row, like the Delete button. Handled stops the grid from
        // processing the key any further.
        if (e.Key == Key.Space)
        {
            var item =
                new ObservableCollection<Datapoint>(Docking_Grid_DP_Datagrid.SelectedItems
                    .Cast<Datapoint>());

            foreach (var r in item) RAM_Datapoints.Remove(r);

            e.Handled = true;
        }
    }

    //Anpassung(en) der Datapunkt Spalten

    private void Grid_Datapoints_Key_Change(object sender, RoutedEventArgs e)
    {
        // Multi-row edit: the first entry in SelectedItems supplies the value, and each other
        // selected row receives it. With one row selected, Count is 1 and the loop body never
        // runs. Example: with three rows selected and Key "A" on the first, rows two and three
        // also get "A".
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The as casts give null for entries that are not datapoints. The source row is
                // read again on each pass, but it does not change inside the loop.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Key = driverX.Key;
            }
    }

    private void Grid_Datapoints_Counter_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Counter is copied like any other field, so several selected rows can end up with
                // the same counter value.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Counter = driverX.Counter;
            }
    }

    private void Grid_Datapoints_Signal_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Signal value spreads to the other selected rows. Rows outside the selection
                // keep their own value.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Signal = driverX.Signal;
            }
    }

    private void Grid_Datapoints_Function_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Function follows the same first-row-to-others rule. The short and long forms
                // have their own handlers below and are not touched here.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Function = driverX.Function;
            }
    }

    private void Grid_Datapoints_FunctionShort_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies only FunctionShort. FunctionLong is left as each row has it.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).FunctionShort = driverX.FunctionShort;
            }
    }

    private void Grid_Datapoints_FunctionLong_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies only FunctionLong. FunctionShort is left as each row has it.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).FunctionLong = driverX.FunctionLong;
            }
    }

    private void Grid_Datapoints_Function_Name_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies Function_Name without checking it against the list for each row's own
                // source.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Function_Name = driverX.Function_Name;
            }
    }

    private void Grid_Datapoints_Function_Name_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Runs the same copy as the Change handler, triggered when the name list closes.
                // When both handlers run, the second just writes the same value again.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Function_Name = driverX.Function_Name;
            }
    }

    private void Grid_Datapoints_Function_Source_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Function_Source is copied first and the name list is chosen afterwards, so the
                // list matches the source just set.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Function_Source = driverX.Function_Source;
            }

        // This call must come after the copy. It reads the source control's text, not the rows, to
        // choose the list.
        Set_DropdownItemsDatapointDynamic();
    }

    private void Grid_Datapoints_Function_Note_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The function note spreads from the first selected row. A paired DropDownClosed
                // handler repeats the same copy.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Function_Note = driverX.Function_Note;
            }
    }

    private void Grid_Datapoints_Function_Note_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Repeats the Function_Note copy when its list closes, so a value picked from the
                // list also reaches the other rows.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Function_Note = driverX.Function_Note;
            }
    }

    private void Grid_Datapoints_Note_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Note is copied to the other selected rows. The Comment field has its own
                // handler.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Note = driverX.Note;
            }
    }

    private void Grid_Datapoints_Comment_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Comment is copied to the other selected rows. The Note field has its own
                // handler.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Comment = driverX.Comment;
            }
    }

    private void Grid_Datapoints_Mark_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Mark of the first selected row overwrites Mark on the others.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Mark = driverX.Mark;
            }
    }

    private void Grid_Datapoints_Option_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Option is copied as it is, whatever value the first row holds.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Option = driverX.Option;
            }
    }

    private void Grid_Datapoints_Hidden_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Hidden value of the first selected row is applied to every other selected
                // row.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Hidden = driverX.Hidden;
            }
    }

    private void Grid_Datapoints_LVB_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // LVB is copied only when its dropdown closes, so the other rows change at that
                // moment.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).LVB = driverX.LVB;
            }
    }

    private void Grid_Datapoints_Communication_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Communication is copied when its dropdown closes. Its list comes from
                // Datapoint_Communication.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Communication = driverX.Communication;
            }
    }

    private void Grid_Datapoints_Type_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_DP_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Type is copied when its dropdown closes. The same field is written into
                // fastpicker templates.
                var driverX = selItems[0] as Datapoint;
                (selItems[i] as Datapoint).Type = driverX.Type;
            }
    }

    #endregion
    #region - Event Datagrid - Wire -

    private void Docking_Grid_Wire_Add_Click(object sender, RoutedEventArgs e)
    {
        // Adds a wire with the Wire defaults. No ID or counter is set here.
        RAM_Wire.Add(new Wire());
    }

    private void Docking_Grid_Wire_Duplicate_Click(object sender, RoutedEventArgs e)
    {
        // Nothing happens without a selection. The selection is snapshotted, so appending copies
        // does not disturb the loop.
        if (Docking_Grid_Wire_Datagrid.SelectedItem != null)
            try
            {
                var item =
                    new ObservableCollection<Wire>(Docking_Grid_Wire_Datagrid.SelectedItems
                        .Cast<Wire>());

                foreach (var r in item)
                {
                    // The copy is rebuilt from XSave output, then gets a new WireID and Counter
                    // "?". Any exception ends the loop silently, and the copies already added are
                    // kept.
                    var driverX = new Wire(r.XSave());
                    driverX.WireID = Guid.NewGuid().ToString();
                    driverX.Counter = "?";
                    RAM_Wire.Add(driverX);
                }
            }
            catch (Exception)
            {
            }
    }

    private void Docking_Grid_Wire_Delete_Click(object sender, RoutedEventArgs e)
    {
        // Takes a snapshot first, because removing rows also shrinks the grid's live
        // SelectedItems.
        var item =
            new ObservableCollection<Wire>(Docking_Grid_Wire_Datagrid.SelectedItems
                .Cast<Wire>());

        foreach (var r in item) RAM_Wire.Remove(r);
    }

    private void Docking_Grid_Wire_Datagrid_KeyDown(object sender, KeyEventArgs e)
    {
        // Space removes all selected wires, and Handled keeps the key from reaching the grid.
        if (e.Key == Key.Space)
        {
            var item =
                new ObservableCollection<Wire>(Docking_Grid_Wire_Datagrid.SelectedItems
                    .Cast<Wire>());

            foreach (var r in item) RAM_Wire.Remove(r);

            e.Handled = true;
        }
    }

    private void Docking_Grid_Wire_Fastpicker_Add_Click(object sender, RoutedEventArgs e)
    {
        // Only SelectedItem becomes a template in Fastpicker_Wire.config. Other selected rows are
        // ignored.
        if (Docking_Grid_Wire_Datagrid.SelectedItem != null)
            try
            {
                //Selektiere eine Leitung
                var int_selectedIndex = RAM_Wire.IndexOf((Wire)Docking_Grid_Wire_Datagrid.SelectedItem);
                // IndexOf gives -1 for an object that is not in RAM_Wire. Indexing with -1 throws
                // into the empty catch, and nothing is saved.
                var driverWire = RAM_Wire[int_selectedIndex];

                //Erstelle das XML Element
                var element_V3 = new XElement("Wire", "",
                    new XAttribute("WireID", ""),
                    new XAttribute("ComponentID", ""),
                    new XAttribute("PageID", ""),
                    new XAttribute("MakroID", ""),
                    new XAttribute("Key", driverWire.Key),
                    new XAttribute("Counter", "?"),
                    new XAttribute("Function", driverWire.Function),
                    new XAttribute("Startpoint", driverWire.Startpoint),
                    new XAttribute("Startpoint_ID", driverWire.Startpoint_ID),
                    new XAttribute("Type", driverWire.Type),
                    new XAttribute("Gauge", driverWire.Gauge),
                    new XAttribute("Voltage", driverWire.Voltage),
                    new XAttribute("Current", driverWire.Current),
                    new XAttribute("Power", driverWire.Power),
                    new XAttribute("Consumer", driverWire.Consumer ? "TRUE" : "FALSE"),
                    new XAttribute("Mark", driverWire.Mark),
                    new XAttribute("Distance", driverWire.Distance),
                    new XAttribute("ConnectionPoints", driverWire.ConnectionPoints),
                    new XAttribute("Comment", driverWire.Comment),
                    new XAttribute("Note", driverWire.Note));

                //Lade die aktuelle XML
                XElement? file;

                // The template blanks WireID, ComponentID, PageID and MakroID, sets Counter "?"
                // and keeps Startpoint_ID. Consumer is written as "TRUE" or "FALSE". A null string
                // property makes XAttribute throw, and the catch then skips saving. The server
                // config is loaded when it exists, otherwise the local one.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Wire.config"))
                    file = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Wire.config");
                else
                    file = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Fastpicker_Wire.config");

                if (file == null) return;

                //Füge das XML Element an und überschreibe die XML Datei
                file.Add(element_V3);

                // Saves to the location the load used, replacing that file with its content plus
                // the new element.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Wire.config"))
                    file.Save(G_Settings.G.Pfad_ResourcenXServer + @"\System\Fastpicker_Wire.config");
                else
                    file.Save(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Fastpicker_Wire.config");
            }
            catch (Exception)
            {
            }
    }

    private void Docking_Grid_Wire_Fastpicker_Click(object sender, RoutedEventArgs e)
    {
        // Opens the wire picker modally over the same collection. The rebind afterwards shows the
        // collection's current content.
        Pop_Fastpicker_Wires popup = new(ref RAM_Wire);
        popup.ShowDialog();

        Docking_Grid_Wire_Datagrid.ItemsSource = null;
        Docking_Grid_Wire_Datagrid.ItemsSource = RAM_Wire;
    }

    private void Docking_Grid_Wire_Up_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_Wire_Datagrid.SelectedItem is Wire selected)
        {
            // Moves only SelectedItem up one place. Index 0 is left alone.
            var counter = RAM_Wire.IndexOf(selected);
            if (counter > 0)
            {
                RAM_Wire.Remove(selected);
                RAM_Wire.Insert(counter - 1, selected);
                // Puts the moved wire back into the selection, which Remove had cleared.
                Docking_Grid_Wire_Datagrid.SelectedItems.Add(selected);
            }
        }
    }

    private void Docking_Grid_Wire_Dw_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_Wire_Datagrid.SelectedItem is Wire selected)
        {
            var counter = RAM_Wire.IndexOf(selected);
            // The last wire cannot move down. Example: with 3 wires, index 2 fails 2 < 2.
            if (counter < RAM_Wire.Count - 1)
            {
                RAM_Wire.Remove(selected);
                RAM_Wire.Insert(counter + 1, selected);
                Docking_Grid_Wire_Datagrid.SelectedItem = selected;
            }
        }
    }

    private void Grid_Wires_Key_Change(object sender, RoutedEventArgs e)
    {
        // Works like the datapoint field copies: the first wire in SelectedItems supplies the
        // value and every other selected wire gets it.
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Key = driverX.Key;
            }
    }

    private void Grid_Wires_Counter_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copying Counter can give several wires the same counter value.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Counter = driverX.Counter;
            }
    }

    private void Grid_Wires_Function_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Function is copied from the first selected wire.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Function = driverX.Function;
            }
    }

    private void Grid_Wires_Type_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Type spreads to the other selected wires. Its list comes from Wire_Type.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Type = driverX.Type;
            }
    }

    private void Grid_Wires_Gauge_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Gauge of the first selected wire overwrites the others.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Gauge = driverX.Gauge;
            }
    }

    private void Grid_Wires_Startpoint_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies Startpoint only. Startpoint_ID is not part of this copy.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Startpoint = driverX.Startpoint;
            }
    }

    private void Grid_Wires_Voltage_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Voltage is copied from the first selected wire.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Voltage = driverX.Voltage;
            }
    }

    private void Grid_Wires_Current_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Current is copied as it is. No related value is recalculated here.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Current = driverX.Current;
            }
    }

    private void Grid_Wires_Power_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Power is copied as it is, independent of Voltage and Current.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Power = driverX.Power;
            }
    }

    private void Grid_Wires_Distance_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Distance of the first selected wire is applied to the rest.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Distance = driverX.Distance;
            }
    }

    private void Grid_Wires_Mark_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Mark spreads from the first selected wire.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Mark = driverX.Mark;
            }
    }

    private void Grid_Wires_ConnectionPoints_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // ConnectionPoints is copied as a whole value.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).ConnectionPoints = driverX.ConnectionPoints;
            }
    }

    private void Grid_Wires_Note_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Note is copied. Comment has its own handler.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Note = driverX.Note;
            }
    }

    private void Grid_Wires_Comment_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Comment is copied. Note has its own handler.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Comment = driverX.Comment;
            }
    }

    private void Grid_Wires_Consumer_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Wire_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Consumer flag of the first selected wire is set on every other selected
                // wire.
                var driverX = selItems[0] as Wire;
                (selItems[i] as Wire).Consumer = driverX.Consumer;
            }
    }

    #endregion
    #region - Event Datagrid - Interfaces -

    private void Docking_Grid_Interfaces_Add_Click(object sender, RoutedEventArgs e)
    {
        // Adds an interface with the Interface defaults.
        RAM_Interfaces.Add(new Interface());
    }

    private void Docking_Grid_Interfaces_Duplicate_Click(object sender, RoutedEventArgs e)
    {
        // Nothing happens without a selection. Copies are made from a snapshot of the selection.
        if (Docking_Grid_Interfaces_Datagrid.SelectedItem != null)
            try
            {
                var item =
                    new ObservableCollection<Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems
                        .Cast<Interface>());

                foreach (var r in item)
                {
                    // Each copy gets a new InterfaceID and Counter "?". Every other value comes
                    // from the XSave round trip. An exception ends the loop silently.
                    var driverX = new Interface(r.XSave());
                    driverX.InterfaceID = Guid.NewGuid().ToString();
                    driverX.Counter = "?";
                    RAM_Interfaces.Add(driverX);
                }
            }
            catch (Exception)
            {
            }
    }

    private void Docking_Grid_Interfaces_Delete_Click(object sender, RoutedEventArgs e)
    {
        // Takes a snapshot before removing, because each removal also changes SelectedItems.
        var item =
            new ObservableCollection<Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems
                .Cast<Interface>());

        foreach (var r in item) RAM_Interfaces.Remove(r);
    }

    private void Docking_Grid_Interfaces_Datagrid_KeyDown(object sender, KeyEventArgs e)
    {
        // Space deletes all selected interfaces, and Handled keeps the grid from acting on the
        // key.
        if (e.Key == Key.Space)
        {
            var item =
                new ObservableCollection<Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems
                    .Cast<Interface>());

            foreach (var r in item) RAM_Interfaces.Remove(r);

            e.Handled = true;
        }
    }

    private void Docking_Grid_Interfaces_Up_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_Interfaces_Datagrid.SelectedItem is Interface selected)
        {
            // Only SelectedItem moves. An interface at index 0 stays where it is.
            var counter = RAM_Interfaces.IndexOf(selected);
            if (counter > 0)
            {
                RAM_Interfaces.Remove(selected);
                RAM_Interfaces.Insert(counter - 1, selected);
                // Re-adds the moved interface to the selection after Remove cleared it.
                Docking_Grid_Interfaces_Datagrid.SelectedItems.Add(selected);
            }
        }
    }

    private void Docking_Grid_Interfaces_Dw_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_Interfaces_Datagrid.SelectedItem is Interface selected)
        {
            var counter = RAM_Interfaces.IndexOf(selected);
            // Example: with 4 interfaces, index 3 cannot move down, while index 1 moves to 2.
            if (counter < RAM_Interfaces.Count - 1)
            {
                RAM_Interfaces.Remove(selected);
                RAM_Interfaces.Insert(counter + 1, selected);
                Docking_Grid_Interfaces_Datagrid.SelectedItem = selected;
            }
        }
    }

    private void Grid_Interfaces_Key_Change(object sender, RoutedEventArgs e)
    {
        // The first selected interface supplies the value, and every other selected interface
        // receives it. Nothing is copied when only one interface is selected.
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Key = driverX.Key;
            }
    }

    private void Grid_Interfaces_Counter_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copying Counter can leave several interfaces with the same counter.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Counter = driverX.Counter;
            }
    }

    private void Grid_Interfaces_Type_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Type is copied from the first selected interface.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Type = driverX.Type;
            }
    }

    private void Grid_Interfaces_Alias_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Alias spreads to the other selected interfaces.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Alias = driverX.Alias;
            }
    }

    private void Grid_Interfaces_Protocol_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Protocol spreads to the other selected interfaces.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Protocol = driverX.Protocol;
            }
    }

    private void Grid_Interfaces_Address_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Address is copied as it is, so every selected interface ends up with the same
                // address text.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Address = driverX.Address;
            }
    }

    private void Grid_Interfaces_HardwareAddress_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // HardwareAddress is copied as it is, so the selected interfaces share the same
                // text.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).HardwareAddress = driverX.HardwareAddress;
            }
    }

    private void Grid_Interfaces_Gateway_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Gateway of the first selected interface is applied to the rest.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Gateway = driverX.Gateway;
            }
    }

    private void Grid_Interfaces_Domainnamesystem_1_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the first DNS entry only. The second entry has its own handler, although
                // both boxes share one list.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Domainnamesystem_1 = driverX.Domainnamesystem_1;
            }
    }

    private void Grid_Interfaces_Domainnamesystem_2_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the second DNS entry only.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Domainnamesystem_2 = driverX.Domainnamesystem_2;
            }
    }

    private void Grid_Interfaces_Subnetmask_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Subnetmask is copied from the first selected interface.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Subnetmask = driverX.Subnetmask;
            }
    }

    private void Grid_Interfaces_Group_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Group is copied. Unlike article groups, it changes no labels.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Group = driverX.Group;
            }
    }

    private void Grid_Interfaces_Tag_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Tag spreads to the other selected interfaces.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Tag = driverX.Tag;
            }
    }

    private void Grid_Interfaces_Ports_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Ports is copied as a whole value.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Ports = driverX.Ports;
            }
    }

    private void Grid_Interfaces_Options_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Options is copied as a whole value.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Options = driverX.Options;
            }
    }

    private void Grid_Interfaces_Login_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Login of the first selected interface is applied to the others.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Login = driverX.Login;
            }
    }

    private void Grid_Interfaces_Mark_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Mark spreads from the first selected interface.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Mark = driverX.Mark;
            }
    }

    private void Grid_Interfaces_Note_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Note is copied. Comment has its own handler.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Note = driverX.Note;
            }
    }

    private void Grid_Interfaces_Comment_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_Interfaces_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Comment is copied. Note has its own handler.
                var driverX = selItems[0] as Interface;
                (selItems[i] as Interface).Comment = driverX.Comment;
            }
    }

    #endregion
    #region - Event Datagrid - Article (H) -

    private void Docking_Grid_HArticle_Add_Click(object sender, RoutedEventArgs e)
    {
        // Adds an empty Article to the H list. Articles have no duplicate or fastpicker handlers
        // here.
        RAM_HArticle.Add(new Article());
    }

    private void Docking_Grid_HArticle_Delete_Click(object sender, RoutedEventArgs e)
    {
        // Takes a snapshot first, because removing rows changes the grid's SelectedItems.
        var item =
            new ObservableCollection<Article>(Docking_Grid_HArticle_Datagrid.SelectedItems
                .Cast<Article>());

        foreach (var r in item) RAM_HArticle.Remove(r);
    }

    private void Docking_Grid_HArticle_Datagrid_KeyDown(object sender, KeyEventArgs e)
    {
        // Space deletes every selected H article, and Handled stops further processing of the key.
        if (e.Key == Key.Space)
        {
            var item =
                new ObservableCollection<Article>(Docking_Grid_HArticle_Datagrid.SelectedItems
                    .Cast<Article>());

            foreach (var r in item) RAM_HArticle.Remove(r);

            e.Handled = true;
        }
    }

    private void Docking_Grid_HArticle_Up_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_HArticle_Datagrid.SelectedItem is Article selected)
        {
            // Only SelectedItem moves up one place. Index 0 is left unchanged.
            var counter = RAM_HArticle.IndexOf(selected);
            if (counter > 0)
            {
                RAM_HArticle.Remove(selected);
                RAM_HArticle.Insert(counter - 1, selected);
                // Restores the moved article to the selection.
                Docking_Grid_HArticle_Datagrid.SelectedItems.Add(selected);
            }
        }
    }

    private void Docking_Grid_HArticle_Dw_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_HArticle_Datagrid.SelectedItem is Article selected)
        {
            var counter = RAM_HArticle.IndexOf(selected);
            // The last article cannot move further down.
            if (counter < RAM_HArticle.Count - 1)
            {
                RAM_HArticle.Remove(selected);
                RAM_HArticle.Insert(counter + 1, selected);
                Docking_Grid_HArticle_Datagrid.SelectedItem = selected;
            }
        }
    }

    private void Grid_HArticle_Name_TextChanged(object sender, TextChangedEventArgs e)
    {
        // TextChanged fires on every change to the text, so the other selected articles follow the
        // first one character by character.
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Name = driverX.Name;
            }
    }

    private void Grid_HArticle_Description_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Description is copied on every text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Description = driverX.Description;
            }
    }

    private void Grid_HArticle_Group_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the group to the other selected articles. The FX captions are then chosen
                // for the group text now in the group control.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Group = driverX.Group;
            }

        // Runs after the copy, so the labels match the group control even when more rows were just
        // updated.
        Set_DropdownItemsHArticleDynamic();
    }

    private void Grid_HArticle_Quantity_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Quantity is copied as it is on each text change. No unit conversion happens
                // here.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Quantity = driverX.Quantity;
            }
    }

    private void Grid_HArticle_Unit_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Unit is copied separately from Quantity.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Unit = driverX.Unit;
            }
    }

    private void Grid_HArticle_Manufacturer_Long_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The long manufacturer name is copied. The file buttons also use it as the folder
                // name in CopyFile.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Manufacturer_Long = driverX.Manufacturer_Long;
            }
    }

    private void Grid_HArticle_Manufacturer_Short_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The short manufacturer name is copied. It plays no part in file paths.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Manufacturer_Short = driverX.Manufacturer_Short;
            }
    }

    private void Grid_HArticle_OrderNumber_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // OrderNumber is copied on each text change, so the selected articles share one
                // order number.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).OrderNumber = driverX.OrderNumber;
            }
    }

    private void Grid_HArticle_EAN_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // EAN is copied on each text change, so the selected articles share one EAN.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).EAN = driverX.EAN;
            }
    }

    private void Grid_HArticle_Supplier_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Supplier spreads from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Supplier = driverX.Supplier;
            }
    }

    private void Grid_HArticle_Mark_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Mark spreads from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Mark = driverX.Mark;
            }
    }

    private void Grid_HArticle_Note_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Note is copied. Comment has its own handler.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Note = driverX.Note;
            }
    }

    private void Grid_HArticle_Comment_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Comment is copied. Note has its own handler.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Comment = driverX.Comment;
            }
    }

    private void Grid_HArticle_OnSite_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The OnSite value of the first selected article is set on the others.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).OnSite = driverX.OnSite;
            }
    }

    private void Grid_HArticle_Group_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Does the same group copy and label refresh as Grid_HArticle_Group_Change, here
                // when the group list closes.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Group = driverX.Group;
            }

        // Refreshes the FX captions from the current group text. If the group has no cache entry,
        // the labels fall back to bare slot names.
        Set_DropdownItemsHArticleDynamic();
    }

    private void Grid_HArticle_FX1_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX1 is the value whose caption the FX1 label shows for the current group. It is
                // copied on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX1 = driverX.FX1;
            }
    }

    private void Grid_HArticle_FX2_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX2 is copied from the first selected article on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX2 = driverX.FX2;
            }
    }

    private void Grid_HArticle_FX3_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX3 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX3 = driverX.FX3;
            }
    }

    private void Grid_HArticle_FX4_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX4 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX4 = driverX.FX4;
            }
    }

    private void Grid_HArticle_FX5_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX5 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX5 = driverX.FX5;
            }
    }

    private void Grid_HArticle_FX6_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX6 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX6 = driverX.FX6;
            }
    }

    private void Grid_HArticle_FX7_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX7 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX7 = driverX.FX7;
            }
    }

    private void Grid_HArticle_FX8_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX8 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX8 = driverX.FX8;
            }
    }

    private void Grid_HArticle_FX9_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX9 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX9 = driverX.FX9;
            }
    }

    private void Grid_HArticle_FX10_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX10 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX10 = driverX.FX10;
            }
    }

    private void Grid_HArticle_FX11_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX11 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX11 = driverX.FX11;
            }
    }

    private void Grid_HArticle_FX12_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX12 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX12 = driverX.FX12;
            }
    }

    private void Grid_HArticle_FX13_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX13 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX13 = driverX.FX13;
            }
    }

    private void Grid_HArticle_FX14_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX14 is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX14 = driverX.FX14;
            }
    }

    private void Grid_HArticle_FX15_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX15 is the last slot and the last FX label.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX15 = driverX.FX15;
            }
    }

    private void Grid_HArticle_File_Path_1_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the path text as typed, including tokens such as $PRJ$. The browse button
                // below sets this field on all selected rows itself.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_1 = driverX.File_Path_1;
            }
    }

    private void Grid_HArticle_File_Path_2_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies slot 2's path text unchanged.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_2 = driverX.File_Path_2;
            }
    }

    private void Grid_HArticle_File_Path_3_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies slot 3's path text unchanged.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_3 = driverX.File_Path_3;
            }
    }

    private void Grid_HArticle_File_Path_4_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies slot 4's path text unchanged.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_4 = driverX.File_Path_4;
            }
    }

    private void Grid_HArticle_File_Function_1_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the file function of slot 1. CopyFile uses the same box's text as the
                // folder for that slot's files.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_1 = driverX.File_Function_1;
            }
    }

    private void Grid_HArticle_File_Function_2_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the file function of slot 2, which names that slot's project subfolder.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_2 = driverX.File_Function_2;
            }
    }

    private void Grid_HArticle_File_Function_3_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the file function of slot 3, which names that slot's project subfolder.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_3 = driverX.File_Function_3;
            }
    }

    private void Grid_HArticle_File_Function_4_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the file function of slot 4, which names that slot's project subfolder.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_4 = driverX.File_Function_4;
            }
    }

    private void Grid_HArticle_Tender_Long_TextChanged(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The long tender text is copied on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Long = driverX.Tender_Long;
            }
    }

    private void Grid_HArticle_Tender_Short_TextChanged(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The short tender text is copied on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Short = driverX.Tender_Short;
            }
    }

    private void Grid_HArticle_Tender_Type_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Tender_Type is copied from the first selected article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Type = driverX.Tender_Type;
            }
    }

    private void Grid_HArticle_Tender_Group_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Tender_Group is copied. It is separate from the article Group and does not
                // affect the FX labels.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Group = driverX.Tender_Group;
            }
    }

    #endregion
    #region - Event Datagrid - Article (Z) -

    private void Docking_Grid_ZArticle_Add_Click(object sender, RoutedEventArgs e)
    {
        // Adds an empty Article to the Z list.
        RAM_ZArticle.Add(new Article());
    }

    private void Docking_Grid_ZArticle_Delete_Click(object sender, RoutedEventArgs e)
    {
        // Takes a snapshot before removing, as the H grid does.
        var item =
            new ObservableCollection<Article>(Docking_Grid_ZArticle_Datagrid.SelectedItems
                .Cast<Article>());

        foreach (var r in item) RAM_ZArticle.Remove(r);
    }

    private void Docking_Grid_ZArticle_Datagrid_KeyDown(object sender, KeyEventArgs e)
    {
        // Space deletes every selected Z article.
        if (e.Key == Key.Space)
        {
            var item =
                new ObservableCollection<Article>(Docking_Grid_ZArticle_Datagrid.SelectedItems
                    .Cast<Article>());

            foreach (var r in item) RAM_ZArticle.Remove(r);

            e.Handled = true;
        }
    }

    private void Docking_Grid_ZArticle_Up_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_ZArticle_Datagrid.SelectedItem is Article selected)
        {
            // Only SelectedItem moves up. Index 0 stays where it is.
            var counter = RAM_ZArticle.IndexOf(selected);
            if (counter > 0)
            {
                RAM_ZArticle.Remove(selected);
                RAM_ZArticle.Insert(counter - 1, selected);
                // Adds the moved article back to the selection.
                Docking_Grid_ZArticle_Datagrid.SelectedItems.Add(selected);
            }
        }
    }

    private void Docking_Grid_ZArticle_Dw_Click(object sender, RoutedEventArgs e)
    {
        if (Docking_Grid_ZArticle_Datagrid.SelectedItem is Article selected)
        {
            var counter = RAM_ZArticle.IndexOf(selected);
            // The last Z article cannot move down.
            if (counter < RAM_ZArticle.Count - 1)
            {
                RAM_ZArticle.Remove(selected);
                RAM_ZArticle.Insert(counter + 1, selected);
                Docking_Grid_ZArticle_Datagrid.SelectedItem = selected;
            }
        }
    }

    private void Grid_ZArticle_Name_TextChanged(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Z name follows the first selected row on every text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Name = driverX.Name;
            }
    }

    private void Grid_ZArticle_Description_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Description is copied on every text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Description = driverX.Description;
            }
    }

    private void Grid_ZArticle_Group_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies the group, then refreshes the Z FX captions from Grid_ZArticle_Group.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Group = driverX.Group;
            }

        // Runs after the copy, so the labels reflect the group text now shown.
        Set_DropdownItemsZArticleDynamic();
    }

    private void Grid_ZArticle_Quantity_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Quantity is copied as it is.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Quantity = driverX.Quantity;
            }
    }

    private void Grid_ZArticle_Unit_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Unit is copied separately from Quantity.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Unit = driverX.Unit;
            }
    }

    private void Grid_ZArticle_Manufacturer_Long_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The long manufacturer name is copied. The Z file buttons use it as the folder
                // name.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Manufacturer_Long = driverX.Manufacturer_Long;
            }
    }

    private void Grid_ZArticle_Manufacturer_Short_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The short manufacturer name is copied.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Manufacturer_Short = driverX.Manufacturer_Short;
            }
    }

    private void Grid_ZArticle_OrderNumber_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // OrderNumber is copied on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).OrderNumber = driverX.OrderNumber;
            }
    }

    private void Grid_ZArticle_EAN_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // EAN is copied on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).EAN = driverX.EAN;
            }
    }

    private void Grid_ZArticle_Supplier_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Supplier spreads from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Supplier = driverX.Supplier;
            }
    }

    private void Grid_ZArticle_Mark_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Mark spreads from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Mark = driverX.Mark;
            }
    }

    private void Grid_ZArticle_Note_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Note is copied. Comment has its own handler.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Note = driverX.Note;
            }
    }

    private void Grid_ZArticle_Comment_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Comment is copied. Note has its own handler.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Comment = driverX.Comment;
            }
    }

    private void Grid_ZArticle_OnSite_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The OnSite value of the first selected Z article is set on the others.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).OnSite = driverX.OnSite;
            }
    }

    private void Grid_ZArticle_Group_DropDownClosed(object sender, EventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Runs the same copy and label refresh as the Z group change handler, triggered
                // when the list closes.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Group = driverX.Group;
            }

        // An unknown group resets the Z labels to bare slot names.
        Set_DropdownItemsZArticleDynamic();
    }

    private void Grid_ZArticle_FX1_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX1 of the Z grid is copied on each text change. Its caption follows the Z
                // group.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX1 = driverX.FX1;
            }
    }

    private void Grid_ZArticle_FX2_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX2 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX2 = driverX.FX2;
            }
    }

    private void Grid_ZArticle_FX3_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX3 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX3 = driverX.FX3;
            }
    }

    private void Grid_ZArticle_FX4_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX4 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX4 = driverX.FX4;
            }
    }

    private void Grid_ZArticle_FX5_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX5 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX5 = driverX.FX5;
            }
    }

    private void Grid_ZArticle_FX6_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX6 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX6 = driverX.FX6;
            }
    }

    private void Grid_ZArticle_FX7_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX7 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX7 = driverX.FX7;
            }
    }

    private void Grid_ZArticle_FX8_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX8 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX8 = driverX.FX8;
            }
    }

    private void Grid_ZArticle_FX9_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX9 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX9 = driverX.FX9;
            }
    }

    private void Grid_ZArticle_FX10_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX10 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX10 = driverX.FX10;
            }
    }

    private void Grid_ZArticle_FX11_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX11 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX11 = driverX.FX11;
            }
    }

    private void Grid_ZArticle_FX12_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX12 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX12 = driverX.FX12;
            }
    }

    private void Grid_ZArticle_FX13_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX13 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX13 = driverX.FX13;
            }
    }

    private void Grid_ZArticle_FX14_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX14 is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX14 = driverX.FX14;
            }
    }

    private void Grid_ZArticle_FX15_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // FX15 is the last Z slot.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).FX15 = driverX.FX15;
            }
    }

    private void Grid_ZArticle_File_Path_1_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies Z path 1 as text, tokens included.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_1 = driverX.File_Path_1;
            }
    }

    private void Grid_ZArticle_File_Path_2_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies Z path 2 as text.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_2 = driverX.File_Path_2;
            }
    }

    private void Grid_ZArticle_File_Path_3_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies Z path 3 as text.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_3 = driverX.File_Path_3;
            }
    }

    private void Grid_ZArticle_File_Path_4_Change(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Copies Z path 4 as text.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Path_4 = driverX.File_Path_4;
            }
    }

    private void Grid_ZArticle_File_Function_1_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Z file function of slot 1 also names that slot's project subfolder in
                // CopyFile.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_1 = driverX.File_Function_1;
            }
    }

    private void Grid_ZArticle_File_Function_2_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Z file function of slot 2 is copied.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_2 = driverX.File_Function_2;
            }
    }

    private void Grid_ZArticle_File_Function_3_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Z file function of slot 3 is copied.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_3 = driverX.File_Function_3;
            }
    }

    private void Grid_ZArticle_File_Function_4_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The Z file function of slot 4 is copied.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).File_Function_4 = driverX.File_Function_4;
            }
    }

    private void Grid_ZArticle_Tender_Long_TextChanged(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The long tender text is copied on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Long = driverX.Tender_Long;
            }
    }

    private void Grid_ZArticle_Tender_Short_TextChanged(object sender, TextChangedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // The short tender text is copied on each text change.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Short = driverX.Tender_Short;
            }
    }

    private void Grid_ZArticle_Tender_Type_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Tender_Type is copied from the first selected Z article.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Type = driverX.Tender_Type;
            }
    }

    private void Grid_ZArticle_Tender_Group_Change(object sender, RoutedEventArgs e)
    {
        var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
        if (selItems != null)
            for (var i = 1; i < selItems.Count; i++)
            {
                // Tender_Group is copied without touching the FX labels.
                var driverX = selItems[0] as Article;
                (selItems[i] as Article).Tender_Group = driverX.Tender_Group;
            }
    }

    #endregion

    #region - Event File - Datagrid Article -

    /// <summary>
    ///     Öffnet die Datei basierend auf dem übergebenen Pfad
    /// </summary>
    /// <param name="_path">Der Pfad der zu öffnenden Datei. Kann '$DB$', '$DBSRV$' oder '$PRJ$' enthalten.</param>
    public void OpenFile(string _path)
    {
        // Token kinds are tested in the order $DB$, $DBSRV$, $PRJ$. "$DBSRV$" does not contain
        // "$DB$", because an S follows "$DB", so the first test never catches server paths. Only
        // the first matching token kind is replaced, at every place it occurs in the path.
        try
        {
            //Wähle Pfad nach Type
            if (_path.Contains("$DB$"))
            {
                // $DB$ maps to the local resource folder's Article\XFilesArticle directory.
                // Example: $DB$\M\F\a.pdf becomes <local>\Article\XFilesArticle\M\F\a.pdf.
                var path = $"{G_Settings.G.Pfad_ResourcenXLocal}\\Article\\XFilesArticle";
                _path = _path.Replace("$DB$", path);
                // UseShellExecute hands the path to the Windows shell, which opens a file with the
                // program registered for its type, or opens a folder.
                Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                return;
            }

            if (_path.Contains("$DBSRV$"))
            {
                // $DBSRV$ maps to the same Article\XFilesArticle subfolder under the server
                // resource path.
                var path = $"{G_Settings.G.Pfad_ResourcenXServer}\\Article\\XFilesArticle";
                _path = _path.Replace("$DBSRV$", path);
                Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                return;
            }

            if (_path.Contains("$PRJ$"))
            {
                // $PRJ$ maps to the project folder's XFilesArticle directory, the same layout
                // CopyFile writes into.
                var path = $"{G_ProjectCache.G.Path}\\XFilesArticle";
                _path = _path.Replace("$PRJ$", path);
                Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                return;
            }

            // A path without any token goes to the shell as it stands, for example an absolute
            // path kept when the user declined the project copy.
            if (!_path.Contains("$PRJ$") && !_path.Contains("$DB$") && !_path.Contains("$DBSRV$"))
            {
                Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                return;
            }


            //Stelle das Fenster nach vorne
            Focus();
            Activate();
        }
        catch (Exception ex)
        {
            // Errors are shown with the full exception text, for example a null path or a file the
            // shell cannot open. The window is then brought back to the front.
            XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(),
                XMessageBoxType.Error);

            //Stelle das Fenster nach vorne
            Focus();
            Activate();
        }
    }

    /// <summary>
    ///     Kopiert eine Datei vom Originalpfad in ein projektbezogenes Verzeichnis
    /// </summary>
    /// <param name="_manufacturer">Name des Herstellers</param>
    /// <param name="_group">Name der Gruppe</param>
    /// <param name="_function">Name der Funktion</param>
    /// <param name="_pathFile">Vollständiger Pfad zur Datei</param>
    /// <param name="_fileName">Name der Datei</param>
    /// <returns>Ausgabe des kopierten Dateipfades</returns>
    public string CopyFile(string _manufacturer, string _group, string _function, string _pathFile, string _fileName)
    {
        try
        {
            // A manufacturer that is exactly one space, or empty, becomes "M", so the folder level
            // is never blank. Two spaces would stay as they are.
            _manufacturer = _manufacturer.Length == 1 && _manufacturer.Contains(" ") ? "M" : _manufacturer;
            _manufacturer = _manufacturer.Length > 0 ? _manufacturer : "M";
            // The function folder follows the same rule with "F". Example: an empty File_Function
            // box puts the file under <manufacturer>\F.
            _function = _function.Length == 1 && _function.Contains(" ") ? "F" : _function;
            _function = _function.Length > 0 ? _function : "F";
            var output = "";
            string path_AlternativeGenetatedPath;
            string path_selectedPath;
            var path_defaultProjectDir = "";
            var path_saveToProjectDir = "";
            // This token path is what the article stores, and OpenFile turns $PRJ$ back into
            // <project>\XFilesArticle. Example: manufacturer "M", function "Manual" and file
            // "a.pdf" give $PRJ$\M\Manual\a.pdf.
            path_AlternativeGenetatedPath = $"$PRJ$\\{_manufacturer}\\{_function}\\{_fileName}";
            path_defaultProjectDir = $"{G_ProjectCache.G.Path}\\XFilesArticle\\{_manufacturer}\\{_function}\\";

            path_saveToProjectDir =
                $"{G_ProjectCache.G.Path}\\XFilesArticle\\{_manufacturer}\\{_function}\\{_fileName}";

            // Answering No keeps the file where it is and returns its original full path. Yes
            // copies it into the project tree under manufacturer and function.
            if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"),
                    if_languageConverter.ConvertInCode("LANG.IC.FileReferenceInDatabaseQ") + "\n" +
                    path_saveToProjectDir, XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
            {
                // CreateDirectory builds the whole XFilesArticle\manufacturer\function chain when
                // any part of it is missing.
                if (!Directory.Exists(path_defaultProjectDir))
                    Directory.CreateDirectory(path_defaultProjectDir);

                // A file with the same name already in place triggers a replace prompt. Both
                // answers end with the token path, so No keeps the existing project file and links
                // to it.
                if (File.Exists(path_saveToProjectDir))
                {
                    if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"),
                            if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" +
                            path_saveToProjectDir, XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                    {
                        // When the chosen file already is the target, compared by full path and
                        // ignoring case, delete-then-copy would destroy it. In that case the copy
                        // is skipped and only the token path is returned.
                        if (!string.Equals(Path.GetFullPath(_pathFile), Path.GetFullPath(path_saveToProjectDir),
                                StringComparison.OrdinalIgnoreCase))
                        {
                            //Lösche die alte Datei
                            File.Delete(path_saveToProjectDir);
                            //Kopiert die Datei
                            File.Copy(_pathFile, path_saveToProjectDir);
                        }
                        output = path_AlternativeGenetatedPath;
                    }
                    else
                    {
                        output = path_AlternativeGenetatedPath;
                    }
                }
                else
                {
                    // The target does not exist yet, so a plain copy without overwrite is enough.
                    File.Copy(_pathFile, path_saveToProjectDir);
                    output = path_AlternativeGenetatedPath;
                }
            }
            else
            {
                output = _pathFile;
            }

            //Stelle das Fenster nach vorne
            Focus();
            Activate();

            // Returns the token path after a copy or reuse, the original path if the user
            // declined, or an empty string after an error.
            return output;
        }
        catch (Exception ex)
        {
            // Any failure shows the full exception text and returns an empty string, which the
            // callers then write into the path box and into every selected row. Examples are a
            // null argument, a missing source file or denied access.
            XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(),
                XMessageBoxType.Error);

            //Stelle das Fenster nach vorne
            Focus();
            Activate();
            return "";
        }
    }

    /// <summary>
    /// Opens whatever H path box 1 holds, whether it is a token path or an absolute one.
    /// </summary>
    private void Grid_HArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
    {
        OpenFile(Grid_HArticle_File_Path_1.Text);
    }

    /// <summary>
    /// Lets the user browse for a file, lets CopyFile choose between a project copy and the
    /// original path, then writes that result into the box and onto every selected article.
    /// </summary>
    private void Grid_HArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // A Windows Forms dialog is used inside the WPF window. ShowDialog blocks until the
            // user closes it.
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_HArticle_File_Path_1.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text,
                    Grid_HArticle_Group.Text, Grid_HArticle_File_Function_1.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // The loop starts at 0, unlike the field-copy handlers, because the value comes
                // from the text box and not from the first row. With no selection, only the text
                // box changes.
                var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_1 = Grid_HArticle_File_Path_1.Text;
            }
        }
        catch (Exception)
        {
        }

        // Runs after both success and swallowed errors. It brings the window back to the front
        // after the file dialog and message boxes.
        Focus();
        Activate();
    }

    private void Grid_HArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
    {
        // Opens the path in H box 2 through the token rules.
        OpenFile(Grid_HArticle_File_Path_2.Text);
    }

    /// <summary>
    /// For slot 2, the project subfolder is named after File_Function_2, so files of different
    /// slots can land in different folders.
    /// </summary>
    private void Grid_HArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_HArticle_File_Path_2.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text,
                    Grid_HArticle_Group.Text, Grid_HArticle_File_Function_2.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // Every selected H article, the first one included, gets the new slot 2 path.
                var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_2 = Grid_HArticle_File_Path_2.Text;
            }
        }
        catch (Exception)
        {
        }

        Focus();
        Activate();
    }

    private void Grid_HArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
    {
        // Opens the path in H box 3.
        OpenFile(Grid_HArticle_File_Path_3.Text);
    }

    private void Grid_HArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_HArticle_File_Path_3.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text,
                    Grid_HArticle_Group.Text, Grid_HArticle_File_Function_3.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // Writes the slot 3 result to all selected H articles.
                var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_3 = Grid_HArticle_File_Path_3.Text;
            }
        }
        catch (Exception)
        {
        }

        Focus();
        Activate();
    }

    private void Grid_HArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
    {
        // Opens the path in H box 4.
        OpenFile(Grid_HArticle_File_Path_4.Text);
    }

    private void Grid_HArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_HArticle_File_Path_4.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text,
                    Grid_HArticle_Group.Text, Grid_HArticle_File_Function_4.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // Writes the slot 4 result to all selected H articles.
                var selItems = Docking_Grid_HArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_4 = Grid_HArticle_File_Path_4.Text;
            }
        }
        catch (Exception)
        {
        }

        Focus();
        Activate();
    }

    private void Grid_ZArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
    {
        // Opens the path in Z box 1 through the same token rules as the H grid.
        OpenFile(Grid_ZArticle_File_Path_1.Text);
    }

    /// <summary>
    /// Works like the H browse button, but uses the Z grid's manufacturer, function and selection.
    /// </summary>
    private void Grid_ZArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_ZArticle_File_Path_1.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text,
                    Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_1.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // Every selected Z article gets the new slot 1 path.
                var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_1 = Grid_ZArticle_File_Path_1.Text;
            }
        }
        catch (Exception)
        {
        }

        Focus();
        Activate();
    }

    private void Grid_ZArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
    {
        // Opens the path in Z box 2.
        OpenFile(Grid_ZArticle_File_Path_2.Text);
    }

    private void Grid_ZArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_ZArticle_File_Path_2.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text,
                    Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_2.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // Writes the slot 2 result to all selected Z articles.
                var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_2 = Grid_ZArticle_File_Path_2.Text;
            }
        }
        catch (Exception)
        {
        }

        Focus();
        Activate();
    }

    private void Grid_ZArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
    {
        // Opens the path in Z box 3.
        OpenFile(Grid_ZArticle_File_Path_3.Text);
    }

    private void Grid_ZArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_ZArticle_File_Path_3.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text,
                    Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_3.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // Writes the slot 3 result to all selected Z articles.
                var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_3 = Grid_ZArticle_File_Path_3.Text;
            }
        }
        catch (Exception)
        {
        }

        Focus();
        Activate();
    }

    private void Grid_ZArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
    {
        // Opens the path in Z box 4.
        OpenFile(Grid_ZArticle_File_Path_4.Text);
    }

    private void Grid_ZArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new();
            openFileDialog.InitialDirectory = @"%USERPROFILE%\Desktop";
            openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Kopiert die Datei in das Projektverzeichnis
                Grid_ZArticle_File_Path_4.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text,
                    Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_4.Text, openFileDialog.FileName,
                    Path.GetFileName(openFileDialog.FileName));

                // Writes the slot 4 result to all selected Z articles. An empty result from a
                // failed copy is written the same way.
                var selItems = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                if (selItems != null)
                    for (var i = 0; i < selItems.Count; i++)
                        (selItems[i] as Article).File_Path_4 = Grid_ZArticle_File_Path_4.Text;
            }
        }
        catch (Exception)
        {
        }

        Focus();
        Activate();
    }

    #endregion
}
