using System.Collections.ObjectModel;

namespace BELDANOR.Project.Items
{
    /// <summary>
    /// The invisible root of the project tree of ProjectDatabase: its children (the project, the
    /// resources and the files) are what the tree shows. It is no item of the project itself and
    /// is never stored.
    /// </summary>
    public class xDefault
    {
        public ObservableCollection<IItem> Children { get; set; } = new ObservableCollection<IItem>();
    }
}
