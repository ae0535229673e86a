/*
 * Requires a settable Offset value and an Xml method that returns an XElement.
 */
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

public interface IItemProjectTreeLoop
{
    public double Offset { get; set; }

    XElement Xml();
}
