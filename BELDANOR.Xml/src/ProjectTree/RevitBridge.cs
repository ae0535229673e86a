using System.IO.Pipes;
using System.Runtime.Loader;
using System.Text.Json;
using System.Xml.Linq;
using Autodesk.Revit.DB;

namespace BELDANOR.Xml.ProjectTree;

/// <summary>Request sent from client to BELDANOR.DragDrop server over the named pipe.</summary>
internal class RevitBridgeRequest
{
    /// <summary>
    /// Initialised to empty so an unset command or list serialises as an empty value instead of
    /// null.
    /// </summary>
    public string Command { get; set; } = string.Empty;
    public List<string> Components { get; set; } = new();
    /// <summary>UIDs for delete_components command.</summary>
    public List<string> Uids { get; set; } = new();
    /// <summary>Revit .rvt file path. Null = use current active Revit window.</summary>
    public string? FilePath { get; set; }
}

/// <summary>
/// Reply from the add-in. Error is empty rather than null when no message is sent, so callers can
/// test it without a null check.
/// </summary>
internal class RevitBridgeResponse
{
    public bool Success { get; set; }
    public string Error { get; set; } = string.Empty;
    public List<string> Components { get; set; } = new();
    public int Deleted { get; set; }
    public int Affected { get; set; }
}

public interface IAsyncRevitProjectTreeApi : IRevitProjectTreeApi
{
    /// <param name="filePath">
    /// .rvt path to identify the target Revit window. If null, the currently active Revit
    /// document is used.
    /// </param>
    Task<IReadOnlyList<XElement>> ReadComponentsAsync(string? filePath = null);
    /// <summary>
    /// Components go out as XML elements, and the same shape comes back after the add-in applies
    /// them.
    /// </summary>
    Task<IReadOnlyList<XElement>> CreateOrUpdateComponentsAsync(IEnumerable<XElement> beldanorComponents);
    /// <summary>
    /// Returns the count of components actually deleted, which can be lower than the number of UIDs
    /// given.
    /// </summary>
    Task<int> DeleteComponentsAsync(IEnumerable<string> uids);
    /// <summary>Extract components from the automation group back into the BELDANOR tree.</summary>
    Task<int> UngroupAutomationGroupAsync();
    /// <summary>Move selected BELDANOR components into the automation group.</summary>
    Task<int> CreateAutomationGroupAsync();
}
