/*
 * Shows a Syncfusion grid of wires the user can search and pick from, and hands the choice back
 * through objects supplied by the caller. The constructor keeps the caller's references, enables
 * case-sensitive search with filtering, and binds the window to itself. On closing, the grid's
 * selected rows are appended to the shared selected-wire list. The Clear button also sets Share1
 * to "Clear" before closing, so the caller can tell that path apart.
 */
using Syncfusion.UI.Xaml.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Windows
{
    public partial class CabelPicker : Syncfusion.Windows.Shared.ChromelessWindow, System.ComponentModel.INotifyPropertyChanged
    {
        public List<BELDANOR.References.RefWire> shareLoops { get; set; }
        public List<BELDANOR.References.RefWire> shareSelectedWire { get; set; }


        public BELDANOR.Helper.ShareWindow share = new BELDANOR.Helper.ShareWindow();

        /// <summary>
        /// The arguments are stored as references, not copied, so rows added in Window_Closing show
        /// up in the caller's list after the window closes.
        /// </summary>
        public CabelPicker(ref BELDANOR.Helper.ShareWindow _Share, ref List<BELDANOR.References.RefWire> _ShareLoops, ref List<BELDANOR.References.RefWire> _ShareSelectedWire)
        {
            this.share = _Share;
            shareLoops = _ShareLoops;
            shareSelectedWire = _ShareSelectedWire;
            this.InitializeComponent();
            Grid.SearchHelper.AllowCaseSensitiveSearch = true;
            Grid.SearchHelper.AllowFiltering = true;
            Grid.SearchHelper.SearchBrush = System.Windows.Media.Brushes.Transparent;
            // Removes any application-wide cursor override so the normal cursor shows while the
            // picker is open.
            Mouse.OverrideCursor = null;
            this.DataContext = this;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each selected item is cast to RefWire, and any other row type would throw here. Rows
            // are appended, so entries already in the shared list stay.
            foreach (var item in ((ObservableCollection<object>)Grid.SelectedItems).Cast<BELDANOR.References.RefWire>().ToList())
            {
                shareSelectedWire.Add(item);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so the marker is already in place when the caller regains control.
            share.Share1 = "Clear";
            this.Close();
        }

        private void Grid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {

        }

        private void Grid_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string headerText = e.Column.HeaderText;

            e.Column.HeaderText = Converters.LanguageConverter.ConvertHeader(headerText);
        }


        private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Text that is only whitespace, of any length, reaches ClearSearch through one
                // branch or the other. Any other text is searched as typed.
                if (Search.Text.Trim() != string.Empty || Search.Text.Length > 3)
                {
                    if (Search.Text.Trim() != string.Empty)
                    {
                        Grid.SearchHelper.Search(Search.Text);
                    }
                    else
                    {
                        Grid.SearchHelper.ClearSearch();
                    }
                }
                else
                {
                    Grid.SearchHelper.ClearSearch();
                }
            }
            catch
            {

            }
        }
    }
}
