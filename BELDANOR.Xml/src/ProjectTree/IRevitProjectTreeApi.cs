/*
 * Operations on Revit components, which pass in and out as XML elements: reading them, creating or
 * updating them, deleting them by UID, and creating or ungrouping the automation group.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree
{
    public interface IRevitProjectTreeApi
    {
        IReadOnlyList<XElement> ReadComponents(string filePath = null);

        IReadOnlyList<XElement> CreateOrUpdateComponents(IEnumerable<XElement> beldanorComponents);

        int DeleteComponents(IEnumerable<string> uids);

        int UngroupAutomationGroup();

        int CreateAutomationGroup();
    }
}
