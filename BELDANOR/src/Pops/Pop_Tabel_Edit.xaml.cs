/*
 * Provides a tabbed editor over one ExcelASP. The constructor gathers its components and modules,
 * plus the wires, datapoints, interfaces, HArticles and ZArticles attached to them, into seven
 * observable collections and shows each in a grouped DataGrid. It also binds drop-down suggestion
 * lists from G_DropCache. The change handlers copy a value from the first selected row to every
 * other selected row, so one edit can update a whole multi-row selection. The collections hold the
 * model's own objects, so edits land in asp directly, and closing the window writes all seven
 * collections to the project's XML database through G_Database. File-path fields hold text with
 * $DB$, $DBSRV$ or $PRJ$ tokens, which CopyFile produces and OpenFile resolves back to real
 * folders.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BELDANOR.Helper;
using WinForms = System.Windows.Forms;

namespace BELDANOR.Pops
{
    public partial class Pop_Tabel_Edit : MetroWindow
    {
        #region Variables
        //public variables
        public ExcelASP asp;

        //private variables
        List<ProjectPage> pages = new List<ProjectPage>();

        /// <summary>
        /// Resolves the LANG.IC keys passed to ConvertInCode into the message box titles, prompts
        /// and file dialog title used by Save, OpenFile, CopyFile and the browse handlers; one
        /// instance serves the whole window.
        /// </summary>
        LanguageConverter if_languageConverter = new LanguageConverter();
        #endregion

        #region ObservableCollections
        /// <summary>
        /// Filled once by Load_Components with the very objects from asp.components. The as-casts
        /// in the change handlers only compile for reference types, so editing a row here edits the
        /// model object, and Save later hands this same collection to the database writer.
        /// </summary>
        public ObservableCollection<ExcelComponent> Components { get; set; } = new ObservableCollection<ExcelComponent>();
        /// <summary>
        /// Collects every component's harticles list first and then every module's harticles list,
        /// in that order and without sorting; the HArticle grid shows these rows grouped by
        /// system_name.
        /// </summary>
        public ObservableCollection<ExcelArticle> HArticles { get; set; } = new ObservableCollection<ExcelArticle>();
        /// <summary>
        /// Same ExcelArticle type as HArticles, but filled from the zarticles lists of components
        /// and then modules; the Z handlers and FX labels mirror the H ones field for field.
        /// </summary>
        public ObservableCollection<ExcelArticle> ZArticles { get; set; } = new ObservableCollection<ExcelArticle>();
        /// <summary>
        /// Gathered only from component wires, in component order; modules contribute no wires
        /// here, and Load_Wires does not sort them.
        /// </summary>
        public ObservableCollection<ExcelWire> Wires { get; set; } = new ObservableCollection<ExcelWire>();
        /// <summary>
        /// Datapoints come only from components and are sorted by system_name, then key_component,
        /// before they are added.
        /// </summary>
        public ObservableCollection<ExcelDatapoint> Datapoints { get; set; } = new ObservableCollection<ExcelDatapoint>();
        /// <summary>
        /// Holds component interfaces followed by module interfaces, so a module interface with the
        /// same system_name as a component interface ends up in the same grid group after it.
        /// </summary>
        public ObservableCollection<ExcelInterface> Interfaces { get; set; } = new ObservableCollection<ExcelInterface>();
        /// <summary>
        /// Filled straight from asp.moduls, sorted by key_system and then KeyCounter, and grouped
        /// by key_system_label rather than system_name like the other tables.
        /// </summary>
        public ObservableCollection<ExcelModul> Moduls { get; set; } = new ObservableCollection<ExcelModul>();
        #endregion

        #region Main

        /// <summary>
        /// Takes the model to edit and the caller's page list, fills all seven tables and their
        /// suggestion lists, and shows a wait cursor for the whole setup; nothing is written to
        /// disk until the window closes.
        /// </summary>
        public Pop_Tabel_Edit(ExcelASP _asp, List<ProjectPage> _pages)
        {
            //cursor to hourglass in process for better user experience
            Mouse.OverrideCursor = Cursors.Wait;

            // Must run before the Load_ and Set_ calls below, because they assign ItemsSource on
            // the named DataGrids and combo boxes that InitializeComponent creates; calling them
            // earlier would hit null fields.
            InitializeComponent();

            // asp has to be assigned before the loaders run, because every Load_ method walks
            // asp.components or asp.moduls.
            asp = _asp;
            pages = _pages;

            // The loaders do not depend on one another, so their order only affects timing. Each
            // one appends to its collection without clearing it, so each must run once per window
            // or rows would appear twice.
            Load_Components();
            Load_Wires();
            Load_Datapoints();
            Load_HArticles();
            Load_ZArticles();
            Load_Moduls();
            Load_Interfaces();

            // Binds the fixed suggestion lists from G_DropCache. None of them depends on the
            // selected row, so one pass at start-up is enough.
            Set_DropdownItems();
            // The Function_Name list depends on the current Function_Source text and the cache's
            // format selector. It is set once here and set again whenever the datapoint selection
            // or the chosen source changes.
            Set_DropdownItemsDatapointDynamic();
            
            // There is no try/finally around the setup, so the wait cursor is cleared only when
            // every step above returns normally.
            Mouse.OverrideCursor = null;
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Save runs on every close and e.Cancel is never set, so the window still closes after
        /// Save has shown an error message; edits already made to the row objects stay in asp
        /// either way.
        /// </summary>
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //always save tabel when closen window
            Save();
        }
        #endregion

        #region Change View -> Switching between tables
        /// <summary>
        /// Keeps exactly one of the seven grids visible, matching the selected tab. The branches
        /// are independent ifs, and because a tab control has one selected tab at a time, only one
        /// branch applies per call.
        /// </summary>
        private void MetroTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null checks cover a SelectionChanged that arrives while the window is still
            // being built, when some Grid_ fields may not be assigned yet; Hidden keeps each
            // grid's layout space, unlike Collapsed.
            if (Tab_Components.IsSelected)
            {
                if (Grid_Components != null)
                    Grid_Components.Visibility = Visibility.Visible;
                if (Grid_Datapoints != null)
                    Grid_Datapoints.Visibility = Visibility.Hidden;
                if (Grid_HArticle != null)
                    Grid_HArticle.Visibility = Visibility.Hidden;
                if (Grid_Wires != null)
                    Grid_Wires.Visibility = Visibility.Hidden;
                if (Grid_ZArticle != null)
                    Grid_ZArticle.Visibility = Visibility.Hidden;
                if (Grid_Moduls != null)
                    Grid_Moduls.Visibility = Visibility.Hidden;
                if (Grid_Interfaces != null)
                    Grid_Interfaces.Visibility = Visibility.Hidden;
            }
            // Each branch lists all seven grids so that whichever grid the previous tab showed is
            // hidden, whatever tab was left; adding a tab means one more branch and one more
            // Hidden line in every other branch.
            if (Tab_Datapoints.IsSelected)
            {
                if (Grid_Components != null)
                    Grid_Components.Visibility = Visibility.Hidden;
                if (Grid_Datapoints != null)
                    Grid_Datapoints.Visibility = Visibility.Visible;
                if (Grid_HArticle != null)
                    Grid_HArticle.Visibility = Visibility.Hidden;
                if (Grid_Wires != null)
                    Grid_Wires.Visibility = Visibility.Hidden;
                if (Grid_ZArticle != null)
                    Grid_ZArticle.Visibility = Visibility.Hidden;
                if (Grid_Moduls != null)
                    Grid_Moduls.Visibility = Visibility.Hidden;
                if (Grid_Interfaces != null)
                    Grid_Interfaces.Visibility = Visibility.Hidden;
            }
            // For the Wires tab only Grid_Wires becomes visible; grids that were already hidden
            // are simply set to Hidden again, which is harmless.
            if (Tab_Wires.IsSelected)
            {
                if (Grid_Components != null)
                    Grid_Components.Visibility = Visibility.Hidden;
                if (Grid_Datapoints != null)
                    Grid_Datapoints.Visibility = Visibility.Hidden;
                if (Grid_HArticle != null)
                    Grid_HArticle.Visibility = Visibility.Hidden;
                if (Grid_Wires != null)
                    Grid_Wires.Visibility = Visibility.Visible;
                if (Grid_ZArticle != null)
                    Grid_ZArticle.Visibility = Visibility.Hidden;
                if (Grid_Moduls != null)
                    Grid_Moduls.Visibility = Visibility.Hidden;
                if (Grid_Interfaces != null)
                    Grid_Interfaces.Visibility = Visibility.Hidden;
            }
            if (Tab_HArticles.IsSelected)
            {
                if (Grid_Components != null)
                    Grid_Components.Visibility = Visibility.Hidden;
                if (Grid_Datapoints != null)
                    Grid_Datapoints.Visibility = Visibility.Hidden;
                if (Grid_HArticle != null)
                    Grid_HArticle.Visibility = Visibility.Visible;
                if (Grid_Wires != null)
                    Grid_Wires.Visibility = Visibility.Hidden;
                if (Grid_ZArticle != null)
                    Grid_ZArticle.Visibility = Visibility.Hidden;
                if (Grid_Moduls != null)
                    Grid_Moduls.Visibility = Visibility.Hidden;
                if (Grid_Interfaces != null)
                    Grid_Interfaces.Visibility = Visibility.Hidden;
            }
            if (Tab_ZArticles.IsSelected)
            {
                if (Grid_Components != null)
                    Grid_Components.Visibility = Visibility.Hidden;
                if (Grid_Datapoints != null)
                    Grid_Datapoints.Visibility = Visibility.Hidden;
                if (Grid_HArticle != null)
                    Grid_HArticle.Visibility = Visibility.Hidden;
                if (Grid_Wires != null)
                    Grid_Wires.Visibility = Visibility.Hidden;
                if (Grid_ZArticle != null)
                    Grid_ZArticle.Visibility = Visibility.Visible;
                if (Grid_Moduls != null)
                    Grid_Moduls.Visibility = Visibility.Hidden;
                if (Grid_Interfaces != null)
                    Grid_Interfaces.Visibility = Visibility.Hidden;
            }
            if (Tab_Moduls.IsSelected)
            {
                if (Grid_Components != null)
                    Grid_Components.Visibility = Visibility.Hidden;
                if (Grid_Datapoints != null)
                    Grid_Datapoints.Visibility = Visibility.Hidden;
                if (Grid_HArticle != null)
                    Grid_HArticle.Visibility = Visibility.Hidden;
                if (Grid_Wires != null)
                    Grid_Wires.Visibility = Visibility.Hidden;
                if (Grid_ZArticle != null)
                    Grid_ZArticle.Visibility = Visibility.Hidden;
                if (Grid_Moduls != null)
                    Grid_Moduls.Visibility = Visibility.Visible;
                if (Grid_Interfaces != null)
                    Grid_Interfaces.Visibility = Visibility.Hidden;
            }

            // The Interfaces branch follows the same rule; if none of the seven tabs reports
            // IsSelected, no branch runs and every grid keeps its previous visibility.
            if (Tab_Interfaces.IsSelected)
            {
                if (Grid_Components != null)
                    Grid_Components.Visibility = Visibility.Hidden;
                if (Grid_Datapoints != null)
                    Grid_Datapoints.Visibility = Visibility.Hidden;
                if (Grid_HArticle != null)
                    Grid_HArticle.Visibility = Visibility.Hidden;
                if (Grid_Wires != null)
                    Grid_Wires.Visibility = Visibility.Hidden;
                if (Grid_ZArticle != null)
                    Grid_ZArticle.Visibility = Visibility.Hidden;
                if (Grid_Moduls != null)
                    Grid_Moduls.Visibility = Visibility.Hidden;
                if (Grid_Interfaces != null)
                    Grid_Interfaces.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region Text Modifing
        /// <summary>
        /// Accepts only digits and commas in typed text. For input "12,5" every character passes,
        /// while "12.5" is blocked at the '.' because setting Handled to true stops that character
        /// reaching the control.
        /// </summary>
        private void Cb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any run of characters outside 0-9 and the comma, so a
            // composition such as "a" or "-" sets Handled and is discarded.
            e.Handled = new Regex("[^0-9,]+").IsMatch(e.Text);
        }
        /// <summary>
        /// Limits typed text to ASCII letters, digits and underscore, so "Key_01" can be typed but
        /// a space, '-' or 'ä' is swallowed, since none of them falls in a-z, A-Z, 0-9 or '_'.
        /// </summary>
        private void Cb_PreviewTextInput_Chars(object sender, TextCompositionEventArgs e)
        {
            e.Handled = Regex.IsMatch(e.Text, "[^a-zA-Z0-9_]+");
        }
        #endregion

        #region DropDownItems
        /// <summary>
        /// Binds the fixed suggestion lists from G_DropCache.G to the edit combo boxes once at
        /// start-up. Unlike the Function_Name list and the FX labels, which are refreshed
        /// separately, none of these depends on the row being edited.
        /// </summary>
        private void Set_DropdownItems()
        {
            Grid_Component_Key.ItemsSource = G_DropCache.G.Component_Key;
            Grid_Component_Function.ItemsSource = G_DropCache.G.Component_Function;
            Grid_Component_TechnicalSpecification.ItemsSource = G_DropCache.G.Component_TechnicalSpecification;
            Grid_Component_Engraved.ItemsSource = G_DropCache.G.Component_Engraved;
            Grid_Component_Installation.ItemsSource = G_DropCache.G.Component_Installation;
            Grid_Component_Level.ItemsSource = G_DropCache.G.Component_Level;
            Grid_Component_Room.ItemsSource = G_DropCache.G.Component_Room;
            Grid_Component_Segment.ItemsSource = G_DropCache.G.Component_Segment;
            Grid_Component_Mark.ItemsSource = G_DropCache.G.Component_Mark;
            Grid_Component_FunctionPlace.ItemsSource = G_DropCache.G.Component_FunctionPlace;
            Grid_Component_Symbol.ItemsSource = G_DropCache.G.Component_Symbol;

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
            // Both DNS combo boxes share the single Interface_Domainnamesystem list, so the first
            // and second server suggestions are always the same set.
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
            Grid_HArticle_Mark.ItemsSource = G_DropCache.G.Article_Mark;
            Grid_HArticle_Tender_Type.ItemsSource = G_DropCache.G.Article_Tender_Type;
            Grid_HArticle_Tender_Group.ItemsSource = G_DropCache.G.Article_Tender_Group;
            // All four File_Function combo boxes share Article_File_Function; the text chosen
            // there also becomes a folder level when CopyFile places a picked file under the
            // project.
            Grid_HArticle_File_Function_1.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_2.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_3.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_4.ItemsSource = G_DropCache.G.Article_File_Function;

            // The ZArticle combo boxes reuse the same Article_ lists as the HArticle ones, so both
            // article tables offer identical suggestions.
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
        /// Chooses the Function_Name suggestions from two inputs. The cache's integer selector
        /// picks one of three list families, and the Function_Source combo text picks Local, Server
        /// or Project within it. For example, selector 1 with text "Server" binds
        /// Datapoint_Function_Name_2005BW_Server.
        /// </summary>
        private void Set_DropdownItemsDatapointDynamic()
        {
            // Selectors 0, 1 and 2 are handled by separate if blocks; a value outside 0 to 2
            // matches none of them and leaves the previous ItemsSource in place.
            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 0)
            {
                // The switch compares exact, case-sensitive text, so "local" or an empty source
                // falls into default and clears the list to null rather than keeping an older one.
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
        /// Relabels the fifteen HArticle FX fields from the Article_Fx entry whose Group equals the
        /// Group combo text. When no entry matches, it falls back to bare FX1 to FX15 labels.
        /// </summary>
        private void Set_DropdownItemsHArticleDynamic()
        {
            try
            {
                // The new DropFxCache only carries the group text into the query. The lambda reads
                // the captured variable select, which still points at this holder while First()
                // runs, because the reassignment happens only after First() returns.
                DropFxCache select = new DropFxCache();
                select.Group = Grid_HArticle_Group.Text;
                // When several entries share a group, First() takes the earliest; when none
                // matches, it throws. That exception, like one from Where on a null Article_Fx, is
                // what sends control to the catch block.
                select = G_DropCache.G.Article_Fx.Where(x => x.Group == select.Group).First();
                // Each label shows the group's caption for the slot, two spaces and the slot tag;
                // an entry whose FX1 is "Width" gives the label "Width  (FX1)".
                Grid_HArticle_Label_FX1.Content = select.FX1 + "  (FX1)";
                Grid_HArticle_Label_FX2.Content = select.FX2 + "  (FX2)";
                Grid_HArticle_Label_FX3.Content = select.FX3 + "  (FX3)";
                Grid_HArticle_Label_FX4.Content = select.FX4 + "  (FX4)";
                Grid_HArticle_Label_FX5.Content = select.FX5 + "  (FX5)";
                Grid_HArticle_Label_FX6.Content = select.FX6 + "  (FX6)";
                Grid_HArticle_Label_FX7.Content = select.FX7 + "  (FX7)";
                Grid_HArticle_Label_FX8.Content = select.FX8 + "  (FX8)";
                Grid_HArticle_Label_FX9.Content = select.FX9 + "  (FX9)";
                Grid_HArticle_Label_FX10.Content = select.FX10 + "  (FX10)";
                Grid_HArticle_Label_FX11.Content = select.FX11 + "  (FX11)";
                Grid_HArticle_Label_FX12.Content = select.FX12 + "  (FX12)";
                Grid_HArticle_Label_FX13.Content = select.FX13 + "  (FX13)";
                Grid_HArticle_Label_FX14.Content = select.FX14 + "  (FX14)";
                Grid_HArticle_Label_FX15.Content = select.FX15 + "  (FX15)";
            }
            catch
            {
                // On any failure the labels return to the generic slot names, so a group with no
                // Article_Fx entry shows plain FX1 to FX15.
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
        /// Same lookup as the HArticle version, applied to the ZArticle group combo and its labels;
        /// both versions read the shared Article_Fx list.
        /// </summary>
        private void Set_DropdownItemsZArticleDynamic()
        {
            try
            {
                DropFxCache select = new DropFxCache();
                select.Group = Grid_ZArticle_Group.Text;
                // As in the H version, the captured holder's Group is compared while First()
                // enumerates, and a missing group throws into the catch below.
                select = G_DropCache.G.Article_Fx.Where(x => x.Group == select.Group).First();
                Grid_ZArticle_Label_FX1.Content = select.FX1 + "  (FX1)";
                Grid_ZArticle_Label_FX2.Content = select.FX2 + "  (FX2)";
                Grid_ZArticle_Label_FX3.Content = select.FX3 + "  (FX3)";
                Grid_ZArticle_Label_FX4.Content = select.FX4 + "  (FX4)";
                Grid_ZArticle_Label_FX5.Content = select.FX5 + "  (FX5)";
                Grid_ZArticle_Label_FX6.Content = select.FX6 + "  (FX6)";
                Grid_ZArticle_Label_FX7.Content = select.FX7 + "  (FX7)";
                Grid_ZArticle_Label_FX8.Content = select.FX8 + "  (FX8)";
                Grid_ZArticle_Label_FX9.Content = select.FX9 + "  (FX9)";
                Grid_ZArticle_Label_FX10.Content = select.FX10 + "  (FX10)";
                Grid_ZArticle_Label_FX11.Content = select.FX11 + "  (FX11)";
                Grid_ZArticle_Label_FX12.Content = select.FX12 + "  (FX12)";
                Grid_ZArticle_Label_FX13.Content = select.FX13 + "  (FX13)";
                Grid_ZArticle_Label_FX14.Content = select.FX14 + "  (FX14)";
                Grid_ZArticle_Label_FX15.Content = select.FX15 + "  (FX15)";
            }
            catch
            {
                // Fallback captions for the Z table when the group has no FX entry or the lookup
                // fails.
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

        #region IO
        /// <summary>
        /// Writes all seven table collections to the project database file under a wait cursor.
        /// Errors are shown in a message box rather than thrown, so callers such as the Closing
        /// handler never see them.
        /// </summary>
        private void Save()
        {
            //cursor to hourglass in process for better user experience
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // The target is the project path from G_ProjectCache.G.Path plus
                // \XFilesProject\BA-Database.xml. Because the collections hold the model's own
                // objects, this writes whatever edits the change handlers have made.
                G_Database.G.DeleteAndSaveTabel(G_ProjectCache.G.Path+"\\XFilesProject\\BA-Database.xml", Components, Datapoints, Wires, Interfaces, HArticles, ZArticles, Moduls);
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the stack trace, and the cursor reset below still runs
                // because the exception is caught here.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }
        #endregion

        #region Load
        /// <summary>
        /// Copies asp.components into a sorted list, appends it to Components and binds a grouped
        /// view of Components to the component grid; asp.components itself keeps its original
        /// order.
        /// </summary>
        public void Load_Components()
        {
            #region Load Tabel Components
            // Sorting a separate list leaves the order of asp.components untouched while
            // Components receives the sorted sequence.
            List<ExcelComponent> temp1 = new List<ExcelComponent>();

            foreach (ExcelComponent item in asp.components)
            {
                temp1.Add(item);
            }

            // OrderBy is stable, so rows with equal system_name and key_component keep their
            // relative order. For example, (B,2),(A,9),(A,1) becomes (A,1),(A,9),(B,2).
            temp1 = temp1.OrderBy(s => s.system_name).ThenBy(s => s.key_component).ToList();

            foreach (ExcelComponent item in temp1)
            {
                Components.Add(item);
            }

            // The view groups rows by system_name. ListCollectionView creates groups in the order
            // their first item appears, so the sort above also puts the groups in system_name
            // order.
            ListCollectionView view1 = new ListCollectionView(Components);
            view1.GroupDescriptions.Add(new PropertyGroupDescription("system_name"));

            // The grid is bound to the view, not to Components directly, which is what makes the
            // grouping visible; SelectedItems in the handlers still yields the component objects
            // themselves.
            Docking_Grid_Components_Datagrid.ItemsSource = view1;
            #endregion
        }
        /// <summary>
        /// Loads modules in key_system then KeyCounter order and groups them by key_system_label.
        /// Because the grouping property differs from the sort key, group order follows the first
        /// row of each label in that sorted sequence.
        /// </summary>
        public void Load_Moduls()
        {
            #region Load Tabel Moduls
            List<ExcelModul> temp1 = new List<ExcelModul>();

            foreach (ExcelModul item in asp.moduls)
            {
                temp1.Add(item);
            }

            // Example: modules with (key_system, KeyCounter) of (S2,1),(S1,3),(S1,2) are added as
            // (S1,2),(S1,3),(S2,1).
            temp1 = temp1.OrderBy(s => s.key_system).ThenBy(s => s.KeyCounter).ToList();

            foreach (ExcelModul item in temp1)
            {
                Moduls.Add(item);
            }

            ListCollectionView view1 = new ListCollectionView(Moduls);
            view1.GroupDescriptions.Add(new PropertyGroupDescription("key_system_label"));

            Docking_Grid_Moduls_Datagrid.ItemsSource = view1;
            #endregion
        }

        /// <summary>
        /// Flattens every component's wires into Wires without sorting, so rows follow component
        /// order and then each component's own wire order.
        /// </summary>
        public void Load_Wires()
        {
            #region Load Tabel Wires
            List<ExcelWire> temp1 = new List<ExcelWire>();

            foreach (ExcelComponent comp in asp.components)
            {
                foreach (ExcelWire wire in comp.wires)
                {
                    temp1.Add(wire);
                }
            }

            foreach (ExcelWire item in temp1)
            {
                Wires.Add(item);
            }

            // Grouping by system_name collects the wires of one system into one group even when
            // they come from components that are not adjacent in asp.components; groups appear in
            // the order their first wire was added.
            ListCollectionView view1 = new ListCollectionView(Wires);
            view1.GroupDescriptions.Add(new PropertyGroupDescription("system_name"));
            
            Docking_Grid_Wire_Datagrid.ItemsSource = view1;
            #endregion
        }

        /// <summary>
        /// Flattens every component's datapoints and sorts them by system_name and key_component,
        /// so rows of one system stay together before grouping.
        /// </summary>
        public void Load_Datapoints()
        {
            #region Load Tabel Datapoints
            List<ExcelDatapoint> temp1 = new List<ExcelDatapoint>();

            foreach (ExcelComponent comp in asp.components)
            {
                foreach (ExcelDatapoint datapoint in comp.datapoints)
                {
                    temp1.Add(datapoint);
                }
            }

            // The sort keys are the datapoint's own system_name and key_component properties, so
            // datapoints are ordered by their own keys rather than by their parent's position.
            temp1 = temp1.OrderBy(s => s.system_name).ThenBy(s => s.key_component).ToList();

            foreach (ExcelDatapoint item in temp1)
            {
                Datapoints.Add(item);
            }

            // Grouped by system_name; because the list is already sorted, the groups come out in
            // sorted system_name order.
            ListCollectionView view1 = new ListCollectionView(Datapoints);
            view1.GroupDescriptions.Add(new PropertyGroupDescription("system_name"));

            Docking_Grid_Datapoint_Datagrid.ItemsSource = view1;
            #endregion
        }

        /// <summary>
        /// Gathers interfaces from components first and modules second into one unsorted table,
        /// which the grid then groups by system_name.
        /// </summary>
        public void Load_Interfaces()
        {
            #region Load Tabel Interfaces
            List<ExcelInterface> temp1 = new List<ExcelInterface>();

            foreach (ExcelComponent comp in asp.components)
            {
                foreach (ExcelInterface interface1 in comp.interfaces)
                {
                    temp1.Add(interface1);
                }
            }

            // Module interfaces are appended after all component interfaces, so inside any group
            // the component rows come before the module rows.
            foreach (ExcelModul modul in asp.moduls)
            {
                foreach (ExcelInterface interface1 in modul.interfaces)
                {
                    temp1.Add(interface1);
                }
            }

            foreach (ExcelInterface item in temp1)
            {
                Interfaces.Add(item);
            }

            ListCollectionView view1 = new ListCollectionView(Interfaces);
            view1.GroupDescriptions.Add(new PropertyGroupDescription("system_name"));

            Docking_Grid_Interfaces_Datagrid.ItemsSource = view1;
            #endregion
        }

        /// <summary>
        /// Builds the HArticle table from components' harticles and then modules' harticles,
        /// unsorted, and binds a view grouped by system_name.
        /// </summary>
        public void Load_HArticles()
        {
            #region Load Tabel Hardware Articles
            List<ExcelArticle> temp1 = new List<ExcelArticle>();

            foreach (ExcelComponent comp in asp.components)
            {
                foreach (ExcelArticle harticle in comp.harticles)
                {
                    temp1.Add(harticle);
                }
            }
            // Module articles follow all component articles; the row order inside each system
            // group reflects that sequence.
            foreach (ExcelModul modul in asp.moduls)
            {
                foreach (ExcelArticle harticle in modul.harticles)
                {
                    temp1.Add(harticle);
                }
            }
            foreach (ExcelArticle item in temp1)
            {
                HArticles.Add(item);
            }

            ListCollectionView view1 = new ListCollectionView(HArticles);
            view1.GroupDescriptions.Add(new PropertyGroupDescription("system_name"));

            Docking_Grid_HArticle_Datagrid.ItemsSource = view1;
            #endregion
        }

        /// <summary>
        /// Mirrors Load_HArticles for the zarticles lists, feeding ZArticles and the ZArticle grid.
        /// </summary>
        public void Load_ZArticles()
        {
            #region Load Tabel Balanced Articles
            List<ExcelArticle> temp1 = new List<ExcelArticle>();

            foreach (ExcelComponent comp in asp.components)
            {
                foreach (ExcelArticle zarticle in comp.zarticles)
                {
                    temp1.Add(zarticle);
                }
            }
            // Module zarticles come after component zarticles, the same order rule as the HArticle
            // table.
            foreach (ExcelModul modul in asp.moduls)
            {
                foreach (ExcelArticle zarticle in modul.zarticles)
                {
                    temp1.Add(zarticle);
                }
            }
            foreach (ExcelArticle item in temp1)
            {
                ZArticles.Add(item);
            }

            ListCollectionView view1 = new ListCollectionView(ZArticles);
            view1.GroupDescriptions.Add(new PropertyGroupDescription("system_name"));

            Docking_Grid_ZArticle_Datagrid.ItemsSource = view1;
            #endregion
        }

        /// <summary>
        /// Returns a new list ordered by Key and then by Counter, with digit runs turned into
        /// integers. The caller's list object is not reordered; only the parameter variable is
        /// reassigned to the sorted copy made by ToList.
        /// </summary>
        public List<ExcelWire> Sort_Wires(List<ExcelWire> List)
        {
            // Turns each token into an int when it parses and leaves it as a string otherwise, so
            // digit runs reach EnumerableComparer as integers instead of text.
            Func<string, object> convert = (str) =>
            {
                // Letters, the empty tokens Split produces at the edges, and digit runs too long
                // for int all make int.Parse throw, and each of those tokens simply stays a
                // string.
                try { return int.Parse(str); } catch { return str; }
            };
            // Spaces are removed first, then Regex.Split with a capturing group keeps the digit
            // runs as separate tokens: "K 12A" becomes "K12A", then "K","12","A", then "K",12,"A".
            // Counter is tokenised the same way as the tie-breaker. Both Key and Counter must be
            // non-null, because Replace is called on each.
            List = List.OrderBy(str => (IEnumerable<object>)Regex.Split(str.Key.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>()).
                    ThenBy(str => (IEnumerable<object>)Regex.Split(str.Counter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>()).ToList();
            return List;
        }
        #endregion

        #region Changed Components Rows Datagrid

        private void Docking_Grid_Components_Datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Copies the Key of the first selected component to every other selected component, so
        /// editing one row while several are selected gives all of them the same Key.
        /// </summary>
        private void Grid_Component_Key_Change(object sender, RoutedEventArgs e)
        {
            // SelectedItems is read when the edit event fires. With rows A, B and C selected and A
            // first in the list, B and C receive A's value.
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            // Only the null case is filtered here; an empty selection passes, and the loop below
            // simply does not run.
            if (Selected != null)
            {
                // Starting at 1 skips the source row itself, so with a single selected row the
                // loop runs zero times.
                for (var i = 1; i < Selected.Count; i++)
                {
                    // The value is always taken from item 0 of the selection, so the edit controls
                    // are expected to show that row.
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Key = temp.Key;
                }
            }
        }
        /// <summary>
        /// Spreads the first selected component's Counter to the other selected components,
        /// following the same item-0-to-the-rest pattern as the Key handler.
        /// </summary>
        private void Grid_Component_Counter_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Counter = temp.Counter;
                }
            }
        }
        /// <summary>
        /// Function travels from selection item 0 to items 1 through n-1; with two rows selected,
        /// exactly one assignment happens.
        /// </summary>
        private void Grid_Component_Function_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Function = temp.Function;
                }
            }
        }
        /// <summary>
        /// TechnicalSpecification is copied from the first selected component to every other one
        /// each time this edit event fires.
        /// </summary>
        private void Grid_Component_TechnicalS_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).TechnicalSpecification = temp.TechnicalSpecification;
                }
            }
        }
        /// <summary>
        /// Engraved text is copied forward the same way; repeated events are harmless, because each
        /// copy writes the same source value again.
        /// </summary>
        private void Grid_Component_Engraved_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Engraved = temp.Engraved;
                }
            }
        }
        /// <summary>
        /// Installation of selection item 0 overwrites Installation on the remaining selected
        /// components.
        /// </summary>
        private void Grid_Component_Installation_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Installation = temp.Installation;
                }
            }
        }

        /// <summary>
        /// FunctionPlace is propagated from the first selected component to the others.
        /// </summary>
        private void Grid_Component_FunctionPlace_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).FunctionPlace = temp.FunctionPlace;
                }
            }
        }
        /// <summary>
        /// Symbol spreads from the first selected component to the rest; rows outside the selection
        /// keep their own Symbol.
        /// </summary>
        private void Grid_Component_Symbol_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Symbol = temp.Symbol;
                }
            }
        }

        /// <summary>
        /// Level follows the first selected row across the whole selection.
        /// </summary>
        private void Grid_Component_Level_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Level = temp.Level;
                }
            }
        }

        /// <summary>
        /// Room is copied to every selected component after the first; for a selection of four
        /// rows, three assignments run.
        /// </summary>
        private void Grid_Component_Room_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Room = temp.Room;
                }
            }
        }

        /// <summary>
        /// Segment of item 0 is written into each further selected component.
        /// </summary>
        private void Grid_Component_Segment_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Segment = temp.Segment;
                }
            }
        }

        /// <summary>
        /// Mark is shared across the selection by copying it from item 0.
        /// </summary>
        private void Grid_Component_Mark_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Mark = temp.Mark;
                }
            }
        }

        /// <summary>
        /// Copies Local_System_Name from the first selected component; the handler is named Lokal,
        /// but the property written is Local_System_Name.
        /// </summary>
        private void Grid_Component_Lokal_System_Name_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Local_System_Name = temp.Local_System_Name;
                }
            }
        }

        /// <summary>
        /// Local_System_Description is copied from the first selected component to the others.
        /// </summary>
        private void Grid_Component_Lokal_System_Description_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Local_System_Description = temp.Local_System_Description;
                }
            }
        }

        /// <summary>
        /// Local_System_Key follows the first selected component across the selection.
        /// </summary>
        private void Grid_Component_Lokal_System_Key_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).Local_System_Key = temp.Local_System_Key;
                }
            }
        }
        /// <summary>
        /// BusAddress is copied from selection item 0 to the other rows, so several components can
        /// be given one bus address in a single edit.
        /// </summary>
        private void Grid_Component_BusAdress_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).BusAddress = temp.BusAddress;
                }
            }
        }

        /// <summary>
        /// BusDevice of the first selected component overwrites BusDevice on the others.
        /// </summary>
        private void Grid_Component_BusDevice_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Components_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelComponent temp = Selected[0] as ExcelComponent;
                    ((Selected[i] as ExcelComponent)).BusDevice = temp.BusDevice;
                }
            }
        }
        #endregion

        #region Changed Moduls Rows Datagrid

        private void Docking_Grid_Moduls_Datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Copies CPU from the first selected module to every other selected module in the module
        /// grid.
        /// </summary>
        private void Grid_Modul_CPU_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Moduls_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelModul temp = Selected[0] as ExcelModul;
                    ((Selected[i] as ExcelModul)).CPU = temp.CPU;
                }
            }
        }

        /// <summary>
        /// Type of selection item 0 is written to the other selected modules.
        /// </summary>
        private void Grid_Modul_Type_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Moduls_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelModul temp = Selected[0] as ExcelModul;
                    ((Selected[i] as ExcelModul)).Type = temp.Type;
                }
            }
        }

        /// <summary>
        /// Power spreads from the first selected module to the rest of the module selection.
        /// </summary>
        private void Grid_Modul_Power_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Moduls_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelModul temp = Selected[0] as ExcelModul;
                    ((Selected[i] as ExcelModul)).Power = temp.Power;
                }
            }
        }

        /// <summary>
        /// Re-runs the Function_Name suggestion lookup when the datapoint selection changes, since
        /// Grid_Datapoints_Function_Source.Text may now reflect a different row.
        /// </summary>
        private void Docking_Grid_Datapoint_Datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Set_DropdownItemsDatapointDynamic();
        }

        /// <summary>
        /// Copies Key from the first selected datapoint to the others in the datapoint grid.
        /// </summary>
        private void Grid_Datapoints_Key_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Key = temp.Key;
                }
            }
        }
        /// <summary>
        /// Counter of datapoint item 0 overwrites Counter on each further selected datapoint.
        /// </summary>
        private void Grid_Datapoints_Counter_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Counter = temp.Counter;
                }
            }
        }
        /// <summary>
        /// Signal is spread from the first selected datapoint to the rest.
        /// </summary>
        private void Grid_Datapoints_Signal_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Signal = temp.Signal;
                }
            }
        }
        /// <summary>
        /// Function follows selection item 0 across all selected datapoints.
        /// </summary>
        private void Grid_Datapoints_Function_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Function = temp.Function;
                }
            }
        }
        /// <summary>
        /// FunctionShort of the first selected datapoint is copied to the others.
        /// </summary>
        private void Grid_Datapoints_FunctionShort_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).FunctionShort = temp.FunctionShort;
                }
            }
        }
        /// <summary>
        /// FunctionLong is copied the same way; with a single datapoint selected, nothing is
        /// written.
        /// </summary>
        private void Grid_Datapoints_FunctionLong_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).FunctionLong = temp.FunctionLong;
                }
            }
        }
        /// <summary>
        /// Copies Function_Name from item 0 to the rest of the selection when the edit event fires.
        /// </summary>
        private void Grid_Datapoints_Function_Name_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Function_Name = temp.Function_Name;
                }
            }
        }
        /// <summary>
        /// Performs the same Function_Name copy when the drop-down closes. Because the copy only
        /// writes item 0's value again, running both this and the change handler for one pick gives
        /// the same result.
        /// </summary>
        private void Grid_Datapoints_Function_Name_DropDownClosed(object sender, EventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Function_Name = temp.Function_Name;
                }
            }
        }
        /// <summary>
        /// Copies Function_Source across the selection and then reloads the Function_Name
        /// suggestions, so the name list matches the source just chosen in the combo box.
        /// </summary>
        private void Grid_Datapoints_Function_Source_DropDownClosed(object sender, EventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Function_Source = temp.Function_Source;
                }
            }
            // The reload reads the combo box text, not the rows, so it applies the newly picked
            // source even when only one row is selected.
            Set_DropdownItemsDatapointDynamic();
        }
        /// <summary>
        /// Function_Note of the first selected datapoint is written into the others.
        /// </summary>
        private void Grid_Datapoints_Function_Note_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Function_Note = temp.Function_Note;
                }
            }
        }
        /// <summary>
        /// Note is spread from selection item 0 to each further datapoint.
        /// </summary>
        private void Grid_Datapoints_Note_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Note = temp.Note;
                }
            }
        }
        /// <summary>
        /// Comment is copied from the first selected datapoint to the rest.
        /// </summary>
        private void Grid_Datapoints_Comment_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Comment = temp.Comment;
                }
            }
        }
        /// <summary>
        /// Mark follows the first selected datapoint across the selection.
        /// </summary>
        private void Grid_Datapoints_Mark_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Mark = temp.Mark;
                }
            }
        }
        /// <summary>
        /// Option of item 0 is copied to the remaining selected datapoints.
        /// </summary>
        private void Grid_Datapoints_Option_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Option = temp.Option;
                }
            }
        }
        /// <summary>
        /// Hidden is copied from the first selected datapoint to the others, so one change sets
        /// Hidden on the whole selection.
        /// </summary>
        private void Grid_Datapoints_Hidden_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Hidden = temp.Hidden;
                }
            }
        }

        /// <summary>
        /// LVB is copied across the selection whenever its drop-down closes. Closing it without
        /// picking anything still copies item 0's LVB to the other selected rows.
        /// </summary>
        private void Grid_Datapoints_LVB_DropDownClosed(object sender, EventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).LVB = temp.LVB;
                }
            }
        }
        /// <summary>
        /// Communication is spread from item 0 whenever its drop-down closes, whether or not a new
        /// entry was picked.
        /// </summary>
        private void Grid_Datapoints_Communication_DropDownClosed(object sender, EventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Communication = temp.Communication;
                }
            }
        }
        /// <summary>
        /// Type of the first selected datapoint overwrites Type on the others when the drop-down
        /// closes.
        /// </summary>
        private void Grid_Datapoints_Type_DropDownClosed(object sender, EventArgs e)
        {
            var Selected = Docking_Grid_Datapoint_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelDatapoint temp = Selected[0] as ExcelDatapoint;
                    ((Selected[i] as ExcelDatapoint)).Type = temp.Type;
                }
            }
        }
        #endregion

        #region Changed Wires Rows Datagrid

        /// <summary>
        /// Copies Key from the first selected wire to the other selected wires.
        /// </summary>
        private void Grid_Wires_Key_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Key = temp.Key;
                }
            }
        }
        /// <summary>
        /// Counter of wire item 0 is copied to the rest of the wire selection.
        /// </summary>
        private void Grid_Wires_Counter_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Counter = temp.Counter;
                }
            }
        }

        /// <summary>
        /// Function is copied from the first selected wire to each other selected wire.
        /// </summary>
        private void Grid_Wires_Function_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Function = temp.Function;
                }
            }
        }
        /// <summary>
        /// Type follows selection item 0 across the selected wires.
        /// </summary>
        private void Grid_Wires_Type_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Type = temp.Type;
                }
            }
        }
        /// <summary>
        /// Gauge of the first selected wire overwrites Gauge on the others.
        /// </summary>
        private void Grid_Wires_Gauge_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Gauge = temp.Gauge;
                }
            }
        }

        /// <summary>
        /// Startpoint spreads from item 0 to the remaining selected wires.
        /// </summary>
        private void Grid_Wires_Startpoint_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Startpoint = temp.Startpoint;
                }
            }
        }
        /// <summary>
        /// Voltage is copied from the first selected wire to each further one.
        /// </summary>
        private void Grid_Wires_Voltage_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Voltage = temp.Voltage;
                }
            }
        }
        /// <summary>
        /// Current of wire item 0 is written into the other selected wires.
        /// </summary>
        private void Grid_Wires_Current_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Current = temp.Current;
                }
            }
        }
        /// <summary>
        /// Power follows the first selected wire across the selection.
        /// </summary>
        private void Grid_Wires_Power_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Power = temp.Power;
                }
            }
        }
        /// <summary>
        /// Distance is copied from the first selected wire to the rest; with three wires selected,
        /// two receive the value.
        /// </summary>
        private void Grid_Wires_Distance_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Distance = temp.Distance;
                }
            }
        }
        /// <summary>
        /// Mark of selection item 0 overwrites Mark on the other wires.
        /// </summary>
        private void Grid_Wires_Mark_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Mark = temp.Mark;
                }
            }
        }

        /// <summary>
        /// ConnectionPoints is assigned from the first selected wire to each of the others.
        /// </summary>
        private void Grid_Wires_ConnectionPoints_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).ConnectionPoints = temp.ConnectionPoints;
                }
            }
        }

        /// <summary>
        /// Note spreads from the first selected wire to the remaining ones.
        /// </summary>
        private void Grid_Wires_Note_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Note = temp.Note;
                }
            }
        }

        /// <summary>
        /// Comment of wire item 0 is written into each other selected wire.
        /// </summary>
        private void Grid_Wires_Comment_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Comment = temp.Comment;
                }
            }
        }
        /// <summary>
        /// Consumer is copied from the first selected wire to the rest of the selection.
        /// </summary>
        private void Grid_Wires_Consumer_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Wire_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelWire temp = Selected[0] as ExcelWire;
                    ((Selected[i] as ExcelWire)).Consumer = temp.Consumer;
                }
            }
        }
        #endregion

        #region Changed Interfaces Rows Datagrid

        /// <summary>
        /// Copies Key from the first selected interface to the other selected interfaces.
        /// </summary>
        private void Grid_Interfaces_Key_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Key = temp.Key;
                }
            }
        }
        /// <summary>
        /// Counter of interface item 0 overwrites Counter on the rest of the selection.
        /// </summary>
        private void Grid_Interfaces_Counter_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Counter = temp.Counter;
                }
            }
        }
        /// <summary>
        /// Type follows the first selected interface across the selection.
        /// </summary>
        private void Grid_Interfaces_Type_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Type = temp.Type;
                }
            }
        }
        private void Grid_Interfaces_Alias_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    Interface temp = Selected[0] as Interface;
                    ((Selected[i] as Interface)).Alias = temp.Alias;
                }
            }
        }
        /// <summary>
        /// Protocol is copied from item 0 to each further selected interface.
        /// </summary>
        private void Grid_Interfaces_Protocol_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Protocol = temp.Protocol;
                }
            }
        }
        /// <summary>
        /// Address of the first selected interface is written into the others, so a multi-row
        /// selection ends up with one shared address value.
        /// </summary>
        private void Grid_Interfaces_Address_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Address = temp.Address;
                }
            }
        }
        /// <summary>
        /// HardwareAddress is spread from the first selected interface to the rest, giving every
        /// selected row the same value.
        /// </summary>
        private void Grid_Interfaces_HardwareAddress_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).HardwareAddress = temp.HardwareAddress;
                }
            }
        }
        private void Grid_Interfaces_Gateway_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    Interface temp = Selected[0] as Interface;
                    ((Selected[i] as Interface)).Gateway = temp.Gateway;
                }
            }
        }
        private void Grid_Interfaces_Domainnamesystem_1_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    Interface temp = Selected[0] as Interface;
                    ((Selected[i] as Interface)).Domainnamesystem_1 = temp.Domainnamesystem_1;
                }
            }
        }
        private void Grid_Interfaces_Domainnamesystem_2_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    Interface temp = Selected[0] as Interface;
                    ((Selected[i] as Interface)).Domainnamesystem_2 = temp.Domainnamesystem_2;
                }
            }
        }
        private void Grid_Interfaces_Subnetmask_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    Interface temp = Selected[0] as Interface;
                    ((Selected[i] as Interface)).Subnetmask = temp.Subnetmask;
                }
            }
        }

        /// <summary>
        /// Group of interface item 0 is copied to the remaining selected interfaces.
        /// </summary>
        private void Grid_Interfaces_Group_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Group = temp.Group;
                }
            }
        }
        /// <summary>
        /// Tag follows the first selected interface across the selection.
        /// </summary>
        private void Grid_Interfaces_Tag_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Tag = temp.Tag;
                }
            }
        }
        /// <summary>
        /// Ports is copied from the first selected interface to the others.
        /// </summary>
        private void Grid_Interfaces_Ports_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Ports = temp.Ports;
                }
            }
        }
        /// <summary>
        /// Options of item 0 overwrites Options on every other selected interface.
        /// </summary>
        private void Grid_Interfaces_Options_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Options = temp.Options;
                }
            }
        }
        /// <summary>
        /// Login is spread from the first selected interface to the rest.
        /// </summary>
        private void Grid_Interfaces_Login_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Login = temp.Login;
                }
            }
        }

        /// <summary>
        /// Mark of the first selected interface is written into the others.
        /// </summary>
        private void Grid_Interfaces_Mark_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Mark = temp.Mark;
                }
            }
        }

        /// <summary>
        /// Note follows selection item 0 across the selected interfaces.
        /// </summary>
        private void Grid_Interfaces_Note_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Note = temp.Note;
                }
            }
        }

        /// <summary>
        /// Comment is copied from the first selected interface to each further one.
        /// </summary>
        private void Grid_Interfaces_Comment_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelInterface temp = Selected[0] as ExcelInterface;
                    ((Selected[i] as ExcelInterface)).Comment = temp.Comment;
                }
            }
        }

        #endregion

        #region Changed Hardware Articles Rows Datagrid


        /// <summary>
        /// Runs on each TextChanged of the Name box and copies the first selected article's current
        /// Name to the other selected articles.
        /// </summary>
        private void Grid_HArticle_Name_TextChanged(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Name = temp.Name;
                }
            }
        }
        /// <summary>
        /// Description is copied from selection item 0 to the rest on every text change.
        /// </summary>
        private void Grid_HArticle_Description_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Description = temp.Description;
                }
            }
        }
        /// <summary>
        /// Copies Group across the selection and then relabels the FX fields for the group shown in
        /// the combo box.
        /// </summary>
        private void Grid_HArticle_Group_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Group = temp.Group;
                }
            }
            // The FX labels are refreshed after the copy, so they match the group now in
            // Grid_HArticle_Group.
            Set_DropdownItemsHArticleDynamic();
        }
        /// <summary>
        /// Quantity is handled on text change, so the copy repeats on every edit of the box.
        /// </summary>
        private void Grid_HArticle_Quantity_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Quantity = temp.Quantity;
                }
            }
        }
        /// <summary>
        /// Unit of the first selected article overwrites Unit on the others.
        /// </summary>
        private void Grid_HArticle_Unit_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Unit = temp.Unit;
                }
            }
        }
        /// <summary>
        /// Manufacturer_Long is spread from item 0; the same field's text is what the browse
        /// buttons pass to CopyFile as the manufacturer folder name.
        /// </summary>
        private void Grid_HArticle_Manufacturer_Long_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Manufacturer_Long = temp.Manufacturer_Long;
                }
            }
        }
        /// <summary>
        /// Manufacturer_Short of the first selected article is copied to the rest.
        /// </summary>
        private void Grid_HArticle_Manufacturer_Short_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Manufacturer_Short = temp.Manufacturer_Short;
                }
            }
        }
        /// <summary>
        /// OrderNumber is copied across the selection on every text change.
        /// </summary>
        private void Grid_HArticle_OrderNumber_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).OrderNumber = temp.OrderNumber;
                }
            }
        }
        /// <summary>
        /// EAN of selection item 0 is written to every other selected article.
        /// </summary>
        private void Grid_HArticle_EAN_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).EAN = temp.EAN;
                }
            }
        }
        /// <summary>
        /// Supplier follows the first selected article across the selection.
        /// </summary>
        private void Grid_HArticle_Supplier_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Supplier = temp.Supplier;
                }
            }
        }
        /// <summary>
        /// Mark is copied from item 0 to the remaining selected articles.
        /// </summary>
        private void Grid_HArticle_Mark_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Mark = temp.Mark;
                }
            }
        }
        /// <summary>
        /// Note of the first selected article overwrites Note on the others.
        /// </summary>
        private void Grid_HArticle_Note_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Note = temp.Note;
                }
            }
        }
        /// <summary>
        /// Comment spreads from the first selected article to the rest.
        /// </summary>
        private void Grid_HArticle_Comment_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Comment = temp.Comment;
                }
            }
        }
        /// <summary>
        /// OnSite of item 0 is copied to each further selected article.
        /// </summary>
        private void Grid_HArticle_OnSite_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).OnSite = temp.OnSite;
                }
            }
        }

        /// <summary>
        /// Performs the same Group copy and FX relabel as Grid_HArticle_Group_Change, triggered
        /// when the drop-down closes. Both may run for one pick, and the second run produces the
        /// same result.
        /// </summary>
        private void Grid_HArticle_Group_DropDownClosed(object sender, EventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Group = temp.Group;
                }
            }
            Set_DropdownItemsHArticleDynamic();
        }
        /// <summary>
        /// FX1 is copied from the first selected article to the others on each text change; the
        /// caption above this field comes from Set_DropdownItemsHArticleDynamic.
        /// </summary>
        private void Grid_HArticle_FX1_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX1 = temp.FX1;
                }
            }
        }
        /// <summary>
        /// FX2 follows selection item 0 across the selected articles.
        /// </summary>
        private void Grid_HArticle_FX2_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX2 = temp.FX2;
                }
            }
        }
        /// <summary>
        /// FX3 of the first selected article is written into the rest.
        /// </summary>
        private void Grid_HArticle_FX3_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX3 = temp.FX3;
                }
            }
        }

        /// <summary>
        /// FX4 spreads from item 0 to every other selected article.
        /// </summary>
        private void Grid_HArticle_FX4_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX4 = temp.FX4;
                }
            }
        }
        /// <summary>
        /// FX5 is copied across the selection on each text change.
        /// </summary>
        private void Grid_HArticle_FX5_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX5 = temp.FX5;
                }
            }
        }

        /// <summary>
        /// FX6 of selection item 0 overwrites FX6 on the others.
        /// </summary>
        private void Grid_HArticle_FX6_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX6 = temp.FX6;
                }
            }
        }

        /// <summary>
        /// FX7 follows the first selected article across the selection.
        /// </summary>
        private void Grid_HArticle_FX7_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX7 = temp.FX7;
                }
            }
        }
        /// <summary>
        /// FX8 is copied from item 0 to the remaining selection.
        /// </summary>
        private void Grid_HArticle_FX8_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX8 = temp.FX8;
                }
            }
        }

        /// <summary>
        /// FX9 spreads from the first selected article to the rest.
        /// </summary>
        private void Grid_HArticle_FX9_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX9 = temp.FX9;
                }
            }
        }
        /// <summary>
        /// FX10 of item 0 is written into each further selected article.
        /// </summary>
        private void Grid_HArticle_FX10_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX10 = temp.FX10;
                }
            }
        }

        /// <summary>
        /// FX11 follows the first selected article across the selection.
        /// </summary>
        private void Grid_HArticle_FX11_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX11 = temp.FX11;
                }
            }
        }
        /// <summary>
        /// FX12 is copied from item 0 on each text change.
        /// </summary>
        private void Grid_HArticle_FX12_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX12 = temp.FX12;
                }
            }
        }

        /// <summary>
        /// FX13 of the first selected article overwrites the others' FX13.
        /// </summary>
        private void Grid_HArticle_FX13_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX13 = temp.FX13;
                }
            }
        }
        /// <summary>
        /// FX14 spreads from selection item 0 to the rest.
        /// </summary>
        private void Grid_HArticle_FX14_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX14 = temp.FX14;
                }
            }
        }

        /// <summary>
        /// FX15, the last labelled slot, is copied from the first selected article to the others.
        /// </summary>
        private void Grid_HArticle_FX15_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX15 = temp.FX15;
                }
            }
        }
        /// <summary>
        /// File_Path_1 typed into the box is copied from item 0 to the others; a path set through
        /// the browse button is instead written to every selected row directly by that button's
        /// handler.
        /// </summary>
        private void Grid_HArticle_File_Path_1_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_1 = temp.File_Path_1;
                }
            }
        }
        /// <summary>
        /// File_Path_2 follows the first selected article across the selection.
        /// </summary>
        private void Grid_HArticle_File_Path_2_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_2 = temp.File_Path_2;
                }
            }
        }
        /// <summary>
        /// File_Path_3 is copied from item 0 to each other selected article.
        /// </summary>
        private void Grid_HArticle_File_Path_3_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_3 = temp.File_Path_3;
                }
            }
        }
        /// <summary>
        /// File_Path_4 of the first selected article overwrites File_Path_4 on the rest.
        /// </summary>
        private void Grid_HArticle_File_Path_4_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_4 = temp.File_Path_4;
                }
            }
        }


        /// <summary>
        /// File_Function_1 spreads from item 0; its text is also the folder level CopyFile uses for
        /// files picked in slot 1.
        /// </summary>
        private void Grid_HArticle_File_Function_1_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_1 = temp.File_Function_1;
                }
            }
        }

        /// <summary>
        /// File_Function_2 is copied from the first selected article to the others.
        /// </summary>
        private void Grid_HArticle_File_Function_2_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_2 = temp.File_Function_2;
                }
            }
        }

        /// <summary>
        /// File_Function_3 follows selection item 0 across the selected articles.
        /// </summary>
        private void Grid_HArticle_File_Function_3_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_3 = temp.File_Function_3;
                }
            }
        }

        /// <summary>
        /// File_Function_4 of item 0 is written into every other selected article.
        /// </summary>
        private void Grid_HArticle_File_Function_4_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_4 = temp.File_Function_4;
                }
            }
        }

        /// <summary>
        /// Tender_Long is copied on each text change from the first selected article to the others.
        /// </summary>
        private void Grid_HArticle_Tender_Long_TextChanged(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Long = temp.Tender_Long;
                }
            }
        }
        /// <summary>
        /// Tender_Short follows the first selected article across the selection.
        /// </summary>
        private void Grid_HArticle_Tender_Short_TextChanged(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Short = temp.Tender_Short;
                }
            }
        }
        /// <summary>
        /// Tender_Type of item 0 overwrites Tender_Type on the remaining rows.
        /// </summary>
        private void Grid_HArticle_Tender_Type_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Type = temp.Tender_Type;
                }
            }
        }
        /// <summary>
        /// Tender_Group spreads from the first selected article to the rest.
        /// </summary>
        private void Grid_HArticle_Tender_Group_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Group = temp.Tender_Group;
                }
            }
        }
        #endregion

        #region Changed Rows Datagrid Balanced Articles

        /// <summary>
        /// ZArticle counterpart of the HArticle Name handler: it copies Name from the first
        /// selected row of the Z grid to the other selected Z rows.
        /// </summary>
        private void Grid_ZArticle_Name_TextChanged(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Name = temp.Name;
                }
            }
        }
        /// <summary>
        /// Description is copied within the Z grid selection on each text change.
        /// </summary>
        private void Grid_ZArticle_Description_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Description = temp.Description;
                }
            }
        }

        /// <summary>
        /// Copies Group across the Z selection and then refreshes the Z FX labels from Article_Fx
        /// for the group now shown.
        /// </summary>
        private void Grid_ZArticle_Group_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Group = temp.Group;
                }
            }
            // Relabelling after the copy keeps the Z FX captions in step with Grid_ZArticle_Group.
            Set_DropdownItemsZArticleDynamic();
        }

        /// <summary>
        /// Quantity of Z item 0 is written into the other selected Z rows.
        /// </summary>
        private void Grid_ZArticle_Quantity_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Quantity = temp.Quantity;
                }
            }
        }
        /// <summary>
        /// Unit follows the first selected Z article.
        /// </summary>
        private void Grid_ZArticle_Unit_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Unit = temp.Unit;
                }
            }
        }
        /// <summary>
        /// Manufacturer_Long is copied across the Z selection; the Z browse buttons pass this
        /// field's text to CopyFile as the manufacturer folder.
        /// </summary>
        private void Grid_ZArticle_Manufacturer_Long_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Manufacturer_Long = temp.Manufacturer_Long;
                }
            }
        }
        /// <summary>
        /// Manufacturer_Short of the first Z row overwrites the others.
        /// </summary>
        private void Grid_ZArticle_Manufacturer_Short_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Manufacturer_Short = temp.Manufacturer_Short;
                }
            }
        }
        /// <summary>
        /// OrderNumber spreads from the first selected Z article on each text change.
        /// </summary>
        private void Grid_ZArticle_OrderNumber_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).OrderNumber = temp.OrderNumber;
                }
            }
        }
        /// <summary>
        /// EAN is copied from Z item 0 to the rest.
        /// </summary>
        private void Grid_ZArticle_EAN_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).EAN = temp.EAN;
                }
            }
        }

        /// <summary>
        /// Supplier follows the first selected Z article.
        /// </summary>
        private void Grid_ZArticle_Supplier_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Supplier = temp.Supplier;
                }
            }
        }

        /// <summary>
        /// Mark of Z item 0 is written into the other selected Z rows.
        /// </summary>
        private void Grid_ZArticle_Mark_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Mark = temp.Mark;
                }
            }
        }
        /// <summary>
        /// Note is copied across the Z selection from its first row.
        /// </summary>
        private void Grid_ZArticle_Note_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Note = temp.Note;
                }
            }
        }
        /// <summary>
        /// Comment spreads from the first selected Z article to the others.
        /// </summary>
        private void Grid_ZArticle_Comment_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Comment = temp.Comment;
                }
            }
        }

        /// <summary>
        /// OnSite of the first Z row is copied to the rest of the Z selection.
        /// </summary>
        private void Grid_ZArticle_OnSite_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).OnSite = temp.OnSite;
                }
            }
        }

        /// <summary>
        /// Drop-down-closed twin of Grid_ZArticle_Group_Change: it performs the same Group copy
        /// followed by the Z FX relabel.
        /// </summary>
        private void Grid_ZArticle_Group_DropDownClosed(object sender, EventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Group = temp.Group;
                }
            }
            Set_DropdownItemsZArticleDynamic();
        }
        /// <summary>
        /// FX1 is copied within the Z selection; its caption comes from
        /// Set_DropdownItemsZArticleDynamic.
        /// </summary>
        private void Grid_ZArticle_FX1_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX1 = temp.FX1;
                }
            }
        }
        /// <summary>
        /// FX2 of Z item 0 is written into the other selected Z rows.
        /// </summary>
        private void Grid_ZArticle_FX2_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX2 = temp.FX2;
                }
            }
        }
        private void Grid_ZArticle_FX3_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX3 = temp.FX3;
                }
            }
        }

        /// <summary>
        /// FX4 follows the first selected Z article on each text change.
        /// </summary>
        private void Grid_ZArticle_FX4_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX4 = temp.FX4;
                }
            }
        }
        private void Grid_ZArticle_FX5_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX5 = temp.FX5;
                }
            }
        }

        /// <summary>
        /// FX6 is copied from the first Z row to the rest.
        /// </summary>
        private void Grid_ZArticle_FX6_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX6 = temp.FX6;
                }
            }
        }

        private void Grid_ZArticle_FX7_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX7 = temp.FX7;
                }
            }
        }
        /// <summary>
        /// FX8 of Z item 0 overwrites FX8 on the others.
        /// </summary>
        private void Grid_ZArticle_FX8_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX8 = temp.FX8;
                }
            }
        }

        private void Grid_ZArticle_FX9_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX9 = temp.FX9;
                }
            }
        }
        /// <summary>
        /// FX10 spreads across the Z selection from its first row.
        /// </summary>
        private void Grid_ZArticle_FX10_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX10 = temp.FX10;
                }
            }
        }

        private void Grid_ZArticle_FX11_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX11 = temp.FX11;
                }
            }
        }
        /// <summary>
        /// FX12 is copied from the first selected Z article to the others.
        /// </summary>
        private void Grid_ZArticle_FX12_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX12 = temp.FX12;
                }
            }
        }

        private void Grid_ZArticle_FX13_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX13 = temp.FX13;
                }
            }
        }
        /// <summary>
        /// FX14 of Z item 0 is written into the remaining Z rows.
        /// </summary>
        private void Grid_ZArticle_FX14_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX14 = temp.FX14;
                }
            }
        }
        /// <summary>
        /// FX15, the last Z slot, follows the first selected Z article.
        /// </summary>
        private void Grid_ZArticle_FX15_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).FX15 = temp.FX15;
                }
            }
        }
        /// <summary>
        /// File_Path_1 typed in the Z box is copied from item 0; the Z browse button writes picked
        /// paths to all selected Z rows itself.
        /// </summary>
        private void Grid_ZArticle_File_Path_1_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_1 = temp.File_Path_1;
                }
            }
        }
        private void Grid_ZArticle_File_Path_2_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_2 = temp.File_Path_2;
                }
            }
        }
        /// <summary>
        /// File_Path_3 of the first Z row overwrites File_Path_3 on the others.
        /// </summary>
        private void Grid_ZArticle_File_Path_3_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_3 = temp.File_Path_3;
                }
            }
        }
        private void Grid_ZArticle_File_Path_4_Change(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Path_4 = temp.File_Path_4;
                }
            }
        }

        /// <summary>
        /// File_Function_1 is copied across the Z selection and also serves as the folder level for
        /// Z slot 1 copies.
        /// </summary>
        private void Grid_ZArticle_File_Function_1_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_1 = temp.File_Function_1;
                }
            }
        }

        private void Grid_ZArticle_File_Function_2_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_2 = temp.File_Function_2;
                }
            }
        }
        /// <summary>
        /// File_Function_3 follows Z item 0.
        /// </summary>
        private void Grid_ZArticle_File_Function_3_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_3 = temp.File_Function_3;
                }
            }
        }
        private void Grid_ZArticle_File_Function_4_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).File_Function_4 = temp.File_Function_4;
                }
            }
        }

        /// <summary>
        /// Tender_Long is copied within the Z selection on each text change.
        /// </summary>
        private void Grid_ZArticle_Tender_Long_TextChanged(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Long = temp.Tender_Long;
                }
            }
        }
        private void Grid_ZArticle_Tender_Short_TextChanged(object sender, TextChangedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Short = temp.Tender_Short;
                }
            }
        }

        /// <summary>
        /// Tender_Type of the first Z row overwrites the others.
        /// </summary>
        private void Grid_ZArticle_Tender_Type_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Type = temp.Tender_Type;
                }
            }
        }

        /// <summary>
        /// Tender_Group spreads from Z item 0 to the rest of the Z selection.
        /// </summary>
        private void Grid_ZArticle_Tender_Group_Change(object sender, RoutedEventArgs e)
        {
            var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
            if (Selected != null)
            {
                for (var i = 1; i < Selected.Count; i++)
                {
                    ExcelArticle temp = Selected[0] as ExcelArticle;
                    ((Selected[i] as ExcelArticle)).Tender_Group = temp.Tender_Group;
                }
            }
        }
        #endregion

        #region Documents
        /// <summary>
        /// Opens a stored file path with its associated program. $DB$ maps to the local article
        /// resource folder, $DBSRV$ to the server one and $PRJ$ to the project's XFilesArticle
        /// folder; text with none of these tokens is launched as given.
        /// </summary>
        public void OpenFile(string _path)
        {
            try
            {
                // Only one token kind is resolved: the checks run $DB$, then $DBSRV$, then $PRJ$,
                // and the first one found wins. "$DBSRV$" does not contain "$DB$" as a substring,
                // so server paths are not caught by the first test.
                if (_path.Contains("$DB$"))
                {
                    string path = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                    // Replace changes every occurrence of the token; for example "$DB$\M\F\a.pdf"
                    // becomes Pfad_ResourcenXLocal + "\Article\XFilesArticle\M\F\a.pdf".
                    _path = _path.Replace("$DB$", path);
                    // UseShellExecute = true lets the shell open a document with its associated
                    // program instead of requiring an executable.
                    Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }
                else if (_path.Contains("$DBSRV$"))
                {
                    string path = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                    _path = _path.Replace("$DBSRV$", path);
                    Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }
                else if (_path.Contains("$PRJ$"))
                {
                    // $PRJ$ resolves to the same project XFilesArticle folder that CopyFile writes
                    // into, so a value returned by CopyFile opens the copied file.
                    string path = G_ProjectCache.G.Path + "\\XFilesArticle";
                    _path = _path.Replace("$PRJ$", path);
                    Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }
                else if (!_path.Contains("$PRJ$") && !_path.Contains("$DB$") && !_path.Contains("$DBSRV$"))
                {
                    // Plain paths, such as the ones kept when the user declines the copy in
                    // CopyFile, are launched unchanged.
                    Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }

                Focus();
                Activate();
                return;
            }
            catch (Exception e)
            {
                // A null path, a missing file or a failed launch ends up here; the error text is
                // shown and the window is brought back to the front.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), e.ToString(), XMessageBoxType.Error);
                Focus();
                Activate();
                return;
            }
        }
        /// <summary>
        /// Offers to copy a picked file into the project's XFilesArticle\manufacturer\function
        /// folder and returns the text to store: the $PRJ$ form when the user agrees, the original
        /// full path when not, and an empty string after an error.
        /// </summary>
        public string CopyFile(string _manufacturer, string _group, string _function, string _pathFile, string _fileName)
        {
            try
            {
                // A manufacturer of exactly one space becomes "M", and an empty one becomes "M" on
                // the next line, so the folder level is never blank; two spaces or any other text
                // are kept as they are.
                _manufacturer = _manufacturer.Length == 1 && _manufacturer.Contains(" ") ? "M" : _manufacturer;
                _manufacturer = _manufacturer.Length > 0 ? _manufacturer : "M";

                // The function text gets the same treatment with "F". For manufacturer "" and
                // function " " with file a.pdf, the stored value is $PRJ$\M\F\a.pdf.
                _function = _function.Length == 1 && _function.Contains(" ") ? "F" : _function;
                _function = _function.Length > 0 ? _function : "F";

                string newPathFile = "";
                string pathFile = "";
                string path = "";
                string value = "";

                // newPathFile is the portable form saved in the article, path is the target folder
                // and pathFile the full target. OpenFile later turns $PRJ$ back into the project's
                // XFilesArticle folder, which gives the same file as pathFile.
                newPathFile = $"$PRJ$\\{_manufacturer}\\{_function}\\{_fileName}";
                path = $"{G_ProjectCache.G.Path}\\XFilesArticle\\{_manufacturer}\\{_function}\\";
                pathFile = $"{G_ProjectCache.G.Path}\\XFilesArticle\\{_manufacturer}\\{_function}\\{_fileName}";

                // Answering No at this first Yes/No prompt skips all copying and returns the
                // picked path unchanged.
                if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileReferenceInDatabaseQ") + '\n' + pathFile, XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                {
                    // CreateDirectory builds every missing level of the manufacturer and function
                    // folders in one call.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    // An existing target triggers a second Yes/No prompt before anything is
                    // replaced.
                    if (File.Exists(pathFile))
                    {
                        if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + '\n' + pathFile, XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                        {
                            // The existing file is deleted first because File.Copy without the
                            // overwrite flag throws when the target exists, unless it is the
                            // picked file itself.
                            if (!string.Equals(Path.GetFullPath(_pathFile), Path.GetFullPath(pathFile), StringComparison.OrdinalIgnoreCase))
                            {
                                File.Delete(pathFile);
                                File.Copy(_pathFile, pathFile);
                            }
                            // After a confirmed replace, or when the picked file already is the
                            // project copy, the stored value points at the project copy.
                            value = newPathFile;
                        }
                        else
                        {
                            // Declining the replace still returns the $PRJ$ path, so the article
                            // then refers to the file already in the project rather than to the
                            // one just picked.
                            value = newPathFile;
                        }
                    }
                    else
                    {
                        // With no existing target the copy is made directly; if File.Copy throws,
                        // control lands in the catch and the method returns "".
                        File.Copy(_pathFile, pathFile);
                        value = newPathFile;
                    }
                }
                else
                {
                    value = _pathFile;
                }

                // Focus and Activate bring this window back after the message boxes, which can
                // leave another window in front.
                Focus();
                Activate();
                return value;
            }
            catch (Exception e)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), e.ToString(), XMessageBoxType.Error);
                Focus();
                Activate();
                // Any exception, including one from calling Length on a null argument, is reported
                // and yields an empty string, which the browse handlers then store as the new file
                // path.
                return "";
            }
        }


        /// <summary>
        /// Opens whatever is in the slot 1 path box, whether token form or plain path, through
        /// OpenFile.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_1.Text);
        }
        /// <summary>
        /// Lets the user pick a file for slot 1, runs it through CopyFile with the manufacturer and
        /// slot 1 function texts, and writes the resulting path into the box and into every
        /// selected article.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                // RestoreDirectory makes the dialog restore the process's current directory after
                // it closes, so browsing does not change it for the rest of the program.
                dialog.RestoreDirectory = true;

                // Cancelling the dialog leaves the box and all rows unchanged.
                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    // The box receives CopyFile's result, which is the $PRJ$ form, the picked
                    // path, or an empty string after an error.
                    Grid_HArticle_File_Path_1.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_1.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        // Unlike the change handlers, this loop starts at 0: the value comes from
                        // the text box rather than from the first row, so every selected article
                        // receives it.
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_1 = Grid_HArticle_File_Path_1.Text;
                        }
                        // Items.Refresh() redraws the grid so the new path shows in the rows
                        // without reselecting them.
                        Docking_Grid_HArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }

            // Brings the window back to the front after the file dialog and any prompts, whether
            // or not the block above threw.
            Focus();
            Activate();
        }

        /// <summary>
        /// Open button for slot 2; it uses the same token resolution as slot 1.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_2.Text);
        }
        /// <summary>
        /// Slot 2 browse: same flow as slot 1, but with File_Function_2 as the folder level and
        /// File_Path_2 as the target field.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    // The slot 2 function text, not slot 1's, chooses the function folder here.
                    Grid_HArticle_File_Path_2.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_2.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_2 = Grid_HArticle_File_Path_2.Text;
                        }
                        Docking_Grid_HArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
            Focus();
            Activate();
        }

        /// <summary>
        /// Open button for slot 3, resolved through OpenFile like the others.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_3.Text);
        }
        /// <summary>
        /// Slot 3 browse: copies the picked file under the slot 3 function folder and writes the
        /// result to File_Path_3 of every selected article.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    Grid_HArticle_File_Path_3.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_3.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_3 = Grid_HArticle_File_Path_3.Text;
                        }
                        Docking_Grid_HArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
            Focus();
            Activate();
        }

        /// <summary>
        /// Open button for slot 4.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_HArticle_File_Path_4.Text);
        }
        /// <summary>
        /// Slot 4 browse: same copy and write-back as the other slots, using File_Function_4 and
        /// File_Path_4.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    Grid_HArticle_File_Path_4.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_4.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_4 = Grid_HArticle_File_Path_4.Text;
                        }
                        Docking_Grid_HArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
            Focus();
            Activate();
        }






        /// <summary>
        /// Open button for Z slot 1; OpenFile resolves Z and H paths the same way.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_1.Text);
        }
        /// <summary>
        /// Z slot 1 browse: same copy and write-back as the HArticle version, but using the Z
        /// manufacturer and File_Function_1 texts and the Z grid selection.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    // The Z manufacturer and function texts decide the project folder, so Z and H
                    // articles with equal texts share one folder.
                    Grid_ZArticle_File_Path_1.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_1.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_1 = Grid_ZArticle_File_Path_1.Text;
                        }
                        Docking_Grid_ZArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
            Focus();
            Activate();
        }

        /// <summary>
        /// Open button for Z slot 2.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_2.Text);
        }
        /// <summary>
        /// Z slot 2 browse, writing the result to File_Path_2 of every selected Z article.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_2.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_2.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_2 = Grid_ZArticle_File_Path_2.Text;
                        }
                        Docking_Grid_ZArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
            Focus();
            Activate();
        }

        /// <summary>
        /// Open button for Z slot 3.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_3.Text);
        }
        /// <summary>
        /// Z slot 3 browse, using the Z slot 3 function text as the folder level.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_3.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_3.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_3 = Grid_ZArticle_File_Path_3.Text;
                        }
                        Docking_Grid_ZArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
            Focus();
            Activate();
        }

        /// <summary>
        /// Open button for Z slot 4.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(Grid_ZArticle_File_Path_4.Text);
        }
        /// <summary>
        /// Z slot 4 browse: picks a file, copies it through CopyFile and stores the returned path
        /// on all selected Z rows.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new WinForms.OpenFileDialog();
                dialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    // As in the other slots, an empty result from a failed CopyFile is written to
                    // the box and the rows as well.
                    Grid_ZArticle_File_Path_4.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_4.Text, dialog.FileName, Path.GetFileName(dialog.FileName));

                    var Selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (Selected != null)
                    {
                        for (var i = 0; i < Selected.Count; i++)
                        {
                            (Selected[i] as BELDANOR.Classes.Article).File_Path_4 = Grid_ZArticle_File_Path_4.Text;
                        }
                        Docking_Grid_ZArticle_Datagrid.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
            // Returns focus to this window once the dialog and any prompts from CopyFile are gone.
            Focus();
            Activate();
        }

        #endregion

    }
}
