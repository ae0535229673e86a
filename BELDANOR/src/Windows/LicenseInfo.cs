/*
 * Shows a list of License entries in an editable grid, keeping the list in share. Escape closes
 * the window.
 */
using static BELDANOR.Propertygrid.CustomLicenseEditor;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;

namespace BELDANOR.Windows
{
    public partial class LicenseInfo
    {
        public List<License> share;
        public LicenseInfo(List<License> _Share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _Share;
            EditGrid.ItemsSource = share;
            // Lets bindings in the window's markup reach its own members, such as share.
            DataContext = this;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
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
