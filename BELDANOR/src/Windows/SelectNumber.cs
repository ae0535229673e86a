/*
 * Lets the user edit one text value held in a ShareWindow: the constructor loads Share1 into the
 * text box, and closing the window writes the text box back into Share1.
 */
using BELDANOR.Helper;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Windows
{
    public partial class SelectNumber : Syncfusion.Windows.Shared.ChromelessWindow
    {
        public ShareWindow share = new();
        public SelectNumber(ref ShareWindow _Share)
        {
            InitializeComponent();
            share = _Share;
            Textbox.Text = _Share.Share1;
            Mouse.OverrideCursor = null;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close, including Escape, so the edited text is kept however the window
            // is dismissed.
            share.Share1 = Textbox.Text;
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
