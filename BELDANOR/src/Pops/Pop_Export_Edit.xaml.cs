using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Edits the value of one export or evaluation template node (its Cell: a file name, sheet
    /// name, start row, cell address or filter value), handed over and back in Share1.
    /// </summary>
    public partial class Pop_Export_Edit : MetroWindow
    {
        /// <summary>
        /// The caller's Share instance; the edited values are written back into it when the window
        /// closes.
        /// </summary>
        public Share share = new Share();
        public Pop_Export_Edit(ref Share _share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _share;
            Tb_Chars.Text = share.Share1;
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Escape) { Close(); }
        }

        /// <summary>
        /// Runs on every close, so the values are always written back (as Pop_Rename does).
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            share.Share1 = Tb_Chars.Text;
        }
    }
}
