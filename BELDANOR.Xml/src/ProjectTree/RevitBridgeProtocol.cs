/*
 * Holds the name of the named pipe used by the Revit bridge.
 */
namespace BELDANOR.Xml.ProjectTree
{
    internal static class RevitBridgeProtocol
    {
        public const string PipeName = "BELDANOR.Xml.RevitBridge";
    }
}
