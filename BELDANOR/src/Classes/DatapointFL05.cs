/*
 * Holds the data of one datapoint as a set of settable properties, with a single parameterless
 * constructor that gives each of them a start value. Most strings start as "". A few get non-empty
 * defaults: Key and Counter "?", Type "BI", Communication "IO", Function_Source "Local" and
 * mark_style "none". Each instance also gets its own GUID string in DatapointID. The colour
 * properties use the WPF System.Windows.Media types, so the class needs the WPF assemblies to
 * compile and load. No reading, writing or validation code lives here; code elsewhere fills and
 * reads the properties directly.
 */
using System; // Provides core .NET functionalities.
using System.Text; // Enables string manipulation operations.
using System.Collections.Generic; // Provides access to generic collection types.
using System.Xml.Linq; // Allows operations on XML.
using System.Windows.Media;



namespace BELDANOR.Classes
{
    /// <summary>
    /// Represents a data point in the FL05 system, encapsulating various properties and metadata.
    /// </summary>
    public class DatapointFL05
    {
     
        /// <summary>
        /// Page identifier.
        /// </summary>
        public string PageID { get; set; }

        /// <summary>
        /// Unique component identifier for the component this datapoint belongs to.
        /// </summary>
        public string ComponentID { get; set; }

        /// <summary>
        /// Datapoint identifier formatted as GUID.
        /// </summary>
        public string DatapointID { get; set; }

        /// <summary>
        /// The type of the datapoint (Analog Input, Digital Input, Analog Output, Digital Output...).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Communication interface type bei the datapoint.
        /// </summary>
        public string Communication { get; set;}

        /// <summary>
        /// Key of the datapoint.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Counter of as key numbering for example: for main key -01- all counter looks like -01- or -01+V01+1-.
        /// </summary>
        public string Counter { get; set; }

        /// <summary>
        /// Signal of the datapoint.
        /// </summary>
        public string Signal { get; set; }

        /// <summary>
        /// List of binary values (LVB).
        /// </summary>
        public string LVB { get; set; }

        /// <summary>
        /// Function of the datapoint.
        /// </summary>
        public string Function { get; set; }

        /// <summary>
        /// Short description or short name of the datapoint function.
        /// </summary>
        public string FunctionShort { get; set; }

        /// <summary>
        /// Long description or long name of the datapoint function.
        /// </summary>
        public string FunctionLong { get; set; }

        /// <summary>
        /// Note attached to the datapoint, providing additional context or information.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Comment on the datapoint, for user or system annotations.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Mark
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// Function Source
        /// </summary>
        public string Function_Source { get; set; }

        /// <summary>
        /// Function Name
        /// </summary>
        public string Function_Name { get; set; }

        /// <summary>
        /// Function Note
        /// </summary>
        public string Function_Note { get; set; }

        /// <summary>
        /// Indicates whether the datapoint is hidden from standard views.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Macro identifier associated with the datapoint.
        /// </summary>
        public string MakroID { get; set; }

        /// <summary>
        /// Ten string properties share the S_KEY_ prefix and cover a datapoint, a component, a
        /// system and an ASP, each with a label, name or description. The constructor starts all of
        /// them as "". Nothing in this class reads them or links them to Key or to the lowercase
        /// key_ properties, so any link between these sets lives in the code that fills them.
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
        /// Five named VDI properties (Pointer, Label, Key, Note, Warning), followed by numbered
        /// VDI_group_index properties. All are plain strings with no parsing or range checks in
        /// this class, and the constructor sets each one to "".
        /// </summary>
        public string VDI_Pointer { get; set; }
        public string VDI_Label { get; set; }
        public string VDI_Key { get; set; }
        public string VDI_Note { get; set; }
        public string VDI_Warning { get; set; }
        public string VDI_1_1 { get; set; }
        public string VDI_1_2 { get; set; }
        public string VDI_1_3 { get; set; }
        public string VDI_1_4 { get; set; }
        public string VDI_1_5 { get; set; }
        public string VDI_2_1 { get; set; }
        public string VDI_2_2 { get; set; }
        public string VDI_2_3 { get; set; }
        public string VDI_2_4 { get; set; }
        public string VDI_2_5 { get; set; }
        public string VDI_3_1 { get; set; }
        public string VDI_3_2 { get; set; }
        public string VDI_3_3 { get; set; }
        public string VDI_3_4 { get; set; }
        public string VDI_3_5 { get; set; }
        public string VDI_3_6 { get; set; }
        public string VDI_4_1 { get; set; }
        public string VDI_4_2 { get; set; }
        public string VDI_4_3 { get; set; }
        public string VDI_4_4 { get; set; }
        public string VDI_4_5 { get; set; }
        public string VDI_5_1 { get; set; }
        public string VDI_5_2 { get; set; }
        public string VDI_5_3 { get; set; }
        public string VDI_5_4 { get; set; }
        public string VDI_5_5 { get; set; }
        public string VDI_5_6 { get; set; }
        public string VDI_5_7 { get; set; }
        public string VDI_5_8 { get; set; }
        public string VDI_6_1 { get; set; }
        public string VDI_6_2 { get; set; }
        public string VDI_6_3 { get; set; }
        public string VDI_6_4 { get; set; }
        public string VDI_6_5 { get; set; }
        public string VDI_6_6 { get; set; }
        public string VDI_6_7 { get; set; }
        public string VDI_6_8 { get; set; }
        public string VDI_6_9 { get; set; }
        public string VDI_6_10 { get; set; }
        public string VDI_6_11 { get; set; }
        public string VDI_6_12 { get; set; }
        public string VDI_6_13 { get; set; }
        public string VDI_7_1 { get; set; }
        public string VDI_7_2 { get; set; }
        public string VDI_7_3 { get; set; }
        public string VDI_7_4 { get; set; }
        public string VDI_8_1 { get; set; }
        public string VDI_8_2 { get; set; }
        public string VDI_8_3 { get; set; }
        public string VDI_8_4 { get; set; }
        /// <summary>
        /// This block extends groups 1, 3, 6 and 7: VDI_1_6 to VDI_1_11, VDI_3_7 to VDI_3_12,
        /// VDI_6_14 to VDI_6_18 and VDI_7_5 to VDI_7_35. As a result, the members of those groups
        /// are split across two blocks, both here and in the constructor, and the declaration order
        /// does not follow the numbers.
        /// </summary>
        public string VDI_1_6 { get; set; }
        public string VDI_1_7 { get; set; }
        public string VDI_1_8 { get; set; }
        public string VDI_1_9 { get; set; }
        public string VDI_1_10 { get; set; }
        public string VDI_1_11 { get; set; }
        public string VDI_3_7 { get; set; }
        public string VDI_3_8 { get; set; }
        public string VDI_3_9 { get; set; }
        public string VDI_3_10 { get; set; }
        public string VDI_3_11 { get; set; }
        public string VDI_3_12 { get; set; }
        public string VDI_6_14 { get; set; }
        public string VDI_6_15 { get; set; }
        public string VDI_6_16 { get; set; }
        public string VDI_6_17 { get; set; }
        public string VDI_6_18 { get; set; }
        public string VDI_7_5 { get; set; }
        public string VDI_7_6 { get; set; }
        public string VDI_7_7 { get; set; }
        public string VDI_7_8 { get; set; }
        public string VDI_7_9 { get; set; }
        public string VDI_7_10 { get; set; }
        public string VDI_7_11 { get; set; }
        public string VDI_7_12 { get; set; }
        public string VDI_7_13 { get; set; }
        public string VDI_7_14 { get; set; }
        public string VDI_7_15 { get; set; }
        public string VDI_7_16 { get; set; }
        public string VDI_7_17 { get; set; }
        public string VDI_7_18 { get; set; }
        public string VDI_7_19 { get; set; }
        public string VDI_7_20 { get; set; }
        public string VDI_7_21 { get; set; }
        public string VDI_7_22 { get; set; }
        public string VDI_7_23 { get; set; }
        public string VDI_7_24 { get; set; }
        public string VDI_7_25 { get; set; }
        public string VDI_7_26 { get; set; }
        public string VDI_7_27 { get; set; }
        public string VDI_7_28 { get; set; }
        public string VDI_7_29 { get; set; }
        public string VDI_7_30 { get; set; }
        public string VDI_7_31 { get; set; }
        public string VDI_7_32 { get; set; }
        public string VDI_7_33 { get; set; }
        public string VDI_7_34 { get; set; }
        public string VDI_7_35 { get; set; }

        /// <summary>
        /// Created fresh in the constructor, so each new datapoint starts with its own KeyValues
        /// instance rather than a shared one.
        /// </summary>
        public KeyValues keyValues { get; set; }

        /// <summary>
        /// Lowercase key_ properties, separate from Key, Counter and the S_KEY_ set. All start as
        /// "", and this class never derives one from another. Unlike the S_KEY_ set, there is no
        /// ASP name or description here, only key_asp.
        /// </summary>
        public string key_datapoint { get; set; }
        public string key_datapoint_label { get; set; }
        public string key_component { get; set; }
        public string key_component_label { get; set; }
        public string key_system { get; set; }
        public string system_name { get; set; }
        public string system_description { get; set; }
        public string key_asp { get; set; }

        /// <summary>
        /// Nullable colours for the mark_excel_ pair. The constructor sets them to a Transparent
        /// fill and a Black stroke, so they are null only if code assigns null later.
        /// </summary>
        public System.Windows.Media.Color? mark_excel_fill { get; set; }
        public System.Windows.Media.Color? mark_excel_stroke { get; set; }

        /// <summary>
        /// A second fill/stroke pair, separate from the mark_excel_ pair but given the same start
        /// values; changing one pair leaves the other as it was.
        /// </summary>
        public System.Windows.Media.Color? mark_fill { get; set; }
        public System.Windows.Media.Color? mark_stroke { get; set; }

        /// <summary>
        /// A free string that this class does not check against any fixed set of styles; it starts
        /// as "none".
        /// </summary>
        public string mark_style { get; set; }


        /// <summary>
        /// Constructor initializes a new instance of the Datapoint class with default values.
        /// </summary>
        public DatapointFL05()
        {
            // Guid.ToString() gives the 36-character hyphenated form, 32 hex digits in groups of
            // 8-4-4-4-12. Every construction makes a new ID, so code that rebuilds a stored
            // datapoint through this constructor must assign DatapointID afterwards to keep the
            // stored value.
            DatapointID = System.Guid.NewGuid().ToString();
            MakroID = "";
            ComponentID = "";
            PageID = "";
            // Unlike the other strings, Key and Counter start as "?" rather than "". A test for an
            // empty string therefore will not detect a datapoint whose key and counter were never
            // assigned.
            Key =  "?";
            Counter = "?";
            Function =  "";
            FunctionShort = "";
            FunctionLong = "";
            Comment = "";
            Note = "";
            LVB = "";
            
            // Type and Communication get the non-empty defaults BI and IO. Both are plain strings,
            // not checked against the kinds listed in the Type summary.
            Type = "BI";
            Communication = "IO";
            Signal = "";
            Mark = "";
            // A new datapoint starts visible.
            Hidden = false;


            Function_Name = "";
            // Function_Source starts as Local, while Function_Name and Function_Note start empty.
            Function_Source = "Local";
            Function_Note = "";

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
            VDI_1_1 = "";
            VDI_1_2 = "";
            VDI_1_3 = "";
            VDI_1_4 = "";
            VDI_1_5 = "";
            VDI_2_1 = "";
            VDI_2_2 = "";
            VDI_2_3 = "";
            VDI_2_4 = "";
            VDI_2_5 = "";
            VDI_3_1 = "";
            VDI_3_2 = "";
            VDI_3_3 = "";
            VDI_3_4 = "";
            VDI_3_5 = "";
            VDI_3_6 = "";
            VDI_4_1 = "";
            VDI_4_2 = "";
            VDI_4_3 = "";
            VDI_4_4 = "";
            VDI_4_5 = "";
            VDI_5_1 = "";
            VDI_5_2 = "";
            VDI_5_3 = "";
            VDI_5_4 = "";
            VDI_5_5 = "";
            VDI_5_6 = "";
            VDI_5_7 = "";
            VDI_5_8 = "";
            VDI_6_1 = "";
            VDI_6_2 = "";
            VDI_6_3 = "";
            VDI_6_4 = "";
            VDI_6_5 = "";
            VDI_6_6 = "";
            VDI_6_7 = "";
            VDI_6_8 = "";
            VDI_6_9 = "";
            VDI_6_10 = "";
            VDI_6_11 = "";
            VDI_6_12 = "";
            VDI_6_13 = "";
            VDI_7_1 = "";
            VDI_7_2 = "";
            VDI_7_3 = "";
            VDI_7_4 = "";
            VDI_8_1 = "";
            VDI_8_2 = "";
            VDI_8_3 = "";
            VDI_8_4 = "";
            VDI_1_6 = "";
            VDI_1_7 = "";
            VDI_1_8 = "";
            VDI_1_9 = "";
            VDI_1_10 = "";
            VDI_1_11 = "";
            VDI_3_7 = "";
            VDI_3_8 = "";
            VDI_3_9 = "";
            VDI_3_10 = "";
            VDI_3_11 = "";
            VDI_3_12 = "";
            VDI_6_14 = "";
            VDI_6_15 = "";
            VDI_6_16 = "";
            VDI_6_17 = "";
            VDI_6_18 = "";
            VDI_7_5 = "";
            VDI_7_6 = "";
            VDI_7_7 = "";
            VDI_7_8 = "";
            VDI_7_9 = "";
            VDI_7_10 = "";
            VDI_7_11 = "";
            VDI_7_12 = "";
            VDI_7_13 = "";
            VDI_7_14 = "";
            VDI_7_15 = "";
            VDI_7_16 = "";
            VDI_7_17 = "";
            VDI_7_18 = "";
            VDI_7_19 = "";
            VDI_7_20 = "";
            VDI_7_21 = "";
            VDI_7_22 = "";
            VDI_7_23 = "";
            VDI_7_24 = "";
            VDI_7_25 = "";
            VDI_7_26 = "";
            VDI_7_27 = "";
            VDI_7_28 = "";
            VDI_7_29 = "";
            VDI_7_30 = "";
            VDI_7_31 = "";
            VDI_7_32 = "";
            VDI_7_33 = "";
            VDI_7_34 = "";
            VDI_7_35 = "";

            keyValues = new KeyValues();

            key_datapoint = "";
            key_datapoint_label = "";
            key_component = "";
            key_component_label = "";
            key_system = "";
            system_name = "";
            system_description = "";
            key_asp = "";

            // Colors.Transparent has an alpha of 0, so a fill in that colour draws nothing while
            // the black stroke still shows.
            mark_excel_fill = Colors.Transparent;
            mark_excel_stroke = Colors.Black;

            mark_fill = Colors.Transparent;
            mark_stroke = Colors.Black;

            mark_style = "none";

        }



    }
}
