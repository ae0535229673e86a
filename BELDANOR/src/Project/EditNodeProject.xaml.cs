/*
 * A Syncfusion chromeless window that shows a new NodeProject instance in its PropertyGrid for
 * editing and closes when Escape is pressed.
 */
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using BELDANOR.Helper;

namespace BELDANOR.Project
{
    /// <summary>
    /// Interaction logic for EditNodeProject.xaml
    /// </summary>
    public partial class EditNodeProject : Syncfusion.Windows.Shared.ChromelessWindow
    {
        //Declare global variables.
        public ShareWindow share = new ShareWindow();
        public NodeProject node = new NodeProject();

        //Call a class from code.
        public EditNodeProject(ref ShareWindow _Share)
        {
            //Skin Style.
            Syncfusion.SfSkinManager.SfSkinManager.ApplyStylesOnApplication = true;

            InitializeComponent();

            //Skin Style.
            Syncfusion.SfSkinManager.SfSkinManager.ApplyStylesOnApplication = true;

            // Clears any application-wide cursor override so the window shows the normal pointer.
            Mouse.OverrideCursor = null;

            // Replaces the window's own initial ShareWindow with the caller's instance; the
            // parameter is never assigned, so the ref leaves the caller's variable unchanged.
            share = _Share;

            PropertyGrid.SelectedObject = node;
        }

        /// <summary>
        /// This constructor skips the skin settings and keeps the window's own new ShareWindow in
        /// share.
        /// </summary>
        public EditNodeProject()
        {
            InitializeComponent();

            Mouse.OverrideCursor = null;

            PropertyGrid.SelectedObject = node;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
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
