using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BELDANOR
{
    /// <summary>
    /// One node of an export or evaluation template tree: Name is the key (e.g. "KEY_ASP_NAME" or
    /// a sheet name), Cell the target cell or value ("Val" in the template file), Type the node
    /// kind ("File", "Sheet", "Row", "CellSystem", "CellValue", "CellFilter" ...). Filter marks a
    /// value cell that filters its rows (the constructor's isEnabled).
    /// </summary>
    public class TreeNodeExport : INotifyPropertyChanged
    {
        public TreeNodeExport(string name, string path, string type, TreeNodeExport element = null, bool isEnabled = false, bool isMultipleLinesPossible = false)
        {
            Name = name;
            Display = name;
            Cell = path;
            Type = type;
            Parent = element;
            Filter = isEnabled;
            IsMultipleLinesPossible = isMultipleLinesPossible;
            Children = new ObservableCollection<TreeNodeExport>();
        }

        public TreeNodeExport Parent { get; set; }
        /// <summary>
        /// Set on the value keys that may fill more than one line of a cell (system, component
        /// and datapoint attributes).
        /// </summary>
        public bool IsMultipleLinesPossible { get; set; }
        public ObservableCollection<TreeNodeExport> Children { get; set; }

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        private string display;
        public string Display
        {
            get { return display; }
            set
            {
                if (display != value)
                {
                    display = value;
                    OnPropertyChanged(nameof(Display));
                }
            }
        }

        private string cell;
        public string Cell
        {
            get { return cell; }
            set
            {
                if (cell != value)
                {
                    cell = value;
                    OnPropertyChanged(nameof(Cell));
                }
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
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        private bool filter;
        public bool Filter
        {
            get { return filter; }
            set
            {
                if (filter != value)
                {
                    filter = value;
                    OnPropertyChanged(nameof(Filter));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
