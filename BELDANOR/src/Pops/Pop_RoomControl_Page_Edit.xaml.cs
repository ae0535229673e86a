/*
 * Uses the same load-on-open, save-on-close editing as the room control editor, but over five
 * keys: Load copies name, description, KEY1 to KEY5 and the wire start point into text boxes, and
 * Save writes all eight back when the window closes.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_RoomControl_Page_Edit.xaml
    /// </summary>
    public partial class Pop_RoomControl_Page_Edit : MetroWindow
    {
        /// <summary>
        /// Replaced by the constructor argument before Load runs.
        /// </summary>
        Classes.Project Local_Project = new Classes.Project();
        public Pop_RoomControl_Page_Edit(ref Classes.Project _project)
        {
            
            InitializeComponent();
            Local_Project = _project;
            Load();


        }
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Closing by Enter runs the closing handler, so Save is applied just as for any other
            // close.
            if (e.Key == Key.Enter) { this.Close(); }
        }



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
        /// <summary>
        /// Called only from the constructor after the project is set; it fills the text boxes in
        /// the same field order that Save writes back.
        /// </summary>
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
