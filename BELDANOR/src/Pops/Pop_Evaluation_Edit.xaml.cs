using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows.Input;
using System.IO;
using System.Xml.Linq;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Edits a "Folder Evaluation" node: name, description and its Template, the Name of an
    /// evaluation template in Evaluation.config (server copy first), which IF_EVALUATION.Load
    /// looks up.
    /// </summary>
    public partial class Pop_Evaluation_Edit : MetroWindow
    {
        /// <summary>
        /// Replaced by the caller's project in the constructor. Save writes the edited fields into
        /// that object.
        /// </summary>
        Classes.Project Local_Project = new Classes.Project();
        public Pop_Evaluation_Edit(ref Classes.Project _project)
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
        /// Lists the names of all templates in Evaluation.config, read from the same place
        /// IF_EVALUATION.Load reads them.
        /// </summary>
        private void Load_Templates()
        {
            try
            {
                XElement xml;
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config"))
                    xml = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config");
                else
                    xml = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Evaluation.config");
                foreach (XElement element in xml.Elements())
                {
                    if (element.Attribute("Name") != null)
                        Cb_Template.Items.Add(element.Attribute("Name").Value);
                }
            }
            catch (System.Exception)
            {
                // Without a readable Evaluation.config the template name is typed in.
            }
        }
    }
}
