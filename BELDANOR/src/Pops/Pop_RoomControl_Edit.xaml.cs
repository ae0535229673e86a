/*
 * Edits a Project's name, description, three keys and wire start point: Load fills the text boxes
 * from the project when the window opens, and Save copies the box texts back when it closes,
 * whether by Enter or otherwise.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;


namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_RoomControl_Edit.xaml
    /// </summary>
    public partial class Pop_RoomControl_Edit : MetroWindow
    {
        /// <summary>
        /// The new Project here is replaced by the constructor argument before Load reads from it.
        /// </summary>
        Classes.Project Local_Project = new Classes.Project();
        public Pop_RoomControl_Edit(ref Classes.Project _project)
        {
            InitializeComponent();
            Local_Project = _project;
            // Needs both InitializeComponent and the project assignment first, as it reads the
            // project into the created text boxes.
            Load();

        }
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) { this.Close();}
        }


    
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Overwrites all six project fields with the box texts, even ones the user left untouched.
        /// </summary>
        public void Save()
        {
            Local_Project.Name = Tb_Name.Text ;
            Local_Project.Description = Tb_Description.Text ;

            Local_Project.KEY1 = Tb_Key1.Text ;
            Local_Project.KEY2 = Tb_Key2.Text ;
            Local_Project.KEY3 = Tb_Key3.Text ;
            Local_Project.StartpointWire = Tb_StartpointWire.Text ;

        }
        public void Load() 
        {
            Tb_Name.Text = Local_Project.Name ;
            Tb_Description.Text = Local_Project.Description ;

            Tb_Key1.Text = Local_Project.KEY1 ;
            Tb_Key2.Text = Local_Project.KEY2 ;
            Tb_Key3.Text = Local_Project.KEY3 ;
            Tb_StartpointWire.Text = Local_Project.StartpointWire ;

        }


    }
}
