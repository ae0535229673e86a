/*
 * Builds the read-only summary tables of an information page from the project data that the main
 * window supplies: consumer power per system and voltage, wire length, connection points and wire
 * count per type and gauge, datapoint counts, a sorted wire list and a merged article list. A
 * button handler fetches the data once into the shared lExcelASP field and then calls each Update_
 * method, and each of them reads only that field and fills its own DataGrid. The methods do not
 * depend on each other's results, so they may run in any order as long as the field is loaded
 * first. Most tables are built by one pattern: walk ASP, then component or module, then wire,
 * datapoint or article; merge rows that share a string key; add up a numeric text field. Each
 * method catches and drops every exception, so a failure leaves only its own grid empty or partly
 * reset while the others still refresh.
 */
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.Helper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BELDANOR.Docks
{
    public partial class InfoGrid
    {
        /// <summary>
        /// Row of the consumer table: a system name and the description taken from the first
        /// consumer wire seen for that name.
        /// </summary>
        public class xSystem
        {
            public string Name { get; set; }
            public string Description { get; set; }
        }
        /// <summary>
        /// Row of the wire-length table, one per distinct Type and Gauge pair; Distance holds the
        /// running total as text.
        /// </summary>
        public class xWire
        {
            public string Type { get; set; }
            public string Gauge { get; set; }
            /// <summary>
            /// Holds the first wire's raw text until a second wire of the same type and gauge is
            /// added; from then on it holds the sum formatted by double.ToString.
            /// </summary>
            public string Distance { get; set; }
        }
        /// <summary>
        /// Row of the connection-point table, one per Type and Gauge pair, plus a closing total row
        /// whose Type is "=".
        /// </summary>
        public class xWireConnectionPoints
        {
            public string Type { get; set; }
            public string Gauge { get; set; }
            /// <summary>
            /// Running total kept as text, so each addition parses it back; text that does not
            /// parse counts as 0.
            /// </summary>
            public string ConnectionPoints { get; set; }
        }
        /// <summary>
        /// Row of the wire-count table, one per Type and Gauge pair, plus a closing total row whose
        /// Type is "=".
        /// </summary>
        public class xWireCount
        {
            public string Type { get; set; }
            public string Gauge { get; set; }
            /// <summary>
            /// Number of wires as text, starting at "1" for the first wire of a pair.
            /// </summary>
            public string Count { get; set; }
        }
        /// <summary>
        /// Flat copy of one wire for the wire list grid, with fields from its ASP, system and
        /// component joined in, so the grid can bind to simple properties.
        /// </summary>
        public class xWireList
        {
            /// <summary>
            /// Key and Counter joined with no separator, for example Key "W" and Counter "12" give
            /// "W12".
            /// </summary>
            public string KeyCounter { get; set; }
            /// <summary>
            /// Type and Gauge joined by one space.
            /// </summary>
            public string TypeGauge { get; set; }
            public string Function { get; set; }
            public string Asp { get; set; }
            /// <summary>
            /// Sort_Wires uses this field as the first sort key for room control rows.
            /// </summary>
            public string System_Key { get; set; }
            public string System_Name { get; set; }
            /// <summary>
            /// Decides which of the three blocks Sort_Wires places the row in: "System",
            /// "SchemaRoom" or "RoomControl", or any other value.
            /// </summary>
            public string System_Typ { get; set; }
            public string System_Description { get; set; }
            /// <summary>
            /// Taken from the wire, except that "?" is replaced by the ASP's StartpointWire when
            /// the row is built.
            /// </summary>
            public string Startpoint { get; set; }
            public string Component_Key { get; set; }
            public string Component_Label { get; set; }
            public string Component_Function { get; set; }
            public string Component_Installation { get; set; }
            /// <summary>
            /// Copied as is; the consumer table sums power only for wires where this is true.
            /// </summary>
            public bool Consumer { get; set; }
            public string Voltage { get; set; }
            public string Current { get; set; }
            public string Power { get; set; }
            public string Distance { get; set; }
            public string Mark { get; set; }
            public string ConnectionPoints { get; set; }
            public string Note { get; set; }
            public string Comment { get; set; }
            public string Key { get; set; }
            /// <summary>
            /// Second sort key for every block in Sort_Wires, compared in natural order so "2"
            /// sorts before "10".
            /// </summary>
            public string Counter { get; set; }
        }
        /// <summary>
        /// Generic counting row shared by all four datapoint tables; CommunicationType holds the
        /// grouping label and Counter its count as text.
        /// </summary>
        public class xDatapoint
        {
            /// <summary>
            /// Grouping label: the Communication value alone, or joined with Type, or with Type and
            /// Signal, by " | ".
            /// </summary>
            public string CommunicationType { get; set; }
            /// <summary>
            /// Count as text; section heading rows hold "------" here.
            /// </summary>
            public string Counter { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// Row of the article table; several source articles with the same Name, Description,
        /// Source and Mark merge into one row whose Quantity is their sum.
        /// </summary>
        public class xArticle
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public string Manufacturer_Long { get; set; }
            public string Manufacturer_Short { get; set; }
            public string Supplier { get; set; }
            public string Group { get; set; }
            public string EAN { get; set; }
            public string OrderNumber { get; set; }
            public string Unit { get; set; }
            /// <summary>
            /// Running total as text; while it is summed, text that does not parse is taken as 0,
            /// and an addend that does not parse is skipped.
            /// </summary>
            public string Quantity { get; set; }
            public bool OnSite { get; set; }
            public string Note { get; set; }
            public string Comment { get; set; }
            public string Source { get; set; }
            public string Mark { get; set; }
        }
    }
    public partial class InfoGrid : Page
    {
        /// <summary>
        /// Owner window; its GetDataInfoGrid supplies the data on each refresh.
        /// </summary>
        MainWindow main;
        /// <summary>
        /// Data read by every Update_ method; it is replaced as a whole on each button click and
        /// stays empty until the first one.
        /// </summary>
        List<ExcelASP> lExcelASP = new List<ExcelASP>();
        /// <summary>
        /// Turns the language keys of the section heading rows in the datapoint tables into display
        /// text.
        /// </summary>
        private LanguageConverter if_languageConverter = new LanguageConverter();

        /// <summary>
        /// Keeps the main window so the refresh button can ask it for data later; no table is
        /// filled until that button is clicked.
        /// </summary>
        public InfoGrid(MainWindow _main)
        {
            InitializeComponent();
            main = _main;
        }
        /// <summary>
        /// Refreshes every table on the page from fresh data; each Update_ method below rebuilds
        /// its grid from scratch, so a click never adds to the results of an earlier one.
        /// </summary>
        private void Btn_Drop_Update_Data_Click(object sender, RoutedEventArgs e)
        {
            // Must come first: every call below reads lExcelASP and not the main window.
            lExcelASP = main.GetDataInfoGrid();

            // Each call has its own try/catch, so an exception in one table does not stop the rest
            // from being refreshed.
            Update_Info_Wires_Consumer();
            Update_Info_Wires_Distance();
            Update_Info_Wires_ConnectionPoints();
            Update_Info_Wires_WireCount();
            Update_Info_Datapoints_Communication();
            Update_Info_Datapoints_CommunicationType();
            Update_Info_Datapoints_CommunicationTypeSignal();
            Update_Info_Datapoints_Device();
            Update_Wires();
            Update_Articles();
        }

        #region Datapoints
        /// <summary>
        /// Counts datapoints per Communication value, in two sections: room controls (system type
        /// "RoomControl" or "SchemaRoom") and all other systems. Example: other-system datapoints
        /// with Communication "A", "A", "B" and one room-control datapoint "A" give the rows
        /// Systems heading, A 2, B 1, RoomControls heading, A 1.
        /// </summary>
        private void Update_Info_Datapoints_Communication()
        {
            try
            {
                // Detaches the old list before the rebuild, so the grid does not show stale rows
                // if an exception is thrown and caught below.
                Datagrid_Info_Datapoints_Communication.ItemsSource = null;
                Datagrid_Info_Datapoints_Communication.CanUserAddRows = false;

                // Final list bound to the grid: a heading row, the sorted system counts, a second
                // heading row and the sorted room control counts.
                List<xDatapoint> lDatapoint_View = new List<xDatapoint>();

                // One count row per distinct value in each section; the two sections are counted
                // apart, so one value can appear in both.
                List<xDatapoint> lDatapoint_System = new List<xDatapoint>();
                List<xDatapoint> lDatapoint_RoomControl = new List<xDatapoint>();

                // Values already seen in each section; they decide between adding a new row and
                // raising the count of an existing one.
                List<string> lCommunication_System = new List<string>();
                List<string> lCommunication_RoomControl = new List<string>();

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        // Every datapoint whose system type is neither room control type lands in
                        // the systems section, including those with a null type.
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // The first time a value is met it gets a row with count "1"; every
                            // later time goes to the else branch.
                            if (!lCommunication_System.Contains(_datapoint.Communication))
                            {
                                lCommunication_System.Add(_datapoint.Communication);
                                lDatapoint_System.Add(new xDatapoint { CommunicationType = _datapoint.Communication, Counter = "1" });
                            }
                            else
                            {
                                // The count is stored as text, so it is parsed back; a value that
                                // fails to parse restarts at 0, so the increment makes it 1.
                                if (!double.TryParse(lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication).Counter, out double count))
                                {
                                    count = 0;
                                }
                                // First finds the row added when this value was first seen, since
                                // the seen list and the rows are filled together; "1" becomes "2",
                                // and so on.
                                lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication).Counter = (count + 1).ToString();
                            }
                        }
                        // The complementary filter: only "RoomControl" and "SchemaRoom"
                        // datapoints, so each datapoint is counted in exactly one section.
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!lCommunication_RoomControl.Contains(_datapoint.Communication))
                            {
                                lCommunication_RoomControl.Add(_datapoint.Communication);
                                lDatapoint_RoomControl.Add(new xDatapoint { CommunicationType = _datapoint.Communication, Counter = "1" });
                            }
                            else
                            {
                                if (!double.TryParse(lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication).Counter, out double count))
                                {
                                    count = 0;
                                }
                                lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication).Counter = (count + 1).ToString();
                            }
                        }
                    }
                }

                // Both sections are sorted alphabetically by label; rows keep their counts.
                lDatapoint_System = lDatapoint_System.OrderBy(x => x.CommunicationType).ToList();
                lDatapoint_RoomControl = lDatapoint_RoomControl.OrderBy(x => x.CommunicationType).ToList();

                //add to view list
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.Systems"), Counter = "------" });
                // Heading rows use "------" as the count so they can be told apart from data rows.
                lDatapoint_View.AddRange(lDatapoint_System);
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.RoomControls"), Counter = "------" });
                lDatapoint_View.AddRange(lDatapoint_RoomControl);

                // ItemsSource was already set to null at the start; the new list is then assigned
                // as the grid's source.
                Datagrid_Info_Datapoints_Communication.ItemsSource = null;
                Datagrid_Info_Datapoints_Communication.ItemsSource = lDatapoint_View;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same two-section count as Update_Info_Datapoints_Communication, but grouped by
        /// Communication and Type together, joined as "Communication | Type".
        /// </summary>
        private void Update_Info_Datapoints_CommunicationType()
        {
            try
            {
                Datagrid_Info_Datapoints_CommunicationType.ItemsSource = null;
                Datagrid_Info_Datapoints_CommunicationType.CanUserAddRows = false;

                List<xDatapoint> lDatapoint_View = new List<xDatapoint>();

                List<xDatapoint> lDatapoint_System = new List<xDatapoint>();
                List<xDatapoint> lDatapoint_RoomControl = new List<xDatapoint>();

                List<string> lCommunication_System = new List<string>();
                List<string> lCommunication_RoomControl = new List<string>();

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // The joined string is the group key; with Communication "A" and Type
                            // "B" it is "A | B", and that text is shown as is in the grid.
                            if (!lCommunication_System.Contains(_datapoint.Communication + " | " + _datapoint.Type))
                            {
                                lCommunication_System.Add(_datapoint.Communication + " | " + _datapoint.Type);
                                lDatapoint_System.Add(new xDatapoint { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type, Counter = "1" });
                            }
                            else
                            {
                                // The lookup rebuilds the same joined string to find the row to
                                // increment; a count that fails to parse restarts at 0.
                                if (!double.TryParse(lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter, out double count))
                                {
                                    count = 0;
                                }
                                lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter = (count + 1).ToString();
                            }
                        }
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!lCommunication_RoomControl.Contains(_datapoint.Communication + " | " + _datapoint.Type))
                            {
                                lCommunication_RoomControl.Add(_datapoint.Communication + " | " + _datapoint.Type);
                                lDatapoint_RoomControl.Add(new xDatapoint { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type, Counter = "1" });
                            }
                            else
                            {
                                if (!double.TryParse(lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter, out double count))
                                {
                                    count = 0;
                                }
                                lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter = (count + 1).ToString();
                            }
                        }
                    }
                }

                // Sorting by the joined label orders first by Communication text, then by Type
                // text.
                lDatapoint_System = lDatapoint_System.OrderBy(x => x.CommunicationType).ToList();
                lDatapoint_RoomControl = lDatapoint_RoomControl.OrderBy(x => x.CommunicationType).ToList();

                //add to view list
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.Systems"), Counter = "------" });
                lDatapoint_View.AddRange(lDatapoint_System);
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.RoomControls"), Counter = "------" });
                lDatapoint_View.AddRange(lDatapoint_RoomControl);

                Datagrid_Info_Datapoints_CommunicationType.ItemsSource = null;
                Datagrid_Info_Datapoints_CommunicationType.ItemsSource = lDatapoint_View;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same two-section count again, grouped by Communication, Type and Signal together, joined
        /// as "Communication | Type | Signal".
        /// </summary>
        private void Update_Info_Datapoints_CommunicationTypeSignal()
        {
            try
            {
                Datagrid_Info_Datapoints_CommunicationTypeSignal.ItemsSource = null;
                Datagrid_Info_Datapoints_CommunicationTypeSignal.CanUserAddRows = false;

                List<xDatapoint> lDatapoint_View = new List<xDatapoint>();

                List<xDatapoint> lDatapoint_System = new List<xDatapoint>();
                List<xDatapoint> lDatapoint_RoomControl = new List<xDatapoint>();

                List<string> lCommunication_System = new List<string>();
                List<string> lCommunication_RoomControl = new List<string>();

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // With Communication "A", Type "B" and Signal "C" the key is "A | B |
                            // C"; any part that differs gives a new row.
                            if (!lCommunication_System.Contains(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal))
                            {
                                lCommunication_System.Add(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal);
                                lDatapoint_System.Add(new xDatapoint { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal, Counter = "1" });
                            }
                            else
                            {
                                if (!double.TryParse(lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter, out double count))
                                {
                                    count = 0;
                                }
                                lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter = (count + 1).ToString();
                            }
                        }
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!lCommunication_RoomControl.Contains(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal))
                            {
                                lCommunication_RoomControl.Add(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal);
                                lDatapoint_RoomControl.Add(new xDatapoint { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal, Counter = "1" });
                            }
                            else
                            {
                                if (!double.TryParse(lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter, out double count))
                                {
                                    count = 0;
                                }
                                lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter = (count + 1).ToString();
                            }
                        }
                    }
                }

                // Both sections are sorted alphabetically by the joined three-part label.
                lDatapoint_System = lDatapoint_System.OrderBy(x => x.CommunicationType).ToList();
                lDatapoint_RoomControl = lDatapoint_RoomControl.OrderBy(x => x.CommunicationType).ToList();

                //add to view list
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.Systems"), Counter = "------" });
                lDatapoint_View.AddRange(lDatapoint_System);
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.RoomControls"), Counter = "------" });
                lDatapoint_View.AddRange(lDatapoint_RoomControl);

                Datagrid_Info_Datapoints_CommunicationTypeSignal.ItemsSource = null;
                Datagrid_Info_Datapoints_CommunicationTypeSignal.ItemsSource = lDatapoint_View;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts components, not datapoints: for each Communication value, how many components
        /// have at least one datapoint with it, again split into systems and room controls. A
        /// component with three "A" datapoints adds 1 to "A", not 3.
        /// </summary>
        private void Update_Info_Datapoints_Device()
        {
            try
            {
                Datagrid_Info_Datapoints_Devices.ItemsSource = null;
                Datagrid_Info_Datapoints_Devices.CanUserAddRows = false;

                List<xDatapoint> lDatapoint_View = new List<xDatapoint>();

                List<xDatapoint> lDatapoint_System = new List<xDatapoint>();
                List<xDatapoint> lDatapoint_RoomControl = new List<xDatapoint>();

                List<string> lCommunication_System = new List<string>();
                List<string> lCommunication_RoomControl = new List<string>();

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        // Values already counted for this component; it is reset for each
                        // component and shared by both loops below.
                        List<string> lDevices = new List<string>();
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // Skips any value this component has already counted, so each
                            // component adds at most 1 to each value.
                            if (!lDevices.Contains(_datapoint.Communication))
                            {
                                lDevices.Add(_datapoint.Communication);
                                // Across components, the first component with a value creates its
                                // row with count "1"; later ones increment it.
                                if (!lCommunication_System.Contains(_datapoint.Communication))
                                {
                                    lCommunication_System.Add(_datapoint.Communication);
                                    lDatapoint_System.Add(new xDatapoint { CommunicationType = _datapoint.Communication, Counter = "1" });
                                }
                                else
                                {
                                    if (!double.TryParse(lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication).Counter, out double count))
                                    {
                                        count = 0;
                                    }
                                    lDatapoint_System.First(x => x.CommunicationType == _datapoint.Communication).Counter = (count + 1).ToString();
                                }
                            }
                        }
                        // This loop sees the lDevices entries from the systems loop above, so a
                        // value already counted there for this component is not counted again
                        // under room controls.
                        foreach (ExcelDatapoint _datapoint in excelcomponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            // A value that was found in this component's system datapoints is
                            // skipped here; only values new to the component are counted under
                            // room controls.
                            if (!lDevices.Contains(_datapoint.Communication))
                            {
                                lDevices.Add(_datapoint.Communication);
                                if (!lCommunication_RoomControl.Contains(_datapoint.Communication))
                                {
                                    lCommunication_RoomControl.Add(_datapoint.Communication);
                                    lDatapoint_RoomControl.Add(new xDatapoint { CommunicationType = _datapoint.Communication, Counter = "1" });
                                }
                                else
                                {
                                    if (!double.TryParse(lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication).Counter, out double count))
                                    {
                                        count = 0;
                                    }
                                    lDatapoint_RoomControl.First(x => x.CommunicationType == _datapoint.Communication).Counter = (count + 1).ToString();
                                }
                            }
                        }
                    }
                }

                lDatapoint_System = lDatapoint_System.OrderBy(x => x.CommunicationType).ToList();
                lDatapoint_RoomControl = lDatapoint_RoomControl.OrderBy(x => x.CommunicationType).ToList();

                //add to view list
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.Systems"), Counter = "------" });
                lDatapoint_View.AddRange(lDatapoint_System);
                lDatapoint_View.Add(new xDatapoint { CommunicationType = if_languageConverter.ConvertInCode("LANG.IC.RoomControls"), Counter = "------" });
                lDatapoint_View.AddRange(lDatapoint_RoomControl);

                Datagrid_Info_Datapoints_Devices.ItemsSource = null;
                Datagrid_Info_Datapoints_Devices.ItemsSource = lDatapoint_View;
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Wires
        /// <summary>
        /// Builds a pivot of consumer power: one row per system name, one column per cleaned
        /// voltage text, each cell the summed Power of that system's consumer wires at that
        /// voltage, plus a closing row "=" with the totals per column. Example: system S1 has
        /// consumers 230 V with Power "1.5" and "2" and 400 V with "3", and S2 has 230 V with "1";
        /// the rows are S1 "3.5 kW", "3 kW"; S2 "1 kW", "0 kW"; and "=" "4.5 kW", "3 kW".
        /// </summary>
        private void Update_Info_Wires_Consumer()
        {
            try //Info_Wire_Consumer
            {
                // ItemsSource must be null before rows can be added through Items below, because
                // WPF throws InvalidOperationException when Items is changed while ItemsSource is
                // in use.
                Datagrid_Info_Wire_Consumer.ItemsSource = null;
                Datagrid_Info_Wire_Consumer.CanUserAddRows = false;
                // Columns are built by hand, since the rows are ExpandoObjects whose keys depend
                // on the voltages found.
                Datagrid_Info_Wire_Consumer.AutoGenerateColumns = false;
                // The set of voltage columns can change from one refresh to the next, so every
                // column is removed and rebuilt.
                Datagrid_Info_Wire_Consumer.Columns.Clear();
                // Rows from an earlier refresh are removed, so the table holds only this run's
                // systems and its total row.
                Datagrid_Info_Wire_Consumer.Items.Clear();

                // Distinct system names that have at least one consumer wire, in the order first
                // seen; the description comes from the first such wire.
                List<xSystem> lConsumer_System = new List<xSystem>();
                List<string> lConsumer_systemname = new List<string>();

                // Both lists receive the same cleaned voltages in the same order, so an index
                // found in Voltages_view selects the matching column built from Voltages.
                List<string> Voltages = new List<string>();
                List<string> Voltages_view = new List<string>();

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        // Only consumer wires define the systems and the voltage columns; other
                        // wires are ignored in this table.
                        foreach (ExcelWire _wire in excelcomponent.wires.Where(x => x.Consumer))
                        {
                            if (!lConsumer_systemname.Contains(_wire.system_name))
                            {
                                lConsumer_systemname.Add(_wire.system_name);
                                lConsumer_System.Add(new xSystem { Name = _wire.system_name, Description = _wire.system_description });
                            }
                            // Strips every character that is not a letter, digit, space or hyphen,
                            // so "230 V~" and "230 V" fall into the same column; the cleaned text
                            // is also the column header.
                            string voltageString = Regex.Replace(_wire.Voltage, "[^A-Za-z0-9 -]", "");
                            if (!Voltages.Contains(voltageString))
                            {
                                Voltages.Add(voltageString);
                            }
                            // Every cleaned voltage is added here exactly as above, keeping the
                            // two lists in step.
                            if (!Voltages_view.Contains(voltageString))
                            {
                                Voltages_view.Add(voltageString);
                            }
                        }
                    }
                }

                //calculation of the summarize line
                List<double> Voltage_sum = new List<double>();
                // One running total per voltage column, all starting at 0, feeding the closing "="
                // row.
                for (int i = 0; i < Voltages_view.Count; i++)
                {
                    Voltage_sum.Add(0);
                }

                Datagrid_Info_Wire_Consumer.ItemsSource = null;

                //add systems
                DataGridTextColumn textSystem_Name = new DataGridTextColumn();
                // The fixed columns bind to the "Name" and "Description" keys that each row's
                // dictionary sets below.
                textSystem_Name.Header = "Name";
                textSystem_Name.Binding = new Binding("Name");
                textSystem_Name.MinWidth = 20;
                Datagrid_Info_Wire_Consumer.Columns.Add(textSystem_Name);
                DataGridTextColumn textSystem_Description = new DataGridTextColumn();
                textSystem_Description.Header = "Description";
                textSystem_Description.Binding = new Binding("Description");
                textSystem_Description.MinWidth = 20;
                Datagrid_Info_Wire_Consumer.Columns.Add(textSystem_Description);
                //add Voltage Columns
                foreach (string s in Voltages)
                {
                    DataGridTextColumn text = new DataGridTextColumn();
                    text.Header = s;
                    // Each voltage column binds to the key "A_" plus the cleaned voltage; the rows
                    // store their sums under exactly that key, so the two must be built the same
                    // way.
                    text.Binding = new Binding("A_" + s);
                    text.MinWidth = 120;
                    Datagrid_Info_Wire_Consumer.Columns.Add(text);
                }

                // Builds one row per system; this pass walks all ASPs again and picks each
                // system's wires by name.
                foreach (xSystem system in lConsumer_System)
                {
                    // Power per voltage for this system only, indexed like Voltages_view.
                    List<double> Voltage_sum_system = new List<double>();
                    for (int i = 0; i < Voltages_view.Count; i++)
                    {
                        Voltage_sum_system.Add(0);
                    }

                    foreach (ExcelASP excelasp in lExcelASP)
                    {
                        foreach (ExcelComponent excelcomponent in excelasp.components)
                        {
                            // Matches by system name across every ASP and component, so wires of
                            // one name in different ASPs add into one row.
                            foreach (ExcelWire _wire in excelcomponent.wires.FindAll(x => x.system_name == system.Name))
                            {
                                if (_wire.Consumer)
                                {
                                    string voltageString = Regex.Replace(_wire.Voltage, "[^A-Za-z0-9 -]", "");
                                    //summarize to devices
                                    int ColumnIndex = Voltages_view.FindIndex(a => a == voltageString);
                                    // The index is never -1 here: the voltage of every consumer
                                    // wire was added to Voltages_view in the first pass, after the
                                    // same cleaning.
                                    double previousValue = Voltage_sum_system[ColumnIndex];
                                    // Power is parsed with the current culture; a Power that does
                                    // not parse adds nothing to the cell or the total.
                                    if (Double.TryParse(_wire.Power, out double temp))
                                    {
                                        // The addition goes through decimal, so 0.1 plus 0.2 gives
                                        // 0.3 and not 0.30000000000000004 as a plain double sum
                                        // would.
                                        decimal sum = Convert.ToDecimal(previousValue) + Convert.ToDecimal(temp);
                                        Voltage_sum_system[ColumnIndex] = Decimal.ToDouble(sum);
                                    }

                                    //summarize to system
                                    double previousValue2 = Voltage_sum[ColumnIndex];
                                    // The same Power is added to the column total of the closing
                                    // row; each consumer wire belongs to exactly one system name,
                                    // so it is counted once in the total.
                                    if (Double.TryParse(_wire.Power, out double temp2))
                                    {
                                        decimal sum2 = Convert.ToDecimal(previousValue2) + Convert.ToDecimal(temp2);
                                        Voltage_sum[ColumnIndex] = Decimal.ToDouble(sum2);
                                    }
                                }
                            }
                        }
                    }

                    // Rows are ExpandoObjects, so a row can carry one key per voltage column,
                    // found only at run time, and the bindings read those keys by name.
                    dynamic System_Line = new ExpandoObject();
                    var dict = System_Line as IDictionary<string, object>;
                    // Keys "Name" and "Description" match the bindings of the two fixed columns.
                    dict["Name"] = system.Name;
                    dict["Description"] = system.Description;
                    // add the values of the voltage_sum
                    int x = 0;
                    // x walks Voltage_sum_system in step with Voltages; the two lists have the
                    // same order, so each sum lands under its own column key.
                    foreach (string s in Voltages)
                    {
                        // The cell shows the sum formatted by double.ToString followed by " kW"; a
                        // voltage with no consumer in this system shows "0 kW".
                        dict["A_" + s] = Voltage_sum_system[x] + " kW";
                        x += 1;
                    }
                    Datagrid_Info_Wire_Consumer.Items.Add(System_Line);
                }

                //calc the Summarize Line
                dynamic Systemsum_Line = new ExpandoObject();
                var dict2 = Systemsum_Line as IDictionary<string, object>;
                // The total row is marked by "=" in the Name column and leaves Description empty.
                dict2["Name"] = "=";
                dict2["Description"] = "";
                int y = 0;

                foreach (string s in Voltages)
                {
                    // The totals use the same key scheme as the system rows, so they line up under
                    // the same columns.
                    dict2["A_" + s] = Voltage_sum[y] + " kW";
                    y += 1;
                }
                // Added after every system row, so the total row is always last.
                Datagrid_Info_Wire_Consumer.Items.Add(Systemsum_Line);
                // Forces a layout pass after the columns and rows were replaced directly.
                Datagrid_Info_Wire_Consumer.UpdateLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sums wire length per distinct Type and Gauge pair, in the order each pair is first seen.
        /// Example: three wires of one type and gauge with Distance "10", "5.5" and "x" give one
        /// row with Distance "15.5".
        /// </summary>
        private void Update_Info_Wires_Distance()
        {
            try //Info_Wire_Types
            {
                Datagrid_Info_Wire_Types.ItemsSource = null;
                Datagrid_Info_Wire_Types.CanUserAddRows = false;

                List<xWire> Typs = new List<xWire>();
                List<string> Typs_full = new List<string>();

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        foreach (ExcelWire _wire in excelcomponent.wires)
                        {
                            // The pair key is Type and Gauge joined with no separator.
                            if (!Typs_full.Contains(_wire.Type + _wire.Gauge))
                            {
                                Typs_full.Add(_wire.Type + _wire.Gauge);
                                // The first wire of a pair is stored with its Distance text
                                // unchanged, even if that text is not a number.
                                Typs.Add(new xWire { Type = _wire.Type, Gauge = _wire.Gauge, Distance = _wire.Distance });
                            }
                            else
                            {
                                double alt_Value;
                                double neu_Value;

                                // The stored text is parsed back; if the first wire's text was not
                                // a number, the total restarts at 0 when the second wire arrives.
                                bool resultalt = double.TryParse(Typs.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Distance, out alt_Value);
                                bool resultneu = double.TryParse(_wire.Distance, out neu_Value);

                                if (!resultalt)
                                {
                                    alt_Value = 0;
                                }
                                // A new Distance that does not parse is skipped and the stored
                                // total stays as it was.
                                if (resultneu)
                                {
                                    // The sum goes through decimal so that fractional lengths add
                                    // without double rounding noise, then is stored as text again.
                                    decimal sum = Convert.ToDecimal(alt_Value) + Convert.ToDecimal(neu_Value);
                                    double sum_double = Decimal.ToDouble(sum);
                                    Typs.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Distance = sum_double.ToString();
                                }
                            }
                        }
                    }
                }

                Datagrid_Info_Wire_Types.ItemsSource = null;
                // Bound as a plain List, so the grid shows it once; a later refresh assigns a new
                // list.
                Datagrid_Info_Wire_Types.ItemsSource = Typs;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sums connection points per Type and Gauge pair and, in the same pass, over all wires
        /// into a closing "=" row. Example: two wires with "4" and one with "2" of another pair
        /// give rows 8 and 2 and a total row of 10.
        /// </summary>
        private void Update_Info_Wires_ConnectionPoints()
        {
            try //Info_Wire_ConnectionPoints
            {
                Datagrid_Info_Wire_ConnectionPoints.ItemsSource = null;
                Datagrid_Info_Wire_ConnectionPoints.CanUserAddRows = false;

                List<xWireConnectionPoints> ConnectionPoints = new List<xWireConnectionPoints>();
                List<string> Typs_strings = new List<string>();

                // The total row is built before the loop and added last, after all pair rows.
                xWireConnectionPoints summarize = new xWireConnectionPoints();
                summarize.Type = "=";
                summarize.Gauge = "";
                summarize.ConnectionPoints = "0";

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        foreach (ExcelWire _wire in excelcomponent.wires)
                        {
                            if (!Typs_strings.Contains(_wire.Type + _wire.Gauge))
                            {
                                Typs_strings.Add(_wire.Type + _wire.Gauge);
                                // The first wire of a pair is stored with its ConnectionPoints
                                // text unchanged; later wires add to it once it is parsed.
                                ConnectionPoints.Add(new xWireConnectionPoints { Type = _wire.Type, Gauge = _wire.Gauge, ConnectionPoints = _wire.ConnectionPoints });
                            }
                            else
                            {
                                double alt_Value;
                                double neu_Value;

                                // A stored text that does not parse is treated as 0; a new value
                                // that does not parse is skipped.
                                bool resultalt = double.TryParse(ConnectionPoints.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).ConnectionPoints, out alt_Value);
                                bool resultneu = double.TryParse(_wire.ConnectionPoints, out neu_Value);

                                if (!resultalt)
                                {
                                    alt_Value = 0;
                                }
                                if (resultneu)
                                {
                                    decimal sum = Convert.ToDecimal(alt_Value) + Convert.ToDecimal(neu_Value);
                                    ConnectionPoints.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).ConnectionPoints = Decimal.ToDouble(sum).ToString();
                                }
                            }

                            // Every wire, new pair or not, is also added to the total row.
                            double alt_sum;
                            double neu_sum;

                            bool result_alt_sum = double.TryParse(summarize.ConnectionPoints, out alt_sum);
                            bool result_neu_sum = double.TryParse(_wire.ConnectionPoints, out neu_sum);

                            if (!result_alt_sum)
                            {
                                alt_sum = 0;
                            }
                            // Only a value that parses is added to the total; the total starts
                            // from "0", which always parses.
                            if (result_neu_sum)
                            {
                                decimal sum = Convert.ToDecimal(alt_sum) + Convert.ToDecimal(neu_sum);
                                summarize.ConnectionPoints = Decimal.ToDouble(sum).ToString();
                            }
                        }
                    }
                }

                // The total row goes last so it closes the table.
                ConnectionPoints.Add(summarize);
                Datagrid_Info_Wire_ConnectionPoints.ItemsSource = null;
                Datagrid_Info_Wire_ConnectionPoints.ItemsSource = ConnectionPoints;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts wires per Type and Gauge pair plus a closing "=" row with the count of all wires.
        /// Example: wires of pairs P, P, Q give P 2, Q 1 and "=" 3.
        /// </summary>
        private void Update_Info_Wires_WireCount()
        {
            try //Info_Wire_WireCounts
            {
                Datagrid_Info_Wire_WireCounts.ItemsSource = null;
                Datagrid_Info_Wire_WireCounts.CanUserAddRows = false;

                List<xWireCount> WireCount = new List<xWireCount>();
                List<string> Typs_strings = new List<string>();

                // The total row starts at "0" and is raised by one for each wire.
                xWireCount summarize = new xWireCount();
                summarize.Type = "=";
                summarize.Gauge = "";
                summarize.Count = "0";

                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        foreach (ExcelWire _wire in excelcomponent.wires)
                        {
                            if (!Typs_strings.Contains(_wire.Type + _wire.Gauge))
                            {
                                Typs_strings.Add(_wire.Type + _wire.Gauge);
                                // The first wire of a pair starts its count at "1".
                                WireCount.Add(new xWireCount { Type = _wire.Type, Gauge = _wire.Gauge, Count = "1" });
                            }
                            else
                            {
                                double alt_Value;
                                double neu_Value;

                                bool resultalt = double.TryParse(WireCount.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count, out alt_Value);
                                // Parsing the constant "1" always succeeds, so each later wire of
                                // the pair adds exactly 1.
                                bool resultneu = double.TryParse("1", out neu_Value);

                                if (!resultalt)
                                {
                                    alt_Value = 0;
                                }
                                if (resultneu)
                                {
                                    decimal sum = Convert.ToDecimal(alt_Value) + Convert.ToDecimal(neu_Value);
                                    WireCount.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count = Decimal.ToDouble(sum).ToString();
                                }
                            }

                            double alt_sum;
                            double neu_sum;

                            // Every wire raises the total by 1, whether its pair is new or not.
                            bool result_alt_sum = double.TryParse(summarize.Count, out alt_sum);
                            bool result_neu_sum = double.TryParse("1", out neu_sum);

                            if (!result_alt_sum)
                            {
                                alt_sum = 0;
                            }
                            if (result_neu_sum)
                            {
                                decimal sum = Convert.ToDecimal(alt_sum) + Convert.ToDecimal(neu_sum);
                                summarize.Count = Decimal.ToDouble(sum).ToString();
                            }
                        }
                    }
                }

                // Added after all pair rows, so the total is last.
                WireCount.Add(summarize);
                Datagrid_Info_Wire_WireCounts.ItemsSource = null;
                Datagrid_Info_Wire_WireCounts.ItemsSource = WireCount;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the wires in three blocks, in this order: rows of any system type other than
        /// "System", "SchemaRoom" or "RoomControl"; then "System" rows; then room control rows.
        /// Within each block, keys are compared in natural order: spaces are removed, then
        /// Regex.Split with a capturing group keeps the digit runs, so "K 12" becomes "K", 12, ""
        /// and "K2" becomes "K", 2, "", and the pieces are compared by EnumerableComparer. A row
        /// whose Key, Counter or System_Key is null is not guarded against here.
        /// </summary>
        public List<xWireList> Sort_Wires(List<xWireList> List)
        {
            // split the incoming string by numeric or non-numeric characters then convert each piece to integer or keep it as string
            Func<string, object> convert = str => { try { return int.Parse(str); } catch { return str; } };

            // system parts and components: sorted by "Key", then "Counter"
            // room controls: sorted by "System_Key", then "Key", then "Counter"
            var Systempart = List.Where(x => x.System_Typ != "System" && x.System_Typ != "SchemaRoom" && x.System_Typ != "RoomControl")
                .OrderBy(str => Regex.Split(str.Key.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            // Only rows whose system type is exactly "System"; they follow the first block.
            var ComponentPart = List.Where(x => x.System_Typ == "System")
                .OrderBy(str => Regex.Split(str.Key.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());
            // Both room control types share one block, ordered by System_Key first so that wires
            // of one room control stay together.
            var RoomControlPart = List.Where(x => x.System_Typ == "SchemaRoom" || x.System_Typ == "RoomControl")
                .OrderBy(str => Regex.Split(str.System_Key.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>())
                .ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), "([0-9]+)").Select(convert), new EnumerableComparer<object>());

            // The parameter is reused for the result; the three blocks are joined in order and
            // nothing is merged or dropped.
            List = Systempart.ToList();
            List.AddRange(ComponentPart.ToList());
            List.AddRange(RoomControlPart.ToList());
            return List;
        }

        /// <summary>
        /// Fills the wire list with one row per wire, sorted by Sort_Wires, but only when exactly
        /// one ASP is loaded; with none or several, the grid is left cleared and empty.
        /// </summary>
        private void Update_Wires()
        {
            try//Info_Wire
            {
                List<xWireList> wires = new List<xWireList>();

                Datagrid_Info_Wires.ItemsSource = null;
                Datagrid_Info_Wires.CanUserAddRows = false;
                Datagrid_Info_Wires.AutoGenerateColumns = false;
                // Items must be empty before ItemsSource is set, because WPF throws
                // InvalidOperationException when ItemsSource is assigned while Items holds rows
                // added directly.
                Datagrid_Info_Wires.Items.Clear();

                // Only a single loaded ASP fills the list; in every other case the method ends
                // with the grid already cleared.
                if (lExcelASP.Count == 1)
                {
                    foreach (ExcelASP excelasp in lExcelASP)
                    {
                        foreach (ExcelComponent excelcomponent in excelasp.components)
                        {
                            foreach (ExcelWire _wire in excelcomponent.wires)
                            {
                                // Copies each wire's fields into a flat row and adds the ASP name
                                // and the system and component details the wire carries.
                                xWireList newwire = new xWireList
                                {
                                    Key = _wire.Key,
                                    Counter = _wire.Counter,
                                    KeyCounter = _wire.Key + _wire.Counter,
                                    TypeGauge = _wire.Type + " " + _wire.Gauge,
                                    Function = _wire.Function,

                                    Asp = excelasp.KEY_ASP_NAME,

                                    System_Key = _wire.key_system,
                                    System_Name = _wire.system_name,
                                    System_Typ = _wire.keyValues.KEY_SYSTEM_TYP,
                                    System_Description = _wire.system_description,

                                    Startpoint = _wire.Startpoint,

                                    Component_Key = _wire.key_component,
                                    Component_Label = _wire.key_component_label,
                                    Component_Function = _wire.keyValues.KEY_COMPONENT_FUNCTION,
                                    Component_Installation = _wire.keyValues.KEY_COMPONENT_INSTALLATION,

                                    Consumer = _wire.Consumer,

                                    Voltage = _wire.Voltage,
                                    Current = _wire.Current,
                                    Power = _wire.Power,

                                    Distance = _wire.Distance,
                                    Mark = _wire.Mark,
                                    ConnectionPoints = _wire.ConnectionPoints,

                                    Note = _wire.Note,
                                    Comment = _wire.Comment,
                                };

                                // A start point of "?" is replaced by the ASP's StartpointWire;
                                // any other value is kept.
                                if (newwire.Startpoint == "?")
                                {
                                    newwire.Startpoint = excelasp.StartpointWire;
                                }
                                wires.Add(newwire);
                            }
                        }
                    }

                    //Sorting
                    wires = Sort_Wires(wires);

                    // Bound once per refresh; the list is the sorted copy that Sort_Wires
                    // returned.
                    Datagrid_Info_Wires.ItemsSource = wires;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
        #region Articles
        /// <summary>
        /// Merges the articles of every ASP into one list: module H and Z articles, then component
        /// H and Z articles. Articles with the same Name, Description, Source and Mark become one
        /// row whose Quantity is the sum; every other field comes from the first article seen.
        /// Example: quantities "2" and "3" of the same article in two modules give one row with
        /// "5".
        /// </summary>
        private void Update_Articles()
        {
            try//Info_Articles
            {
                List<xArticle> Articles = new List<xArticle>();
                // Keys already seen, each made of Name, Description, Source and Mark joined with
                // no separator.
                List<string> checkArticles = new List<string>();

                Datagrid_Info_Articles.ItemsSource = null;
                Datagrid_Info_Articles.CanUserAddRows = false;
                Datagrid_Info_Articles.AutoGenerateColumns = false;
                Datagrid_Info_Articles.Items.Clear();

                // Merging runs across all ASPs, so the same article in two ASPs also becomes one
                // row.
                foreach (ExcelASP excelasp in lExcelASP)
                {
                    foreach (ExcelModul excelmodul in excelasp.moduls)
                    {
                        // The four loops below differ only in their source collection; all four
                        // share checkArticles and Articles, so an article met first in a module
                        // and later in a component is still merged.
                        foreach (ExcelArticle _article in excelmodul.harticles)
                        {
                            // A key not seen yet creates a new row, which keeps its Quantity text
                            // unchanged.
                            if (!checkArticles.Contains(_article.Name + _article.Description + _article.Source + _article.Mark))
                            {
                                checkArticles.Add(_article.Name + _article.Description + _article.Source + _article.Mark);
                                Articles.Add(new xArticle
                                {
                                    Name = _article.Name,
                                    Description = _article.Description,
                                    Manufacturer_Long = _article.Manufacturer_Long,
                                    Manufacturer_Short = _article.Manufacturer_Short,
                                    Supplier = _article.Supplier,
                                    Group = _article.Group,
                                    EAN = _article.EAN,
                                    OrderNumber = _article.OrderNumber,
                                    Unit = _article.Unit,
                                    Quantity = _article.Quantity,
                                    OnSite =_article.OnSite,
                                    Mark =_article.Mark,

                                    Note = _article.Note,
                                    Comment = _article.Comment,
                                    Source = _article.Source,
                                });
                            }
                            else
                            {
                                double alt_Value;
                                double neu_Value;

                                // The existing row is found again by comparing the four fields one
                                // by one, the same fields that make up the key.
                                bool resultalt = double.TryParse(Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out alt_Value);
                                bool resultneu = double.TryParse(_article.Quantity, out neu_Value);

                                if (!resultalt)
                                {
                                    alt_Value = 0;
                                }
                                if (resultneu)
                                {
                                    // This sum is a plain double addition and stores the result
                                    // with double.ToString; a Quantity that does not parse adds
                                    // nothing.
                                    Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (alt_Value + neu_Value).ToString();
                                }
                            }
                        }

                        // Z articles of the same module, merged by the same rule.
                        foreach (ExcelArticle _article in excelmodul.zarticles)
                        {
                            if (!checkArticles.Contains(_article.Name + _article.Description + _article.Source + _article.Mark))
                            {
                                checkArticles.Add(_article.Name + _article.Description + _article.Source + _article.Mark);
                                Articles.Add(new xArticle
                                {
                                    Name = _article.Name,
                                    Description = _article.Description,
                                    Manufacturer_Long = _article.Manufacturer_Long,
                                    Manufacturer_Short = _article.Manufacturer_Short,
                                    Supplier = _article.Supplier,
                                    Group = _article.Group,
                                    EAN = _article.EAN,
                                    OrderNumber = _article.OrderNumber,
                                    Unit = _article.Unit,
                                    Quantity = _article.Quantity,
                                    OnSite = _article.OnSite,
                                    Mark = _article.Mark,

                                    Note = _article.Note,
                                    Comment = _article.Comment,
                                    Source = _article.Source,
                                });
                            }
                            else
                            {
                                double alt_Value;
                                double neu_Value;

                                bool resultalt = double.TryParse(Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out alt_Value);
                                bool resultneu = double.TryParse(_article.Quantity, out neu_Value);

                                if (!resultalt)
                                {
                                    alt_Value = 0;
                                }
                                if (resultneu)
                                {
                                    Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (alt_Value + neu_Value).ToString();
                                }
                            }
                        }
                    }

                    // After the modules, the components of the same ASP add their articles by the
                    // same rule.
                    foreach (ExcelComponent excelcomponent in excelasp.components)
                    {
                        //articles - component
                        foreach (ExcelArticle _article in excelcomponent.harticles)
                        {
                            if (!checkArticles.Contains(_article.Name + _article.Description + _article.Source + _article.Mark))
                            {
                                checkArticles.Add(_article.Name + _article.Description + _article.Source + _article.Mark);
                                Articles.Add(new xArticle
                                {
                                    Name = _article.Name,
                                    Description = _article.Description,
                                    Manufacturer_Long = _article.Manufacturer_Long,
                                    Manufacturer_Short = _article.Manufacturer_Short,
                                    Supplier = _article.Supplier,
                                    Group = _article.Group,
                                    EAN = _article.EAN,
                                    OrderNumber = _article.OrderNumber,
                                    Unit = _article.Unit,
                                    Quantity = _article.Quantity,
                                    OnSite = _article.OnSite,
                                    Mark = _article.Mark,

                                    Note = _article.Note,
                                    Comment = _article.Comment,
                                    Source = _article.Source,
                                });
                            }
                            else
                            {
                                double alt_Value;
                                double neu_Value;

                                bool resultalt = double.TryParse(Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out alt_Value);
                                bool resultneu = double.TryParse(_article.Quantity, out neu_Value);

                                if (!resultalt)
                                {
                                    alt_Value = 0;
                                }
                                if (resultneu)
                                {
                                    Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (alt_Value + neu_Value).ToString();
                                }
                            }
                        }

                        // Z articles of the component, merged by the same rule.
                        foreach (ExcelArticle _article in excelcomponent.zarticles)
                        {
                            if (!checkArticles.Contains(_article.Name + _article.Description + _article.Source + _article.Mark))
                            {
                                checkArticles.Add(_article.Name + _article.Description + _article.Source + _article.Mark);
                                Articles.Add(new xArticle
                                {
                                    Name = _article.Name,
                                    Description = _article.Description,
                                    Manufacturer_Long = _article.Manufacturer_Long,
                                    Manufacturer_Short = _article.Manufacturer_Short,
                                    Supplier = _article.Supplier,
                                    Group = _article.Group,
                                    EAN = _article.EAN,
                                    OrderNumber = _article.OrderNumber,
                                    Unit = _article.Unit,
                                    Quantity = _article.Quantity,
                                    OnSite = _article.OnSite,
                                    Mark = _article.Mark,

                                    Note = _article.Note,
                                    Comment = _article.Comment,
                                    Source = _article.Source,
                                });
                            }
                            else
                            {
                                double alt_Value;
                                double neu_Value;

                                bool resultalt = double.TryParse(Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out alt_Value);
                                bool resultneu = double.TryParse(_article.Quantity, out neu_Value);

                                if (!resultalt)
                                {
                                    alt_Value = 0;
                                }
                                if (resultneu)
                                {
                                    Articles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (alt_Value + neu_Value).ToString();
                                }
                            }
                        }
                    }
                }

                //Sorting
                Articles = Articles.OrderBy(x => x.Manufacturer_Long).ThenBy(s => s.Group).ThenBy(s => s.Name).ToList();

                // Rows are sorted by Manufacturer_Long, then Group, then Name before binding.
                Datagrid_Info_Articles.ItemsSource = Articles;
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
