/*
 * Lets the user pick one loop from a grouped, searchable grid and hands it back to the caller. The
 * caller's two collections are stored as the same instances. Whenever the window closes, for any
 * reason, the first selected row is appended to shareSelected. Double-click and Escape simply
 * close the window and rely on that closing step, while the clear button also writes "Clear" into
 * share.Share1 before closing.
 */
using BELDANOR.Converters;
using BELDANOR.Drawing.Elements;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Helper;
using BELDANOR.References;
using BELDANOR.Windows;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using xColor = System.Windows.Media.Color;

namespace BELDANOR.Windows
{
    public partial class LpPartPicker : ChromelessWindow, INotifyPropertyChanged
    {
        public ObservableCollection<RefLoopBase> shareLoops { get; set; }

        public ObservableCollection<RefLoopBase> shareSelected { get; set; }


        // Für die Kommunikation mit dem Hauptprogramm
        public ShareWindow share = new ShareWindow();

        public LpPartPicker(ref ShareWindow _Share, ref ObservableCollection<RefLoopBase> _ShareLoops, ref ObservableCollection<RefLoopBase> _ShareSelected)
        {
            this.share = _Share;
            this.shareLoops = _ShareLoops;
            this.shareSelected = _ShareSelected;

            InitializeComponent();
            // Search is case-sensitive, hides rows that don't match instead of only marking them,
            // and draws no highlight.
            Grid.SearchHelper.AllowCaseSensitiveSearch = true;
            Grid.SearchHelper.AllowFiltering = true;
            Grid.SearchHelper.SearchBrush = Brushes.Transparent;
            System.Windows.Input.Mouse.OverrideCursor = null;
            DataContext = this;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close, including Escape and the clear button, so the row selected at
            // that moment is handed over; with no selection nothing is added.
            var item = Grid.SelectedItems.Cast<RefLoopBase>().FirstOrDefault();
            if (item is not null)
            {
                this.shareSelected.Add(item);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // EXTERNAL FUNCTIONALITY

        #region Funktionen
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            this.share.Share1 = "Clear";
            this.Close();
        }

        

        #endregion

        #region Data Grid Functions

        // Datengridverarbeitungsseite
        private void Grid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            
        }

        private void Grid_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {

            // Groups start expanded so every loop is visible at once.
            Grid.ExpandAllGroup();
        }

        // ==================================================================================

        // Doppelklick schließt das Fenster, das ausgewählte Element wird beim Schließen übernommen
        private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        #endregion
         
        private void Search_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Taken together, a search runs whenever the trimmed text is not empty and uses
                // the untrimmed text. Otherwise, including text made only of spaces, the search
                // and its filter are cleared. Groups are expanded again after each search so
                // matches stay visible, and any exception from the grid is swallowed.
                if (Search.Text.Trim() != string.Empty || Search.Text.Length > 3)
                {
                    if (Search.Text.Trim() != string.Empty)
                    {
                        Grid.SearchHelper!.Search(Search.Text);
                        Grid.ExpandAllGroup();
                        
                    }
                    else { Grid.SearchHelper!.ClearSearch(); }
                }
                else { Grid.SearchHelper!.ClearSearch(); }
            }
            catch { }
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
