/*
 * Holds one motor contact's type, pin text and a display-only reference, and raises
 * PropertyChanged when the public properties change. GetJson and SetJson round-trip only the type
 * and pins under short keys, GetRefLoop passes the same two values to a reference object, and
 * Clone and Copy build new instances from them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.References;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BELDANOR.Drawing.Elements;

public class xMotorContact : INotifyPropertyChanged
{
    #region Constructors

    public xMotorContact()//empty constructor
    {
        InitializeDefaults();
    }
    /// <summary>
    /// Defaults go through the backing properties, so construction raises no change events; a new
    /// contact is a switch with empty pins and reference.
    /// </summary>
    private void InitializeDefaults()
    {
        contactType = LoopContactType.Switch;
        contactPins = "";
        contactReference = "";
    }
    #endregion

    #region JsonSave
    public JObject GetJson()
    {
        JObject jsonObject = new JObject();
        // "Ct" holds the type as text from LoopHelper and "Cp" the raw pin string;
        // contactReference is never written, which matches JsonIgnore on ContactReference.
        jsonObject.Add("Ct", LoopHelper.SerializeContactType(contactType));
        jsonObject.Add("Cp", contactPins);
        return jsonObject;
    }

    public void SetJson(JObject json)
    {
        // Ct is required: when the key is missing the indexer yields null and ToString throws,
        // while a missing Cp only leaves contactPins null. Both fields are set directly, so no
        // PropertyChanged is raised.
        contactType = LoopHelper.DeserializeContactType(json["Ct"].ToString());
        contactPins = json["Cp"]?.ToString();
    }

    public RefLoopContact GetRefLoop()
    {
        return new RefLoopContact()
        {
            ContactType = contactType,
            ContactPins = contactPins,
        };
    }
    #endregion

    #region Cloning
    /// <summary>
    /// Clone and Copy give the same result; contactReference is not carried over, so the new
    /// instance keeps the empty default reference.
    /// </summary>
    public xMotorContact Clone()
    {
        return new xMotorContact()
        {
            contactType = contactType,
            contactPins = contactPins,
        };
    }
    public xMotorContact Copy()
    {
        return new xMotorContact()
        {
            contactType = contactType,
            contactPins = contactPins,
        };
    }
    #endregion

    #region PropertyGridBinding
    private LoopContactType contactType { get; set; }
    [Category("Basic")]
    public LoopContactType ContactType
    {
        get { return contactType; }
        set { contactType = value; OnContactPropertyChanged("ContactType"); }
    }
    private string contactPins { get; set; }
    [Category("Basic")]
    public string ContactPins
    {
        get { return contactPins; }
        set { contactPins = value; OnContactPropertyChanged("ContactPins"); }
    }
    private string contactReference { get; set; }
    [JsonIgnore]
    [Category("Basic")]
    [Display(AutoGenerateField = false)]
    public string ContactReference
    {
        get { return contactReference; }
        set { contactReference = value; OnContactPropertyChanged("ContactReference"); }
    }
    #endregion

    #region RRPropertyChanged
    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnContactPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
    #endregion
}
