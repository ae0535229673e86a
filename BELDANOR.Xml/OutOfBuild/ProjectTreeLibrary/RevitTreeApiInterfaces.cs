/*
 * Declares the operations offered against Revit, which all pass components as XML elements:
 * reading, creating or updating, and deleting them, and ungrouping or creating an automation
 * group. The deletion and grouping calls return counts. The async interface adds Task-returning
 * versions of the same five operations.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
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

    /// <summary>
    /// Because this interface inherits the synchronous one, implementers must provide both the
    /// blocking and the Task-based form of each operation.
    /// </summary>
    public interface IAsyncRevitProjectTreeApi : IRevitProjectTreeApi
    {
        Task<IReadOnlyList<XElement>> ReadComponentsAsync(string filePath = null);
        Task<IReadOnlyList<XElement>> CreateOrUpdateComponentsAsync(IEnumerable<XElement> beldanorComponents);
        Task<int> DeleteComponentsAsync(IEnumerable<string> uids);
        Task<int> UngroupAutomationGroupAsync();
        Task<int> CreateAutomationGroupAsync();
    }
}
