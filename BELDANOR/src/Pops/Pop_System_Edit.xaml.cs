using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Edits a "System" node of the project tree: name, description and the keys the pages below it
    /// take (Key1 system, Key2 assembly, Key3 type; see AspIspFindChildPages).
    /// </summary>
    public partial class Pop_System_Edit : MetroWindow
    {
        /// <summary>
        /// Replaced by the caller's project in the constructor. Save writes the edited fields into
        /// that object.
        /// </summary>
        Classes.Project Local_Project = new Classes.Project();
        public Pop_System_Edit(ref Classes.Project _project)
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
            Local_Project.KEY1 = Tb_Key1.Text;
            Local_Project.KEY2 = Tb_Key2.Text;
            Local_Project.KEY3 = Tb_Key3.Text;
        }
        public void Load()
        {
            Tb_Name.Text = Local_Project.Name;
            Tb_Description.Text = Local_Project.Description;
            Tb_Key1.Text = Local_Project.KEY1;
            Tb_Key2.Text = Local_Project.KEY2;
            Tb_Key3.Text = Local_Project.KEY3;
        }
    }
}
