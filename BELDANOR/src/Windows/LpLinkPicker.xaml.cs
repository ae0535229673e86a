/*
 * Runs a dialog where the user picks linkings from the shared loops collection shown in a grouped,
 * searchable grid. The constructor keeps the caller's ShareWindow and collections, so results
 * reach the caller without a return value. On close, the selected rows are appended to
 * shareSelectedLinks. Clear sets Share1 to "Clear" before closing, and that string is the only
 * sign that the pick was cancelled.
 */
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Helper;
using BELDANOR.References;
using SharpVectors.Converters;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Image = System.Windows.Controls.Image;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for LpLinkPicker.xaml
    /// </summary>
    public partial class LpLinkPicker : ChromelessWindow, INotifyPropertyChanged
    {
        public ObservableCollection<RefLpLinking> shareLoops { get; set; }
        public ObservableCollection<RefLpLinking> shareSelectedLinks { get; set; }
        public ShareWindow share = new ShareWindow();

        public LpLinkPicker(ref ShareWindow _Share, ref ObservableCollection<RefLpLinking> _ShareLoops, ref ObservableCollection<RefLpLinking> _ShareSelectedLinks)
        {
            share = _Share;
            shareLoops = _ShareLoops;
            shareSelectedLinks = _ShareSelectedLinks;

            InitializeComponent();
            
            // With filtering on and a transparent highlight, searching hides rows that do not
            // match instead of highlighting matches. Case-sensitive search means "abc" does not
            // match "ABC".
            Grid.SearchHelper.AllowCaseSensitiveSearch = true;
            Grid.SearchHelper.AllowFiltering = true;
            Grid.SearchHelper.SearchBrush = Brushes.Transparent;
            // Removes any application-wide cursor override so the normal cursor shows in the
            // dialog.
            Mouse.OverrideCursor = null;
            this.DataContext = this;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every way of closing, so even after Clear the selected links are appended.
            // Nothing checks whether a link is already in the collection.
            foreach (RefLpLinking item in Grid.SelectedItems.Cast<RefLpLinking>().ToList())
            {
                shareSelectedLinks.Add(item);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // The closing handler still runs after this call.
            share.Share1 = "Clear";
            this.Close();
        }

        private void Grid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
        }

        private void Grid_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string hdr = e.Column.HeaderText;
            e.Column.HeaderText = Converters.LanguageConverter.ConvertHeader(hdr);
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            Grid.ExpandAllGroup();
        }

        private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Closing hands back the current selection, so a double-click ends the pick with
            // whatever rows are selected.
            this.Close();
        }

        private void Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Blank text always clears the search, because the length test only decides
                // between two branches that both clear. Any non-blank text runs a search.
                // Exceptions from searching are swallowed.
                if ((Search.Text.Trim() != string.Empty) || (Search.Text.Length > 3))
                {
                    if (Search.Text.Trim() != string.Empty)
                    {
                        Grid.SearchHelper.Search(Search.Text);
                        // Expanding groups again makes matches inside collapsed groups visible.
                        Grid.ExpandAllGroup();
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
            catch { };
        }

        private void Expand_Click(object sender, RoutedEventArgs e)
        {
            Grid.ExpandAllGroup();
        }

        private void Collapse_Click(object sender, RoutedEventArgs e)
        {
            Grid.CollapseAllGroup();
        }
    }
}
