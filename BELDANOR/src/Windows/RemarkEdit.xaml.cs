/*
 * Provides a dialog for editing a long and a short text held in a ShareWindow. The constructor
 * copies Share1 and Share2 into two text boxes and applies the caller's content alignment to both.
 * When the window closes, the box contents are written back to Share1 and Share2.
 */
using BELDANOR.Helper;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;


namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for RemarkEdit.xaml
    /// </summary>
    public partial class RemarkEdit : Syncfusion.Windows.Shared.ChromelessWindow, INotifyPropertyChanged
    {
        public ShareWindow share = new ShareWindow();
                
        public RemarkEdit(ref ShareWindow _Share, System.Windows.HorizontalAlignment _HorizontalAlignment, System.Windows.VerticalAlignment _VerticalAlignment)
        {
            InitializeComponent();
            // Clears any application-wide cursor override so the dialog shows the normal cursor.
            System.Windows.Input.Mouse.OverrideCursor = null;
            share = _Share;
            TextboxTextLong.Text = share.Share1;
            TextboxTextShort.Text = share.Share2;

            TextboxTextLong.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            TextboxTextLong.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            TextboxTextLong.HorizontalContentAlignment = _HorizontalAlignment;
            TextboxTextLong.VerticalContentAlignment = _VerticalAlignment;
            // The short box is focused after this, so it ends up holding focus; each box still has
            // all its text selected.
            TextboxTextLong.Focus();
            TextboxTextLong.SelectAll();

            TextboxTextShort.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            TextboxTextShort.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            TextboxTextShort.HorizontalContentAlignment = _HorizontalAlignment;
            TextboxTextShort.VerticalContentAlignment = _VerticalAlignment;
            TextboxTextShort.Focus();
            TextboxTextShort.SelectAll();
        }
        private void Window_Closing(object? sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, so edits are kept whichever way the window is closed.
            share.Share1 = TextboxTextLong.Text;
            share.Share2 = TextboxTextShort.Text;
        }
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Close raises the window's Closing event.
                Close();
            }
        }
        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
