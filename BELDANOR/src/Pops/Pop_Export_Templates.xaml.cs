/*
 * A window shows export templates as a tree and lets the user edit the cell value of a node. The
 * constructor builds the controls, makes the window the tree's data context and loads the
 * templates. Double-clicking a node of a recognised type opens an edit dialog and writes the
 * result back to that node. Closing the window saves the templates unless the load-failure flag is
 * set.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.Converters;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Export_Templates.xaml
    /// </summary>
    public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged, IComponentConnector, IStyleConnector
    {
        private LanguageConverter if_languageConverter = new LanguageConverter();
        /// <summary>
        /// When true, the Closing handler skips saving, so closing the window writes nothing.
        /// </summary>
        private bool loadFailed = false;
        public ObservableCollection<TreeNodeExport> TreeExport { get; set; } = new ObservableCollection<TreeNodeExport>();
        /// <summary>
        /// InitializeComponent must run first, since Docking_Treeview is not set before it. The
        /// data context is assigned before Load fills the tree.
        /// </summary>
        public Pop_Export_Templates()
        {
            this.InitializeComponent();
            this.Docking_Treeview.DataContext = this;
            this.Load();
        }
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Closing here still raises Closing, so Escape saves the same way any other close
            // does.
            if ((e.Key == Key.Escape))
            {
                this.Close();
            }
        }
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every way of closing, Escape included, saves the templates, unless an existing
            // config file failed to load.
            if (!loadFailed)
                this.Save();
        }
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter can call this with no
        /// argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
            => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));


        private void Docking_Treeview_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            TreeNodeExport? tree = this.Docking_Treeview.SelectedItem as TreeNodeExport;
        }

        private void Docking_Treeview_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Enter is only marked handled when the selected item is a TreeNodeArticle; for any
            // other item the key is not marked handled.
            if (!(this.Docking_Treeview.SelectedItem is TreeNodeArticle article))
            {
                return;
            }
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                e.Handled = true;
                return;
            }
        }
        private void Docking_Treeview_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            // A double-click bubbles up through every enclosing TreeViewItem, so only the selected
            // item goes on and parent items stop here.
            if (sender is TreeViewItem tree && tree.IsSelected == false)
            {
                return;
            }

            try
            {
                TreeNodeExport? node = this.Docking_Treeview.SelectedItem as TreeNodeExport;
                if (node == null)
                {
                    return;
                }
                // The two type lists share no names, so a node opens at most one dialog per
                // double-click.
                if(node.Type == "ExcelWire" || node.Type == "ExcelInterface" || node.Type == "ExcelSystem" || node.Type == "ExcelArticle" ||
                    node.Type == "ExcelDatapoint" || node.Type == "ExcelComponent" || node.Type == "ExcelMatch" || node.Type == "ExcelTotalArticle" || node.Type == "ExcelFL05" || node.Type == "ExcelFL21" || node.Type == "ExcelFL05BW")
                {
                    Share share = new Classes.Share();
                    share.Share1 = node.Cell;
                    share.Share2 = "0";
                    // The dialog gets the node's current Cell in Share1, and Share1 is copied back
                    // into Cell once the modal dialog closes.
                    Pop_Export_Edit cs = new Pop_Export_Edit(ref share);
                    cs.ShowDialog();
                    node.Cell = share.Share1;
                }
                if (node.Type == "Row" || node.Type == "CellFilter" ||
                    node.Type == "CellSpecial" || node.Type == "CellSystem" ||
                    node.Type == "CellValue" || node.Type == "File" || node.Type == "Filter" || node.Type == "Sheet")
                {
                    Share share = new Classes.Share();
                    share.Share1 = node.Cell;
                    share.Share2 = "0";
                    Pop_Export_Edit cs = new Pop_Export_Edit(ref share);
                    cs.ShowDialog();
                    node.Cell = share.Share1;
                }

            }
            catch (Exception e)
            {

            }
        }
    }
}
