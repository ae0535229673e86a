/*
 * A dialog that lists pins in a searchable grid and hands the user's choice back through shared
 * objects rather than a return value. The constructor keeps the caller's ShareWindow and the two
 * collections. However the window closes (Escape, double-click, the Clear button or otherwise),
 * Window_Closing appends the grid's selected rows to shareSelectedPins. The Clear button also sets
 * share.Share1 to "Clear" before closing.
 */
using BELDANOR.Converters;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.References;
using Syncfusion.SfSkinManager;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Controls.Input;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Windows
{
    public partial class MotorPicker : ChromelessWindow, INotifyPropertyChanged
    {
        public ObservableCollection<RefDataPin> shareLoops { get; set; }
        public ObservableCollection<RefDataPin> shareSelectedPins { get; set; }
        public ShareWindow share = new ShareWindow();
        public string themeName = ThemeHelper.Get(G_CacheSettings.G.ThemeStyle);
        /// <summary>
        /// The theme is applied before InitializeComponent. The collections are the caller's own
        /// instances, so items added here show up in the caller's lists.
        /// </summary>
        public MotorPicker(ref ShareWindow _Share, ref ObservableCollection<RefDataPin> _ShareLoops, ref ObservableCollection<RefDataPin> _ShareSelectedPins)
        {
            SfSkinManager.SetTheme(this, new Theme(themeName));
            share = _Share;
            shareLoops = _ShareLoops;
            shareSelectedPins = _ShareSelectedPins;

            InitializeComponent();
            // Search is case-sensitive and filters out rows that don't match, and the transparent
            // brush means matches are not highlighted.
            Grid.SearchHelper.AllowCaseSensitiveSearch = true;
            Grid.SearchHelper.AllowFiltering = true;
            Grid.SearchHelper.SearchBrush = Brushes.Transparent;
            // Clears any application-wide cursor override so the normal cursor shows while the
            // dialog is open.
            Mouse.OverrideCursor = null;
            this.DataContext = this;
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Selected rows are appended without checking what shareSelectedPins already holds.
            foreach (var item in Grid.SelectedItems.Cast<RefDataPin>().ToList())
            {
                shareSelectedPins.Add(item);
            }
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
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
        private void Grid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
        }
        private void Grid_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            // Each header is passed through LanguageConverter.ConvertHeader as the grid generates
            // its columns.
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
        }
        private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
        private void Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Any text that is not blank runs the search. Blank or whitespace-only text, such
                // as "     ", clears the search in either branch. Exceptions thrown by the grid
                // search are swallowed.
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
