namespace BELDANOR.References;

/// <summary>
/// Every property starts as an empty string, so none is ever null.
/// </summary>
public class RefAsp
{
    public string AspKey { get; set; } = "";
    public string AspName { get; set; } = "";
    public string AspDescription { get; set; } = "";
    public string AspGeneratedKey { get; set; } = "";
    public string AspGeneratedLabel { get; set; } = "";
}
