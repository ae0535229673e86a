/*
 * Edits the Share1 text of a shared Share object in a box that accepts only typed digits and
 * commas, writing the text back into Share1 when the window closes; Enter closes it.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_RoomVersion.xaml
    /// </summary>
    public partial class Pop_RoomVersion : MetroWindow
    {
        public Share share = new Share();
        public Pop_RoomVersion(ref Share _share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _share;
            Tb_Chars.Text = share.Share1;
        }


        #region GUI
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) { Close(); }
        }

        private void Tb_Chars_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marks typed text as handled, so it is dropped, when it contains any character other
            // than a digit or comma: typing "7" or "," passes, while "." or "a" matches and is
            // blocked.
            e.Handled = new Regex("[^0-9,]+").IsMatch(e.Text);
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
