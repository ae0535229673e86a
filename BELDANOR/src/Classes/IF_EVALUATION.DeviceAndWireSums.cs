/*
 * Rolls project data (ExcelASP entries, their components, and each component's datapoints and
 * wires) up into summary ExcelArticle rows for an export. The rows cover communication types per
 * device, wire counts and summed wire lengths per type and gauge, and a connection-points article.
 * Every summing method has the same shape: it walks the nested lists, keeps a running total as a
 * string in a small helper record keyed by a string, then maps each record to an article with a
 * fixed group code and a description localized through the shared if_languageConverter. Exceptions
 * inside the summing blocks are swallowed, so a caller receives whatever articles were built
 * before the failure. The file also holds template record classes, a label comparer that orders
 * numbers numerically and multi-part labels part by part, a reader for a template's row count, and
 * a zero-padding formatter.
 */
using Microsoft.Win32;
using BELDANOR.Windows;
using Spire.Doc;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Workbook = Spire.Xls.Workbook;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// Shared by all summing methods to turn language keys into the localized Description text
        /// of the generated articles.
        /// </summary>
        private Converters.LanguageConverter if_languageConverter = new BELDANOR.Converters.LanguageConverter();

        /// <summary>
        /// Starts empty; entries are TemplateEvaluation records, each able to hold nested
        /// TemplateElementsEvaluation children.
        /// </summary>
        public List<TemplateEvaluation> TemplatesEvaluation { get; set; } = new List<TemplateEvaluation>();
        /// <summary>
        /// Evaluated once when the instance is created; the trailing backslash lets a template file
        /// name be appended directly.
        /// </summary>
        private string pathsource = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_Evaluation\\";

        //Einlesen der Templates
        public class TemplateEvaluation
        {
            public string name { get; set; }
            public string type { get; set; }
            public string cell { get; set; }
            public string file { get; set; }
            public string rows { get; set; }
            /// <summary>
            /// Left null by the constructor, like file, rows and filter; callers must assign these
            /// before reading them.
            /// </summary>
            public List<XElement> cellspecial { get; set; }
            public string filter { get; set; }
            public XElement element { get; set; }
            public List<TemplateElementsEvaluation> children { get; set; }

            /// <summary>
            /// Only name, type, cell and the source XML element are set here; children starts as an
            /// empty list so it can be added to at once.
            /// </summary>
            public TemplateEvaluation(string _name, string _type, string _cell, XElement _element)
            {
                children = new List<TemplateElementsEvaluation>();
                name = _name;
                cell = _cell;
                type = _type;
                element = _element;
            }
        }

        /// <summary>
        /// Node type for the template tree: each element can carry its own children, so nesting
        /// depth is not limited.
        /// </summary>
        public class TemplateElementsEvaluation
        {
            public string name { get; set; }
            public string type { get; set; }
            public string cell { get; set; }
            public XElement element { get; set; }
            public List<TemplateElementsEvaluation> children { get; set; }

            public TemplateElementsEvaluation(string _name, string _type, string _cell, XElement _element)
            {
                children = new List<TemplateElementsEvaluation>();
                name = _name;
                cell = _cell;
                type = _type;
                element = _element;
            }
        }

        //Umwandeln des Projektes für die Excelexport

        private List<ExcelArticle> CALC_ArticleSumDatapoints_DEVICES(List<ExcelASP> tempProject)
        {
            // Result list shared by both try blocks below: if the first block throws, the second
            // still runs and appends its room rows after whatever the first produced.
            List<ExcelArticle> articles = new List<ExcelArticle>();

            try
            {
                List<CALC_ArticleSumDatapoints> articleSummary1 = new List<CALC_ArticleSumDatapoints>();
                List<String> foundCommunications1 = new List<String>();

                foreach (ExcelASP systemKomponenten in tempProject)
                {
                    foreach (ExcelComponent _component in systemKomponenten.components)
                    {
                        // Reset for each component, so one component adds at most 1 to a
                        // communication type however many datapoints of that type it has. Example:
                        // component A with 3 datapoints of type "X" and component B with 1 give
                        // "X" a counter of 2, not 4.
                        List<String> _checkDatapoints = new List<string>();
                        // Room datapoints (RoomControl and SchemaRoom) are left out here and
                        // counted separately in the second block.
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            if (!_checkDatapoints.Contains(_datapoint.Communication))
                            {
                                _checkDatapoints.Add(_datapoint.Communication);

                                // foundCommunications1 holds the same keys as articleSummary1, so
                                // the First lookup in the else branch always finds a record.
                                if (!foundCommunications1.Contains(_datapoint.Communication))
                                {
                                    foundCommunications1.Add(_datapoint.Communication);

                                    var tryCount = new CALC_ArticleSumDatapoints()
                                    {
                                        CommunicationType = _datapoint.Communication,
                                        Counter = "1"
                                    };
                                    articleSummary1.Add(tryCount);
                                }
                                else
                                {
                                    double oldCounter = 0;
                                    // Counter is kept as a string; a value that does not parse
                                    // restarts from 0 instead of throwing.
                                    if (!Double.TryParse(articleSummary1.First(x => x.CommunicationType == _datapoint.Communication).Counter, out oldCounter))
                                    {
                                        oldCounter = 0;
                                    }
                                    articleSummary1.First(x => x.CommunicationType == _datapoint.Communication).Counter = (oldCounter + 1).ToString();
                                }
                            }
                        }
                    }
                }

                // Sorted with the default string comparer, so the exported rows appear
                // alphabetically by communication type.
                articleSummary1 = articleSummary1.OrderBy(x => x.CommunicationType).ToList();

                #region Add to export

                // All rows of this block share one localized description; the communication type
                // itself becomes the article Name.
                String description = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_DEVICES");

                foreach (var dp in articleSummary1)
                {
                    var _article_sum_dp = new ExcelArticle();
                    _article_sum_dp.Name = dp.CommunicationType;
                    _article_sum_dp.Description = description;
                    // Group code that marks these rows as computed device datapoint sums, apart
                    // from the room rows in CALC-DP-ROOM-DEV.
                    _article_sum_dp.Group = "CALC-DP-DEV";
                    _article_sum_dp.Quantity = dp.Counter.ToString();
                    _article_sum_dp.OnSite = false;
                    _article_sum_dp.Unit = "";
                    _article_sum_dp.Manufacturer_Long = "BELDANOR-CALC";
                    _article_sum_dp.Manufacturer_Short = "BELDANOR-CALC";
                    articles.Add(_article_sum_dp);
                }

                #endregion Add to export
            }
            catch (Exception)
            {
            }

            try//Raum-Steuerung
            {
                // Same counting as the first block, with the filter inverted to take only
                // RoomControl and SchemaRoom datapoints.
                List<CALC_ArticleSumDatapoints> articleSummary2 = new List<CALC_ArticleSumDatapoints>();
                List<String> foundCommunications2 = new List<String>();

                foreach (ExcelASP systemKomponenten in tempProject)
                {
                    foreach (ExcelComponent _component in systemKomponenten.components)
                    {
                        List<String> _checkDatapoints = new List<string>();
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!_checkDatapoints.Contains(_datapoint.Communication))
                            {
                                _checkDatapoints.Add(_datapoint.Communication);

                                if (!foundCommunications2.Contains(_datapoint.Communication))
                                {
                                    foundCommunications2.Add(_datapoint.Communication);

                                    var tryCount = new CALC_ArticleSumDatapoints()
                                    {
                                        CommunicationType = _datapoint.Communication,
                                        Counter = "1"
                                    };
                                    articleSummary2.Add(tryCount);
                                }
                                else
                                {
                                    double oldCounter = 0;
                                    if (!Double.TryParse(articleSummary2.First(x => x.CommunicationType == _datapoint.Communication).Counter, out oldCounter))
                                    {
                                        oldCounter = 0;
                                    }
                                    articleSummary2.First(x => x.CommunicationType == _datapoint.Communication).Counter = (oldCounter + 1).ToString();
                                }
                            }
                        }
                    }
                }

                articleSummary2 = articleSummary2.OrderBy(x => x.CommunicationType).ToList();

                #region Add to export

                {
                    String description = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_DEVICES");
                    // An article with only empty Quantity and Unit is added once, before the room
                    // rows, and only when room rows exist, setting them apart from the device rows
                    // above.
                    if (articleSummary2.Count() > 0)
                    {
                        var _empty_article = new ExcelArticle();
                        _empty_article.Quantity = "";
                        _empty_article.Unit = "";
                        articles.Add(_empty_article);
                    }

                    foreach (var dp in articleSummary2)
                    {
                        var _article_sum_dp = new ExcelArticle();
                        _article_sum_dp.Name = dp.CommunicationType;
                        _article_sum_dp.Description = description;
                        // The only field that differs from the device rows besides the filter, so
                        // consumers can tell the two groups apart.
                        _article_sum_dp.Group = "CALC-DP-ROOM-DEV";
                        _article_sum_dp.Quantity = dp.Counter.ToString();
                        _article_sum_dp.OnSite = false;
                        _article_sum_dp.Unit = "";
                        _article_sum_dp.Manufacturer_Long = "BELDANOR-CALC";
                        _article_sum_dp.Manufacturer_Short = "BELDANOR-CALC";
                        articles.Add(_article_sum_dp);
                    }
                }

                #endregion Add to export
            }
            catch (Exception)
            {
            }

            return articles;
        }

        /// <summary>
        /// Counts wires per combination of type and gauge across all components of the project;
        /// each wire adds 1, and the rows keep the order in which each combination was first met.
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumWires_COUNT(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> articles = new List<ExcelArticle>();

            try//Geräteverkabelung
            {
                // Each record's Count is the running total for one type and gauge, stored as a
                // string.
                List<CALC_ArticleSumWire> articleSummary = new List<CALC_ArticleSumWire>();
                List<String> foundWireTypesGauge = new List<String>();

                foreach (ExcelASP systemKomponenten in tempProject)
                {
                    foreach (ExcelComponent _component in systemKomponenten.components)
                    {
                        foreach (ExcelWire _wire in _component.wires)
                        {
                            // The lookup key is type and gauge joined with no separator, while the
                            // record lookup below compares the two fields separately.
                            if (!foundWireTypesGauge.Contains(_wire.Type + _wire.Gauge))
                            {
                                foundWireTypesGauge.Add(_wire.Type + _wire.Gauge);

                                var tryCount = new CALC_ArticleSumWire()
                                {
                                    Type = _wire.Type,
                                    Gauge = _wire.Gauge,
                                    Count = "1",
                                };
                                articleSummary.Add(tryCount);
                            }
                            else
                            {
                                double oldCount = 0;
                                double currCount = 0;
                                bool trysuccessOLD = Double.TryParse(articleSummary.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count, out oldCount);
                                // Parsing the literal "1" makes the increment always 1. Example: a
                                // third wire of the same type and gauge turns "2" into "3".
                                bool trysuccessCUR = Double.TryParse("1", out currCount);
                                if (!trysuccessOLD)
                                {
                                    oldCount = 0;
                                }
                                if (trysuccessCUR)
                                {
                                    // Adding as decimal before converting back to double avoids
                                    // binary rounding drift in the running total.
                                    decimal cross1 = Convert.ToDecimal(oldCount) + Convert.ToDecimal(currCount);
                                    articleSummary.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count = Convert.ToDouble(cross1).ToString();
                                }
                            }
                        }
                    }
                }

                #region Add to export

                {
                    String description = if_languageConverter.ConvertInCode("LANG.IDE.WIRES_COUNT");

                    // No sorting here, unlike the datapoint rows; the Name joins type and gauge
                    // with a space.
                    foreach (var dp in articleSummary)
                    {
                        var _article_sum_dp = new ExcelArticle();
                        _article_sum_dp.Name = dp.Type.ToString() + " " + dp.Gauge.ToString();
                        _article_sum_dp.Description = description;
                        _article_sum_dp.Group = "CALC-W";
                        _article_sum_dp.Quantity = dp.Count.ToString();
                        _article_sum_dp.OnSite = false;
                        _article_sum_dp.Unit = "";
                        _article_sum_dp.Manufacturer_Long = "BELDANOR-CALC";
                        _article_sum_dp.Manufacturer_Short = "BELDANOR-CALC";
                        articles.Add(_article_sum_dp);
                    }
                }

                #endregion Add to export
            }
            catch (Exception)
            {
            }

            return articles;
        }

        /// <summary>
        /// Sums wire Distance per type and gauge, using the same keying as the count method but a
        /// different group code and the unit "m".
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumWires_LENGTH(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> articles = new List<ExcelArticle>();

            try//Geräteverkabelung
            {
                List<CALC_ArticleSumWire> articleSummary = new List<CALC_ArticleSumWire>();
                List<String> foundWireTypesGauge = new List<String>();

                foreach (ExcelASP systemKomponenten in tempProject)
                {
                    foreach (ExcelComponent _component in systemKomponenten.components)
                    {
                        foreach (ExcelWire _wire in _component.wires)
                        {
                            if (!foundWireTypesGauge.Contains(_wire.Type + _wire.Gauge))
                            {
                                foundWireTypesGauge.Add(_wire.Type + _wire.Gauge);

                                // The first wire's Distance is stored as its raw string without
                                // parsing; if it is not numeric, the next addition treats it as 0.
                                var tryCount = new CALC_ArticleSumWire()
                                {
                                    Type = _wire.Type,
                                    Gauge = _wire.Gauge,
                                    Count = _wire.Distance,
                                };
                                articleSummary.Add(tryCount);
                            }
                            else
                            {
                                double oldCount = 0;
                                double currCount = 0;
                                bool trysuccessOLD = Double.TryParse(articleSummary.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count, out oldCount);
                                // Parsed with the current culture, so the decimal separator
                                // expected in Distance depends on the system settings.
                                bool trysuccessCUR = Double.TryParse(_wire.Distance, out currCount);
                                if (!trysuccessOLD)
                                {
                                    oldCount = 0;
                                }
                                // A later wire whose Distance does not parse is skipped and leaves
                                // the total unchanged. Example: distances "2", "x", "3" for the
                                // same type and gauge give "5".
                                if (trysuccessCUR)
                                {
                                    decimal cross1 = Convert.ToDecimal(oldCount) + Convert.ToDecimal(currCount);
                                    articleSummary.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count = Convert.ToDouble(cross1).ToString();
                                }
                            }
                        }
                    }
                }

                #region Add to export

                {
                    String description = if_languageConverter.ConvertInCode("LANG.IDE.WIRES_LENGTH");

                    foreach (var dp in articleSummary)
                    {
                        var _article_sum_dp = new ExcelArticle();
                        _article_sum_dp.Name = dp.Type.ToString() + " " + dp.Gauge.ToString();
                        _article_sum_dp.Description = description;
                        _article_sum_dp.Group = "CALC-W-L";
                        _article_sum_dp.Quantity = dp.Count.ToString();
                        _article_sum_dp.OnSite = false;
                        // Length rows are the only generated rows with a unit, since their
                        // quantity is a summed distance.
                        _article_sum_dp.Unit = "m";
                        _article_sum_dp.Manufacturer_Long = "BELDANOR-CALC";
                        _article_sum_dp.Manufacturer_Short = "BELDANOR-CALC";
                        articles.Add(_article_sum_dp);
                    }
                }

                #endregion Add to export
            }
            catch (Exception)
            {
            }

            return articles;
        }

        /// <summary>
        /// Builds a single article whose fields, including the empty Quantity, are all set before
        /// the try block, so the same article is returned whatever happens inside the loop.
        /// </summary>
        private ExcelArticle CALC_ArticleSumWires_CONNECTIONPOINTS(List<ExcelASP> tempProject)
        {
            ExcelArticle articles = new ExcelArticle();

            String description1 = if_languageConverter.ConvertInCode("LANG.IDE.CONNECTIONPOINTS");
            String description = if_languageConverter.ConvertInCode("LANG.IDE.WIRES_CONNECTIONPOINTS");

            // The Name is itself a localized text here, unlike the other rows, which use a
            // communication type or a wire type and gauge.
            articles.Name = description1;
            articles.Description = description;
            articles.Group = "CALC-W-CP";
            articles.Quantity = "";
            articles.OnSite = false;
            articles.Unit = "";
            articles.Manufacturer_Long = "BELDANOR-CALC";
            articles.Manufacturer_Short = "BELDANOR-CALC";

            try//Geräteverkabelung
            {
                List<CALC_ArticleSumWire> articleSummary = new List<CALC_ArticleSumWire>();
                List<String> foundWireTypesGauge = new List<String>();

                foreach (ExcelASP systemKomponenten in tempProject)
                {
                    foreach (ExcelComponent _component in systemKomponenten.components)
                    {
                        foreach (ExcelWire _wire in _component.wires)
                        {
                            double oldCount = 0;
                            double currCount = 0;
                            bool trysuccessOLD = Double.TryParse(articleSummary.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count, out oldCount);
                            bool trysuccessCUR = Double.TryParse(_wire.Distance, out currCount);
                            if (!trysuccessOLD)
                            {
                                oldCount = 0;
                            }
                            if (trysuccessCUR)
                            {
                                decimal cross1 = Convert.ToDecimal(oldCount) + Convert.ToDecimal(currCount);
                                articleSummary.First(x => x.Type == _wire.Type && x.Gauge == _wire.Gauge).Count = Convert.ToDouble(cross1).ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return articles;
        }

        /// <summary>
        /// Running total for one communication type; Counter is a string so it can be written
        /// straight into an article Quantity.
        /// </summary>
        public class CALC_ArticleSumDatapoints
        {
            public String CommunicationType { get; set; }
            public String Counter { get; set; }
        }

        /// <summary>
        /// Running total for one wire type and gauge; Count holds either a wire count or a summed
        /// length, depending on the method filling it.
        /// </summary>
        public class CALC_ArticleSumWire
        {
            public String Type { get; set; }
            public String Gauge { get; set; }
            public String Count { get; set; }
        }

        //Customsort
        public class SpecialComparer : IComparer<string>
        {
            /// <summary>
            /// Both arguments must be non-null. Order: equal strings, then numbers compared as
            /// numbers, then numbers before non-numbers, then labels with '/' or '-' compared part
            /// by part, and finally a culture-aware string comparison. Example: "10" versus "9"
            /// returns a positive value, since 10 is greater than 9, where a plain string
            /// comparison would put "10" first.
            /// </summary>
            public int Compare(string x, string y)
            {
                if (x.Equals(y))
                {
                    return 0;
                }

                // Int32.TryParse accepts a leading minus, so "-5" is handled here as a number and
                // never reaches the splitting step.
                if (Int32.TryParse(x, out int numX) && Int32.TryParse(y, out int numY))
                {
                    return numX.CompareTo(numY);
                }

                // Once only one of the two values is an integer, that value sorts first.
                if (Int32.TryParse(x, out int numX1) && !Int32.TryParse(y, out int numY1))
                {
                    return -1;
                }

                if (!Int32.TryParse(x, out int numX2) && Int32.TryParse(y, out int numY2))
                {
                    return 1;
                }

                // Handle mixed, multi-part strings by splitting them on another delimiter
                if (x.Any(c => c == '/' || c == '-') || y.Any(c => c == '/' || c == '-'))
                {
                    // Empty pieces are removed, so "A//B" and "A/B" split into the same two parts.
                    string[] partsX = x.Split("/-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    string[] partsY = y.Split("/-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    int minLength = Math.Min(partsX.Length, partsY.Length);
                    int result = 0; // Declare result outside of the loop

                    for (int i = 0; i < minLength; i++)
                    {
                        // Each part goes back through the full comparison. Example: "3/12" versus
                        // "3/4" splits into ["3","12"] and ["3","4"]; 3 equals 3, then 12 against
                        // 4 compares numerically and is greater, so "3/4" sorts first.
                        result = Compare(partsX[i], partsY[i]); // Ensure recursive use of Compare handles the parts
                        if (result != 0)
                        {
                            return result;
                        }
                    }

                    // If the beginnings are the same, the label with fewer parts comes first.
                    return partsX.Length != partsY.Length ? partsX.Length.CompareTo(partsY.Length) : string.CompareOrdinal(x, y);
                }

                // Non-numeric comparisons
                return String.Compare(x, y);
            }
        }

        #region Rows_Eval_Templates

        /// <summary>
        /// Loads the template XML and returns its repeat count, or 0 when no matching textbox
        /// exists; exceptions from loading or parsing reach the caller, since nothing here catches
        /// them.
        /// </summary>
        private int Get_Template_Rows(string pathTemplate)
        {
            XElement _doc = null;
            _doc = XElement.Load(pathTemplate);
            var _elements = new List<XElement>();
            // Only direct Textbox children of the root are scanned here; textboxes nested one
            // level deeper inside Combined elements are gathered by the next loop.
            foreach (XElement _element in _doc.Elements("Textbox"))
            {
                XAttribute _att = _element.Attribute("Description");
                //Prüfen, ob es die Beschreibung gibt und ob der richtige Datatyp angegeben wurde.
                if (_att != null && _att.Value.Contains("Index"))
                {
                    _elements.Add(_element);
                }
            }

            // Deeper nesting than Combined/Textbox is not searched.
            foreach (XElement _element in _doc.Elements("Combined"))
            {
                foreach (XElement _element2 in _element.Elements("Textbox"))
                {
                    XAttribute _att = _element2.Attribute("Description");
                    if (_att != null && _att.Value.Contains("Index"))
                    {
                        _elements.Add(_element2);
                    }
                }
            }

            //Repeat from top Elements
            var _getRepeat = _elements.FirstOrDefault(x => x.Attribute("Name").Value == "Rows");
            // Every gathered element must carry a Name attribute, since its Value is read without
            // a null check in the lookup above.
            if (_getRepeat != null)
            {
                // The Text attribute must hold an integer; otherwise Convert.ToInt32 throws a
                // FormatException.
                return Convert.ToInt32(_getRepeat.Attribute("Text").Value);
            }
            return 0;
        }

        /// <summary>
        /// Pads Counter with leading zeros to the width given in chars, through the standard "D"
        /// format.
        /// </summary>
        private static string RoundUP(int Counter, string chars)
        {
            int _counter = Counter;
            string _round = "D" + chars.ToString();
            // Example: Counter 7 with chars "3" gives format "D3" and returns "007"; a value
            // already wider, such as 1234, is returned as "1234" in full.
            return _counter.ToString(_round);
        }

        #endregion

    }
}
