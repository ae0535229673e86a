/*
 * Turns the articles of one or more projects into evaluation pages built from an XML template. The
 * method first gathers main and additional articles from every component and module, copying wire
 * data and mark styles from the global mark-style cache onto the article objects themselves. It
 * then narrows the list by the values under the template's "Cells" entry, sorts it, and inserts
 * blank separator rows when the generated system key changes. Finally it copies the template file
 * once per page, adds each page to the class's tree node, and fills the template's "Evaluation"
 * textboxes row by row. A page is saved when it is full or the last row is written.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BELDANOR;
using BELDANOR.StyleMessageBox;
using Spire.Pdf.Exporting.XPS.Schema;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;
using System.Xml.Schema;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// The template supplies the article-kind filter string, the template file name under
        /// pathsource, and the "Cells" definitions that drive both filtering and filling. Each
        /// project contributes its components' and modules' article lists. The method returns
        /// nothing. Its results are new child pages under node and new XML files in the project's
        /// XFilesProject folder, plus style and wire fields written onto the source articles.
        /// </summary>
        public void Export_EvaluationArticle(TemplateEvaluation _template, List<ExcelASP> _project)
        {
            // Every step runs inside one try block. Any exception ends the export and is reported
            // in a message box. Examples are a null filter string, a template with no "Cells"
            // child, or a collected textbox missing its Name or Text attribute. Pages already
            // added to node and files already copied or saved stay in place.
            try
            {
                //Maineinstellung
                string Filter = _template.filter;
                bool MainArticle = true;
                bool AdditionalArticle = true;
                // An empty or one-character filter keeps both article kinds. Any longer filter
                // switches both off and turns back on only the kinds it names as substrings. For
                // example, "MainArticle" keeps only the h-lists, and
                // "MainArticle,AdditionalArticle" keeps both. A longer string that names neither
                // kind exports nothing.
                if (Filter.Length > 1)
                {
                    MainArticle = false;
                    AdditionalArticle = false;
                    if (Filter.Contains("MainArticle"))
                    {
                        MainArticle = true;
                    }
                    if (Filter.Contains("AdditionalArticle"))
                    {
                        AdditionalArticle = true;
                    }
                }

                //Create Sourceliste
                List<ExcelArticle> _articles = new List<ExcelArticle>();
                // Only the list is copied; the articles are the same objects held by the projects.
                // Every wire, mark and key field assigned below therefore also changes the
                // caller's data.
                List<ExcelASP> _projects = new List<ExcelASP>();
                _projects.AddRange(_project);
                foreach (ExcelASP p in _projects)
                {
                    foreach (ExcelComponent c in p.components)
                    {
                        // The component's own mark style is looked up once per component by exact
                        // name. The lookup returns null when no cached style has that name. In
                        // that case the component adds no styling to its articles.
                        DropMarkStyleCache Cache_Mark = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == c.Mark);
                        #region Antriebselement
                        // Each consumer wire of the component is appended to every main article of
                        // that component. For example, two consumer wires with power 1.5 and 2.2
                        // give wire_power "1.5 | 2.2". Voltage and current are joined the same
                        // way. Additional articles (zarticles) receive no wire data.
                        if (c.harticles.Count() > 0)
                        {
                            foreach (ExcelWire w in c.wires)
                            {
                                if (w.Consumer == true)
                                {
                                    foreach (ExcelArticle m in c.harticles)
                                    {
                                        // The append-or-start choice looks only at power and
                                        // voltage. If the first wire left both of them empty, the
                                        // next wire overwrites the fields instead of appending,
                                        // and that includes current.
                                        if (m.wire_power.Length > 0 || m.wire_voltage.Length > 0)//if wires power is already payed
                                        {
                                            m.wire_power = m.wire_power + " | " + w.Power;
                                            m.wire_voltage = m.wire_voltage + " | " + w.Voltage;
                                            m.wire_current = m.wire_current + " | " + w.Current;
                                        }
                                        else//first time
                                        {
                                            m.wire_power = w.Power;
                                            m.wire_voltage = w.Voltage;
                                            m.wire_current = w.Current;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region Component
                        // Styling is applied to every main article. The MainArticle flag below
                        // decides only whether the article enters the export list.
                        foreach (ExcelArticle _article in c.harticles)
                        {
                            #region Mark
                            // The component style is written first so that the article's own
                            // style, applied next, overrides it. An article with no matching style
                            // of its own keeps the component's colours and style.
                            if (Cache_Mark != null)
                            {
                                _article.mark_excel_fill = Cache_Mark.Excel_Fill;
                                _article.mark_excel_stroke = Cache_Mark.Excel_Stroke;
                                _article.mark_fill = Cache_Mark.Fill;
                                _article.mark_stroke = Cache_Mark.Stroke;
                                _article.mark_style = Cache_Mark.Style;
                            }

                            //Mark from article
                            DropMarkStyleCache Cache_Mark_Article = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            // A match here replaces all five mark fields at once. Values are never
                            // mixed between the component style and the article style.
                            if (Cache_Mark_Article != null)
                            {
                                _article.mark_excel_fill = Cache_Mark_Article.Excel_Fill;
                                _article.mark_excel_stroke = Cache_Mark_Article.Excel_Stroke;
                                _article.mark_fill = Cache_Mark_Article.Fill;
                                _article.mark_stroke = Cache_Mark_Article.Stroke;
                                _article.mark_style = Cache_Mark_Article.Style;
                            }
                            #endregion

                            // An article excluded by the filter setting has still been styled and
                            // given wire data above.
                            if (MainArticle)
                            {
                                _articles.Add(_article);
                            }
                        }
                        // Additional articles get the same two-step styling as main articles.
                        // Entry into the list depends on the AdditionalArticle flag instead.
                        foreach (ExcelArticle _article in c.zarticles)
                        {
                            #region Mark
                            if (Cache_Mark != null)
                            {
                                _article.mark_excel_fill = Cache_Mark.Excel_Fill;
                                _article.mark_excel_stroke = Cache_Mark.Excel_Stroke;
                                _article.mark_fill = Cache_Mark.Fill;
                                _article.mark_stroke = Cache_Mark.Stroke;
                                _article.mark_style = Cache_Mark.Style;
                            }

                            //Mark from article
                            DropMarkStyleCache Cache_Mark_Article = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            if (Cache_Mark_Article != null)
                            {
                                _article.mark_excel_fill = Cache_Mark_Article.Excel_Fill;
                                _article.mark_excel_stroke = Cache_Mark_Article.Excel_Stroke;
                                _article.mark_fill = Cache_Mark_Article.Fill;
                                _article.mark_stroke = Cache_Mark_Article.Stroke;
                                _article.mark_style = Cache_Mark_Article.Style;
                            }
                            #endregion

                            if (AdditionalArticle)
                            {
                                _articles.Add(_article);
                            }
                        }
                        #endregion
                    }

                    #region Module
                    // Modules have no module-level mark style, so only each article's own style is
                    // applied. Modules also set the component key and label that the sort and the
                    // KEY_COMPONENT cells use.
                    foreach (ExcelModul m in p.moduls)
                    {
                        foreach (ExcelArticle _article in m.harticles)
                        {
                            #region Mark
                            //Mark from article
                            DropMarkStyleCache Cache_Mark_Article = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            if (Cache_Mark_Article != null)
                            {
                                _article.mark_excel_fill = Cache_Mark_Article.Excel_Fill;
                                _article.mark_excel_stroke = Cache_Mark_Article.Excel_Stroke;
                                _article.mark_fill = Cache_Mark_Article.Fill;
                                _article.mark_stroke = Cache_Mark_Article.Stroke;
                                _article.mark_style = Cache_Mark_Article.Style;
                            }
                            #endregion
                            // The key is CPU, a hyphen, then Key and Counter joined with no
                            // separator. For example, CPU "1", Key "DI" and Counter "3" give
                            // "1-DI3". Articles from components are not assigned a key here.
                            _article.key_component = m.CPU + "-" + m.Key + m.Counter;
                            // The module's Type becomes the label printed by the
                            // KEY_COMPONENT_LABEL and KEY_COMPONENT_++ cells.
                            _article.key_component_label = m.Type;

                            if (MainArticle)
                            {
                                _articles.Add(_article);
                            }
                        }
                        foreach (ExcelArticle _article in m.zarticles)
                        {
                            #region Mark
                            //Mark from article
                            DropMarkStyleCache Cache_Mark_Article = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            if (Cache_Mark_Article != null)
                            {
                                _article.mark_excel_fill = Cache_Mark_Article.Excel_Fill;
                                _article.mark_excel_stroke = Cache_Mark_Article.Excel_Stroke;
                                _article.mark_fill = Cache_Mark_Article.Fill;
                                _article.mark_stroke = Cache_Mark_Article.Stroke;
                                _article.mark_style = Cache_Mark_Article.Style;
                            }
                            #endregion
                            _article.key_component = m.CPU + "-" + m.Key + m.Counter;
                            _article.key_component_label = m.Type;

                            if (AdditionalArticle)
                            {
                                _articles.Add(_article);
                            }
                        }
                    }
                    #endregion
                }

                //filter by template cells
                List<ExcelArticle> _articles_filter = new List<ExcelArticle>();
                // The flag becomes true as soon as any filter value is non-empty, even if that
                // value matches nothing. It also switches off separator rows later.
                bool _filter = false;
                // Each child of "Cells" is one column header, and its own children hold the filter
                // values for that column. If no "Cells" child exists, FirstOrDefault returns null
                // and the loop throws, which ends the export through the catch block.
                foreach (var _cells in _template.children.FirstOrDefault(x => x.name == "Cells").children)//Main
                {
                    foreach (var Filter_ in _cells.children)//Childrenfilter
                    {
                        // Filtering counts as active only for a child with a non-empty cell text.
                        //with cell
                        if (Filter_.cell.Length > 0)
                        {
                            _filter = true;
                            // The header name picks the article field to compare,
                            // case-insensitively and by whole value. Matches from all headers and
                            // all values are added to one list, so the conditions combine as OR,
                            // not AND. For example, a NAME value "A" and a GROUP value "G" keep
                            // every article named A plus every article in group G. An article
                            // matching twice is added twice. A header not listed here still turns
                            // filtering on but adds nothing.
                            switch (_cells.name)
                            {
                                case "KEY_SYSTEM_NAME":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "KEY_ASSEMBLY":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "KEY_TYP":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    // This case compares the generated key_system, not a keyValues
                                    // entry. It is the same value that decides where separator
                                    // rows go.
                                    _articles_filter.AddRange(_articles.Where(x => x.key_system.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_KEY":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_FUNCTION":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_SYMBOL":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_LEVEL":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_ROOM":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_SEGMENT":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "COMPONENT_MARK":
                                    _articles_filter.AddRange(_articles.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;

                                case "ARTICLE_NAME":
                                    _articles_filter.AddRange(_articles.Where(x => x.Name.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_DESCRIPTION":
                                    _articles_filter.AddRange(_articles.Where(x => x.Description.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_GROUP":
                                    _articles_filter.AddRange(_articles.Where(x => x.Group.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_ONSITE":
                                    // Only the exact uppercase strings "TRUE" and "FALSE" have an
                                    // effect. Any other spelling adds no articles but still counts
                                    // as an active filter.
                                    if (Filter_.cell == "TRUE") { _articles_filter.AddRange(_articles.Where(x => x.OnSite == true)); }
                                    if (Filter_.cell == "FALSE") { _articles_filter.AddRange(_articles.Where(x => x.OnSite != true)); }
                                    break;
                                case "ARTICLE_QUANTITY":
                                    _articles_filter.AddRange(_articles.Where(x => x.Quantity.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_UNIT":
                                    _articles_filter.AddRange(_articles.Where(x => x.Unit.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_MANUFACTURER_LONG":
                                    _articles_filter.AddRange(_articles.Where(x => x.Manufacturer_Long.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_MANUFACTURER_SHORT":
                                    _articles_filter.AddRange(_articles.Where(x => x.Manufacturer_Short.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_ORDERNUMBER":
                                    _articles_filter.AddRange(_articles.Where(x => x.OrderNumber.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_EAN":
                                    _articles_filter.AddRange(_articles.Where(x => x.EAN.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_SUPPLIER":
                                    _articles_filter.AddRange(_articles.Where(x => x.Supplier.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_TENDER_TYPE":
                                    _articles_filter.AddRange(_articles.Where(x => x.Tender_Type.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_TENDER_GROUP":
                                    _articles_filter.AddRange(_articles.Where(x => x.Tender_Group.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_COMMENT":
                                    _articles_filter.AddRange(_articles.Where(x => x.Comment.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_NOTE":
                                    _articles_filter.AddRange(_articles.Where(x => x.Note.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_MARK":
                                    _articles_filter.AddRange(_articles.Where(x => x.Mark.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                                case "ARTICLE_SOURCE":
                                    _articles_filter.AddRange(_articles.Where(x => x.Source.ToLower().Equals(Filter_.cell.ToLower())));
                                    break;
                            }
                        }
                    }
                }

                // Filtered output replaces the collected list only when at least one filter child
                // has a value. Otherwise every collected article is kept.
                if (_filter)
                {
                    // Distinct removes articles added by more than one matching value, using
                    // ExcelArticle's equality. When every filter value is empty the unfiltered
                    // list is kept, and the sort that follows orders both cases the same way.
                    _articles = _articles_filter.Distinct().ToList();
                }

                //order by key_component
                _articles = _articles.OrderBy(s => s.key_component).ThenBy(s => s.Name).ToList();

                //PAGEAKTUALISIERUNG AND SEPERATOR-ARTICEL
                string _component_check = "";
                // Before this line the list is sorted by key_component and then by Name. Starting
                // the check with the first article's key_system stops a separator from appearing
                // before the first row. An empty list leaves the check empty and the loop below
                // does not run.
                if (_articles.Count() > 0) { _component_check = _articles[0].key_system; }
                List<ExcelArticle> _an_export = new List<ExcelArticle>();

                for (int i = 0; i < _articles.Count(); i++)
                {
                    // A separator is added wherever key_system differs from the previous article,
                    // and only when no filter is active. The sort is by key_component, not
                    // key_system, so a system can appear again later. For example, systems A, A,
                    // B, A become A, A, separator, B, separator, A.
                    if (_articles[i].key_system != _component_check && _filter == false)
                    {
                        _component_check = _articles[i].key_system;
                        // The separator is a fresh article with only Quantity and Unit set. Its
                        // cells are filled from whatever other values a new ExcelArticle holds.
                        _an_export.Add(new ExcelArticle { Quantity = "", Unit = "" });
                    }
                    _an_export.Add(_articles[i]);
                }

                // _row counts the rows already written to the current page. _rows is the number of
                // rows one template page holds. When _row is 0, the next item starts a new page.
                int _row = 0;
                int _rows = 0;
                //GET TEMPLATE ROW COUNT
                _rows = Get_Template_Rows(pathsource + _template.file);

                string _path = "";
                XElement _element_file = null;
                List<XElement> _element = new List<XElement>();
                // Each export item takes one template row. For example, 25 items with _rows 10
                // give pages of 10, 10 and 5 rows. If _rows is 0 or negative, _row never equals
                // it, so every item lands on a single page that is saved after the last item. An
                // empty export list creates no page at all.
                for (int i = 0; i < _an_export.Count; i++)
                {
                    // A page is a new Project with a fresh GUID identifier. Its name comes from
                    // RoundUP applied to the number of existing children of node plus one. Its
                    // creator is the licensed user from the settings, and every key and R/RC slot
                    // starts empty.
                    if (_row == 0)
                    {
                        //Neues Projekt erstellen
                        Project _project_new = new Project
                        {
                            ID = Guid.NewGuid().ToString(),
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",
                            Name = RoundUP(node.Children.Count() + 1, "2").ToString(),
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
                            RC30 = "",
                        };

                        //Erstellen
                        System.IO.File.Copy(pathsource + _template.file, G_ProjectCache.G.Path + "\\XFilesProject\\" + _project_new.ID + ".xml");
                        // The page is added to the tree before any row is written. If a later step
                        // throws, this page stays in the tree with its file partly filled or not
                        // saved.
                        node.Children.Add(new TreeNodeProject(_project_new, node));
                        _project_new.Format = "";

                        // The copied file's path is kept so that the save at the end of the page
                        // writes back to the same copy, never to the template.
                        _path = G_ProjectCache.G.Path + "\\XFilesProject\\" + _project_new.ID + ".xml";
                        // The whole copied document is held in memory. The textboxes collected
                        // below are live nodes of it, so editing them changes what
                        // _element_file.Save writes.
                        _element_file = XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + _project_new.ID + ".xml");
                        // Only textboxes whose Description contains "Evaluation" can receive data.
                        // Top-level textboxes are collected first, then textboxes one level inside
                        // each Combined element, in document order. Deeper nesting is not
                        // searched.
                        foreach (XElement e in _element_file.Elements("Textbox"))
                        {
                            XAttribute _x_des = e.Attribute("Description");
                            if (_x_des != null && _x_des.Value.Contains("Evaluation"))
                            {
                                // _element lists the candidate textboxes of the current page only.
                                // It is replaced with a new list at every save, so a new page
                                // never fills boxes left over from the previous one.
                                _element.Add(e);
                            }
                        }
                        foreach (XElement c in _element_file.Elements("Combined"))
                        {
                            foreach (XElement e in c.Elements("Textbox"))
                            {
                                XAttribute _x_des = e.Attribute("Description");
                                if (_x_des != null && _x_des.Value.Contains("Evaluation"))
                                {
                                    _element.Add(e);
                                }
                            }
                        }
                    }

                    //Element of project
                    foreach (var _cell in _template.children.FirstOrDefault(x => x.name == "Cells").children)//Main
                    {
                        // The cell value is the Name of the template textbox to fill. The header
                        // name chooses which article value goes into it. Headers with an empty
                        // cell are skipped, even when they carry filter values.
                        string NameCell = _cell.cell;//Cell im Template
                        string TypCell = _cell.name;//HEader
                        string _text = "";
                        if (NameCell.Length > 0)
                        {
                            // For a separator row, the element is the blank article created above.
                            // Its cells are still written, so the separator takes up one row on
                            // the page.
                            ExcelArticle _computed_ELEMENT = _an_export[i];
                            //TEMPLATE DATEN AUFFÜLLEN
                            switch (TypCell)
                            {
                                case "KEY_SYSTEM_NAME":
                                    _text = _computed_ELEMENT.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    _text = _computed_ELEMENT.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "KEY_ASSEMBLY":
                                    _text = _computed_ELEMENT.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_SYSTEM":
                                    _text = _computed_ELEMENT.keyValues.KEY_SYSTEM;
                                    break;
                                case "KEY_TYP":
                                    _text = _computed_ELEMENT.keyValues.KEY_TYP;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    _text = _computed_ELEMENT.key_system;
                                    break;
                                case "KEY_PAGE_NAME":
                                    _text = _computed_ELEMENT.keyValues.KEY_PAGE_NAME;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    _text = _computed_ELEMENT.keyValues.KEY_PAGE_DESCRIPTION;
                                    break;
                                case "COMPONENT_KEYCOUNTER":
                                    // The component sign and count are joined with no separator.
                                    // For example, sign "M" and count "12" give "M12".
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_SIGN + _computed_ELEMENT.keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "COMPONENT_KEY":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "COMPONENT_LEVEL":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "COMPONENT_ROOM":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_SEGMENT":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "COMPONENT_MARK":
                                    _text = _computed_ELEMENT.keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "KEY_COMPONENT":
                                    _text = _computed_ELEMENT.key_component;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    _text = _computed_ELEMENT.key_component_label;
                                    break;
                                case "KEY_COMPONENT_++":
                                    // The component key and its label go into one textbox on two
                                    // lines, split by a newline.
                                    _text = _computed_ELEMENT.key_component + "\n" + _computed_ELEMENT.key_component_label;
                                    break;
                                case "ARTICLE_NAME":
                                    _text = _computed_ELEMENT.Name;
                                    break;
                                case "ARTICLE_DESCRIPTION":
                                    _text = _computed_ELEMENT.Description;
                                    break;
                                case "ARTICLE_GROUP":
                                    _text = _computed_ELEMENT.Group;
                                    break;
                                case "ARTICLE_ONSITE":
                                    // OnSite prints as "X" when true and as an empty text
                                    // otherwise.
                                    _text = _computed_ELEMENT.OnSite ? "X" : "";
                                    break;
                                case "ARTICLE_QUANTITY":
                                    _text = _computed_ELEMENT.Quantity;
                                    break;
                                case "ARTICLE_UNIT":
                                    _text = _computed_ELEMENT.Unit;
                                    break;
                                case "ARTICLE_MANUFACTURER_LONG":
                                    _text = _computed_ELEMENT.Manufacturer_Long;
                                    break;
                                case "ARTICLE_MANUFACTURER_SHORT":
                                    _text = _computed_ELEMENT.Manufacturer_Short;
                                    break;
                                case "ARTICLE_ORDERNUMBER":
                                    _text = _computed_ELEMENT.OrderNumber;
                                    break;
                                case "ARTICLE_EAN":
                                    _text = _computed_ELEMENT.EAN;
                                    break;
                                case "ARTICLE_SUPPLIER":
                                    _text = _computed_ELEMENT.Supplier;
                                    break;
                                case "ARTICLE_TENDER_TYPE":
                                    _text = _computed_ELEMENT.Tender_Type;
                                    break;
                                case "ARTICLE_TENDER_GROUP":
                                    _text = _computed_ELEMENT.Tender_Group;
                                    break;
                                case "ARTICLE_TENDER_SHORT":
                                    _text = _computed_ELEMENT.Tender_Short;
                                    break;
                                case "ARTICLE_TENDER_LONG":
                                    _text = _computed_ELEMENT.Tender_Long;
                                    break;
                                case "ARTICLE_COMMENT":
                                    _text = _computed_ELEMENT.Comment;
                                    break;
                                case "ARTICLE_NOTE":
                                    _text = _computed_ELEMENT.Note;
                                    break;
                                case "ARTICLE_MARK":
                                    _text = _computed_ELEMENT.Mark;
                                    break;
                                case "ARTICLE_FX1":
                                    _text = _computed_ELEMENT.FX1;
                                    break;
                                case "ARTICLE_FX2":
                                    _text = _computed_ELEMENT.FX2;
                                    break;
                                case "ARTICLE_FX3":
                                    _text = _computed_ELEMENT.FX3;
                                    break;
                                case "ARTICLE_FX4":
                                    _text = _computed_ELEMENT.FX4;
                                    break;
                                case "ARTICLE_FX5":
                                    _text = _computed_ELEMENT.FX5;
                                    break;
                                case "ARTICLE_FX6":
                                    _text = _computed_ELEMENT.FX6;
                                    break;
                                case "ARTICLE_FX7":
                                    _text = _computed_ELEMENT.FX7;
                                    break;
                                case "ARTICLE_FX8":
                                    _text = _computed_ELEMENT.FX8;
                                    break;
                                case "ARTICLE_FX9":
                                    _text = _computed_ELEMENT.FX9;
                                    break;
                                case "ARTICLE_FX10":
                                    _text = _computed_ELEMENT.FX10;
                                    break;
                                case "ARTICLE_FX11":
                                    _text = _computed_ELEMENT.FX11;
                                    break;
                                case "ARTICLE_FX12":
                                    _text = _computed_ELEMENT.FX12;
                                    break;
                                case "ARTICLE_FX13":
                                    _text = _computed_ELEMENT.FX13;
                                    break;
                                case "ARTICLE_FX14":
                                    _text = _computed_ELEMENT.FX14;
                                    break;
                                case "ARTICLE_FX15":
                                    _text = _computed_ELEMENT.FX15;
                                    break;
                                case "ARTICLE_SOURCE":
                                    _text = _computed_ELEMENT.Source;
                                    break;
                                case "SPECIAL_WIRE_POWER":
                                    _text = _computed_ELEMENT.wire_power;
                                    break;
                                case "SPECIAL_WIRE_VOLTAGE":
                                    _text = _computed_ELEMENT.wire_voltage;
                                    break;
                                case "SPECIAL_WIRE_CURRENT":
                                    _text = _computed_ELEMENT.wire_current;
                                    break;
                                default:
                                    // A header name not handled here writes the literal text "nD"
                                    // into its textbox.
                                    _text = "nD";
                                    break;
                            }

                            // The template holds one textbox per row with the same Name. The first
                            // one still carrying the cell name is taken, and its Name is then
                            // cleared, so each row uses up the next box. For example, ten boxes
                            // named "C1" serve rows 1 to 10. If rows outrun the boxes, the lookup
                            // returns null and the value is dropped. Every collected textbox needs
                            // a Name attribute, or this lookup throws.
                            XElement x = _element.FirstOrDefault(x => x.Attribute("Name").Value == NameCell);
                            if (x != null)
                            {
                                x.Attribute("Name").Value = "";
                                // The Text attribute must already exist in the template. Setting
                                // Value on a missing attribute throws and ends the export.
                                x.Attribute("Text").Value = _text;

                                //Mark
                                if (_computed_ELEMENT.mark_style == "strikethrough") { x.Attribute("FontDecoration").Value = "Strikethrough"; }
                                // FontDecoration changes only for the exact lowercase style
                                // "strikethrough"; other styles keep the template's decoration.
                                // The fill and stroke colours are written as their ToString text,
                                // and null values leave the template colours unchanged.
                                if (_computed_ELEMENT.mark_excel_fill != null) { x.Attribute("FillColor").Value = _computed_ELEMENT.mark_excel_fill.ToString(); }
                                if (_computed_ELEMENT.mark_excel_stroke != null) { x.Attribute("StrokeColor").Value = _computed_ELEMENT.mark_excel_stroke.ToString(); }
                            }

                        }
                    }

                    // The row counter advances once per item, after all of that item's cells are
                    // written.
                    _row = _row + 1;

                    //SAVE
                    if (_row == _rows || i == _an_export.Count - 1)
                    {
                        // Resetting _row makes the next item start a new page. Textboxes on this
                        // page that received no data keep their Name and original Text in the
                        // saved file.
                        _row = 0;
                        _element = new List<XElement>();
                        // _element_file stays null only if no page was ever loaded. The save
                        // overwrites the copied page file at _path with the filled-in document.
                        if (_element_file != null) { _element_file.Save(_path); }
                    }
                }
            }
            catch (Exception _ex)
            {
                // The error is shown with a localized title and the full exception text, including
                // the stack trace. The method then returns normally, so the caller is not told
                // that the export failed.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), _ex.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
