/*
 * Shows the cached global settings object in a property grid and runs each generated category and
 * display name through LanguageConverter. On close, the settings are written and the license is
 * read again; pressing Escape closes the window, so it also triggers this save.
 */
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.Project;
using System.Windows;
using System.Windows.Input;
using ComponentModel = System.ComponentModel;

namespace BELDANOR.Windows
{
    public partial class SettingsEdit : Syncfusion.Windows.Shared.ChromelessWindow
    {
        public IItem share;
        public SettingsEdit()
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            PropertyGrid.SelectedObject = G_CacheSettings.G;
        }
        private void Window_Closing(object sender, ComponentModel.CancelEventArgs e)
        {
            // The write comes first, so ReadLicense runs after the edited settings have been
            // stored.
            SettingsHelper.Write();
            SettingsHelper.ReadLicense();
        }
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, Syncfusion.Windows.PropertyGrid.AutoGeneratingPropertyGridItemEventArgs e)
        {
            string old = "";
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, old);
        }
    }
}
