/*
 * Edits a single string passed in through share.Share1. The constructor puts the string into the
 * text box, keeps a copy in save and then sets Share1 to null. Only Transfer writes the edited
 * text back. Closing any other way, such as with Escape, leaves Share1 null for the caller.
 */
using Newtonsoft.Json;
using BELDANOR.DragDrop;
using BELDANOR.Helper;
using BELDANOR.References;
using System.ComponentModel;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Shared;
using Microsoft.Win32;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Windows
{
    public partial class PluginEdit : ChromelessWindow, INotifyPropertyChanged
    {

        public ShareWindow share = new ShareWindow();

        public string save = "";

        public PluginEdit(ref ShareWindow _Share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _Share;
            save = share.Share1;
            TextboxText.Text = share.Share1;
            TextboxText.Focus();
            // Share1 is set to null only after the text box and save have read it.
            share.Share1 = null;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Transfer_Click(object sender, RoutedEventArgs e)
        {
            share.Share1 = TextboxText.Text;
            Close();
        }
    }
}
