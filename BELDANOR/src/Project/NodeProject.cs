/*
 * Holds a project's creator name, defaulting to "?", and shows it in a property grid under
 * "Basic". Setting Creator raises PropertyChanged so bound views can refresh.
 */
using BELDANOR.Propertygrid;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BELDANOR.Project
{
    [Editor("Creator", typeof(CustomTextBoxEditor))]
    public class NodeProject : INotifyPropertyChanged
    {
        public NodeProject()
        {
            InitializeDefaults();
        }

        /// <summary> 创建者 </summary>
        private string creator { get; set; }

        /// <summary>
        /// 创建者
        /// </summary>
        [Category("Basic")]
        public string Creator
        {
            get { return creator; }
            // The event fires on every assignment, even when the value is unchanged, and
            // CallerMemberName supplies "Creator" as the name.
            set { creator = value; OnPropertyChanged(); }
        }

        private void InitializeDefaults()
        {
            // Writes the backing member directly, so no PropertyChanged fires during construction.
            creator = "?";
        }


        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string? name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
