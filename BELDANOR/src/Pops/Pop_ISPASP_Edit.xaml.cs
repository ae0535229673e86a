using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Edits an "ASP" node of the project tree: name, description, the keys its pages take (Key1
    /// property, Key2 building, Key3 installation, Key4 ASP, Key5 CPU) and the wire start point.
    /// The R fields are edited in Pop_ProjectAspSettings.
    /// </summary>
    public partial class Pop_ISPASP_Edit : MetroWindow
    {
        /// <summary>
        /// Replaced by the caller's project in the constructor. Save writes the edited fields into
        /// that object.
        /// </summary>
        Classes.Project Local_Project = new Classes.Project();
        public Pop_ISPASP_Edit(ref Classes.Project _project)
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
            Local_Project.KEY4 = Tb_Key4.Text;
            Local_Project.KEY5 = Tb_Key5.Text;
            Local_Project.StartpointWire = Tb_StartpointWire.Text;
        }
        public void Load()
        {
            Tb_Name.Text = Local_Project.Name;
            Tb_Description.Text = Local_Project.Description;
            Tb_Key1.Text = Local_Project.KEY1;
            Tb_Key2.Text = Local_Project.KEY2;
            Tb_Key3.Text = Local_Project.KEY3;
            Tb_Key4.Text = Local_Project.KEY4;
            Tb_Key5.Text = Local_Project.KEY5;
            Tb_StartpointWire.Text = Local_Project.StartpointWire;
        }
    }
}
