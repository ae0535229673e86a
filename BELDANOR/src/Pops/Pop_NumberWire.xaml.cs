using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Numbering options for wires: Share1 is the number of digits every counter is padded to,
    /// Share2 the gap between the number groups (Func_Wire_Number).
    /// </summary>
    public partial class Pop_NumberWire : MetroWindow
    {
        /// <summary>
        /// The caller's Share instance; the edited values are written back into it when the window
        /// closes.
        /// </summary>
        public Share share = new Share();
        public Pop_NumberWire(ref Share _share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _share;
            Tb_Digits.Text = share.Share1;
            Tb_Gap.Text = share.Share2;
        }

        /// <summary>
        /// Enter confirms (ShowDialog returns true); Escape or the title bar button closes without
        /// confirming.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) { DialogResult = true; }
            if (e.Key == Key.Escape) { Close(); }
        }

        /// <summary>
        /// Runs on every close, so the values are always written back (as Pop_Rename does).
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            share.Share1 = Tb_Digits.Text;
            share.Share2 = Tb_Gap.Text;
        }
    }
}
