using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Shows the result of a file check: the paths that were not found and the paths that exist
    /// (Articledatabase's "Prüfen", MainWindow's file check). Enter or Escape closes it.
    /// </summary>
    public partial class Pop_Check : MetroWindow
    {
        public Pop_Check(List<string> _error, List<string> _ok)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            Tb_Error.Text = "Error (" + _error.Count + ")";
            List_Error.ItemsSource = _error;
            Tb_Ok.Text = "OK (" + _ok.Count + ")";
            List_Ok.ItemsSource = _ok;
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Escape) { Close(); }
        }
    }
}
