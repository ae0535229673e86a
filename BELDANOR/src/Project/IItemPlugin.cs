/*
 * Pairs short XML export and import, both steered by the same plugin and xml flags.
 */
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Project;

/// <summary>
/// Plugin interface.
/// </summary>
public interface IItemPlugin : INotifyPropertyChanged
{
    XElement GetXmlShort(bool plugin, bool xml);
    
    void SetXmlShort(bool plugin, bool xml, XElement element);
}
