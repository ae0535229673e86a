/*
 * Dialog that starts its text box at "0" and copies the box's text into the share object's Share1
 * whenever the window closes.
 */
using System.Windows;
using System.Windows.Input;
using Syncfusion.Windows.Shared;
using BELDANOR.Helper;

namespace BELDANOR.Windows
{
    public partial class Duplicate : ChromelessWindow
    {
        public ShareWindow share = new ShareWindow();

        public Duplicate(ref ShareWindow _Share)
        {
            InitializeComponent();
            share = _Share;
            Textbox.Text = "0";

            // Null removes any application-wide cursor override.
            Mouse.OverrideCursor = null;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing fires for every close path, including the Enter key below.
            share.Share1 = Textbox.Text;
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Close();
        }
    }
}
