/*
 * Builds a totals export for evaluation templates by merging every article of the given projects
 * into one quantity-summed list. The list is then narrowed by the template's filter cells and
 * sorted. Optional summary blocks chosen by the template's special cells are appended at the end.
 * The rows are written page by page into copies of the template XML file: each page becomes a new
 * Project node under node, and each row fills the next unused placeholder textbox for every mapped
 * cell. Pages hold Get_Template_Rows rows each, and the method's state (the row counter, the
 * loaded page XML and its placeholder list) carries from one article to the next.
 */
using Microsoft.CSharp;
using Newtonsoft.Json;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Windows = System.Windows;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// Runs in four fixed steps: merge, filter, sort plus appended summary blocks, then page
        /// output. Any exception in any step ends the run and shows an error box.
        /// </summary>
        public void Export_EvaluationArticleTotal(TemplateEvaluation _template, List<ExcelASP> _project)
        {
            try
            {
                // The filter text limits which article kinds are merged. A text of length 0 or 1
                // leaves both kinds on. A longer text turns each kind on only if it holds
                // "MainArticle" or "AdditionalArticle", matched case-sensitively. For example,
                // "MainArticle" merges only harticles, and "Other" merges nothing at all.
                string text = _template.filter;
                bool ena_MainArticle = true;
                bool ena_AddArticle = true;
                if (text.Length > 1)
                {
                    ena_MainArticle = false;
                    ena_AddArticle = false;
                    if (text.Contains("MainArticle"))
                    {
                        ena_MainArticle = true;
                    }
                    if (text.Contains("AdditionalArticle"))
                    {
                        ena_AddArticle = true;
                    }
                }
                // Holds one entry per key of Name, Description, Source and Mark, with the
                // quantities of all duplicates summed into that entry.
                List<ExcelArticle> _allarticles = new List<ExcelArticle>();
                //项目计算
                List<ExcelASP> list_total = new List<ExcelASP>();
                // A shallow copy of the input list; the summary calculations further down are run
                // on this same list.
                list_total.AddRange(_project);
                // The walk order is fixed: per ASP, its modules and then its components, and in
                // each of these the harticles before the zarticles. The first article seen for a
                // key becomes the kept entry, so its other fields (Group, Unit, manufacturer and
                // so on) are the ones exported.
                foreach (ExcelASP tASP in list_total)
                {
                    foreach (ExcelModul excelModul in tASP.moduls)
                    {
                        foreach (ExcelArticle _article in excelModul.harticles)
                        {
                            // The harticles are merged only when main articles are enabled; when
                            // they are off, they are skipped entirely.
                            if (ena_MainArticle)
                            {
                                // Matching is exact and case-sensitive on the four key fields
                                // only. Two articles that differ just in Unit or Group therefore
                                // merge, and the first one's Unit or Group is kept.
                                if (!_allarticles.Any(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                                {
                                    _allarticles.Add(_article);
                                    continue;
                                }
                                else
                                {
                                    bool canconfirm = true;
                                    // Adds the new quantity onto the kept one, parsing both as
                                    // double in the current culture. An unparseable kept value
                                    // counts as 0, and an unparseable new value leaves the entry
                                    // unchanged. Examples: "2" plus "3" gives "5"; "abc" plus "3"
                                    // gives "3"; "2" plus "x" stays "2".
                                    bool conver_a = double.TryParse(_allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out double a);
                                    canconfirm = double.TryParse(_article.Quantity, out double b);
                                    if (!conver_a)
                                    {
                                        a = 0;
                                    }
                                    if (canconfirm)
                                    {
                                        // The sum is stored back as text through ToString, so for
                                        // example "2.5" plus "1" becomes "3.5".
                                        _allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (a + b).ToString();
                                    }
                                }
                            }
                        }
                        // Additional articles go into the same list with the same key. An
                        // additional article that matches a main article on all four fields is
                        // added onto that main entry rather than listed on its own.
                        foreach (ExcelArticle _article in excelModul.zarticles)
                        {
                            if (ena_AddArticle)
                            {
                                if (!_allarticles.Any(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                                {
                                    _allarticles.Add(_article);
                                    continue;
                                }
                                else
                                {
                                    bool canconfirm = true;
                                    bool conver_a = double.TryParse(_allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out double a);
                                    canconfirm = double.TryParse(_article.Quantity, out double b);
                                    if (!conver_a)
                                    {
                                        a = 0;
                                    }
                                    if (canconfirm)
                                    {
                                        _allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (a + b).ToString();
                                    }
                                }
                            }
                        }
                    }
                    // Components are merged exactly like modules, after all modules of the same
                    // ASP.
                    foreach (ExcelComponent _component in tASP.components)
                    {

                        foreach (ExcelArticle _article in _component.harticles)
                        {
                            if (ena_MainArticle)
                            {
                                if (!_allarticles.Any(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                                {
                                    _allarticles.Add(_article);
                                    continue;
                                }
                                else
                                {
                                    bool canconfirm = true;
                                    bool conver_a = double.TryParse(_allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out double a);
                                    canconfirm = double.TryParse(_article.Quantity, out double b);
                                    if (!conver_a)
                                    {
                                        a = 0;
                                    }
                                    if (canconfirm)
                                    {
                                        _allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (a + b).ToString();
                                    }
                                }
                            }
                        }
                        foreach (ExcelArticle _article in _component.zarticles)
                        {
                            if (ena_AddArticle)
                            {
                                if (!_allarticles.Any(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                                {
                                    _allarticles.Add(_article);
                                    continue;
                                }
                                else
                                {
                                    bool canconfirm = true;
                                    bool conver_a = double.TryParse(_allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out double a);
                                    canconfirm = double.TryParse(_article.Quantity, out double b);
                                    if (!conver_a)
                                    {
                                        a = 0;
                                    }
                                    if (canconfirm)
                                    {
                                        _allarticles.First(x => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (a + b).ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                // Gathers every article that matches at least one filter value. It replaces the
                // merged list only when some filter is set.
                List<ExcelArticle> _filterarticles = new List<ExcelArticle>();
                // Becomes true as soon as any filter child has a non-empty cell, whatever its cell
                // type is.
                bool haveFilter = false;
                // If the template has no child named "Cells", FirstOrDefault returns null, this
                // loop throws, and the catch block shows the error.
                foreach (TemplateElementsEvaluation CellTemplate in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                {
                    foreach (TemplateElementsEvaluation Filter in CellTemplate.children)
                    {
                        // Only a filter child with a non-empty cell turns filtering on.
                        if (Filter.cell.Length > 0)
                        {
                            // Because the flag is set before the switch, a filter on an unlisted
                            // type such as ARTICLE_FX1 still turns filtering on. If nothing else
                            // matches, the result is an empty list.
                            haveFilter = true;
                            // Filters combine as OR: every match is appended. An article that
                            // matches two filters is appended twice here and kept once below.
                            // Cell types that are not listed here add nothing.
                            switch (CellTemplate.name)
                            {
                                case "ARTICLE_NAME":
                                    // Each match compares the whole lower-cased field with the
                                    // lower-cased filter value, with no substring matching. For
                                    // example, the filter "pump" matches the Name "PUMP" but not
                                    // "Pump A".
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Name.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_DESCRIPTION":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Description.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_GROUP":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Group.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_ONSITE":
                                    // Only the exact upper-case values "TRUE" and "FALSE" select
                                    // anything here. Any other value adds nothing, yet it still
                                    // counts as a filter.
                                    if (Filter.cell == "TRUE")
                                    {
                                        _filterarticles.AddRange(_allarticles.Where(x => x.OnSite == true));
                                    }
                                    if (Filter.cell == "FALSE")
                                    {
                                        _filterarticles.AddRange(_allarticles.Where(x => x.OnSite == false));
                                    }
                                    continue;
                                case "ARTICLE_QUANTITY":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Quantity.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_UNIT":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Unit.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_MANUFACTURER_LONG":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Manufacturer_Long.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_MANUFACTURER_SHORT":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Manufacturer_Short.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_ORDERNUMBER":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.OrderNumber.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_EAN":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.EAN.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_SUPPLIER":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Supplier.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_TENDER_TYPE":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Tender_Type.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_TENDER_GROUP":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Tender_Group.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_COMMENT":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Comment.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_NOTE":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Note.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_MARK":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Mark.ToLower().Equals(Filter.cell.ToLower())));
                                    continue;
                                case "ARTICLE_SOURCE":
                                    _filterarticles.AddRange(_allarticles.Where(x => x.Source.ToLower().Equals(Filter.cell.ToLower())));
                                    break;
                            }
                        }
                    }
                }
                // With no filter, every merged article is kept. With filters, only the articles
                // that matched are kept.
                if (haveFilter)
                {
                    // Removes the repeats caused by an article matching more than one filter,
                    // using ExcelArticle's equality.
                    _allarticles = _filterarticles.Distinct().ToList();
                }
                // Sorts by long manufacturer name, then Group, then Name. Sorting happens before
                // the summary blocks are added, so those blocks always follow the sorted articles,
                // in the order of cellspecial.
                _allarticles = _allarticles.OrderBy(s => s.Manufacturer_Long).ThenBy(s => s.Group).ThenBy(s => s.Name).ToList();
                // Each special cell must carry both a Name and a Val attribute; a missing one
                // throws and ends the export through the catch.
                foreach (XElement spcell in _template.cellspecial)
                {
                    string celltype = spcell.Attribute("Name").Value;
                    string cellval = spcell.Attribute("Val").Value;
                    switch (celltype)
                    {
                        case "DATAPOINTS_COMMUNICATION_TYPE_SIGNAL":
                            // A non-empty Val turns on the block. The block is a blank separator
                            // row followed by the computed rows.
                            if (cellval.Length > 0)
                            {
                                // The separator's Quantity and Unit are set to "", so those cells
                                // are written as empty text.
                                ExcelArticle _emptyArticle = new ExcelArticle();
                                _emptyArticle.Quantity = "";
                                _emptyArticle.Unit = "";
                                _allarticles.Add(_emptyArticle);
                                // The summary rows are computed from all input projects in
                                // list_total. They are not affected by the article filters or the
                                // kind switches.
                                _allarticles.AddRange(CALC_ArticleSumDatapoints_COMMUNICATION_TYPE_SIGNAL(list_total));
                            }
                            break;
                        case "DATAPOINTS_COMMUNICATION_TYPE":
                            if (cellval.Length > 0)
                            {
                                ExcelArticle _emptyArticle = new ExcelArticle();
                                _emptyArticle.Quantity = "";
                                _emptyArticle.Unit = "";
                                _allarticles.Add(_emptyArticle);
                                _allarticles.AddRange(CALC_ArticleSumDatapoints_COMMUNICATION_TYPE(list_total));
                            }
                            break;
                        case "DATAPOINTS_COMMUNICATION":
                            if (cellval.Length > 0)
                            {
                                ExcelArticle _emptyArticle = new ExcelArticle();
                                _emptyArticle.Quantity = "";
                                _emptyArticle.Unit = "";
                                _allarticles.Add(_emptyArticle);
                                _allarticles.AddRange(CALC_ArticleSumDatapoints_COMMUNICATION(list_total));
                            }
                            break;
                        case "DATAPOINTS_DEVICES":
                            if (cellval.Length > 0)
                            {
                                ExcelArticle _emptyArticle = new ExcelArticle();
                                _emptyArticle.Quantity = "";
                                _emptyArticle.Unit = "";
                                _allarticles.Add(_emptyArticle);
                                _allarticles.AddRange(CALC_ArticleSumDatapoints_DEVICES(list_total));
                            }
                            break;
                        case "WIRES_COUNT":
                            if (cellval.Length > 0)
                            {
                                ExcelArticle _emptyArticle = new ExcelArticle();
                                _emptyArticle.Quantity = "";
                                _emptyArticle.Unit = "";
                                _allarticles.Add(_emptyArticle);
                                _allarticles.AddRange(CALC_ArticleSumWires_COUNT(list_total));
                            }
                            break;
                        case "WIRES_LENGTH":
                            if (cellval.Length > 0)
                            {
                                ExcelArticle _emptyArticle = new ExcelArticle();
                                _emptyArticle.Quantity = "";
                                _emptyArticle.Unit = "";
                                _allarticles.Add(_emptyArticle);
                                _allarticles.AddRange(CALC_ArticleSumWires_LENGTH(list_total));
                            }
                            break;
                        case "WIRES_CONNECTIONPOINTS":
                            if (cellval.Length > 0)
                            {
                                ExcelArticle _emptyArticle = new ExcelArticle();
                                _emptyArticle.Quantity = "";
                                _emptyArticle.Unit = "";
                                _allarticles.Add(_emptyArticle);
                                // This block contributes a single summary article, added with Add
                                // rather than AddRange.
                                _allarticles.Add(CALC_ArticleSumWires_CONNECTIONPOINTS(list_total));
                            }
                            break;
                    }

                }

                // i is the row position on the current page, and 0 means a new page must be
                // started. count is the number of rows per page.
                int i = 0;
                int count = 0;
                // Rows per page are taken from the template file. For example, with count 20 and
                // 45 articles, pages of 20, 20 and 5 rows are produced.
                count = Get_Template_Rows(pathsource + _template.file);
                // tempFile, projFile and TextXML belong to the page currently being filled. They
                // are kept across loop iterations until that page is saved.
                string tempFile = "";
                XElement projFile = null;
                List<XElement> TextXML = new List<XElement>();
                // Runs once per exported row. If the list is empty, no page, project node or file
                // is created.
                for (int a = 0; a < _allarticles.Count; a++)
                {
                    // Opens a new page before the first row and again after each page has been
                    // saved.
                    if (i == 0)
                    {
                        // Each page is a new top-level Evaluation project with a fresh GUID. That
                        // ID also names its XML copy. The Name is computed from the current child
                        // count plus one, so each page gets a different input because its node is
                        // added before the next page starts.
                        Project _project1 = new Project()
                        {
                            ID = Guid.NewGuid().ToString(),
                            ID_P = System.Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",
                            Name = RoundUP(node.Children.Count()+1,"2").ToString(),
                            Description = "",
                            Type = "Evaluation",
                            Format = "",
                            Function = "Evaluation",
                            Mark = "",
                            Version = "",
                            CreatorDate = DateTime.Now.ToString(),
                            Creator = G_Settings.G.Lic_User,
                            EditorDate = "",
                            Editor = "",
                            Image1 = "",
                            Image2 = "",
                            NoPrint = false,
                            StartpointWire = "",
                            KEY1 = "",
                            KEY2 = "",
                            KEY3 = "",
                            KEY4 = "",
                            KEY5 = "",
                            R1 = "",
                            R2 = "",
                            R3 = "",
                            R4 = "",
                            R5 = "",
                            R6 = "",
                            R7 = "",
                            R8 = "",
                            R9 = "",
                            R10 = "",
                            R11 = "",
                            R12 = "",
                            R13 = "",
                            R14 = "",
                            R15 = "",
                            R16 = "",
                            R17 = "",
                            R18 = "",
                            R19 = "",
                            R20 = "",
                            R21 = "",
                            R22 = "",
                            R23 = "",
                            R24 = "",
                            R25 = "",
                            R26 = "",
                            R27 = "",
                            R28 = "",
                            R29 = "",
                            R30 = "",
                            RC1 = "",
                            RC2 = "",
                            RC3 = "",
                            RC4 = "",
                            RC5 = "",
                            RC6 = "",
                            RC7 = "",
                            RC8 = "",
                            RC9 = "",
                            RC10 = "",
                            RC11 = "",
                            RC12 = "",
                            RC13 = "",
                            RC14 = "",
                            RC15 = "",
                            RC16 = "",
                            RC17 = "",
                            RC18 = "",
                            RC19 = "",
                            RC20 = "",
                            RC21 = "",
                            RC22 = "",
                            RC23 = "",
                            RC24 = "",
                            RC25 = "",
                            RC26 = "",
                            RC27 = "",
                            RC28 = "",
                            RC29 = "",
                            RC30 = ""
                        };
                        // The template file is copied into the project cache under the new ID, and
                        // all later edits go to that copy.
                        System.IO.File.Copy(pathsource + _template.file, G_ProjectCache.G.Path + @"\XFilesProject\" + _project1.ID + ".xml");

                        // Adds the page's node to the tree before its XML has been filled or
                        // saved.
                        node.Children.Add(new TreeNodeProject(_project1, node));
                        _project1.Format = "";
                        tempFile = G_ProjectCache.G.Path + @"\XFilesProject\" + _project1.ID + ".xml";
                        // Loads the copy so its placeholders can be edited in memory. These edits
                        // reach the file only when the page is saved below.
                        projFile = XElement.Load(G_ProjectCache.G.Path + @"\XFilesProject\" + _project1.ID + ".xml");
                        // Collects top-level Textbox elements whose Description contains
                        // "Evaluation", matched case-sensitively, in document order. These are the
                        // placeholders that the rows fill.
                        foreach (XElement xe in projFile.Elements("Textbox"))
                        {
                            XAttribute descrip = xe.Attribute("Description");
                            if (descrip != null)
                            {
                                if (descrip.Value.Contains("Evaluation"))
                                {
                                    TextXML.Add(xe);
                                }

                            }
                        }
                        // Textboxes inside Combined groups are appended after all the top-level
                        // ones, so top-level placeholders with a given name are used first.
                        foreach (XElement xec in projFile.Elements("Combined"))
                        {
                            foreach (XElement xe in xec.Elements("Textbox"))
                            {
                                XAttribute descrip = xe.Attribute("Description");
                                if (descrip != null)
                                {
                                    if (descrip.Value.Contains("Evaluation"))
                                    {
                                        TextXML.Add(xe);
                                    }
                                }
                            }
                        }
                    }
                    // Every mapped cell of the template is written for the current article, once
                    // per row.
                    foreach (TemplateElementsEvaluation CellTemplate in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                    {
                        string NameCell = CellTemplate.cell;
                        string Cell_whatNeeds = CellTemplate.name;
                        string CellValue = "";
                        // A cell template with an empty cell name has no placeholder and is
                        // skipped.
                        if (NameCell.Length > 0)
                        {
                            ExcelArticle _tempArticle = _allarticles[a];
                            switch (Cell_whatNeeds)
                            {
                                case "ARTICLE_NAME":
                                    CellValue = _tempArticle.Name;
                                    break;
                                case "ARTICLE_DESCRIPTION":
                                    CellValue = _tempArticle.Description;
                                    break;
                                case "ARTICLE_GROUP":
                                    CellValue = _tempArticle.Group;
                                    break;
                                case "ARTICLE_ONSITE":
                                    // OnSite is written as "X" when true and as empty text when
                                    // false.
                                    CellValue = _tempArticle.OnSite ? "X" : "";
                                    break;
                                case "ARTICLE_QUANTITY":
                                    CellValue = _tempArticle.Quantity;
                                    break;
                                case "ARTICLE_UNIT":
                                    CellValue = _tempArticle.Unit;
                                    break;
                                case "ARTICLE_MANUFACTURER_LONG":
                                    CellValue = _tempArticle.Manufacturer_Long;
                                    break;
                                case "ARTICLE_MANUFACTURER_SHORT":
                                    CellValue = _tempArticle.Manufacturer_Short;
                                    break;
                                case "ARTICLE_ORDERNUMBER":
                                    CellValue = _tempArticle.OrderNumber;
                                    break;
                                case "ARTICLE_EAN":
                                    CellValue = _tempArticle.EAN;
                                    break;
                                case "ARTICLE_SUPPLIER":
                                    CellValue = _tempArticle.Supplier;
                                    break;
                                case "ARTICLE_TENDER_TYPE":
                                    CellValue = _tempArticle.Tender_Type;
                                    break;
                                case "ARTICLE_TENDER_GROUP":
                                    CellValue = _tempArticle.Tender_Group;
                                    break;
                                // The tender short and long texts and FX1 to FX15 can be written
                                // out, even though they cannot be used as filters above.
                                case "ARTICLE_TENDER_SHORT":
                                    CellValue = _tempArticle.Tender_Short;
                                    break;
                                case "ARTICLE_TENDER_LONG":
                                    CellValue = _tempArticle.Tender_Long;
                                    break;
                                case "ARTICLE_COMMENT":
                                    CellValue = _tempArticle.Comment;
                                    break;
                                case "ARTICLE_NOTE":
                                    CellValue = _tempArticle.Note;
                                    break;
                                case "ARTICLE_MARK":
                                    CellValue = _tempArticle.Mark;
                                    break;
                                case "ARTICLE_FX1":
                                    CellValue = _tempArticle.FX1;
                                    break;
                                case "ARTICLE_FX2":
                                    CellValue = _tempArticle.FX2;
                                    break;
                                case "ARTICLE_FX3":
                                    CellValue = _tempArticle.FX3;
                                    break;
                                case "ARTICLE_FX4":
                                    CellValue = _tempArticle.FX4;
                                    break;
                                case "ARTICLE_FX5":
                                    CellValue = _tempArticle.FX5;
                                    break;
                                case "ARTICLE_FX6":
                                    CellValue = _tempArticle.FX6;
                                    break;
                                case "ARTICLE_FX7":
                                    CellValue = _tempArticle.FX7;
                                    break;
                                case "ARTICLE_FX8":
                                    CellValue = _tempArticle.FX8;
                                    break;
                                case "ARTICLE_FX9":
                                    CellValue = _tempArticle.FX9;
                                    break;
                                case "ARTICLE_FX10":
                                    CellValue = _tempArticle.FX10;
                                    break;
                                case "ARTICLE_FX11":
                                    CellValue = _tempArticle.FX11;
                                    break;
                                case "ARTICLE_FX12":
                                    CellValue = _tempArticle.FX12;
                                    break;
                                case "ARTICLE_FX13":
                                    CellValue = _tempArticle.FX13;
                                    break;
                                case "ARTICLE_FX14":
                                    CellValue = _tempArticle.FX14;
                                    break;
                                case "ARTICLE_FX15":
                                    CellValue = _tempArticle.FX15;
                                    break;
                                case "ARTICLE_SOURCE":
                                    CellValue = _tempArticle.Source;
                                    break;
                                default:
                                    // A cell type with no mapping writes "nD" into its
                                    // placeholder.
                                    CellValue = "nD";
                                    break;
                            }
                            // Looks up the first unused placeholder whose Name equals the cell
                            // name. Every collected textbox needs a Name attribute, or this lookup
                            // throws.
                            XElement Textbox = TextXML.FirstOrDefault(x => x.Attribute("Name").Value == NameCell);
                            if (Textbox != null)
                            {
                                // Clearing the Name marks this placeholder as used, so the next
                                // article finds the next textbox with the same name. For example,
                                // three textboxes named "A1" receive rows 1, 2 and 3. Once they
                                // are used up, Textbox is null and the value is dropped.
                                Textbox.Attribute("Name").Value = "";
                                Textbox.Attribute("Text").Value = CellValue;
                                // The FontDecoration, FillColor and StrokeColor attributes are
                                // overwritten, not created, so they must already exist on the
                                // textbox. Only the exact mark_style "strikethrough" applies the
                                // strikethrough.
                                if (_tempArticle.mark_style == "strikethrough") { Textbox.Attribute("FontDecoration").Value = "Strikethrough"; }
                                if (_tempArticle.mark_excel_fill != null) { Textbox.Attribute("FillColor").Value = _tempArticle.mark_excel_fill.ToString(); }
                                if (_tempArticle.mark_excel_stroke != null) { Textbox.Attribute("StrokeColor").Value = _tempArticle.mark_excel_stroke.ToString(); }
                            }
                        }
                    }
                    // Advances the row position once per article, after all of its cells have been
                    // written.
                    i += 1;
                    // Closes the page when it is full or after the last article. With count 20 and
                    // 45 articles, pages close at a = 19, 39 and 44. If count is 0 or negative, i
                    // never equals count, so all articles go to one page and rows beyond its
                    // placeholders are dropped.
                    if (i == count || a == _allarticles.Count - 1)
                    {
                        // Resets the page state, so the next article starts a new project and
                        // file.
                        i = 0;
                        TextXML = new List<XElement>();
                        // Writes the filled XML back to the page's file; earlier pages have
                        // already been saved.
                        if (projFile != null) { projFile.Save(tempFile); }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure shows the full exception text. Files already copied, tree nodes
                // already added and pages already saved are kept. Edits to the unsaved page are
                // lost.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
