/*
 * Contract for reading, creating or updating, deleting and saving components exchanged as XElement
 * values, with deletion keyed by bid strings.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

public interface IRevitProjectTreeApi
{
    bool CanSaveModel { get; }
    IReadOnlyList<XElement> ReadComponents(string? filePath = null);
    IReadOnlyList<XElement> CreateOrUpdateComponents(IEnumerable<XElement> beldanorComponents);
    int DeleteComponents(IEnumerable<string> bids);
    void SaveModel();
}
