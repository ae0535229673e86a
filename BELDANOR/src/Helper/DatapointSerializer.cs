using BELDANOR.Enums;

namespace BELDANOR.Helper;

/// <summary>
/// The stored codes are "0" to "4", and they must stay in step with Deserialize. Unknown values on
/// either side fall back to hardware.
/// </summary>
public class DatapointSerializer
{
    public static string Serialize(DatapointCommunicationType type)
    {
        if (type == DatapointCommunicationType.hardware) { return "0"; }
        if (type == DatapointCommunicationType.software) { return "1"; }
        if (type == DatapointCommunicationType.function) { return "2"; }
        if (type == DatapointCommunicationType.function_hidden) { return "3"; }
        if (type == DatapointCommunicationType.vdi) { return "4"; }
        return "0";
    }

    public static DatapointCommunicationType Deserialize(string type)
    {
        if (type == "0") { return DatapointCommunicationType.hardware; }
        if (type == "1") { return DatapointCommunicationType.software; }
        if (type == "2") { return DatapointCommunicationType.function; }
        if (type == "3") { return DatapointCommunicationType.function_hidden; }
        if (type == "4") { return DatapointCommunicationType.vdi; }
        return DatapointCommunicationType.hardware;
    }
}
