/*
 * A named tree node with observable children that can copy itself and render itself as an XML
 * element.
 */
using System.Collections.ObjectModel;
using System.Xml;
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
