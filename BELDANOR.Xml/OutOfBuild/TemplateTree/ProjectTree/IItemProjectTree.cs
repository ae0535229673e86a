/*
 * Shared contract for tree nodes: an editable child list, a name, recursive copying and XML
 * export.
 */
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

public interface IItemProjectTree
{
    ObservableCollection<IItemProjectTree> Children { get; set; }
    string Name { get; set; }
    IItemProjectTree Copy();
    XElement Xml();
}
