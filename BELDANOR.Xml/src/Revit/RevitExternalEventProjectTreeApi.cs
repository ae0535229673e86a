using Autodesk.Revit.UI;
using BELDANOR.Xml.ProjectTree;
using System.Xml.Linq;

namespace BELDANOR.Xml.Revit;

/// <summary>
/// API des Projektbaums innerhalb von Revit: jeder Aufruf läuft als Bridge-Auftrag über ein eigenes
/// ExternalEvent, sodass AutodeskRevitProjectTreeApi im Revit-API-Kontext arbeitet. Ein Aufruf wartet,
/// bis Revit ihn ausgeführt hat; er darf daher nicht auf Revits UI-Thread laufen.
/// </summary>
internal sealed class RevitExternalEventProjectTreeApi : IRevitProjectTreeApi, IDisposable
{
    private readonly RevitBridgeExternalEventHandler handler = new();
    private readonly ExternalEvent externalEvent;

    /// <summary>
    /// Must run in the Revit API context (the command), where ExternalEvent.Create is allowed; Revit
    /// hands its UIApplication to the handler when it runs the event.
    /// </summary>
    public RevitExternalEventProjectTreeApi(UIApplication application)
    {
        externalEvent = ExternalEvent.Create(handler);
    }

    public IReadOnlyList<XElement> ReadComponents(string filePath = null)
        => Components(Invoke(new RevitBridgeRequest { Command = "Read", FilePath = filePath }));

    public IReadOnlyList<XElement> CreateOrUpdateComponents(IEnumerable<XElement> beldanorComponents)
        => Components(Invoke(new RevitBridgeRequest
        {
            Command = "CreateOrUpdate",
            Components = beldanorComponents.Select(value => value.ToString(SaveOptions.DisableFormatting)).ToList()
        }));

    public int DeleteComponents(IEnumerable<string> uids)
        => Invoke(new RevitBridgeRequest { Command = "Delete", Uids = uids.ToList() }).Deleted;

    public int UngroupAutomationGroup()
        => Invoke(new RevitBridgeRequest { Command = "UngroupAutomationGroup" }).Affected;

    public int CreateAutomationGroup()
        => Invoke(new RevitBridgeRequest { Command = "CreateAutomationGroup" }).Affected;

    public void Dispose() => externalEvent.Dispose();

    private RevitBridgeResponse Invoke(RevitBridgeRequest request)
    {
        var workItem = new RevitBridgeWorkItem(request);
        handler.Enqueue(workItem);
        var raiseResult = externalEvent.Raise();
        if (raiseResult is not ExternalEventRequest.Accepted and not ExternalEventRequest.Pending)
        {
            throw new InvalidOperationException($"Revit konnte den Auftrag nicht starten: {raiseResult}");
        }

        if (!workItem.Wait(TimeSpan.FromSeconds(60)))
        {
            throw new TimeoutException("Zeitüberschreitung beim Revit-Auftrag.");
        }

        return workItem.Response.Success
            ? workItem.Response
            : throw new InvalidOperationException(workItem.Response.Error);
    }

    private static IReadOnlyList<XElement> Components(RevitBridgeResponse response)
        => response.Components.Select(value => XElement.Parse(value, LoadOptions.PreserveWhitespace)).ToList();
}
