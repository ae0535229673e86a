using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Edits the text of a description paragraph (several lines), handed over and back in Share1.
    /// Enter starts a new line; Escape or the title bar closes.
    /// </summary>
    public partial class Pop_DC_Paragraph : MetroWindow
    {
        /// <summary>
        /// The caller's Share instance; the edited values are written back into it when the window
        /// closes.
        /// </summary>
        public Share share = new Share();
        public Pop_DC_Paragraph(ref Share _share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _share;
            Tb_Text.Text = share.Share1;
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { Close(); }
        }

        /// <summary>
        /// Runs on every close, so the values are always written back (as Pop_Rename does).
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            share.Share1 = Tb_Text.Text;
        }
    }
}
