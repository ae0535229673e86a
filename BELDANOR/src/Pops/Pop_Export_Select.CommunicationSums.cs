/*
 * Orders interface rows with a digit-aware sort, and turns project datapoints into calculated
 * summary articles that count each communication value, or each communication-and-type pair.
 * Datapoints whose KEY_SYSTEM_TYP is RoomControl or SchemaRoom are kept apart from the rest in
 * both the sort and the counts, so room entries come after the others. The two counting methods
 * walk the same ASP, component and datapoint nesting. They keep a running count per key as text,
 * then sort the keys and emit one ExcelArticle per key. None of the methods changes its input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BELDANOR.Helper;
using BELDANOR.Classes;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select
    {
        /// <summary>
        /// Returns a new list built in three blocks: ordinary interfaces, then those typed System,
        /// then SchemaRoom or RoomControl. Each block is sorted on KEY_ASP, then key_system, Key
        /// and Counter. The caller's list object is not reordered, because the parameter is only
        /// reassigned to the new list.
        /// </summary>
        public List<ExcelInterface> Sort_Interfaces(List<ExcelInterface> List)
        {
            // Turns each piece of a split key into an int when Int32.Parse accepts it, so digit
            // runs reach the comparer as numbers. Anything rejected stays a string, including the
            // empty pieces that Regex.Split yields when a key starts or ends with digits, and
            // digit runs too long for an int.
            Func<string, dynamic> Convert = (str) =>
            {
                // Parse failures of any kind are absorbed here, so an odd key never stops the
                // sort; it just compares as text.
                try { return Int32.Parse(str); } catch { return str; }
            };

            // Each key is stripped of spaces and split on digit runs, and the capture group keeps
            // the digits in the output. So "AB 12C" becomes "AB", 12, "C". A null KEY_SYSTEM_TYP
            // passes every != test and lands in the ordinary block.
            IOrderedEnumerable<ExcelInterface> sortDatapoints;
            IOrderedEnumerable<ExcelInterface> sortDatapoints_SYSTEM;
            IOrderedEnumerable<ExcelInterface> sortDatapoints_SYSTEMROOM;
            
            // Normales interface
            sortDatapoints = List
                                    .Where(x => x.keyValues.KEY_SYSTEM_TYP != "System" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom" && x.keyValues.KEY_SYSTEM_TYP != "RoomControl")
                                    .OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.key_system.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>());

            // SYSTEM interface
            sortDatapoints_SYSTEM = List
                                    .Where(x => x.keyValues.KEY_SYSTEM_TYP == "System")
                                    .OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.key_system.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>());

            // SYSTEM ROOM
            sortDatapoints_SYSTEMROOM = List
                                    .Where(x => x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom" || x.keyValues.KEY_SYSTEM_TYP == "RoomControl")
                                    .OrderBy(str => Regex.Split(str.keyValues.KEY_ASP.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.key_system.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.Key.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>())
                                    .ThenBy(str => Regex.Split(str.Counter.Replace(" ", ""), "([0-9]+)").Select(Convert), new EnumerableComparer<dynamic>());

            // The queries are deferred, so the splitting and sorting run here, and a null KEY_ASP,
            // key_system, Key or Counter throws at this point. The queries already hold the
            // original list object, so reassigning the parameter does not change what the next two
            // lines read.
            List = sortDatapoints.ToList();
            List.AddRange(sortDatapoints_SYSTEM.ToList());
            // Room interfaces go last, after the System block, whatever their keys.
            List.AddRange(sortDatapoints_SYSTEMROOM.ToList());

            return List;
        }

        /// <summary>
        /// Counts datapoints per Communication value in two passes, non-room datapoints first and
        /// then room ones, and returns one article per value with the count in Quantity. Room rows
        /// use their own group. When there is at least one room row, an otherwise empty article
        /// comes before them.
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumDatapoints_COMMUNICATION(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> result = new List<ExcelArticle>();
            // COMMUNICATION
            try
            {
                // These are parallel lists: key records which Communication values have been seen,
                // and CALC_DPs holds the running count for each value as text in Counter.
                List<CALC_ArticleSumDatapoints> CALC_DPs = new List<CALC_ArticleSumDatapoints>();
                List<string> key = new List<string>();
                foreach (ExcelASP _asp in tempProject)
                {
                    foreach (ExcelComponent _component in _asp.components)
                    {
                        // Leaves out room datapoints; a datapoint with a null KEY_SYSTEM_TYP
                        // passes both tests and is counted here.
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // The first sighting creates the entry at "1", and later sightings
                            // parse the stored count and add one. So three datapoints with
                            // Communication "A" end with Counter "3".
                            if (!key.Contains(_datapoint.Communication))
                            {
                                key.Add(_datapoint.Communication);
                                CALC_DPs.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication, Counter = "1" });
                            }
                            else
                            {
                                double counterDP = 0;
                                // A Counter that does not parse restarts from 0, so the stored
                                // value becomes "1".
                                if (!double.TryParse(CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication).Counter, out counterDP))
                                {
                                    counterDP = 0;
                                }
                                CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication).Counter = (counterDP + 1).ToString();
                            }
                        }
                    }
                }

                // SORT COM
                CALC_DPs = CALC_DPs.OrderBy(x => x.CommunicationType).ToList();
                
                // One translated description is fetched once and shared by every non-room
                // communication row.
                string descCOM = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION") ;
                foreach (CALC_ArticleSumDatapoints cDP in CALC_DPs)
                {
                    ExcelArticle _result = new ExcelArticle();
                    _result.Name = cDP.CommunicationType;
                    _result.Description = descCOM;
                    _result.Group = "CALC-DP-COM";
                    // Counter is already text, so the count passes through unchanged into
                    // Quantity.
                    _result.Quantity = cDP.Counter.ToString();
                    _result.OnSite = false;
                    _result.Unit = "";
                    _result.Manufacturer_Long = "BELDANOR-CALC";
                    _result.Manufacturer_Short = "BELDANOR-CALC";
                    result.Add(_result);
                }
            }
            catch (Exception ex)
            {
            }


            // COMMUNICATION ROOM
            try
            {
                // The room pass repeats the count with fresh lists inside its own try block. An
                // exception in the first pass does not stop this one, and rows the first pass
                // already added stay in result.
                List<CALC_ArticleSumDatapoints> CALC_DPs = new List<CALC_ArticleSumDatapoints>();
                List<string> key = new List<string>();
                foreach (ExcelASP _asp in tempProject)
                {
                    foreach (ExcelComponent _component in _asp.components)
                    {
                        // This is exactly the complement of the first pass's filter, so across
                        // both passes each datapoint is counted once.
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!key.Contains(_datapoint.Communication))
                            {
                                key.Add(_datapoint.Communication);
                                CALC_DPs.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication, Counter = "1" });
                            }
                            else
                            {
                                double counterDP = 0;
                                if (!double.TryParse(CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication).Counter, out counterDP))
                                {
                                    counterDP = 0;
                                }
                                CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication).Counter = (counterDP + 1).ToString();
                            }
                        }
                    }
                }

                // SORT COM
                CALC_DPs = CALC_DPs.OrderBy(x => x.CommunicationType).ToList();

                string descCOM_ROOM = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION");
                // The blank article, with empty Quantity and Unit, is added only when room counts
                // exist, to set room rows apart from the rows above. With no room datapoints,
                // nothing extra appears.
                if (CALC_DPs.Count() > 0)
                {
                    ExcelArticle _info = new ExcelArticle();
                    _info.Quantity = "";
                    _info.Unit = "";
                    result.Add(_info);
                }
                
                foreach (CALC_ArticleSumDatapoints cDP in CALC_DPs)
                {
                    ExcelArticle _result = new ExcelArticle();
                    _result.Name = cDP.CommunicationType;
                    _result.Description = descCOM_ROOM;
                    _result.Group = "CALC-DP-ROOM-COM";
                    _result.Quantity = cDP.Counter.ToString();
                    _result.OnSite = false;
                    _result.Unit = "";
                    _result.Manufacturer_Long = "BELDANOR-CALC";
                    _result.Manufacturer_Short = "BELDANOR-CALC";
                    result.Add(_result);
                }
            }
            catch (Exception ex)
            {
            }
            // Result order is non-room rows sorted by name, then the blank article and the room
            // rows when any exist. If both passes throw or find nothing, the list is empty.
            return result;
        }
        /// <summary>
        /// Works like the communication count above, but the key joins Communication and Type with
        /// " | ". A datapoint with Communication "A" and Type "B" is counted under "A | B", and
        /// that joined text is both the lookup key and the article Name.
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumDatapoints_COMMUNICATION_TYPE(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> result = new List<ExcelArticle>();
            // COMMUNICATION
            try
            {
                List<CALC_ArticleSumDatapoints> CALC_DPs = new List<CALC_ArticleSumDatapoints>();
                List<string> key = new List<string>();
                foreach (ExcelASP _asp in tempProject)
                {
                    foreach (ExcelComponent _component in _asp.components)
                    {
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            if (!key.Contains(_datapoint.Communication+" | "+_datapoint.Type))
                            {
                                key.Add(_datapoint.Communication+" | "+_datapoint.Type);
                                CALC_DPs.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type, Counter = "1" });
                            }
                            else
                            {
                                double counterDP = 0;
                                // The lookup rebuilds the same joined text, so it finds the entry
                                // created on the first sighting of that pair.
                                if (!double.TryParse(CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter, out counterDP))
                                {
                                    counterDP = 0;
                                }
                                CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter = (counterDP + 1).ToString();
                            }
                        }
                    }
                }

                // SORT COM
                CALC_DPs = CALC_DPs.OrderBy(x => x.CommunicationType).ToList();

                // Type counts take their description from a separate language key, and their
                // groups carry a -TYPE suffix that tells them apart from the plain communication
                // rows.
                string descCOM = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE");
                foreach (CALC_ArticleSumDatapoints cDP in CALC_DPs)
                {
                    ExcelArticle _result = new ExcelArticle();
                    _result.Name = cDP.CommunicationType;
                    _result.Description = descCOM;
                    _result.Group = "CALC-DP-COM-TYPE";
                    _result.Quantity = cDP.Counter.ToString();
                    _result.OnSite = false;
                    _result.Unit = "";
                    _result.Manufacturer_Long = "BELDANOR-CALC";
                    _result.Manufacturer_Short = "BELDANOR-CALC";
                    result.Add(_result);
                }
            }
            catch (Exception ex)
            {
            }

            // COMMUNICATION ROOM
            try
            {
                // This is the room pass for joined keys, with the same try-block independence as
                // the room pass of the communication count.
                List<CALC_ArticleSumDatapoints> CALC_DPs = new List<CALC_ArticleSumDatapoints>();
                List<string> key = new List<string>();
                foreach (ExcelASP _asp in tempProject)
                {
                    foreach (ExcelComponent _component in _asp.components)
                    {
                        foreach (ExcelDatapoint _datapoint in _component.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            if (!key.Contains(_datapoint.Communication + " | " + _datapoint.Type))
                            {
                                key.Add(_datapoint.Communication + " | " + _datapoint.Type);
                                CALC_DPs.Add(new CALC_ArticleSumDatapoints() { CommunicationType = _datapoint.Communication + " | " + _datapoint.Type, Counter = "1" });
                            }
                            else
                            {
                                double counterDP = 0;
                                if (!double.TryParse(CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter, out counterDP))
                                {
                                    counterDP = 0;
                                }
                                CALC_DPs.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter = (counterDP + 1).ToString();
                            }
                        }
                    }
                }

                // SORT COM
                CALC_DPs = CALC_DPs.OrderBy(x => x.CommunicationType).ToList();

                string descCOM_ROOM = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE");
                // The blank separator article is added only when at least one room pair was
                // counted.
                if (CALC_DPs.Count() > 0)
                {
                    ExcelArticle _info = new ExcelArticle();
                    _info.Quantity = "";
                    _info.Unit = "";
                    result.Add(_info);
                }

                foreach (CALC_ArticleSumDatapoints cDP in CALC_DPs)
                {
                    ExcelArticle _result = new ExcelArticle();
                    _result.Name = cDP.CommunicationType;
                    _result.Description = descCOM_ROOM;
                    _result.Group = "CALC-DP-ROOM-COM-TYPE";
                    _result.Quantity = cDP.Counter.ToString();
                    _result.OnSite = false;
                    _result.Unit = "";
                    _result.Manufacturer_Long = "BELDANOR-CALC";
                    _result.Manufacturer_Short = "BELDANOR-CALC";
                    result.Add(_result);
                }
            }
            catch (Exception ex)
            {
            }
            // The layout matches the communication count: non-room pairs sorted by joined text,
            // then the separator and room pairs when any exist.
            return result;
        }
    }
}
