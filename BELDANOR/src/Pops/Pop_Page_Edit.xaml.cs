using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Edits a page node of the project tree (Schema, Cover, Evaluation, Index, SchemaF05,
    /// SchemaF21): name, description and whether the page is left out of printing.
    /// </summary>
    public partial class Pop_Page_Edit : MetroWindow
    {
        /// <summary>
        /// Replaced by the caller's project in the constructor. Save writes the edited fields into
        /// that object.
        /// </summary>
        Classes.Project Local_Project = new Classes.Project();
        public Pop_Page_Edit(ref Classes.Project _project)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            Local_Project = _project;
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
            Local_Project.NoPrint = Cb_NoPrint.IsChecked == true;
        }
        public void Load()
        {
            Tb_Name.Text = Local_Project.Name;
            Tb_Description.Text = Local_Project.Description;
            Cb_NoPrint.IsChecked = Local_Project.NoPrint;
        }
    }
}
