/*
 * Lets the user pick entries from a caller-owned list of ExcelSelectList items shown in a grouped
 * Syncfusion grid. The constructor binds the grid to the caller's list, so changes made here are
 * visible to the caller after the window closes. Confirming sets Selected on the chosen rows. The
 * date button appends a date stamp to every FileName.
 */
using BELDANOR.Project.Excel;
using Syncfusion.UI.Xaml.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Windows
{
    /// <summary>
    /// ExcelSelect.xaml 的交互逻辑
    /// </summary>
    public partial class ExcelSelect : Syncfusion.Windows.Shared.ChromelessWindow, INotifyPropertyChanged
    {
        public List<ExcelSelectList> share = new List<ExcelSelectList>();
        /// <summary>
        /// The grid is bound to the caller's list itself, not a copy.
        /// </summary>
        public ExcelSelect(ref List<ExcelSelectList> _Share)
        {
            share = _Share;
            InitializeComponent();
            GridSelect.ItemsSource = share;
            // Clears any cursor override still active, so the window opens with the normal cursor.
            Mouse.OverrideCursor = null;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag sits on the shared G_CacheWindows.G object, so the minimize-and-restore
            // runs only on the first load across all windows that check it.
            if (!G_CacheWindows.G.GridReloaded)
            {
                WindowState originalState = this.WindowState;
                this.WindowState = WindowState.Minimized;
                this.WindowState = originalState;
                G_CacheWindows.G.GridReloaded = true;
            }
            GridSelect.ExpandAllGroup();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs after Evaluate_Click has already set the Selected flags, so clearing the grid
            // selection leaves those flags in place.
            GridSelect.SelectedItems = null;
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter closes the window without marking any rows as Selected.
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 属性更改事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// 确认修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evaluate_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridSelect.SelectedItems;
            // With no rows selected, no flags change and the window still closes.
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    (selectedItems[i] as ExcelSelectList).Selected = true;
                }
            }
            this.Close();
        }

        private void DateTime_Click(object sender, RoutedEventArgs e)
        {
            System.DateTime selectDate = System.DateTime.Now;
            string ft = string.Format("{0:yyyyMMdd}", selectDate);
            // The suffix is the current date in yyyyMMdd form. Each click appends another suffix,
            // so two clicks give two stamps.
            foreach (ExcelSelectList item in share)
            {
                item.FileName = item.FileName + "_" + ft;
            }
        }

        private void GridSelect_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {

        }
    }
}
