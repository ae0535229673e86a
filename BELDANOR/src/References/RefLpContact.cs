using BELDANOR.Enums;
using BELDANOR.Helper;

namespace BELDANOR.References;

/// <summary>
/// Contact of a loop device (xLpDeviceContact): its type, the pin counters and pin names. Stored in
/// the device's X24 as a JSON array of {"T","P","N"} objects, the form xLpDeviceContact.GetJson
/// writes.
/// </summary>
public class RefLpContact
{
    public LoopContactType ContactType { get; set; }
    public string ContactPins { get; set; } = "";
    public string ContactNames { get; set; } = "";
    public RefLoop Parent { get; set; }

    public void SetJson(Newtonsoft.Json.Linq.JObject json)
    {
        ContactType = LoopHelper.DeserializeContactType(json["T"]!.ToString());
        ContactPins = json["P"]?.ToString() ?? "";
        ContactNames = json["N"]?.ToString() ?? "";
    }
}
