using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Entry of one drawing element in the component tree beside the canvas (SchemaCanvas
    /// TopComponents / SubComponents). Setting IsTrigger from the tree asks the element to select
    /// itself; IsLocked set here reaches the grouped elements of a DC_Group.
    /// </summary>
    public class DrawingComponent : INotifyPropertyChanged
    {
        private bool isXSelected;
        public bool IsXSelected
        {
            get { return isXSelected; }
            set
            {
                if (isXSelected != value)
                {
                    isXSelected = value;
                    OnPropertyChanged("IsXSelected");
                }
            }
        }

        private bool isLocked;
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

        private bool isTrigger;
        /// <summary>
        /// Raises "IsTrigger" on every set, so each click in the tree reaches the element.
        /// </summary>
        public bool IsTrigger
        {
            get { return isTrigger; }
            set
            {
                isTrigger = value;
                OnPropertyChanged("IsTrigger");
            }
        }

        private string type;
        public string Type
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        private string name;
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

        private int zindex;
        public int Zindex
        {
            get { return zindex; }
            set
            {
                if (zindex != value)
                {
                    zindex = value;
                    OnPropertyChanged("Zindex");
                }
            }
        }

        private string id;
        public string Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string image;
        public string Image
        {
            get { return image; }
            set
            {
                if (image != value)
                {
                    image = value;
                    OnPropertyChanged("Image");
                }
            }
        }

        private ObservableCollection<DrawingComponent> subSubComponents = new ObservableCollection<DrawingComponent>();
        /// <summary>
        /// The entries below this one: the grouped elements of a group, the page's elements.
        /// </summary>
        public ObservableCollection<DrawingComponent> SubSubComponents
        {
            get { return subSubComponents; }
            set
            {
                if (subSubComponents != value)
                {
                    subSubComponents = value;
                    OnPropertyChanged("SubSubComponents");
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
