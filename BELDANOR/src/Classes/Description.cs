/*
 * Holds a named description tied to a page and a local system, built empty or from an XML element,
 * saved back to XML, or copied into a RefDescription. Only seven strings take part in the XML
 * round trip; keyValues and key_created_description are set by the parameterless constructor
 * alone.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Linq;
using BELDANOR.QUAVOLIA.References;

namespace BELDANOR.Classes;

public class Description
{
    #region Variables

    public string PageID { get; set; }

    public string DescriptionID { get; set; }

    public string MakroID { get; set; }

    public string Name { get; set; }

    public string Local_System_Key { get; set; }

    public string Local_System_Description { get; set; }

    public string Local_System_Name { get; set; }


    public KeyValues keyValues { get; set; }

    public string key_created_description { get; set; }

    #endregion

    #region

    public Description()
    {
        PageID = "";
        DescriptionID = "";
        MakroID = "";
        Name = "";
        Local_System_Key = "";
        Local_System_Description = "";
        Local_System_Name = "";

        keyValues = new KeyValues();
        key_created_description = "";
    }

    /// <summary>
    /// Each attribute is read through .Value directly, so a missing attribute throws
    /// NullReferenceException, and keyValues and key_created_description stay null here.
    /// </summary>
    public Description(XElement _xElement)
    {
        PageID = _xElement.Attribute("PageID").Value;
        DescriptionID = _xElement.Attribute("DescriptionID").Value;
        MakroID = _xElement.Attribute("MakroID").Value;
        Name = _xElement.Attribute("Name").Value;
        Local_System_Key = _xElement.Attribute("Local_System_Key").Value;
        Local_System_Description = _xElement.Attribute("Local_System_Description").Value;
        Local_System_Name = _xElement.Attribute("Local_System_Name").Value;
    }

    public XElement XSave()
    {
        XElement _xElement = new XElement("Description");
        
        // XAttribute throws ArgumentNullException for a null value, so all seven properties must
        // be non-null when saving.
        _xElement.Add(new XAttribute("PageID", PageID));
        _xElement.Add(new XAttribute("DescriptionID", DescriptionID));
        _xElement.Add(new XAttribute("MakroID", MakroID));
        _xElement.Add(new XAttribute("Name", Name));
        _xElement.Add(new XAttribute("Local_System_Key", Local_System_Key));
        _xElement.Add(new XAttribute("Local_System_Description", Local_System_Description));
        _xElement.Add(new XAttribute("Local_System_Name", Local_System_Name));

        return _xElement;
    }

    public RefDescription RefSave()
    {
        var _refDescription = new RefDescription();

        // DescriptionSequence is always 0, and only the name and the three Local_System_ values
        // are copied; PageID, DescriptionID and MakroID are left out.
        _refDescription.DescriptionSequence = 0;
        _refDescription.DescriptionName = Name;

        _refDescription.SystemName = Local_System_Name;
        _refDescription.SystemDescription = Local_System_Description;
        _refDescription.SystemKey = Local_System_Key;

        return _refDescription;
    }

    #endregion

}
