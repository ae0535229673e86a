using System.Collections.Generic;
using System.Windows.Media;

namespace BELDANOR
{
    /// <summary>
    /// Holds the pick lists of Dropdown.config; Load_Drop in MainWindow replaces G and creates
    /// every list before it reads the file.
    /// </summary>
    public static class G_DropCache
    {
        // Globale statische Eigenschaft
        public static DropCache G { get; set; }
    }

    public class DropCache
    {
        public List<string> Component_Key { get; set; }
        public List<string> Component_Function { get; set; }
        public List<string> Component_Installation { get; set; }
        public List<string> Component_FunctionPlace { get; set; }
        public List<string> Component_TechnicalSpecification { get; set; }
        public List<string> Component_Level { get; set; }
        public List<string> Component_Room { get; set; }
        public List<string> Component_Segment { get; set; }
        public List<string> Component_Engraved { get; set; }
        public List<string> Component_Mark { get; set; }
        public List<string> Component_Symbol { get; set; }
        public List<string> Datapoint_Key { get; set; }
        public List<string> Datapoint_Function { get; set; }
        public List<string> Datapoint_FunctionShort { get; set; }
        public List<string> Datapoint_FunctionLong { get; set; }
        public List<string> Datapoint_Signal { get; set; }
        public List<string> Datapoint_Function_Name_2005_Project { get; set; }
        public List<string> Datapoint_Function_Name_2005_Local { get; set; }
        public List<string> Datapoint_Function_Name_2005_Server { get; set; }
        public List<string> Datapoint_Function_Name_2005BW_Project { get; set; }
        public List<string> Datapoint_Function_Name_2005BW_Local { get; set; }
        public List<string> Datapoint_Function_Name_2005BW_Server { get; set; }
        public List<string> Datapoint_Function_Name_2021_Project { get; set; }
        public List<string> Datapoint_Function_Name_2021_Local { get; set; }
        public List<string> Datapoint_Function_Name_2021_Server { get; set; }
        /// <summary>
        /// Picks the function-name family: 0 VDI 2005, 1 VDI 2005BW, 2 VDI 2021.
        /// </summary>
        public int Datapoint_Function_2005_2005BW_2021 { get; set; }
        public List<string> Datapoint_FunctionNote { get; set; }
        public List<string> Datapoint_Note { get; set; }
        public List<string> Datapoint_Comment { get; set; }
        public List<string> Datapoint_Mark { get; set; }
        public List<DropCommunicationCache> Datapoint_Communication { get; set; }
        public List<string> Wire_Key { get; set; }
        public List<string> Wire_Function { get; set; }
        public List<string> Wire_Type { get; set; }
        public List<string> Wire_Gauge { get; set; }
        public List<string> Wire_Startpoint { get; set; }
        public List<string> Wire_Voltage { get; set; }
        public List<string> Wire_Mark { get; set; }
        public List<string> Wire_Note { get; set; }
        public List<string> Wire_Comment { get; set; }
        public List<string> Interface_Key { get; set; }
        public List<string> Interface_Type { get; set; }
        public List<string> Interface_Alias { get; set; }
        public List<string> Interface_Protocol { get; set; }
        public List<string> Interface_Address { get; set; }
        public List<string> Interface_HardwareAddress { get; set; }
        public List<string> Interface_Gateway { get; set; }
        public List<string> Interface_Domainnamesystem { get; set; }
        public List<string> Interface_Subnetmask { get; set; }
        public List<string> Interface_Ports { get; set; }
        public List<string> Interface_Options { get; set; }
        public List<string> Interface_Tag { get; set; }
        public List<string> Interface_Group { get; set; }
        public List<string> Interface_Login { get; set; }
        public List<string> Interface_Comment { get; set; }
        public List<string> Interface_Note { get; set; }
        public List<string> Interface_Mark { get; set; }
        public List<string> Article_Group { get; set; }
        public List<string> Article_Unit { get; set; }
        public List<string> Article_Manufacturer_Long { get; set; }
        public List<string> Article_Manufacturer_Short { get; set; }
        public List<string> Article_Supplier { get; set; }
        public List<string> Article_Tender_Type { get; set; }
        public List<string> Article_Tender_Group { get; set; }
        public List<string> Article_File_Function { get; set; }
        public List<string> Article_Note { get; set; }
        public List<string> Article_Comment { get; set; }
        public List<string> Article_Mark { get; set; }
        public List<DropFxCache> Article_Fx { get; set; }
        public List<string> IO_Key { get; set; }
        public List<string> IO_Function { get; set; }
        public List<string> IO_Type { get; set; }
        public List<string> IO_Note { get; set; }
        public List<string> IO_Comment { get; set; }
        public List<DropMarkStyleCache> Mark_Style { get; set; }
    }

    /// <summary>
    /// One editable entry of a pick list on the DropDown page.
    /// </summary>
    public class DropCacheString
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// The fifteen FX labels of one article group (Dropdown.config: Article/FX).
    /// </summary>
    public class DropFxCache
    {
        public string Group { get; set; }
        public string FX1 { get; set; }
        public string FX2 { get; set; }
        public string FX3 { get; set; }
        public string FX4 { get; set; }
        public string FX5 { get; set; }
        public string FX6 { get; set; }
        public string FX7 { get; set; }
        public string FX8 { get; set; }
        public string FX9 { get; set; }
        public string FX10 { get; set; }
        public string FX11 { get; set; }
        public string FX12 { get; set; }
        public string FX13 { get; set; }
        public string FX14 { get; set; }
        public string FX15 { get; set; }
    }

    /// <summary>
    /// A mark style (Dropdown.config: Mark/Style): colours on the page and in Excel.
    /// </summary>
    public class DropMarkStyleCache
    {
        public string Name { get; set; }
        public Color Fill { get; set; }
        public Color Stroke { get; set; }
        public Color Excel_Fill { get; set; }
        public Color Excel_Stroke { get; set; }
        public string Style { get; set; }
    }

    /// <summary>
    /// A datapoint communication kind (Dropdown.config: Datapoint/Communication).
    /// </summary>
    public class DropCommunicationCache
    {
        public Color Color { get; set; }
        public string Name { get; set; }
        public string Function { get; set; }
    }
}
