using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;
using System.IO;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Edits a "Folder Index" node: name, description and its Template, the file name of the index
    /// template in System\Templates\x_Index (server copy first, as MainWindow.xaml.Index reads it).
    /// </summary>
    public partial class Pop_Index_Edit : MetroWindow
    {
        /// <summary>
        /// Replaced by the caller's project in the constructor. Save writes the edited fields into
        /// that object.
        /// </summary>
        Classes.Project Local_Project = new Classes.Project();
        public Pop_Index_Edit(ref Classes.Project _project)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            Local_Project = _project;
            Load_Templates();
            Load();
        }

        /// <summary>
        /// Enter closes the dialog from any focused field, and the Closing handler then saves.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) { this.Close(); }
        }

        /// <summary>
        /// Saving on Closing means every way of closing commits the edits.
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            Save();
        }

        public void Save()
        {
            Local_Project.Name = Tb_Name.Text;
            Local_Project.Description = Tb_Description.Text;
            Local_Project.Template = Cb_Template.Text;
        }
        public void Load()
        {
            Tb_Name.Text = Local_Project.Name;
            Tb_Description.Text = Local_Project.Description;
            Cb_Template.Text = Local_Project.Template;
        }

        /// <summary>
        /// Lists the template files of the folder the index is later built from.
        /// </summary>
        private void Load_Templates()
        {
            string path = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Index\\";
            if (!Directory.Exists(path))
                path = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_Index\\";
            if (!Directory.Exists(path)) return;
            foreach (string file in Directory.GetFiles(path, "*.xml"))
            {
                Cb_Template.Items.Add(Path.GetFileName(file));
            }
        }
    }
}
