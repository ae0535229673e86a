/*
 * Defines what every project tree node provides: an editable name, a list of child nodes, a way to
 * copy itself and a way to write itself as XML.
 */
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree
{
    public interface IItemProjectTree
    {
        string Name { get; set; }
        ObservableCollection<IItemProjectTree> Children { get; set; }
        IItemProjectTree Copy();
        XElement Xml();
    }
}
