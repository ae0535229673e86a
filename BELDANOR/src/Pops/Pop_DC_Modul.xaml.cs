/*
 * Lets a user edit one module and four lists that belong to it: IO entries, two article lists and
 * interfaces. The window works directly on the caller's own objects. The constructor stores the
 * caller's collections and module, binds each list to a DataGrid and copies five module header
 * fields into combo boxes. Those fields are written back only when the window closes, and Escape
 * also leads there. Row handlers add, delete and reorder items in the bound collections, and
 * mass-edit handlers copy a field from the first selected row to the other selected rows. File
 * handlers copy a chosen file under the project folder and store a token path, which OpenFile
 * expands again later.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Linq;
using System.Text.RegularExpressions;

using BELDANOR.StyleMessageBox;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaction logic for Pop_DC_Modul.xaml
    /// </summary>
    public partial class Pop_DC_Modul : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Turns keys into display text for message box captions, message bodies and dialog titles.
        /// OpenFile, CopyFile and the file-picker handlers all call it through ConvertInCode.
        /// </summary>
        Converters.LanguageConverter  if_languageConverter = new Converters.LanguageConverter();


        /// <summary>
        /// Each RAM_ field starts with its own empty instance. The constructor replaces all five
        /// with the caller's objects, so after construction these names refer to the caller's data
        /// and not to private copies.
        /// </summary>
        public ObservableCollection<Classes.ModulIO> RAM_Modul_IO = new ObservableCollection<Classes.ModulIO>();
        /// <summary>
        /// Backs Docking_Grid_HArticle_Datagrid. The H-article delete, move, mass-edit and file
        /// handlers all read its rows as Classes.Article.
        /// </summary>
        public ObservableCollection<Classes.Article> RAM_HArticle = new ObservableCollection<Classes.Article>();
        /// <summary>
        /// Backs Docking_Grid_ZArticle_Datagrid. It holds the same Classes.Article type as
        /// RAM_HArticle, and the Z-article handlers work on it in the same way.
        /// </summary>
        public ObservableCollection<Classes.Article> RAM_ZArticle = new ObservableCollection<Classes.Article>();
        /// <summary>
        /// Backs Docking_Grid_Interfaces_Datagrid. The duplicate handler appends new rows to it,
        /// built from the selected ones.
        /// </summary>
        public ObservableCollection<Classes.Interface> RAM_Interfaces = new ObservableCollection<Classes.Interface>();
        /// <summary>
        /// Module header record. Only its Key, Counter, Type, CPU and Power are read, in the
        /// constructor, and written back, in MetroWindow_Closing.
        /// </summary>
        public Classes.Modul RAM_Modul = new Classes.Modul();
        /// <summary>
        /// The five arguments are stored, not copied. Rows added, removed or reordered in this
        /// window therefore change the caller's collections at once, while header edits reach the
        /// caller's module only when the window closes.
        /// </summary>
        public Pop_DC_Modul(ref Classes.Modul modul, ref ObservableCollection<Classes.ModulIO> modulIO, ref ObservableCollection<Classes.Article> hArticle,ref ObservableCollection <Classes.Article> zArticle, ref ObservableCollection<Classes.Interface> interfaces)
        {
            // Must run first: it creates the named grids, combo boxes and labels that every
            // following line uses, and before it those fields are null.
            InitializeComponent();

            // Taking over the caller's collection instances discards the field initializers' empty
            // lists. Every later Clear, Add, Insert and Remove then acts on the caller's lists.
            RAM_Modul_IO = modulIO;
            RAM_HArticle = hArticle;
            RAM_ZArticle = zArticle;
            RAM_Modul = modul;
            RAM_Interfaces = interfaces;

            //Open Lists
            Docking_Grid_IO_Datagrid.ItemsSource        = null;
            // With no placeholder row, the grid never shows an empty new-item row. Rows come only
            // from the Add buttons, so SelectedItems holds only ModulIO objects, which the Cast
            // calls in the delete handlers depend on.
            Docking_Grid_IO_Datagrid.CanUserAddRows     = false;
            // Binds after the null reset. Because the source is an ObservableCollection, later
            // Add, Remove and Insert calls show up in the grid without binding it again.
            Docking_Grid_IO_Datagrid.ItemsSource        = RAM_Modul_IO;

            // Same three-step binding for the H-article grid. The Up and Dw handlers move rows by
            // editing RAM_HArticle, and the grid follows through this binding.
            Docking_Grid_HArticle_Datagrid.ItemsSource  = null;
            Docking_Grid_HArticle_Datagrid.CanUserAddRows = false;
            Docking_Grid_HArticle_Datagrid.ItemsSource  = RAM_HArticle;

            // Same setup for the Z-article grid. Its placeholder row is switched off for the same
            // Cast reason as the IO grid.
            Docking_Grid_ZArticle_Datagrid.ItemsSource  = null;
            Docking_Grid_ZArticle_Datagrid.CanUserAddRows = false;
            Docking_Grid_ZArticle_Datagrid.ItemsSource  = RAM_ZArticle;

            // Same setup for the interfaces grid. The Duplicate handler also relies on
            // SelectedItems holding only Classes.Interface rows.
            Docking_Grid_Interfaces_Datagrid.ItemsSource = null;
            Docking_Grid_Interfaces_Datagrid.CanUserAddRows = false;
            Docking_Grid_Interfaces_Datagrid.ItemsSource = RAM_Interfaces;

            //A Modul 
            Cb_Modul_Key.Text = modul.Key;
            // The header values are copied into the combo boxes' Text. Edits there stay in the
            // controls until MetroWindow_Closing copies all five back, so closing the window is
            // the only point where they are saved.
            Cb_Modul_Counter.Text = modul.Counter;
            Cb_Modul_Type.Text = modul.Type;
            Cb_Modul_CPU_Name.Text = modul.CPU;
            Cb_Modul_Power.Text = modul.Power;

            //E Modul 

            Docking_Grid_IO_Datagrid.UnselectAll();
            // Fills the drop-down lists last, after the grids are bound and the header text has
            // been placed in the combo boxes.
            Set_DropdownItems();
        }


        //Fill the DropDownboxes
        private void Set_DropdownItems()
        {
            // Binds each combo box in the window to a list held by G_DropCache.G. The lists are
            // assigned by reference, so one list can back several controls at the same time.
            Cb_Modul_Key.ItemsSource = G_DropCache.G.Component_Key;
            
            //A Grid_HArticle
            Grid_HArticle_Group.ItemsSource = G_DropCache.G.Article_Group;
            // The Group combo box bound just before this line is the one whose Text
            // Set_DropdownItemsHArticleDynamic looks up in Article_Fx to rename the FX labels. The
            // other bindings here only supply choices.
            Grid_HArticle_Unit.ItemsSource = G_DropCache.G.Article_Unit;
            Grid_HArticle_Manufacturer_Long.ItemsSource = G_DropCache.G.Article_Manufacturer_Long;
            Grid_HArticle_Manufacturer_Short.ItemsSource = G_DropCache.G.Article_Manufacturer_Short;
            Grid_HArticle_Supplier.ItemsSource = G_DropCache.G.Article_Supplier;
            Grid_HArticle_Note.ItemsSource = G_DropCache.G.Article_Note;
            Grid_HArticle_Comment.ItemsSource = G_DropCache.G.Article_Comment;
            Grid_HArticle_Mark.ItemsSource = G_DropCache.G.Article_Mark;

            // Tender type and tender group choices. Their mass-edit handlers copy the picked value
            // from the first selected row to the other selected rows.
            Grid_HArticle_Tender_Type.ItemsSource = G_DropCache.G.Article_Tender_Type;
            Grid_HArticle_Tender_Group.ItemsSource = G_DropCache.G.Article_Tender_Group;

            // All four file-function combo boxes share the one Article_File_Function list, so they
            // offer the same choices. The chosen text becomes the second folder level in the
            // target path built by CopyFile.
            Grid_HArticle_File_Function_1.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_2.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_3.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_HArticle_File_Function_4.ItemsSource = G_DropCache.G.Article_File_Function;
            //E Grid_HArticle

            //A Grid_ZArticle 
            Grid_ZArticle_Group.ItemsSource = G_DropCache.G.Article_Group;
            // The Z-article editor gets the same cached lists as the H-article editor, so both
            // offer identical choices for each field.
            Grid_ZArticle_Unit.ItemsSource = G_DropCache.G.Article_Unit;
            Grid_ZArticle_Manufacturer_Long.ItemsSource = G_DropCache.G.Article_Manufacturer_Long;
            Grid_ZArticle_Manufacturer_Short.ItemsSource = G_DropCache.G.Article_Manufacturer_Short;
            Grid_ZArticle_Supplier.ItemsSource = G_DropCache.G.Article_Supplier;
            Grid_ZArticle_Note.ItemsSource = G_DropCache.G.Article_Note;
            Grid_ZArticle_Comment.ItemsSource = G_DropCache.G.Article_Comment;
            Grid_ZArticle_Mark.ItemsSource = G_DropCache.G.Article_Mark;

            Grid_ZArticle_Tender_Type.ItemsSource = G_DropCache.G.Article_Tender_Type;
            Grid_ZArticle_Tender_Group.ItemsSource = G_DropCache.G.Article_Tender_Group;

            // As with the H-article editor, one Article_File_Function list backs all four
            // Z-article function boxes, and each box's text feeds CopyFile for its own path slot.
            Grid_ZArticle_File_Function_1.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_ZArticle_File_Function_2.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_ZArticle_File_Function_3.ItemsSource = G_DropCache.G.Article_File_Function;
            Grid_ZArticle_File_Function_4.ItemsSource = G_DropCache.G.Article_File_Function;
            //E Grid_ZArticle

            //A Grid_Interfaces
            Grid_Interfaces_Key.ItemsSource = G_DropCache.G.Interface_Key;
            // Interface choices come from the Interface_ lists of the same cache. Each one feeds a
            // mass-edit handler further down that copies the picked value across the selected
            // rows.
            Grid_Interfaces_Type.ItemsSource = G_DropCache.G.Interface_Type;
            Grid_Interfaces_Alias.ItemsSource = G_DropCache.G.Interface_Alias;
            Grid_Interfaces_Protocol.ItemsSource = G_DropCache.G.Interface_Protocol;
            Grid_Interfaces_Address.ItemsSource = G_DropCache.G.Interface_Address;
            Grid_Interfaces_HardwareAddress.ItemsSource = G_DropCache.G.Interface_HardwareAddress;
            Grid_Interfaces_Gateway.ItemsSource = G_DropCache.G.Interface_Gateway;
            // The two Domainnamesystem combo boxes share one list, so a value added to it appears
            // in both.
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

            //E Grid_Interfaces
        }

        /// <summary>
        /// Renames the fifteen H-article FX labels using the Article_Fx entry whose Group matches
        /// the Group combo box text. When no entry is found, it falls back to the plain names FX1
        /// to FX15.
        /// </summary>
        private void Set_DropdownItemsHArticleDynamic()
        {
            // The try covers the lookup. First() throws when no Article_Fx entry has that Group,
            // and any other exception also ends in the catch, which resets every label.
            try
            {

                DropFxCache DFX_Temp = new DropFxCache();
                // The lambda on the next line captures the DFX_Temp variable. First() runs the
                // predicate at once, so it reads the Group set here before the assignment replaces
                // DFX_Temp with the match.
                DFX_Temp.Group = Grid_HArticle_Group.Text;
                // Only the first match counts when several entries share a Group. The ==
                // comparison is exact and case-sensitive, so "Valve" does not match "valve".
                DFX_Temp = G_DropCache.G.Article_Fx.Where(x => x.Group == DFX_Temp.Group).First();

                // Each label shows the cached name followed by its slot: an FX1 of "Diameter"
                // gives "Diameter  (FX1)". A null name concatenates as empty, which gives "
                // (FX1)".
                Grid_HArticle_Label_FX1.Content = DFX_Temp.FX1 + "  (FX1)";
                Grid_HArticle_Label_FX2.Content = DFX_Temp.FX2 + "  (FX2)";
                Grid_HArticle_Label_FX3.Content = DFX_Temp.FX3 + "  (FX3)";
                Grid_HArticle_Label_FX4.Content = DFX_Temp.FX4 + "  (FX4)";
                Grid_HArticle_Label_FX5.Content = DFX_Temp.FX5 + "  (FX5)";
                Grid_HArticle_Label_FX6.Content = DFX_Temp.FX6 + "  (FX6)";
                Grid_HArticle_Label_FX7.Content = DFX_Temp.FX7 + "  (FX7)";
                Grid_HArticle_Label_FX8.Content = DFX_Temp.FX8 + "  (FX8)";
                Grid_HArticle_Label_FX9.Content = DFX_Temp.FX9 + "  (FX9)";
                Grid_HArticle_Label_FX10.Content = DFX_Temp.FX10 + "  (FX10)";
                Grid_HArticle_Label_FX11.Content = DFX_Temp.FX11 + "  (FX11)";
                Grid_HArticle_Label_FX12.Content = DFX_Temp.FX12 + "  (FX12)";
                Grid_HArticle_Label_FX13.Content = DFX_Temp.FX13 + "  (FX13)";
                Grid_HArticle_Label_FX14.Content = DFX_Temp.FX14 + "  (FX14)";
                Grid_HArticle_Label_FX15.Content = DFX_Temp.FX15 + "  (FX15)";
            }
            catch
            {
                // The fallback labels carry no cached name, so when a group has no Article_Fx
                // entry each field still shows which slot it is.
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
        /// Same as Set_DropdownItemsHArticleDynamic, but for the Z-article editor: it reads
        /// Grid_ZArticle_Group.Text and writes the Grid_ZArticle_Label_FX labels.
        /// </summary>
        private void Set_DropdownItemsZArticleDynamic()
        {
            // A missing group entry or any other failure during the lookup falls through to the
            // catch and the plain labels.
            try
            {

                // DFX_Temp exists first only to hold the group text that the predicate reads while
                // First() runs.
                DropFxCache DFX_Temp = new DropFxCache();
                DFX_Temp.Group = Grid_ZArticle_Group.Text;
                // Only the first matching entry is used, and the match is an exact, case-sensitive
                // string comparison.
                DFX_Temp = G_DropCache.G.Article_Fx.Where(x => x.Group == DFX_Temp.Group).First();

                // The label format is the same as in the H-article editor: the cached name, two
                // spaces, then the slot in parentheses.
                Grid_ZArticle_Label_FX1.Content = DFX_Temp.FX1 + "  (FX1)";
                Grid_ZArticle_Label_FX2.Content = DFX_Temp.FX2 + "  (FX2)";
                Grid_ZArticle_Label_FX3.Content = DFX_Temp.FX3 + "  (FX3)";
                Grid_ZArticle_Label_FX4.Content = DFX_Temp.FX4 + "  (FX4)";
                Grid_ZArticle_Label_FX5.Content = DFX_Temp.FX5 + "  (FX5)";
                Grid_ZArticle_Label_FX6.Content = DFX_Temp.FX6 + "  (FX6)";
                Grid_ZArticle_Label_FX7.Content = DFX_Temp.FX7 + "  (FX7)";
                Grid_ZArticle_Label_FX8.Content = DFX_Temp.FX8 + "  (FX8)";
                Grid_ZArticle_Label_FX9.Content = DFX_Temp.FX9 + "  (FX9)";
                Grid_ZArticle_Label_FX10.Content = DFX_Temp.FX10 + "  (FX10)";
                Grid_ZArticle_Label_FX11.Content = DFX_Temp.FX11 + "  (FX11)";
                Grid_ZArticle_Label_FX12.Content = DFX_Temp.FX12 + "  (FX12)";
                Grid_ZArticle_Label_FX13.Content = DFX_Temp.FX13 + "  (FX13)";
                Grid_ZArticle_Label_FX14.Content = DFX_Temp.FX14 + "  (FX14)";
                Grid_ZArticle_Label_FX15.Content = DFX_Temp.FX15 + "  (FX15)";
            }
            catch
            {
                // Reset to the plain slot names, so labels left over from a previously selected
                // group are not kept.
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

        #region Bar

        /// <summary>
        /// Empties all four lists. Since they are the caller's collections, the caller loses those
        /// rows too. The module header combo boxes are not changed.
        /// </summary>
        private void Btn_Bar_ClearAll_Click(object sender, RoutedEventArgs e)
        {
            // The lists are cleared in place and not replaced, so the caller's references and the
            // grids' bindings still point at the same, now empty, instances.
            RAM_Modul_IO.Clear();
            RAM_HArticle.Clear();
            RAM_ZArticle.Clear();
            RAM_Interfaces.Clear();
            
            //Clear dgv
            Docking_Grid_IO_Datagrid.ItemsSource = null;
            // The ObservableCollections have already told the grids about the Clear. The
            // null-then-assign steps repeat the constructor's binding setup on the same instances.
            Docking_Grid_IO_Datagrid.CanUserAddRows = false;
            Docking_Grid_IO_Datagrid.ItemsSource = RAM_Modul_IO;

            Docking_Grid_HArticle_Datagrid.ItemsSource = null;
            Docking_Grid_HArticle_Datagrid.CanUserAddRows = false;
            Docking_Grid_HArticle_Datagrid.ItemsSource = RAM_HArticle;

            Docking_Grid_ZArticle_Datagrid.ItemsSource = null;
            Docking_Grid_ZArticle_Datagrid.CanUserAddRows = false;
            Docking_Grid_ZArticle_Datagrid.ItemsSource = RAM_ZArticle;

            Docking_Grid_Interfaces_Datagrid.ItemsSource = null;
            Docking_Grid_Interfaces_Datagrid.CanUserAddRows = false;
            Docking_Grid_Interfaces_Datagrid.ItemsSource = RAM_Interfaces;
        }
        #endregion

        // Save on close
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, whether from Escape or the window's own close button, and
            // nothing cancels it. The five header combo box texts therefore always overwrite the
            // fields of RAM_Modul, which is the caller's module object.
            RAM_Modul.Key = Cb_Modul_Key.Text;
            RAM_Modul.Type = Cb_Modul_Type.Text;
            RAM_Modul.Counter = Cb_Modul_Counter.Text;
            RAM_Modul.CPU = Cb_Modul_CPU_Name.Text;
            RAM_Modul.Power = Cb_Modul_Power.Text;
        }
        // Save the content on esc press
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window; it does not revert. Close raises Closing, which saves the
            // header fields, so edits survive Escape. Other keys pass through unhandled.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        #region MetroTab

        /// <summary>
        /// Shows one of the four grids, based on which tab reports IsSelected, and collapses the
        /// other three so they take no layout space.
        /// </summary>
        private void MetroTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {



            // A _IO
            if (Tab_IO.IsSelected)
            {
                // A _Modul_IO
                if (Grid_IO != null)
                {
                    // The null checks are needed because SelectionChanged can fire while
                    // InitializeComponent is still building the XAML, before grids declared later
                    // have been assigned.
                    Grid_IO.Visibility = Visibility.Visible;
                }
                // E _Modul_IO

                // A _HArticle
                if (Grid_HArticle != null)
                {
                    // Collapsed, not Hidden, so an inactive grid gives up its layout space and the
                    // visible one can fill the area.
                    Grid_HArticle.Visibility = Visibility.Collapsed;
                }
                // E _HArticle

                // A _ZArticle
                if (Grid_ZArticle != null)
                {
                    Grid_ZArticle.Visibility = Visibility.Collapsed;
                }
                // E _ZArticle

                // A _Interfaces
                if (Grid_Interfaces != null)
                {
                    Grid_Interfaces.Visibility = Visibility.Collapsed;
                }
                // E _Interfaces


            }
            // E _IO

            // A _HArticle
            if (Tab_HArticle.IsSelected)
            {
                // A _Modul_IO
                if (Grid_IO != null)
                {
                    // For the H-article tab, only Grid_HArticle is visible. The outcome depends
                    // only on IsSelected, so running the handler again applies the same state.
                    Grid_IO.Visibility = Visibility.Collapsed;
                }
                // E _Modul_IO

                // A _HArticle
                if (Grid_HArticle != null)
                {
                    Grid_HArticle.Visibility = Visibility.Visible;
                }
                // E _HArticle

                // A _ZArticle
                if (Grid_ZArticle != null)
                {
                    Grid_ZArticle.Visibility = Visibility.Collapsed;
                }
                // E _ZArticle

                // A _Interfaces
                if (Grid_Interfaces != null)
                {
                    Grid_Interfaces.Visibility = Visibility.Collapsed;
                }
                // E _Interfaces

            }
            // E _HArticle

            // A _ZArticle
            if (Tab_ZArticle.IsSelected)
            {
                // A _Modul_IO
                if (Grid_IO != null)
                {
                    // For the Z-article tab, only Grid_ZArticle is shown, using the same
                    // null-guarded pattern as the other branches.
                    Grid_IO.Visibility = Visibility.Collapsed;
                }
                // E _Modul_IO

                // A _HArticle
                if (Grid_HArticle != null)
                {
                    Grid_HArticle.Visibility = Visibility.Collapsed;
                }
                // E _HArticle

                // A _ZArticle
                if (Grid_ZArticle != null)
                {
                    Grid_ZArticle.Visibility = Visibility.Visible;
                }
                // E _ZArticle

                // A _Interfaces
                if (Grid_Interfaces != null)
                {
                    Grid_Interfaces.Visibility = Visibility.Collapsed;
                }
                // E _Interfaces

            }
            // E _ZArticle

            // A _Interfaces
            if (Tab_Interfaces.IsSelected)
            {
                // A _Modul_IO
                if (Grid_IO != null)
                {
                    // The four if blocks are separate checks, not else-if. A TabControl selects
                    // one tab at a time, so at most one block applies per call, and with no tab
                    // selected nothing changes.
                    Grid_IO.Visibility = Visibility.Collapsed;
                }
                // E _Modul_IO

                // A _HArticle
                if (Grid_HArticle != null)
                {
                    Grid_HArticle.Visibility = Visibility.Collapsed;
                }
                // E _HArticle

                // A _ZArticle
                if (Grid_ZArticle != null)
                {
                    Grid_ZArticle.Visibility = Visibility.Collapsed;
                }
                // E _ZArticle

                // A _Interfaces
                if (Grid_Interfaces != null)
                {
                    Grid_Interfaces.Visibility = Visibility.Visible;
                }
                // E _Interfaces

            }
            // E _Interfaces
        }

        #endregion

        #region PreviewTextInput
        /// <summary>
        /// Blocks typed input that contains any character other than 0-9 and the comma. Handled =
        /// true stops the text from reaching the control, so "7" and "," pass while "." and "a" are
        /// rejected.
        /// </summary>
        private void Cb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern has no anchors, so one disallowed character anywhere in e.Text is enough
            // for IsMatch to return true.
            e.Handled = new Regex("[^0-9,]+").IsMatch(e.Text);
        }
        /// <summary>
        /// Allows letters A-Z and a-z, digits, äöüÄÖÜ and ß, and the characters colon, comma,
        /// period and hyphen. Anything else, such as a space or a slash, is blocked.
        /// </summary>
        private void Cb_PreviewTextInput_Chars(object sender, TextCompositionEventArgs e)
        {
            // The hyphen at the end of the class is literal. For "a-1" no character falls outside
            // the class, so IsMatch is false and the input is accepted.
            e.Handled = new Regex("[^A-Za-z0-9äöüÄÖÜß:,.-]+").IsMatch(e.Text);
        }

        #endregion

        #region Modul_IO

        #region Inputs

        /// <summary>
        /// Appends a default ModulIO at the end. The grid shows it at once because it is bound to
        /// the same ObservableCollection.
        /// </summary>
        private void Docking_Grid_IO_Add_Click(object sender, RoutedEventArgs e)
        {
            RAM_Modul_IO.Add(new Classes.ModulIO());
        }
        /// <summary>
        /// Removes every selected IO row from RAM_Modul_IO, which is the caller's collection, so
        /// the rows are gone for the caller as well.
        /// </summary>
        private void Docking_Grid_IO_Delete_Click(object sender, RoutedEventArgs e)
        {


            // Copies the selection into a separate collection first. Each Remove drops a row from
            // the grid and so changes SelectedItems, and enumerating SelectedItems directly while
            // removing would fail once it changed.
            ObservableCollection<Classes.ModulIO> DELLY = new ObservableCollection<Classes.ModulIO>(Docking_Grid_IO_Datagrid.SelectedItems.Cast<Classes.ModulIO>());
            if (DELLY != null)
            {
                foreach (Classes.ModulIO Item in DELLY)
                {
                    // Remove returns false without an error if the item is no longer in the list,
                    // so a stale entry in the copy does no harm.
                    RAM_Modul_IO.Remove(Item);
                }
            }
        }
        /// <summary>
        /// Tunneling handler, so it sees Delete before the DataGrid and its cells do. It deletes
        /// the selected rows the same way as the Delete button.
        /// </summary>
        private void Docking_Grid_IO_Datagrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // The same snapshot as in the button handler, so the removals do not change the
                // collection being looped over.
                ObservableCollection<Classes.ModulIO> DELLY = new ObservableCollection<Classes.ModulIO>(Docking_Grid_IO_Datagrid.SelectedItems.Cast<Classes.ModulIO>());
                if (DELLY != null)
                {
                    foreach (Classes.ModulIO Item in DELLY)
                    {
                        RAM_Modul_IO.Remove(Item);
                    }

                }
                // Marking Delete as handled, even with nothing selected, keeps the DataGrid from
                // acting on the same key itself after the rows are already gone.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Moves the row the grid reports as SelectedItem one place toward the top. With several
        /// rows selected, only that one moves, and at index 0 nothing moves.
        /// </summary>
        private void Docking_Grid_IO_Up_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_IO_Datagrid.SelectedItem is Classes.ModulIO selectedItem)
            {
                // Example: for [A,B,C] with B selected, index is 1. Remove gives [A,C] and Insert
                // at 0 gives [B,A,C].
                var index = RAM_Modul_IO.IndexOf(selectedItem);
                if (index > 0)
                {
                    RAM_Modul_IO.Remove(selectedItem);
                    RAM_Modul_IO.Insert(index - 1, selectedItem);
                    // Removing the row dropped it from the selection, so it is added back to
                    // SelectedItems. This adds it to any rows still selected instead of replacing
                    // them.
                    Docking_Grid_IO_Datagrid.SelectedItems.Add(selectedItem);
                }
                // Refresh rebuilds the grid's view of RAM_Modul_IO. It runs whenever an item is
                // selected, even when the row was already at the top.
                Docking_Grid_IO_Datagrid.Items.Refresh();
            }
        }
        /// <summary>
        /// Moves the row the grid reports as SelectedItem one place toward the bottom. The last row
        /// stays where it is.
        /// </summary>
        private void Docking_Grid_IO_Dw_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_IO_Datagrid.SelectedItem is Classes.ModulIO selectedItem)
            {
                var index = RAM_Modul_IO.IndexOf(selectedItem);
                // The limit is Count - 1. For [A,B,C] with C at index 2, 2 < 2 fails and nothing
                // moves. With B at index 1, Remove then Insert(2) gives [A,C,B].
                if (index < RAM_Modul_IO.Count - 1)
                {
                    RAM_Modul_IO.Remove(selectedItem);
                    RAM_Modul_IO.Insert(index + 1, selectedItem);
                    // Assigning SelectedItem replaces the whole selection with the moved row,
                    // whereas the Up handler adds the row to the selection.
                    Docking_Grid_IO_Datagrid.SelectedItem = selectedItem;
                }
                // Same refresh as in the Up handler, run whether or not the row moved.
                Docking_Grid_IO_Datagrid.Items.Refresh();
            }
        }

        #endregion

        #region Mass Edit
        /// <summary>
        /// Copies Name from the row at SelectedItems[0] to every other selected row. The value
        /// comes from that row, not from the sender, so what spreads is whatever that row holds
        /// when the event fires.
        /// </summary>
        private void Grid_IO_Name_Change(object sender, RoutedEventArgs e)
        {
            var selected = Docking_Grid_IO_Datagrid.SelectedItems;

            if (selected != null)
            {
                // Starting at 1 skips the source row. With three rows selected and Name "Pump" on
                // row 0, rows 1 and 2 become "Pump". With zero or one row selected, the loop does
                // not run.
                for (int i = 1; i < selected.Count; i++)
                {
                    // sel is fetched again on each pass, but it always refers to the same row,
                    // SelectedItems[0].
                    Classes.ModulIO sel = selected[0] as Classes.ModulIO;
                    (selected[i] as Classes.ModulIO).Name = sel.Name;
                }
            }

        }

        /// <summary>
        /// Same propagation for Description: the first selected row's value overwrites it on the
        /// other selected rows. Rows that are not selected are not touched.
        /// </summary>
        private void Grid_IO_Description_Change(object sender, RoutedEventArgs e)
        {
            var selected = Docking_Grid_IO_Datagrid.SelectedItems;

            if (selected != null)
            {
                // Example: with two rows selected, only SelectedItems[1] receives the Description
                // of SelectedItems[0].
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.ModulIO sel = selected[0] as Classes.ModulIO;
                    (selected[i] as Classes.ModulIO).Description = sel.Description;
                }
            }

        }

        /// <summary>
        /// Spreads the Filter value of the first selected IO row to the rest of the selection, in
        /// the same way as Name and Description.
        /// </summary>
        private void Grid_IO_Filter_Change(object sender, RoutedEventArgs e)
        {
            var selected = Docking_Grid_IO_Datagrid.SelectedItems;

            if (selected != null)
            {
                // The loop bound is SelectedItems.Count, read on each pass. Nothing here changes
                // the selection, so the count stays the same during the loop.
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.ModulIO sel = selected[0] as Classes.ModulIO;
                    (selected[i] as Classes.ModulIO).Filter = sel.Filter;
                }
            }

        }

        /// <summary>
        /// Spreads AI from the first selected row to the other selected rows. The value is assigned
        /// as it is, with no conversion.
        /// </summary>
        private void Grid_IO_AI_Change(object sender, RoutedEventArgs e)
        {
            var selected = Docking_Grid_IO_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.ModulIO sel = selected[0] as Classes.ModulIO;
                    (selected[i] as Classes.ModulIO).AI = sel.AI;
                }
            }
        }

        /// <summary>
        /// Same for AO: every selected row after the first takes over the first row's AO value.
        /// </summary>
        private void Grid_IO_AO_Change(object sender, RoutedEventArgs e)
        {
            var selected = Docking_Grid_IO_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.ModulIO sel = selected[0] as Classes.ModulIO;
                    (selected[i] as Classes.ModulIO).AO = sel.AO;
                }
            }
        }

        /// <summary>
        /// Same for BI. With a single row selected, the handler changes nothing.
        /// </summary>
        private void Grid_IO_BI_Change(object sender, RoutedEventArgs e)
        {
            var selected = Docking_Grid_IO_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.ModulIO sel = selected[0] as Classes.ModulIO;
                    (selected[i] as Classes.ModulIO).BI = sel.BI;
                }
            }
        }

        /// <summary>
        /// Same for BO. Together with AI, AO and BI, these four handlers make the IO fields follow
        /// the first selected row across a multi-row selection.
        /// </summary>
        private void Grid_IO_BO_Change(object sender, RoutedEventArgs e)
        {
            var selected = Docking_Grid_IO_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.ModulIO sel = selected[0] as Classes.ModulIO;
                    (selected[i] as Classes.ModulIO).BO = sel.BO;
                }
            }
        }
        #endregion

        #endregion

        #region HArticles

        #region Inputs
        /// <summary>
        /// Appends an empty Classes.Article to RAM_HArticle. It appears at the end of the H-article
        /// grid through the binding.
        /// </summary>
        private void Docking_Grid_HArticle_Add_Click(object sender, RoutedEventArgs e)
        {
            RAM_HArticle.Add(new Classes.Article());
        }

        /// <summary>
        /// Removes the selected H-article rows. The snapshot lets the loop remove rows without
        /// changing the collection it is iterating.
        /// </summary>
        private void Docking_Grid_HArticle_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Cast<Classes.Article> works here because the placeholder row is off, so
            // SelectedItems holds only Article rows.
            ObservableCollection<Classes.Article> DELLY = new ObservableCollection<Classes.Article>(Docking_Grid_HArticle_Datagrid.SelectedItems.Cast<Classes.Article>());
            if (DELLY != null)
            {
                foreach (Classes.Article Item in DELLY)
                {
                    RAM_HArticle.Remove(Item);
                }
            }
        }

        /// <summary>
        /// Tunneling Delete handler for the H-article grid. It behaves the same as the IO grid's
        /// handler.
        /// </summary>
        private void Docking_Grid_HArticle_Datagrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Snapshot taken before removing, so that changes to the selection do not affect
                // the loop.
                ObservableCollection<Classes.Article> DELLY = new ObservableCollection<Classes.Article>(Docking_Grid_HArticle_Datagrid.SelectedItems.Cast<Classes.Article>());
                if (DELLY != null)
                {
                    foreach (Classes.Article Item in DELLY)
                    {
                        RAM_HArticle.Remove(Item);
                    }

                }
                // Handled even when nothing is selected, so the DataGrid never processes this
                // Delete key itself.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Moves the row the grid reports as SelectedItem up by one. Unlike the IO handler it does
        /// not call Items.Refresh; the collection's Remove and Insert notifications keep the grid
        /// up to date.
        /// </summary>
        private void Docking_Grid_HArticle_Up_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_HArticle_Datagrid.SelectedItem is Classes.Article selectedItem)
            {
                var index = RAM_HArticle.IndexOf(selectedItem);
                if (index > 0)
                {
                    RAM_HArticle.Remove(selectedItem);
                    RAM_HArticle.Insert(index - 1, selectedItem);
                    // The moved row is added back to the selection, leaving any other selected
                    // rows selected as well.
                    Docking_Grid_HArticle_Datagrid.SelectedItems.Add(selectedItem);
                }
            }
        }
        /// <summary>
        /// Moves the selected H-article row down by one. Nothing happens when the row is already
        /// last.
        /// </summary>
        private void Docking_Grid_HArticle_Dw_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_HArticle_Datagrid.SelectedItem is Classes.Article selectedItem)
            {
                var index = RAM_HArticle.IndexOf(selectedItem);
                if (index < RAM_HArticle.Count - 1)
                {
                    RAM_HArticle.Remove(selectedItem);
                    RAM_HArticle.Insert(index + 1, selectedItem);
                    // Replaces the selection with the moved row, so after moving down only that
                    // row is selected.
                    Docking_Grid_HArticle_Datagrid.SelectedItem = selectedItem;
                }
            }
        }


        #endregion

        #region Mass Edit

        // Name
        private void Grid_HArticle_Name_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies Name from SelectedItems[0] to the other selected H-article rows. It takes
            // TextChangedEventArgs, so it runs on each change of the text.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Name = sel.Name;
                }
            }
        }

        // Description
        private void Grid_HArticle_Description_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads Description from the first selected article to the others, each time the
            // text changes.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Description = sel.Description;
                }
            }
        }

        // Group
        private void Grid_HArticle_Group_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Group from the first selected row, then renames the FX labels. A group
            // change alters what FX1 to FX15 mean, so the labels must follow.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Group = sel.Group;
                }
            }
            // Runs even when fewer than two rows are selected, so the labels update whenever the
            // group changes, with or without mass editing.
            Set_DropdownItemsHArticleDynamic();
        }

        // Quantity
        private void Grid_HArticle_Quantity_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads Quantity from the first selected row. The assignment copies the property as
            // it is; no arithmetic is done here.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Quantity = sel.Quantity;
                }
            }
        }

        // Unit
        private void Grid_HArticle_Unit_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Unit from the first selected article to the rest of the selection.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Unit = sel.Unit;
                }
            }
        }

        // Manufacturer_Long
        private void Grid_HArticle_Manufacturer_Long_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Manufacturer_Long. This is the same field that CopyFile uses as the first
            // folder level, through the Manufacturer_Long combo box text.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Manufacturer_Long = sel.Manufacturer_Long;
                }
            }
        }

        // Manufacturer_Short
        private void Grid_HArticle_Manufacturer_Short_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Manufacturer_Short from the first selected row to the others.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Manufacturer_Short = sel.Manufacturer_Short;
                }
            }
        }

        //OrderNumber_Change
        private void Grid_HArticle_OrderNumber_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads OrderNumber to every selected row after the first, each time the text
            // changes.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).OrderNumber = sel.OrderNumber;
                }
            }
        }

        //EAN  _Change
        private void Grid_HArticle_EAN_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads EAN from the first selected row. The text is copied as it is, with no format
            // check.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).EAN = sel.EAN;
                }
            }
        }

        //Supplier
        private void Grid_HArticle_Supplier_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Supplier across the selection.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Supplier = sel.Supplier;
                }
            }
        }

        //Mark
        private void Grid_HArticle_Mark_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Mark from the first selected article to the other selected ones.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Mark = sel.Mark;
                }
            }
        }

        //Note
        private void Grid_HArticle_Note_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Note across the selected H-article rows.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Note = sel.Note;
                }
            }
        }

        //Comment
        private void Grid_HArticle_Comment_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Comment across the selected H-article rows.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Comment = sel.Comment;
                }
            }
        }

        //OnSite
        private void Grid_HArticle_OnSite_Change(object sender, RoutedEventArgs e)
        {
            // Spreads OnSite from the first selected row to the others.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).OnSite = sel.OnSite;
                }
            }
        }

        // Group Changed
        private void Grid_HArticle_Group_DropDownClosed(object sender, EventArgs e)
        {
            // Runs when the Group drop-down closes, even if the choice did not change. It repeats
            // the Group copy and the label refresh of Grid_HArticle_Group_Change, so either event
            // keeps rows and labels in step.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Group = sel.Group;
                }
            }
            // Renames the FX labels for the group now held in the Group combo box text.
            Set_DropdownItemsHArticleDynamic();
        }

        // FX1
        private void Grid_HArticle_FX1_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads FX1 from the first selected row. The meaning of FX1 depends on the group, as
            // shown by the label that Set_DropdownItemsHArticleDynamic sets.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX1 = sel.FX1;
                }
            }
        }

        // FX2
        private void Grid_HArticle_FX2_Change(object sender, TextChangedEventArgs e)
        {
            // Same propagation for FX2, on each text change.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX2 = sel.FX2;
                }
            }
        }

        // FX3
        private void Grid_HArticle_FX3_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX3: the first selected row's value overwrites the other selected rows.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX3 = sel.FX3;
                }
            }
        }

        // FX4
        private void Grid_HArticle_FX4_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX4.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX4 = sel.FX4;
                }
            }
        }

        // FX5
        private void Grid_HArticle_FX5_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX5.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX5 = sel.FX5;
                }
            }
        }

        // FX6
        private void Grid_HArticle_FX6_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX6.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX6 = sel.FX6;
                }
            }
        }

        // FX7
        private void Grid_HArticle_FX7_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX7.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX7 = sel.FX7;
                }
            }
        }
        // FX8
        private void Grid_HArticle_FX8_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX8.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX8 = sel.FX8;
                }
            }
        }

        // FX9
        private void Grid_HArticle_FX9_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX9.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX9 = sel.FX9;
                }
            }
        }

        // FX10
        private void Grid_HArticle_FX10_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX10.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX10 = sel.FX10;
                }
            }
        }

        // FX11
        private void Grid_HArticle_FX11_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX11.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX11 = sel.FX11;
                }
            }
        }

        // FX12
        private void Grid_HArticle_FX12_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX12.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX12 = sel.FX12;
                }
            }
        }

        // FX13
        private void Grid_HArticle_FX13_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX13.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX13 = sel.FX13;
                }
            }
        }

        // FX14
        private void Grid_HArticle_FX14_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX14.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX14 = sel.FX14;
                }
            }
        }
        // FX15
        private void Grid_HArticle_FX15_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX15, the last of the fifteen FX fields.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX15 = sel.FX15;
                }
            }
        }

        // File_Path_1
        private void Grid_HArticle_File_Path_1_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_1 typed by hand. Paths set through the file button are written to
            // every selected row by that handler instead.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_1 = sel.File_Path_1;
                }
            }
        }

        // File_Path_2
        private void Grid_HArticle_File_Path_2_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_2 from the first selected row to the others.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_2 = sel.File_Path_2;
                }
            }
        }

        // File_Path_3
        private void Grid_HArticle_File_Path_3_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_3 from the first selected row to the others.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_3 = sel.File_Path_3;
                }
            }
        }

        // File_Path_4
        private void Grid_HArticle_File_Path_4_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_4 from the first selected row to the others.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_4 = sel.File_Path_4;
                }
            }
        }

        //File_Function_1_Change
        private void Grid_HArticle_File_Function_1_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_1. The function box's text is also the folder level CopyFile
            // uses for file slot 1.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_1 = sel.File_Function_1;
                }
            }
        }

        //File_Function_2_Change
        private void Grid_HArticle_File_Function_2_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_2, which the file-2 button passes to CopyFile.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_2 = sel.File_Function_2;
                }
            }
        }

        //File_Function_3_Change
        private void Grid_HArticle_File_Function_3_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_3, which the file-3 button passes to CopyFile.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_3 = sel.File_Function_3;
                }
            }
        }

        //File_Function_4_Change
        private void Grid_HArticle_File_Function_4_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_4, which the file-4 button passes to CopyFile.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_4 = sel.File_Function_4;
                }
            }
        }

        //Tender_Long
        private void Grid_HArticle_Tender_Long_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Spreads Tender_Long on each text change.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Long = sel.Tender_Long;
                }
            }
        }

        //Tender_Short
        private void Grid_HArticle_Tender_Short_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Spreads Tender_Short on each text change.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Short = sel.Tender_Short;
                }
            }
        }

        //Tender_Type
        private void Grid_HArticle_Tender_Type_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Tender_Type picked from the Article_Tender_Type list.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Type = sel.Tender_Type;
                }
            }
        }

        //Tender_Group
        private void Grid_HArticle_Tender_Group_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Tender_Group picked from the Article_Tender_Group list.
            var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Group = sel.Tender_Group;
                }
            }
        }
        #endregion


        #endregion

        #region ZArtikel

        #region Inputs
        /// <summary>
        /// Appends an empty Classes.Article to RAM_ZArticle, which is the caller's Z-article list.
        /// </summary>
        private void Docking_Grid_ZArticle_Add_Click(object sender, RoutedEventArgs e)
        {
            RAM_ZArticle.Add(new Classes.Article());
        }

        /// <summary>
        /// Removes the selected Z-article rows, using a snapshot so that removing rows cannot
        /// disturb the loop.
        /// </summary>
        private void Docking_Grid_ZArticle_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<Classes.Article> DELLY = new ObservableCollection<Classes.Article>(Docking_Grid_ZArticle_Datagrid.SelectedItems.Cast<Classes.Article>());
            if (DELLY != null)
            {
                foreach (Classes.Article Item in DELLY)
                {
                    RAM_ZArticle.Remove(Item);
                }
            }
        }

        /// <summary>
        /// Tunneling Delete handler for the Z-article grid. It works the same as the H-article
        /// grid's handler.
        /// </summary>
        private void Docking_Grid_ZArticle_Datagrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // The selection is copied first because each Remove changes the grid's
                // SelectedItems.
                ObservableCollection<Classes.Article> DELLY = new ObservableCollection<Classes.Article>(Docking_Grid_ZArticle_Datagrid.SelectedItems.Cast<Classes.Article>());
                if (DELLY != null)
                {
                    foreach (Classes.Article Item in DELLY)
                    {
                        RAM_ZArticle.Remove(Item);
                    }

                }
                // Handled in all cases for the Delete key, so the DataGrid does not act on it
                // itself.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Moves the row the grid reports as SelectedItem up by one. For [A,B] with B selected, the
        /// result is [B,A]. The first row does not move.
        /// </summary>
        private void Docking_Grid_ZArticle_Up_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_ZArticle_Datagrid.SelectedItem is Classes.Article selectedItem)
            {
                var index = RAM_ZArticle.IndexOf(selectedItem);
                if (index > 0)
                {
                    RAM_ZArticle.Remove(selectedItem);
                    RAM_ZArticle.Insert(index - 1, selectedItem);
                    // The row is added back to the selection after the remove and insert, and
                    // other selected rows remain selected.
                    Docking_Grid_ZArticle_Datagrid.SelectedItems.Add(selectedItem);
                }
            }
        }
        /// <summary>
        /// Moves the selected Z-article row down by one. The Count - 1 limit leaves the last row
        /// where it is.
        /// </summary>
        private void Docking_Grid_ZArticle_Dw_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_ZArticle_Datagrid.SelectedItem is Classes.Article selectedItem)
            {
                var index = RAM_ZArticle.IndexOf(selectedItem);
                if (index < RAM_ZArticle.Count - 1)
                {
                    RAM_ZArticle.Remove(selectedItem);
                    RAM_ZArticle.Insert(index + 1, selectedItem);
                    // The selection becomes only the moved row.
                    Docking_Grid_ZArticle_Datagrid.SelectedItem = selectedItem;
                }
            }
        }


        #endregion

        #region Mass Edit 

        // Name
        private void Grid_ZArticle_Name_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies Name from SelectedItems[0] of the Z-article grid to the other selected
            // Z-article rows, on each text change.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Name = sel.Name;
                }
            }
        }

        // Description
        private void Grid_ZArticle_Description_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads Description across the selected Z-article rows.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Description = sel.Description;
                }
            }
        }

        // Group
        private void Grid_ZArticle_Group_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Group, then renames the Z-article FX labels, because the group decides what
            // the FX fields mean.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Group = sel.Group;
                }
            }
            // Always called, so the labels follow the group even with one row selected.
            Set_DropdownItemsZArticleDynamic();
        }

        // Quantity
        private void Grid_ZArticle_Quantity_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads Quantity from the first selected Z-article row.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Quantity = sel.Quantity;
                }
            }
        }

        // Unit
        private void Grid_ZArticle_Unit_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Unit across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Unit = sel.Unit;
                }
            }
        }

        // Manufacturer_Long
        private void Grid_ZArticle_Manufacturer_Long_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Manufacturer_Long. The Z-article file buttons pass this combo box's text to
            // CopyFile as the first folder level.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Manufacturer_Long = sel.Manufacturer_Long;
                }
            }
        }

        // Manufacturer_Short
        private void Grid_ZArticle_Manufacturer_Short_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Manufacturer_Short across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Manufacturer_Short = sel.Manufacturer_Short;
                }
            }
        }

        //OrderNumber_Change
        private void Grid_ZArticle_OrderNumber_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads OrderNumber across the Z-article selection, on each text change.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).OrderNumber = sel.OrderNumber;
                }
            }
        }

        //EAN  _Change
        private void Grid_ZArticle_EAN_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads EAN across the Z-article selection, copied as it is.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).EAN = sel.EAN;
                }
            }
        }

        //Supplier
        private void Grid_ZArticle_Supplier_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Supplier across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Supplier = sel.Supplier;
                }
            }
        }
        //Mark
        private void Grid_ZArticle_Mark_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Mark across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Mark = sel.Mark;
                }
            }
        }

        //Note
        private void Grid_ZArticle_Note_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Note across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Note = sel.Note;
                }
            }
        }

        //Comment
        private void Grid_ZArticle_Comment_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Comment across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Comment = sel.Comment;
                }
            }
        }

        //OnSite
        private void Grid_ZArticle_OnSite_Change(object sender, RoutedEventArgs e)
        {
            // Spreads OnSite across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).OnSite = sel.OnSite;
                }
            }
        }

        // Group Changed
        private void Grid_ZArticle_Group_DropDownClosed(object sender, EventArgs e)
        {
            // Runs each time the Z-article Group drop-down closes, changed or not. It repeats the
            // Group copy and the label refresh.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Group = sel.Group;
                }
            }
            // Renames the Z-article FX labels for the current group text.
            Set_DropdownItemsZArticleDynamic();
        }

        // FX1
        private void Grid_ZArticle_FX1_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads FX1 across the Z-article selection. Its meaning comes from the group's
            // Article_Fx entry.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX1 = sel.FX1;
                }
            }
        }

        // FX2
        private void Grid_ZArticle_FX2_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX2 in the Z-article grid.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX2 = sel.FX2;
                }
            }
        }

        // FX3
        private void Grid_ZArticle_FX3_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX3.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX3 = sel.FX3;
                }
            }
        }

        // FX4
        private void Grid_ZArticle_FX4_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX4.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX4 = sel.FX4;
                }
            }
        }

        // FX5
        private void Grid_ZArticle_FX5_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX5.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX5 = sel.FX5;
                }
            }
        }

        // FX6
        private void Grid_ZArticle_FX6_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX6.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX6 = sel.FX6;
                }
            }
        }

        // FX7
        private void Grid_ZArticle_FX7_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX7.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX7 = sel.FX7;
                }
            }
        }
        // FX8
        private void Grid_ZArticle_FX8_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX8.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX8 = sel.FX8;
                }
            }
        }

        // FX9
        private void Grid_ZArticle_FX9_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX9.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX9 = sel.FX9;
                }
            }
        }

        // FX10
        private void Grid_ZArticle_FX10_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX10.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX10 = sel.FX10;
                }
            }
        }

        // FX11
        private void Grid_ZArticle_FX11_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX11.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX11 = sel.FX11;
                }
            }
        }

        // FX12
        private void Grid_ZArticle_FX12_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX12.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX12 = sel.FX12;
                }
            }
        }

        // FX13
        private void Grid_ZArticle_FX13_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX13.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX13 = sel.FX13;
                }
            }
        }

        // FX14
        private void Grid_ZArticle_FX14_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX14.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX14 = sel.FX14;
                }
            }
        }
        // FX15
        private void Grid_ZArticle_FX15_Change(object sender, TextChangedEventArgs e)
        {
            // Same for FX15.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).FX15 = sel.FX15;
                }
            }
        }


        // File_Path_1
        private void Grid_ZArticle_File_Path_1_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_1 typed by hand into the Z-article editor.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_1 = sel.File_Path_1;
                }
            }
        }

        // File_Path_2
        private void Grid_ZArticle_File_Path_2_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_2 across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_2 = sel.File_Path_2;
                }
            }
        }

        // File_Path_3
        private void Grid_ZArticle_File_Path_3_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_3 across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_3 = sel.File_Path_3;
                }
            }
        }

        // File_Path_4
        private void Grid_ZArticle_File_Path_4_Change(object sender, TextChangedEventArgs e)
        {
            // Spreads File_Path_4 across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Path_4 = sel.File_Path_4;
                }
            }
        }

        //File_Function_1_Change
        private void Grid_ZArticle_File_Function_1_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_1. The Z-article file-1 button also uses its combo box text as
            // CopyFile's second folder level.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_1 = sel.File_Function_1;
                }
            }
        }

        //File_Function_2_Change
        private void Grid_ZArticle_File_Function_2_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_2 across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_2 = sel.File_Function_2;
                }
            }
        }

        //File_Function_3_Change
        private void Grid_ZArticle_File_Function_3_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_3 across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_3 = sel.File_Function_3;
                }
            }
        }

        //File_Function_4_Change
        private void Grid_ZArticle_File_Function_4_Change(object sender, RoutedEventArgs e)
        {
            // Spreads File_Function_4 across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).File_Function_4 = sel.File_Function_4;
                }
            }
        }
        //Tender_Long
        private void Grid_ZArticle_Tender_Long_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Spreads Tender_Long across the Z-article selection, on each text change.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Long = sel.Tender_Long;
                }
            }
        }

        //Tender_Short
        private void Grid_ZArticle_Tender_Short_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Spreads Tender_Short across the Z-article selection, on each text change.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Short = sel.Tender_Short;
                }
            }
        }

        //Tender_Type
        private void Grid_ZArticle_Tender_Type_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Tender_Type across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Type = sel.Tender_Type;
                }
            }
        }

        //Tender_Group
        private void Grid_ZArticle_Tender_Group_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Tender_Group across the Z-article selection.
            var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Article sel = selected[0] as Classes.Article;
                    (selected[i] as Classes.Article).Tender_Group = sel.Tender_Group;
                }
            }
        }
        #endregion

        #endregion

        #region Files

        /// <summary>
        /// Open a file from any point 
        /// </summary>
        public void OpenFile(string _path)
        {
            // Expands one of three tokens, checked in this order: $DB$ to the local resources root
            // and $DBSRV$ to the server resources root, both followed by \Article\XFilesArticle,
            // then $PRJ$ to the project path followed by \XFilesArticle. Any other text is started
            // as it is.
            try
            {
                // Contains is used, not StartsWith, so a token anywhere in the path counts, and
                // Replace swaps every occurrence. "$DBSRV$" does not contain "$DB$" as a
                // substring, so a server path is not caught here.
                if (_path.Contains("$DB$"))
                {
                    // Open File from cached
                    string  Pfad = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                    // Example: $DB$\Mfr\Manual\a.pdf becomes
                    // <Pfad_ResourcenXLocal>\Article\XFilesArticle\Mfr\Manual\a.pdf.
                    _path = _path.Replace("$DB$", Pfad);

                    // UseShellExecute = true hands the path to the Windows shell, which opens a
                    // document with its associated program. Without it, on .NET Core and later,
                    // Process.Start would try to run the file as an executable.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                    return;
                }
                else
                {
                    if(_path.Contains("$DBSRV$"))
                    {
                        // open File from database on Server
                        string Pfad = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        // Example: $DBSRV$\Mfr\Manual\a.pdf becomes
                        // <Pfad_ResourcenXServer>\Article\XFilesArticle\Mfr\Manual\a.pdf, which
                        // has the same layout as the local store but a different root.
                        _path = _path.Replace("$DBSRV$", Pfad);
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                        return;
                    }
                    else
                    {
                        if(_path.Contains("$PRJ$"))
                        {
                            // projectpfad
                            string Pfad = G_ProjectCache.G.Path + "\\XFilesArticle";
                            // This reverses the path that CopyFile stores: $PRJ$\Mfr\Manual\a.pdf
                            // becomes <G_ProjectCache.G.Path>\XFilesArticle\Mfr\Manual\a.pdf,
                            // where CopyFile put the copy.
                            _path = _path.Replace("$PRJ$", Pfad);
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                            return;

                        }
                        else
                        {
                            // the path is absolut
                            if (!_path.Contains("$PRJ$") && !_path.Contains("$DB$") && !_path.Contains("$DBSRV$"))
                            {
                                // A path without a token goes to the shell unchanged. An empty
                                // string makes Process.Start throw, and the catch turns that into
                                // an error box.
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_path) { UseShellExecute = true });
                                return;
                            }
                        }
                    }
                }
               
                // Set Focus back
                this.Focus();
                this.Activate();
            }
            catch (Exception E)
            {

                // Any failure, such as a missing file, an empty path or no associated program, is
                // shown with E.ToString(), so the message includes the exception type and stack
                // trace.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), E.ToString(), XMessageBoxType.Error);
                // Set Focus back
                this.Focus();
                // Focus and Activate bring this window back to the front after the message box
                // closes.
                this.Activate();
            }
        }
        /// <summary>
        /// Copy a file to its right location
        /// </summary>
        /// <returns>$PRJ$\\paht\\file.yxs</returns>
        /// 
        public string CopyFile(string _manufacturer, string _group, string _function, string _pathFile, string _fileName)
        {
            // Asks for confirmation and copies _pathFile to
            // <project>\XFilesArticle\<manufacturer>\<function>\<_fileName>, returning the $PRJ$
            // form of that location. If the user declines, it returns the original path; on any
            // exception it returns an empty string.
            try
            {
                // A manufacturer of exactly one space becomes "M", and the next line turns an
                // empty one into "M", so this folder level is never blank. Other values, including
                // longer runs of spaces, are kept as they are.
                _manufacturer = (_manufacturer.Length == 1 && _manufacturer.Contains(" ")) ? "M" : _manufacturer;
                _manufacturer = _manufacturer.Length > 0 ? _manufacturer : "M";

                // The same rule for the function, with "F" as the substitute: " " and "" both
                // become "F".
                _function = (_function.Length == 1 && _function.Contains(" ")) ? "F" : _function;
                _function = _function.Length > 0 ? _function : "F";


                string ReturnPath = "";

                string Pfad_Write = "";
                string Pfad_Copy = "";
                string Pfad_FullPath = "";

                // Pfad_Write is the value stored in the article. The $PRJ$ token keeps the
                // reference tied to the project, and OpenFile expands it later. With manufacturer
                // "Mfr", function "Manual" and file "a.pdf", it is $PRJ$\Mfr\Manual\a.pdf.
                Pfad_Write = "$PRJ$" + "\\" + _manufacturer + "\\" + _function + "\\" + _fileName;
                // Pfad_FullPath is the target folder, with a trailing separator, and Pfad_Copy is
                // the target file. Both sit under G_ProjectCache.G.Path\XFilesArticle, the same
                // root OpenFile uses for $PRJ$.
                Pfad_FullPath = G_ProjectCache.G.Path + "\\XFilesArticle" + "\\" + _manufacturer + "\\" + _function + "\\";
                Pfad_Copy = G_ProjectCache.G.Path + "\\XFilesArticle" + "\\" + _manufacturer + "\\" + _function + "\\" + _fileName;

                MessageBoxResult yesno1;
                // The first prompt shows the target path and asks whether to store the file there.
                // Any answer other than Yes goes to the default branch.
                yesno1 = XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileReferenceInDatabaseQ") + "\n" + Pfad_Copy, XMessageBoxType.ConfirmationWithYesNo);
                switch (yesno1)
                {
                    case (MessageBoxResult.Yes):

                        // CreateDirectory builds every missing level, so a new manufacturer and
                        // function folder pair is created in one call.
                        if (!System.IO.Directory.Exists(Pfad_FullPath))
                        {
                            System.IO.Directory.CreateDirectory(Pfad_FullPath);
                        }
                       
                        // If a file with the same name is already in that folder, the user is
                        // asked before anything is overwritten.
                        if (System.IO.File.Exists(Pfad_Copy))
                        {
                            MessageBoxResult Replace;
                            Replace = XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + Pfad_Copy, XMessageBoxType.ConfirmationWithYesNo);
                            switch (Replace)
                            {
                                case (MessageBoxResult.Yes):
                                    // Compares full paths without regard to case, as Windows paths
                                    // work. If the user picked the very file already in the target
                                    // place, deleting first would destroy the source, so the copy
                                    // is skipped and the existing file is kept.
                                    if (!string.Equals(System.IO.Path.GetFullPath(_pathFile), System.IO.Path.GetFullPath(Pfad_Copy), StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Delete comes before Copy because File.Copy without its
                                        // overwrite flag throws when the target exists.
                                        System.IO.File.Delete(Pfad_Copy);
                                        System.IO.File.Copy(_pathFile, Pfad_Copy);
                                    }
                                    ReturnPath = Pfad_Write;
                                    break;
                                // Declining the replacement still returns Pfad_Write, so the
                                // article then points at the file already in the target place, not
                                // at the file just picked.
                                default:
                                    ReturnPath = Pfad_Write;
                                    break;
                            }
                        }
                        else
                        {
                            // No file of that name exists yet, so a plain copy is enough, and the
                            // token path is returned.
                            System.IO.File.Copy(_pathFile, Pfad_Copy);
                            ReturnPath = Pfad_Write;
                        }
                        break;
                    default:
                        // When the first prompt is declined, no copy is made and the chosen path
                        // is returned unchanged. The article then stores an absolute path, which
                        // OpenFile starts without any expansion.
                        ReturnPath = _pathFile;
                        break;


                }
                // Set Focus back
                this.Focus();
                // Returns focus to this window after the message boxes, before the result goes
                // back to the caller.
                this.Activate();

                return ReturnPath;
            }
            catch (Exception E)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), E.ToString(), XMessageBoxType.Error);
                // Set Focus back
                this.Focus();
                this.Activate();
                // On failure, an empty return flows into the caller's text box and into the
                // selected rows' path field.
                return "";
            }    
        }

        //HARTICLE //A
        #region HArticle File1
        // FilePath //A
        //File
        private void Grid_HArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
        {
            // Passes the text box's current text, which may be a token path from CopyFile, to
            // OpenFile for expansion and launch.
            OpenFile(Grid_HArticle_File_Path_1.Text.ToString());
        }
        /// <summary>
        /// Lets the user pick a file, stores it through CopyFile and writes the resulting path into
        /// the text box and into every selected H-article row.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                // RestoreDirectory sets the process's current directory back to its earlier value
                // after the dialog closes, wherever the user browsed.
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The arguments come from the editor controls, not from the rows:
                    // Manufacturer_Long text and File_Function_1 text choose the folder levels,
                    // and the dialog supplies the full path and the bare file name.
                    Grid_HArticle_File_Path_1.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_1.Text ,openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // This loop starts at 0, unlike the mass-edit loops, because the value
                        // comes from the text box and not from the first selected row. Every
                        // selected row, the first included, gets it.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_1 = Grid_HArticle_File_Path_1.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            // Runs after success, after a cancelled dialog and after a swallowed exception alike,
            // bringing this window back to the front.
            this.Activate();
        }
        #endregion   
        #region HArticle File2

        // FilePath //A
        //File
        private void Grid_HArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
        {
            // Opens file slot 2 through OpenFile, which expands any token in the text.
            OpenFile(Grid_HArticle_File_Path_2.Text.ToString());
        }
        /// <summary>
        /// Same pick, copy and store sequence as slot 1, but with File_Function_2 as the folder
        /// level and File_Path_2 as the target field.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // CopyFile shows its own prompts and returns either the $PRJ$ path, the
                    // original path or an empty string, and whichever it returns lands in the text
                    // box.
                    Grid_HArticle_File_Path_2.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_2.Text, openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // Writes the same value to every selected row, starting at index 0.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_2 = Grid_HArticle_File_Path_2.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            this.Activate();
        }
        #endregion    
        #region HArticle File3

        // FilePath //A
        //File
        private void Grid_HArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
        {
            // Opens file slot 3 through OpenFile.
            OpenFile(Grid_HArticle_File_Path_3.Text.ToString());
        }
        /// <summary>
        /// Pick, copy and store for slot 3, using File_Function_3 and File_Path_3.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The manufacturer and function values are read from the editor's combo boxes
                    // when the dialog is confirmed.
                    Grid_HArticle_File_Path_3.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_3.Text, openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // Each selected row, the first included, receives the new File_Path_3.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_3 = Grid_HArticle_File_Path_3.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            this.Activate();
        }
        #endregion
        #region HArticle File4

        // FilePath //A
        //File
        private void Grid_HArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
        {
            // Opens file slot 4 through OpenFile.
            OpenFile(Grid_HArticle_File_Path_4.Text.ToString());
        }
        /// <summary>
        /// Pick, copy and store for slot 4, using File_Function_4 and File_Path_4.
        /// </summary>
        private void Grid_HArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The returned path is placed in the text box first, and then read back from
                    // it for the rows.
                    Grid_HArticle_File_Path_4.Text = CopyFile(Grid_HArticle_Manufacturer_Long.Text, Grid_HArticle_Group.Text, Grid_HArticle_File_Function_4.Text, openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_HArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // Index 0 is included, so all selected rows get the same File_Path_4.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_4 = Grid_HArticle_File_Path_4.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            this.Activate();
        }
        #endregion
        //HARTICLE //E

        //ZARTICLE //A
        #region ZArticle File1
        // FilePath //A
        //File
        private void Grid_ZArticle_File_Path_Btn_Open_1_Click(object sender, RoutedEventArgs e)
        {
            // Opens Z-article file slot 1 through OpenFile, which expands any token in the text.
            OpenFile(Grid_ZArticle_File_Path_1.Text.ToString());
        }
        /// <summary>
        /// Pick, copy and store for Z-article slot 1. The folder levels come from the Z-article
        /// Manufacturer_Long and File_Function_1 combo boxes.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // H-article and Z-article files go to the same project folder layout, so two
                    // articles with the same manufacturer, function and file name share one stored
                    // copy.
                    Grid_ZArticle_File_Path_1.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_1.Text, openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // Every selected Z-article row, the first included, gets the new
                        // File_Path_1.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_1 = Grid_ZArticle_File_Path_1.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            this.Activate();
        }
        #endregion   
        #region ZArticle File2

        // FilePath//A
        //File
        private void Grid_ZArticle_File_Path_Btn_Open_2_Click(object sender, RoutedEventArgs e)
        {
            // Opens Z-article file slot 2 through OpenFile.
            OpenFile(Grid_ZArticle_File_Path_2.Text.ToString());
        }
        /// <summary>
        /// Pick, copy and store for Z-article slot 2, using File_Function_2 and File_Path_2.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_2_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_2.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_2.Text, openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // Writes File_Path_2 to every selected Z-article row.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_2 = Grid_ZArticle_File_Path_2.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            this.Activate();
        }
        #endregion    
        #region ZArticle File3

        // FilePath //A
        //File
        private void Grid_ZArticle_File_Path_Btn_Open_3_Click(object sender, RoutedEventArgs e)
        {
            // Opens Z-article file slot 3 through OpenFile.
            OpenFile(Grid_ZArticle_File_Path_3.Text.ToString());
        }
        /// <summary>
        /// Pick, copy and store for Z-article slot 3, using File_Function_3 and File_Path_3.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_3.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_3.Text, openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // Writes File_Path_3 to every selected Z-article row.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_3 = Grid_ZArticle_File_Path_3.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            this.Activate();
        }
        #endregion
        #region ZArticle File4

        // FilePath //A
        //File
        private void Grid_ZArticle_File_Path_Btn_Open_4_Click(object sender, RoutedEventArgs e)
        {
            // Opens Z-article file slot 4 through OpenFile.
            OpenFile(Grid_ZArticle_File_Path_4.Text.ToString());
        }
        /// <summary>
        /// Pick, copy and store for Z-article slot 4, using File_Function_4 and File_Path_4.
        /// </summary>
        private void Grid_ZArticle_File_Path_Btn_4_Click(object sender, RoutedEventArgs e)
        {
            try
            {


                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Grid_ZArticle_File_Path_4.Text = CopyFile(Grid_ZArticle_Manufacturer_Long.Text, Grid_ZArticle_Group.Text, Grid_ZArticle_File_Function_4.Text, openFileDialog.FileName, System.IO.Path.GetFileName(openFileDialog.FileName));

                    var selected = Docking_Grid_ZArticle_Datagrid.SelectedItems;
                    if (selected != null)
                    {
                        // Writes File_Path_4 to every selected Z-article row.
                        for (int i = 0; i < selected.Count; i++)
                        {
                            (selected[i] as Classes.Article).File_Path_4 = Grid_ZArticle_File_Path_4.Text;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            // Set Focus back
            this.Focus();
            // Brings this window back to the front after the file dialog and any message boxes.
            this.Activate();
        }
        #endregion
        //ZARTICLE //E
        #endregion

        #region Interfaces 

        #region Inputs 

        private void Docking_Grid_Interfaces_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default Classes.Interface to RAM_Interfaces, and it shows at the end of
            // the grid.
            RAM_Interfaces.Add(new Classes.Interface());
        }
        /// <summary>
        /// Appends a copy of each selected interface to the end of RAM_Interfaces. The originals
        /// stay where they are.
        /// </summary>
        private void Docking_Grid_Interfaces_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, SelectedItem is null, so the snapshot and the loop are
            // skipped.
            if (Docking_Grid_Interfaces_Datagrid.SelectedItem != null)
            {
                try
                {
                    // The selection is copied first so that adding the copies, which changes the
                    // grid, cannot disturb the loop.
                    ObservableCollection<Classes.Interface> DELLY = new ObservableCollection<Classes.Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems.Cast<Classes.Interface>());
                    foreach (Classes.Interface Item in DELLY)
                    {
                        // The copy is rebuilt through the Interface constructor from the string
                        // that Item.XSave() returns, so it starts from the source's saved state.
                        Classes.Interface dup = new Classes.Interface(Item.XSave());
                        // A fresh GUID string gives the copy an InterfaceID different from its
                        // source, and Counter is set to "?" instead of the copied counter.
                        dup.InterfaceID = Guid.NewGuid().ToString();
                        dup.Counter = "?";
                        // If one copy fails, the catch ends the loop without a message. Copies
                        // already added stay in the list.
                        RAM_Interfaces.Add(dup);
                    }
                }
                catch(Exception)
                {
                   
                }
            }
        }
        /// <summary>
        /// Removes the selected interfaces, using a snapshot so that the removals do not change the
        /// collection being looped over.
        /// </summary>
        private void Docking_Grid_Interfaces_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<Classes.Interface> DELLY = new ObservableCollection<Classes.Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems.Cast<Classes.Interface>());
            if (DELLY != null)
            {
                foreach (Classes.Interface Item in DELLY)
                {
                    RAM_Interfaces.Remove(Item);
                }
            }
        }
        /// <summary>
        /// Uses the bubbling KeyDown event, unlike the preview handlers of the other grids, so it
        /// runs after the focused element inside the grid has received the key.
        /// </summary>
        private void Docking_Grid_Interfaces_Datagrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Same snapshot-then-remove sequence as the Delete button.
                ObservableCollection<Classes.Interface> DELLY = new ObservableCollection<Classes.Interface>(Docking_Grid_Interfaces_Datagrid.SelectedItems.Cast<Classes.Interface>());
                if (DELLY != null)
                {
                    foreach (Classes.Interface Item in DELLY)
                    {
                        RAM_Interfaces.Remove(Item);
                    }

                }
                // Marks Delete as handled so that no further handlers act on this key press.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Moves the row the grid reports as SelectedItem up by one. The first row stays in place.
        /// </summary>
        private void Docking_Grid_Interfaces_Up_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_Interfaces_Datagrid.SelectedItem is Classes.Interface selectedItem)
            {
                var index = RAM_Interfaces.IndexOf(selectedItem);
                if (index > 0)
                {
                    RAM_Interfaces.Remove(selectedItem);
                    RAM_Interfaces.Insert(index - 1, selectedItem);
                    // The moved row is added back to the selection, next to any other selected
                    // rows.
                    Docking_Grid_Interfaces_Datagrid.SelectedItems.Add(selectedItem);
                }
            }
        }
        /// <summary>
        /// Moves the selected interface down by one. For [A,B,C] with A selected, the result is
        /// [B,A,C].
        /// </summary>
        private void Docking_Grid_Interfaces_Dw_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_Interfaces_Datagrid.SelectedItem is Classes.Interface  selectedItem)
            {
                var index = RAM_Interfaces.IndexOf(selectedItem);
                if (index < RAM_Interfaces.Count - 1)
                {
                    RAM_Interfaces.Remove(selectedItem);
                    RAM_Interfaces.Insert(index + 1, selectedItem);
                    // The selection becomes only the moved row.
                    Docking_Grid_Interfaces_Datagrid.SelectedItem = selectedItem;
                }
            }
        }

        #endregion

        #region Mass Edit

        // Key
        private void Grid_Interfaces_Key_Change(object sender, RoutedEventArgs e)
        {
            // Copies Key from SelectedItems[0] to the other selected interfaces. The value is read
            // from that row when the event fires.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Key = sel.Key;
                }
            }
        }

        // Counter
        private void Grid_Interfaces_Counter_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Counter from the first selected interface to the others, so several rows can
            // end up with the same Counter.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Counter = sel.Counter;
                }
            }
        }

        // Type
        private void Grid_Interfaces_Type_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Type across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Type = sel.Type;
                }
            }
        }

        // Alias
        private void Grid_Interfaces_Alias_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Alias across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Alias = sel.Alias;
                }
            }
        }

        // Protocol
        private void Grid_Interfaces_Protocol_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Protocol across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Protocol = sel.Protocol;
                }
            }
        }

        // Address
        private void Grid_Interfaces_Address_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Address from the first selected row. Every selected row gets the identical
            // address text.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Address = sel.Address;
                }
            }
        }

        // HardwareAddress
        private void Grid_Interfaces_HardwareAddress_Change(object sender, RoutedEventArgs e)
        {
            // Spreads HardwareAddress from the first selected row to the others, unchanged.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).HardwareAddress = sel.HardwareAddress;
                }
            }
        }

        // Gateway
        private void Grid_Interfaces_Gateway_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Gateway across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Gateway = sel.Gateway;
                }
            }
        }

        // Domainnamesystem_1
        private void Grid_Interfaces_Domainnamesystem_1_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Domainnamesystem_1 across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Domainnamesystem_1 = sel.Domainnamesystem_1;
                }
            }
        }

        // Domainnamesystem_2
        private void Grid_Interfaces_Domainnamesystem_2_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Domainnamesystem_2 across the selected interfaces. Its combo box shares a
            // list with Domainnamesystem_1.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Domainnamesystem_2 = sel.Domainnamesystem_2;
                }
            }
        }

        // Subnetmask
        private void Grid_Interfaces_Subnetmask_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Subnetmask across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Subnetmask = sel.Subnetmask;
                }
            }
        }

        // Group
        private void Grid_Interfaces_Group_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Group across the selected interfaces. Unlike the article groups, no labels
            // are renamed here.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Group = sel.Group;
                }
            }
        }

        // Tag
        private void Grid_Interfaces_Tag_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Tag across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Tag = sel.Tag;
                }
            }
        }

        // Ports
        private void Grid_Interfaces_Ports_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Ports across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Ports = sel.Ports;
                }
            }
        }

        // Options
        private void Grid_Interfaces_Options_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Options across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Options = sel.Options;
                }
            }
        }

        // Login
        private void Grid_Interfaces_Login_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Login across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Login = sel.Login;
                }
            }
        }
        // Mark
        private void Grid_Interfaces_Mark_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Mark across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Mark = sel.Mark;
                }
            }
        }

        // Note
        private void Grid_Interfaces_Note_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Note across the selected interfaces.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Note = sel.Note;
                }
            }
        }

        // Comment
        private void Grid_Interfaces_Comment_Change(object sender, RoutedEventArgs e)
        {
            // Spreads Comment across the selected interfaces. With zero or one row selected, the
            // loop does not run.
            var selected = Docking_Grid_Interfaces_Datagrid.SelectedItems;

            if (selected != null)
            {
                for (int i = 1; i < selected.Count; i++)
                {
                    Classes.Interface sel = selected[0] as Classes.Interface;
                    (selected[i] as Classes.Interface).Comment = sel.Comment;
                }
            }
        }

        #endregion
        #endregion
    }
}
