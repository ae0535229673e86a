/*
 * Holds the constant pipe name that the Revit bridge uses to connect.
 */
using System.Runtime.Serialization.Json;

namespace BELDANOR.Xml.ProjectTree
{
    internal static class RevitBridgeProtocol
    {
        public const string PipeName = "BELDANOR.Xml.RevitBridge";
    }
}
