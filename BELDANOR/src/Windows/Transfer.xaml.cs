/*
 * Shows a window whose text box starts with the Share1 text of the passed ShareWindow and copies
 * the box's text back into that same object's Share1 when the window closes, so the opener can
 * read the edited value afterwards.
 */
using BELDANOR.Helper;
using Syncfusion.Windows.Controls.Input;
using Syncfusion.Windows.Shared;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for Transfer.xaml
    /// </summary>
    public partial class Transfer : ChromelessWindow
    {
        public ShareWindow share = new ShareWindow();

        #region Initialisation
        public Transfer(ref ShareWindow _Share)
        {
            InitializeComponent();
            share = _Share;
            Textbox.Text = _Share.Share1;
            // Clears any cursor override set before opening, so the normal cursor shows over this
            // window.
            Mouse.OverrideCursor = null;
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            share.Share1 = Textbox.Text;
        }

        // Escape when pressed
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        #endregion
    }
}
