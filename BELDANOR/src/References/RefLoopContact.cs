/*
 * Reads a contact's type and pins from a JSON object using the short keys "Ct" and "Cp".
 */
using BELDANOR.Enums;
using BELDANOR.Helper;

namespace BELDANOR.References;

public class RefLoopContact
{
    public LoopContactType ContactType { get; set; }
    public string ContactPins { get; set; } = "";
    
    public void SetJson(Newtonsoft.Json.Linq.JObject json)
    {
        // "Ct" is read without a null check, so JSON that lacks it throws a
        // NullReferenceException.
        ContactType = LoopHelper.DeserializeContactType(json["Ct"].ToString());
        // A missing "Cp" sets ContactPins to null, replacing the "" default.
        ContactPins = json["Cp"]?.ToString();
    }
}
