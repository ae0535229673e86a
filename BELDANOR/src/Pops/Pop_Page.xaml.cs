using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Picks the template a new schematic page is made from. The templates are the .xml files in
    /// System\Templates\x_Page (the server copy when that folder exists, else the local one, as
    /// for the x_Index and x_FL templates). On Enter or a double-click the chosen file's full path
    /// goes into Format and the typed name into Name; the caller copies Format into XFilesProject.
    /// Escape or the title bar leaves Format empty, which the caller takes as cancelled.
    /// </summary>
    public partial class Pop_Page : MetroWindow
    {
        Classes.Project Local_Project = new Classes.Project();
        public List<FileInfo> Templates { get; set; } = new List<FileInfo>();

        public Pop_Page(ref Classes.Project _project)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            Local_Project = _project;
            Tb_Name.Text = Local_Project.Name;

            string path = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Page\\";
            if (!Directory.Exists(path))
                path = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_Page\\";
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path, "*.xml"))
                {
                    Templates.Add(new FileInfo(file));
                }
            }
            List_Templates.ItemsSource = Templates;
            if (Templates.Count > 0) List_Templates.SelectedIndex = 0;
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) { Take(); }
            if (e.Key == Key.Escape) { this.Close(); }
        }

        private void List_Templates_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Take();
        }

        /// <summary>
        /// Hands the selected template and the name back and closes. Without a selection nothing
        /// is handed back.
        /// </summary>
        private void Take()
        {
            if (List_Templates.SelectedItem is FileInfo file)
            {
                Local_Project.Name = Tb_Name.Text;
                Local_Project.Format = file.FullName;
                this.Close();
            }
        }
    }
}
