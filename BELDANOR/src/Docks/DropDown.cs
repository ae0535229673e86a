/*
 * Holds the choice lists for a WPF page of drop-down entries, with one list per field, grouped by
 * component, datapoint, wire, interface, article, IO and mark style. Every list starts empty when
 * the page is created. The constructor builds the page's controls and then calls Load_Data. The
 * save button calls Save_Data and then Set_Data. The update button calls Load_Data again,
 * repeating the step the constructor performs.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using BELDANOR.Converters;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Docks
{
    public partial class DropDown : Page
    {
        /// <summary>
        /// A single converter instance is created with the page and kept for the page's whole
        /// lifetime.
        /// </summary>
        private LanguageConverter if_languageConverter = new LanguageConverter();

        /// <summary>
        /// The component field lists start as empty lists, not null, so they hold no entries until
        /// Load_Data runs during construction.
        /// </summary>
        private List<DropCacheString> Component_Key = new List<DropCacheString>();
        private List<DropCacheString> Component_Function = new List<DropCacheString>();
        private List<DropCacheString> Component_Installation = new List<DropCacheString>();
        private List<DropCacheString> Component_TechnicalSpecification = new List<DropCacheString>();
        private List<DropCacheString> Component_Level = new List<DropCacheString>();
        private List<DropCacheString> Component_Room = new List<DropCacheString>();
        private List<DropCacheString> Component_Segment = new List<DropCacheString>();
        private List<DropCacheString> Component_Engraved = new List<DropCacheString>();
        private List<DropCacheString> Component_Mark = new List<DropCacheString>();
        private List<DropCacheString> Component_FunctionPlace = new List<DropCacheString>();
        private List<DropCacheString> Component_Symbol = new List<DropCacheString>();

        /// <summary>
        /// The datapoint lists follow. All but the last hold DropCacheString entries.
        /// </summary>
        private List<DropCacheString> Datapoint_Key = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_Function = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_FunctionShort = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_FunctionLong = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_Signal = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_Note = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_Comment = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_Mark = new List<DropCacheString>();
        private List<DropCacheString> Datapoint_FunctionNote = new List<DropCacheString>();
        /// <summary>
        /// Communication is the only datapoint list whose element type is DropCommunicationCache
        /// rather than DropCacheString, so its entries carry a different shape from the plain
        /// string lists.
        /// </summary>
        private List<DropCommunicationCache> Datapoint_Communication = new List<DropCommunicationCache>();

        /// <summary>
        /// The wire lists all use DropCacheString, with one list per wire field.
        /// </summary>
        private List<DropCacheString> Wire_Key = new List<DropCacheString>();
        private List<DropCacheString> Wire_Function = new List<DropCacheString>();
        private List<DropCacheString> Wire_Type = new List<DropCacheString>();
        private List<DropCacheString> Wire_Gauge = new List<DropCacheString>();
        private List<DropCacheString> Wire_Startpoint = new List<DropCacheString>();
        private List<DropCacheString> Wire_Voltage = new List<DropCacheString>();
        private List<DropCacheString> Wire_Mark = new List<DropCacheString>();
        private List<DropCacheString> Wire_Note = new List<DropCacheString>();
        private List<DropCacheString> Wire_Comment = new List<DropCacheString>();

        /// <summary>
        /// Interface is the largest group, with seventeen lists, each of DropCacheString.
        /// </summary>
        private List<DropCacheString> Interface_Key = new List<DropCacheString>();
        private List<DropCacheString> Interface_Type = new List<DropCacheString>();
        private List<DropCacheString> Interface_Alias = new List<DropCacheString>();
        private List<DropCacheString> Interface_Protocol = new List<DropCacheString>();
        private List<DropCacheString> Interface_Address = new List<DropCacheString>();
        private List<DropCacheString> Interface_HardwareAddress = new List<DropCacheString>();
        private List<DropCacheString> Interface_Gateway = new List<DropCacheString>();
        private List<DropCacheString> Interface_Domainnamesystem = new List<DropCacheString>();
        private List<DropCacheString> Interface_Subnetmask = new List<DropCacheString>();
        private List<DropCacheString> Interface_Ports = new List<DropCacheString>();
        private List<DropCacheString> Interface_Options = new List<DropCacheString>();
        private List<DropCacheString> Interface_Tag = new List<DropCacheString>();
        private List<DropCacheString> Interface_Group = new List<DropCacheString>();
        private List<DropCacheString> Interface_Login = new List<DropCacheString>();
        private List<DropCacheString> Interface_Comment = new List<DropCacheString>();
        private List<DropCacheString> Interface_Note = new List<DropCacheString>();
        private List<DropCacheString> Interface_Mark = new List<DropCacheString>();

        /// <summary>
        /// The article lists are DropCacheString apart from the last one. Manufacturer and tender
        /// each have two separate lists.
        /// </summary>
        private List<DropCacheString> Article_Group = new List<DropCacheString>();
        private List<DropCacheString> Article_Unit = new List<DropCacheString>();
        private List<DropCacheString> Article_Manufacturer_Long = new List<DropCacheString>();
        private List<DropCacheString> Article_Manufacturer_Short = new List<DropCacheString>();
        private List<DropCacheString> Article_Supplier = new List<DropCacheString>();
        private List<DropCacheString> Article_Tender_Type = new List<DropCacheString>();
        private List<DropCacheString> Article_Tender_Group = new List<DropCacheString>();
        private List<DropCacheString> Article_File_Function = new List<DropCacheString>();
        private List<DropCacheString> Article_Note = new List<DropCacheString>();
        private List<DropCacheString> Article_Comment = new List<DropCacheString>();
        private List<DropCacheString> Article_Mark = new List<DropCacheString>();
        /// <summary>
        /// Article_Fx is the only article list typed as DropFxCache, so it is kept apart from the
        /// string lists of that group.
        /// </summary>
        private List<DropFxCache> Article_Fx = new List<DropFxCache>();

        /// <summary>
        /// The IO lists use DropCacheString, with five fields.
        /// </summary>
        private List<DropCacheString> IO_Key = new List<DropCacheString>();
        private List<DropCacheString> IO_Function = new List<DropCacheString>();
        private List<DropCacheString> IO_Type = new List<DropCacheString>();
        private List<DropCacheString> IO_Note = new List<DropCacheString>();
        private List<DropCacheString> IO_Comment = new List<DropCacheString>();

        /// <summary>
        /// Mark_Style stands alone in its group and holds DropMarkStyleCache entries instead of
        /// strings.
        /// </summary>
        private List<DropMarkStyleCache> Mark_Style = new List<DropMarkStyleCache>();

        /// <summary>
        /// Creating the page is enough to fill it. No separate load call is needed by the code that
        /// creates it.
        /// </summary>
        public DropDown()
        {
            // InitializeComponent runs first so the controls declared in the page's markup exist
            // before Load_Data is called. Swapping the two calls would leave those named control
            // fields null while loading runs.
            InitializeComponent();
            Load_Data();
        }

        /// <summary>
        /// Handles the save button by running two steps in a fixed order.
        /// </summary>
        private void Btn_Drop_Save_Data_Click(object sender, RoutedEventArgs e)
        {
            // Save_Data is called before Set_Data, so Set_Data runs only after saving has been
            // attempted in the same click.
            Save_Data();
            Set_Data();
        }

        /// <summary>
        /// Handles the update button.
        /// </summary>
        private void Btn_Drop_Update_Data_Click(object sender, RoutedEventArgs e)
        {
            // The same Load_Data call used by the constructor runs here, so pressing update
            // repeats the page's initial loading step without recreating the page.
            Load_Data();
        }
    }
}
