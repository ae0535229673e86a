using System.ComponentModel;
using BELDANOR.Propertygird;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Property view of a layout frame, a group and a combined symbol: lock, opacity, name and
    /// description.
    /// </summary>
    public class DC_Layout_Properties : INotifyPropertyChanged
    {
        private bool isLocked;
        [DisplayName("LANG.Locked"), PropertyGridOptions(SortOrder = 6)]
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        private double opacity = 1;
        [DisplayName("LANG.Opacity"), PropertyGridOptions(EditorDataTemplateResourceKey = "OpacityEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 7)]
        public double Opacity
        {
            get { return opacity; }
            set
            {
                if (opacity != value)
                {
                    opacity = value;
                    OnPropertyChanged("Opacity");
                }
            }
        }

        private string name = "";
        [DisplayName("LANG.Name"), PropertyGridOptions(SortOrder = 10)]
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string description = "";
        [DisplayName("LANG.Description"), PropertyGridOptions(SortOrder = 11)]
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
