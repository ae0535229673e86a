/*
 * Shows the Share1 text of a shared Share object in an editable box and writes the edited text
 * back into Share1 when the window closes, however it is closed; pressing Enter closes it.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Rename.xaml
    /// </summary>
    public partial class Pop_Rename : MetroWindow
    {
        public Share share = new Share();
        public Pop_Rename(ref Share _share)
        {
            InitializeComponent();
            // Clears any cursor override, such as a wait cursor still set when the window opens.
            Mouse.OverrideCursor = null;
            share = _share;
            Tb_Chars.Text = share.Share1;
        }


        #region GUI
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) { Close(); }
        }
     



        #endregion

        #region Func


        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            share.Share1 = Tb_Chars.Text;
        }

        #endregion
    }
}
