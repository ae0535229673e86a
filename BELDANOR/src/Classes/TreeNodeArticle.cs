using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BELDANOR
{
    /// <summary>
    /// One node of the article database tree: a database root, a manufacturer, a group or an
    /// article (Type "ManufacturerLocal", "GroupLocal", "ArticleLocal" ...). Source names the
    /// database the node comes from ("DatabaseLocal", "DatabaseServer", "DatabaseOnline").
    /// </summary>
    public class TreeNodeArticle : INotifyPropertyChanged
    {
        public TreeNodeArticle(string name, string description, string note, string id, string mark, string type, string group, string manufacturer, string link, string source, TreeNodeArticle parent)
        {
            Name = name;
            Description = description;
            Note = note;
            ID = id;
            Mark = mark;
            Type = type;
            Group = group;
            Manufacturer = manufacturer;
            Link = link;
            Source = source;
            _parent = parent;
            Children = new ObservableCollection<TreeNodeArticle>();
        }

        public TreeNodeArticle _parent { get; set; }
        public ObservableCollection<TreeNodeArticle> Children { get; set; }

        public string Description { get; set; }
        public string Note { get; set; }
        public string ID { get; set; }
        public string Type { get; set; }
        public string Group { get; set; }
        public string Manufacturer { get; set; }
        public string Link { get; set; }
        public string Source { get; set; }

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

        /// <summary>
        /// Status mark ("", "Approval", "Conflict", "Error" ...). Setting it alone does not
        /// refresh the tree: UpdateMark does.
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// Tells the tree view that Mark has changed, so the node shows its new mark.
        /// </summary>
        public void UpdateMark()
        {
            OnPropertyChanged(nameof(Mark));
        }

        private bool isExpanded;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged(nameof(IsExpanded));
                }
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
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
