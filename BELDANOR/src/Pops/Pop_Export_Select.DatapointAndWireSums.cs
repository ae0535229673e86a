/*
 * Turns a project, given as a list of ExcelASP objects whose components hold datapoints and wires,
 * into calculated ExcelArticle rows with Manufacturer "BELDANOR-CALC" and a "CALC-…" group code.
 * Each aggregation walks every ASP, then every component, then its datapoints or wires. It keeps a
 * list of keys already seen next to a list of summary lines whose counters are strings that are
 * parsed, incremented and written back. The datapoint sums run two passes, split by KEY_SYSTEM_TYP
 * into ordinary and room ("RoomControl"/"SchemaRoom") datapoints, and put a blank article before
 * the room rows. Each pass has its own try/catch that discards the exception, and descriptions
 * come from if_languageConverter.ConvertInCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

using System.Runtime.Intrinsics.X86;
using System.Text.RegularExpressions;
using MahApps.Metro.Controls;

using MahApps.Metro.Controls.Dialogs;
using System.IO;
using System.Xml.Linq;
using System.Xaml;
using Microsoft.Win32;
using BELDANOR.Classes;
using BELDANOR.Windows;
using System.Windows.Forms;

using Path = System.IO.Path;
using static System.Net.Mime.MediaTypeNames;
using System.ComponentModel;
using BELDANOR.Converters;
using MessageBox = System.Windows.MessageBox;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
    {
        #region CALCULATION OF DATAPOINT SUM

        /// <summary>
        /// Counts datapoints per distinct "Communication | Type | Signal" combination, first for
        /// non-room datapoints and then for room datapoints. Both passes append to one list, so
        /// room rows follow ordinary rows. An exception ends only the pass it occurs in; rows
        /// already appended stay, and the next pass still runs.
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumDatapoints_COMMUNICATION_TYPE_SIGNAL(List<ExcelASP> tempProject)
        {
            // Shared result list for both passes; it is returned even if either pass throws,
            // possibly holding only some rows.
            List<ExcelArticle> ar = new List<ExcelArticle>();

            try
            {
                // The string list only records which keys exist; the counts live in the matching
                // CALC_ArticleSumDatapoints entry with the same CommunicationType text.
                List<CALC_ArticleSumDatapoints> ObservableDSumDPLines = new List<CALC_ArticleSumDatapoints>();
            List<string> ObservableDSumCollect = new List<string>();

            foreach (ExcelASP _ASP in tempProject)
            {
                foreach (ExcelComponent _component in _ASP.components)
                {
                    // Room datapoints are excluded here and counted in the second pass, so each
                    // datapoint is counted in exactly one pass. A null keyValues throws and is
                    // absorbed by the catch.
                    foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                    {
                        // The key joins three fields with " | ", so Communication "A", Type "B",
                        // Signal "C" gives "A | B | C". Datapoints match only when all three
                        // fields are equal as text.
                        if (!ObservableDSumCollect.Contains(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + ""))
                        {
                            ObservableDSumCollect.Add(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "");
                            ObservableDSumDPLines.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "", Counter = "1" });
                        }
                        else
                        {
                            // Counters are strings, so the current value is parsed back; if it
                            // does not parse, counting restarts from 0. Example: "2" parses to 2
                            // and is written back as "3".
                            if (!double.TryParse(ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "").Counter, out double cou__double)) { cou__double = 0; }
                            ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "").Counter = (cou__double + 1).ToString();
                        }
                    }
                }
            }
            // Sorted by the combined key string, so rows are grouped alphabetically by
            // Communication, then Type, then Signal.
            ObservableDSumDPLines = ObservableDSumDPLines.OrderBy(x => x.CommunicationType).ToList();

            //---------------------- DATAPOINTS COMMUNICATION - TYPE - SIGNAL - NO ROOMCONTROL ---------------

            string tempLangDatapointsComSignal_Description = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE_SIGNAL");

                // One article per distinct key; Name holds the key itself and Quantity the count
                // string.
                foreach (CALC_ArticleSumDatapoints SE in ObservableDSumDPLines)
                {
                    ExcelArticle _article = new ExcelArticle();

                    _article.Name = SE.CommunicationType;
                    _article.Description = tempLangDatapointsComSignal_Description;
                    // This group code marks the non-room rows; the room pass uses
                    // "CALC-DP-ROOM-COM-TYPE-SIGNAL" to keep the two apart.
                    _article.Group = "CALC-DP-COM-TYPE-SIGNAL";
                    _article.Quantity = SE.Counter;
                    _article.OnSite = false;
                    _article.Unit = "";
                    _article.Manufacturer_Long = "BELDANOR-CALC";
                    _article.Manufacturer_Short = "BELDANOR-CALC";

                    ar.Add(_article);
                }
            }
            catch (Exception e)
            {
            }


            //---------------------- DATAPOINTS COMMUNICATION - TYPE - SIGNAL - ONLY ROOMCONTROL ---------------

            try
            {
                //DATAPOINTS COMMUNICATION

                List<CALC_ArticleSumDatapoints> ObservableDSumDPLines = new List<CALC_ArticleSumDatapoints>();
                // Fresh lists, so room counts never mix with the non-room counts from the first
                // pass, even for identical keys.
                List<string> ObservableDSumCollect = new List<string>();

                foreach (ExcelASP _ASP in tempProject)
                {
                    foreach (ExcelComponent _component in _ASP.components)
                    {
                        // The exact complement of the first pass's filter, selecting only
                        // RoomControl and SchemaRoom datapoints.
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!ObservableDSumCollect.Contains(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + ""))
                            {
                                ObservableDSumCollect.Add(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "");
                                ObservableDSumDPLines.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "", Counter = "1" });
                            }
                            else
                            {
                                if (!double.TryParse(ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "").Counter, out double cou__double)) { cou__double = 0; }
                                ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal + "").Counter = (cou__double + 1).ToString();
                            }
                        }
                    }
                }
                ObservableDSumDPLines = ObservableDSumDPLines.OrderBy(x => x.CommunicationType).ToList();

                string tempLangDatapointsComSignal_Description2 = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE_SIGNAL");

                {
                    // When at least one room row exists, an article with only Quantity and Unit
                    // set to "" is inserted first as a visual separator. Nothing is added when
                    // there are no room datapoints.
                    if (ObservableDSumDPLines.Count() > 0)
                    {
                        ExcelArticle _article = new ExcelArticle();
                        _article.Quantity = "";
                        _article.Unit = "";
                        ar.Add(_article);
                    }

                
                    foreach (CALC_ArticleSumDatapoints SE in ObservableDSumDPLines)
                    {
                        ExcelArticle _article = new ExcelArticle();

                        _article.Name = SE.CommunicationType;
                        _article.Description = tempLangDatapointsComSignal_Description2;
                        // The separate group code is what distinguishes room rows from ordinary
                        // rows that have the same Name.
                        _article.Group = "CALC-DP-ROOM-COM-TYPE-SIGNAL";
                        _article.Quantity = SE.Counter;
                        _article.OnSite = false;
                        _article.Unit = "";
                        _article.Manufacturer_Long = "BELDANOR-CALC";
                        _article.Manufacturer_Short = "BELDANOR-CALC";

                        ar.Add(_article);
                    }
                }
            }
            catch (Exception e)
            {
            }

            // Empty when the project has no ASPs, components or datapoints.
            return ar;

        }

        /// <summary>
        /// Counts, per Communication value, how many components contain at least one datapoint with
        /// that value. This gives a device count rather than a datapoint count, again split into
        /// ordinary and room passes.
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumDatapoints_DEVICES(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> ar = new List<ExcelArticle>();

            try
            { 
            List<CALC_ArticleSumDatapoints> ObservableDSumDPLines = new List<CALC_ArticleSumDatapoints>();
            List<string> ObservableDSumCollect = new List<string>();

            foreach (ExcelASP _ASP in tempProject)
            {
                foreach (ExcelComponent _component in _ASP.components)
                {
                    // Reset for each component, so a Communication value is counted at most once
                    // per component however many datapoints share it.
                    List<string> ObservableDSumCollect_SameDevice = new List<string>();
                    foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                    {
                        // Example: component X has datapoints with Communication "A", "A", "B" and
                        // component Y has "A". Then "A" ends at 2 and "B" at 1.
                        if (!ObservableDSumCollect_SameDevice.Contains(_datapoint.Communication))
                        {
                            ObservableDSumCollect_SameDevice.Add(_datapoint.Communication);

                            // Only the first component seen with a value creates its line with
                            // Counter "1"; later components increment it.
                            if (!ObservableDSumCollect.Contains(_datapoint.Communication))
                            {
                                ObservableDSumCollect.Add(_datapoint.Communication);
                                ObservableDSumDPLines.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication, Counter = "1" });
                            }
                            else
                            {
                                // Same parse-then-increment on the string counter, treating an
                                // unparseable counter as 0.
                                if (!double.TryParse(ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication).Counter, out double cou__double)) { cou__double = 0; }
                                ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication).Counter = (cou__double + 1).ToString();
                            }
                        }
                    }
                }
            }
            // Rows are ordered alphabetically by Communication value.
            ObservableDSumDPLines = ObservableDSumDPLines.OrderBy(x => x.CommunicationType).ToList();

            string tempLangDatapointsDevices_Description = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_DEVICES");

                foreach (CALC_ArticleSumDatapoints SE in ObservableDSumDPLines)
                {
                    ExcelArticle _article = new ExcelArticle();

                    _article.Name = SE.CommunicationType;
                    _article.Description = tempLangDatapointsDevices_Description;
                    // Group code for ordinary device counts; Quantity is the number of components.
                    _article.Group = "CALC-DP-DEV";
                    _article.Quantity = SE.Counter;
                    _article.OnSite = false;
                    _article.Unit = "";
                    _article.Manufacturer_Long = "BELDANOR-CALC";
                    _article.Manufacturer_Short = "BELDANOR-CALC";

                    ar.Add(_article);
                }
            }
            catch (Exception e)
            {
            }

            #region CALCULATION OF DATAPOINT SUM OF DEVICES - ONLY ROOMCONTROL ---------------

            try
            {
                // Room device pass with its own lists, so devices are counted separately from the
                // ordinary pass. A component that has both kinds of datapoints counts in both
                // passes.
                List<CALC_ArticleSumDatapoints> ObservableDSumDPLines = new List<CALC_ArticleSumDatapoints>();
                List<string> ObservableDSumCollect = new List<string>();

                foreach (ExcelASP _ASP in tempProject)
                {
                    foreach (ExcelComponent _component in _ASP.components)
                    {
                        List<string> ObservableDSumCollect_SameDevice = new List<string>();
                        // The per-component set above is recreated for each component, so the
                        // once-per-component rule also holds here.
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!ObservableDSumCollect_SameDevice.Contains(_datapoint.Communication))
                            {
                                ObservableDSumCollect_SameDevice.Add(_datapoint.Communication);

                                if (!ObservableDSumCollect.Contains(_datapoint.Communication))
                                {
                                    ObservableDSumCollect.Add(_datapoint.Communication);
                                    ObservableDSumDPLines.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication, Counter = "1" });
                                }
                                else
                                {
                                    if (!double.TryParse(ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication).Counter, out double cou__double)) { cou__double = 0; }
                                    ObservableDSumDPLines.First(x => x.CommunicationType == _datapoint.Communication).Counter = (cou__double + 1).ToString();
                                }
                            }
                        }
                    }
                }
                ObservableDSumDPLines = ObservableDSumDPLines.OrderBy(x => x.CommunicationType).ToList();

                string tempLangDatapointsDevices_Description2 = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_DEVICES");                


                {
                    // Blank separator article before the room device rows, added only when such
                    // rows exist.
                    if (ObservableDSumDPLines.Count() > 0)
                    {
                        ExcelArticle _article = new ExcelArticle();
                        _article.Quantity = "";
                        _article.Unit = "";
                        ar.Add(_article);
                    }
                
                    foreach (CALC_ArticleSumDatapoints SE in ObservableDSumDPLines)
                    {
                        ExcelArticle _article = new ExcelArticle();

                        _article.Name = SE.CommunicationType;
                        _article.Description = tempLangDatapointsDevices_Description2;
                        // Room device rows carry this group code instead of "CALC-DP-DEV".
                        _article.Group = "CALC-DP-ROOM-DEV";
                        _article.Quantity = SE.Counter;
                        _article.OnSite = false;
                        _article.Unit = "";
                        _article.Manufacturer_Long = "BELDANOR-CALC";
                        _article.Manufacturer_Short = "BELDANOR-CALC";

                        ar.Add(_article);
                    }
                }
            }
            catch (Exception e)
            {
            }
            #endregion

            // Holds the ordinary rows, then, if any exist, a blank row and the room rows.
            return ar;
        }
        #endregion

        #region CALCULATION OF WIRES SUM

        /// <summary>
        /// Counts wires per Type and Gauge across all components of all ASPs and returns one
        /// article per combination. Rows stay in first-seen order because this list is not sorted.
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumWires_COUNT(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> ar = new List<ExcelArticle>();

            try
            {
                List<CALC_ArticleSumWire> ObservableDSum__LINES__WIRE_COUNT = new List<CALC_ArticleSumWire>();
                List<string> ObservableDSum__COLLECT__WIRE_COUNT = new List<string>();


                foreach (ExcelASP _ASP in tempProject)
                {
                    foreach (ExcelComponent _component in _ASP.components)
                    {
                        foreach (ExcelWire _wire in _component.wires)
                        {
                            // The seen-key is Type and Gauge concatenated without a separator,
                            // while the line lookup below compares both fields separately.
                            if (!ObservableDSum__COLLECT__WIRE_COUNT.Contains(_wire.Type + _wire.Gauge))
                            {
                                ObservableDSum__COLLECT__WIRE_COUNT.Add(_wire.Type + _wire.Gauge);
                                // The first wire of a combination starts its count at "1".
                                ObservableDSum__LINES__WIRE_COUNT.Add(new CALC_ArticleSumWire() { Type = _wire.Type, Gauge = _wire.Gauge, Count = "1" });
                            }
                            else
                            {
                                // The existing count is parsed from its string; a failed parse is
                                // treated as 0 below.
                                bool _bool_firstCounter_TryParse = double.TryParse(ObservableDSum__LINES__WIRE_COUNT.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count, out double cou__double);
                                // Parsing the literal "1" yields 1, so each further wire of the
                                // same combination adds exactly one.
                                bool _bool_secondCounter_TryParse = double.TryParse("1", out double cou__double1);

                                if (!_bool_firstCounter_TryParse) { cou__double = 0; }

                                if (_bool_secondCounter_TryParse)
                                {
                                    // The sum goes through decimal and back to double before being
                                    // formatted as a string again. Example: "4" plus 1 becomes
                                    // "5".
                                    decimal addition = Convert.ToDecimal(cou__double) + Convert.ToDecimal(cou__double1);
                                    ObservableDSum__LINES__WIRE_COUNT.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count = decimal.ToDouble(addition).ToString();
                                }
                            }
                        }
                    }
                }

                // Looked up once, so every wire-count row shares the same description.
                string _wiresCount_Description = if_languageConverter.ConvertInCode("LANG.IDE.WIRES_COUNT");

                // Name is Type and Gauge joined by a space, and Quantity is the count string.
                foreach (CALC_ArticleSumWire WC in ObservableDSum__LINES__WIRE_COUNT)
                {
                    ExcelArticle _article = new ExcelArticle();

                    _article.Name = WC.Type.ToString() + " " + WC.Gauge.ToString();
                    _article.Description = _wiresCount_Description;
                    // Group code for wire counts; the length rows use "CALC-W-L".
                    _article.Group = "CALC-W";
                    _article.Quantity = WC.Count.ToString();
                    _article.OnSite = false;
                    _article.Unit = "";
                    _article.Manufacturer_Long = "BELDANOR-CALC";
                    _article.Manufacturer_Short = "BELDANOR-CALC";

                    ar.Add(_article);
                }
            }
            catch (Exception e)
            {
            }

            return ar;
        }

        /// <summary>
        /// Sums the Distance of all wires per Type and Gauge, one article per combination with Unit
        /// "m", in first-seen order.
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumWires_LENGTH(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> ar = new List<ExcelArticle>();

            try
            {
                List<CALC_ArticleSumWire> ObservableDSum__LINES__WIRE_LENGTH = new List<CALC_ArticleSumWire>();
                List<string> ObservableDSum__COLLECT__WIRE_LENGTH = new List<string>();

                foreach (ExcelASP _ASP in tempProject)
                {
                    foreach (ExcelComponent _component in _ASP.components)
                    {
                        foreach (ExcelWire _wire in _component.wires)
                        {
                            if (!ObservableDSum__COLLECT__WIRE_LENGTH.Contains(_wire.Type + _wire.Gauge))
                            {
                                ObservableDSum__COLLECT__WIRE_LENGTH.Add(_wire.Type + _wire.Gauge);
                                // The first wire's Distance string is stored unparsed as the
                                // starting total, so a non-numeric first distance is kept as it is
                                // until a later wire adds to it.
                                ObservableDSum__LINES__WIRE_LENGTH.Add(new CALC_ArticleSumWire() { Type = _wire.Type, Gauge = _wire.Gauge, Count = _wire.Distance });
                            }
                            else
                            {
                                // When the stored total does not parse, it counts as 0, so the
                                // next valid distance replaces it.
                                bool _bool_firstCounter_TryParse = double.TryParse(ObservableDSum__LINES__WIRE_LENGTH.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count, out double cou__double);
                                // The wire's distance text is parsed with double.TryParse, which
                                // uses the current culture's number format.
                                bool _bool_secondCounter_TryParse = double.TryParse(_wire.Distance, out double cou__double1);

                                if (!_bool_firstCounter_TryParse) { cou__double = 0; }

                                // A wire whose Distance does not parse is skipped and leaves the
                                // total unchanged.
                                if (_bool_secondCounter_TryParse)
                                {
                                    // Adding as decimal avoids binary rounding in the sum.
                                    // Example: "0.1" plus "0.2" becomes 0.1m + 0.2m = 0.3m,
                                    // written as "0.3" rather than 0.30000000000000004.
                                    decimal addition = Convert.ToDecimal(cou__double) + Convert.ToDecimal(cou__double1);
                                    ObservableDSum__LINES__WIRE_LENGTH.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count = decimal.ToDouble(addition).ToString();
                                }
                            }
                        }
                    }
                }

                string _wiresLength_Description = if_languageConverter.ConvertInCode("LANG.IDE.WIRES_LENGTH");

                foreach (CALC_ArticleSumWire WD in ObservableDSum__LINES__WIRE_LENGTH)
                {
                    ExcelArticle _article = new ExcelArticle();

                    _article.Name = WD.Type.ToString() + " " + WD.Gauge.ToString();
                    _article.Description = _wiresLength_Description;
                    _article.Group = "CALC-W-L";
                    _article.Quantity = WD.Count.ToString();
                    _article.OnSite = false;
                    // Only the length rows carry a unit; all the count rows above leave Unit
                    // empty.
                    _article.Unit = "m";
                    _article.Manufacturer_Long = "BELDANOR-CALC";
                    _article.Manufacturer_Short = "BELDANOR-CALC";

                    ar.Add(_article);
                }

            }
            catch (Exception e)
            {
            }

            return ar;

        }
        /// <summary>
        /// Returns a single article labelled with the connection-point texts from the language
        /// converter, with Quantity set to "".
        /// </summary>
        private ExcelArticle CALC_ArticleSumWires_CONNECTIONPOINTS(List<ExcelASP> tempProject)
        {
            // All fields are set before the try block, so the labelled article is returned whether
            // or not the loop below throws.
            ExcelArticle ar = new ExcelArticle();

            string ConnectionPoints = if_languageConverter.ConvertInCode("LANG.IDE.CONNECTIONPOINTS");
            string tempLang = if_languageConverter.ConvertInCode("LANG.IDE.WIRES_CONNECTIONPOINTS");

            ar.Name = ConnectionPoints;
            ar.Description = tempLang;
            ar.Group = "CALC-W-CP";
            ar.Quantity = "";
            ar.OnSite = false;
            ar.Unit = "";
            ar.Manufacturer_Long = "BELDANOR-CALC";
            ar.Manufacturer_Short = "BELDANOR-CALC";

            // Any exception inside the loop is discarded, and the method still returns the article
            // built above.
            try
            {
                List<CALC_ArticleSumWire> ObservableDSum__LINES__WIRE_COUNT = new List<CALC_ArticleSumWire>();


                foreach (ExcelASP _ASP in tempProject)
                {
                    foreach (ExcelComponent _component in _ASP.components)
                    {
                        foreach (ExcelWire _wire in _component.wires)
                        {
                            bool _bool_firstCounter_TryParse = double.TryParse(ObservableDSum__LINES__WIRE_COUNT.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count, out double cou__double);
                            bool _bool_secondCounter_TryParse = double.TryParse(_wire.Distance, out double cou__double1);

                            if (!_bool_firstCounter_TryParse) { cou__double = 0; }

                            if (_bool_secondCounter_TryParse)
                            {
                                decimal addition = Convert.ToDecimal(cou__double) + Convert.ToDecimal(cou__double1);
                                ObservableDSum__LINES__WIRE_COUNT.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count = decimal.ToDouble(addition).ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }

            // The returned article has the Name, Description, Group and Unit values set above.
            return ar;
        }

        #endregion

        /// <summary>
        /// A property bag with no logic that holds a named entry with group, type, display text,
        /// file path and file type, a generated name, an XElement, and a selected ExcelASP.
        /// </summary>
        public class Template
        {
            public string group { get; set; }
            public string name { get; set; }
            public string type { get; set; }
            public string display { get; set; }
            public string filepath { get; set; }
            public string filetype { get; set; }
            public string namegenerated { get; set; }
            public XElement xelement { get; set; }
            public ExcelASP selected { get; set; }
        }
    }
}
