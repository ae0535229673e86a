/*
 * The pipe name and the JSON request and response shapes used by the bridge client. Component
 * lists carry XML element text, one string per element.
 */
using System.Collections.Generic;

namespace BELDANOR.Xml.ProjectTree;

internal static class RevitBridgeProtocol
{
    public const string PipeName = "BELDANOR.Xml.RevitBridge";
}

internal class RevitBridgeRequest
{
    public string Command { get; set; } = "";
    public string? FilePath { get; set; }
    public List<string> Components { get; set; } = [];
    public List<string> Bids { get; set; } = [];
}

internal class RevitBridgeResponse
{
    public bool Success { get; set; }
    public string? Error { get; set; }
    public bool CanSaveModel { get; set; }
    /// <summary>
    /// Number of components removed by a Delete request.
    /// </summary>
    public int Deleted { get; set; }
    public List<string> Components { get; set; } = [];
}
