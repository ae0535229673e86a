/*
 * Builds text keys for pages, systems, components, datapoints, wires and interfaces. Each builder
 * walks a list of KeyPart entries read from G_KeyCache.G and concatenates, in list order, either
 * the entry's Description (for KEY_SYMBOL) or the matching KEY_* value of a SchemaCanvas,
 * Printing, ProjectPage or KeyValues argument. The class keeps no state, so a result depends only
 * on the arguments and on the layout lists at the moment of the call. The page, ASP/ISP and system
 * builders return "_" when nothing was appended. The component, datapoint, wire and interface
 * builders can return an empty string, and they call RemoveLastChar to drop the separator in front
 * of a component sign given as "%". A "%" system is dropped, replaced by local values from
 * KeyValues, or written as "%", depending on the overload.
 */
using BELDANOR.Schema;
using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Classes;

/// <summary>
/// IF_KEY declares no fields, so one instance can serve any number of calls and no call affects
/// another. All overloads of one builder read the same layout list. They differ only in where the
/// values come from and, for the system parts, in how a "%" system is treated.
/// </summary>
public class IF_KEY
{
	/// <summary>
	/// Nothing to initialise: every builder reads its layout from G_KeyCache.G at call time and its
	/// values from the arguments.
	/// </summary>
	public IF_KEY()
	{
	}
    /// <summary>
    /// Create the Key for the Parent (ASP,ISP) pages in Schema Canvas 
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <returns></returns>
	public string Create_ASPISP_Page_Key(SchemaCanvas _schemaCanvas)
	{
        // Accumulates the ASP/ISP page key for a canvas. Eight part names are recognised:
        // KEY_SYMBOL and the seven location values ASP name, ASP description, property, building,
        // ASP, CPU and installation. Any other name in ASP_PAGE_KEY, such as a system or component
        // part, contributes nothing.
        string key = "";
        // Parts are appended strictly in layout order, and a repeated entry is appended again.
        // Example: layout [KEY_PROPERTY, KEY_SYMBOL with Description "-", KEY_BUILDING] and a
        // canvas with property "P1" and building "B2" gives "P1-B2".
        foreach (KeyPart item in G_KeyCache.G.ASP_PAGE_KEY)
        {
            // Matching uses the exact, case-sensitive part name. A name that differs in case or
            // spacing falls to the default branch.
            switch (item.Name)
            {
                // The literal text of a symbol part comes from the layout entry's Description, so
                // separators are defined by the layout and are never read from the canvas.
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    // A null canvas value adds nothing, because C# string concatenation treats
                    // null as an empty string. The canvas is read only when a value part is met,
                    // so a layout made only of symbol parts never touches it.
                    key += _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _schemaCanvas.KEY_INSTALLATION;
                    break;
                // Unrecognised names, including a null Name, reach this branch and leave the key
                // unchanged.
                default:
                    key += "";
                    break;
            }
        }
        // An empty accumulation is replaced by "_", so this method never returns an empty string.
        // That happens for an empty layout, or when every recognised value is empty or null. For
        // example, layout [KEY_ASP] with an empty ASP value returns "_".
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Create the Key for the Parent (ASP,ISP) pages in Printing 
    /// </summary>
    /// <param name="_printing"></param>
    /// <returns></returns>
    public string Create_ASPISP_Page_Key(Printing _printing)
    {
        // Uses the same layout, the same eight part names and the same "_" fallback as the canvas
        // overload, but takes every value from the Printing object. A printing job and a canvas
        // with matching location values therefore produce identical page keys.
        string key = "";
        // The layout list is fetched on every call, so an edited ASP_PAGE_KEY applies to the next
        // printed key without creating a new IF_KEY.
        foreach (KeyPart item in G_KeyCache.G.ASP_PAGE_KEY)
        {
            switch (item.Name)
            {
                // As in every builder, the separator text comes from the layout entry and not from
                // the printing data.
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                // Each value branch appends the printing property of the same name. A new part
                // name has to be added here and in the other overload that reads ASP_PAGE_KEY, or
                // the two overloads stop producing the same key.
                case "KEY_ASP_NAME":
                    key += _printing.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _printing.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _printing.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _printing.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _printing.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _printing.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _printing.KEY_INSTALLATION;
                    break;
                // Parts such as KEY_ASSEMBLY or KEY_SYSTEM, which other layouts use, are silently
                // skipped when they appear in the ASP page layout.
                default:
                    key += "";
                    break;
            }
        }
        // Example: layout [KEY_CPU] with a null CPU value leaves the key empty, so "_" is returned
        // instead.
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Create the ASP_ISP Key 
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <returns></returns>
	public string Create_ASPISP_Key(SchemaCanvas _schemaCanvas)
	{
        // Builds the ASP/ISP key rather than its page key. The recognised part names are the same
        // eight, but the order and separators come from ASP_KEY. A canvas can therefore yield
        // different page and ASP/ISP keys when the two layouts differ.
        string key = "";
        // Example: ASP_KEY [KEY_ASP, KEY_SYMBOL ".", KEY_CPU] with ASP "A1" and CPU "C3" gives
        // "A1.C3". If ASP_PAGE_KEY held only [KEY_ASP], the page key for the same canvas would be
        // just "A1".
        foreach (KeyPart item in G_KeyCache.G.ASP_KEY)
        {
            switch (item.Name)
            {
                // Symbol parts append their Description even when the neighbouring value parts are
                // empty. No trimming happens in this method, so an empty CPU in the example above
                // leaves "A1." with the separator at the end.
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    key += _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _schemaCanvas.KEY_INSTALLATION;
                    break;
                // Names outside the eight recognised ones are ignored.
                default:
                    key += "";
                    break;
            }
        }
        // Only a completely empty result is replaced with "_". A key made of separators alone,
        // such as ".", is returned as it is.
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Erstellt den ASPISP Key aus den Keys
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_ASPISP_Key(KeyValues _keyValues)
    {
        // Same ASP_KEY layout and rules as the canvas overload, with every value read from
        // KeyValues. The ASP/ISP key can therefore be built from KeyValues alone.
        string key = "";
        // The canvas, KeyValues and ProjectPage overloads all iterate ASP_KEY, so they return the
        // same key whenever their location values are equal.
        foreach (KeyPart item in G_KeyCache.G.ASP_KEY)
        {
            switch (item.Name)
            {
                // The Description of a KEY_SYMBOL entry is appended as it stands, even when it is
                // longer than one character.
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    // Every location property is read from KeyValues, and a null value contributes
                    // nothing to the key.
                    key += _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _keyValues.KEY_INSTALLATION;
                    break;
                // Any other part name, such as the system or component names used by the later
                // builders, is ignored here.
                default:
                    key += "";
                    break;
            }
        }
        // Example: an ASP_KEY with no entries leaves the key empty, so "_" comes back.
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Erstellt den ASPISP Key aus der ProjectPage
    /// </summary>
    /// <param name="_projectPage"></param>
    /// <returns></returns>
    public string Create_ASPISP_Key(ProjectPage _projectPage)
    {
        // ProjectPage variant of the ASP/ISP key. It uses the same ASP_KEY layout, the same eight
        // part names and the same "_" fallback, with values taken from the page.
        string key = "";
        // Walks ASP_KEY in order. Example: layout [KEY_ASP_NAME, KEY_SYMBOL "/",
        // KEY_ASP_DESCRIPTION] with ASP name "N1" and an empty description gives "N1/".
        foreach (KeyPart item in G_KeyCache.G.ASP_KEY)
        {
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    // Each branch reads the same-named property of the project page, and the page
                    // is read only when such a part appears in the layout.
                    key += _projectPage.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _projectPage.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _projectPage.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _projectPage.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _projectPage.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _projectPage.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _projectPage.KEY_INSTALLATION;
                    break;
                // Unmatched names append nothing.
                default:
                    key += "";
                    break;
            }
        }
        // The fallback fires only when nothing at all was appended. A result such as "/" from a
        // lone symbol part is returned unchanged.
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Create the System Page Key in the SchemaCanvas
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <returns></returns>
	public string Create_System_Page_Key(SchemaCanvas _schemaCanvas)
	{
        // Builds the system page key from a canvas using SYSTEM_PAGE_KEY. Thirteen names are
        // recognised: KEY_SYMBOL, the seven location parts, KEY_ASSEMBLY, the three system parts
        // and KEY_TYP. A system of exactly "%" removes all three system parts from the key. No
        // separator is trimmed, and the "_" fallback still applies.
        string key = "";
        // Example: layout [KEY_ASP, KEY_SYMBOL "-", KEY_SYSTEM, KEY_SYMBOL "-", KEY_TYP] with ASP
        // "A1", system "S4" and type "T" gives "A1-S4-T". With system "%" it gives "A1--T",
        // because both separators stay.
        foreach (KeyPart item in G_KeyCache.G.SYSTEM_PAGE_KEY)
        {
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    key += _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _schemaCanvas.KEY_INSTALLATION;
                    break;
                // Assembly is appended unconditionally, whatever the system value is.
                case "KEY_ASSEMBLY":
                    key += _schemaCanvas.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // All three system parts test the canvas KEY_SYSTEM rather than their own
                    // value, so a "%" system also drops the name and description when they are
                    // filled. The comparison is exact: " %" or "%%" does not match and is appended
                    // like any other value.
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        // Appends nothing. Unlike Create_System_Key for KeyValues, this method
                        // substitutes no local system value.
                        key += "";
                    }
                    else
                    {
                        key += _schemaCanvas.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _schemaCanvas.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _schemaCanvas.KEY_SYSTEM;
                    }
                    break;
                // Type is read from the canvas and appended without any "%" check.
                case "KEY_TYP":
                    key += _schemaCanvas.KEY_TYP;
                    break;
                // Component and datapoint part names fall through here. Only the component,
                // datapoint, wire and interface builders handle them.
                default:
                    key += "";
                    break;
            }
        }
        // If the only value parts were dropped system parts, the key is empty and becomes "_". For
        // example, layout [KEY_SYSTEM] with system "%" returns "_".
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Create the System Page Key for printing
    /// </summary>
    /// <param name="_printing"></param>
    /// <returns></returns>
    public string Create_System_Page_Key(Printing _printing)
    {
        // Printing counterpart of the canvas system page key. It has the same SYSTEM_PAGE_KEY
        // layout, the same thirteen names, the same dropping of a "%" system and the same "_"
        // fallback, with all values read from the Printing object.
        string key = "";
        // Both overloads read the same layout, so a print job and a canvas produce the same system
        // page key whenever their values match.
        foreach (KeyPart item in G_KeyCache.G.SYSTEM_PAGE_KEY)
        {
            switch (item.Name)
            {
                // Symbol text from the layout is appended unchanged, even next to a dropped system
                // part, so the separators around a "%" system remain in place.
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    key += _printing.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _printing.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _printing.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _printing.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _printing.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _printing.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _printing.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    // Assembly is always taken from the printing data, independent of the system
                    // test below.
                    key += _printing.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // Whether each of the three system parts is appended depends only on the
                    // printing KEY_SYSTEM. With system "%", a filled system name is still left
                    // out.
                    if (_printing.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _printing.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_printing.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _printing.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_printing.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _printing.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    // Type comes straight from the printing object.
                    key += _printing.KEY_TYP;
                    break;
                // Any unknown part name adds nothing.
                default:
                    key += "";
                    break;
            }
        }
        // Example: a printing object with empty assembly and type, and layout [KEY_ASSEMBLY,
        // KEY_TYP], gives an empty key, which is returned as "_".
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Create the System Page Key from the KeyValues
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_System_Page_Key(KeyValues _keyValues)
    {
        // KeyValues variant of the system page key over SYSTEM_PAGE_KEY. A "%" system is dropped
        // here just as in the canvas and printing overloads. The local system fields of KeyValues
        // are not read, which is where this page key differs from Create_System_Key(KeyValues).
        string key = "";
        // Example: system "%" with local system "L2" and layout [KEY_SYSTEM] gives "_" here.
        // Create_System_Key(KeyValues) gives "L2" for the same values, provided SYSTEM_KEY is also
        // [KEY_SYSTEM].
        foreach (KeyPart item in G_KeyCache.G.SYSTEM_PAGE_KEY)
        {
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    // A symbol entry contributes its Description, and nothing from KeyValues is
                    // used for it.
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    key += _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    // Assembly is appended from KeyValues without any check.
                    key += _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // The exact "%" test on KeyValues.KEY_SYSTEM governs the name, the description
                    // and the system code alike.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        // Any other system value is appended as given.
                        key += _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    key += _keyValues.KEY_TYP;
                    break;
                default:
                    // Unrecognised parts are skipped.
                    key += "";
                    break;
            }
        }
        // The "_" fallback covers layouts whose value parts were all empty, null or dropped.
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Create the System Key to the schemaCanvas page
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <returns></returns>
    public string Create_System_Key(SchemaCanvas _schemaCanvas)
    {
        string key = "";
        // Builds the system key, not the page key, from a canvas using SYSTEM_KEY. The thirteen
        // names, the dropping of a "%" system and the "_" fallback are the same as for the system
        // page key; only the layout list differs. Example: SYSTEM_KEY [KEY_INSTALLATION,
        // KEY_SYMBOL ".", KEY_SYSTEM_NAME] with installation "I1" and name "N7" gives "I1.N7".
        // With system "%" the name is dropped and "I1." remains.
        foreach (KeyPart item in G_KeyCache.G.SYSTEM_KEY)
        {
            switch (item.Name)
            {
                // Separators come from the layout entry's Description.
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    key += _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _schemaCanvas.KEY_INSTALLATION;
                    break;
                // Assembly is read from the canvas and appended unconditionally.
                case "KEY_ASSEMBLY":
                    key += _schemaCanvas.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // With a canvas system of "%", the three system parts yield nothing. This
                    // overload takes no KeyValues, so no local system value can take their place.
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _schemaCanvas.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _schemaCanvas.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        key += "";
                    }
                    else
                    {
                        key += _schemaCanvas.KEY_SYSTEM;
                    }
                    break;
                // Type is appended from the canvas as it is.
                case "KEY_TYP":
                    key += _schemaCanvas.KEY_TYP;
                    break;
                // Other names are ignored.
                default:
                    key += "";
                    break;
            }
        }
        // An all-empty result becomes "_".
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Create the system key from the KeyValues
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_System_Key(KeyValues _keyValues)
    {
        // KeyValues variant of the system key over SYSTEM_KEY. Of the system key and system page
        // key builders, it is the only one that replaces a "%" system with the local system fields
        // instead of dropping it. Its result can therefore differ from the canvas overload for the
        // same layout.
        string key = "";
        // Example: layout [KEY_SYSTEM, KEY_SYMBOL "-", KEY_SYSTEM_NAME] with system "%", local
        // system "L2" and local name "LN" gives "L2-LN". With system "S4" and name "N4" it gives
        // "S4-N4".
        foreach (KeyPart item in G_KeyCache.G.SYSTEM_KEY)
        {
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    key += _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    // Assembly is appended without reference to the system.
                    key += _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // When the system is exactly "%", each system part takes its local
                    // counterpart: the name from KEY_LOCAL_SYSTEM_NAME, the description from
                    // KEY_LOCAL_SYSTEM_DESCRIPTION and the code from KEY_LOCAL_SYSTEM. A null or
                    // empty local value contributes nothing.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        key += _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        // Otherwise the regular system name is appended, even if the local fields
                        // are also set.
                        key += _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        key += _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        key += _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        key += _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        key += _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    key += _keyValues.KEY_TYP;
                    break;
                default:
                    // Unknown names are skipped.
                    key += "";
                    break;
            }
        }
        // A "%" system is replaced rather than dropped here. The "_" fallback is therefore reached
        // only when the values themselves, local ones included, are empty or null, or when the
        // layout has no recognised parts.
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Erstellt den System Key aus den Daten der ProjectPage
    /// </summary>
    /// <param name="_projectPage"></param>
    /// <returns></returns>
    public string Create_System_Key(ProjectPage _projectPage)
    {
        // ProjectPage variant of the system key over SYSTEM_KEY. Here a "%" system is neither
        // dropped nor replaced: each system part writes a literal "%" into the key, so every
        // system position keeps a placeholder.
        string key = "";
        // Example: layout [KEY_ASP, KEY_SYMBOL "-", KEY_SYSTEM, KEY_SYMBOL "-", KEY_SYSTEM_NAME]
        // with ASP "A1" and system "%" gives "A1-%-%". With system "S4" and name "N4" it gives
        // "A1-S4-N4".
        foreach (KeyPart item in G_KeyCache.G.SYSTEM_KEY)
        {
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    key += item.Description;
                    break;
                case "KEY_ASP_NAME":
                    key += _projectPage.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    key += _projectPage.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    key += _projectPage.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    key += _projectPage.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    key += _projectPage.KEY_ASP;
                    break;
                case "KEY_CPU":
                    key += _projectPage.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    key += _projectPage.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    // Assembly comes from the project page without any check.
                    key += _projectPage.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // One "%" is appended for each system part in the layout, so two system parts
                    // give two placeholders, not one.
                    if (_projectPage.KEY_SYSTEM == "%")
                    {
                        key += "%";
                    }
                    else
                    {
                        key += _projectPage.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_projectPage.KEY_SYSTEM == "%")
                    {
                        key += "%";
                    }
                    else
                    {
                        key += _projectPage.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_projectPage.KEY_SYSTEM == "%")
                    {
                        key += "%";
                    }
                    else
                    {
                        // A system other than "%" is appended from the page as it is.
                        key += _projectPage.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    // Type is taken directly from the page.
                    key += _projectPage.KEY_TYP;
                    break;
                default:
                    // Other names add nothing.
                    key += "";
                    break;
            }
        }
        // With a "%" system and at least one system part in the layout the key cannot be empty.
        // Here "_" appears only when the layout produced nothing at all.
        if (key == "")
        {
            key = "_";
        }
        return key;
    }
    /// <summary>
    /// Erstellt den Page Key für das SchemaCanvas
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <returns></returns>
	public string Create_Component_Page_Key(SchemaCanvas _schemaCanvas, KeyValues _keyValues)
	{
        // Builds the component page key from COMPONENT_PAGE_KEY. Location, assembly, system and
        // type come from the canvas; the component parts and the local system substitutes come
        // from KeyValues. Twenty-four part names are recognised. Unlike the system builders, an
        // empty result is returned as it is, and a component sign of "%" trims the character in
        // front of it through RemoveLastChar.
        string key = "";
        // Each part is first turned into keypart and appended only after the trim check. The trim
        // therefore always acts on what the earlier parts built, never on the current part's text.
        foreach (KeyPart item in G_KeyCache.G.COMPONENT_PAGE_KEY)
        {
            // keypart and haseto start fresh for every part, so a trim request applies to one step
            // only and cannot carry into the next part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _schemaCanvas.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _schemaCanvas.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // The "%" test reads the canvas system, but the substitute comes from the
                    // local fields of KeyValues. A layout that contains a system part therefore
                    // reads both arguments.
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _schemaCanvas.KEY_TYP;
                    break;
                // A sign of exactly "%" produces no text and requests a trim of the last character
                // already built. Example: a key of "A1-S4-" before this part becomes "A1-S4", so
                // no separator is left hanging where the sign would have been. A null or empty
                // sign does not match and requests no trim.
                case "KEY_COMPONENT_SIGN":
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                // The count follows the sign test, not its own value: with sign "%" the count is
                // left out even when it is set. The count requests no trim, so only the separator
                // before the sign is removed, and any separator between sign and count stays.
                case "KEY_COMPONENT_COUNT":
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                // The other component parts come from KeyValues as given. A "%" in any of them is
                // appended like other text, because only the sign and the system are tested.
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // Unknown names leave keypart empty and add nothing.
                default:
                    keypart = "";
                    break;
            }
            // RemoveLastChar removes at most one character, and only a listed separator. With a
            // two-character separator such as "--" before the sign, one "-" remains.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // There is no "_" fallback here: an empty layout or all-empty values return an empty
        // string.
        return key;
    }
    /// <summary>
    /// Create the Component_Page Key with the Keyvalues
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Component_Page_Key(KeyValues _keyValues)
    {
        // KeyValues-only variant of the component page key. It uses the same COMPONENT_PAGE_KEY
        // layout and the same twenty-four names, but location, assembly, system and type also come
        // from KeyValues, and the "%" test uses KeyValues.KEY_SYSTEM.
        string key = "";
        // Example: layout [KEY_SYSTEM, KEY_SYMBOL "-", KEY_COMPONENT_SIGN, KEY_COMPONENT_COUNT]
        // with system "S4", sign "M" and count "02" gives "S4-M02". With sign "%" it gives "S4":
        // the "-" is trimmed and the count is suppressed.
        foreach (KeyPart item in G_KeyCache.G.COMPONENT_PAGE_KEY)
        {
            // These working values are reset on every iteration.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // With system "%" the local name replaces the system name. Otherwise the
                    // regular name is used, even if a local one exists.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // A "%" sign leaves keypart empty and raises the trim request for the
                    // preceding character.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count is suppressed whenever the sign is "%", which keeps it consistent
                    // with the sign's own suppression.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                default:
                    keypart = "";
                    break;
            }
            // The trim runs before the append, so it removes the last character of the key built
            // so far. If the sign slot is the first part of the layout, the key is still empty,
            // and RemoveLastChar returns it unchanged.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // Returns the raw result, which may be empty.
        return key;
    }
    /// <summary>
    /// Create the Component Key
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <returns></returns>
	public string Create_Component_Key(SchemaCanvas _schemaCanvas, KeyValues _keyValues)
	{
        // Builds the component key from COMPONENT_KEY. The sources are split as in the canvas
        // overload of the component page key: location, assembly, system and type from the canvas,
        // and component parts and local system fields from KeyValues. Only the layout list differs
        // from the page variant.
        string key = "";
        // Example: COMPONENT_KEY [KEY_BUILDING, KEY_SYMBOL ".", KEY_COMPONENT_SIGN,
        // KEY_COMPONENT_COUNT, KEY_SYMBOL ".", KEY_COMPONENT_FUNCTION] with building "B2", sign
        // "P", count "1" and function "F" gives "B2.P1.F". With sign "%" it gives "B2.F": the
        // first "." is trimmed, and the second is appended after the sign slot and stays.
        foreach (KeyPart item in G_KeyCache.G.COMPONENT_KEY)
        {
            // These values are reset per part, so a trim affects only the sign step.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _schemaCanvas.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    // In this overload, assembly and type are read from the canvas, not from
                    // KeyValues.
                    keypart = _schemaCanvas.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // A "%" canvas system is replaced by the local values held in KeyValues.
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _schemaCanvas.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // Only an exact "%" matches. Any other sign, including an empty one, is
                    // appended and leaves the preceding separator in place.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                // The component detail parts are appended from KeyValues without checks.
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                default:
                    keypart = "";
                    break;
            }
            // The trim runs only in the iteration that set haseto.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The result may be empty; the component builders give callers no "_" substitute.
        return key;
    }
    /// <summary>
    /// Create the Component_Key from the Keyvalues
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Component_Key(KeyValues _keyValues)
    {
        // KeyValues-only component key over COMPONENT_KEY. The rules match the canvas overload,
        // except that location, assembly, system, type and the "%" system test all use KeyValues.
        string key = "";
        // Both overloads read COMPONENT_KEY, so they agree whenever the canvas and KeyValues hold
        // the same location and system values.
        foreach (KeyPart item in G_KeyCache.G.COMPONENT_KEY)
        {
            // The working text for this part and the trim flag start empty and false on each pass.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // A "%" system switches all three system parts to their local values in
                    // KeyValues.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // Example: a key "S4 " built with a space separator becomes "S4" when the sign
                    // is "%", because a space is one of the characters RemoveLastChar strips.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // There is no count without a sign: a "%" sign removes the count as well.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // Names meant for datapoint or wire keys are ignored here.
                default:
                    keypart = "";
                    break;
            }
            // Each "%" sign part trims only one character.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // An empty layout yields an empty string here.
        return key;
    }
    /// <summary>
    /// Create the key in the component_symbol wizard without "%" 
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Component_Symbol_Key(KeyValues _keyValues)
    {
        // Builds the component symbol key from COMPONENT_SYMBOL_KEY, using KeyValues only. Its "%"
        // handling is the one shared by all the component builders: a "%" system takes the local
        // values, and a "%" sign is left out together with its count and the separator before it.
        // Other values are appended unchanged.
        string key = "";
        // Example: layout [KEY_COMPONENT_SYMBOL, KEY_SYMBOL "_", KEY_COMPONENT_SIGN] with
        // component symbol "X" and sign "%" gives "X", because the "_" is trimmed.
        foreach (KeyPart item in G_KeyCache.G.COMPONENT_SYMBOL_KEY)
        {
            // Both working values are reset for every part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // System "%" takes the local system name from the same KeyValues instance.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // An exact "%" sign yields no text and triggers the one-character trim below.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count is suppressed by a "%" sign, not by its own value.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    // The component symbol value is appended from KeyValues like any other part.
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // Anything unrecognised adds nothing.
                default:
                    keypart = "";
                    break;
            }
            // This removes the separator before a "%" sign, if the key so far ends with one of
            // RemoveLastChar's characters.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // There is no "_" fallback for this key.
        return key;
    }
    /// <summary>
    /// Create the component symbol key from the percent key layout
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Component_Symbol_Precent_Key(KeyValues _keyValues)
    {
        // Builds the component symbol key over the COMPONENT_SYMBOL_PRECENT_KEY layout. The case
        // list is identical to Create_Component_Symbol_Key, so the two results differ only through
        // the order, separators and parts of their layouts.
        string key = "";
        // Example: if this layout is [KEY_COMPONENT_SIGN, KEY_SYMBOL "-", KEY_COMPONENT_FUNCTION]
        // and the sign is "%", the trim finds an empty key and does nothing, and the result is "-"
        // followed by the function.
        foreach (KeyPart item in G_KeyCache.G.COMPONENT_SYMBOL_PRECENT_KEY)
        {
            // The trim flag starts false for every part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // With system "%" the local system name is used. A null local name adds
                    // nothing.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // Only this branch can set haseto.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                // The count shares the sign's "%" test.
                case "KEY_COMPONENT_COUNT":
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    // The remaining values are taken unchecked from KeyValues.
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // Unknown names add nothing.
                default:
                    keypart = "";
                    break;
            }
            // This is at most one character, and only a listed separator.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The result may be empty.
        return key;
    }
    /// <summary>
    /// Create the key in the component_label wizard without "%" 
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Component_Label_Key(KeyValues _keyValues)
    {
        // Builds the component label key from COMPONENT_LABEL_KEY, using KeyValues only. It has
        // the same twenty-four names, sign trimming and local system substitution as the other
        // component builders.
        string key = "";
        // Example: layout [KEY_COMPONENT_ROOM, KEY_SYMBOL "/", KEY_COMPONENT_SIGN,
        // KEY_COMPONENT_COUNT] with room "R12", sign "%" and count "3" gives "R12": the "/" is
        // trimmed and the count is suppressed along with the sign.
        foreach (KeyPart item in G_KeyCache.G.COMPONENT_LABEL_KEY)
        {
            // Both values are reset per part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // The same local substitution for a "%" system as in the other component
                    // builders.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // A "%" sign yields nothing and asks for the preceding separator to be
                    // trimmed.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count is tied to the sign test.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    // The component symbol is appended as given.
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                default:
                    keypart = "";
                    break;
            }
            // The trim acts on the label built so far, before this part's empty text is added.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The label key is returned without any fallback.
        return key;
    }
    /// <summary>
    /// Create the Page KEY from SchemaCanvas with Datapoint Informations
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Datapoint_Page_Key(SchemaCanvas _schemaCanvas, KeyValues _keyValues)
    {
        // Builds the datapoint page key from DATAPOINT_PAGE_KEY. Nine datapoint parts are added to
        // the twenty-four component-level names, thirty-three in total. Location, assembly, system
        // and type come from the canvas, and everything else from KeyValues.
        string key = "";
        // Example: layout [KEY_COMPONENT_SIGN, KEY_COMPONENT_COUNT, KEY_SYMBOL ":",
        // KEY_DATAPOINT_SIGN, KEY_DATAPOINT_COUNTER] with sign "M", count "1", datapoint sign "B"
        // and counter "3" gives "M1:B3".
        foreach (KeyPart item in G_KeyCache.G.DATAPOINT_PAGE_KEY)
        {
            // The trim flag starts false for each part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _schemaCanvas.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _schemaCanvas.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // The "%" test reads the canvas system, and the local replacement comes from
                    // KeyValues.
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _schemaCanvas.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // A "%" component sign still trims in the datapoint keys. The datapoint values
                    // themselves are never tested for "%".
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count disappears together with a "%" sign.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // The nine datapoint parts are appended from KeyValues as given, and a null value
                // adds nothing.
                case "KEY_DATAPOINT_SIGN":
                    keypart = _keyValues.KEY_DATAPOINT_SIGN; ;
                    break;
                case "KEY_DATAPOINT_COUNTER":
                    keypart = _keyValues.KEY_DATAPOINT_COUNTER; ;
                    break;
                case "KEY_DATAPOINT_TYPE":
                    keypart = _keyValues.KEY_DATAPOINT_TYPE; ;
                    break;
                case "KEY_DATAPOINT_COMMUNICATION":
                    keypart = _keyValues.KEY_DATAPOINT_COMMUNICATION; ;
                    break;
                case "KEY_DATAPOINT_LVB":
                    keypart = _keyValues.KEY_DATAPOINT_LVB; ;
                    break;
                case "KEY_DATAPOINT_SIGNAL":
                    keypart = _keyValues.KEY_DATAPOINT_SIGNAL; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_SHORT":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_SHORT; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_LONG":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_LONG; ;
                    break;
                // Unknown names add nothing.
                default:
                    keypart = "";
                    break;
            }
            // The trim removes only the separator in front of a "%" component sign. Separators
            // around empty datapoint parts stay.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The result may be empty; there is no "_" fallback.
        return key;
    }
    /// <summary>
    /// Create the Page_Key from the KeyValues
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Datapoint_Page_Key(KeyValues _keyValues)
    {
        // KeyValues-only datapoint page key over DATAPOINT_PAGE_KEY. It has the same thirty-three
        // names and rules as the canvas overload, with location, assembly, system and type and the
        // "%" system test taken from KeyValues.
        string key = "";
        foreach (KeyPart item in G_KeyCache.G.DATAPOINT_PAGE_KEY)
        {
            // Both working values are reset per part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // System "%" selects the local system name from KeyValues.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // Only an exact "%" sign triggers the trim of the previous character.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count is dropped when the sign is "%".
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // The datapoint values are appended without checks, so a "%" in one of them
                // remains in the key.
                case "KEY_DATAPOINT_SIGN":
                    keypart = _keyValues.KEY_DATAPOINT_SIGN; ;
                    break;
                case "KEY_DATAPOINT_COUNTER":
                    keypart = _keyValues.KEY_DATAPOINT_COUNTER; ;
                    break;
                case "KEY_DATAPOINT_TYPE":
                    keypart = _keyValues.KEY_DATAPOINT_TYPE; ;
                    break;
                case "KEY_DATAPOINT_COMMUNICATION":
                    keypart = _keyValues.KEY_DATAPOINT_COMMUNICATION; ;
                    break;
                case "KEY_DATAPOINT_LVB":
                    keypart = _keyValues.KEY_DATAPOINT_LVB; ;
                    break;
                case "KEY_DATAPOINT_SIGNAL":
                    keypart = _keyValues.KEY_DATAPOINT_SIGNAL; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_SHORT":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_SHORT; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_LONG":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_LONG; ;
                    break;
                // Anything else adds nothing.
                default:
                    keypart = "";
                    break;
            }
            // Example: "H01-" becomes "H01" when the sign is "%", and "H01" itself is left as it
            // is.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The result may be empty.
        return key;
    }
    /// <summary>
    /// Create the main datapoint Key with keyvalues
    /// </summary>
    /// <param name="_schemaCanvas"></param>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
	public string Create_Datapoint_Key(SchemaCanvas _schemaCanvas, KeyValues _keyValues)
	{
        // Builds the main datapoint key from DATAPOINT_KEY. The thirty-three names and the split
        // of sources are the same as in the canvas overload of the datapoint page key; only the
        // layout list differs.
        string key = "";
        foreach (KeyPart item in G_KeyCache.G.DATAPOINT_KEY)
        {
            // Both working values are reset for every part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _schemaCanvas.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _schemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _schemaCanvas.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _schemaCanvas.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _schemaCanvas.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _schemaCanvas.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _schemaCanvas.KEY_INSTALLATION;
                    break;
                // Assembly comes from the canvas in this overload.
                case "KEY_ASSEMBLY":
                    keypart = _schemaCanvas.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // A "%" canvas system takes the local values from KeyValues.
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_schemaCanvas.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _schemaCanvas.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _schemaCanvas.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // Example: a key of "A1." before a "%" sign becomes "A1".
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // The datapoint sign and the parts after it are read from KeyValues, even though
                // the location parts come from the canvas.
                case "KEY_DATAPOINT_SIGN":
                    keypart = _keyValues.KEY_DATAPOINT_SIGN; ;
                    break;
                case "KEY_DATAPOINT_COUNTER":
                    keypart = _keyValues.KEY_DATAPOINT_COUNTER; ;
                    break;
                case "KEY_DATAPOINT_TYPE":
                    keypart = _keyValues.KEY_DATAPOINT_TYPE; ;
                    break;
                case "KEY_DATAPOINT_COMMUNICATION":
                    keypart = _keyValues.KEY_DATAPOINT_COMMUNICATION; ;
                    break;
                case "KEY_DATAPOINT_LVB":
                    keypart = _keyValues.KEY_DATAPOINT_LVB; ;
                    break;
                case "KEY_DATAPOINT_SIGNAL":
                    keypart = _keyValues.KEY_DATAPOINT_SIGNAL; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_SHORT":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_SHORT; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_LONG":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_LONG; ;
                    break;
                default:
                    keypart = "";
                    break;
            }
            // Runs only in the iteration of a "%" sign.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // An empty string is possible.
        return key;
    }
    /// <summary>
    /// Create the datapoint key from the keyvalues
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Datapoint_Key(KeyValues _keyValues)
    {
        // KeyValues-only datapoint key over DATAPOINT_KEY. For equal values it agrees with the
        // canvas overload, because both read the same layout with the same thirty-three names.
        string key = "";
        foreach (KeyPart item in G_KeyCache.G.DATAPOINT_KEY)
        {
            // Both values start fresh each part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // System "%" takes the local name.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // A "%" sign yields no text and requests the trim.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count is suppressed by a "%" sign.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // The datapoint sign is appended as given.
                case "KEY_DATAPOINT_SIGN":
                    keypart = _keyValues.KEY_DATAPOINT_SIGN;
                    break;
                case "KEY_DATAPOINT_COUNTER":
                    keypart = _keyValues.KEY_DATAPOINT_COUNTER; ;
                    break;
                case "KEY_DATAPOINT_TYPE":
                    keypart = _keyValues.KEY_DATAPOINT_TYPE; ;
                    break;
                case "KEY_DATAPOINT_COMMUNICATION":
                    keypart = _keyValues.KEY_DATAPOINT_COMMUNICATION; ;
                    break;
                case "KEY_DATAPOINT_LVB":
                    keypart = _keyValues.KEY_DATAPOINT_LVB; ;
                    break;
                case "KEY_DATAPOINT_SIGNAL":
                    keypart = _keyValues.KEY_DATAPOINT_SIGNAL; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_SHORT":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_SHORT; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_LONG":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_LONG; ;
                    break;
                // Other names add nothing.
                default:
                    keypart = "";
                    break;
            }
            // Example: "S4_" becomes "S4" before the empty sign text is added.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The result may be empty.
        return key;
    }
    /// <summary>
    /// Create the datapoint label key with Keyvalues
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Datapoint_Label_Key(KeyValues _keyValues)
    {
        // Builds the datapoint label key from DATAPOINT_LABEL_KEY, using KeyValues only, with the
        // thirty-three names and the sign trimming shared by the datapoint builders.
        string key = "";
        foreach (KeyPart item in G_KeyCache.G.DATAPOINT_LABEL_KEY)
        {
            // Reset for every part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // System "%" takes the local system name from KeyValues.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // An exact "%" sign leaves no text and asks for the trim.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count goes with the sign.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // The datapoint values are appended unchanged.
                case "KEY_DATAPOINT_SIGN":
                    keypart = _keyValues.KEY_DATAPOINT_SIGN; ;
                    break;
                case "KEY_DATAPOINT_COUNTER":
                    keypart = _keyValues.KEY_DATAPOINT_COUNTER; ;
                    break;
                case "KEY_DATAPOINT_TYPE":
                    keypart = _keyValues.KEY_DATAPOINT_TYPE; ;
                    break;
                case "KEY_DATAPOINT_COMMUNICATION":
                    keypart = _keyValues.KEY_DATAPOINT_COMMUNICATION; ;
                    break;
                case "KEY_DATAPOINT_LVB":
                    keypart = _keyValues.KEY_DATAPOINT_LVB; ;
                    break;
                case "KEY_DATAPOINT_SIGNAL":
                    keypart = _keyValues.KEY_DATAPOINT_SIGNAL; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_SHORT":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_SHORT; ;
                    break;
                case "KEY_DATAPOINT_FUNCTION_LONG":
                    keypart = _keyValues.KEY_DATAPOINT_FUNCTION_LONG; ;
                    break;
                // Unknown names contribute nothing.
                default:
                    keypart = "";
                    break;
            }
            // At most one trailing separator is removed.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The label key may be empty.
        return key;
    }
    /// <summary>
    /// Erstellt den Wire_Key
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Wire_Key(KeyValues _keyValues)
    {
        // Builds the wire key from WIRE_KEY, using KeyValues only. It recognises the twenty-four
        // component-level names plus the wire sign, counter and function, twenty-seven in total,
        // with the same "%" sign trimming and local system substitution as the component builders.
        string key = "";
        // Example: layout [KEY_COMPONENT_SIGN, KEY_COMPONENT_COUNT, KEY_SYMBOL "-", KEY_WIRE_SIGN,
        // KEY_WIRE_COUNTER] with sign "M", count "1", wire sign "W" and counter "2" gives "M1-W2".
        foreach (KeyPart item in G_KeyCache.G.WIRE_KEY)
        {
            // Reset per part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // System "%" takes the local name.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // A "%" sign yields nothing and triggers the trim.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count is dropped together with a "%" sign.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // The wire parts are appended from KeyValues without any "%" check.
                case "KEY_WIRE_SIGN":
                    keypart = _keyValues.KEY_WIRE_SIGN;
                    break;
                case "KEY_WIRE_COUNTER":
                    keypart = _keyValues.KEY_WIRE_COUNTER;
                    break;
                case "KEY_WIRE_FUNCTION":
                    keypart = _keyValues.KEY_WIRE_FUNCTION;
                    break;
                // Other names add nothing.
                default:
                    keypart = "";
                    break;
            }
            // One trailing separator at most is removed.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The wire key may be empty.
        return key;
    }
    /// <summary>
    /// Erstellt den Interface_Key aus dem Wire_Key Aufbau
    /// </summary>
    /// <param name="_keyValues"></param>
    /// <returns></returns>
    public string Create_Interface_Key(KeyValues _keyValues)
    {
        // Builds the interface key over the WIRE_KEY layout with the same twenty-seven cases as
        // Create_Wire_Key. For the same KeyValues, both methods therefore return the same string.
        string key = "";
        foreach (KeyPart item in G_KeyCache.G.WIRE_KEY)
        {
            // Both working values are reset per part.
            string keypart = "";
            bool haseto = false;
            switch (item.Name)
            {
                case "KEY_SYMBOL":
                    keypart = item.Description;
                    break;
                case "KEY_ASP_NAME":
                    keypart = _keyValues.KEY_ASP_NAME;
                    break;
                case "KEY_ASP_DESCRIPTION":
                    keypart = _keyValues.KEY_ASP_DESCRIPTION;
                    break;
                case "KEY_PROPERTY":
                    keypart = _keyValues.KEY_PROPERTY;
                    break;
                case "KEY_BUILDING":
                    keypart = _keyValues.KEY_BUILDING;
                    break;
                case "KEY_ASP":
                    keypart = _keyValues.KEY_ASP;
                    break;
                case "KEY_CPU":
                    keypart = _keyValues.KEY_CPU;
                    break;
                case "KEY_INSTALLATION":
                    keypart = _keyValues.KEY_INSTALLATION;
                    break;
                case "KEY_ASSEMBLY":
                    keypart = _keyValues.KEY_ASSEMBLY;
                    break;
                case "KEY_SYSTEM_NAME":
                    // System "%" uses the local name from KeyValues.
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_NAME;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_NAME;
                    }
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM_DESCRIPTION;
                    }
                    break;
                case "KEY_SYSTEM":
                    if (_keyValues.KEY_SYSTEM == "%")
                    {
                        keypart = _keyValues.KEY_LOCAL_SYSTEM;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_SYSTEM;
                    }
                    break;
                case "KEY_TYP":
                    keypart = _keyValues.KEY_TYP;
                    break;
                case "KEY_COMPONENT_SIGN":
                    // An exact "%" sign yields no text and asks for the trim.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                        haseto = true;
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_SIGN;
                    }
                    break;
                case "KEY_COMPONENT_COUNT":
                    // The count follows the sign test.
                    if (_keyValues.KEY_COMPONENT_SIGN == "%")
                    {
                        keypart = "";
                    }
                    else
                    {
                        keypart = _keyValues.KEY_COMPONENT_COUNT;
                    }
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTION;
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    keypart = _keyValues.KEY_COMPONENT_ENGRAVED;
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    keypart = _keyValues.KEY_COMPONENT_INSTALLATION;
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    keypart = _keyValues.KEY_COMPONENT_TECHNICAL;
                    break;
                case "KEY_COMPONENT_LEVEL":
                    keypart = _keyValues.KEY_COMPONENT_LEVEL;
                    break;
                case "KEY_COMPONENT_ROOM":
                    keypart = _keyValues.KEY_COMPONENT_ROOM;
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    keypart = _keyValues.KEY_COMPONENT_SEGMENT;
                    break;
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    keypart = _keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    keypart = _keyValues.KEY_COMPONENT_SYMBOL;
                    break;
                // The wire sign, counter and function are appended as given.
                case "KEY_WIRE_SIGN":
                    keypart = _keyValues.KEY_WIRE_SIGN;
                    break;
                case "KEY_WIRE_COUNTER":
                    keypart = _keyValues.KEY_WIRE_COUNTER;
                    break;
                case "KEY_WIRE_FUNCTION":
                    keypart = _keyValues.KEY_WIRE_FUNCTION;
                    break;
                // Unknown names add nothing.
                default:
                    keypart = "";
                    break;
            }
            // The trim acts on the key built so far.
            if (haseto)
            {
                key = RemoveLastChar(key);
            }
            key += keypart;
        }
        // The result may be empty.
        return key;
    }
    /// <summary>
    /// Entfernt das letzte Zeichen aus einer Zeichfolge um doppelte "%" aus dem Key zu entfernen
    /// </summary>
    /// <param name="_input"></param>
    /// <returns></returns>
    private string RemoveLastChar(string _input)
    {
        // Used by the component, datapoint, wire and interface builders. It drops the final
        // character of the key built so far when that character is one of twelve separators (- _ .
        // / % space | = + # * &); otherwise it returns the input unchanged. Examples: "S4-" gives
        // "S4", "S4--" gives "S4-", and "S4A" stays "S4A".
        try
        {
            // Starts as the input, so any character not in the list leaves the result unchanged.
            string result = _input;
            // For an empty input the index -1 is out of range and the access throws. The catch
            // below returns the input unchanged, which is the path taken when a "%" sign is the
            // first part of a layout.
            string lastChar = _input[_input.Length - 1].ToString();
            // Compares the last character as a one-character string. Letters and digits never
            // match, so a key that ends in a value is never shortened.
            if (lastChar == "-" || lastChar == "_" || lastChar == "." || lastChar == "/" || lastChar == "%" || lastChar == " " || lastChar == "|" || lastChar == "=" || lastChar == "+" || lastChar == "#" || lastChar == "*" || lastChar == "&")
            {
                // Remove(Length - 1) keeps everything except the last character, so each call
                // removes at most one character.
                result = _input.Remove(_input.Length - 1);
            }
            return result;
        }
        catch
        {
            // Any exception, including one from a null input, ends here and returns the input as
            // it came in. The builders never pass null, because their key starts as an empty
            // string and appending null leaves it non-null.
            return _input;
        }
    }
}
