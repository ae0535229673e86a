using BELDANOR.Helper;
using BELDANOR.Converters;
using BELDANOR.References;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.PropertyGrid;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for DescriptionDatabaseEdit.xaml
    /// </summary>
    public partial class DescriptionDatabaseEdit : ChromelessWindow
    {
        /// <summary>
        /// Replaced by the instance passed to the constructor. Its Share1 is set to "ChangesMade"
        /// after every edit in this window.
        /// </summary>
        public ShareWindow share = new ShareWindow();

        public RefDescription shareDescription { get; set; }

        /// <summary>
        /// The grid edits the description itself, not a copy, as ArticleDatabaseEdit and
        /// ComponentDatabaseEdit do with theirs; closing the window undoes nothing.
        /// </summary>
        public DescriptionDatabaseEdit(ref ShareWindow _Share, ref RefDescription _ShareDescription)
        {
            share = _Share;
            shareDescription = _ShareDescription;
            InitializeComponent();
            DescriptionGrid.SelectedObject = shareDescription;
            Mouse.OverrideCursor = null;
            DataContext = this;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DescriptionGrid.SelectedObject = null;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void DescriptionGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, "");
        }

        private void DescriptionGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            if (args.Property.Name != null)
            {
                share.Share1 = "ChangesMade";
            }
        }

        private void DescriptionGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(DescriptionGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(DescriptionGrid);
            }
        }
    }
}
