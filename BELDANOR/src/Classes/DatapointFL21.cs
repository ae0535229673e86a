/*
 * Holds one datapoint as a plain mutable object of public auto-properties, almost all strings,
 * whose only logic is the parameterless constructor. That constructor gives each instance a fresh
 * GUID string as its ID, sets a few fixed defaults, puts an empty string into every other string
 * property and creates a new KeyValues object, so a newly built instance has no null property.
 * Four nullable WPF colors and a style string for marking are set by property initializers
 * instead.
 */
using System;

using System.Windows.Media;

namespace BELDANOR.Classes;

#region DatapointFL21

public class DatapointFL21
{
    #region Variables

    public string PageID { get; set; }

    public string ComponentID { get; set; }

    /// <summary>
    /// Each new instance gets a freshly generated GUID in its hyphenated 36-character text form, so
    /// separately constructed datapoints differ in ID unless it is overwritten.
    /// </summary>
    public string DatapointID { get; set; }

    public string Type { get; set; }

    public string Communication { get; set; }

    /// <summary>
    /// Key and Counter start as a question mark rather than empty, so a test for an empty string
    /// treats a fresh datapoint's Key and Counter as filled in.
    /// </summary>
    public string Key { get; set; }

    public string Counter { get; set; }

    public string Signal { get; set; }

    public string LVB { get; set; }

    public string Function { get; set; }

    public string FunctionShort { get; set; }

    public string FunctionLong { get; set; }

    public string Note { get; set; }

    public string Comment { get; set; }

    public string Mark { get; set; }

    public string Function_Source { get; set; }

    public string Function_Name { get; set; }

    public string Function_Note { get; set; }

    public bool Hidden { get; set; }

    public string MakroID { get; set; }

    /// <summary>
    /// The ten S_KEY_ strings all start empty, and this class never copies between them and the
    /// lowercase key_ properties further down.
    /// </summary>
    public string S_KEY_DATAPOINT { get; set; }

    public string S_KEY_DATAPOINT_LABEL { get; set; }

    public string S_KEY_COMPONENT { get; set; }

    public string S_KEY_COMPONENT_LABEL { get; set; }

    public string S_KEY_SYSTEM { get; set; }

    public string S_KEY_SYSTEM_NAME { get; set; }

    public string S_KEY_SYSTEM_DESCRIPTION { get; set; }

    public string S_KEY_ASP { get; set; }

    public string S_KEY_ASP_NAME { get; set; }

    public string S_KEY_ASP_DESCRIPTION { get; set; }

    /// <summary>
    /// The VDI_ values are separate named properties, not a collection, so a new one must be
    /// declared here and given its empty-string assignment in the constructor, or it starts null.
    /// </summary>
    public string VDI_Pointer { get; set; }

    public string VDI_Label { get; set; }

    public string VDI_Key { get; set; }

    public string VDI_Note { get; set; }

    public string VDI_Warning { get; set; }

    public string VDI_Communication { get; set; }

    /// <summary>
    /// The 55 numbered VDI_ properties have uneven group sizes (2_2 runs to 12, 2_7 has only 1), so
    /// their names cannot be produced by counting.
    /// </summary>
    public string VDI_1_1_1 { get; set; }

    public string VDI_1_1_2 { get; set; }

    public string VDI_1_1_3 { get; set; }

    public string VDI_1_1_4 { get; set; }

    public string VDI_1_2_1 { get; set; }

    public string VDI_1_2_2 { get; set; }

    public string VDI_1_3_1 { get; set; }

    public string VDI_1_3_2 { get; set; }

    public string VDI_1_3_3 { get; set; }

    public string VDI_1_3_4 { get; set; }

    public string VDI_1_3_5 { get; set; }

    public string VDI_2_1_1 { get; set; }

    public string VDI_2_1_2 { get; set; }

    public string VDI_2_2_1 { get; set; }

    public string VDI_2_2_2 { get; set; }

    public string VDI_2_2_3 { get; set; }

    public string VDI_2_2_4 { get; set; }

    public string VDI_2_2_5 { get; set; }

    public string VDI_2_2_6 { get; set; }

    public string VDI_2_2_7 { get; set; }

    public string VDI_2_2_8 { get; set; }

    public string VDI_2_2_9 { get; set; }

    public string VDI_2_2_10 { get; set; }

    public string VDI_2_2_11 { get; set; }

    public string VDI_2_2_12 { get; set; }

    public string VDI_2_3_1 { get; set; }

    public string VDI_2_3_2 { get; set; }

    public string VDI_2_3_3 { get; set; }

    public string VDI_2_3_4 { get; set; }

    public string VDI_2_3_5 { get; set; }

    public string VDI_2_3_6 { get; set; }

    public string VDI_2_3_7 { get; set; }

    public string VDI_2_3_8 { get; set; }

    public string VDI_2_3_9 { get; set; }

    public string VDI_2_4_1 { get; set; }

    public string VDI_2_4_2 { get; set; }

    public string VDI_2_4_3 { get; set; }

    public string VDI_2_4_4 { get; set; }

    public string VDI_2_4_5 { get; set; }

    public string VDI_2_5_1 { get; set; }

    public string VDI_2_5_2 { get; set; }

    public string VDI_2_5_3 { get; set; }

    public string VDI_2_5_4 { get; set; }

    public string VDI_2_6_1 { get; set; }

    public string VDI_2_6_2 { get; set; }

    public string VDI_2_6_3 { get; set; }

    public string VDI_2_6_4 { get; set; }

    public string VDI_2_6_5 { get; set; }

    public string VDI_2_7_1 { get; set; }

    public string VDI_3_1_1 { get; set; }

    public string VDI_3_1_2 { get; set; }

    public string VDI_3_1_3 { get; set; }

    public string VDI_3_1_4 { get; set; }

    public string VDI_3_1_5 { get; set; }

    public string VDI_3_1_6 { get; set; }

    // KeyValues

    public KeyValues keyValues { get; set; }

    /// <summary>
    /// These eight lowercase strings, from key_datapoint to key_asp, start empty.
    /// </summary>
    public string key_datapoint { get; set; }

    public string key_datapoint_label { get; set; }

    public string key_component { get; set; }

    public string key_component_label { get; set; }

    public string key_system { get; set; }

    public string system_name { get; set; }

    public string system_description { get; set; }

    public string key_asp { get; set; }

    // Mark Details

    public Color? mark_excel_fill { get; set; } = Colors.Transparent;

    /// <summary>
    /// Color? permits null, but each mark color starts with a value: both fills start Transparent
    /// and both strokes start Black.
    /// </summary>
    public Color? mark_excel_stroke { get; set; } = Colors.Black;

    public Color? mark_fill { get; set; } = Colors.Transparent;

    public Color? mark_stroke { get; set; } = Colors.Black;

    /// <summary>
    /// mark_style defaults to the word none rather than an empty string.
    /// </summary>
    public string mark_style { get; set; } = "none";

    #endregion

    #region Constructors

    /// <summary>
    /// Property initializers run before this body, so the mark defaults are already set, and this
    /// body assigns only properties without an initializer.
    /// </summary>
    public DatapointFL21()
    {
        DatapointID = Guid.NewGuid().ToString();
        MakroID = "";
        ComponentID = "";
        PageID = "";
        Key = "?";
        Counter = "?";
        Function = "";
        FunctionShort = "";
        FunctionLong = "";
        Comment = "";
        Mark = "";
        Note = "";
        LVB = "";
        // Type BI, Communication IO and Function_Source Local are, with Key and Counter, the only
        // non-empty defaults besides the generated ID.
        Type = "BI";
        Communication = "IO";
        Signal = "";
        Function_Name = "";
        Function_Source = "Local";
        Function_Note = "";
        Hidden = false;
        S_KEY_DATAPOINT = "";
        S_KEY_DATAPOINT_LABEL = "";
        S_KEY_COMPONENT = "";
        S_KEY_COMPONENT_LABEL = "";
        S_KEY_SYSTEM = "";
        S_KEY_SYSTEM_NAME = "";
        S_KEY_SYSTEM_DESCRIPTION = "";
        S_KEY_ASP = "";
        S_KEY_ASP_NAME = "";
        S_KEY_ASP_DESCRIPTION = "";
        VDI_Pointer = "";
        VDI_Label = "";
        VDI_Key = "";
        VDI_Note = "";
        VDI_Warning = "";
        VDI_Communication = "";
        VDI_1_1_1 = "";
        VDI_1_1_2 = "";
        VDI_1_1_3 = "";
        VDI_1_1_4 = "";
        VDI_1_2_1 = "";
        VDI_1_2_2 = "";
        VDI_1_3_1 = "";
        VDI_1_3_2 = "";
        VDI_1_3_3 = "";
        VDI_1_3_4 = "";
        VDI_1_3_5 = "";
        VDI_2_1_1 = "";
        VDI_2_1_2 = "";
        VDI_2_2_1 = "";
        VDI_2_2_2 = "";
        VDI_2_2_3 = "";
        VDI_2_2_4 = "";
        VDI_2_2_5 = "";
        VDI_2_2_6 = "";
        VDI_2_2_7 = "";
        VDI_2_2_8 = "";
        VDI_2_2_9 = "";
        VDI_2_2_10 = "";
        VDI_2_2_11 = "";
        VDI_2_2_12 = "";
        VDI_2_3_1 = "";
        VDI_2_3_2 = "";
        VDI_2_3_3 = "";
        VDI_2_3_4 = "";
        VDI_2_3_5 = "";
        VDI_2_3_6 = "";
        VDI_2_3_7 = "";
        VDI_2_3_8 = "";
        VDI_2_3_9 = "";
        VDI_2_4_1 = "";
        VDI_2_4_2 = "";
        VDI_2_4_3 = "";
        VDI_2_4_4 = "";
        VDI_2_4_5 = "";
        VDI_2_5_1 = "";
        VDI_2_5_2 = "";
        VDI_2_5_3 = "";
        VDI_2_5_4 = "";
        VDI_2_6_1 = "";
        VDI_2_6_2 = "";
        VDI_2_6_3 = "";
        VDI_2_6_4 = "";
        VDI_2_6_5 = "";
        VDI_2_7_1 = "";
        VDI_3_1_1 = "";
        VDI_3_1_2 = "";
        VDI_3_1_3 = "";
        VDI_3_1_4 = "";
        VDI_3_1_5 = "";
        VDI_3_1_6 = "";
        // Each instance gets its own KeyValues object rather than a shared one.
        keyValues = new KeyValues();
        key_datapoint = "";
        key_datapoint_label = "";
        key_component = "";
        key_component_label = "";
        key_system = "";
        system_name = "";
        system_description = "";
        key_asp = "";
    }

    #endregion

}

#endregion
