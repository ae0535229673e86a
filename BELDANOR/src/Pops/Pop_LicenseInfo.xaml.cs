using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using License = BELDANOR.Classes.License;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Lists the licences the licence server returned for a company key (Pop_Settings' query),
    /// one row each, read-only. Escape closes.
    /// </summary>
    public partial class Pop_LicenseInfo : MetroWindow
    {
        public List<License> share;
        public Pop_LicenseInfo(List<License> _share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _share;
            EditGrid.ItemsSource = share;
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { Close(); }
        }
    }
}
