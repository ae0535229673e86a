/*
 * Shows ports in a searchable, grouped Syncfusion grid so the user can pick some and hand them
 * back to the window that opened it. The caller's collections and its ShareWindow are held by
 * reference, so every change made here is seen by the caller. Closing the window for any reason,
 * whether by Clear, a double-click or Escape, appends the grid's selected rows to
 * shareSelectedPorts. Clear also sets share.Share1 to "Clear" before closing.
 */
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Helper;
using BELDANOR.References;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Shared;
using Microsoft.Win32;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Windows
{
    public partial class LpPortPicker : ChromelessWindow, INotifyPropertyChanged
    {

        public ObservableCollection<RefLpPort> shareLoops { get; set; } = new ObservableCollection<RefLpPort>();

        public ObservableCollection<RefLpPort> shareSelectedPorts { get; set; } = new ObservableCollection<RefLpPort>();

        public ShareWindow share;

        /// <summary>
        /// The fields take the caller's collection instances rather than copies, so ports added in
        /// Window_Closing are visible to the caller after the window closes. The search is
        /// case-sensitive and filters out rows that do not match, and its transparent brush means
        /// matches are not highlighted.
        /// </summary>
        public LpPortPicker(ref ShareWindow _Share, ref ObservableCollection<RefLpPort> _ShareLoops, ref ObservableCollection<RefLpPort> _ShareSelectedPorts)
        {
            this.share = _Share;
            this.shareLoops = _ShareLoops;
            this.shareSelectedPorts = _ShareSelectedPorts;
            this.InitializeComponent();
            this.Grid.SearchHelper.AllowCaseSensitiveSearch = true;
            this.Grid.SearchHelper.AllowFiltering = true;
            this.Grid.SearchHelper.SearchBrush = System.Windows.Media.Brushes.Transparent;
            Mouse.OverrideCursor = null;
            DataContext = this;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag lives in the shared G_CacheWindows.G object, so once it is set, later
            // windows skip this step. Switching to Maximized and back forces a re-layout but
            // leaves the window in its original state.
            if (!G_CacheWindows.G.GridReloaded)
            {
                WindowState _windowstate = WindowState;
                WindowState = WindowState.Maximized;
                WindowState = _windowstate;
                G_CacheWindows.G.GridReloaded = true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            share.Share1 = "Clear";
            Close();
        }

        private void Grid_SelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
        }

        private void Grid_AutoGeneratingColumn(object sender, Syncfusion.UI.Xaml.Grid.AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            Grid.ExpandAllGroup();
        }

        private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Any non-blank text searches, and blank text clears the search. For example, four
                // spaces pass the outer test because the length is 4, which is more than 3, but
                // they fail the inner test, so the search is cleared. Exceptions thrown by the
                // search helper are swallowed.
                if (Search.Text.Trim() != string.Empty || Search.Text.Length > 3)
                {
                    if (Search.Text.Trim() != string.Empty)
                    {
                        Grid.SearchHelper.Search(Search.Text);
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
            catch
            {

            }
        }

        private void Expand_Click(object sender, RoutedEventArgs e)
        {
            Grid.ExpandAllGroup();
        }

        private void Collapse_Click(object sender, RoutedEventArgs e)
        {
            Grid.CollapseAllGroup();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The selection is copied with ToList before the loop adds anything. Add does not
            // check for duplicates, so ports already in shareSelectedPorts are added a second
            // time.
            foreach (RefLpPort lpPort in Grid.SelectedItems.Cast<RefLpPort>().ToList())
            {
                shareSelectedPorts.Add(lpPort);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

    }

}
