/*
 * Counts a project's datapoints by a communication key and turns each count into a calculated
 * summary row for an Excel article list. Each method walks every ExcelASP, its components and
 * their datapoints twice. The first pass takes datapoints whose KEY_SYSTEM_TYP is neither
 * "RoomControl" nor "SchemaRoom"; the second pass takes only those two. Within a pass, a list of
 * seen keys decides whether a counter entry is created or incremented, and the sorted entries
 * become rows with a group code, a translated description and the manufacturer "BELDANOR-CALC".
 * Room rows follow the other rows, after one blank spacer row when any exist, and the methods
 * differ only in which datapoint values form the key.
 */
using MahApps.Metro.IconPacks;
using BELDANOR.Windows;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO.Packaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using org.matheval;
using BELDANOR.Converters;
using System.Net.Mail;
using Spire.Pdf;
using Newtonsoft.Json.Linq;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        //------------------- CALCS -----------------
        private List<ExcelArticle> CALC_ArticleSumDatapoints_COMMUNICATION(List<ExcelASP> tempProject)
        {
            // Both passes below share this result list, so non-room rows always come before the
            // spacer and the room rows. It is returned even when a pass throws, and then holds
            // whatever was added before the exception.
            List<ExcelArticle> _excelArticles = new List<ExcelArticle>();

            //---- work out all datapoints on project level except from ROOM_CONTROLLER/SCHEMA_ROOM

            try
            {
                // Holds one counter entry per distinct Communication value. Counter is kept as
                // text and is rewritten on every increment.
                List<CALC_ArticleSumDatapoints> _list = new List<CALC_ArticleSumDatapoints>();
                // Mirrors the CommunicationType of every entry in _list. Whenever Contains finds a
                // key here, the First lookups in the else branch find the matching entry and do
                // not throw.
                List<string> _templist = new List<string>();
                foreach (var _projectASP in tempProject)
                {
                    foreach (var _projectComponent in _projectASP.components)
                    {
                        // The comparison is exact and case-sensitive. A datapoint whose
                        // KEY_SYSTEM_TYP is null or any other value lands in this pass, and the
                        // room pass uses the exact complement, so each datapoint is counted in one
                        // pass only. A null keyValues throws here and ends this pass through the
                        // catch.
                        foreach (var _datapoint in _projectComponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // ckeck if position is already added
                            if (!_templist.Contains(_datapoint.Communication))
                            {
                                // A null Communication is stored as a key of its own. Contains and
                                // First both match null against null, so all such datapoints are
                                // counted together.
                                _templist.Add(_datapoint.Communication);

                                // The first sighting of a key starts its count at "1". For
                                // example, three datapoints with Communication "A" leave the
                                // counter at "1", then "2", then "3".
                                _list.Add(new CALC_ArticleSumDatapoints()
                                {
                                    CommunicationType = _datapoint.Communication,
                                    Counter = "1"
                                });
                            }
                            else
                            {
                                // already in list
                                // sum up
                                double _currentnumber;
                                // The stored text is parsed back into a double. If parsing fails,
                                // the count restarts from 0, so this step writes "1".
                                if (!double.TryParse(_list.First(x => x.CommunicationType == _datapoint.Communication).Counter, out _currentnumber))
                                    _currentnumber = 0;
                                // Writes the incremented value back as text. double.ToString
                                // prints whole numbers without decimals, so "2" becomes "3".
                                _list.First(x => x.CommunicationType == _datapoint.Communication).Counter = (_currentnumber + 1).ToString();
                            }
                        }
                    }
                }

                // sort list
                _list = _list.OrderBy(x => x.CommunicationType).ToList();

                // add to excel
                string _datapoints_desc = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION");
                // _list was ordered by OrderBy with the default string comparer, which compares by
                // the current culture and puts a null name first. Rows are emitted in that order.
                foreach (var _calc in _list)
                {
                    ExcelArticle _temparticle = new ExcelArticle();
                    _temparticle.Name = _calc.CommunicationType;
                    // Every row of this pass shares one translated description, looked up once
                    // before the loop.
                    _temparticle.Description = _datapoints_desc;
                    // The group code tags these as calculated summary rows, and Manufacturer is
                    // fixed to "BELDANOR-CALC". Rows are sorted ordinally by name via OrderBy with the
                    // default comparer.
                    _temparticle.Group = "CALC-DP-COM";
                    // Counter is already a string, so ToString returns the same text, for example
                    // "3".
                    _temparticle.Quantity = _calc.Counter.ToString();
                    _temparticle.OnSite = false;
                    _temparticle.Unit = "";
                    _temparticle.Manufacturer_Long = "BELDANOR-CALC";
                    _temparticle.Manufacturer_Short = "BELDANOR-CALC";

                    // Appends in sorted order; at this point the list is still empty, so these
                    // rows open the result.
                    _excelArticles.Add(_temparticle);
                }
            }
            catch (Exception ex)
            {
               
            }

            //---- work out all datapoints on project level only RoomControl and roomscheme

            try
            {
                // The room pass builds its own counter and key lists. A Communication value found
                // in both passes therefore yields two separate rows with separate counts.
                List<CALC_ArticleSumDatapoints> _list = new List<CALC_ArticleSumDatapoints>();
                List<string> _templist = new List<string>();
                foreach (var _projectASP in tempProject)
                {
                    foreach (var _projectComponent in _projectASP.components)
                    {
                        // Selects exactly the datapoints excluded by the first pass:
                        // KEY_SYSTEM_TYP equal to "RoomControl" or "SchemaRoom", compared
                        // case-sensitively.
                        foreach (var _datapoint in _projectComponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            // ckeck if position is already added
                            if (!_templist.Contains(_datapoint.Communication))
                            {
                                _templist.Add(_datapoint.Communication);

                                _list.Add(new CALC_ArticleSumDatapoints()
                                {
                                    CommunicationType = _datapoint.Communication,
                                    Counter = "1"
                                });
                            }
                            else
                            {
                                // already in list
                                // sum up
                                double _currentnumber;
                                // Increments the same way as the first pass: parse the stored
                                // text, fall back to 0, then add 1.
                                if (!double.TryParse(_list.First(x => x.CommunicationType == _datapoint.Communication).Counter, out _currentnumber))
                                    _currentnumber = 0;
                                _list.First(x => x.CommunicationType == _datapoint.Communication).Counter = (_currentnumber + 1).ToString();
                            }
                        }
                    }
                }

                // sort list
                _list = _list.OrderBy(x => x.CommunicationType).ToList();

                // check if there are any RC or SC datapoints
                string _datapoints_desc;
                // add spacer
                _datapoints_desc = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION");
                {
                    // The blank row has only Quantity and Unit set, to empty strings, and
                    // separates room rows from the rows above. It is skipped when there are no
                    // room datapoints. It is still added when the first pass produced nothing, and
                    // then it becomes the first entry.
                    if (_list.Count() > 0)
                        _excelArticles.Add(new ExcelArticle() { Quantity = "", Unit = "" });

                    // add to excel
                    foreach (var _calc in _list)
                    {
                        ExcelArticle _temparticle = new ExcelArticle();
                        _temparticle.Name = _calc.CommunicationType;
                        _temparticle.Description = _datapoints_desc;
                        // This group code differs from the non-room one, so room-level counts can
                        // be told apart from project-level counts of the same communication.
                        _temparticle.Group = "CALC-DP-ROOM-COM";
                        _temparticle.Quantity = _calc.Counter.ToString();
                        _temparticle.OnSite = false;
                        _temparticle.Unit = "";
                        _temparticle.Manufacturer_Long = "BELDANOR-CALC";
                        _temparticle.Manufacturer_Short = "BELDANOR-CALC";

                        // Room rows come after the spacer and after every non-room row, in their
                        // own sorted order.
                        _excelArticles.Add(_temparticle);
                    }
                }
            }
            catch (Exception ex)
            {
                
            }

            // Returns non-room rows, then an optional spacer and room rows. The list is empty if
            // the project has no datapoints, or if both passes throw before adding anything.
            return _excelArticles;
        }

        /// <summary>
        /// Counts datapoints with the same two passes as the communication summary, but per
        /// combination of Communication and Type, joined with " | ". A pair such as "A" and "B"
        /// gives the key and row name "A | B".
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumDatapoints_COMMUNICATION_TYPE(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> _excelArticles = new List<ExcelArticle>();

            //---- work out all datapoints on project level except from ROOM_CONTROLLER/SCHEMA_ROOM

            try
            {
                // Holds one counter entry per distinct combined key rather than per Communication
                // value.
                List<CALC_ArticleSumDatapoints> _list = new List<CALC_ArticleSumDatapoints>();
                List<string> _templist = new List<string>();
                foreach (var _projectASP in tempProject)
                {
                    foreach (var _projectComponent in _projectASP.components)
                    {
                        foreach (var _datapoint in _projectComponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // ckeck if position is already added
                            if (!_templist.Contains(_datapoint.Communication+" | "+_datapoint.Type))
                            {
                                // The combined text is both the lookup key and, later, the row
                                // Name. A null part concatenates as an empty string, so
                                // Communication "A" with a null Type gives "A | ".
                                _templist.Add(_datapoint.Communication + " | " + _datapoint.Type);

                                _list.Add(new CALC_ArticleSumDatapoints()
                                {
                                    CommunicationType = _datapoint.Communication + " | " + _datapoint.Type,
                                    Counter = "1"
                                });
                            }
                            else
                            {
                                // already in list
                                // sum up
                                double _currentnumber;
                                // The key is rebuilt for each lookup and must match the
                                // concatenation used when the entry was added. If it differs,
                                // First finds no entry, throws, and ends the pass.
                                if (!double.TryParse(_list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter, out _currentnumber))
                                    _currentnumber = 0;
                                _list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter = (_currentnumber + 1).ToString();
                            }
                        }
                    }
                }

                // sort list
                _list = _list.OrderBy(x => x.CommunicationType).ToList();

                // add to excel
                string _datapoints_desc = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE");

                // Emits one row per combination with the counted quantity. Rows follow the
                // culture-based order of the whole combined string.
                foreach (var _calc in _list)
                {
                    ExcelArticle _temparticle = new ExcelArticle();
                    _temparticle.Name = _calc.CommunicationType;
                    _temparticle.Description = _datapoints_desc;
                    // Group code for the non-room communication-and-type rows.
                    _temparticle.Group = "CALC-DP-COM-TYPE";
                    _temparticle.Quantity = _calc.Counter.ToString();
                    _temparticle.OnSite = false;
                    _temparticle.Unit = "";
                    _temparticle.Manufacturer_Long = "BELDANOR-CALC";
                    _temparticle.Manufacturer_Short = "BELDANOR-CALC";

                    _excelArticles.Add(_temparticle);
                }
            }
            catch (Exception ex)
            {
                
            }

            //---- work out all datapoints on project level only RoomControl and roomscheme

            try
            {
                // Room pass with the same combined key. Counts here are independent of the
                // non-room counts for the same combination.
                List<CALC_ArticleSumDatapoints> _list = new List<CALC_ArticleSumDatapoints>();
                List<string> _templist = new List<string>();
                foreach (var _projectASP in tempProject)
                {
                    foreach (var _projectComponent in _projectASP.components)
                    {
                        foreach (var _datapoint in _projectComponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            // ckeck if position is already added
                            if (!_templist.Contains(_datapoint.Communication + " | " + _datapoint.Type))
                            {
                                // Registers the combination so that later datapoints with the same
                                // pair take the increment branch.
                                _templist.Add(_datapoint.Communication + " | " + _datapoint.Type);

                                _list.Add(new CALC_ArticleSumDatapoints()
                                {
                                    CommunicationType = _datapoint.Communication + " | " + _datapoint.Type,
                                    Counter = "1"
                                });
                            }
                            else
                            {
                                // already in list
                                // sum up
                                double _currentnumber;
                                // The stored count is parsed, falls back to 0 on failure, and is
                                // incremented. For example, a fourth "A | B" datapoint turns "3"
                                // into "4".
                                if (!double.TryParse(_list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter, out _currentnumber))
                                    _currentnumber = 0;
                                _list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type).Counter = (_currentnumber + 1).ToString();
                            }
                        }
                    }
                }

                // sort list
                _list = _list.OrderBy(x => x.CommunicationType).ToList();

                // check if there are any RC or SC datapoints
                string _datapoints_desc;
                // add spacer
                _datapoints_desc = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE");
                {
                    // Adds the spacer only when at least one room combination exists, as in the
                    // communication summary.
                    if (_list.Count() > 0)
                        _excelArticles.Add(new ExcelArticle() { Quantity = "", Unit = "" });

                    // add to excel
                    foreach (var _calc in _list)
                    {
                        ExcelArticle _temparticle = new ExcelArticle();
                        _temparticle.Name = _calc.CommunicationType;
                        _temparticle.Description = _datapoints_desc;
                        // Group code for room-level communication-and-type rows.
                        _temparticle.Group = "CALC-DP-ROOM-COM-TYPE";
                        _temparticle.Quantity = _calc.Counter.ToString();
                        _temparticle.OnSite = false;
                        _temparticle.Unit = "";
                        _temparticle.Manufacturer_Long = "BELDANOR-CALC";
                        _temparticle.Manufacturer_Short = "BELDANOR-CALC";

                        _excelArticles.Add(_temparticle);
                    }
                }
            }
            catch (Exception ex)
            {
               
            }

            // Returns non-room combination rows first, then the optional spacer and the room
            // combination rows.
            return _excelArticles;
        }

        /// <summary>
        /// Builds the finest-grained summary. The key joins Communication, Type and Signal with " |
        /// ", so "A", "B" and "C" produce the row "A | B | C", counted separately from "A | B | D".
        /// </summary>
        private List<ExcelArticle> CALC_ArticleSumDatapoints_COMMUNICATION_TYPE_SIGNAL(List<ExcelASP> tempProject)
        {
            List<ExcelArticle> _excelArticles = new List<ExcelArticle>();

            //---- work out all datapoints on project level except from ROOM_CONTROLLER/SCHEMA_ROOM

            try
            {
                List<CALC_ArticleSumDatapoints> _list = new List<CALC_ArticleSumDatapoints>();
                // Mirrors the three-part keys of _list and keeps the First lookups below from
                // running on an unknown key.
                List<string> _templist = new List<string>();
                foreach (var _projectASP in tempProject)
                {
                    foreach (var _projectComponent in _projectASP.components)
                    {
                        foreach (var _datapoint in _projectComponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP != "RoomControl" && x.keyValues.KEY_SYSTEM_TYP != "SchemaRoom"))
                        {
                            // ckeck if position is already added
                            if (!_templist.Contains(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal))
                            {
                                // All three parts must match for two datapoints to share a row. A
                                // difference in any part, including only in letter case, starts a
                                // new counter.
                                _templist.Add(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal);

                                _list.Add(new CALC_ArticleSumDatapoints()
                                {
                                    CommunicationType = _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal,
                                    Counter = "1"
                                });
                            }
                            else
                            {
                                // already in list
                                // sum up
                                double _currentnumber;
                                // Rebuilds the same three-part key to find the entry, then reads
                                // its text count, falling back to 0 if it does not parse.
                                if (!double.TryParse(_list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter, out _currentnumber))
                                    _currentnumber = 0;
                                _list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter = (_currentnumber + 1).ToString();
                            }
                        }
                    }
                }

                // sort list
                _list = _list.OrderBy(x => x.CommunicationType).ToList();

                // add to excel
                string _datapoints_desc = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE_SIGNAL");
                // Emits one row per distinct three-part key, after the rows this method has
                // already added, which here are none.
                foreach (var _calc in _list)
                {
                    ExcelArticle _temparticle = new ExcelArticle();
                    _temparticle.Name = _calc.CommunicationType;
                    _temparticle.Description = _datapoints_desc;
                    // Group code for non-room rows keyed by communication, type and signal.
                    _temparticle.Group = "CALC-DP-COM-TYPE-SIGNAL";
                    _temparticle.Quantity = _calc.Counter.ToString();
                    _temparticle.OnSite = false;
                    _temparticle.Unit = "";
                    _temparticle.Manufacturer_Long = "BELDANOR-CALC";
                    _temparticle.Manufacturer_Short = "BELDANOR-CALC";

                    _excelArticles.Add(_temparticle);
                }
            }
            catch (Exception ex)
            {
              
            }

            //---- work out all datapoints on project level only RoomControl and roomscheme

            try
            {
                // Room pass with the three-part key, using fresh lists so counts do not mix with
                // the non-room pass.
                List<CALC_ArticleSumDatapoints> _list = new List<CALC_ArticleSumDatapoints>();
                List<string> _templist = new List<string>();
                foreach (var _projectASP in tempProject)
                {
                    foreach (var _projectComponent in _projectASP.components)
                    {
                        // Takes only RoomControl and SchemaRoom datapoints, the complement of the
                        // filter in the first pass.
                        foreach (var _datapoint in _projectComponent.datapoints.Where(x => x.keyValues.KEY_SYSTEM_TYP == "RoomControl" || x.keyValues.KEY_SYSTEM_TYP == "SchemaRoom"))
                        {
                            // ckeck if position is already added
                            if (!_templist.Contains(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal))
                            {
                                _templist.Add(_datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal);

                                _list.Add(new CALC_ArticleSumDatapoints()
                                {
                                    CommunicationType = _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal,
                                    Counter = "1"
                                });
                            }
                            else
                            {
                                // already in list
                                // sum up
                                double _currentnumber;
                                // Same increment as above. The key expression must stay identical
                                // to the one used when the entry was added.
                                if (!double.TryParse(_list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter, out _currentnumber))
                                    _currentnumber = 0;
                                _list.First(x => x.CommunicationType == _datapoint.Communication + " | " + _datapoint.Type + " | " + _datapoint.Signal).Counter = (_currentnumber + 1).ToString();
                            }
                        }
                    }
                }

                // sort list
                _list = _list.OrderBy(x => x.CommunicationType).ToList();

                // check if there are any RC or SC datapoints
                string _datapoints_desc;
                // add spacer
                _datapoints_desc = if_languageConverter.ConvertInCode("LANG.IDE.DATAPOINTS_COMMUNICATION_TYPE_SIGNAL");
                {
                    // The spacer separates room rows from non-room rows and is added only when
                    // room datapoints exist.
                    if (_list.Count() > 0)
                        _excelArticles.Add(new ExcelArticle() { Quantity = "", Unit = "" });

                    // add to excel
                    foreach (var _calc in _list)
                    {
                        ExcelArticle _temparticle = new ExcelArticle();
                        _temparticle.Name = _calc.CommunicationType;
                        _temparticle.Description = _datapoints_desc;
                        // Group code for room-level rows keyed by communication, type and signal.
                        _temparticle.Group = "CALC-DP-ROOM-COM-TYPE-SIGNAL";
                        _temparticle.Quantity = _calc.Counter.ToString();
                        _temparticle.OnSite = false;
                        _temparticle.Unit = "";
                        _temparticle.Manufacturer_Long = "BELDANOR-CALC";
                        _temparticle.Manufacturer_Short = "BELDANOR-CALC";

                        // Room rows are appended after the spacer in the sorted order of their
                        // three-part keys.
                        _excelArticles.Add(_temparticle);
                    }
                }
            }
            catch (Exception ex)
            {
              
            }

            // Returns the combined list. A failure in one pass leaves the other pass's rows in
            // place.
            return _excelArticles;
        }
    }
}
