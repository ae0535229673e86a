/*
 * Lets the user edit one text value: the constructor fills the text box from the given
 * ShareWindow's Share1, and closing the window, including by Escape, writes the text box back into
 * Share1.
 */
using BELDANOR.Helper;
using System.Windows;
using System.Windows.Input;
using Mouse = System.Windows.Input.Mouse;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaktionslogik für Rename.xaml
    /// </summary>
    public partial class Rename : Syncfusion.Windows.Shared.ChromelessWindow
    {

        
        public ShareWindow share = new ShareWindow();
        public Rename(ref ShareWindow _Share)
        {
            InitializeComponent();
                   
            // Clears any cursor override so the dialog shows the normal pointer.
            Mouse.OverrideCursor = null;
            share = _Share;
            Textbox.Text = share.Share1;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            share.Share1 = Textbox.Text;
        }

        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
